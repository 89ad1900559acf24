using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// What the last TOF recalibration used: the reference mass file and list, the matching tolerance
    /// (ppm), and which measured masses were taken (highlighted peaks, selected ranges, else the whole
    /// peak list).
    /// </summary>
    [Serializable]
    public class PSetLastCalibrationInfo : ParameterSet, IPSetLastCalibrationInfo
    {
        public const string KeyLastUsedToleranceValue = "LastUsedToleranceValue";
        private const string KeyLastUsedReferenceMassFilename = "LastUsedReferenceMassFilename";
        private const string KeyUseReferenceMassList = "UseReferenceMassList";
        private const string KeyLastUsedReferenceMassList = "LastUsedReferenceMassList";
        private const string KeyUseHighlightedPeaks = "UseHighlightedPeaks";
        private const string KeySelectedRanges = "SelectedRanges";

        /// <summary>No reference file, a 10 ppm tolerance, masses from the whole peak list.</summary>
        public PSetLastCalibrationInfo()
        {
            SetParameter(KeyLastUsedToleranceValue, new DoubleParameter("Tolerance (ppm)", 10.0, PSetValues.AtLeast(0.0, LimitType.Exclusive)));
            SetParameter(KeyLastUsedReferenceMassFilename, new StringParameter("Reference mass file", string.Empty));
            SetParameter(KeyUseReferenceMassList, new BoolParameter("Use a reference mass list", false));
            SetParameter(KeyLastUsedReferenceMassList, new StringParameter("Reference mass list", string.Empty));
            SetParameter(KeyUseHighlightedPeaks, new BoolParameter("Use highlighted peaks", false));
            SetParameter(KeySelectedRanges, new RangeCollectionParameter("Selected m/z ranges", new RangeCollection()));
        }

        public PSetLastCalibrationInfo(PSetLastCalibrationInfo source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public double LastUsedToleranceValue
        {
            get { return this.Get<double>(KeyLastUsedToleranceValue); }
            set { this.Set(KeyLastUsedToleranceValue, value); }
        }

        public string LastUsedReferenceMassFilename
        {
            get { return this.Get<string>(KeyLastUsedReferenceMassFilename); }
            set { this.Set(KeyLastUsedReferenceMassFilename, value); }
        }

        public bool UseReferenceMassList
        {
            get { return this.Get<bool>(KeyUseReferenceMassList); }
            set { this.Set(KeyUseReferenceMassList, value); }
        }

        public string LastUsedReferenceMassList
        {
            get { return this.Get<string>(KeyLastUsedReferenceMassList); }
            set { this.Set(KeyLastUsedReferenceMassList, value); }
        }

        public bool UseHighlightedPeaks
        {
            get { return this.Get<bool>(KeyUseHighlightedPeaks); }
            set { this.Set(KeyUseHighlightedPeaks, value); }
        }

        public RangeCollection SelectedRanges
        {
            get { return this.Get<RangeCollection>(KeySelectedRanges); }
            set { this.Set(KeySelectedRanges, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetLastCalibrationInfo(this);
        }
    }
}
