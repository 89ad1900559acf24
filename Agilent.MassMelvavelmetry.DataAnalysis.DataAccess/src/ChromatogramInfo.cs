using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
/// <summary>Class for Managing Chromatogram Information specific to a method</summary>
/// <remarks>
///   <para>
///   <b>Purpose:</b><br/>
///   Multiple class instances for different files can exist.  This class stores
///   all the chromatogram information specific to the method for a given file.
///   This class is also the work horse for reading all chromatograms specified for
///   that method.
///   </para>
///   <para>
///   <b>Responsibilities:</b> <br/>
///   (1) Returns chromatogram with desired chromatogram parameters supplied.
///   (2) Can handle any chromatogram type in a given method.
///   </para>
///   <para>
///   <b>Instructions:</b> <br/>
///   (1) The client creates this class.  An extract chromatogram param set is supplied.
///   The method may return zero or more chromatograms.
///   </para>
/// </remarks>
/// <seealso cref="Chromatogram" />
/// <seealso cref="XYDataBase" />
internal class ChromatogramInfo : DisposableBase
{
  DataAccess m_ParentRef;
  BDAEventSink m_BDAEventSinkRef;
  IBDADataAccess m_BaseDataAccessRef;
  UnitConverterMgr m_UnitConverterMgrRef;
  IAcqMetaData m_AcqMetaDataRef;
  RangeCollection m_TimeSegColl;
  double m_CurrentDelay;
  bool m_bDelayUsed;

  /// <summary>
  /// Parameterized constructor for the ChromatogramInfo class.
  /// </summary>
  /// <param name="parent"> DataAccess object for this ChromatoramInfo.</param>
  /// <param name="baseDataAccess"> IBDADataAccess object for this ChromatoramInfo.</param>
  /// <param name="unitConverterMgrRef">UnitConverterMgr object for this ChromatoramInfo.</param>
  public ChromatogramInfo(DataAccess parent, IBDADataAccess baseDataAccess, UnitConverterMgr unitConverterMgrRef)
  {
    m_ParentRef = parent;
    // The event sink is taken from the parent once at construction; a parent replacing its sink
    // later is not seen here.
    m_BDAEventSinkRef = m_ParentRef.BDAEventSink;
    m_BaseDataAccessRef = baseDataAccess;
    m_UnitConverterMgrRef = unitConverterMgrRef;
  }

  /// <summary>
  /// This Cleanup method for the ChromatogramInfo class.
  /// </summary>
  protected override void Cleanup()
  {
    try
    {
      // Close runs before the references are cleared so per-file state is reset first.
      Close();

      m_ParentRef = null;
      m_BaseDataAccessRef = null;
      m_UnitConverterMgrRef = null;
      base.Cleanup();
    }
    catch (Exception e)
    {
      BUF.DumpTrace(e);
      throw;
    }
  }

  /// <summary>
  /// This method resets global objects and closes the ChromatoramInfo.
  /// </summary>
  public void Close()
  {
    // Close only drops per-file cached state; the parent, data access and unit converter
    // references stay until Cleanup, so the object can be reused for the next file.
    m_AcqMetaDataRef = null;
    m_TimeSegColl = null;
    m_CurrentDelay = 0.0;
    m_bDelayUsed = false;
  }

