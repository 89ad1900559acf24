/*
 * Presents the rows of one batch as a single flat grid list, where each row carries batch columns
 * plus one block of columns per target compound found in the view's first row. The column set
 * lives in m_properties, and GetItemProperties hands it to the grid. Most notification handlers
 * rebuild it the same way: set the row filter, call ClearProperties, call InitProperties, then
 * raise a list-changed event between BeginUpdate and EndUpdate. After that they reapply the band
 * config and reset column widths. OnNavigateChange keeps the grid's active row on the navigator's
 * current batch and sample.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Win.UltraWinGrid;
using System.Data;
using System.ComponentModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{

    /// <summary>
    /// Represents a flattened (Excel style) worktable view
    /// </summary>
	internal class FlatView : TableViewBase, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
	{
        /// <summary>
        /// Trace category text; the three constants below prefix it with a tag marking entry, exit
        /// or verbose output.
        /// </summary>
        private const string CatBase = "FlatTableView";
        private const string CatEnter = "[ENTER]" + " " + CatBase;
        private const string CatFinish = "[FINISH]" + " " + CatBase;
        private const string CatVerbose = "[VERBOSE]" + " " + CatBase;

        /// <summary>
        /// Column set the grid binds to. ClearProperties followed by InitProperties rebuilds it,
        /// while InitProperties alone only appends descriptors whose names are not yet present.
        /// </summary>
        private PropertyDescriptorCollection m_properties;

        internal FlatView(SQGridControl grid): base(grid, grid.DataNavigator.PresentationState.Context.BatchDataSet.Batch)
        {
            // Starts empty, so the grid sees no columns until one of the rebuild paths runs.
            this.m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }

        /// <summary>
        /// Release all resources this object referenced.
        /// </summary>
        /// <param name="disposing">
        /// Flag indicating if Dispose is called explicitly/implicitly.
        /// </param>
        /// <remarks>
        /// This method is called in the Dispose and Finalize. The "disposing"
        /// flag indicates the path where the method is called. The method is called
        /// in Dispose only if disposing="true". Otherwise it is called in Finalize.
        /// <para>
        /// Tips for implementing the method:
        /// We can safely reference other objects in Dispose (disposing == true) since
        /// the managed objects are guaranteed to be alive at that point. If disposing==false,
        /// we can only operate on this object itself because it may be called within Finalize,
        /// which means the referenced objects may not be alive any more.
        /// </para>
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            // Managed references are released only on an explicit Dispose; once m_grid is null,
            // ICollection.Count reports 0.
            if (disposing)
            {
                this.m_properties.Clear();
                this.m_grid = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binding code that asks for the count gets 0 while the grid is gone or suspending, so it
        /// sees an empty list in those states; otherwise it gets the class's own Count.
        /// </summary>
        int System.Collections.ICollection.Count
        {
            get
            {
                if (this.m_grid == null)
                {
                    return 0;
                }
                if (this.m_grid.IsSuspending)
                {
                    return 0;
                }
                return this.Count;
            }
        }

        internal override bool IsFlat
        {
            get { return true; }
        }

        /// <summary>
        /// Order matters here: the filter is set first because InitProperties reads this[0] to
        /// discover compounds, and the config and widths can only be applied after the grid has
        /// been told about the new descriptors.
        /// </summary>
        internal override void Initialize(bool resetSort)
        {
            this.UpdateFilters();
            this.ClearProperties(m_properties);
            this.InitProperties();
            this.m_grid.BeginUpdate();
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            this.m_grid.EndUpdate();
            this.m_grid.Config.ApplyTo(this.m_grid);
            this.SetColumnsWidth(true);
            if (resetSort)
            {
                // Skipped when resetSort is false, for example after a method is applied, so the
                // user's current sort survives.
                m_grid.ResetSort();
            }
        }

        private void UpdateFilters()
        {
            StringBuilder builder = new StringBuilder();
            // The filter is "<batch-id column>=<id>"; with a navigator batch id of 3 it becomes
            // the column name followed by "=3".
            builder.AppendFormat("{0}={1}", SchemaConsts.BatchBatchID, this.m_grid.DataNavigator.BatchId);
            this.RowFilter = builder.ToString();
        }

        /// <summary>
        /// Clear all properties except the one of TableName "Batch" in the specified
        /// PropertyDescriptorCollection
        /// </summary>
        /// <param name="properties"></param>
        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            // Keeps only descriptors whose Name equals the batch table name and drops all others.
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);
            // The kept descriptors are copied out first because the collection is cleared and then
            // refilled, and it cannot be changed while it is being enumerated.
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor pd in properties)
            {
                WorktablePropertyDescriptor wpd = pd as WorktablePropertyDescriptor;
                if (SchemaConsts.BatchTableName == wpd.Name)
                {
                    list.Add(wpd);
                }
            }
            properties.Clear();
            foreach (PropertyDescriptor pd in list)
            {
                properties.Add(pd);
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);
        }

        /// <summary>
        /// Return a collection of property descriptors for the data source where each object
        ///contained in the list is a property descriptor.
        /// </summary>
        /// <param name="list"></param>
        /// <returns>The System.ComponentModel.PropertyDescriptorCollection that represents the
        /// properties on each item used to bind data. An empty collection is returned when
        /// list is not null.</returns>
        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            // A non-null list is a request for a nested list's properties. That gets an empty
            // collection, so only the top level exposes columns.
            if (list != null)
            {
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }
            return this.m_properties;
        }

        internal override void OnBatchFileOpened()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnBatchFileOpened", CatEnter);
            // Visible-column settings are read before Initialize because InitProperties asks the
            // band config which columns are visible.
            m_grid.Config.ReadVisibleColumns(true);
            this.Initialize(true);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnBatchFileOpened", CatFinish);
        }

        internal override void OnBatchFileClosing()
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnBatchFileClosing", CatEnter);
            StringBuilder builder = new StringBuilder();
            // The filter uses batch id -1 instead of the navigator's id, so the rebuilt columns
            // come from whatever rows match -1 rather than from the closing batch.
            builder.AppendFormat("{0}=-1", SchemaConsts.BatchBatchID);
            this.RowFilter = builder.ToString();
            ClearProperties(m_properties);
            InitProperties();
            this.m_grid.BeginUpdate();
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            this.m_grid.EndUpdate();
            this.m_grid.Config.ApplyTo(this.m_grid);
            Trace.WriteLineIf(ts.TraceInfo, "OnBatchFileClosing", CatFinish);
        }

        /// <summary>
        /// Same steps as OnBatchFileClosing, with column widths reset at the end.
        /// </summary>
        internal override void OnBatchFileClosed()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnBatchFileClosed", CatEnter);
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("{0}=-1", SchemaConsts.BatchBatchID);
            this.RowFilter = builder.ToString();
            ClearProperties(m_properties);
            InitProperties();
            this.m_grid.BeginUpdate();
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            this.m_grid.EndUpdate();
            this.m_grid.Config.ApplyTo(this.m_grid);
            this.SetColumnsWidth(true);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnBatchFileClosed", CatFinish);
        }

        /// <summary>
        /// Appends descriptors without clearing first, so descriptors that are already present
        /// stay. The grid is notified only when InitProperties reports at least one addition.
        /// </summary>
        internal override void OnDisplayColumnChanged()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnDisplayColumnChanged", CatEnter);
            if (this.InitProperties())
            {
                this.m_grid.BeginUpdate();
                this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
                this.m_grid.EndUpdate();
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnDisplayColumnChanged", CatFinish);
        }

        internal override void OnSingleCompoundViewChanged()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnSingleCompoundViewChanged", CatEnter);

            this.OnDisplayColumnChanged();

            //When a single compound is selected and the user returns to the multiple compound view then this must be called
            //in order to resent all of the multiple compound columns that were not visible when the single compound was selected.
            this.m_grid.Config.ApplyTo(this.m_grid);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnSingleCompoundViewChanged", CatFinish);
        }

        /// <summary>
        /// Widths are reset every time the config has been applied to the grid.
        /// </summary>
        internal override void OnConfigApplied()
        {
            this.SetColumnsWidth(true);
        }

        internal override void OnMethodApplying()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnMethodApplying", CatEnter);
            // Paired with ResumeListChanged in OnApplyMethodEnded, so the grid stops hearing about
            // row changes while a method is applied.
            this.SuspendListChanged();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnMethodApplying",CatFinish);
        }

        internal override void OnNavigateChange()
        {
            // Phase one checks whether the active row already shows the navigator's batch and
            // sample; a group-by row counts if any of its children match.
            bool active = false;
            if (this.m_grid.ActiveRow != null)
            {
                UltraGridRow row = this.m_grid.ActiveRow;
                if (row is UltraGridGroupByRow)
                {
                    UltraGridGroupByRow gbRow = (UltraGridGroupByRow)row;
                    foreach (UltraGridRow child in gbRow.Rows)
                    {
                        // The id cells are unboxed as short, so these columns must hold short
                        // values or the cast throws.
                        if (this.m_grid.DataNavigator.BatchId == (short)child.Cells[SchemaConsts.BatchBatchID].Value
                            && this.m_grid.DataNavigator.SampleId == (short)child.Cells[SchemaConsts.BatchSampleID].Value)
                        {
                            active = true;
                        }
                    }
                }
                else if (row.Cells.Exists(SchemaConsts.BatchBatchID)
                        && row.Cells.Exists(SchemaConsts.BatchSampleID)
                        && this.m_grid.DataNavigator.BatchId == (short)row.Cells[SchemaConsts.BatchBatchID].Value
                        && this.m_grid.DataNavigator.SampleId == (short)row.Cells[SchemaConsts.BatchSampleID].Value)
                {
                    active = true;
                }
            }

            // Phase two runs only if phase one found no match. It activates the first top-level
            // row that matches, or the group-by row whose direct child matches.
            if (!active)
            {
                for (int i = 0; i < this.m_grid.Rows.Count; i++)
                {
                    UltraGridRow row = this.m_grid.Rows[i];
                    if (row is UltraGridGroupByRow)
                    {
                        bool found = false;
                        UltraGridGroupByRow gbRow = (UltraGridGroupByRow)row;
                        foreach (UltraGridRow child in gbRow.Rows)
                        {
                            if (child.Cells.Exists(SchemaConsts.BatchBatchID)
                                && child.Cells.Exists(SchemaConsts.BatchSampleID)
                                && this.m_grid.DataNavigator.BatchId == (short)child.Cells[SchemaConsts.BatchBatchID].Value
                                && this.m_grid.DataNavigator.SampleId == (short)child.Cells[SchemaConsts.BatchSampleID].Value)
                            {
                                this.m_grid.ActiveRow = row;
                                found = true;
                                break;
                            }
                        }
                        // Leaves the outer loop once a group-by row has been activated.
                        if (found) break;
                    }
                    else
                    {
                        if (row.Cells.Exists(SchemaConsts.BatchBatchID)
                                && row.Cells.Exists(SchemaConsts.BatchSampleID)
                                && this.m_grid.DataNavigator.BatchId == (short)row.Cells[SchemaConsts.BatchBatchID].Value
                                && this.m_grid.DataNavigator.SampleId == (short)row.Cells[SchemaConsts.BatchSampleID].Value)
                        {
                            this.m_grid.ActiveRow = row;
                            break;
                        }
                    }

                }
            }

            // Repainting is skipped in power-save mode.
            if (!m_grid.DataNavigator.PresentationState.PowerSaveMode)
            {
                this.m_grid.Invalidate();
            }
        }

        internal override void OnCompoundKeyChange()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnCompoundKeyChange", CatEnter);
            // In single-compound view the column set depends on the selected compound key (see
            // CollectCompoundKey), so a full rebuild is needed; in the multi-compound view only a
            // repaint happens.
            if (this.m_grid.SingleCompoundView)
            {
                this.Initialize(true);
                this.m_grid.Config.ApplyTo(this.m_grid);
            }

            if (!this.m_grid.DataNavigator.PresentationState.PowerSaveMode)
            {
                this.m_grid.Invalidate();
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnCompoundKeyChange", CatFinish);
        }

        /// <summary>
        /// Orders columns by their group header position first and, within one group, by column
        /// header position. For example, groups at positions 2 and 1 give 1, while the same group
        /// with columns at 3 and 5 gives -2. Both columns are expected to have a Group.
        /// </summary>
        internal static int CompareVisiblePosition(UltraGridColumn c1, UltraGridColumn c2)
        {
            UltraGridGroup group1 = c1.Group;
            UltraGridGroup group2 = c2.Group;
            int pos = group1.Header.VisiblePosition - group2.Header.VisiblePosition;
            if (pos == 0)
            {
                pos = c1.Header.VisiblePosition - c2.Header.VisiblePosition;
            }
            return pos;
        }

        internal override void OnCompoundKeySortTypeChange()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCompoundKeySortTypeChange", CatEnter);
            // A change of sort type is handled exactly like a change of compound key.
            this.OnCompoundKeyChange();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCompoundKeySortTypeChange", CatFinish);
        }

        internal override void OnTuneStepFilterChange()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnTimeSegmentFilterChange", CatEnter);
            // Only reapplies the config to the grid; descriptors are not rebuilt here.
            this.m_grid.Config.ApplyTo(this.m_grid);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnTimeSegmentFilterChange", CatFinish);
        }

        internal override void OnSimpleViewChanged()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnSimpleViewChanged", CatEnter);
            // Appends any new descriptors, then reapplies the config so the visibility of the
            // simple view takes effect.
            this.OnDisplayColumnChanged();
            this.m_grid.Config.ApplyTo(this.m_grid);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnSimpleViewChanged", CatFinish);
        }

        internal override void OnApplyMethodStarted()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnMethodApplying", CatEnter);
            // Suspends in the same way as OnMethodApplying; OnApplyMethodEnded resumes.
            this.SuspendListChanged();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnMethodApplying", CatFinish);
        }

        internal override void OnApplyMethodEnded()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnMethodApplied", CatEnter);
            // Resuming must come first so the notification that Initialize raises reaches the
            // grid. The final Reset then makes the grid reload rows that changed while
            // notifications were suspended.
            this.ResumeListChanged();
            Initialize(false);
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnMethodApplied", CatFinish);
        }

        /// <summary>
        /// Rebuilds the columns under the current filter and raises a Reset instead of
        /// PropertyDescriptorAdded; the config and column widths are left alone.
        /// </summary>
        internal override void LargeDataSetChangeEnd()
        {
            ClearProperties(m_properties);
            InitProperties();
            this.m_grid.BeginUpdate();
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
            this.m_grid.EndUpdate();
        }

        /// <summary>
        /// Same sequence as Initialize(false).
        /// </summary>
        internal override void OnTableViewChanged()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OntableViewChaged", CatEnter);
            this.UpdateFilters();
            ClearProperties(m_properties);
            InitProperties();
            this.m_grid.BeginUpdate();
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            this.m_grid.EndUpdate();
            this.m_grid.Config.ApplyTo(this.m_grid);
            this.SetColumnsWidth(true);
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnTableViwewChanged", CatFinish);
        }

        /// <summary>
        /// Scrolls the active column region so that the visible columns of the current compound
        /// come into view, bounded by the leftmost and rightmost such columns.
        /// </summary>
        internal override void ScrollToCurrentElement()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - ScrollToCurrentElement", CatEnter);

                // Without a Batch band there are no columns to scan; the finally block still
                // writes the finish trace.
                if (!this.m_grid.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
                {
                    return;
                }
                UltraGridColumn minColumn = null;
                UltraGridColumn maxColumn = null;
                foreach (UltraGridColumn column in this.m_grid.DisplayLayout.Bands[SchemaConsts.BatchTableName].Columns)
                {
                    if (!column.Hidden)
                    {
                        FlatTablePropertyDescriptor pd = column.PropertyDescriptor as FlatTablePropertyDescriptor;
                        if (null != pd)
                        {
                            if (pd.IsCompoundRelated(this.m_grid.DataNavigator.CompoundKey))
                            {
                                // A positive compare means this column lies left of the current
                                // minimum. For the maximum, a negative compare means it lies to
                                // the right.
                                if (null == minColumn || 0 < FlatView.CompareVisiblePosition(minColumn, column))
                                {
                                    minColumn = column;
                                }
                                if (null == maxColumn || 0 > FlatView.CompareVisiblePosition(maxColumn, column))
                                {
                                    maxColumn = column;
                                }
                            }
                        }
                    }
                }
                ColScrollRegion region = this.m_grid.ActiveColScrollRegion;
                if (null != region)
                {
                    // Both scrolls run inside BeginUpdate and EndUpdate, leftmost first and then
                    // rightmost, and filters are refreshed once afterwards.
                    this.m_grid.BeginUpdate();
                    if (null != minColumn)
                    {
                        region.ScrollColIntoView(minColumn);
                    }
                    if (null != maxColumn)
                    {
                        region.ScrollColIntoView(maxColumn);
                    }
                    this.m_grid.EndUpdate();
                    this.m_grid.DisplayLayout.RefreshFilters();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - ScrollToCurrentElement", CatFinish);
            }
        }

        /// <summary>
        /// Generate PropertyDescriptors based on the current ActiveView.
        /// Save them to this.m_properties.
        /// </summary>
        /// <returns>true if there is a PropertyDescriptor added to the this.m_properties. Otherwise, false</returns>
        private bool InitProperties()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - InitProperties", CatEnter);
            List<PropertyDescriptor> newProps = new List<PropertyDescriptor>();
            QuantitationDataSet dataset = this.m_grid.DataNavigator.PresentationState.Context.BatchDataSet;

            // Batch visibility comes from the Batch table's band config; inside the compound loop
            // this variable is reassigned to the config of the relation that key uses.
            BandConfig bandConfig = this.m_grid.Config[SchemaConsts.BatchTableName];
            // add two extra property descriptors: 'OutlierSummary' and 'Dilution'
            newProps.Add(new SQOutlierSummaryPropertyDescriptor(this.m_grid));
            newProps.Add(new DilutionPropertyDescriptor(this.m_grid));
            // add properties from 'batch'
            int columns = dataset.Batch.Columns.Count;
            // All batch descriptors share one sample row path.
            FlatTableRowPath rowPath = new FlatTableSampleRowPath(this);
            // need to add these columns
            newProps.Add(new FlatTablePropertyDescriptor(rowPath, dataset.Batch.Columns[SchemaConsts.BatchBatchID]));
            newProps.Add(new FlatTablePropertyDescriptor(rowPath, dataset.Batch.Columns[SchemaConsts.BatchSampleID]));
            newProps.Add(new FlatTablePropertyDescriptor(rowPath, dataset.Batch.Columns[Batch.AcqDateTime]));
            newProps.Add(new FlatTablePropertyDescriptor(rowPath, dataset.Batch.Columns[Batch.CalibrationID]));
            newProps.Add(new FlatTablePropertyDescriptor(rowPath, dataset.Batch.Columns[Batch.ProcessOrder]));
            DataColumn column;
            for (int i = 0; i < columns; i++)
            {
                column = dataset.Batch.Columns[i];
                if (bandConfig.IsColumnVisible(column.ColumnName))
                {
                    newProps.Add(new FlatTablePropertyDescriptor(rowPath, column));
                }
            }

            // Compounds are discovered only from the first row in the filtered view; an empty view
            // yields no compound columns at all.
            QuantitationDataSet.BatchRow dataRow = this.Count > 0 ? this[0].Row as QuantitationDataSet.BatchRow : null;
            QuantitationDataSet.TargetCompoundRow[] tgtRows = null != dataRow ? dataRow.GetTargetCompoundRows() : new QuantitationDataSet.TargetCompoundRow[0];
            Dictionary<CompoundKey, QuantitationDataSet.TargetCompoundRow> dictCompoundKeys = CollectCompoundKey(tgtRows);
            // Order Target Compound Rows by CompoundKey
            List<CompoundKey> lstKey = new List<CompoundKey>(dictCompoundKeys.Keys);
            // Sorting by CompoundKey keeps the compound blocks in a stable order between rebuilds.
            lstKey.Sort();
            // then add these properties into the property list
            FlatTableTargetCompoundRowPath tcRowPath;
            DataColumn col;
            foreach (CompoundKey key in lstKey)
            {
                // Keys flagged as ISTD take their visibility from the ISTD relation config and get
                // a row path constructed with true; other keys use the batch-to-target-compound
                // relation.
                if (!key.IsSQISTDCompoundKey)
                {
                    bandConfig = this.m_grid.Config[SchemaConsts.RelationFkBatchTargetCompound];
                    tcRowPath = new FlatTableTargetCompoundRowPath(this, key);
                }
                else
                {
                    bandConfig = this.m_grid.Config[SchemaConsts.RelationTargetCompoundISTDCompoundID];
                    tcRowPath = new FlatTableTargetCompoundRowPath(this, key, true);
                }
                columns = dataset.TargetCompound.Columns.Count;
                for (int i = 0; i < columns; i++)
                {
                    col = dataset.TargetCompound.Columns[i];
                    // the added row pathes will be different because of different compounds
                    if (0 == i || bandConfig.IsColumnVisible(col.ColumnName))
                    {
                        newProps.Add(new FlatTablePropertyDescriptor(tcRowPath, col));
                    }
                }
                // Two named descriptors close each compound's block.
                newProps.Add(new FlatTablePropertyDescriptor(tcRowPath, "SQFinalResultWrapper"));
                newProps.Add(new FlatTablePropertyDescriptor(tcRowPath, "SQBkgCPSWrapper"));
            }

            {   // add these newly generated properties to 'this.m_properties'.
                bool added = false;
                foreach (PropertyDescriptor pd in newProps)
                {
                    // The indexer returns null for an unknown name, so a name already present,
                    // from an earlier call or earlier in this list, is skipped. For example, the
                    // batch id column, when also config-visible, is added once.
                    if (null == this.m_properties[pd.Name])
                    {
                        this.m_properties.Add(pd);
                        added = true;
                    }
                }

                Trace.WriteLineIf(ts.TraceInfo, "Finish - InitProperties", CatFinish);
                // True only if at least one descriptor was appended; OnDisplayColumnChanged uses
                // this to decide whether to notify the grid.
                return added;
            }
        }

        /// <summary>
        /// Maps each compound key to the first row found for it. Rows count only if SQUsedFlag is
        /// non-null and true, and they must match the navigator's compound key in single-compound
        /// view or its tune step filter otherwise.
        /// </summary>
        private Dictionary<CompoundKey, QuantitationDataSet.TargetCompoundRow> CollectCompoundKey(QuantitationDataSet.TargetCompoundRow[] compoundRows)
        {
            Dictionary<CompoundKey, QuantitationDataSet.TargetCompoundRow> dict = new Dictionary<CompoundKey, QuantitationDataSet.TargetCompoundRow>();
            for (int i = 0; i < compoundRows.Length; i++)
            {
                QuantitationDataSet.TargetCompoundRow row = compoundRows[i];
                if (!row.IsSQUsedFlagNull() && row.SQUsedFlag)
                {
                    if (this.m_grid.SingleCompoundView)
                    {
                        if (!this.m_grid.DataNavigator.CompoundKey.Matches(row)) continue;
                    }
                    else
                    {
                        if (!this.m_grid.DataNavigator.TuneStepFilter.Matches(row)) continue;
                    }
                    CompoundKey key = new CompoundKey(row);
                    // Later rows with a key already seen are ignored, so the first row for each
                    // key wins.
                    if (!dict.ContainsKey(key))
                    {
                        dict.Add(key, row);
                    }
                }
            }
            return dict;
        }
    }
}
