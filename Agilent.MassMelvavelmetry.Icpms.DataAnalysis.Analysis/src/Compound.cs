/*
 * Wraps one target-compound row of a quantitation data set together with its quantifier ion,
 * qualifier ions and calibration, and drives integration, calibration and quantitation for that
 * row. A compound may be linked to an internal-standard compound through SetISTD; a compound that
 * is itself an internal standard keeps a list of the compounds that depend on it. Quantitation
 * runs the internal standard first and then this compound, and recomputation after a manual
 * integration also walks the dependents. Results go back into the row and its peak rows, while a
 * cached error text is merged with the internal standard's text into the row's QuantitationMessage
 * under the data set's lock. Lifecycle hooks go through an IScriptableCompound, which is a
 * registered component when one exists and otherwise this object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.Properties;
using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis
{
	public class Compound : BatchAnalysisBase, IScriptableCompound
	{
		#region QuantitationEvents

		#region CompoundIntegrated Event

		/// <summary>
		/// Raised by IcpIntegrateImpl after every integration attempt, and by IntegrateImpl only
		/// when integration started from scratch.
		/// </summary>
		public event CompoundQuantitationEventHandler CompoundIntegrated;

		#endregion

		#region CompoundQuantitated Event

		/// <summary>
		/// Raised after a successful quantitation, and also when a peak-not-found exception is
		/// deliberately ignored in QuantitateImpl.
		/// </summary>
		public event CompoundQuantitationEventHandler CompoundQuantitated;

		#endregion

		#region CompoundQuantitationFailed Event

		/// <summary>
		/// Raised when QuantitateImpl fails with an error that is not ignored, and again by
		/// QuantitateReferenceAndCompound when the internal standard's quantitation throws.
		/// </summary>
		public event CompoundQuantitationEventHandler CompoundQuantitationFailed;

		#endregion

		#region QuantitationChanged Event

		/// <summary>
		/// Raised only by the four manual-integration handlers, from their finally blocks, so
		/// listeners hear about the change even when requantitation throws.
		/// </summary>
		public event CompoundQuantitationEventHandler QuantitationChanged;

		/// <summary>
		/// Copies nothing and takes no lock; subscribers receive this compound as sender and
		/// EventArgs.Empty.
		/// </summary>
		protected void OnQuantitationChanged()
		{
			if (QuantitationChanged != null)
				QuantitationChanged(this, EventArgs.Empty);
		}

		#endregion

		#endregion

		#region Error Category Constants

		/// <summary>
		/// The category strings are returned by the ErrorCategory, WarningCategory and InfoCategory
		/// overrides and passed to Trace.WriteLineIf for enter, finish and error lines.
		/// </summary>
		private const string CatBase    = "Compound";
		private const string CatInfo    = "[INFO] "    + CatBase;
		private const string CatError   = "[ERROR] "   + CatBase;
		private const string CatWarning = "[WARNING] " + CatBase;

		private const string CatEnter	= "[Enter]" + CatBase;
		private const string CatFinish	= "[Finish]" + CatBase;


		#endregion
		#region fields
		internal string m_chromDetectorMode;
        /// <summary>
        /// The single row that every read and write in this class targets; it is assigned once in a
        /// constructor and never replaced.
        /// </summary>
        private QuantitationDataSet.TargetCompoundRow compoundRow;

        private Sample sample;

        /// <summary>
        /// Created in Initialize and disposed and set to null in Dispose; members such as
        /// IsManuallyIntegrated and UpdatePeakAttributes read it without a null check, so they must
        /// not run after disposal.
        /// </summary>
        private QuantifierIon quantIon;
        /// <summary>
        /// Holds one QualifierIon per TargetQualifier child row, in the order the row returns them;
        /// the array may be empty but is not null until Dispose.
        /// </summary>
        private QualifierIon[] qualifierIons;
        /// <summary>
        /// Created in Initialize; invalidated by ClearResults, InvalidateCalibration and by any
        /// LevelEnable change in the Calibration table.
        /// </summary>
        private CompoundCalibration calibration;

        /// <summary>
        /// The internal-standard compound of this compound; SetISTD only fills it while it is still
        /// null, so the first assignment stays.
        /// </summary>
        private Compound istdCompound;

        private CompoundType compoundType;

        /// <summary>
        /// Starts as an empty array in both public-path constructors and is filled only by
        /// InitDependentList when this compound is an internal standard; HasDependents relies on it
        /// never being null.
        /// </summary>
        private Compound[] dependentTargetCompounds;

		// Dangerous to init memebers here through zero*.
		private string quantErrorMsg;
		/// <summary>
		/// Copied from the calibration info by FillCalInfo; when false, QuantitateImpl swaps the
		/// row's weighting to equal weighting for the duration of one run.
		/// </summary>
		private bool m_weightingPossible;

		/// <summary>
		/// Chosen once in the private constructor: the shared component found through
		/// ComponentManager when there is one, otherwise this instance.
		/// </summary>
		private IScriptableCompound scriptableCompound;

		#endregion

		#region IcpQuantitate

		/// <summary>
		/// Quantitates this compound through the sample's IcpQuant engine, using average mode when
		/// the batch reports it; internal-standard rows are skipped.
		/// </summary>
		public void IcpQuantitate()
		{
			bool average = sample.Batch.IsAverageMode();
			
			try
			{
                // Returning here still runs the finally block, so the compound and sample
                // quantitation messages are refreshed even for a skipped internal-standard row.
                if (IsISTDCompoundRow(this.CompoundRow))
                {
                    return;
                }

				TraceInfoMessage( "Compound quantitation requested" );
                TraceInfoMessage( "Quantitate" );

                // Throws when the batch is in relative-ISTD mode or calibration points are
                // missing; the catch below wraps that failure like any other.
                VerifyReadyForQuantitation();

                // The sample is prepared for this compound's SampleID before the compound itself
                // is quantitated; IcpQuantitateCompound depends on that preparation.
                Sample.IcpQuant.PrepQuantitateSample(this.compoundRow.SampleID, average);

                IcpQuantitateCompound(average);

				// Accepts pending row changes only on success; on failure the changes stay pending
				// and the exception is rethrown wrapped in an ApplicationCommandException with the
				// original as inner exception.
				AcceptChanges();
			}

			catch (Exception e)
			{
				CacheErrorMessage( e.Message );

				TraceException( "Compound quantitation failed", e );

				throw new ApplicationCommandException( Resources.Msg_CompoundQuantitationFailed, e );
			}

			finally
			{
				UpdateQuantitationMessage();
				this.sample.UpdateQuantitationMessage();
			}
		}

        /// <summary>
        /// Reads only the row's ISTDMZ text, so it works on rows without a Compound object; the
        /// instance HasISTD instead checks whether an internal-standard compound has been linked.
        /// </summary>
        internal static bool HasISTD(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            return compoundRow.ISTDMZ != "";
        }

		/// <summary>
		/// Integrates the time chart for this compound's row; failures are cached as the
		/// quantitation message, traced, and rethrown as an ApplicationException that carries only
		/// the message text.
		/// </summary>
		internal void IcpIntegrateImpl()
		{
			try
			{
				TraceInfoMessage( "IntegrateImpl" );
				
				this.OnCompoundIntegrationStarting_(this.compoundRow);

				this.IcpIntegrateTimeChart(this.compoundRow, this.Sample.Batch.DataSet);
			}

			catch (Exception e)
			{
				CacheErrorMessage( e.Message );

				TraceException( "IntegrateImpl failed",  e );

				throw new ApplicationException( e.Message );
			}

			finally
			{
				UpdateQuantitationMessage();
				// The script hook and the CompoundIntegrated event run in the finally block, so
				// they fire after both successful and failed integrations.
				this.OnCompoundIntegrated_(this.compoundRow);
				OnCompoundIntegrated();
			}
		}

		/// <summary>
		/// Does nothing, not even clearing errors, unless the row's FQUsedFlag column holds true.
		/// </summary>
		internal void IcpQuantitateCompound(bool average)
		{
			if (!IsFQUsedFlagEnabled())
				return;

			ClearErrors();

			TraceInfoMessage( "Quantitate compound" );

			// The engine writes its results into the row; UpdateFinalConcentration then derives
			// the reported text from AverageConcentration and must follow it.
			this.Sample.IcpQuant.Quantitate(this.CompoundRow, average);
			
			//Update finalconcentration
			this.UpdateFinalConcentration();

            OnCompoundQuantitated();

		}

		/// <summary>
		/// Fills the internal-standard element row through IcpQuant and raises the quantitated
		/// event; unlike IcpQuantitateCompound it does not check FQUsedFlag or update the final
		/// concentration.
		/// </summary>
		internal void FillIstdCompound(bool average)
		{
			ClearErrors();

			TraceInfoMessage( "Istd row filled" );

			this.Sample.IcpQuant.FillIstdElemRow(this.CompoundRow, average);

			OnCompoundQuantitated();

		}

		/// <summary>
		/// Integrates the time chart between xStart and xEnd, then puts back the retention time,
		/// its left and right deltas and units, because the integrator may overwrite them.
		/// </summary>
		public void IcpManualIntegrateTimechart(double xStart, double xEnd, int numCorrection)
		{
			// PositiveInfinity, and null for the units, mark a column that was null before
			// integration; such a column keeps whatever value the integrator wrote.
			double origRT = System.Double.PositiveInfinity, origRightRetentionTimeDelta = System.Double.PositiveInfinity, origLeftRetentionTimeDelta = System.Double.PositiveInfinity;
			string origRetentionTimeDeltaUnits = null;

			//Clear previous integration if modified.
			this.IcpClearTimechartManualIntegration();

			// The row's MZ is cast to Int32 to pick the chromatogram, which is requested in
			// seconds.
			IChromatogram iTIC = this.Sample.DataAccess.GetChromatogram((Int32)this.CompoundRow.MZ, DataUnit.Seconds);
			if (!this.CompoundRow.IsRetentionTimeNull())
				origRT = this.CompoundRow.RetentionTime;
			if (!this.CompoundRow.IsRightRetentionTimeDeltaNull())
				origRightRetentionTimeDelta = this.CompoundRow.RightRetentionTimeDelta;
			if (!this.CompoundRow.IsLeftRetentionTimeDeltaNull())
				origLeftRetentionTimeDelta = this.CompoundRow.LeftRetentionTimeDelta;
			if (!this.CompoundRow.IsRetentionTimeDeltaUnitsNull())
				origRetentionTimeDeltaUnits = this.CompoundRow.RetentionTimeDeltaUnits;

			// The overload with an explicit window and numCorrection is used here, while
			// IcpIntegrateTimeChart calls the overload without a window.
			TimeChartInteg.Integrate(this.CompoundRow, iTIC, Sample.Batch.DataSet, xStart, xEnd, numCorrection);

			if (origRT != System.Double.PositiveInfinity)
				this.CompoundRow.RetentionTime = origRT;
			if (origRightRetentionTimeDelta != System.Double.PositiveInfinity)
				this.CompoundRow.RightRetentionTimeDelta = origRightRetentionTimeDelta;
			if (origLeftRetentionTimeDelta != System.Double.PositiveInfinity)
				this.CompoundRow.LeftRetentionTimeDelta = origLeftRetentionTimeDelta;
			if (origRetentionTimeDeltaUnits != null)
				this.CompoundRow.RetentionTimeDeltaUnits = origRetentionTimeDeltaUnits;

			//Set Manually Integrated flag in the quantifier peak.
			QuantitationDataSet.PeakRow[] peakRows = CompoundRow.GetPeakRowsByFK_TargetCompound_Peak();
			// Only the first peak row returned for the compound is flagged as manually integrated;
			// rows with no peaks are left unflagged.
			if (peakRows.Length > 0)
				peakRows[0].ManuallyIntegrated = true;
		}

		/// <summary>
		/// Clears the manual flag on the first peak row and reintegrates with the automatic
		/// overload; IcpManualIntegrateTimechart calls this first so each manual integration starts
		/// from an automatic result.
		/// </summary>
		public void IcpClearTimechartManualIntegration()
		{
			QuantitationDataSet.PeakRow[] peakRows = CompoundRow.GetPeakRowsByFK_TargetCompound_Peak();
			if (peakRows.Length > 0)
				peakRows[0].ManuallyIntegrated = false;

			this.IcpIntegrateTimeChart(this.CompoundRow, this.Sample.Batch.DataSet);
		}

		#endregion
		/// <summary>
		/// Returns the ISTDFlag column directly; the generated typed accessor is read without a
		/// null check.
		/// </summary>
		static internal bool IsISTDCompoundRow(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			return compoundRow.ISTDFlag;
		}

		/// <summary>
		/// For an internal standard, collects the compounds of the same batch and sample that refer
		/// to it; other compounds keep their existing list.
		/// </summary>
		internal void InitDependentList()
        {
            QuantitationDataSet.TargetCompoundRow[] dependentCompoundRows = null;

            if (this.IsISTD)
            {
                List<Compound> dependentCompounds = new List<Compound>();
                // A row flagged VIS is matched by dependents whose ISTDMZ is the literal 'VIS';
                // otherwise dependents are matched by this row's MZ written into the filter text.
                if (this.compoundRow.VISFlag)
                    dependentCompoundRows = DataSet.TargetCompound.Select("BatchID=" + CompoundRow.BatchID + " AND SampleID=" + CompoundRow.SampleID + " AND ISTDMZ='VIS'") as QuantitationDataSet.TargetCompoundRow[]; 
                else 
				dependentCompoundRows = DataSet.TargetCompound.Select("BatchID=" + CompoundRow.BatchID + " AND SampleID=" + CompoundRow.SampleID + " AND ISTDMZ='" + this.compoundRow.MZ + "'") as QuantitationDataSet.TargetCompoundRow[];
                
                foreach (QuantitationDataSet.TargetCompoundRow dependentCompoundRow in dependentCompoundRows)
                {
                    // Each matching row is turned into a Compound through the sample, so the list
                    // holds the sample's own Compound instances rather than new ones.
                    dependentCompounds.Add(this.Sample.GetCompound(dependentCompoundRow.CompoundID));
                }
                this.dependentTargetCompounds = dependentCompounds.ToArray();
            }
        }

        /// <summary>
        /// Integrates the given row against its chromatogram, chosen by the row's MZ cast to Int32
        /// and read in seconds, writing results into the given batch data set.
        /// </summary>
        internal void IcpIntegrateTimeChart(QuantitationDataSet.TargetCompoundRow integratedRow, BatchDataSet integratedBatch)
        {
            IChromatogram iTIC = this.Sample.DataAccess.GetChromatogram((Int32)integratedRow.MZ, DataUnit.Seconds);
            TimeChartInteg.Integrate(integratedRow, iTIC, integratedBatch);
        }
        
        #region IsFQUsedFlagEnabled

        /// <summary>
        /// A null FQUsedFlag column counts as false.
        /// </summary>
        internal bool IsFQUsedFlagEnabled()
		{
			QuantitationDataSet.TargetCompoundRow row = this.CompoundRow;
			bool enabled = false;
			if (!row.IsFQUsedFlagNull())
				enabled = row.FQUsedFlag;

			return enabled;
		}

		#endregion

		#region UpdatePeakInformation

		/// <summary>
		/// Derives the row's averaged result columns from its primary peak, and when
		/// SumPeaksIntegWindow is set fills in missing responses on every peak and qualifier.
		/// </summary>
		internal void UpdatePeakInformation()
		{
			//Clear previous result for robustness
			this.CompoundRow.SetAverageTargetResponseNull();
			this.CompoundRow.SetAverageConcentrationNull();
			// The standard deviation is reset to 0 rather than to null, unlike the three columns
			// above it.
			this.CompoundRow.CalculatedConcentrationSD = 0;
			this.CompoundRow.SetAverageRawCountOrCPSNull();

            // Without a primary peak ID the averaged columns stay null, apart from the zero
            // standard deviation.
            if (!this.CompoundRow.IsPrimaryHitPeakIDNull())
            {
                QuantitationDataSet.PeakRow[] peakRows = CompoundRow.GetPeakRowsByFK_TargetCompound_Peak();
                
                foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
                {
                    // Only the peak whose PeakID equals PrimaryHitPeakID is used; the loop stops
                    // at the first match.
                    if (peakRow.PeakID == CompoundRow.PrimaryHitPeakID)
                    {
						// Three cases: a row without ISTDCompoundID takes the peak response
						// rounded to a whole number; a compound with a linked internal standard
						// takes a ratio scaled by that standard's ISTDConcentration; an internal
						// standard takes its own rounded response.
						if (this.CompoundRow.IsISTDCompoundIDNull())
						{
							//ISTD Compound data
							if (!peakRow.IsTargetResponseNull())
								this.CompoundRow.AverageTargetResponse = Math.Round(peakRow.TargetResponse, 0);
						}
						else if(this.HasISTD())
						{
							// Target Compond data (both ISTD and non ISTD samples)
							QuantitationDataSet.TargetCompoundRow istdCompoundRow = this.GetISTD().CompoundRow;
							// The ratio needs the internal standard's concentration, its primary
							// peak ID and this peak's response; when any is null,
							// AverageTargetResponse stays null.
							if(istdCompoundRow != null && !istdCompoundRow.IsISTDConcentrationNull() &&
								!istdCompoundRow.IsPrimaryHitPeakIDNull() &&
								!peakRow.IsTargetResponseNull())
							{
								// The internal standard's primary peak is looked up by batch,
								// sample, compound and peak IDs. For example, a response of 2000
								// over an internal-standard response of 4000 with an
								// ISTDConcentration of 10 gives 0.5 × 10 = 5.
								string filterString = String.Format("BatchID={0} AND SampleID={1} AND CompoundID={2} AND PeakID={3}",
									istdCompoundRow.BatchID, istdCompoundRow.SampleID, istdCompoundRow.CompoundID, istdCompoundRow.PrimaryHitPeakID);
								QuantitationDataSet.PeakRow[] istdPeakRows = this.Sample.Batch.DataSet.Peak.Select(filterString) as QuantitationDataSet.PeakRow[];
								// Not neccessary to handle multiple rows as even istdPeakRows.Length > 1 is an error.
								if (istdPeakRows.Length > 0 && !istdPeakRows[0].IsTargetResponseNull())
									this.CompoundRow.AverageTargetResponse = (peakRow.TargetResponse / istdPeakRows[0].TargetResponse) * this.GetISTD().CompoundRow.ISTDConcentration;
							}
						}
						else if (IsISTD)
						{
							// ISTD compound AverageTargetResponse = IsIStdPeakResponse.
							this.CompoundRow.AverageTargetResponse = Math.Round(peakRow.TargetResponse, 0);
						}

						// Height is used only when QuantitateByHeight holds true; a null flag
						// falls back to area.
						if (!this.CompoundRow.IsQuantitateByHeightNull() && this.CompoundRow.QuantitateByHeight)
						{
							if (!peakRow.IsHeightNull())
								this.CompoundRow.AverageRawCountOrCPS = peakRow.Height;
						}
						else
						{
							if (!peakRow.IsAreaNull())
								this.CompoundRow.AverageRawCountOrCPS = peakRow.Area;
						}

                        // The peak's calculated concentration is copied unchanged; the multiplier
                        // and reporting limits are applied later by UpdateFinalConcentration.
                        if (!peakRow.IsCalculatedConcentrationNull())
						{
							this.CompoundRow.AverageConcentration = peakRow.CalculatedConcentration;
                        }
                        break;
                    }
                }
            }

		// Summing runs only when the flag column holds a value and that value is true; a null
		// column is never read.
		if (!this.CompoundRow.IsSumPeaksIntegWindowNull() && this.CompoundRow.SumPeaksIntegWindow)
		{
			QuantitationDataSet.PeakRow[] peakRows = CompoundRow.GetPeakRowsByFK_TargetCompound_Peak();
			{
				// Every peak of the compound is visited, not only the primary hit.
				foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
				{
					// Only a null TargetResponse is filled, from height or area by the same
					// QuantitateByHeight rule; existing responses are kept.
					if (peakRow.IsTargetResponseNull())
					{
						if (!this.CompoundRow.IsQuantitateByHeightNull() && this.CompoundRow.QuantitateByHeight)
						{
							if (!peakRow.IsHeightNull())
								peakRow.TargetResponse = peakRow.Height;
						}
						else
						{
							if (!peakRow.IsAreaNull())
								peakRow.TargetResponse = peakRow.Area;
						}
					}

					// Qualifier rows under each peak follow the same rule: a null
					// QualifierResponse is filled from height or area.
					QuantitationDataSet.PeakQualifierRow[] peakQualifiers = peakRow.GetPeakQualifierRows();
					foreach (QuantitationDataSet.PeakQualifierRow qualifier in peakQualifiers)
					{
						if (qualifier.IsQualifierResponseNull())
						{
							if (!this.CompoundRow.IsQuantitateByHeightNull() && this.CompoundRow.QuantitateByHeight)
							{
								if (!qualifier.IsHeightNull())
									qualifier.QualifierResponse = qualifier.Height;
							}
							else
							{
								if (!qualifier.IsAreaNull())
									qualifier.QualifierResponse = qualifier.Area;
							}
						}
					}
				}
			}
		}
		}

		#endregion


		#region UpdateFinalConcentration

		/// <summary>
		/// Turns AverageConcentration into the FinalAverageConcentration text, applying the row's
		/// multiplier when the sample has a dilution, and replacing the value by a "&lt;limit" text
		/// or a limit name when it falls below the row's minimum to report.
		/// </summary>
		internal void UpdateFinalConcentration()
		{
			double concent;

			double minConc = 0;

			//if compound's average conc is not calc'd. then do not update final avg conc ( RA , DIL)
			if (this.CompoundRow.IsAverageConcentrationNull())
			{
				// With no average concentration, any old final text is cleared so a stale result
				// is not shown.
				if (!this.compoundRow.IsFinalAverageConcentrationNull())
				{
					this.compoundRow.SetFinalAverageConcentrationNull();
				}
				return;
			}

			//if row is istd then return, no need for the next calculations
			if ( !this.CompoundRow.IsISTDFlagNull() && CompoundRow.ISTDFlag )
				return;
			
			// The multiplier is applied only when the sample row's Dilution column is set. For
			// example, AverageConcentration 0.4 with Multiplier 10 gives 4; with Dilution null it
			// stays 0.4.
			if (this.Sample.SampleRow.IsDilutionNull())
			{
				concent = CompoundRow.AverageConcentration;
			}
			else
			{
				concent = CompoundRow.AverageConcentration * CompoundRow.Multiplier; 
			}
			
			// A null MinimumConcentrationToReport means no reporting limit, so the plain value is
			// written.
			if (!CompoundRow.IsMinimumConcentrationToReportNull())
			{
				// A numeric limit gives "<" plus the limit for lower values. For example, limit
				// "10" and a value of 4 give "<10"; a value of 10 or more is written as is.
				if (Double.TryParse(CompoundRow.MinimumConcentrationToReport, out minConc))
				{
					if (concent < minConc)
					{
						CompoundRow.FinalAverageConcentration = "<" + minConc.ToString();
						return;
					}
				}
				else
				{
					// Text that is not a number must be a MinConc name; Enum.Parse throws for any
					// other text, and that exception leaves this method.
					MinConc minConcString = (MinConc)Enum.Parse(typeof(MinConc), CompoundRow.MinimumConcentrationToReport);
					switch (minConcString)
					{
						// Compares against the row's CurveFitBEC; a null BEC lets the value
						// through unchanged.
						case MinConc.BEC:
							if (!CompoundRow.IsCurveFitBECNull() && concent < CompoundRow.CurveFitBEC)
							{
								CompoundRow.FinalAverageConcentration = MinConc.BEC.ToString();
								return;
							}
							break;

						// Compares against the row's LimitOfDetection; a null limit lets the value
						// through unchanged.
						case MinConc.DL:
							if (!CompoundRow.IsLimitOfDetectionNull() && concent < CompoundRow.LimitOfDetection)
							{
								CompoundRow.FinalAverageConcentration = MinConc.DL.ToString();
								return;
							}
							break;

						case MinConc.DLx3:
							// DLx3 and DLx5 compare against three and five times the detection
							// limit; e.g. DL 0.2 with DLx5 reports "DLx5" for any value below
							// 1.0.
							if (!CompoundRow.IsLimitOfDetectionNull() && concent < (CompoundRow.LimitOfDetection * 3))
							{
								CompoundRow.FinalAverageConcentration = MinConc.DLx3.ToString();
								return;
							}
							break;

						case MinConc.DLx5:
							if (!CompoundRow.IsLimitOfDetectionNull() && concent < (CompoundRow.LimitOfDetection * 5))
							{
								CompoundRow.FinalAverageConcentration = MinConc.DLx5.ToString();
								return;
							}
							break;
					}
				}
			}

			// Reached when there is no limit or the value is at or above it; the number is written
			// with its default ToString formatting.
			CompoundRow.FinalAverageConcentration = concent.ToString();
			return;
		}

		#endregion


		/// <summary>
		/// Returns a new dictionary keyed by Int16 and filled by IcpQuant from this compound's row;
		/// the map is built fresh on every call.
		/// </summary>
		internal Dictionary<short, double> GetCompoundCalibCaluculatedConc()
		{
			Dictionary<short, double> sampleIDCalibCalcConc = new Dictionary<short, double>();

			Sample.IcpQuant.GetCalibCalculatedConc(CompoundRow, sampleIDCalibCalcConc);

			return sampleIDCalibCalcConc;
        }


        /// <summary>
        /// Builds a compound around an existing row; the private constructor runs first to choose
        /// the script target, then Initialize builds the ions and calibration and computes the
        /// multiplier.
        /// </summary>
        internal Compound(Sample sample, QuantitationDataSet.TargetCompoundRow compoundRow)
            :
            this()
        {
            this.sample = sample;
            this.compoundRow = compoundRow;
            this.dependentTargetCompounds = new Compound[] { };
            Initialize();

            TraceInfoMessage("Created");

        }

        /// <summary>
        /// Looks the row up by sample row and compound ID before initializing; Initialize needs the
        /// row, so a failed lookup surfaces there.
        /// </summary>
        public Compound(Sample sample, Int16 compoundId)
            :
            this()
        {
            this.sample = sample;
			this.compoundRow = DataSet.GetCompoundRow(sample.SampleRow, compoundId);
            this.dependentTargetCompounds = new Compound[] { };
            Initialize();
            TraceInfoMessage("Created");
        }

		/// <summary>
		/// Detaches the column-change handlers, then disposes the quantifier, each qualifier and
		/// the calibration and drops the references before the base class disposes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
        		// Removing the handlers keeps the batch data set's table events from calling back
        		// into a disposed compound.
        		this.ConnectColumns(false);

                if (this.quantIon != null)
                {
                    this.quantIon.Dispose();
                    this.quantIon = null;
                }
                if (this.qualifierIons != null)
                {
                    foreach (QualifierIon qualifierIon in this.qualifierIons)
                    {
                        qualifierIon.Dispose();
                    }
                    this.qualifierIons = null;
                }
                if (this.calibration != null)
                {
                    this.calibration.Dispose();
                    this.calibration = null;
                }
            }
			base.Dispose(disposing);
		}


        #region Overridden BaseChromatographyAnalysisNode properties

        protected override string ErrorCategory
        {
            get { return CatError; }
        }

        protected override string WarningCategory
        {
            get { return CatWarning; }
        }

        protected override string InfoCategory
        {
            get { return CatInfo; }
        }

        /// <summary>
        /// The data set is always taken from the sample's batch, so it follows whatever data set
        /// the batch currently holds.
        /// </summary>
        public override BatchDataSet DataSet
        {
            get { return sample.Batch.DataSet; }
        }

        #endregion
        
        #region Public properties

        public Int16 BatchID
        {
            get { return compoundRow.BatchID; }
        }

        public Int16 CompoundID
        {
            get { return compoundRow.CompoundID; }
        }

        /// <summary>
        /// Comes from the sample, not from the compound row.
        /// </summary>
        public Int16 CalibrationID
        {
            get { return sample.CalibrationID; }
        }

        public CompoundType CompoundType
        {
            get { return compoundType; }
        }

        public QuantitationDataSet.TargetCompoundRow CompoundRow
        {
            get { return this.compoundRow; }
        }

        public Sample Sample
        {
            get { return sample; }
        }

        public CompoundCalibration Calibration
        {
            get { return calibration; }
        }

        /// <summary>
        /// Reads the row's ISTDFlag each time, so it follows edits to the row.
        /// </summary>
        public bool IsISTD
        {
            get { return IsISTDCompoundRow(compoundRow); }
        }

        public bool HasDependents
        {
            get { return dependentTargetCompounds.Length > 0; }
        }

        /// <summary>
        /// Returns a new list on every call; changing it does not change this compound's
        /// dependents.
        /// </summary>
        public List<Compound> Dependents
        {
            get { return new List<Compound>(this.dependentTargetCompounds); }
        }

        public QuantifierIon Quantifier
        {
            get { return this.quantIon; }
        }

        public QualifierIon[] Qualifiers
        {
            get { return this.qualifierIons; }
        }

        /// <summary>
        /// True when the quantifier or any qualifier is manually integrated; the qualifier loop
        /// keeps running but stops changing the result once one is found.
        /// </summary>
        public bool IsManuallyIntegrated
        {
            get
            {
                bool value = quantIon.ManuallyIntegrated;

                if (!value)
                {
                    foreach (QualifierIon qualifierIon in this.qualifierIons)
                    {
                        if (!value)
                        {
                            value = qualifierIon.ManuallyIntegrated;
                        }
                    }
                }

                return value;
            }
        }

        public bool WeightingPossible
        {
            get { return m_weightingPossible; }
        }

        #endregion

        #region Release-2006A Interfaces

        /// <summary>
        /// Public entry for integration; failures are cached, traced and rethrown as an
        /// ApplicationCommandException with the original as inner exception.
        /// </summary>
        public void Integrate(bool startFromScratch)
        {
            try
            {
				TraceInfoMessage( "Compound integration requested" );
                TraceInfoMessage( "Integrate" );

                IntegrateImpl(startFromScratch);
            }

            catch (Exception e)
            {
				CacheErrorMessage( e.Message );

                TraceException( "Compound integration failed", e );

                throw new ApplicationCommandException( Resources.Msg_CompoundIntegrationFailed, e );
            }
        }

        public void Calibrate(bool average)
        {
			TraceInfoMessage( "Calibrate" );

            // Only ApplicationException is caught and wrapped; other exceptions leave unwrapped.
            // The finally block refreshes the message and stamps the batch's calibration time even
            // when calibration failed.
            try
            {
                // Calibrate
				OnCompoundCalibrationStarting_(this.compoundRow, average);

				Calibration.UpdateCalibrationTable( average );

				OnCompoundCalibrated_(this.compoundRow, average);
				
				TraceInfoMessage( "Finished calibrating" );
			}

			catch (ApplicationException e)
			{
				CacheErrorMessage( e.Message );

				TraceException( "Compound calibration failed", e );

				throw new ApplicationCommandException( Resources.Msg_CompoundCalibrationFailed, e );
			}

			finally
			{
				UpdateQuantitationMessage();
				this.Sample.Batch.BatchAttributes.CalibrationLastUpdatedTimeStamp = DateTime.Now;
			}
		}

		/// <summary>
		/// Runs the internal standard and this compound with concentration computation enabled and
		/// accepts row changes only when both succeed.
		/// </summary>
		public void Quantitate()
		{
			try
			{
				TraceInfoMessage( "Compound quantitation requested" );
				TraceInfoMessage( "Quantitate" );
				
				VerifyReadyForQuantitation();

				QuantitateReferenceAndCompound(true);

				AcceptChanges();
			}

			catch (Exception e)
			{
				CacheErrorMessage( e.Message );

				TraceException( "Compound quantitation failed", e );

				throw new ApplicationCommandException( Resources.Msg_CompoundQuantitationFailed, e );
			}

			finally
			{
				UpdateQuantitationMessage();
				sample.UpdateQuantitationMessage();
			}
		}

		/// <summary>
		/// Searches the qualifier array by QualifierID and throws an ApplicationException naming
		/// the compound's trace string when no qualifier matches.
		/// </summary>
		public QualifierIon GetQualifier(Int16 qualifierId)
		{
			QualifierIon qualifierFound = null;

			foreach (QualifierIon qualifier in this.qualifierIons)
			{
				if (qualifier.QualifierID == qualifierId)
				{
					qualifierFound = qualifier;
					break;
				}
			}

			if (qualifierFound == null)
			{
				throw new ApplicationException( String.Format( "Cannot find qualifier Id = {0} in compound {1}",
																qualifierId, this.TraceString ));
			}

			return qualifierFound;
		}

		public Compound GetISTD()
		{
			return this.istdCompound;
		}

		public bool HasISTD()
		{
			return (this.istdCompound != null);
		}

		#endregion

		#region IntegrateImpl

		/// <summary>
		/// Integration pass: when startFromScratch is true, results of this compound and its
		/// internal standard are cleared first, then both are processed with concentration
		/// computation turned off.
		/// </summary>
		internal void IntegrateImpl(bool startFromScratch)
		{
			try
			{
				TraceInfoMessage( "IntegrateImpl" );
				
				OnCompoundIntegrationStarting_(this.compoundRow);

				if (startFromScratch)
				{
					ClearResults();

					if (HasISTD())
					{
						this.istdCompound.ClearResults();
					}
				}

				// Passing false makes QuantitateImpl run even when FQUsedFlag is not set, and it
				// leaves the state unchanged rather than marking it Processed.
				QuantitateReferenceAndCompound(false);

            }

			catch (Exception e)
			{
				CacheErrorMessage( e.Message );

				TraceException( "IntegrateImpl failed",  e );

				throw new ApplicationException( e.Message );
			}

			finally
			{
				UpdateQuantitationMessage();

				// Relative-ISTD semi-quantitation is applied in the finally block, so it runs even
				// after a failed pass when a quantifier peak exists.
				HandleRelativeISTD_SemiQuant();

				OnCompoundIntegrated_(this.compoundRow);
				// The script hook always runs, but the CompoundIntegrated event is raised only for
				// from-scratch integration.
				if (startFromScratch)
				OnCompoundIntegrated();
			}
		}

		#endregion

		#region QuantitateReferenceAndCompound
		/// <summary>
		/// Quantitates the internal standard before this compound, because this compound's response
		/// ratio and ratio-based results read the standard's peak.
		/// </summary>
		internal void QuantitateReferenceAndCompound(bool computeConcentration)
		{
			#region QuantitateReferenceAndCompound Code

			ClearErrors();

			if (this.istdCompound != null)
			{
				TraceInfoMessage("Quantitate ISTD");

				try
				{
					this.istdCompound.QuantitateImpl(computeConcentration);
				}

				catch (Exception e)
				{
					// During an integration pass, an ApplicationException from the internal
					// standard clears the results of both compounds so no half-computed result
					// remains; other exception types leave results in place.
					if (e is ApplicationException && !computeConcentration)
					{
						ClearResults();
						this.istdCompound.ClearResults();
					}

					// The failed event is raised for this compound because its internal standard
					// failed, then the exception is rethrown unchanged.
					OnCompoundQuantitationFailed();

					throw;
				}
			}

			TraceInfoMessage("Quantitate compound");

			try
			{
				QuantitateImpl(computeConcentration);
			}
			catch (Exception e)
			{
                // The same rule for this compound: only an ApplicationException during an
                // integration pass clears its results.
                if (e is ApplicationException && !computeConcentration)
				{
					ClearResults();
				}
                throw;
            }

			// Reached only when both quantitations returned without throwing.
			UpdateResponseRatio();


            #endregion
        }
		#endregion

		#region Report data

		/// <summary>
		/// Copies the batch's calibration summary for this compound into the row; each value equal
		/// to ChromCalInfo.invalidValue is written as null instead.
		/// </summary>
		internal void FillCalInfo()
		{
			double invalid = ChromCalInfo.invalidValue;

			ChromCalInfo calInfo = this.Sample.Batch.GetChromCalibrationInfo(this.Sample.SampleRow.CalibrationID, this.CompoundID);
			if (calInfo != null)
			{
				//Update AvgRelativeRetentionTime
				if (calInfo.AvgRelativeRetentionTime != invalid)
				{
					this.compoundRow.AverageRelativeRetentionTime = calInfo.AvgRelativeRetentionTime;
				}
				else
				{
					this.compoundRow.SetAverageRelativeRetentionTimeNull();
				}

				//Update AvgRelativeResponseFactor
				if (calInfo.AvgRelativeResponseFactor != invalid)
				{
					this.compoundRow.AverageResponseFactor = calInfo.AvgRelativeResponseFactor;
				}
				else
				{
					this.compoundRow.SetAverageResponseFactorNull();
				}

				//Update Curvefit pass region upper and lower limit
				if (calInfo.MaxConc != invalid)
				{
					this.compoundRow.CurveFitLimitHigh = calInfo.MaxConc;
				}
				else
				{
					this.compoundRow.SetCurveFitLimitHighNull();
				}

				if (calInfo.MinConc != invalid)
				{
					this.compoundRow.CurveFitLimitLow = calInfo.MinConc;
				}
				else
				{
					this.compoundRow.SetCurveFitLimitLowNull();
				}

                //Update Curvefit correlation
                if (calInfo.CurveFitR != invalid)
                {
                    this.compoundRow.CurveFitR = calInfo.CurveFitR;
                }
                else
                {
                    this.compoundRow.SetCurveFitRNull();
                }

                // Update DL
                if (calInfo.CurveFitDL != invalid)
                {
                    this.compoundRow.LimitOfDetection = calInfo.CurveFitDL;
                }
                else
                {
                    this.compoundRow.SetLimitOfDetectionNull();
                }

                // Update BEC
                if (calInfo.CurveFitBEC != invalid)
                {
                    this.compoundRow.CurveFitBEC = calInfo.CurveFitBEC;
                }
                else
                {
                    this.compoundRow.SetCurveFitBECNull();
                }

                // coefficients for the current curve fit
                if (calInfo.CurveFitA != invalid)
                {
                    this.compoundRow.CurveFitA = calInfo.CurveFitA;
                }
                else
                {
                    this.compoundRow.SetCurveFitANull();
                }

                if (calInfo.CurveFitB != invalid)
                {
                    this.compoundRow.CurveFitB = calInfo.CurveFitB;
                }
                else
                {
                    this.compoundRow.SetCurveFitBNull();
                }

                if (calInfo.CurveFitC != invalid)
                {
                    this.compoundRow.CurveFitC = calInfo.CurveFitC;
                }
                else
                {
                    this.compoundRow.SetCurveFitCNull();
                }

                if (calInfo.CurveFitFormula != null && calInfo.CurveFitFormula.Length > 0)
                {
                    this.compoundRow.CurveFitFormula = calInfo.CurveFitFormula;
                }
                else
                {
                    this.compoundRow.SetCurveFitFormulaNull();
                }

                // Weighting availability is copied here and used by the next QuantitateImpl run.
                m_weightingPossible = calInfo.WeightingPossible;

				//Expected Conc (not null for calibration / QC sample types)
				string sampType = this.sample.SampleRow.SampleType;
				// Expected concentration is set only for calibration-category samples whose level
				// name is a key in ExpectedConcByLevel; in any other case the existing value is
				// left untouched.
				if ((this.sample.Batch.IsCalibCaregorySample(sampType)) && !(this.sample.SampleRow.IsLevelNameNull()))
				{
					if (calInfo.ExpectedConcByLevel != null && calInfo.ExpectedConcByLevel.ContainsKey(this.sample.SampleRow.LevelName))
					{
						this.compoundRow.ExpectedConcentration = calInfo.ExpectedConcByLevel[this.sample.SampleRow.LevelName];
					}
				}
			}
			else
			{
				// With no calibration info, only these six columns are cleared; DL, BEC, the fit
				// coefficients and the formula keep their old values.
				this.compoundRow.SetAverageRelativeRetentionTimeNull();
				this.compoundRow.SetAverageResponseFactorNull();
				this.compoundRow.SetExpectedConcentrationNull();
				this.compoundRow.SetCurveFitLimitHighNull();
				this.compoundRow.SetCurveFitLimitLowNull();
                this.compoundRow.SetCurveFitRNull();
            }
		}

		#endregion

        /// <summary>
        /// Converts AverageTargetResponse back to a concentration through the inverse of the solved
        /// curve fit, passing 0.0 for B and C when they are not defined; an unsolved or missing fit
        /// clears AverageConcentration.
        /// </summary>
        internal void ChromCalcConc()
        {
            ChromCalInfo calInfo = this.Sample.Batch.GetChromCalibrationInfo(this.Sample.SampleRow.CalibrationID, this.CompoundID);
            if (calInfo != null
                && calInfo.CurveFit != null
                && calInfo.CurveFit.IsSolved)
            {
                compoundRow.AverageConcentration = calInfo.CurveFit.EvaluateInverseFitFunction(
                    compoundRow.AverageTargetResponse,
                    calInfo.CurveFit.CurveFitTypeProp,
                    calInfo.CurveFit.CurveFitOriginProp,
                    calInfo.CurveFit.A,
                    calInfo.CurveFit.IsDefinedB() ? calInfo.CurveFit.B : 0.0,
                    calInfo.CurveFit.IsDefinedC() ? calInfo.CurveFit.C : 0.0);
            }
            else
            {
                compoundRow.SetAverageConcentrationNull();
            }
        }

        /// <summary>
        /// Runs one quantitation of this compound through the sample's QuantitationEngine, then
        /// checks errors, refreshes peak attributes and averaged columns, and when
        /// computeConcentration is true derives the concentration, subtracts the blank and updates
        /// the final text.
        /// </summary>
        internal void QuantitateImpl(bool computeConcentration)
		{
			string storedWeight= null;
			string storedFit= null;

			// Runs only when the compound is dirty and either FQUsedFlag is set or this is an
			// integration pass without concentration; a clean compound is skipped and traced.
			bool bSKIP_DS = IsFQUsedFlagEnabled() || (!computeConcentration);
			if (IsDirty() && bSKIP_DS)
			{
				try
				{
					TraceInfoMessage( "QuantitateImpl" );

					// Execute thru all compounds except for QC & DS curvefit
					if (!WeightingPossible)
					{
						// The row's weighting is swapped to equal weighting for this run and
						// restored in the finally block.
						storedWeight = compoundRow.CurveFitWeight;
						compoundRow.CurveFitWeight = IcpCurveFitWeighting.weightEqual.ToString();
					}

					// A QuadraticDS fit is run as a plain quadratic fit and restored in the
					// finally block.
					if (CompoundRow.CurveFit == IcpCurveFitType.QuadraticDS.ToString())
					{
						storedFit = CompoundRow.CurveFit;
						compoundRow.CurveFit = IcpCurveFitType.fitQuadratic.ToString();
					}
								
					OnCompoundQuantitationStarting_(this.compoundRow);

					ClearErrors();

					// Engine results must be in the row before the checks below read
					// PrimaryHitPeakID and CurveFitStatus.
					Sample.QuantitationEngine.Quantitate(this, computeConcentration);
							

					// A missing primary peak or a failed curve fit caches an error and marks this
					// compound dirty again, so quantErrorMsg is no longer null.
					CheckForQuantitationErrors();
					
					CheckQualifierMessages();
					
					UpdatePeakAttributes();
					// The state becomes Processed only when no error was cached and concentration
					// was computed; otherwise it stays dirty and the next call runs again.
					if (quantErrorMsg == null)
					{
						if (computeConcentration)
						{
							State = ProcessingState.Processed;
							TraceInfoMessage("QuantitateImpl successful");
						}
					}
					// Runs whether or not an error was cached, so averaged columns always reflect
					// the engine's latest peak rows.
					UpdatePeakInformation();

					if (computeConcentration)
					{
						// Any previous FQ blank concentration and blank file name are cleared
						// before SubtractFqBlk recomputes them.
						if (!CompoundRow.IsFQBlankConcentrationNull())
						{
							CompoundRow.SetFQBlankConcentrationNull();
						}
						
						if (!this.Sample.SampleRow.IsFQBlankDataFileNameNull())
						{
							Sample.SampleRow.SetFQBlankDataFileNameNull();
						}
                        // depends on QuantitationEngine.Quantitate(), so has to be called after it
						ChromCalcConc();

						// The blank subtraction needs the concentration from ChromCalcConc and
						// must come before UpdateFinalConcentration, which formats the result.
						Sample.SubtractFqBlk(this);

						//Update final conc's values
						this.UpdateFinalConcentration();
                    }

					OnCompoundQuantitated();
				} // try

				catch (ApplicationException e)
				{
					// An ignorable peak-not-found exception is treated as success: the state
					// becomes Processed when computing concentration and the quantitated event
					// fires; the finally block still restores the fit settings.
					if (IgnorePeakNotFoundException(e))
					{
						if (computeConcentration)
						{
							State = ProcessingState.Processed;
							TraceInfoMessage("QuantitateImpl successful; ignored exception: "+ e.Message );
						}
						OnCompoundQuantitated();
						return;
					}

					// Non-ignored failures cache the message, merge qualifier messages and raise
					// the failed event before rethrowing.
					CacheErrorMessage( e.Message );
					
					CheckQualifierMessages();

					TraceException( "QuantitationImpl failed", e );

					OnCompoundQuantitationFailed();

					throw;
				}

				finally
				{
					// Restoring in finally keeps the temporary equal weighting and quadratic fit
					// from ever staying on the row, on success or failure.
					if(storedWeight != null)
					{
						compoundRow.CurveFitWeight = storedWeight;
					}
					if(storedFit != null)
					{
						compoundRow.CurveFit = storedFit;
					}
					/*on semi q yield erroneous col A for opt calculation*/
					if(!compoundRow.IsDetectorModeNull())
					{
						if(compoundRow.DetectorMode == DetectorMode.He.ToString())
						{
							compoundRow.SetAverageConcentrationNull();
						}
					}
					UpdateQuantitationMessage();
				}
			} // if
			else
			{
				TraceInfoMessage("Skipping analyzed compound");
			}
		}

		/// <summary>
		/// Rejects quantitation in relative-ISTD batches and when calibration points are missing,
		/// each with an ApplicationCommandException carrying a resource message.
		/// </summary>
		private void VerifyReadyForQuantitation()
		{
			if(sample.Batch.BatchAttributes.RelativeISTD)
			{
				Trace.WriteLineIf(ts.TraceError, "True quantitation is incompatible with Relative ISTD mode", CatError);

				throw new ApplicationCommandException(Resources.Msg_NoRelativeISTDQuantitation);
			}
			
			if (!IsReadyForQuantitation())
			{
				string msg = "Compound not ready for quantitation";
				Trace.WriteLineIf(ts.TraceError, msg, CatError);

				throw new ApplicationCommandException(Resources.Msg_NotReadyForQuantitation);
			}
		}

		/// <summary>
		/// Needs calibration points for this compound and, when an internal standard is linked, for
		/// that standard as well.
		/// </summary>
		internal bool IsReadyForQuantitation()
		{
			bool readyForQuant = this.Calibration.HasCalibrationPoints();
			
			if (this.HasISTD())
			{
				readyForQuant = readyForQuant && (this.istdCompound.Calibration.HasCalibrationPoints());
			}

			return readyForQuant;
		}

		/// <summary>
		/// A missing primary peak takes precedence; a non-success fit status is checked only for
		/// compounds that are not internal standards and only when the status column is set.
		/// </summary>
		private void CheckForQuantitationErrors()
		{
			string quantError = null;
			if (compoundRow.IsPrimaryHitPeakIDNull())
			{
				quantError = Resources.Msg_NoPrimaryPeakFound;
			}
			else if (
				!this.IsISTD &&
				!(this.CompoundRow.IsCurveFitStatusNull()) &&
				!(this.CompoundRow.CurveFitStatus == CurveFitStatus.Success.ToString())
				)
			{
				
				quantError = this.GetCurveFitErrorMessage(this.CompoundRow.CurveFitStatus);
			}
			
			if (quantError != null)
			{
				// The compound is marked dirty without touching its internal standard, so only
				// this compound is redone next time.
				InvalidateThis();
				CacheErrorMessage(quantError);
				TraceInfoMessage( quantError );
			}
		}

		/// <summary>
		/// Maps a CurveFitStatus text to a resource message; text that does not parse counts as
		/// UnknownError, and any status not named in the switch, including Success, yields null.
		/// </summary>
		string GetCurveFitErrorMessage(string curveFitStatusString)
		{
			CurveFitStatus curveFitStatus = CurveFitStatus.Success;
			try
			{
				curveFitStatus = (CurveFitStatus)Enum.Parse(typeof(CurveFitStatus), curveFitStatusString);
			}
			catch (Exception)
			{
				TraceWarningMessage("Invalid CurveFitStatus = " + curveFitStatusString);
				curveFitStatus = CurveFitStatus.UnknownError;
			}

			String curveFitError = null;
			switch (curveFitStatus)
			{
				case CurveFitStatus.NotConverged:
					curveFitError = Resources.Msg_CurveFitNotConverged;
					break;
				case CurveFitStatus.NotEnoughDataPoints:
					curveFitError = Resources.Msg_NotEnoughDataPoints;
					break;
				case CurveFitStatus.ResponseOutOfCalRange:
					// The out-of-range message names a relative response when an internal standard
					// is linked, since ratios are used then.
					curveFitError = this.HasISTD() ?
						Resources.Msg_RelativeResponseOutOfRange : Resources.Msg_ResponseOutOfRange;
					break;
				case CurveFitStatus.UnknownError:
					curveFitError = Resources.Msg_UnknownCurveFitError;
					break;
			}

			return curveFitError;
		}

		/// <summary>
		/// Keeps only the first error per run, prefixed with the compound name; later calls leave
		/// it unchanged until ClearErrors resets it, and nothing is cached when the script says to
		/// ignore errors.
		/// </summary>
		private void CacheErrorMessage(string msg)
		{
			if (this.quantErrorMsg == null && !IgnoreQuantitationErrors())
			{
				this.quantErrorMsg = FormatCompoundMessage(msg);
					
			}
		}

		private bool IgnoreQuantitationErrors()
		{
			return IgnoreQuantitationErrors_(this.CompoundRow, this.IsManuallyIntegrated);
		}

		internal bool IgnorePeakNotFoundException(ApplicationException e)
		{
			return IgnorePeakNotFoundException_(this.CompoundRow, e, this.IsManuallyIntegrated);
		}

		internal string GetQuantErrorMessage()
		{
			return quantErrorMsg;
		}

		/// <summary>
		/// Resets the cached error and the row's message together; the row is written under the
		/// data set's lock.
		/// </summary>
		private void ClearErrors()
		{
			this.quantErrorMsg = null;
			
			lock (DataSet.LockObject)
			{
				CompoundRow.QuantitationMessage = null;
			}
		}

		/// <summary>
		/// Appends one line per qualifier that reports an error, formatted with the qualifier's MZ
		/// in the data set's MZ number format, after any existing compound error, and stores the
		/// joined text as the cached error.
		/// </summary>
		private void CheckQualifierMessages()
		{
			StringBuilder msgBuilder = null;
			string numberFormat = null;

			foreach (QualifierIon qualifierIon in this.qualifierIons)
			{
				string qualError = qualifierIon.UpdateQuantitationMessage();

				if (qualError != null)
				{
					if (msgBuilder == null)
					{
						msgBuilder = new StringBuilder(1024);
						if (this.quantErrorMsg != null)
						{
							msgBuilder.AppendLine(this.quantErrorMsg);
						}

						numberFormat = DataSet.NumberFormat.GetFormat(NumericColumnCategory.MZ);
					}

					msgBuilder.AppendLine(FormatCompoundMessage(
						string.Format(Resources.Msg_QualifierIntegrationError,
									  qualifierIon.TargetQualifierRow.MZ.ToString(numberFormat),
									  qualError)));
				}
			}

			if (msgBuilder != null)
			{
				// TrimEnd removes the line break added after the last line.
				this.quantErrorMsg = msgBuilder.ToString().TrimEnd();
			}
		}

		/// <summary>
		/// A row without a name gives a message that starts with ": ".
		/// </summary>
		private string FormatCompoundMessage(string msg)
		{
			if (compoundRow.IsCompoundNameNull())
				return ": " + msg;
			else
				return compoundRow.CompoundName + ": " + msg;
		}

		/// <summary>
		/// Writes the cached error into the row under the data set's lock; when the linked internal
		/// standard has an error, its text is appended on a new line, or used alone when this
		/// compound has none.
		/// </summary>
		private void UpdateQuantitationMessage()
		{
			lock (DataSet.LockObject)
			{
				// If Compound is partent in which get Quant error
				if (this.HasISTD() && ( this.istdCompound.quantErrorMsg != null ))
				{
					if (this.quantErrorMsg != null )
					{
						this.CompoundRow.QuantitationMessage = this.quantErrorMsg + Environment.NewLine + this.istdCompound.quantErrorMsg;
					}
					else
					{
						this.CompoundRow.QuantitationMessage = this.istdCompound.quantErrorMsg;
					}
				}
				// Any other case
				else
				{
					this.CompoundRow.QuantitationMessage = this.quantErrorMsg;
				}
			}
		}

		/// <summary>
		/// In relative-ISTD batches, derives concentration from the quantifier's response relative
		/// to the internal standard's response. For example, 3000 over 1500 with ISTDConcentration
		/// 5 gives 10; with Dilution 2 and SampleAmount 0.5 the final concentration is 10 × 2 / 0.5
		/// = 40.
		/// </summary>
		internal void HandleRelativeISTD_SemiQuant()
		{
			if (this.HasISTD() && this.Sample.Batch.BatchAttributes.RelativeISTD)
			{
				QuantitationDataSet.BatchRow batchRow = this.CompoundRow.BatchRowParent;
				QuantitationDataSet.PeakRow quantPeak = this.Quantifier.PeakRow;

				// Needs a quantifier peak and a SampleAmount; a null Dilution counts as 1.
				if (quantPeak != null && !batchRow.IsSampleAmountNull())
				{
					double relativeResponse =
						quantPeak.TargetResponse / this.istdCompound.Quantifier.Response;

					double istdConc = this.istdCompound.CompoundRow.ISTDConcentration;

					quantPeak.CalculatedConcentration = relativeResponse * istdConc;
					quantPeak.FinalConcentration =
						quantPeak.CalculatedConcentration * (batchRow.IsDilutionNull() ? 1 : batchRow.Dilution) / batchRow.SampleAmount;
				}
			}
		}

		/// <summary>
		/// Marks this compound and its internal standard dirty, so the next QuantitateImpl call on
		/// either one runs again.
		/// </summary>
		internal void Invalidate()
		{
			this.State = ProcessingState.Dirty;
			if (this.istdCompound != null)
			{
				this.istdCompound.State = ProcessingState.Dirty;
			}
		}

		/// <summary>
		/// Marks only this compound dirty; used where the internal standard's result is still
		/// valid.
		/// </summary>
		private void InvalidateThis()
		{
			this.State = ProcessingState.Dirty;
		}

		/// <summary>
		/// The calibration is invalidated before the compound, so both are recomputed on the next
		/// run.
		/// </summary>
		internal void InvalidateCalibration()
		{
			calibration.Invalidate();
			Invalidate();
		}

		/// <summary>
		/// Attaches or detaches table-level column-change handlers; removal works with a new
		/// delegate because delegates compare equal when target and method match, and the handlers
		/// filter the row themselves.
		/// </summary>
		internal void ConnectColumns(bool connect)
		{
			if (connect)
			{
				this.DataSet.TargetCompound.CurveFitChanged +=
					new DataColumnChangeEventHandler(CurveFitChangedEventHandler);

				this.DataSet.TargetCompound.CurveFitOriginChanged +=
					new DataColumnChangeEventHandler(CurveFitChangedEventHandler);
                
                this.DataSet.TargetCompound.CurveFitWeightChanged +=
                    new DataColumnChangeEventHandler(CurveFitChangedEventHandler);

                this.DataSet.Calibration.LevelEnableChanged +=
					new DataColumnChangeEventHandler(LevelEnableChangedEventHandler);
			}
			else
			{
				this.DataSet.TargetCompound.CurveFitChanged -=
					new DataColumnChangeEventHandler(CurveFitChangedEventHandler);

				this.DataSet.TargetCompound.CurveFitOriginChanged -=
					new DataColumnChangeEventHandler(CurveFitChangedEventHandler);

                this.DataSet.TargetCompound.CurveFitWeightChanged -=
                    new DataColumnChangeEventHandler(CurveFitChangedEventHandler);

                this.DataSet.Calibration.LevelEnableChanged -=
					new DataColumnChangeEventHandler(LevelEnableChangedEventHandler);
			}
		}

		/// <summary>
		/// Requantitates after a manual integration change: this compound with its internal
		/// standard, or an internal standard with every dependent that has an enabled calibration
		/// level; row changes are rejected on failure when restoreCachedResultOnError is true.
		/// </summary>
		internal void QuantitateCompoundAndDependents(bool restoreCachedResultOnError)
		{
			TraceInfoMessage("Quantitating compound and dependents:");

			// Concentration is computed only when this compound's own calibration has points; the
			// same flag is passed to the internal standard and the dependents.
			bool haveEnabledCalPoints = this.Calibration.HasCalibrationPoints();

			//Invalidate the ISTD and all of its dependents
			this.Invalidate();

			try
			{
				// The start and end notifications bracket the whole update; the end call sits in
				// the finally block so it is sent on every path, including the early return.
				BatchAnalysisContext.NotifyLargeDataSetChangeStart();

				if (this.istdCompound != null)
				{
					// Changes made so far are accepted before requantitation, so a later
					// RejectChanges rolls back only what this run wrote.
					this.AcceptChanges();

					// A manually integrated compound needs its internal standard's peak; a failure
					// there is rethrown with a message about the missing standard peak.
					if (this.IsManuallyIntegrated)
					{
						// ISTD quantitation may fail, in which case, we
						// ignore exception if QC=true
						try
						{
							this.istdCompound.QuantitateImpl(haveEnabledCalPoints);
						}
						catch (ApplicationException e)
						{
							throw new ApplicationException(Resources.Msg_NoISTDPeakForManualInteg, e);
						}

						this.QuantitateImpl(haveEnabledCalPoints);

						return;
					}
					else
					{
						this.istdCompound.QuantitateImpl(haveEnabledCalPoints);

						this.QuantitateImpl(haveEnabledCalPoints);
					}
				} // if (this.istdCompound != null)
				else if (this.IsISTD)
				{
					this.QuantitateImpl(haveEnabledCalPoints);

					this.AcceptChanges();

					// Each dependent is marked dirty by itself, leaving this standard processed,
					// and is requantitated only when its calibration has an enabled level.
					foreach (Compound dependentTargetCompound in this.dependentTargetCompounds)
					{
						if (CheckEnabledCalibRowExistance(dependentTargetCompound))
						{
							dependentTargetCompound.InvalidateThis();
							dependentTargetCompound.QuantitateImpl(haveEnabledCalPoints);
						}
					}
				} // if (this.IsISTD)
				else
				{
					this.QuantitateImpl(haveEnabledCalPoints);
				}
			} // try

			catch (Exception)
			{
				// Rejecting changes restores the values accepted at the start before the exception
				// is rethrown.
				if (restoreCachedResultOnError)
				{
					RejectChanges();
				}

				throw;
			}

			finally
			{
				// Accepting in finally commits the result on success and commits the restored
				// values after a rejection.
				AcceptChanges();
				
				BatchAnalysisContext.NotifyLargeDataSetChangeEnd();

				TraceInfoMessage("Finished quantitating compound and dependents");
			}
		}

		/// <summary>
		/// Returns true when any calibration row for the compound's batch, the parent batch's
		/// calibration ID and the compound ID has LevelEnable set; a null compound, row or parent
		/// batch gives false.
		/// </summary>
		private bool CheckEnabledCalibRowExistance(Compound compound)
		{
			if (compound == null || compound.CompoundRow == null)
			{
				return false;
			}

			QuantitationDataSet.TargetCompoundRow compoundRow = compound.CompoundRow;

			// The calibration ID comes from the parent batch row through the named relation, not
			// from the sample.
			QuantitationDataSet.BatchRow parentBatchRow =
				compoundRow.GetParentRow("FK_Batch_TargetCompound") as QuantitationDataSet.BatchRow;

			if (parentBatchRow == null)
			{
				return false;
			}

			short batchId = compoundRow.BatchID;
			short calId = parentBatchRow.CalibrationID;

			// Might move to constructor
			short compId = compoundRow.CompoundID;

			String calRowFilter = String.Format("BatchID = {0} AND CalibrationID = {1} AND CompoundID={2}", batchId, calId, compId);

			// Select filter by CalibrationID & CompoundID
			QuantitationDataSet.CalibrationRow[] selectedRows =
				(QuantitationDataSet.CalibrationRow[])DataSet.Calibration.Select(calRowFilter);

			// Find LeveEnable = true
			bool anyEnabled = false;
			foreach (QuantitationDataSet.CalibrationRow selectedRow in selectedRows)
			{
				if (selectedRow.LevelEnable == true)
				{
					anyEnabled = true;
					break;
				}
			}
			return anyEnabled;
		}

		/// <summary>
		/// Clears the internal standard's calibration first, then this compound's results and
		/// calibration.
		/// </summary>
		internal void ClearCalibration()
		{
			if (HasISTD())
			{
				GetISTD().ClearCalibration();
			}
			ClearResults();
			this.Calibration.ClearCalibration();
		}

		/// <summary>
		/// Resets errors, marks this compound, its internal standard and its calibration dirty,
		/// clears each ion's results, then clears the row's result columns.
		/// </summary>
		internal void ClearResults()
		{
			TraceInfoMessage("Clearing results");

			this.ClearErrors();

			this.Invalidate();

			this.calibration.Invalidate();

			foreach (QualifierIon qualifierIon in this.Qualifiers)
			{
				qualifierIon.ClearResults();
			}

			this.Quantifier.ClearResults();

			ClearResults(this.compoundRow);

			TraceInfoMessage("Finished clearing results");
		}

		static internal void ClearResults(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			ClearResults(compoundRow,false);
		}

		/// <summary>
		/// Clears a compound row's result columns under the current batch's lock; with
		/// allCalRjctInChrom true, the peak rows, raw counts, responses, semi-quant and IR values
		/// are kept and only fit and QC results are cleared.
		/// </summary>
		static internal void ClearResults(QuantitationDataSet.TargetCompoundRow compoundRow, bool allCalRjctInChrom)
		{
			lock (BatchAnalysisContext.CurrentBatch.DataSet.LockObject)
			{
				// Without allCalRjctInChrom, ClearQuantitationResults clears the same fit columns
				// and may also remove peak rows.
				if (allCalRjctInChrom)
				{
					compoundRow.SetCurveFitR2Null();
					compoundRow.SetOutlierMinimumCurveFitR2Null();
					compoundRow.SetOutlierResponseCheckBelowLimitNull();
					compoundRow.SetCurveFitStatusNull();
					compoundRow.SetAverageConcentrationNull();
					compoundRow.SetFinalAverageConcentrationNull();
				}
				else
				{
					ClearQuantitationResults(compoundRow);
				}
				compoundRow.SetAverageConcentrationNull();
				compoundRow.SetFinalAverageConcentrationNull();
				compoundRow.SetCurveFitBECNull();
				compoundRow.SetCurveFitRNull();
				//
				// Also clear out fit parameters...
				//
				compoundRow.SetCurveFitANull();
				compoundRow.SetCurveFitBNull();
				compoundRow.SetCurveFitCNull();
				compoundRow.SetCurveFitFormulaNull();
				compoundRow.SetLimitOfDetectionNull();
				compoundRow.SetOutlierCalStabilityCheckNull();
				compoundRow.SetOutlierISTDRecoveryPercentNull();
				compoundRow.SetOutlierMinimumCurveFitRNull();
                compoundRow.SetOutlierMaximumCountRSDNull();
				compoundRow.SetOutlierBlankConcCheckNull();
				compoundRow.SetOutlierQCLevel1Null();
				compoundRow.SetOutlierQCLevel2Null();
				compoundRow.SetOutlierQCLevel3Null();
				compoundRow.SetQCCheckedFlagNull();
				compoundRow.SetQCFailedFlagNull();
				compoundRow.SetQCFilterCriteriaErrorFlagNull();
				compoundRow.SetQCFilterCriteriaLowerExpectedValueNull();
				compoundRow.SetQCFilterCriteriaLowerLimitNull();
				compoundRow.SetQCFilterCriteriaMeasuredValueNull();
				compoundRow.SetQCFilterCriteriaUpperExpectedValueNull();
				compoundRow.SetQCFilterCriteriaUpperLimitNull();
				compoundRow.SetQCMainCriteriaErrorFlagNull();
				compoundRow.SetQCMainCriteriaLowerError1LimitNull();
				compoundRow.SetQCMainCriteriaLowerError2LimitNull();
				compoundRow.SetQCMainCriteriaLowerExpectedValueNull();
				compoundRow.SetQCMainCriteriaMeasuredValueNull();
				compoundRow.SetQCMainCriteriaUpperError1LimitNull();
				compoundRow.SetQCMainCriteriaUpperError2LimitNull();
				compoundRow.SetQCMainCriteriaUpperExpectedValueNull();
				compoundRow.SetQCTotalErrorFlagNull();
				compoundRow.SetISTDRecoveryPercentNull();
				compoundRow.SetAverageRelativeRetentionTimeNull();
				compoundRow.SetAverageResponseFactorNull();
				compoundRow.SetCurveFitLimitLowNull();
				compoundRow.SetCurveFitLimitHighNull();
				compoundRow.SetOutlierAverageResponseFactorNull();
				compoundRow.SetOutlierRelativeResponseFactorNull();
				compoundRow.SetOutlierResponseFactorNull();
				if (!allCalRjctInChrom)
				{
					compoundRow.SetCPSSDNull();
					compoundRow.SetAverageRawCountOrCPSNull();
					compoundRow.SetAverageTargetResponseNull();
					compoundRow.SetSQFinalResultNull();// for semi q rel ISTD
					compoundRow.SetSQBkgCPSNull();// for semi q rel ISTD
					compoundRow.SetSQOutlierArgideNull();
					compoundRow.SetSQOutlierBackgroundNull();
					compoundRow.SetSQOutlierDimerNull();
					compoundRow.SetSQOutlierDoublyChargedIonNull();
					compoundRow.SetSQOutlierHydrideNull();
					compoundRow.SetSQOutlierIsotopeNull();
					compoundRow.SetSQOutlierOxideNull();
					compoundRow.SetSQResultNull();
					compoundRow.SetTargetResponseSDNull();
				}
                // Each remaining peak's out-of-calibration-range flag is cleared in both modes.
                foreach (QuantitationDataSet.PeakRow peakRow in compoundRow.GetPeakRowsByFK_TargetCompound_Peak())
				{
					peakRow.SetOutlierOutOfCalibrationRangeNull();
				}
				// IR denominator and replicate values are cleared only when raw results are
				// cleared too.
				if (!allCalRjctInChrom)
				{
					Compound.ClearIRResults(BatchAnalysisContext.CurrentBatch.DataSet, compoundRow);
				}
			}
		}
		/// <summary>
		/// Sets the CPS and ratio columns to null on every IR denominator and IR replicate row of
		/// the compound's batch, sample and compound; the rows themselves stay.
		/// </summary>
		static internal void ClearIRResults(BatchDataSet dataSet, QuantitationDataSet.TargetCompoundRow compound)
		{
			// Clear the IR information for Semiquant on both OQ&Nx Batch
			string Filter = String.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}", compound.BatchID, compound.SampleID, compound.CompoundID);
			QuantitationDataSet.IRDenominatorRow[] irDenominatorRows = (QuantitationDataSet.IRDenominatorRow[])dataSet.IRDenominator.Select(Filter);
			foreach (QuantitationDataSet.IRDenominatorRow irDenomRow in irDenominatorRows)
			{
				irDenomRow.SetCPSNull();
				irDenomRow.SetCPSRSDNull();
				irDenomRow.SetMBCCNull();
				irDenomRow.SetRatioNull();
				irDenomRow.SetRatioRSDNull();
			}
			QuantitationDataSet.IRReplicateRow[] irReplicateRows = (QuantitationDataSet.IRReplicateRow[])dataSet.IRReplicate.Select(Filter);
			foreach (QuantitationDataSet.IRReplicateRow irReplicateRow in irReplicateRows)
			{
				irReplicateRow.SetCPSNull();
				irReplicateRow.SetRatioNull();
			}
		}

		/// <summary>
		/// Removes the compound's peak rows and their qualifier rows, except in spectrum mode, then
		/// resets the fit status columns, the concentrations and PrimaryHitPeakID.
		/// </summary>
		static internal void ClearQuantitationResults(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			bool isNonMRMBatch = false;
			// In the spectrum mode peak rows are kept, as they hold the counts read from the data
			// files when the samples were added; in every other mode all peak and peak-qualifier
			// rows of the compound are removed.
			if (BatchAnalysisContext.GetActiveBatch().GetAnalysisMode() == AnalysisMode.Spectrum.ToString())
				isNonMRMBatch = true; //Let MRM cached peaks stay, but delete cached semiq data ( ICPMSSemiQDet.dll.

			if (!isNonMRMBatch)
			{
				QuantitationDataSet.PeakRow[] peakRows = compoundRow.GetPeakRowsByFK_TargetCompound_Peak();
				foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
				{
					QuantitationDataSet.PeakQualifierRow[] peakQActualRows = peakRow.GetPeakQualifierRows();

					// Qualifier rows are removed before their parent peak row.
					foreach (QuantitationDataSet.PeakQualifierRow peakQActualRow in peakQActualRows)
					{
						peakQActualRow.Table.Rows.Remove(peakQActualRow);
					}
					peakRow.Table.Rows.Remove(peakRow);
				}
			}

            // CurveFitR2 and PrimaryHitPeakID are set to DBNull through the indexer, while the
            // three columns after CurveFitR2 are set through their typed setters.
            compoundRow["CurveFitR2"] = DBNull.Value;
			compoundRow.OutlierMinimumCurveFitR2 = null;
			compoundRow.OutlierResponseCheckBelowLimit = null;
			compoundRow.CurveFitStatus = null;

			compoundRow.SetAverageConcentrationNull();
			compoundRow.SetFinalAverageConcentrationNull();
			// PrimaryHitPeakID is cleared under the row's own lock object rather than the data
			// set's lock.
			lock (compoundRow.PrimaryHitPeakIDLockObj)
			{
                compoundRow["PrimaryHitPeakID"] = DBNull.Value; //clear previous results
			}
		}

        #region Event Invokers

		/// <summary>
		/// Raises the .NET event first and then the script hook, each with this compound's row.
		/// </summary>
		protected void OnCompoundQuantitationFailed()
		{
			if (this.CompoundQuantitationFailed != null)
				this.CompoundQuantitationFailed(this, EventArgs.Empty);

			this.OnCompoundQuantitationFailed_(this.compoundRow);
		}

		protected void OnCompoundQuantitated()
		{
			if (this.CompoundQuantitated != null)
				this.CompoundQuantitated(this, EventArgs.Empty);

			this.OnCompoundQuantitated_(this.compoundRow);
		}


		protected void OnCompoundIntegrated()
		{
			if (this.CompoundIntegrated != null)
				this.CompoundIntegrated(this, EventArgs.Empty);
		}
		#endregion

		#region Protected Methods

		/// <summary>
		/// Links the internal standard only when none is linked yet, then trims the restored error
		/// text and applies the ISTD multiplier; the last two steps run on every call.
		/// </summary>
		internal void SetISTD(Compound istdCompound)
		{
			if (this.istdCompound == null)
			{
				this.istdCompound = istdCompound;
			}

			InitQuantErrorMessage();

			ApplyISTDMultiplier();
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Runs before either public-path constructor body; the static script field is initialized
		/// before any instance exists.
		/// </summary>
		private Compound()
		{
			this.scriptableCompound = (Compound.sCompoundScript != null) ? Compound.sCompoundScript : this;
		}

		#endregion

		#region Utility Methods

		/// <summary>
		/// Must run after compoundRow is set: it parses the compound type, restores the cached
		/// error from the row, builds the ions with their manual-integration handlers, creates the
		/// calibration and computes the multiplier.
		/// </summary>
		private void Initialize()
		{
			// Enum.Parse throws when the row's CompoundType text is not a CompoundType name, so
			// construction fails for such a row.
			this.compoundType = (CompoundType)Enum.Parse(typeof(CompoundType), compoundRow.CompoundType);

			this.quantErrorMsg = 
				this.compoundRow.IsQuantitationMessageNull() ? null : this.compoundRow.QuantitationMessage;

			this.quantIon = new QuantifierIon(this);
			this.quantIon.ManualIntegrationChanged += new ManualIntegrationEventHandler(QuantifierManualIntegrationChangedEventHandler);
			this.quantIon.ManualIntegrationCleared += new ManualIntegrationEventHandler(QuantifierManualIntegrationClearedEventHandler);

			QuantitationDataSet.TargetQualifierRow[] targetQualifierRows = compoundRow.GetTargetQualifierRows();
			this.qualifierIons = new QualifierIon[targetQualifierRows.Length];

			// The index is Int16, and one qualifier is created and subscribed for each
			// TargetQualifier child row.
			Int16 i = 0;
			foreach (QuantitationDataSet.TargetQualifierRow targetQualifierRow in targetQualifierRows)
			{
				QualifierIon qualifierIon = new QualifierIon(this, targetQualifierRow);
				this.qualifierIons[i++] = qualifierIon;
				qualifierIon.ManualIntegrationChanged += new ManualIntegrationEventHandler(QualifierManualIntegrationChangedEventHandler);
				qualifierIon.ManualIntegrationCleared += new ManualIntegrationEventHandler(QualifierManualIntegrationClearedEventHandler);
			}

			this.calibration = new CompoundCalibration(this);

			ComputeMultiplier();
		}

		/// <summary>
		/// A stored message may hold this compound's line followed by its internal standard's text,
		/// as UpdateQuantitationMessage writes it; only the first line is kept, and it is dropped
		/// when the standard's own message starts with it.
		/// </summary>
		private void InitQuantErrorMessage()
		{
			// Initialize ISTD message
			if (this.quantErrorMsg != null)
			{
				if (this.quantErrorMsg.Contains(Environment.NewLine))
				{
					this.quantErrorMsg = this.quantErrorMsg.Remove(this.quantErrorMsg.IndexOf(Environment.NewLine)).TrimEnd();
				}

				if (this.istdCompound != null &&
					this.istdCompound.quantErrorMsg != null &&
					this.istdCompound.quantErrorMsg.StartsWith(this.quantErrorMsg))
				{
					this.quantErrorMsg = null;
				}
			}
		}

		/// <summary>
		/// Multiplies Dilution, TotalSampleAmount over SampleAmount, and AutoDilution, treating
		/// each null factor as absent. For example, Dilution 10, TotalSampleAmount 50, SampleAmount
		/// 0.5 and AutoDilution 2 give 10 × 100 × 2 = 2000.
		/// </summary>
		internal void ComputeMultiplier()
		{
			double multiplier = 1;
			QuantitationDataSet.BatchRow batchRow = this.Sample.SampleRow;

			if (!batchRow.IsDilutionNull())
			{
				multiplier = batchRow.Dilution;
			}

			if (!batchRow.IsSampleAmountNull() && !batchRow.IsTotalSampleAmountNull())
			{
				multiplier *= batchRow.TotalSampleAmount / batchRow.SampleAmount;
			}

			if (!batchRow.IsAutoDilutionNull())
			{
				multiplier *= batchRow.AutoDilution ;
			}


			// The same product is stored on the compound row and as the sample row's
			// TotalDilution.
			compoundRow.Multiplier = multiplier;
			

			batchRow.TotalDilution = multiplier;
		}

		/// <summary>
		/// Clears ISTDConcentration on any compound that is not an internal standard; when the
		/// batch applies the multiplier to the internal standard and the sample has a dilution, it
		/// sets the value to dilution times the standard's concentration, e.g. 5 × 2 = 10.
		/// </summary>
		internal void ApplyISTDMultiplier()
		{
			if (!IsISTD)
			{
				compoundRow["ISTDConcentration"] = DBNull.Value;
			}

			if (this.Sample.Batch.BatchAttributes.ApplyMultiplierISTD && this.HasISTD() &&
				!this.Sample.SampleRow.IsDilutionNull())
			{
				compoundRow.ISTDConcentration = this.Sample.SampleRow.Dilution * this.GetISTD().compoundRow.ISTDConcentration;
				
			}
		}
		
		/// <summary>
		/// Recomputes the multiplier, refreshes the primary peak's final concentration through the
		/// quantifier when a primary peak exists, then reapplies the ISTD multiplier.
		/// </summary>
		internal void ComputeAndApplyMultiplier()
		{
			ComputeMultiplier();
			QuantitationDataSet.PeakRow primaryPeak = DataSet.FindPrimaryPeak(compoundRow);
			if (primaryPeak != null)
			{
				Quantifier.UpdateFinalConcentration(primaryPeak);
			}
			ApplyISTDMultiplier();
		}

		/// <summary>
		/// Builds a one-line description from the row's IDs, type and name for trace output, with
		/// the base class's Unknown text for a missing name.
		/// </summary>
		protected override string GetTraceString()
		{
			
			StringBuilder traceStr = new StringBuilder(200);
			if (IsISTD)
			{
				traceStr.Append( ": ISTDCompound[ batchId = ");
			}
			else 
			{
				traceStr.Append( ": Compound[ batchId = ");
			}
			traceStr.Append( this.compoundRow.BatchID );
			traceStr.Append( ", sampleId = " );
			traceStr.Append( this.compoundRow.SampleID );
			traceStr.Append( ", compoundId = " );
			traceStr.Append( this.CompoundID );
			traceStr.Append( ", compoundType = " );
			traceStr.Append( this.CompoundType.ToString() );
			traceStr.Append( ", compoundName = " );
			traceStr.Append( compoundRow.IsCompoundNameNull() ? Unknown : compoundRow.CompoundName );
			traceStr.Append( " ]" );
			return traceStr.ToString();
		}

		/// <summary>
		/// The quantifier is updated before the qualifiers.
		/// </summary>
		internal void UpdatePeakAttributes()
		{
			this.Quantifier.UpdatePeakAttributes();

			foreach (QualifierIon qualifier in this.Qualifiers)
			{
				qualifier.UpdatePeakAttributes();
			}
		}

		/// <summary>
		/// Response ratio is only updated after reschale. Since Non-MRM batch typically doesn't
		/// have ISTDs ( with the exception of Linear DS), the response ratio should be 0.
		/// </summary>
		private void UpdateResponseRatio()
		{
			// Nothing changes when either primary peak is missing or the internal standard's
			// response is zero.
			if (this.istdCompound != null)
			{
				QuantitationDataSet.PeakRow primaryPeak = this.quantIon.PeakRow;
				if (primaryPeak != null && this.istdCompound.quantIon.PeakRow != null)
				{
					double istdPeakResp = this.istdCompound.quantIon.Response;
					double primdeakResp = this.quantIon.Response;

					if (istdPeakResp != 0)
						primaryPeak.ResponseRatio = primdeakResp / istdPeakResp;
				}
			}
		}

		/// <summary>
		/// Sets BlankResponseOffset on every non-ISTD compound with this ID across the batch's
		/// samples, to the average primary-peak response of the calibration blanks, divided by each
		/// blank's internal-standard response when the blank has one.
		/// </summary>
		internal void UpdateBlankResponseOffset()
		{
			// Do not do anything if this is an ISTD or the blank compound
			// does not have the offset set to calibrated blank IR ratios
			if (this.IsISTD ||
				!Enum.IsDefined(typeof(CurveFitOrigin), this.compoundRow.CurveFitOrigin) ||
				CurveFitOrigin.originBlankOffset != (CurveFitOrigin)Enum.Parse(typeof(CurveFitOrigin), this.compoundRow.CurveFitOrigin))
			{
				return;
			}

			Batch batch = this.Sample.Batch;
			// The blank samples are chosen by the batch for this sample and compound ID.
			List<Sample> calBlanks = batch.GetCalBlankSamples(this.sample.SampleID, this.CompoundID);

            double offset = 0;
            int numBlanks = 0;

            foreach (Sample calBlank in calBlanks)
            {
                Compound blankCompound = calBlank.FindCompound(this.CompoundID);
                if (blankCompound != null && !blankCompound.IsISTD)
                {
                    QuantitationDataSet.PeakRow blankPeak =
                        batch.DataSet.FindPrimaryPeak(blankCompound.CompoundRow);

                    if (blankPeak != null && !blankPeak.IsTargetResponseNull())
                    {
                        double filterResponse = blankPeak.TargetResponse;

                        // A blank whose internal-standard peak is missing is skipped and not
                        // counted. For example, ratios 0.2 and 0.4 from two blanks give an offset
                        // of 0.3.
                        if (blankCompound.HasISTD())
                        {
                            QuantitationDataSet.PeakRow istdPeak =
                                batch.DataSet.FindPrimaryPeak(blankCompound.istdCompound.CompoundRow);

                            if (istdPeak != null)
                            {
                                filterResponse /= istdPeak.TargetResponse;

                                offset += filterResponse;

                                ++numBlanks;
                            }
                        }
                        else
                        {
                            offset += filterResponse;

                            ++numBlanks;
                        }
                    }
                }
            }
            
            // With no usable blank the offset written is 0.
            double avgOffset = numBlanks > 0 ? offset / numBlanks : 0;

            foreach (Sample sample in batch.GetSamples())
            {
                Compound c = sample.FindCompound(this.CompoundID);
                if (c != null && !c.IsISTD)
                {
                    c.CompoundRow.BlankResponseOffset = avgOffset;
                }
            }
        }
        #endregion

		#region QuantifierManualIntegrationChangedEventHandler

		/// <summary>
		/// Requantitates after the quantifier's manual integration changes, rolling back row
		/// changes on failure; the QuantitationChanged event follows in every case.
		/// </summary>
		private void QuantifierManualIntegrationChangedEventHandler(object sender, EventArgs args)
		{
			QuantifierIon quantifierIon = sender as QuantifierIon;
			if (quantifierIon != null)
			{
				try
				{
					this.QuantitateCompoundAndDependents(true);
				}
				finally
				{
					OnQuantitationChanged();
				}
			}
		}

		#endregion

		#region QualifierManualIntegrationChangedEventHandler

		private void QualifierManualIntegrationChangedEventHandler(object sender, EventArgs args)
		{
			QualifierIon qualifierIon = sender as QualifierIon;
			if (qualifierIon != null)
			{
				try
				{
					this.QuantitateCompoundAndDependents(true);
				}
				finally
				{
					OnQuantitationChanged();
				}
			}
		}
		#endregion

		#region QuantifierManualIntegrationClearedEventHandler

		/// <summary>
		/// After a manual integration is cleared, requantitates without rolling back on failure,
		/// then raises QuantitationChanged.
		/// </summary>
		private void QuantifierManualIntegrationClearedEventHandler(object sender, EventArgs args)
		{
			QuantifierIon quantifierIon = sender as QuantifierIon;
			if (quantifierIon != null)
			{
				try
				{
					this.QuantitateCompoundAndDependents(false);
				}
				finally
				{
					OnQuantitationChanged();
				}
			}
		}

		#endregion

		#region QualifierManualIntegrationClearedEventHandler

		private void QualifierManualIntegrationClearedEventHandler(object sender, EventArgs args)
		{
			QualifierIon qualifierIon = sender as QualifierIon;
			if (qualifierIon != null)
			{
				try
				{
					this.QuantitateCompoundAndDependents(false);
				}
				finally
				{
					OnQuantitationChanged();
				}
			}
		}

		#endregion

		#region CurveFitChangedEventHandler

		/// <summary>
		/// The handler is attached to the whole TargetCompound table, so only a change on this
		/// compound's own row invalidates it together with its internal standard.
		/// </summary>
		private void CurveFitChangedEventHandler(object sender, DataColumnChangeEventArgs args)
		{
			QuantitationDataSet.TargetCompoundRow eventCompoundRow =
				args.Row as QuantitationDataSet.TargetCompoundRow;

			if (eventCompoundRow != null && eventCompoundRow == compoundRow)
			{
				Invalidate();
			}
		}

		#endregion

		#region LevelEnableChangedEventHandler

		/// <summary>
		/// A LevelEnable change on any calibration row invalidates this compound's calibration,
		/// since the row is not checked against this compound.
		/// </summary>
		private void LevelEnableChangedEventHandler(object sender, DataColumnChangeEventArgs args)
		{
			Trace.WriteLineIf(ts.TraceInfo, "Enter - LevelEnableChangedEventHandler", CatEnter);

			if(args.Column.ColumnName == "LevelEnable")
			{
				this.Calibration.Invalidate();
			}
			
			Trace.WriteLineIf(ts.TraceInfo, "Finish - LevelEnableChangedEventHandler", CatFinish);
		}

		#endregion

		#region IScriptableCompound Interface

		//Script instance
		static private IScriptableCompound sCompoundScript = 
			(IScriptableCompound)ComponentManager.GetInterface(typeof(IScriptableCompound));

		/// <summary>
		/// Default script hooks run when no scriptable component is registered; each start and
		/// finish hook does nothing.
		/// </summary>
		public void _OnCompoundIntegrationStarting(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
		}
	
		public void _OnCompoundIntegrated(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
		}
	
		public void _OnCompoundCalibrationStarting(QuantitationDataSet.TargetCompoundRow compoundRow, bool average)
		{
		}
		
		public void _OnCompoundCalibrated(QuantitationDataSet.TargetCompoundRow compoundRow, bool average)
		{
		}
	
		public void _OnCompoundQuantitationStarting(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
		}
	
		public void _OnCompoundQuantitated(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
		}
	
		public void _OnCompoundQuantitationFailed(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
		}
	
		/// <summary>
		/// The default never ignores quantitation errors; it always returns false.
		/// </summary>
		public bool _IgnoreQuantitationErrors(QuantitationDataSet.TargetCompoundRow compoundRow, bool manuallyIntegrated)
		{
			bool ignoreErrs = false;
			string sampleType = this.Sample.SampleType;

			return ignoreErrs;
		}
	
		/// <summary>
		/// Ignores a RecoverableQuantitationException only when the batch ignores missing peaks,
		/// the sample type is Sample, the compound is a Target and nothing is manually integrated.
		/// </summary>
		public bool _IgnorePeakNotFoundException(QuantitationDataSet.TargetCompoundRow compoundRow, ApplicationException e, bool manuallyIntegrated)
		{
			bool ignore = false;

			if (this.Sample.Batch.BatchAttributes.IgnorePeaksNotFound &&
				SampleType.Sample.ToString() == this.Sample.SampleType &&
				this.CompoundType == CompoundType.Target &&
				!this.IsManuallyIntegrated)
			{
				ignore = e is RecoverableQuantitationException;
			}

			return ignore;
		}

		/// <summary>
		/// The private wrappers forward every hook and query to the chosen script target, so a
		/// registered component replaces these default behaviours for all compounds.
		/// </summary>
		private void OnCompoundIntegrationStarting_(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			this.scriptableCompound._OnCompoundIntegrationStarting(compoundRow);
		}
	
		private void OnCompoundIntegrated_(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			this.scriptableCompound._OnCompoundIntegrated(compoundRow);
		}
	
		private void OnCompoundCalibrationStarting_(QuantitationDataSet.TargetCompoundRow compoundRow, bool average)
		{
			this.scriptableCompound._OnCompoundCalibrationStarting(compoundRow, average);
		}
		
		private void OnCompoundCalibrated_(QuantitationDataSet.TargetCompoundRow compoundRow, bool average)
		{
			this.scriptableCompound._OnCompoundCalibrated(compoundRow, average);
		}
	
		private void OnCompoundQuantitationStarting_(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			this.scriptableCompound._OnCompoundQuantitationStarting(compoundRow);
		}
	
		private void OnCompoundQuantitated_(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			this.scriptableCompound._OnCompoundQuantitated(compoundRow);
		}
	
		private void OnCompoundQuantitationFailed_(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			this.scriptableCompound._OnCompoundQuantitationFailed(compoundRow);
		}
	
		private bool IgnoreQuantitationErrors_(QuantitationDataSet.TargetCompoundRow compoundRow, bool manuallyIntegrated)
		{
			return this.scriptableCompound._IgnoreQuantitationErrors(compoundRow, manuallyIntegrated);
		}
	
		private bool IgnorePeakNotFoundException_(QuantitationDataSet.TargetCompoundRow compoundRow, ApplicationException e, bool manuallyIntegrated)
		{
			return this.scriptableCompound._IgnorePeakNotFoundException(compoundRow, e, manuallyIntegrated);
		}
	

		#endregion
	}
}
