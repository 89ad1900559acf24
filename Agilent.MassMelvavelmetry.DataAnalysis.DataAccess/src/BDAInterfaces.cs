using System;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Reads a sample data folder ("*.d", see DATA_LAYOUT.md of BaseDataAccess): chromatograms,
    /// spectra, scan records, time segments, rejection flags and file information.
    /// </summary>
    internal interface IBDADataAccess
    {
        bool OpenDataFile(string fileName, bool bOptimizeFileHandling);
        void CloseDataFile();
        bool RefreshDataFile(out bool isNewDataPresent);
        IBDAAcquisitionData AcquisitionMetaData { get; }
        IRange[] GetTimeSegmentRanges();
        IBDAFileInformation FileInformation { get; }
        IRange MassRangesOverallLimit { get; }
        string DataFileName { get; }
        MSScanRecordCollection GetDataDependentScanInfo();
        bool IsDataDependentScanInfoPresent();
        MSScanRecordCollection GetScanRecordsInfo(MSScanType scanType);
        DataTable ScanRejectionFlagValueTable { get; set; }
        void ClearScanRejectionFlagValueTable();
        void PersistScanRejectionFlagValueTable();
        Dictionary<double, string> GetElementNameCollection(int timesegmentID);
        IRange GetTimeSegmentDetails(int timesegmentID, out int numOfScans);
        string SchemaDefaultDirectory { get; set; }
        DesiredMSStorageType DesiredMSStorageTypeToUse { get; set; }
        IBDAChromData[] GetChromatogram(IBDAChromFilter chromFilter, IRange[] excludeMassRanges);
        IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter);
        IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter, IBDAPeakSpecFilter peakSpecFilter);
        IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter, IRange backgroundRange, IRange backgroundPersRange);
        IBDASpecData ReadSpectrum(int rowIndex, bool bMassUnits, DesiredMSStorageType desiredStorageMode);
        void SaveUserCalibration(WtcCalibration calibration, IBDASpecFilter[] specFilters);
        void SaveUserCalibration(WtcCalibration calibration, IonPolarity ionPolarity);
    }

    /// <summary>Retention time and base peak mass of every scan.</summary>
    internal interface IBDAAcquisitionData
    {
        double[] RetentionTimeArray { get; }
        double[] BPMassArray { get; }
        int PointCount { get; }
    }

    /// <summary>Sample information of the data file.</summary>
    internal interface IBDASample
    {
        DataSet GetSampleData(string internalNamePrefix);
        DataSet GetSampleData(SampleCategory category);
        string GetSampleValue(string internalName);
    }

    /// <summary>Instrument values recorded during the acquisition.</summary>
    internal interface IBDAActuals
    {
        bool IsActualsPresent();
        string[] GetActualNames();
        void GetActualValue(string actualDisplayName, out double[] xArray, out double[] yArray);
        DataSet GetActuals(double timeInMinutes);
    }

    /// <summary>The user calibration saved with the data file.</summary>
    internal interface IBDAUserCalibration
    {
        bool IsUserCalibrationPresent();
        void ClearUserCalibration();
    }

    internal delegate void BDAProgressEventHandler(object sender, BDAProgressEventArgs args);

    /// <summary>Progress and cancelling of a long read.</summary>
    internal interface IBDAEvents
    {
        CancelIndicator CancelIndicator { get; set; }
        event BDAProgressEventHandler ProgressEvent;
    }

    internal class BDAProgressEventArgs : EventArgs
    {
        private readonly ProgressStage m_stage;
        private readonly string m_message;
        private readonly int m_percentComplete;

        public BDAProgressEventArgs(ProgressStage stage, string message, int percentComplete)
        {
            m_stage = stage;
            m_message = message;
            m_percentComplete = percentComplete;
        }

        public ProgressStage ProgressStage { get { return m_stage; } }
        public string StageMessage { get { return m_message; } }
        public int PercentComplete { get { return m_percentComplete; } }
    }

    /// <summary>What selects the scans of a chromatogram and how they are summed.</summary>
    internal interface IBDAChromFilter
    {
        ChromType ChromatogramType { get; set; }
        string DeviceName { get; set; }
        long OrdinalNumber { get; set; }
        IRange FragmentorVoltage { get; set; }
        IRange CollisionEnergy { get; set; }
        IRange[] IncludeMassRanges { get; set; }
        IonizationMode IonizationMode { get; set; }
        IonPolarity IonPolarityFilter { get; set; }
        MSLevel MSLevelFilter { get; set; }
        MSScanType MSScanTypeFilter { get; set; }
        IRange[] MzOfInterestFilter { get; set; }
        IRange ReferenceWavelength { get; set; }
        IRange ScanRange { get; set; }
        string SignalDescription { get; set; }
        string SignalName { get; set; }
        IRange SignalWavelength { get; set; }
        bool SingleChromatogramForAllMasses { get; set; }
        bool UseReference { get; set; }
        bool DoCycleSum { get; set; }
        bool ExtractOneChromatogramPerScanSegment { get; set; }
        IRange ScanSegmentNumber { get; set; }
        bool YValueInCounts { get; set; }
        DesiredMSStorageType DesiredMSStorageType { get; set; }
        IRange ChargeStateLimits { get; set; }
    }

    /// <summary>What selects the scans of a spectrum and how they are combined.</summary>
    internal interface IBDASpecFilter
    {
        IRange FragmentorVoltage { get; set; }
        IRange CollisionEnergy { get; set; }
        IonizationMode IonizationMode { get; set; }
        IonPolarity IonPolarityFilter { get; set; }
        IRange MassRange { get; set; }
        bool MassUnits { get; set; }
        MSLevel MSLevelFilter { get; set; }
        MSScanType MSScanTypeFilter { get; set; }
        DesiredMSStorageType DesiredMSStorageType { get; set; }
        IRange[] MzOfInterestFilter { get; set; }
        IRange[] ScanRange { get; set; }
        SpecType SpectrumType { get; set; }
        bool ExtractByCycle { get; set; }
        int[] ScanIds { get; set; }
        bool AverageSpectrum { get; set; }
        string DeviceName { get; set; }
        long OrdinalNumber { get; set; }
    }

    /// <summary>Spectrum extraction settings for a chromatogram peak.</summary>
    internal interface IBDAPeakSpecFilter
    {
        double PeakHeightThreshold { get; set; }
        IRange[] TofSaturationMzRanges { get; set; }
        double TofSaturationThreshold { get; set; }
        bool UseApexScan { get; set; }
        bool UseTofSaturationFilter { get; set; }
        bool UseTofSaturationMzRange { get; set; }
    }

    /// <summary>A chromatogram peak as the reader sees it.</summary>
    internal interface IBDAPeak
    {
        double CenterX { get; set; }
        double CenterY { get; set; }
        double Height { get; set; }
        double StartBaselineY { get; set; }
        double EndBaselineY { get; set; }
        double BasePeakMass { get; set; }
        int ChargeState { get; set; }
    }

    /// <summary>A chromatogram read from the data file.</summary>
    internal interface IBDAChromData
    {
        ChromType ChromatogramType { get; }
        string DeviceName { get; }
        DeviceType DeviceType { get; }
        int OrdinalNumber { get; }
        string SignalName { get; }
        string SignalDescription { get; }
        bool IsCycleSummed { get; }
        bool MzRegionsWereExcluded { get; }
        double[] XArray { get; }
        float[] YArray { get; }
    }

    /// <summary>A spectrum read from the data file.</summary>
    internal interface IBDASpecData
    {
        string DeviceName { get; }
        DeviceType DeviceType { get; }
        int OrdinalNumber { get; }
        double[] XArray { get; }
        float[] YArray { get; }
    }
}
