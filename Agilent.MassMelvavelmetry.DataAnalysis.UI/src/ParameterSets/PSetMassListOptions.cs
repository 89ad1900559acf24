using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// What a mass list run does: the chromatogram it works on (TIC, BPC over m/z ranges, TWC or a
    /// signal of a chosen detector) with the other chromatograms also extracted, the largest number of
    /// peaks per spectrum, and whether formulas are generated and the database is searched.
    /// </summary>
    [Serializable]
    public class PSetMassListOptions : ParameterSet
    {
        public const string KeyChromatogramType = "ChromatogramType";
        public const string KeyAlsoExtractTIC = "AlsoExtractTIC";
        public const string KeyAlsoExtractBPC = "AlsoExtractBPC";
        public const string KeyAlsoExtractTWC = "AlsoExtractTWC";
        public const string KeyAlsoExtractSignal = "AlsoExtractSignal";
        public const string KeyBpcMzRanges = "BpcMzRanges";
        public const string KeySignalDeviceType = "SignalDeviceType";
        public const string KeyMaxPeaksPerSpectrum = "MaxPeaksPerSpectrum";
        public const string KeyDoMfg = "DoMfg";
        public const string KeySkipMfgForPeaksWithFormulas = "SkipMfgForPeaksWithFormulas";
        public const string KeyDoDbSearch = "DoDbSearch";

        private static readonly ChromType[] s_chromTypes =
        {
            ChromType.TotalIonCurrentChromatogram, ChromType.BasePeakChromatogram,
            ChromType.TotalWavelengthChromatogram, ChromType.ExtractedIonChromatogram
        };

        // The detectors whose signal can be taken.
        private static readonly DeviceType[] s_signalDevices =
        {
            DeviceType.DiodeArrayDetector, DeviceType.MultiWavelengthDetector, DeviceType.VariableWavelengthDetector,
            DeviceType.FlameIonizationDetector, DeviceType.RefractiveIndexDetector, DeviceType.AnalogDigitalConverter
        };

        private static RangeCollection s_emptyMzRanges
        {
            get
            {
                RangeCollection ranges = new RangeCollection();
                ranges.InitializeUnitsAndPrecision(DataUnit.Mz, DataValueType.MassToCharge, DisplayPrecisionType.DP_FFormatPrecision, 2);
                return ranges;
            }
        }

        /// <summary>Works on the TIC, extracts nothing else, 100 peaks per spectrum, formulas generated except for peaks that have one, no database search.</summary>
        public PSetMassListOptions()
        {
            SetParameter(KeyChromatogramType, new EnumParameter<ChromType>("Chromatogram", ChromType.TotalIonCurrentChromatogram, s_chromTypes));
            SetParameter(KeyAlsoExtractTIC, new BoolParameter("Also extract the TIC", false));
            SetParameter(KeyAlsoExtractBPC, new BoolParameter("Also extract the BPC", false));
            SetParameter(KeyAlsoExtractTWC, new BoolParameter("Also extract the TWC", false));
            SetParameter(KeyAlsoExtractSignal, new BoolParameter("Also extract the signal", false));
            SetParameter(KeyBpcMzRanges, new RangeCollectionParameter("BPC m/z ranges", s_emptyMzRanges));
            SetParameter(KeySignalDeviceType, new EnumParameter<DeviceType>("Signal of", DeviceType.DiodeArrayDetector, s_signalDevices));
            SetParameter(KeyMaxPeaksPerSpectrum, new LongParameter("Maximum peaks per spectrum", 100, PSetValues.AtLeast(1L)));
            SetParameter(KeyDoMfg, new BoolParameter("Generate formulas", true));
            SetParameter(KeySkipMfgForPeaksWithFormulas, new BoolParameter("Skip peaks that have a formula", true));
            SetParameter(KeyDoDbSearch, new BoolParameter("Search the database", false));
        }

        public PSetMassListOptions(PSetMassListOptions source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public ChromType ChromatogramType
        {
            get { return this.Get<ChromType>(KeyChromatogramType); }
            set { this.Set(KeyChromatogramType, value); }
        }

        public bool AlsoExtractTIC
        {
            get { return this.Get<bool>(KeyAlsoExtractTIC); }
            set { this.Set(KeyAlsoExtractTIC, value); }
        }

        public bool AlsoExtractBPC
        {
            get { return this.Get<bool>(KeyAlsoExtractBPC); }
            set { this.Set(KeyAlsoExtractBPC, value); }
        }

        public bool AlsoExtractTWC
        {
            get { return this.Get<bool>(KeyAlsoExtractTWC); }
            set { this.Set(KeyAlsoExtractTWC, value); }
        }

        public bool AlsoExtractSignal
        {
            get { return this.Get<bool>(KeyAlsoExtractSignal); }
            set { this.Set(KeyAlsoExtractSignal, value); }
        }

        public RangeCollection BpcMzRanges
        {
            get { return this.Get<RangeCollection>(KeyBpcMzRanges); }
            set { this.Set(KeyBpcMzRanges, value); }
        }

        public DeviceType SignalDeviceType
        {
            get { return this.Get<DeviceType>(KeySignalDeviceType); }
            set { this.Set(KeySignalDeviceType, value); }
        }

        public long MaxPeaksPerSpectrum
        {
            get { return this.Get<long>(KeyMaxPeaksPerSpectrum); }
            set { this.Set(KeyMaxPeaksPerSpectrum, value); }
        }

        public bool DoMfg
        {
            get { return this.Get<bool>(KeyDoMfg); }
            set { this.Set(KeyDoMfg, value); }
        }

        public bool SkipMfgForPeaksWithFormulas
        {
            get { return this.Get<bool>(KeySkipMfgForPeaksWithFormulas); }
            set { this.Set(KeySkipMfgForPeaksWithFormulas, value); }
        }

        public bool DoDbSearch
        {
            get { return this.Get<bool>(KeyDoDbSearch); }
            set { this.Set(KeyDoDbSearch, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetMassListOptions(this);
        }
    }
}
