/*
 * Is the abstract base for one scan record read from a binary scan file. Load reads the fixed
 * header fields, lets the subclass read its optional fields, skips the record padding, and then
 * reads the scan's spectrum records. For stepped formats, this class itself decodes each spectrum
 * into SpectrumData as a start m/z, a step and an abundance array. Other sampling types are handed
 * to the subclass through ReadMzPoints. Subclasses also supply the ion polarity and the filter
 * tests. Any short read is reported as an ApplicationException carrying the scan ID.
 */
using System;
using System.Globalization;
using System.IO;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;


namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    internal abstract class ScanRecord : IDisposable
    {
        internal const int MRM_SCAN_RECORD_SIZE_IN_BYTES = 96;
        /// <summary>
        /// This equals the bytes consumed per spectrum record in ReadSpectrum: int, long, two ints
        /// and four doubles give 4+8+4+4+32=52.
        /// </summary>
        internal const int SPECTRUM_RECORD_SIZE_IN_BYTES = 52;
        internal const int DEFAULT_CAPACITY = 2;


        // normal ScanRecord fields

        int scanID;
        int scanMethodID;
        double scanTime;
        int scanType;
        double tic;

        /// <summary>
        /// Set to -1 by the constructor; the CycleNumber setter assigns the real value later.
        /// </summary>
        protected int cycleNumber;
        /// <summary>
        /// Stays null until a stepped spectrum is decoded, and is overwritten by each later stepped
        /// spectrum of the same scan.
        /// </summary>
        protected SpectrumData spectrumData;


        internal abstract int IonPolarity { get; }

        /// <summary>
        /// Called by Load after the required header fields and before the padding skip, so
        /// subclasses must leave the reader right after their own fields.
        /// </summary>
        protected abstract void ReadOptionalFields(MSScanData scanData);
        /// <summary>
        /// Receives spectrum records whose sampling type is MRM or StandardMSWithAverageMzPoints,
        /// with the reader, the absolute offset and the point count.
        /// </summary>
        protected abstract void ReadMzPoints(
            SpectrumFormat spectrumFormat,
            BinaryReader mzReader,
            long offset,
            int pointCount);

        internal abstract bool IsAcceptedBy(ChromatogramFilter filter);
        internal abstract bool IsAcceptedBy(SpectrumFilter filter);


        /// <summary>
        /// Chains to the capacity constructor with DEFAULT_CAPACITY.
        /// </summary>
        internal ScanRecord()
            : this(DEFAULT_CAPACITY)
        {
        }

        /// <summary>
        /// The capacity argument is not used; only the cycle number and spectrum data are set.
        /// </summary>
        internal ScanRecord(int capacity)
        {
            cycleNumber = -1;
            spectrumData = null;
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing && spectrumData != null)
            {
                // Disposing only drops the reference to the spectrum data.
                spectrumData = null;
            }
        }

        internal int ScanID
        {
            get { return scanID; }
        }

        internal int ScanMethodID
        {
            get { return scanMethodID; }
        }

        internal double ScanTime
        {
            get { return scanTime; }
        }

        internal int ScanType
        {
            get { return scanType; }
        }

        internal double TIC
        {
            get { return tic; }
        }


        internal int CycleNumber
        {
            get { return cycleNumber; }
            set { cycleNumber = value; }
        }

        internal SpectrumData SpectrumData
        {
            get { return spectrumData; }
        }

        /// <summary>
        /// The scan reader must be positioned at the start of this record; on return it sits after
        /// the last spectrum record of the scan.
        /// </summary>
        internal int Load(MSScanData scanData)
        {
            BinaryReader reader = scanData.ScanReader;
            try
            {
                ReadRequiredFields(reader);
                ReadOptionalFields(scanData);
                // Skips the per-record padding from the scan header, so the spectrum records that
                // follow are read from the correct position.
                reader.BaseStream.Seek(scanData.ScanHeader.ScanRecordPadding, SeekOrigin.Current);
            }
            catch (EndOfStreamException)
            {
                // End of stream in the header or optional fields becomes an ApplicationException
                // that names the scan ID read so far.
                throw new ApplicationException(
                    String.Format(
                    CultureInfo.CurrentUICulture,
                    Resources.Msg_EOFInScanRecord,
                    scanID));
            }

            // Returns the largest point count among this scan's spectra.
            return ReadSpectrum(scanData);
        }

        internal static int ReadScanType(BinaryReader reader)
        {
            // The scan type follows five header fields, three ints and a double plus one int
            // (4+4+4+8+4), so it starts 24 bytes in.
            int typeOffset = 24;
            reader.BaseStream.Seek(typeOffset, SeekOrigin.Current);
            int scanType = reader.ReadInt32();
            // Seeks back by 28 bytes, the 24 skipped plus the int just read, so the reader is left
            // where it started and Load can still read the record.
            reader.BaseStream.Seek(-(typeOffset + sizeof(int)), SeekOrigin.Current);
            return scanType;
        }

        /// <summary>
        /// Reads 52 bytes in total; the values that are read without being kept still have to be
        /// consumed to keep the stream aligned.
        /// </summary>
        protected void ReadRequiredFields(BinaryReader reader)
        {
            scanID = reader.ReadInt32();
            scanMethodID = reader.ReadInt32();
            reader.ReadInt32();
            scanTime = reader.ReadDouble();
            reader.ReadInt32();
            scanType = reader.ReadInt32();
            tic = reader.ReadDouble();
            reader.ReadDouble();
            reader.ReadDouble();
        }

        protected int ReadSpectrum(MSScanData scanData)
        {
            BinaryReader scanReader = scanData.ScanReader;
            int pointFormatId = -1;
            int maxSpectrumLength = 0;
            // The number of spectrum records read for each scan is fixed by the scan header.
            int spectrumPerScan = scanData.ScanHeader.NumSpectraPerScan;
            try
            {
                int spectrumID;
                for (spectrumID = 0; spectrumID < spectrumPerScan; spectrumID++)
                {
                    // Kept outside the loop body so that the error message can report the format
                    // ID of the spectrum that was cut short.
                    pointFormatId = scanReader.ReadInt32();
                    long offset = scanReader.ReadInt64();
                    scanReader.ReadInt32();
                    int pointCount = scanReader.ReadInt32();
                    scanReader.ReadDouble();
                    scanReader.ReadDouble();
                    scanReader.ReadDouble();
                    scanReader.ReadDouble();
                    // Format IDs in the file are shifted down by one before lookup; for example,
                    // ID 1 selects format index 0.
                    SpectrumFormat spectrumFormat =
                        scanData.ScanHeader.GetSpectrumFormat(pointFormatId - 1);
                    // When there is no m/z reader for this format, the record is still consumed
                    // and its point count still counts toward the maximum, but no spectrum data is
                    // decoded.
                    BinaryReader mzReader = scanData.GetMzReader(spectrumFormat);
                    if (mzReader != null)
                    {
                        switch (spectrumFormat.XSamplingType)
                        {
                            case XSamplingType.StandardMS:
                            case XSamplingType.StandardMSBinary:
                                ReadSteppedMzSequence(
                                    spectrumFormat,
                                    mzReader,
                                    offset,
                                    pointCount);
                                break;
                            case XSamplingType.MRM:
                                ReadMzPoints(
                                    spectrumFormat,
                                    mzReader,
                                    offset,
                                    pointCount);
                                break;
                            case XSamplingType.StandardMSWithAverageMzPoints:
                                ReadMzPoints(
                                    spectrumFormat,
                                    mzReader,
                                    offset,
                                    pointCount);
                                break;

                            default:
                                // A sampling type outside the four handled here stops the load.
                                throw new ApplicationException(
                                    String.Format(
                                    CultureInfo.CurrentUICulture,
                                    Resources.Msg_BadSamplingType,
                                    spectrumFormat.XSamplingType));
                        }
                    }
                    // For example, spectra of 120 and 300 points return 300, even when the
                    // 300-point spectrum had no reader.
                    if (pointCount > maxSpectrumLength)
                    {
                        maxSpectrumLength = pointCount;
                    }
                }
            }
            catch (EndOfStreamException)
            {
                throw new ApplicationException(
                    String.Format(
                    CultureInfo.CurrentUICulture,
                    Resources.Msg_EOFInSpectrumRecord,
                    scanID,
                    pointFormatId));
            }

            return maxSpectrumLength;
        }


        private void ReadSteppedMzSequence(
            SpectrumFormat spectrumFormat, BinaryReader mzReader, long offset, int pointCount)
        {
            // The offset is absolute, so the seek is made relative to the current position; for
            // example, from position 100 to offset 40 it seeks by -60.
            long mzPosition = mzReader.BaseStream.Position;
            if (mzPosition != offset)
            {
                mzReader.BaseStream.Seek(offset - mzPosition, SeekOrigin.Current);
            }
            double firstStep;
            double stepSize;
            // The first point-value format decides whether the start m/z and the step are stored
            // as single-precision values (4 bytes each) or as doubles (8 bytes each).
            if (DataFileValueDataType.Float == spectrumFormat.PointValueFormats[0].DataType)
            {
                firstStep = (double)mzReader.ReadSingle();
                stepSize = (double)mzReader.ReadSingle();
            }
            else
            {
                firstStep = mzReader.ReadDouble();
                stepSize = mzReader.ReadDouble();
            }
            // The second point-value format picks the abundance element type; any other type
            // leaves spectrumData as it was.
            switch (spectrumFormat.PointValueFormats[1].DataType)
            {
                case DataFileValueDataType.Int:
                    ReadAbundanceAsInt(mzReader, firstStep, stepSize, pointCount);
                    break;
                case DataFileValueDataType.Float:
                    ReadAbundanceAsFloat(mzReader, firstStep, stepSize, pointCount);
                    break;
                case DataFileValueDataType.Double:
                    ReadAbundanceAsDouble(mzReader, firstStep, stepSize, pointCount);
                    break;
            }
        }

        private void ReadAbundanceAsInt(
            BinaryReader mzReader, double mz, double stepSize, int pointCount)
        {
            byte[] pointBytes = ReadPointBytes(mzReader, pointCount, 4); //sizeof(int) is 4
            int[] abundanceArray = new int[pointCount];
            // BlockCopy copies the raw bytes straight into the typed array in machine byte order,
            // and pointBytes.Length is already pointCount times 4.
            Buffer.BlockCopy(pointBytes, 0, abundanceArray, 0, pointBytes.Length);
            spectrumData = new SteppedSpectrumDataInt(mz, stepSize, abundanceArray);
        }

        private void ReadAbundanceAsFloat(
            BinaryReader mzReader, double mz, double stepSize, int pointCount)
        {
            byte[] pointBytes = ReadPointBytes(mzReader, pointCount, 4); //sizeof(float) is 4
            float[] abundanceArray = new float[pointCount];
            Buffer.BlockCopy(pointBytes, 0, abundanceArray, 0, pointBytes.Length);
            spectrumData = new SteppedSpectrumDataFloat(mz, stepSize, abundanceArray);
        }

        private void ReadAbundanceAsDouble(
            BinaryReader mzReader, double mz, double stepSize, int pointCount)
        {
            byte[] pointBytes = ReadPointBytes(mzReader, pointCount, 8); //sizeof(double) is 8
            double[] abundanceArray = new double[pointCount];
            Buffer.BlockCopy(pointBytes, 0, abundanceArray, 0, pointBytes.Length);
            spectrumData = new SteppedSpectrumDataDouble(mz, stepSize, abundanceArray);
        }

        private static byte[] ReadPointBytes(BinaryReader reader, int pointCount, int pointSize)
        {
            // The product is computed in long so that it cannot overflow; for example, 600,000,000
            // points of 4 bytes gives 2.4e9, which is above int.MaxValue and is rejected.
            long numBytes = (long)pointCount * pointSize;
            Stream stream = reader.BaseStream;
            // A negative count, a size too large for one array, or more bytes than remain in the
            // stream all raise EndOfStreamException. ReadSpectrum turns that into an
            // ApplicationException that names the scan and the format.
            if (pointCount < 0
                || numBytes > int.MaxValue
                || numBytes > stream.Length - stream.Position)
            {
                throw new EndOfStreamException();
            }
            byte[] bytes = reader.ReadBytes((int)numBytes);
            // ReadBytes can return fewer bytes than asked, so a short result is treated as end of
            // stream.
            if (bytes.Length != numBytes)
            {
                throw new EndOfStreamException();
            }
            return bytes;
        }
    }
}
