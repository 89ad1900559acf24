using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis
{
    /// <summary>
    /// MeasuredIon represents a single quantitative measurement from the acquired data: the peaks
    /// of one ion's extracted chromatogram in one sample, the peak the user chose and a manual
    /// integration. The peaks are kept in memory; the results go to the batch through the
    /// compound's quantitation.
    /// </summary>
    public abstract class MeasuredIon
    {
        private readonly Compound compound;
        private IChromPeakList peakList;
        private bool manuallyIntegrated;
        private IChromPeak userSelectedPeak;
        private double xStart, yStart, xEnd, yEnd;

        protected MeasuredIon(Compound compound)
        {
            this.compound = compound;
        }

        public Compound Compound
        {
            get { return compound; }
        }

        public bool ManuallyIntegrated
        {
            get { return manuallyIntegrated; }
        }

        /// <summary>Height or area of this ion's peak at the compound's primary hit; 0 without one.</summary>
        public abstract double Response { get; }

        internal abstract double MZ { get; }

        internal abstract double PrecursorMZ { get; }

        internal abstract IIntegrator GetIntegrator();

        /// <summary>
        /// The m/z range extracted: the method's extraction window (in ppm or in m/z) around the ion.
        /// </summary>
        internal abstract void GetExtractionRange(out double low, out double high);

        /// <summary>The stored manual baseline of this ion's primary peak row, if it is manually integrated.</summary>
        internal abstract bool GetStoredManualBaseline(out double x1, out double y1, out double x2, out double y2);

        /// <summary>
        /// Position of the user's peak in the current peak list, -1 when there is none.
        /// </summary>
        internal short UserSelectedPeakIndex
        {
            get
            {
                if (userSelectedPeak == null || peakList == null)
                {
                    return -1;
                }
                int index = peakList.IndexOf(userSelectedPeak);
                return (short)index;
            }
        }

        /// <summary>
        /// A peak is kept when its start or its end falls inside the closed range.
        /// </summary>
        public IChromPeak[] GetPeaksInRange(double xMin, double xMax)
        {
            return PeakUtil.GetPeaksInRange(peakList, xMin, xMax).ToArray();
        }

        /// <summary>
        /// Integrates the chromatogram between the two baseline points: the peaks there are
        /// replaced by the manual peak, which becomes the user's peak, and the compound is
        /// quantitated again.
        /// </summary>
        public void ManualIntegrate(double xStart, double yStart, double xEnd, double yEnd)
        {
            FindPeaks();
            ApplyManualIntegration(xStart, yStart, xEnd, yEnd);
            compound.Requantitate();
        }

        public void ClearManualIntegration()
        {
            manuallyIntegrated = false;
            userSelectedPeak = null;
            peakList = null;
            compound.Requantitate();
        }

        /// <summary>
        /// The peaks of the ion's chromatogram; integrated on first use, with the stored manual
        /// integration of the sample applied again.
        /// </summary>
        internal IChromPeakList FindPeaks()
        {
            if (peakList == null)
            {
                IChromatogram chromatogram = GetChromatogram();
                peakList = GetIntegrator().FindPeaks(chromatogram);
                userSelectedPeak = null;
                double x1, y1, x2, y2;
                if (manuallyIntegrated)
                {
                    ApplyManualIntegration(xStart, yStart, xEnd, yEnd);
                }
                else if (GetStoredManualBaseline(out x1, out y1, out x2, out y2))
                {
                    ApplyManualIntegration(x1, y1, x2, y2);
                }
            }
            return peakList;
        }

        internal IChromatogram GetChromatogram()
        {
            double low, high;
            GetExtractionRange(out low, out high);
            return compound.Sample.ReadChromatogram(low, high, compound.IonPolarity);
        }

        /// <summary>
        /// Makes the peak whose apex lies within the range the user's peak and quantitates the
        /// compound again with it.
        /// </summary>
        protected void SelectPeakInRange(double start, double end)
        {
            FindPeaks();
            foreach (IPeak peak in peakList)
            {
                IChromPeak p = (IChromPeak)peak;
                if (start <= p.CenterX && p.CenterX <= end)
                {
                    userSelectedPeak = p;
                    break;
                }
            }
            compound.Requantitate();
        }

        internal void ClearResults()
        {
            peakList = null;
            userSelectedPeak = null;
            manuallyIntegrated = false;
        }

        private void ApplyManualIntegration(double x1, double y1, double x2, double y2)
        {
            IChromPeak manualPeak = PeakUtil.IntegrateManually(GetChromatogram(), x1, y1, x2, y2);
            foreach (IChromPeak replaced in PeakUtil.GetPeaksInRange(peakList, x1, x2))
            {
                peakList.Remove(replaced);
            }
            int index = 0;
            while (index < peakList.Count && ((IChromPeak)peakList[index]).CenterX < manualPeak.CenterX)
            {
                index++;
            }
            peakList.Insert(index, manualPeak);
            userSelectedPeak = manualPeak;
            manuallyIntegrated = true;
            xStart = x1;
            yStart = y1;
            xEnd = x2;
            yEnd = y2;
        }
    }

    /// <summary>
    /// The compound's quantifier ion (its target m/z).
    /// </summary>
    public class QuantifierIon : MeasuredIon
    {
        internal QuantifierIon(Compound compound)
            : base(compound)
        {
        }

        /// <summary>
        /// Makes the compound's peak with this ID the user's peak (by its integration range) and
        /// quantitates the compound again.
        /// </summary>
        public void SelectPeak(short peakId)
        {
            QuantitationDataSet.TargetCompoundRow row = Compound.CompoundRow;
            QuantitationDataSet.PeakRow peakRow = Compound.DataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(
                row.BatchID, row.SampleID, row.CompoundID, peakId);
            if (peakRow == null)
            {
                throw new ApplicationException(ExceptionMessages.ManualPeakSelectionFailed);
            }
            SelectPeakInRange(peakRow.IntegrationStartTime, peakRow.IntegrationEndTime);
        }

        /// <summary>The compound's primary peak, or null.</summary>
        public QuantitationDataSet.PeakRow PeakRow
        {
            get { return Compound.DataSet.FindPrimaryPeak(Compound.CompoundRow); }
        }

        public override double Response
        {
            get
            {
                QuantitationDataSet.PeakRow peakRow = PeakRow;
                if (peakRow == null)
                {
                    return 0.0;
                }
                return Compound.QuantitateByHeight ? peakRow.Height : peakRow.Area;
            }
        }

        internal override double MZ
        {
            get { return Compound.CompoundRow.MZ; }
        }

        internal override double PrecursorMZ
        {
            get { return Compound.CompoundRow.IsSelectedMZNull() ? 0.0 : Compound.CompoundRow.SelectedMZ; }
        }

        internal override IIntegrator GetIntegrator()
        {
            return IntegratorFactory.GetIntegrator(Compound.CompoundRow);
        }

        internal override void GetExtractionRange(out double low, out double high)
        {
            QuantitationDataSet.TargetCompoundRow row = Compound.CompoundRow;
            PeakUtil.GetExtractionRange(row, out low, out high);
        }

        internal override bool GetStoredManualBaseline(out double x1, out double y1, out double x2, out double y2)
        {
            QuantitationDataSet.PeakRow peakRow = PeakRow;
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
