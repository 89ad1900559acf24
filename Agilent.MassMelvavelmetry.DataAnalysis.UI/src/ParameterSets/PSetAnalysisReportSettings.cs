using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// What the analysis report shows: the user chromatograms and spectra with their peak tables, and
    /// for each compound its chromatograms, spectra, peak tables and signal-to-noise results.
    /// </summary>
    [Serializable]
    public class PSetAnalysisReportSettings : ParameterSet
    {
        public const string KeyShowUserChromatograms = "ShowUserChromatograms";
        public const string KeyShowChromPeakTables = "ShowChromPeakTables";
        public const string KeyShowUserSpectra = "ShowUserSpectra";
        public const string KeyShowSpecPeakTables = "ShowSpecPeakTables";
        public const string KeyShowCpdChromatograms = "ShowCpdChromatograms";
        public const string KeyShowCpdSpectra = "ShowCpdSpectra";
        public const string KeyShowCpdChromPeakTables = "ShowCpdChromPeakTables";
        public const string KeyShowCpdSpectraPeakTables = "ShowCpdSpectraPeakTables";
        public const string KeyShowSignalToNoiseResultTables = "ShowSignalToNoiseResultTables";

        /// <summary>User chromatograms and spectra with their peak tables, compound chromatograms and spectra without tables.</summary>
        public PSetAnalysisReportSettings()
        {
            SetParameter(KeyShowUserChromatograms, new BoolParameter("User chromatograms", true));
            SetParameter(KeyShowChromPeakTables, new BoolParameter("Chromatogram peak tables", true));
            SetParameter(KeyShowUserSpectra, new BoolParameter("User spectra", true));
            SetParameter(KeyShowSpecPeakTables, new BoolParameter("Spectrum peak tables", true));
            SetParameter(KeyShowCpdChromatograms, new BoolParameter("Compound chromatograms", true));
            SetParameter(KeyShowCpdSpectra, new BoolParameter("Compound spectra", true));
            SetParameter(KeyShowCpdChromPeakTables, new BoolParameter("Compound chromatogram peak tables", false));
            SetParameter(KeyShowCpdSpectraPeakTables, new BoolParameter("Compound spectrum peak tables", false));
            SetParameter(KeyShowSignalToNoiseResultTables, new BoolParameter("Signal-to-noise result tables", false));
        }

        public PSetAnalysisReportSettings(PSetAnalysisReportSettings source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public bool ShowUserChromatograms
        {
            get { return this.Get<bool>(KeyShowUserChromatograms); }
            set { this.Set(KeyShowUserChromatograms, value); }
        }

        public bool ShowChromPeakTables
        {
            get { return this.Get<bool>(KeyShowChromPeakTables); }
            set { this.Set(KeyShowChromPeakTables, value); }
        }

        public bool ShowUserSpectra
        {
            get { return this.Get<bool>(KeyShowUserSpectra); }
            set { this.Set(KeyShowUserSpectra, value); }
        }

        public bool ShowSpecPeakTables
        {
            get { return this.Get<bool>(KeyShowSpecPeakTables); }
            set { this.Set(KeyShowSpecPeakTables, value); }
        }

        public bool ShowCpdChromatograms
        {
            get { return this.Get<bool>(KeyShowCpdChromatograms); }
            set { this.Set(KeyShowCpdChromatograms, value); }
        }

        public bool ShowCpdSpectra
        {
            get { return this.Get<bool>(KeyShowCpdSpectra); }
            set { this.Set(KeyShowCpdSpectra, value); }
        }

        public bool ShowCpdChromPeakTables
        {
            get { return this.Get<bool>(KeyShowCpdChromPeakTables); }
            set { this.Set(KeyShowCpdChromPeakTables, value); }
        }

        public bool ShowCpdSpectraPeakTables
        {
            get { return this.Get<bool>(KeyShowCpdSpectraPeakTables); }
            set { this.Set(KeyShowCpdSpectraPeakTables, value); }
        }

        public bool ShowSignalToNoiseResultTables
        {
            get { return this.Get<bool>(KeyShowSignalToNoiseResultTables); }
            set { this.Set(KeyShowSignalToNoiseResultTables, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetAnalysisReportSettings(this);
        }
    }
}
