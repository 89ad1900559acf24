/*
 * Serves as the base DataView and ITypedList for the IR grid, with each concrete view handling the
 * grid and batch events through the abstract hooks. It keeps a reference to the owning grid for
 * command state, layout and configuration lookups, and a flag that gates ListChanged
 * notifications. LargeDataSetChangeStart sets that flag and LargeDataSetChangeEnd clears it, so
 * callers should pair them around bulk data changes. Two routines size the columns of every grid
 * band: SetColumnsWidth applies configured widths once per column, and AutoFitColumns fits them to
 * the visible rows, either once or on every call when forced.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Diagnostics;
using System.Data;
using System.ComponentModel;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl
{
    internal abstract partial class TableViewBase : DataView, ITypedList
    {
        // --------------------------------------------------------------------------------
        protected TableViewBase(IrGridControl grid, DataTable table)
            : base(table)
        {
            // The grid reference is cleared in Dispose, so IsCommandRunning and the column-sizing
            // methods must not be called after disposal.
            m_grid = grid;
        }

        // --------------------------------------------------------------------------------
        ~TableViewBase()
        {
        }

        // --------------------------------------------------------------------------------
        internal abstract bool IsFlat { get; }

        // --------------------------------------------------------------------------------
        internal abstract void Initialize(bool resetSort);
        /// <summary>
        /// Each concrete view supplies its own reaction to these grid, batch and method events.
        /// </summary>
        internal abstract void OnBatchFileOpened();
        internal abstract void OnBatchFileClosed();
        internal abstract void OnSingleCompoundViewChanged();
        internal abstract void OnDisplayColumnChanged();
        internal abstract void OnConfigApplied();
        internal abstract void OnBatchFileClosing();
        internal abstract void OnMethodApplying();
        internal abstract void OnNavigateChange();
        internal abstract void OnCompoundKeyChange();
        internal abstract void OnTuneStepFilterChange();
        internal abstract void OnApplyMethodStarted();
        internal abstract void OnApplyMethodEnded();
        internal abstract void OnSimpleViewChanged();
        internal abstract void OnTableViewChanged();
        internal abstract void OnCompoundKeySortTypeChange();
        internal abstract void ScrollToCurrentElement();
        internal abstract void OnAddSamplesStart();
        internal abstract void OnAddSamplesEnd();
        internal abstract void OnAnalysisEnd();
        /// <summary>
        /// Required by ITypedList and left abstract, so each view decides which property
        /// descriptors the grid binds to.
        /// </summary>
        public abstract System.ComponentModel.PropertyDescriptorCollection GetItemProperties(System.ComponentModel.PropertyDescriptor[] listAccessors);

        // --------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only an explicit Dispose clears the grid reference; the finalizer path leaves
                // fields alone.
                m_grid = null;
            }
            base.Dispose(disposing);
        }

        // --------------------------------------------------------------------------------
        internal virtual void LargeDataSetChangeStart()
        {
            // While suspended, OnListChanged discards notifications instead of queuing them, so
            // listeners never see changes made before LargeDataSetChangeEnd.
            this.SuspendListChanged();
        }

        // --------------------------------------------------------------------------------
        internal virtual void LargeDataSetChangeEnd()
        {
            this.ResumeListChanged();
        }

        // --------------------------------------------------------------------------------
        internal bool SuspendListChangedEvent
        {
            // Row paths check this, e.g. the replicate row path's GetRow returns null while it is
            // set.
            get { return m_suspendListChanged; }
        }

        // --------------------------------------------------------------------------------
        internal bool IsCommandRunning
        {
            // This forwards to the grid, so it fails with a NullReferenceException once Dispose
            // has cleared m_grid.
            get { return m_grid.IsCommandRunning; }
        }

        // --------------------------------------------------------------------------------
        protected virtual void SuspendListChanged() { m_suspendListChanged = true; }
        /// <summary>
        /// This is a plain flag, not a counter: after two Start calls, the first End already
        /// resumes notifications.
        /// </summary>
        protected virtual void ResumeListChanged() { m_suspendListChanged = false; }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Gives the control a chance to suppress running cell validation code on ListChangedEventArgs
        /// messages.   For the TableView we don't do any suspension....for the FlatView we
        /// are using a datatable at the top-most level so we need to suspend cell validation
        /// until a row view is created
        /// </summary>
        /// <param name="e"></param>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            // A suppressed event is dropped outright; nothing replays it on resume.
            if (!m_suspendListChanged)
                base.OnListChanged(e);
        }

        // --------------------------------------------------------------------------------
        internal void SetColumnsWidth(bool forceall)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - SetColumnsWidth", CatEnter);
            try
            {
                // BeginUpdate is paired with EndUpdate in the finally block, so the grid resumes
                // drawing even if a width lookup throws.
                m_grid.BeginUpdate();
                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        if (!column.Hidden)
                        {
                            // The per-column flag means a configured width is applied only once,
                            // so later widths set by the user or by AutoFitColumns are not
                            // overwritten on the next call.
                            if (!ColumnState.WidthUpdated(column))
                            {
                                // Widths are stored by the column's configured property name
                                // rather than by the grid column key.
                                int width = WorktableConfiguration.GetColumnWidth(m_grid.Config.GetPropertyName(column));
                                // special case for arc: default arc to default
                                if (m_grid.Config.GetPropertyName(column) == TargetCompound.AverageRawCountOrCPS && width < GridConfiguration.DefaultColumnWidth)
                                {
                                    // Only this column gets a floor: a stored width below
                                    // DefaultColumnWidth is raised to the default, while other
                                    // columns keep a narrower stored width.
                                    width = GridConfiguration.DefaultColumnWidth;
                                }
                                column.Width = width;
                                ColumnState.SetWidthUpdated(column, true);
                            }
                        }
                    }
                }
            }
            finally
            {
                m_grid.EndUpdate();
                Trace.WriteLineIf(ts.TraceInfo, "Finish - SetColumnsWidth", CatFinish);
            }
        }

        // --------------------------------------------------------------------------------
        internal void AutoFitColumns(bool forceall)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - AutoFitColumns", CatEnter);
            try
            {
                m_grid.BeginUpdate();
                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    // In Full mode, columns are sized group by group so that each group can also
                    // be given a minimum width.
                    if (m_grid.TableViewMode == IrTableViewMode.Full)
                    {
                        foreach (UltraGridGroup group in band.Groups)
                        {
                            int totalTextWidth = 0;
                            foreach (UltraGridColumn column in group.Columns)
                            {
                                if (!column.Hidden)
                                {
                                    if (forceall || !ColumnState.WidthUpdated(column))
                                    {
                                        column.PerformAutoResize(PerformAutoSizeType.VisibleRows, true);
                                        // do it one time for each column by default...but force all if refreshed
                                        ColumnState.SetWidthUpdated(column, true);
                                    }
                                    // Every visible column adds to the total, including columns
                                    // skipped because they were already sized.
                                    totalTextWidth += column.Width;
                                }
                            }
                            // For example, two visible columns of 30 and 40 give a total of 70; if
                            // DefaultColumnWidth is larger, the group is widened to it, otherwise
                            // its width is left unchanged.
                            if (totalTextWidth < GridConfiguration.DefaultColumnWidth)
                            {
                                group.Width = GridConfiguration.DefaultColumnWidth;
                            }
                        }
                    }
                    else
                    {
                        // Outside Full mode, groups are ignored and every visible column in the
                        // band is fitted directly, with no minimum width.
                        foreach (UltraGridColumn column in band.Columns)
                        {
                            if (!column.Hidden)
                            {
                                if (forceall || !ColumnState.WidthUpdated(column))
                                {
                                    column.PerformAutoResize(PerformAutoSizeType.VisibleRows, true);
                                    // do it one time for each column by default...but force all if refreshed
                                    ColumnState.SetWidthUpdated(column, true);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                m_grid.EndUpdate();
                Trace.WriteLineIf(ts.TraceInfo, "Finish - AutoFitColumns", CatFinish);
            }
        }

        /// <summary>
        /// These are trace categories that mark entry to and exit from the sizing routines.
        /// </summary>
        private const string CatBase = "TableViewBase";
        private const string CatEnter = "[ENTER] TableViewBase";
        private const string CatFinish = "[FINISH] TableViewBase";
        protected IrGridControl m_grid;
        /// <summary>
        /// Set and cleared only by SuspendListChanged and ResumeListChanged; starts false, so
        /// notifications pass through by default.
        /// </summary>
        private bool m_suspendListChanged = false;
    }
}
