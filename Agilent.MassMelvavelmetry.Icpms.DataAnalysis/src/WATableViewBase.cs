/*
 * Abstract DataView base for the worklist actions table. It binds a DataTable for the grid and
 * exposes its columns through ITypedList, while subclasses supply Initialize, the command hooks
 * and the property descriptors. It also sizes the grid's visible columns, either from configured
 * widths or by auto-fitting them to the visible rows. A flag lets subclasses drop ListChanged
 * notifications while it is set.
 */
using System.ComponentModel;
using System.Data;
using System.Diagnostics;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.WASchema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Base view for the worklist actions table.
    /// </summary>
    internal abstract class WATableViewBase : System.Data.DataView, ITypedList
    {
        #region Constants

        private const string CatBase = nameof(WATableViewBase);
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;

        // Width of the path column (in pixels): 250 seems about right for typical paths
        // Make it 500 so there will be more room to see the full path right away.
        private const int PathColumn_MinSize = 500;

        #endregion Constants

        #region Overridable Methods

        internal abstract void Initialize();
        internal abstract void OnCommandStart();
        internal abstract void OnCommandEnd();

        #region ITypedList Members

        public abstract PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors);

        #endregion

        #endregion Overridable Methods

        /// <summary>
        /// Constructor that initializes the view.
        /// </summary>
        /// <param name="grid"></param>
        public WATableViewBase(WATableGridControl grid, DataTable table)
            : base(table)
        {
            // The grid is needed by the sizing methods, which work on its display layout.
            m_grid = grid;
        }

        ~WATableViewBase()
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

        /// <summary>
        /// Gives each visible column in every band its configured width from
        /// MethodTableConfiguration. Unless forceall is true, columns already marked as
        /// width-updated keep their current width, and each column sized here is then marked.
        /// Begin/EndUpdate batch the repaint, and the finally block ends the update even if a width
        /// lookup throws.
        /// </summary>
        internal void SetColumnsWidth(bool forceall)
        {
            Trace.WriteLineIf(ts.TraceInfo,
                    "Enter - AutoFitColumns", CatEnter);

            try
            {
                m_grid.BeginUpdate();

                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        if (!column.Hidden)
                        {
                            if (forceall || !Grid.ColumnState.WidthUpdated(column))
                            {

                                int size = MethodTableConfiguration.GetColumnWidth(column.PropertyDescriptor.Name);
                                column.Width = size;
                                Grid.ColumnState.SetWidthUpdated(column, true);
                            }
                        }
                    }
                }
            }
            finally
            {
                m_grid.EndUpdate();
                Trace.WriteLineIf(ts.TraceInfo,
                       "Finish - AutoFitColumns", CatFinish);

            }
        }

        /// <summary>
        /// Works like SetColumnsWidth, but sizes each column to its content in the visible rows and
        /// then widens the Path column to at least PathColumn_MinSize. Example: a Path column
        /// auto-fitted to 320 becomes 500, while one fitted to 640 stays 640.
        /// </summary>
        internal void AutoFitColumns(bool forceall)
        {
            Trace.WriteLineIf(ts.TraceInfo,
                    "Enter - AutoFitColumns", CatEnter);

            try
            {
                m_grid.BeginUpdate();

                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        if (!column.Hidden)
                        {
                            if (forceall || !Grid.ColumnState.WidthUpdated(column))
                            {
                                column.PerformAutoResize(PerformAutoSizeType.VisibleRows, true);

                                if ((column.PropertyDescriptor.Name == WADataSet.Worklist.Path) && (column.Width < PathColumn_MinSize))
                                {
                                    column.Width = PathColumn_MinSize;
                                }

                                Grid.ColumnState.SetWidthUpdated(column, true);
                            }
                        }
                    }
                }
            }
            finally
            {
                m_grid.EndUpdate();
                Trace.WriteLineIf(ts.TraceInfo,
                        "Finish - AutoFitColumns", CatFinish);

            }
        }
       

        /// <summary>
        /// Set by the constructor and nulled on dispose, so the sizing methods cannot be used after
        /// the view is disposed.
        /// </summary>
        protected WATableGridControl m_grid;

        #region ListChanged Suspend/Resume

        // Row cut and paste operations in particular can fire off yards
        // of ListChanged events
        internal bool SuspendListChangedEvent
        {
            get
            {
                return m_suspendListChanged;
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
        /// While the flag is set, notifications are dropped rather than queued. ResumeListChanged
        /// only clears the flag and replays nothing.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (!m_suspendListChanged)
            {
                base.OnListChanged(e);
            }
        }

        private bool m_suspendListChanged;

        #endregion
    }
}
