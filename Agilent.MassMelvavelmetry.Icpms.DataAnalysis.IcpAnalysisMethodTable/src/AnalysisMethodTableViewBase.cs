/*
 * Provides the base for the data views that feed the analysis method grid. It wraps a DataTable
 * and holds the grid control that subclasses work with. Subclasses supply the property descriptors
 * through ITypedList and respond to navigation, highlight, command-end and configuration
 * callbacks. The base adds a helper that auto-sizes grid column widths and a flag that suppresses
 * list-changed notifications. It also has a factory that turns a property edit on a batch row into
 * a command.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using Quantitative = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    using System;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

    internal abstract class AnalysisMethodTableViewBase : DataView, ITypedList
    {
        internal abstract void OnNavigationChange();
        internal abstract void OnHighlightMethodInfo();
        internal abstract void OnCommandEnd();
        internal abstract void OnConfigApplied();
        private const string CatBase = "AnalysisMEthodTableViewBase";
        private const string CatEnter = "[ENTER] AnalysisMEthodTableViewBase";
        private const string CatFinish = "[FINISH] AnalysisMEthodTableViewBase";
        private bool m_suspendListChanged = false;
        #region Public Interface

        /// <summary>
        /// Initilization 
        /// </summary>
        internal abstract void Initialize();

        #region ITypedList impelmentation
        public abstract PropertyDescriptorCollection GetItemProperties(
            PropertyDescriptor[] listAccessors
            );
        #endregion


        #endregion Public Interface



        #region constructor / destructor / dispose

        /// <summary>
        /// Set by the constructor and cleared to null on disposal, so members that use it only work
        /// between those two points.
        /// </summary>
        protected AnalysisMethodGridControl m_grid = null;

        public AnalysisMethodTableViewBase(
            AnalysisMethodGridControl grid, DataTable table
            )
            : base(table)
        {
            this.m_grid = grid;
        }

        ~AnalysisMethodTableViewBase()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.m_grid = null;
            }
            base.Dispose(disposing);
        }
        #endregion constructor / destructor / dispose

        internal void AutoFitColumns(bool forceall)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - AutoFitColumns",
                CatEnter);
            try
            {
                // BeginUpdate is paired with EndUpdate in the finally block, so the grid resumes
                // painting even if a resize throws.
                m_grid.BeginUpdate ();
                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        if (!column.Hidden)
                        {
                            // Columns already marked as sized are skipped unless forceall is set,
                            // which keeps widths from earlier fits. Marking each column after
                            // resizing means later calls without forceall leave it alone.
                            if (forceall ||
                                !ColumnState.WidthUpdated(column))
                            {
                                column.PerformAutoResize(
                                    PerformAutoSizeType.VisibleRows
                                    );
                                ColumnState.SetWidthUpdated (column, true);
                            }
                        }
                    }
                }
            }
            finally
            {
                m_grid.EndUpdate ();

                Trace.WriteLineIf(ts.TraceInfo, "Finish - AutoFitColumns",
                    CatFinish);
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

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            // While the flag is set, notifications are dropped rather than queued. Consumers see
            // no changes made during suspension unless a new event is raised after resuming.
            if (!m_suspendListChanged)
            {
                base.OnListChanged(e);
            }
        }

        public static Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AppCommandBase
            CreateCommand (
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AppCommandContext context, 
                object component,
                string propertyName, 
                object value
            )
        {
            DataRowView view = component as DataRowView;
            // Returns null when the component is not a DataRowView or its row is not a batch row,
            // so callers must handle getting no command.
            if (null == view)
            {
                return null;
            }
            if (value is DBNull)
            {
                // DBNull becomes a plain null, so a cleared cell reaches the command as null.
                value = null;
            }
            if (view.Row is Quantitative.QuantitationDataSet.BatchRow)
            {
                return new CmdSetMethodSampleAttributes (context, propertyName, value);
            }
            return null;
        }
    }
}
