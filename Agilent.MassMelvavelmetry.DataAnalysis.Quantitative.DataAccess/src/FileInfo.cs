/*
 * Adapts the scan data of one opened file to the IBDAFileInformation interface. The data file name
 * comes straight from the MSScanData given to the constructor, and the MS scan details come from a
 * ScanFileInfo that is created up front and created again lazily after Clear. The two
 * data-presence checks test bit masks on that ScanFileInfo's ScanTypes. Every other member throws
 * ApplicationException with the not-implemented message.
 */
using System;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Unimplemented behavior.
    /// </summary>
    internal class FileInfo : IBDAFileInformation, ICloneable
  {
        MSScanData scanData;
        ScanFileInfo scanFileInfo;

    /// <summary>
    /// The scan data is only stored here; each later DataFileName read goes back to its
    /// DataDirectory.
    /// </summary>
    internal FileInfo(MSScanData scanData)
    {
      this.scanData = scanData;
      scanFileInfo = new ScanFileInfo();
    }

    public DateTime AcquisitionTime
    {
      get { throw new ApplicationException(Resources.Msg_NotImplemented); }
    }

    public string DataFileName
    {
      get { return scanData.DataDirectory; }
    }

    public IBDAMSScanFileInformation MSScanFileInformation
    {
      get {
                // Clear sets the field to null, so the first read after Clear builds a new, empty
                // ScanFileInfo instead of returning null.
                if (scanFileInfo == null)
                {
                    scanFileInfo = new ScanFileInfo();
                }
                return scanFileInfo; 
                }
    }

    public void Clear()
    {
      // After this call the internal ScanFileInfo property returns null until
      // MSScanFileInformation is read again.
      scanFileInfo = null;
    }

    IBDAFileInformation IBDAFileInformation.Clone()
    {
      // Forwards to the public Clone, which throws, so this path also ends in
      // ApplicationException.
      return Clone() as IBDAFileInformation;
    }

    public object Clone()
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public DataTable GetDeviceTable(Agilent.MassMelvavelmetry.DataAnalysis.StoredDataType desiredType)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public DataTable GetSignalTable(string deviceNameOrdinalNumber, Agilent.MassMelvavelmetry.DataAnalysis.StoredDataType desiredType)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public IRange GetSpectrumXAxisLimit(string deviceNameOrdinalNumber)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public bool IsMSDataPresent()
    {
      // True when any of the low four bits of ScanTypes is set; for example, 0x0102 gives 0x0002,
      // which is true.
      return ((int)ScanFileInfo.ScanTypes & 0xF) != 0;
    }

    public bool IsNonMSDataPresent()
    {
      // Tests bits 8 to 12 (mask 0x1F00); for example, 0x0102 gives 0x0100, which is true, while
      // 0x000F gives 0 and is false.
      return ((int)ScanFileInfo.ScanTypes & 0x1F00) != 0;
    }

    public bool IsStoredDataTypePresent(string deviceNameOrdinalNumber, Agilent.MassMelvavelmetry.DataAnalysis.StoredDataType desiredType)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public string GetDeviceName(Agilent.MassMelvavelmetry.DataAnalysis.DeviceType deviceType)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public bool IsUVSpectralDataPresent()
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public Agilent.MassMelvavelmetry.DataAnalysis.SeparationTechnique SeparationTechnique
    {
      get { throw new ApplicationException(Resources.Msg_NotImplemented); }
    }

    public Agilent.MassMelvavelmetry.DataAnalysis.MeasurementType MeasurementType
    {
      get { throw new ApplicationException(Resources.Msg_NotImplemented); }
    }

    public Agilent.MassMelvavelmetry.DataAnalysis.IRMStatus IRMStatus
    {
      get { throw new ApplicationException(Resources.Msg_NotImplemented); }
    }

    internal ScanFileInfo ScanFileInfo
    {
      // Returns the field itself with no lazy creation, unlike MSScanFileInformation.
      get { return scanFileInfo; }
    }
  }
}
