using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How signal to noise is calculated: the noise regions of the trace, the noise definition and
    /// its multiplier, and the peak attribute taken as the signal.
    /// </summary>
    [Serializable]
    public class PSetSignalToNoise : ParameterSet, IPSetSignalToNoise
    {
        public const string KeyNoiseRegions = "NoiseRegions";
        public const string KeyNoiseType = "NoiseType";
        public const string KeyNoiseMultiplier = "NoiseMultiplier";
        public const string KeySignalType = "SignalType";
        public const string KeyRunOnIntegration = "RunOnIntegration";

        /// <summary>Peak-to-peak noise with multiplier 1 and the peak height as signal; no noise regions yet.</summary>
        public PSetSignalToNoise()
        {
            SetParameter(KeyNoiseRegions, new RangeCollectionParameter("Noise regions", new RangeCollection()));
            SetParameter(KeyNoiseType, new EnumParameter<NoiseType>("Noise definition", NoiseType.PeakToPeak));
            SetParameter(KeyNoiseMultiplier, new DoubleParameter("Noise multiplier", 1.0, ParameterSetValues.AtLeast(0.0, LimitType.Exclusive)));
            SetParameter(KeySignalType, new EnumParameter<ResultAttribute>("Signal", ResultAttribute.Height));
            SetParameter(KeyRunOnIntegration, new BoolParameter("Calculate after integration", false));
        }

        public PSetSignalToNoise(PSetSignalToNoise source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public RangeCollection NoiseRegions
        {
            get { return this.Get<RangeCollection>(KeyNoiseRegions); }
            set { this.Set(KeyNoiseRegions, value); }
        }

        public NoiseType NoiseTypeDefinition
        {
            get { return this.Get<NoiseType>(KeyNoiseType); }
            set { this.Set(KeyNoiseType, value); }
        }

        public double NoiseMultiplier
        {
            get { return this.Get<double>(KeyNoiseMultiplier); }
            set { this.Set(KeyNoiseMultiplier, value); }
        }

        public ResultAttribute SignalType
        {
            get { return this.Get<ResultAttribute>(KeySignalType); }
            set { this.Set(KeySignalType, value); }
        }

        public bool RunOnIntegration
        {
            get { return this.Get<bool>(KeyRunOnIntegration); }
            set { this.Set(KeyRunOnIntegration, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetSignalToNoise(this);
        }
    }
}
