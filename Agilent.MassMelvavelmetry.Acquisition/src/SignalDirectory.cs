/*
 * Writes one device's signals and chromatograms into two files in the AcqData folder: a directory
 * file named from the device name, the ordinal number and .cd, and a data file ending in .cg.
 * SetDeviceInfo must be called before AddSignal to set these paths. When the directory already
 * exists, each AddSignal reads the signal count and the next data offset back from the files. It
 * then reopens both files, rewrites their headers in place, stores the Y data at the offset and
 * appends a directory entry. Nothing stays open between calls.
 */
using System;
using System.Diagnostics;
using System.IO;
namespace Agilent.MassMelvavelmetry.Acquisition
{
    internal class SignalDirectory
    {
        private const string m_ChromatogramDirectoryFileExtension = ".cd";
        private const string m_ChromatogramFileExtension = ".cg";
        /// <summary>
        /// The data file header is a 4-byte file type followed by the 64-byte checksum buffer, so
        /// the first signal's data starts at byte 68.
        /// </summary>
        private const int m_ChromatoramFileHeaderSize = 68;

        int m_FileType;
        byte[] m_CheckSum;
        int m_FileVersion;
        int m_DeviceID;
        int m_NumberOfSignals;
        SignalInfo m_sigInfo;
        string m_DeviceName;
        int m_OrdinalNumber;
        string m_AcqDataDir;
        long m_CurrentOffset;
        string m_SignalDirFile;
        string m_ChromFile;
        bool m_bSignalDirExists;

        public SignalDirectory(string AcqDataDir)
        {
            m_FileType = SharedMSConstants.FileType_ChromDirectoryBinary;
            m_CheckSum = new byte[64];
            m_FileVersion = 1;
            m_DeviceID = 0;
            m_NumberOfSignals = 0;
            m_CurrentOffset = m_ChromatoramFileHeaderSize; // size of chromatogram file header

            m_AcqDataDir = AcqDataDir;
        }

        public void Close()
        {
            // Close ends the use of this instance, because every header write needs the checksum
            // buffer it drops.
            m_CheckSum = null;
            if (m_sigInfo != null)
            {
                m_sigInfo.Close();
                m_sigInfo = null;
            }
        }
        public void SetDeviceInfo(string DeviceName, int OrdinalNumber, int DeviceID)
        {
            m_DeviceName = DeviceName;
            m_OrdinalNumber = OrdinalNumber;
            m_DeviceID = DeviceID;
            // For device Pump, ordinal 1 and folder C:\Run1\AcqData this gives
            // C:\Run1\AcqData\Pump1.cd; the data file gets the same name with .cg.
            m_SignalDirFile = HelperFunctions.AppendDoubleBackSlash(m_AcqDataDir) + m_DeviceName + m_OrdinalNumber.ToString() + m_ChromatogramDirectoryFileExtension;
            m_ChromFile = HelperFunctions.AppendDoubleBackSlash(m_AcqDataDir) + m_DeviceName + m_OrdinalNumber.ToString() + m_ChromatogramFileExtension;
        }

        public void AddSignal(string Name, string Description, int Type, double XStart, double XDelta, string YAxisLabel,
            double[] YArray)
        {
            // The existence check runs on every call, so after the first write the count and
            // offset always come from disk rather than from these fields.
            m_bSignalDirExists = DoesSignalDirectoryExist();
            if (m_bSignalDirExists)
            {
                m_NumberOfSignals = GetNumberOfSignals();
                m_CurrentOffset = GetNextOffsetInChromFile();
            }

            m_sigInfo = new SignalInfo();
            m_sigInfo.AddSignal(Name, Description, m_CurrentOffset, Type, XStart, XDelta, YAxisLabel, YArray);
            // The count is raised before the write so that the rewritten header already includes
            // the new signal.
            m_NumberOfSignals++;
            WriteSignalInfo();

            m_sigInfo.Close();
            m_sigInfo = null;

        }

        private void WriteSignalInfo()
        {
            FileStream fsSignal = null;
            BinaryWriter br = null;

            FileStream fsChrom = null;
            BinaryWriter bw = null;

            try
            {
                // OpenOrCreate keeps existing content, so the header writes at position 0
                // overwrite the old header in place and earlier entries and data survive.
                fsSignal = new FileStream(m_SignalDirFile, FileMode.OpenOrCreate);
                br = new BinaryWriter(fsSignal);
                fsChrom = new FileStream(m_ChromFile, FileMode.OpenOrCreate);
                bw = new BinaryWriter(fsChrom);

                int chromFileType = (int)FileTypes.ChromatogramType1;

                bw.Write(chromFileType);
                bw.Write(m_CheckSum);
                // The data writer is left at the end, but SignalInfo.WriteSignalInfo seeks to the
                // signal's own offset before it writes.
                bw.BaseStream.Seek(0, SeekOrigin.End);


                // The directory header holds the file type, 64 checksum bytes, version, device ID
                // and signal count, 80 bytes in all; GetNumberOfSignals reads the count back from
                // byte 76.
                br.Write(m_FileType);
                br.Write(m_CheckSum);
                br.Write(m_FileVersion);
                br.Write(m_DeviceID);
                br.Write(m_NumberOfSignals);
                // New entries go after the header and after all earlier entries.
                br.BaseStream.Seek(0, SeekOrigin.End);
                m_sigInfo.WriteSignalInfo(br, bw);


            }
            catch
            {
                throw;
            }
            finally
            {
                // Writers close before their streams so that any pending writer output is flushed
                // first.
                if (bw != null)
                {
                    bw.Close();
                    bw = null;
                }
                if (br != null)
                {
                    br.Close();
                    br = null;
                }
                if (fsChrom != null)
                {
                    fsChrom.Close();
                    fsChrom = null;
                }
                if (fsSignal != null)
                {
                    fsSignal.Close();
                    fsSignal = null;
                }

            }
        }
        private bool DoesSignalDirectoryExist()
        {
            if (File.Exists(m_SignalDirFile))
            {
                return true;
            }
            return false;
        }
        private int GetNumberOfSignals()
        {
            FileStream fs = null;
            BinaryReader br = null;

            // Any failure to open or read leaves this at 0, because the catch below swallows the
            // exception.
            int NumberOfSignals = 0;
            try
            {
                fs = new FileStream(m_SignalDirFile, FileMode.Open);
                br = new BinaryReader(fs);

                // 4 (file type) + 64 (checksum) + 4 (version) + 4 (device ID) = 76, the position
                // of the signal count.
                int seekOffset = 4 + m_CheckSum.GetLength(0) + 4 + 4;
                Debug.Print("Seek to Position = " + seekOffset.ToString());
                br.BaseStream.Seek(seekOffset, SeekOrigin.Begin);

                NumberOfSignals = br.ReadInt32();
                Debug.Print("Number of Signals = " + NumberOfSignals.ToString());
            }
            catch
            {
            }
            finally
            {
                if (br != null)
                {
                    br.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return NumberOfSignals;
        }

        private long GetNextOffsetInChromFile()
        {
            FileStream fs = null;
            long length = 0;
            try
            {
                // The next offset is the current data file length; one 10-point signal after the
                // 68-byte header gives 68 + 16 + 80 = 164. With no data file the header size is
                // used, and a failure yields 0.
                if (File.Exists(m_ChromFile))
                {
                    fs = File.OpenRead(m_ChromFile);
                    length = fs.Length;
                }
                else
                {
                    length = m_ChromatoramFileHeaderSize;
                    Debug.Print("Next Offset = " + length.ToString());
                }

            }
            catch
            {
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return length;
        }

    }
}
