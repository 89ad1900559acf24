using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Which peaks a peak finder keeps: the filters switched on (PeakFilter flags), their
    /// thresholds and the largest number of peaks. Shared by the chromatogram and spectrum filters.
    /// </summary>
    [Serializable]
    public abstract class PSetPeakFilterBase : ParameterSet, IPSetPeakFilter
    {
        public const string KeyPeakFilter = "PeakFilter";
        public const string KeyPeakHeightAbsThreshold = "PeakHeightAbsThreshold";
        public const string KeyPeakHeightPctThreshold = "PeakHeightPctThreshold";
        public const string KeyMaximumPeakCount = "MaximumPeakCount";

        /// <summary>No filter switched on; thresholds of 0 counts and 5 %, at most 100 peaks.</summary>
        protected PSetPeakFilterBase()
        {
            SetParameter(KeyPeakFilter, new EnumParameter<PeakFilterType>("Peak filters", PeakFilterType.Unspecified));
            SetParameter(KeyPeakHeightAbsThreshold, new DoubleParameter("Absolute height", 0.0, ParameterSetValues.AtLeast(0.0, LimitType.Inclusive)));
            SetParameter(KeyPeakHeightPctThreshold, new DoubleParameter("Relative height (%)", 5.0, ParameterSetValues.Between(0.0, 100.0)));
            SetParameter(KeyMaximumPeakCount, new LongParameter("Maximum number of peaks", 100, ParameterSetValues.AtLeast(1)));
        }

        public PeakFilterType PeakFilter
        {
            get { return this.Get<PeakFilterType>(KeyPeakFilter); }
            set { this.Set(KeyPeakFilter, value); }
        }

        public abstract bool FilterOnHeight { get; set; }

        public bool AllowHeightFilters
        {
            get { return true; }
        }

        public abstract bool AllowAreaFilters { get; }

        public double PeakHeightAbsThreshold
        {
            get { return this.Get<double>(KeyPeakHeightAbsThreshold); }
            set { this.Set(KeyPeakHeightAbsThreshold, value); }
        }

        public double PeakHeightPctThreshold
        {
            get { return this.Get<double>(KeyPeakHeightPctThreshold); }
            set { this.Set(KeyPeakHeightPctThreshold, value); }
        }

        public abstract double PeakAreaAbsThreshold { get; set; }

        public abstract double PeakAreaPctThreshold { get; set; }

        /// <summary>A whole number of peaks, kept as a LongParameter.</summary>
        public double MaximumPeakCount
        {
            get { return this.Get<long>(KeyMaximumPeakCount); }
            set { this.Set(KeyMaximumPeakCount, (long)value); }
        }

        public new IPSetPeakFilter Clone()
        {
            return (IPSetPeakFilter)MakeClone();
        }
    }

    /// <summary>Peak filter for chromatograms: height or area thresholds.</summary>
    [Serializable]
    public class PSetChromPeakFilter : PSetPeakFilterBase
    {
        public const string KeyfilterOnHeight = "FilterOnHeight";
        public const string KeyPeakAreaAbsThreshold = "PeakAreaAbsThreshold";
        public const string KeyPeakAreaPctThreshold = "PeakAreaPctThreshold";

        public PSetChromPeakFilter()
        {
            SetParameter(KeyfilterOnHeight, new BoolParameter("Filter on height", true));
            SetParameter(KeyPeakAreaAbsThreshold, new DoubleParameter("Absolute area", 0.0, ParameterSetValues.AtLeast(0.0, LimitType.Inclusive)));
            SetParameter(KeyPeakAreaPctThreshold, new DoubleParameter("Relative area (%)", 5.0, ParameterSetValues.Between(0.0, 100.0)));
        }

        public PSetChromPeakFilter(PSetChromPeakFilter source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public override bool FilterOnHeight
        {
            get { return this.Get<bool>(KeyfilterOnHeight); }
            set { this.Set(KeyfilterOnHeight, value); }
        }

        public override bool AllowAreaFilters
        {
            get { return true; }
        }

        public override double PeakAreaAbsThreshold
        {
            get { return this.Get<double>(KeyPeakAreaAbsThreshold); }
            set { this.Set(KeyPeakAreaAbsThreshold, value); }
        }

        public override double PeakAreaPctThreshold
        {
            get { return this.Get<double>(KeyPeakAreaPctThreshold); }
            set { this.Set(KeyPeakAreaPctThreshold, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetChromPeakFilter(this);
        }
    }

    /// <summary>
    /// Peak filter for mass spectra: height thresholds and signal to noise. Spectrum peaks have no
    /// area filters, so the area thresholds read 0 and cannot be set.
    /// </summary>
    [Serializable]
    public class PSetMSPeakFilter : PSetPeakFilterBase
    {
        public const string KeySnrThreshold = "SnrThreshold";

        public PSetMSPeakFilter()
        {
            SetParameter(KeySnrThreshold, new DoubleParameter("Signal to noise", 3.0, ParameterSetValues.AtLeast(0.0, LimitType.Inclusive)));
        }

        public PSetMSPeakFilter(PSetMSPeakFilter source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public double SnrThreshold
        {
            get { return this.Get<double>(KeySnrThreshold); }
            set { this.Set(KeySnrThreshold, value); }
        }

        public override bool FilterOnHeight
        {
            get { return true; }
            set
            {
                if (!value)
                {
                    throw new NotSupportedException("Spectrum peaks are filtered on height only.");
                }
            }
        }

        public override bool AllowAreaFilters
        {
            get { return false; }
        }

        public override double PeakAreaAbsThreshold
        {
            get { return 0.0; }
            set { throw new NotSupportedException("Spectrum peaks have no area filter."); }
        }

        public override double PeakAreaPctThreshold
        {
            get { return 0.0; }
            set { throw new NotSupportedException("Spectrum peaks have no area filter."); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetMSPeakFilter(this);
        }
    }
}
