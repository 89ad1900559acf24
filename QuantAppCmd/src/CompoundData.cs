using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The peaks of a method compound's quantifier in the method's sample, and the peak chosen as
    /// the compound's peak (null for none).
    /// </summary>
    public class CompoundData
    {
        private IChromPeakList peakList;
        private IChromPeak selectedPeak;

        internal CompoundData(IChromPeakList peakList)
        {
            this.peakList = peakList;
        }

        public IChromPeakList PeakList
        {
            get { return peakList; }
        }

        public IChromPeak SelectedPeak
        {
            get { return selectedPeak; }
            internal set { selectedPeak = value; }
        }
    }

    /// <summary>
    /// The peaks of a method qualifier in the method's sample, and the peak taken as the
    /// qualifier's peak at the compound's peak (null for none).
    /// </summary>
    public class QualifierData
    {
        private IChromPeakList peakList;
        private IChromPeak selectedPeak;

        internal QualifierData(IChromPeakList peakList)
        {
            this.peakList = peakList;
        }

        public IChromPeakList PeakList
        {
            get { return peakList; }
        }

        public IChromPeak SelectedPeak
        {
            get { return selectedPeak; }
            internal set { selectedPeak = value; }
        }
    }
}
