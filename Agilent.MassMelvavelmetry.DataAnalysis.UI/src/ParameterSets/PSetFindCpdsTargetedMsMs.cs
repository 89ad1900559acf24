using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Finding compounds from targeted MS/MS data: the widest chromatogram peak, the largest number of
    /// compounds kept, and what is extracted for each compound.
    /// </summary>
    [Serializable]
    public class PSetFindCpdsTargetedMsMs : ParameterSet
    {
        public const string KeyMaximumChromPeakWidth = "MaximumChromPeakWidth";
        public const string KeyLimitCompounds = "LimitCompounds";
        public const string KeyMaxCompounds = "MaxCompounds";
        public const string KeyExtractMsMsChrom = "ExtractMsMsChrom";
        public const string KeyExtractMsMsSpec = "ExtractMsMsSpec";
        public const string KeyExtractMSSpec = "ExtractMSSpec";

        /// <summary>Peaks up to 1 minute wide, all compounds (at most 100 when limited), every chromatogram and spectrum extracted.</summary>
        public PSetFindCpdsTargetedMsMs()
        {
            SetParameter(KeyMaximumChromPeakWidth, new DoubleParameter("Maximum chromatogram peak width (min)", 1.0, PSetValues.AtLeast(0.0, LimitType.Exclusive)));
            SetParameter(KeyLimitCompounds, new BoolParameter("Limit to the largest", false));
            SetParameter(KeyMaxCompounds, new LongParameter("Largest compounds", 100, PSetValues.AtLeast(1)));
            SetParameter(KeyExtractMsMsChrom, new BoolParameter("MS/MS chromatograms", true));
            SetParameter(KeyExtractMsMsSpec, new BoolParameter("MS/MS spectra", true));
            SetParameter(KeyExtractMSSpec, new BoolParameter("MS spectra", true));
        }

        public PSetFindCpdsTargetedMsMs(PSetFindCpdsTargetedMsMs source)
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

        public bool ExtractMsMsChromatogram
        {
            get { return this.Get<bool>(KeyExtractMsMsChrom); }
            set { this.Set(KeyExtractMsMsChrom, value); }
        }

        public bool ExtractMsMsSpectrum
        {
            get { return this.Get<bool>(KeyExtractMsMsSpec); }
            set { this.Set(KeyExtractMsMsSpec, value); }
        }

        public bool ExtractMsSpectrum
        {
            get { return this.Get<bool>(KeyExtractMSSpec); }
            set { this.Set(KeyExtractMSSpec, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetFindCpdsTargetedMsMs(this);
        }
    }
}
