using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>The parameters of a chromatogram peak finder (integrator), as an integrator stores them.</summary>
    public interface IPSetPeakFind : IParameterSet
    {
    }

    /// <summary>The parameters of the RTE integrator: peak detection and baseline allocation.</summary>
    public interface IPSetRTEIntegrator : IPSetPeakFind
    {
        long DataPointSampling { get; set; }
        bool Smoothing { get; set; }
        DetectionFilteringType DetectionFiltering { get; set; }
        double StartThreshold { get; set; }
        double StopThreshold { get; set; }
        PeakLocationType PeakLocation { get; set; }
        BaselinePreferenceType BaselinePreference { get; set; }
        long BaselineReset { get; set; }
        double BaselineValley { get; set; }

        new IPSetRTEIntegrator Clone();
    }

    /// <summary>
    /// RTE integrator parameters. Integrators write them with WriteXml as a compound's integration
    /// parameters and read them back with ParameterSet.CreateParameterSet.
    /// </summary>
    [Serializable]
    public class PSetRTEIntegrator : ParameterSet, IPSetRTEIntegrator
    {
        public const string KeyDataPointSampling = "DataPointSampling";
        public const string KeySmoothing = "Smoothing";
        public const string KeyDetectionFiltering = "DetectionFiltering";
        public const string KeyStartThreshold = "StartThreshold";
        public const string KeyStopThreshold = "StopThreshold";
        public const string KeyPeakLocation = "PeakLocation";
        public const string KeyBaselinePreference = "BaselinePreference";
        public const string KeyBaselineReset = "BaselineReset";
        public const string KeyBaselineValley = "BaselineValley";

        /// <summary>
        /// Every point, no smoothing, 7-point detection filter, start threshold 0.2 and stop 0,
        /// apex at the top, baseline drop with a 5 % reset and a valley ratio of 1.
        /// </summary>
        public PSetRTEIntegrator()
        {
            SetParameter(KeyDataPointSampling, new LongParameter("Data point sampling", 1, ParameterSetValues.AtLeast(1)));
            SetParameter(KeySmoothing, new BoolParameter("Smoothing", false));
            SetParameter(KeyDetectionFiltering, new EnumParameter<DetectionFilteringType>("Detection filtering", DetectionFilteringType.SevenPoint));
            SetParameter(KeyStartThreshold, new DoubleParameter("Start threshold", 0.2, ParameterSetValues.AtLeast(0.0, LimitType.Inclusive)));
            SetParameter(KeyStopThreshold, new DoubleParameter("Stop threshold", 0.0, ParameterSetValues.AtLeast(0.0, LimitType.Inclusive)));
            SetParameter(KeyPeakLocation, new EnumParameter<PeakLocationType>("Peak location", PeakLocationType.Top));
            SetParameter(KeyBaselinePreference, new EnumParameter<BaselinePreferenceType>("Baseline preference", BaselinePreferenceType.BaselineDrop));
            SetParameter(KeyBaselineReset, new LongParameter("Baseline reset (%)", 5, ParameterSetValues.Between(0, 100)));
            SetParameter(KeyBaselineValley, new DoubleParameter("Baseline valley", 1.0, ParameterSetValues.AtLeast(0.0, LimitType.Inclusive)));
        }

        public PSetRTEIntegrator(PSetRTEIntegrator source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public long DataPointSampling
        {
            get { return this.Get<long>(KeyDataPointSampling); }
            set { this.Set(KeyDataPointSampling, value); }
        }

        public bool Smoothing
        {
            get { return this.Get<bool>(KeySmoothing); }
            set { this.Set(KeySmoothing, value); }
        }

        public DetectionFilteringType DetectionFiltering
        {
            get { return this.Get<DetectionFilteringType>(KeyDetectionFiltering); }
            set { this.Set(KeyDetectionFiltering, value); }
        }

        public double StartThreshold
        {
            get { return this.Get<double>(KeyStartThreshold); }
            set { this.Set(KeyStartThreshold, value); }
        }

        public double StopThreshold
        {
            get { return this.Get<double>(KeyStopThreshold); }
            set { this.Set(KeyStopThreshold, value); }
        }

        public PeakLocationType PeakLocation
        {
            get { return this.Get<PeakLocationType>(KeyPeakLocation); }
            set { this.Set(KeyPeakLocation, value); }
        }

        public BaselinePreferenceType BaselinePreference
        {
            get { return this.Get<BaselinePreferenceType>(KeyBaselinePreference); }
            set { this.Set(KeyBaselinePreference, value); }
        }

        public long BaselineReset
        {
            get { return this.Get<long>(KeyBaselineReset); }
            set { this.Set(KeyBaselineReset, value); }
        }

        public double BaselineValley
        {
            get { return this.Get<double>(KeyBaselineValley); }
            set { this.Set(KeyBaselineValley, value); }
        }

        public new IPSetRTEIntegrator Clone()
        {
            return new PSetRTEIntegrator(this);
        }

        protected override IParameter MakeClone()
        {
            return new PSetRTEIntegrator(this);
        }
    }
}
