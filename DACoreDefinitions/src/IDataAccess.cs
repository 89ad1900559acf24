/*
 * Opens, refreshes and closes a data file. The inherited interfaces supply chromatogram, spectrum,
 * sample, actuals and user calibration reading. It also exposes time segments, scan records,
 * acquisition metadata, units, device delay updates and a scan rejection flag table that can be
 * cleared or persisted.
 */
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IDataAccess : IReadChromatogram, IReadSpectra, ISample, IActuals, IUserCalibration
    {
        bool OpenDataFile(string filename);
        bool OpenDataFile(string filename, bool bOptimizeFileHandling);
        void CloseDataFile();
        /// <summary>
        /// Reports through the out flag whether new data is present, apart from the returned bool.
        /// </summary>
        bool RefreshDataFile(out bool isNewDataPresent);
        void SetUnitValue(IPSetUnits psetUnits);

        RangeCollection GetTimeSegmentRanges();
        DoubleParameterLimit MassRangesOverallLimit { get; }
        IBDAFileInformation FileInformation { get; }
        string DataFileName { get; }
        IPSetUnits DataUnit { get;}
        IAcqMetaData AcquisitionMetaData { get;}
        MSScanRecordCollection GetDataDependentScanInfo();
        bool IsDataDependentScanInfoPresent();
        void UpdateDelayInformation(IPSetDeviceDelayInfo psetDeviceDelay);
        bool GetMsDeviceDelayTime(out double dDelay);
        MSScanRecordCollection GetScanRecordsInfo(MSScanType scanType);
        DataTable ScanRejectionFlagValueTable { get; set; }
        void ClearScanRejectionFlagValueTable();
        void PersistScanRejectionFlagValueTable();
        Dictionary<double, string> GetElementNameCollection(int timesegmentID);
        /// <summary>
        /// Returns the segment's range and, through the out parameter, its scan count.
        /// </summary>
        IRange GetTimeSegmentDetails(int timesegmentID, out int numOfScans);
        string SchemaDefaultDirectory { get; set; }
        DesiredMSStorageType DesiredMSStorageTypeToUse { get; set; }
    }
}
