/*
 * Keeps, for each worktable grid, a cache that maps every batch row's SampleID to whether the
 * grid's outlier check matched that row, and keeps it current by listening to presentation-state
 * and navigator events. StartCache builds the per-grid manager, registers it in a static registry
 * and subscribes its handlers; GetInstance looks it up, and EndCache unsubscribes and removes it.
 * Batch open, analysis end, outlier-enable and tune-step-filter changes rebuild the cache, but
 * only while the grid's own tab is current. Batch close, method apply and the clear-results
 * command empty it, and a flag lets a later tab switch rebuild it lazily.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Outlier Data Management
    /// </summary>
    public partial class OutlierDataManager : IDisposable
    {
        /// <summary>
        /// Category strings passed to Trace.WriteLineIf so that this class's enter, finish and
        /// warning traces can be told apart in the output.
        /// </summary>
        private const string CatBase = "OutlierDataManagerBase";
        private const string CatEnter = "[ENTER] OutlierDataManagerBase";
        private const string CatFinish = "[FINISH] OutlierDataManagerBase";
        private const string CatWarning = "[WARNING] OutlierDataManagerBase";

        /// <summary>
        /// Work table control(store intersted grid only).
        /// </summary>
        private WorktableControlBase grid;
        /// <summary>
        /// Key : BatchRow.SampleID, Value : Matched for QC Check Setting.
        /// </summary>
        private Dictionary<short, bool> m_cacheDict;
        /// <summary>
        /// Current tab key.
        /// </summary>
        private WorktableTabKey m_currentTabKey;
        /// <summary>
        /// This manager controled tab key.
        /// </summary>
        private WorktableTabKey m_controlTab;
        /// <summary>
        /// DataNavigator instance.
        /// </summary>
        private DataNavigator m_dataNavigator;
        /// <summary>
        /// Did it caches data onece ?
        /// </summary>
        private bool m_onceCache;

        /// <summary>
        /// Outlier Data Manager
        /// </summary>
        /// <param name="grid">Worktable control base</param>
        /// <param name="navigator">DataNavigator instance</param>
        private OutlierDataManager(WorktableControlBase grid, DataNavigator navigator)
        {
            // Private, so instances come only from StartCache. The controlled tab key is read once
            // here and stays fixed for the life of the manager, whatever the grid reports later.
            this.grid = grid;
            this.m_controlTab = grid.ControlTabKey;
            this.m_dataNavigator = navigator;
            this.m_cacheDict = new Dictionary<short, bool>();
            // The constructor registers itself, so StartCache's later assignment stores the same
            // instance under the same grid key.
            outlierDataMgr[grid] = this;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~OutlierDataManager()
        {
            // Passing false means the finalizer path touches no other objects.
            Dispose(false);
        }

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        public void Dispose()
        {
            // The managed cleanup already ran, so the finalizer is suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        /// <param name="disposing">dispose ?</param>
        private void Dispose(bool disposing)
        {
            // Only the navigator reference is dropped, and event subscriptions stay in place.
            // EndCache needs m_dataNavigator to unsubscribe, so EndCache must run before Dispose,
            // or it dereferences null.
            if (disposing && this.m_dataNavigator != null)
            {
                this.m_dataNavigator = null;
            }
        }

        /// <summary>
        /// Did it match QC calss result.
        /// </summary>
        public Dictionary<short, bool> CacheData
        {
            // Returns the live dictionary, so readers see every later rebuild or clear. It is
            // empty until the first rebuild on the controlled tab and after every release.
            get { return m_cacheDict; }
        }

        /// <summary>
        /// Get instance.
        /// </summary>
        /// <param name="grid">Worktable control base</param>
        public static OutlierDataManager GetInstance(WorktableControlBase grid)
        {
            // Throws UIException when StartCache has not run for this grid, or when EndCache has
            // already removed it.
            if (!OutlierDataManager.outlierDataMgr.ContainsKey(grid))
            {
                throw new UIException(Properties.Resources.ErrorMsg_OutlierDataInstance);
            }

            return OutlierDataManager.outlierDataMgr[grid];
        }

        /// <summary>
        /// Start caches outlier data.
        /// </summary>
        /// <param name="grid">grid instance</param>
        /// <param name="navigator">DataNavigator</param>
        public static void StartCache(WorktableControlBase grid, DataNavigator navigator)
        {
            // Only one manager may exist per grid; calling StartCache a second time without
            // EndCache in between throws.
            if (OutlierDataManager.outlierDataMgr.ContainsKey(grid))
            {
                throw new UIException(Properties.Resources.ErrorMsg_OutlierCacheStart);
            }

            OutlierDataManager manager = new OutlierDataManager(grid, navigator);
            OutlierDataManager.outlierDataMgr[grid] = manager;
            // Start cacheing.
            GetInstance(grid).ConnectEventHandlers(true);
        }

        /// <summary>
        /// End cacheing.
        /// </summary>
        public void EndCache()
        {
            // Remove event handlers.
            ConnectEventHandlers(false);
            OutlierDataManager.outlierDataMgr.Remove(grid);
        }

        /// <summary>
        /// Connect event handlers.
        /// </summary>
        /// <param name="connect">
        /// true  : add
        /// false : remove.
        /// </param>
        private void ConnectEventHandlers(bool connect)
        {
            // Calls with true and false must be paired, since each true call adds another copy of
            // every handler.
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - ConnectEventHandlers", CatEnter);
            if (connect)
            {
                // The same eight events must appear in both branches, or a handler stays attached
                // after EndCache and keeps this instance alive.
                m_dataNavigator.PresentationState.Context.CommandEnd +=
                        new CommandEventHandler(OnCommandEnd);
                m_dataNavigator.PresentationState.BatchOpenAccomplished +=
                        new EventHandler(OnBatchOpenAccomplished);
                m_dataNavigator.PresentationState.BatchFileClosed +=
                    new EventHandler(OnBatchFileClosed);
                m_dataNavigator.PresentationState.ApplyMethodAccomplished +=
                    new EventHandler(OnApplyMethodAccomplished);
                m_dataNavigator.PresentationState.AnalysisEnd +=
                    new AnalysisEventHandler(OnAnalysisEnd);
                m_dataNavigator.WorktableTabChange +=
                    new EventHandler<ChangeWorktableTabEventArgs>(OnWorktableTabChange);
                m_dataNavigator.OutlierEnabledChange +=
                    new EventHandler<OutlierEnabledChangeEventArgs>(OnOutlierEnabledChange);
                m_dataNavigator.TuneStepFilterChange +=
                    new EventHandler(OnTuneStepFilterChange);                
            }
            else
            {
                // A fresh delegate still detaches the handler, because delegates compare equal
                // when they wrap the same method on the same target.
                m_dataNavigator.PresentationState.Context.CommandEnd -=
                        new CommandEventHandler(OnCommandEnd);
                m_dataNavigator.PresentationState.BatchOpenAccomplished -=
                    new EventHandler(OnBatchOpenAccomplished);
                m_dataNavigator.PresentationState.BatchFileClosed -= 
                    new EventHandler(OnBatchFileClosed);
                m_dataNavigator.PresentationState.ApplyMethodAccomplished -=
                    new EventHandler(OnApplyMethodAccomplished);
                m_dataNavigator.PresentationState.AnalysisEnd -=
                    new AnalysisEventHandler(OnAnalysisEnd);
                m_dataNavigator.WorktableTabChange -=
                    new EventHandler<ChangeWorktableTabEventArgs>(OnWorktableTabChange);
                m_dataNavigator.OutlierEnabledChange -=
                    new EventHandler<OutlierEnabledChangeEventArgs>(OnOutlierEnabledChange);
                m_dataNavigator.TuneStepFilterChange -=
                    new EventHandler(OnTuneStepFilterChange);
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - ConnectEventHandlers", CatFinish);
        }

        /// <summary>
        /// Event : OnBatchOpenAccomplished
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBatchOpenAccomplished(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchOpenAccomplished", CatEnter);
            UpdateCacheData();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchOpenAccomplished", CatFinish);
        }

        /// <summary>
        /// Event : OnWorktableTabChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWorktableTabChange(Object sender, ChangeWorktableTabEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnWorktableTabChange", CatEnter);
            // The key is stored first so that UpdateCacheData compares the controlled tab against
            // the tab now shown.
            this.m_currentTabKey = e.WorktableTabKey;

            // Is data cached?
            if (m_dataNavigator.PresentationState.HasBatch && !m_onceCache)
            {
                // Lazy rebuild. m_onceCache is false after a batch close, or after an update event
                // that arrived while another tab was shown. Example: analysis ends while tab B is
                // shown, so the flag is cleared; switching to this grid's tab with a batch open
                // then refills the cache.
                UpdateCacheData();
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnWorktableTabChange", CatFinish);
        }

        /// <summary>
        /// Event : OnAnalysisEnd
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAnalysisEnd(Object sender, AnalysisEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalysisEnd", CatEnter);
            UpdateCacheData();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnalysisEnd", CatFinish);
        }
        /// <summary>
        /// Changing outlier enablement or the tune-step filter alters which rows match, so these
        /// events rebuild the cache just as analysis end does.
        /// </summary>
        private void OnOutlierEnabledChange(Object sender, OutlierEnabledChangeEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnOutlierEnabledChange", CatEnter);
            UpdateCacheData();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnOutlierEnabledChange", CatFinish);
        }
        private void OnTuneStepFilterChange(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnTuneStepFilterChange", CatEnter);
            UpdateCacheData();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnTuneStepFilterChagne", CatFinish);
        }

        /// <summary>
        /// Event : OnBatchFileClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBatchFileClosed(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchFileClosed", CatEnter);
            ReleaseCacheData();
            // Clearing the flag makes the first switch to the controlled tab after the next batch
            // opens rebuild the cache, even if no open event was handled on that tab.
            m_onceCache = false;
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchFileClosed", CatFinish);
        }

        /// <summary>
        /// Event : OnApplyMethodAccomplished
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnApplyMethodAccomplished(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnApplyMethodAccomplished", CatEnter);
            // Empties the cache but leaves m_onceCache as it was, so a tab switch alone does not
            // refill it. It stays empty until a rebuild event such as analysis end or batch open
            // arrives.
            ReleaseCacheData();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnApplyMethodAccomplished", CatFinish);
        }

        /// <summary>
        /// Event : OnCommandEnd
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCommandEnd(Object sender, CommandEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCommandEnd", CatEnter);
            // Only the ICP clear-results command empties the cache; every other command leaves it
            // unchanged.
            if (e.Command is CmdIcpClearResults)
            {
                ReleaseCacheData();
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCommnadEnd", CatFinish);
        }

        /// <summary>
        /// Update caches data.
        /// </summary>
        private void UpdateCacheData()
        {
            // Is it opened worktable tab?
            if (m_currentTabKey != m_controlTab)
            {
                // Updates are skipped while another tab is shown, and clearing the flag asks
                // OnWorktableTabChange to rebuild once the controlled tab returns. Until the first
                // tab-change event, m_currentTabKey keeps its default value.
                m_onceCache = false;
                return;
            }

            // The try block spans the clear and the loop, so the flag is set however the rebuild
            // ends.
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - UpdateCacheData", CatEnter);
                // Update cache data.
                m_cacheDict.Clear();
                // The QC setting and the displayed compound keys are read once per rebuild and
                // shared by every row's check.
                bool QCCheckSetting = m_dataNavigator.PresentationState.QCCheckOn;
                bool matchResult = true;
                CompoundKey[] displayedKeys = grid.GetDisplayedCompoundKeys();
                foreach (QuantitationDataSet.BatchRow row in m_dataNavigator.AllBatchRows)
                {
                    // The grid decides the match from the row, the QC setting and the keys now
                    // displayed, so the cache reflects what was on screen at rebuild time.
                    matchResult = grid.CheckOutlierMatchedRow(row, QCCheckSetting, displayedKeys);
                    // Dictionary.Add throws if two batch rows share a SampleID, leaving the cache
                    // partly filled.
                    m_cacheDict.Add(row.SampleID, matchResult);
                }
            }
            finally
            {
                // Set even when the rebuild throws, so a failed rebuild is not retried by a later
                // tab switch.
                m_onceCache = true;
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - UpdateCacheData", CatFinish);
            }
        }

        /// <summary>
        /// Clear data from caches.
        /// </summary>
        private void ReleaseCacheData()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - ReleaseCacheData", CatEnter);
            // Guards against a missing dictionary, which only matters if the field is ever set to
            // null.
            if (m_cacheDict != null)
            {
                m_cacheDict.Clear();
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - ReleaseCachesData", CatFinish);
        }

        /// <summary>
        /// Static dictionary : OutlierDataManager
        /// </summary>
        private static Dictionary<WorktableControlBase, OutlierDataManager> outlierDataMgr =
                        new Dictionary<WorktableControlBase, OutlierDataManager>();
    }
}
