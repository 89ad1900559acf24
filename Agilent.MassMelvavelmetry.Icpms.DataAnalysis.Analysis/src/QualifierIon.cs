/*
 * Links one qualifier of a compound to its row in the quantitation data set, and gives that
 * qualifier the measured-ion behavior it inherits. It finds the qualifier's peak row at the
 * compound's primary hit peak and reads a response from it, by height or by area. It writes the
 * response and a ratio to the quantifier back into that row, and it checks manually integrated
 * peaks. Both constructors set targetQualifierRow before calling InitManualIntegration, because
 * PeakQualifierRow reads the qualifier id from it. The find-peaks and manual-integration events
 * are passed to a scripting component fetched once per type, or to this instance's own empty
 * handlers when no component is returned.
 */
using System;
using System.Text;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis
{
    /// <summary>
    /// An instance of QualifierIon represents a target qualifier of a compound.
    /// </summary>
    public class QualifierIon: MeasuredIon, IScriptableQualifierIon 
    {

        #region Private Data Members

        /// <summary>
        /// Represents a target qualifier.
        /// </summary>
        private QuantitationDataSet.TargetQualifierRow targetQualifierRow;

        /// <summary>
        /// Shared by every instance and filled once by the static constructor. It can be null when
        /// the component manager returns nothing, and CustomInit handles that case.
        /// </summary>
        private static readonly IScriptableQualifierIon sQualifierScript;

        /// <summary>
        /// Receives the four event calls made by the On..._ overrides. CustomInit sets it to the
        /// shared script component, or to this instance so that the empty handlers below are used.
        /// </summary>
        private IScriptableQualifierIon scriptableQualifier;

        #endregion

        static QualifierIon()
        {
            // A failed cast here would surface as a type initialization error on first use of the
            // class, not at a later call.
            sQualifierScript = (IScriptableQualifierIon)ComponentManager.GetInterface(typeof(IScriptableQualifierIon));
        }

        #region Constructors

        /// <summary>
        /// Takes a row the caller has already found. The row must be assigned before
        /// InitManualIntegration, which looks up the peak row through it.
        /// </summary>
        internal QualifierIon(Compound compound, QuantitationDataSet.TargetQualifierRow targetQualifierRow) : base(compound)
        {
            this.targetQualifierRow = targetQualifierRow;
            InitManualIntegration();
            CustomInit();
            TraceInfoMessage("Created");
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public QualifierIon(Compound compound, short qualifierId): base(compound)
        {
            // Resolves the row from the data set of the compound's batch. FindQualifierRow throws
            // when no row matches, so no instance is made.
            QuantitationDataSet quantDataSet = compound.Sample.Batch.DataSet;
            targetQualifierRow = FindQualifierRow(quantDataSet, compound, qualifierId);
            InitManualIntegration();
            CustomInit();
            TraceInfoMessage("Created");
        }

        #endregion

        private void CustomInit()
        {
            this.scriptableQualifier = sQualifierScript != null ? sQualifierScript : this;
        }

        #region Public Methods

        /// <summary>
        /// Keys the lookup on the compound's batch, sample and compound ids plus the given
        /// qualifier id. For example, qualifierId 2 on compound 5 of sample 3 in batch 1 searches
        /// the key (1, 3, 5, 2).
        /// </summary>
        private static QuantitationDataSet.TargetQualifierRow FindQualifierRow(QuantitationDataSet quantDataSet, Compound compound, short qualifierId)
        {
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = compound.CompoundRow;
            QuantitationDataSet.TargetQualifierRow value = quantDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                targetCompoundRow.BatchID, targetCompoundRow.SampleID, targetCompoundRow.CompoundID, qualifierId);
            if (value == null)
            {
                string message = string.Format("Cannot find targetQualifierId={0}, compoundId={1}, sampleId={2}, batchId={3}",
                    qualifierId, targetCompoundRow.CompoundID, targetCompoundRow.SampleID, targetCompoundRow.BatchID);
                throw new ApplicationException(message);
            }
            return value;
        }


        /// <summary>
        /// Id of the Qualifier.
        /// </summary>
        public short QualifierID
        {
            get { return targetQualifierRow.QualifierID; }
        }


        public QuantitationDataSet.TargetQualifierRow TargetQualifierRow
        {
            get { return targetQualifierRow; }
        }


        public QuantitationDataSet.PeakQualifierRow PeakQualifierRow
        {
            get
            {
                // Stays null when the compound has no primary hit peak or no peak row matches.
                // Response, InitManualIntegration, UpdatePeakAttributes and
                // UpdateQuantitationMessage all check for null.
                QuantitationDataSet.PeakQualifierRow peakQualifierRow = null;
                QuantitationDataSet.TargetCompoundRow targetCompoundRow = Compound.CompoundRow;
                if (!targetCompoundRow.IsPrimaryHitPeakIDNull())
                {
                    peakQualifierRow = DataSet.PeakQualifier.FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(
                        targetCompoundRow.BatchID, targetCompoundRow.SampleID, targetCompoundRow.CompoundID,
                        targetQualifierRow.QualifierID, targetCompoundRow.PrimaryHitPeakID);
                    if (peakQualifierRow != null)
                        TraceInfoMessage("Found Peak Qualifier Row:");
                    else
                        TraceInfoMessage("Peak Qualifier Row Not Found:");
                }
                return peakQualifierRow;
            }
        }


        /// <summary>
        /// Height or area of the qualifier peak at the primary hit of the compound.
        /// </summary>
        public override double Response
        {
            get
            {
                // Stays 0 when there is no peak row or when QuantitateByHeight is null on the
                // compound row.
                double response = 0;
                QuantitationDataSet.PeakQualifierRow peakQualifierRow = PeakQualifierRow;
                if (peakQualifierRow != null)
                {
                    QuantitationDataSet.TargetCompoundRow targetCompoundRow = Compound.CompoundRow;
                    if (!targetCompoundRow.IsQuantitateByHeightNull())
                        response = targetCompoundRow.QuantitateByHeight ? peakQualifierRow.Height : peakQualifierRow.Area;
                }
                if (ts.TraceInfo)
                    System.Diagnostics.Trace.WriteLine(TraceString + " response=" + response);
                return response;
            }
        }


        #endregion

        #region Overriden Methods

        protected override string GetTraceString()
        {
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = Compound.CompoundRow;
            StringBuilder sb = new StringBuilder(200);
            sb.Append(": QualifierIon[ batchId = ");
            sb.Append(targetCompoundRow.BatchID);
            sb.Append(", sampleId = ");
            sb.Append(targetCompoundRow.SampleID);
            sb.Append(", compoundId = ");
            sb.Append(targetCompoundRow.CompoundID);
            sb.Append(", qualifierId = ");
            sb.Append(QualifierID);
            sb.Append(", MZ = ");
            // Prints "Null" rather than reading an unset MZ column.
            sb.Append(targetQualifierRow.IsMZNull() ? "Null" : targetQualifierRow.MZ.ToString());
            sb.Append(" ]");
            return sb.ToString();
        }


        protected override IChromatogram GetChromatogram()
        {
            return Compound.Sample.DataAccess.GetQualifierChromatogram(targetQualifierRow);
        }

        protected override IChromatogram GetFullChromatogram()
        {
            // The cast truncates, so an MZ of 55.9 requests the chromatogram at 55.
            return Compound.Sample.DataAccess.GetChromatogram((int)targetQualifierRow.MZ, DataUnit.MZ);
        }


        protected override IIntegrator GetIntegrator()
        {
            return IntegratorFactory.GetIntegrator(targetQualifierRow);
        }


        protected override void InitManualIntegration()
        {
            QuantitationDataSet.PeakQualifierRow peakQualifierRow = PeakQualifierRow;
            // Restores the stored integration region only when all six conditions in
            // IsValidManuallyIntegratedPeak hold. Otherwise the ion starts without a manual
            // region.
            if (IsValidManuallyIntegratedPeak(peakQualifierRow))
            {
                InitManualIntegration(peakQualifierRow.IntegrationStartTime, peakQualifierRow.BaselineStart,
                                      peakQualifierRow.IntegrationEndTime, peakQualifierRow.BaselineEnd);
            }
        }

        public static bool IsValidManuallyIntegratedPeak(QuantitationDataSet.PeakQualifierRow peakQualifierRow)
        {
            // A row with ManuallyIntegrated set but any start, end or baseline value null is
            // treated as not manually integrated.
            bool isValid = peakQualifierRow != null &&
                  !peakQualifierRow.IsManuallyIntegratedNull() && peakQualifierRow.ManuallyIntegrated &&
                  !peakQualifierRow.IsIntegrationStartTimeNull() && !peakQualifierRow.IsIntegrationEndTimeNull() &&
                  !peakQualifierRow.IsBaselineStartNull() && !peakQualifierRow.IsBaselineEndNull();
            return isValid;
        }

        /// <summary>
        /// Copies the manual-integration flag to the peak row and, when possible, the response and
        /// its ratio to the quantifier.
        /// </summary>
        internal override void UpdatePeakAttributes()
        {
            QuantitationDataSet.PeakQualifierRow peakQualifierRow = PeakQualifierRow;
            if (peakQualifierRow != null)
            {
                peakQualifierRow.ManuallyIntegrated = ManuallyIntegrated;
                QuantitationDataSet.TargetCompoundRow targetCompoundRow = Compound.CompoundRow;
                QuantifierIon quantifierIon = Compound.Quantifier;
                // While the quantifier is dirty, its response is not yet current, so the stored
                // response and ratio keep their earlier values.
                if (!quantifierIon.IsDirty())
                {
                    double response = 0;
                    if (!targetCompoundRow.IsQuantitateByHeightNull())
                        response = targetCompoundRow.QuantitateByHeight ? peakQualifierRow.Height : peakQualifierRow.Area;
                    double quantifierResponse = quantifierIon.UncorrectedResponse;
                    peakQualifierRow.QualifierResponse = response;
                    // The ratio is a percentage. For example, a qualifier area of 250 against a
                    // quantifier response of 1000 gives 25. A quantifier response of zero or below
                    // stores DBNull instead of dividing.
                    if (quantifierResponse > 0)
                        peakQualifierRow.QualifierResponseRatio = 100 * response / quantifierResponse;
                    else
                        peakQualifierRow["QualifierResponseRatio"] = DBNull.Value;
                }
                // Runs whether or not the quantifier is dirty.
                ResolveZeroSignalToNoiseRatio(peakQualifierRow);
            }
        }

        private void ResolveZeroSignalToNoiseRatio(QuantitationDataSet.PeakQualifierRow peakRow)
        {
            // A null ratio is left as it is. Only a stored zero becomes positive infinity.
            if (peakRow.IsSignalToNoiseRatioNull() == false && peakRow.SignalToNoiseRatio == 0.0)
            {
                // if no noise, but there's a signal, SNR should be infinity.
                peakRow.SignalToNoiseRatio = Double.PositiveInfinity;
            }
        }

        protected override void SetQuantitationMessage(string msg)
        {
            TargetQualifierRow.QuantitationMessage = msg;
        }

        protected override void ClearQuantitationMessage()
        {
            // Clears the base state first, then empties the message column of the qualifier row.
            base.ClearQuantitationMessage();
            TargetQualifierRow.QuantitationMessage = null;
        }

        internal string UpdateQuantitationMessage()
        {
            // Order of precedence: an integration error message wins. Otherwise the
            // qualifier-not-found message applies when integration errors are not ignored and
            // there is no peak row.
            string message = this.IntegrationErrorMessage;
            if (message == null && !IgnoreIntegrationErrors() && this.PeakQualifierRow == null)
                message = Properties.Resources.Msg_QualifierNotFound;
            // The compound decides whether a missing peak is tolerated. If it is, the message
            // becomes null and the column is cleared.
            if (message != null && Compound.IgnorePeakNotFoundException(new RecoverableQuantitationException(message)))
                message = null; //ignore this error
            SetQuantitationMessage(message);
            // A null return means no message remains for this qualifier.
            return message;
        }

        protected override void VerifyManuallyIntegratedPeak()
        {
            // This method gets the peak qualifier row having the same peak as the primary hit peak (as identified in the compound row).
            // If the integration end/start times of this peak qualifier row + peak (which identify the peak integration region
            // in the qualifier chrom) include the mean of the current ManuallyIntegratedXStart/End in the qualifier chrom,
            // the peak is accepted, else an exception is thrown.  Note that the qualifier peakIds may not be the same as compound/qualifier
            // ones, so we're not 100% sure the peak with the same peakId as the primary hit peak is indeed the primary hit peak
            // in qualifier.  But assuming this is a rare case, so that it will work most of the time, we will do the check this
            // way to avoid complication.

            double peakRT = (this.XStart + this.XEnd)/2.0;
            // For example, XStart 2.0 and XEnd 2.4 give a peakRT of 2.2. The peak is accepted when
            // the peak row that carries the primary peak id spans 2.2, inclusive at both ends.
            bool foundMatch = false;
            QuantitationDataSet.TargetCompoundRow compoundRow = Compound.CompoundRow;
            if (!compoundRow.IsPrimaryHitPeakIDNull())
            {
                short primaryPeakId = compoundRow.PrimaryHitPeakID;
                foreach (QuantitationDataSet.PeakQualifierRow peakQualifierRow in TargetQualifierRow.GetPeakQualifierRows())
                {
                    if (peakQualifierRow.PeakID == primaryPeakId)
                    {
                        if (peakRT >= peakQualifierRow.IntegrationStartTime && peakRT <= peakQualifierRow.IntegrationEndTime)
                        {
                            foundMatch = true;
                            break;
                        }
                    }
                }
            }
            // Also reached when the compound has no primary hit peak, because the loop never runs
            // in that case.
            if (!foundMatch)
                throw new RecoverableQuantitationException(Properties.Resources.Msg_QualifierNotFound);
        }

        /// <summary>
        /// Looks up the peak row by this qualifier row's own ids plus peakId, then applies that
        /// row's integration times and baselines as a manual peak selection.
        /// </summary>
        public void SelectPeak(short peakId)
        {
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = Compound.CompoundRow;
            QuantitationDataSet.PeakQualifierRow peakQualifierRow = DataSet.PeakQualifier.FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(targetQualifierRow.BatchID,
                targetQualifierRow.SampleID, targetQualifierRow.CompoundID, targetQualifierRow.QualifierID, peakId);
            if (peakQualifierRow != null)
            {
                UpdateOnManualPeakSelection(peakQualifierRow.IntegrationStartTime, peakQualifierRow.BaselineStart,
                    peakQualifierRow.IntegrationEndTime, peakQualifierRow.BaselineEnd);
                return;
            }
            // The message is formatted with the peak, qualifier, compound, sample and batch ids,
            // in that order.
            throw new ApplicationException(string.Format(Properties.Resources.Msg_SelectedQualifierPeakNotFound,
                peakId, targetQualifierRow.QualifierID, targetQualifierRow.CompoundID, targetQualifierRow.SampleID, targetQualifierRow.BatchID));
        }

        #endregion

        #region Scriptable Event Handlers

        /// <summary>
        /// The four handlers are empty. They are called only when no scripting component exists and
        /// scriptableQualifier points at this instance, which makes the events no-ops.
        /// </summary>
        public void _OnFindPeaksStarting(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
        }

        public void _OnFindPeaksCompleted(QuantitationDataSet.TargetQualifierRow qualifierRow, IPeakList peakList)
        {
        }

        public void _OnManualIntegrationStarting(QuantitationDataSet.TargetQualifierRow qualifierRow, IPeakList peakList, double xStart, 
            double xEnd, double yStart, double yEnd)
        {
        }

        public void _OnManualIntegrationCompleted(QuantitationDataSet.TargetQualifierRow qualifierRow, IPeakList peakList)
        {
        }

        /// <summary>
        /// Each of the four overrides passes this qualifier's row, with any event arguments, to
        /// scriptableQualifier.
        /// </summary>
        protected override void OnFindPeaksStarting_()
        {
            scriptableQualifier._OnFindPeaksStarting(this.TargetQualifierRow);
        }

        protected override void OnFindPeaksCompleted_(IPeakList peakList)
        {
            scriptableQualifier._OnFindPeaksCompleted(this.TargetQualifierRow, peakList);
        }

        protected override void OnManualIntegrationStarting_(IPeakList peakList, double xStart, double xEnd, double yStart, double yEnd)
        {
            scriptableQualifier._OnManualIntegrationStarting(this.TargetQualifierRow, peakList, xStart, xEnd, yStart, yEnd);
        }

        protected override void OnManualIntegrationCompleted_(IPeakList peakList)
        {
            scriptableQualifier._OnManualIntegrationCompleted(this.TargetQualifierRow, peakList);
        }

        #endregion
    }
}
