/*
 * Wraps one base data-access object, a unit converter manager and chromatogram and spectrum
 * helpers behind several reading, sample, actuals and calibration interfaces. Most members take
 * the shared _lock, check that a file is open, then pass the call to the matching helper or base
 * object. OpenDataFile must succeed first: it opens the file, builds acquisition metadata and a
 * device table with user delay columns, and hands these to the helpers before setting the open
 * flag. Progress is raised through ProgressEvent, and Cleanup closes the file before it drops
 * every helper.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public sealed class DataAccess: DisposableBase, IDataAccess, IReadChromatogram, IReadSpectra, ISample, IActuals, IUserCalibration, IInterruptAlgorithm
	{
        /// <summary>
        /// Single monitor for the whole object. Open, close, refresh, every read and every setter
        /// that changes shared state run under it, so helpers never see a half-opened file.
        /// </summary>
        object _lock = new object();

		/// <summary>
		/// The base data access object is created first because the event sink and both helpers are
		/// built around it, and the chromatogram helper also gets this instance.
		/// </summary>
		public DataAccess()
		{
			m_BaseDataAccess = new BDADataAccess();
			m_UnitConverterMgr = new UnitConverterMgr();
			m_CancelIndicator = new CancelIndicator();
			m_BDAEventSink = new BDAEventSink(this, m_BaseDataAccess as IBDAEvents);
			m_ChromatogramInfo = new ChromatogramInfo(this, m_BaseDataAccess, m_UnitConverterMgr);
			m_SpectrumInfo = new SpectrumInfo(m_BaseDataAccess, m_UnitConverterMgr);
		}

		// Beginning of Class Member Functions

		protected override void Cleanup()
		{
            // Close runs while the helpers are still referenced, so each one gets its own Close
            // before the fields are set to null. The event sink stops tracking progress before it
            // is released. Any exception is traced and then rethrown unchanged.
            try
            {
                lock (_lock)
                {
                    Close();

                    m_ChromatogramInfo = null;
                    m_SpectrumInfo = null;

                    m_UnitConverterMgr = null;
                    if (m_BDAEventSink != null)
                    {
                        m_BDAEventSink.StopTrackingProgress();
                        m_BDAEventSink = null;
                    }
                    m_BaseDataAccess = null;
                    base.Cleanup();
                }
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
		}

		/// <summary>
		/// The open flag is cleared first, so later calls fail in ValidateFileOpen. The null checks
		/// let Close run again after Cleanup, for example through CloseDataFile, without a
		/// NullReferenceException.
		/// </summary>
		private void Close()
		{
			m_bFileOpen = false;
			m_AcqMetaData = null;
			m_DevicesTable = null;

			if (m_ChromatogramInfo != null)
				m_ChromatogramInfo.Close();

			if (m_SpectrumInfo != null)
				m_SpectrumInfo.Close();

			if (m_UnitConverterMgr != null)
				m_UnitConverterMgr.Close();

			if (m_BaseDataAccess != null)
				m_BaseDataAccess.CloseDataFile();
		}

		// Return true if new data is present
		bool IDataAccess.OpenDataFile(string fileName)
		{
			// Explicit interface members can only be called through an interface reference, so the
			// call goes through ida. It uses optimized file handling.
			IDataAccess ida = this;

			return ida.OpenDataFile(fileName, true);
		}

		// Return true if new data is present
		bool IDataAccess.OpenDataFile(string fileName, bool bOptimizeFileHandling)
		{
			// The sink is given the bounds 1 and 81. The code reports 81 once the base open
			// returns and always reports 100 in the finally block.
			int intProgressPctComplete = 0;
			bool isNewDataPresent;

			lock (_lock)
			{
                try
                {
                    m_BDAEventSink.InitializeTrackingProgress(1, 81, ref intProgressPctComplete);
                    // notify initial progress state
                    NotifyFunctionProgress(ProgressStage.Unspecified, Resources.Starting, intProgressPctComplete);
                    // The flag is cleared before the open attempt, so a failed reopen leaves the
                    // object refusing reads until a later open succeeds.
                    m_bFileOpen = false;
                    isNewDataPresent = m_BaseDataAccess.OpenDataFile(fileName, bOptimizeFileHandling);
                    intProgressPctComplete = 81;
                    NotifyFunctionProgress(ProgressStage.Preprocess, Resources.Opening_File_And_Reading_Data, intProgressPctComplete);
                    IBDAAcquisitionData acqData = m_BaseDataAccess.AcquisitionMetaData;
                    m_AcqMetaData = new AcquisitionMetaData();
                    if (acqData != null)
                    {
                        m_AcqMetaData.SetData(acqData.RetentionTimeArray, acqData.BPMassArray, acqData.PointCount);
                    }
                    else
                    {
                        // now reading the file for these arrays should never happen - but here to prevent crash
                        double[] lengthArray = new double[2]; lengthArray[0] = 0.0; lengthArray[1] = 1.0;
                        // Fallback metadata is a two-point retention range 0.0 to 1.0 with zero
                        // masses, so the helpers always get arrays of the stated length 2.
                        double[] dummyData = new double[2];

                        m_AcqMetaData.SetData(lengthArray, dummyData, 2);
                    }

                    // This is a DeviceTable specifically for BDADataAccess.
                    BDADataAccess BDADataObj = m_BaseDataAccess as BDADataAccess;
                    m_DevicesTable = BDADataObj.GetDeviceTable();

                    // Two columns are added to the device table. Existing rows read UserDelay 0.0
                    // and UserDelayUsed false until UpdateDelayInformation writes real values.
                    DataColumn col = new DataColumn("UserDelay", typeof(double));
                    col.DefaultValue = 0.0;
                    m_DevicesTable.Columns.Add(col);

                    DataColumn col1 = new DataColumn("UserDelayUsed", typeof(bool));
                    col1.DefaultValue = false;
                    m_DevicesTable.Columns.Add(col1);

                    // The chromatogram helper, unit converter and spectrum helper all receive the
                    // same metadata object before the flag is set, so no guarded call can see an
                    // old one.
                    m_ChromatogramInfo.AcquisitionMetaData = m_AcqMetaData;
                    m_UnitConverterMgr.SetAcquisitionMetaDataDeviceTable(m_AcqMetaData, m_DevicesTable);
                    m_SpectrumInfo.AcquisitionMetaData = m_AcqMetaData;

                    // We're done setting classes
                    m_bFileOpen = true;

                    return (isNewDataPresent);
                }
                catch (Exception ex)
                {
                    // The exact full type name is compared. A plain OperationCanceledException
                    // skips Close, but derived cancellation types and all other exceptions close
                    // the file. The exception is rethrown either way.
                    string strExceptionType = ex.GetType().FullName;

                    if ("System.OperationCanceledException" != strExceptionType)
                        Close();
                    throw;
                }
                finally
                {
                    // Runs on success, failure and cancellation alike, still inside the lock, so
                    // listeners always get a final 100.
                    intProgressPctComplete = 100;

                    NotifyFunctionProgress(ProgressStage.Process, Resources.Done_Opening_File, intProgressPctComplete);
                }
			}
		}

		void IDataAccess.CloseDataFile()
		{
			lock (_lock)
			{
				Close();
			}
		}

		/// <summary>
		/// Refresh writes new arrays into the existing metadata object instead of replacing it, so
		/// the helpers that hold that reference see the update. If the base returns no metadata,
		/// the previous arrays stay.
		/// </summary>
		bool IDataAccess.RefreshDataFile(out bool isNewDataPresent)
		{
			try
			{
				lock (_lock)
				{
					ValidateFileOpen();
					bool result = m_BaseDataAccess.RefreshDataFile(out isNewDataPresent);

					IBDAAcquisitionData acqData = m_BaseDataAccess.AcquisitionMetaData;

					if (acqData != null)
					{
						m_AcqMetaData.SetData(acqData.RetentionTimeArray, acqData.BPMassArray, acqData.PointCount);
					}

					return (result);
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The base ranges become a RangeCollection, and the unit converter then gives each range
		/// unit, precision and value type.
		/// </summary>
		RangeCollection IDataAccess.GetTimeSegmentRanges()
		{
			try
			{
				lock (_lock)
				{
					ValidateFileOpen();

					IRange[] timeSegRange = m_BaseDataAccess.GetTimeSegmentRanges();

					RangeCollection timeSegRangeColl = BaseConverter.ConvertArrayToRangeCollectionNoClone(timeSegRange);

					// Time segment times must not be converted to delayed values.
					m_UnitConverterMgr.SetUnitsPrecisionAndType(ref timeSegRangeColl, DataUnit.delayedTimeChromatogram, DataValueType.Point);
					return (timeSegRangeColl);
				}
			}
			catch
			{
				throw;
			}
		}

		void IDataAccess.SetUnitValue(IPSetUnits psetUnits)
		{
			lock (_lock)
			{
				m_UnitConverterMgr.SetUnitValue(psetUnits);
			}
		}

		IBDAFileInformation IDataAccess.FileInformation
		{
			get
			{
				IBDAFileInformation result;

				lock (_lock)
				{
					ValidateFileOpen();

					result = m_BaseDataAccess.FileInformation;
				}
				return result;
			}
		}

		DoubleParameterLimit IDataAccess.MassRangesOverallLimit
		{
			get
			{
				DoubleParameterLimit result;

				lock (_lock)
				{
					ValidateFileOpen();
					IRange massRangesOverallLimit = m_BaseDataAccess.MassRangesOverallLimit;
					result = new DoubleParameterLimit(massRangesOverallLimit.Start, massRangesOverallLimit.End, LimitType.Inclusive, LimitType.Inclusive);
				}
				return result;
			}
		}

		/// <summary>
		/// Reads straight from the base object with no lock and no open check.
		/// </summary>
		string IDataAccess.DataFileName
		{
			get
			{
				return m_BaseDataAccess.DataFileName;
			}
		}

		/// <summary>
		/// Returns the manager's Clone of its unit set. This getter does not lock and does not
		/// check for an open file.
		/// </summary>
		IPSetUnits IDataAccess.DataUnit
		{
			get
			{
				try
				{
					return m_UnitConverterMgr.PSetDataUnits.Clone();
				}
				catch
				{
					throw;
				}
			}
		}

		IAcqMetaData IDataAccess.AcquisitionMetaData
		{
			get
			{
				IAcqMetaData result;

				lock (_lock)
				{
					ValidateFileOpen();
					result = m_AcqMetaData;
				}
				return result;
			}
		}

		MSScanRecordCollection IDataAccess.GetDataDependentScanInfo()
		{
            MSScanRecordCollection result;

            lock (_lock)
            {
                ValidateFileOpen();
                result = m_BaseDataAccess.GetDataDependentScanInfo();
            }
            return result;
		}

		bool IDataAccess.IsDataDependentScanInfoPresent()
		{
            bool result;

            lock (_lock)
            {
                ValidateFileOpen();
                result = m_BaseDataAccess.IsDataDependentScanInfoPresent();
            }
            return result;
		}

		void IDataAccess.UpdateDelayInformation(IPSetDeviceDelayInfo psetDeviceDelay)
		{
			// The argument is checked before the lock is taken, so a null argument never waits on
			// the lock.
			if (psetDeviceDelay == null)
				throw new ArgumentNullException("psetDeviceDelay", String.Format(Resources.Null_Parameter, "psetDeviceDelay", "IDataAccess.UpdateDelayInformation"));

			lock (_lock)
			{
				System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
				ValidateFileOpen();
				try
				{
					IDeviceDelayInfo value;
					DeviceType type;
					int itype;
					long iordinal;
					double itimedelay;
					bool iused;

					// Every parameter is cast to DeviceDelayInfoParameter, and any other type
					// throws InvalidCastException. Entries whose Value is null are skipped
					// completely.
					foreach (IParameter parameter in psetDeviceDelay)
					{
						value = ((DeviceDelayInfoParameter)parameter).Value;
						if (value != null)
						{
							type = value.DeviceType;
							itype = (int)type;
							iordinal = (long)value.OrdinalNumber;
							itimedelay = value.Delay;
							iused = value.Used;
							
							// Builds a DataTable filter. For example, type 3 with ordinal 1 gives
							// "(Type = 3 AND OrdinalNumber = 1)".
							StringBuilder selectString = new StringBuilder();
							selectString.Append("(");
							selectString.Append("Type");
							selectString.Append(" = ");
							selectString.Append(itype);
							selectString.Append(" AND ");
							selectString.Append("OrdinalNumber");
							selectString.Append(" = ");
							selectString.Append(iordinal);
							selectString.Append(")");
							
							DataRow[] rowArray = m_DevicesTable.Select(selectString.ToString());
							// When no row matches, only a trace line is written. When several rows
							// match, only the first one is updated.
							if (rowArray.Length <= 0)
							{
								System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, "Device not found for device type = " + type + " and ordinal number = " + iordinal);
							}
							else
							{
								DataRow deviceRow = rowArray[0];
                                deviceRow["UserDelay"] = itimedelay;
                                deviceRow["UserDelayUsed"] = iused;
							}

							bool bMsChrom;
							bool bMsSpect;
							BaseUtilities.GetDeviceTypeFlags(type, out bMsChrom, out bMsSpect);

							// The MS delay is pushed to the converter whenever the type's
							// chromatogram flag is set, even if no device row matched.
							// DelayInitialized is set for any non-null entry.
							if (bMsChrom == true)
							{
								m_UnitConverterMgr.SetMSDeviceDelayInfo(itimedelay, iused);
							}

							m_UnitConverterMgr.DelayInitialized = true;
						}
					}
				}
				catch
				{
					throw;
				}
				finally
				{
					System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
				}
			}
		}

		/// <summary>
		/// The delay comes from the unit converter's stored MS delay, not from the device table.
		/// The returned bool is whatever the converter reports.
		/// </summary>
		bool IDataAccess.GetMsDeviceDelayTime(out double dDelay)
		{
			bool result;

			lock (_lock)
			{
				ValidateFileOpen();

				result = m_UnitConverterMgr.GetMSDeviceDelayInfo(out dDelay);
			}
			return result;
		}

		MSScanRecordCollection IDataAccess.GetScanRecordsInfo(MSScanType scanType)
		{
            MSScanRecordCollection result;

            lock (_lock)
            {
                ValidateFileOpen();
                result = m_BaseDataAccess.GetScanRecordsInfo(scanType);
            }
            return result;
		}

		/// <summary>
		/// Both the getter and the setter need an open file and hold the lock. The table itself
		/// belongs to the base object.
		/// </summary>
		DataTable IDataAccess.ScanRejectionFlagValueTable
		{
			get
			{
				DataTable result;

				lock (_lock)
				{
					ValidateFileOpen();
					result = m_BaseDataAccess.ScanRejectionFlagValueTable;
				}
				return result;
			}
			set
			{
				lock (_lock)
				{
					ValidateFileOpen();
					m_BaseDataAccess.ScanRejectionFlagValueTable = value;
				}
			}
		}

		void IDataAccess.ClearScanRejectionFlagValueTable()
		{
            lock (_lock)
            {
                ValidateFileOpen();
                m_BaseDataAccess.ClearScanRejectionFlagValueTable();
            }
        }

		void IDataAccess.PersistScanRejectionFlagValueTable()
		{
			lock (_lock)
			{
				ValidateFileOpen();
				m_BaseDataAccess.PersistScanRejectionFlagValueTable();
			}
		}

		Dictionary<double, string> IDataAccess.GetElementNameCollection(int timesegmentID)
		{
			Dictionary<double, string> result;

			lock (_lock)
			{
				ValidateFileOpen();
				result = m_BaseDataAccess.GetElementNameCollection(timesegmentID);
			}
			return result;
		}

		IRange IDataAccess.GetTimeSegmentDetails(int timesegmentID, out int numOfScans)
		{
			IRange result1;

			lock (_lock)
			{
				ValidateFileOpen();

				IRange result = m_BaseDataAccess.GetTimeSegmentDetails(timesegmentID, out numOfScans);

				// Time segment times must not be converted to delayed values.
				m_UnitConverterMgr.SetUnitsPrecisionAndType(ref result, DataUnit.delayedTimeChromatogram, DataValueType.Point);
				result1 = result;
			}
			return result1;
		}

		/// <summary>
		/// Needs no open file and takes no lock, so it can be set before OpenDataFile.
		/// </summary>
		string IDataAccess.SchemaDefaultDirectory
		{
			get
			{
				return m_BaseDataAccess.SchemaDefaultDirectory;
			}
			set
			{
				m_BaseDataAccess.SchemaDefaultDirectory = value;
			}
		}

		/// <summary>
		/// Only the setter locks. Neither accessor needs an open file, so the storage type can be
		/// chosen before opening.
		/// </summary>
		DesiredMSStorageType IDataAccess.DesiredMSStorageTypeToUse
		{
            get
            {
                return m_BaseDataAccess.DesiredMSStorageTypeToUse;
            }
            set
            {
                lock (_lock)
                {
                    m_BaseDataAccess.DesiredMSStorageTypeToUse = value;
                }
            }
		}

		IChromatogram[] IReadChromatogram.ReadChromatogram(IPSetExtractChrom extractParamSet, IPSetExcludeMass excludeParamSet)
		{
			IChromatogram[] result;

			lock (_lock)
			{
				ValidateFileOpen();

				result = m_ChromatogramInfo.ReadChromatogram(extractParamSet, excludeParamSet);
			}
			return result;
		}

		/// <summary>
		/// Same as the two-argument overload, with no mass exclusion (null).
		/// </summary>
		IChromatogram[] IReadChromatogram.ReadChromatogram(IPSetExtractChrom extractParamSet)
		{
			IChromatogram[] result;

			lock (_lock)
			{
				ValidateFileOpen();

				result = m_ChromatogramInfo.ReadChromatogram(extractParamSet, null);
			}
			return result;
		}

		ISpectrum[] IReadSpectra.ReadSpectrum(IPSetPeakSpectrumExtraction apseParameters, IPSetExtractSpectrum psetSpectrum, IChromatogram sourceChromatogram, ISpectrum[] backgroundSpectrum, long peakNumber)
		{
			ISpectrum[] result;

			lock (_lock)
			{
				ValidateFileOpen();

				result = m_SpectrumInfo.ReadSpectrum(apseParameters, psetSpectrum, sourceChromatogram, backgroundSpectrum, peakNumber);
			}
			return result;
		}

		ISpectrum[] IReadSpectra.ReadSpectrum(IPSetExtractSpectrum psetSpectrum)
		{
			ISpectrum[] result;

			lock (_lock)
			{
				ValidateFileOpen();

				result = m_SpectrumInfo.ReadSpectrum(psetSpectrum);
			}
			return result;
		}

		/// <summary>
		/// Uses Automatic storage mode. The call goes through the interface so the full overload
		/// takes the lock and checks the file.
		/// </summary>
		ISpectrum[] IReadSpectra.ReadSpectrum(SpecType specType, int[] scanIDArray)
		{
			return ((IReadSpectra)this).ReadSpectrum(specType, scanIDArray, DesiredMSStorageType.Automatic);
		}

		ISpectrum[] IReadSpectra.ReadSpectrum(IPSetExtractSpectrum psetSpectrum, ISpectrum[] backgroundSpecArrayToSubtract)
		{
			ISpectrum[] result;

			lock (_lock)
			{
				ValidateFileOpen();

				result = m_SpectrumInfo.ReadSpectrum(psetSpectrum, backgroundSpecArrayToSubtract);
			}
			return result;
		}

		/// <summary>
		/// Uses Automatic storage mode and goes through the interface overload, like the scan-ID
		/// version above.
		/// </summary>
		ISpectrum IReadSpectra.ReadSpectrum(int rowIndex, bool bMassUnits)
		{
			return ((IReadSpectra)this).ReadSpectrum(rowIndex, bMassUnits, DesiredMSStorageType.Automatic);
		}

		ISpectrum[] IReadSpectra.ReadSpectrum(SpecType specType, int[] scanIDArray, DesiredMSStorageType desiredStorageMode)
		{
            ISpectrum[] result;

            lock (_lock)
            {
                ValidateFileOpen();

                result = m_SpectrumInfo.ReadSpectrum(specType, scanIDArray, desiredStorageMode);
            }
            return result;
		}

		ISpectrum IReadSpectra.ReadSpectrum(int rowIndex, bool bMassUnits, DesiredMSStorageType desiredStorageMode)
		{
            ISpectrum result;

            lock (_lock)
            {
                ValidateFileOpen();
                result = m_SpectrumInfo.ReadSpectrum(rowIndex, bMassUnits, desiredStorageMode);
            }
            return result;
		}

		DataSet ISample.GetSampleData(string internalNamePrefix)
		{
			DataSet result;

			lock (_lock)
			{
				ValidateFileOpen();

				result = ((IBDASample)m_BaseDataAccess).GetSampleData(internalNamePrefix);
			}
			return result;
		}

		DataSet ISample.GetSampleData(SampleCategory category)
		{
			DataSet result;

			lock (_lock)
			{
				ValidateFileOpen();

				result = ((IBDASample)m_BaseDataAccess).GetSampleData(category);
			}
			return result;
		}

		string ISample.GetSampleValue(string internalName)
		{
			string result;

			lock (_lock)
			{
				ValidateFileOpen();

				result = ((IBDASample)m_BaseDataAccess).GetSampleValue(internalName);
			}
			return result;
		}

        /// <summary>
        /// Static, so it needs no instance and no open file; it works on a file name.
        /// </summary>
        public static DataSet GetSampleData(string strFileName, SampleCategory category)
		{
			return BDADataAccess.GetSampleData(strFileName, category);
		}

        public static void GetSampleData(string strFileName, SampleCategory category, out string[] internalNameArray, out string[] displayNameArray, out string[] displayValueArray)
		{
			BDADataAccess.GetSampleData(strFileName, category, out internalNameArray, out displayNameArray, out displayValueArray);
		}

		bool IActuals.IsActualsPresent()
		{
			bool result;

			lock (_lock)
			{
				ValidateFileOpen();

				result = ((IBDAActuals)m_BaseDataAccess).IsActualsPresent();
			}
			return result;
		}

		string[] IActuals.GetActualNames()
		{
			string[] result;

			lock (_lock)
			{
				ValidateFileOpen();

				result = ((IBDAActuals)m_BaseDataAccess).GetActualNames();
			}
			return result;
		}

		void IActuals.GetActualValue(string actualDisplayName, out double[] xArray, out double[] yArray)
		{
			lock (_lock)
			{
				ValidateFileOpen();

				((IBDAActuals)m_BaseDataAccess).GetActualValue(actualDisplayName, out xArray, out yArray);
			}
		}

		DataSet IActuals.GetActuals(double inputValue)
		{
			DataSet result;

			lock (_lock)
			{
				ValidateFileOpen();
				// The caller's value goes through the unit converter, including its delay
				// adjustment, before the base lookup. So the lookup gets the converted time, not
				// the raw input.
				double convertedToDbTimeTimeValue = m_UnitConverterMgr.ConvertToDefChromUnitsAndAdjustDelay(true, string.Empty, inputValue);

				result = ((IBDAActuals)m_BaseDataAccess).GetActuals(convertedToDbTimeTimeValue);
			}
			return result;
		}

		bool IUserCalibration.IsUserCalibrationPresent()
		{
			bool result;

			lock (_lock)
			{
				ValidateFileOpen();
				result = ((IBDAUserCalibration)m_BaseDataAccess).IsUserCalibrationPresent();
			}
			return result;
		}

		void IUserCalibration.ClearUserCalibration()
		{
			lock (_lock)
			{
				ValidateFileOpen();
				((IBDAUserCalibration)m_BaseDataAccess).ClearUserCalibration();
			}
		}


		/// <summary>
		/// Calibration saving is done by the spectrum helper, not by the base object directly.
		/// </summary>
		void IUserCalibration.SaveUserCalibration(ISpectrum[] specArray, IPSetTofCalibration psetTofCalib)
		{
			lock (_lock)
			{
				ValidateFileOpen();
				m_SpectrumInfo.SaveUserCalibration(specArray, psetTofCalib);
			}
		}

		void IUserCalibration.SaveUserCalibration(IPSetTofCalibration psetTofCalib)
		{
			lock (_lock)
			{
				ValidateFileOpen();
				// Passes no spectra, so the helper works from the parameter set alone.
				m_SpectrumInfo.SaveUserCalibration(null, psetTofCalib);
			}
		}

		/// <summary>
		/// The setter replaces the local indicator and also forwards it to the base object's event
		/// interface under the lock. The getter reads the field without locking.
		/// </summary>
		public CancelIndicator CancelIndicator
		{
			get
			{
				return m_CancelIndicator;
			}
			set
			{
				lock (_lock)
				{
					m_CancelIndicator = value;
					IBDAEvents bdaEvent = m_BaseDataAccess as IBDAEvents;
					bdaEvent.CancelIndicator = value;

				}
			}
		}

		public event ProgressEventHandler ProgressEvent;

		/// <summary>
		/// Throws before any successful open, after Close or Cleanup, and after a failed
		/// OpenDataFile.
		/// </summary>
		internal void ValidateFileOpen()
		{
			if (!m_bFileOpen)
				throw new InvalidOperationException(Resources.Open_Data_File_Not_Called);
		}

		/// <summary>
		/// Wraps stage, message and percent in event args and passes them with this as sender to
		/// the event helper. Calls from OpenDataFile happen while _lock is held.
		/// </summary>
		internal void NotifyFunctionProgress(ProgressStage stage, string message, int intPctComplete)
		{
			ProgressEventArgs e = new ProgressEventArgs(stage, message, intPctComplete);

			EventHelper.FireEventSynchronously(ProgressEvent, this, e);
		}

		internal BDAEventSink BDAEventSink
		{
			get
			{
				return m_BDAEventSink;
			}
		}


		/// <summary>
		/// Set to null in Cleanup, which ends every later delegated call.
		/// </summary>
		private IBDADataAccess m_BaseDataAccess;
		private UnitConverterMgr m_UnitConverterMgr;
		private ChromatogramInfo m_ChromatogramInfo;
		private SpectrumInfo m_SpectrumInfo;
		/// <summary>
		/// Built by OpenDataFile and shared by reference with the helpers. RefreshDataFile updates
		/// it in place.
		/// </summary>
		private IAcqMetaData m_AcqMetaData;
		/// <summary>
		/// True only between a successful OpenDataFile and the next Close.
		/// </summary>
		private bool m_bFileOpen = false;
		/// <summary>
		/// Device table from the base object, extended with UserDelay and UserDelayUsed.
		/// UpdateDelayInformation writes those columns.
		/// </summary>
		private DataTable m_DevicesTable;
		private CancelIndicator m_CancelIndicator;
		private BDAEventSink m_BDAEventSink;
	}
}
