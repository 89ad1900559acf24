using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// What the compound report shows for each compound: the compound table and its sort order,
    /// chromatograms, MS and MS/MS spectra with their peak tables, and the zoomed MS spectrum with
    /// its padding around the predicted isotopes. The presets choose a simple, standard or
    /// detailed report.
    /// </summary>
    [Serializable]
    public class PSetCompoundReportSettings : ParameterSet
    {
        public const string KeyShowCompoundTable = "ShowCompoundTable";
        public const string KeySortCpdTableBy = "SortCpdTableBy";
        public const string KeySortIncreasing = "SortIncreasing";
        public const string KeyShowUserChromatograms = "ShowUserChromatograms";
        public const string KeyShowCpdChroms = "ShowCpdChroms";
        public const string KeyShowFullMSSpectrum = "ShowFullMSSpectrum";
        public const string KeyShowMSPeakTable = "ShowMSPeakTable";
        public const string KeyShowPredictedIsotopeTable = "ShowPredictedIsotopeTable";
        public const string KeyShowZoomedInMSSpectrum = "ShowZoomedInMSSpectrum";
        public const string KeyLeftZoomPadding = "LeftZoomPadding";
        public const string KeyRightZoomPadding = "RightZoomPadding";
        public const string KeyOverlayIsotopePredictions = "OverlayIsotopePredictions";
        public const string KeyShowFullMSMSSpectrum = "ShowFullMSMSSpectrum";
        public const string KeyShowMSMSPeakTable = "ShowMSMSPeakTable";

        // The compound table can be sorted by these attributes.
        private static readonly ResultAttribute[] s_sortChoices =
        {
            ResultAttribute.CompoundNumber, ResultAttribute.RetentionTime, ResultAttribute.Mass,
            ResultAttribute.Mz, ResultAttribute.Height, ResultAttribute.Area, ResultAttribute.CompoundName
        };

        /// <summary>The standard report (see PresetStandardSelections), sorted by increasing retention time.</summary>
        public PSetCompoundReportSettings()
        {
            SetParameter(KeyShowCompoundTable, new BoolParameter("Compound table", true));
            SetParameter(KeySortCpdTableBy, new EnumParameter<ResultAttribute>("Sort by", ResultAttribute.RetentionTime, s_sortChoices));
            SetParameter(KeySortIncreasing, new BoolParameter("Increasing", true));
            SetParameter(KeyShowUserChromatograms, new BoolParameter("User chromatograms", false));
            SetParameter(KeyShowCpdChroms, new BoolParameter("Compound chromatograms", true));
            SetParameter(KeyShowFullMSSpectrum, new BoolParameter("MS spectrum", true));
            SetParameter(KeyShowMSPeakTable, new BoolParameter("MS peak table", false));
            SetParameter(KeyShowPredictedIsotopeTable, new BoolParameter("Predicted isotope table", false));
            SetParameter(KeyShowZoomedInMSSpectrum, new BoolParameter("Zoomed MS spectrum", true));
            SetParameter(KeyLeftZoomPadding, new DoubleParameter("Padding left of the isotopes (m/z)", 1.0, PSetValues.AtLeast(0.0, LimitType.Inclusive)));
            SetParameter(KeyRightZoomPadding, new DoubleParameter("Padding right of the isotopes (m/z)", 3.0, PSetValues.AtLeast(0.0, LimitType.Inclusive)));
            SetParameter(KeyOverlayIsotopePredictions, new BoolParameter("Overlay predicted isotopes", true));
            SetParameter(KeyShowFullMSMSSpectrum, new BoolParameter("MS/MS spectrum", true));
            SetParameter(KeyShowMSMSPeakTable, new BoolParameter("MS/MS peak table", false));
        }

        public PSetCompoundReportSettings(PSetCompoundReportSettings source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public bool ShowCompoundTable
        {
            get { return this.Get<bool>(KeyShowCompoundTable); }
            set { this.Set(KeyShowCompoundTable, value); }
        }

        public ResultAttribute SortCpdTableBy
        {
            get { return this.Get<ResultAttribute>(KeySortCpdTableBy); }
            set { this.Set(KeySortCpdTableBy, value); }
        }

        public bool SortIncreasing
        {
            get { return this.Get<bool>(KeySortIncreasing); }
            set { this.Set(KeySortIncreasing, value); }
        }

        public bool ShowUserChromatograms
        {
            get { return this.Get<bool>(KeyShowUserChromatograms); }
            set { this.Set(KeyShowUserChromatograms, value); }
        }

        public bool ShowCpdChroms
        {
            get { return this.Get<bool>(KeyShowCpdChroms); }
            set { this.Set(KeyShowCpdChroms, value); }
        }

        public bool ShowFullMSSpectrum
        {
            get { return this.Get<bool>(KeyShowFullMSSpectrum); }
            set { this.Set(KeyShowFullMSSpectrum, value); }
        }

        public bool ShowMSPeakTable
        {
            get { return this.Get<bool>(KeyShowMSPeakTable); }
            set { this.Set(KeyShowMSPeakTable, value); }
        }

        public bool ShowPredictedIsotopeTable
        {
            get { return this.Get<bool>(KeyShowPredictedIsotopeTable); }
            set { this.Set(KeyShowPredictedIsotopeTable, value); }
        }

        public bool ShowZoomedInMSSpectrum
        {
            get { return this.Get<bool>(KeyShowZoomedInMSSpectrum); }
            set { this.Set(KeyShowZoomedInMSSpectrum, value); }
        }

        public bool OverlayIsotopePredictions
        {
            get { return this.Get<bool>(KeyOverlayIsotopePredictions); }
            set { this.Set(KeyOverlayIsotopePredictions, value); }
        }

        public bool ShowFullMSMSSpectrum
        {
            get { return this.Get<bool>(KeyShowFullMSMSSpectrum); }
            set { this.Set(KeyShowFullMSMSSpectrum, value); }
        }

        public bool ShowMSMSPeakTable
        {
            get { return this.Get<bool>(KeyShowMSMSPeakTable); }
            set { this.Set(KeyShowMSMSPeakTable, value); }
        }

        /// <summary>The compound table and the compound chromatograms only.</summary>
        public void PresetSimpleSelections()
        {
            Preset(false, false, false);
        }

        /// <summary>Adds the MS and MS/MS spectra and the zoomed MS spectrum with overlaid isotopes.</summary>
        public void PresetStandardSelections()
        {
            Preset(true, false, false);
        }

        /// <summary>Everything, with every peak table, the predicted isotopes and the user chromatograms.</summary>
        public void PresetDetailedSelections()
        {
            Preset(true, true, true);
        }

        protected override IParameter MakeClone()
        {
            return new PSetCompoundReportSettings(this);
        }

        private void Preset(bool spectra, bool tables, bool userChromatograms)
        {
            ShowCompoundTable = true;
            ShowCpdChroms = true;
            ShowUserChromatograms = userChromatograms;
            ShowFullMSSpectrum = spectra;
            ShowZoomedInMSSpectrum = spectra;
            OverlayIsotopePredictions = spectra;
            ShowFullMSMSSpectrum = spectra;
            ShowMSPeakTable = tables;
            ShowPredictedIsotopeTable = tables;
            ShowMSMSPeakTable = tables;
        }
    }
}
