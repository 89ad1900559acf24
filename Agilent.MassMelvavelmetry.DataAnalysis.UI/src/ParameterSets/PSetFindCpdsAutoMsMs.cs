using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Finding compounds from auto MS/MS data: the precursor m/z tolerance and retention time window
    /// that join MS/MS spectra into one compound, the abundance thresholds per polarity, the
    /// background threshold, the largest number of compounds, and what is extracted for each compound.
    /// </summary>
    [Serializable]
    public class PSetFindCpdsAutoMsMs : ParameterSet, IPSetFindCpdsAutoMsMs
    {
        public const string KeyMzTolerance = "MzTolerance";
        public const string KeyRetentionTimeWindow = "RetentionTimeWindow";
        public const string KeyAbundanceThresholdPositive = "AbundanceThresholdPositive";
        public const string KeyAbundanceThresholdNegative = "AbundanceThresholdNegative";
        public const string KeyBackgroundThresholdMult = "BackgroundThresholdMult";
        public const string KeyMaxBackgroundCnt = "MaxBackgroundCnt";
        public const string KeyEicMzExpansion = "EicMzExpansion";
        public const string KeyLimitCompounds = "LimitCompounds";
        public const string KeyMaxCompounds = "MaxCompounds";
        public const string KeyGenerateMsChrom = "GenerateMsChrom";
        public const string KeyGenerateMsMsChrom = "GenerateMsMsChrom";
        public const string KeyGenerateMsSpectra = "GenerateMsSpectra";
        public const string KeyGenerateMsMsSpectra = "GenerateMsMsSpectra";
        public const string KeyBackgroundSource = "BackgroundSource";

        /// <summary>m/z within 0.02 and retention time within 0.3 minutes, thresholds of 1000 counts, all compounds (at most 100 when limited), every chromatogram and spectrum extracted without background subtraction.</summary>
        public PSetFindCpdsAutoMsMs()
        {
            SetParameter(KeyMzTolerance, new DoubleParameter("m/z tolerance", 0.02, PSetValues.AtLeast(0.0, LimitType.Exclusive)));
            SetParameter(KeyRetentionTimeWindow, new DoubleParameter("Retention time window (min)", 0.3, PSetValues.AtLeast(0.0, LimitType.Exclusive)));
            SetParameter(KeyAbundanceThresholdPositive, new DoubleParameter("Positive ion abundance threshold", 1000.0, PSetValues.AtLeast(0.0, LimitType.Inclusive)));
            SetParameter(KeyAbundanceThresholdNegative, new DoubleParameter("Negative ion abundance threshold", 1000.0, PSetValues.AtLeast(0.0, LimitType.Inclusive)));
            SetParameter(KeyBackgroundThresholdMult, new DoubleParameter("Background threshold multiplier", 3.0, PSetValues.AtLeast(0.0, LimitType.Inclusive)));
            SetParameter(KeyMaxBackgroundCnt, new LongParameter("Maximum background count", 3, PSetValues.AtLeast(0L)));
            SetParameter(KeyEicMzExpansion, new DoubleParameter("EIC m/z expansion", 0.05, PSetValues.AtLeast(0.0, LimitType.Exclusive)));
            SetParameter(KeyLimitCompounds, new BoolParameter("Limit to the largest", false));
            SetParameter(KeyMaxCompounds, new LongParameter("Largest compounds", 100, PSetValues.AtLeast(1L)));
            SetParameter(KeyGenerateMsChrom, new BoolParameter("MS chromatograms", true));
            SetParameter(KeyGenerateMsMsChrom, new BoolParameter("MS/MS chromatograms", true));
            SetParameter(KeyGenerateMsSpectra, new BoolParameter("MS spectra", true));
            SetParameter(KeyGenerateMsMsSpectra, new BoolParameter("MS/MS spectra", true));
            SetParameter(KeyBackgroundSource, new EnumParameter<BackgroundSourceType>("MS spectrum background", BackgroundSourceType.None));
        }

        public PSetFindCpdsAutoMsMs(PSetFindCpdsAutoMsMs source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public bool LimitCompounds
        {
            get { return this.Get<bool>(KeyLimitCompounds); }
            set { this.Set(KeyLimitCompounds, value); }
        }

        public bool GenerateMsChrom
        {
            get { return this.Get<bool>(KeyGenerateMsChrom); }
            set { this.Set(KeyGenerateMsChrom, value); }
        }

        public bool GenerateMsMsChrom
        {
            get { return this.Get<bool>(KeyGenerateMsMsChrom); }
            set { this.Set(KeyGenerateMsMsChrom, value); }
        }

        public bool GenerateMsSpectra
        {
            get { return this.Get<bool>(KeyGenerateMsSpectra); }
            set { this.Set(KeyGenerateMsSpectra, value); }
        }

        public bool GenerateMsMsSpectra
        {
            get { return this.Get<bool>(KeyGenerateMsMsSpectra); }
            set { this.Set(KeyGenerateMsMsSpectra, value); }
        }

        public BackgroundSourceType BackgroundSource
        {
            get { return this.Get<BackgroundSourceType>(KeyBackgroundSource); }
            set { this.Set(KeyBackgroundSource, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetFindCpdsAutoMsMs(this);
        }
    }
}
