using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    internal class BDAChromFilter : IBDAChromFilter
    {
        public BDAChromFilter()
        {
            MSScanTypeFilter = MSScanType.All;
            IonPolarityFilter = IonPolarity.Mixed;
            SingleChromatogramForAllMasses = true;
        }

        public ChromType ChromatogramType { get; set; }
        public string DeviceName { get; set; }
        public long OrdinalNumber { get; set; }
        public IRange FragmentorVoltage { get; set; }
        public IRange CollisionEnergy { get; set; }
        public IRange[] IncludeMassRanges { get; set; }
        public IonizationMode IonizationMode { get; set; }
        public IonPolarity IonPolarityFilter { get; set; }
        public MSLevel MSLevelFilter { get; set; }
        public MSScanType MSScanTypeFilter { get; set; }
        public IRange[] MzOfInterestFilter { get; set; }
        public IRange ReferenceWavelength { get; set; }
        public IRange ScanRange { get; set; }
        public string SignalDescription { get; set; }
        public string SignalName { get; set; }
        public IRange SignalWavelength { get; set; }
        public bool SingleChromatogramForAllMasses { get; set; }
        public bool UseReference { get; set; }
        public bool DoCycleSum { get; set; }
        public bool ExtractOneChromatogramPerScanSegment { get; set; }
        public IRange ScanSegmentNumber { get; set; }
        public bool YValueInCounts { get; set; }
        public DesiredMSStorageType DesiredMSStorageType { get; set; }
        public IRange ChargeStateLimits { get; set; }
    }

    internal class BDASpecFilter : IBDASpecFilter
    {
        public BDASpecFilter()
        {
            MSScanTypeFilter = MSScanType.All;
            IonPolarityFilter = IonPolarity.Mixed;
            ScanIds = new int[0];
        }

        public IRange FragmentorVoltage { get; set; }
        public IRange CollisionEnergy { get; set; }
        public IonizationMode IonizationMode { get; set; }
        public IonPolarity IonPolarityFilter { get; set; }
        public IRange MassRange { get; set; }
        public bool MassUnits { get; set; }
        public MSLevel MSLevelFilter { get; set; }
        public MSScanType MSScanTypeFilter { get; set; }
        public DesiredMSStorageType DesiredMSStorageType { get; set; }
        public IRange[] MzOfInterestFilter { get; set; }
        public IRange[] ScanRange { get; set; }
        public SpecType SpectrumType { get; set; }
        public bool ExtractByCycle { get; set; }
        public int[] ScanIds { get; set; }
        public bool AverageSpectrum { get; set; }
        public string DeviceName { get; set; }
        public long OrdinalNumber { get; set; }

        /// <summary>The scan method (time segment) the scans must belong to; 0 for any.</summary>
        public int ScanMethodNumber { get; set; }
    }

    internal class BDAPeakSpecFilter : IBDAPeakSpecFilter
    {
        public double PeakHeightThreshold { get; set; }
        public IRange[] TofSaturationMzRanges { get; set; }
        public double TofSaturationThreshold { get; set; }
        public bool UseApexScan { get; set; }
        public bool UseTofSaturationFilter { get; set; }
        public bool UseTofSaturationMzRange { get; set; }
    }

    internal class BDAPeak : IBDAPeak
    {
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public double Height { get; set; }
        public double StartBaselineY { get; set; }
        public double EndBaselineY { get; set; }
        public double BasePeakMass { get; set; }
        public int ChargeState { get; set; }
    }

    /// <summary>Ranges handed out by the reader.</summary>
    internal class BDARangeCollection : List<IRange>
    {
    }

    /// <summary>Per-point ICP-MS values of a chromatogram or spectrum.</summary>
    internal class XSpecificData
    {
        public float[] AccumulationTimeArrayInfo { get; set; }
        public IonDetectorMode[] DetectorModeArrayInfo { get; set; }
        public float[] StandardDeviationArray { get; set; }
        public bool[] RejectionFlagArrayInfo { get; set; }

        /// <summary>Element names by nominal mass, for the masses of the data.</summary>
        public Dictionary<double, string> NameArrayInfo { get; set; }
    }

    /// <summary>The MS settings shared by the scans behind a chromatogram or spectrum.</summary>
    internal class MSOverallScanRecordInfo
    {
        private bool m_filteredOnIonPolarity;
        private bool m_filteredOnIonizationMode;

        public MSOverallScanRecordInfo()
        {
            MzOfInterestRanges = new BDARangeCollection();
        }

        public int ScanID { get; set; }
        public int ParentScanID { get; set; }
        public double ScanTime { get; set; }
        public int MethodNumber { get; set; }
        public MSScanType MSScanType { get; set; }
        public MSLevel MSLevel { get; set; }
        public IonPolarity IonPolarity { get; set; }
        public IonizationMode IonizationMode { get; set; }
        public MSStorageMode MSStorageModeInfo { get; set; }
        public double CollisionEnergy { get; set; }
        public double FragmentorVoltage { get; set; }
        public bool IsCollisionEnergyDynamic { get; set; }
        public bool IsFragmentorDynamic { get; set; }
        public FragmentationMode FragmentationMode { get; set; }
        public double AbundanceLimit { get; set; }
        public int ChargeState { get; set; }
        public double Threshold { get; set; }
        public double SamplingPeriod { get; set; }
        public BDARangeCollection MzOfInterestRanges { get; set; }

        /// <summary>Records which settings the request selected scans on.</summary>
        public void SetFilteredOn(bool ionPolarity, bool ionizationMode)
        {
            m_filteredOnIonPolarity = ionPolarity;
            m_filteredOnIonizationMode = ionizationMode;
        }

        public void GetFilteredOnDetails(ref bool isFilteredOnIonPolarity, ref bool isFilteredOnIonizationMode,
                                         ref bool isFilteredOnFragmentor, ref bool isFilteredOnCollisionEnergy)
        {
            isFilteredOnIonPolarity = m_filteredOnIonPolarity;
            isFilteredOnIonizationMode = m_filteredOnIonizationMode;
            isFilteredOnFragmentor = false;
            isFilteredOnCollisionEnergy = false;
        }
    }

    /// <summary>A chromatogram as read: points, device and the settings of its scans.</summary>
    internal class BDAChromData : IBDAChromData
    {
        public ChromType ChromatogramType { get; set; }
        public string DeviceName { get; set; }
        public DeviceType DeviceType { get; set; }
        public int OrdinalNumber { get; set; }
        public int DeviceIDInfo { get; set; }
        public string SignalName { get; set; }
        public string SignalDescription { get; set; }
        public bool IsCycleSummed { get; set; }
        public bool MzRegionsWereExcluded { get; set; }
        public bool IsICPData { get; set; }
        public double[] XArray { get; set; }
        public float[] YArray { get; set; }
        public XSpecificData XSpecificData { get; set; }
        public BDARangeCollection MeasuredMassRangeInfo { get; set; }
        public MSOverallScanRecordInfo MSOverallScanRecordInformation { get; set; }

        /// <summary>Acquisition time in minutes.</summary>
        public void GetXAxisInfo(ref DataUnit unit, ref DataValueType valueType)
        {
            unit = DataUnit.Minutes;
            valueType = DataValueType.XAxisTimeBasedDataAcqChromatogram;
        }

        /// <summary>Ion counts.</summary>
        public void GetYAxisInfo(ref DataUnit unit, ref DataValueType valueType, ref string label)
        {
            unit = DataUnit.Counts;
            valueType = DataValueType.YAxisGeneralAbundance;
            label = BaseUtilities.GetEnumString(DataUnit.Counts, true);
        }
    }

    /// <summary>A spectrum as read: points, device, the scans it combines and their settings.</summary>
    internal class BDASpecData : IBDASpecData
    {
        public string DeviceName { get; set; }
        public DeviceType DeviceType { get; set; }
        public int OrdinalNumber { get; set; }
        public int DeviceIDInfo { get; set; }
        public bool IsICPData { get; set; }
        public SpecType SpectrumTypeInfo { get; set; }
        public MSStorageMode StorageMode { get; set; }
        public bool IsNullMSSpectrumFormat { get; set; }
        public double[] XArray { get; set; }
        public float[] YArray { get; set; }

        /// <summary>The x values as stored; the same as XArray, since no format expands them.</summary>
        public double[] XArrayNotExpanded { get { return XArray; } }

        public XSamplingType FileXSamplingType { get; set; }
        public XSamplingType MSSpectrumFormatXSamplingType { get; set; }
        public WtcCalibration Calibration { get; set; }
        public int CalibrationIDInfo { get; set; }
        public IRange MeasuredMassRangeInfo { get; set; }
        public IRange OverallAcqTimeRangeInfo { get; set; }
        public BDARangeCollection AcquiredTimeRangesInfo { get; set; }
        public int FilteredScanCountInfo { get; set; }
        public List<double> SelectedIonsInfo { get; set; }
        public XSpecificData XSpecificData { get; set; }
        public MSOverallScanRecordInfo MSOverallScanRecordInformation { get; set; }

        /// <summary>m/z.</summary>
        public void GetXAxisInfo(ref DataUnit unit, ref DataValueType valueType)
        {
            unit = DataUnit.Mz;
            valueType = DataValueType.XAxisMSSpectrum;
        }

        /// <summary>Ion counts.</summary>
        public void GetYAxisInfo(ref DataUnit unit, ref DataValueType valueType)
        {
            unit = DataUnit.Counts;
            valueType = DataValueType.YAxisGeneralAbundance;
        }
    }
}
