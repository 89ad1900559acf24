using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// What an mzData export writes: the MS levels, centroid or profile spectra, and whether centroid
    /// spectra are deisotoped.
    /// </summary>
    [Serializable]
    public class PSetMzDataExportOptions : ParameterSet, IPSetMzDataExportOptions
    {
        public const string KeyMSLevelType = "MSLevelType";
        public const string KeyMSStorageModeToUse = "MSStorageModeToUse";
        public const string KeyComputeDeisotope = "ComputeDeisotope";

        private static readonly MSLevel[] s_levels = { MSLevel.MS, MSLevel.MSMS, MSLevel.All };
        private static readonly MSStorageMode[] s_modes = { MSStorageMode.Centroid, MSStorageMode.Profile };

        /// <summary>All MS levels as centroid spectra, not deisotoped.</summary>
        public PSetMzDataExportOptions()
        {
            SetParameter(KeyMSLevelType, new EnumParameter<MSLevel>("MS level", MSLevel.All, s_levels));
            SetParameter(KeyMSStorageModeToUse, new EnumParameter<MSStorageMode>("Spectrum format", MSStorageMode.Centroid, s_modes));
            SetParameter(KeyComputeDeisotope, new BoolParameter("Deisotope", false));
        }

        public PSetMzDataExportOptions(PSetMzDataExportOptions source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public MSLevel MSLevelType
        {
            get { return this.Get<MSLevel>(KeyMSLevelType); }
            set { this.Set(KeyMSLevelType, value); }
        }

        public MSStorageMode MSStorageModeToUse
        {
            get { return this.Get<MSStorageMode>(KeyMSStorageModeToUse); }
            set { this.Set(KeyMSStorageModeToUse, value); }
        }

        public bool ComputeDeisotope
        {
            get { return this.Get<bool>(KeyComputeDeisotope); }
            set { this.Set(KeyComputeDeisotope, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetMzDataExportOptions(this);
        }
    }
}