  /// <summary>
  /// Helper method that creates a chromatogram object based on number of points,
  /// data units and a whole host of descriptive parameters that are already  known.
  /// </summary>
  /// <param name="paramSet"></param>
  /// <param name="chromData"></param>
  /// <returns>The extracted chromatogram object</returns>
  private IChromatogram CreateFillChromatogramObject(IPSetExtractChrom paramSet, IBDAChromData chromData,
    IPSetExcludeMass excludeParamSet)
  {
    System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

    IChromatogram chromObject = null;
    bool isICPData = false;


    // Suppress eisIonAbundanceCounts
    IPSetUnits paramSetDataUnits = m_UnitConverterMgrRef.PSetDataUnits;
    // The shared unit settings are temporarily changed for ICP data below, so the original
    // ion-abundance unit is saved here and restored in the finally block, even on failure.
    DataUnit origIonAbundanceUnitType = paramSetDataUnits.IonAbundanceUnitType;

    try
    {
      BDAChromData bdaChromData = chromData as BDAChromData;

      MSOverallScanRecordInfo overallScanRecInfo = bdaChromData.MSOverallScanRecordInformation;

      isICPData = bdaChromData.IsICPData;

      if (isICPData)
      {
        // For ICP data, unless counts are explicitly requested, abundance is reported as plain
        // y-axis abundance instead of counts.
        if (paramSet.YValueInCounts == false)
        {
          paramSetDataUnits.IonAbundanceUnitType = DataUnit.eisYAxisAbundance;
        }
      }

      IChromDescription desc = null;

      chromObject = CreateChromObject(isICPData, paramSet.ChromatogramType,
        out desc, out bool suppressNegativeYValues);

      FXDataBase fxDataBase = chromObject as FXDataBase;

      IDataUnits dataUnits = new DataUnits();
      // Set default values
      dataUnits.XUnit = DataUnit.eisXAxisMinutes;
      dataUnits.XValueType = DataValueType.vtFloat;

      DataUnit xAxisUnit = default(DataUnit);
      DataValueType xValueType = default(DataValueType);
      bdaChromData.GetXAxisInfo(ref xAxisUnit, ref xValueType);
      // The source's x-axis info replaces the minutes/float defaults only when both the unit and
      // value type are meaningful; if either is unspecified the defaults stay.
      if (xAxisUnit != DataUnit.eisDataUnited && xValueType != DataValueType.vtOther)
      {
        dataUnits.XUnit = xAxisUnit;
        dataUnits.XValueType = xValueType;
      }

      // The y-axis info starts from the x-axis values so GetYAxisInfo has initialised values to
      // overwrite.
      DataUnit yAxisUnit = xAxisUnit;
      DataValueType yValueType = xValueType;
      string yAxisLabel = null;
      bdaChromData.GetYAxisInfo(ref yAxisUnit, ref yValueType, ref yAxisLabel);

      dataUnits.YUnit = yAxisUnit;
      dataUnits.YValueType = yValueType;

      chromObject.DataUnits = dataUnits;

      // Extract the y-axis unit name and display it.
      fxDataBase.SubYValueLabel = yAxisLabel;

      IFXArrayStore rawdataStore = chromObject.XYStore as IFXArrayStore;

      double[] xArray = chromData.XArray;
      float[] yArray = chromData.YArray;

      // Empty arrays, not null, are passed for non-ICP data so FillRawDataInfo always receives
      // arrays; delay times stay empty even for ICP data.
      float[] accTimeArray = new float[0];
      float[] delayTimeArray = new float[0];
      IonDetectorMode[] detModeArray = new IonDetectorMode[0];

      if (isICPData)
      {
        XSpecificData xSpecificData = bdaChromData.XSpecificData;

        if (xSpecificData != null)
        {
          accTimeArray = xSpecificData.AccumulationTimeArrayInfo;

          // ICP data with specific x data must carry both accumulation times and detector modes; a
          // missing array aborts the whole chromatogram.
          if (accTimeArray == null)
          {
            throw new ArgumentNullException(Resources.Accumulation_Time_Array);
          }

          detModeArray = xSpecificData.DetectorModeArrayInfo;

          if (detModeArray == null)
          {
            throw new ArgumentNullException(Resources.Detector_Mode_Array);
          }
        }
      }

      DataObjectsUtility.FillRawDataInfo(isICPData, ref rawdataStore, xArray,
        yArray, accTimeArray, delayTimeArray, detModeArray);

      fxDataBase.AcquisitionMetaData = m_AcqMetaDataRef;

      // Initialize the limits
      int totalDataPoints = 0;

      if (xArray != null)
      {
        totalDataPoints = xArray.Length;
      }

      bool isSpectrumBasedChromatogram = BaseUtilities.IsSpectrumBasedChromType(chromData.ChromatogramType);

      // Chromatograms built from spectra are marked irregularly sampled because their x values
      // follow scan times rather than a fixed interval.
      if (isSpectrumBasedChromatogram)
      {
        chromObject.XYStore.XSamplingType = XSamplingType.ecpIrregular;
      }
      else
      {
        chromObject.XYStore.XSamplingType = XSamplingType.ecpNone;
      }

      // Capacity is set before Count so the limits collection can hold one entry per data point;
      // zero points gives empty limits.
      chromObject.Limits.Capacity = totalDataPoints;
      chromObject.Limits.Count = totalDataPoints;

      // set the display type to return spikes, the GC graphing expects spikes
      DrawingMode chromDrawingMode = DrawingMode.ecmSpikes;
      chromObject.DefaultDrawingMode = chromDrawingMode;
      chromObject.DefaultSuppressNegativeYValues = suppressNegativeYValues;

      FillChromatogramDescription(chromData, ref desc);

      FillSpectralChromInformation(paramSet, chromData, totalDataPoints, overallScanRecInfo,
        ref chromObject, ref desc);

      // Create algorithm info.
      IPSetExtractChrom strippedExtractParamSet = BaseConverter.CreateChromatogramRequest(paramSet, desc);

      IAlgorithmInfo algorithmInfo = DataObjectsUtility.CreateAlgorithmInfo("ExtractChrom",
        "Extract " + strippedExtractParamSet.ChromatogramType.ToString() + "Chromatogram",
        strippedExtractParamSet, excludeParamSet);

      XYProcessingHistory.CreateAndFillProcessingHistory(algorithmInfo, desc, chromObject);

      // Unit conversion to host units is the last step, after description and history are
      // complete.
      m_UnitConverterMgrRef.ConvertExtractedObject(chromObject);
    }
    catch (Exception e)
    {
      BUF.DumpTrace(e);
      chromObject = null;

      throw;
    }
    finally
    {
      System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
      if (isICPData)
      {
        // Restored only for ICP data because only that branch can have changed the shared setting.
        paramSetDataUnits.IonAbundanceUnitType = origIonAbundanceUnitType;
      }
    }

    return chromObject;
  }

