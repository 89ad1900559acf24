/*
 * Opens ICP-MS sample data files through a core data-access object and extracts chromatograms and
 * spectra from them, caching one instance per sample in a static cache. OpenSampleData looks up or
 * builds an instance under a lock on the shared cache, refreshes its place in a recency list and
 * adds to a reference count that CloseSampleData takes away again. An instance whose count reaches
 * zero is marked not open, and it becomes a candidate for eviction when process memory passes a
 * fixed limit. Every read passes through GetChromatogramImpl or GetSpectrumImpl under a
 * per-instance lock, because the instance holds a single core data-access object. Static helpers
 * work out whether a data folder or method holds primary or tune-step data, either from an XML
 * contents file or from fixed byte offsets in a binary data file.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Xml;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis;

using DA = Agilent.MassMelvavelmetry.DataAnalysis;
using QD = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Each instance wraps one opened data file. Callers should get instances through
    /// OpenSampleData and release each open with one CloseSampleData call.
    /// </summary>
    public class IcpDataAccess : IIcpDataAccess, IIcpBaseDataAccess
	{
		/// <summary>
		/// Category strings passed to Trace output; which lines are written depends on the
		/// DataAccessTrace switches.
		/// </summary>
		private const string CatBase = "IcpDataAccess";
		private const string CatError = "[ERROR] IcpDataAccess";
		private const string CatInfo = "[INFO] IcpDataAccess";
		private const string CatVerbose = "[VERBOSE] IcpDataAccess";
		private const string CatEnter = "[Enter]IcpDataAccess";
		private const string CatFinish = "[Finish]IcpDataAccess";
		/// <summary>
		/// Byte offset into a binary .icp file where the 19-character format signature is read.
		/// </summary>
		private const int BaseStreamPosition_DescriptiveName = 5;
		/// <summary>
		/// Byte offset of the Int32 record count that separates primary files from tune-step files.
		/// </summary>
		private const int BaseStreamPosition_NumRedords = 278;
		/// <summary>
		/// Limit of 700,000,000 bytes, which the trace line shows as 667 after integer division by
		/// 1024 twice. Above it, StayWithinMemoryLimits evicts a cached instance that is not open.
		/// </summary>
		private const int MaxQuantMemoryBytes = 700000000;

		/// <summary>
		/// Maps a cache key from GetDAKey to its instance. It is shared by all threads, and the
		/// open paths change it only inside lock(daCache).
		/// </summary>
		static private Dictionary<string,IIcpDataAccess> daCache = new Dictionary<string,IIcpDataAccess>();
		/// <summary>
		/// Maps a time-stamped sort key to a cache key. Its ascending order puts the least recently
		/// opened entry at index 0, and eviction scans it in that order.
		/// </summary>
		static private SortedList<string,string> mostRecentlyUsed = new SortedList<string,string>();

		private QD               dataSet;
		private IDataAccess      dataAccess;
		/// <summary>
		/// Set true on open and on each cache hit; set false by CloseSampleData once the open count
		/// falls to zero.
		/// </summary>
		private bool             isOpen = false;
		private DateTime         lastAccessTime;
		private MeasurementType  measurementType;
        /// <summary>
        /// Set by the rejection-flag setter and by the clear method, so that CloseSampleData writes
        /// the table back exactly once per change.
        /// </summary>
        private bool             rejUpdated = false;
        /// <summary>
        /// Stay -1 for instances opened by path only. Only the data-set constructor assigns real
        /// ids.
        /// </summary>
        private short            batchId = -1;
        private short            sampleId = -1;
        /// <summary>
        /// Serializes every call into the shared core dataAccess object. Monitor locks can be
        /// re-entered, so outer methods can hold it while calling the Impl methods that lock it
        /// again.
        /// </summary>
        private object           lockObj = new object();
        /// <summary>
        /// The key under which this instance is currently listed in mostRecentlyUsed; it is
        /// replaced on each cache hit.
        /// </summary>
        private string           m_sortKey;

        public static IIcpDataAccess OpenSampleData(QD dataSet, short batchId, short sampleId, string sampleDataPath)
		{
			IIcpDataAccess ida = null;
			string daKey;
			IcpDataAccess da;

			lock(daCache)
			{
				// The key is built and memory is checked inside the same lock, so a lookup cannot
				// race with the eviction that StayWithinMemoryLimits may do.
				daKey = GetDAKey(dataSet,sampleDataPath,(int)batchId,(int)sampleId);

				// Runs before the lookup, so at most one idle entry is evicted before a new
				// instance is added.
				StayWithinMemoryLimits();

				if (daCache.ContainsKey(daKey))
				{
					ida = daCache[daKey];
					((IcpDataAccess)ida).isOpen = true;
                    // On a hit, the old recency entry is replaced with one stamped now, which
                    // moves this instance to the end of the eviction order. If its sort key is not
                    // in the list, the list is left as it is.
                    if (mostRecentlyUsed.ContainsKey(((IcpDataAccess)ida).SortKey))
                    {
                        mostRecentlyUsed.Remove(((IcpDataAccess)ida).SortKey);
                        ((IcpDataAccess)ida).SortKey = GetSortKeyName(DateTime.Now, daKey);
                        mostRecentlyUsed.Add(((IcpDataAccess)ida).SortKey,daKey);
                    }
					Trace.WriteLineIf(DataAccessTrace.TraceVerbose,
						String.Format("Retrieve: {0}",daKey), CatVerbose);
				}
				else
				{
					// The constructor opens the file and throws if the batch row is missing or the
					// path does not match, so a failed open never reaches the cache.
					da = new IcpDataAccess(dataSet,batchId,sampleId,sampleDataPath);
					UpdateCache(da,daKey);
					ida = da;
				}
				((IcpDataAccess)ida).AddLock();
			}

			return ida;
		}
		
		public static IIcpBaseDataAccess OpenSampleData(string sampleDataPath)
		{
			IIcpDataAccess ida = null;
			string daKey;
			IcpDataAccess da;

			lock(daCache)
			{
				// The key here is just the upper-cased path, which never equals the four-part key
				// of the data-set overload. Opening the same path both ways therefore gives two
				// separate instances.
				daKey = GetDAKey(sampleDataPath);

				StayWithinMemoryLimits();

				if (daCache.ContainsKey(daKey))
				{
					ida = daCache[daKey];
					((IcpDataAccess)ida).isOpen = true;
                    if (mostRecentlyUsed.ContainsKey(((IcpDataAccess)ida).SortKey))
                    {
                        mostRecentlyUsed.Remove(((IcpDataAccess)ida).SortKey);
                        ((IcpDataAccess)ida).SortKey = GetSortKeyName(DateTime.Now, daKey);
                        mostRecentlyUsed.Add(((IcpDataAccess)ida).SortKey,daKey);
                    }
					Trace.WriteLineIf(DataAccessTrace.TraceVerbose,
						String.Format("Retrieve: {0}",daKey), CatVerbose);
				}
				else
				{
					// Instances made this way have no data set, so the members that look up
					// compound or qualifier rows need the other overload.
					da = new IcpDataAccess(sampleDataPath);
					UpdateCache(da,daKey);
					ida = da;
				}
				((IcpDataAccess)ida).AddLock();
			}

			return ida;
		}

		/// <summary>
		/// Number of opens not yet matched by a close. It is changed only inside lock(daCache) by
		/// the open and close paths.
		/// </summary>
		private int m_NumLock = 0;
		internal void AddLock()
		{
			m_NumLock += 1;
		}

		internal void ReleaseLock()
		{
			// Extra closes are clamped at zero, so the count cannot go negative and a later open
			// starts counting again from one.
			m_NumLock -= 1;
			if(m_NumLock < 0) 
			{  
                m_NumLock = 0;   
			}
		}

		private static void StayWithinMemoryLimits()
		{
			// obtain info about memory pre GC
			bool preGC = false;
			// Passing false reads the current heap size without forcing a collection first.
			long totalMemoryBeforeCollection = GC.GetTotalMemory(preGC);

			Trace.WriteLineIf(DataAccessTrace.TraceVerbose,
				String.Format("Count={0} Memory={1} Limit={2}",
				daCache.Count, totalMemoryBeforeCollection/1024/1024, MaxQuantMemoryBytes/1024/1024));

			// if we're over the mark...
			if (totalMemoryBeforeCollection > MaxQuantMemoryBytes && mostRecentlyUsed.Count > 0)
			{
				// remove unused DAs
				int key = 0;
				string daKey = null;
				// Walks from the least recently opened entry and skips any instance that is still
				// open. If every instance is open, nothing is removed.
				for (; key<mostRecentlyUsed.Count; key++)
				{
					daKey = mostRecentlyUsed.Values[key];
					if (daCache.ContainsKey(daKey) &&
						daCache[daKey].IsOpen == false)
					{
						Trace.WriteLineIf(DataAccessTrace.TraceVerbose,
							String.Format("Remove:{0}",daKey), CatVerbose);

						((IcpDataAccess)daCache[daKey]).CloseCoreDataAccess();
						daCache.Remove(daKey);
						// RemoveAt uses the loop index, which lines up with the entry just
						// checked. The method returns straight away, so the shifted indexes are
						// never used.
						mostRecentlyUsed.RemoveAt(key);

						// A full collection is forced right after the eviction so that memory is
						// reclaimed before the new instance is opened. Only one instance is
						// evicted per call.
						GC.Collect();
						return;
					}
				}
			}
		}

		private static void UpdateCache(IcpDataAccess da, string key)
		{
			// The stamp is taken once and stored both on the instance and in the recency list, so
			// the two stay equal for later removal.
			string datetime = GetSortKeyName(DateTime.Now, key);

			Trace.WriteLineIf(DataAccessTrace.TraceVerbose,
				String.Format("UpdateCache:{0}",key), CatVerbose);

			da.SortKey = datetime;
			// Dictionary.Add throws on a duplicate key; callers reach this only after ContainsKey
			// returned false under the same lock.
			daCache.Add(key,da);
			mostRecentlyUsed.Add(datetime,key);
		}

		public static void ClearCache() 
		{
			// Empties both maps without closing any core data access, and it does not take the
			// daCache lock.
			Trace.WriteLineIf(DataAccessTrace.TraceVerbose, "ClearCache:");
			daCache.Clear();
			mostRecentlyUsed.Clear();
		}

		/// <summary>
		/// The timestamp format has fixed width, so plain string order matches time order. The
		/// cache key is appended so two opens in the same tick stay distinct unless they are the
		/// same cache entry.
		/// </summary>
		private static string GetSortKeyName(DateTime dateTime, string dataFullPath)
		{
			// For example, a stamp at 10:05:03.1234567 on a given day gives fourteen digits of
			// date and time, seven fraction digits, then the upper-cased cache key.
			return dateTime.ToString("yyyyMMddHHmmssfffffff") + dataFullPath.ToUpper();
		}

        private IcpDataAccess(QD dataSet, short batchId, short sampleId, string sampleDataPath) 
		{ 
			DataAccessTrace.Enter("Constructor", CatInfo);

            this.dataSet = dataSet;
            this.batchId = batchId;
            this.sampleId = sampleId;

            // The batch row must exist for this batch and sample pair before the file is opened.
            QD.BatchRow batchRow = dataSet.Batch.FindByBatchIDSampleID(batchId, sampleId);
            // && binds tighter than ||, so this fails when the row is missing, when the path is
            // null, or when the row names a data file that the path does not end with. A row with
            // a null file name accepts any non-null path.
            if (batchRow == null || sampleDataPath == null || !batchRow.IsDataFileNameNull() && !sampleDataPath.EndsWith(batchRow.DataFileName))
            {
                Trace.WriteLineIf(DataAccessTrace.TraceError,
                    String.Format("Sample not found; data path = {0}", sampleDataPath), CatError);
                throw new ApplicationException(Properties.Resources.SampleNotFound + sampleDataPath);
            }

            // Create Core data access
            dataAccess = new DataAccess();

            // Open the Icp Sample Data File
            OpenSampleDataImpl(sampleDataPath);

            // The count starts at zero here; the OpenSampleData call that built the instance adds
            // the first lock.
            m_NumLock = 0;
            m_sortKey = null;

            DataAccessTrace.Finish("Constructor", CatInfo);
        }

        private IcpDataAccess(string sampleDataPath)
        {
            DataAccessTrace.Enter("Constructor", CatInfo);

            // Create Core data access
            dataAccess = new DataAccess();

            // Open the Icp Sample Data File
            OpenSampleDataImpl(sampleDataPath);

            m_NumLock = 0;
            m_sortKey = null;

            DataAccessTrace.Finish("Constructor", CatInfo);
        }

        private void OpenSampleDataImpl(string sampleDataPath)
        {
            lock (lockObj)
            {
                try
                {
                    // The file is opened and the measurement type is read under lockObj, so no
                    // read can run on a half-opened core object.
                    dataAccess.OpenDataFile(sampleDataPath);
                    isOpen = true;
                    lastAccessTime = DateTime.Now;

                    // Reading FileInformation right after opening also checks that the file gave
                    // usable header information; a failure here is reported as an open failure.
                    measurementType = this.FileInformation.MeasurementType;
                }
                catch (Exception e)
                {
                    Trace.WriteLineIf(DataAccessTrace.TraceError,
                        String.Format("Data access failed for data path = {0}; {1}", sampleDataPath, e.Message), CatError);

                    // The failure's message is folded into the resource text together with the
                    // path.
                    throw new ApplicationException(
                        string.Format(Properties.Resources.DataAccessFailed, sampleDataPath, e.Message));
                }
            }
        }

		public string SampleDataPath
		{
			get 
            {
                string path;
                lock (lockObj)
                {
                    // Reads the name that the core object reports for the open file, under
                    // lockObj, and not the path that was passed in.
                    path = dataAccess.DataFileName;
                }

                return path;
            }
		}

		public QD DataSet
		{
			get	
            {
                // Null for instances opened by path only.
                return dataSet;
            }
		}

        public short BatchID { get { return batchId; } }

        public short SampleID { get { return sampleId; } }

        protected object LockObject { get { return lockObj; } }

		public bool IsOpen
		{
			get	
            {
                return isOpen;
            }
		}

        public DateTime LastAccessTime
        {
            get
            {
                return lastAccessTime;
            }
        }

		public IBDAFileInformation FileInformation
		{
			get	
            {
                return dataAccess.FileInformation;
            }
		}

        /// <summary>
        /// Reads the file information on every call rather than returning the measurementType field
        /// stored at open time.
        /// </summary>
        public MeasurementType MeasurementType
        {
            get
            {
                return this.FileInformation.MeasurementType;
            }
        }

        public DataTable RejectionFlagTable
        {
            get 
            {
                return dataAccess.ScanRejectionFlagValueTable;
            }
            set 
            {
                // The flag is set before the table is handed over, so CloseSampleData will persist
                // whatever table is current at that time.
                rejUpdated = true;
                dataAccess.ScanRejectionFlagValueTable = value;
            }
        }

        internal string SortKey
        {
            get { return m_sortKey; }
            set { m_sortKey = value; }
        }

        public static void CloseAllSamples()
        {
        }

        public void CloseSampleData()
        {
            // Pending rejection-flag changes are written before the cache lock is taken and before
            // this open is released.
            if (rejUpdated)
            {
                dataAccess.PersistScanRejectionFlagValueTable();
                rejUpdated = false;
            }

            lock (daCache)
            {
                ReleaseLock();

                Trace.WriteLineIf(DataAccessTrace.TraceVerbose,
                    String.Format("Unlock: {0}/{1}", m_NumLock, SampleDataPath), CatVerbose);
                // Only when the last open is released is the instance marked not open, which makes
                // it a candidate for eviction; the core file stays open until then.
                if (m_NumLock == 0)
                {
                    isOpen = false;
                }
            }
        }

		internal void CloseCoreDataAccess()
		{
			// Closes only the core file; the cache maps are updated by the caller.
			dataAccess.CloseDataFile();
		}
		
		public DA.IChromatogram GetTIC(DataUnit rtUnit)
		{
			// A range from 0 to double.MaxValue covers the whole acquisition.
			return GetTIC(0, double.MaxValue, rtUnit);
		}

        /// <summary>
        /// The unit is set on the shared core access together with the extract, inside lockObj.
        /// </summary>
        public DA.IChromatogram GetTIC(double rtMin, double rtMax, DataUnit rtUnit)
        {
            DA.PSetExtractChrom psetChrom = new DA.PSetExtractChrom();
            psetChrom.ChromatogramType = DA.ChromType.TIC;
            DA.IRange range = new DA.MinMaxRange(rtMin, rtMax);
            range.DataUnit = rtUnit;
            // The range is marked as acquisition time in the caller's unit, which must match the
            // unit set on the core object below.
            range.DataValueType = DA.DataValueType.AcqTime;
            psetChrom.ScanRange = range;

            DA.IChromatogram chrom;
            lock (lockObj)
            {
                // Setting the unit and reading the chromatogram under one lock keeps another
                // thread from changing the shared unit between the two steps.
                SetAcqTimeUnit(rtUnit);
                chrom = GetChromatogramImpl(psetChrom);
            }
            return chrom;
        }

        public Agilent.MassMelvavelmetry.DataAnalysis.ISpectrum GetAverageSpectrum(int tuneStep) // get an average spectrum view
        {
            DA.ISpectrum spectrum = null;
            try
            {
                // Converts the tune-step number into a zero-based position among the time segments
                // that have scans. For example, if steps 1, 3 and 5 have scans, step 3 becomes
                // index 1.
                int timeSegmentIndex = TuneStepToTimeSegmentIndex(tuneStep);
                IParamSetBuilder builder = new ParamSetBuilder();
                DA.RangeCollection ranges = GetTimeSegmentRanges();
                // at most time there wouldn't be more than 6 time segments
                if (timeSegmentIndex >= ranges.Count || timeSegmentIndex == -1)
                    return null;
                DA.IRange range = ranges[timeSegmentIndex];
                // The builder turns the segment's time range into the extraction parameters used
                // for the averaged spectrum.
                DA.IPSetExtractSpectrum psetSpectrum = builder.GetTuneStepSpectrumParameters(range);
                  
                spectrum = GetSpectrumImpl(psetSpectrum);  
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(DataAccessTrace.TraceError,
                    "Failed to get average spectrum for tune step " + tuneStep.ToString() + ex.Message, CatError);

                // Any failure, including from the segment lookups, is rethrown as one
                // ApplicationException that keeps the original as its inner exception.
                throw new ApplicationException(
                    string.Format(Properties.Resources.CantGetSpecifiedSpectrum, tuneStep, ex.Message), ex);
            }
            return spectrum;   
        }

        public Agilent.MassMelvavelmetry.DataAnalysis.ISpectrum GetAverageSpectrum(int tuneStep, DA.ISpectrum bkgSpectrum) // get an average spectrum view
        {
            DA.ISpectrum spectrum = null;
            try
            {
                int timeSegmentIndex = TuneStepToTimeSegmentIndex(tuneStep);
                IParamSetBuilder builder = new ParamSetBuilder();
                DA.RangeCollection ranges = GetTimeSegmentRanges();
                // at most time there wouldn't be more than 6 time segments
                if (timeSegmentIndex >= ranges.Count || timeSegmentIndex == -1)
                    return null;
                DA.MinMaxRange range = ranges[timeSegmentIndex] as DA.MinMaxRange;
                DA.IPSetExtractSpectrum psetSpectrum = builder.GetTuneStepSpectrumParameters(range);
                // The single background spectrum is passed as a one-element array, which is the
                // form the core ReadSpectrum overload takes.
                DA.ISpectrum[] bkgSpectrums = new DA.ISpectrum[1];
                bkgSpectrums.SetValue(bkgSpectrum, 0);
                spectrum = GetSpectrumImpl(psetSpectrum, bkgSpectrums);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(DataAccessTrace.TraceError,
                    "Failed to get average spectrum for tune step " + tuneStep.ToString() + ex.Message, CatError);

                throw new ApplicationException(
                    string.Format(Properties.Resources.CantGetSpecifiedSpectrum, tuneStep, ex.Message), ex);
            }
            return spectrum;
        }

        public Agilent.MassMelvavelmetry.DataAnalysis.ISpectrum GetSpectrum(int tuneStep, int replicate) // get a spectrum view
        {
            DA.ISpectrum spectrum = null;
            try
            {
                // Single-scan spectra are available only for primary data. This exception is
                // caught below and wrapped again with the spectrum message.
                if (MeasurementType != MeasurementType.PrimaryData)
                {
                    Trace.WriteLineIf(DataAccessTrace.TraceError,
                    "Failed to get spectrum because MeasurementType is " + MeasurementType.ToString(), CatError);

                    throw new ApplicationException(Properties.Resources.IncorrectDataType);
                }
                    

                ParamSetBuilder builder = new ParamSetBuilder();

                DA.IPSetExtractSpectrum psetSpectrum = builder.GetBasicSpectrumParameters();
                List<int> scanIds = new List<int>();
                // The scan id is computed from the tune step and replicate; see GetScanId for how
                // the ids of earlier segments are added up.
                scanIds.Add(GetScanId(tuneStep, replicate));
                psetSpectrum.ScanIds = scanIds;

                spectrum = GetSpectrumImpl(psetSpectrum);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(DataAccessTrace.TraceError,
                    "Failed to get average spectrum for tune step = " + tuneStep.ToString() + "replicate = " + replicate.ToString(),
                    CatError);

                throw new ApplicationException(
                    string.Format(Properties.Resources.CantGetSpecifiedSpectrum, tuneStep, ex.Message), ex);
            }

            return spectrum;
        }

        public Agilent.MassMelvavelmetry.DataAnalysis.ISpectrum GetSpectrum(int tuneStep, int replicate, Agilent.MassMelvavelmetry.DataAnalysis.ISpectrum bkgSpectrum) // get a spectrum view
        {
            DA.ISpectrum spectrum = null;
            try
            {
                if (MeasurementType != MeasurementType.PrimaryData)
                {
                    Trace.WriteLineIf(DataAccessTrace.TraceError,
                    "Failed to get spectrum because MeasurementType is " + MeasurementType.ToString(), CatError);

                    throw new ApplicationException(Properties.Resources.IncorrectDataType);
                }


                IParamSetBuilder builder = new ParamSetBuilder();

                DA.IPSetExtractSpectrum psetSpectrum = builder.GetBasicSpectrumParameters();
                List<int> scanIds = new List<int>();
                scanIds.Add(GetScanId(tuneStep, replicate));
                psetSpectrum.ScanIds = scanIds;
                DA.ISpectrum[] bkgSpectrums = new DA.ISpectrum[1];
                bkgSpectrums.SetValue(bkgSpectrum, 0);

                spectrum = GetSpectrumImpl(psetSpectrum, bkgSpectrums);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(DataAccessTrace.TraceError,
                    "Failed to get average spectrum for tune step = " + tuneStep.ToString() + "replicate = " + replicate.ToString(),
                    CatError);

                throw new ApplicationException(
                    string.Format(Properties.Resources.CantGetSpecifiedSpectrum, tuneStep, ex.Message), ex);
            }

            return spectrum;
        }

        public Agilent.MassMelvavelmetry.DataAnalysis.ISpectrum GetAverageSpectrum(double rtStart, double rtEnd, DataUnit rtUnit) // get an average spectrum view
        {
            IParamSetBuilder psetBuilder = new ParamSetBuilder();
            DA.IPSetExtractSpectrum psetSpectrum = psetBuilder.GetBasicSpectrumParameters();
            // The averaged spectrum is taken over the time window as a whole, not cycle by cycle.
            psetSpectrum.AverageSpectrum = true;
            psetSpectrum.ExtractByCycle = false;
            DA.IRange range = ParamSetBuilder.CreateRTRange(rtStart, rtEnd, rtUnit);
            DA.RangeCollection ranges = new DA.RangeCollection();
            // The collection is given the range's own unit, value type and precision before the
            // range is added, so that the two agree.
            ranges.InitializeUnitsAndPrecision(range.DataUnit, range.DataValueType, range.PrecisionType, range.PrecisionDigits);
            ranges.Add(range);
            psetSpectrum.ScanRange = ranges;

            lock (lockObj)
            {
                // This overload has no try block, so any failure from the core read reaches the
                // caller unwrapped.
                SetAcqTimeUnit(rtUnit);
                return GetSpectrumImpl(psetSpectrum);
            }
        }

        public DA.RangeCollection GetTimeSegmentRanges()
        {
            try
            {
                return dataAccess.GetTimeSegmentRanges();
            }
            catch (Exception)
            {
                // Any failure gives an empty collection, which callers treat as a file with no
                // segments.
                return new DA.RangeCollection();
            }
        }

        public int GetTimeSegmentScans(int tuneStep)
        {
            try
            {
                int nScans;
                // The out value is the number of scans in that tune step's segment.
                dataAccess.GetTimeSegmentDetails(tuneStep, out nScans);
                return nScans;
            }
            catch (Exception)
            {
                // Failure is treated as no scans, which lets the 1-to-6 probes in GetScanId and
                // TuneStepToTimeSegmentIndex pass over steps that are absent.
                return 0;
            }
        }

        public DA.IRange GetChromatographicRange()
        {
            DA.IRange retRange = null;
            DA.RangeCollection ranges = GetTimeSegmentRanges();
            if (ranges.Count > 0)
            {
                double min = double.MaxValue;
                double max = double.MinValue;
                // Spans all segments. For example, [0.5, 2] and [1, 3.5] give [0.5, 3.5]. With no
                // segments the method returns null.
                foreach (DA.IRange range in ranges)
                {
                    min = Math.Min(min, range.Start);
                    max = Math.Max(max, range.End);
                }
                retRange = new DA.MinMaxRange(min, max);
            }
            return retRange;
        }

		public DA.IChromatogram GetCompoundChromatogram(short compoundId)
		{
            // Looks up the row by this instance's batch and sample ids, so it needs an instance
            // opened with a data set.
            QD.TargetCompoundRow row = GetTargetCompoundRow(compoundId);
            return GetCompoundChromatogram(row);
		}

        public DA.IChromatogram GetCompoundChromatogram(QD.TargetCompoundRow compoundRow)
        {
            DA.IChromatogram chrom = null;
            try
            {
                IParamSetBuilder psetBuilder = new ParamSetBuilder();

                // The builder derives the extraction settings from the compound row.
                DA.IPSetExtractChrom psetChrom = psetBuilder.GetTargetCompoundChromatogramParameters(compoundRow);

                chrom = GetChromatogramImpl(psetChrom);
            }
            catch (Exception ex)
            {
                // The compound name is looked up only to build the error text.
                String name = QD.GetCompoundName(compoundRow);

                Trace.WriteLineIf(DataAccessTrace.TraceError,
                    "Failed to get compound chromatogram for " + name + ": " + ex.Message);
                
                throw new ApplicationException(
                    string.Format(Properties.Resources.CantGetCompoundChrom, name, ex.Message), ex);
            }

            return chrom;
        }
                
        public DA.IChromatogram GetQualifierChromatogram(short compoundId, short qualifierId)
        {
            QD.TargetQualifierRow row = GetTargetQualifierRow(compoundId, qualifierId);
            return GetQualifierChromatogram(row);
        }

		public DA.IChromatogram GetQualifierChromatogram(QD.TargetQualifierRow qualifierRow)
		{
			DA.IChromatogram chrom = null;
			try
			{
				IParamSetBuilder psetBuilder = new ParamSetBuilder();

				DA.IPSetExtractChrom psetChrom = psetBuilder.GetTargetQualifierChromatogramParameters(qualifierRow);

				chrom = GetChromatogramImpl(psetChrom);
			}
			catch (Exception ex)
			{
				// Errors report the name of the parent compound, since a qualifier row is named
				// through its compound.
				String name = QD.GetCompoundName(qualifierRow.TargetCompoundRowParent);
                
				Trace.WriteLineIf(DataAccessTrace.TraceError,
					"Failed to get qualifier chromatogram for " + name + ": " + ex.Message);
                
				throw new ApplicationException(
					string.Format(Properties.Resources.CantGetQualifierChrom, name, ex.Message));
			}

			return chrom;
		}

        public DA.ISpectrum GetCompoundSpectrum(short compoundId)
        {
            QD.TargetCompoundRow row = GetTargetCompoundRow(compoundId);
            return GetCompoundSpectrum(row);
        }

		public DA.ISpectrum GetCompoundSpectrum(QD.TargetCompoundRow compoundRow)
		{
			DA.ISpectrum spectrum = null;
			try
			{
				IParamSetBuilder psetBuilder = new ParamSetBuilder();

				DA.IPSetExtractSpectrum psetSpectrum = psetBuilder.GetTargetCompoundSpectrumParameters(compoundRow);

				spectrum = GetSpectrumImpl(psetSpectrum);
			}
			catch (Exception ex)
			{
				String name = QD.GetCompoundName(compoundRow);
                
				Trace.WriteLineIf(DataAccessTrace.TraceError,
					"Failed to get compound spectrum for " + name + ": " + ex.Message);
                
				throw new ApplicationException(
					string.Format(Properties.Resources.CantGetCompoundSpectrum, name, ex.Message));
			}

			return spectrum;
		}

        public DA.ISpectrum GetCompoundSpectrum(short compoundId, DA.IChromPeak selectedPeak)
        {
            QD.TargetCompoundRow row = GetTargetCompoundRow(compoundId);
            return GetCompoundSpectrum(row, selectedPeak);
        }

		public DA.ISpectrum GetCompoundSpectrum(QD.TargetCompoundRow compoundRow, DA.IChromPeak selectedPeak)
		{
			DA.ISpectrum spectrum = null;
			try
			{
				IParamSetBuilder psetBuilder = new ParamSetBuilder();

				// Uses the selected peak to choose the span averaged for the spectrum.
				DA.IPSetExtractSpectrum psetSpectrum = psetBuilder.GetTargetCompoundSpectrumParameters(compoundRow, selectedPeak);

				spectrum = GetSpectrumImpl(psetSpectrum);
			}
			catch (Exception ex)
			{
				String name = QD.GetCompoundName(compoundRow);

				Trace.WriteLineIf(DataAccessTrace.TraceError,
					"Failed to get peak-averaged compound spectrum for " + name + ": " + ex.Message);

				throw new ApplicationException(
					string.Format(Properties.Resources.CantGetAveragedPeakSpectrum, name, ex.Message));
			}
			
			return spectrum;
		}

		public DA.ISpectrum GetQualifierSpectrum(short compoundId, short qualifierId)
		{
            QD.TargetQualifierRow row = GetTargetQualifierRow(compoundId, qualifierId);
            return GetQualifierSpectrum(row);
		}

		public DA.ISpectrum GetQualifierSpectrum(QD.TargetQualifierRow qualifierRow)
		{
			DA.ISpectrum spectrum = null;
			try
			{
				IParamSetBuilder psetBuilder = new ParamSetBuilder();

				DA.IPSetExtractSpectrum psetSpectrum = psetBuilder.GetTargetQualifierSpectrumParameters(qualifierRow);

				spectrum = GetSpectrumImpl(psetSpectrum);
			}
			catch (Exception ex)
			{
				String name = QD.GetCompoundName(qualifierRow.TargetCompoundRowParent);
                
				Trace.WriteLineIf(DataAccessTrace.TraceError,
					"Failed to get qualifier spectrum for " + name + ": " + ex.Message);
                
				throw new ApplicationException(
					string.Format(Properties.Resources.CantGetQualifierSpectrum, name, ex.Message));
			}
			
			return spectrum;
		}

        public DA.IChromatogram GetChromatogram(int mass, DataUnit rtUnit)
        {
            // Covers the whole run, reported in counts.
            return GetChromatogram(mass, 0, double.MaxValue, rtUnit, true);
        }

        public DA.IChromatogram GetChromatogram(int mass, double rtStart, double rtEnd, DataUnit rtUnit)
        {
            return GetChromatogram(mass, rtStart, rtEnd, rtUnit, true);
        }

		/// <summary>
		/// The rtUnit is applied to the core access together with the read, inside lockObj, so the
		/// range is read in that unit.
		/// </summary>
		public DA.IChromatogram GetChromatogram(int mass, double rtStart, double rtEnd, DataUnit rtUnit, bool inCounts)
		{
			DA.IChromatogram chrom = null;
			try
			{
                //So it is MassChromatogram, not TIChromatogram
                IParamSetBuilder psetBuilder = new ParamSetBuilder();
                // The parameters are built before the lock, because only the unit change and the
                // read touch the shared core object.
                DA.IPSetExtractChrom psetChrom = psetBuilder.GetChromatogramParameters(mass, rtStart, rtEnd, rtUnit, inCounts);
				lock (lockObj)
				{
					SetAcqTimeUnit(rtUnit);
					chrom = GetChromatogramImpl(psetChrom);
				}
            }
			catch (Exception ex)
			{
				Trace.WriteLineIf(DataAccessTrace.TraceError, 
					"Failed to get chromatogram for the specified range: " + ex.Message);

				throw new ApplicationException(
					string.Format(Properties.Resources.CantGetSpecifiedChrom, ex.Message));
			}

			return chrom;
		}

		public DA.IChromatogram GetChromatogram(DA.IPSetExtractChrom paramSet)
		{
			DA.IChromatogram chrom = null;
			try
			{
				// GetChromatogramImpl sets SingleChromatogram on the caller's parameter object, so
				// the caller sees that change afterwards.
				chrom = GetChromatogramImpl(paramSet);
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(DataAccessTrace.TraceError,
					"Failed to get chromatogram for the specified pset: " + ex.Message);

				throw new ApplicationException(
					string.Format(Properties.Resources.CantGetChromForPSet, ex.Message));
			}

			return chrom;
		}

		public DA.ISpectrum GetSpectrum(DA.IPSetExtractSpectrum paramSet)
		{
			DA.ISpectrum spectrum = null;
			try
			{
				spectrum = GetSpectrumImpl(paramSet);
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(DataAccessTrace.TraceError,
					"Failed to get spectrum for the specified pset: " + ex.Message);

				throw new ApplicationException(
					string.Format(Properties.Resources.CantGetSpectrumForPSet, ex.Message));
			}

			return spectrum;
		}

		/// <summary>
		/// clear scan rejection flag value table, force make a later call to Load &amp; 
		/// Persist sample data IcpMs.CONTENTS_SCAN_REJECTION_FLAG_VALUE_TABLE
		/// </summary>
		public void ClearScanRejectionFlagValueTable()
		{
            // Together with the flag, this makes the next CloseSampleData persist the cleared
            // table.
            dataAccess.ClearScanRejectionFlagValueTable();
            rejUpdated = true;
		}

        public Dictionary<double, string> GetElementNameCollection(int tuneStep)
        {
            try
            {
                // Returns the core map from value to element name for the tune step. Failures are
                // wrapped with the tune-step message.
                return dataAccess.GetElementNameCollection(tuneStep);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(DataAccessTrace.TraceError, 
                    "Failed to get element name collection for tune step = " + tuneStep.ToString() + ": " + ex.Message, CatError);

                throw new ApplicationException(
                    string.Format(Properties.Resources.TuneStepNotFound, tuneStep, ex.Message), ex);
            }
        }

		private DA.IChromatogram GetChromatogramImpl(DA.IPSetExtractChrom paramSet)
		{
			DA.IChromatogram chrom = null;

			DA.IChromatogram[] results;

			lock(lockObj)
			{
				DataAccessTrace.Enter("GetChromatogramImpl", CatInfo);
				
				// Forces one chromatogram per request, so only the first result is used.
				paramSet.SingleChromatogram = true;

				results = dataAccess.ReadChromatogram(paramSet);
				// A null or empty result is turned into an exception, so callers never receive a
				// null chromatogram from here.
				if (results == null || results.Length == 0) 
					{
					Trace.WriteLineIf(DataAccessTrace.TraceError, "No chromatogram by Data Access", CatError);
					throw new ApplicationException(Properties.Resources.NoChromatogram);
					}

				DataAccessTrace.Finish("GetChromatogramImpl", CatInfo);

				chrom = results[0];
			}

			return chrom;
		}

		private DA.ISpectrum GetSpectrumImpl(DA.IPSetExtractSpectrum request, DA.ISpectrum[]bkgSpectrums)
		{
			DA.ISpectrum[] spectrums;
			DA.ISpectrum retSpectrum;

			lock(lockObj)
			{
				DataAccessTrace.Enter("GetSpectrumImpl", CatInfo);

				// The background spectra go to the core read together with the request.
				spectrums = dataAccess.ReadSpectrum(request, bkgSpectrums);
				// As with chromatograms, a null or empty result throws instead of returning null.
				if (spectrums == null || spectrums.Length == 0)
					{
					Trace.WriteLineIf(DataAccessTrace.TraceError, "No spectrum by Data Access", CatError);
					throw new ApplicationException(Properties.Resources.NoSpectrum);
					}

				DataAccessTrace.Finish("GetSpectrumImpl", CatInfo);

				retSpectrum = spectrums[0];
			}

			return retSpectrum;
		}

        private DA.ISpectrum GetSpectrumImpl(DA.IPSetExtractSpectrum request)
        {
            DA.ISpectrum[] spectrums;
            DA.ISpectrum retSpectrum;

            lock (lockObj)
            {
                DataAccessTrace.Enter("GetSpectrumImpl", CatInfo);

                // Only the first spectrum is returned.
                spectrums = dataAccess.ReadSpectrum(request);
                if (spectrums == null || spectrums.Length == 0)
                {
                    Trace.WriteLineIf(DataAccessTrace.TraceError, "No spectrum by Data Access", CatError);
                    throw new ApplicationException(Properties.Resources.NoSpectrum);
                }

                DataAccessTrace.Finish("GetSpectrumImpl", CatInfo);

                retSpectrum = spectrums[0];
            }

            return retSpectrum;
        }

        private QD.TargetCompoundRow GetTargetCompoundRow(short compoundId)
        {
            return dataSet.GetCompoundRow(batchId,sampleId,compoundId);
        }

        private QD.TargetQualifierRow GetTargetQualifierRow(short compoundId, short qualifierId)
        {
            return dataSet.GetTargetQualifierRow(batchId, sampleId, compoundId, qualifierId);
        }

        private int GetScanId(int tuneStep, int replicate)
        {
            int step;
            List<int> allTimeSegs = new List<int>();

            DataAccessTrace.Enter("GetScanId", CatInfo);

            // Tune steps are limited to 1 through 6 and replicates to 1 through 100 before any
            // file lookups are made.
            if (tuneStep < 1 || tuneStep > 6)
            {
                Trace.WriteLineIf(DataAccessTrace.TraceError,
                    "Failed to get Scan Id because of invalid tune step: " + tuneStep.ToString(), CatError);

                throw new ApplicationException(Properties.Resources.InvalidTuneStepNumber);
            }

            if (replicate < 1 || replicate > 100)
            {
                Trace.WriteLineIf(DataAccessTrace.TraceError,
                    "Failed to get Scan Id because of invalid replicate number: " + replicate.ToString(), CatError);

                throw new ApplicationException(Properties.Resources.InvalidReplicateNumber);
            }

            int scanId = 0;
            // Collects, in ascending order, the steps whose segments have scans.
            for (step = 1; step <= 6; step++)
            {
                if (GetTimeSegmentScans(step) > 0)
                {
                    allTimeSegs.Add(step);
                }
            }

            int nReplicate;
            // Adds up the replicate counts of the segments before the requested step, then adds
            // the replicate, giving a one-based id. For example, with counts 3, 5 and 2 for steps
            // 1, 2 and 4, step 4 replicate 2 gives 3 + 5 + 2 = 10.
            foreach (int tuneStepId in allTimeSegs)
            {
                try
                {
                    dataAccess.GetTimeSegmentDetails(tuneStepId, out nReplicate);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(DataAccessTrace.TraceError,
                    "Failed to get Scan Id because of time segment details error for tune step " + tuneStepId.ToString() + " : " + ex.Message, 
                    CatError);

                    throw new ApplicationException(
                        string.Format(Properties.Resources.TuneStepNotFound, tuneStepId, ex.Message), ex);
                }
                if (tuneStepId == tuneStep)
                {
                    // A replicate larger than that step's scan count is rejected and does not run
                    // into the next segment.
                    if (replicate <= nReplicate)
                    {
                        break;
                    }

                    Trace.WriteLineIf(DataAccessTrace.TraceError, "Failed to get Scan Id because replicate number is over number of scans: " + replicate.ToString(), CatError);

                    throw new ApplicationException(Properties.Resources.InvalidReplicateNumber);
                }
                scanId += nReplicate;
            }
            scanId += replicate;
            DataAccessTrace.Finish("GetScanId", CatInfo);
            return scanId;
        }

        private void SetAcqTimeUnit(DataUnit newUnit)
        {
            DA.IPSetUnits pSet = new DA.PSetUnits();
            pSet.ChromXValueUnitType = newUnit;
            // Changes the unit on the shared core object, which affects every later read. Callers
            // hold lockObj around this call and the read that follows.
            dataAccess.SetUnitValue(pSet);
        }

        private int TuneStepToTimeSegmentIndex(int tuneStep)
        {
            int step;
            List<int> allTimeSegs = new List<int>();
            // Files that are not primary data are treated as holding one segment: step 1 maps to
            // index 0 and any other step gives -1.
            if (MeasurementType != MeasurementType.PrimaryData)
            {
                if (tuneStep != 1)
                {
                    return -1;
                }

                return 0;
            }

            for (step = 1; step <= 6; step++)
            {
                if (GetTimeSegmentScans(step) > 0)
                {
                    allTimeSegs.Add(step);
                }
            }

            if (allTimeSegs.Contains(tuneStep))
            {
                // The index is the step's position among the steps that have scans, not the step
                // number minus one.
                return allTimeSegs.IndexOf(tuneStep);
            }

            return -1;
        }

        // returns enumerated data type for data file (icp), or MeasurementType.Error
        public static MeasurementType GetMeasurementTypeFrom(string dataFilePath)
        {
            // need to determine data type from dataFilePath
            string acqdataPath = Path.Combine(dataFilePath, "AcqData");
            // Without an AcqData folder the path is taken as a binary data folder and examined by
            // file signature.
            if (!Directory.Exists(acqdataPath))
                // dataFilePath is encoded data file name; confirm it exists
                return GetMeasurementTypeFromCS(dataFilePath);

            // dataFilePath is AcqData path, look in Contents.xml
            dataFilePath = Path.Combine(acqdataPath, "Contents.xml");

            // search for MeasurementType (using nested children, not XPath)
            XmlDocument contentsDoc = null;
            XmlNode measTypeNode;
            MeasurementType retType;

            try
            {
                contentsDoc = new XmlDocument();
                // With no resolver set, external entities and DTDs named in the XML are not
                // fetched during Load.
                contentsDoc.XmlResolver = null;
                contentsDoc.Load(dataFilePath);

                // A missing Contents or MeasurementType element, or an element with no child,
                // throws here and ends in Error through the catch.
                measTypeNode = contentsDoc["Contents"]["MeasurementType"].ChildNodes[0];
                // The text is compared with the integer value of each enum member written as a
                // string.
                if (measTypeNode.Value == ((int)MeasurementType.PrimaryData).ToString())
                {
                    retType = MeasurementType.PrimaryData;
                }
                else if (measTypeNode.Value == ((int)MeasurementType.TuneStepData).ToString())
                {
                    retType = MeasurementType.TuneStepData;
                }
                else
                {
                    retType = MeasurementType.Error;
                }
            }
            catch (Exception)
            {
                retType = MeasurementType.Error;
            }
            finally
            {
                // Always determine if we need to clean up an XML document.
                if (contentsDoc != null)
                    contentsDoc = null;
            }

            return retType;
        }

        // determine data type (icp) based on MS3201-style file content examination
        private static MeasurementType GetMeasurementTypeFromCS(string dataFilePath)
        {
            // Construct possible data file paths - need to check for data01 through data06
            string dataFullPath = string.Empty;
            bool dataFullPathFound = false;
            // Probes data01.icp through data06.icp in order and uses the first one found. For
            // example, n = 3 gives "\data03.icp" appended to the folder path.
            for (int n = 1; n <= 6; n++)
            {
                string dataFileName = string.Format("\\data0{0:D}.icp", n);
                string testFilePath = dataFilePath + dataFileName;
                if (File.Exists(testFilePath) == true)
                {
                    dataFullPath = testFilePath;
                    dataFullPathFound = true;
                    break;
                }
            }

            // If no data01-06 file found proceed with original code path
            if (dataFullPathFound == false || string.IsNullOrEmpty(dataFullPath))
            {
                // check for legacy data.icp format
                string legacyDataFileName = string.Format("\\data.icp");
                // Only when none of the numbered files exist is the single data.icp file tried; if
                // it is missing too, the result is Error.
                string legacyDataFilePath = dataFilePath + legacyDataFileName;
                if (File.Exists(legacyDataFilePath) == true)
                {
                    dataFullPath = legacyDataFilePath;
                }
                else
                    // Path not found in original path - return default MeasurementType
                    return MeasurementType.Error;
            }

            // Path found in original path OR correct TuneStep half...
            // Proceed with original code path
            using (FileStream fileStream = new FileStream(dataFullPath, FileMode.Open, FileAccess.Read))
            {
                BinaryReader reader = new BinaryReader(fileStream);

                // Verify the file type is appropriate
                reader.BaseStream.Position = BaseStreamPosition_DescriptiveName;
                // The signature is read as 19 characters and cut at the first NUL, so a shorter
                // signature padded with NULs still matches.
                string descriptiveName = TrimNull(new string(reader.ReadChars(19)));
                // Only these three signatures are accepted; any other gives Error before the
                // record count is read.
                if (descriptiveName != "ICP-MS DATA 3201" &&
                    descriptiveName != "ICP-MS DATA 32" &&
                    descriptiveName != "ICP-MS DATA FILE")
                    return MeasurementType.Error;

                // Determine If this is a Quantitation or Tune file
                reader.BaseStream.Position = BaseStreamPosition_NumRedords;
                // A count of 0 or 1 means primary data; anything larger means tune-step data.
                int numRecords = reader.ReadInt32();
                if (numRecords <= 1)
                    return MeasurementType.PrimaryData;
                else
                    return MeasurementType.TuneStepData;
            }
        }

        private static string TrimNull(string srcString)
        {
            // For example, "ICP-MS DATA 32" followed by NULs becomes "ICP-MS DATA 32"; a string
            // with no NUL is returned unchanged.
            int nullPosition = srcString.IndexOf((char)('\0'));
            if (nullPosition >= 0)
                return srcString.Substring(0, nullPosition);
            else
                return srcString;
        }

        public static MeasurementType GetMeasurementTypeFromMethodFile(string methodFile)
        {
            // The method path must be an existing directory; otherwise the result is Error without
            // reading anything.
            if (!Directory.Exists(methodFile))
                return MeasurementType.Error;
            else
            {
                string acqMode = IcpAcqAccess.GetAcqModeStrFfom(methodFile);

                // The mode string is compared with the enum member names. Four modes mean primary
                // data, two mean tune-step data, and any other string gives Error.
                if (acqMode == AcqMode.TRA.ToString()
                    || acqMode == AcqMode.Custom.ToString()
                    || acqMode == AcqMode.Thermo.ToString()
                    || acqMode == AcqMode.Parallel.ToString())
                    return MeasurementType.PrimaryData;

                else if (acqMode == AcqMode.Tune.ToString()
                    || acqMode == AcqMode.ArKgAutoTune.ToString())
                    return MeasurementType.TuneStepData;
                else
                    return MeasurementType.Error;
            }
        }

        /// <summary>
        /// The data set and the batch and sample ids are part of the key, so an open of the same
        /// path for another data set, batch or sample gets an instance of its own. The path is
        /// upper-cased, so paths that differ only in case map to one entry.
        /// </summary>
        private static string GetDAKey(QD dataSet, string sampleDataPath, int batchId, int sampleId)
        {
            // The data set adds only its hash code to the key, so instances tied to one data set
            // are told apart by path, batch and sample.
            return String.Format("{0}|{1}|{2}|{3}", sampleDataPath.ToUpper(), dataSet.GetHashCode(), batchId, sampleId);
        }

        private static string GetDAKey(string sampleDataPath)
        {
            return String.Format("{0}", sampleDataPath.ToUpper());
        }
    }
}
