namespace Agilent.MassMelvavelmetry.Acquisition
{
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// The GUID fixes the COM identity of this interface. Changing it, or the order or signatures
    /// of its members, breaks existing COM clients.
    /// </summary>
    [Guid("9910D951-6215-44ee-AE6F-FE9D35CB923B")]
    [ComVisible(true)]
    /// <summary>
    /// Interface that shows the methods for writing LC 1D Chromatogram data files
    /// </summary>
    public interface ILCDataWriter
    {
        /// <summary>
        /// Must be called first.  Initiates processing, assuming call to StopAcquisition
        /// was not called before a call to Open was made.
        /// </summary>
        /// <param name="DataFileName">Name of output XML document.</param>	
        void Open(
            [In, MarshalAs(UnmanagedType.BStr)] string DataFileName
        );

        /// <summary>
        /// Start the new device. Must be called for each device instance per scan.
        /// </summary>
        /// <param name="DeviceName">Device model name.</param>	
        /// <param name="ModelNumber">Device model number string.</param>	
        /// <param name="OrdinalNumber">Device ordinal number.</param>	
        /// <param name="SerialNumber">Device serial number.</param>	
        /// <param name="DeviceTypeID">One of the named constants
        /// beginning with DeviceType_.</param>	
        void StartDevice(
            [In, MarshalAs(UnmanagedType.BStr)] string DeviceName,
            [In, MarshalAs(UnmanagedType.BStr)] string ModelNumber,
            [In] Int32 OrdinalNumber,
            [In, MarshalAs(UnmanagedType.BStr)] string SerialNumber,
            [In] Int32 DeviceTypeID
        );

        /// <summary>
        /// Add one chromatogram.  Each chromatogram is the sum of all data points
        /// detected in the acquisition gate during the entire scan.  It might be a 1/t
        /// scan but it could also be multiple other non-conventional forms.	
        /// </summary>
        /// <param name="Name">Name of the chromatogram: for example, “signal 1”.</param>
        /// <param name="Description">Description of the chromatogram for example, “solvent signal.</param>
        /// <param name="XStart">Starting value of the x axis (as provided by YArray[0]).</param>
        /// <param name="XDelta">Interval between x points.</param>
        /// <param name="YAxisLabel">Label describing the y axis.</param>
        /// <param name="YArray">Signal data array.</param>
        void AddChromatogram(
            [In, MarshalAs(UnmanagedType.BStr)] string Name,
            [In, MarshalAs(UnmanagedType.BStr)] string Description,
            [In] Double XStart,
            [In] Double XDelta,
            [In, MarshalAs(UnmanagedType.BStr)] string YAxisLabel,
            [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] double[] YArray
        );

        /// <summary>
        /// Add a signal (for example, UV absorption, FID, TCD, RI, fluorescence intensity).	
        /// Data is the signal for the chromatogram as a function of acquisition time for the 
        /// device within the current scan period.
        /// </summary>
        /// <param name="Name">Name of the chromatogram: for example, “signal 1”.</param>
        /// <param name="Description">Description of the chromatogram for example, “solvent signal.</param>
        /// <param name="XStart">Starting value of the x axis (as provided by YArray[0]).</param>
        /// <param name="XDelta">Interval between x points.</param>
        /// <param name="YAxisLabel">Label describing the y axis.</param>
        /// <param name="YArray">Signal data array.</param>
        void AddSignal
        (
            [In, MarshalAs(UnmanagedType.BStr)] string Name,
            [In, MarshalAs(UnmanagedType.BStr)] string Description,
            [In] Double XStart,
            [In] Double XDelta,
            [In, MarshalAs(UnmanagedType.BStr)] string YAxisLabel,
            [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] double[] YArray
        );

        /// <summary>
        /// Add spectrum values array.
        /// </summary>
        /// <param name="ScanTime">Acq Time</param>
        /// <param name="SamplingPeriod">Sampling period.</param>
        /// <param name="XStart">Starting x value.</param>
        /// <param name="YArray">Y array</param>
        void AddSpectrum(
            [In] Double ScanTime,
            [In] Double SamplingPeriod,
            [In] Double XStart,
            [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] double[] YArray
        );

        /// <summary>
        /// End the current device. Must be called following AddChromatogram and/or AddSignal.
        /// </summary>
        void EndDevice();

        /// <summary>
        /// Must be called at end.  Closes the file.
        /// </summary>
        void Close();
    }

}
