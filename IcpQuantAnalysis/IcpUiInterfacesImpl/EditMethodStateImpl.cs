/*
 * Exposes the main form's method-editing state through IEditMethodState as a MarshalByRefObject,
 * so a caller in another application domain reaches it through a proxy. Most members re-read the
 * presentation state through the private EditMethodState property on every call. That property
 * yields null outside method-editing mode, and the member then returns a neutral default instead
 * of forwarding. ValidateMethod works through the MethodSetupSession for the presentation context
 * instead. GetMethodDataSetTargetCompoundRows queries the context's method data set directly and
 * does not check the editing mode at all.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
	{
	public class EditMethodStateImpl : MarshalByRefObject, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IEditMethodState
		{
		/// <summary>
		/// The presentation state is reached through this object on each call and never cached
		/// here, so every member follows the current editing mode even if it changes between calls.
		/// </summary>
		private UiStateImpl m_uiState;
		
		internal EditMethodStateImpl(UiStateImpl uiState)
			{
			this.m_uiState = uiState;
			}

		~EditMethodStateImpl()
			{
			}

		/// <summary>
		/// Suppresses finalization so the collector does not queue this object to run the empty
		/// destructor.
		/// </summary>
		internal void Dispose()
			{
			GC.SuppressFinalize(this);
			}

		private void CheckEditingMethod()
			{
			if (!this.m_uiState.MainForm.PresentationState.EditingMethod)
				{
				throw new InvalidOperationException(Resources.Err_NotMethodEditingMode);
				}
			}

		/// <summary>
		/// Returns null whenever EditingMethod is false. Most members below turn that null into
		/// false, null, an empty string or -1.
		/// </summary>
		private EditMethodState EditMethodState
			{
			get
				{
				PresentationState presentationState = this.m_uiState.MainForm.PresentationState;
				return presentationState.EditingMethod ? presentationState.EditMethodState : null;
				}
			}


		bool IEditMethodState.IsDirty
			{
			get
				{
				EditMethodState editMethodState = EditMethodState;
				return editMethodState == null ? false : editMethodState.IsDirty;
				}
			}

		int[] IEditMethodState.TuneSteps
			{
			get
				{
				EditMethodState editMethodState = EditMethodState;
				return editMethodState == null ? null : editMethodState.GetTuneSteps;
				}
			}

		void IEditMethodState.NavigateCompound(short compoundId)
			{
			EditMethodState editMethodState = EditMethodState;
			if(editMethodState != null)			
				editMethodState.NavigateCompound(compoundId);
			}

		void IEditMethodState.NavigateQualifier(short compoundId, short qualifierId)
			{
			EditMethodState editMethodState = EditMethodState;
			if(editMethodState != null)
				editMethodState.NavigateQualifier(compoundId, qualifierId);
			}

		void IEditMethodState.NavigateCalibration(short compoundId, short levelId)
			{
			EditMethodState editMethodState = EditMethodState;
			if (editMethodState != null)
				editMethodState.NavigateCalibration(compoundId, levelId);
			}

		string IEditMethodState.MethodFilePathName
			{
			get
				{
				EditMethodState editMethodState = EditMethodState;
				return editMethodState == null ? string.Empty : editMethodState.MethodFilePathName;
				}
			}

		bool IEditMethodState.CurrentObjectIsSample
			{
			get
				{
				EditMethodState editMethodState = EditMethodState;
				return editMethodState == null ? false : editMethodState.CurrentObjectIsSample;
				}
			}

		bool IEditMethodState.CurrentObjectIsTargetCompound
			{
			get
				{
				EditMethodState editMethodState = EditMethodState;
				return editMethodState == null ? false : editMethodState.CurrentObjectIsTargetCompound;
				}
			}

		bool IEditMethodState.CurrentObjectIsTargetQualifier
			{
			get
				{
				EditMethodState editMethodState = EditMethodState;
				return editMethodState == null ? false : editMethodState.CurrentObjectIsTargetQualifier;
				}
			}

		bool IEditMethodState.CurrentObjectIsCalibration
			{
			get
				{
				EditMethodState editMethodState = EditMethodState;
				return editMethodState == null ? false : editMethodState.CurrentObjectIsCalibration;
				}
			}

		/// <summary>
		/// -1 is the value returned when not editing, so a caller reading this outside method
		/// editing gets -1 and no exception.
		/// </summary>
		short IEditMethodState.CurrentTargetCompoundId
			{
			get
				{
				EditMethodState editMethodState = EditMethodState;
				return editMethodState == null ? (short) -1 : editMethodState.CurrentCompoundId;
				}
			}

		short IEditMethodState.CurrentTargetQualifierId
			{
			get
				{
				EditMethodState editMethodState = EditMethodState;
				return editMethodState == null ? (short) -1 : editMethodState.CurrentQualifierId;
				}
			}

		short IEditMethodState.CurrentLevelId
			{
			get
				{
				EditMethodState editMethodState = EditMethodState;
				return editMethodState == null ? (short) -1 : editMethodState.CurrentLevelId;
				}
			}



		/// <summary>
		/// Gives null, not an empty array, when not editing or when no setup session exists for the
		/// context. A session whose ValidateMethodSetup returns null gives an empty array.
		/// </summary>
		IMethodValidationMessage[] IEditMethodState.ValidateMethod()
			{
			PresentationState presentationState = this.m_uiState.MainForm.PresentationState;
			if (!presentationState.EditingMethod)
				return null;
			MethodSetupSession setupSession = MethodSetupSession.GetInstance(presentationState.Context);
			if (setupSession == null)
				return null;

			MethodValidationMessage[] messages = setupSession.ValidateMethodSetup();

			List<MethodValidationMessageImpl> list = new List<MethodValidationMessageImpl>();
			if (messages != null)
				{
				foreach (var m in messages)
					{
					// Each MethodValidationMessage is wrapped in a MethodValidationMessageImpl so
					// it can be returned through the IMethodValidationMessage interface.
					list.Add(new MethodValidationMessageImpl(m));
					}
				}
			return list.ToArray();
			}

		IDataRow IEditMethodState.TargetCompoundRow
			{
				get
					{
					EditMethodState editMethodState = EditMethodState;
					// The typed row is wrapped in a ScriptDataRow to be returned as IDataRow. A
					// null state or a null row both give null.
					QuantitationDataSet.TargetCompoundRow row = editMethodState == null ? null : editMethodState.GetTargetCompoundRow();
					return row == null ? null : new ScriptDataRow(row);
					}
			}

		string IEditMethodState.CurrentAnalysisMode
			{
			get
				{
				EditMethodState editMethodState = EditMethodState;
				return editMethodState == null ? string.Empty : editMethodState.GetAnalysisMode;
				}
			}

		bool IEditMethodState.IsOpenStandardData
			{
			get
				{
				EditMethodState editMethodState = EditMethodState;
				return editMethodState == null ? false : editMethodState.IsOpenStandardData;
				}
			}

		BatchDataSet IEditMethodState.IntegStdDataSet
			{
			get { return EditMethodState.IntegStdDataSet; }
			}

		Dictionary<string, string> IEditMethodState.TimechartIntegParamXML
		{
			get
			{
				EditMethodState editState = EditMethodState;
				return editState.TimechartIntegParamXML;
			}
			set
			{
				EditMethodState editState = EditMethodState;
				editState.TimechartIntegParamXML = value;
			}

		}

		string IEditMethodState.FilePathMethodAndStdData
		{
			get
			{
				EditMethodState editState = EditMethodState;
				return editState.FilePatMethodAndStdData;
			}
			set
			{
				EditMethodState editState = EditMethodState;
				editState.FilePatMethodAndStdData = value;
			}
		}

		/// <summary>
		/// Unlike the members above, this reads the context's MethodDataSet without checking
		/// EditingMethod.
		/// </summary>
		QuantitationDataSet.TargetCompoundRow[] IEditMethodState.GetMethodDataSetTargetCompoundRows()
			{
			StringBuilder sb = new StringBuilder();
			// Produces the filter "BatchID=-1 AND SampleID=-1", so only target-compound rows whose
			// BatchID and SampleID are both -1 are selected.
			sb.AppendFormat("BatchID={0} AND SampleID={1}", -1, -1);
			QuantitationDataSet.TargetCompoundRow[] rows = (QuantitationDataSet.TargetCompoundRow[])m_uiState.MainForm.PresentationState.Context.MethodDataSet.TargetCompound.Select(sb.ToString());
			if (rows == null)
				return null;
			// A match with no rows gives null rather than an empty array, so callers must test for
			// null and need not test the length.
			return (rows.Length > 0) ? rows : null;
			}

		string IEditMethodState.GetAnalysisModeFrom(string batchFile)
			{
			EditMethodState editMethodState = EditMethodState;
			// Outside method editing (Method > Import Method, which starts editing afterwards) the
			// presentation state reads the batch file.
			return editMethodState == null ? this.m_uiState.MainForm.PresentationState.GetAnalysisModeFrom(batchFile)
				: editMethodState.GetAnalysisModeFrom(batchFile);
			}
		}
	}
