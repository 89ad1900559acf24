/*
 * Writes one device's spectra into a scan directory file ending in .sd and a spectrum data file
 * ending in .sp, both kept open from SetDeviceInfo until Close. Every AddSpectrum updates the
 * running record count, the measured X range and the next data offset. It then rewrites both file
 * headers in place, appends the spectrum's values to the data file and appends an 80-byte scan
 * record to the directory. On the first call over a directory that already holds a full header,
 * the count, range and offset are read back so that new scans continue the existing ones. The call
 * order is constructor, SetDeviceInfo, AddSpectrum calls, then Close.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;

namespace Agilent.MassMelvavelmetry.Acquisition
{
    internal class SpectrumScanDirectory
    {
        private const string m_SpectrumScanDirectoryFileExtension = ".sd";
        private const string m_SpectrumFileExtension = ".sp";

        /// <summary>
        /// The data file header is a 4-byte type plus the 64-byte checksum buffer, so spectrum data
        /// starts at byte 68.
        /// </summary>
        private const int m_SpectrumFileHeaderSize = 68;
        /// <summary>
        /// Written into the header as m_ScanRecordOffset; AddSpectrum also requires the file to be
        /// at least this long before it reads the header back.
        /// </summary>
        private const int m_SpectrumScanDirHeaderSize = 164;

        int m_FileType;
        byte[] m_CheckSum;
        int m_FileVersion;
        int m_DeviceID;
        int m_ScanRecordOffset;
        int m_NumberOfScanRecords;
        /// <summary>
        /// NaN means no scan has been measured yet; AddSpectrum replaces it with the first scan's
        /// range.
        /// </summary>
        double m_MeasuredMinX;
        double m_MeasuredMaxX;
        int m_NumOfSpectraFormats;
        int m_SpectraFormatID;
        int m_XSamplingType;
        int m_NumberOfValuesPerPoint;

        ScanRecord m_scanRecord;

        FileStream m_fs;
        BinaryWriter m_spectrumScanDirWriter;
        FileStream m_fsSpectrumFile;
        BinaryWriter m_spectrumFileWriter;

        string m_DeviceName;
        int m_OrdinalNumber;
        string m_AcqDataDir;
        long m_CurrentOffset;
        string m_SpectrumScanDirFile;
        string m_SpectrumFile;

        bool m_bSpectrumScanDirExists;
        Dictionary<int, DataPoint> m_DataPoints;

        public SpectrumScanDirectory(string AcqDataDir)
        {
            m_FileType = SharedMSConstants.FileType_SpecDirectoryBinary;
            m_CheckSum = new byte[64];
            m_FileVersion = 1;
            m_DeviceID = 0;
            m_ScanRecordOffset = m_SpectrumScanDirHeaderSize;
            m_NumberOfScanRecords = 0;
            m_MeasuredMinX = Double.NaN;
            m_MeasuredMaxX = Double.NaN;
            m_NumOfSpectraFormats = 1;
            m_SpectraFormatID = 1;
            m_XSamplingType = 1;
            // Two values per point, matching the two descriptors added below.
            m_NumberOfValuesPerPoint = 2;
                                
            m_AcqDataDir = AcqDataDir;
            m_DataPoints = new Dictionary<int, DataPoint>();
            // The descriptors get IDs and keys 1 and 2: the first has value type 4 and uniform
            // storage, the second value type 10 and explicit storage, both doubles with an empty
            // label.
            DataPoint DP0 = new DataPoint(1, 4, (int)DataPoint.DataType.DataType_Double, 
                (int)DataPoint.StorageScheme.StorageScheme_Uniform, "");

            m_DataPoints.Add(1, DP0);

            DataPoint DP1 = new DataPoint(2, 10, (int)DataPoint.DataType.DataType_Double,
                (int)DataPoint.StorageScheme.StorageScheme_Explicit, "");
            m_DataPoints.Add(2, DP1);

            // The first spectrum lands right after the 68-byte header. Later offsets come from the
            // running sum in AddSpectrum, which starts from the file length when earlier spectra exist.
            m_CurrentOffset = m_SpectrumFileHeaderSize; // size of spectrum file header
        }
        
        public void SetDeviceInfo(string DeviceName, int OrdinalNumber, int DeviceID)
        {
            m_DeviceName = DeviceName;
            m_OrdinalNumber = OrdinalNumber;
            m_DeviceID = DeviceID;

            m_SpectrumScanDirFile = HelperFunctions.AppendDoubleBackSlash(m_AcqDataDir) + m_DeviceName + m_OrdinalNumber.ToString() + m_SpectrumScanDirectoryFileExtension;
            m_SpectrumFile = HelperFunctions.AppendDoubleBackSlash(m_AcqDataDir) + m_DeviceName + m_OrdinalNumber.ToString() + m_SpectrumFileExtension;
            // OpenOrCreate keeps existing content; the streams and writers stay open for all later
            // AddSpectrum calls and only Close releases them.
            m_fs = new FileStream(m_SpectrumScanDirFile, FileMode.OpenOrCreate);
            m_spectrumScanDirWriter = new BinaryWriter(m_fs);
            m_fsSpectrumFile = new FileStream(m_SpectrumFile, FileMode.OpenOrCreate);
            m_spectrumFileWriter = new BinaryWriter(m_fsSpectrumFile);

        }
        public void Close()
        {
            try
            {
                m_CheckSum = null;

                // Writers close before their streams so that pending output reaches the files
                // first; the checksum buffer is dropped as well, so the instance cannot write
                // again.
                if (m_spectrumFileWriter != null)
                {
                    m_spectrumFileWriter.Close();
                    m_spectrumFileWriter = null;
                }
                if (m_spectrumScanDirWriter != null)
                {
                    m_spectrumScanDirWriter.Close();
                    m_spectrumScanDirWriter = null;
                }
                if (m_fsSpectrumFile != null)
                {
                    m_fsSpectrumFile.Close();
                    m_fsSpectrumFile = null;
                }
                if (m_fs != null)
                {
                    m_fs.Close();
                    m_fs = null;
                }
            }
            catch 
            {
                throw;
            }

        }

        /// <summary>
        /// Registers one scan, updates the X range, and writes the header and the record. YArray
        /// must be non-empty: an empty array indexes [0] in ScanRecord.
        /// </summary>
        public void AddSpectrum(double ScanTime, double SamplingPeriod, double XStart, double[] YArray)
        {
            // If earlier spectra are on disk, the record count, X range and offset continue from them.
            m_bSpectrumScanDirExists = DoesSpectrumScanDirectoryExist();
            // SetDeviceInfo has already created the directory file, so it always exists here; the
            // length test is what tells a new empty file from one with a full 164-byte header.
            if (m_bSpectrumScanDirExists && m_NumberOfScanRecords == 0 && m_fs.Length >= m_SpectrumScanDirHeaderSize)
            {
                // 4 (type) + 64 (checksum) + 4 (version) + 4 (device ID) + 4 (scan record offset)
                // = 80, the position of the record count, which the two X range doubles follow.
                m_fs.Seek(4 + m_CheckSum.GetLength(0) + 4 + 4 + 4, SeekOrigin.Begin);
                // The reader is not closed, because closing a BinaryReader closes m_fs, which the
                // writer keeps using.
                BinaryReader reader = new BinaryReader(m_fs);
                m_NumberOfScanRecords = reader.ReadInt32();
                m_MeasuredMinX = reader.ReadDouble();
                m_MeasuredMaxX = reader.ReadDouble();
                // New data continues at the end of the data file: after the header and one
                // 100-point spectrum that is 68 + 816 = 884.
                m_CurrentOffset = Math.Max(m_CurrentOffset, m_fsSpectrumFile.Length);
            }

            m_scanRecord = new ScanRecord();
            // Pre-increment makes scan IDs start at 1 and keeps the count equal to the last ID.
            m_scanRecord.AddSpectrum(++m_NumberOfScanRecords, m_CurrentOffset, ScanTime, SamplingPeriod, m_SpectraFormatID, XStart, YArray);
            // Each spectrum takes XStart and SamplingPeriod plus its Y values, 8 bytes each, the
            // same as ScanRecord's byte count; 100 points advance the offset by 816.
            m_CurrentOffset += ((YArray.GetLength(0)+2)*8);
            if (Double.IsNaN(m_MeasuredMinX))
            {
                m_MeasuredMinX = XStart;
            }
            else
            {
                m_MeasuredMinX = Math.Min(m_MeasuredMinX, XStart);
            }

            if (Double.IsNaN(m_MeasuredMaxX))
            {
                // For XStart 100, period 0.5 and 5 points the scan ends at 102, and the stored
                // maximum only grows from there.
                m_MeasuredMaxX = XStart + ((YArray.GetLength(0) - 1) * SamplingPeriod);
            }
            else
            {
                m_MeasuredMaxX = Math.Max(m_MeasuredMaxX, XStart + ((YArray.GetLength(0) - 1) * SamplingPeriod));
            }

            // Runs after the count and range are updated so that the rewritten header already
            // includes this scan.
            WriteSpectrumInfo();

            m_scanRecord.Close();
            m_scanRecord = null;

        }

        private void WriteSpectrumInfo()
        {
            try
            {
                // Both headers are rewritten from position 0 for every spectrum, over the previous
                // header.
                m_spectrumFileWriter.BaseStream.Seek(0, SeekOrigin.Begin);
                m_spectrumScanDirWriter.BaseStream.Seek(0, SeekOrigin.Begin);


                int spectrumFileType = (int)FileTypes.SpectrumType1;
                m_spectrumFileWriter.Write(spectrumFileType);
                m_spectrumFileWriter.Write(m_CheckSum);
                m_spectrumFileWriter.BaseStream.Seek(0, SeekOrigin.End);

                // The fixed header fields take 116 bytes, and each descriptor from m_DataPoints
                // follows them.
                m_spectrumScanDirWriter.Write(m_FileType);
                m_spectrumScanDirWriter.Write(m_CheckSum);
                m_spectrumScanDirWriter.Write(m_FileVersion);
                m_spectrumScanDirWriter.Write(m_DeviceID);
                m_spectrumScanDirWriter.Write(m_ScanRecordOffset);
                m_spectrumScanDirWriter.Write(m_NumberOfScanRecords);
                m_spectrumScanDirWriter.Write(m_MeasuredMinX);
                m_spectrumScanDirWriter.Write(m_MeasuredMaxX);
                m_spectrumScanDirWriter.Write(m_NumOfSpectraFormats);
                m_spectrumScanDirWriter.Write(m_SpectraFormatID);
                m_spectrumScanDirWriter.Write(m_XSamplingType);
                m_spectrumScanDirWriter.Write(m_NumberOfValuesPerPoint);

                DataPoint DP;
                foreach(KeyValuePair<int, DataPoint> item in m_DataPoints)
                {
                    DP = item.Value;
                    DP.WriteDataPointInfo(m_spectrumScanDirWriter);
                }

                // The scan record goes after everything already in the directory, and ScanRecord
                // itself seeks the data file to its end.
                m_spectrumScanDirWriter.BaseStream.Seek(0, SeekOrigin.End);
                m_scanRecord.WriteScanInfo(m_spectrumScanDirWriter, m_spectrumFileWriter);

                // Flushing the writers and then the streams puts each spectrum on disk while the
                // files stay open.
                m_spectrumFileWriter.Flush();
                m_spectrumScanDirWriter.Flush();
                m_fsSpectrumFile.Flush();
                m_fs.Flush();

            }
            catch
            {
                throw;
            }
        }

        private bool DoesSpectrumScanDirectoryExist()
        {
            if (File.Exists(m_SpectrumScanDirFile))
            {
                return true;
            }

            return false;
        }

        private int GetNumberOfScanRecords()
        {
            FileStream fs = null;
            BinaryReader br = null;

            int NumberOfScanRecords = 0;
            try
            {
                fs = new FileStream(m_SpectrumScanDirFile, FileMode.Open);
                br = new BinaryReader(fs);

                int seekOffset = 4 + m_CheckSum.GetLength(0) + 4 + 4 + 4;
                Debug.Print("Seek to Position = " + seekOffset.ToString());
                br.BaseStream.Seek(seekOffset, SeekOrigin.Begin);

                NumberOfScanRecords = br.ReadInt32();
                Debug.Print("Number of ScanRecords = " + NumberOfScanRecords.ToString());
            }
            catch
            {
                throw;
            }
            finally
            {
                if (br != null)
                {
                    br.Close();
                    br = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
            return NumberOfScanRecords;
        }

        private long GetNextOffsetInSpectrumFile()
        {
            FileStream fs = null;
            long length = 0;
            try
            {
                if (File.Exists(m_SpectrumFile))
                {
                    fs = File.OpenRead(m_SpectrumFile);
                    length = fs.Length;
                }
                else
                {
                    length = m_SpectrumFileHeaderSize;
                    Debug.Print("Next Offset = " + length.ToString());
                }

            }
            catch 
            {
                throw;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
            return length;
        }

    }
}
