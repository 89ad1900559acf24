using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Settings every report shares: page orientation, peak table limits, sample information,
    /// empty columns and the custom x-axis limits of each kind of plot. An empty plot limit range
    /// (the default) means the plot is autoscaled.
    /// </summary>
    [Serializable]
    public class PSetCommonReportSettings : ParameterSet
    {
        public const string KeyOrientation = "Orientation";
        public const string KeyLimitChromPeaks = "LimitChromPeaks";
        public const string KeyMaxChromPeaks = "MaxChromPeaks";
        public const string KeyLimitSpectrumPeaks = "LimitSpectrumPeaks";
        public const string KeyMaxSpectrumPeaks = "MaxSpectrumPeaks";
        public const string KeyHideEmptyColumns = "HideEmptyColumns";
        public const string KeyShowSampleInformation = "ShowSampleInformation";
        public const string KeyUseUserChromPlotLimits = "UseUserChromPlotLimits";
        public const string KeyUserChromPlotLimits = "UserChromPlotLimits";
        public const string KeyUseCpdChromPlotLimits = "UseCpdChromPlotLimits";
        public const string KeyCpdChromPlotLimits = "CpdChromPlotLimits";
        public const string KeyUseMsSpectrumPlotLimits = "UseMsSpectrumPlotLimits";
        public const string KeyMsSpectrumPlotLimits = "MsSpectrumPlotLimits";
        public const string KeyUseMsMsSpectrumPlotLimits = "UseMsMsSpectrumPlotLimits";
        public const string KeyMsMsSpectrumPlotLimits = "MsMsSpectrumPlotLimits";
        public const string KeyUseDeconvolutedSpectrumPlotLimits = "UseDeconvolutedSpectrumPlotLimits";
        public const string KeyDeconvolutedSpectrumPlotLimits = "DeconvolutedSpectrumPlotLimits";
        public const string KeyUseUvSpectrumPlotLimits = "UseUvSpectrumPlotLimits";
        public const string KeyUvSpectrumPlotLimits = "UvSpectrumPlotLimits";

        /// <summary>Portrait pages with all peaks, empty columns hidden, sample information shown, plots autoscaled.</summary>
        public PSetCommonReportSettings()
        {
            SetParameter(KeyOrientation, new EnumParameter<ReportOrientationType>("Page orientation", ReportOrientationType.Portrait));
            SetParameter(KeyLimitChromPeaks, new BoolParameter("Chromatogram peaks: only the", false));
            SetParameter(KeyMaxChromPeaks, new LongParameter("Largest chromatogram peaks per table", 10, PSetValues.AtLeast(1)));
            SetParameter(KeyLimitSpectrumPeaks, new BoolParameter("Spectrum peaks: only the", false));
            SetParameter(KeyMaxSpectrumPeaks, new LongParameter("Largest spectrum peaks per table", 10, PSetValues.AtLeast(1)));
            SetParameter(KeyHideEmptyColumns, new BoolParameter("Hide empty table columns", true));
            SetParameter(KeyShowSampleInformation, new BoolParameter("Show sample information", true));
            AddPlotLimits(KeyUseUserChromPlotLimits, "User chromatograms", KeyUserChromPlotLimits, DataValueType.RetentionTime, DataUnit.Minutes);
            AddPlotLimits(KeyUseCpdChromPlotLimits, "Compound chromatograms", KeyCpdChromPlotLimits, DataValueType.RetentionTime, DataUnit.Minutes);
            AddPlotLimits(KeyUseMsSpectrumPlotLimits, "MS spectra", KeyMsSpectrumPlotLimits, DataValueType.MassToCharge, DataUnit.Mz);
            AddPlotLimits(KeyUseMsMsSpectrumPlotLimits, "MS/MS spectra", KeyMsMsSpectrumPlotLimits, DataValueType.MassToCharge, DataUnit.Mz);
            AddPlotLimits(KeyUseDeconvolutedSpectrumPlotLimits, "Deconvoluted spectra", KeyDeconvolutedSpectrumPlotLimits, DataValueType.Mass, DataUnit.Daltons);
            AddPlotLimits(KeyUseUvSpectrumPlotLimits, "UV spectra", KeyUvSpectrumPlotLimits, DataValueType.Unspecified, DataUnit.Unspecified);
        }

        public PSetCommonReportSettings(PSetCommonReportSettings source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public ReportOrientationType Orientation
        {
            get { return this.Get<ReportOrientationType>(KeyOrientation); }
            set { this.Set(KeyOrientation, value); }
        }

        public bool LimitChromPeaks
        {
            get { return this.Get<bool>(KeyLimitChromPeaks); }
            set { this.Set(KeyLimitChromPeaks, value); }
        }

        public bool LimitSpectrumPeaks
        {
            get { return this.Get<bool>(KeyLimitSpectrumPeaks); }
            set { this.Set(KeyLimitSpectrumPeaks, value); }
        }

        public bool HideEmptyColumns
        {
            get { return this.Get<bool>(KeyHideEmptyColumns); }
            set { this.Set(KeyHideEmptyColumns, value); }
        }

        public bool ShowSampleInformation
        {
            get { return this.Get<bool>(KeyShowSampleInformation); }
            set { this.Set(KeyShowSampleInformation, value); }
        }

        public bool UseUserChromPlotLimits
        {
            get { return this.Get<bool>(KeyUseUserChromPlotLimits); }
            set { this.Set(KeyUseUserChromPlotLimits, value); }
        }

        public IRange UserChromPlotLimits
        {
            get { return this.Get<IRange>(KeyUserChromPlotLimits); }
            set { this.Set(KeyUserChromPlotLimits, value); }
        }

        public bool UseCpdChromPlotLimits
        {
            get { return this.Get<bool>(KeyUseCpdChromPlotLimits); }
            set { this.Set(KeyUseCpdChromPlotLimits, value); }
        }

        public IRange CpdChromPlotLimits
        {
            get { return this.Get<IRange>(KeyCpdChromPlotLimits); }
            set { this.Set(KeyCpdChromPlotLimits, value); }
        }

        public bool UseMsSpectrumPlotLimits
        {
            get { return this.Get<bool>(KeyUseMsSpectrumPlotLimits); }
            set { this.Set(KeyUseMsSpectrumPlotLimits, value); }
        }

        public IRange MsSpectrumPlotLimits
        {
            get { return this.Get<IRange>(KeyMsSpectrumPlotLimits); }
            set { this.Set(KeyMsSpectrumPlotLimits, value); }
        }

        public bool UseMsMsSpectrumPlotLimits
        {
            get { return this.Get<bool>(KeyUseMsMsSpectrumPlotLimits); }
            set { this.Set(KeyUseMsMsSpectrumPlotLimits, value); }
        }

        public IRange MsMsSpectrumPlotLimits
        {
            get { return this.Get<IRange>(KeyMsMsSpectrumPlotLimits); }
            set { this.Set(KeyMsMsSpectrumPlotLimits, value); }
        }

        public bool UseDeconvolutedSpectrumPlotLimits
        {
            get { return this.Get<bool>(KeyUseDeconvolutedSpectrumPlotLimits); }
            set { this.Set(KeyUseDeconvolutedSpectrumPlotLimits, value); }
        }

        public IRange DeconvolutedSpectrumPlotLimits
        {
            get { return this.Get<IRange>(KeyDeconvolutedSpectrumPlotLimits); }
            set { this.Set(KeyDeconvolutedSpectrumPlotLimits, value); }
        }

        public bool UseUvSpectrumPlotLimits
        {
            get { return this.Get<bool>(KeyUseUvSpectrumPlotLimits); }
            set { this.Set(KeyUseUvSpectrumPlotLimits, value); }
        }

        public IRange UvSpectrumPlotLimits
        {
            get { return this.Get<IRange>(KeyUvSpectrumPlotLimits); }
            set { this.Set(KeyUvSpectrumPlotLimits, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetCommonReportSettings(this);
        }

        /// <summary>A switch for custom limits of one kind of plot and its x range, at least 0 and empty (autoscaled) at first.</summary>
        private void AddPlotLimits(string useKey, string plotName, string rangeKey, DataValueType dvType, DataUnit unit)
        {
            SetParameter(useKey, new BoolParameter(plotName, false));
            RangeParameter limits = new RangeParameter(plotName + " plot limits", PSetValues.EmptyRange(dvType, unit));
            DoubleParameterLimit atLeastZero = PSetValues.AtLeast(0.0, LimitType.Inclusive);
            limits.SetLimits(new RangeParameterLimit(atLeastZero, atLeastZero));
            SetParameter(rangeKey, limits);
        }
    }
}
