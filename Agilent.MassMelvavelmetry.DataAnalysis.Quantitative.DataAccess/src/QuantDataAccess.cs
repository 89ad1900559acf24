/*
 * Puts a single MSScanData instance behind the data-access, chromatogram, spectrum, sample,
 * actuals and calibration interfaces. OpenDataFile loads a data directory into that instance, and
 * then the file-information properties, time segments, chromatograms and single-request spectra
 * all read from it. Chromatograms and spectra are built by EIC, TIC and Spectrum objects that
 * share the INumericFormat passed to the constructor. Units and precision are held as replaceable
 * defaults. Many members throw ApplicationException with the not-implemented message.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;


namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Reads a subset of ZenveDex file data types.
  /// This implementation does not meet all functional requirements of a true data access and 
  /// so should not be considered a reference implementation.
  /// These are the supported formats: [MS scans][EICs][central measure TIC]
  /// </summary>
  public class QuantDataAccess : IDataAccess, IReadChromatogram, IReadSpectra, ISample, IActuals, IUserCalibration, IDisposable
  {
    /// <summary>
    /// Created in the constructor and reused for each OpenDataFile call; disposed by both Dispose
    /// and CloseDataFile.
    /// </summary>
    private MSScanData scanData;
    private IPSetExtractChrom lastChromFilter;
    /// <summary>
    /// Starts as a fresh PSetUnits and is replaced by SetUnitPrecisionValue; DataUnit returns
    /// whichever object is current.
    /// </summary>
    private IPSetUnits defaultPsetUnits;
    private IPSetPrecision defaultPsetPrecision;
    private INumericFormat numberFormat;
    /// <summary>
    /// The format object is not used here; it is handed to every EIC, TIC and Spectrum this
    /// instance creates.
    /// </summary>
    public QuantDataAccess(INumericFormat numberFormat)
    {
      scanData = new MSScanData();
      defaultPsetUnits = new PSetUnits();
      defaultPsetPrecision = new PSetPrecision();
      this.numberFormat = numberFormat;
    }

    public void Dispose()
    {
      // Finalization is suppressed before disposing, so the scan data is released only through
      // this explicit call.
      GC.SuppressFinalize(this);
      Dispose(true);
    }

    protected void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Only the managed scan data is released; with disposing false nothing happens.
        scanData.Dispose();
      }
    }

    public IAcqMetaData AcquisitionMetaData
    {
      get
      {
        return scanData.AcquisitionMetaData;
      }
    }

    public string DataFileName
    {
      get
      {
        return scanData.DataDirectory;
      }
    }

    public IPSetUnits DataUnit
    {
      get
      {
        return defaultPsetUnits;
      }
    }

    public IBDAFileInformation FileInformation
    {
      get
      {
        return scanData.FileInfo;
      }
    }

    public DoubleParameterLimit MassRangesOverallLimit
    {
      get
      {
        // Reads the m/z bounds from the scan file information each time, so the value follows the
        // file that is currently loaded.
        IBDAMSScanFileInformation scanFileInfo = scanData.FileInfo.MSScanFileInformation;
        // Both ends are inclusive; for example, a scan range of 50 to 1000 gives a limit that
        // accepts exactly 50 and exactly 1000.
        return new DoubleParameterLimit(
            scanFileInfo.MzScanRangeMinimum,
            scanFileInfo.MzScanRangeMaximum,
            LimitType.Inclusive,
            LimitType.Inclusive);
      }
    }

    public IPSetPrecision PrecisionType
    {
      get
      {
        return defaultPsetPrecision;
      }
    }

    public string SchemaDefaultDirectory
    {
      get
      {
        throw new ApplicationException(Resources.Msg_NotImplemented);
      }
      set
      {
        throw new ApplicationException(Resources.Msg_NotImplemented);
      }
    }

    public void CloseDataFile()
    {
      // Releases the same scan data that Dispose releases.
      scanData.Dispose();
    }

    public MSScanRecordCollection GetDataDependentScanInfo()
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public Dictionary<double, string> GetElementNameCollection(int timesegmentID)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public bool GetMsDeviceDelayTime(out double dDelay)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public IRange GetTimeSegmentDetails(int timesegmentID, out int numOfScans)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public DataTable ScanRejectionFlagValueTable
    {
      get
      {
        throw new ApplicationException(Resources.Msg_NotImplemented);
      }
      set
      {
        throw new ApplicationException(Resources.Msg_NotImplemented);
      }
    }

    public void ClearScanRejectionFlagValueTable()
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public RangeCollection GetTimeSegmentRanges()
    {
      // Returns the collection held by the scan data, not a copy built here.
      return scanData.TimeSegmentRangeCol;
    }

    public bool IsDataDependentScanInfoPresent()
    {
      // Always false, which is consistent with GetDataDependentScanInfo throwing.
      return false;
    }

    public bool OpenDataFile(string dataDir)
    {
      // Returns true whenever ReadFromFile returns without throwing.
      scanData.ReadFromFile(dataDir);
      return true;
    }

    public bool OpenDataFile(string dataDir, bool bOptimizeFileHandling)
    {
      // Delegates to the single-argument overload, and the optimize flag is not used.
      return OpenDataFile(dataDir);
    }

    public void PersistScanRejectionFlagValueTable()
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public bool RefreshDataFile(out bool isNewDataPresent)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public void SetUnitPrecisionValue(IPSetUnits psetUnits, IPSetPrecision psetPrecision)
    {
      // Both defaults are replaced together, and later DataUnit and PrecisionType reads return
      // these exact objects.
      defaultPsetPrecision = psetPrecision;
      defaultPsetUnits = psetUnits;
    }

    public void UpdateDelayInformation(IPSetDeviceDelayInfo psetDeviceDelay)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public MSScanRecordCollection GetScanRecordsInfo(MSScanType scanType)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public void SetUnitValue(IPSetUnits psetUnits)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public DesiredMSStorageType DesiredMSStorageTypeToUse
    {
      get
      {
        throw new ApplicationException(Resources.Msg_NotImplemented);
      }
      set
      {
        throw new ApplicationException(Resources.Msg_NotImplemented);
      }
    }

    public IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet)
    {
      IChromatogram[] chromatograms = null;

      // TIC_EIC is treated the same as EIC, so both produce one extracted-ion chromatogram.
      if (ChromType.TIC_EIC == extractParamSet.ChromatogramType
          || ChromType.EIC == extractParamSet.ChromatogramType)
      {
        chromatograms = ReadEIC(extractParamSet);
      }
      else
      {
        // Any chromatogram type other than EIC, TIC_EIC or TIC falls through, and the method
        // returns null rather than an empty array.
        if (ChromType.TIC == extractParamSet.ChromatogramType)
        {
          chromatograms = ReadTIC(extractParamSet);
        }
      }

      return chromatograms;
    }

    private IChromatogram[] ReadEIC(IPSetExtractChrom extractParamSet)
    {
      EIC chromatogram = new EIC(numberFormat);
      // When the scan data supports cycle summing, the cycle-summed extraction is used; otherwise
      // scans are extracted one by one.
      if (scanData.CanCycleSum)
      {
        chromatogram.GetChromatogramWithCycleSum(scanData, extractParamSet);
      }
      else
      {
        chromatogram.GetChromatogram(scanData, extractParamSet);
      }
      lastChromFilter = extractParamSet;
      return new IChromatogram[] { chromatogram };
    }

    private IChromatogram[] ReadTIC(IPSetExtractChrom extractParamSet)
    {
      // Mirrors ReadEIC, with the same cycle-sum choice, but does not record the request.
      TIC chromatogram = new TIC(numberFormat);
      if (scanData.CanCycleSum)
      {
        chromatogram.GetChromatogramWithCycleSum(scanData, extractParamSet);
      }
      else
      {
        chromatogram.GetChromatogram(scanData, extractParamSet);
      }
      return new IChromatogram[] { chromatogram };
    }

    public IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet, IPSetExcludeMass excludeParamSet)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public ISpectrum[] ReadSpectrum(IPSetExtractSpectrum spectrumRequest)
    {
      // A spectrum request always yields an array holding exactly one spectrum.
      Spectrum spectrum = new Spectrum(numberFormat);
      spectrum.GetSpectrum(scanData, spectrumRequest);
      return new ISpectrum[] { spectrum };
    }

    public ISpectrum[] ReadSpectrum(IPSetExtractSpectrum spectrumRequest, ISpectrum[] backgroundSpecArrayToSubtract)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public ISpectrum[] ReadSpectrum(SpecType specType, int[] scanIDArray)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public ISpectrum ReadSpectrum(int scanNumber, bool bMassUnits)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public ISpectrum[] ReadSpectrum(IPSetPeakSpectrumExtraction apseParameters, IPSetExtractSpectrum specRequest, IChromatogram sourceChromatogram, ISpectrum[] backgroundSpectrum, long peakNumber)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public ISpectrum[] ReadSpectrum(SpecType specType, int[] scanIDArray, DesiredMSStorageType desiredStorageMode)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public ISpectrum ReadSpectrum(int rowIndex, bool bMassUnits, DesiredMSStorageType desiredStorageMode)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public DataSet GetSampleData(SampleCategory category)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public DataSet GetSampleData(string internalNamePrefix)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public string GetSampleValue(string internalName)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public string[] GetActualNames()
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public DataSet GetActuals(double timeInMins)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public void GetActualValue(string actualDisplayName, out double[] xArray, out double[] yArray)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public bool IsActualsPresent()
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public void ClearUserCalibration()
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public bool IsUserCalibrationPresent()
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public void SaveUserCalibration(IPSetTofCalibration psetTofCalib)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

    public void SaveUserCalibration(ISpectrum[] specArray, IPSetTofCalibration psetTofCalib)
    {
      throw new ApplicationException(Resources.Msg_NotImplemented);
    }

  }
}
