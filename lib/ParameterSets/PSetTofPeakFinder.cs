using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Settings of the TOF spectrum peak finder: spike and valley detection, the baseline estimate
    /// from chunks of the spectrum, and the matching tolerance.
    /// </summary>
    [Serializable]
    public class PSetTofPeakFinder : ParameterSet, IPSetTofPeakFinder
    {
        public const string KeyDetectMaximumSpikeWidth = "DetectMaximumSpikeWidth";
        public const string KeyDetectRequiredValley = "DetectRequiredValley";
        public const string KeyBaselineChunkSize = "BaselineChunkSize";
        public const string KeyBaselineFractionSkip = "BaselineFractionSkip";
        public const string KeyBaselineFractionUse = "BaselineFractionUse";
        public const string KeyBaselineMinimumChunks = "BaselineMinimumChunks";
        public const string KeyTolerance = "Tolerance";

        public PSetTofPeakFinder()
        {
            SetParameter(KeyDetectMaximumSpikeWidth, new LongParameter("Maximum spike width (points)", 2, ParameterSetValues.AtLeast(0)));
            SetParameter(KeyDetectRequiredValley, new DoubleParameter("Required valley (fraction)", 0.5, ParameterSetValues.Between(0.0, 1.0)));
            SetParameter(KeyBaselineChunkSize, new LongParameter("Chunk size (points)", 100, ParameterSetValues.AtLeast(1)));
            SetParameter(KeyBaselineFractionSkip, new DoubleParameter("Fraction to skip", 0.1, ParameterSetValues.Between(0.0, 1.0)));
            SetParameter(KeyBaselineFractionUse, new DoubleParameter("Fraction to use", 0.5, ParameterSetValues.Between(0.0, 1.0)));
            SetParameter(KeyBaselineMinimumChunks, new LongParameter("Minimum chunks", 3, ParameterSetValues.AtLeast(1)));
            SetParameter(KeyTolerance, new DoubleParameter("Tolerance", 0.0001, ParameterSetValues.AtLeast(0.0, LimitType.Inclusive)));
        }

        public PSetTofPeakFinder(PSetTofPeakFinder source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        protected override IParameter MakeClone()
        {
            return new PSetTofPeakFinder(this);
        }
    }
}
