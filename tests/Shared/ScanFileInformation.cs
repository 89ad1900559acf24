using System;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace SampleData
{
    /// <summary>
    /// The file information of a loaded MS scan file: positive scans of m/z 40 to 100, and
    /// whether the file holds fixed cycle length data. Shared by the DataAnalysisUI and
    /// QuantTools tests.
    /// </summary>
    internal sealed class ScanFileInformation : IBDAFileInformation, IBDAMSScanFileInformation
    {
        private readonly string m_DataFileName;
        private readonly SeparationTechnique m_SeparationTechnique;
        private readonly bool m_FixedCycleLength;

        public ScanFileInformation(string dataFileName, SeparationTechnique separationTechnique, bool fixedCycleLength)
        {
            m_DataFileName = dataFileName;
            m_SeparationTechnique = separationTechnique;
            m_FixedCycleLength = fixedCycleLength;
        }

        public bool IsFixedCycleLengthDataPresent() { return m_FixedCycleLength; }
        public IBDAMSScanFileInformation MSScanFileInformation { get { return this; } }
        public MSScanType ScanTypes { get { return MSScanType.Scan; } }
        public IonPolarity IonPolarity { get { return IonPolarity.Positive; } }
        public int[] ScanMethodNumbers { get { return new int[] { 1 }; } }
        public double MzScanRangeMinimum { get { return 40; } }
        public double MzScanRangeMaximum { get { return 100; } }
        public IBDAMSScanTypeInformation GetMSScanTypeInformation(MSScanType scanType) { return null; }
        public DateTime AcquisitionTime { get { return DateTime.MinValue; } }
        public string DataFileName { get { return m_DataFileName; } }
        public SeparationTechnique SeparationTechnique { get { return m_SeparationTechnique; } }
        public MeasurementType MeasurementType { get { return MeasurementType.PrimaryData; } }
        public IRMStatus IRMStatus { get { return IRMStatus.Off; } }
        public IBDAFileInformation Clone() { return this; }
        object ICloneable.Clone() { return this; }
        public DataTable GetDeviceTable(StoredDataType desiredType) { return null; }
        public DataTable GetSignalTable(string device, StoredDataType desiredType) { return null; }
        public IRange GetSpectrumXAxisLimit(string device) { return null; }
        public bool IsMSDataPresent() { return true; }
        public bool IsNonMSDataPresent() { return false; }
        public bool IsStoredDataTypePresent(string device, StoredDataType desiredType) { return false; }
        public string GetDeviceName(DeviceType deviceType) { return string.Empty; }
        public bool IsUVSpectralDataPresent() { return false; }
    }
}
