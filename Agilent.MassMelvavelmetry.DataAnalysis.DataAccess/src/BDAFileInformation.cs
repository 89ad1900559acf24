using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>What a sample data folder holds: its devices, MS scan information and kind of measurement.</summary>
    internal sealed class BDAFileInformation : IBDAFileInformation
    {
        private readonly string m_dataFileName;
        private readonly DataTable m_devices;

        public BDAFileInformation(string dataFileName, DataTable devices)
        {
            m_dataFileName = dataFileName;
            m_devices = devices;
        }

        public DateTime AcquisitionTime { get; set; }
        public string DataFileName { get { return m_dataFileName; } }
        public IBDAMSScanFileInformation MSScanFileInformation { get; set; }
        public SeparationTechnique SeparationTechnique { get; set; }
        public MeasurementType MeasurementType { get; set; }
        public IRMStatus IRMStatus { get; set; }

        /// <summary>The devices (DeviceID, Name, DisplayName, Type, OrdinalNumber, StoredDataType) storing the data type; all for Unspecified.</summary>
        public DataTable GetDeviceTable(StoredDataType desiredType)
        {
            DataTable table = m_devices.Clone();
            foreach (DataRow row in m_devices.Rows)
            {
                if (desiredType == StoredDataType.Unspecified || ((int)row["StoredDataType"] & (int)desiredType) != 0)
                {
                    table.ImportRow(row);
                }
            }
            return table;
        }

        /// <summary>No signals are stored in this layout: an empty table of signal names and descriptions.</summary>
        public DataTable GetSignalTable(string deviceNameOrdinalNumber, StoredDataType desiredType)
        {
            DataTable table = new DataTable("Signal");
            table.Locale = System.Globalization.CultureInfo.InvariantCulture;
            table.Columns.Add("SignalName", typeof(string));
            table.Columns.Add("SignalDescription", typeof(string));
            return table;
        }

        public IRange GetSpectrumXAxisLimit(string deviceNameOrdinalNumber)
        {
            IBDAMSScanFileInformation ms = MSScanFileInformation;
            return ms == null ? new MinMaxRange() : new MinMaxRange(ms.MzScanRangeMinimum, ms.MzScanRangeMaximum);
        }

        public bool IsMSDataPresent()
        {
            return MSScanFileInformation != null;
        }

        /// <summary>Only MS scans are stored in this layout.</summary>
        public bool IsNonMSDataPresent()
        {
            return false;
        }

        public bool IsUVSpectralDataPresent()
        {
            return false;
        }

        /// <summary>Whether the device, named by display name (name and ordinal number), stores the data type.</summary>
        public bool IsStoredDataTypePresent(string deviceNameOrdinalNumber, StoredDataType desiredType)
        {
            foreach (DataRow row in m_devices.Rows)
            {
                if ((string)row["DisplayName"] == deviceNameOrdinalNumber)
                {
                    return ((int)row["StoredDataType"] & (int)desiredType) != 0;
                }
            }
            return false;
        }

        /// <summary>The name of the first device of the type; empty when there is none.</summary>
        public string GetDeviceName(DeviceType deviceType)
        {
            foreach (DataRow row in m_devices.Rows)
            {
                if ((int)row["Type"] == (int)deviceType)
                {
                    return (string)row["Name"];
                }
            }
            return string.Empty;
        }

        public IBDAFileInformation Clone()
        {
            return (IBDAFileInformation)MemberwiseClone();
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    /// <summary>The MS scans of a data file: their scan types, polarity, scan methods and m/z range.</summary>
    internal sealed class BDAMSScanFileInformation : IBDAMSScanFileInformation
    {
        public MSScanType ScanTypes { get; set; }
        public IonPolarity IonPolarity { get; set; }
        public int[] ScanMethodNumbers { get; set; }
        public double MzScanRangeMinimum { get; set; }
        public double MzScanRangeMaximum { get; set; }
        public bool FixedCycleLengthDataPresent { get; set; }

        public bool IsFixedCycleLengthDataPresent()
        {
            return FixedCycleLengthDataPresent;
        }

        /// <summary>No m/z of interest (MRM transitions) is stored in this layout.</summary>
        public IBDAMSScanTypeInformation GetMSScanTypeInformation(MSScanType scanType)
        {
            return new ScanTypeInformation();
        }

        private sealed class ScanTypeInformation : IBDAMSScanTypeInformation
        {
            public double[] MzOfInterest { get { return new double[0]; } }
        }
    }
}
