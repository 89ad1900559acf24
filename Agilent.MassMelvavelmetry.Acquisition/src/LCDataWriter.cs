/*
 * Exposes to COM a writer that stores LC device data (signals, chromatograms and spectra) under a
 * data directory's AcqData folder. A caller opens a data directory with Open, then for each device
 * calls StartDevice, any number of AddSignal, AddChromatogram or AddSpectrum calls, and EndDevice,
 * and finishes with Close. Open creates the DevicesManager that StartDevice requires and that
 * EndDevice uses to register and write the device. The signal and spectrum directory objects are
 * created on a device's first data call and are closed and dropped by EndDevice, so the next
 * device gets fresh ones. A bit flag records which kinds of data the current device stored.
 */
using System;

using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using Agilent.MassMelvavelmetry.Acquisition;

namespace Agilent.MassMelvavelmetry.Acquisition
{
    /// <summary>
    /// ComVisible with AutoDispatch exposes the class to COM clients through a late-bound IDispatch
    /// class interface, registered under the GUID in ClassId.
    /// </summary>
    [ComVisible(true),
     Guid(LCDataWriter.ClassId),
     ClassInterface(ClassInterfaceType.AutoDispatch)]
    public sealed class LCDataWriter : ILCDataWriter  
    {
        /// <summary>
        /// The COM class identifier; clients that create the object by this GUID depend on it
        /// staying the same.
        /// </summary>
        internal const string ClassId = "B7FFE4E6-185D-4f86-8DB6-3A85FCDC544D";

        int m_DeviceID;
        /// <summary>
        /// Created by Open and released by Close; every device call goes through it, so calls made
        /// outside an Open and Close pair fail.
        /// </summary>
        DevicesManager m_DevicesMgr;
        int m_DeviceType;

        SignalDirectory m_SignalDirectory;
        SpectrumScanDirectory m_SpectraScanDirectory;

        string m_DataFileName;
        string m_AcqDataDir;
        string m_DeviceXMLFile;

        string m_DeviceName;
        string m_ModelNumber;
        int m_OrdinalNumber;
        string m_SerialNumber;

        /// <summary>
        /// Bit set of stored data kinds for the current device: 1 for signals, 2 for chromatograms,
        /// 4 for spectra, so a device with signals and spectra ends with 5.
        /// </summary>
        int m_StoredDataTypeFlag;

        public LCDataWriter()
        {
            m_DeviceID = 0;

            m_SignalDirectory = null;
            m_SpectraScanDirectory = null;

            GC.TS = new TraceSwitch("LCDW", "Debugging");

        }

        void ILCDataWriter.StartDevice(string DeviceName, string ModelNumber, int OrdinalNumber,
                string SerialNumber, int DeviceTypeID)
        {
            try
            {
                // Fails with an explicit message when Open has not run or when Close has already
                // released the manager.
                if (m_DevicesMgr == null)
                {
                    throw new NullReferenceException("Devices Manager pointer is null. Check is Open was called.");
                }

                m_DeviceName = DeviceName;
                m_ModelNumber = ModelNumber;
                m_OrdinalNumber = OrdinalNumber;
                m_SerialNumber = SerialNumber;
                // The incoming type ID is translated before it is stored, and EndDevice passes the
                // translated value to AddDevice.
                m_DeviceType = GetDeviceType(DeviceTypeID);
                
                m_StoredDataTypeFlag = 0; // no data stored

            }
            catch
            {
                throw;
            }
        }

        void ILCDataWriter.AddChromatogram(string Name, string Description, double XStart, double XDelta, string YAxisLabel,
            double[] YArray)
        {
            try
            {
                // The device ID and the signal directory are set up once per device, on the first
                // signal or chromatogram; later calls reuse them until EndDevice clears the
                // directory.
                if (m_SignalDirectory == null)
                {
                    m_DeviceID = m_DevicesMgr.GetDeviceID(m_DeviceName, m_OrdinalNumber);
                    m_SignalDirectory = new SignalDirectory(m_AcqDataDir);
                    m_SignalDirectory.SetDeviceInfo(m_DeviceName, m_OrdinalNumber, m_DeviceID);
                }
                // Type 2 marks the entry as a chromatogram and matches the flag bit set next.
                m_SignalDirectory.AddSignal(Name, Description, 2, XStart, XDelta, YAxisLabel, YArray);
                m_StoredDataTypeFlag |= 2;
                
            }
            catch
            {
                throw;
            }
        }

        void ILCDataWriter.AddSignal(string Name, string Description, double XStart, double XDelta, string YAxisLabel,
            double[] YArray)
        {
            try
            {
                if (m_SignalDirectory == null)
                {
                    m_DeviceID = m_DevicesMgr.GetDeviceID(m_DeviceName, m_OrdinalNumber);
                    m_SignalDirectory = new SignalDirectory(m_AcqDataDir);
                    m_SignalDirectory.SetDeviceInfo(m_DeviceName, m_OrdinalNumber, m_DeviceID);
                }
                // Type 1 marks a plain signal; AddSignal and AddChromatogram share one signal
                // directory and therefore the same .cd and .cg files.
                m_SignalDirectory.AddSignal(Name, Description, 1, XStart, XDelta, YAxisLabel, YArray);
                m_StoredDataTypeFlag |= 1;
            }
            catch
            {
                throw;
            }
        }

