/*
 * Reads spectra through an IBDADataAccess instance and turns the raw results into spectrum
 * objects, optionally with background subtracted. The public ReadSpectrum overloads take five
 * kinds of input: a parameter set, a peak-based APSE request, a list of scan ids, a parameter set
 * with background spectra, or a single row. Parameter-set and APSE requests work on a clone: its
 * scan range is converted to default chromatogram units and delay-adjusted through
 * UnitConverterMgr, then turned into a filter for the read. The results go to
 * GetFinalSpectrumObjects, and helpers here build the typed spectrum, its MS or UV settings and
 * its description with processing history. Each public call first sets the shared flags
 * m_bMSSpectrum and m_APSEPath (the APSE call also sets m_PeakNumber), and later steps of that
 * call read them. The UV device lists stay cached until Close.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Class which holds spectrum object information.
    /// </summary>
    internal partial class SpectrumInfo : DisposableBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="baseDataAccess">BDA interface.</param>
        /// <param name="unitConverterMgrRef">Unit Converter Manager object instance.</param>
        public SpectrumInfo(IBDADataAccess baseDataAccess, UnitConverterMgr unitConverterMgrRef)
        {
            // Every spectrum read, the data file name, the file information and calibration saves
            // go through this reference.
            m_BaseDataAccessRef = baseDataAccess;

            // Used to convert scan ranges and peaks to default chromatogram units, to apply the MS
            // or UV delay, and to get precision settings for time ranges.
            m_UnitConverterMgrRef = unitConverterMgrRef;

            // One math object per instance; CallSubtract uses it for every background subtraction.
            m_ObjMath2D = new ObjMath2D();
        }

        #region // Dispose

        /// <summary>
        /// Resets per-read state through Close before dropping the collaborator references, and
        /// runs the base cleanup last, after this class's own fields are released.
        /// </summary>
        protected override void Cleanup()
        {
            // Close runs first so the cached UV device lists are cleared while the fields still
            // hold them.
            Close();

            m_BaseDataAccessRef = null;
            m_UnitConverterMgrRef = null;
            m_ObjMath2D = null;

            base.Cleanup();
        }

        #endregion

        #region // Close
        /// <summary>
        /// Close.
        /// </summary>
        public void Close()
        {
            // Close returns every per-read field to its declared default so the instance can be
            // reused. It also drops the acquisition metadata, so spectra built afterwards get none
            // until AcquisitionMetaData is set again.
            m_AcqMetaDataRef = null;
            m_APSEPath = false;
            m_PeakNumber = 0;
            // Reads default to MS. UV behaviour applies only while a call has this flag cleared.
            m_bMSSpectrum = true;
            m_CurrentDelay = 0;
            m_bDelayUsed = false;

            // Emptying and dropping the cached UV device lists makes the next UV request read the
            // device table again. GetAllDeviceInfoForUVSpectra hands out these same list
            // instances, so Clear also empties any list a caller still holds.
            if (this.m_DeviceNameList != null)
            {
                this.m_DeviceNameList.Clear();
                this.m_DeviceNameList = null;
            }

            if (this.m_OrdinalNumberList != null)
            {
                this.m_OrdinalNumberList.Clear();
                this.m_OrdinalNumberList = null;
            }
        }
        #endregion

        #region // ReadSpectrum

        #region // AcqMethodUsed Interface
        /// <summary>
        /// ReadSpectrum AcqMethodUsed interface. This method calls the Read Spectrum method.
        /// </summary>
        /// <param name="psetSpectrum">Parameter object which contains scanrange and other attributes.</param>
        /// <returns>Array of spectrum objects.</returns>
        public ISpectrum[] ReadSpectrum(IPSetExtractSpectrum psetSpectrum)
        {
            // Start and finish trace lines are written only when verbose tracing is on.
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            IBDASpecData[] bdaSpecDataArr = null;
            ISpectrum[] specArray = null;

            try
            {
                #region Validation

                // Validate throws on a null or invalid parameter set, an unassigned scan type or
                // ion polarity, or a spectrum type other than mass, TOF or absorbance, so nothing
                // below runs for such input.
                Validate(psetSpectrum);

                #endregion

                // The flag is reset on every call because the instance is reused.
                // ConvertUnitsAndAdjustDelay reads it to choose the MS or UV delay, and
                // SubtractBackground reads it to choose MS or UV background handling.
                this.m_bMSSpectrum = true;

                // Absorbance requests are split by UV device. Example: if no device is named and
                // the file has two devices that store UV spectra, the loop runs twice, each clone
                // carries one device name and ordinal, and the spectra of both devices are joined
                // in device-table order.
                if (psetSpectrum.SpectrumType == SpecType.Absorbance)
                {
                    this.m_bMSSpectrum = false;

                    List<string> deviceNameList = null;
                    List<long> ordinalNumberList = null;

                    // If the parameter set names a device, both lists hold just that device and
                    // its ordinal. Otherwise they come from the cached device table.
                    this.GetAllDeviceInfoForUVSpectra(psetSpectrum, ref deviceNameList, ref ordinalNumberList);

                    List<ISpectrum> specArrayList = new List<ISpectrum>();
                    ISpectrum[] listReturnedSpectrums = null;

                    for (int specIndex = 0; specIndex < deviceNameList.Count; specIndex++)
                    {
                        // Each device gets a fresh clone so that the unit conversion and delay
                        // applied to one device's scan range do not carry into the next device's
                        // request.
                        IPSetExtractSpectrum clonePSetSpectrum = psetSpectrum.Clone();
                        clonePSetSpectrum.UVDeviceName = deviceNameList[specIndex];
                        clonePSetSpectrum.OrdinalNumber = ordinalNumberList[specIndex];

                        // GenerateSpectrumDataAllPaths converts the clone's scan range in place
                        // through the ref parameter and builds the read filter from the clone. The
                        // converted clone is then passed on to GetFinalSpectrumObjects.
                        bdaSpecDataArr = this.GenerateSpectrumDataAllPaths(psetSpectrum, true, ref clonePSetSpectrum);

                        // A device whose read returns null adds no spectra, and the loop moves on
                        // to the next device.
                        if (bdaSpecDataArr != null)
                        {
                            listReturnedSpectrums = this.GetFinalSpectrumObjects(bdaSpecDataArr, clonePSetSpectrum, false);
                            specArrayList.AddRange(listReturnedSpectrums);
                        }

                        bdaSpecDataArr = null;
                    }

                    // Copies into an array of exactly the collected size. With no devices or no
                    // results this is an empty array, not null.
                    specArray = new ISpectrum[specArrayList.Count];
                    specArrayList.CopyTo(specArray);
                }
                else
                {
                    // For MS requests a single clone is read. If the read returns null, specArray
                    // stays null and null is returned.
                    IPSetExtractSpectrum clonePSetSpectrum = psetSpectrum.Clone();
                    bdaSpecDataArr = this.GenerateSpectrumDataAllPaths(psetSpectrum, true, ref clonePSetSpectrum);

                    if (bdaSpecDataArr != null)
                    {
                        specArray = this.GetFinalSpectrumObjects(bdaSpecDataArr, clonePSetSpectrum, false);
                    }
                }
                return specArray;
            }
            catch (Exception e)
            {
                // Failures are traced with their stack and then rethrown unchanged, so callers see
                // the original exception.
                BUF.DumpTraceWithStack(e);
                throw;
            }
            finally
            {
                bdaSpecDataArr = null;

                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }
        #endregion

        #region // APSEPath

        /// <summary>
        /// ReadSpectrum APSE path.
        /// </summary>
        /// <param name="apseParameters">APSE specific spectrum parameters.</param>
        /// <param name="psetSpectrum">Spectrum object.</param>
        /// <param name="sourceChromatogram">Source chromatogram for APSE path.</param>
        /// <param name="designatedBackgndObjects">Designated background object as "IChromPeak".</param>
        /// <param name="peakNumber">Peak Number.</param>
        public ISpectrum[] ReadSpectrum( IPSetPeakSpectrumExtraction apseParameters, 
                                         IPSetExtractSpectrum psetSpectrum, 
                                         IChromatogram sourceChromatogram, 
                                         ISpectrum[] designatedBackgndObjects, 
                                         long peakNumber)
        {
            // Start and finish are traced around the whole APSE request.
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            ISpectrum[] objectObjectArr = null;
            
            try
            {
                #region Validation

                // The parameter set is checked first, then the APSE inputs. Null APSE parameters
                // or a null chromatogram are rejected, and a non-null background array with no
                // null items is required when the MS or MSMS background source is a designated
                // spectrum.
                Validate(psetSpectrum);
                Validate(apseParameters, sourceChromatogram, designatedBackgndObjects);

                #endregion

                // These two fields stay set after the call returns. CreateSpectrumObject reads
                // them to stamp PeakId on every spectrum built. The first overload resets them
                // through GenerateSpectrumDataAllPaths, and the scan-id and row paths clear only
                // m_APSEPath.
                this.m_APSEPath = true;
                this.m_PeakNumber = peakNumber;

                // Unlike the first overload, this path reuses one clone for every device.
                // GetAPSESpectrumObjects replaces the clone's scan range with one built from the
                // peak on each pass and takes only the value type and precision from the previous
                // range.
                IPSetExtractSpectrum psetSpectrumClone = psetSpectrum.Clone();
                this.m_bMSSpectrum = true;

                //#A psetExrSpecClone is passed for UV spectrum to pass device name to do the time adjustment in the method
                //ConvertUnitsAndAdjustDelay
                if (psetSpectrum.SpectrumType == SpecType.Absorbance)
                {
                    // With the flag cleared, the peak and scan-range delay adjustments use the
                    // device-specific UV target.
                    this.m_bMSSpectrum = false;

                    List<string> deviceNameList = null;
                    List<long> ordinalNumberList = null;

                    // Same device resolution as the first overload: one named device, or every
                    // device in the file that stores UV spectra.
                    this.GetAllDeviceInfoForUVSpectra(psetSpectrum, ref deviceNameList, ref ordinalNumberList);

                    List<ISpectrum> specArrayList = new List<ISpectrum>();
                    ISpectrum[] returnedSpectrums = null;

                    for (int specIndex = 0; specIndex < deviceNameList.Count; specIndex++)
                    {
                        // The device name and ordinal are written into the shared clone before
                        // each pass, so peak conversion and reading in
                        // ReadSpectrumAPSEForEachDevice use that device's delay.
                        psetSpectrumClone.UVDeviceName = deviceNameList[specIndex];
                        psetSpectrumClone.OrdinalNumber = ordinalNumberList[specIndex];

                        returnedSpectrums = this.ReadSpectrumAPSEForEachDevice
                                                     (apseParameters,
                                                      psetSpectrumClone,
                                                      sourceChromatogram , 
                                                      designatedBackgndObjects, 
                                                      peakNumber);

                        // Spectra from all devices are collected in device order.
                        specArrayList.AddRange(returnedSpectrums);
                    }
                    
                    // Copies into an exactly sized array. With no UV devices this is an empty
                    // array.
                    objectObjectArr = new ISpectrum[specArrayList.Count];
                    specArrayList.CopyTo(objectObjectArr);
                }
                else
                {
                    // MS requests make a single pass with the clone as it stands.
                    objectObjectArr = this.ReadSpectrumAPSEForEachDevice
                                           (apseParameters,
                                            psetSpectrumClone,
                                            sourceChromatogram,
                                            designatedBackgndObjects, 
                                            peakNumber);
                }

                return objectObjectArr;
            }
            catch (Exception e)
            {
                BUF.DumpTraceWithStack(e);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }
        #endregion

        #region // ScanIdsPath

        /// <summary>
        /// ReadSpectrum scanIds path. This API takes the just a scan list and the type of spectrum to read.
        /// The scans need to be unfiltered, i.e. of same type, no etc w.r.t MSnThresholds etc. Because the passed
        /// psetExtractSpectrum is only populated with undercurrent implementation, just the bare minimum fields such as
        /// ScanIds, SpecType and behavior related attributes such as DesiredMSStorageMode.
        /// </summary>
        /// <param name="specType">Spectrum type.</param>
        /// <param name="scanIDArray">Array of Scan Ids.</param>
        /// <param name="desiredStorageMode">Desired MSStorage mode.</param>
        public ISpectrum[] ReadSpectrum(SpecType specType, int[] scanIDArray, DesiredMSStorageType desiredStorageMode)
        {
            // Traces start and finish around the scan-id read.
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            IBDASpecData[] bdaSpecDataArr = null;

            try
            {
                // Absorbance is rejected before any other work. This path builds its parameter set
                // from scratch and sets no UV device name or ordinal.
                if (SpecType.Absorbance == specType)
                {
                    throw new NotSupportedException(Resources.UV_Spectrum);
                }

                // Only the storage mode, spectrum type, cycle flag and scan ids are set below.
                // Every other field keeps the PSetExtractSpectrum constructor's default.
                IPSetExtractSpectrum psetExtractSpectrumClone = new PSetExtractSpectrum();

                psetExtractSpectrumClone.DesiredMSStorage = desiredStorageMode;
                psetExtractSpectrumClone.SpectrumType = specType;
                psetExtractSpectrumClone.ExtractByCycle = false;

                List<int> extractList = new List<int>();
                // List.AddRange copies the ids and throws ArgumentNullException when scanIDArray
                // is null.
                extractList.AddRange(scanIDArray);
                psetExtractSpectrumClone.ScanIds = extractList;

                #region Validation

                // Validation runs on this built set, so the defaults PSetExtractSpectrum gives
                // scan type and ion polarity must pass the checks in Validate.
                this.Validate(psetExtractSpectrumClone);

                #endregion

                // Clearing m_APSEPath keeps PeakId off these spectra. m_PeakNumber is left as it
                // was, but it is read only while the path flag is set.
                this.m_bMSSpectrum = true;
                this.m_APSEPath = false;

                if (specType == SpecType.Absorbance)
                {
                    this.m_bMSSpectrum = false;
                }

                //Convert pset to spec filter
                IBDASpecFilter bdaSpecFilter = BaseConverter.ConvertPSetSpectrumNoClone(psetExtractSpectrumClone);

                // No unit conversion or delay adjustment is done here. Unlike the parameter-set
                // paths, the filter goes straight to the data access read.
                bdaSpecDataArr = m_BaseDataAccessRef.ReadSpectrum(bdaSpecFilter);

                ISpectrum[] objectObjectArr = null;

                // A null read result is returned as null.
                if (bdaSpecDataArr != null)
                {
                    objectObjectArr = this.GetFinalSpectrumObjects(bdaSpecDataArr, psetExtractSpectrumClone, false);
                }

                return objectObjectArr;
            }
            catch (Exception e)
            {
                BUF.DumpTraceWithStack(e);
                throw;
            }
            finally
            {
                bdaSpecDataArr = null;
                
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }
        #endregion

        #region // BackgndSpecSubtraction

        /// <summary>
        /// ReadSpectrum non-APSE path including background subtraction through pset extract spec.
        /// </summary>
        /// <param name="psetSpectrum">Pset extract spectrum.</param>
        /// <param name="backgroundSpecArrayToSubtract">Background spectrum array to subtract.</param>
        /// <returns>Spectrum array.</returns>
        public ISpectrum[] ReadSpectrum(IPSetExtractSpectrum psetSpectrum, ISpectrum[] backgroundSpecArrayToSubtract)
        {
            // Traces start and finish around the read with background subtraction.
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            IBDASpecData[] bdaSpecDataArr = null;

            try
            {
                // Background subtraction through this overload is MS only, so absorbance is
                // rejected before validation.
                if (SpecType.Absorbance == psetSpectrum.SpectrumType)
                {
                    throw new NotSupportedException(Resources.UV_Spectrum);
                }

                #region Validation

                this.Validate(psetSpectrum);

                #endregion

                this.m_bMSSpectrum = true;

                if (psetSpectrum.SpectrumType == SpecType.Absorbance)
                {
                    this.m_bMSSpectrum = false;
                }

                ISpectrum[] objectObjectArr = null;

                // As in the first overload, the clone is converted and delay-adjusted, while the
                // caller's parameter set is left unchanged.
                IPSetExtractSpectrum clonePSetSpectrum = psetSpectrum.Clone();
                bdaSpecDataArr = this.GenerateSpectrumDataAllPaths(psetSpectrum, true, ref clonePSetSpectrum);

                if (bdaSpecDataArr != null)
                {
                    objectObjectArr = this.GetFinalSpectrumObjects(bdaSpecDataArr, clonePSetSpectrum, false);

                    // Subtraction runs only for a non-empty background array. A null or empty
                    // array returns the read spectra unsubtracted.
                    if (m_bMSSpectrum && backgroundSpecArrayToSubtract != null && backgroundSpecArrayToSubtract.Length > 0)
                    {
                        // A synthetic APSE parameter set makes SubtractBackground match each
                        // spectrum against the given backgrounds, with no peak ranges, hence the
                        // null peaks. Example: a spectrum with MSStage 1 uses the designated
                        // source and has its compatible background subtracted. A spectrum with
                        // stage 2 uses the MSMS source None and comes back unchanged.
                        IPSetPeakSpectrumExtraction apseParams = new PSetPeakSpectrumExtraction();
                        apseParams.MsBackgroundSource = BackgroundSourceType.DesignatedBackgroundSpectrum;
                        apseParams.MsMsBackgroundSource = BackgroundSourceType.None;

                        // The subtracted array replaces the read array. Entries with no matching
                        // or usable background stay as they were read.
                        objectObjectArr = this.SubtractBackground(apseParams, null, null, null, objectObjectArr, backgroundSpecArrayToSubtract);
                    }
                }
                
                return objectObjectArr;
            }
            catch (Exception e)
            {
                BUF.DumpTraceWithStack(e);
                throw;
            }
            finally
            {
                bdaSpecDataArr = null;
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }
        #endregion

        #region // RowIndexPath

        /// <summary>
        /// ReadSpectrum non-APSE path for given Row.
        /// </summary>
        /// <param name="rowIndex">Row index.</param>
        /// <param name="bMassUnits">Get xarray in mass units? Useful only for formats with time information.</param>
        /// <param name="desiredStorageMode">Desired storage mode.</param>
        /// <returns>Spectrum corresponding to given row index.</returns>
        public ISpectrum ReadSpectrum(int rowIndex, bool bMassUnits, DesiredMSStorageType desiredStorageMode)
        {
            // Traces start and finish around the single-row read.
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            IBDASpecData bdaSpecData = null;

            try
            {
                // Row reads are always treated as MS and never stamped with a PeakId.
                this.m_bMSSpectrum = true;
                this.m_APSEPath = false;

                // bMassUnits and the storage mode go straight to the data access layer; the row
                // index is not checked here.
                bdaSpecData = this.m_BaseDataAccessRef.ReadSpectrum(rowIndex, bMassUnits, desiredStorageMode);

                ISpectrum[] objectArr = null;

                if (bdaSpecData != null)
                {
                    // The single result is wrapped in a one-element array, and no parameter set is
                    // passed to GetFinalSpectrumObjects.
                    IBDASpecData[] bdaArr = new BDASpecData[1];
                    bdaArr[0] = bdaSpecData;
                    objectArr = GetFinalSpectrumObjects(bdaArr, null, false);
                }

                // A null read or an empty build both give null, so callers get a spectrum or null
                // and never an empty array.
                if (objectArr == null || objectArr.Length == 0)
                {
                    return null;
                }

                return objectArr[0];
            }
            catch (Exception e)
            {
                BUF.DumpTraceWithStack(e);
                throw;
            }
            finally
            {
                bdaSpecData = null;

                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }
        #endregion

        #endregion

        #region // PrivateMethods

        /// <summary>
        /// Fills two parallel lists of UV device names and ordinals. A device named in the
        /// parameter set gives single-entry new lists. Otherwise the spectrum device table is read
        /// once, rows whose type stores UV spectra are kept in order, and the result is cached in
        /// the fields. The cached branch returns those cached instances themselves, not copies.
        /// </summary>
        private void GetAllDeviceInfoForUVSpectra(IPSetExtractSpectrum psetSpectrum, ref List<string> deviceNameList, ref List<long> ordinalNumberList)
        {
            // Fresh lists are assigned first. The cached branch replaces them with the cached
            // instances.
            deviceNameList = new List<string>();
            ordinalNumberList = new List<long>();

            // A null or empty device name means every UV-capable device is used.
            if (String.IsNullOrEmpty(psetSpectrum.UVDeviceName))
            {
                // The device table is read only on the first request without a named device, and
                // again after Close drops the cache.
                if (this.m_DeviceNameList == null)
                {
                    try
                    {
                        this.m_DeviceNameList = new List<string>();
                        this.m_OrdinalNumberList = new List<long>();

                        // The device table lists devices with stored spectrum data. Each row is
                        // checked for the UV capability of its device type.
                        IBDAFileInformation fileInfo = this.m_BaseDataAccessRef.FileInformation;
                        DataTable deviceTable = fileInfo.GetDeviceTable(StoredDataType.Spectrum);
                        DataRowCollection deviceRowCollection = deviceTable.Rows;

                        int deviceCount = deviceRowCollection.Count;
                        DataRow deviceRow;
                        DeviceType deviceType;
                        string deviceName;
                        int ordinal;

                        for (int deviceIndex = 0; deviceIndex < deviceCount; deviceIndex++)
                        {
                            deviceRow = deviceRowCollection[deviceIndex];
                            // The "Type", "Name" and "OrdinalNumber" columns are cast directly. A
                            // value of another type throws InvalidCastException, which the catch
                            // below turns into a dropped cache and a rethrow.
                            deviceType = (DeviceType)deviceRow["Type"];

                            if (BaseUtilities.DoesDeviceStoreUVSpectra(deviceType))
                            {
                                deviceName = (String)deviceRow["Name"];
                                // The ordinal is read as int and widened to long when added.
                                ordinal = (int)deviceRow["OrdinalNumber"];

                                this.m_DeviceNameList.Add(deviceName);
                                this.m_OrdinalNumberList.Add(ordinal);
                            }
                        }
                    }
                    catch
                    {
                        // On any failure the partly filled cache is discarded, so a later call
                        // rebuilds it instead of using incomplete lists.
                        this.m_DeviceNameList = null;
                        this.m_OrdinalNumberList = null;

                        throw;
                    }
                }

                // Callers receive the cached lists themselves, so the lists must not be changed by
                // the caller.
                deviceNameList = this.m_DeviceNameList;
                ordinalNumberList = this.m_OrdinalNumberList;
            }
            else
            {
                // The named device's ordinal is taken from the parameter set as given.
                deviceNameList.Add(psetSpectrum.UVDeviceName);
                ordinalNumberList.Add(psetSpectrum.OrdinalNumber);
            }
        }

        /// <summary>
        /// For one device: finds the peak at peakNumber and its neighbours, converts clones of them
        /// to default units with that device's delay, reads the spectra for the peak, then
        /// subtracts background. The neighbours bound the custom background ranges.
        /// </summary>
        private ISpectrum[] ReadSpectrumAPSEForEachDevice(
                                 IPSetPeakSpectrumExtraction apseParameters,
                                 IPSetExtractSpectrum psetSpectrumClone,
                                 IChromatogram sourceChromatogram,
                                 ISpectrum[] designatedBackgndObjects,
                                 long peakNumber)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            try
            {
                // Source peak.
                IPeakList sourcePeakList = sourceChromatogram.PeakList;

                // peakNumber is used as a zero-based index into the peak list viewed as
                // IList<IPeak>. An entry that is not an IChromPeak becomes null and is rejected
                // below.
                IChromPeak sourcePeak = (sourcePeakList as IList<IPeak>)[(int)peakNumber] as IChromPeak;

                if (sourcePeak == null)
                {
                    throw new ArgumentException(ERR_PEAK_NULL_NV);
                }

                //#D clone the peak object and use it since we'll be changing its units. There is no
                //need to do this on Previous Peak and Next Peak since we are not going to return
                //any value based on these two peak objects.
                IChromPeak dataUnitConvertedPeak1 = sourcePeak.Clone() as IChromPeak;

                // The x-axis unit of the source peak list is used to convert all three peaks, and
                // as the original unit of the scan range built in GetAPSESpectrumObjects.
                IUnitsAndPrecision unitsAndPrecisionOfSourcePeak = sourcePeakList.UnitsAndPrecision(DataValueType.XAxis);
                // Only the clone is converted. The original sourcePeak keeps its units and is
                // passed to GetAPSESpectrumObjects as the peak that defines the scan range there.
                ConvertUnitsAndAdjustDelay(
                      ref dataUnitConvertedPeak1, 
                      unitsAndPrecisionOfSourcePeak.DataUnit, 
                      psetSpectrumClone.UVDeviceName, 
                      psetSpectrumClone.OrdinalNumber);

                //Get previous peak  if the current peak number is not zero 
                IChromPeak previousPeak = null;
                // Stays null for the first peak, and SubtractBackground then treats the start side
                // as having no previous peak.
                IChromPeak dataUnitConvertedPeak2 = null;

                // Example: peakNumber 0 gives currIndex -1, so no previous peak is looked up.
                long currIndex = peakNumber - 1;
                if (currIndex >= 0)
                {
                    previousPeak = (sourcePeakList as IList<IPeak>)[(int)currIndex] as IChromPeak;

                    if (previousPeak == null)
                    {
                        throw new ArgumentException(ERR_PEAK_NULL_NV);
                    }

                    dataUnitConvertedPeak2 = previousPeak.Clone() as IChromPeak;
                    ConvertUnitsAndAdjustDelay(
                         ref dataUnitConvertedPeak2, 
                         unitsAndPrecisionOfSourcePeak.DataUnit, 
                         psetSpectrumClone.UVDeviceName, 
                         psetSpectrumClone.OrdinalNumber);
                }

                IChromPeak nextPeak = null;
                IChromPeak dataUnitConvertedPeak3 = null;

                //Get next peak  if the current peak number is not list final item
                long nxtIndex = peakNumber + 1;
                // Example: with 5 peaks and peakNumber 4, nxtIndex 5 is not below 5, so there is
                // no next peak and its converted copy stays null.
                if (nxtIndex < sourcePeakList.Count)
                {
                    nextPeak = (sourcePeakList as IList<IPeak>)[(int)nxtIndex] as IChromPeak;

                    if (nextPeak == null)
                    {
                        throw new ArgumentException(ERR_PEAK_NULL_NV);
                    }

                    // The neighbour is cloned and converted like the source peak, so all three
                    // share units and delay.
                    dataUnitConvertedPeak3 = nextPeak.Clone() as IChromPeak;
                    ConvertUnitsAndAdjustDelay(
                         ref dataUnitConvertedPeak3, 
                         unitsAndPrecisionOfSourcePeak.DataUnit, 
                         psetSpectrumClone.UVDeviceName, 
                         psetSpectrumClone.OrdinalNumber);
                }

                // Get RT of specData Array
                ISpectrum[] specObjectArr = this.GetAPSESpectrumObjects(psetSpectrumClone, 
                                    apseParameters, 
                                    sourcePeak, 
                                    unitsAndPrecisionOfSourcePeak.DataUnit, 
                                    dataUnitConvertedPeak1, 
                                    sourceChromatogram);

                // The subtracted array replaces the read one below. SubtractBackground returns an
                // array of the same length, where each entry is either the read spectrum or its
                // subtracted result.
                ISpectrum[] specObjectArr2 = specObjectArr;

                // The converted source, previous and next peaks supply the bounds for left, right
                // or both-side background ranges. Designated backgrounds are matched per spectrum
                // instead.
                specObjectArr2 = this.SubtractBackground(apseParameters, 
                                                         dataUnitConvertedPeak1, 
                                                         dataUnitConvertedPeak2, 
                                                         dataUnitConvertedPeak3, 
                                                         specObjectArr,
                                                         designatedBackgndObjects);

                // Returns the possibly subtracted spectra for this device.
                return specObjectArr2;
            }
            catch (Exception)
            {
                // Rethrows without tracing. The public APSE overload traces the failure with its
                // stack.
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }

        /// <summary>
        /// Generate spectrum results using underlying data access.
        /// </summary>
        /// <param name="psetSpectrum">Pset extract spec.</param>
        /// <param name="normalPath">Is this from a non-apse path?</param>
        /// <param name="psetSpectrumClone">psetSpectrum clone.</param>
        /// <returns> Array of IBDASpecData objects.</returns>
        private IBDASpecData[] GenerateSpectrumDataAllPaths(IPSetExtractSpectrum psetSpectrum, 
                                                            bool normalPath,
                                                            ref IPSetExtractSpectrum psetSpectrumClone)
        {
            // Shared by the parameter-set paths. It converts and delay-adjusts the clone, builds a
            // filter from it and reads. The caller must set m_bMSSpectrum first, because the
            // conversion uses it to choose the MS or UV delay target.
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            IBDASpecData[] bdaSpecDataArr = null;
            // Resetting the APSE state here keeps PeakId off spectra from these paths, even if an
            // earlier APSE call left it set.
            m_APSEPath = false;
            m_PeakNumber = 0;

            try
            {
                // Replaces the clone's scan range with the converted range and records the delay
                // used in m_CurrentDelay and m_bDelayUsed.
                ConvertUnitsAndAdjustDelay(ref psetSpectrumClone);

                //Convert pset to spec filter
                IBDASpecFilter bdaSpecFilter = BaseConverter.ConvertPSetSpectrumNoClone(psetSpectrumClone);

                // A null result is passed back as is. Callers then skip building spectra.
                bdaSpecDataArr = this.m_BaseDataAccessRef.ReadSpectrum(bdaSpecFilter);

                return bdaSpecDataArr;
            }
            catch (Exception e)
            {
                BUF.DumpTraceWithStack(e);

                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }

        /// <summary>
        /// Create a specData object of correct type.
        /// </summary>
        /// <param name="isICPDataFile">Does the file contain ICP data?</param>
        /// <param name="specData">IBDASpecData object.</param>
        /// <param name="totalDataPoints">Total number of data points.</param>
        /// <returns>ISpectrum object.</returns>
        private ISpectrum CreateSpectrumObject(bool isICPDataFile, IBDASpecData specData, out int totalDataPoints)
        {
            // Creates the spectrum class that matches the data's type and fills its raw arrays,
            // limits, metadata, PeakId, units and MS or UV specific settings. The out parameter
            // gets the number of y points, or 0 when the y array is null.
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            ISpectrum specObject = null;
            totalDataPoints = 0;

            try
            {
                // The concrete BDASpecData is needed for the type, calibration, ranges and axis
                // information read below.
                BDASpecData bdaData = specData as BDASpecData;

                SpecType specType = bdaData.SpectrumTypeInfo;

                bool isUVSpectrum = false;

                // TOF data gives a TofSpectrum. Mass data gives MassSpectrum, or IcpMassSpectrum
                // for ICP files. Absorbance gives UVSpectrum. Any other type throws
                // NotSupportedException.
                switch (specType)
                {
                    case SpecType.TofSpectrum:
                        {
                            //#Q initialize tof calibration object

                            TofSpectrum tofSpectrum = new TofSpectrum();

                            // A TOF calibration is attached only when the data carries one, with
                            // the ion polarity copied from the overall scan record.
                            if (bdaData.Calibration != null)
                            {
                                IPSetTofCalibration tofCalibration = null;

                                //General constructor
                                tofCalibration = new PSetTofCalibration(bdaData.Calibration);
                                tofCalibration.IonPolarity = bdaData.MSOverallScanRecordInformation.IonPolarity;

                                tofSpectrum.Calibration = tofCalibration;
                            }

                            specObject = tofSpectrum;

                            break;
                        }
                    case SpecType.MassSpectrum:
                        {
                            // The same mass type maps to a different class when the file holds ICP
                            // data.
                            if (!isICPDataFile)
                            {
                                specObject = new MassSpectrum();
                            }
                            else
                            {
                                specObject = new IcpMassSpectrum();
                            }

                            break;
                        }
                    case SpecType.Absorbance:
                        {
                            specObject = new UVSpectrum();

                            // This flag selects the unexpanded x array below and the UV form of
                            // FillRawDataInfo.
                            isUVSpectrum = true;

                            break;
                        }
                    default:
                        {
                            throw new NotSupportedException();
                        }
                }

                #region // Measured Mass Range Information      x

                // The measured mass range stays a default MinMaxRange when the data has none or it
                // is empty. Otherwise it takes the data's start and end.
                IMinMaxRange measuredMassRange = new MinMaxRange();
                IRange specDataMMR = bdaData.MeasuredMassRangeInfo;

                if(specDataMMR != null && !specDataMMR.IsEmpty())
                {
                    measuredMassRange.Min = specDataMMR.Start;
                    measuredMassRange.Max = specDataMMR.End;
                }

                #endregion

                #region // XYStore Information      x

                // The store is passed by ref to FillRawDataInfo, which fills it in place.
                IFXArrayStore arrayStore = specObject.XYStore as IFXArrayStore;

                double[] xArray = null;

                //#A No expansion in UV mode.
                if (!isUVSpectrum)
                {
                    // MS-type data uses XArray.
                    xArray = specData.XArray;
                }
                else
                {
                    // UV data uses XArrayNotExpanded.
                    xArray = bdaData.XArrayNotExpanded;
                }

                float[] yArray = specData.YArray;

                //arrays can be null if the calling method wants just the description.
                if (yArray != null)
                {
                    // The point count comes from the y array only. Example: 512 y values give
                    // totalDataPoints 512. A null y array leaves 0, and the limits below then
                    // report an empty spectrum, which SubtractBackground and CallSubtract skip.
                    totalDataPoints = yArray.Length;
                }
                #endregion

                #region // XSpecificData Information      x

                XSpecificData xSpecificData = null;
                // Empty arrays are the defaults, so the ICP fill and the ICP peak list never
                // receive null when the data has no x-specific block.
                float[] accumTimeArray = new float[0];
                float[] standardDevArray = new float[0];
                IonDetectorMode[] detectorModeArray = new IonDetectorMode[0];

                // For ICP files, accumulation time and detector mode arrays are required when
                // x-specific data exists; the standard deviation array is optional.
                if (isICPDataFile)
                {
                    xSpecificData = bdaData.XSpecificData;

                    if (xSpecificData != null)
                    {
                        accumTimeArray = xSpecificData.AccumulationTimeArrayInfo;

                        if (accumTimeArray == null)
                        {
                            throw new ArgumentNullException(Resources.Accumulation_Time_Array);
                        }

                        detectorModeArray = xSpecificData.DetectorModeArrayInfo;

                        if (detectorModeArray == null)
                        {
                            throw new ArgumentNullException(Resources.Detector_Mode_Array);
                        }

                        float[] standardDeviationArr = xSpecificData.StandardDeviationArray;

                        //Note: It's OK if this is null.
                        if (standardDeviationArr != null)
                        {
                            standardDevArray = standardDeviationArr;
                        }
                    }

                    // The ICP overload of FillRawDataInfo stores the per-point accumulation time,
                    // standard deviation and detector mode alongside x and y.
                    DataObjectsUtility.FillRawDataInfo(isICPDataFile, ref arrayStore, xArray, yArray,
                        accumTimeArray, standardDevArray, detectorModeArray);
                }
                else
                {
                    // The non-ICP overload takes the file's x sampling type, the measured mass
                    // range and the point count instead of per-point extras.
                    XSamplingType fileXSamplingType = bdaData.FileXSamplingType;

                    DataObjectsUtility.FillRawDataInfo(
                        isUVSpectrum, 
                        fileXSamplingType, 
                        ref arrayStore, 
                        xArray, 
                        yArray,
                        measuredMassRange, 
                        totalDataPoints);
                }
                #endregion

                #region // XYLimits Information      x

                IFXLimits limits = specObject.Limits;

                // Capacity and Count both equal the y length.
                limits.Capacity = totalDataPoints;
                limits.Count = totalDataPoints;

                #endregion

                #region // AcqTerms

                FXDataBase fxData = specObject as FXDataBase;
                // The metadata set through AcquisitionMetaData is attached. It is null if never
                // set or after Close.
                fxData.AcquisitionMetaData = this.m_AcqMetaDataRef;

                #endregion

                #region // PeakNumber

                // PeakId is set only while an APSE read is in progress, from the peak index held
                // in m_PeakNumber.
                if (this.m_APSEPath)
                {
                    specObject.PeakId = (int)m_PeakNumber;
                }

                #endregion

                #region // UnitsInfo

                //At this point know the unit type data type of respective x axis and y axis so fill units instance.
                DataUnit xUnit = DataUnit.Mass;
                // Mass and Count are fallbacks. GetXAxisInfo and GetYAxisInfo overwrite them
                // through ref with the data's actual units and value types.
                DataValueType xValueType = DataValueType.XAxis;

                DataUnit yUnit = DataUnit.Count;
                DataValueType yValueType = DataValueType.YAxis;

                bdaData.GetXAxisInfo(ref xUnit, ref xValueType);
                bdaData.GetYAxisInfo(ref yUnit, ref yValueType);

                // The x value type found here also drives the MS sampling type and uncertainty
                // below.
                IDataUnits units = new DataUnits();
                units.XUnit = xUnit;
                units.XValueType = xValueType;
                units.YUnit = yUnit;
                units.YValueType = yValueType;

                specObject.DataUnits = units;

                #endregion

                #region // MSSpecific Information      x

                // Both fill methods are called for every object. Each one returns at once when the
                // object is not of its interface, so MS and UV settings are applied by type.
                FillMSSpectrumObjectInfo(bdaData, isICPDataFile, xValueType, xSpecificData,
                    xArray, yArray, accumTimeArray, detectorModeArray, ref specObject);
                #endregion

                #region // UVSpecific Information      x

                FillUVSpectrumObjectInfo(bdaData, ref specObject);

                #endregion
            }
            catch (Exception e)
            {
                // Traced without a stack, unlike the public entry points, and rethrown unchanged.
                BUF.DumpTrace(e);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }

            // Returned only after every fill step succeeds. Any exception above leaves the caller
            // with nothing.
            return specObject;
        }

        /// <summary>
        /// Set UVSpecific info for spectrum.
        /// </summary>
        /// <param name="specDataClass">BDA specdata to get info from.</param>
        /// <param name="specObject">Spectrum object to fill.</param>
        private void FillUVSpectrumObjectInfo(BDASpecData specDataClass, ref ISpectrum specObject)
        {
            // Applies UV display defaults; any object that is not an IUVSpectrum is left
            // untouched.
            IUVSpectrum uvSpecObject = specObject as IUVSpectrum;

            if (uvSpecObject == null)
            {
                return;
            }

            //Default dataset properties

            specObject.DefaultDrawingMode = DrawingMode.Point;

            // UV spectra are always uniform in x and drawn as points. Negative y values are kept,
            // while MS spectra set suppression on.
            specObject.XYStore.XSamplingType = XSamplingType.Uniform;

            //Disable the negative zero line!

            specObject.DefaultSuppressNegativeYValues = false;
        }

        /// <summary>
        /// Set MSSpecific info for spectrum.
        /// </summary>
        /// <param name="specDataClass">BDA specdata to get info from.</param>
        /// <param name="isICPDataFile">Is the file and MS+ICP file?</param>
        /// <param name="dtUnitsXValueType">Range's XValue type.</param>
        /// <param name="xSpecData">XSpecific data.</param>
        /// <param name="xArray">XArray.</param>
        /// <param name="yArray">YArray.</param>
        /// <param name="accumTimeArray">Accumulation time array.</param>
        /// <param name="detectorModeArray">Detector mode array.</param>
        /// <param name="specObject">Spectrum object to fill.</param>
        private void FillMSSpectrumObjectInfo(
            BDASpecData specDataClass, 
            bool isICPDataFile,
            DataValueType dtUnitsXValueType,
            XSpecificData xSpecData,
            double[] xArray,
            float[] yArray,
            float[] accumTimeArray, 
            IonDetectorMode[] detectorModeArray, 
            ref ISpectrum specObject)
        {
            // At this point specObject should be an IMassSpectrum object.
            IMassSpectrum msSpecObject = specObject as IMassSpectrum;

            // Any object that is not an IMassSpectrum gets no MS settings.
            if (msSpecObject == null)
            {
                return;
            }

            // Is the spectrum a TOF spectrum?
            bool isTOF = false;

            // TOF is distinguished here for both the sampling type and the uncertainty rules.
            SpecType specType = specDataClass.SpectrumTypeInfo;

            if (specType == SpecType.TofSpectrum)
            {
                isTOF = true;
            }

            //Variables to be extracted.
            MSOverallScanRecordInfo msRecordInfo = specDataClass.MSOverallScanRecordInformation;

            // Threshold and sampling period are copied only when an overall scan record exists.
            // Otherwise the object's defaults remain.
            if (msRecordInfo != null)
            {
                // Fill out valid info.
                msSpecObject.Threshold = msRecordInfo.Threshold;
                specObject.SamplingPeriod = msRecordInfo.SamplingPeriod;
            }

            //Null Mass Spectrum - data's not present in file, but this object is created.
            bool isNullMSSpectrum = specDataClass.IsNullMSSpectrumFormat;

            //Initialize with default storage mode.
            MSStorageMode msSpecStorageMode = MSStorageMode.Profile;
            // For a null MS spectrum format the storage mode stays Profile, and drawing mode and
            // sampling type are not set, leaving the object's defaults.
            if (!isNullMSSpectrum)
            {
                msSpecStorageMode = specDataClass.StorageMode;

                // ICP spectra are drawn as lines. Others follow the storage mode through
                // GetSpectrumDrawingMode.
                if (isICPDataFile)
                {
                    // ICP spectra are always drawn as Line.
                    specObject.DefaultDrawingMode = DrawingMode.Line;
                }
                else
                {
                    // Depends on the storage mode of the spectrum.
                    specObject.DefaultDrawingMode =
                        GetSpectrumDrawingMode(msSpecStorageMode);
                }

                // The sampling type needs the scan record, so without one the store keeps its
                // default sampling type.
                if (msRecordInfo != null)
                {
                    specObject.XYStore.XSamplingType =
                        BaseDataObjectsUtility.GetSpectrumXSamplingType(
                                msSpecStorageMode,
                                specDataClass.MSSpectrumFormatXSamplingType,
                                dtUnitsXValueType, 
                                msRecordInfo,
                                isTOF, 
                                isICPDataFile);
                }
            }

            // The calibration id is tested for zero in the TOF centroid case below.
            int ticType = specDataClass.CalibrationIDInfo;
            double xUncert = 0.0;
            UncertaintyType xUncertType = UncertaintyType.Point;

            // Uncertainty stays 0 with type Point unless the spectrum has data and a scan record.
            if (!isNullMSSpectrum && msRecordInfo != null)
            {
                // Example: a centroided TOF spectrum with calibration id 0 gets 0, Point directly.
                // The same spectrum with id 3, or any profile spectrum, has its uncertainty
                // computed by GetSpectrumXUncertainty from the record and calibration.
                if (isTOF && msSpecStorageMode == MSStorageMode.Centroid && ticType == 0)
                {
                    // Centroided TOF spectra without a calibration id get a zero point uncertainty.
                    xUncert = 0.0;
                    xUncertType = UncertaintyType.Point;
                }
                else
                {
                    BaseDataObjectsUtility.GetSpectrumXUncertainty(
                                                            msSpecStorageMode,
                                                            msRecordInfo,
                                                            specDataClass.Calibration,
                                                            dtUnitsXValueType,
                                                            isTOF,
                                                            ref xUncert,
                                                            ref xUncertType);
                }
            }

            // Written for every MS spectrum, including the default 0, Point case.
            specObject.XYStore.XUncertainty = xUncert;
            specObject.XYStore.UncertaintyType = xUncertType;

            // Selected Ions Measured in SIM scans
            msSpecObject.SelectionIons = specDataClass.SelectedIonsInfo;

            // Suppress negative Y values by default for MS data.
            specObject.DefaultSuppressNegativeYValues = true;

            #region    // ICP Specific information     x

            // ICP spectra always get a peak list. It stays empty when there is no x-specific data.
            if (isICPDataFile)
            {
                IPeakList peakList = new MsPeakList<IcpMsPeak>();

                if (xSpecData != null)
                {
                    // The rejection flags are required once x-specific data exists; a null array
                    // throws.
                    bool[] rejFlagArr = xSpecData.RejectionFlagArrayInfo;

                    if (rejFlagArr == null)
                    {
                        throw new ArgumentNullException(Resources.Rejection_Flag_Array);
                    }

                    // These lengths are gathered for the size check below, before per-point values
                    // are read by index.
                    int xArrayLength = xArray.Length;
                    int accumTimeArrayLength = accumTimeArray.Length;
                    int detModeArrayLength = detectorModeArray.Length;
                    int rejFlagArrayLength = rejFlagArr.Length;

                    if (xArrayLength != accumTimeArrayLength &&
                        xArrayLength != detModeArrayLength &&
                        xArrayLength != rejFlagArrayLength)
                    {
                        //The arrays are not of equal size.                
                        throw new InvalidDataException(Resources.Arrays_Are_Not_Of_Equal_Size);
                    }

                    // Holds the matching position in xArray for each named x value.
                    int index = 0;
                    double iXValue = 0.0;

                    Dictionary<double, String> nameDictionary = xSpecData.NameArrayInfo;

                    // One peak is made per dictionary entry. Its x value must occur in xArray
                    // exactly, since Array.IndexOf uses double equality and returns the first
                    // match. Example: key 56.0 found at index 3 gives a peak with accumulation
                    // time, detector mode, height, max y and rejection flag all from index 3. A
                    // key not found throws InvalidDataException carrying that x value.
                    foreach (KeyValuePair<double, string> kvp in nameDictionary)
                    {
                        iXValue = kvp.Key;
                        IIcpMsPeak peakItem = new IcpMsPeak();

                        // The label and the target compound ion species both take the name from
                        // the dictionary.
                        peakItem.Label = peakItem.TargetCpdIonSpecies = kvp.Value;
                        peakItem.CenterX = iXValue;

                        index = Array.IndexOf<double>(xArray, iXValue);

                        if (index < 0)
                        {
                            String errorStr = Resources.Nominal_Mass_Not_Found_In_xArray;
                            throw new InvalidDataException(string.Format(CultureInfo.CurrentUICulture, 
                                                            errorStr, iXValue));
                        }

                        peakItem.AccumulationTime = accumTimeArray[index];
                        peakItem.IonDetectorMode = detectorModeArray[index];
                        peakItem.Height = yArray[index];
                        peakItem.MaxY = yArray[index];
                        peakItem.RejectionFlag = rejFlagArr[index];

                        peakList.Add(peakItem);
                    }
                }

                // The ICP peak list replaces any list the spectrum had.
                specObject.PeakList = peakList;
            }

            #endregion
        }

        /// <summary>
        /// Fill spectrum description.
        /// </summary>
        /// <param name="isICPDataFile">Is this an MS+ICP data file?</param>
        /// <param name="specData">BDA spectrum data object.</param>
        /// <param name="psetSpectrum">Spectrum object.</param>
        /// <param name="totalDataPoints">Total number of data points.</param>
        /// <param name="specObject">Spectrum object to fill.</param>
        private void FillSpectrumDescription(
                        bool isICPDataFile, 
                        IBDASpecData specData,
                        IPSetExtractSpectrum psetSpectrum, 
                        int totalDataPoints, 
                        ref ISpectrum specObject)
        {
            // Builds the description for one spectrum: data source, acquisition times, MS details
            // and processing history. It is filled from the raw data and, when given, the request
            // parameters.
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            try
            {
                // Reads the description inputs from the concrete class, as CreateSpectrumObject
                // does.
                BDASpecData specDataClass = specData as BDASpecData;

                //***Variables to be extracted.***
                MSOverallScanRecordInfo msOverallScanRecord = specDataClass.MSOverallScanRecordInformation;
                IRange overallAcqTimeRange = specDataClass.OverallAcqTimeRangeInfo;
                bool isNullMSSpectrum = specDataClass.IsNullMSSpectrumFormat;
                // The filtered scan count becomes NumScanForExtractSpectrum. A count of 0 makes
                // the MS details fall back to the request's filters below.
                int totalScans = specDataClass.FilteredScanCountInfo;

                //Initialize with default storage mode.
                MSStorageMode msSpecStorageMode = MSStorageMode.Profile;
                // Null MS spectra keep Profile as their storage mode in the MS details.
                if (!isNullMSSpectrum)
                {
                    msSpecStorageMode = specDataClass.StorageMode;
                }

                SpecType specType = specDataClass.SpectrumTypeInfo;

                // Create the different desc based on the object type.
                ISpecDescription desc = null;

                // TOF and mass spectra get a MassSpecDescription, absorbance gets a
                // UVSpecDescription, and any other type a plain SpecDescription.
                if (specType == SpecType.TofSpectrum || specType == SpecType.MassSpectrum)
                {
                    desc = new MassSpecDescription();
                }
                else if (specType == SpecType.Absorbance)
                {
                    desc = new UVSpecDescription();
                }
                else
                {
                    desc = new SpecDescription();
                }


                #region // DataSource      x

                // All formats should store device name, type, ordinal number, scanid in the relevant result records.
                desc.DataSource = new AcqDataSource();
                // Every description gets a new acquired data source, filled below.
                desc.SpecType = specType;
                
                #endregion

                #region // Acq.Time       

                // the down conversion should have been done by now, but we'll err on the safe side
                if (desc.OverallAcqTimeRange != null && overallAcqTimeRange != null)
                {
                    // Runs only when the new description already exposes a non-null
                    // OverallAcqTimeRange and the data has a range. The data's range is tagged as
                    // minutes on the x axis, then replaces the description's range.
                    m_UnitConverterMgrRef.SetUnitsPrecisionAndType(ref overallAcqTimeRange, DataUnit.Minute, DataValueType.XAxis);
                    desc.OverallAcqTimeRange = overallAcqTimeRange;
                }

                #endregion

                #region // ACQ TIME RANGES - List of Range Objects one per filtered Scan

                BDARangeCollection specTimeRanges = specDataClass.AcquiredTimeRangesInfo;

                // Each filtered scan's time range is cloned into a RangeCollection with minute
                // units and the converter's precision for minutes on the x axis.
                if (desc.AcqTimeRanges != null && specTimeRanges != null)
                {
                    int basePrecisionDigits = 0;
                    DisplayPrecisionType precType;

                    // The precision digits and type for minutes come from the converter, so these
                    // ranges display like other time values.
                    m_UnitConverterMgrRef.GetUnitsPrecisionAndType(DataUnit.Minute, DataValueType.XAxis, 
                        out basePrecisionDigits, out precType);
                    
                    RangeCollection specTimesWithUPS = 
                        BaseConverter.ConvertBaseRangeCollectionWithClone(
                                                                        specTimeRanges, 
                                                                        DataUnit.Minute,
                                                                        DataValueType.XAxis, 
                                                                        basePrecisionDigits, 
                                                                        precType);
                    desc.AcqTimeRanges = specTimesWithUPS;
                }
                #endregion

                #region // DataSource  

                // The source path is the data file being read, and the source type is always
                // Acquired.
                desc.DataSource.SourcePath = m_BaseDataAccessRef.DataFileName;
                desc.DataSource.DataSourceType = DataSourceType.Acquired;

                if (desc.DataSource.DataSourceType == DataSourceType.Acquired)
                {
                    // The device id, type, name and ordinal come from the read data, so each
                    // spectrum records which device produced it.
                    IAcqDataSource acqDataSource = desc.DataSource as IAcqDataSource;

                    acqDataSource.DeviceId = specDataClass.DeviceIDInfo;
                    acqDataSource.DeviceType = specData.DeviceType;
                    acqDataSource.DeviceName = specData.DeviceName;
                    acqDataSource.DeviceNumber = specData.OrdinalNumber;
                }
                #endregion

                #region "MSDetails   "

                IMassSpecDescription msDesc = desc as IMassSpecDescription;

                // MS details are filled only for mass descriptions. UV and plain descriptions skip
                // this block.
                if (msDesc != null)
                {
                    if (specDataClass.MSOverallScanRecordInformation != null)
                    {
                        // there may be cases where the value is wrong, we need to be more careful here.
                        // if max method number is < 1, the MethodNumber is not valid, so set it to zero.
                        int methodNumber = specDataClass.MSOverallScanRecordInformation.MethodNumber;
                        // The record's method number is replaced by 0 when the file lists at most
                        // one scan method number. Example: [1] gives 0, while [1, 2] keeps the
                        // record's number. Without MS scan file information the record's value is
                        // kept.
                        IBDAMSScanFileInformation msScanFileInfo = this.m_BaseDataAccessRef.FileInformation.MSScanFileInformation;
                        if (msScanFileInfo != null)
                        {
                            int[] methodNumbers = msScanFileInfo.ScanMethodNumbers;
                            if (methodNumbers.Length <= 1)
                            {
                                methodNumber = 0;
                            }
                        }
                            
                        // note that ScanMethodNumber is irrelevant for UV scans, so don't bother to capture this information for UV spectra
                        desc.ScanMethodNumber = methodNumber;
                    }

                    // The details object belongs to the description and is filled in place.
                    IMSDetails msd = msDesc.MSDetails;
                    
                    // SetMSDetails copies the scan record into the details, with unit conversion
                    // where needed.
                    if (msOverallScanRecord != null)
                    {
                        // do unit conversion if required
                        DataObjectsUtility.SetMSDetails(this.m_UnitConverterMgrRef, msOverallScanRecord, msSpecStorageMode, ref msd);
                    }
                    
                    // The scan count is always written, even when it is 0.
                    msd.NumScanForExtractSpectrum = totalScans;

                    #region // PSETEXTRACTSPECTRUM

                    // When no scans matched, the details take the stage, scan type, polarity and
                    // m/z of interest from the request's filters, so the description still states
                    // what was asked. The m/z filter is cloned rather than shared with the
                    // request.
                    if (totalScans == 0 && psetSpectrum != null)
                    {
                        msd.MSStage = (int)psetSpectrum.MSLevelFilter;
                        msd.MSScanType = psetSpectrum.MSScanTypeFilter;
                        msd.IonPolarity = psetSpectrum.IonPolarityFilter;
                        msd.MZOfInterest = psetSpectrum.MzOfInterestFilter.Clone();
                    }

                    #endregion
                }

                #endregion

                #region // Processing History    x

                // A request is rebuilt from the parameters, the spectrum and its description, and
                // recorded as algorithm info named "ReadSpectrum" / "SpectrumExtraction" in the
                // spectrum's processing history.
                IPSetExtractSpectrum requestPset = BaseConverter.CreateSpectrumRequest(psetSpectrum, specObject, desc);

                IAlgorithmInfo algorithmInfo;

                algorithmInfo = DataObjectsUtility.CreateAlgorithmInfo(
                                                                        "ReadSpectrum",
                                                                        "SpectrumExtraction",
                                                                        requestPset);

                // Attaches the history and description to the spectrum object.
                XYProcessingHistory.CreateAndFillProcessingHistory(algorithmInfo, desc, specObject);

                #endregion
            }
            catch (Exception e)
            {
                // Traced without a stack, then rethrown unchanged.
                BUF.DumpTrace(e);

                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }

        /// <summary>
        /// Returns an array matching the APSE spectrum object.
        /// </summary>
        /// <param name="psetSpectrumClone">PSetExtractSpectrum object with scan range in base units.</param>
        /// <param name="apseParameters">Apse spectrum extraction parameters.</param>
        /// <param name="oldPeak">Peak with delay and strange delay units masked.</param>
        /// <param name="oldPeakDataUnit">Old Peak's Original DataUnit.</param>
        /// <param name="newPeak">Peak newly updated w.r.t. Scan search rules.</param>
        /// <param name="sourceChromatogram">Chrom that contains the scan search rules.</param>
        /// <returns>Returns an autoseek spectrum object.</returns>
        private ISpectrum[] GetAPSESpectrumObjects( 
                                    IPSetExtractSpectrum psetSpectrumClone,
                                    IPSetPeakSpectrumExtraction apseParameters,
                                    IChromPeak oldPeak,
                                    DataUnit oldPeakDataUnit,
                                    IChromPeak newPeak,
                                    IChromatogram sourceChromatogram)
        {
            // Reads the spectra for one peak. It replaces the clone's scan range with the peak's
            // apex or bounds, converts and delay-adjusts that range, and reads with both a
            // spectrum filter and a peak filter built from the converted peak.
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            ISpectrum[] specObjArr = null;

            try
            {
                // The current scan range supplies only its value type and precision. Its ranges
                // are discarded.
                RangeCollection modPsetScanRange = psetSpectrumClone.ScanRange;

                #region Scan Range Calculation
                // The spectrum should from the chrom minx to chrom maxx if usePeakApexScan is false.
                IMinMaxRange newAcquisitionTimeRange = new MinMaxRange();

                // With UseApexScan set the range is zero-width at the apex. Example: a peak from
                // 1.20 to 1.45 with apex 1.31 gives [1.31, 1.31]. Otherwise the range spans StartX
                // to EndX and is then passed through ApplyThresholdFiltering.
                if (apseParameters.UseApexScan)
                {
                    newAcquisitionTimeRange.Min = oldPeak.CenterX;
                    newAcquisitionTimeRange.Max = oldPeak.CenterX;
                }
                else
                {
                    newAcquisitionTimeRange.Min = oldPeak.StartX;
                    newAcquisitionTimeRange.Max = oldPeak.EndX;
                    newAcquisitionTimeRange = ApplyThresholdFiltering(newAcquisitionTimeRange, apseParameters, oldPeak, sourceChromatogram);
                }
                #endregion

                // The range is tagged with the unconverted peak's original unit, so
                // ConvertUnitsAndAdjustDelay converts it the same way as any scan range from a
                // request.
                newAcquisitionTimeRange.DataUnit = oldPeakDataUnit;
                newAcquisitionTimeRange.DataValueType = modPsetScanRange.DataValueType;
                newAcquisitionTimeRange.PrecisionType = modPsetScanRange.PrecisionType;
                newAcquisitionTimeRange.PrecisionDigits = modPsetScanRange.PrecisionDigits;

                RangeCollection newRangeColl2 = new RangeCollection();
                newRangeColl2.InitializeUnitsAndPrecision(
                    oldPeakDataUnit, 
                    modPsetScanRange.DataValueType, 
                    modPsetScanRange.PrecisionType,
                    modPsetScanRange.PrecisionDigits);

                newRangeColl2.Add(newAcquisitionTimeRange);

                // This overwrites the scan range of the clone that ReadSpectrum shares across UV
                // devices.
                psetSpectrumClone.ScanRange = newRangeColl2;

                //Need to convert data trace time base and scan range time base separately.
                ConvertUnitsAndAdjustDelay(ref psetSpectrumClone);

                #region Convert Pset spectrum to filter and peak to new peak

                IBDASpecFilter bdaSpecFilter = BaseConverter.ConvertPSetSpectrumNoClone(psetSpectrumClone);

                IBDAPeakSpecFilter bdaPeakFilter = null;
                IBDAPeak bdaPeakObj = null;
                // The converted peak goes into the peak filter, while the unconverted peak was
                // used only for the scan range above.
                BaseConverter.ConvertAPSEParamtersNoClone(apseParameters, newPeak, out bdaPeakFilter, out bdaPeakObj);

                // This read takes the peak filter as well as the spectrum filter.
                IBDASpecData[] bdaSpecDataArr = m_BaseDataAccessRef.ReadSpectrum(bdaSpecFilter, bdaPeakFilter);

                #endregion

                // The clone now carries the converted peak-based range and is handed on with the
                // raw results.
                specObjArr = this.GetFinalSpectrumObjects(bdaSpecDataArr, psetSpectrumClone, false);
                bdaSpecDataArr = null;
            }
            catch (Exception e)
            {
                BUF.DumpTrace(e);

                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }

            return specObjArr;
        }

        /// <summary>
        /// If required, subtract background from spectrum and return final spectrum Object.
        /// </summary>
        /// <param name="apseParameters">Apse Parameters.</param>
        /// <param name="peak">Peak object.</param>
        /// <param name="previousPeak">New peak object with the right column state.</param>
        /// <param name="nextPeak">Next peak object with the right column state.</param>
        /// <param name="spectrumObjects">Spectrum Object Array</param>
        /// <param name="designatedBackgndObjects">Array of background objects to subtract at given spec types</param>
        /// <returns>Spectrum object that may be subtracted.</returns>
        private ISpectrum[] SubtractBackground(
                                IPSetPeakSpectrumExtraction apseParameters,
                                IChromPeak peak, 
                                IChromPeak previousPeak,
                                IChromPeak nextPeak,
                                ISpectrum[] spectrumObjects,
                                ISpectrum[] designatedBackgndObjects)
        {
            // Returns an array the same length as spectrumObjects. Each entry is the input
            // spectrum or, where a background source applies and a usable background is found, the
            // spectrum minus that background. Custom ranges are computed once per call; designated
            // backgrounds are matched per spectrum.
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            ISpectrum[] returnObjects = null;

            try
            {
                /*
                Available cases
                1. Default SubtractBkg for MS & MSMS calls to ObjMath2D works in all cases (including UV)
                Background objects not used (default objects calc'd)
                2. Create Designated Background Spectrum as bkgnd to subtract 
                // For MS & MSn, USE the same type spectrum object for subtraction
                // For UV USE UV Type obj
                Background objects required
                3. Get Custom Background From Left Side
                Background objects not used (bkgnd spectrum calc'd)
                4. Get Custom Background From Right Side
                Background objects not used (bkgnd spectrum calc'd)
                5. Get Custom Background From Both Sides
                Background objects not used (bkgnd spectrum calc'd)
                6. No Background Subtraction (returns null)            
                */

                IRange[] backgroundSourceRanges = new IRange[2];
                // Two slots per array: slot 0 serves MS level 1 and UV, slot 1 MS level 2. The
                // source array holds the start-side range and the Pers array the end-side range
                // from CalculateRangesForBackground.
                IRange[] backgroundPersRanges = new IRange[2];

                IRange overallBackgroundRange = null;
                IRange overallBackgroundPersRange = null;

                // Filled only when MS or MSMS uses designated backgrounds. It is searched later by
                // CompatibleSpectrum.
                IMassSpectrum[] designatedBkgSpecArr = null;

                // MS data chooses separate sources for MS and MSMS spectra. UV data uses a single
                // UV source in slot 0.
                if (m_bMSSpectrum)
                {
                    // 1. Determine the Oth element of designated background spectrum only if DBO/designated background object chosen.
                    // Since objObject[] will be the same for this function call.
                    if (apseParameters.MsBackgroundSource == BackgroundSourceType.DesignatedBackgroundSpectrum ||
                        apseParameters.MsMsBackgroundSource == BackgroundSourceType.DesignatedBackgroundSpectrum)
                    {
                        // 1a. Convert to IMassSpectrum type.
                        designatedBkgSpecArr = new MassSpectrum[designatedBackgndObjects.Length];

                        // 1b. Convert the given array of objects to MassSpec objects
                        for (int i = 0; i < designatedBackgndObjects.Length; i++)
                        {
                            // Items that are not IMassSpectrum become null entries in the search
                            // array.
                            designatedBkgSpecArr[i] = designatedBackgndObjects[i] as IMassSpectrum;
                        }
                    }

                    // 2. Set values of backgroundSourceRanges and backgroundPersRanges only when background is explicitly user-specified is found.
                    // If it is specified as a pers vs time, then the designatedBackgroundSpectrumArray will be DBO
                    if (apseParameters.MsBackgroundSource != BackgroundSourceType.None &&
                        apseParameters.MsBackgroundSource != BackgroundSourceType.DesignatedBackgroundSpectrum)
                    {
                        // Custom MS ranges are calculated once from the peak and its neighbours
                        // and stored in slot 0.
                        CalculateRangesForBackground(
                                    apseParameters.MsBackgroundSource,
                                    peak,
                                    previousPeak,
                                    nextPeak,
                                    out overallBackgroundRange,
                                    out overallBackgroundPersRange);

                        backgroundSourceRanges[0] = overallBackgroundRange;
                        backgroundPersRanges[0] = overallBackgroundPersRange;
                    }

                    if (apseParameters.MsMsBackgroundSource != BackgroundSourceType.None &&
                        apseParameters.MsMsBackgroundSource != BackgroundSourceType.DesignatedBackgroundSpectrum)
                    {
                        // When MSMS uses the same custom source as MS, slot 0's ranges are reused
                        // instead of being calculated again.
                        if (apseParameters.MsMsBackgroundSource == apseParameters.MsBackgroundSource)
                        {
                            // Both are same
                            overallBackgroundRange = backgroundSourceRanges[0];
                            overallBackgroundPersRange = backgroundPersRanges[0];
                        }
                        else
                        {
                            // After if, both are different..
                            CalculateRangesForBackground(
                                        apseParameters.MsMsBackgroundSource,
                                        peak,
                                        previousPeak,
                                        nextPeak,
                                        out overallBackgroundRange,
                                        out overallBackgroundPersRange);
                        }

                        // Slot 1 holds the MSMS ranges, either reused or newly calculated.
                        backgroundSourceRanges[1] = overallBackgroundRange;
                        backgroundPersRanges[1] = overallBackgroundPersRange;
                    }
                }
                else
                {
                    if (apseParameters.UVBackgroundSource != BackgroundSourceType.None &&
                        apseParameters.UVBackgroundSource != BackgroundSourceType.None)
                    {
                        // UV ranges use the same peak-based calculation and go into slot 0.
                        CalculateRangesForBackground(
                                    apseParameters.UVBackgroundSource,
                                    peak,
                                    previousPeak,
                                    nextPeak,
                                    out overallBackgroundRange,
                                    out overallBackgroundPersRange);

                        backgroundSourceRanges[0] = overallBackgroundRange;
                        backgroundPersRanges[0] = overallBackgroundPersRange;
                    }
                }

                // Each output slot first holds the input spectrum and is replaced only by a
                // successful subtraction.
                returnObjects = new ISpectrum[spectrumObjects.Length];

                ISpectrum backgroundObject = null;

                for (int index = 0; index < spectrumObjects.Length; index++)
                {
                    //MS or UV
                    IMassSpecDescription msDesc = null;
                    IMSDetails msDetails = null;
                    int msLevel = 0;
                    int rangeIndex = 0;

                    BackgroundSourceType sourceBackgroundType = BackgroundSourceType.None;

                    if (m_bMSSpectrum)
                    {
                        // The MS stage from each spectrum's description picks the source and the
                        // range slot. Example: stage 2 uses the MSMS source and slot 1, and any
                        // other stage uses the MS source.
                        msDesc = spectrumObjects[index].Description as IMassSpecDescription;

                        msDetails = msDesc.MSDetails;
                        msLevel = msDetails.MSStage;
                        rangeIndex = msLevel - 1;

                        sourceBackgroundType = apseParameters.MsBackgroundSource;

                        if (2 == msLevel)
                        {
                            sourceBackgroundType = apseParameters.MsMsBackgroundSource;
                        }
                    }
                    else
                    {
                        // UV spectra always use slot 0 and the UV source.
                        rangeIndex = 0;
                        sourceBackgroundType = apseParameters.UVBackgroundSource;
                    }

                    // The default is the unsubtracted spectrum, and the background is cleared for
                    // each spectrum.
                    returnObjects[index] = spectrumObjects[index];
                    backgroundObject = null;

                    // Spectra with no source or no points are left as they are.
                    if ( sourceBackgroundType != BackgroundSourceType.None && 
                        spectrumObjects[index].Limits.Count != 0 )
                    {
                        // For custom ranges, a request is rebuilt from the spectrum itself, so the
                        // background is read with the same filters within the two ranges for its
                        // level.
                        if (sourceBackgroundType != BackgroundSourceType.DesignatedBackgroundSpectrum)
                        {
                            // Create a request from actual spectrum and read background
                            IPSetExtractSpectrum psetExtracPeakSpectrum = BaseConverter.CreateSpectrumRequest(spectrumObjects[index]);
                            IBDASpecFilter apseFilter = BaseConverter.ConvertPSetSpectrumNoClone(psetExtracPeakSpectrum);
                            
                            IBDASpecData[] bdaBkgSpecDataArr = m_BaseDataAccessRef.ReadSpectrum(apseFilter, 
                                backgroundSourceRanges[rangeIndex], backgroundPersRanges[rangeIndex]);

                            // Exactly one background result is required; any other count throws
                            // ArgumentException.
                            if (bdaBkgSpecDataArr.Length != 1)
                            {
                                throw new ArgumentException(Resources.Background_Spectra_For_Spectrum_Filter);
                            }

                            //Does take background inside of RR.
                            bool suppressRRSubtraction = true;

                            // The background is built with RR subtraction suppressed, and only its
                            // first spectrum is used. A null or empty result leaves the spectrum
                            // unsubtracted.
                            ISpectrum[] allBkgSpecArr = this.GetFinalSpectrumObjects(bdaBkgSpecDataArr, psetExtracPeakSpectrum, suppressRRSubtraction);

                            // What happens if this spectrum does not match in scan types. Ex MS spec. in MSn scans
                            if (allBkgSpecArr != null && allBkgSpecArr.Length != 0)
                            {
                                backgroundObject = allBkgSpecArr[0];
                            }
                        }
                        else
                        {
                            //designated background spectrum subtraction only supported for MS type data
                            if (!m_bMSSpectrum)
                            {
                                // Designated backgrounds apply to MS data only.
                                throw new NotSupportedException(Resources.Designated_Background_Spectra_Subtraction_Not_Supported_For_UV);
                            }

                            //Compatible MassSpectrum Object for Summed subspectrum
                            IMassSpectrum curMSBkg = spectrumObjects[index] as IMassSpectrum;
                            if (curMSBkg != null)
                            {
                                // CompatibleSpectrum chooses the matching background from the
                                // designated array. When none matches, a WarningOk user message
                                // naming the spectrum's title is raised through
                                // BUF.ThrowUserMessageError.
                                backgroundObject = curMSBkg.CompatibleSpectrum(designatedBkgSpecArr);
                                if (backgroundObject == null)
                                {
                                    BUF.ThrowUserMessageError(UserMessageType.WarningOk, "Matching_Spectrum_Error", curMSBkg.Title);
                                }

                                //Prevent subtracting a background taken from an MSn scan.
                                IMassSpecDescription setDesc = backgroundObject.Description as IMassSpecDescription;
                                // A matched background whose scan type is MSMS is dropped, leaving
                                // this spectrum unsubtracted.
                                if (BaseUtilities.IsScanTypeMSMS(setDesc.MSDetails.MSScanType))
                                {
                                    backgroundObject = null;
                                }
                            }
                            else
                            {
                                // Designated subtraction needs the spectrum itself to be an
                                // IMassSpectrum.
                                throw new NotSupportedException(Resources.Non_MS_Type_Spectra_Subtraction_Not_Supported);
                            }
                        }

                        if (backgroundObject != null)
                        {
                            // Only a found background replaces the output entry with the
                            // subtracted result.
                            returnObjects[index] = CallSubtract(spectrumObjects[index], backgroundObject);
                        }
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
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }

            return returnObjects;
        }

        /// <summary>
        /// Call background object's Subtract method.
        /// </summary>
        /// <param name="specObject">Spectrum object.</param>
        /// <param name="backgroundObject">Background spectrum object.</param>
        private ISpectrum CallSubtract(ISpectrum specObject, ISpectrum backgroundObject)
        {
            // Subtracts through the shared math object, or returns specObject itself when either
            // spectrum is null or has no points.
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            ISpectrum returnObject = null;

            try
            {
                returnObject = specObject;

                // Both spectra must exist and have points before subtracting. In any other case
                // the input spectrum is returned.
                if (specObject != null && backgroundObject != null &&
                    specObject.Limits.Count != 0 &&
                    backgroundObject.Limits.Count != 0)
                {
                    // Resizing is requested from ObjMath2D.Subtract, and the result is cast with
                    // as, so a result that is not an ISpectrum comes back as null.
                    bool resizeRRCollection = true;

                    //ObjMath2D::Subtract - not WorkingSet, since they're ReadOnly
                    returnObject = m_ObjMath2D.Subtract(specObject, backgroundObject, resizeRRCollection) as ISpectrum;
                }
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }

            return returnObject;
        }

        /// <summary>
        /// Calculate background ranges for custom specification in terms of left, right, left&right cases.
        /// There is no check done to change the background type to none, if the calculation is impossible.
        /// </summary>
        /// <param name="backgroundType">Background subtraction type.</param>
        /// <param name="peak">Peak value.</param>
        /// <param name="previousPeak">Previous peak value.</param>
        /// <param name="nextPeak">Next peak value.</param>
        /// <param name="startRange">Resulting calc. start range.</param>
        /// <param name="endRange">Resulting calc. end range.</param>
        private void CalculateRangesForBackground(
        BackgroundSourceType backgroundType,
        IChromPeak peak,
        IChromPeak previousPeak,
        IChromPeak nextPeak,
        out IRange startRange,
        out IRange endRange)
        {
            // Both outputs stay null unless the type asks for that side. PeakStart fills only
            // startRange, PeakEnd only endRange, and PeakStartAndEnd both.
            startRange = null;
            endRange = null;

            //Set Overall Background RR
            double backgroundStartX = 0.0;
            double backgroundEndX = 0.0;
            double backgroundPersStartX = 0.0;
            double backgroundPersEndX = 0.0;

            // -1 marks an attribute as absent. Times are taken as non-negative, so any negative
            // stored value is also treated as absent.
            double newStart = -1;
            double newEnd = -1;

            double persStart = -1;
            double persEnd = -1;

            double peakWidth = 0.0;

            // Without a width the ranges are not widened and the neighbour peaks are not
            // consulted.
            if (peak.HasValue(ResultAttribute.Width))
            {
                peakWidth = peak.Width;
            }

            //May have merged attributes, so get from peak itself!!!
            IResultAttributes resultAttributes = peak as IResultAttributes;

            // StartX and EndX are read from the peak's result attributes rather than its
            // properties, so merged attribute values are used.
            if (resultAttributes.HasValue(ResultAttribute.StartX))
            {
                newStart = (double)resultAttributes.Value(ResultAttribute.StartX);
            }

            if (resultAttributes.HasValue(ResultAttribute.EndX))
            {
                newEnd = (double)resultAttributes.Value(ResultAttribute.EndX);
            }

            // Base1End and Base2Start give the end-side range's start and end.
            if (resultAttributes.HasValue(ResultAttribute.Base1End))
            {
                persStart = (double)resultAttributes.Value(ResultAttribute.Base1End);
            }

            if (resultAttributes.HasValue(ResultAttribute.Base2Start))
            {
                persEnd = (double)resultAttributes.Value(ResultAttribute.Base2Start);
            }

            if (backgroundType == BackgroundSourceType.PeakStart || 
                backgroundType == BackgroundSourceType.PeakStartAndEnd)
            {
                // If either bound is missing, both collapse to peak.StartX, a zero-width
                // start-side range.
                if (newStart < 0 || newEnd < 0)
                {
                    //Arbitrary middle value
                    double dImIm = peak.StartX;
                    backgroundStartX = dImIm;
                    backgroundEndX = dImIm;
                }
                else if (newStart >= 0 && newEnd >= 0)
                {
                    backgroundStartX = newStart;
                    backgroundEndX = newEnd;
                }

                // Example: bounds 2.0 to 2.3 with width 0.4 give 1.6. If the previous peak's
                // Base2Start is 1.75, the larger value wins and startRange is [1.75, 2.3]. Without
                // a previous peak it is [1.6, 2.3]. A start below the width clamps to 0.
                if (peakWidth > 0)
                {
                    double peakWidthTimeStart = backgroundStartX - peakWidth;

                    if (peakWidthTimeStart < 0)
                    {
                        peakWidthTimeStart = 0;
                    }

                    double prevPeakEndPersStart = peakWidthTimeStart;

                    // The previous peak limits the start from its Base2Start, or from its EndX
                    // when that attribute is missing.
                    if (previousPeak != null)
                    {
                        resultAttributes = previousPeak as IResultAttributes;
                        double prevPersEnd = -1;

                        if (resultAttributes.HasValue(ResultAttribute.Base2Start))
                        {
                            prevPersEnd = (double)resultAttributes.Value(ResultAttribute.Base2Start);
                        }

                        if (prevPersEnd < 0)
                        {
                            //#A Peak Core Obj err, since (this should mean prev peak is never integrated!)
                            prevPeakEndPersStart = previousPeak.EndX;
                        }
                        else if (prevPersEnd >= 0)
                        {
                            prevPeakEndPersStart = prevPersEnd;
                        }
                    }

                    double maxTime = System.Math.Max(peakWidthTimeStart, prevPeakEndPersStart);

                    // The range begins at the later of the widened start and the previous peak's
                    // end, so it never reaches into that peak.
                    startRange = new MinMaxRange(maxTime, backgroundEndX);
                }
                else
                {
                    // With no width the range is just the start bounds.
                    startRange = new MinMaxRange(backgroundStartX, backgroundEndX);
                }
            }

            if (backgroundType == BackgroundSourceType.PeakEnd || 
                backgroundType == BackgroundSourceType.PeakStartAndEnd)
            {
                // If either end-side bound is missing, both collapse to peak.EndX.
                if (persStart < 0 || persEnd < 0)
                {
                    // A value somewhere at the middle.
                    double dImIm = peak.EndX;
                    backgroundPersStartX = dImIm;
                    backgroundPersEndX = dImIm;
                }
                else if (persStart >= 0 && persEnd >= 0)
                {
                    backgroundPersStartX = persStart;
                    backgroundPersEndX = persEnd;
                }

                // Example: bounds 3.0 to 3.2 with width 0.4 give 3.6. If the next peak's StartX
                // attribute is 3.5, the smaller value wins and endRange is [3.0, 3.5]. Without a
                // next peak it is [3.0, 3.6].
                if (peakWidth > 0)
                {
                    double peakWidthTimeEnd = backgroundPersEndX + peakWidth;
                    double nextPeakStartPersStart = peakWidthTimeEnd;

                    // The next peak limits the end from its StartX attribute, or from its StartX
                    // property when the attribute is missing.
                    if (nextPeak != null)
                    {
                        resultAttributes = nextPeak as IResultAttributes;
                        double nextNewStart = -1;

                        if (resultAttributes.HasValue(ResultAttribute.StartX))
                        {
                            nextNewStart = (double)resultAttributes.Value(ResultAttribute.StartX);
                        }

                        // A next peak without a Peak_Start_Time (nextNewStart still negative) falls
                        // back to its StartX.
                        if (nextNewStart < 0)
                        {
                            //#B Peak Core Obj err, since (this should mean next peak is never integrated!)
                            nextPeakStartPersStart = nextPeak.StartX;
                        }
                        else if (nextNewStart >= 0)
                        {
                            nextPeakStartPersStart = nextNewStart;
                        }
                    }

                    double dMinMax = System.Math.Min(peakWidthTimeEnd, nextPeakStartPersStart);

                    // The range ends at the earlier of the widened end and the next peak's start.
                    endRange = new MinMaxRange(backgroundPersStartX, dMinMax);
                }
                else
                {
                    // With no width the range is just the end-side bounds.
                    endRange = new MinMaxRange(backgroundPersStartX, backgroundPersEndX);
                }
            }
        }

        /// <summary>
        /// Process DataUnits and delay.
        /// </summary>
        private void ConvertUnitsAndAdjustDelay(ref IPSetExtractSpectrum psetSpectrumClone)
        {
            //  convert base units to default chrom units.
            RangeCollection rc = psetSpectrumClone.ScanRange;
            // The scan range is converted in place to default chromatogram units before the delay
            // is applied. The clone's ScanRange is reassigned afterwards from the same variable.
            m_UnitConverterMgrRef.ConvertToDefChromUnits(ref rc);

            string target = string.Empty;

            // Only UV requests pass a device target, built from the name and ordinal concatenated.
            // Example: name "X" with ordinal 2 gives "X2".
            if (!m_bMSSpectrum)
            {
                target = psetSpectrumClone.UVDeviceName + psetSpectrumClone.OrdinalNumber;
            }

            // These fields are reset, then overwritten by the result of AdjustDelay. They hold the
            // most recent adjustment made on this instance.
            m_CurrentDelay = 0.0;
            m_bDelayUsed = false;

            m_CurrentDelay = m_UnitConverterMgrRef.AdjustDelay(this.m_bMSSpectrum, target, ref rc, out m_bDelayUsed);

            // rc was passed by ref to both converter calls, so it is written back in case either
            // call replaced it.
            psetSpectrumClone.ScanRange = rc;
        }

        /// <summary>
        /// Convert and adjust delay.
        /// </summary>
        /// <param name="peak">Peak to modify delay and such.</param>
        /// <param name="dataUnit">Defaults to seconds.</param>
        private void ConvertUnitsAndAdjustDelay(ref IChromPeak peak, DataUnit dataUnit, string deviceName, long ordinalNumber)
        {
            // Convert to default units.
            m_UnitConverterMgrRef.ConvertToDefChromUnits(ref peak, dataUnit);

            // The peak was converted from dataUnit above. The UV target is built the same way as
            // for scan ranges.
            string target = string.Empty;

            if (!m_bMSSpectrum)
            {
                target = deviceName + ordinalNumber;
            }

            // A peak that is null after conversion gets no delay adjustment, and the previous
            // delay values are kept.
            if (peak != null)
            {
                //#ZD Get the current delay object to convert the time from current delay conditions
                //for MS or UV delay list to use in the AcqDataAcccess!
                m_CurrentDelay = 0.0;
                m_bDelayUsed = false;

                m_CurrentDelay = m_UnitConverterMgrRef.AdjustDelay(this.m_bMSSpectrum, target, ref peak, out m_bDelayUsed);
            }
        }

        /// <summary>
        /// Get drawing mode for the spectrum.
        /// </summary>
        /// <param name="msStorageMode">Storage mode of the spectrum.</param>
        /// <returns>Resulting drawing mode.</returns>
        private DrawingMode GetSpectrumDrawingMode(MSStorageMode msStorageMode)
        {
            // Centroid data is drawn as points. Profile or any other storage mode is drawn as a
            // line.
            if (msStorageMode == MSStorageMode.Centroid)
            {
                return DrawingMode.Point;
            }

            return DrawingMode.Line;
        }
        #endregion

        #region // Validate
        /// <summary>
        /// Validate the extract spectrum parameters.
        /// </summary>
        /// <param name="psetSpectrum">Extract spectrum parameters to validate.</param>
        private void Validate(IPSetExtractSpectrum psetSpectrum)
        {
            // Shared by every parameter-set path, including the one built from scan ids.
            if (psetSpectrum == null)
            {
                throw new ArgumentNullException(Resources.PSetExtractSpectrum_Object);
            }

            // The parameter set's own Validate runs before the field checks below.
            if (!psetSpectrum.Validate())
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentUICulture, Resources.PSetExtractSpectrum, ERR_PSET_SPEC_NV));
            }

            if (psetSpectrum.MSScanTypeFilter == MSScanType.Unassigned)
            {
                throw new InvalidDataException(BUF.FormatMessageString("ScanType_Unspecified", null));
            }

            if (IonPolarity.Undefined == psetSpectrum.IonPolarityFilter)
            {
                throw new InvalidDataException(BUF.FormatMessageString("Ionpolarity_Unassigned", null));
            }

            // Only mass, TOF and absorbance pass. Absorbance is accepted here, and the overloads
            // that do not support it reject it before calling.
            if (SpecType.MassSpectrum != psetSpectrum.SpectrumType &&
                SpecType.TofSpectrum != psetSpectrum.SpectrumType &&
                SpecType.Absorbance != psetSpectrum.SpectrumType)
            {
                throw new ArgumentException(Resources.Spec_Type_Cannot_Be_Unspecified);
            }
        }

        /// <summary>
        /// Validate the APSE parameters.
        /// </summary>
        /// <param name="apseParameters">Parameters.</param>
        /// <param name="sourceChromatogram">Source chromatogram.</param>
        /// <param name="backgroundSpectrumArr">Background spectrum array. Should be non-zero length for this algorithm.</param>
        private void Validate(
                            IPSetPeakSpectrumExtraction apseParameters,
                            IChromatogram sourceChromatogram,
                            ISpectrum[] backgroundSpectrumArr)
        {
            // The chromatogram is required because the peak and its neighbours are taken from its
            // peak list.
            if (apseParameters == null)
            {
                throw new ArgumentNullException(Resources.APSE_Parameters);
            }

            if (sourceChromatogram == null)
            {
                throw new ArgumentNullException(Resources.Source_Chromatogram);
            }

            // The background array is checked only for designated MS or MSMS sources. An empty
            // array passes, since the loop runs zero times.
            if (apseParameters.MsBackgroundSource == BackgroundSourceType.DesignatedBackgroundSpectrum ||
                apseParameters.MsMsBackgroundSource == BackgroundSourceType.DesignatedBackgroundSpectrum)
            {
                if (backgroundSpectrumArr == null)
                {
                    throw new ArgumentNullException(ERR_BACKGND_NV);
                }

                for (int index = 0; index < backgroundSpectrumArr.Length; index++)
                {
                    if (backgroundSpectrumArr[index] == null)
                    {
                        throw new ArgumentNullException(ERR_BACKGND_NV);
                    }
                }
            }
        }
        #endregion

        #region // SaveUserCalibration
        /// <summary>
        /// Save calibration.
        /// </summary>
        /// <param name="specArray">Array of spectrum objects. Set it to null to save a calibration.</param>
        /// <param name="psetTofCalib">Tof calibration object.</param>
        internal void SaveUserCalibration(ISpectrum[] specArray, IPSetTofCalibration psetTofCalib)
        {
            // With spectra, one filter is built per spectrum and saved together with the
            // calibration. With a null array, only the calibration is saved for its ion polarity.
            IBDASpecFilter[] bdaSpecFilterArr = null;

            if (psetTofCalib == null)
            {
                throw new ArgumentNullException(Resources.PSetTofCalibration);
            }

            // The inner calibration comes from the concrete PSetTofCalibration.
            PSetTofCalibration psetTofCalibrationClass = psetTofCalib as PSetTofCalibration;
            WtcCalibration tofCalib = psetTofCalibrationClass.InnerCalibration;

            // An empty array still takes this branch and passes an empty filter array.
            if ( specArray != null )
            {
                int specArrayLength = specArray.Length;
                IBDASpecFilter tempBdaSpecFilter = null;
                bdaSpecFilterArr = new IBDASpecFilter[specArrayLength];
                BDASpecFilter bdaSpecFilter = null;

                for (int i = 0; i < specArrayLength; i++)
                {
                    ISpectrum tempSpecObj = specArray[i];

                    if (tempSpecObj == null)
                    {
                        throw new ArgumentNullException(Resources.Spectrum_Objects_Cannot_Be_Null);
                    }

                    // Each filter is rebuilt from the spectrum and delay-adjusted with whatever
                    // m_bMSSpectrum the last read left set. The filter's scan method number is
                    // copied from the spectrum's description.
                    IPSetExtractSpectrum tempPsetExtrSpectrumClone = BaseConverter.CreateSpectrumRequest(tempSpecObj);

                    ConvertUnitsAndAdjustDelay(ref tempPsetExtrSpectrumClone);

                    //Convert pset to spec filter
                    tempBdaSpecFilter = BaseConverter.ConvertPSetSpectrumNoClone(tempPsetExtrSpectrumClone);
                    bdaSpecFilter = tempBdaSpecFilter as BDASpecFilter;
                    bdaSpecFilter.ScanMethodNumber = tempSpecObj.Description.ScanMethodNumber;

                    bdaSpecFilterArr[i] = tempBdaSpecFilter;
                }

                // All filters go to the data access layer in the order of specArray.
                this.m_BaseDataAccessRef.SaveUserCalibration(tofCalib, bdaSpecFilterArr);
            }
            else
            {
                // Saves the calibration for its ion polarity, with no spectrum filters.
                this.m_BaseDataAccessRef.SaveUserCalibration(tofCalib, psetTofCalib.IonPolarity);
            }
        }
        #endregion

        #region // Properties

        /// <summary>
        /// Every spectrum created after this is set carries the metadata. Close resets it to null.
        /// </summary>
        public IAcqMetaData AcquisitionMetaData
        {
            get
            {
                return m_AcqMetaDataRef;
            }
            set
            {
                m_AcqMetaDataRef = value;
            }        
        }
        #endregion

        #region // Fields

        /// <summary>
        /// Set by the constructor and cleared in Cleanup. All reads go through it.
        /// </summary>
        private IBDADataAccess m_BaseDataAccessRef = null;

         #region // AcqMetaData

        private IAcqMetaData m_AcqMetaDataRef = null;

        #endregion

        #region // Objects for storing results

        /// <summary>
        /// Created in the constructor and used only by CallSubtract.
        /// </summary>
        private IObjectMath2D m_ObjMath2D = null;

        #endregion

        #region // ApseRelatedFields

        //Variable for keeping track of the read spectrum method type.
        private bool m_APSEPath = false;
        /// <summary>
        /// Zero-based index of the APSE peak. It becomes PeakId while m_APSEPath is set.
        /// </summary>
        private long m_PeakNumber = 0;

        #endregion

        #region // Unit conversion related objects

        private UnitConverterMgr m_UnitConverterMgrRef = null;

        /// <summary>
        /// Delay from the last ConvertUnitsAndAdjustDelay call, and whether a delay was applied.
        /// Close resets both.
        /// </summary>
        private double m_CurrentDelay = 0;
        private bool m_bDelayUsed = false;

        #endregion

        #region // MS or UV spectrum?

        /// <summary>
        /// Set at the start of each public read. It selects the UV device delay target and UV
        /// background handling when false.
        /// </summary>
        private bool m_bMSSpectrum = true;

        #endregion

        #region // String Constants

        // Message for invalid PSetSpectrum object
        private readonly string ERR_SPEC_NS = Resources.This_Spectrum_Type_Is_Not_Supported;

        /// <summary>
        /// Message text for a parameter set whose own Validate fails.
        /// </summary>
        private readonly string ERR_PSET_SPEC_NV = Resources.PSetExtractSpectrum_Object_Not_Valid;

        /// <summary>
        /// Message used when a designated background array or any of its items is null.
        /// </summary>
        private readonly string ERR_BACKGND_NV = Resources.Designated_Background_Spectrum_Cannot_Be_Null;


        /// <summary>
        /// Message used when a peak at the requested or neighbouring index is not an IChromPeak.
        /// </summary>
        private readonly string ERR_PEAK_NULL_NV = Resources.Peak_Object_Cannot_Be_Null;

        private readonly string ERR_BACKGND_ONLY_MS = Resources.Background_Spectrum_Cannot_Be_MSMS;


        #endregion
        #region // UV spectrum related variables
        /// <summary>
        /// Cached UV device names with ordinals at matching indexes. They are built on the first
        /// request without a named device and dropped by Close.
        /// </summary>
        private List<string> m_DeviceNameList;
        private List<long> m_OrdinalNumberList;

        #endregion
        #endregion
    }
}
