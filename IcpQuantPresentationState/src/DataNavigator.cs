/*
 * Holds the current batch, sample, compound key, calibration level and worktable tab for one
 * PresentationState, and raises events through the state's FireEvent whenever the UI moves that
 * position. The visible compound list is built from target compound rows filtered by the current
 * tab's used flag and the tune step filter, then ordered by the sort type or replaced by a stored
 * custom order. Prev/next moves and twelve-per-page moves walk that list. Data access calls first
 * bring the inner IcpDataItemNavigator to the current sample and compound through EnsureNavigate
 * and then delegate to it. Other members answer batch-level queries from the batch DataSet, such
 * as analysis modes, report templates, calibration groups and master dirty flags. The constructor
 * subscribes to six state events and reads the sort settings, and Dispose saves the sort type and
 * undoes both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Data;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Manages data navigation requests for the user interface.
    /// </summary>
    public sealed class DataNavigator : IDisposable
    {
        #region Construction and Destruction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="state">Presentation state that contains data navigator.</param>
        /// <exception cref="ArgumentNullException"> state is null.</exception>
        public DataNavigator(PresentationState state)
        {
            // The check runs before any field is set or any event is subscribed, so a null state
            // leaves no handler attached to anything.
            if (state == null)
                throw new ArgumentNullException("state");

            // Handlers for every public event of this class live in this one set, keyed by the
            // objects in EventKeys; Dispose disposes it and sets it to null.
            m_events = new EventHandlerSet();
            m_state = state;
            // The inner navigator keeps its own sample and compound position, which can lag behind
            // m_sampleId and m_compoundId; EnsureNavigate brings it up to date before each data
            // request.
            m_navigator = new IcpDataItemNavigator(state.Context);
            // All with tune step -1 is the same filter that the batch and method event handlers
            // reset to, so a new navigator starts in the same state as after a batch is opened.
            m_tuneStepFilter = new TuneStepFilterInfo(TuneStepFilterType.All, -1);
            // -1 marks "none" for the sample, compound and level; IsSampleValid and
            // IsCompoundValid test these ids for being non-negative.
            m_sampleId = -1;
            m_compoundId = -1;
            m_levelId = -1;
            // m_levelIdList backs SelectedLevelIDs and is filled only by the two NavigateCalLevel
            // overloads.
            m_levelIdList = new List<short>();
            // Stays empty until InformRowOrderChange supplies an order, so GetBatchRows and
            // GetBatchRowsFrom return empty lists before that.
            m_orderdSampleIDs = new List<short>();


            // Dispose removes these same six handlers; most of them reset the tune step filter
            // when the batch or method changes.
            m_state.BatchFileCreated += OnBatchFileCreated;
            m_state.BatchFileOpened += OnBatchFileOpened;
            m_state.BatchFileClosed += OnBatchFileClosed;
            m_state.ApplyMethodEnded += OnApplyMethodEnded;
            m_state.MethodEditingEnding += OnMethodEditingEnding;
            m_state.EndScript += OnEndScript;

            string sortType = WorktableConfiguration.CompoundKeySortType;
            // An empty setting means Analyte. A name that is not a CompoundKeySortType member
            // makes Enum.Parse throw ArgumentException.
            m_sortType = !String.IsNullOrEmpty(sortType) ? (CompoundKeySortType)Enum.Parse(typeof(CompoundKeySortType),sortType) : CompoundKeySortType.Analyte;
            // Custom relies on a key list that only CompoundCustomSort supplies and that is
            // not saved, so it is not restored.
            if (m_sortType == CompoundKeySortType.Custom)
                m_sortType = CompoundKeySortType.Analyte;
            // After construction only InformSpecifyProcessOrderFlagChange changes this flag.
            m_specifyProcessOrder = WorktableConfiguration.SpecifyProcessOrder;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~DataNavigator()
        {
        }

        /// <summary>
        /// Releases all resources.
        /// </summary>
        public void Dispose()
        {
            // Custom is saved as Analyte, which matches what the constructor would restore
            // anyway.
            WorktableConfiguration.CompoundKeySortType = m_sortType == CompoundKeySortType.Custom ? CompoundKeySortType.Analyte.ToString() : m_sortType.ToString();

            // The field is set to null after disposal so that a second Dispose call skips it.
            if (m_events != null)
            {
                m_events.Dispose();
                m_events = null;
            }

            // Same pattern as m_events: disposed once, then nulled so a repeated Dispose does not
            // dispose it twice.
            if (m_navigator != null)
            {
                m_navigator.Dispose();
                m_navigator = null;
            }

            // m_state is kept, not nulled, so a repeated Dispose runs the removals again.
            if (m_state != null)
            {
                m_state.BatchFileCreated -= OnBatchFileCreated;
                m_state.BatchFileOpened -= OnBatchFileOpened;
                m_state.BatchFileClosed -= OnBatchFileClosed;
                m_state.ApplyMethodEnded -= OnApplyMethodEnded;
                m_state.MethodEditingEnding -= OnMethodEditingEnding;
                m_state.EndScript -= OnEndScript;
            }

            // With SuppressFinalize the empty finalizer above is not run for this instance once
            // Dispose has been called.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets presentation state containing data navigator.
        /// </summary>
        public PresentationState PresentationState
        {
            get { return m_state; }
        }

        /// <summary>
        /// Gets/sets tune step filter.
        /// </summary>
        public TuneStepFilterInfo TuneStepFilter
        {
            get { return m_tuneStepFilter; }

            set
            {
                // The field is stored first because GetFilteredCompounds, called next, reads
                // m_tuneStepFilter to build its query.
                m_tuneStepFilter = value;

                // In Custom this is the stored custom list, not a list built from the filtered
                // rows.
                List<CompoundKey> keys = new List<CompoundKey>(GetFilteredCompounds());
                // List.IndexOf compares keys with Equals, so the list order does not matter.
                // Any negative result is taken to mean the current key lies outside
                // the new filter.
                int index = keys.IndexOf(m_compoundKey);
                if (0 > index)
                {
                    //
                    // Restore current compound index NOT to exceed the bounds
                    // of filtered target compounds.
                    // Note that it has been intentionally limited to maintain at least
                    // one compound key for current sample even when there exists
                    // no target compound of current tune step for next sample.
                    //
                    if (0 < keys.Count)
                    {
                        // Assigned through the CompoundKey property, not the field, so the
                        // compound id is recomputed and CompoundKeyChange fires before
                        // TuneStepFilterChange below.
                        CompoundKey = keys[0];
                    }
                    else
                    {
                        // It will indicate that current sample does NOT contain any
                        // target compound for the current tune step.
                        CompoundKey = new CompoundKey();
                    }
                }


                // TuneStepFilterChange is raised in every case, also when the current key still
                // lies inside the new filter; its raiser recomputes the current index first.
                OnTuneStepFilterChange(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets/sets current compound key.
        /// </summary>
        public CompoundKey CompoundKey
        {
            get { return m_compoundKey; }
            set
            {
                // Enter and Finish trace lines bracket the lookup; the finally block writes the
                // Finish line even when the lookup throws.
                Trace.WriteLineIf(ts.TraceInfo, "Enter - CompoundKey", s_catEnter);

                // The key is stored before the lookup, so it changes even if the lookup throws and
                // m_compoundId is not updated.
                m_compoundKey = value;

                try
                {
                    // id stays -1 when the batch row is missing, when no used row matches the key,
                    // or when more than one used row matches it.
                    short id = -1;

                    // Looks up the current sample's batch row by the pair BatchId and SampleId;
                    // with SampleId -1 this normally finds nothing and the id stays -1.
                    QuantitationDataSet.BatchRow batchRow = ((QuantitationDataSet)m_state.Context.BatchDataSet).Batch.FindByBatchIDSampleID(
                        BatchId, SampleId);
                    if (batchRow != null)
                    {
                        QuantitationDataSet.TargetCompoundRow[] compoundRows = batchRow.GetTargetCompoundRows();
                        foreach (QuantitationDataSet.TargetCompoundRow row in compoundRows)
                        {
                            //
                            // Now that each compound has at most one primary identification,
                            // we can find compound identifier uniquely by compound key.
                            //
                            if (UsedFlag(row) && m_compoundKey.Matches(row))
                            {
                                // A second match makes the key ambiguous, so the id is reset to -1
                                // and the loop stops. Example: used rows with ids 3 and 7 both
                                // match; id becomes 3, then the second match sets it to -1.
                                if (0 <= id)
                                {
                                    id = -1;
                                    break;
                                }

                                id = row.CompoundID;
                            }
                        }
                    }

                    // Only reached without an exception; after an ApplicationCommandException the
                    // previous m_compoundId stays in place beside the new key.
                    m_compoundId = id;
                }
                catch (ApplicationCommandException x)
                {
                    // Only ApplicationCommandException is caught here; any other exception leaves
                    // the setter without raising CompoundKeyChange.
                    Trace.WriteLineIf(ts.TraceError, x, s_catError);
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, "Finish - CompoundKey", s_catFinish);
                }

                // Raised after the finally block, so listeners are told even when the lookup
                // failed with an ApplicationCommandException.
                OnCompoundKeyChange(EventArgs.Empty);
            }
        }

        public bool IsSampleValid
        {
            // Both the state's batch id and this navigator's sample id must be zero or more; -1 in
            // either means no valid sample.
            get { return 0 <= m_state.BatchId && 0 <= m_sampleId; }
        }

        public bool IsCompoundValid
        {
            // A compound counts as valid only when its sample is valid too, so a stale compound id
            // is ignored once the sample becomes -1.
            get { return this.IsSampleValid && 0 <= m_compoundId; }
        }

        /// <summary>
        /// Gets current batch identifier.
        /// </summary>
        public short BatchId
        {
            // The batch id is never cached here; it is read from the presentation state on each
            // access, so it follows the state without any event from this class.
            get { return this.PresentationState.BatchId; }
        }

        /// <summary>
        /// Gets current sample identifier.
        /// </summary>
        public short SampleId
        {
            get { return m_sampleId; }
        }

        /// <summary>
        /// Gets current compound identifier.
        /// </summary>
        public short CompoundId
        {
            get { return m_compoundId; }
        }


        /// <summary>
        /// Get current calibration ID
        /// </summary>
        public short CalibrationID
        {
            get
            {
                // CurrentBatchRow is looked up by BatchId and SampleId, so with no current sample
                // this returns -1.
                QuantitationDataSet.BatchRow row = this.CurrentBatchRow;
                // A batch row whose CalibrationID column is null also yields -1, the same value as
                // "no row".
                if (row == null || row.IsCalibrationIDNull())
                {
                    return -1;
                }
                else
                {
                    return row.CalibrationID;
                }
            }
        }

        /// <summary>
        /// Gets active level identifier.
        /// </summary>
        public short ActiveLevelID
        {
            get
            {
                // Between BeginPrinCalInfoBitmapCreation and EndPrintCalInfoBitmapCreation the
                // navigator reports no active level, whatever NavigateCalLevel last set.
                if (m_calInfoBitmapCreating)
                    return -1;
                else
                    return m_levelId;
            }
        }

        /// <summary>
        /// Update max, min, slope Levels
        /// </summary>
        public short[] SelectedLevelIDs
        {
            get
            {
                // Returns null rather than an empty array while the bitmap flag is set; otherwise
                // ToArray hands out a copy, so callers cannot change m_levelIdList.
                if (m_calInfoBitmapCreating)
                    return null;
                else
                    return m_levelIdList.ToArray();
            }
        }

        /// <summary>
        /// Get if current compound has istd
        /// </summary>
        public bool HasIstd
        {
            // Goes through CurrentIstdRow, which returns null on any exception, so a failed lookup
            // reads as "no ISTD".
            get { return CurrentIstdRow != null; }
        }

        /// <summary>
        /// Get current compound's ISTD ID
        /// <remarks>If it doesn't have, it will return -1.</remarks>
        /// </summary>
        public short IstdId
        {
            get
            {
                // -1 when the current compound has no ISTD reference, when the reference finds no
                // row, or when the lookup throws.
                QuantitationDataSet.TargetCompoundRow compound = CurrentIstdRow;
                if (compound == null)
                    return -1;

                return compound.CompoundID;
            }
        }


        public QuantitationDataSet.TargetCompoundRow CurrentCompoundRow
        {
            get
            {
                // Returns null when the triple BatchId, SampleId and CompoundId finds no row,
                // which includes the case where either id is -1.
                return ((QuantitationDataSet)m_state.Context.BatchDataSet).TargetCompound
                    .FindByBatchIDSampleIDCompoundID(BatchId, SampleId, CompoundId);
            }
        }


        /// <summary>
        /// Get current compound's ISTD row
        /// </summary>
        public QuantitationDataSet.TargetCompoundRow CurrentIstdRow
        {
            get
            {
                try
                {
                    QuantitationDataSet.TargetCompoundRow compoundRow = this.CurrentCompoundRow;
                    // The ISTD is looked up in the same batch and sample by the ISTDCompoundID
                    // stored on the current compound's row.
                    if (compoundRow != null && !compoundRow.IsISTDCompoundIDNull())
                    {
                        return ((QuantitationDataSet)m_state.Context.BatchDataSet).TargetCompound.FindByBatchIDSampleIDCompoundID(
                            this.BatchId, this.SampleId, compoundRow.ISTDCompoundID);
                    }
                    else
                    {
                        return null;
                    }
                }
                catch
                {
                    // Any exception from the row lookups is traced and turned into null, so
                    // callers only have to handle "no ISTD".
                    Trace.WriteLineIf(ts.TraceError, "Fail to get current istd row...", s_catError);
                    return null;
                }
            }
        }

        /// <summary>
        /// Get current batch row.
        /// </summary>
        public QuantitationDataSet.BatchRow CurrentBatchRow
        {
            get
            {
                // Many members below build on this row; it is null whenever SampleId is -1 or the
                // sample is not in the batch.
                return ((QuantitationDataSet)m_state.Context.BatchDataSet).Batch.FindByBatchIDSampleID(
                    this.BatchId, this.SampleId);
            }
        }

        public string GetBatchAnalysisMode
        {
            get 
            {
                // While a command runs this returns empty, unless the state is opening a batch,
                // importing samples, editing a method or ending a method. An empty mode makes
                // CompoundKeySorter sort by mass rather than by RT.
                if (!m_state.m_isBatchOpening && !m_state.m_isSamplesImporting &&
                   (!m_state.EditingMethod && !m_state.m_isMethodEnding) && this.PresentationState.Context.IsCommandRunning)
                {
                    return string.Empty;
                }

                // Reads one batch row of the batch through Utils.GetOneBatchRow; the mode is taken
                // from that row only.
                QuantitationDataSet.BatchRow row = Utils.GetOneBatchRow(m_state.Context.BatchDataSet, this.BatchId);

                if (row == null)
                {
                    return string.Empty;
                }

                // A null AnalysisMode column is reported as an empty string, the same as a missing
                // row.
                if (row.IsAnalysisModeNull())
                    return string.Empty;

                return row.AnalysisMode; 
            }
        }

        /// <summary>
        /// Get current comundkey tab view.
        /// </summary>
        public WorktableTabKey CurrentTab
        {
            // Set only by NavigateWorktableTabChange; it decides which used flag UsedFlag reads
            // and how compound keys are split into analytes and ISTDs.
            get { return m_tabKey; }
        }

        /// <summary>
        /// Get all current sample type.
        /// </summary>
        public List<string> CurrentSampleTypes
        {
            get
            {
                // Collects the distinct sample types of every row in the current batch, in
                // first-seen order, skipping rows whose SampleType is null.
                List<string> sampleTypes = new List<string>();
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("BatchID = {0}",BatchId);
                // The DataTable filter "BatchID = n" selects rows of the current batch across all
                // samples.
                QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])((QuantitationDataSet)m_state.Context.BatchDataSet).Batch.Select(sb.ToString());

                // For an empty batch the empty list is returned before the loop.
                if (batchRows.Length ==0)
                {
                    return sampleTypes;
                }

                foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
                {
                    if (!batchRow.IsSampleTypeNull() && !sampleTypes.Contains(batchRow.SampleType))
                        sampleTypes.Add(batchRow.SampleType);
                }
                return sampleTypes;
            }
        }


        /// <summary>
        /// Gets/sets the compound key sort type.
        /// </summary>
        public CompoundKeySortType CompoundKeySortType
        {
            get
            {
                return m_sortType;
            }

            set
            {
                // Every set clears the custom order, even when the value is unchanged, so
                // IsColumnCustomSorting becomes false; only CompoundCustomSort fills the list
                // again.
                m_sortedCompoundKeys = null;
                // The change event fires only when the sort type really changes, while the custom
                // list is cleared in both cases.
                if (m_sortType != value)
                {
                    m_sortType = value;
                    OnCompoundKeySortTypeChange(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets current column sorting state
        /// </summary> 
        public bool IsColumnCustomSorting
        {
            get 
            {
                // Custom column sorting is signalled by a non-null custom list, not by the sort
                // type itself.
                return m_sortedCompoundKeys != null;
            }
        }

        /// <summary>
        /// Do Custom sort
        /// </summary>
        /// <param name="sortedCompoundKeys">Sorted Compound key list</param>
        public void CompoundCustomSort(List<CompoundKey> sortedCompoundKeys)
        {
            // CompoundCustomSort is the only member that sets the Custom sort type together with a
            // key list.
            if (m_sortType != CompoundKeySortType.Custom)
            {
                m_sortType = CompoundKeySortType.Custom;
            }

            // The caller's list is copied, so later changes to it do not reorder navigation.
            m_sortedCompoundKeys = new List<CompoundKey>(sortedCompoundKeys);

            // Raised every time, even when Custom was already active.
            OnCompoundKeySortTypeChange(EventArgs.Empty);
        }

        /// <summary>
        /// Gets current compound index
        /// </summary>
        public int CurrentCompoundIndex
        {
            // One-based position of the current key in the visible list, or -1; SetCurrentIndex
            // computes it.
            get { return m_currentCompoundIndex; }
        }

        /// <summary>
        /// Get current cal page
        /// </summary>
        public int CurrentCalPage
        {
            // One-based page of twelve keys holding the current key, or -1 when the current key is
            // not in the visible list.
            get { return m_currentCalPage; }
        }

        /// <summary>
        /// Gets total cal page
        /// </summary>
        public int TotalCalPage
        {
            // Integer division plus one over the visible key count. Example: 13 keys give 13 / 12
            // + 1 = 2 pages; 0 keys give 1 page.
            get { return GetCurrentSampleChildTargetCompounds().Count / CalCurveDisplayCount + 1; }
        }

        /// <summary>
        /// Get compound keys for current page
        /// </summary>
        public List<CompoundKey> CurrentPageCompoundKeys
        {
            get
            {
                List<CompoundKey> keys = new List<CompoundKey>();
                // A page of -1 means no current key, so no keys are returned.
                if (0 > this.CurrentCalPage)
                    return keys;
                // Look up here to keep from unnecessary function call overheads.
                int targetCompoundCount = GetCurrentSampleChildTargetCompounds().Count;
                // Page p covers visible indices (p - 1) * 12 up to p * 12 - 1; page 2 covers 12 to
                // 23.
                for (int index = (this.CurrentCalPage - 1) * CalCurveDisplayCount;
                    index < this.CurrentCalPage * CalCurveDisplayCount;
                        ++index)
                {
                    // Stops at the last visible key. Example: with 15 keys, page 2 yields only
                    // indices 12, 13 and 14.
                    if (index > targetCompoundCount - 1)
                        break;
                    // GetFilteredCompoundKeyFrom rebuilds the visible list on each call, so this
                    // loop builds it once per key on the page.
                    keys.Add(GetFilteredCompoundKeyFrom(index));
                }
                return keys;
            }
        }

        /// <summary>
        /// Gets current data valid flag
        /// </summary>
        public bool CurrentDataValid
        {
            get
            {
                // The current data is valid only when the current sample's batch row exists and
                // has a non-empty DataFileName.
                QuantitationDataSet.BatchRow rowBatch = this.CurrentBatchRow;
                if (rowBatch == null)
                    return false;
                if (rowBatch.IsDataFileNameNull())
                    return false;
                return !String.IsNullOrEmpty(rowBatch.DataFileName);
            }
        }

        /// <summary>
        /// Gets if current batch has only dummy row
        /// </summary>
        public bool HasOnlyDummyRow
        {
            get 
            {
                // Without a batch in the state there is no dummy row to report.
                if (!this.PresentationState.HasBatch)
                    return false;

                // Counts rows of the whole Batch table, not of the current batch only; anything
                // other than exactly one row gives false.
                if (((QuantitationDataSet)this.PresentationState.Context.BatchDataSet).Batch.Rows == null || 
                    ((QuantitationDataSet)this.PresentationState.Context.BatchDataSet).Batch.Rows.Count != 1)
                {
                    return false;
                }
                // Dummy row will have null value in result file column
                QuantitationDataSet.BatchRow batchRow = Utils.GetOneBatchRow(this.PresentationState.Context.BatchDataSet, this.BatchId);
                // The single row counts as a dummy when its data file name column is null.
                return batchRow.IsDataFileNameNull();
            }
        }

        /// <summary>
        /// Gets current sample id array
        /// </summary>
        public short[] CurrentSampleIDs
        {
            get
            {
                // Sample ids of all rows of the current batch, in the order GetAllBatchRows
                // returns them.
                QuantitationDataSet.BatchRow[] rows = Utils.GetAllBatchRows(this.PresentationState.Context.BatchDataSet, this.BatchId);
                List<short> ids = new List<short>();
                foreach (QuantitationDataSet.BatchRow row in rows)
                {
                    ids.Add(row.SampleID);
                }
                return ids.ToArray();
            }
        }

        public bool ProcessingFlagFromMenu
        {
            // While this flag is true NavigateSample ignores every request.
            get { return m_processingFromMenu; }
            set {  m_processingFromMenu = value; }
        }

        /// <summary>
        /// Get batch rows
        /// </summary>
        public QuantitationDataSet.BatchRow[] AllBatchRows
        {
            // A fresh array from Utils on each access; nothing is cached.
            get { return Utils.GetAllBatchRows(this.PresentationState.Context.BatchDataSet, this.BatchId); }
        }

        /// <summary>
        /// Get sample id list of all sample.
        /// </summary>
        public short[] AllSampleIDs
        {
            get
            {
                List<short> sampleIDs = new List<short>();
                QuantitationDataSet.BatchRow[] rows = this.AllBatchRows;
                // Unlike CurrentSampleIDs, a null array from Utils is handled here and gives an
                // empty array.
                if (rows == null)
                    return sampleIDs.ToArray();
                foreach (QuantitationDataSet.BatchRow row in rows)
                {
                    sampleIDs.Add(row.SampleID);
                }
                return sampleIDs.ToArray();
            }
        }

        /// <summary>
        /// Check if FQ analysis checked
        /// </summary>
        public bool IsFQAnalysisChecked
        {
            get
            {
                // These three checks read the state's analysis method dictionary, while
                // CheckedAnalysisMode parses the batch row's XML; a missing dictionary or key
                // gives false.
                bool isChecked = false;
                Dictionary<EnabledAnalysisMethodsXmlItems, bool> dict =
                    m_state.GetAnalysisMethodInfo();
                if (dict != null && dict.ContainsKey(EnabledAnalysisMethodsXmlItems.FullQuantAnalysis))
                {
                    isChecked = dict[EnabledAnalysisMethodsXmlItems.FullQuantAnalysis];
                }
                return isChecked;
            }
        }

        /// <summary>
        /// Check if SQ analysis checked
        /// </summary>
        public bool IsSQAnalysisChecked
        {
            get
            {
                bool isChecked = false;
                Dictionary<EnabledAnalysisMethodsXmlItems, bool> dict =
                    m_state.GetAnalysisMethodInfo();
                if (dict != null && dict.ContainsKey(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis))
                {
                    isChecked = dict[EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis];
                }
                return isChecked;
            }
        }

        /// <summary>
        /// Check if IR analysis checked
        /// </summary>
        public bool IsIRAnalysisChecked
        {
            get
            {
                bool isChecked = false;
                Dictionary<EnabledAnalysisMethodsXmlItems, bool> dict =
                    m_state.GetAnalysisMethodInfo();
                if (dict != null && dict.ContainsKey(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis))
                {
                    isChecked = dict[EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis];
                }
                return isChecked;
            }
        }

        public bool IsCalibrationIDFilled
        {
            get
            {
                // Starts true, so a batch with no rows counts as filled. Example: three rows with
                // one null CalibrationID give false.
                bool isValid = true;
                QuantitationDataSet.BatchRow[] batchRows = Utils.GetAllBatchRows(
                    this.PresentationState.Context.BatchDataSet, this.BatchId);

                foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
                {
                    if (batchRow.IsCalibrationIDNull())
                    {
                        isValid = false;
                        break;
                    }
                }
                return isValid;
            }
        }

        public bool IsMasterDataDirty
        {
            get
            {
                // Returns true at the first target compound in the batch that has a master curve
                // fit factor, a master ISTD, or any calibration row with a master calibration
                // parameter.
                QuantitationDataSet.BatchRow[] batchRows = Utils.GetAllBatchRows(
                    this.PresentationState.Context.BatchDataSet, this.BatchId);
                foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
                {
                    QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = batchRow.GetTargetCompoundRows();
                    foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
                    {
                        if (!targetCompoundRow.IsMasterCurveFitFactorNull())
                        {
                            return true;
                        }

                        if (!targetCompoundRow.IsMasterISTDNull())
                        {
                            return true;
                        }

                        QuantitationDataSet.CalibrationRow[] calibrationRows = targetCompoundRow.GetCalibrationRows();
                        foreach (QuantitationDataSet.CalibrationRow calibrationRow in calibrationRows)
                        {
                            if (!calibrationRow.IsMasterCalParamNull())
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets if navigator has batch and calibration category sample is current except relase fag is true 
        /// </summary>
        public bool IsCurrentSampleCalibCategory
        {
            get
            {
                // While a command runs this is false without looking at the sample.
                if (PresentationState.Context.IsCommandRunning)
                    return false;
                QuantitationDataSet.BatchRow rowBatch = this.CurrentBatchRow;
                if (rowBatch == null)
                    return false;
                string sampleType = rowBatch.SampleType;
                if (string.IsNullOrEmpty(sampleType))
                    return false;
                // IsCalibCaregorySample also answers false during a command unless the state's
                // release flag is set, but that case has already returned above.
                return IsCalibCaregorySample(sampleType);
            }
        }

        /// <summary>
        /// Gets current sample Exist Custom ISTD or not
        /// </summary>
        public bool IsExistCustomISTDCrntSample
        {
            get
            {
                // Unlike the other checks, this one answers true while a command runs.
                if (PresentationState.Context.IsCommandRunning)
                    return true;
                QuantitationDataSet.BatchRow[] batchRows = Utils.GetAllBatchRows(
                    this.PresentationState.Context.BatchDataSet, this.BatchId);

                foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
                {
                    QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = batchRow.GetTargetCompoundRows();
                    foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
                    {
                        // Only rows with a master ISTD are passed on; GetMasterIstdDirty then
                        // reports the ISTD scope through its out parameter.
                        if (!targetCompoundRow.IsMasterISTDNull())
                        {
                            string dumy;
                            // The result is true only when the reported scope equals the name of
                            // ISTDScope.Batch; category-scope master ISTDs do not count.
                            if (GetMasterIstdDirty(targetCompoundRow.BatchID, targetCompoundRow.SampleID, targetCompoundRow.CompoundID, out dumy)
                                && dumy == ISTDScope.Batch.ToString())
                                return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// This flag shall be used to check if the cal IDs need to be reassigned.
        /// </summary>
        public bool ShouldReIdentifyCalID
        {
            get
            {

                // Re-identification is considered only when every row of the batch already has a
                // calibration id.
                if (!IsCalibrationIDFilled)
                {
                    return false;
                }

                // Rows come in the order GetAllBatchRowsDataTimeOrder returns; the first row must
                // have a data file name, and every row needs a process order.
                QuantitationDataSet.BatchRow[] batchRows = Utils.GetAllBatchRowsDataTimeOrder(
                    this.PresentationState.Context.BatchDataSet, this.BatchId);
                if (batchRows.Length == 0)
                {
                    return false;
                }

                if (batchRows[0].IsDataFileNameNull())
                {
                    return false;
                }

                if (!ProcessOrderChecker(batchRows))
                {
                    return false;
                }

                // The clone keeps the original order, since the loop below compares the two orders
                // position by position.
                QuantitationDataSet.BatchRow[] batchRowsCopied = (QuantitationDataSet.BatchRow[])batchRows.Clone();
                // ProcOrderComparer takes object parameters, so the method group fits Comparison
                // of BatchRow.
                Array.Sort(batchRowsCopied, new Comparison<QuantitationDataSet.BatchRow>(ProcOrderComparer));
                // Example: rows in order of samples 1, 2, 3 with process orders 2, 1, 3 sort to 2,
                // 1, 3; position 0 differs, so the answer is true.
                for (int i = 0; i < batchRows.Length; i++)
                {
                    if (batchRows[i].SampleID != batchRowsCopied[i].SampleID)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        public bool IsStandardAdditionMode
        {
            get
            {
                // Only the one row returned by GetOneBatchRow is checked; its CalibrationMethod
                // text is compared with the enum member's name.
                QuantitationDataSet.BatchRow batchRow = Utils.GetOneBatchRow(
                    this.PresentationState.Context.BatchDataSet, this.BatchId);
                if (batchRow == null)
                {
                    return false;
                }
                else
                {
                    return (batchRow.CalibrationMethod == CalibrationMethod.StandardAddition.ToString());
                }
            }
        }

        

        public bool CalInfoBitmapCreating
        {
            get
            {
                // True between BeginPrinCalInfoBitmapCreation and EndPrintCalInfoBitmapCreation;
                // ActiveLevelID and SelectedLevelIDs read it too.
                return m_calInfoBitmapCreating;
            }
        }

        public short[] CurrentOrderedSampleIDs
        {
            // A copy of the order last given to InformRowOrderChange.
            get { return m_orderdSampleIDs.ToArray(); }
        }

        public bool IsSpecificProcessOrder
        {
            // Set from configuration in the constructor and changed by
            // InformSpecifyProcessOrderFlagChange.
            get { return m_specifyProcessOrder; }
        }

        /// <summary>
        /// Gets if quick FQ batch report is set for current batch.
        /// </summary>
        public bool IsQuickFQBatchReport
        {
            get
            {
                // While a command runs the quick report flag is reported as off.
                if (this.PresentationState.Context.IsCommandRunning)
                    return false;
                QuantitationDataSet.BatchRow batchRow = Utils.GetOneBatchRow(
                    this.PresentationState.Context.BatchDataSet, this.BatchId);
                if (batchRow == null)
                    return false;
                // A null QuickFQBatchReport column counts as false.
                return !batchRow.IsQuickFQBatchReportNull() && batchRow.QuickFQBatchReport;
            }
        }
        #endregion

        #region Methods



        /// <summary>
        /// Navigate to a specified sample.
        /// </summary>
        /// <param name="sampleId">Sample identifier or -1 if none.</param>
        public void NavigateSample(short sampleId)
        {
            // Requests arriving while the menu processing flag is set are dropped, not queued.
            if (m_processingFromMenu)
                return;

            // The current compound key is kept, so moving to another sample selects the compound
            // with the same key there, if exactly one row matches.
            NavigateCompound(sampleId, m_compoundKey);
        }

        /// <summary>
        /// Navigate to a specified compound.
        /// </summary>
        /// <param name="sampleId">Sample identifier or -1 if none.</param>
        /// <param name="compoundKey">Compound key.</param>
        public void NavigateCompound(short sampleId, CompoundKey compoundKey)
        {
            // -1 means no compound; it stays so when the sample has no batch row, no row matches
            // the key, or the key is ambiguous.
            short compoundId = -1;

            try
            {
                QuantitationDataSet.BatchRow batchRow = 
                    ((QuantitationDataSet)this.PresentationState.Context.BatchDataSet).Batch.FindByBatchIDSampleID(
                        this.BatchId, sampleId);
                if (batchRow == null)
                {
                    // An unknown sample is normalized to -1 before the overload below stores it.
                    sampleId = -1;
                }
                else
                {
                    // Unlike the CompoundKey setter, the used flag is not checked here, so a row
                    // unused in the current tab can still be chosen.
                    foreach (QuantitationDataSet.TargetCompoundRow row in batchRow.GetTargetCompoundRows())
                    {
                        //
                        // Now that each compound has at most one primary identification,
                        // we can find compound identifier uniquely by compound key.
                        //
                        if (compoundKey.Matches(row))
                        {
                            // A second matching row resets the id to -1 and stops, as in the
                            // CompoundKey setter.
                            if (0 <= compoundId)
                            {
                                compoundId = -1;
                                break;
                            }

                            compoundId = row.CompoundID;
                        }
                    }
                }
            }
            catch (ApplicationCommandException x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                // The sample id is kept after the exception; only the compound becomes -1.
                compoundId = -1;
            }

            // The resolved ids go to the id overload, which stores them and raises NavigateChange;
            // m_compoundKey is not changed here.
            NavigateCompound(sampleId, compoundId);
        }

        /// <summary>
        /// Navigate to a specified compound.
        /// </summary>
        /// <param name="sampleId">Sample identifier or -1 if none.</param>
        /// <param name="compoundId">Compound identifier or -1 if none.</param>
        public void NavigateCompound(short sampleId, short compoundId)
        {
            // Both ids are stored without checks; callers pass -1 for "none".
            m_sampleId = sampleId;
            m_compoundId = compoundId;

            // The inner navigator is moved at once only when no sample is selected; for a real
            // sample EnsureNavigate moves it on the next data request.
            if (0 > m_sampleId)
            {
                m_navigator.MoveSample(
                    this.PresentationState.BatchId,
                    m_sampleId);
            }

            // OnNavigateChange recomputes the current index from m_compoundKey, then fires;
            // exceptions from handlers are traced and swallowed.
            OnNavigateChange(EventArgs.Empty);
        }

        /// <summary>
        /// Get filtered compound keys by selected tune step
        /// </summary>
        public CompoundKey[] GetFilteredCompounds()
        {
            // The dictionary is used as a set: one key per distinct compound key across all
            // samples of the batch.
            Dictionary<CompoundKey, bool> targetCompoundDict = new Dictionary<CompoundKey, bool>();
            StringBuilder sql = new StringBuilder();
            // The query covers the whole batch, not only the current sample; the tune step
            // condition is appended below.
            sql.AppendFormat("{0}={1}", SchemaConsts.TargetCompoundBatchID, m_state.BatchId);

            // Unassigned selects compounds with no tune step, SingleTuneStep selects one tune step, and All adds
            // no condition.
            if (TuneStepFilterType.Unassigned == m_tuneStepFilter.Type)
            {
                sql.AppendFormat(" AND {0} IS NULL", 
                    Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.TuneStep);
            }
            else if (m_tuneStepFilter.Type == TuneStepFilterType.SingleTuneStep)
            {
                sql.AppendFormat(" AND {0}={1}", Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.TuneStep,
                    m_tuneStepFilter.TuneStep);
            }

            // When a compound is NOT used for Quantitative analysis, it should NOT be displayed on SampleGrid and RatioGrid.
            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows =
                (QuantitationDataSet.TargetCompoundRow[])m_state.Context.QuantitationDataSet.TargetCompound.Select(sql.ToString());
            foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
            {
                // Rows not used in the current tab are dropped before keys are built.
                if (UsedFlag(targetCompoundRow))
                {
                    CompoundKey key = new CompoundKey(targetCompoundRow);
                    // The first row that yields a key is kept; later rows with an equal key are
                    // ignored.
                    if (!targetCompoundDict.ContainsKey(key))
                    {
                        targetCompoundDict.Add(key, true);
                    }
                }
            }

            List<CompoundKey> anal = new List<CompoundKey>();

            List<CompoundKey> istds = new List<CompoundKey>();
            foreach (CompoundKey cKey in targetCompoundDict.Keys)
            {
                // The split into analytes and ISTDs depends on the current tab, and
                // CompoundKeySorter orders the two groups.
                if (!cKey.GetIfISTDCompoundKeyFrom(this.CurrentTab))
                    anal.Add(cKey);
                else
                    istds.Add(cKey);
            }

            // In Custom the stored list is returned as it is, so the tune step filter and used
            // flags do not apply to it.
            List<CompoundKey> keys =
                m_sortType == CompoundKeySortType.Custom ? m_sortedCompoundKeys :
                CompoundKeySorter(anal, istds, m_sortType, GetBatchAnalysisMode);

            // Returns an array, so callers get their own copy even when the Custom list is the
            // source.
            return keys.ToArray();
        }

        /// <summary>
        /// Gets the identifiers of filtered compounds in the current sample.
        /// </summary>
        public short[] GetFilteredCompoundIDs()
        {
            List<short> compoundIds = new List<short>();
            QuantitationDataSet.TargetCompoundRow[] rows = null;
            try
            {
                // Selects every target compound row of the current sample; a failed select is
                // traced and leaves rows null.
                rows = (QuantitationDataSet.TargetCompoundRow[])((QuantitationDataSet)this.PresentationState.Context.BatchDataSet).TargetCompound.Select(
                    string.Format("BatchID={0} AND SampleID={1}",
                    this.BatchId, this.SampleId));
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex.Message, s_catError);
            }

            // If batch data hasn't been correctly opened, return empty compund id list.
            if (null == rows)
                return compoundIds.ToArray();


            //
            // Filter target compounds by compound key.
            //
            CompoundKey[] keys = GetFilteredCompounds();

            //
            // Get ordered compound ids pursuant to compund key filtering order.
            //
            foreach (CompoundKey key in keys)
            {
                // For each key in display order, the first row of this sample matching it and not
                // yet taken gives the id. Example: keys A then B, rows id 5 (B) and id 2 (A), give
                // [2, 5].
                foreach (QuantitationDataSet.TargetCompoundRow row in rows)
                {
                    if (!compoundIds.Contains(row.CompoundID) && key.Matches(row))
                    {
                        compoundIds.Add(row.CompoundID);
                        break;
                    }
                }
            }

            return compoundIds.ToArray();
        }

        /// <summary>
        /// Get all compoundkeys in current sample
        /// </summary>
        public List<CompoundKey> GetAllTargetCompoundsInCrntTab()
        {
            // Works like the visible list but without the tune step filter. Custom is replaced
            // by Analyte, so the result always comes from this sample's rows.
            List<CompoundKey> compoundKeys = new List<CompoundKey>();
            // With no current compound row, the result is an empty list.
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = this.CurrentCompoundRow;
            List<CompoundKey> anal = new List<CompoundKey>();
            List<CompoundKey> istds = new List<CompoundKey>();

            if (targetCompoundRow != null)
            {
                // Uses the sibling rows under the current compound's batch row, so the list
                // belongs to the current sample.
                foreach (QuantitationDataSet.TargetCompoundRow compoundRow in targetCompoundRow.BatchRowParent.GetTargetCompoundRows())
                {
                    if (UsedFlag(compoundRow))
                    {
                        CompoundKey tmpKey = new CompoundKey(compoundRow);
                        if (tmpKey.GetIfISTDCompoundKeyFrom(CurrentTab))
                        {
                            istds.Add(tmpKey);
                        }
                        else
                        {
                            anal.Add(tmpKey);
                        }
                    }
                }
                CompoundKeySortType sortType = m_sortType;
                if (m_sortType == CompoundKeySortType.Custom)
                    sortType = CompoundKeySortType.Analyte;

                compoundKeys = CompoundKeySorter(anal, istds, sortType, GetBatchAnalysisMode);
            }
            return compoundKeys;
        }

        public TuneStepFilterInfo[] GetTuneStepFilters()
        {
            // Used as a set; each distinct TuneStepFilterInfo built from a row is kept once.
            Dictionary<TuneStepFilterInfo, int> filterDict = new Dictionary<TuneStepFilterInfo, int>();
            
            // Walks the target compounds of every sample in the batch, so filters of all samples
            // appear.
            foreach (QuantitationDataSet.TargetCompoundRow compoundRow in GetTargetCompoundRows())
            {
                TuneStepFilterInfo filterInfo = new TuneStepFilterInfo(compoundRow);

                if (!filterDict.ContainsKey(filterInfo))
                {
                    filterDict.Add(filterInfo, 0);
                }
            }

            List<TuneStepFilterInfo> dictKeys = new List<TuneStepFilterInfo>(filterDict.Keys);
            // Ordered by TuneStepFilterInfo's default comparison.
            dictKeys.Sort();
            return dictKeys.ToArray();
        }

        public bool HasNextCompoundKey()
        {
            // Without a current compound row there is nothing to step from.
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = this.CurrentCompoundRow;
            if (targetCompoundRow == null)
                return false;
            List<CompoundKey> cKeys = GetCurrentSampleChildTargetCompounds();
            int lastIndex = -1;
            for (int i = 0; i < cKeys.Count; i++)
            {
                // The position is searched with a key built from the current row, not with
                // m_compoundKey.
                if (cKeys[i].Equals(new CompoundKey(targetCompoundRow)))
                {
                    lastIndex = i;
                    break;
                }
            }
            // True when the key is found and is not the last one. Example: five keys with the
            // current one at index 4 give false.
            return 0 <= lastIndex && lastIndex < (cKeys.Count - 1);
        }

        public bool HasPrevCompoundKey()
        {
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = this.CurrentCompoundRow;
            if (targetCompoundRow == null)
                return false;
            List<CompoundKey> cKeys = GetCurrentSampleChildTargetCompounds();
            int lastIndex = -1;
            for (int i = 0; i < cKeys.Count; i++)
            {
                if (cKeys[i].Equals(new CompoundKey(targetCompoundRow)))
                {
                    lastIndex = i;
                    break;
                }
            }
            // True when the key is found after the first position; -1 (not found) and 0 both give
            // false.
            return 0 < lastIndex;
        }

        public void GotoNextCompoundKey()
        {
            List<CompoundKey> cKeys = GetCurrentSampleChildTargetCompounds();
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = this.CurrentCompoundRow;
            if (targetCompoundRow == null)
                return;
            int lastIndex = -1;
            for (int i = 0; i < cKeys.Count; i++)
            {
                if (cKeys[i].Equals(new CompoundKey(targetCompoundRow)))
                {
                    lastIndex = i;
                    break;
                }
            }
            // Does nothing at the end of the list or when the current key is not visible.
            if (0 <= lastIndex && lastIndex < (cKeys.Count - 1))
            {
                // Set through the property, so the compound id is recomputed and CompoundKeyChange
                // is raised.
                this.CompoundKey = cKeys[lastIndex + 1];
            }
        }

        public void GotoPrevCompoundKey()
        {
            List<CompoundKey> cKeys = GetCurrentSampleChildTargetCompounds();
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = this.CurrentCompoundRow;
            if (targetCompoundRow == null)
                return;
            int lastIndex = -1;
            for (int i = 0; i < cKeys.Count; i++)
            {
                if (cKeys[i].Equals(new CompoundKey(targetCompoundRow)))
                {
                    lastIndex = i;
                    break;
                }
            }
            // At index 0 or when not found, the selection is left alone.
            if (0 < lastIndex)
            {
                this.CompoundKey = cKeys[lastIndex - 1];
            }
        }

        /// <summary>
        /// Informs other presentation component when raw data 'Change Tune Step' 
        /// or 'Change Tune Step By Sample' matches.
        /// </summary>
        public void InformChromTuneStepChange(ChromTuneStepSampleMode sampleMode, int tuneStep)
        {
            // Nothing is stored; the tune step and mode only travel in the event arguments.
            this.OnChromTuneStepChange(new ChromTuneStepChangeEventArgs(sampleMode, tuneStep));
        }

        /// <summary>
        /// Informs other presentation component that mouse left button is clicked on either chromatogram grid or spectrum grid.
        /// </summary>
        /// <param name="isShiftDown">If shift key is pressed with mouse left button down, it is true, otherwise it is false.</param>
        public void InformMoveSamples(bool isShiftDown)
        {
            // Only forwards the shift state to listeners; the navigator's position does not
            // change.
            this.OnMoveSamples(new MoveSamplesEventArgs(isShiftDown));
        }

        /// <summary>
        /// Gets tune step list for current sample
        /// </summary>
        /// <returns>Tune step list</returns>
        public int[] GetExistingTuneSteps()
        {
            try
            {
                // The inner navigator is synced to the current sample and compound first; any
                // exception is traced and rethrown as it is.
                EnsureNavigate();

                int[] tuneSteps = m_navigator.GetExistingTuneSteps();

                return tuneSteps;
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Check if checked analysis methods
        /// </summary>
        /// <param name="item">Analysis method to check</param>
        /// <returns>True/False</returns>
        public bool CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems item)
        {
            // Parses the EnabledAnalysisMethods XML of the batch row into a dictionary and reads
            // the entry named after the item.
            QuantitationDataSet.BatchRow batchRow = Utils.GetOneBatchRow(this.PresentationState.Context.BatchDataSet,
                this.BatchId);
            if (batchRow == null)
            {
                return false;
            }
            else
            {
                if (batchRow.IsEnabledAnalysisMethodsNull())
                {
                    return false;
                }
                string rawData = batchRow.EnabledAnalysisMethods;
                if (string.IsNullOrEmpty(rawData))
                {
                    return false;
                }
                Dictionary<string, string> xmlDictionary = XmlUtil.ParseXMLMethodItem(rawData);
                // A missing entry becomes an empty string, which gives false below.
                string strEnabled = xmlDictionary.ContainsKey(item.ToString()) ? xmlDictionary[item.ToString()] : string.Empty;
                if (string.IsNullOrEmpty(strEnabled))
                {
                    return false;
                }

                try
                {
                    // Convert.ToBoolean accepts "True" or "False" in any case; a value such as
                    // "yes" throws FormatException, which gives false.
                    return Convert.ToBoolean(strEnabled);
                }
                catch
                {
                    return false;
                }
            }


        }

        public string GetReportTemplateFullPath(ReportTemplateXmlItems reportTemplateType)
        {
            // Any missing row, null or empty column, or missing entry gives an empty string.
            string retVal = string.Empty;
            QuantitationDataSet.BatchRow batchRow = Utils.GetOneBatchRow(this.PresentationState.Context.BatchDataSet,
                this.BatchId);
            if (batchRow == null)
            {
                return retVal;
            }
            else
            {
                if (batchRow.IsReportTemplateFilesNull())
                {
                    return retVal;
                }
                string rawData = batchRow.ReportTemplateFiles;
                if (string.IsNullOrEmpty(rawData))
                {
                    return retVal;
                }
                Dictionary<string, string> xmlDictionary = XmlUtil.ParseXMLMethodItem(rawData);
                string strTemplatePath = reportTemplateType.ToString();
                // The template entry is keyed by the enum member's name in the ReportTemplateFiles
                // XML.
                retVal = xmlDictionary.ContainsKey(strTemplatePath) ? xmlDictionary[strTemplatePath] : string.Empty;
                if (!string.IsNullOrEmpty(retVal))
                {
                    // Path.GetFullPath resolves a relative path against the process's current
                    // directory.
                    return Path.GetFullPath(retVal);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public Dictionary<ReportTemplateXmlItems, string> GetReportTemplateFiles()
        {
            Dictionary<ReportTemplateXmlItems, string> templateFiles = new Dictionary<ReportTemplateXmlItems, string>();
            // Every template type is tried; each is included only if its analysis method is
            // enabled and a path is configured.
            foreach (ReportTemplateXmlItems ttype in Enum.GetValues(typeof(ReportTemplateXmlItems)))
            {
                // Template types not listed in the switch keep FullQuantAnalysis as their gate.
                EnabledAnalysisMethodsXmlItems auxType = EnabledAnalysisMethodsXmlItems.FullQuantAnalysis;
                switch (ttype)
                {
                    case ReportTemplateXmlItems.FQBatchResultTemplate:
                        auxType = EnabledAnalysisMethodsXmlItems.FullQuantAnalysis;
                        break;

                    case ReportTemplateXmlItems.SQSemiQtitativeTemplate:
                        auxType = EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis;
                        break;

                    case ReportTemplateXmlItems.FQSampleResultTemplate:
                        auxType = EnabledAnalysisMethodsXmlItems.FQSampleAnalysisMode;
                        break;

                    case ReportTemplateXmlItems.IRIsotopeRatioTemplate:
                        auxType = EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis;
                        break;

                    case ReportTemplateXmlItems.PATemplate:
                        auxType = EnabledAnalysisMethodsXmlItems.PAAnalysisMode;
                        break;
                }

                // Gated by CheckedAnalysisMode, which reads the batch row XML rather than the
                // state's dictionary.
                if (CheckedAnalysisMode(auxType))
                {
                    string path = GetReportTemplateFullPath(ttype);
                    if (!string.IsNullOrEmpty(path))
                    {
                        // Each enum value is visited once, so Add cannot meet a duplicate key.
                        templateFiles.Add(ttype, path);
                    }
                }
            }

            return templateFiles;
        }

        public void NavigateWorktableTabChange(WorktableTabKey tabKey)
        {
            // The tab is stored before the event, so handlers read the new tab; the current index
            // is not recomputed here.
            m_tabKey = tabKey;
            OnWorktableTabChange(new ChangeWorktableTabEventArgs(tabKey));
        }

        /// <summary>
        /// Inform other presentation states of data navigator of row order change
        /// </summary>
        /// <param name="orderedSampleIDs">Ordered sample IDs</param>
        public void InformRowOrderChange(List<short> orderedSampleIDs)
        {
            // The caller's list object itself is stored, unlike CompoundCustomSort, which copies.
            m_orderdSampleIDs = orderedSampleIDs;
            // The event carries the tab at the time of the call together with the same list.
            OnNavigateRowOrder(new NavigateRowOrderEventArgs(CurrentTab, orderedSampleIDs));
        }

        /// <summary>
        /// Gets batch rows with order of m_orderedSampleIDs.
        /// </summary>
        /// <returns>Batch rows order by m_orderedSampleIDs.</returns>
        public List<QuantitationDataSet.BatchRow> GetBatchRowsFrom(string istdMethod)
        {
            List<QuantitationDataSet.BatchRow> retList = new List<QuantitationDataSet.BatchRow>();
            // The result follows m_orderdSampleIDs; sample ids without a matching ISTD batch row
            // are skipped.
            foreach (short sampleID in m_orderdSampleIDs)
            {
                // The candidate rows are rebuilt on each pass of the outer loop.
                List<QuantitationDataSet.BatchRow> rows = _GetBatchRowsFromIstd(istdMethod);
                foreach (QuantitationDataSet.BatchRow row in rows)
                {
                    // The first candidate with this sample id not yet taken is added, then the
                    // inner loop stops.
                    if (null != row && !retList.Contains(row) && row.SampleID == sampleID)
                    {
                        retList.Add(row);
                        break;
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Gets batch rows with order of m_orderedSampleIDs.
        /// </summary>
        /// <returns>Batch rows order by m_orderedSampleIDs.</returns>
        public List<QuantitationDataSet.BatchRow> GetBatchRows()
        {
            List<QuantitationDataSet.BatchRow> retList = new List<QuantitationDataSet.BatchRow>();
            foreach (short sampleID in m_orderdSampleIDs)
            {
                // Sample ids that no longer have a batch row in the current batch are skipped.
                QuantitationDataSet.BatchRow row = ((QuantitationDataSet)this.PresentationState.Context.BatchDataSet).Batch.FindByBatchIDSampleID(
                        this.BatchId, sampleID);

                if (null != row)
                {
                    retList.Add(row);
                }
            }

            return retList;
        }

        /// <summary>
        /// Gets batch rows with order of m_orderedSampleIDs by specified sample type name.
        /// </summary>
        /// <param name="sampleType">Sample type name</param>
        /// <returns>Batch rows order by m_orderedSampleIDs.</returns>
        public List<QuantitationDataSet.BatchRow> GetBatchRows(string sampleType)
        {
            List<QuantitationDataSet.BatchRow> retList = new List<QuantitationDataSet.BatchRow>();
            List<QuantitationDataSet.BatchRow> rows = GetBatchRows();
            foreach (QuantitationDataSet.BatchRow row in rows)
            {
                // The sample type must match exactly; rows with a null type are skipped.
                if (!row.IsSampleTypeNull() && row.SampleType == sampleType)
                    retList.Add(row);
            }

            return retList;
        }

        /// <summary>
        /// Gets the target compound instance which is at functional identifier 
        /// sampleID and compoundID.
        /// </summary>
        /// <param name="sampleID">sample identifier</param>
        /// <param name="compoundID">compound identifier</param>
        /// <returns>CompoundKey instance. If not found, returns an empty instance.</returns>
        public CompoundKey GetFilteredCompoundKeyFrom(short sampleID, short compoundID)
        {
            // Filter compound key which has valid used flag.
            CompoundKey retKey = new CompoundKey();
            // Only keys visible under the current filter, used flag and sort type can be returned.
            CompoundKey[] keys = GetFilteredCompounds();
            QuantitationDataSet.TargetCompoundRow row = ((QuantitationDataSet)m_state.Context.BatchDataSet).TargetCompound
                .FindByBatchIDSampleIDCompoundID(this.BatchId, sampleID, compoundID);

            // A missing row gives the empty key, as does a row that no visible key matches.
            if (null == row)
            {
                return retKey;
            }

            foreach (CompoundKey key in keys)
            {
                // The first matching key in display order wins.
                if (key.Matches(row))
                {
                    retKey = key;
                    break;
                }
            }

            return retKey;
        }

        /// <summary>
        /// Gets if has next twleve compound keys
        /// </summary>
        /// <returns>True/False</returns>
        public bool HasNextTwelveCompoundKey()
        {
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = this.CurrentCompoundRow;
            // Without a current compound row there is no page to step from.
            if (targetCompoundRow == null)
                return false;
            List<CompoundKey> cKeys = GetCurrentSampleChildTargetCompounds();
            int indexOfCurrTarget = -1;
            for (int i = 0; i < cKeys.Count; i++)
            {
                if (cKeys[i].Equals(new CompoundKey(targetCompoundRow)))
                {
                    indexOfCurrTarget = i;
                    break;
                }
            }
            if (0 <= indexOfCurrTarget)
            {
                // Pages hold twelve keys; page = index / 12. Example: index 14 gives page 1, and a
                // next page exists when 24 < count.
                int currPage = indexOfCurrTarget / CalCurveDisplayCount;
                // Example: 24 keys with the current key on page 1 give 24 < 24 = false.
                if ((currPage + 1) * CalCurveDisplayCount < cKeys.Count)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Gets if has previous twleve compound keys
        /// </summary>
        /// <returns>True/False</returns>
        public bool HasPrevTwelveCompoundKey()
        {
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = this.CurrentCompoundRow;
            if (targetCompoundRow == null)
                return false;
            List<CompoundKey> cKeys = GetCurrentSampleChildTargetCompounds();
            int indexOfCurrTarget = -1;
            for (int i = 0; i < cKeys.Count; i++)
            {
                if (cKeys[i].Equals(new CompoundKey(targetCompoundRow)))
                {
                    indexOfCurrTarget = i;
                    break;
                }
            }
            if (0 <= indexOfCurrTarget)
            {
                int currPage = indexOfCurrTarget / CalCurveDisplayCount;
                // Any index of 12 or more has a previous page.
                if (currPage > 0)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Go to next twleve compound keys
        /// </summary>
        public void GotoNextTwelveCompoundKey()
        {
            List<CompoundKey> cKeys = GetCurrentSampleChildTargetCompounds();
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = this.CurrentCompoundRow;
            if (targetCompoundRow == null)
                return;
            int indexOfCurrTarget = -1;
            for (int i = 0; i < cKeys.Count; i++)
            {
                if (cKeys[i].Equals(new CompoundKey(targetCompoundRow)))
                {
                    indexOfCurrTarget = i;
                    break;
                }
            }
            if (0 <= indexOfCurrTarget)
            {
                int currPage = indexOfCurrTarget / CalCurveDisplayCount;
                if ((currPage + 1) * CalCurveDisplayCount < cKeys.Count)
                    this.CompoundKey = cKeys[(currPage + 1) * CalCurveDisplayCount];
            }
        }

        /// <summary>
        /// Go to previous twleve compound keys
        /// </summary>
        public void GotoPrevTwelveCompoundKey()
        {
            List<CompoundKey> cKeys = GetCurrentSampleChildTargetCompounds();
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = this.CurrentCompoundRow;
            if (targetCompoundRow == null)
                return;
            int indexOfCurrTarget = -1;
            for (int i = 0; i < cKeys.Count; i++)
            {
                if (cKeys[i].Equals(new CompoundKey(targetCompoundRow)))
                {
                    indexOfCurrTarget = i;
                    break;
                }
            }

            if (0 <= indexOfCurrTarget)
            {
                int currPage = indexOfCurrTarget / CalCurveDisplayCount;
                // Moves to the first key of the previous page. Example: index 27 is on page 2, so
                // the key at index 12 becomes current.
                if (currPage > 0)
                    this.CompoundKey = cKeys[(currPage - 1) * CalCurveDisplayCount];
            }
        }

        /// <summary>
        /// Navigate to a specified calibration level.
        /// </summary>
        /// <param name="levelID">Level ID</param>
        public void NavigateCalLevel(short levelID)
        {
            // Single-level selection: the list holds just this one level, and the event carries
            // only it.
            m_levelId = levelID;
            m_levelIdList.Clear();
            m_levelIdList.Add(levelID);
            OnNavigateCalLevelChange(new NavigateCalLevelEventArgs(levelID));
        }

        /// <summary>
        /// Update max/min/slope level id list
        /// </summary>
        /// <param name="levelID">Level ID</param>
        /// <param name="levelIDs">Max/Min/Slope level list</param>
        public void NavigateCalLevel(short levelID,short[] levelIDs)
        {
            // Multi-level selection: the active level is stored apart from the list, so it need
            // not appear among levelIDs.
            m_levelId = levelID;
            m_levelIdList.Clear();
            m_levelIdList.AddRange(levelIDs);
            OnNavigateCalLevelChange(new NavigateCalLevelEventArgs(levelID,levelIDs));
        }

        /// <summary>
        /// Change outlier flag.
        /// </summary>
        /// <param name="outlierDict">categorized samples of outlier flag</param>
        public void InformOutlierEnabledChange(Dictionary<string, bool> outlierDict, WorktableTabKey worktableTabKey)
        {
            // Nothing is stored; the dictionary and tab only travel in the event arguments.
            OnOutlierEnabledChange(new OutlierEnabledChangeEventArgs(outlierDict, worktableTabKey));
        }

        /// <summary>
        /// Inform change chromatogram & spectrum pane mode
        /// </summary>
        public void InformChromSpecPaneModeChange()
        {
            // A bare notification with empty event arguments; no navigator state changes.
            OnChromSpecPaneModeChange(EventArgs.Empty);
        }

        /// <summary>
        /// Inform change specify process order option change.
        /// </summary>
        /// <param name="specificProcessOrder">True or False</param>
        public void InformSpecifyProcessOrderFlagChange(bool specificProcessOrder)
        {
            // The new flag is stored before the event, so handlers reading IsSpecificProcessOrder
            // see it.
            m_specifyProcessOrder = specificProcessOrder;
            OnSpecifyProcessOrderFlagChange(new SpecifyProcessOrderFlagChangeEventArgs(specificProcessOrder));
        }
        
        /// <summary>
        /// Gets SQFactorInfoCollection of specified type and sample id.
        /// </summary>
        /// <param name="type">SQ factor type</param>
        /// <param name="sampleID">sample id</param>
        /// <returns>ISQFactorInfoCollection</returns>
        public ISQFactorInfoCollection GetSQFactorInfoCollection(SemiQFactorType type, short sampleID)
        {
            // An empty collection is returned whenever there is no batch, the active batch cannot
            // be obtained, or it has no factor list.
            SQFactorInfoCollection retVal = new SQFactorInfoCollection();

            if (this.PresentationState.HasBatch)
            {
                Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.Batch batch = null;
                try
                {
                    // An ApplicationException from GetActiveBatch is traced and treated as no
                    // active batch.
                    batch = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext.GetActiveBatch();
                }
                catch (ApplicationException x)
                {
                    Trace.WriteLineIf(ts.TraceError, x.Message, s_catError);
                    batch = null;
                }

                if (batch == null)
                {
                    return retVal;
                }

                // The factor list is read from the active batch for the given factor type and
                // sample.
                List<ISQFactorInfo> factorsList =
                    Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext.GetActiveBatch().GetSemiQFactor(type, sampleID);

                if (factorsList != null)
                {
                    // The collection gets the factors first, then element info from the state and
                    // the SQ mode of the active batch.
                    retVal.AddElements(factorsList);
                    retVal.AddElementInfo(this.PresentationState.ElementData);
                    retVal.SetSQMode(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext.GetActiveBatch().GetSQMode());
                }
            }

            return retVal;
        }

        /// <summary>
        /// Creates instance of ReportInfo of FQ.
        /// </summary>
        /// <param name="sampleIDs">Sample identifers.</param>
        /// <param name="selectedSampleIDs">Sample identifers currently selected.</param>
        /// <returns>instance of IReportInfo.</returns>
        public IReportInfo GetReportInfo(short[] sampleIDs, short[] selectedSampleIDs)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - GetReportInfo", s_catEnter);

                // One report info covers the current batch; templates are then attached per sample
                // and for the batch.
                ReportInfo reportInfo = new ReportInfo(this.PresentationState.Context,this.BatchId,sampleIDs,selectedSampleIDs);
                foreach (short sampleId in sampleIDs)
                {
                    // Per-sample templates are found from each sample's own batch row, gated by
                    // that row's enabled analysis methods.
                    reportInfo.SetSampleTemplate(sampleId, GetSampleTemplateFiles(sampleId));
                }
                reportInfo.SetBatchTemplate(GetBatchTemplate());

                return reportInfo;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - GetReportInfo", s_catFinish);
            }
        }

        /// <summary>
        /// Creates instance of ReportInfo of SEQ.
        /// </summary>
        /// <param name="sampleIDs">Sample identifers.</param>
        /// <returns>instance of IReportInfo.</returns>
        public IReportInfo GetReportInfo(short[] sampleIDs)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - GetReportInfo(For Sequaence)", s_catEnter);

                // A sequence report treats every given sample as selected.
                return GetReportInfo(sampleIDs,sampleIDs);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - GetReportInfo(For Sequaence)", s_catFinish);
            }
        }

        /// <summary>
        /// Get Analysis mode of specific batch.
        /// </summary>
        /// <param name="batchFile">Batch file</param>
        /// <returns>Analysis mode value</returns>
        public string GetAnalysisModeFrom(string batchFile)
        {
            string retVal = string.Empty;
            // Any null or empty answer from the state is turned into an empty string.
            retVal = m_state.GetAnalysisModeFrom(batchFile);
            if (!string.IsNullOrEmpty(retVal))
            {
                return retVal;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets ISTD compound ID from compront compound key.
        /// </summary>
        /// <param name="compoundKey">compoundKey</param>
        /// <returns>if NOT found, it returns -1.</returns>
        public short GetISTDCompoundID(CompoundKey compoundKey)
        {
            short istdId = -1;
            // Non-ISTD keys give -1 without a lookup.
            if (!compoundKey.IsISTDCompoundKey)
                return istdId;

            QuantitationDataSet.BatchRow batchRow = CurrentBatchRow;
            if (batchRow == null)
                return istdId;

            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = batchRow.GetTargetCompoundRows();
            foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
            {
                // The first row of the current sample matching the key gives the id.
                if (compoundKey.Matches(targetCompoundRow))
                {
                    istdId = targetCompoundRow.CompoundID;
                    break;
                }
            }

            return istdId;
        }

        /// <summary>
        /// Gets ISTD MZ.
        /// </summary>
        /// <param name="istdCompoundID">istdCompoundID</param>
        /// <returns>if NOT found, it will return string.empty.</returns>
        public string GetISTDMZ(short istdCompoundID)
        {
            string zvalue = String.Empty;
            // -1 is the "not found" id from GetISTDCompoundID and gives an empty string at once.
            if (istdCompoundID == -1)
                return zvalue;

            QuantitationDataSet.BatchRow batchRow = CurrentBatchRow;
            if (batchRow == null)
                return zvalue;

            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = batchRow.GetTargetCompoundRows();
            foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
            {
                // The row must carry the ISTD flag and the given id; the MZ is formatted with the
                // mass number format.
                if (!targetCompoundRow.IsISTDFlagNull() && targetCompoundRow.ISTDFlag && targetCompoundRow.CompoundID == istdCompoundID)
                {
                    zvalue = targetCompoundRow.IsMZNull() ? 
                        String.Empty : targetCompoundRow.MZ.ToString(NumberFormats.GetMassFormat());
                    break;
                }
            }

            return zvalue;
        }

        /// <summary>
        /// Gets SampleIDs With CalibrationID
        /// </summary>
        /// <param name="calibrationID">Calibration ID</param>
        /// <returns>sampleID list</returns>
        public short[] GetSampleIDsWithSameCal(short calibrationID)
        {
            List<short> sampleIDs = new List<short>();
            // Starts a fresh list for the changed calibration ids, which this overload does not
            // return.
            return GetSampleIDsWithSameCal(calibrationID, sampleIDs);
        }

        /// <summary>
        /// Gets SampleIDs With CalibrationID
        /// </summary>
        /// <param name="calibrationID">Calibration ID</param>
        /// <param name="changedCalIDList">Calibration id list contain changed cal ids after renumber </param>
        /// <returns>sampleID list</returns>
        public short[] GetSampleIDsWithSameCal(short calibrationID, List<short> changedCalIDList)
        {
            List<short> sampleIDs = new List<short>();
            // For -1 only the plain lookup is done; the standard addition search below is skipped.
            bool isMinusOne = (calibrationID == -1);

            // First collects the samples whose rows have exactly this calibration id.
            QuantitationDataSet.BatchRow[] rows = Utils.GetBatchRowsFormCal(PresentationState.Context.BatchDataSet,
                this.BatchId, calibrationID);

            if ((null == rows) || (rows.Length == 0))
                return sampleIDs.ToArray();

            foreach (QuantitationDataSet.BatchRow row in rows)
            {
                sampleIDs.Add(row.SampleID);
            }


            // Only standard addition batches, judged by the first row, pair calibration samples
            // with neighbouring non-calibration samples.
            if (!isMinusOne && rows[0].CalibrationMethod == CalibrationMethod.StandardAddition.ToString())
            {
                bool isCategoryCalibrationSample = this.IsCalibCaregorySample(rows[0].SampleType);
                string strFilter;
                string strSortOrder;

                // A calibration-category sample looks upward at higher calibration ids in
                // ascending order; other samples look downward in descending order.
                if (isCategoryCalibrationSample)
                {
                    strFilter = "CalibrationID>{0}";
                    strSortOrder = "CalibrationID ASC";
                }
                else
                {
                    strFilter = "CalibrationID<{0}";
                    strSortOrder = "CalibrationID DESC";
                }

                // The filter has no BatchID condition, so it covers every row of the Batch table.
                rows = (QuantitationDataSet.BatchRow[])((QuantitationDataSet)this.PresentationState.Context.BatchDataSet).Batch.Select(
                    string.Format(strFilter, calibrationID), strSortOrder);
                if (rows != null)
                {
                    // The starting calibration id is recorded once in the caller's list.
                    if (!changedCalIDList.Contains(calibrationID))
                    {
                        changedCalIDList.Add(calibrationID);
                    }
                    foreach (QuantitationDataSet.BatchRow row in rows)
                    {
                        if (!row.IsCalibrationIDNull())
                        {
                            short number = row.CalibrationID;
                            // The neighbour's id is shifted one step back toward the starting id.
                            // Example: starting id 4 in a calibration sample; a non-calibration
                            // row with id 5 gives 5 - 1 = 4, so its sample joins and 5 is
                            // recorded.
                            if (isCategoryCalibrationSample)
                                number--;
                            else
                                number++;

                            // The neighbour must sit exactly one id away and be of the other
                            // category.
                            if ((number == calibrationID)
                                && (IsCalibCaregorySample(row.SampleType) != isCategoryCalibrationSample))
                            {
                                sampleIDs.Add(row.SampleID);
                                if (!changedCalIDList.Contains(row.CalibrationID))
                                {
                                    changedCalIDList.Add(row.CalibrationID);
                                }
                            }
                        }
                    }
                }
            }

            return sampleIDs.ToArray();
        }

        /// <summary>
        /// Gets sampleID of calibration
        /// </summary>
        /// <param name="calibrationID">Calibration ID</param>
        /// <returns>sampleID list</returns>
        public short FindSampleIdOfCalibration(short batchID, short compoundID, short calibrationID)
        {
            // Delegates to Utils with the caller's batch id, not the current one.
            return Utils.FindSampleIdOfCal(
                this.PresentationState.Context.BatchDataSet, batchID, compoundID, calibrationID);
        }

        /// <summary>
        /// Gets master curve fit factor dirty flag
        /// </summary>
        /// <param name="batchId">batchId</param>
        /// <param name="sampleId">sampleId</param>
        /// <param name="compoundId">compoundId</param>
        /// <param name="xmlItem">xmlItem</param>
        /// <returns>dirty flag</returns>
        public bool GetMasterCFDirty(short batchId, short sampleId, short compoundId, MasterCurveFitFactor xmlItem)
        {
            bool dirty = false;
            // While a command runs every master flag reads as not dirty.
            if (PresentationState.Context.IsCommandRunning)
                return dirty;
            QuantitationDataSet.TargetCompoundRow row = ((QuantitationDataSet)this.PresentationState.Context.BatchDataSet).TargetCompound
                .FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId);
            if (row == null)
            {
                return false;
            }
            if (row.IsMasterCurveFitFactorNull())
            {
                return false;
            }
            // The flag is set when the MasterCurveFitFactor XML has any entry named after the
            // item, whatever its value.
            Dictionary<string, string> xmlDict = XmlUtil.ParseXMLMethodItem(row.MasterCurveFitFactor);
            return xmlDict.ContainsKey(xmlItem.ToString());
        }

        /// <summary>
        /// Gets master ISTD dirty flag
        /// </summary>
        /// <param name="batchId">batchId</param>
        /// <param name="sampleId">sampleId</param>
        /// <param name="compoundId">compoundId</param>
        /// <param name="istdScope">returns batch istd or category istd xml item</param>
        /// <returns>dirty flag</returns>
        public bool GetMasterIstdDirty(short batchId, short sampleId, short compoundId, out string istdScope)
        {
            bool dirty = false;
            // The out value is set before any early return, so callers always get a string.
            istdScope = string.Empty;
            if (PresentationState.Context.IsCommandRunning)
                return dirty;
            QuantitationDataSet.TargetCompoundRow row = ((QuantitationDataSet)this.PresentationState.Context.BatchDataSet).TargetCompound
                .FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId);
            if (row == null)
            {
                return dirty;
            }
            if (row.IsMasterISTDNull())
            {
                return dirty;
            }
            Dictionary<string, string> xmlDict = XmlUtil.ParseXMLMethodItem(row.MasterISTD);

            // To separate istd scope.
            if (xmlDict.ContainsKey(MasterISTD.ISTDScopeBatch.ToString()))
            {
                dirty = true;
                istdScope = xmlDict[MasterISTD.ISTDScope.ToString()];
            }
            else
            {
                // Without a batch-scope entry, a category-scope entry counts only when its value
                // is the VirtualISTD name.
                if (xmlDict.ContainsKey(MasterISTD.ISTDScopeCategory.ToString()))
                {
                    if (xmlDict[MasterISTD.ISTDScopeCategory.ToString()] == VirtualISTD.VirtualISTD.ToString())
                    {
                        dirty = true;
                        istdScope = xmlDict[MasterISTD.ISTDScope.ToString()];
                    }
                }
            }

            return dirty;
        }
        
        /// <summary>
        /// Gets master calibration parameter dirty flag
        /// </summary>
        /// <param name="rawData">xml rawdata</param>
        /// <param name="xmlItem">xmlItem</param>
        /// <returns>dirty flag</returns>
        public bool GetMasterCalParamDirty(string rawData, MasterCalParam xmlItem)
        {
            bool dirty = false;
            if (PresentationState.Context.IsCommandRunning)
                return dirty;
            // Empty XML is never dirty.
            if (string.IsNullOrEmpty(rawData))
            {
                return false;
            }
            Dictionary<string, string> xmlDict = XmlUtil.ParseXMLMethodItem(rawData);
            // The mere presence of the item's entry counts, whatever its value.
            if (xmlDict.ContainsKey(xmlItem.ToString()))
            {
                dirty = true;
            }
            return dirty;
        }

        /// <summary>
        /// Gets target compound rows that have same compound id from all sample.
        /// </summary>
        /// <param name="compoundID">compond id</param>
        /// <returns>target compound row list</returns>
        public QuantitationDataSet.TargetCompoundRow[] GetTargetCompoundRowsFromCompoundID(short compoundID)
        {
            QuantitationDataSet.TargetCompoundRow[] retRows = Utils.GetAllTargetCompoundRowsFromCompoundID(
                this.PresentationState.Context.BatchDataSet, this.BatchId, compoundID);
            // A null result from Utils becomes an empty array, so callers can always iterate.
            if (retRows != null)
            {
                return retRows;
            }
            else
            {
                return new QuantitationDataSet.TargetCompoundRow[0];
            }
        }

      /// <summary>
      /// Gets concentration relative standard deviation
      /// </summary>
      /// <param name="targetCompoundRow">TargetCompoundRow</param>
      /// <returns>Relative standard deviation</returns>
      public static object GetConcentrationRSD(QuantitationDataSet.TargetCompoundRow targetCompoundRow)
        {
            // Calculated Concentraiton RSD = Calculated Concentration SD / Average Concentration * 100
            double dCalculatedConcentrationSD = 0.0;
            double dAverageConcentration = 0.0;
            // DBNull is returned when either the SD or the average is null.
            if (targetCompoundRow.IsCalculatedConcentrationSDNull())
                return DBNull.Value;

            dCalculatedConcentrationSD = targetCompoundRow.CalculatedConcentrationSD;
            if (targetCompoundRow.IsAverageConcentrationNull())
                return DBNull.Value;
            dAverageConcentration = targetCompoundRow.AverageConcentration;
            // A zero average gives the not-available caption instead of a division by zero.
            if (dAverageConcentration == 0.0)
                return GridConfiguration.NotAvailableCaption;
            // A null multiplier counts as 1. Example: SD 0.2, average 4, multiplier 2 give 0.2 / 8
            // * 100 = 2.5.
            double multiplier = targetCompoundRow.IsMultiplierNull() ? 1.0 : targetCompoundRow.Multiplier;
            return dCalculatedConcentrationSD / (dAverageConcentration * multiplier) * 100.0;
        }

      /// <summary>
      /// Gets CPS relative standard deviation
      /// </summary>
      /// <param name="targetCompoundRow">TargetCompoundRow</param>
      /// <returns>Relative standard deviation</returns>
      public static object GetCPSRSD(QuantitationDataSet.TargetCompoundRow targetCompoundRow)
      {
          // CPS RSD = CPS SD / Average CPS * 100
          double dCalculatedCPSSD = 0.0;
          double dAverageCalculatedCPS = 0.0;
          // DBNull when the SD or the average count is null; a zero average gives the caption.
          if (targetCompoundRow.IsCPSSDNull())
              return DBNull.Value;

          dCalculatedCPSSD = targetCompoundRow.CPSSD;
          if (targetCompoundRow.IsAverageRawCountOrCPSNull())
              return DBNull.Value;
          dAverageCalculatedCPS = targetCompoundRow.AverageRawCountOrCPS;
          if (dAverageCalculatedCPS == 0.0)
              return GridConfiguration.NotAvailableCaption;
          // Example: SD 50 and average 1000 give 50 / 1000 * 100 = 5.
          return dCalculatedCPSSD / dAverageCalculatedCPS * 100.0;
      }

      /// <summary>
      /// Determines if the row has a discriminator for the detector mode of OR(Optional Reason)
      /// </summary>
      /// <param name="row">Any display row</param>
      /// <returns>true- has a discriminator for the detector mode of OR otherwise false</returns>
      public static bool IsORValue(DataRow row)
      {
          // Each of five row types has its own DetectorMode column; only the ERROR name counts,
          // and every other row type gives false.
          if (row is QuantitationDataSet.TargetCompoundRow)
          {
              // IsNull is checked before the cast, so null columns give false instead of failing
              // the cast.
              if (!(row.IsNull(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.DetectorMode))
                  && ((string)row[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.DetectorMode] ==
                  DetectorMode.ERROR.ToString()))
              {
                  return true;
              }
          }
          else if (row is QuantitationDataSet.PeakRow)
          {
              if (!(row.IsNull(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Peak.DetectorMode))
                  && ((string)row[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Peak.DetectorMode] ==
                  DetectorMode.ERROR.ToString()))
              {
                  return true;
              }
          }
          else if (row is QuantitationDataSet.CalibrationRow)
          {
              if (!(row.IsNull(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Calibration.DetectorMode))
                  && ((string)row[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Calibration.DetectorMode] ==
                  DetectorMode.ERROR.ToString()))
              {
                  return true;
              }
          }
          else if (row is QuantitationDataSet.IRDenominatorRow)
          {
              if (!(row.IsNull(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.IRDenominator.DetectorMode))
                  && ((string)row[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.IRDenominator.DetectorMode] ==
                  DetectorMode.ERROR.ToString()))
              {
                  return true;
              }
          }
          else if ((row is QuantitationDataSet.IRReplicateRow)
              && !(row.IsNull(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.IRReplicate.DetectorMode))
              && ((string)row[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.IRReplicate.DetectorMode] ==
              DetectorMode.ERROR.ToString()))
          {
              return true;
          }

          return false;
      }

      /// <summary>
      /// Gets ellpptical detector mode of specified target compound/calibration row.
      /// </summary>
      /// <param name="row">Target Compound or Calibration DataRow</param>
      /// <returns>if doesn't have detector mode, returns String.Empty.</returns>
      public static string GetEllipticalDetecotrMode(DataRow row)
      {
          // Only target compound and calibration rows are read; any other row type gives an empty
          // string.
          string detectorMode = String.Empty;

          if (row is QuantitationDataSet.TargetCompoundRow)
          {
              if (!row.IsNull(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.DetectorMode))
              {
                  detectorMode = row[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.DetectorMode].ToString();
              }
          }
          else if (row is QuantitationDataSet.CalibrationRow)
          {
              if (!row.IsNull(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Calibration.DetectorMode))
              {
                  detectorMode = row[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Calibration.DetectorMode].ToString();
              }
          }

          // A null or empty column gives an empty string without the mode comparisons.
          if (String.IsNullOrEmpty(detectorMode))
          {
              return String.Empty;
          }

          // check violation.
          if (DetectorMode.ANALOG.ToString() == detectorMode)
          {
              // Known modes map to resource abbreviations; NA is localized through EnumUtils, and
              // any other text gives empty.
              return Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Abbreviation_Analog;
          }
          else if (DetectorMode.PULSE.ToString() == detectorMode)
          {
              return Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Abbreviation_Pulse;
          }
          else if (DetectorMode.MIX.ToString() == detectorMode)
          {
              return Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Abbreviation_Mix;
          }
          else if (DetectorMode.ERROR.ToString() == detectorMode)
          {
              return Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Abbreviation_Error;
          }
          else if (DetectorMode.NA.ToString() == detectorMode)
          {
              return EnumUtils.LocalizeEnumString(DetectorMode.NA);
          }
          else
          {
              return String.Empty;
          }
      }

        #endregion

        #region Sequence Report
        /// <summary>
        /// Gets remplate for specific sample
        /// </summary>
        /// <param name="sampleID">Sample ID</param>
        /// <returns>Reprot template info for specified sample id</returns>
        private Dictionary<ReportTemplateXmlItems, string> GetSampleTemplateFiles(short sampleID)
        {
            Dictionary<ReportTemplateXmlItems, string> templateFiles = new Dictionary<ReportTemplateXmlItems, string>();
            // The sample's own batch row is used, so templates can differ between samples of one
            // batch.
            QuantitationDataSet.BatchRow batchRow = Utils.GetBatchRowFromSmpl(this.PresentationState.Context.BatchDataSet,this.BatchId, sampleID);
            if (batchRow == null)
            {
                return templateFiles;
            }
            foreach (ReportTemplateXmlItems ttype in Enum.GetValues(typeof(ReportTemplateXmlItems)))
            {
                EnabledAnalysisMethodsXmlItems auxType = EnabledAnalysisMethodsXmlItems.FullQuantAnalysis;
                // Same mapping of template type to analysis method as in GetReportTemplateFiles;
                // unlisted types keep the FullQuantAnalysis gate.
                switch (ttype)
                {
                    case ReportTemplateXmlItems.FQBatchResultTemplate:
                        auxType = EnabledAnalysisMethodsXmlItems.FullQuantAnalysis;
                        break;

                    case ReportTemplateXmlItems.SQSemiQtitativeTemplate:
                        auxType = EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis;
                        break;

                    case ReportTemplateXmlItems.FQSampleResultTemplate:
                        auxType = EnabledAnalysisMethodsXmlItems.FQSampleAnalysisMode;
                        break;

                    case ReportTemplateXmlItems.IRIsotopeRatioTemplate:
                        auxType = EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis;
                        break;

                    case ReportTemplateXmlItems.PATemplate:
                        auxType = EnabledAnalysisMethodsXmlItems.PAAnalysisMode;
                        break;
                }

                // The gate and the path both come from this sample's row, not from the batch's
                // first row.
                if (_CheckedAnalysisMode(auxType,batchRow))
                {
                    string path = _GetReportTemplateFullPath(ttype, batchRow);
                    if (!string.IsNullOrEmpty(path))
                    {
                        templateFiles.Add(ttype, path);
                    }
                }
            }
            return templateFiles;

        }

        /// <summary>
        /// Gets result based on BatchRow
        /// </summary>
        /// <param name="item">EnabledAnalysisMethodsXmlItems</param>
        /// <param name="batchRow">QuantitationDataSet.BatchRow</param>
        /// <returns></returns>
        private bool _CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems item, QuantitationDataSet.BatchRow batchRow)
        {
                // The caller must pass a non-null row; the checks are the same as in
                // CheckedAnalysisMode.
                if (batchRow.IsEnabledAnalysisMethodsNull())
                {
                    return false;
                }
                string rawData = batchRow.EnabledAnalysisMethods;
                if (string.IsNullOrEmpty(rawData))
                {
                    return false;
                }
                Dictionary<string, string> xmlDictionary = XmlUtil.ParseXMLMethodItem(rawData);
                string strEnabled = xmlDictionary.ContainsKey(item.ToString()) ? xmlDictionary[item.ToString()] : string.Empty;
                if (string.IsNullOrEmpty(strEnabled))
                {
                    return false;
                }

                try
                {
                    // A value that is not a valid Boolean text throws and gives false.
                    return Convert.ToBoolean(strEnabled);
                }
                catch
                {
                    return false;
                }
            
        }
        
        private string _GetReportTemplateFullPath(ReportTemplateXmlItems reportTemplateType,
            QuantitationDataSet.BatchRow batchRow)
        {
            string retVal = string.Empty;

            // For every type but FQSampleResultTemplate the path comes from the row's
            // ReportTemplateFiles XML.
            if (reportTemplateType != ReportTemplateXmlItems.FQSampleResultTemplate)
            {
                if (batchRow.IsReportTemplateFilesNull())
                {
                    return retVal;
                }
                string rawData = batchRow.ReportTemplateFiles;
                if (string.IsNullOrEmpty(rawData))
                {
                    return retVal;
                }
                Dictionary<string, string> xmlDictionary = XmlUtil.ParseXMLMethodItem(rawData);
                string strTemplatePath = reportTemplateType.ToString();
                retVal = xmlDictionary.ContainsKey(strTemplatePath) ? xmlDictionary[strTemplatePath] : string.Empty;
            }
            else
            {
                string strSampleType = batchRow.SampleType;
                // FQSampleResultTemplate comes from the QC observer's template for the row's
                // sample type.
                retVal = GetReportTemplate(strSampleType);
            }
            if (!string.IsNullOrEmpty(retVal))
            {
                // Both sources are resolved to a full path the same way.
                return Path.GetFullPath(retVal);
            }
            else
            {
                return string.Empty;
            }

        }

        private Dictionary<ReportTemplateXmlItems, string> GetBatchTemplate()
        {
            Dictionary<ReportTemplateXmlItems, string> templateFiles = new Dictionary<ReportTemplateXmlItems, string>();
            // Batch templates are taken from one batch row only.
            QuantitationDataSet.BatchRow batchRow = Utils.GetOneBatchRow(this.PresentationState.Context.BatchDataSet, this.BatchId);
            if (batchRow == null)
            {
                return templateFiles;
            }
            foreach (BatchReportTemplateXmlItems ttype in Enum.GetValues(typeof(BatchReportTemplateXmlItems)))
            {
                EnabledAnalysisMethodsXmlItems auxAnalysisType = EnabledAnalysisMethodsXmlItems.FullQuantAnalysis;
                ReportTemplateXmlItems auxRepoTemplateType = ReportTemplateXmlItems.FQBatchResultTemplate;
                // Each batch template type maps to an analysis gate and to the
                // ReportTemplateXmlItems key used in the result.
                switch (ttype)
                {
                    case BatchReportTemplateXmlItems.BatchFQReportTemplate:
                        auxAnalysisType = EnabledAnalysisMethodsXmlItems.FullQuantAnalysis;
                        auxRepoTemplateType = ReportTemplateXmlItems.FQBatchResultTemplate;
                        break;

                    case BatchReportTemplateXmlItems.BatchSQReportTemplate:
                        auxAnalysisType = EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis;
                        auxRepoTemplateType = ReportTemplateXmlItems.SQSemiQtitativeTemplate;
                        break;

                    case BatchReportTemplateXmlItems.FQSampleResultTemplate:
                        auxAnalysisType = EnabledAnalysisMethodsXmlItems.FQSampleAnalysisMode;
                        auxRepoTemplateType = ReportTemplateXmlItems.FQSampleResultTemplate;
                        break;

                    case BatchReportTemplateXmlItems.BatchIRReportTemplate:
                        auxAnalysisType = EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis;
                        auxRepoTemplateType = ReportTemplateXmlItems.IRIsotopeRatioTemplate;
                        break;

                    case BatchReportTemplateXmlItems.PATemplate:
                        auxAnalysisType = EnabledAnalysisMethodsXmlItems.PAAnalysisMode;
                        auxRepoTemplateType = ReportTemplateXmlItems.PATemplate;
                        break;
                }

                // Only enabled analysis modes with a non-empty path are added.
                if (_CheckedAnalysisMode(auxAnalysisType, batchRow))
                {
                    string path = _GetBatchReportTemplateFullPath(ttype, batchRow);
                    if (!string.IsNullOrEmpty(path))
                    {
                        templateFiles.Add(auxRepoTemplateType, path);
                    }
                }
            }
            return templateFiles;

        }


        private string _GetBatchReportTemplateFullPath(BatchReportTemplateXmlItems batchReportTemplateType,
            QuantitationDataSet.BatchRow batchRow)
        {
           
            string retVal = string.Empty;
            // FQSampleResultTemplate never has a batch path; it is handled per sample.
            if (batchReportTemplateType == BatchReportTemplateXmlItems.FQSampleResultTemplate)
            {
                return retVal;
            }
          
            string strSampleType = batchRow.SampleType;
            // The sample type's template is the fallback and is returned as it is when the XML
            // column is null or empty.
            retVal = GetReportTemplate(strSampleType);
           
            if (batchRow.IsBatchReportTemplateFilesNull())
            {
                return retVal;
            }
            string rawData = batchRow.BatchReportTemplateFiles;
            if (string.IsNullOrEmpty(rawData))
            {
                return retVal;
            }
            Dictionary<string, string> xmlDictionary = XmlUtil.ParseXMLMethodItem(rawData);
            string strTemplatePath = batchReportTemplateType.ToString();
            // Once XML is present, the fallback is replaced; a missing entry then gives an empty
            // string.
            retVal = xmlDictionary.ContainsKey(strTemplatePath) ? xmlDictionary[strTemplatePath] : string.Empty;
           
            if (!string.IsNullOrEmpty(retVal))
            {
                return Path.GetFullPath(retVal);
            }
            else
            {
                return string.Empty;
            }

        }

        #endregion

        public void BeginPrinCalInfoBitmapCreation()
        {
            // A plain flag with no nesting count; one End call clears it however many Begin calls
            // came first.
            m_calInfoBitmapCreating = true;
        }

        public void EndPrintCalInfoBitmapCreation()
        {
            m_calInfoBitmapCreating = false;
        }

        public int GetCalibrationGroupCount()
        {
            List<short> CalIdsOfSameCompundKeys = new List<short>();
            // Counted only on the FullQuant tab; on any other tab the result is 0.
            if (m_tabKey == WorktableTabKey.FullQuant)
            {
                QuantitationDataSet.BatchRow[] batchRows = Utils.GetAllBatchRows(
               this.PresentationState.Context.BatchDataSet, this.BatchId);
                foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
                {
                    short calibrationID;
                    // Rows without a calibration id form one group of their own under -1. Example:
                    // ids 1, 1, 2 and null give 3 groups.
                    if (batchRow.IsCalibrationIDNull())
                        calibrationID = -1;
                    else
                        calibrationID = batchRow.CalibrationID;
                    if (!CalIdsOfSameCompundKeys.Contains(calibrationID))
                    {
                        CalIdsOfSameCompundKeys.Add(calibrationID);
                    }
                }

            }
            return CalIdsOfSameCompundKeys.Count;
        }

        private void EnsureNavigate()
        {
            try
            {
                ts.Enter("EnsureNavigator", s_catEnter);

                // The sample is moved first because a compound move refers to the navigator's
                // current sample.
                if (m_sampleId != m_navigator.SampleId)
                {
                    // The 'move sample' operation is expensive and should be avoided.
                    m_navigator.MoveSample(this.PresentationState.BatchId, m_sampleId);
                }

                // The compound is moved only when it differs from the navigator's, also right
                // after a sample move.
                if (m_compoundId != m_navigator.CompoundId)
                {
                    m_navigator.MoveCompound(m_compoundId);
                }
            }
            catch (Exception)
            {
                // On failure the navigator is reset to no sample, so the next call sees a
                // different sample id and moves again, unless the current sample is -1.
                m_navigator.MoveSample(this.PresentationState.BatchId, -1);
                throw;
            }
            finally
            {
                ts.Finish("EnsureNavigate", s_catFinish);
            }

        }

        #region "IDataAccess Operation"

        /// <summary>
        /// Gets chromatogram from IPSetExtractChrom.
        /// </summary>
        /// <param name="pset">Extracted chromatogram PMON</param>
        /// <returns>Extracted chromatogram</returns>
        public IChromatogram GetChromatogram(IPSetExtractChrom pset)
        {
            try
            {
                // Each data access call here follows the same pattern: sync the inner navigator,
                // delegate, and trace and rethrow any exception with its stack.
                EnsureNavigate();
                return m_navigator.GetChromatogram(pset);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets chromatogram inpsecified data file and mass
        /// </summary>
        /// <param name="dataFile">Raw data file</param>
        /// <param name="mz">Mass</param>
        /// <returns></returns>
        public IChromatogram GetChromatogram(string dataFile, int mz)
        {
            try
            {
                // The navigator is synced even though the data file is given explicitly.
                EnsureNavigate();
                return m_navigator.GetChromatogram(dataFile, mz);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets chromatogram of current sample.
        /// </summary>
        /// <returns>Chromatogram</returns>
        public IChromatogram GetChromatogram()
        {
            try
            {
                EnsureNavigate();
                return m_navigator.GetChromatogram();
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets chromatogram of current sample.
        /// </summary>
        /// <returns>Chromatogram</returns>
        public IChromatogram GetChromatogram(DataUnit rtUnit)
        {
            try
            {
                EnsureNavigate();
                return m_navigator.GetChromatogram(rtUnit);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets chromatogram specified data file and mass
        /// </summary>
        /// <param name="dataFile">Raw data file</param>
        /// <param name="mz">Mass</param>
        /// <returns></returns>
        public IChromatogram GetChromatogram(string dataFile, int mz, DataUnit rtUnit)
        {
            try
            {
                EnsureNavigate();
                return m_navigator.GetChromatogram(dataFile, mz, rtUnit);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets chromatogram for compound flag of target compounds
        /// in the current sample file if it exists.
        /// </summary>
        /// <returns>chromatogram</returns>
        public IChromatogram GetCompoundChromatogram()
        {
            try
            {
                // The compound chromatogram depends on the compound set by EnsureNavigate.
                EnsureNavigate();
                return m_navigator.GetTargetCompoundChromatogram();
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets chromatogram from current sample if it exists.
        /// </summary>
        /// <returns>chromatogram</returns>
        public IChromatogram GetTargetQualifierChromatogram()
        {
            try
            {
                EnsureNavigate();
                return m_navigator.GetTargetQualifierChromatogram();
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets chromatogram from current sample if it exists.
        /// </summary>
        /// <returns>chromatogram</returns>
        public IChromatogram GetTargetQualifierChromatogram(short compoundId, short qualifierId)
        {
            try
            {
                EnsureNavigate();
                // The compound and qualifier ids are passed straight through; the navigator is
                // still synced to the current compound first.
                return m_navigator.GetTargetQualifierChromatogram(compoundId, qualifierId);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets chromatogram for compound flag of istd compounds
        /// in the current sample file if it exists.
        /// </summary>
        /// <returns>chromatogram</returns>
        public IChromatogram GetIstdCompoundChromatogram()
        {
            try
            {
                EnsureNavigate();
                return m_navigator.GetIstdCompoundChromatogram();
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets chromatogram for qualifier flag of istd compounds
        /// in the current sample file if it exists.
        /// </summary>
        /// <returns>chromatogram</returns>
        public IChromatogram GetIstdQualifierChromatogram()
        {
            try
            {
                EnsureNavigate();
                return m_navigator.GetIstdQualifierChromatogram();
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets spectrum from IPSetExtractSpectram.
        /// </summary>
        /// <param name="pset">Extracted spectrum PMON</param>
        /// <returns>Extracted spectrum</returns>
        public ISpectrum GetSpectrum(IPSetExtractSpectrum pset)
        {
            try
            {
                EnsureNavigate();
                return m_navigator.GetSpectrum(pset);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets spectrum of current sample file in specified tune step, repetition.
        /// </summary>
        /// <param name="tuneStep">tune step</param>
        /// <param name="repetition">repetition</param>
        /// <returns>spectrum</returns>
        public ISpectrum GetSpectrum(int tuneStep, int repetition)
        {
            try
            {
                EnsureNavigate();
                // Tune step and repetition are passed as given; their ranges are checked, if at
                // all, by the inner navigator.
                return m_navigator.GetSpectrum(tuneStep, repetition);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        public ISpectrum GetSpectrum(int tuneStep, int repetition, string dataFile)
        {
            try
            {
                EnsureNavigate();
                // The data file is passed through, but the navigator is still synced to the
                // current sample first.
                return m_navigator.GetSpectrum(tuneStep, repetition, dataFile);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        public ISpectrum GetAverageSpectrum(int tuneStep)
        {
            try
            {
                EnsureNavigate();

                return m_navigator.GetAverageSpectrum(tuneStep);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        public ISpectrum GetAverageSpectrum(int tuneStep, string dataFile)
        {
            try
            {
                EnsureNavigate();

                return m_navigator.GetAverageSpectrum(tuneStep, dataFile);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        public ISpectrum GetAverageSpectrum(double rtStart, double rtEnd)
        {
            try
            {
                EnsureNavigate();

                // Averages over a retention range instead of a tune step.
                return m_navigator.GetAverageSpectrum(rtStart, rtEnd);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        public ISpectrum GetAverageSpectrum(double rtStart, double rtEnd,DataUnit rtUnit)
        {
            try
            {
                EnsureNavigate();

                return m_navigator.GetAverageSpectrum(rtStart, rtEnd,rtUnit);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        public ISpectrum GetSubtractedSpectrum(int tuneStep, int repetition, string subtractiveFile)
        {
            try
            {
                EnsureNavigate();

                // The subtractive file is passed through unchanged.
                return m_navigator.GetSubtractedSpectrum(tuneStep, repetition, subtractiveFile);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        public ISpectrum GetSubtractedAverageSpectrum(int tuneStep, string subtractiveFile)
        {
            try
            {
                EnsureNavigate();

                return m_navigator.GetSubtractedAverageSpectrum(tuneStep, subtractiveFile);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets compound spectrum of current sample file.
        /// </summary>
        /// <returns>spectrum</returns>
        public ISpectrum GetTargetCompoundSpectrum()
        {
            try
            {
                EnsureNavigate();
                return m_navigator.GetTargetCompoundSpectrum();
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets istd compound spectrum of current sample file.
        /// </summary>
        /// <returns>spectrum</returns>
        public ISpectrum GetIstdCompoundSpectrum()
        {
            try
            {
                EnsureNavigate();
                return m_navigator.GetIstdCompoundSpectrum();
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets qualifier spectrum of current sample file.
        /// </summary>
        /// <returns>spectrum</returns>
        public ISpectrum GetTargetQualifierSpectrum()
        {
            try
            {
                EnsureNavigate();
                return m_navigator.GetTargetQualifierSpectrum();
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }
        #endregion

        public IChromatogram GetTIC()
        {
            try
            {
                EnsureNavigate();
                // Same sync-then-delegate pattern as the data access region above.
                return m_navigator.GetTIC();
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        public IChromatogram GetTIC(DataUnit rtUnit)
        {
            try
            {
                EnsureNavigate();
                return m_navigator.GetTIC(rtUnit);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        public bool GetRejectionFlag(int mass, int tuneStep, int repetition)
        {
            try
            {
                EnsureNavigate();
                // Like the other data calls, the rejection flag is read after syncing.
                return m_navigator.GetRejectionFlag(mass, tuneStep, repetition);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
        }

        /// <summary>
        /// Gets TIC of specified sample file.
        /// </summary>
        /// <param name="fullPatgh"></param>
        /// <returns></returns>
        public IChromatogram GetOverlaidTIC(string fullPatgh, DataUnit dataUnit)
        {
            IChromatogram tic = null;
            IIcpBaseDataAccess quant = null;

            try
            {
                // The file is opened on its own, apart from the inner navigator, so the current
                // position is not touched.
                quant = IcpDataAccess.OpenSampleData(fullPatgh);
                if (quant != null)
                {
                    tic = quant.GetTIC(dataUnit);
                }
            }
            catch (ApplicationException x)
            {
                // An ApplicationException gives null; any other exception is traced and rethrown.
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                return null;
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
            finally
            {
                // The file is closed whether or not reading succeeded.
                if (quant != null)
                    quant.CloseSampleData();
            }

            return tic;
        }

        public IChromatogram GetOverlaidEIC(string fullPath, DataUnit dataUnit, int mass)
        {
            IChromatogram eic = null;
            IIcpBaseDataAccess quant = null;

            try
            {
                // A mass of 0 gives null without opening the file.
                if (mass != 0)
                {
                    quant = IcpDataAccess.OpenSampleData(fullPath);
                    if (quant != null)
                    {
                        eic = quant.GetChromatogram(mass, dataUnit);
                    }
                }
            }
            catch (ApplicationException x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                return null;
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                throw;
            }
            finally
            {
                if (quant != null)
                    quant.CloseSampleData();
            }

            return eic;
        }

        public OpenedMesurementType GetOpenedMeasurementType(string fullPath)
        {
            OpenedMesurementType retVal = OpenedMesurementType.Null;
            IIcpBaseDataAccess quant = null;
            try
            {
                // Any exception while opening or reading gives the Null type; the finally block
                // still closes the file.
                quant = IcpDataAccess.OpenSampleData(fullPath);
                if (quant != null)
                {
                    // RatioTscanMsms and MRM have their own values; every other measurement type
                    // maps to All.
                    if (quant.MeasurementType == MeasurementType.RatioTscanMsms)
                    {
                        retVal = OpenedMesurementType.RatioTscan;
                    }
                    else if (quant.MeasurementType == MeasurementType.MRM)
                    {
                        retVal = OpenedMesurementType.Mrm;
                    }
                    else
                    {
                        retVal = OpenedMesurementType.All;
                    }
                }
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, s_catError);
                retVal = OpenedMesurementType.Null;
            }
            finally
            {
                if (quant != null)
                    quant.CloseSampleData();
            }

            return retVal;
        }

        /// <summary>
        /// Gets detector modes of each calibration level of specified compound in current sample.
        /// </summary>
        /// <param name="compoundID">Compound ID</param>
        /// <returns>Detector modes ordered by level</returns>
        public string[] GetDetectorMode(short compoundID)
        {
            // Calibration rows of the given compound in the current batch and sample; the filter
            // is built from numeric ids only.
            string filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}", this.BatchId, this.SampleId, compoundID);
            QuantitationDataSet.CalibrationRow[] calibRows =
                (QuantitationDataSet.CalibrationRow[])((QuantitationDataSet)m_state.Context.BatchDataSet).Calibration.Select(filter);
            return _GetDetectorMode(calibRows, compoundID);
        }

        /// <summary>
        /// Gets detector modes of each calibration level of specified compound.
        /// </summary>
        /// <param name="batchID">Batch ID</param>
        /// <param name="sampleID">Sample ID</param>
        /// <param name="compoundID">Compound ID</param>
        /// <returns>Detector modes ordered by level</returns>
        public string[] GetDetectorMode(short batchID, short sampleID, short compoundID)
        {
            // Same as the overload above but for any batch and sample.
            string filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}", batchID, sampleID, compoundID);
            QuantitationDataSet.CalibrationRow[] calibRows =
                (QuantitationDataSet.CalibrationRow[])((QuantitationDataSet)m_state.Context.BatchDataSet).Calibration.Select(filter);
            return _GetDetectorMode(calibRows, compoundID);
        }

        /// <summary>
        /// Gets custom action setting of current batch.
        /// </summary>
        /// <param name="scriptFile">Script file of custom action</param>
        /// <returns>True if custom action is enabled</returns>
        public bool GetCustomAction(ref string scriptFile)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - GetCustomAction", s_catEnter);

                bool enabled = false;
                // While a command runs the answer is false and scriptFile keeps the caller's
                // value.
                if (this.PresentationState.Context.IsCommandRunning)
                    return enabled;

                QuantitationDataSet.BatchRow batchRow = Utils.GetOneBatchRow(this.PresentationState.Context.BatchDataSet,
                    this.BatchId);
                if (batchRow == null)
                {
                    return false;
                }

                // A null custom action column is treated like an empty one.
                string rawData = batchRow.IsWorklistCustomActionNull() ? string.Empty : batchRow.WorklistCustomAction;
                if (string.IsNullOrEmpty(rawData))
                {
                    return false;
                }

                Dictionary<string, string> xmlDictionary = XmlUtil.ParseXMLMethodItem(rawData);
                // Every item of the enum is read; a missing entry becomes an empty string.
                foreach (CustomActionXmlItems item in Enum.GetValues(typeof(CustomActionXmlItems)))
                {
                    string key = item.ToString();
                    string value = xmlDictionary.ContainsKey(key) ? xmlDictionary[key] : string.Empty;
                    switch (item)
                    {
                        case CustomActionXmlItems.Enabled:
                            // TryParse failure or a missing entry leaves the action disabled.
                            if (!bool.TryParse(value, out enabled))
                                enabled = false;
                            break;

                        case CustomActionXmlItems.Path:
                            // Path overwrites scriptFile whenever the XML is present, also with an
                            // empty string when the entry is missing.
                            scriptFile = value;
                            break;
                    }
                }

                return enabled;
            }
            catch (Exception ex)
            {
                // Any exception is traced and reported as disabled.
                Trace.WriteLineIf(ts.TraceError, ex.Message, s_catError);
                return false;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - GetCustomAction", s_catFinish);
            }
        }

        /// <summary>
        /// Checks if specified sample type belongs to calibration category.
        /// </summary>
        /// <param name="sampleType">Sample type</param>
        /// <returns>True/False</returns>
        public bool IsCalibCaregorySample(string sampleType)
        {
            // During a command the answer is false unless the state's release flag is set.
            if (!this.PresentationState.RelaseCalibCategoryFlag && this.PresentationState.Context.IsCommandRunning)
                return false;

            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.Batch batch =
                Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext.GetActiveBatch();
            // The active batch decides the category; with no active batch the answer is false.
            return batch != null && batch.IsCalibCaregorySample(sampleType);
        }

        /// <summary>
        /// Checks if specified sample belongs to calibration category.
        /// </summary>
        /// <param name="sampleId">Sample ID</param>
        /// <returns>True/False</returns>
        public bool IsCalibCategorySample(short sampleId)
        {
            QuantitationDataSet.BatchRow batchRow = Utils.GetBatchRowFromSmpl(this.PresentationState.Context.BatchDataSet,
                this.BatchId, sampleId);
            // A missing row or null sample type gives false.
            if (batchRow == null || batchRow.IsSampleTypeNull())
                return false;

            return IsCalibCaregorySample(batchRow.SampleType);
        }

        /// <summary>
        /// Checks if specified sample type is treated like calibration in SQ.
        /// </summary>
        /// <param name="sampleType">Sample type</param>
        /// <returns>True/False</returns>
        public bool IsSQCalibLikeCategory(string sampleType)
        {
            // Decided by IcpBatchUtilities from the sample type alone, without any batch or
            // command check.
            return IcpBatchUtilities.IsSQCalibLikeCategorySample(sampleType);
        }

        public List<string> GetQCSampleTypes()
        {
            // The QC data comes from the observer instance that QCCheckOnObserver.GetInstance
            // returns for this state.
            return QCCheckOnObserver.GetInstance(m_state).GetQCSamples;
        }

        public List<string> GetQCISTDMethods()
        {
            return QCCheckOnObserver.GetInstance(m_state).GetISTDMethods;
        }

        public string GetMainMeasValue(string batchSampleType)
        {
            // Empty types give an empty string without asking the observer; the other getters
            // below pass any value through.
            if (string.IsNullOrEmpty(batchSampleType))
                return string.Empty;

            return QCCheckOnObserver.GetInstance(m_state).GetMainMeasValue(batchSampleType);
        }

        public string GetFilterMeasValue(string batchSampleType)
        {
            return QCCheckOnObserver.GetInstance(m_state).GetFilterMeasValue(batchSampleType);
        }

        public string GetISTDMainMeasValue(string batchSampleType)
        {
            return QCCheckOnObserver.GetInstance(m_state).GetISTDMainMeasValue(batchSampleType);
        }

        public string GetISTDFilterMeasValue(string batchSampleType)
        {
            return QCCheckOnObserver.GetInstance(m_state).GetISTDFilterMeasValue(batchSampleType);
        }

        #region Events

        /// <summary>
        /// Informs when a new sample or compound is selected.
        /// </summary>
        public event EventHandler NavigateChange
        {
            // Handlers are kept in m_events under this event's key object.
            add { m_events.AddHandler(EventKeys.NavigateChange, value); }
            remove { m_events.RemoveHandler(EventKeys.NavigateChange, value); }
        }

        private void OnNavigateChange(EventArgs e)
        {
            // SetCurrentIndex runs before the event so handlers read the new index and page.
            try
            {
                SetCurrentIndex();
                m_state.FireEvent(m_events.GetInvocationList(EventKeys.NavigateChange), this, e);
            }
            catch (Exception ex)
            {
                // Exceptions from the index update or from handlers are traced and not passed on.
                Trace.WriteLineIf(ts.TraceVerbose, ex.Message, s_catError);
            }
        }


        /// <summary>
        /// Informs when tune sstep filter is changed.
        /// </summary>
        public event EventHandler TuneStepFilterChange
        {
            add { m_events.AddHandler(EventKeys.TuneStepFilterChange, value); }
            remove { m_events.RemoveHandler(EventKeys.TuneStepFilterChange, value); }
        }

        private void OnTuneStepFilterChange(EventArgs e)
        {
            // Not guarded like NavigateChange, so an exception here reaches the caller of the
            // TuneStepFilter setter.
            SetCurrentIndex();
            m_state.FireEvent(m_events.GetInvocationList(EventKeys.TuneStepFilterChange), this, e);
        }

        /// <summary>
        /// Informs when compound key is changed.
        /// </summary>
        public event EventHandler CompoundKeyChange
        {
            add { m_events.AddHandler(EventKeys.CompoundKeyChange, value); }
            remove { m_events.RemoveHandler(EventKeys.CompoundKeyChange, value); }
        }

        private void OnCompoundKeyChange(EventArgs e)
        {
            // The index is recomputed first so handlers read the page of the new key.
            SetCurrentIndex();
            m_state.FireEvent(m_events.GetInvocationList(EventKeys.CompoundKeyChange), this, e);
        }

        /// <summary>
        /// Informs when compound key sort type is changed.
        /// </summary>
        public event EventHandler CompoundKeySortTypeChange
        {
            add { m_events.AddHandler(EventKeys.CompoundKeySortTypeChange, value); }
            remove { m_events.RemoveHandler(EventKeys.CompoundKeySortTypeChange, value); }
        }

        private void OnCompoundKeySortTypeChange(EventArgs e)
        {
            // Recomputed because the key order, and with it the index and page, may have changed.
            SetCurrentIndex();
            m_state.FireEvent(m_events.GetInvocationList(EventKeys.CompoundKeySortTypeChange), this, e);
        }

        /// <summary>
        /// Inform of worktable tab change
        /// </summary>
        public event EventHandler<ChangeWorktableTabEventArgs> WorktableTabChange
        {
            add { m_events.AddHandler(EventKeys.WorktableTabChange, value); }
            remove { m_events.RemoveHandler(EventKeys.WorktableTabChange, value); }
        }

        private void OnWorktableTabChange(ChangeWorktableTabEventArgs e)
        {
            // The tab event does not recompute the current index.
            m_state.FireEvent(m_events.GetInvocationList(EventKeys.WorktableTabChange), this, e);
        }

        /// <summary>
        /// Inform of chromatogram tune step change
        /// </summary>
        public event EventHandler<ChromTuneStepChangeEventArgs> ChromTuneStepChange
        {
            add { m_events.AddHandler(EventKeys.ChromTuneStepChange, value); }
            remove { m_events.RemoveHandler(EventKeys.ChromTuneStepChange, value); }
        }

        private void OnChromTuneStepChange(ChromTuneStepChangeEventArgs e)
        {
            m_state.FireEvent(m_events.GetInvocationList(EventKeys.ChromTuneStepChange), this, e);
        }

        /// <summary>
        /// Informs when mouse left button is clicked on either chromatogram grid or spectrum grid.
        /// </summary>
        public event EventHandler<MoveSamplesEventArgs> MoveSamples
        {
            add { m_events.AddHandler(EventKeys.MoveSamples, value); }
            remove { m_events.RemoveHandler(EventKeys.MoveSamples, value); }
        }

        private void OnMoveSamples(MoveSamplesEventArgs e)
        {
            m_state.FireEvent(m_events.GetInvocationList(EventKeys.MoveSamples), this, e);
        }

        /// <summary>
        /// Informs when row order is changed.
        /// </summary>
        public event EventHandler<NavigateRowOrderEventArgs> NavigateRowOrder
        {
            add { m_events.AddHandler(EventKeys.NavigateRowOrder, value); }
            remove { m_events.RemoveHandler(EventKeys.NavigateRowOrder, value); }
        }

        private void OnNavigateRowOrder(NavigateRowOrderEventArgs e)
        {
            // Like NavigateChange, exceptions from handlers are traced and swallowed.
            try
            {
                m_state.FireEvent(m_events.GetInvocationList(EventKeys.NavigateRowOrder), this, e);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceVerbose, ex.Message, s_catError);
            }
        }

        /// <summary>
        /// Informs when calibration level id changes
        /// </summary>
        public event EventHandler<NavigateCalLevelEventArgs> NavigateCalLevelChange
        {
            add { m_events.AddHandler(EventKeys.NavigateCalLevelChange, value); }
            remove { m_events.RemoveHandler(EventKeys.NavigateCalLevelChange, value); }
        }

        private void OnNavigateCalLevelChange(NavigateCalLevelEventArgs e)
        {
            // Fired after NavigateCalLevel has stored the level and list.
            m_state.FireEvent(m_events.GetInvocationList(EventKeys.NavigateCalLevelChange), this, e);
        }

        /// <summary>
        /// Inform when outlier change.
        /// </summary>
        public event EventHandler<OutlierEnabledChangeEventArgs> OutlierEnabledChange
        {
            add { m_events.AddHandler(EventKeys.OutlierEnabledChange, value); }
            remove { m_events.RemoveHandler(EventKeys.OutlierEnabledChange, value); }
        }

        private void OnOutlierEnabledChange(OutlierEnabledChangeEventArgs args)
        {
            m_state.FireEvent(m_events.GetInvocationList(EventKeys.OutlierEnabledChange), this, args);
        }

        /// <summary>
        /// Informs when chromatogram and spectrum tab mode change.
        /// </summary>
        public event EventHandler ChromSpecPaneModeChange
        {
            add { m_events.AddHandler(EventKeys.ChromSpecPaneModeChange, value); }
            remove { m_events.RemoveHandler(EventKeys.ChromSpecPaneModeChange, value); }
        }

        private void OnChromSpecPaneModeChange(EventArgs args)
        {
            m_state.FireEvent(m_events.GetInvocationList(EventKeys.ChromSpecPaneModeChange), this, args);
        }

        /// <summary>
        /// Informs when specify process order flag change.
        /// </summary>
        public event EventHandler<SpecifyProcessOrderFlagChangeEventArgs> SpecifyProcessOrderFlagChange
        {
            add { m_events.AddHandler(EventKeys.SpecifyProcessOrderFlagChange, value); }
            remove { m_events.RemoveHandler(EventKeys.SpecifyProcessOrderFlagChange, value); }
        }

        private void OnSpecifyProcessOrderFlagChange(SpecifyProcessOrderFlagChangeEventArgs args)
        {
            m_state.FireEvent(m_events.GetInvocationList(EventKeys.SpecifyProcessOrderFlagChange), this, args);
        }

        #endregion

        #region Utility Methods

        private DataRow[] GetTargetCompoundRows()
        {
            // All target compound rows of the current batch, across samples, taken from the
            // context's QuantitationDataSet.
            return m_state.Context.QuantitationDataSet.TargetCompound.Select(
                SchemaConsts.TargetCompoundBatchID + "=" + m_state.BatchId);
        }

        private List<CompoundKey> GetCurrentSampleChildTargetCompounds()
        {
            List<CompoundKey> compoundKeys = new List<CompoundKey>();
            // The visible list is built from the current compound's sample; without a current
            // compound it is empty.
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = this.CurrentCompoundRow;
            List<CompoundKey> anal = new List<CompoundKey>();
            List<CompoundKey> istds = new List<CompoundKey>();
            if (targetCompoundRow != null)
            {
                foreach (QuantitationDataSet.TargetCompoundRow compoundRow in targetCompoundRow.BatchRowParent.GetTargetCompoundRows())
                {
                    // tune mass by chromatogram must be considered.
                    if (UsedFlag(compoundRow) && m_tuneStepFilter.Matches(compoundRow))
                    {
                        // Keys are split by the current tab into ISTD and analyte groups for the
                        // sorter.
                        CompoundKey tmpKey = new CompoundKey(compoundRow);
                        if (tmpKey.GetIfISTDCompoundKeyFrom(CurrentTab))
                        {
                            istds.Add(tmpKey);
                        }
                        else
                        {
                            anal.Add(tmpKey);
                        }
                    }
                }

                // In Custom the stored list itself is returned. It ignores this sample, the
                // filter and the used flags, and callers share it with m_sortedCompoundKeys, so
                // they must not modify it.
                if (m_sortType == CompoundKeySortType.Custom)
                    compoundKeys = m_sortedCompoundKeys;
                else
                    compoundKeys = CompoundKeySorter(anal, istds, m_sortType, GetBatchAnalysisMode);

            }
            return compoundKeys;
        }

        /// <summary>
        /// Sorts both input lists in place. Any sort type not handled below, Custom included,
        /// yields an empty list, so callers replace Custom before calling.
        /// </summary>
        private static List<CompoundKey> CompoundKeySorter(
            List<CompoundKey> analytes, List<CompoundKey> istds, CompoundKeySortType sortType, string analysisMode)
        {
            // The result list is new, but the two input lists are sorted in place.
            List<CompoundKey> keys = new List<CompoundKey>();
            // If the analysismode is fide, sort by rt because each compound has no mass.
            if (analysisMode == AnalysisMode.FIDE.ToString())
            {
                // For the FIDE mode both groups are presorted by RT; other modes use
                // CompoundKey.Compare.
                analytes.Sort(CompoundKey.RTCompare);
                istds.Sort(CompoundKey.RTCompare);
            }
            else
            {
                analytes.Sort(CompoundKey.Compare);
                istds.Sort(CompoundKey.Compare);
            }

            // Example: analytes [B, A] and ISTDs [D, C] give A, B, C, D for Analyte and C, D, A, B
            // for ISTD.
            switch (sortType)
            {
                case CompoundKeySortType.Analyte:
                    //
                    // Order keys by analyte and ISTD.
                    //
                    for (int index = 0; index < analytes.Count; ++index)
                    {
                        keys.Add(analytes[index]);
                    }

                    for (int index = 0; index < istds.Count; ++index)
                    {
                        keys.Add(istds[index]);
                    }
                    break;

                case CompoundKeySortType.ISTD:
                    //
                    // Order keys by ISTD and analyte.
                    //
                    for (int index = 0; index < istds.Count; ++index)
                    {
                        keys.Add(istds[index]);
                    }

                    for (int index = 0; index < analytes.Count; ++index)
                    {
                        keys.Add(analytes[index]);
                    }
                    break;

                case CompoundKeySortType.TuneMass:
                    //
                    // Sort keys by mz or rt or name
                    //
                    keys.AddRange(analytes);
                    keys.AddRange(istds);
                    // TuneMass and Mass merge the groups and re-sort, so the FIDE presort only
                    // shows through for ties.
                    keys.Sort(CompoundKey.TuneMassCompare);
                    break;
                case CompoundKeySortType.Mass:
                     //
                    // Sort keys by name or mz or rt 
                    //
                    keys.AddRange(analytes);
                    keys.AddRange(istds);
                    // Mass uses the same comparison as the non-FIDE presort, but over both groups
                    // merged.
                    keys.Sort(CompoundKey.Compare);
                    break;
            }
            return keys;
        }

        private CompoundKey GetFilteredCompoundKeyFrom(int visibelIndex)
        {
            CompoundKey compoundKey = new CompoundKey();
            // A copy of the visible list, so the stored custom list is not handed out.
            List<CompoundKey> visibleKeys =
                new List<CompoundKey>(GetCurrentSampleChildTargetCompounds());

            // An index past the end gives the empty key.
            if (visibelIndex > visibleKeys.Count - 1)
                return compoundKey;

            compoundKey = visibleKeys[visibelIndex];

            return compoundKey;
        }

        private void SetCurrentIndex()
        {
            // Only a valid compound id is looked up in the visible list; otherwise index and page
            // become -1.
            if (0 <= this.CompoundId)
            {
                List<CompoundKey> cKeys = GetCurrentSampleChildTargetCompounds();
                int lastIndex = -1;
                for (int i = 0; i < cKeys.Count; i++)
                {
                    // Searches with m_compoundKey, which NavigateCompound with ids does not
                    // change.
                    if (cKeys[i].Equals(this.CompoundKey))
                    {
                        lastIndex = i;
                        break;
                    }
                }
                if (0 <= lastIndex)
                {
                    // Stored one-based. Example: list index 13 gives compound index 14 and page 13
                    // / 12 + 1 = 2.
                    m_currentCompoundIndex = lastIndex + 1;
                    m_currentCalPage = lastIndex / CalCurveDisplayCount + 1;
                    return;
                }
            }

            // -1 for both means the current key is not visible.
            m_currentCompoundIndex = -1;
            m_currentCalPage = -1;
        }

        private bool UsedFlag(QuantitationDataSet.TargetCompoundRow row)
        {
            bool usedFlag = false;
            // Tabs other than the three listed give false, so no compound is visible there.
            switch (this.CurrentTab)
            {
                case WorktableTabKey.FullQuant:
                    // A null used flag counts as not used.
                    usedFlag = (!row.IsFQUsedFlagNull() && row.FQUsedFlag);
                    break;
                case WorktableTabKey.SemiQuant:
                    usedFlag = (!row.IsSQUsedFlagNull() && row.SQUsedFlag);
                     break;
                case WorktableTabKey.IsotopeRatio:
                    usedFlag = (!row.IsIRUsedFlagNull() && row.IRUsedFlag);
                     break;
            }

            return usedFlag;
        }

        private bool ProcessOrderChecker(QuantitationDataSet.BatchRow[] batchRows)
        {
            // Every row needs a process order; an empty array passes.
            foreach (QuantitationDataSet.BatchRow row in batchRows)
            {
                if (row.IsProcessOrderNull())
                    return false;
            }

            return true;
        }

        private static int ProcOrderComparer(Object x, Object y)
        {
            QuantitationDataSet.BatchRow rowX = x as QuantitationDataSet.BatchRow;
            QuantitationDataSet.BatchRow rowY = y as QuantitationDataSet.BatchRow;

            // Rows that are not batch rows, or lack a process order, compare as -1 whatever their
            // order.
            if (rowX == null || rowY == null)
            {
                return -1;
            }

            if (rowX.IsProcessOrderNull() || rowY.IsProcessOrderNull())
            {
                return -1;
            }

            // Otherwise rows are ordered by ascending ProcessOrder.
            return rowX.ProcessOrder.CompareTo(rowY.ProcessOrder);
        }

        private string[] _GetDetectorMode(QuantitationDataSet.CalibrationRow[] calibRows, short compoundID)
        {
            Hashtable levelModes = null;
            Hashtable fileModes = null;
            Hashtable compoundModes = null;
            // The modes array has one slot per calibration row, and LevelID indexes it, so level
            // ids are taken to run from 0 to the row count minus 1.
            int levelCount = calibRows.Length;

            if (calibRows.Length > 0)
            {
                compoundModes = new Hashtable();
                fileModes = new Hashtable();
                foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
                {
                    // Rows without a standard path are skipped, so their level slots stay null.
                    if (calibRow.IsCalibrationSTDPathNameNull())
                        continue;

                    // Per-path results are cached, so each path string is resolved once per call.
                    if (!fileModes.ContainsKey(calibRow.CalibrationSTDPathName))
                    {
                        levelModes = GetLevelDetectorMode(calibRow.CalibrationSTDPathName);
                        // A path with no modes is not cached and is resolved again for the next
                        // row with the same path.
                        if (levelModes == null || levelModes.Count == 0)
                            continue;
                        fileModes.Add(calibRow.CalibrationSTDPathName, levelModes);
                    }
                    else
                    {
                        levelModes = (Hashtable)fileModes[calibRow.CalibrationSTDPathName];
                    }

                    string[] modes;
                    if (!compoundModes.ContainsKey(calibRow.CompoundID))
                        modes = new string[levelCount];
                    else
                        modes = (string[])compoundModes[calibRow.CompoundID];

                    // A compound missing from the file's modes gets NA for that level.
                    if (!levelModes.ContainsKey(calibRow.CompoundID))
                        modes[Convert.ToInt32(calibRow.LevelID)] = DetectorMode.NA.ToString();
                    else
                        modes[Convert.ToInt32(calibRow.LevelID)] = ((DetectorMode)levelModes[calibRow.CompoundID]).ToString();

                    // Remove then Add replaces the entry; Add alone would throw on an existing
                    // key.
                    compoundModes.Remove(calibRow.CompoundID);
                    compoundModes.Add(calibRow.CompoundID, modes);
                }
            }

            // With no rows, or every row skipped, the result is an empty array.
            if (compoundModes == null || compoundModes.Count == 0)
                return new string[0];

            return (string[])compoundModes[compoundID];
        }

        private Hashtable GetLevelDetectorMode(string dataFileString)
        {
            Hashtable modes = new Hashtable();
            // The path string may hold several comma-separated data file names; each is looked up
            // in the batch.
            string[] dataFiles = dataFileString.Split(new char[] { ',' });
            if (dataFiles.Length == 0)
                return modes;

            foreach (string dataFile in dataFiles)
            {
                StringBuilder filter = new StringBuilder();
                // Single quotes are doubled for the DataTable filter syntax.
                filter.AppendFormat("BatchID={0} AND DataFileName='{1}'", this.BatchId, dataFile.Replace("'", "''"));
                QuantitationDataSet.BatchRow[] batchRows =
                    (QuantitationDataSet.BatchRow[])((QuantitationDataSet)m_state.Context.BatchDataSet).Batch.Select(filter.ToString());
                // File names with no batch row are skipped.
                if (batchRows == null || batchRows.Length == 0)
                    continue;

                // Only the first batch row with the file name is used.
                foreach (QuantitationDataSet.TargetCompoundRow compoundRow in batchRows[0].GetTargetCompoundRows())
                {
                    if (compoundRow == null)
                        return modes;

                    QuantitationDataSet.PeakRow[] peakRows = compoundRow.GetPeakRowsByFK_TargetCompound_Peak();
                    if (peakRows == null || peakRows.Length == 0)
                        continue;

                    foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
                    {
                        // Rejected peaks, peaks with a null reject flag, and peaks without a
                        // detector mode are skipped.
                        if (peakRow.IsRejectNull() || peakRow.Reject || peakRow.IsDetectorModeNull())
                            continue;

                        DetectorMode mode;
                        // The first peak sets the mode; later peaks, also from other files,
                        // combine into it.
                        if (modes.ContainsKey(compoundRow.CompoundID))
                            mode = (DetectorMode)modes[compoundRow.CompoundID];
                        else
                            mode = (DetectorMode)Enum.Parse(typeof(DetectorMode), peakRow.DetectorMode);

                        // ERROR sticks; any other differing mode gives MIX. Example: PULSE then
                        // ANALOG gives MIX, and a later ERROR peak gives ERROR.
                        if (mode != DetectorMode.ERROR)
                        {
                            DetectorMode peakMode = (DetectorMode)Enum.Parse(typeof(DetectorMode), peakRow.DetectorMode);
                            if (peakMode == DetectorMode.ERROR)
                                mode = DetectorMode.ERROR;
                            else if (peakMode != mode)
                                mode = DetectorMode.MIX;
                        }

                        // Remove then Add stores the combined mode under the compound id.
                        modes.Remove(compoundRow.CompoundID);
                        modes.Add(compoundRow.CompoundID, mode);
                    }
                }
            }

            return modes;
        }

        private List<QuantitationDataSet.BatchRow> _GetBatchRowsFromIstd(string istdMethod)
        {
            List<QuantitationDataSet.BatchRow> retList = new List<QuantitationDataSet.BatchRow>();
            // The observer maps sample types to ISTD methods; an empty map gives an empty list.
            Dictionary<string, string> sampleIstd = QCCheckOnObserver.GetInstance(m_state).SampleISTD;
            if (sampleIstd.Count == 0)
                return retList;

            foreach (string sampleType in sampleIstd.Keys)
            {
                // Only sample types whose ISTD method equals istdMethod are used.
                if (string.IsNullOrEmpty(sampleIstd[sampleType]) || sampleIstd[sampleType] != istdMethod)
                    continue;

                StringBuilder filter = new StringBuilder();
                // The sample type is quoted for the filter; the select has no BatchID condition
                // and covers the whole Batch table.
                filter.AppendFormat("SampleType = '{0}'", sampleType.Replace("'", "''"));
                QuantitationDataSet.BatchRow[] rows =
                    (QuantitationDataSet.BatchRow[])((QuantitationDataSet)this.PresentationState.Context.BatchDataSet).Batch.Select(filter.ToString());
                if (rows.Length != 0)
                    retList.AddRange(rows);
            }

            return retList;
        }

        private string GetReportTemplate(string batchSampleType)
        {
            // The QC observer supplies the template path for the sample type.
            return QCCheckOnObserver.GetInstance(m_state).GetReportTemplate(batchSampleType);
        }

        #endregion

        #region Event Handlers

        private void OnBatchFileOpened(object sender, EventArgs e)
        {
            // Reset through the property, so the current key is checked against the new filter and
            // events fire.
            this.TuneStepFilter = new TuneStepFilterInfo(TuneStepFilterType.All, -1);
        }

        private void OnBatchFileClosed(object sender, EventArgs e)
        {
            // Filter is reset first, then the selection is cleared through NavigateSample, which
            // does nothing while the menu flag is set.
            this.TuneStepFilter = new TuneStepFilterInfo(TuneStepFilterType.All, -1);
            this.NavigateSample(-1);

            // The custom order is dropped without raising CompoundKeySortTypeChange.
            if (m_sortType == CompoundKeySortType.Custom)
            {
                m_sortType = CompoundKeySortType.Analyte;
                m_sortedCompoundKeys = null;
            }
        }

        private void OnBatchFileCreated(object sender, EventArgs e)
        {
            this.TuneStepFilter = new TuneStepFilterInfo(TuneStepFilterType.All, -1);
        }

        private void OnApplyMethodEnded(object sender, ApplyMethodEventArgs e)
        {
            // Applying a method resets the tune step filter like opening a batch.
            this.TuneStepFilter = new TuneStepFilterInfo(TuneStepFilterType.All, -1);
        }

        private void OnEndScript(object sender, EventArgs e)
        {
            this.TuneStepFilter = new TuneStepFilterInfo(TuneStepFilterType.All, -1);
        }

        private void OnMethodEditingEnding(object sender, EventArgs e)
        {
            // Only the index is recomputed; no event is raised.
            SetCurrentIndex();
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Created in the constructor; set to null by Dispose.
        /// </summary>
        private EventHandlerSet m_events;

        /// <summary>
        /// Source of the batch id, context and datasets; set once in the constructor.
        /// </summary>
        private PresentationState m_state;
        /// <summary>
        /// Kept in sync with the sample and compound ids by EnsureNavigate.
        /// </summary>
        private IcpDataItemNavigator m_navigator;
        /// <summary>
        /// Read by GetFilteredCompounds and GetCurrentSampleChildTargetCompounds to limit visible
        /// keys.
        /// </summary>
        private TuneStepFilterInfo m_tuneStepFilter;

        /// <summary>
        /// Current key; set through the CompoundKey property, which also recomputes m_compoundId.
        /// </summary>
        private CompoundKey m_compoundKey;
        /// <summary>
        /// -1 means no sample; changed only by NavigateCompound with ids.
        /// </summary>
        private short m_sampleId;
        /// <summary>
        /// -1 means no compound or an ambiguous key.
        /// </summary>
        private short m_compoundId;
        /// <summary>
        /// Last level given to NavigateCalLevel; -1 until one is given.
        /// </summary>
        private short m_levelId;
        private List<short> m_levelIdList;

        /// <summary>
        /// One-based page and index, or -1; written only by SetCurrentIndex.
        /// </summary>
        private int m_currentCalPage = -1;
        private int m_currentCompoundIndex = -1;
        /// <summary>
        /// Starts at the enum's default value until NavigateWorktableTabChange sets it.
        /// </summary>
        private WorktableTabKey m_tabKey;
        /// <summary>
        /// Order of samples from InformRowOrderChange; the list object is shared with that caller.
        /// </summary>
        private List<short> m_orderdSampleIDs;
        /// <summary>
        /// Sort type of the visible key list; Custom makes m_sortedCompoundKeys the list.
        /// </summary>
        private CompoundKeySortType m_sortType;
        /// <summary>
        /// Null unless CompoundCustomSort has set a custom order; cleared by the sort type setter
        /// and on batch close.
        /// </summary>
        private List<CompoundKey> m_sortedCompoundKeys;
        /// <summary>
        /// When true, NavigateSample ignores requests.
        /// </summary>
        private bool m_processingFromMenu = false;
        /// <summary>
        /// While true, no active or selected calibration level is reported.
        /// </summary>
        private bool m_calInfoBitmapCreating = false;
        /// <summary>
        /// Mirrors the configuration value and later updates; exposed as IsSpecificProcessOrder.
        /// </summary>
        private bool m_specifyProcessOrder = false;
        #endregion

        #region Private Types

        /// <summary>
        /// Each key is a distinct object compared by reference; the private constructor keeps the
        /// class from being created.
        /// </summary>
        private sealed class EventKeys
        {
            private EventKeys()
            {
            }

            /// <summary>
            /// One key per public event; two events must never share a key, or their handlers would
            /// be mixed.
            /// </summary>
            public static readonly object NavigateChange = new object();
            public static readonly object TuneStepFilterChange = new object();
            public static readonly object CompoundKeyChange = new object();
            public static readonly object ChromTuneStepChange = new object();
            public static readonly object MoveSamples = new object();
            public static readonly object WorktableTabChange = new object();
            public static readonly object NavigateRowOrder = new object();
            public static readonly object CompoundKeySortTypeChange = new object();
            public static readonly object NavigateCalLevelChange = new object();
            public static readonly object OutlierEnabledChange = new object();
            public static readonly object ChromSpecPaneModeChange = new object();
            public static readonly object SpecifyProcessOrderFlagChange = new object();
        }

        #endregion

        #region Private Constants

        // class name + camel-case name of function or class.
        private const string s_catBase = "DataNavigator";
        /// <summary>
        /// Trace category strings: each prefix marks entry, finish, error or verbose lines for this
        /// class.
        /// </summary>
        private const string s_catEnter = "[ENTER] " + s_catBase;
        private const string s_catFinish = "[FINISH] " + s_catBase;
        private const string s_catError = "[ERROR] " + s_catBase;
        private const string s_catVerbose = "[VERBOSE] " + s_catBase;

        /// <summary>
        /// Number of compound keys per calibration page, used by all page arithmetic and by the
        /// Twelve methods.
        /// </summary>
        private const int CalCurveDisplayCount = 12;

        #endregion
    }
}
