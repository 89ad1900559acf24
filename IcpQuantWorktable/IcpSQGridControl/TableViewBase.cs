using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{
    /// <summary>
    /// Data view behind the semi-quant grid (flat and nested views): holds back list-change
    /// notices during bulk changes and sizes grid columns. Written from its callers in this folder
    /// (the views of src/ and IcpIRGridControl/ have the same base for their own grids).
    /// </summary>
    internal abstract class TableViewBase : DataView, ITypedList
    {
        private const string CatEnter = "[ENTER] TableViewBase";
        private const string CatFinish = "[FINISH] TableViewBase";

        protected SQGridControl m_grid;
        private bool m_suspendListChanged;

        protected TableViewBase(SQGridControl grid, DataTable table)
            : base(table)
        {
            m_grid = grid;
        }

        internal abstract bool IsFlat { get; }
        internal abstract void Initialize(bool resetSort);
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
        public abstract PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_grid = null;
            }
            base.Dispose(disposing);
        }

        internal virtual void LargeDataSetChangeStart()
        {
            SuspendListChanged();
        }

        internal virtual void LargeDataSetChangeEnd()
        {
            ResumeListChanged();
        }

        internal bool SuspendListChangedEvent
        {
            get { return m_suspendListChanged; }
        }

        internal bool IsCommandRunning
        {
            get { return m_grid.IsCommandRunning; }
        }

        protected virtual void SuspendListChanged() { m_suspendListChanged = true; }

        protected virtual void ResumeListChanged() { m_suspendListChanged = false; }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (!m_suspendListChanged)
                base.OnListChanged(e);
        }

        /// <summary>
        /// Gives each visible column not yet sized its configured width.
        /// </summary>
        internal void SetColumnsWidth(bool forceall)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - SetColumnsWidth", CatEnter);
            try
            {
                m_grid.BeginUpdate();
                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        if (!column.Hidden && (forceall || !ColumnState.WidthUpdated(column)))
                        {
                            column.Width = WorktableConfiguration.GetColumnWidth(m_grid.Config.GetPropertyName(column));
                            ColumnState.SetWidthUpdated(column, true);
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

        /// <summary>
        /// Auto-sizes visible columns to their content; in the flat view, where the columns sit
        /// in groups, a group is kept at least the default column width.
        /// </summary>
        internal void AutoFitColumns(bool forceall)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - AutoFitColumns", CatEnter);
            try
            {
                m_grid.BeginUpdate();
                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    if (m_grid.TableViewMode == SQTableViewMode.Flat)
                    {
                        foreach (UltraGridGroup group in band.Groups)
                        {
                            int width = 0;
                            foreach (UltraGridColumn column in group.Columns)
                            {
                                if (!column.Hidden && (forceall || !ColumnState.WidthUpdated(column)))
                                {
                                    column.PerformAutoResize(PerformAutoSizeType.VisibleRows, true);
                                    ColumnState.SetWidthUpdated(column, true);
                                    width += column.Width;
                                }
                            }
                            if (width < GridConfiguration.DefaultColumnWidth)
                            {
                                group.Width = GridConfiguration.DefaultColumnWidth;
                            }
                        }
                    }
                    else
                    {
                        foreach (UltraGridColumn column in band.Columns)
                        {
                            if (!column.Hidden && (forceall || !ColumnState.WidthUpdated(column)))
                            {
                                column.PerformAutoResize(PerformAutoSizeType.VisibleRows, true);
                                ColumnState.SetWidthUpdated(column, true);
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