  /// <summary>
  /// Helper method that creates a chromatogram object of the appropriate flavor.
  /// </summary>
  /// <param name="isICPDataFile"></param>
  /// <param name="chromType"></param>
  /// <param name="chromDesc"></param>
  private IChromatogram CreateChromObject(bool isICPDataFile, ChromType chromType,
    out IChromDescription chromDesc, out bool suppressNegativeYValues)
  {
    IChromatogram chromObject = null;
    chromDesc = null;
    // Negative y values are suppressed by default; only plain non-MS and spectral chromatograms
    // keep them.
    suppressNegativeYValues = true;

    // ICP files always get an ICP-MS chromatogram regardless of the requested chromatogram type.
    if (isICPDataFile == true)
    {
      chromObject = new IcpMsChromatogram();
      chromDesc = new MSChromDescription();

      return chromObject;
    }

    bool isMSChromType = false, isNonMSChromType = false, isSpectralChromType = false;
    BaseUtilities.GetChromTypeFlags(chromType, ref isMSChromType, ref isNonMSChromType, ref isSpectralChromType);

    if (isMSChromType)
    {
      chromObject = new MSChromatogram();
      chromDesc = new MSChromDescription();
    }
    else if (isNonMSChromType)
    {
      chromObject = new Chromatogram();
      chromDesc = new ChromDescription();
      suppressNegativeYValues = false;
    }
    else if (isSpectralChromType)
    {
      chromObject = new SpectralChromatogram();
      chromDesc = new SpectralChromDescription();
      suppressNegativeYValues = false;
    }

    // A chromatogram type matching none of the three categories is rejected here rather than
    // producing a null object.
    if ((chromObject == null) || (chromDesc == null))
    {
      throw new ArgumentNullException(Resources.Chrom_Desc);
    }

    return chromObject;
  }

  /// <summary>
  /// Helper method that fills the chromatogram description.
  /// </summary>
  /// <param name="chromData"></param>
  /// <param name="chromDesc"></param>
  private void FillChromatogramDescription(IBDAChromData chromData, ref IChromDescription chromDesc)
  {
    System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
    try
    {
      BDAChromData bdaChromData = chromData as BDAChromData;

      chromDesc.ChromType = chromData.ChromatogramType;

      // data source info
      chromDesc.DataSource = new AcqDataSource();
      chromDesc.DataSource.SourcePath = m_BaseDataAccessRef.DataFileName;
      chromDesc.DataSource.DataSourceType = DataSourceType.Acquired;

      // in the future even non-acq data sources may have a DeviceId
      if (chromDesc.DataSource.DataSourceType == DataSourceType.Acquired)
      {
        IAcqDataSource desc = chromDesc.DataSource as IAcqDataSource;

        desc.DeviceId = bdaChromData.DeviceIDInfo;
        desc.DeviceType = chromData.DeviceType;
        desc.DeviceName = chromData.DeviceName;
        desc.DeviceNumber = chromData.OrdinalNumber;
      }

      chromDesc.SignalName = chromData.SignalName;
      chromDesc.SignalDescription = chromData.SignalDescription;
      chromDesc.IsCycleSummed = chromData.IsCycleSummed;
    }
    catch (Exception e)
    {
      BUF.DumpTrace(e);
      throw;
    }
    finally
    {
      System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
    }
  }

