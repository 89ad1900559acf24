/*
 * Serves as a DataView base for worktable grids: subclasses supply column properties through
 * ITypedList and implement the batch, method and navigation hooks. It owns one suspend flag.
 * LargeDataSetChangeStart sets it, and LargeDataSetChangeEnd clears it. While the flag is set,
 * OnListChanged drops notifications and SuspendListChangedEvent reports true, so row lookups can
 * check it. The flag is a plain boolean, not a counter, so the first End clears any number of
 * earlier Starts. The two sizing methods walk every band inside BeginUpdate/EndUpdate and mark
 * each sized column through ColumnState, so later calls without forceall skip it.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal abstract class TableViewBase : DataView, ITypedList
    {
        #region TraceSwitch
        const string CatBase = "TableViewBase";
        const string CatEnter = "[ENTER] TableViewBase";
        const string CatFinish = "[FINISH] TableViewBase";
        #endregion

        /// <summary>
        /// Extra width added to LevelName columns, on top of the configured width in
        /// SetColumnsWidth and after auto-resize in AutoFitColumns.
        /// </summary>
        private const int LevelNameMargin = 3;

        protected WorktableGridControl m_grid;
        /// <summary>
        /// Set only by SuspendListChanged and cleared only by ResumeListChanged; read by
        /// OnListChanged and SuspendListChangedEvent.
        /// </summary>
        private Boolean m_suspendListChanged;

        internal abstract Boolean IsFlat { get; }

        internal abstract void Initialize(Boolean resetSort);

        #region Event
        internal abstract void OnBatchFileOpened();

        internal abstract void OnBatchFileClosed();

        internal abstract void OnSingleCompoundViewChanged();

        internal abstract void OnDisplayColumnChanged();

        internal abstract void OnConfigApplied();

        internal abstract void OnBatchFileClosing();

        internal abstract void OnMethodApplying();

        internal abstract void OnNavigateChange();

        internal abstract void OnCompoundKeyChange();

        internal abstract void OnCompoundKeySortTypeChange();

        internal abstract void OnTuneStepFilterChange();

        internal abstract void OnApplyMethodStarted();

        internal abstract void OnApplyMethodEnded();

        internal abstract void OnSimpleViewChanged();

        internal abstract void OnTableViewChanged();

        internal abstract void ScrollToCurrentElement();

        internal abstract void OnAddSamplesStart();

        internal abstract void OnAddSamplesEnd();

        #endregion

        public abstract PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors);

        protected TableViewBase(WorktableGridControl grid, DataTable table)
            : base(table)
        {
            m_grid = grid;
        }

        ~TableViewBase()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only explicit disposal drops the grid reference; the finalizer path (disposing
                // false) leaves fields alone.
                m_grid = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The base version only suspends notifications; overrides can add work but must keep Start
        /// and End paired.
        /// </summary>
        internal virtual void LargeDataSetChangeStart()
        {
            SuspendListChanged();
        }

        internal virtual void LargeDataSetChangeEnd()
        {
            ResumeListChanged();
        }

        internal Boolean SuspendListChangedEvent
        {
            get
            {
                return m_suspendListChanged;
            }
        }

        internal Boolean IsCommandRunning
        {
            get
            {
                return m_grid.IsCommandRunning;
            }
        }

        protected virtual void SuspendListChanged()
        {
            m_suspendListChanged = true;
        }

        protected virtual void ResumeListChanged()
        {
            m_suspendListChanged = false;
        }

        /// <summary>
        /// Notifications raised while suspended are discarded, not queued, and nothing here replays
        /// them on resume.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (!m_suspendListChanged)
            {
                base.OnListChanged(e);
            }
        }

        /// <summary>
        /// Sets widths from WorktableConfiguration, looked up by the column's property name, not
        /// from cell content. Hidden columns are skipped and left unmarked, so they are sized once
        /// shown. With forceall, columns already marked are resized again.
        /// </summary>
        internal void SetColumnsWidth(Boolean forceall)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - SetColumnsWidth", CatEnter);

            try
            {
                m_grid.BeginUpdate();

                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    foreach (var column in band.Columns)
                    {
                        // Range type cloumn can't be AutoSize, shall calculate the length manually.
                        // Flag for update is still set not thru PerformAutoResize function.
                        if (!column.Hidden)
                        {
                            if (forceall || !ColumnState.WidthUpdated(column))
                            {
                                // In a flat view, FinalAverageConcWrapper keeps its current width,
                                // yet it is still marked updated below, so later non-forced calls
                                // leave it alone too.
                                if (!(IsFlat && (WorktableGridControl.GetColumnName(column) == "FinalAverageConcWrapper")))
                                {
                                    Int32 width = WorktableConfiguration.GetColumnWidth(m_grid.Config.GetPropertyName(column)); ;
                                    // A configured width of 80 becomes 83 for the LevelName
                                    // column.
                                    if (WorktableGridControl.GetColumnName(column) == Schema.Batch.LevelName)
                                    {
                                        width = width + LevelNameMargin;
                                    }

                                    column.Width = width;
                                }
                                ColumnState.SetWidthUpdated(column, true);
                            }
                        }
                    }
                }
            }
            finally
            {
                // EndUpdate sits in finally, so the grid leaves update mode even if sizing throws.
                m_grid.EndUpdate();
                Trace.WriteLineIf(ts.TraceInfo, "Finish - SetColumnsWidth", CatFinish);
            }
        }

        /// <summary>
        /// Sizes columns to their content with PerformAutoResize rather than to configured widths.
        /// </summary>
        internal void AutoFitColumns(Boolean forceall)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - AutoFitColumns", CatEnter);

            try
            {
                m_grid.BeginUpdate();
                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    // In DetailView, columns are walked per group, and width sums only the columns
                    // resized in this call.
                    if (m_grid.TableViewMode == TableViewMode.DetailView)
                    {
                        foreach (UltraGridGroup group in band.Groups)
                        {
                            Int32 width = 0;

                            foreach (var column in group.Columns)
                            {
                                if (!column.Hidden)
                                {
                                    if (forceall || !ColumnState.WidthUpdated(column))
                                    {
                                        column.PerformAutoResize(PerformAutoSizeType.None, true);
                                        ColumnState.SetWidthUpdated(column, true);
                                        // The margin is added after the auto-resize, so LevelName
                                        // ends up wider than its content.
                                        if (WorktableGridControl.GetColumnName(column) == Schema.Batch.LevelName)
                                        {
                                            column.Width = column.Width + LevelNameMargin;
                                        }

                                        width += column.Width;
                                    }
                                }
                            }

                            // A group whose resized columns sum to less than DefaultColumnWidth is
                            // widened to it; otherwise the group width is left as is. A group
                            // whose columns were all skipped sums to 0 and so also gets the
                            // default.
                            if (width < GridConfiguration.DefaultColumnWidth)
                            {
                                group.Width = GridConfiguration.DefaultColumnWidth;
                            }
                        }
                    }
                    else
                    {
                        // In other modes every visible column in the band is content-sized. No
                        // LevelName margin or group adjustment applies here.
                        foreach (var column in band.Columns)
                        {
                            if (!column.Hidden)
                            {
                                if (forceall || !ColumnState.WidthUpdated(column))
                                {
                                    if (column.Band.Key == SchemaConsts.RelationFkTargetCompoundPeak)
                                    {
                                        column.PerformAutoResize(PerformAutoSizeType.None, true);
                                    }
                                    else
                                    {
                                        column.PerformAutoResize(PerformAutoSizeType.None, true);
                                    }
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
    }
}
