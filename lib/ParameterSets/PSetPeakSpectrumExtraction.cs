using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How spectra are taken from a chromatogram peak: the background to subtract per kind of
    /// spectrum, which scans of the peak are used and the TOF saturation filter.
    /// </summary>
    [Serializable]
    public class PSetPeakSpectrumExtraction : ParameterSet, IPSetPeakSpectrumExtraction
    {
        public const string KeyMsBackgroundSource = "MsBackgroundSource";
        public const string KeyMsMsBackgroundSource = "MsMsBackgroundSource";
        public const string KeyUVBackgroundSource = "UVBackgroundSource";
        public const string KeyUseApexScan = "UseApexScan";
        public const string KeyPeakHeightThreshold = "PeakHeightThreshold";
        public const string KeyUseTofSaturationFilter = "UseTofSaturationFilter";
        public const string KeyTofSaturationThreshold = "TofSaturationThreshold";
        public const string KeyUseTofSaturationMzRange = "UseTofSaturationMzRange";
        public const string KeyTofSaturationMzRange = "TofSaturationMzRange";
        public const string KeyDesignatedTimeRange = "DesignatedTimeRange";
        public const string KeyPeakSpectrumType = "PeakSpectrumType";

        /// <summary>No background subtraction; the scans above 10 % of the peak height; no saturation filter.</summary>
        public PSetPeakSpectrumExtraction()
        {
            SetParameter(KeyMsBackgroundSource, new EnumParameter<BackgroundSourceType>("MS background", BackgroundSourceType.None));
            SetParameter(KeyMsMsBackgroundSource, new EnumParameter<BackgroundSourceType>("MS/MS background", BackgroundSourceType.None));
            SetParameter(KeyUVBackgroundSource, new EnumParameter<BackgroundSourceType>("UV background", BackgroundSourceType.None));
            SetParameter(KeyUseApexScan, new BoolParameter("Apex scan only", false));
            SetParameter(KeyPeakHeightThreshold, new DoubleParameter("Peak height threshold (%)", 10.0, ParameterSetValues.Between(0.0, 100.0)));
            SetParameter(KeyUseTofSaturationFilter, new BoolParameter("Exclude saturated scans", false));
            SetParameter(KeyTofSaturationThreshold, new DoubleParameter("Saturation threshold", 0.0, ParameterSetValues.AtLeast(0.0, LimitType.Inclusive)));
            SetParameter(KeyUseTofSaturationMzRange, new BoolParameter("Saturation m/z ranges only", false));
            SetParameter(KeyTofSaturationMzRange, new RangeCollectionParameter("Saturation m/z ranges", new RangeCollection()));
            SetParameter(KeyDesignatedTimeRange, new RangeCollectionParameter("Time ranges", new RangeCollection()));
            SetParameter(KeyPeakSpectrumType, new EnumParameter<PeakSpectrumDataType>("Peak spectrum type", PeakSpectrumDataType.MS));
        }

        public PSetPeakSpectrumExtraction(PSetPeakSpectrumExtraction source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public BackgroundSourceType MsBackgroundSource
        {
            get { return this.Get<BackgroundSourceType>(KeyMsBackgroundSource); }
            set { this.Set(KeyMsBackgroundSource, value); }
        }

        public BackgroundSourceType MsMsBackgroundSource
        {
            get { return this.Get<BackgroundSourceType>(KeyMsMsBackgroundSource); }
            set { this.Set(KeyMsMsBackgroundSource, value); }
        }

        public BackgroundSourceType UVBackgroundSource
        {
            get { return this.Get<BackgroundSourceType>(KeyUVBackgroundSource); }
            set { this.Set(KeyUVBackgroundSource, value); }
        }

        public bool UseApexScan
        {
            get { return this.Get<bool>(KeyUseApexScan); }
            set { this.Set(KeyUseApexScan, value); }
        }

        public double PeakHeightThreshold
        {
            get { return this.Get<double>(KeyPeakHeightThreshold); }
            set { this.Set(KeyPeakHeightThreshold, value); }
        }

        public bool UseTofSaturationFilter
        {
            get { return this.Get<bool>(KeyUseTofSaturationFilter); }
            set { this.Set(KeyUseTofSaturationFilter, value); }
        }

        public double TofSaturationThreshold
        {
            get { return this.Get<double>(KeyTofSaturationThreshold); }
            set { this.Set(KeyTofSaturationThreshold, value); }
        }

        public bool UseTofSaturationMzRange
        {
            get { return this.Get<bool>(KeyUseTofSaturationMzRange); }
            set { this.Set(KeyUseTofSaturationMzRange, value); }
        }

        public RangeCollection TofSaturationMzRanges
        {
            get { return this.Get<RangeCollection>(KeyTofSaturationMzRange); }
            set { this.Set(KeyTofSaturationMzRange, value); }
        }

        /// <summary>The time ranges the spectra are taken from; empty for the peak's own scans.</summary>
        public RangeCollection DesignatedTimeRange
        {
            get { return this.Get<RangeCollection>(KeyDesignatedTimeRange); }
            set { this.Set(KeyDesignatedTimeRange, value); }
        }

        /// <summary>The kind of spectrum the settings are for; it decides which background source applies.</summary>
        public PeakSpectrumDataType PeakSpectrumType
        {
            get { return this.Get<PeakSpectrumDataType>(KeyPeakSpectrumType); }
            set { this.Set(KeyPeakSpectrumType, value); }
        }

        /// <summary>The TOF saturation settings apply while their filter parameter is applicable.</summary>
        public bool TofOptionsApplicable
        {
            get { return GetParameter(KeyUseTofSaturationFilter).Applicable; }
        }

        protected override IParameter MakeClone()
        {
            return new PSetPeakSpectrumExtraction(this);
        }
    }
}