  /// <summary>
  /// Helper method that fills the spectral chromatogram information.  Fills MS chrom information.
  /// </summary>
  /// <param name="paramSet"></param>
  /// <param name="chromData"></param>
  /// <param name="chromObject"></param>
  /// <param name="desc"></param>
  private void FillSpectralChromInformation(IPSetExtractChrom paramSet, IBDAChromData chromData,
    int totalDataPoints, MSOverallScanRecordInfo overallScanRecInfo, ref IChromatogram chromObjectRef, ref IChromDescription desc)
  {
    ISpectralChromatogram specChromatogram = chromObjectRef as ISpectralChromatogram;

    // Non-spectral chromatograms have no spectral description to fill.
    if (specChromatogram == null)
    {
      return;
    }

    IMSChromatogram msChromatogram = chromObjectRef as IMSChromatogram;

    if (msChromatogram != null)
    {
      // Time segments are read and converted once per open file and cached; Close clears the
      // cache. Each MS chromatogram gets its own clone so edits to one do not affect the cache or
      // other results.
      if (m_TimeSegColl == null)
      {
        IRange[] timeSegRanges = m_BaseDataAccessRef.GetTimeSegmentRanges();
        m_TimeSegColl = BaseConverter.ConvertArrayToRangeCollectionNoClone(timeSegRanges);
        m_UnitConverterMgrRef.SetUnitsPrecisionAndType(ref m_TimeSegColl, DataUnit.eisXAxisMinutes, DataValueType.vtFloat);
      }

      msChromatogram.TimeSegments = m_TimeSegColl.Clone();
    }

    FillSpectralChromDescription(paramSet, chromData, totalDataPoints, overallScanRecInfo, ref desc);
  }

  /// <summary>
  /// Helper method that fills the spectral chromatogram information.  Fills MS chrom information.
  /// </summary>
  /// <param name="paramSet"></param>
  /// <param name="chromData"></param>
  /// <param name="descRef"></param>
  private void FillSpectralChromDescription(IPSetExtractChrom paramSet, IBDAChromData chromData, int totalDataPoints,
    MSOverallScanRecordInfo overallScanRecInfo, ref IChromDescription descRef)
  {
    System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
    try
    {
      ISpectralChromDescription specChromDesc = descRef as ISpectralChromDescription;

      if (specChromDesc == null)
      {
        throw new InvalidOperationException(Resources.Fill_Spectral_Chrom_Description);
      }

      // Express the ranges in the desired units.
      BDAChromData bdaChromData = chromData as BDAChromData;

      if (chromData.ChromatogramType == ChromType.ecCategoryUV)
      {
        IRange uvRange = paramSet.SignalWavelength.Clone();

        RangeCollection uvRangeCollection = new RangeCollection();
        uvRangeCollection.InitializeUnitsAndPrecision(uvRange.DataUnit,
          uvRange.DataValueType, uvRange.PrecisionType, uvRange.PrecisionDigits);
        uvRangeCollection.Add(uvRange);

        specChromDesc.SignalRanges = uvRangeCollection;

        if (paramSet.UseReference == true)
        {
          // Create a reference wavelength.
          specChromDesc.ReferenceRange = paramSet.ReferenceWavelength.Clone();
        }
        else // match signal range units
        {
          // Without a reference wavelength, the existing reference range is kept but given the
          // signal range's units so both ranges in the description agree.
          IRange refRange = specChromDesc.ReferenceRange;

          refRange.DataUnit = uvRangeCollection.DataUnit;
          refRange.DataValueType = uvRangeCollection.DataValueType;
        }
      }
      else
      {
        BDARangeCollection signalRangeCollection = bdaChromData.MeasuredMassRangeInfo;
        DataUnit mzDataUnit = DataUnit.eisDataMZ;
        DataValueType mzValueType = DataValueType.vtDouble;

        DisplayPrecisionType mzPrecisionType;
        int mzDefaultPrecisionDigits = 0;
        m_UnitConverterMgrRef.GetUnitsPrecisionAndType(mzDataUnit, mzValueType,
          out mzDefaultPrecisionDigits, out mzPrecisionType);

        RangeCollection signalRanges = null;
        signalRanges = BaseConverter.ConvertBaseRangeCollectionWithClone(signalRangeCollection,
          mzDataUnit, mzValueType, mzDefaultPrecisionDigits, mzPrecisionType);
        specChromDesc.SignalRanges = signalRanges;

        // Create a reference range.
        IRange refRange = specChromDesc.ReferenceRange;
        refRange.DataUnit = mzDataUnit;
        refRange.DataValueType = mzValueType;
        refRange.PrecisionDigits = mzDefaultPrecisionDigits;
        refRange.PrecisionType = mzPrecisionType;
      }

      // An exact type check is used, so descriptions derived from MSChromDescription skip the MS
      // details below.
      if (specChromDesc.GetType() == typeof(MSChromDescription))
      {
        IMSChromDescription msChromDesc = specChromDesc as IMSChromDescription;

        if (msChromDesc == null)
        {
          throw new InvalidOperationException(Resources.Fill_Spectral_Chrom_Description_MSDetails);
        }

        msChromDesc.MzRegionsWereExcluded = chromData.MzRegionsWereExcluded;

        IMSDetails msDetails = msChromDesc.MSDetails;

        // Lets find out what values are for MSDetails from method.
        // We may have to clip the requested value to these values, or simply even ignore the
        // request if the composite method has no info.
        DataObjectsUtility.SetMSDetails(m_UnitConverterMgrRef,
          overallScanRecInfo, overallScanRecInfo.MSStorageModeInfo, ref msDetails);

        // With one chromatogram per scan segment, the segment number is the method number of this
        // data as a zero-width range instead of the requested range.
        if (paramSet.ExtractOneChromatogramPerScanSegment)
        {
          msChromDesc.ScanSegmentNumber = new CenterWidthRange(overallScanRecInfo.MethodNumber, 0);
        }
        else
        {
          msChromDesc.ScanSegmentNumber = paramSet.ScanSegmentNumber.Clone();
        }

        msChromDesc.ScanRange = paramSet.ScanRange.Clone();

        // mass spec specific requests, stick these in the description
        if (totalDataPoints == 0)
        {
          msDetails.MSStage = (int)paramSet.MSLevelFilter;
          msDetails.MSScanType = paramSet.MSScanTypeFilter;
          msDetails.IonPolarity = paramSet.IonPolarityFilter;
          msDetails.MZOfInterest = paramSet.MzOfInterestFilter.Clone();
        }
      }
    }
    catch (Exception e)
    {
      BUF.DumpTrace(e);
      throw;
    }
    finally
    {
      System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
    }
  }

