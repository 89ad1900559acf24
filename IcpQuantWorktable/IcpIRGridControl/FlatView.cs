/*
 * Shows the sample rows of the navigator's current batch in the grid as one flat table. The
 * columns come from the batch table and, for each target compound that has IRUsedFlag set, from
 * its target compound, peak, IR denominator and IR replicate rows. UpdateFilters narrows the
 * inherited rows to one batch, and InitProperties then builds descriptors from the dataset schema
 * and from the first visible row's child rows. GetItemProperties hands those descriptors to the
 * grid. The overridden notification handlers rebuild m_properties, announce the change through
 * OnListChanged between BeginUpdate and EndUpdate, and reapply the grid config. The row filter
 * must be set before InitProperties runs, because the compound columns depend on which row is
 * first.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Diagnostics;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl
{
    /// <summary>
    /// Flat binding source for the IR grid: both the ICollection count and the item properties it
    /// reports are tuned so the grid sees a single band whose columns fan out per compound, peak,
    /// denominator and replicate.
    /// </summary>
    class FlatView: TableViewBase, IList
    {
        #region private data

        /// <summary>
        /// Trace categories: handlers log entry under CatEnter and exit under CatFinish, and the
        /// inherited ts switch decides whether anything is written.
        /// </summary>
        const string CatBase = "FlatTableView in IR";
        const string CatEnter = "[ENTER] " + CatBase;
        const string CatFinish = "[FINISH] " + CatBase;
        const string CatVerbose = "[VERBOSE] " + CatBase;

        /// <summary>
        /// Column descriptors exposed to the grid; between calls to ClearProperties they only grow,
        /// since InitProperties appends names not yet present.
        /// </summary>
        PropertyDescriptorCollection m_properties;
        #endregion  //  private data

        #region constructor

        internal FlatView(IrGridControl grid)
            : base( grid,  ((QuantitationDataSet)grid.DataNavigator.PresentationState.Context.BatchDataSet).Batch)
        {
            // The array constructor gives a writable collection, which the Add and Clear calls in
            // this class need.
            m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }

        #endregion  //  constructor

        #region IDisposable interface

        /// <summary>
        /// Clears the descriptors and drops the grid reference; afterwards ICollection.Count
        /// reports 0 because m_grid is null.
        /// </summary>
        protected override void Dispose( bool disposing)
        {
            if( disposing )
            {
                m_properties.Clear();
                m_grid = null;
            }
            base.Dispose(disposing);
        }

        #endregion  //IDisposable interface

        #region IListSource interface

        /// <summary>
        /// Explicit implementation for list consumers: it reports no rows while there is no grid or
        /// while the grid is suspending, so binding does not read rows during those phases;
        /// otherwise it is the inherited count.
        /// </summary>
        int ICollection.Count
        {
            get
            {
                if (m_grid == null)
                    return 0;
                else if (m_grid.IsSuspending)
                {
                    return 0;
                }
                else
                    return base.Count;
            }
        }

        /// <summary>
        /// A non-null accessor list asks for the properties of a child list; returning an empty set
        /// keeps the grid from building child bands, so the view stays flat and every column comes
        /// from m_properties.
        /// </summary>
        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            if (list != null)
            {
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }
            else
            {
                return m_properties;
            }
        }
        #endregion  //  IListSource interface

        #region override/new functions
        internal override bool IsFlat
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Full rebuild: filter rows to the current batch, drop all but the retained descriptors,
        /// rebuild them, tell the grid, then reapply config and column widths, optionally clearing
        /// the sort.
        /// </summary>
        internal override void Initialize(bool resetSort)
        {
            // Must come before InitProperties, which reads the first filtered row to decide which
            // compound columns exist.
            UpdateFilters();
            // After clearing, only descriptors named BatchTableName survive, so InitProperties
            // re-adds almost every column and thereby drops columns for compounds no longer
            // present.
            ClearProperties(m_properties);
            InitProperties();
            m_grid.BeginUpdate();
            // A single PropertyDescriptorAdded event with index 0 announces the whole schema
            // change; BeginUpdate/EndUpdate around it keep the grid from repainting mid-rebuild.
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            // Applying config after the schema change lets it act on the newly created grid
            // columns; SetColumnsWidth then sizes them.
            m_grid.Config.ApplyTo(m_grid);
            SetColumnsWidth(true);
            if (resetSort)
            {
                m_grid.ResetSort();
            }
        }

        /// <summary>
        /// Builds a "column=value" row filter. For example, with BatchId 3 the filter is the batch
        /// id column name followed by "=3", leaving only that batch's rows.
        /// </summary>
        private void UpdateFilters()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}={1}", SchemaConsts.BatchBatchID, m_grid.DataNavigator.BatchId);
            RowFilter = sb.ToString();
        }

        /// <summary>
        /// Empties the collection except for descriptors whose Name equals BatchTableName, which
        /// are put back in their original order. Each entry is cast to WorktablePropertyDescriptor
        /// before its name is read.
        /// </summary>
        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);
            //
            // Save the batch table properties
            List<PropertyDescriptor> compoundProperties = new List<PropertyDescriptor>();
            WorktablePropertyDescriptor pd;

            foreach (PropertyDescriptor prop in properties)
            {
                pd = prop as WorktablePropertyDescriptor;
                if (SchemaConsts.BatchTableName == pd.Name)
                {
                    compoundProperties.Add(pd);
                }
            }

            properties.Clear();

            foreach (PropertyDescriptor prop in compoundProperties)
            {
                properties.Add(prop);
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);
        }

        /// <summary>
        /// Visible columns are read from config before Initialize, because InitProperties asks the
        /// band configs which columns are visible; the sort is reset for the new file.
        /// </summary>
        internal override void OnBatchFileOpened()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnBatchFileOpened", CatEnter);
            m_grid.Config.ReadVisibleColumns( true);
            Initialize(true);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnBatchFileOpened", CatFinish);
        }

        /// <summary>
        /// Empties the table while the file closes: the batch filter matches only batch id -1, so
        /// with no matching row Count is 0 and InitProperties builds just the batch columns with no
        /// compound columns.
        /// </summary>
        internal override void OnBatchFileClosing()
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnBatchFileClosing", CatEnter);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}=-1", SchemaConsts.BatchBatchID);
            RowFilter = sb.ToString();

            ClearProperties(m_properties);
            InitProperties();
            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();
            m_grid.Config.ApplyTo(m_grid);
            Trace.WriteLineIf(ts.TraceInfo, "OnBatchFileClosing", CatFinish);
        }

        /// <summary>
        /// Same sequence as OnBatchFileClosing, plus a forced column width update once the file is
        /// closed.
        /// </summary>
        internal override void OnBatchFileClosed()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnBatchFileClosed", CatEnter);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}=-1", SchemaConsts.BatchBatchID);
            RowFilter = sb.ToString();

            ClearProperties(m_properties);
            InitProperties();
            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();
            m_grid.Config.ApplyTo(m_grid);
            SetColumnsWidth(true);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnBatchFileClosed", CatFinish);
        }

        /// <summary>
        /// Incremental update: ClearProperties is not called, so newly visible columns are appended
        /// but descriptors for columns just hidden stay; the grid is notified only when
        /// InitProperties reports an addition.
        /// </summary>
        internal override void OnDisplayColumnChanged()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnDisplayColumnChanged", CatEnter);
            if (InitProperties())
            {
                m_grid.BeginUpdate();
                OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
                m_grid.EndUpdate();
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnDisplayColumnChanged", CatFinish);
        }

        /// <summary>
        /// Rebuilds the descriptors for the changed view, then reapplies config so the grid's
        /// column layout follows the new set.
        /// </summary>
        internal override void OnSingleCompoundViewChanged()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnSingleCompoundViewChanged", CatEnter);
            OnDisplayColumnChanged();
            //
            // now apply config
            m_grid.Config.ApplyTo(m_grid);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnSingleCompoundViewChanged", CatFinish);
        }

        /// <summary>
        /// Called after config is applied; widths are updated without forcing.
        /// </summary>
        internal override void OnConfigApplied()
        {
            SetColumnsWidth(false);
        }

        /// <summary>
        /// Suspends list-change notifications for the duration of method application;
        /// OnApplyMethodEnded resumes them.
        /// </summary>
        internal override void OnMethodApplying()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnMethodApplying", CatEnter);
            SuspendListChanged();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnMethodApplying", CatFinish);
        }

        /// <summary>
        /// Makes the grid's active row follow the navigator's BatchId/SampleId. If the active row
        /// already matches, nothing is moved; otherwise top-level rows are scanned and the first
        /// match becomes active. The grid is repainted unless power save mode is on.
        /// </summary>
        internal override void OnNavigateChange()
        {
            // if true, active row needs to be set again
            bool needBroadCastActiveRow = false;

            // needBroadCastActiveRow ends up true when the current active row (or, for a group-by
            // row, any row in its group) already holds the navigator's batch and sample ids.
            if (null != m_grid.ActiveRow)
            {
                UltraGridRow row = m_grid.ActiveRow;
                // For a group-by row, the group counts as matching if any child row carries the
                // current ids.
                if (row is UltraGridGroupByRow)
                {
                    UltraGridGroupByRow r = (UltraGridGroupByRow)row;

                    foreach (UltraGridRow gridRow in r.Rows)
                    {
                        // The cells are cast to short, so these columns must hold boxed short
                        // values; any other type throws InvalidCastException.
                        if (m_grid.DataNavigator.BatchId == (short)gridRow.Cells[SchemaConsts.BatchBatchID].Value
                            && m_grid.DataNavigator.SampleId == (short)gridRow.Cells[SchemaConsts.BatchSampleID].Value)
                        {
                            needBroadCastActiveRow = true;
                        }
                    }
                }
                else if (row.Cells.Exists(SchemaConsts.BatchBatchID)
                    && row.Cells.Exists(SchemaConsts.BatchSampleID)
                    && m_grid.DataNavigator.BatchId == (short)row.Cells[SchemaConsts.BatchBatchID].Value
                    && m_grid.DataNavigator.SampleId == (short)row.Cells[SchemaConsts.BatchSampleID].Value)
                {
                    needBroadCastActiveRow = true;
                }
            }

            // Search runs only when the active row does not already match; the loop stops at the
            // first matching row.
            if (false == needBroadCastActiveRow)
            {
                // find the row of the current sample
                for (int i = 0; i < m_grid.Rows.Count; i++)
                {
                    UltraGridRow gridRow = m_grid.Rows[i];
                    // handle grouped by rows
                    if (gridRow is UltraGridGroupByRow)
                    {
                        bool bRowfound = false;
                        foreach (UltraGridRow plainRow in ((UltraGridGroupByRow)gridRow).Rows)
                        {
                            // now look up to see if the row is a grouprow
                            if (plainRow.Cells.Exists(SchemaConsts.BatchBatchID)
                                && plainRow.Cells.Exists(SchemaConsts.BatchSampleID)
                                && m_grid.DataNavigator.BatchId == (short)plainRow.Cells[SchemaConsts.BatchBatchID].Value
                                && m_grid.DataNavigator.SampleId == (short)plainRow.Cells[SchemaConsts.BatchSampleID].Value)

                            {
                                // Inside a group the group-by row itself is activated rather than
                                // the matching child, and the inner break plus the bRowfound check
                                // end both loops.
                                m_grid.ActiveRow = gridRow;
                                bRowfound = true;
                                break;
                            }
                        }
                        if (bRowfound)
                        {
                            break;
                        }
                    }
                    else if (gridRow.Cells.Exists(SchemaConsts.BatchBatchID)
                        && gridRow.Cells.Exists(SchemaConsts.BatchSampleID)
                        && m_grid.DataNavigator.BatchId == (short)gridRow.Cells[SchemaConsts.BatchBatchID].Value
                        && m_grid.DataNavigator.SampleId == (short)gridRow.Cells[SchemaConsts.BatchSampleID].Value)
                    {
                        m_grid.ActiveRow = gridRow;
                        break;
                    }
                }
            }
            // Repaint is skipped in power save mode.
            if (false == m_grid.DataNavigator.PresentationState.PowerSaveMode)
            {
                m_grid.Invalidate();
            }
        }

        /// <summary>
        /// Compound columns depend on the navigator's compound key only in single compound view,
        /// where CollectCompoundKey filters by that key, so only then is the view rebuilt with the
        /// sort reset.
        /// </summary>
        internal override void OnCompoundKeyChange()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnCompoundKeyChange", CatEnter);
            if (m_grid.SingleCompoundView)
            {
                Initialize(true);
                m_grid.Config.ApplyTo(m_grid);
            }
            if (false == m_grid.DataNavigator.PresentationState.PowerSaveMode)
            {
                m_grid.Invalidate();
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnCompoundKeyChange", CatFinish);
        }

        /// <summary>
        /// Orders columns by their group's header position first and by their own header position
        /// within the same group. Both columns must belong to a group. Example: groups at 2 and 1
        /// give 1, so c1 sorts right of c2; in the same group, columns at 3 and 5 give -2.
        /// </summary>
        internal static int CompareVisiblePosition(UltraGridColumn c1, UltraGridColumn c2)
        {
            UltraGridGroup g1 = c1.Group;
            UltraGridGroup g2 = c2.Group;
            int result = g1.Header.VisiblePosition - g2.Header.VisiblePosition;
            if (0 == result)
            {
                result = c1.Header.VisiblePosition - c2.Header.VisiblePosition;
            }

            return result;
        }

        /// <summary>
        /// Handled exactly like a compound key change.
        /// </summary>
        internal override void OnCompoundKeySortTypeChange()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCompoundKeySortTypeChange", CatEnter);
            OnCompoundKeyChange();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCompoundKeySortTypeChange", CatFinish);
        }

        /// <summary>
        /// Only reapplies config; the descriptor set is left as it is.
        /// </summary>
        internal override void OnTuneStepFilterChange()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnTimeSegmentFilterChange", CatEnter);
            m_grid.Config.ApplyTo(m_grid);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnTimeSegmentFilterChange", CatFinish);
        }

        /// <summary>
        /// Rebuilds descriptors for the simple view switch, then reapplies config to the resulting
        /// columns.
        /// </summary>
        internal override void OnSimpleViewChanged()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnSimpleViewChanged", CatEnter);
            OnDisplayColumnChanged();
            m_grid.Config.ApplyTo(m_grid);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnSimpleViewChanged", CatFinish);
        }

        /// <summary>
        /// Same as OnMethodApplying: list-change notifications stay suspended until
        /// OnApplyMethodEnded.
        /// </summary>
        internal override void OnApplyMethodStarted()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnMethodApplying", CatEnter);
            SuspendListChanged();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnMethodApplying", CatFinish);
        }

        /// <summary>
        /// Resumes notifications first, so the PropertyDescriptorAdded raised inside Initialize and
        /// the Reset below are raised once suspension has ended.
        /// </summary>
        internal override void OnApplyMethodEnded()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnMethodApplied", CatEnter);
            ResumeListChanged();
            // Sort is kept, since the rows and batch are unchanged by method application.
            Initialize(false);
            OnListChanged(new System.ComponentModel.ListChangedEventArgs(ListChangedType.Reset, -1));
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnMethodApplied", CatFinish);
        }

        internal override void OnAddSamplesStart()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnAddSamplesStart", CatEnter);
            // nothing to do
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnAddSamplesStart", CatFinish);
        }

        /// <summary>
        /// New samples can bring new compounds, peaks and replicates, so descriptors are rebuilt
        /// and a Reset tells the grid to reload all rows.
        /// </summary>
        internal override void OnAddSamplesEnd()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnAddSampleEnd", CatEnter);

            // a new sample is added, must reinit the column properties

            Initialize(false);
            OnListChanged(new System.ComponentModel.ListChangedEventArgs(ListChangedType.Reset, -1));
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnAddSampleEnd", CatFinish);
        }

        /// <summary>
        /// Rebuilds descriptors and signals a Reset; unlike Initialize it leaves the row filter,
        /// config and column widths untouched.
        /// </summary>
        internal override void LargeDataSetChangeEnd()
        {
            ClearProperties(m_properties);
            InitProperties();
            m_grid.BeginUpdate();
            OnListChanged(new System.ComponentModel.ListChangedEventArgs(ListChangedType.Reset, 0));
            m_grid.EndUpdate();
        }

        /// <summary>
        /// Initialize already announces the new columns; the extra Reset makes the grid re-read row
        /// values changed by the analysis.
        /// </summary>
        internal override void OnAnalysisEnd()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalysisEnd", CatEnter);
            Initialize(false);
            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
            m_grid.EndUpdate();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnalysisEnd", CatFinish);
        }

        /// <summary>
        /// Same rebuild as Initialize without resetting the sort.
        /// </summary>
        internal override void OnTableViewChanged()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OntableViewChaged", CatEnter);
            //
            // update the filters
            UpdateFilters();
            ClearProperties(m_properties);
            InitProperties();
            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();
            m_grid.Config.ApplyTo(m_grid);
            SetColumnsWidth(true);
            Trace.WriteLineIf(ts.TraceVerbose,  "Finish - OnTableViwewChanged", CatFinish);
        }

        /// <summary>
        /// Scrolls the active column region so the current compound's columns are visible. It finds
        /// the leftmost and rightmost non-hidden columns whose descriptor relates to the
        /// navigator's compound key, then scrolls each into view. The finally block logs the exit
        /// trace even on the early return.
        /// </summary>
        internal override void ScrollToCurrentElement()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - ScrollToCurrentElement", CatEnter);
                // Without the batch band there are no columns to search.
                if (false == m_grid.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
                {
                    return;
                }
                UltraGridColumn leftMostColumn = null;
                UltraGridColumn rightMostColumn = null;
                ColumnEnumerator columnEnumerator = m_grid.DisplayLayout.Bands[SchemaConsts.BatchTableName].Columns.GetEnumerator();
                using (columnEnumerator)
                {
                    while (columnEnumerator.MoveNext())
                    {
                        UltraGridColumn column = columnEnumerator.Current;
                        if (column.Hidden)
                        {
                            continue;
                        }
                        FlatTablePropertyDescriptor descriptor = column.PropertyDescriptor as FlatTablePropertyDescriptor;
                        // Only FlatTablePropertyDescriptor columns can be compound-related; other
                        // columns are ignored.
                        if (descriptor != null && descriptor.IsCompoundRelated(m_grid.DataNavigator.CompoundKey))
                        {
                            // A negative comparison means the candidate lies further right than
                            // the current rightmost column; the leftmost test below uses the
                            // opposite sign.
                            if (null == rightMostColumn || 0 > CompareVisiblePosition(rightMostColumn, column))
                            {
                                rightMostColumn = column;
                            }

                            if (null == leftMostColumn || 0 < CompareVisiblePosition(leftMostColumn, column))
                            {
                                leftMostColumn = column;
                            }
                        }
                    }
                }

                // With no active column scroll region nothing is scrolled; when no column matched,
                // both columns stay null and only the update and filter refresh run.
                ColScrollRegion scrollRegion = m_grid.ActiveColScrollRegion;
                if (null != scrollRegion)
                {
                    m_grid.BeginUpdate();
                    if (null != leftMostColumn)
                    {
                        scrollRegion.ScrollColIntoView(leftMostColumn);
                    }
                    if (null != rightMostColumn)
                    {
                        scrollRegion.ScrollColIntoView(rightMostColumn);
                    }

                    m_grid.EndUpdate();
                    // Filters are refreshed after scrolling, outside the BeginUpdate/EndUpdate
                    // pair.
                    m_grid.DisplayLayout.RefreshFilters();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - ScrollToCurrentElement", CatFinish);
            }
        }

        #endregion  // override/new functions

        #region private functions

        /// <summary>
        /// Builds the full ordered descriptor list in these steps: fixed batch columns, visible
        /// batch columns, then per compound key its target compound columns, a CPSRSD column,
        /// numerator replicate columns and denominator columns with their replicates. Only names
        /// missing from m_properties are added. Returns true if anything was added.
        /// </summary>
        private bool InitProperties()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - InitProperties", CatEnter);
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();

            QuantitationDataSet dataSet = m_grid.DataNavigator.PresentationState.Context.BatchDataSet;
            BandConfig bandConfig = m_grid.Config[SchemaConsts.BatchTableName];

            int batchColumnCount = dataSet.Batch.Columns.Count;

            //
            // compose BatchRow columns
            FlatTableRowPath batchRowPath = new FlatTableSampleRowPath(this);
            // These five batch columns are always added ahead of the visible ones; if one of them
            // is also visible, the merge at the end keeps only the first descriptor with that
            // name.
            properties.Add(new FlatTablePropertyDescriptor(batchRowPath, dataSet.Batch.Columns[SchemaConsts.BatchBatchID]));
            properties.Add(new FlatTablePropertyDescriptor(batchRowPath, dataSet.Batch.Columns[SchemaConsts.BatchSampleID]));
            properties.Add(new FlatTablePropertyDescriptor(batchRowPath, dataSet.Batch.Columns[Schema.Batch.AcqDateTime]));
            properties.Add(new FlatTablePropertyDescriptor(batchRowPath, dataSet.Batch.Columns[Schema.Batch.CalibrationID]));
            properties.Add(new FlatTablePropertyDescriptor(batchRowPath, dataSet.Batch.Columns[Schema.Batch.ProcessOrder]));

            DataColumn column;
            for (int j = 0; j < batchColumnCount; j++)
            {
                column = dataSet.Batch.Columns[j];
                if (bandConfig.IsColumnVisible(column.ColumnName))
                {
                    properties.Add(new FlatTablePropertyDescriptor(batchRowPath, column));
                }
            }

            //
            // compose compound columns
            QuantitationDataSet.BatchRow batchRow = null;
            try
            {
                // Compound columns are derived from the first row only; if the view is reset
                // between the Count check and the indexer, the out-of-range exception is swallowed
                // and batchRow stays null.
                batchRow = (Count > 0) ? this[0].Row as QuantitationDataSet.BatchRow : null;
            }
            catch (ArgumentOutOfRangeException)
            {
                // nothing, simply catch it so we don't throw in this case
                // where the view is reset
            }
            // No first row means an empty compound array, so only batch columns are produced.
            QuantitationDataSet.TargetCompoundRow[] compoundRows = (null != batchRow) ? batchRow.GetTargetCompoundRows() : new QuantitationDataSet.TargetCompoundRow[0];

            Dictionary<CompoundKey, QuantitationDataSet.TargetCompoundRow> keys = CollectCompoundKey(compoundRows);

            List<CompoundKey> keyList = new List<CompoundKey>(keys.Keys);
            // Keys are sorted so that compound column groups appear in the CompoundKey order
            // rather than dictionary order; CompoundKey must be comparable for Sort to work.
            keyList.Sort();

            QuantitationDataSet.TargetCompoundRow compoundRow;

            FlatTableTargetCompoundRowPath targetCompoundRowPath;

            foreach (CompoundKey key in keyList)
            {
                compoundRow = keys[key];
                //
                // compound columns
                targetCompoundRowPath = new FlatTableTargetCompoundRowPath(this, key);
                bandConfig = m_grid.Config[SchemaConsts.RelationFkBatchTargetCompound];
                batchColumnCount = dataSet.TargetCompound.Columns.Count;
                for (int j = 0; j < batchColumnCount; j++)
                {
                    column = dataSet.TargetCompound.Columns[j];
                    // Column 0 of each child table is added even when the band config hides it.
                    if ((0 == j) || bandConfig.IsColumnVisible(column.ColumnName))
                    {
                        properties.Add(new FlatTablePropertyDescriptor(targetCompoundRowPath, column));
                    }
                }

                // A descriptor built from the name "CPSRSD" instead of a DataColumn, added once
                // per compound after its target compound columns.
                properties.Add(new FlatTablePropertyDescriptor(targetCompoundRowPath, "CPSRSD"));

                //
                //numerator replicate columns
                AddIRNumeratorRepColumns(properties, targetCompoundRowPath, compoundRow, key);
                //
                // IR denominator columns
                AddIRDenomColumns(properties, targetCompoundRowPath, compoundRow, key);
            }

            // Appends only descriptors whose name is not yet in m_properties, so repeated calls do
            // not duplicate columns; changed drives whether callers notify the grid.
            bool changed = false;
            foreach (PropertyDescriptor propertyDescriptor in properties)
            {
                if (null == m_properties[propertyDescriptor.Name])
                {
                    m_properties.Add(propertyDescriptor);
                    changed = true;
                }
            }

            Trace.WriteLineIf(ts.TraceInfo, "Finish - InitProperties", CatFinish);
            return changed;
        }

        /// <summary>
        /// Maps each distinct compound key to the first target compound row that yields it. Rows
        /// with IRUsedFlag null or false are skipped. In single compound view only rows matching
        /// the navigator's compound key are kept; otherwise rows must pass the tune step filter.
        /// </summary>
        private Dictionary<CompoundKey, QuantitationDataSet.TargetCompoundRow> CollectCompoundKey(QuantitationDataSet.TargetCompoundRow[] compoundRows)
        {
            Dictionary<CompoundKey, QuantitationDataSet.TargetCompoundRow> keys = new Dictionary<CompoundKey, QuantitationDataSet.TargetCompoundRow>();

            for (int i = 0; i < compoundRows.Length; i++)
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = compoundRows[i];
                if (compoundRow.IsIRUsedFlagNull() || (false == compoundRow.IRUsedFlag))
                {
                    continue;
                }

                if (m_grid.SingleCompoundView)
                {
                    if (false == m_grid.DataNavigator.CompoundKey.Matches(compoundRow))
                    {
                        continue;
                    }
                }
                else if (false == m_grid.DataNavigator.TuneStepFilter.Matches(compoundRow))
                {
                    continue;
                }

                CompoundKey key = new CompoundKey(compoundRow);
                // When two rows produce equal keys, the first one is kept and later ones are
                // ignored.
                if (false == keys.ContainsKey(key))
                {
                    keys.Add(key, compoundRow);
                }
            }
            return keys;
        }

        /// <summary>
        /// For each IR denominator row of the compound, adds its IRDenominator columns (column 0
        /// always, others when visible) and then that denominator's replicate columns, so each
        /// denominator's block is contiguous.
        /// </summary>
        private void AddIRDenomColumns(ICollection<PropertyDescriptor> properties, FlatTableTargetCompoundRowPath targetCompoundRowPath, QuantitationDataSet.TargetCompoundRow compoundRow, CompoundKey compoundKey)
        {
            QuantitationDataSet dataSet = m_grid.DataNavigator.PresentationState.Context.BatchDataSet;
            QuantitationDataSet.IRDenominatorRow[] irDenomRows = compoundRow.GetIRDenominatorRows();
            //
            // denom columns
            for (int j = 0; j < irDenomRows.Length; j++)
            {
                BandConfig irDenomConfig = m_grid.Config[Schema.IRDenominator.RelationFKTargetCompoundIRDenominator];
                QuantitationDataSet.IRDenominatorRow denomRow = irDenomRows[j];
                // The denominator row path is keyed by MZ, and a null MZ is passed as -1.0.
                FlatTableIRDenominatorRowPath irDenomRowPath = new FlatTableIRDenominatorRowPath(this, targetCompoundRowPath, (denomRow.IsMZNull()) ? -1.0 : denomRow.MZ);
                int columnCount = dataSet.IRDenominator.Columns.Count;
                DataColumn column;
                for (int i = 0; i < columnCount; i++)
                {
                    column = dataSet.IRDenominator.Columns[i];
                    if ((0 == i) || irDenomConfig.IsColumnVisible(column.ColumnName))
                    {
                        properties.Add(new FlatTablePropertyDescriptor(irDenomRowPath, column));
                    }
                }
                AddIRReplicateColumns(properties, irDenomRowPath, denomRow, compoundKey);
            }
        }

        /// <summary>
        /// Adds one descriptor per visible Peak column per peak row, named column name + "_" +
        /// PeakID. Peak column 0 is always included.
        /// </summary>
        private void AddIRNumeratorRepColumns(ICollection<PropertyDescriptor> properties, FlatTableTargetCompoundRowPath targetCompoundRowPath, QuantitationDataSet.TargetCompoundRow compoundRow, CompoundKey compoundKey)
        {
            QuantitationDataSet dataSet = m_grid.DataNavigator.PresentationState.Context.BatchDataSet;
            QuantitationDataSet.PeakRow[] peakRows = compoundRow.GetPeakRowsByFK_TargetCompound_Peak();

            BandConfig peakBandConfig = m_grid.Config[SchemaConsts.RelationFkTargetCompoundPeak];

            for (int i = 0; i < dataSet.Peak.Columns.Count; i++)
            {
                DataColumn column = dataSet.Peak.Columns[i];
                // Column-major order: with columns A and B and peaks 1 and 2 the names come out
                // A_1, A_2, B_1, B_2. With no peak rows nothing is added.
                if ((0 == i) || peakBandConfig.IsColumnVisible(column.ColumnName))
                {
                    for (int j = 0; j < peakRows.Length; j++)
                    {
                        QuantitationDataSet.PeakRow peakRow = peakRows[j];
                        FlatTableNumeratorReplicateRowPath numeratorReplicateRowPath = new FlatTableNumeratorReplicateRowPath(this, targetCompoundRowPath, peakRow.PeakID);
                        properties.Add(new FlatTablePropertyDescriptor(numeratorReplicateRowPath, column, column.ColumnName + "_" + peakRow.PeakID.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Adds the replicate columns of one denominator the same way as the numerator columns: for
        /// each visible IRReplicate column (column 0 always), one descriptor per replicate row,
        /// suffixed with "_" + ReplicateID.
        /// </summary>
        private void AddIRReplicateColumns(ICollection<PropertyDescriptor> properties, FlatTableIRDenominatorRowPath irDenomRowPath, QuantitationDataSet.IRDenominatorRow irDenomRow, CompoundKey compoundKey)
        {
            QuantitationDataSet dataSet = m_grid.DataNavigator.PresentationState.Context.BatchDataSet;
            QuantitationDataSet.IRReplicateRow[] irReplicateRows = irDenomRow.GetIRReplicateRows();

            BandConfig irReplicateConfig = m_grid.Config[Schema.IRReplicate.RelationFKIRDenominatorIRReplicate];

            for (int i = 0; i < dataSet.IRReplicate.Columns.Count; i++)
            {
                DataColumn column = dataSet.IRReplicate.Columns[i];
                if ((0 == i) || irReplicateConfig.IsColumnVisible(column.ColumnName))
                {
                    for (int j = 0; j < irReplicateRows.Length; j++)
                    {
                        QuantitationDataSet.IRReplicateRow irReplicateRow = irReplicateRows[j];
                        FlatTableIRDenomReplicateRowPath flatTableIRDenomReplicateRowPath = new FlatTableIRDenomReplicateRowPath(this, irDenomRowPath, irReplicateRow.ReplicateID);
                        // The ReplicateID suffix makes names unique within one denominator.
                        // Descriptors from different denominators or compounds that share a name
                        // are merged into one by InitProperties, because only the first of each
                        // name is kept.
                        properties.Add(new FlatTablePropertyDescriptor(flatTableIRDenomReplicateRowPath, column, column.ColumnName + "_" + irReplicateRow.ReplicateID.ToString()));
                    }
                }
            }
        }
        #endregion
    }
}
