using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Reads a sample data folder ("*.d") in the layout of DATA_LAYOUT.md (lib/BaseDataAccess):
    /// the XML descriptions and binary scan files under its AcqData folder. The whole file is read
    /// when it is opened; chromatograms and spectra are then summed from the scans in memory.
    /// </summary>
    internal sealed class BDADataAccess : IBDADataAccess, IBDASample, IBDAActuals, IBDAUserCalibration, IBDAEvents
    {
        #region File names and formats

        internal const string AcqDataDirName = "AcqData";
        internal const string ContentsFileName = "Contents.xml";
        internal const string DevicesFileName = "Devices.xml";
        internal const string TimeSegmentsFileName = "MSTS.xml";
        internal const string TimeSegmentsXSpecificFileName = "MSTS_XSpecific.xml";
        internal const string ScanFileName = "MSScan.bin";
        internal const string ScanSchemaFileName = "MSScan.xsd";
        internal const string ProfileFileName = "MSProfile.bin";
        internal const string PeakFileName = "MSPeak.bin";
        internal const string ScanXSpecificFileName = "MSScan_XSpecific.bin";
        internal const string ActualDefsFileName = "MSActualDefs.xml";
        internal const string PeriodicActualsFileName = "MSPeriodicActuals.bin";
        internal const string ScanActualsFileName = "MSScanActuals.bin";
        internal const string SampleInfoFileName = "SampleInfo.xml";
        internal const string RejectionFlagsFileName = "ScanRejectionFlags.xml";
        internal const string UserCalibrationFileName = "MSUserCal.xml";

        // First int32 of the actuals and ICP binary files (SharedMSConstants.FileType_*).
        internal const int FileTypeScanActuals = 0x108;
        internal const int FileTypePeriodicActuals = 0x109;
        internal const int FileTypeScanXSpecific = 0x113;

        private const string RejectionTableName = "ScanRejectionFlagValueTable";
        private const string SampleTableName = "SampleInfo";
        private const string ActualsTableName = "Actuals";
        private const string UserDefinedPrefix = "UserDefined";

        #endregion

        #region Data read from the file

        /// <summary>One scan of MSScan.bin with its points.</summary>
        private sealed class Scan
        {
            public int ScanID;
            public double ScanTime;
            public int TimeSegmentID;
            public MSScanType ScanType;
            public MSLevel MSLevel;
            public IonPolarity IonPolarity;
            public IonizationMode IonizationMode;
            public MSStorageMode StorageMode;
            public double[] X = new double[0];
            public float[] Y = new float[0];
            public float[] AccumulationTimes;
            public IonDetectorMode[] DetectorModes;

            public double BasePeakMz
            {
                get
                {
                    int best = -1;
                    for (int i = 0; i < Y.Length; i++)
                    {
                        if (best < 0 || Y[i] > Y[best]) best = i;
                    }
                    return best < 0 ? 0.0 : X[best];
                }
            }
        }

        private sealed class TimeSegmentInfo
        {
            public int ID;
            public double Start;
            public double End;
            public int NumberOfScans;
            public bool FixedCycleLength;
            public Dictionary<double, string> Names = new Dictionary<double, string>();
        }

        private sealed class ActualDef
        {
            public int ActualId;
            public string DisplayName;
            public string Unit;
            public DataFileValueDataType DataType;
            public List<double> Times = new List<double>();
            public List<double> Values = new List<double>();
        }

        private string m_dataFileName;
        private string m_acqDataPath;
        private List<Scan> m_scans = new List<Scan>();
        private List<TimeSegmentInfo> m_timeSegments = new List<TimeSegmentInfo>();
        private IRMStatus m_irmStatus;
        private DateTime m_acquisitionTime;
        private MeasurementType m_measurementType;
        private SeparationTechnique m_separationTechnique;
        private DataTable m_devices;
        private bool m_hasXSpecificData;
        private bool m_isIcpData;
        private BDAFileInformation m_fileInformation;
        private BDAAcquisitionData m_acquisitionData;
        private DataTable m_rejectionFlags;
        private string m_schemaDefaultDirectory = string.Empty;
        private DesiredMSStorageType m_desiredStorageType = DesiredMSStorageType.Automatic;
        private CancelIndicator m_cancelIndicator = new CancelIndicator();

        #endregion

        #region Open, close, refresh

        /// <summary>
        /// Reads the data folder; returns true, since the data read is new. A missing folder, AcqData
        /// folder or required file throws DirectoryNotFoundException or FileNotFoundException; a binary
        /// file of the wrong type throws InvalidDataException.
        /// </summary>
        public bool OpenDataFile(string fileName, bool bOptimizeFileHandling)
        {
            CloseDataFile();
            if (string.IsNullOrEmpty(fileName) || !Directory.Exists(fileName))
            {
                throw new DirectoryNotFoundException(BUF.FormatMessageString("Data_File_Not_Found", fileName));
            }
            string acqDataPath = Path.Combine(fileName, AcqDataDirName);
            if (!Directory.Exists(acqDataPath))
            {
                throw new DirectoryNotFoundException(BUF.FormatMessageString("Data_File_Not_Found", acqDataPath));
            }
            try
            {
                m_acqDataPath = acqDataPath;
                ReportProgress(0);
                ReadContents();
                ReportProgress(10);
                m_devices = ReadDevices();
                ReportProgress(20);
                ReadTimeSegments();
                ReportProgress(30);
                m_scans = ReadScans();
                ReportProgress(90);
                m_isIcpData = m_scans.Exists(s => (s.IonizationMode & IonizationMode.ICP) != 0);
                m_acquisitionData = new BDAAcquisitionData(m_scans.ConvertAll(s => s.ScanTime).ToArray(),
                                                           m_scans.ConvertAll(s => s.BasePeakMz).ToArray());
                m_fileInformation = CreateFileInformation(fileName);
                m_dataFileName = fileName;
                ReportProgress(100);
            }
            catch
            {
                CloseDataFile();
                throw;
            }
            return true;
        }

        public void CloseDataFile()
        {
            m_dataFileName = null;
            m_acqDataPath = null;
            m_scans = new List<Scan>();
            m_timeSegments = new List<TimeSegmentInfo>();
            m_devices = null;
            m_fileInformation = null;
            m_acquisitionData = null;
            m_rejectionFlags = null;
            m_hasXSpecificData = false;
            m_isIcpData = false;
        }

        /// <summary>Reads the scans again; new data is present when the scan count changed.</summary>
        public bool RefreshDataFile(out bool isNewDataPresent)
        {
            int oldCount = m_scans.Count;
            ReadTimeSegments();
            m_scans = ReadScans();
            m_acquisitionData = new BDAAcquisitionData(m_scans.ConvertAll(s => s.ScanTime).ToArray(),
                                                       m_scans.ConvertAll(s => s.BasePeakMz).ToArray());
            m_fileInformation = CreateFileInformation(m_dataFileName);
            isNewDataPresent = m_scans.Count != oldCount;
            if (isNewDataPresent)
            {
                m_rejectionFlags = null;
            }
            return true;
        }

        private void ReportProgress(int percent)
        {
            if (m_cancelIndicator != null && m_cancelIndicator.Cancel)
            {
                throw new OperationCanceledException();
            }
            BDAProgressEventHandler handler = ProgressEvent;
            if (handler != null)
            {
                handler(this, new BDAProgressEventArgs(ProgressStage.Loading, BUF.FormatMessageString("Reading_Data_File"), percent));
            }
        }

        private string RequiredFile(string name)
        {
            string path = Path.Combine(m_acqDataPath, name);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException(BUF.FormatMessageString("Data_File_Not_Found", path), path);
            }
            return path;
        }

        private static XmlDocument LoadXml(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            return doc;
        }

        private static string Text(XmlNode parent, string name)
        {
            XmlNode node = parent == null ? null : parent.SelectSingleNode(name);
            return node == null ? null : node.InnerText.Trim();
        }

        private static int IntOf(XmlNode parent, string name, int defaultValue)
        {
            string text = Text(parent, name);
            return string.IsNullOrEmpty(text) ? defaultValue : int.Parse(text, CultureInfo.InvariantCulture);
        }

        private static double DoubleOf(XmlNode parent, string name, double defaultValue)
        {
            string text = Text(parent, name);
            return string.IsNullOrEmpty(text) ? defaultValue : double.Parse(text, CultureInfo.InvariantCulture);
        }

        private static T EnumOf<T>(XmlNode parent, string name, T defaultValue) where T : struct
        {
            string text = Text(parent, name);
            return string.IsNullOrEmpty(text) ? defaultValue : (T)Enum.Parse(typeof(T), text, true);
        }

        private void ReadContents()
        {
            XmlElement root = LoadXml(RequiredFile(ContentsFileName)).DocumentElement;
            string time = Text(root, "AcquiredTime");
            m_acquisitionTime = string.IsNullOrEmpty(time)
                ? DateTime.MinValue
                : DateTime.Parse(time, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            m_measurementType = EnumOf(root, "MeasurementType", MeasurementType.Unknown);
            m_separationTechnique = EnumOf(root, "SeparationTechnique", SeparationTechnique.Unspecified);
        }

        /// <summary>The device table: DeviceID, Name, DisplayName, Type, OrdinalNumber, StoredDataType.</summary>
        private DataTable ReadDevices()
        {
            DataTable table = new DataTable("Device");
            table.Locale = CultureInfo.InvariantCulture;
            table.Columns.Add("DeviceID", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("DisplayName", typeof(string));
            table.Columns.Add("Type", typeof(int));
            table.Columns.Add("OrdinalNumber", typeof(int));
            table.Columns.Add("StoredDataType", typeof(int));
            XmlElement root = LoadXml(RequiredFile(DevicesFileName)).DocumentElement;
            foreach (XmlNode node in root.SelectNodes("Device"))
            {
                string name = Text(node, "Name") ?? string.Empty;
                int ordinal = IntOf(node, "OrdinalNumber", 1);
                DataRow row = table.NewRow();
                row["DeviceID"] = IntOf(node, "DeviceID", table.Rows.Count + 1);
                row["Name"] = name;
                row["DisplayName"] = Text(node, "DisplayName") ?? name + ordinal.ToString(CultureInfo.InvariantCulture);
                row["Type"] = (int)EnumOf(node, "Type", DeviceType.Unknown);
                row["OrdinalNumber"] = ordinal;
                row["StoredDataType"] = (int)EnumOf(node, "StoredDataType", StoredDataType.MassSpectra);
                table.Rows.Add(row);
            }
            return table;
        }

        private void ReadTimeSegments()
        {
            List<TimeSegmentInfo> segments = new List<TimeSegmentInfo>();
            XmlElement root = LoadXml(RequiredFile(TimeSegmentsFileName)).DocumentElement;
            m_irmStatus = EnumOf(root, "StatusForIRM", IRMStatus.Off);
            foreach (XmlNode node in root.SelectNodes("TimeSegment"))
            {
                TimeSegmentInfo segment = new TimeSegmentInfo();
                segment.ID = IntOf(node, "TimeSegmentID", segments.Count + 1);
                segment.Start = DoubleOf(node, "StartTime", 0.0);
                segment.End = DoubleOf(node, "EndTime", 0.0);
                segment.NumberOfScans = IntOf(node, "NumberOfScans", 0);
                segment.FixedCycleLength = string.Equals(Text(node, "FixedCycleLength"), "true", StringComparison.OrdinalIgnoreCase);
                segments.Add(segment);
            }
            string namesPath = Path.Combine(m_acqDataPath, TimeSegmentsXSpecificFileName);
            if (File.Exists(namesPath))
            {
                foreach (XmlNode node in LoadXml(namesPath).DocumentElement.SelectNodes("MSTS_XSpecific"))
                {
                    int id = IntOf(node, "TimeSegmentID", 0);
                    TimeSegmentInfo segment = segments.Find(s => s.ID == id);
                    if (segment == null)
                    {
                        continue;
                    }
                    foreach (XmlNode mass in node.SelectNodes("Masses/MSTS_XSpecific_Masses"))
                    {
                        segment.Names[DoubleOf(mass, "XValue", 0.0)] = Text(mass, "Name") ?? string.Empty;
                    }
                }
            }
            m_timeSegments = segments;
        }

        private static BinaryReader OpenBinary(string path, int fileType)
        {
            BinaryReader reader = new BinaryReader(File.OpenRead(path));
            if (reader.BaseStream.Length < 4 || reader.ReadInt32() != fileType)
            {
                reader.Close();
                throw Invalid(path);
            }
            return reader;
        }

        /// <summary>The MSScan.bin header, reporting its errors as an invalid data file.</summary>
        private sealed class ScanFileHeader : MSScanFileHeader<MSSpectrumFormat>
        {
            public string Path;

            protected override Exception NoSpectrumFormatsError()
            {
                return Invalid(Path);
            }

            protected override Exception BadScanRecordOffsetError(long offset)
            {
                return Invalid(Path);
            }
        }

        private static InvalidDataException Invalid(string path)
        {
            return new InvalidDataException(BUF.FormatMessageString("Invalid_Data_File", path));
        }

        /// <summary>A point file (MSProfile.bin or MSPeak.bin) read whole; null when it is absent.</summary>
        private BinaryReader OpenPointFile(string name)
        {
            string path = Path.Combine(m_acqDataPath, name);
            return File.Exists(path) ? new BinaryReader(new MemoryStream(File.ReadAllBytes(path))) : null;
        }

        /// <summary>
        /// Reads the scan records of MSScan.bin with the optional fields MSScan.xsd lists, the points
        /// of each scan from MSProfile.bin or MSPeak.bin (by the storage mode of its spectrum format),
        /// and the ICP values from MSScan_XSpecific.bin. A scan's MS level follows its scan type; a
        /// scan with several spectra keeps the points of the last one read.
        /// </summary>
        private List<Scan> ReadScans()
        {
            List<ScanRecordField> fields = MSScanLayout.ReadScanRecordFields(RequiredFile(ScanSchemaFileName));
            string scanPath = RequiredFile(ScanFileName);
            List<Scan> scans = new List<Scan>();
            using (BinaryReader profiles = OpenPointFile(ProfileFileName))
            using (BinaryReader peaks = OpenPointFile(PeakFileName))
            using (BinaryReader reader = new BinaryReader(new MemoryStream(File.ReadAllBytes(scanPath))))
            {
                if (profiles == null && peaks == null)
                {
                    // Without either point file the profile file is reported missing.
                    RequiredFile(ProfileFileName);
                }
                try
                {
                    ScanFileHeader header = new ScanFileHeader();
                    header.Path = scanPath;
                    header.Read(reader);
                    if (header.FileType != ScanFileHeader.SpectrumFileType)
                    {
                        throw Invalid(scanPath);
                    }
                    while (reader.BaseStream.Position < reader.BaseStream.Length)
                    {
                        Scan scan = new Scan();
                        scan.ScanID = reader.ReadInt32();
                        // The scan method ID numbers the time segment (tune step) of the scan.
                        scan.TimeSegmentID = reader.ReadInt32();
                        reader.ReadInt32();
                        scan.ScanTime = reader.ReadDouble();
                        reader.ReadInt32();
                        scan.ScanType = (MSScanType)reader.ReadInt32();
                        Skip(reader, 24);
                        scan.MSLevel = (scan.ScanType & MSScanType.AllMSN) != 0 ? MSLevel.MSMS : MSLevel.MS;
                        foreach (ScanRecordField field in fields)
                        {
                            if (field == ScanRecordField.IonPolarity)
                            {
                                scan.IonPolarity = (IonPolarity)reader.ReadInt32();
                            }
                            else if (field == ScanRecordField.IonMode)
                            {
                                scan.IonizationMode = (IonizationMode)reader.ReadInt32();
                            }
                            else
                            {
                                Skip(reader, MSScanLayout.FieldSize(field));
                            }
                        }
                        reader.BaseStream.Seek(header.ScanRecordPadding, SeekOrigin.Current);
                        for (int i = 0; i < header.NumSpectraPerScan; i++)
                        {
                            MSSpectrumFormat format = header.GetSpectrumFormat(reader.ReadInt32() - 1);
                            long offset = reader.ReadInt64();
                            reader.ReadInt32();
                            int count = reader.ReadInt32();
                            Skip(reader, 32);
                            scan.StorageMode = format.MSStorageMode;
                            if (format.MSStorageMode != MSStorageMode.PeakOnly && format.MSStorageMode != MSStorageMode.ProfileOnly)
                            {
                                throw Invalid(scanPath);
                            }
                            BinaryReader points = format.MSStorageMode == MSStorageMode.PeakOnly ? peaks : profiles;
                            if (points != null && !ReadPoints(scan, format, points, offset, count))
                            {
                                throw Invalid(scanPath);
                            }
                        }
                        scans.Add(scan);
                    }
                }
                catch (EndOfStreamException)
                {
                    throw Invalid(scanPath);
                }
            }
            string xSpecificPath = Path.Combine(m_acqDataPath, ScanXSpecificFileName);
            m_hasXSpecificData = File.Exists(xSpecificPath);
            if (m_hasXSpecificData)
            {
                using (BinaryReader reader = OpenBinary(xSpecificPath, FileTypeScanXSpecific))
                {
                    foreach (Scan scan in scans)
                    {
                        scan.AccumulationTimes = new float[scan.X.Length];
                        scan.DetectorModes = new IonDetectorMode[scan.X.Length];
                        for (int p = 0; p < scan.X.Length; p++)
                        {
                            reader.ReadDouble();
                            scan.DetectorModes[p] = (IonDetectorMode)reader.ReadInt32();
                            scan.AccumulationTimes[p] = reader.ReadSingle();
                        }
                    }
                }
            }
            return scans;
        }

        /// <summary>
        /// The points of a spectrum at an absolute offset of its point file. Stepped sampling stores
        /// the first m/z and the step (float or double as the m/z format says), then the abundances
        /// as int, float or double (no points for another type). Point lists store all m/z, then all
        /// abundances: float m/z and int abundances for MS/MS scans and for int abundances, else
        /// doubles for both. False for another sampling type or a list without an abundance format.
        /// </summary>
        private static bool ReadPoints(Scan scan, MSSpectrumFormat format, BinaryReader reader, long offset, int count)
        {
            DataFileValueDataType[] types = format.PointDataTypes;
            reader.BaseStream.Position = offset;
            if (count < 0 || count > (reader.BaseStream.Length - offset) / 4)
            {
                throw new EndOfStreamException();
            }
            switch (format.XSamplingType)
            {
                case XSamplingType.StandardMS:
                case XSamplingType.StandardMSBinary:
                    DataFileValueDataType abundance = types[1];
                    if (abundance != DataFileValueDataType.Int && abundance != DataFileValueDataType.Float && abundance != DataFileValueDataType.Double)
                    {
                        return true;
                    }
                    double[] firstAndStep = ReadValues(reader, types[0] == DataFileValueDataType.Float ? DataFileValueDataType.Float : DataFileValueDataType.Double, 2);
                    scan.Y = Array.ConvertAll(ReadValues(reader, abundance, count), y => (float)y);
                    scan.X = new double[count];
                    for (int p = 0; p < count; p++)
                    {
                        scan.X[p] = firstAndStep[0] + p * firstAndStep[1];
                    }
                    return true;
                case XSamplingType.MRM:
                case XSamplingType.StandardMSWithAverageMzPoints:
                    if (types.Length <= 1)
                    {
                        return false;
                    }
                    bool single = scan.MSLevel == MSLevel.MSMS || types[1] == DataFileValueDataType.Int;
                    scan.X = ReadValues(reader, single ? DataFileValueDataType.Float : DataFileValueDataType.Double, count);
                    scan.Y = Array.ConvertAll(ReadValues(reader, single ? DataFileValueDataType.Int : DataFileValueDataType.Double, count), y => (float)y);
                    return true;
                default:
                    return false;
            }
        }

        private static void Skip(BinaryReader reader, int bytes)
        {
            if (reader.ReadBytes(bytes).Length < bytes)
            {
                throw new EndOfStreamException();
            }
        }

        private static double[] ReadValues(BinaryReader reader, DataFileValueDataType type, int count)
        {
            double[] values = new double[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = type == DataFileValueDataType.Int ? reader.ReadInt32()
                          : type == DataFileValueDataType.Float ? reader.ReadSingle()
                          : reader.ReadDouble();
            }
            return values;
        }

        #endregion

        #region File information

        public string DataFileName
        {
            get { return m_dataFileName; }
        }

        public IBDAFileInformation FileInformation
        {
            get { return m_fileInformation; }
        }

        public IBDAAcquisitionData AcquisitionMetaData
        {
            get { return m_acquisitionData; }
        }

        /// <summary>A copy of the device table, which the caller may add columns to.</summary>
        public DataTable GetDeviceTable()
        {
            return m_devices == null ? null : m_devices.Copy();
        }

        private BDAFileInformation CreateFileInformation(string fileName)
        {
            BDAFileInformation info = new BDAFileInformation(fileName, m_devices);
            info.AcquisitionTime = m_acquisitionTime;
            info.MeasurementType = m_measurementType;
            info.SeparationTechnique = m_separationTechnique;
            info.IRMStatus = m_irmStatus;
            BDAMSScanFileInformation msInfo = new BDAMSScanFileInformation();
            List<int> methods = new List<int>();
            bool first = true;
            foreach (Scan scan in m_scans)
            {
                msInfo.ScanTypes |= scan.ScanType;
                msInfo.IonPolarity = first || msInfo.IonPolarity == scan.IonPolarity ? scan.IonPolarity : IonPolarity.Mixed;
                first = false;
                if (!methods.Contains(scan.TimeSegmentID)) methods.Add(scan.TimeSegmentID);
            }
            methods.Sort();
            msInfo.ScanMethodNumbers = methods.ToArray();
            IRange mzRange = MassRangesOverallLimit;
            msInfo.MzScanRangeMinimum = mzRange.Start;
            msInfo.MzScanRangeMaximum = mzRange.End;
            msInfo.FixedCycleLengthDataPresent = m_timeSegments.Exists(s => s.FixedCycleLength);
            info.MSScanFileInformation = m_scans.Count > 0 ? msInfo : null;
            return info;
        }

        /// <summary>The lowest and highest m/z of all scans.</summary>
        public IRange MassRangesOverallLimit
        {
            get
            {
                double min = double.MaxValue, max = double.MinValue;
                foreach (Scan scan in m_scans)
                {
                    foreach (double x in scan.X)
                    {
                        min = Math.Min(min, x);
                        max = Math.Max(max, x);
                    }
                }
                return min > max ? new MinMaxRange(0.0, 0.0) : new MinMaxRange(min, max);
            }
        }

        public string SchemaDefaultDirectory
        {
            get { return m_schemaDefaultDirectory; }
            set { m_schemaDefaultDirectory = value; }
        }

        public DesiredMSStorageType DesiredMSStorageTypeToUse
        {
            get { return m_desiredStorageType; }
            set { m_desiredStorageType = value; }
        }

        public CancelIndicator CancelIndicator
        {
            get { return m_cancelIndicator; }
            set { m_cancelIndicator = value; }
        }

        public event BDAProgressEventHandler ProgressEvent;

        #endregion

        #region Time segments and scan records

        /// <summary>The time range (minutes) of each time segment.</summary>
        public IRange[] GetTimeSegmentRanges()
        {
            IRange[] ranges = new IRange[m_timeSegments.Count];
            for (int i = 0; i < ranges.Length; i++)
            {
                ranges[i] = TimeRange(m_timeSegments[i].Start, m_timeSegments[i].End);
            }
            return ranges;
        }

        /// <summary>The time range of a time segment and its scan count; an unknown segment throws ArgumentOutOfRangeException.</summary>
        public IRange GetTimeSegmentDetails(int timesegmentID, out int numOfScans)
        {
            TimeSegmentInfo segment = m_timeSegments.Find(s => s.ID == timesegmentID);
            if (segment == null)
            {
                throw new ArgumentOutOfRangeException("timesegmentID", timesegmentID, BUF.FormatMessageString("Time_Segment_Not_Found", timesegmentID));
            }
            numOfScans = segment.NumberOfScans;
            return TimeRange(segment.Start, segment.End);
        }

        /// <summary>The element names by nominal mass of a time segment; empty when it has none.</summary>
        public Dictionary<double, string> GetElementNameCollection(int timesegmentID)
        {
            TimeSegmentInfo segment = m_timeSegments.Find(s => s.ID == timesegmentID);
            return segment == null ? new Dictionary<double, string>() : new Dictionary<double, string>(segment.Names);
        }

        private static IRange TimeRange(double start, double end)
        {
            MinMaxRange range = new MinMaxRange(start, end);
            range.DataUnit = DataUnit.Minutes;
            range.DataValueType = DataValueType.AcqTime;
            return range;
        }

        public MSScanRecordCollection GetScanRecordsInfo(MSScanType scanType)
        {
            return Records(m_scans.FindAll(s => scanType == MSScanType.Unspecified || (s.ScanType & scanType) != 0));
        }

        /// <summary>Data-dependent scans are the MS/MS scans.</summary>
        public MSScanRecordCollection GetDataDependentScanInfo()
        {
            return Records(m_scans.FindAll(s => s.MSLevel == MSLevel.MSMS));
        }

        public bool IsDataDependentScanInfoPresent()
        {
            return m_scans.Exists(s => s.MSLevel == MSLevel.MSMS);
        }

        private static MSScanRecordCollection Records(List<Scan> scans)
        {
            ScanRecordList records = new ScanRecordList();
            foreach (Scan scan in scans)
            {
                records.Add(RecordInfo(new List<Scan> { scan }, null));
            }
            return records;
        }

        /// <summary>The scan records handed out by GetScanRecordsInfo: one MSOverallScanRecordInfo per scan.</summary>
        private sealed class ScanRecordList : MSScanRecordCollection
        {
            public void Add(MSOverallScanRecordInfo record)
            {
                List.Add(record);
            }
        }

        #endregion

        #region Scan rejection flags

        /// <summary>
        /// One row per point of every scan, in scan order (tune step, then replicate, then mass):
        /// ScanID, XValue, RejectionFlag. Read from ScanRejectionFlags.xml, or all false without it.
        /// </summary>
        public DataTable ScanRejectionFlagValueTable
        {
            get
            {
                if (m_rejectionFlags == null)
                {
                    m_rejectionFlags = ReadRejectionFlags();
                }
                return m_rejectionFlags;
            }
            set
            {
                m_rejectionFlags = value;
            }
        }

        private static DataTable NewRejectionTable()
        {
            DataTable table = new DataTable(RejectionTableName);
            table.Locale = CultureInfo.InvariantCulture;
            table.Columns.Add("ScanID", typeof(int));
            table.Columns.Add("XValue", typeof(double));
            table.Columns.Add("RejectionFlag", typeof(bool));
            return table;
        }

        private DataTable DefaultRejectionTable()
        {
            DataTable table = NewRejectionTable();
            foreach (Scan scan in m_scans)
            {
                foreach (double x in scan.X)
                {
                    table.Rows.Add(scan.ScanID, x, false);
                }
            }
            return table;
        }

        private DataTable ReadRejectionFlags()
        {
            if (m_acqDataPath == null)
            {
                return NewRejectionTable();
            }
            string path = Path.Combine(m_acqDataPath, RejectionFlagsFileName);
            if (!File.Exists(path))
            {
                return DefaultRejectionTable();
            }
            DataTable table = NewRejectionTable();
            table.ReadXml(path);
            return table;
        }

        /// <summary>Sets every flag back to false.</summary>
        public void ClearScanRejectionFlagValueTable()
        {
            m_rejectionFlags = DefaultRejectionTable();
        }

        /// <summary>Writes the flags to ScanRejectionFlags.xml.</summary>
        public void PersistScanRejectionFlagValueTable()
        {
            ScanRejectionFlagValueTable.WriteXml(Path.Combine(m_acqDataPath, RejectionFlagsFileName), XmlWriteMode.WriteSchema);
        }

        private bool[] RejectionFlags(Scan scan)
        {
            bool[] flags = new bool[scan.X.Length];
            DataRow[] rows = ScanRejectionFlagValueTable.Select("ScanID = " + scan.ScanID.ToString(CultureInfo.InvariantCulture));
            foreach (DataRow row in rows)
            {
                int index = Array.IndexOf(scan.X, Convert.ToDouble(row["XValue"], CultureInfo.InvariantCulture));
                if (index >= 0 && !(row["RejectionFlag"] is DBNull))
                {
                    flags[index] = (bool)row["RejectionFlag"];
                }
            }
            return flags;
        }

        #endregion

        #region Scan selection

        private static bool Matches(Scan scan, MSScanType scanType, MSLevel level, IonPolarity polarity, IonizationMode ionization)
        {
            return (scanType == MSScanType.Unspecified || (scan.ScanType & scanType) != 0) &&
                   (level == MSLevel.Any || scan.MSLevel == level) &&
                   (polarity == IonPolarity.Mixed || scan.IonPolarity == polarity) &&
                   (ionization == IonizationMode.Unspecified || (scan.IonizationMode & ionization) != 0);
        }

        private static bool HasValues(IRange range)
        {
            return range != null && !range.IsEmpty();
        }

        /// <summary>
        /// The scans within the time ranges (minutes); a range of zero width selects the scan nearest
        /// its time. No range selects every scan.
        /// </summary>
        private static List<Scan> InTimeRanges(List<Scan> candidates, IRange[] ranges)
        {
            List<IRange> given = new List<IRange>();
            if (ranges != null)
            {
                given = new List<IRange>(ranges).FindAll(HasValues);
            }
            if (given.Count == 0)
            {
                return candidates;
            }
            List<Scan> selected = new List<Scan>();
            foreach (IRange range in given)
            {
                if (range.End > range.Start)
                {
                    selected.AddRange(candidates.FindAll(s => s.ScanTime >= range.Start && s.ScanTime <= range.End && !selected.Contains(s)));
                }
                else
                {
                    Scan nearest = null;
                    foreach (Scan scan in candidates)
                    {
                        if (nearest == null || Math.Abs(scan.ScanTime - range.Start) < Math.Abs(nearest.ScanTime - range.Start))
                        {
                            nearest = scan;
                        }
                    }
                    if (nearest != null && !selected.Contains(nearest))
                    {
                        selected.Add(nearest);
                    }
                }
            }
            selected.Sort((a, b) => a.ScanTime.CompareTo(b.ScanTime));
            return selected;
        }

        private List<Scan> SelectScans(IBDASpecFilter filter, IRange[] timeRanges)
        {
            List<Scan> candidates;
            if (filter.ScanIds != null && filter.ScanIds.Length > 0)
            {
                List<int> ids = new List<int>(filter.ScanIds);
                return m_scans.FindAll(s => ids.Contains(s.ScanID));
            }
            candidates = m_scans.FindAll(s => Matches(s, filter.MSScanTypeFilter, filter.MSLevelFilter, filter.IonPolarityFilter, filter.IonizationMode));
            BDASpecFilter specFilter = filter as BDASpecFilter;
            if (specFilter != null && specFilter.ScanMethodNumber > 0)
            {
                candidates = candidates.FindAll(s => s.TimeSegmentID == specFilter.ScanMethodNumber);
            }
            return InTimeRanges(candidates, timeRanges);
        }

        #endregion

        #region Chromatograms

        /// <summary>
        /// Chromatograms of the MS scans selected by the filter: the total ion count, the base peak,
        /// or the counts summed within the include mass ranges (all masses without them), leaving out
        /// the exclude ranges. One chromatogram per include range unless a single one is asked for,
        /// and per time segment when asked. Non-MS chromatograms are not stored in this layout: none
        /// is returned for them.
        /// </summary>
        public IBDAChromData[] GetChromatogram(IBDAChromFilter chromFilter, IRange[] excludeMassRanges)
        {
            List<IBDAChromData> result = new List<IBDAChromData>();
            if (!BaseUtilities.IsMSChromType(chromFilter.ChromatogramType))
            {
                return result.ToArray();
            }
            List<Scan> scans = m_scans.FindAll(s => Matches(s, chromFilter.MSScanTypeFilter, chromFilter.MSLevelFilter,
                                                              chromFilter.IonPolarityFilter, chromFilter.IonizationMode));
            scans = InTimeRanges(scans, new IRange[] { chromFilter.ScanRange });
            IRange segmentRange = chromFilter.ScanSegmentNumber;
            if (HasValues(segmentRange))
            {
                scans = scans.FindAll(s => s.TimeSegmentID >= segmentRange.Start - 0.5 && s.TimeSegmentID <= segmentRange.End + 0.5);
            }

            List<List<Scan>> groups = new List<List<Scan>>();
            if (chromFilter.ExtractOneChromatogramPerScanSegment)
            {
                foreach (TimeSegmentInfo segment in m_timeSegments)
                {
                    List<Scan> inSegment = scans.FindAll(s => s.TimeSegmentID == segment.ID);
                    if (inSegment.Count > 0) groups.Add(inSegment);
                }
            }
            if (groups.Count == 0)
            {
                groups.Add(scans);
            }

            List<IRange[]> massSets = new List<IRange[]>();
            IRange[] include = chromFilter.IncludeMassRanges == null ? new IRange[0] : Array.FindAll(chromFilter.IncludeMassRanges, HasValues);
            bool byMass = chromFilter.ChromatogramType != ChromType.TotalIon && chromFilter.ChromatogramType != ChromType.BasePeak;
            if (byMass && include.Length > 1 && !chromFilter.SingleChromatogramForAllMasses)
            {
                foreach (IRange range in include) massSets.Add(new IRange[] { range });
            }
            else
            {
                massSets.Add(byMass ? include : new IRange[0]);
            }

            foreach (List<Scan> group in groups)
            {
                foreach (IRange[] masses in massSets)
                {
                    result.Add(BuildChromatogram(chromFilter, group, masses, excludeMassRanges));
                }
            }
            return result.ToArray();
        }

        private static bool InRanges(double x, IRange[] ranges)
        {
            foreach (IRange range in ranges)
            {
                if (x >= range.Start && x <= range.End) return true;
            }
            return false;
        }

        private BDAChromData BuildChromatogram(IBDAChromFilter filter, List<Scan> scans, IRange[] masses, IRange[] exclude)
        {
            exclude = exclude == null ? new IRange[0] : Array.FindAll(exclude, HasValues);
            bool basePeak = filter.ChromatogramType == ChromType.BasePeak;
            double[] x = new double[scans.Count];
            float[] y = new float[scans.Count];
            float[] accumulation = new float[scans.Count];
            IonDetectorMode[] modes = new IonDetectorMode[scans.Count];
            List<double> massesSeen = new List<double>();
            for (int i = 0; i < scans.Count; i++)
            {
                Scan scan = scans[i];
                x[i] = scan.ScanTime;
                double value = 0.0;
                IonDetectorMode mode = IonDetectorMode.Unspecified;
                for (int p = 0; p < scan.X.Length; p++)
                {
                    double mz = scan.X[p];
                    if ((masses.Length > 0 && !InRanges(mz, masses)) || InRanges(mz, exclude))
                    {
                        continue;
                    }
                    value = basePeak ? Math.Max(value, scan.Y[p]) : value + scan.Y[p];
                    if (!massesSeen.Contains(mz)) massesSeen.Add(mz);
                    if (scan.AccumulationTimes != null)
                    {
                        accumulation[i] += scan.AccumulationTimes[p];
                        mode = mode == IonDetectorMode.Unspecified || mode == scan.DetectorModes[p] ? scan.DetectorModes[p] : IonDetectorMode.Mixed;
                    }
                }
                y[i] = (float)value;
                modes[i] = mode;
            }

            BDAChromData data = new BDAChromData();
            SetDevice(data);
            data.ChromatogramType = filter.ChromatogramType;
            data.SignalName = filter.SignalName;
            data.SignalDescription = filter.SignalDescription;
            data.IsICPData = m_isIcpData;
            data.MzRegionsWereExcluded = exclude.Length > 0;
            data.XArray = x;
            data.YArray = y;
            data.MeasuredMassRangeInfo = new BDARangeCollection();
            foreach (IRange range in masses)
            {
                data.MeasuredMassRangeInfo.Add(new MinMaxRange(range.Start, range.End));
            }
            if (m_isIcpData && m_hasXSpecificData)
            {
                XSpecificData xSpecific = new XSpecificData();
                xSpecific.AccumulationTimeArrayInfo = accumulation;
                xSpecific.DetectorModeArrayInfo = modes;
                data.XSpecificData = xSpecific;
                string element = ElementName(scans, massesSeen);
                if (masses.Length > 0 && element != null && string.IsNullOrEmpty(data.SignalName))
                {
                    data.SignalName = element;
                }
            }
            MSOverallScanRecordInfo record = RecordInfo(scans, null);
            if (record != null)
            {
                record.SetFilteredOn(filter.IonPolarityFilter != IonPolarity.Mixed, filter.IonizationMode != IonizationMode.Unspecified);
            }
            data.MSOverallScanRecordInformation = record ?? new MSOverallScanRecordInfo();
            return data;
        }

        /// <summary>The one element name of the masses summed, or null when there is not exactly one.</summary>
        private string ElementName(List<Scan> scans, List<double> masses)
        {
            string found = null;
            foreach (TimeSegmentInfo segment in SegmentsOf(scans))
            {
                foreach (double mass in masses)
                {
                    string name;
                    if (segment.Names.TryGetValue(mass, out name))
                    {
                        if (found != null && found != name) return null;
                        found = name;
                    }
                }
            }
            return found;
        }

        private List<TimeSegmentInfo> SegmentsOf(List<Scan> scans)
        {
            return m_timeSegments.FindAll(segment => scans.Exists(s => s.TimeSegmentID == segment.ID));
        }

        private void SetDevice(BDAChromData data)
        {
            DataRow device = MSDevice();
            if (device != null)
            {
                data.DeviceName = (string)device["Name"];
                data.DeviceType = (DeviceType)(int)device["Type"];
                data.OrdinalNumber = (int)device["OrdinalNumber"];
                data.DeviceIDInfo = (int)device["DeviceID"];
            }
        }

        /// <summary>The mass spectrometer of the device table, else its first device.</summary>
        private DataRow MSDevice()
        {
            if (m_devices == null || m_devices.Rows.Count == 0)
            {
                return null;
            }
            foreach (DataRow row in m_devices.Rows)
            {
                bool isMSDevice, storesUVSpectra;
                BaseUtilities.GetDeviceTypeFlags((DeviceType)(int)row["Type"], out isMSDevice, out storesUVSpectra);
                if (isMSDevice) return row;
            }
            return m_devices.Rows[0];
        }

        /// <summary>The settings shared by the scans (Mixed where they differ); null without scans.</summary>
        private static MSOverallScanRecordInfo RecordInfo(List<Scan> scans, BDASpecFilter filter)
        {
            if (scans.Count == 0)
            {
                return null;
            }
            Scan first = scans[0];
            MSOverallScanRecordInfo record = new MSOverallScanRecordInfo();
            record.ScanID = first.ScanID;
            record.ScanTime = first.ScanTime;
            record.MethodNumber = first.TimeSegmentID;
            record.MSScanType = first.ScanType;
            record.MSLevel = first.MSLevel;
            record.IonPolarity = first.IonPolarity;
            record.IonizationMode = first.IonizationMode;
            record.MSStorageModeInfo = first.StorageMode;
            foreach (Scan scan in scans)
            {
                record.MSScanType |= scan.ScanType;
                if (scan.MSLevel != record.MSLevel) record.MSLevel = MSLevel.Any;
                if (scan.IonPolarity != record.IonPolarity) record.IonPolarity = IonPolarity.Mixed;
                if (scan.IonizationMode != record.IonizationMode) record.IonizationMode = IonizationMode.Mixed;
                if (scan.StorageMode != record.MSStorageModeInfo) record.MSStorageModeInfo = MSStorageMode.Mixed;
            }
            if (scans.Count > 1)
            {
                record.SamplingPeriod = (scans[scans.Count - 1].ScanTime - first.ScanTime) / (scans.Count - 1);
            }
            if (filter != null)
            {
                record.SetFilteredOn(filter.IonPolarityFilter != IonPolarity.Mixed, filter.IonizationMode != IonizationMode.Unspecified);
            }
            return record;
        }

        #endregion

        #region Spectra

        /// <summary>
        /// The spectra of the scans selected by the filter: one spectrum of all of them, or one per
        /// scan when extracting by cycle; the counts at each m/z are averaged or summed. Without
        /// matching scans a single empty spectrum is returned. UV spectra are not stored in this
        /// layout: none is returned for them.
        /// </summary>
        public IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter)
        {
            return ReadSpectrum(specFilter, specFilter.ScanRange);
        }

        /// <summary>The spectra of a chromatogram peak; the filter's time range is the peak's already.</summary>
        public IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter, IBDAPeakSpecFilter peakSpecFilter)
        {
            return ReadSpectrum(specFilter, specFilter.ScanRange);
        }

        /// <summary>One spectrum of the scans within either background range, selected by the filter otherwise.</summary>
        public IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter, IRange backgroundRange, IRange backgroundPersRange)
        {
            List<IRange> ranges = new List<IRange>();
            if (HasValues(backgroundRange)) ranges.Add(backgroundRange);
            if (HasValues(backgroundPersRange)) ranges.Add(backgroundPersRange);
            List<Scan> scans = SelectScans(specFilter, ranges.Count > 0 ? ranges.ToArray() : specFilter.ScanRange);
            return new IBDASpecData[] { BuildSpectrum(scans, specFilter) };
        }

        /// <summary>The spectrum of the scan at a row (0-based, in scan order).</summary>
        public IBDASpecData ReadSpectrum(int rowIndex, bool bMassUnits, DesiredMSStorageType desiredStorageMode)
        {
            if (rowIndex < 0 || rowIndex >= m_scans.Count)
            {
                throw new ArgumentOutOfRangeException("rowIndex");
            }
            return BuildSpectrum(new List<Scan> { m_scans[rowIndex] }, null);
        }

        private IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter, IRange[] timeRanges)
        {
            if (specFilter.SpectrumType == SpecType.Absorbance)
            {
                return new IBDASpecData[0];
            }
            List<Scan> scans = SelectScans(specFilter, timeRanges);
            List<IBDASpecData> result = new List<IBDASpecData>();
            if (specFilter.ExtractByCycle && scans.Count > 0)
            {
                foreach (Scan scan in scans)
                {
                    result.Add(BuildSpectrum(new List<Scan> { scan }, specFilter));
                }
            }
            else
            {
                result.Add(BuildSpectrum(scans, specFilter));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Combines the scans point by point at equal m/z: counts are summed, or averaged when the
        /// filter asks for an average. For ICP-MS data the accumulation time is kept per scan for an
        /// average and summed for a sum; the standard deviation of an average is that of its scans.
        /// </summary>
        private BDASpecData BuildSpectrum(List<Scan> scans, IBDASpecFilter filter)
        {
            bool average = filter == null || filter.AverageSpectrum;
            IRange massRange = filter == null ? null : filter.MassRange;
            // For each m/z: the scans and point indexes holding it.
            SortedDictionary<double, List<KeyValuePair<Scan, int>>> points = new SortedDictionary<double, List<KeyValuePair<Scan, int>>>();
            foreach (Scan scan in scans)
            {
                for (int p = 0; p < scan.X.Length; p++)
                {
                    double mz = scan.X[p];
                    if (HasValues(massRange) && (mz < massRange.Start || mz > massRange.End)) continue;
                    List<KeyValuePair<Scan, int>> at;
                    if (!points.TryGetValue(mz, out at))
                    {
                        at = new List<KeyValuePair<Scan, int>>();
                        points.Add(mz, at);
                    }
                    at.Add(new KeyValuePair<Scan, int>(scan, p));
                }
            }

            int count = points.Count;
            int n = scans.Count;
            double[] x = new double[count];
            float[] y = new float[count];
            float[] accumulation = new float[count];
            float[] deviation = new float[count];
            IonDetectorMode[] modes = new IonDetectorMode[count];
            int index = 0;
            foreach (KeyValuePair<double, List<KeyValuePair<Scan, int>>> point in points)
            {
                x[index] = point.Key;
                double sum = 0.0, sumSquares = 0.0;
                IonDetectorMode mode = IonDetectorMode.Unspecified;
                foreach (KeyValuePair<Scan, int> at in point.Value)
                {
                    Scan scan = at.Key;
                    int p = at.Value;
                    sum += scan.Y[p];
                    sumSquares += (double)scan.Y[p] * scan.Y[p];
                    if (scan.AccumulationTimes != null)
                    {
                        if (!average || accumulation[index] == 0)
                        {
                            accumulation[index] += scan.AccumulationTimes[p];
                        }
                        mode = mode == IonDetectorMode.Unspecified || mode == scan.DetectorModes[p] ? scan.DetectorModes[p] : IonDetectorMode.Mixed;
                    }
                }
                y[index] = (float)(average && n > 0 ? sum / n : sum);
                if (n > 1)
                {
                    double mean = sum / n;
                    deviation[index] = (float)Math.Sqrt(Math.Max(0.0, (sumSquares - n * mean * mean) / (n - 1)));
                }
                modes[index] = mode;
                index++;
            }

            BDASpecData data = new BDASpecData();
            DataRow device = MSDevice();
            if (device != null)
            {
                data.DeviceName = (string)device["Name"];
                data.DeviceType = (DeviceType)(int)device["Type"];
                data.OrdinalNumber = (int)device["OrdinalNumber"];
                data.DeviceIDInfo = (int)device["DeviceID"];
            }
            data.IsICPData = m_isIcpData;
            data.SpectrumTypeInfo = SpecType.MassSpectrum;
            data.IsNullMSSpectrumFormat = scans.Count == 0;
            data.XArray = x;
            data.YArray = y;
            data.FilteredScanCountInfo = scans.Count;
            data.FileXSamplingType = m_isIcpData ? XSamplingType.Discontinuous : XSamplingType.Irregular;
            data.MSSpectrumFormatXSamplingType = data.FileXSamplingType;
            data.MeasuredMassRangeInfo = count > 0 ? new MinMaxRange(x[0], x[count - 1]) : null;
            data.AcquiredTimeRangesInfo = new BDARangeCollection();
            foreach (Scan scan in scans)
            {
                data.AcquiredTimeRangesInfo.Add(new MinMaxRange(scan.ScanTime, scan.ScanTime));
            }
            data.OverallAcqTimeRangeInfo = scans.Count > 0 ? TimeRange(scans[0].ScanTime, scans[scans.Count - 1].ScanTime) : null;
            data.SelectedIonsInfo = new List<double>();
            MSOverallScanRecordInfo record = RecordInfo(scans, filter as BDASpecFilter);
            data.MSOverallScanRecordInformation = record;
            data.StorageMode = record == null ? MSStorageMode.Profile : record.MSStorageModeInfo;
            if (record != null && (record.MSScanType & MSScanType.SelectedIon) != 0)
            {
                data.SelectedIonsInfo.AddRange(x);
            }
            if (m_isIcpData && m_hasXSpecificData)
            {
                XSpecificData xSpecific = new XSpecificData();
                xSpecific.AccumulationTimeArrayInfo = accumulation;
                xSpecific.DetectorModeArrayInfo = modes;
                xSpecific.StandardDeviationArray = scans.Count > 1 && average ? deviation : null;
                xSpecific.RejectionFlagArrayInfo = scans.Count == 1 ? RejectionFlags(scans[0]) : new bool[count];
                xSpecific.NameArrayInfo = new Dictionary<double, string>();
                foreach (TimeSegmentInfo segment in SegmentsOf(scans))
                {
                    foreach (KeyValuePair<double, string> name in segment.Names)
                    {
                        xSpecific.NameArrayInfo[name.Key] = name.Value;
                    }
                }
                data.XSpecificData = xSpecific;
            }
            return data;
        }

        #endregion

        #region Sample information

        /// <summary>The sample information rows (Name, DisplayName, Value) whose internal name starts with the prefix.</summary>
        public DataSet GetSampleData(string internalNamePrefix)
        {
            DataSet data = ReadSampleInfo(m_dataFileName);
            DataTable table = data.Tables[SampleTableName];
            foreach (DataRow row in table.Select())
            {
                if (!((string)row["Name"]).StartsWith(internalNamePrefix ?? string.Empty, StringComparison.Ordinal))
                {
                    table.Rows.Remove(row);
                }
            }
            return data;
        }

        /// <summary>The sample information rows; the only category is NULL, which takes all of them.</summary>
        public DataSet GetSampleData(SampleCategory category)
        {
            return ReadSampleInfo(m_dataFileName);
        }

        /// <summary>The value of one sample information item; null when the sample has none.</summary>
        public string GetSampleValue(string internalName)
        {
            foreach (DataRow row in ReadSampleInfo(m_dataFileName).Tables[SampleTableName].Rows)
            {
                if ((string)row["Name"] == internalName) return (string)row["Value"];
            }
            return null;
        }

        public static DataSet GetSampleData(string strFileName, SampleCategory category)
        {
            return ReadSampleInfo(strFileName);
        }

        public static void GetSampleData(string strFileName, SampleCategory category, out string[] internalNameArray,
                                         out string[] displayNameArray, out string[] displayValueArray)
        {
            DataTable table = ReadSampleInfo(strFileName).Tables[SampleTableName];
            internalNameArray = new string[table.Rows.Count];
            displayNameArray = new string[table.Rows.Count];
            displayValueArray = new string[table.Rows.Count];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                internalNameArray[i] = (string)table.Rows[i]["Name"];
                displayNameArray[i] = (string)table.Rows[i]["DisplayName"];
                displayValueArray[i] = (string)table.Rows[i]["Value"];
            }
        }

        /// <summary>
        /// The items of AcqData/SampleInfo.xml: each child of &lt;Sample&gt; (the Sample properties of
        /// BaseDataWriter) and each custom attribute, named with its prefix ("UserDefined" by default).
        /// </summary>
        private static DataSet ReadSampleInfo(string dataFileName)
        {
            DataSet data = new DataSet();
            data.Locale = CultureInfo.InvariantCulture;
            DataTable table = data.Tables.Add(SampleTableName);
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("DisplayName", typeof(string));
            table.Columns.Add("Value", typeof(string));
            if (string.IsNullOrEmpty(dataFileName) || !Directory.Exists(dataFileName))
            {
                throw new DirectoryNotFoundException(BUF.FormatMessageString("Data_File_Not_Found", dataFileName));
            }
            string path = Path.Combine(Path.Combine(dataFileName, AcqDataDirName), SampleInfoFileName);
            if (!File.Exists(path))
            {
                return data;
            }
            foreach (XmlNode node in LoadXml(path).DocumentElement.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (node.Name == "CustomAttributes")
                {
                    foreach (XmlNode attribute in node.SelectNodes("SampleCustomAttribute"))
                    {
                        string name = Text(attribute, "AttributeName") ?? string.Empty;
                        string prefix = Text(attribute, "SystemNamePrefix");
                        table.Rows.Add((string.IsNullOrEmpty(prefix) ? UserDefinedPrefix : prefix) + name, name,
                                       Text(attribute, "AttributeValue") ?? string.Empty);
                    }
                }
                else
                {
                    table.Rows.Add(node.Name, DisplayName(node.Name), node.InnerText);
                }
            }
            return data;
        }

        /// <summary>"SampleName" gives "Sample Name".</summary>
        private static string DisplayName(string internalName)
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            for (int i = 0; i < internalName.Length; i++)
            {
                if (i > 0 && char.IsUpper(internalName[i]) && !char.IsUpper(internalName[i - 1]))
                {
                    text.Append(' ');
                }
                text.Append(internalName[i]);
            }
            return text.ToString();
        }

        #endregion

        #region Actuals

        /// <summary>
        /// The actuals of MSActualDefs.xml with their values from MSPeriodicActuals.bin (timed) and
        /// MSScanActuals.bin (per scan): records of ActualId, Time (minutes) and an 8-byte value.
        /// </summary>
        private List<ActualDef> ReadActuals()
        {
            List<ActualDef> defs = new List<ActualDef>();
            string path = m_acqDataPath == null ? null : Path.Combine(m_acqDataPath, ActualDefsFileName);
            if (path == null || !File.Exists(path))
            {
                return defs;
            }
            foreach (XmlNode node in LoadXml(path).DocumentElement.SelectNodes("MSActualDef"))
            {
                ActualDef def = new ActualDef();
                def.ActualId = IntOf(node, "ActualId", defs.Count + 1);
                def.DisplayName = Text(node, "DisplayName") ?? string.Empty;
                def.Unit = Text(node, "Unit") ?? string.Empty;
                def.DataType = EnumOf(node, "DataType", DataFileValueDataType.Double);
                defs.Add(def);
            }
            ReadActualValues(defs, PeriodicActualsFileName, FileTypePeriodicActuals);
            ReadActualValues(defs, ScanActualsFileName, FileTypeScanActuals);
            return defs;
        }

        private void ReadActualValues(List<ActualDef> defs, string fileName, int fileType)
        {
            string path = Path.Combine(m_acqDataPath, fileName);
            if (!File.Exists(path))
            {
                return;
            }
            using (BinaryReader reader = OpenBinary(path, fileType))
            {
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    int id = reader.ReadInt32();
                    double time = reader.ReadDouble();
                    byte[] value = reader.ReadBytes(8);
                    ActualDef def = defs.Find(d => d.ActualId == id);
                    if (def != null)
                    {
                        def.Times.Add(time);
                        def.Values.Add(ActualValue(def.DataType, value));
                    }
                }
            }
        }

        private static double ActualValue(DataFileValueDataType type, byte[] value)
        {
            switch (type)
            {
                case DataFileValueDataType.Byte: return value[0];
                case DataFileValueDataType.Int16: return BitConverter.ToInt16(value, 0);
                case DataFileValueDataType.Int32: return BitConverter.ToInt32(value, 0);
                case DataFileValueDataType.Int64: return BitConverter.ToInt64(value, 0);
                case DataFileValueDataType.Float32: return BitConverter.ToSingle(value, 0);
                default: return BitConverter.ToDouble(value, 0);
            }
        }

        public bool IsActualsPresent()
        {
            return ReadActuals().Count > 0;
        }

        public string[] GetActualNames()
        {
            return ReadActuals().ConvertAll(d => d.DisplayName).ToArray();
        }

        /// <summary>The times and values of an actual; an unknown name throws ArgumentException.</summary>
        public void GetActualValue(string actualDisplayName, out double[] xArray, out double[] yArray)
        {
            ActualDef def = ReadActuals().Find(d => d.DisplayName == actualDisplayName);
            if (def == null)
            {
                throw new ArgumentException(BUF.FormatMessageString("Actual_Not_Found", actualDisplayName), "actualDisplayName");
            }
            xArray = def.Times.ToArray();
            yArray = def.Values.ToArray();
        }

        /// <summary>Every actual (Name, Value, Unit) as last recorded at or before the time; the first value before any.</summary>
        public DataSet GetActuals(double timeInMinutes)
        {
            DataSet data = new DataSet();
            data.Locale = CultureInfo.InvariantCulture;
            DataTable table = data.Tables.Add(ActualsTableName);
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Value", typeof(double));
            table.Columns.Add("Unit", typeof(string));
            foreach (ActualDef def in ReadActuals())
            {
                if (def.Times.Count == 0)
                {
                    continue;
                }
                int at = 0;
                for (int i = 0; i < def.Times.Count; i++)
                {
                    if (def.Times[i] <= timeInMinutes) at = i;
                }
                table.Rows.Add(def.DisplayName, def.Values[at], def.Unit);
            }
            return data;
        }

        #endregion

        #region User calibration

        private string UserCalibrationPath
        {
            get { return Path.Combine(m_acqDataPath, UserCalibrationFileName); }
        }

        public bool IsUserCalibrationPresent()
        {
            return File.Exists(UserCalibrationPath);
        }

        public void ClearUserCalibration()
        {
            if (File.Exists(UserCalibrationPath))
            {
                File.Delete(UserCalibrationPath);
            }
        }

        /// <summary>Records a user calibration for the scan methods of the spectra it was made from.</summary>
        public void SaveUserCalibration(WtcCalibration calibration, IBDASpecFilter[] specFilters)
        {
            List<int> methods = new List<int>();
            IonPolarity polarity = IonPolarity.Mixed;
            foreach (IBDASpecFilter filter in specFilters)
            {
                BDASpecFilter specFilter = filter as BDASpecFilter;
                if (specFilter != null && !methods.Contains(specFilter.ScanMethodNumber))
                {
                    methods.Add(specFilter.ScanMethodNumber);
                }
                polarity = filter.IonPolarityFilter;
            }
            WriteUserCalibration(polarity, methods);
        }

        /// <summary>Records a user calibration for all scans of a polarity.</summary>
        public void SaveUserCalibration(WtcCalibration calibration, IonPolarity ionPolarity)
        {
            WriteUserCalibration(ionPolarity, new List<int>());
        }

        private void WriteUserCalibration(IonPolarity polarity, List<int> methods)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(UserCalibrationPath, settings))
            {
                writer.WriteStartElement("MSUserCalibration");
                writer.WriteElementString("IonPolarity", polarity.ToString());
                foreach (int method in methods)
                {
                    writer.WriteElementString("ScanMethodNumber", method.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
            }
        }

        #endregion
    }

    /// <summary>Retention time and base peak mass of every scan.</summary>
    internal sealed class BDAAcquisitionData : IBDAAcquisitionData
    {
        private readonly double[] m_retentionTimes;
        private readonly double[] m_basePeakMasses;

        public BDAAcquisitionData(double[] retentionTimes, double[] basePeakMasses)
        {
            m_retentionTimes = retentionTimes;
            m_basePeakMasses = basePeakMasses;
        }

        public double[] RetentionTimeArray { get { return m_retentionTimes; } }
        public double[] BPMassArray { get { return m_basePeakMasses; } }
        public int PointCount { get { return m_retentionTimes.Length; } }
    }
}