        void ILCDataWriter.AddSpectrum(double ScanTime, double SamplingPeriod, double XStart, double[] YArray)
        {
            try
            {

                // Spectra use their own directory object, created on the device's first spectrum
                // whether or not signals were added.
                if (m_SpectraScanDirectory == null)
                {
                    m_DeviceID = m_DevicesMgr.GetDeviceID(m_DeviceName, m_OrdinalNumber);
                    m_SpectraScanDirectory = new SpectrumScanDirectory(m_AcqDataDir);
                    m_SpectraScanDirectory.SetDeviceInfo(m_DeviceName, m_OrdinalNumber, m_DeviceID);

                }

                m_SpectraScanDirectory.AddSpectrum(ScanTime, SamplingPeriod, XStart, YArray);
                m_StoredDataTypeFlag |= 4;

            }
            catch
            {
                throw;
            }

        }
        void ILCDataWriter.EndDevice()
        {
            try
            {
                // The device is registered with the flag built by the data calls and a delay of 0,
                // and the manager is written before the data directories are closed.
                m_DevicesMgr.AddDevice(m_DeviceName, m_ModelNumber, m_OrdinalNumber, m_SerialNumber, m_DeviceType, m_StoredDataTypeFlag, 0);

                m_DevicesMgr.Write();


                // Dropping the directory references makes the next device's first data call create
                // new ones for its own name and ordinal number.
                if (m_SignalDirectory != null)
                {
                    m_SignalDirectory.Close();
                    m_SignalDirectory = null;
                }

                if (m_SpectraScanDirectory != null)
                {
                    m_SpectraScanDirectory.Close();
                    m_SpectraScanDirectory = null;
                }
            }
            catch
            {
                throw;
            }
        }

        void ILCDataWriter.Open(string DataFileName)
        {
            try
            {
                Trace.WriteLine("LCDW:OpenDatafile");
                    
                // The argument must name an existing directory that contains an AcqData
                // subdirectory; a missing level raises FileNotFoundException carrying the missing
                // path.
                if (!Directory.Exists(DataFileName))
                {
                    Trace.WriteLine("Data Directory does not exist: ");
                    throw new FileNotFoundException("Data Directory does not exist: ", DataFileName);
                }
                DataFileName = HelperFunctions.AppendDoubleBackSlash(DataFileName);
                // For example C:\Run1 becomes C:\Run1\AcqData, the folder handed to the manager
                // and to every signal and spectrum directory.
                m_AcqDataDir = DataFileName + "AcqData";

                if (!Directory.Exists(m_AcqDataDir))
                {
                    Trace.WriteLine("AcqData Directory does not exist: ");
                    throw new FileNotFoundException("AcqData Directory does not exist: ", m_AcqDataDir);
                }

                m_DevicesMgr = new DevicesManager();
                Trace.WriteLine("LCDW::BeforeInit");
                m_DevicesMgr.Init(m_AcqDataDir);
                Trace.WriteLine("LCDW::AfterInit");

            }
            catch
            {
                throw;
            }

        }

        void ILCDataWriter.Close()
        {

            try
            {
                // Only the manager is released here, because EndDevice closes the signal and
                // spectrum directories; the null check lets Close run more than once.
                if (m_DevicesMgr != null)
                {
                    m_DevicesMgr.Close();
                    m_DevicesMgr = null;
                }

            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Maps an IMO type ID to the shared device-type constant; the column case maps to -1, and
        /// an ID outside the listed cases is returned as it is.
        /// </summary>
        private int GetDeviceType(int TypeID)
        {
            switch (TypeID)
            {
                case IMOTypeIDs.LC1100_ALS_DD:
                    return SharedMSConstants.DeviceType_ALS;

                case IMOTypeIDs.LC1100_WPS_DD:
                    return SharedMSConstants.DeviceType_WellPlateSampler;

                case IMOTypeIDs.LC1100_ISOPUMP_DD:
                    return SharedMSConstants.DeviceType_IsocraticPump;

                case IMOTypeIDs.LC1100_BINARYPUMP_DD:
                    return SharedMSConstants.DeviceType_BinaryPump;

                case IMOTypeIDs.LC1100_QUARTPUMP_DD:
                    return SharedMSConstants.DeviceType_QuaternaryPump;

                case IMOTypeIDs.LC1100_MICROPUMP_DD:
                    return SharedMSConstants.DeviceType_CapillaryPump;

                case IMOTypeIDs.LC1100_COLUMN_DD:
                    return -1;

                case IMOTypeIDs.LC1100_THERMOCOLUMN_DD:
                    return SharedMSConstants.DeviceType_ThermostattedColumnCompartment;

                case IMOTypeIDs.LC1100_DAD_DD:
                    return SharedMSConstants.DeviceType_DiodeArrayDetector;

                case IMOTypeIDs.LC1100_VWD_DD:
                    return SharedMSConstants.DeviceType_VariableWavelengthDetector;

                case IMOTypeIDs.LC1100_MWD_DD:
                    return SharedMSConstants.DeviceType_MultiWavelengthDetector;

                case IMOTypeIDs.ADC35900E_DD:
                    return SharedMSConstants.DeviceType_AnalogDigitalConverter;

                case IMOTypeIDs.LC1100_MICROWPS_DD:
                    return SharedMSConstants.DeviceType_MicroWellPlateSampler;

                case IMOTypeIDs.CTC_PAL_DD:
                    return SharedMSConstants.DeviceType_CTC;

                case IMOTypeIDs.LC1100_NANOPUMP_DD:
                    return SharedMSConstants.DeviceType_NanoPump;

                case IMOTypeIDs.LC1100_CANVALVE_DD:
                    return SharedMSConstants.DeviceType_CANValves;

                case IMOTypeIDs.LC1100_CHIPCUBE_DD:
                    return SharedMSConstants.DeviceType_ChipCube;

                default:
                    return TypeID;
            }
        }
 
    }

}
