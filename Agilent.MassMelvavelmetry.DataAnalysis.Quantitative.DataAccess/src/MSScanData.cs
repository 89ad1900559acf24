/*
 * Loads an MS acquisition folder. ReadFromFile reads the whole scan file into memory, checks its
 * header, opens the peak and/or profile spectrum files the same way, then reads scan records one
 * after another until the scan stream is exhausted. Each record is created by scan type and loads
 * itself by pulling the schema, the scan reader and a spectrum reader back from this object. Those
 * readers are therefore open only while ReadFromFile runs, and its finally block closes them.
 * Afterwards the record list, scan-time metadata and cycle-summing flag remain, while the time
 * segments, schema and file information are built lazily on first access.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Globalization;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Encapsulates raw data for MS experiments.
    /// </summary>
    public class MSScanData : IDisposable
    {
        #region Fields

        /// <summary>
        /// These paths are relative to the data directory; Path.Combine joins them to the folder
        /// given to ReadFromFile.
        /// </summary>
        public const string SCAN_FILE = "AcqData/MSScan.bin";
        public const string PEAK_FILE = "AcqData/MSPeak.bin";
        public const string PRO_FILE = "AcqData/MSProfile.bin";
        public const string MSTS_FILE = "AcqData/MSTS.xml";
        /// <summary>
        /// Size of the checksum block skipped after the version int at the start of each spectrum
        /// file.
        /// </summary>
        const int PEAK_CHECKSUM_BYTES = 64;
        static readonly double[] EMPTY_DOUBLE_ARRAY = new double[0];
        string dataDirectory;
        BinaryReader scanReader;
        BinaryReader peakReader;
        BinaryReader profileReader;
        /// <summary>
        /// Set by CheckCycles at the end of each ReadFromFile; false before that.
        /// </summary>
        bool canCycleSum;
        ScanRecordSchema scanRecordSchema;
        ScanHeader scanHeader;
        List<ScanRecord> scanRecords;
        AcquisitionMetaData acqMetaData;
        FileInfo fileInfo;
        RangeCollection timeSegmentRangeCol;
        /// <summary>
        /// Total byte length of the scan file, -1 until ReadFromFile loads it. The end-of-records
        /// test compares the reader position against it.
        /// </summary>
        long scanFileSize;

        #endregion Fields

        #region Constructors

        public MSScanData()
        {
            scanHeader = new ScanHeader();
            this.scanFileSize = -1;  // not initialized till file read
            this.acqMetaData = new AcquisitionMetaData();
        }

        #endregion Constructors

        #region Public Methods

        #region IDisposable
        /// <summary>
        /// Suppresses finalization, then releases managed members through Dispose(true).
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseReaders();

                if (scanRecordSchema != null)
                {
                    scanRecordSchema.Dispose();
                }

                // Each record is disposed before the list is dropped, so ScanRecords returns null
                // afterwards.
                if (scanRecords != null)
                {
                    foreach (ScanRecord record in scanRecords)
                    {
                        record.Dispose();
                    }
                    scanRecords.Clear();
                    scanRecords = null;
                }

                if (null != timeSegmentRangeCol)
                {
                    timeSegmentRangeCol.Clear();
                    timeSegmentRangeCol = null;
                }

                if (null != acqMetaData)
                {
                    acqMetaData = null;
                }
            }
        }
        #endregion

        #endregion Public Methods

        #region Internal Properties

        internal AcquisitionMetaData AcquisitionMetaData
        {
            get { return acqMetaData; }
        }

        internal string DataDirectory
        {
            get { return dataDirectory; }
        }

        /// <summary>
        /// Built on first access from the data directory, so it needs ReadFromFile to have set that
        /// directory first. Records reach it through this property while they load.
        /// </summary>
        internal ScanRecordSchema ScanRecordSchema
        {
            get
            {
                if (scanRecordSchema == null)
                {
                    scanRecordSchema = new ScanRecordSchema(dataDirectory);
                }

                return scanRecordSchema;
            }
        }

        /// <summary>
        /// The scan, peak and profile readers are non-null only while ReadFromFile runs; when it
        /// returns they are closed and set to null.
        /// </summary>
        internal BinaryReader ScanReader
        {
            get { return scanReader; }
        }

        internal BinaryReader PeakReader
        {
            get { return peakReader; }
        }

        internal BinaryReader ProfileReader
        {
            get { return profileReader; }
        }

        internal ScanHeader ScanHeader
        {
            get { return scanHeader; }
        }

        internal List<ScanRecord> ScanRecords
        {
            get { return scanRecords; }
        }

        /// <summary>
        /// An empty collection counts as not loaded. A folder whose time-segment file is missing or
        /// unreadable is therefore parsed again on every access.
        /// </summary>
        internal RangeCollection TimeSegmentRangeCol
        {
            get
            {
                if (timeSegmentRangeCol == null || timeSegmentRangeCol.Count == 0)
                {
                    timeSegmentRangeCol = ReadTimeSegments(dataDirectory);
                }

                return timeSegmentRangeCol;
            }
        }

        /// <summary>
        /// Created once and cached; Init receives this object so it can read what was loaded.
        /// </summary>
        internal IBDAFileInformation FileInfo
        {
            get
            {
                if (fileInfo == null)
                {
                    // save for future access
                    fileInfo = new FileInfo(this);
                    // full initialization done in factory method
                    fileInfo.ScanFileInfo.Init(this);
                }

                return fileInfo;
            }
        }

        #endregion Internal Properties

        #region Public Properties

        /// <summary>
        /// Indicates if the scans of this MS acquisition data set span more than one cycle.
        /// </summary>
        internal bool CanCycleSum
        {
            get { return canCycleSum; }
        }
        #endregion Public Properties

        #region Private Methods

        #region File I/O

        /// <summary>
        /// Each TimeSegment child of the root supplies a StartTime and an EndTime in minutes. They
        /// are parsed with the invariant culture, so a period decimal separator works under any
        /// locale. Any failure, such as a missing file or a node without StartTime, is swallowed
        /// and the ranges added so far are returned, so the result can be empty or partial.
        /// </summary>
        private static RangeCollection ReadTimeSegments(string dataDir)
        {
            RangeCollection rangeCol = new RangeCollection();
            rangeCol.DataUnit = DataUnit.Minutes;
            rangeCol.DataValueType = DataValueType.Double;

            try
            {
                string mstsFile = Path.Combine(dataDir, MSTS_FILE);
                XmlDocument doc = new XmlDocument();
                // With no resolver set, external entities and DTDs referenced by the file are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load(mstsFile);
                XmlNodeList timeSegments = doc.DocumentElement.SelectNodes("TimeSegment");
                foreach (XmlNode timeSegment in timeSegments)
                {
                    XmlNode nodeStartTime = timeSegment.SelectSingleNode("StartTime");
                    XmlNode nodeEndTime = timeSegment.SelectSingleNode("EndTime");

                    IRange range = new MinMaxRange(
                        Double.Parse(nodeStartTime.InnerText, CultureInfo.InvariantCulture),
                        Double.Parse(nodeEndTime.InnerText, CultureInfo.InvariantCulture));
                    range.DataUnit = DataUnit.Minutes;
                    range.DataValueType = DataValueType.Double;

                    rangeCol.Add(range);
                }
            }
            catch (Exception)
            {
            }

            return rangeCol;
        }

        // Not used currently.   ReadTimeSegments() seems to work
        // just as fast.
        private static RangeCollection ReadTimeSegmentsFast(string dataDir)
        {
            RangeCollection rangeCol = new RangeCollection();
            rangeCol.DataUnit = DataUnit.Minutes;
            rangeCol.DataValueType = DataValueType.Double;

            try
            {
                string mstsFile = Path.Combine(dataDir, MSTS_FILE);
                StreamReader reader = new StreamReader(mstsFile);
                string content = reader.ReadToEnd();
                reader.Close();

                int startIndex = 0;
                int pos = 0;
                while (true)
                {
                    startIndex = content.IndexOf("<Start", pos);
                    if (startIndex < 0)
                    {
                        break;
                    }

                    startIndex += "<StartTime>".Length;
                    pos = content.IndexOf('<', startIndex);
                    if (pos <= startIndex)
                    {
                        continue;
                    }

                    double t0 = Double.Parse(
                        content.Substring(startIndex, pos - startIndex),
                        CultureInfo.InvariantCulture);

                    startIndex = content.IndexOf("<End", pos);
                    if (startIndex < 0)
                    {
                        continue;
                    }

                    startIndex += "<EndTime>".Length;
                    pos = content.IndexOf('<', startIndex);
                    if (pos <= startIndex)
                    {
                        continue;
                    }

                    double t1 = Double.Parse(
                        content.Substring(startIndex, pos - startIndex),
                        CultureInfo.InvariantCulture);

                    IRange range = new MinMaxRange(t0, t1);
                    range.DataValueType = rangeCol.DataValueType;
                    range.DataUnit = rangeCol.DataUnit;

                    rangeCol.Add(range);
                }
            }
            catch (Exception)
            {
                ReadTimeSegments(dataDir);
            }
            return rangeCol;
        }

        /// <summary>
        /// Returns the number of records read. A wrong file type, the absence of both spectrum
        /// files or a failing record raises ApplicationException, the last one wrapping the
        /// original error. In every case the finally block closes all readers and then sets the
        /// cycle-summing flag from whatever records were read.
        /// </summary>
        internal int ReadFromFile(string dataDirectory)
        {
            int scanCount = 0;
            try
            {
                this.dataDirectory = dataDirectory;

                string scanFile = Path.Combine(dataDirectory, SCAN_FILE);

                scanReader = CreateBinaryReaderFromMemory(scanFile);
                // Recorded before the header is read; it bounds the record loop and feeds the
                // record-count estimate.
                this.scanFileSize = scanReader.BaseStream.Length;

                scanHeader.Read(scanReader);

                // Verify that the file type is Spectrum
                if (scanHeader.FileType != ScanHeader.SpectrumFileType)
                {
                    // Only a spectrum-type scan file is accepted. Anything else stops before the
                    // spectrum files are opened, and the finally block still closes the scan
                    // reader.
                    throw new ApplicationException(
                         string.Format(CultureInfo.CurrentUICulture,
                            Resources.Msg_WrongScanFileType,
                            scanHeader.FileType.ToString(), dataDirectory));
                }

                // Read Data
                InitMzReaders();

                try
                {
                    scanCount = ReadScanData();
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(
                        string.Format(CultureInfo.CurrentUICulture,
                            Resources.Msg_ReadScanDataFailed,
                            dataDirectory),
                        ex);
                }
            }
            finally
            {
                CloseReaders();
                CheckCycles();
            }

            return scanCount;
        }

        /// <summary>
        /// The whole file is copied into a byte array and the file is closed at once, so no file
        /// handle stays open during parsing. FileShare.ReadWrite lets the file be opened while
        /// another process has it open for writing.
        /// </summary>
        private BinaryReader CreateBinaryReaderFromMemory(string filePath)
        {
            BinaryReader fileReader = new BinaryReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            byte[] bytes = fileReader.ReadBytes((int)fileReader.BaseStream.Length);
            fileReader.Close();

            BinaryReader memoryReader = new BinaryReader(new MemoryStream(bytes));
            return memoryReader;
        }

        /// <summary>
        /// Either spectrum file may be missing, but not both. Each reader is left positioned just
        /// after its header.
        /// </summary>
        private void InitMzReaders()
        {
            string peakFile = Path.Combine(dataDirectory, PEAK_FILE);
            if (File.Exists(peakFile))
            {
                peakReader = CreateBinaryReaderFromMemory(peakFile);
                ReadMZHeader(peakReader);
            }

            string profileFile = Path.Combine(dataDirectory, PRO_FILE);
            if (File.Exists(profileFile))
            {
                profileReader = CreateBinaryReaderFromMemory(profileFile);
                ReadMZHeader(profileReader);
            }

            if (peakReader == null && profileReader == null)
            {
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture, Resources.Msg_NoSpectrumFileFound, dataDirectory));
            }
        }

        /// <summary>
        /// Skips 68 bytes: a 4-byte version and the 64-byte checksum block.
        /// </summary>
        private void ReadMZHeader(BinaryReader mzReader)
        {
            mzReader.ReadInt32(); // version
            mzReader.ReadBytes(PEAK_CHECKSUM_BYTES);
        }

        /// <summary>
        /// Only PeakOnly and ProfileOnly map to a reader, and any other mode throws. The result is
        /// null if the matching file was absent.
        /// </summary>
        internal BinaryReader GetMzReader(SpectrumFormat spectrumFormat)
        {
            BinaryReader mzReader = null;
            switch (spectrumFormat.MSStorageMode)
            {
                case MSStorageMode.PeakOnly:
                    mzReader = peakReader;
                    break;
                case MSStorageMode.ProfileOnly:
                    mzReader = profileReader;
                    break;
                default:
                    throw new ApplicationException(
                        string.Format(CultureInfo.CurrentUICulture,
                            Resources.Msg_UnsupportedStorageMode,
                            spectrumFormat.MSStorageMode));
            }

            return mzReader;
        }

        /// <summary>
        /// Each reader is closed and then nulled, so a second call finds nothing left to close.
        /// </summary>
        private void CloseReaders()
        {
            if (scanReader != null)
            {
                scanReader.Close();
                scanReader = null;
            }

            if (peakReader != null)
            {
                peakReader.Close();
                peakReader = null;
            }

            if (profileReader != null)
            {
                profileReader.Close();
                profileReader = null;
            }
        }

        #endregion File I/O

        #region Read Methods

        /// <summary>
        /// Reads the scan header and all records.
        /// </summary>
        private int ReadScanData()
        {
            // The capacity estimate only presizes the list. The loop stops when ReadScanRecord
            // returns null at the end of the scan stream, and metadata is then collected from
            // whatever was read.
            int scanCount = 0;

            // Estimate number of scans and m/z per scan to save memory.
            int estimatedScanCount;
            int estimatedMZPointsPerScan;
            EstimateRecordCount(out estimatedScanCount, out estimatedMZPointsPerScan);
            scanRecords = new List<ScanRecord>(estimatedScanCount);

            // estimatedMZPointsPerScan is passed by ref and grows to the largest m/z count seen,
            // so later records get a capacity at least that large.
            while (ReadScanRecord(ref estimatedMZPointsPerScan) != null)
            {
                scanCount++;
            }

            CollectAcquisitionMetaData();

            return scanCount;
        }

        /// <summary>
        /// Estimates the number of records in the file based on the ScanRecordHeader's information.
        /// 
        /// Do not change data, or pointers in scanReader so that caller can easily continue
        /// subsequent reads.
        /// 
        /// This method is used to initialize the scanRecords list with a capacity that may reduce 
        /// the memory requirement of the read process.
        /// 
        /// Caller will use this count to preallocate a list size (List's property "Capacity") so that
        /// memory requirement in later reads is reduced.   This is an optimization that should not
        /// affect the actual number of records read and the data read.
        /// </summary>
        private void EstimateRecordCount(out int scanRecordCount, out int mzPointsPerScan)
        {
            // Calculate avg number of mz points per scan.  This'll determine the 
            // best initial size for ScanRecord.mzPoints.
            long bytesForRecords = scanFileSize - scanHeader.ScanRecordOffset;

            // Non-default case may result in fewer points being estimated.
            // for example, if scanRecordPadding != 0
            // by default, size of a mass spectrum scan record in bytes =
            //      scanRecordLength + numSpectraPerScan * spectrumRecordLength

            int scanRecordLength = ScanRecord.MRM_SCAN_RECORD_SIZE_IN_BYTES + scanHeader.ScanRecordPadding;
            int bytesPerScanRecord = scanRecordLength + ScanRecord.SPECTRUM_RECORD_SIZE_IN_BYTES * scanHeader.NumSpectraPerScan;

            // Suppose there are 1,500 bytes of records, a scan record length of 100, a spectrum
            // record size of 50 and one spectrum per scan. Then 1500 / 150 gives 10 records, and
            // (1500 - 10 * 100) / (50 * 10) gives 1 point. Both results are floored at 1, so an
            // empty or short file still yields usable capacities.
            scanRecordCount = (int)(bytesForRecords / bytesPerScanRecord);
            scanRecordCount = Math.Max(scanRecordCount, 1);

            mzPointsPerScan = (int)((bytesForRecords - scanRecordCount * scanRecordLength)
                                    / (ScanRecord.SPECTRUM_RECORD_SIZE_IN_BYTES * scanRecordCount));
            mzPointsPerScan = Math.Max(mzPointsPerScan, 1);

            // The estimate is doubled, so a record up to twice the computed size fits its initial
            // capacity; in the example, 1 becomes 2.
            mzPointsPerScan *= 2;
        }

        /// <summary>
        /// Read a ScanRecord from file.
        /// </summary>
        /// <param name="expectedMzCountPerScan">input/output:  expected num of m/z point per scan, used
        /// to allocate buffers to hold a mass spectrum scan.  The number is updated 
        /// if a scan record contains more m/z values than the current prediction.</param>
        private ScanRecord ReadScanRecord(ref int expectedMzCountPerScan)
        {
            ScanRecord record = null;

            int mzCount = 0;

            // Reading continues while any byte remains before scanFileSize.
            if (MoreScanRecordsToRead())
            {
                // Knowing scanCount and record size from fileHeader and scanHeader
                // respectively, we can compare the first int with scanRecordSize to
                // confirm that the re-interpretation is valid; but we choose not to
                // do so in this release.
                int scanType = ScanRecord.ReadScanType(scanReader);
                // The leading int of each record selects the record class. Load then consumes the
                // rest of the record from this object's readers and returns its m/z count.
                record = CreateScanRecord((MSScanType)scanType, expectedMzCountPerScan);
                mzCount = record.Load(this);

                if (mzCount > expectedMzCountPerScan)
                {
                    expectedMzCountPerScan = mzCount;
                }

                scanRecords.Add(record);
            }

            return record;
        }

        private ScanRecord CreateScanRecord(MSScanType scanType, int mzCapacity)
        {
            ScanRecord record = null;

            // Tandem, precursor, neutral-loss and multiple-reaction types get the record that
            // keeps the precursor m/z. Normal and TotalIon get the plain record, and any other
            // type throws.
            switch (scanType)
            {
                case MSScanType.Tandem:
                case MSScanType.PrecursorIonScan:
                case MSScanType.NL_Parent:
                case MSScanType.NL_Children:
                case MSScanType.MultipleReaction:
                    record = new MsMsScanRecord(mzCapacity);
                    break;
                case MSScanType.Normal:
                case MSScanType.TotalIon:
                    record = new MsScanRecord(mzCapacity);
                    break;
                default:
                    throw new ApplicationException(
                        string.Format(CultureInfo.CurrentUICulture,
                            Resources.Msg_UnsupportedScanType, scanType));
            }

            return record;
        }

        private bool MoreScanRecordsToRead()
        {
            return (scanFileSize - scanReader.BaseStream.Position) > 0;
        }

        /// <summary>
        /// Flags whether cycle summing is possible, meaning records span more than one cycle. The
        /// schema must already have been loaded by record reading, otherwise the check is skipped.
        /// </summary>
        private void CheckCycles()
        {
            // This guard also covers a ReadFromFile that failed before any record touched the
            // schema.
            if (scanRecordSchema == null || scanRecords == null)
            {
                return;
            }

            // With a cycle-number field, summing is allowed once any record's cycle differs from
            // the first record's. Cycles 3, 3, 4 set the flag true; cycles 3, 3, 3 leave it false,
            // as does an empty list.
            if (scanRecordSchema.HasCycleNumber)
            {
                canCycleSum = false;
                bool firstRecord = true;
                int firstCycle = 0;
                int cycleNumber = 0;
                foreach (ScanRecord record in scanRecords)
                {
                    cycleNumber = record.CycleNumber;
                    if (firstRecord)
                    {
                        firstCycle = cycleNumber;
                        firstRecord = false;
                    }
                    else if (firstCycle != cycleNumber)
                    {
                        canCycleSum = true;
                        break;
                    }
                }
            }
            else
            {
                // Without that field, cycle numbers are synthesized from the scan method IDs
                // instead.
                AddArcherCycleNumberHack();

            }
        }

        /// <summary>
        /// "Archer" is an Agilent TOF MS acquisition software.
        /// </summary>
        private void AddArcherCycleNumberHack()
        {
            // Old file format (AMICS?, Archer, 6210, BioConfirm?) use
            // scanId, which is "Actuals:1,2,3,4...", or "Experiment:0,1,2,0,1,2.."
            // If Experiment:, add 1 to each record's cycle number.
            bool firstRecord = true;
            int scanMethodID = 0;
            int firstScanMethodID = 0;
            int cycleNumber = 0;

            foreach (ScanRecord record in scanRecords)
            {
                scanMethodID = record.ScanMethodID;
                if (firstRecord)
                {
                    firstScanMethodID = scanMethodID;
                    firstRecord = false;
                }

                // A new cycle starts at the first record and at every record whose ID is not
                // greater than the previous one. IDs 0,1,2,0,1,2 give cycles 1,1,1,2,2,2, and the
                // final cycle 2 is below the 6 records, so summing is allowed. IDs 5,5,5 give
                // cycles 1,2,3, and 3 is not below 3, so summing is not allowed; an empty list
                // gives 0 < 0, which is also false.
                if (scanMethodID <= firstScanMethodID)
                {
                    cycleNumber++;
                }
                record.CycleNumber = cycleNumber;

                // firstScanMethodID now holds the previous record's ID, so the next comparison is
                // against the neighbouring record, not the first one.
                firstScanMethodID = scanMethodID;
            }

            canCycleSum = (cycleNumber < scanRecords.Count);
        }

        /// <summary>
        /// Scan times come from the records in list order, and the profile TIC array is left as
        /// zeros. SetData is reached through the IAcqMetaData interface.
        /// </summary>
        private void CollectAcquisitionMetaData()
        {
            int scanCount = scanRecords.Count;

            double[] times = new double[scanCount];
            double[] profileTic = new double[scanCount];
            int i = 0;
            foreach (ScanRecord record in scanRecords)
            {
                times[i] = record.ScanTime;
                profileTic[i] = 0.0;
                ++i;
            }

            // The TIC, BPI, TSIC info is not available in current
            // Qual file definitions.
            IAcqMetaData metaData = acqMetaData;
            metaData.SetData(times, profileTic, scanCount);
        }

        #endregion Read Methods

        #endregion Private Methods
    }
}
