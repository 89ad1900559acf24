using System;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis
{
    /// <summary>
    /// A qualifier ion of a compound: its peaks are measured with the compound's peaks and their
    /// ratio to the quantifier qualifies the compound's hit.
    /// </summary>
    public class QualifierIon : MeasuredIon
    {
        private readonly short qualifierId;

        internal QualifierIon(Compound compound, short qualifierId)
            : base(compound)
        {
            this.qualifierId = qualifierId;
        }

        public short QualifierID
        {
            get { return qualifierId; }
        }

        public QuantitationDataSet.TargetQualifierRow TargetQualifierRow
        {
            get
            {
                QuantitationDataSet.TargetCompoundRow row = Compound.CompoundRow;
                return Compound.DataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                    row.BatchID, row.SampleID, row.CompoundID, qualifierId);
            }
        }

        /// <summary>
        /// The qualifier peak at the compound's primary hit, or null when the compound has no
        /// primary hit.
        /// </summary>
        public QuantitationDataSet.PeakQualifierRow PeakQualifierRow
        {
            get
            {
                QuantitationDataSet.TargetCompoundRow row = Compound.CompoundRow;
                if (row.IsPrimaryHitPeakIDNull())
                {
                    return null;
                }
                return Compound.DataSet.PeakQualifier.FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(
                    row.BatchID, row.SampleID, row.CompoundID, qualifierId, row.PrimaryHitPeakID);
            }
        }

        public override double Response
        {
            get
            {
                QuantitationDataSet.PeakQualifierRow peakQualifierRow = PeakQualifierRow;
                if (peakQualifierRow == null)
                {
                    return 0.0;
                }
                return Compound.QuantitateByHeight ? peakQualifierRow.Height : peakQualifierRow.Area;
            }
        }

        /// <summary>
        /// Makes this qualifier's peak with the given peak ID the user's peak and quantitates the
        /// compound again.
        /// </summary>
        public void SelectPeak(short peakId)
        {
            QuantitationDataSet.TargetCompoundRow row = Compound.CompoundRow;
            QuantitationDataSet.PeakQualifierRow peakQualifierRow = Compound.DataSet.PeakQualifier.FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(
                row.BatchID, row.SampleID, row.CompoundID, qualifierId, peakId);
            if (peakQualifierRow == null)
            {
                throw new ApplicationException(ExceptionMessages.ManualPeakSelectionFailed);
            }
            SelectPeakInRange(peakQualifierRow.IntegrationStartTime, peakQualifierRow.IntegrationEndTime);
        }

        internal override double MZ
        {
            get { return TargetQualifierRow.MZ; }
        }

        internal override double PrecursorMZ
        {
            get { return TargetQualifierRow.IsSelectedMZNull() ? 0.0 : TargetQualifierRow.SelectedMZ; }
        }

        internal override IIntegrator GetIntegrator()
        {
            return IntegratorFactory.GetIntegrator(TargetQualifierRow);
        }

        internal override void GetExtractionRange(out double low, out double high)
        {
            QuantitationDataSet.TargetQualifierRow row = TargetQualifierRow;
            PeakUtil.GetExtractionRange(row, out low, out high);
        }

        internal override bool GetStoredManualBaseline(out double x1, out double y1, out double x2, out double y2)
        {
            QuantitationDataSet.PeakQualifierRow peakRow = PeakQualifierRow;
            x1 = y1 = x2 = y2 = 0.0;
            if (peakRow == null || peakRow.IsManuallyIntegratedNull() || !peakRow.ManuallyIntegrated)
            {
                return false;
            }
            x1 = peakRow.IntegrationStartTime;
            y1 = peakRow.BaselineStart;
            x2 = peakRow.IntegrationEndTime;
            y2 = peakRow.BaselineEnd;
            return true;
        }
    }
}
