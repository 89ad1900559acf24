/*
 * Selects a given peak for a compound's quantifier, or for one of its qualifier ions, and
 * describes the change by comparing the old peak with the new one. A negative qualifier id means
 * the compound's own peak; any other value names a qualifier. Do works in one of two modes: with
 * an active method setup session it edits the session's compound setup; otherwise it edits the
 * batch analysis objects and marks the batch dirty. Before selecting, Do records the previous
 * retention time, area and height, and GetActionString reads them back, giving a before-command
 * text until Do has run.
 */
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;
using System;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	[CommandClass("QuantSelectPeak")]
	public class CmdSelectPeak : AppCommandBase
	{
		#region Private fields

		/// <summary>
		/// Batch, sample, compound and qualifier ids. Every branch tests QualifierId &lt; 0 to
		/// choose between the compound path and the qualifier path.
		/// </summary>
		private TargetQualifierRowId qualifierRowId;
		private short peakId;

		// For action string
		private double oldRT;
		private double oldArea;
		private double oldHeight;
		/// <summary>
		/// Set by SavePreviousResult when a peak was selected before Do. It chooses between the
		/// old-versus-new text and the New text.
		/// </summary>
		private bool previousResponseExists;
		/// <summary>
		/// Set in Do's finally block, so it is true after Do even if the selection threw. While it
		/// is false, the action-string methods return their before-command text and skip the peak
		/// lookups.
		/// </summary>
		private bool commandDone;

		#endregion

		#region Constructors

		[CommandEntry]
		public CmdSelectPeak(AppCommandContext context, short batchId, short sampleId, short compoundId, short qualifierId, short peakId)
			: base(context)
		{
			this.qualifierRowId = new TargetQualifierRowId(batchId, sampleId, compoundId, qualifierId);
			this.peakId = peakId;
		}

		#endregion

		#region Public properties

		public override CommandType Type
		{
			get { return CommandType.Modification; }
		}

		#endregion

		#region Public methods

		public override object Do()
		{
			object result = null;

			try
			{
				// The mode is decided here and again in GetActionString. Session mode never
				// touches the batch's dirty flag.
				if (MethodSetupSession.IsActive(Context))
				{
					MethodSetupSession ses = MethodSetupSession.GetInstance(Context);

					// Must run before the selection, because the selection replaces the peak whose
					// values are being saved.
					SavePreviousResult(ses);

					if (qualifierRowId.QualifierId < 0)
						ses.CompoundSetup.SelectPrimaryPeak(this.qualifierRowId.CompoundId, peakId);
					else
						ses.CompoundSetup.SelectQualifierPeak(
							this.qualifierRowId.CompoundId, 
							this.qualifierRowId.QualifierId,
							peakId);
				}
				else
				{
					// The batch is marked dirty before any lookup, so it stays marked even if the
					// lookup or the selection below throws.
					Context.SetBatchDirty(qualifierRowId.BatchId, true);

					SavePreviousResult();

					if (qualifierRowId.QualifierId < 0)
					{
						// The compound is addressed by the qualifier row id without its qualifier
						// part.
						TargetCompoundRowId targetCompoundRowId
							= new TargetCompoundRowId(
								this.qualifierRowId.BatchId,
								this.qualifierRowId.SampleId,
								this.qualifierRowId.CompoundId);

						Analysis.Compound compound = BatchAnalysisContext.GetCompound(targetCompoundRowId);

						compound.Quantifier.SelectPeak(this.peakId);
					}
					else
					{
						QualifierIon qualifierIon
							= BatchAnalysisContext.GetQualifier(this.qualifierRowId);

						qualifierIon.SelectPeak(this.peakId);
					}
				}
			}
			catch (Exception e)
			{
				// Every failure in either mode is rethrown as one command exception that carries
				// the original as its inner exception.
				throw new ApplicationCommandException(ExceptionMessages.ManualPeakSelectionFailed, e);
			}
            finally
            {
                commandDone = true;
            }

			return result;
		}

		public override object[] GetParameters()
		{
			return new object[]{ this.qualifierRowId.BatchId,
				this.qualifierRowId.SampleId, 
				this.qualifierRowId.CompoundId,
				this.qualifierRowId.QualifierId,
				this.peakId};
		}
        
		public override string GetActionString()
		{
			string actionString = null;
			try
			{
				// The session test is evaluated again at the time the string is requested, picking
				// the method or the batch wording in the same way Do picked its mode.
				if (MethodSetupSession.IsActive(Context))
				{
					if (qualifierRowId.QualifierId < 0)
					{
						actionString = GetMethodCompoundActionString();
					}
					else
					{
						actionString = GetMethodQualifierActionString();
					}
				}
				else
				{
					if (qualifierRowId.QualifierId < 0)
					{
						actionString = GetCompoundActionString();
					}
					else
					{
						actionString = GetQualifierActionString();
					}
				}

			}
			catch (Exception)
			{
				// The fallback text uses only the raw peak, qualifier and compound ids, so it
				// needs no lookups that could fail again.
				actionString = string.Format(
					CultureInfo.CurrentUICulture,
					ActionStrings.CmdSelectPeakUnknown,
					peakId, qualifierRowId.QualifierId, qualifierRowId.CompoundId);
			}

			return actionString;
		}
		#endregion

		#region Private methods

		private string GetMethodCompoundActionString()
		{
			string actionString = null;
			// The method row is found by compound id alone; batch and sample are passed as -1.
			QuantitationDataSet.TargetCompoundRow row 
				= Context.MethodDataSet.GetCompoundRow(-1, -1, qualifierRowId.CompoundId);

			string compoundName = row.GetCompoundName();

            if (!commandDone)// before command execution
            {
                actionString = string.Format(
                    CultureInfo.CurrentUICulture,
                    ActionStrings.CmdMethodSelectPeak_BeforeCommand,
                    compoundName);

                return actionString;
            }

			// After command execution
			string rtFormat 
				= Context.NumberFormat.GetFormat(NumericColumnCategory.RetentionTime); 

			string responseFormat 
				= Context.NumberFormat.GetFormat(NumericColumnCategory.Response);

			// Area is used unless the row explicitly says to quantitate by height. For example, a
			// null flag or false shows area, and true shows height.
			bool quantByArea = (row.IsQuantitateByHeightNull() || !row.QuantitateByHeight);

			// Update action string
			CompoundData compoundData = 
				MethodSetupSession.GetInstance(Context).CompoundSetup.GetCompoundData(qualifierRowId.CompoundId);

			// After Do, a null selected peak in the session gives the NoResult text.
			if (compoundData.SelectedPeak != null)
			{
				string newRTString 
					= compoundData.SelectedPeak.CenterX.ToString(rtFormat, CultureInfo.CurrentUICulture);

				string newResponseString = (quantByArea) ?
					 compoundData.SelectedPeak.Area.ToString(responseFormat, CultureInfo.CurrentUICulture) :
					 compoundData.SelectedPeak.Height.ToString(responseFormat, CultureInfo.CurrentUICulture);

				// The old values use the same formats as the new ones. For example, an old area of
				// 1234.5 and a new area of 1500 are both formatted with the response format.
				if (this.previousResponseExists)
				{
					string oldResponseString = (quantByArea) ?
						this.oldArea.ToString(responseFormat, CultureInfo.CurrentUICulture) :
						this.oldHeight.ToString(responseFormat, CultureInfo.CurrentUICulture);

					string oldRTString = this.oldRT.ToString(rtFormat, CultureInfo.CurrentUICulture);

					actionString = string.Format(
						CultureInfo.CurrentUICulture,
						ActionStrings.CmdMethodSelectPeak,
						compoundName,
						newRTString,
						newResponseString,
						oldRTString,
						oldResponseString);
				}
				else
				{
					actionString = string.Format(
						CultureInfo.CurrentUICulture,
						ActionStrings.CmdMethodSelectPeakNew,
						compoundName,
						newRTString,
						newResponseString);
				}
			}
			else
			{
				actionString = string.Format(
					CultureInfo.CurrentUICulture,
					ActionStrings.CmdMethodSelectPeakNoResult,
					compoundName);
			}

			return actionString;
		}

		private string GetMethodQualifierActionString()
		{
			string actionString = null;
			QuantitationDataSet.TargetQualifierRow row 
				= (QuantitationDataSet.TargetQualifierRow)qualifierRowId.FindRow(Context.MethodDataSet);

			QuantitationDataSet.TargetCompoundRow compRow = row.TargetCompoundRowParent;
			string compoundName = compRow.GetCompoundName();
			// A null transition becomes an empty string in every qualifier text.
			string transitionName = (row.IsTransitionNull()) ? string.Empty : row.Transition;

			if (!commandDone)// before command execution
			{
				actionString = string.Format(
					CultureInfo.CurrentUICulture,
					ActionStrings.CmdMethodSelectQualifierPeak_BeforeCommand,
					transitionName,
					compoundName);

				return actionString;
			}

			string rtFormat
				= Context.NumberFormat.GetFormat(NumericColumnCategory.RetentionTime);

			string responseFormat
				= Context.NumberFormat.GetFormat(NumericColumnCategory.Response);

			// The area-or-height choice comes from the parent compound row, so a qualifier uses
			// its compound's setting.
			bool quantByArea = (compRow.IsQuantitateByHeightNull() || !compRow.QuantitateByHeight);

			// Update action string
			QualifierData qualifierData =
				MethodSetupSession.GetInstance(Context).
				CompoundSetup.GetQualifierData(qualifierRowId.CompoundId, qualifierRowId.QualifierId);

			// The new values come from the session's qualifier data, which is the same source
			// SavePreviousResult read before Do.
			if (qualifierData.SelectedPeak != null)
			{
				string newRTString 
					= qualifierData.SelectedPeak.CenterX.ToString(rtFormat, CultureInfo.CurrentUICulture);

				string newResponseString = (quantByArea) ?
					 qualifierData.SelectedPeak.Area.ToString(responseFormat, CultureInfo.CurrentUICulture) :
					 qualifierData.SelectedPeak.Height.ToString(responseFormat, CultureInfo.CurrentUICulture);

				if (this.previousResponseExists)
				{
					string oldResponseString = (quantByArea) ?
						this.oldArea.ToString(responseFormat, CultureInfo.CurrentUICulture) :
						this.oldHeight.ToString(responseFormat, CultureInfo.CurrentUICulture);

					string oldRTString = this.oldRT.ToString(rtFormat, CultureInfo.CurrentUICulture);

					actionString = string.Format(
						CultureInfo.CurrentUICulture,
						ActionStrings.CmdMethodSelectQualifierPeak,
						transitionName,
						compoundName,
						newRTString,
						newResponseString,
						oldRTString,
						oldResponseString);
				}
				else
				{
					actionString = string.Format(
						CultureInfo.CurrentUICulture,
						ActionStrings.CmdMethodSelectQualifierPeakNew,
						transitionName,
						compoundName,
						newRTString,
						newResponseString);
				}
			}
			else
			{
				actionString = string.Format(
					CultureInfo.CurrentUICulture,
					ActionStrings.CmdMethodSelectQualifierPeakNoResult,
					transitionName,
					compoundName);
			}

			return actionString;
		}

		private string GetCompoundActionString()
		{
			string actionString = null;
			// Batch-mode lookup with the same compound row id that Do used.
			Compound compound
				= BatchAnalysisContext.GetCompound(
				new TargetCompoundRowId(
					this.qualifierRowId.BatchId,
					this.qualifierRowId.SampleId,
					this.qualifierRowId.CompoundId));

			string sampleName
				= compound.Sample.SampleRow.DataFileName;

			string compoundName
				= compound.CompoundRow.CompoundName;


            if (!commandDone)// before command execution
            {
                actionString = string.Format(
                    CultureInfo.CurrentUICulture,
                    ActionStrings.CmdSelectPeak_BeforeCommand,
                    compoundName,
                    sampleName);

                return actionString;
            }


            // After command execution
			string rtFormat 
				= Context.NumberFormat.GetFormat(NumericColumnCategory.RetentionTime); 

			string responseFormat 
				= Context.NumberFormat.GetFormat(NumericColumnCategory.Response);

			// Same rule as in method mode: area unless the compound row's QuantitateByHeight is
			// present and true.
			bool quantByArea = (compound.CompoundRow.IsQuantitateByHeightNull() || !compound.CompoundRow.QuantitateByHeight);

			// Update action string
			if (compound.Quantifier.PeakRow != null)
			{
				string newRTString 
					= compound.Quantifier.PeakRow.RetentionTime.ToString(rtFormat, CultureInfo.CurrentUICulture);

				string newResponseString = (quantByArea) ?
					compound.Quantifier.PeakRow.Area.ToString(responseFormat, CultureInfo.CurrentUICulture) :
					compound.Quantifier.PeakRow.Height.ToString(responseFormat, CultureInfo.CurrentUICulture);

				if (this.previousResponseExists)
				{
					string oldResponseString = (quantByArea) ?
						this.oldArea.ToString(responseFormat, CultureInfo.CurrentUICulture) :
						this.oldHeight.ToString(responseFormat, CultureInfo.CurrentUICulture);

					string oldRTString = this.oldRT.ToString(rtFormat, CultureInfo.CurrentUICulture);

					actionString = string.Format(
						CultureInfo.CurrentUICulture,
						ActionStrings.CmdSelectPeak,
						compoundName,
						sampleName,
						newRTString,
						newResponseString,
						oldRTString,
						oldResponseString);
				}
				else
				{
					actionString = string.Format(
						CultureInfo.CurrentUICulture,
						ActionStrings.CmdSelectPeakNew,
						compoundName,
						sampleName,
						newRTString,
						newResponseString);
				}
			}
			else
			{
				actionString = string.Format(
					CultureInfo.CurrentUICulture,
					ActionStrings.CmdSelectPeakNoResult,
					compoundName,
					sampleName);
			}

			return actionString;

		}

		private string GetQualifierActionString()
		{
			string actionString = null;
			QualifierIon qualifier
				= BatchAnalysisContext.GetQualifier(this.qualifierRowId);

			string compoundName = qualifier.Compound.CompoundRow.CompoundName;
			
			string sampleName = qualifier.Compound.Sample.SampleRow.DataFileName;
			
			// The transition name comes from the qualifier's own row, while the compound name,
			// sample name and area-or-height rule come from its compound.
			string transitionName = 
                (qualifier.TargetQualifierRow.IsTransitionNull())? string.Empty : qualifier.TargetQualifierRow.Transition;

            if (!commandDone)// before command execution
            {
                actionString = string.Format(
                    CultureInfo.CurrentUICulture,
                    ActionStrings.CmdSelectQualifierPeak_BeforeCommand,
                    transitionName,
                    compoundName,
                    sampleName);

                return actionString;
            }			

            // After command execution
			string rtFormat 
				= Context.NumberFormat.GetFormat(NumericColumnCategory.RetentionTime); 

			string responseFormat 
				= Context.NumberFormat.GetFormat(NumericColumnCategory.Response);

            bool quantByArea = (qualifier.Compound.CompoundRow.IsQuantitateByHeightNull() || !qualifier.Compound.CompoundRow.QuantitateByHeight);

			// Update action string
			if (qualifier.PeakQualifierRow != null)
			{
				string newRTString 
					= qualifier.PeakQualifierRow.RetentionTime.ToString(rtFormat, CultureInfo.CurrentUICulture);

				string newResponseString 
                     = (quantByArea) ?
                     qualifier.PeakQualifierRow.Area.ToString(responseFormat, CultureInfo.CurrentUICulture) :
                     qualifier.PeakQualifierRow.Height.ToString(responseFormat, CultureInfo.CurrentUICulture);

				if (this.previousResponseExists)
				{
					string oldResponseString = (quantByArea) ?
						this.oldArea.ToString(responseFormat, CultureInfo.CurrentUICulture) :
						this.oldHeight.ToString(responseFormat, CultureInfo.CurrentUICulture);

					string oldRTString = this.oldRT.ToString(rtFormat, CultureInfo.CurrentUICulture);

					actionString = string.Format(
						CultureInfo.CurrentUICulture,
						ActionStrings.CmdSelectQualifierPeak,
						transitionName,
						compoundName,
						sampleName,
						newRTString,
						newResponseString,
						oldRTString,
						oldResponseString);
				}
				else
				{
					actionString = string.Format(
						CultureInfo.CurrentUICulture,
						ActionStrings.CmdSelectQualifierPeakNew,
						transitionName,
						compoundName,
						sampleName,
						newRTString,
						newResponseString);
				}
			}
			else
			{
				actionString = string.Format(
					CultureInfo.CurrentUICulture,
					ActionStrings.CmdSelectQualifierPeakNoResult,
					transitionName,
					compoundName,
					sampleName);
			}

			return actionString;
		}

		/// <summary>
		/// Batch mode: copies retention time, area and height from the current peak row only when
		/// one exists, and then sets previousResponseExists.
		/// </summary>
		private void SavePreviousResult()
		{
			if (qualifierRowId.QualifierId < 0)
			{
				Analysis.Compound compound
					= BatchAnalysisContext.GetCompound(
					 new TargetCompoundRowId(
						 this.qualifierRowId.BatchId,
						 this.qualifierRowId.SampleId,
						 this.qualifierRowId.CompoundId));

				if (compound.Quantifier.PeakRow != null)
				{
					this.oldRT = compound.Quantifier.PeakRow.RetentionTime;
					this.oldArea = compound.Quantifier.PeakRow.Area;
					this.oldHeight = compound.Quantifier.PeakRow.Height;

					this.previousResponseExists = true;
				}
			}
			else
			{
				Analysis.QualifierIon qualifierIon =
					BatchAnalysisContext.GetQualifier(this.qualifierRowId);

				if (qualifierIon.PeakQualifierRow != null)
				{
					this.oldRT = qualifierIon.PeakQualifierRow.RetentionTime;
					this.oldArea = qualifierIon.PeakQualifierRow.Area;
					this.oldHeight = qualifierIon.PeakQualifierRow.Height;

					this.previousResponseExists = true;
				}
			}
		}

		/// <summary>
		/// Session mode: assigns previousResponseExists on every call, true or false, and copies
		/// the old values only when a peak is selected.
		/// </summary>
		private void SavePreviousResult(MethodSetupSession setupSession)
		{
			if (qualifierRowId.QualifierId < 0)
			{
				CompoundData data =
					setupSession.CompoundSetup.GetCompoundData(qualifierRowId.CompoundId);

				previousResponseExists = (data.SelectedPeak != null);
				if (previousResponseExists)
				{
					// In session mode the peak's CenterX serves as the retention time, the same
					// property the method action strings format as the new value.
					oldRT = data.SelectedPeak.CenterX;
					oldArea = data.SelectedPeak.Area;
					oldHeight = data.SelectedPeak.Height;
				}
			}
			else
			{
				QualifierData data =
					setupSession.CompoundSetup.GetQualifierData(qualifierRowId.CompoundId, qualifierRowId.QualifierId);

				previousResponseExists = (data.SelectedPeak != null);
				if (previousResponseExists)
				{
					oldRT = data.SelectedPeak.CenterX;
					oldArea = data.SelectedPeak.Area;
					oldHeight = data.SelectedPeak.Height;
				}	
			}
		}
		#endregion
	}
}
