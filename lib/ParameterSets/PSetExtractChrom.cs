using System;
using System.Data;
using System.Globalization;
using System.Text;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// What chromatogram to extract from a data file: its type, the MS filters (level, scan type,
    /// polarity, masses, voltages), the time range and, for non-MS data, the device and signal.
    /// Empty ranges and range collections mean "no filter".
    /// </summary>
    [Serializable]
    public class PSetExtractChrom : ParameterSet, IPSetExtractChrom
    {
        public const string KeyYValueInCounts = "YValueInCounts";
        public const string KeyExtractOneChromatogramPerScanSegment = "ExtractOneChromatogramPerScanSegment";
        public const string KeyScanSegmentNumber = "ScanSegmentNumber";
        public const string KeyDoCycleSum = "DoCycleSum";
        public const string KeyChromatogramType = "ChromatogramType";
        public const string KeyMSLevelFilter = "MSLevelFilter";
        public const string KeyMSScanType = "MSScanType";
        public const string KeyIonPolarity = "IonPolarity";
        public const string KeyMzOfInterestFilter = "MzOfInterestFilter";
        public const string KeySingleMzWidth = "SingleMzWidth";
        public const string KeySinglePpmWidth = "SinglePpmWidth";
        public const string KeyAsymmetricMzWidthLow = "AsymmetricMzWidthLow";
        public const string KeyAsymmetricMzWidthHigh = "AsymmetricMzWidthHigh";
        public const string KeySingleMzExpansionMode = "SingleMzExpansionMode";
        public const string KeyIncludeMassRange = "IncludeMassRange";
        public const string KeyScanRange = "ScanRange";
        public const string KeyIntegrate = "Integrate";
        public const string KeyFragmentorVoltage = "FragmentorVoltage";
        public const string KeyCollisionEnergy = "CollisionEnergy";
        public const string KeyIonizationMode = "IonizationMode";
        public const string KeySingleChromatogram = "SingleChromatogram";
        public const string KeyChargeStateLimit = "ChargeStateLimit";
        public const string KeyDesiredMSStorage = "DesiredMSStorage";
        public const string KeyDeviceName = "DeviceName";
        public const string KeyOrdinalNumber = "OrdinalNumber";
        public const string KeySignalName = "SignalName";
        public const string KeySignalWavelength = "SignalWavelength";
        public const string KeyUseReference = "UseReference";
        public const string KeyReferenceWavelength = "ReferenceWavelength";
        public const string KeySignalDescription = "SignalDescription";

        // The file the request is for; kept with the request at run time, not written to XML.
        [NonSerialized]
        private IBDAFileInformation m_fileInformation;

        /// <summary>
        /// A total ion chromatogram of all MS levels, scan types and polarities, summed into one
        /// chromatogram, over the whole run.
        /// </summary>
        public PSetExtractChrom()
        {
            SetParameter(KeyChromatogramType, new EnumParameter<ChromType>("Chromatogram type", ChromType.TotalIon));
            SetParameter(KeyMSLevelFilter, new EnumParameter<MSLevel>("MS level", MSLevel.All));
            SetParameter(KeyMSScanType, new EnumParameter<MSScanType>("Scan type", MSScanType.All));
            SetParameter(KeyIonPolarity, new EnumParameter<IonPolarity>("Ion polarity", IonPolarity.Mixed));
            SetParameter(KeyIonizationMode, new EnumParameter<IonizationMode>("Ionization mode", IonizationMode.Unspecified));
            SetParameter(KeyDesiredMSStorage, new EnumParameter<DesiredMSStorageType>("Storage mode", DesiredMSStorageType.Any));
            SetParameter(KeyMzOfInterestFilter, new RangeCollectionParameter("m/z of interest", new RangeCollection()));
            SetParameter(KeyIncludeMassRange, new RangeCollectionParameter("Mass ranges", new RangeCollection()));
            SetParameter(KeySingleMzExpansionMode, new EnumParameter<SingleMzExpansionMode>("Single m/z expansion", SingleMzExpansionMode.SymmetricMz));
            SetParameter(KeySingleMzWidth, new DoubleParameter("Single m/z width", 1.0, ParameterSetValues.AtLeast(0.0, LimitType.Exclusive)));
            SetParameter(KeySinglePpmWidth, new DoubleParameter("Single m/z width (ppm)", 20.0, ParameterSetValues.AtLeast(0.0, LimitType.Exclusive)));
            SetParameter(KeyAsymmetricMzWidthLow, new DoubleParameter("Width below the mass", 0.5, ParameterSetValues.Between(0.0, 1.0)));
            SetParameter(KeyAsymmetricMzWidthHigh, new DoubleParameter("Width above the mass", 0.5, ParameterSetValues.Between(0.0, 1.0)));
            SetParameter(KeyScanRange, new RangeParameter("Time range", new MinMaxRange()));
            SetParameter(KeyScanSegmentNumber, new RangeParameter("Scan segment", new MinMaxRange()));
            SetParameter(KeyFragmentorVoltage, new RangeParameter("Fragmentor voltage", new MinMaxRange()));
            SetParameter(KeyCollisionEnergy, new RangeParameter("Collision energy", new MinMaxRange()));
            SetParameter(KeyChargeStateLimit, new RangeParameter("Charge states", new MinMaxRange()));
            SetParameter(KeySingleChromatogram, new BoolParameter("One chromatogram for all masses", true));
            SetParameter(KeyExtractOneChromatogramPerScanSegment, new BoolParameter("One chromatogram per scan segment", false));
            SetParameter(KeyDoCycleSum, new BoolParameter("Cycle sum", false));
            SetParameter(KeyYValueInCounts, new BoolParameter("Abundance in counts", false));
            SetParameter(KeyIntegrate, new BoolParameter("Integrate", false));
            SetParameter(KeyDeviceName, new StringParameter("Device", string.Empty));
            SetParameter(KeyOrdinalNumber, new LongParameter("Device number", 1, ParameterSetValues.AtLeast(0)));
            SetParameter(KeySignalName, new StringParameter("Signal", string.Empty));
            SetParameter(KeySignalDescription, new StringParameter("Signal description", string.Empty));
            SetParameter(KeySignalWavelength, new RangeParameter("Signal wavelength", new MinMaxRange()));
            SetParameter(KeyUseReference, new BoolParameter("Use reference", false));
            SetParameter(KeyReferenceWavelength, new RangeParameter("Reference wavelength", new MinMaxRange()));
        }

        /// <summary>A copy of source; with a null source, the defaults.</summary>
        public PSetExtractChrom(PSetExtractChrom source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public bool YValueInCounts
        {
            get { return this.Get<bool>(KeyYValueInCounts); }
            set { this.Set(KeyYValueInCounts, value); }
        }

        public bool ExtractOneChromatogramPerScanSegment
        {
            get { return this.Get<bool>(KeyExtractOneChromatogramPerScanSegment); }
            set { this.Set(KeyExtractOneChromatogramPerScanSegment, value); }
        }

        public IRange ScanSegmentNumber
        {
            get { return this.Get<IRange>(KeyScanSegmentNumber); }
            set { this.Set(KeyScanSegmentNumber, value); }
        }

        public bool DoCycleSum
        {
            get { return this.Get<bool>(KeyDoCycleSum); }
            set { this.Set(KeyDoCycleSum, value); }
        }

        /// <summary>The chromatogram type, then for MS types the polarity and masses, else the signal name.</summary>
        public string Description
        {
            get
            {
                StringBuilder sb = new StringBuilder(BaseUtilities.GetEnumString(ChromatogramType));
                if (BaseUtilities.IsMSChromType(ChromatogramType))
                {
                    if (IonPolarityFilter == IonPolarity.Positive || IonPolarityFilter == IonPolarity.Negative)
                    {
                        sb.Append(IonPolarityFilter == IonPolarity.Positive ? " +" : " -");
                    }
                    string masses = IncludeMassRanges == null ? string.Empty : IncludeMassRanges.ValueString(5, false);
                    if (masses.Length > 0)
                    {
                        sb.Append(' ').Append(masses);
                    }
                }
                else if (!string.IsNullOrEmpty(SignalName))
                {
                    sb.Append(' ').Append(SignalName);
                }
                return sb.ToString();
            }
        }

        public ChromType ChromatogramType
        {
            get { return this.Get<ChromType>(KeyChromatogramType); }
            set { this.Set(KeyChromatogramType, value); }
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

        public IonPolarity IonPolarityFilter
        {
            get { return this.Get<IonPolarity>(KeyIonPolarity); }
            set { this.Set(KeyIonPolarity, value); }
        }

        public RangeCollection MzOfInterestFilter
        {
            get { return this.Get<RangeCollection>(KeyMzOfInterestFilter); }
            set { this.Set(KeyMzOfInterestFilter, value); }
        }

        public double SingleMzWidth
        {
            get { return this.Get<double>(KeySingleMzWidth); }
            set { this.Set(KeySingleMzWidth, value); }
        }

        public double SinglePpmWidth
        {
            get { return this.Get<double>(KeySinglePpmWidth); }
            set { this.Set(KeySinglePpmWidth, value); }
        }

        public double AsymmetricMzWidthLow
        {
            get { return this.Get<double>(KeyAsymmetricMzWidthLow); }
            set { this.Set(KeyAsymmetricMzWidthLow, value); }
        }

        public double AsymmetricMzWidthHigh
        {
            get { return this.Get<double>(KeyAsymmetricMzWidthHigh); }
            set { this.Set(KeyAsymmetricMzWidthHigh, value); }
        }

        public SingleMzExpansionMode SingleMzExpansionMode
        {
            get { return this.Get<SingleMzExpansionMode>(KeySingleMzExpansionMode); }
            set { this.Set(KeySingleMzExpansionMode, value); }
        }

        public RangeCollection IncludeMassRanges
        {
            get { return this.Get<RangeCollection>(KeyIncludeMassRange); }
            set { this.Set(KeyIncludeMassRange, value); }
        }

        public IRange ScanRange
        {
            get { return this.Get<IRange>(KeyScanRange); }
            set { this.Set(KeyScanRange, value); }
        }

        public bool Integrate
        {
            get { return this.Get<bool>(KeyIntegrate); }
            set { this.Set(KeyIntegrate, value); }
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

        public bool SingleChromatogram
        {
            get { return this.Get<bool>(KeySingleChromatogram); }
            set { this.Set(KeySingleChromatogram, value); }
        }

        public IRange ChargeStateLimits
        {
            get { return this.Get<IRange>(KeyChargeStateLimit); }
            set { this.Set(KeyChargeStateLimit, value); }
        }

        public DesiredMSStorageType DesiredMSStorage
        {
            get { return this.Get<DesiredMSStorageType>(KeyDesiredMSStorage); }
            set { this.Set(KeyDesiredMSStorage, value); }
        }

        /// <summary>True when FileInformation lists more than one device of this request's device type.</summary>
        public bool MultipleDevicesPresent
        {
            get
            {
                DataTable devices = DeviceTable();
                int type = DeviceType;
                int count = 0;
                if (devices != null && type != 0)
                {
                    foreach (DataRow row in devices.Rows)
                    {
                        if (Convert.ToInt32(row["Type"], CultureInfo.InvariantCulture) == type)
                        {
                            count++;
                        }
                    }
                }
                return count > 1;
            }
        }

        /// <summary>The type of the device named by DeviceName and OrdinalNumber in FileInformation; 0 when not found.</summary>
        public int DeviceType
        {
            get
            {
                DataTable devices = DeviceTable();
                if (devices != null)
                {
                    foreach (DataRow row in devices.Rows)
                    {
                        if (string.Equals(row["Name"] as string, DeviceName, StringComparison.Ordinal) &&
                            Convert.ToInt64(row["OrdinalNumber"], CultureInfo.InvariantCulture) == OrdinalNumber)
                        {
                            return Convert.ToInt32(row["Type"], CultureInfo.InvariantCulture);
                        }
                    }
                }
                return 0;
            }
        }

        public string DeviceName
        {
            get { return this.Get<string>(KeyDeviceName); }
            set { this.Set(KeyDeviceName, value); }
        }

        public long OrdinalNumber
        {
            get { return this.Get<long>(KeyOrdinalNumber); }
            set { this.Set(KeyOrdinalNumber, value); }
        }

        public string SignalName
        {
            get { return this.Get<string>(KeySignalName); }
            set { this.Set(KeySignalName, value); }
        }

        public IRange SignalWavelength
        {
            get { return this.Get<IRange>(KeySignalWavelength); }
            set { this.Set(KeySignalWavelength, value); }
        }

        public bool UseReference
        {
            get { return this.Get<bool>(KeyUseReference); }
            set { this.Set(KeyUseReference, value); }
        }

        public IRange ReferenceWavelength
        {
            get { return this.Get<IRange>(KeyReferenceWavelength); }
            set { this.Set(KeyReferenceWavelength, value); }
        }

        public string SignalDescription
        {
            get { return this.Get<string>(KeySignalDescription); }
            set { this.Set(KeySignalDescription, value); }
        }

        public IBDAFileInformation FileInformation
        {
            get { return m_fileInformation; }
            set { m_fileInformation = value; }
        }

        public new IPSetExtractChrom Clone()
        {
            return new PSetExtractChrom(this);
        }

        public bool Equals(IPSetExtractChrom other)
        {
            return Equals((IParameterSet)other);
        }

        protected override IParameter MakeClone()
        {
            return new PSetExtractChrom(this);
        }

        protected override void VCopyFrom(IParameterSet source, bool fireChangedEvent)
        {
            base.VCopyFrom(source, fireChangedEvent);
            m_fileInformation = ((PSetExtractChrom)source).m_fileInformation;
        }

        /// <summary>The display names (name and ordinal number, e.g. "DAD1") of the devices storing the data type; null without file information.</summary>
        public string[] GetDeviceDisplayStrings(StoredDataType desiredType)
        {
            DataTable devices = m_fileInformation == null ? null : m_fileInformation.GetDeviceTable(desiredType);
            if (devices == null)
            {
                return null;
            }
            string[] names = new string[devices.Rows.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = devices.Rows[i]["DisplayName"] as string;
            }
            return names;
        }

        /// <summary>True when the file holds more than one device of the name of the device named (by name or display name).</summary>
        public bool GetMultipleDevicesPresent(string deviceName)
        {
            DataTable devices = DeviceTable();
            if (devices == null)
            {
                return false;
            }
            string name = null;
            foreach (DataRow row in devices.Rows)
            {
                if (deviceName == row["Name"] as string || deviceName == row["DisplayName"] as string)
                {
                    name = row["Name"] as string;
                }
            }
            int count = 0;
            foreach (DataRow row in devices.Rows)
            {
                if (name != null && name == row["Name"] as string)
                {
                    count++;
                }
            }
            return count > 1;
        }

        /// <summary>The names of the signals of the data type that this request's device stores; null without file information.</summary>
        public string[] GetSignalName(StoredDataType desiredType)
        {
            return SignalColumn(desiredType, "SignalName", null);
        }

        /// <summary>The descriptions of those signals, in the same order.</summary>
        public string[] GetSignalDescription(StoredDataType desiredType)
        {
            return SignalColumn(desiredType, "SignalDescription", null);
        }

        /// <summary>Those signals as "name:description", in the same order.</summary>
        public string[] GetSignalNameDescription(StoredDataType desiredType)
        {
            return SignalColumn(desiredType, "SignalName", "SignalDescription");
        }

        /// <summary>
        /// "Value must be" and the limits of the signal (true) or reference (false) wavelength: the
        /// wavelength range of this request's device in the data file, else the parameter's limits.
        /// </summary>
        public string GetActualLimitString(bool signal)
        {
            IRange range = m_fileInformation == null ? null
                : m_fileInformation.GetSpectrumXAxisLimit(DeviceName + OrdinalNumber.ToString(CultureInfo.InvariantCulture));
            string limits = range == null || range.IsEmpty()
                ? GetParameter(signal ? KeySignalWavelength : KeyReferenceWavelength).LimitString(true)
                : LimitCheck.Describe(range.Start, LimitType.Inclusive, range.End, LimitType.Inclusive, true);
            return "Value must be " + limits;
        }

        /// <summary>The masses of interest the data file lists for this request's scan type; null without MS file information.</summary>
        public double[] GetMzOfInterestSuggestions()
        {
            IBDAMSScanFileInformation ms = m_fileInformation == null ? null : m_fileInformation.MSScanFileInformation;
            IBDAMSScanTypeInformation scanType = ms == null ? null : ms.GetMSScanTypeInformation(MSScanTypeFilter);
            return scanType == null ? null : scanType.MzOfInterest;
        }

        /// <summary>The file information lists no MRM transitions: null (no choices to offer).</summary>
        public IRange[] GetTransitions()
        {
            return null;
        }

        /// <summary>The file information lists no fragmentor voltages: null (no choices to offer).</summary>
        public ICoreList<double> GetFragmentorVolages()
        {
            return null;
        }

        /// <summary>The file information lists no collision energies: null (no choices to offer).</summary>
        public ICoreList<double> GetCollisionEnergies()
        {
            return null;
        }

        private string[] SignalColumn(StoredDataType desiredType, string column, string secondColumn)
        {
            DataTable signals = m_fileInformation == null ? null
                : m_fileInformation.GetSignalTable(DeviceName + OrdinalNumber.ToString(CultureInfo.InvariantCulture), desiredType);
            if (signals == null)
            {
                return null;
            }
            string[] values = new string[signals.Rows.Count];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = signals.Rows[i][column] as string;
                if (secondColumn != null)
                {
                    values[i] += ":" + (signals.Rows[i][secondColumn] as string);
                }
            }
            return values;
        }

        private DataTable DeviceTable()
        {
            return m_fileInformation == null ? null : m_fileInformation.GetDeviceTable(StoredDataType.All);
        }
    }
}
