/*
 * Wraps a grid-bound DataTable in a DataView that also serves as an ITypedList, and leaves the
 * column descriptors and the reactions to view events to subclasses. It holds the grid it serves,
 * which AutoFitColumns resizes between BeginUpdate and EndUpdate. ListChanged notifications can be
 * held back through a flag that subclasses set and clear.
 */
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal abstract class IntegTableViewBase : DataView, ITypedList
    {
        private const string CatBase = "IntegTableViewBase";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;

        /// <summary>
        /// After auto-resize, the integration parameters column gets SortCursorWidth added to its
        /// fitted width. Retention time is raised to at least 50, and area and height to at least
        /// 67.
        /// </summary>
        private const int SortCursorWidth = 10;
        private const int DefaultRTColumnWidth = 50;
        private const int DefaultAreaColWidth = 67;
        private const int DefaultHeightColWidth = 67;

        /// <summary>
        /// Set by the constructor and cleared by Dispose(true), and AutoFitColumns dereferences it,
        /// so that method must not run after disposal.
        /// </summary>
        protected IntegrationTableGridControl m_grid = null;
        private bool m_suspendListChanged = false;

        internal abstract void Initialize();
        internal abstract void OnHighlightMethodInfo();
        internal abstract void OnCommandStart();
        internal abstract void OnCommandEnd();
        internal abstract void OnConfigApplied();
        internal abstract void OnOpenStdDataStart();
        internal abstract void OnOpneStdDataEnd();

        public abstract PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list);

        #region "Constructor / Destructor"
        public IntegTableViewBase(IntegrationTableGridControl grid, DataTable table)
            : base(table)
        {
            m_grid = grid;
        }

        ~IntegTableViewBase()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_grid = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Unless forceall is true, columns already marked width-updated in ColumnState are
        /// skipped, so a later call sizes only columns it has not yet touched. Example: an Area
        /// column fitted to 40 is raised to 67, while one fitted to 90 stays 90. Either way the
        /// column is then marked, and the next non-forced call leaves it alone.
        /// </summary>
        internal void AutoFitColumns(bool forceall)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - AutoFitColumns", CatEnter);
            try
            {
                // Pairing this with EndUpdate in the finally block stops per-column repaints and
                // makes sure updating resumes even if a resize throws.
                m_grid.BeginUpdate();
                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        if (column.Hidden)
                            continue;
                        if (!forceall && ColumnState.WidthUpdated(column))
                            continue;

                        column.PerformAutoResize(PerformAutoSizeType.VisibleRows, true);
                        string name = column.PropertyDescriptor.Name;
                        if (name == TargetCompound.IntegrationParameters)
                            column.Width += SortCursorWidth;
                        if (name == Peak.RetentionTime && column.Width < DefaultRTColumnWidth)
                            column.Width = DefaultRTColumnWidth;
                        if (name == Peak.Area && column.Width < DefaultAreaColWidth)
                            column.Width = DefaultAreaColWidth;
                        if (name == Peak.Height && column.Width < DefaultHeightColWidth)
                            column.Width = DefaultHeightColWidth;
                        ColumnState.SetWidthUpdated(column, true);
                    }
                }
            }
            finally
            {
                m_grid.EndUpdate();
                Trace.WriteLineIf(ts.TraceInfo, "Finish - AutoFitColumns", CatFinish);
            }
        }

        internal bool SuspendListChangedEvent
        {
            get { return m_suspendListChanged; }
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
        /// While suspended, each notification is dropped, not queued. The base ResumeListChanged
        /// only clears the flag and replays nothing, so a caller that needs the grid refreshed must
        /// raise its own event afterwards.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (!m_suspendListChanged)
                base.OnListChanged(e);
        }
    }
}
