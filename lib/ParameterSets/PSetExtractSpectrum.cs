using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// What spectrum to extract from a data file: its type, the time ranges or scans, the MS
    /// filters and, for UV spectra, the device. Empty ranges and range collections mean "no filter".
    /// </summary>
    [Serializable]
    public class PSetExtractSpectrum : ParameterSet, IPSetExtractSpectrum
    {
        public const string KeyAverageSpectrum = "AverageSpectrum";
        public const string KeyExtractByCycle = "ExtractByCycle";
        public const string KeySpectrumType = "SpectrumType";
        public const string KeyScanRange = "ScanRange";
        public const string KeyMassRange = "MassRange";
        public const string KeyMSLevelFilter = "MSLevelFilter";
        public const string KeyMSScanType = "MSScanType";
        public const string KeyMzOfInterestFilter = "MzOfInterestFilter";
        public const string KeyIonPolarity = "IonPolarity";
        public const string KeyFragmentorVoltage = "FragmentorVoltage";
        public const string KeyCollisionEnergy = "CollisionEnergy";
        public const string KeyIonizationMode = "IonizationMode";
        public const string KeyDesiredMSStorage = "DesiredMSStorage";
        public const string KeyMassUnits = "MassUnits";
        public const string KeyScanMethodNumber = "ScanMethodNumber";
        public const string KeyUVDeviceName = "UVDeviceName";
        public const string KeyOrdinalNumber = "OrdinalNumber";

        // The scans of the request; kept with the request at run time, not written to XML.
        private List<int> m_scanIds = new List<int>();

        /// <summary>
        /// One averaged mass spectrum of all MS levels, scan types and polarities over the whole
        /// run, in the data's own x units.
        /// </summary>
        public PSetExtractSpectrum()
        {
            SetParameter(KeyAverageSpectrum, new BoolParameter("Average spectra", true));
            SetParameter(KeyExtractByCycle, new BoolParameter("Extract by cycle", false));
            SetParameter(KeySpectrumType, new EnumParameter<SpecType>("Spectrum type", SpecType.MassSpectrum));
            SetParameter(KeyScanRange, new RangeCollectionParameter("Time ranges", new RangeCollection()));
            SetParameter(KeyMassRange, new RangeParameter("Mass range", new MinMaxRange()));
            SetParameter(KeyMSLevelFilter, new EnumParameter<MSLevel>("MS level", MSLevel.All));
            SetParameter(KeyMSScanType, new EnumParameter<MSScanType>("Scan type", MSScanType.All));
            SetParameter(KeyMzOfInterestFilter, new RangeCollectionParameter("m/z of interest", new RangeCollection()));
            SetParameter(KeyIonPolarity, new EnumParameter<IonPolarity>("Ion polarity", IonPolarity.Mixed));
            SetParameter(KeyFragmentorVoltage, new RangeParameter("Fragmentor voltage", new MinMaxRange()));
            SetParameter(KeyCollisionEnergy, new RangeParameter("Collision energy", new MinMaxRange()));
            SetParameter(KeyIonizationMode, new EnumParameter<IonizationMode>("Ionization mode", IonizationMode.Unspecified));
            SetParameter(KeyDesiredMSStorage, new EnumParameter<DesiredMSStorageType>("Storage mode", DesiredMSStorageType.Any));
            SetParameter(KeyMassUnits, new BoolParameter("Mass units", true));
            SetParameter(KeyScanMethodNumber, new LongParameter("Scan method", 0, ParameterSetValues.AtLeast(0)));
            SetParameter(KeyUVDeviceName, new StringParameter("UV device", string.Empty));
            SetParameter(KeyOrdinalNumber, new LongParameter("Device number", 1, ParameterSetValues.AtLeast(0)));
        }

        /// <summary>A copy of source; with a null source, the defaults.</summary>
        public PSetExtractSpectrum(PSetExtractSpectrum source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public bool AverageSpectrum
        {
            get { return this.Get<bool>(KeyAverageSpectrum); }
            set { this.Set(KeyAverageSpectrum, value); }
        }

        /// <summary>The list itself, not a copy: callers add scan ids to it.</summary>
        public List<int> ScanIds
        {
            get { return m_scanIds; }
            set { m_scanIds = value; }
        }

        public bool ExtractByCycle
        {
            get { return this.Get<bool>(KeyExtractByCycle); }
            set { this.Set(KeyExtractByCycle, value); }
        }

        public SpecType SpectrumType
        {
            get { return this.Get<SpecType>(KeySpectrumType); }
            set { this.Set(KeySpectrumType, value); }
        }

        public RangeCollection ScanRange
        {
            get { return this.Get<RangeCollection>(KeyScanRange); }
            set { this.Set(KeyScanRange, value); }
        }

        public IRange MassRange
        {
            get { return this.Get<IRange>(KeyMassRange); }
            set { this.Set(KeyMassRange, value); }
        }

        public MSLevel MSLevelFilter
        {
            get { return this.Get<MSLevel>(KeyMSLevelFilter); }
            set { this.Set(KeyMSLevelFilter, value); }
        }

        public MSScanType MSScanTypeFilter
        {
            get { return this.Get<MSScanType>(KeyMSScanType); }
            set { this.Set(KeyMSScanType, value); }
        }

        public RangeCollection MzOfInterestFilter
        {
            get { return this.Get<RangeCollection>(KeyMzOfInterestFilter); }
            set { this.Set(KeyMzOfInterestFilter, value); }
        }

        public IonPolarity IonPolarityFilter
        {
            get { return this.Get<IonPolarity>(KeyIonPolarity); }
            set { this.Set(KeyIonPolarity, value); }
        }

        public IRange FragmentorVoltage
        {
            get { return this.Get<IRange>(KeyFragmentorVoltage); }
            set { this.Set(KeyFragmentorVoltage, value); }
        }

        public IRange CollisionEnergy
        {
            get { return this.Get<IRange>(KeyCollisionEnergy); }
            set { this.Set(KeyCollisionEnergy, value); }
        }

        public IonizationMode IonizationMode
        {
            get { return this.Get<IonizationMode>(KeyIonizationMode); }
            set { this.Set(KeyIonizationMode, value); }
        }

        public DesiredMSStorageType DesiredMSStorage
        {
            get { return this.Get<DesiredMSStorageType>(KeyDesiredMSStorage); }
            set { this.Set(KeyDesiredMSStorage, value); }
        }

        public bool MassUnits
        {
            get { return this.Get<bool>(KeyMassUnits); }
            set { this.Set(KeyMassUnits, value); }
        }

        public long ScanMethodNumber
        {
            get { return this.Get<long>(KeyScanMethodNumber); }
            set { this.Set(KeyScanMethodNumber, value); }
        }

        public string UVDeviceName
        {
            get { return this.Get<string>(KeyUVDeviceName); }
            set { this.Set(KeyUVDeviceName, value); }
        }

        public long OrdinalNumber
        {
            get { return this.Get<long>(KeyOrdinalNumber); }
            set { this.Set(KeyOrdinalNumber, value); }
        }

        public new IPSetExtractSpectrum Clone()
        {
            return new PSetExtractSpectrum(this);
        }

        public bool Equals(IPSetExtractSpectrum other)
        {
            return Equals((IParameterSet)other);
        }

        protected override IParameter MakeClone()
        {
            return new PSetExtractSpectrum(this);
        }

        /// <summary>A copy gets its own list of the source's scan ids.</summary>
        protected override void VCopyFrom(IParameterSet source, bool fireChangedEvent)
        {
            base.VCopyFrom(source, fireChangedEvent);
            List<int> scanIds = ((PSetExtractSpectrum)source).m_scanIds;
            m_scanIds = scanIds == null ? null : new List<int>(scanIds);
        }
    }
}
