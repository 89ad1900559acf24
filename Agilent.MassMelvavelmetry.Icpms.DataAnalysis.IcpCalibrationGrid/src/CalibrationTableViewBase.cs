using System.ComponentModel;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Abstract base DataView class for calibration table
    /// </summary>
    internal abstract class CalibrationTableViewBase : DataView, ITypedList
    {
        #region non-public members
        private const string CatBase = "CalibrationTableViewBase";
        private const string CatEnter = "[ENTER] CalibrationTableViewBase";
        private const string CatFinish = "[FINISH] CalibrationTableViewBase";

        /// <summary>
        /// Set to null on dispose, so members called after disposal must check it.
        /// </summary>
        protected CalibrationGridControl m_grid;
        private bool m_suspendListChanged;
        #endregion non-public members

        #region Construction
        /// <summary>
        /// The view wraps the whole calibration table. Derived views narrow it with a RowFilter.
        /// </summary>
        protected CalibrationTableViewBase(CalibrationGridControl grid, DataTable table) : base(table)
        {
            m_grid = grid;
        }

        ~CalibrationTableViewBase()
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
        #endregion Construction

        #region Properites

        /// <summary>
        /// To escape the PropertyDescriptor filling suspend issue during a large dataset changing.
        /// Calibration Grid usually deletes large level rows and inserts a bunch dataset into it,
        /// which results in filling lots of PropertyDescriptors into CalibrationView layer.
        /// When the value of IsSuspending is true, functions like GetProperties,GetValue won't be fired.
        /// This may lead to application stacking.
        /// </summary>
        internal virtual void LargeDataSetChangeStart()
        {
            SuspendListChanged();
        }

        internal virtual void LargeDataSetChangeEnd()
        {
            ResumeListChanged();
        }

        #endregion Properites

        internal abstract void Initialize();

        internal abstract void OnBatchFileOpened();
        internal abstract void OnBatchFileClosed();

        /// <summary>
        /// Event handler for single compound view changed
        /// </summary>
        internal abstract void OnSingleCompoundViewChanged();

        /// <summary>
        /// Event handler for a change of the displayed columns
        /// </summary>
        internal abstract void OnDisplayColumnChanged();

        /// <summary>
        /// Event handler for the grid configuration being applied
        /// </summary>
        internal abstract void OnConfigApplied();

        internal abstract void OnBatchFileCreated();
        internal abstract void OnBatchFileClosing();

        /// <summary>
        /// Returns the item properties of the view
        /// </summary>
        public abstract PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list);

        /// <summary>
        /// The forceall flag does not change which columns are sized here. Only visible columns
        /// without the width-updated flag get their configured width.
        /// </summary>
        internal void SetColumnsWidth(bool forceall)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - SetColumnsWidth", CatEnter);
            try
            {
                // The try/finally makes sure EndUpdate runs even if a width lookup throws, so the
                // grid is not left suspended.
                m_grid.BeginUpdate();
                int columnWidth;
                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        if (!(column.Hidden))
                        {
                            // The flag stays set after sizing, so later calls keep a width the
                            // user has changed.
                            if (!(ColumnState.WidthUpdated(column)))
                            {
                                // The width is looked up by descriptor name, so wrapper columns
                                // get widths under their wrapper names.
                                columnWidth = CalCurveConfiguration.GetColumnWidth(column.PropertyDescriptor.Name);
                                column.Width = columnWidth;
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

        internal void AutoFitColumns(bool forceall)
        {

            Trace.WriteLineIf(ts.TraceInfo, "Enter - AutoFitColumns", CatEnter);
            try
            {
                m_grid.BeginUpdate();

                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        if (!(column.Hidden))
                        {
                            // With forceall, columns already sized are auto-fitted again. Without
                            // it, only unsized columns are fitted.
                            if (forceall || !(ColumnState.WidthUpdated(column)))
                            {
                                column.PerformAutoResize(PerformAutoSizeType.None, true);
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
        /// While suspended, events are dropped rather than queued, so callers raise a Reset or a
        /// property notice after resuming.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (!m_suspendListChanged)
            {
                base.OnListChanged(e);
            }
        }

        /// <summary>
        /// Event handler for the change of applying method
        /// procedure
        /// </summary>
        internal abstract void OnMethodApplying();

        /// <summary>
        /// Event handler for the change of applying method
        /// procedure
        /// </summary>
        internal abstract void OnMethodApplied();
 
        /// <summary>
        /// Event handler for navigate level changed to update calibration
        /// table related properties
        /// </summary>
        internal abstract void OnNavigateChange();

        /// <summary>
        /// Event handler for compound key changed to update
        /// related properties
        /// </summary>
        internal abstract void OnCompoundKeyChange();

        /// <summary>
        /// Event handler for tune view to update related properties
        /// </summary>
        internal abstract void OnTuneStepFilterChange();

        internal abstract void OnApplyMethodStarted();

        internal abstract void OnApplyMethodEnded();
    }
}
