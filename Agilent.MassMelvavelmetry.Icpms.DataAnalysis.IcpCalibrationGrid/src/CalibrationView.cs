using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Text;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Infragistics.Win;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// DataView class for calibration grid table
    /// </summary>
    internal class CalibrationView : CalibrationTableViewBase, ITypedList, System.Collections.ICollection, System.Collections.IEnumerable
    {
        #region non-public members
        /// <summary>
        /// Trace categories mark entry and exit of each handler so the two lines of one call can be
        /// paired in the trace output.
        /// </summary>
        private const string CatBase = "CalibrationView";
        private const string CatEnter = "[ENTER] CalibrationView";
        private const string CatFinish = "[FINISH] CalibrationView";
        private const string CatVerbose = "[VERBOSE] CalibrationView";
        #endregion non-public members

        #region Construction
        /// <summary>
        /// Ctor - Initializes a new CalibrationTableViewAdapter for the given calibration grid
        /// <param name="grid">The calibration grid</param>
        /// </summary>
        internal CalibrationView(CalibrationGridControl grid)
            : base(grid, grid.DataNavigator.PresentationState.Context.BatchDataSet.Calibration)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Count for ICollection
        /// </summary>
        int System.Collections.ICollection.Count
        {
            get
            {
                // Dispose in the base class sets the grid to null, so after disposal the view
                // reports an empty list to binding code instead of throwing.
                if (m_grid == null) return 0;

                // While the grid is suspending, binding sees an empty list, so the grid does not
                // read rows that are about to be replaced.
                if (m_grid.IsSuspending) return 0;
                // Count here is the DataView count, which already reflects the batch RowFilter.
                return Count;
            }
        }
        #endregion Construction

        #region CalibrationTableViewAdapterBase Members
        /// <summary>
        /// Render for setting up the grid
        /// </summary>
        internal override void Initialize()
        {
            // The filter is set before the configuration is applied, so the configuration works on
            // rows of the current batch only.
            UpdateFilters();
            m_grid.Config.ApplyTo(m_grid);
        }

        /// <summary>
        /// Update view filters
        /// </summary>
        private void UpdateFilters()
        {
            StringBuilder filter = new StringBuilder();
            // With batch id 7 this gives "<batch column>=7 AND <sample column> >= 0". Rows of
            // other batches, and rows whose sample id is negative, are hidden.
            filter.AppendFormat("{0}={1} AND {2} >= 0", SchemaConsts.BatchBatchID, m_grid.DataNavigator.BatchId, SchemaConsts.BatchSampleID);
            RowFilter = filter.ToString();
        }

        /// <summary>
        /// Keeps only the calibration-table descriptors of the
        /// BaseCalibrationTablePropertyDescriptor type and drops everything else. The collection
        /// passed in must accept Clear and Add.
        /// </summary>
        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);
            List<PropertyDescriptor> desReserved = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor des in properties)
            {
                BaseCalibrationTablePropertyDescriptor baseDes = des as BaseCalibrationTablePropertyDescriptor;
                if (baseDes == null)
                {
                    continue;
                }

                if (SchemaConsts.CalibrationTableName == baseDes.Name)
                {
                    desReserved.Add(baseDes);
                }
            }

            // The reserved descriptors are gathered first because the collection cannot be changed
            // while the foreach above is still walking it.
            properties.Clear();

            foreach (PropertyDescriptor des in desReserved)
            {
                properties.Add(des);
            }

            Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);
        }

        /// <summary>
        /// Overrides GetItemProperties method
        /// </summary>
        /// <returns>Customize CalibrationView item properties</returns>
        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            // A fresh DataView over the same table supplies the plain column descriptors. It is
            // disposed on exit, but the descriptors returned from it are still used afterwards.
            using (DataView view = new DataView(Table))
            {
                ITypedList typedList = view;
                PropertyDescriptorCollection props = typedList.GetItemProperties(list);

                // The descriptors are copied into a new collection built from an array, so that
                // Add and Remove below work on a collection this method owns.
                PropertyDescriptor[] props2 = new PropertyDescriptor[props.Count];
                props.CopyTo(props2, 0);
                PropertyDescriptorCollection props3 = new PropertyDescriptorCollection(props2);

                // Computed columns are added only for the top-level band (list is null).
                // Child-band requests get the plain table columns.
                if (list == null)
                {
                    // Each check makes repeated calls idempotent, so a column is never added twice
                    // when the grid asks for properties again.
                    if (props3["Rjct"] == null)
                    {
                        props3.Add(new RjctPropertyDescriptor(m_grid));
                    }
                    
                    if (props3[LevelNamePropertyDescriptor.ColName] == null)
                    {
                        props3.Add(new LevelNamePropertyDescriptor(m_grid));
                    }
                    if (props3[LevelConcentrationPropertyDescriptor.ColName] == null)
                    {
                        props3.Add(new LevelConcentrationPropertyDescriptor(m_grid));
                    }
                    // A plain column is swapped for its wrapper only when it is not already
                    // wrapped. Remove followed by Add moves the column to the end of the
                    // collection.
                    if (props3[Calibration.CalculatedConc] != null
                            && !(props3[Calibration.CalculatedConc] is CalculatedConcPropertyDescriptor))
                    {
                        // Replace the CalculatedConc property descriptor
                        props3.Remove(props3[Calibration.CalculatedConc]);
                        props3.Add(new CalculatedConcPropertyDescriptor(m_grid));
                    }

                    if (props3[SchemaConsts.CalibrationLevelResponse] != null
                            && !(props3[SchemaConsts.CalibrationLevelResponse] is LevelResponsePropertyDescriptor))
                    {
                        props3.Remove(props3[SchemaConsts.CalibrationLevelResponse]);
                        props3.Add(new LevelResponsePropertyDescriptor(m_grid));
                    }

                    if (props3[Calibration.LevelResponseFactor] != null
                            && !(props3[Calibration.LevelResponseFactor] is ResponseFactorPropertyDescriptor))
                    {
                        props3.Remove(props3[Calibration.LevelResponseFactor]);
                        props3.Add(new ResponseFactorPropertyDescriptor(m_grid));
                    }

                    if (props3[Calibration.DetectorMode] != null
                        && !(props3[Calibration.DetectorMode] is CalibrationDetectorModePropertyDescriptor))
                    {
                        props3.Remove(props3[Calibration.DetectorMode]);
                        props3.Add(new CalibrationDetectorModePropertyDescriptor(m_grid));
                    }
                }

                // Without a batch the target-compound relation is dropped, so the grid builds no
                // child band with nothing behind it.
                if (!m_grid.DataNavigator.PresentationState.HasBatch)
                {
                    PropertyDescriptor targetDes3 = props3[SchemaConsts.RelationFkTargetCompoundCalibration];

                    if (targetDes3 != null)
                    {
                        props3.Remove(targetDes3);
                    }
                }

                return props3;
            }
        }

        /// <summary>
        /// Trigger event method for the opening of batch.
        /// </summary>
        internal override void OnBatchFileOpened()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnBatchFileOpened", CatEnter);
            // Notify the grid to setup columns
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            Initialize();

            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnBatchFileOpened", CatFinish);
        }

        /// <summary>
        /// Raises a reset so that the grid can respond to the closing batch,
        /// then suspends list changed events.
        /// </summary>
        internal override void OnBatchFileClosing()
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnBatchFileClosing", CatEnter);
            // The reset is raised while events still flow, so the grid sees it. Only after that
            // are events suppressed for the rest of the close.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
            SuspendListChanged();
            Trace.WriteLineIf(ts.TraceInfo, "OnBatchFileClosing", CatFinish);
        }

        /// <summary>
        /// Trigger event method for the closing of batch.
        /// </summary>
        internal override void OnBatchFileClosed()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnBatchFileClosed", CatEnter);
            // Events are resumed first; if the deleted notice were raised while suspended,
            // OnListChanged would drop it.
            ResumeListChanged();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorDeleted, 0));
            // Rebuilds the filter with the navigator's current batch id after the close.
            UpdateFilters();

            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnBatchFileClosed", CatFinish);
        }

        /// <summary>
        /// Event handler for single compound view changed to update properties
        /// </summary>
        internal override void OnSingleCompoundViewChanged()
        {
            OnDisplayColumnChanged();
            m_grid.Config.ApplyTo(m_grid);
        }

        /// <summary>
        /// Event handler for a change of the displayed columns.
        /// </summary>
        internal override void OnDisplayColumnChanged()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnDisplayColumnChanged", CatEnter);

            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnDisplayColumnChanged", CatFinish);
        }

        /// <summary>
        /// Configuration are applied to the status grid.
        /// This method needs to be overridden to support grid config extensions.
        /// </summary>
        internal override void OnConfigApplied()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnConfigApplied", CatEnter);
            // Sets widths only on visible columns that have not already been sized, so widths set
            // earlier are kept.
            SetColumnsWidth(false);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnConfigApplied", CatFinish);
        }

        /// <summary>
        /// Trigger event handler for the creating of new batch file;
        /// </summary>
        internal override void OnBatchFileCreated()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnBatchFileCreated", CatEnter);
            // Notify the grid to setup columns
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            Initialize();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnBatchFileCreated", CatFinish);
        }

        /// <summary>
        /// Trigger event method for applying method procedure.
        /// The current implemenation do nothing and just give an inherited platform for
        /// the view that may be interested this event
        /// </summary>
        internal override void OnMethodApplying()
        {
        }

        /// <summary>
        /// Event handler for the applying method procedure.
        /// The current implemenation do nothing and just give an inherited platform for
        /// the view that may be interested this event
        /// </summary>
        internal override void OnMethodApplied()
        {
        }

        /// <summary>
        /// Refresh calibration table when navigate to certain interest object changed.
        /// </summary>
        internal override void OnNavigateChange()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnNavigateChange", CatEnter);
            m_grid.RefreshFilters();
            Trace.WriteLineIf(ts.TraceInfo, "Fifinish - OnNavigateChange", CatFinish);
        }

        /// <summary>
        /// Refresh calibration table when key change happens
        /// </summary>
        internal override void OnCompoundKeyChange()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnCompoundKeyChange", CatEnter);
            m_grid.RefreshFilters();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnCompoundKeyChange", CatFinish);
        }

        /// <summary>
        /// Event handler for tune view to update related properties
        /// </summary>
        internal override void OnTuneStepFilterChange()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnTimeSegmentFilterChange", CatEnter);
            m_grid.Config.ApplyTo(m_grid);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnTimeSegmentFilterChange", CatFinish);
        }
        #endregion CalibrationTableViewAdapterBase Members

        internal override void OnApplyMethodStarted()
        {
            //do nothing
        }

        internal override void OnApplyMethodEnded()
        {
            // After a method is applied, the response column caption is converted again.
            m_grid.Config.ResponseCaptionConverter();
        }

        internal void ListChangeView()
        {
            // BeginUpdate/EndUpdate keep the grid from repainting while it rebuilds its columns.
            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();
        }

        internal override void LargeDataSetChangeEnd()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - LargeDataSetChangeEnd", CatEnter);
            m_grid.BeginUpdate();
            // This override raises a reset inside an update bracket and does not call the base
            // implementation.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
            m_grid.EndUpdate();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - LargeDataSetChangeEnd", CatFinish);
        }

        internal void OnAnalyzeStart()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalyzeStart", CatEnter);
            m_grid.BeginUpdate();
            // A reset at analysis start makes the grid rebind its rows while the update bracket
            // holds painting.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
            m_grid.EndUpdate();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnlayzeStart", CatFinish);
        }

        internal void OnAnalyzeEnd()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalyzeEnd", CatEnter);
            m_grid.BeginUpdate();
            // Deleted then Added makes the grid drop and rebuild its columns, so the wrapper
            // descriptors are requested again after reanalysis.
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorDeleted, 0));
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));

            m_grid.EndUpdate();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnalyzeEnd", CatFinish);
        }
    }
}