  /// <summary>
  /// Helper method that just converts units and adjusts the delay in host units,
  /// setting the appropriate class members.
  /// </summary>
  /// <param name="extractParamSet"></param>
  private void ConvertUnitsAdjustDelay(ref IPSetExtractChrom extractParamSet)
  {
    // Convert to default chromatogram units.
    IRange range = extractParamSet.ScanRange;

    m_UnitConverterMgrRef.ConvertToDefChromUnits(ref range);

    //If the acq method contains a delay, we will store the corresponding source data unit
    //in a member variable. Then we will need to add this amount to all x values in every chromatogram
    //that is requested from this acq method.
    bool bMSChrom = false;
    string deviceName = string.Empty;

    if (BaseUtilities.IsMSChromType(extractParamSet.ChromatogramType) == true)
    {
      bMSChrom = true;
    }
    else
    {
      // For non-MS chromatograms the device is identified by name plus ordinal, e.g. "DAD" and 1
      // give "DAD1"; MS chromatograms use an empty name.
      deviceName = extractParamSet.DeviceName + extractParamSet.OrdinalNumber;
    }

    // offset in source data units
    m_CurrentDelay = 0.0;
    m_bDelayUsed = false;
    m_CurrentDelay = m_UnitConverterMgrRef.AdjustDelay(bMSChrom, deviceName, ref range, out m_bDelayUsed);

    extractParamSet.ScanRange = range;
  }

