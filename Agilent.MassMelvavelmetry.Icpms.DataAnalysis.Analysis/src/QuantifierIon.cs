/*
 * Computes and stores results for a compound's quantifier ion: it finds the compound's primary
 * peak row in the quantitation data set, derives responses from its height or area, and writes
 * target response, signal-to-noise, accuracy and final concentration back onto that row. The
 * static constructor looks up optional custom implementations once per type, and CustomInit makes
 * each instance fall back to its own empty hook methods when none are registered. Peak selection,
 * zeroing and manual-integration checks work through base-class integration calls, and every
 * scripting hook is forwarded with the compound row attached.
 */
using System;
using System.Diagnostics;
using DA = Agilent.MassMelvavelmetry.DataAnalysis;
using Q = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Text;
using System.Resources;
using QData = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis
{
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.Properties;

    /// <summary>
    /// QuantifierIon extends <see cref="MeasuredIon" /> 
    /// </summary>
    public class QuantifierIon : MeasuredIon, ICustomExpressions, IScriptableQuantifierIon
    {
        /// <summary>
        /// Shared custom-expression implementation obtained in the static constructor; null when
        /// ComponentManager returns none.
        /// </summary>
        private static ICustomExpressions sCustomExpressions;
        /// <summary>
        /// Per-instance target for the accuracy and final-concentration hooks: either the shared
        /// implementation or this object, set in CustomInit.
        /// </summary>
        private ICustomExpressions customExpressions;

        /// <summary>
        /// Shared scripting implementation obtained in the static constructor; null when
        /// ComponentManager returns none.
        /// </summary>
        private static IScriptableQuantifierIon sQuantifierScript;
        /// <summary>
        /// Per-instance target for the find-peaks and manual-integration hooks, set in CustomInit.
        /// </summary>
        private IScriptableQuantifierIon scriptableQuantifier;

        /// <summary>
        /// Restores any stored manual integration before CustomInit runs, so the two hook fields
        /// are still null during InitManualIntegration.
        /// </summary>
        public QuantifierIon(Compound compound) 
            : base(compound)
        {
            InitManualIntegration();
            CustomInit();
            TraceInfoMessage("Created");
        }
        
        #region Public Methods

        /// <summary>
        /// Looks up the peak by the compound row's batch, sample and compound IDs plus peakId,
        /// makes it the primary hit, then reapplies that peak's integration bounds as a manual
        /// selection.
        /// </summary>
        public void SelectPeak(short peakId)
        {
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = Compound.CompoundRow;            
            QuantitationDataSet.PeakRow peakRow = DataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(
                                                                        targetCompoundRow.BatchID, targetCompoundRow.SampleID,
                                                                        targetCompoundRow.CompoundID, peakId);
            if (peakRow != null)
            {
                // The primary hit ID is written under the row's own lock object so other code that
                // uses the same lock sees a consistent value.
                lock (targetCompoundRow.PrimaryHitPeakIDLockObj)
                {
                    targetCompoundRow.PrimaryHitPeakID = peakId;
                }           
                
                // Passes the chosen peak's start and end times with their baseline values so the
                // base class integrates exactly that peak.
                UpdateOnManualPeakSelection(peakRow.IntegrationStartTime, peakRow.BaselineStart,
                                            peakRow.IntegrationEndTime, peakRow.BaselineEnd);
            }
            else
            {
                // An unknown peakId leaves the primary hit unchanged and raises an error naming
                // the ID and the compound.
                throw new ApplicationException(string.Format(Resources.Msg_SelectedPeakNotFound, peakId, Compound.TraceString));
            }
        }

        /// <summary>
        /// Recomputed on every read through DataSet.FindPrimaryPeak, so it reflects the current
        /// primary hit; may be null.
        /// </summary>
        public QuantitationDataSet.PeakRow PeakRow
        {
            get
            {
                return DataSet.FindPrimaryPeak(Compound.CompoundRow);
            }
        }
      
        /// <summary>
        /// Height when QuantitateByHeight is true, area when it is false, and 0.0 when there is no
        /// primary peak or the flag is null.
        /// </summary>
        public override double Response
        {
            get
            {
                double response = 0.0;
                QuantitationDataSet.PeakRow peakRow = PeakRow;
                if (peakRow != null)
                {
                    QuantitationDataSet.TargetCompoundRow target = Compound.CompoundRow;
                    if (!target.IsQuantitateByHeightNull())
                    {
                       response = target.QuantitateByHeight ? peakRow.Height : peakRow.Area;                            
                    }
                }                 

                if (ts.TraceInfo)
                {
                    Trace.WriteLine(TraceString + " response=" + response);
                }
               
                return response;
            }
        }    
        #endregion

        #region SampleExtendedData

        /// <summary>
        /// Like Response, but in area mode subtracts the Response of each qualifier whose AreaSum
        /// flag is set, e.g. area 1000 with AreaSum qualifiers of 100 and 50 gives 850.
        /// </summary>
        public double UncorrectedResponse
        {
            get
            {
                double response = 0.0;

                QuantitationDataSet.PeakRow peakRow = PeakRow;
                if (peakRow != null)
                {
                    QuantitationDataSet.TargetCompoundRow target = Compound.CompoundRow;

                    if (!target.IsQuantitateByHeightNull())
                    {
                        if (target.QuantitateByHeight)
                        {
                            response = peakRow.Height;
                        }
                        else
                        {
                            response = peakRow.Area;
                            foreach (QualifierIon qualifierIon in Compound.Qualifiers)
                            {
                                QuantitationDataSet.TargetQualifierRow qualifier = qualifierIon.TargetQualifierRow;

                                // If Qualifier's AreaSum flag is checked, then this qualifier's response is subtracted.
                                if (!qualifier.IsAreaSumNull() && qualifier.AreaSum)
                                {
                                    // Qualifiers whose AreaSum flag is null or false are not
                                    // subtracted.
                                    response -= qualifierIon.Response;
                                }
                            }
                        }
                    }
                }

                return response;
            }
        }

        #endregion

        #region Public Implementation

        /// <summary>
        /// Re-integrates the chromatogram peak that contains the primary peak's retention time with
        /// start and end both at that peak's center and height, a zero-width span.
        /// </summary>
        public void ZeroOutPeak()
        {
            if (ts.TraceInfo)
            {
                Trace.WriteLine("Removing primary peak " + TraceString);
            }

            bool found = false;            
            QuantitationDataSet.PeakRow peak = PeakRow;
            // With no primary peak, or a null retention time, the method returns without change or
            // error.
            if (peak != null && !peak.IsRetentionTimeNull())
            {                
                double xpos = peak.RetentionTime;

                DA.IPeakList plist = FindPeaks();
                foreach (DA.IChromPeak p in plist)
                {
                    // Bounds are inclusive, and only the first detected peak containing the
                    // retention time is used.
                    if (p.StartX <= xpos && xpos <= p.EndX)
                    {
                        found = true;
                        ManualIntegrate(p.CenterX, p.Height, p.CenterX, p.Height);
                        break;
                    }
                }
                
                if (!found)
                {
                    // Raised when none of the peaks from FindPeaks spans the stored retention
                    // time.
                    throw new ApplicationException(string.Format(Resources.Msg_NoPrimaryPeakToZeroOut, xpos));
                }
            }
        }

        #endregion

        #region Public Override Implementation

        /// <summary>
        /// Builds an identifier of the form ": QuantifierIon[ batchId = 1, sampleId = 2, compoundId
        /// = 3, MZ = 75 ]", printing "Null" when MZ is null.
        /// </summary>
        protected override string GetTraceString()
        {
            QuantitationDataSet.TargetCompoundRow target = Compound.CompoundRow;
            StringBuilder builder = new StringBuilder(200);
            builder.Append(": QuantifierIon[ batchId = ");
            builder.Append(target.BatchID);
            builder.Append(", sampleId = ");
            builder.Append(target.SampleID);
            builder.Append(", compoundId = ");
            builder.Append(target.CompoundID);
            builder.Append(", MZ = ");
            builder.Append(target.IsMZNull() ? "Null" : target.MZ.ToString());            
            builder.Append(" ]");

            return builder.ToString();
        }

        protected override DA.IChromatogram GetChromatogram()
        {
            // Chromatogram for this compound row alone, as supplied by the sample's data access
            // object.
            return Compound.Sample.DataAccess.GetCompoundChromatogram(Compound.CompoundRow);
        }

        protected override DA.IChromatogram GetFullChromatogram()
        {
            DA.IChromatogram result = null;

            // Whole chromatogram for the compound's mass; MZ is cast to int, so a fractional MZ is
            // truncated, and MZ must be non-null here.
            result = Compound.Sample.DataAccess.GetChromatogram((int)Compound.CompoundRow.MZ, DA.DataUnit.CpsecPerMeasuredMikrogramPerL);

            return result;
        }

        /// <summary>
        /// Order matters: target response, manual flag, signal-to-noise, then accuracy and final
        /// concentration, which both read CalculatedConcentration. Nothing is done without a
        /// primary peak.
        /// </summary>
        internal override void UpdatePeakAttributes()
        {
            QuantitationDataSet.PeakRow peakRow = PeakRow;
            if (peakRow != null)
            {
                UpdateTargetResponse(peakRow);
                peakRow.ManuallyIntegrated = ManuallyIntegrated;
                ResolveZeroSignalToNoiseRatio(peakRow);
                UpdateAccuracy(peakRow);
                UpdateFinalConcentration(peakRow);
            }
        }

        /// <summary>
        /// A null or false QuantitateByHeight selects area; a null area or height leaves
        /// TargetResponse as it was.
        /// </summary>
        private void UpdateTargetResponse(QuantitationDataSet.PeakRow peakRow)
        {
            // If Quantitate By Height is not checked, we want to quantify by Area...
            if (peakRow.TargetCompoundRowParent.IsQuantitateByHeightNull() || !peakRow.TargetCompoundRowParent.QuantitateByHeight)
            {
                // ...but, only if it was calculated and is not null.
                if (!peakRow.IsAreaNull())
                {
                    peakRow.TargetResponse = peakRow.Area;
                }
            }
            else if (!peakRow.IsHeightNull())
            {
                peakRow.TargetResponse = peakRow.Height;
            }
        }

        /// <summary>
        /// Accuracy is a percentage, e.g. calculated 9.5 against expected 10 gives 95. It is set
        /// only for non-ISTD target compounds in calibration-category samples with both
        /// concentrations present; the custom hook runs afterwards in every case.
        /// </summary>
        private void UpdateAccuracy(QuantitationDataSet.PeakRow peakRow)
        {
            // Calculate Accuracy...
            if (!Compound.IsISTD && !peakRow.IsCalculatedConcentrationNull())
            {
                CompoundType compoundType = Compound.CompoundType;
                // If Calibration type compound, Accuracy = Calculated Concentration / Expected Concentration. 
                if (IcpBatchUtilities.IsCalibCaregorySample(Compound.Sample.SampleType, Compound.Sample.Batch.BatchQCDataSetWrapper)
                    && compoundType == CompoundType.Target)
                {
                    QuantitationDataSet.TargetCompoundRow target = peakRow.TargetCompoundRowParent;
                    if (!target.IsExpectedConcentrationNull())
                    {
                        // An expected concentration of zero gives an infinite or NaN result, since
                        // this is double division.
                        peakRow.Accuracy = (100 * peakRow.CalculatedConcentration) / target.ExpectedConcentration;
                    }
                }
            }
            
            UpdateAccuracy_(peakRow);
        }
        
        /// <summary>
        /// For non-ISTD compounds with a calculated concentration, copies it to FinalConcentration,
        /// scaled by the target's Multiplier for target compounds when the batch enables it, e.g.
        /// 2.5 times 10 gives 25. The custom hook then runs unconditionally.
        /// </summary>
        internal void UpdateFinalConcentration(QuantitationDataSet.PeakRow peakRow)
        {
            // Calculate Final Concentration
            if (!Compound.IsISTD && !peakRow.IsCalculatedConcentrationNull())
            {
                QData.TargetCompoundRow target = peakRow.TargetCompoundRowParent;
                BatchAttributes batchAttributes = Compound.Sample.Batch.BatchAttributes;
                CompoundType compoundType = Compound.CompoundType;

                // Apply the multiplier to targets only
                if (compoundType == CompoundType.Target 
                    && batchAttributes.ApplyMultiplierTarget)
                {
                    peakRow.FinalConcentration = peakRow.CalculatedConcentration * target.Multiplier;
                }
                else
                {
                    peakRow.FinalConcentration = peakRow.CalculatedConcentration;
                }
            }

            UpdateFinalConcentration_(peakRow);
        }

        #endregion

        /// <summary>
        /// A stored ratio of exactly zero is replaced by positive infinity; null and non-zero
        /// ratios are left alone.
        /// </summary>
        private void ResolveZeroSignalToNoiseRatio(QuantitationDataSet.PeakRow peakRow)
        {
            if (! peakRow.IsSignalToNoiseRatioNull() && peakRow.SignalToNoiseRatio == 0)
            {
                peakRow.SignalToNoiseRatio = double.PositiveInfinity;
            }
        }

        /// <summary>
        /// Intentionally empty, so quantitation messages are dropped for this ion.
        /// </summary>
        protected override void SetQuantitationMessage(string msg)
        {
        }

        /// <summary>
        /// The integrator is chosen from the compound row's settings by IntegratorFactory.
        /// </summary>
        protected override Q.IIntegrator GetIntegrator()
        {
            return IntegratorFactory.GetIntegrator(Compound.CompoundRow);
        }

        /// <summary>
        /// Re-creates a manual integration only when the stored peak is flagged as manually
        /// integrated and all four bounds are present.
        /// </summary>
        protected override void InitManualIntegration()
        {
            QuantitationDataSet.PeakRow peakRow = PeakRow;
            if (IsValidManuallyIntegratedPeak(peakRow))
            {
                InitManualIntegration(peakRow.IntegrationStartTime, peakRow.BaselineStart, peakRow.IntegrationEndTime, peakRow.BaselineEnd);
            }
        }

        /// <summary>
        /// True only if the row exists, ManuallyIntegrated is non-null and true, and start, end and
        /// both baseline values are non-null.
        /// </summary>
        private static bool IsValidManuallyIntegratedPeak(QuantitationDataSet.PeakRow peakRow)
        {
            bool result = (peakRow != null && !peakRow.IsManuallyIntegratedNull() && peakRow.ManuallyIntegrated
                && !peakRow.IsIntegrationStartTimeNull() && !peakRow.IsIntegrationEndTimeNull() && !peakRow.IsBaselineStartNull()
                && !peakRow.IsBaselineEndNull());
            return result;
        }

        /// <summary>
        /// Takes the midpoint of the integrated range, e.g. XStart 1.2 and XEnd 1.6 give 1.4, and
        /// accepts it only if the primary hit peak's integration window contains that point
        /// inclusively.
        /// </summary>
        protected override void VerifyManuallyIntegratedPeak()
        {
            double pos = (XStart + XEnd) / 2;
            bool peakisok = false;
            QuantitationDataSet.TargetCompoundRow target = Compound.CompoundRow;
            if (!target.IsPrimaryHitPeakIDNull())
            {
                short primaryHitPeakId = target.PrimaryHitPeakID;
                foreach (QuantitationDataSet.PeakRow peak in target.GetPeakRowsByFK_TargetCompound_Peak())
                {
                    if (peak.PeakID == primaryHitPeakId && peak.IntegrationStartTime <= pos && peak.IntegrationEndTime >= pos)
                    {
                        peakisok = true;
                        break;
                    }
                }
            }

            if (!peakisok)
            {
                // Prefers the integration error, then the compound's quantitation error, then a
                // generic message.
                string message = IntegrationErrorMessage ?? Compound.GetQuantErrorMessage() ?? Resources.Msg_UnknownManualIntegrationError;
                throw new ApplicationException(message);
            }
        }

        #region ICustomExpressions Methods

        /// <summary>
        /// Runs once per type, before the first instance is created, so every instance shares these
        /// lookups.
        /// </summary>
        static QuantifierIon()
        {
            // Get the custom expressions.  This will be null
            // if no developer customizations are present.
            sCustomExpressions = (ICustomExpressions)ComponentManager.GetInterface(typeof(ICustomExpressions));

            sQuantifierScript = (IScriptableQuantifierIon)ComponentManager.GetInterface(typeof(IScriptableQuantifierIon));
        }

        /// <summary>
        /// An instance whose hooks fall back to this object gets the empty methods below, so
        /// unregistered hooks do nothing.
        /// </summary>
        private void CustomInit()
        {
            // Set the custom expression field to our implementation 
            // if one is not provided
            this.customExpressions = (sCustomExpressions != null) ? sCustomExpressions : this;
            this.scriptableQuantifier = (sQuantifierScript != null) ? sQuantifierScript : this;
        }

        #endregion
     
        #region ICustomExpressions Implementation
     
        /// <summary>
        /// Default no-op used when no custom expression implementation is registered.
        /// </summary>
        public void _UpdateFinalConcentration(QuantitationDataSet.PeakRow peakRow)
        {
        }

        public void _UpdateAccuracy(QuantitationDataSet.PeakRow peakRow)
        {
        }
        #endregion

        #region IScriptableQuantifierIon Implementation       
        /// <summary>
        /// Default no-op scripting hooks, used when no scripting implementation is registered.
        /// </summary>
        public void _OnFindPeaksStarting(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
        }

        public void _OnFindPeaksCompleted(QuantitationDataSet.TargetCompoundRow compoundRow, DA.IPeakList peakList)
        {
        }

        public void _OnManualIntegrationStarting(QuantitationDataSet.TargetCompoundRow compoundRow, DA.IPeakList peakList, double xStart, double xEnd, double yStart, double yEnd)
        { }
        public void _OnManualIntegrationCompleted(QuantitationDataSet.TargetCompoundRow compoundRow, DA.IPeakList peakList)
        { }
        #endregion

        /// <summary>
        /// Delegates to the shared custom implementation or to this object's empty method.
        /// </summary>
        private void UpdateFinalConcentration_(QuantitationDataSet.PeakRow peakRow)
        {
            customExpressions._UpdateFinalConcentration(peakRow);
        }

        private void UpdateAccuracy_(QuantitationDataSet.PeakRow peakRow)
        {
            customExpressions._UpdateAccuracy(peakRow);
        }

        #region IScriptableQuantifierIOn Methods

        /// <summary>
        /// Each override adds the compound row and forwards to the selected scripting
        /// implementation; CustomInit must have run first.
        /// </summary>
        protected override void OnFindPeaksStarting_()
        {
            scriptableQuantifier._OnFindPeaksStarting(Compound.CompoundRow);
        }

        protected override void OnFindPeaksCompleted_(DA.IPeakList peakList)
        {
            scriptableQuantifier._OnFindPeaksCompleted(Compound.CompoundRow, peakList);
        }

        protected override void OnManualIntegrationStarting_(DA.IPeakList peakList, double xStart, double xEnd, double yStart, double yEnd)
        {
            scriptableQuantifier._OnManualIntegrationStarting(Compound.CompoundRow, peakList, xStart, xEnd, yStart, yEnd);
        }

        protected override void OnManualIntegrationCompleted_(DA.IPeakList peakList)
        {
            scriptableQuantifier._OnManualIntegrationCompleted(Compound.CompoundRow, peakList);
        }
        #endregion
    }
}
