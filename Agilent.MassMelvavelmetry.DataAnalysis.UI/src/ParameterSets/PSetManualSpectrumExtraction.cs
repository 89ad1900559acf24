using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How a spectrum the user extracts by hand is taken: the background subtracted from it.
    /// </summary>
    [Serializable]
    public class PSetManualSpectrumExtraction : ParameterSet
    {
        public const string KeyMsBackgroundSource = "MsBackgroundSource";

        /// <summary>No background subtraction.</summary>
        public PSetManualSpectrumExtraction()
        {
            SetParameter(KeyMsBackgroundSource, new EnumParameter<BackgroundSourceType>("MS background", BackgroundSourceType.None));
        }

        public PSetManualSpectrumExtraction(PSetManualSpectrumExtraction source)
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

        protected override IParameter MakeClone()
        {
            return new PSetManualSpectrumExtraction(this);
        }
    }
}