  /// <summary>
  /// The chromatogram method takes a parameter set and optionally
  /// an exclude param set and returns an array of chromatograms
  /// where each chromatogram is of the specified type.
  /// </summary>
  public IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet, IPSetExcludeMass excludeParamSet)
  {
    System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

    IChromatogram[] chromObject = new IChromatogram[0];
    int progressValue = 0;

    try
    {
      m_BDAEventSinkRef.InitializeTrackingProgress(1, 90, ref progressValue);

      // Check if cancel flag was set, if so, cancel.
      if (m_ParentRef.CancelIndicator.Cancel)
      {
        // Returns the empty array, never null, when cancelled before any work starts.
        return chromObject;
      }

      progressValue = 0;
      m_ParentRef.NotifyFunctionProgress(ProgressStage.ePreProcessingStage, Resources.Starting, progressValue);

      // The caller's parameter set is cloned because the unit conversion and delay adjustment
      // rewrite its ScanRange; the caller's copy stays in host units.
      IPSetExtractChrom adjustedParamSet = extractParamSet.Clone();

      // Convert from host units to source units.
      ConvertUnitsAdjustDelay(ref adjustedParamSet);

      // Convert to BDA extract param set.
      IBDAChromFilter bdaChromFilter = BaseConverter.ConvertPSetChromatogramNoClone(adjustedParamSet);

      IRange[] excludeRanges = null;

      // If parameter set exists and to exclude the masses, we need
      // to convert param set into an Exclude Param Set.
      if ((excludeParamSet != null) && (excludeParamSet.ExcludeMasses == true))
      {
        // Exclusion ranges are passed only when the set exists and ExcludeMasses is true;
        // otherwise null is passed and no masses are left out.
        excludeRanges = BaseConverter.ConvertRangeCollectionToArrayNoClone(excludeParamSet.ExcludeMassRanges);
      }

      progressValue = 1;
      m_ParentRef.NotifyFunctionProgress(ProgressStage.eProcessingStage, Resources.Reading_Chromatogram_Information, progressValue);

      IBDAChromData[] chromData = null;

      chromData = m_BaseDataAccessRef.GetChromatogram(bdaChromFilter, excludeRanges);

      if (chromData != null)
      {
        // Reading from the data source is counted as complete up to 89 so the first description
        // step (90) always triggers a notification.
        progressValue = 89; // 1-89

        int chromDataCount = chromData.Length;
        chromObject = new IChromatogram[chromDataCount];

        IChromatogram chromatogram = null;
        BDAChromData bdaChromData = null;
        IBDAChromData chromDevice = null;

        for (int ichrom = 0; ichrom < chromDataCount; ichrom++)
        {
          // Descriptions take the 90–100 band: ichrom 0 of 4 gives 90, ichrom 2 gives 95, so the
          // percentage climbs with each chromatogram and never reaches 100 inside the loop.
          double position = (90 + (((double)ichrom / (double)chromDataCount) * 10));
          int pct = (int)(position + 0.5);

          // Progress is only reported when the rounded percentage rises, so many small
          // chromatograms produce at most about ten notifications.
          if (pct > progressValue)
          {
            progressValue = pct;
            m_ParentRef.NotifyFunctionProgress(ProgressStage.eProcessingStage, Resources.Adding_Description_Information, progressValue);
          }

          bdaChromData = chromData[ichrom] as BDAChromData;
          chromDevice = bdaChromData;

          chromatogram = CreateFillChromatogramObject(adjustedParamSet, bdaChromData, excludeParamSet);

          // The delay found by ConvertUnitsAdjustDelay applies to every chromatogram from this
          // request, so each one is shifted by the same m_CurrentDelay tagged with its own device
          // type and ordinal.
          if (m_bDelayUsed == true)
          {
            PSetDeviceDelayInfo deviceDelay = new PSetDeviceDelayInfo(chromDevice.DeviceType,
              chromDevice.OrdinalNumber, m_CurrentDelay);

            ((Chromatogram)chromatogram).AdjustToDelay(deviceDelay);
          }

          chromObject[ichrom] = chromatogram;

          // Cancellation is only honoured mid-loop when there are more than ten chromatograms; the
          // partly filled array is returned with null entries past the break.
          if (m_ParentRef.CancelIndicator.Cancel && chromDataCount > 10)
          {
            break;
          }
        }
      }
    }
    catch (Exception e)
    {
      // On failure nothing partial is handed back; the exception is rethrown after tracing.
      chromObject = null;
      BUF.DumpTraceWithStack(e);
      throw;
    }
    finally
    {
      // The finally block always reports 100, including after early cancellation and after an
      // exception, so progress listeners always see completion.
      progressValue = 100;
      m_ParentRef.NotifyFunctionProgress(ProgressStage.ePostProcessingStage,
        Resources.Done_Preparing_Chromatograms, progressValue);
      System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
    }

    return chromObject;
  }

  /// <summary>
  /// AcquisitionMetaData attribute
  /// </summary>
  public IAcqMetaData AcquisitionMetaData
  {
    get { return m_AcqMetaDataRef; }
    set { m_AcqMetaDataRef = value; }
  }
} // end class ChromatogramInfo
}
