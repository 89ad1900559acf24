using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>Separation technique of an acquisition (SharedMSConstants.SeparationTechnique_*).</summary>
    public enum SeparationTechnique
    {
        Unspecified = 0,
        None = 1,
        GC = 2,
        LC = 3,
        CE = 4,
    }

    /// <summary>Whether reference-mass (IRM) correction is on in a time segment, and when.</summary>
    public enum IRMStatus
    {
        Off = 0,
        OnBeforeRetentionTime = 1,
        OnAfterRetentionTime = 2,
    }

    /// <summary>What a data file holds: its devices, signals, MS scan information and kind.</summary>
    public interface IBDAFileInformation : ICloneable
    {
        DateTime AcquisitionTime { get; }
        string DataFileName { get; }
        IBDAMSScanFileInformation MSScanFileInformation { get; }
        SeparationTechnique SeparationTechnique { get; }
        MeasurementType MeasurementType { get; }
        IRMStatus IRMStatus { get; }
        new IBDAFileInformation Clone();
        DataTable GetDeviceTable(StoredDataType desiredType);
        DataTable GetSignalTable(string deviceNameOrdinalNumber, StoredDataType desiredType);
        IRange GetSpectrumXAxisLimit(string deviceNameOrdinalNumber);
        bool IsMSDataPresent();
        bool IsNonMSDataPresent();
        bool IsStoredDataTypePresent(string deviceNameOrdinalNumber, StoredDataType desiredType);
        string GetDeviceName(DeviceType deviceType);
        bool IsUVSpectralDataPresent();
    }

    /// <summary>The MS scan information of a data file.</summary>
    public interface IBDAMSScanFileInformation
    {
        MSScanType ScanTypes { get; }
        IonPolarity IonPolarity { get; }
        int[] ScanMethodNumbers { get; }
        double MzScanRangeMinimum { get; }
        double MzScanRangeMaximum { get; }
        bool IsFixedCycleLengthDataPresent();
        IBDAMSScanTypeInformation GetMSScanTypeInformation(MSScanType scanType);
    }

    /// <summary>What the scans of one scan type hold.</summary>
    public interface IBDAMSScanTypeInformation
    {
        /// <summary>The m/z values of interest (e.g. the MRM transitions) of this scan type.</summary>
        double[] MzOfInterest { get; }
    }

    /// <summary>The scan records read from a data file.</summary>
    [Serializable]
    public class MSScanRecordCollection : System.Collections.CollectionBase
    {
    }
}
