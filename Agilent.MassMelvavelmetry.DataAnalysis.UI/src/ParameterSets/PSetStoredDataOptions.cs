using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Which kind of stored MS data is read: peak (centroid) or profile data, each either alone or
    /// with the other as fallback.
    /// </summary>
    [Serializable]
    public class PSetStoredDataOptions : ParameterSet
    {
        public const string KeyExtractionMode = "ExtractionMode";

        private static readonly DesiredMSStorageType[] s_modes =
        {
            DesiredMSStorageType.Peak, DesiredMSStorageType.Profile,
            DesiredMSStorageType.PeakLevelDataOnly, DesiredMSStorageType.ProfileLevelDataOnly
        };

        /// <summary>Peak data, else profile data.</summary>
        public PSetStoredDataOptions()
        {
            SetParameter(KeyExtractionMode, new EnumParameter<DesiredMSStorageType>("Stored data", DesiredMSStorageType.Peak, s_modes));
        }

        public PSetStoredDataOptions(PSetStoredDataOptions source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public DesiredMSStorageType ExtractionMode
        {
            get { return this.Get<DesiredMSStorageType>(KeyExtractionMode); }
            set { this.Set(KeyExtractionMode, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetStoredDataOptions(this);
        }
    }
}
