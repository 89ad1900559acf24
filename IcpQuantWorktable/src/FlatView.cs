/*
 * Presents the batch data as one flat, bindable list for a grid. Each list row is a batch-table
 * row, and the columns are property descriptors built here: batch fields, per-compound
 * target-compound fields, computed compound values and per-peak columns. The grid reads columns
 * through GetItemProperties, which returns the shared m_properties collection. InitProperties
 * fills that collection, and the lifecycle handlers for batch open and close, view changes,
 * compound changes, method apply and sample adds rebuild or extend it. After each change they
 * raise a list-changed event between BeginUpdate and EndUpdate so the grid re-reads its schema.
 * RowFilter limits rows to the navigator's current batch, and the navigation handlers move the
 * grid's active row and scroll position to follow the navigator's batch, sample and compound.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Text;
    using Infragistics.Win.UltraWinGrid;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    /// <summary>
    /// Implements IList so the grid can bind to the view directly; IsFlat reports true so callers
    /// can tell this layout apart from other TableViewBase views.
    /// </summary>
    internal class FlatView:
            TableViewBase,
            IList
    {
        /// <summary>
        /// Trace category strings; the prefixed variants tag entry and exit messages so this view's
        /// trace output can be filtered by category.
        /// </summary>
        private const string CatBase = "FlatTableView";
        private const string CatEnter = "[ENTER] " +
                                        FlatView.CatBase;
        private const string CatFinish = "[FINISH] " +
                                         FlatView.CatBase;
        private const string CatVerbose = "[VERBOSE] " +
                                          FlatView.CatBase;

        /// <summary>
        /// Column schema handed to the grid by GetItemProperties. InitProperties only adds
        /// descriptors whose Name is not yet present, so ClearProperties must run first whenever
        /// columns should disappear.
        /// </summary>
        private PropertyDescriptorCollection m_properties;

        /// <summary>
        /// The base is bound to the Batch table of the navigator's dataset.
        /// </summary>
        internal FlatView(WorktableGridControl grid):
            base(grid,
                 grid.DataNavigator.PresentationState.Context.BatchDataSet.Batch)
        {
            // Starts empty, so the grid sees no columns until Initialize or a batch event fills
            // the collection.
            m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Once m_grid is null, ICollection.Count reports 0.
                m_properties.Clear();
                m_grid = null;
            }

            base.Dispose(disposing);
        }

        #region ICollection Members
        /// <summary>
        /// Reports zero while the grid is detached or suspending, so binding code that goes through
        /// ICollection sees no rows during those periods; the class's own Count member is
        /// unaffected.
        /// </summary>
        int ICollection.Count
        {
            get
            {
                if (m_grid == null)
                    return 0;

                if (m_grid.IsSuspending)
                    return 0;
                else
                    return Count;
            }
        }

        #endregion

        #region TableViewBase Members

        internal override bool IsFlat
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Full rebuild: the row filter is set to the current batch before the descriptors are
        /// rebuilt, because InitProperties inspects this[0] to find compounds. The grid is then
        /// notified, the config and widths are reapplied, and resetSort true also clears any grid
        /// sort.
        /// </summary>
        internal override void Initialize(bool resetSort)
        {
            this.UpdateFilters();

            this.ClearProperties(m_properties);
            this.InitProperties();

            m_grid.BeginUpdate();
            // A single PropertyDescriptorAdded event at index 0 tells the grid that the schema
            // changed; BeginUpdate and EndUpdate batch the layout work it triggers.
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            // Config is applied after the notification so it acts on the columns the grid has just
            // created.
            m_grid.Config.ApplyTo(m_grid);
            this.SetColumnsWidth(true);
            if (resetSort)
                m_grid.ResetSort();
        }

        /// <summary>
        /// Builds the filter as the batch-ID column name, '=' and the navigator's BatchId. For
        /// BatchId 3, the text ends in '=3', so only rows of batch 3 stay visible.
        /// </summary>
        private void UpdateFilters()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}={1}",
                            SchemaConsts.BatchBatchID,
                            m_grid.DataNavigator.BatchId);
            this.RowFilter = sb.ToString();
        }

        /// <summary>
        /// Keeps only the descriptors whose Name equals the batch table name and drops the rest. A
        /// following InitProperties then re-adds every other column, and skips the kept names
        /// because they are already present.
        /// </summary>
        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            Trace.WriteLineIf(
                ts.TraceInfo,
                "Enter - ClearProperties",
                FlatView.CatEnter);

            // Survivors are collected first because the collection cannot be modified while it is
            // being enumerated.
            List<PropertyDescriptor> descriptorsToBeKept = new List<PropertyDescriptor>();
            WorktablePropertyDescriptor descriptorgc = null;
            foreach (PropertyDescriptor pd in properties)
            {
                descriptorgc = pd as WorktablePropertyDescriptor;
                if (SchemaConsts.BatchTableName.Equals(descriptorgc.Name))
                {
                    descriptorsToBeKept.Add(descriptorgc);
                }
            }

            // Clearing and re-adding keeps the kept descriptors in their original relative order.
            properties.Clear();
            foreach (PropertyDescriptor pd in descriptorsToBeKept)
            {
                properties.Add(pd);
            }

            Trace.WriteLineIf(
                ts.TraceInfo,
                "Finish - ClearProperties",
                FlatView.CatFinish);
        }

        /// <summary>
        /// A non-null list means the grid is asking for a child list's properties; this view offers
        /// none, so it returns an empty collection. For the root list it returns the live
        /// m_properties instance, so later additions become visible after the next list-changed
        /// event.
        /// </summary>
        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            if (list != null)
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);

            return m_properties;
        }

        #endregion

        #region TyeUp Events
        internal override void OnBatchFileOpened()
        {
            Trace.WriteLineIf(
                ts.TraceInfo,
                "Enter - OnBatchFileOpened",
                FlatView.CatEnter);

            // Visible-column settings are reloaded before Initialize because InitProperties
            // chooses columns with bandConfig.IsColumnVisible.
            m_grid.Config.ReadVisibleColumns(true);
            this.Initialize(true);

            Trace.WriteLineIf(
                ts.TraceInfo,
                "Finish - OnBatchFileOpened",
                FlatView.CatFinish);
        }

        internal override void OnBatchFileClosing()
        {
            Trace.WriteLineIf(
                ts.TraceInfo,
                "OnBatchFileClosing",
                FlatView.CatEnter);

            // Filters on batch ID -1 so that no current batch's rows are selected while the file
            // closes.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}=-1",
                SchemaConsts.BatchBatchID);
            this.RowFilter = sb.ToString();

            // If Count is zero after filtering, InitProperties finds no batch row and adds only
            // the fixed and batch-table columns. Unlike OnBatchFileClosed, column widths are not
            // reset here.
            this.ClearProperties(m_properties);
            this.InitProperties();

            m_grid.BeginUpdate();
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            m_grid.Config.ApplyTo(m_grid);

            Trace.WriteLineIf(
                ts.TraceInfo,
                "OnBatchFileClosing",
                FlatView.CatFinish);
        }

        internal override void OnBatchFileClosed()
        {
            Trace.WriteLineIf(
                ts.TraceInfo,
                "Enter - OnBatchFileClosed",
                FlatView.CatEnter);

            // Same steps as OnBatchFileClosing, followed by a width reset through
            // SetColumnsWidth(true).
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}=-1",
                SchemaConsts.BatchBatchID);
            this.RowFilter = sb.ToString();

            this.ClearProperties(m_properties);
            this.InitProperties();

            m_grid.BeginUpdate();
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            m_grid.Config.ApplyTo(m_grid);
            this.SetColumnsWidth(true);

            Trace.WriteLineIf(
                ts.TraceInfo,
                "Finish - OnBatchFileClosed",
                FlatView.CatFinish);
        }

        internal override void OnDisplayColumnChanged()
        {
            Trace.WriteLineIf(
                ts.TraceInfo,
                "Enter - OnDisplayColumnChanged",
                FlatView.CatEnter);

            // Existing descriptors are not cleared, so newly visible columns are added while
            // columns that were hidden keep their descriptors. The grid is notified only when
            // InitProperties reports at least one addition.
            if(this.InitProperties())
            {
                m_grid.BeginUpdate();
                this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
                m_grid.EndUpdate();
            }

            Trace.WriteLineIf(
                ts.TraceInfo,
                "Finish - OnDisplayColumnChanged",
                FlatView.CatFinish);
        }

        internal override void OnSingleCompoundViewChanged()
        {
            Trace.WriteLineIf(
                ts.TraceInfo,
                "Enter - OnSingleCompoundViewChanged",
                FlatView.CatEnter);

            // Descriptors are refreshed first, so compounds chosen by the new single or
            // multi-compound mode in CollectCompoundKey get columns; the config is applied and
            // then reset with SetDefault(true).
            this.OnDisplayColumnChanged();
            m_grid.Config.ApplyTo(m_grid);
            m_grid.Config.SetDefault(true);

            Trace.WriteLineIf(
                ts.TraceInfo,
                "Finish - OnSingleCompoundViewChanged",
                FlatView.CatFinish);
        }

        internal override void OnConfigApplied()
        {
            // Passes false, unlike the rebuild paths, which pass true after a schema change.
            this.SetColumnsWidth(false);
        }

        internal override void OnMethodApplying()
        {
            Trace.WriteLineIf(
                ts.TraceInfo,
                "Enter - OnMethodApplying",
                FlatView.CatEnter);

            // List-changed events stay suspended until OnApplyMethodEnded resumes them.
            this.SuspendListChanged();

            Trace.WriteLineIf(
                ts.TraceInfo,
                "Finish - OnMethodApplying",
                FlatView.CatFinish);
        }

        /// <summary>
        /// Makes the grid's active row follow the navigator's BatchId and SampleId. If the current
        /// active row already matches (for a group-by row, if any of its child rows matches),
        /// nothing moves. Otherwise the top-level rows are scanned in order and the first match is
        /// activated; when the match is a child of a group-by row, the group row itself becomes
        /// active.
        /// </summary>
        internal override void OnNavigateChange()
        {
            try
            {
                Trace.WriteLineIf(
                    ts.TraceVerbose,
                    "Enter - OnNavigateChange",
                    FlatView.CatEnter);

                bool bFound = false;

                if (m_grid.ActiveRow != null)
                {
                    UltraGridRow ugr = m_grid.ActiveRow;
                    if (ugr is UltraGridGroupByRow)
                    {
                        UltraGridGroupByRow ugbr = (UltraGridGroupByRow)ugr;
                        foreach (UltraGridRow r in ugbr.Rows)
                        {
                            // Cell values are cast to short to compare with the navigator's IDs.
                            // Example: navigator batch 2 and sample 5, with a child row holding 2
                            // and 5, sets bFound and skips the scan below.
                            if (m_grid.DataNavigator.BatchId == (short)r.Cells[SchemaConsts.BatchBatchID].Value
                                && m_grid.DataNavigator.SampleId == (short)r.Cells[SchemaConsts.BatchSampleID].Value)
                                bFound = true;
                        }
                    }
                    else if (ugr.Cells.Exists(SchemaConsts.BatchBatchID) && ugr.Cells.Exists(SchemaConsts.BatchSampleID) &&
                        m_grid.DataNavigator.BatchId == (short)ugr.Cells[SchemaConsts.BatchBatchID].Value
                        && m_grid.DataNavigator.SampleId == (short)ugr.Cells[SchemaConsts.BatchSampleID].Value)
                        bFound = true;
                }

                if (!bFound)
                {
                    // Only m_grid.Rows and the direct children of each group-by row are examined.
                    for (int i = 0; i < m_grid.Rows.Count; i++)
                    {
                        UltraGridRow ugr = m_grid.Rows[i];
                        
                        if (ugr is UltraGridGroupByRow)
                        {
                            bool bContinue = false;
                            foreach (UltraGridRow r in ((UltraGridGroupByRow)ugr).Rows)
                            {
                                if (r.Cells.Exists(SchemaConsts.BatchBatchID) && r.Cells.Exists(SchemaConsts.BatchSampleID)
                                    && m_grid.DataNavigator.BatchId == (short)r.Cells[SchemaConsts.BatchBatchID].Value
                                    && m_grid.DataNavigator.SampleId == (short)r.Cells[SchemaConsts.BatchSampleID].Value)
                                {
                                    m_grid.ActiveRow = ugr;
                                    bContinue = true;
                                    break;
                                }
                            }
                            // A group row without a matching child moves on to the next top-level
                            // row, and a match ends the whole scan; so the check below runs only
                            // for non-group rows.
                            if (!bContinue)
                                continue;
                            else
                                break;
                        }
                        if (ugr.Cells.Exists(SchemaConsts.BatchBatchID) && ugr.Cells.Exists(SchemaConsts.BatchSampleID) &&
                            m_grid.DataNavigator.BatchId == (short)ugr.Cells[SchemaConsts.BatchBatchID].Value
                            && m_grid.DataNavigator.SampleId == (short)ugr.Cells[SchemaConsts.BatchSampleID].Value)
                        {
                            m_grid.ActiveRow = ugr;
                            break;
                        }
                    }
                }

                // No repaint is requested in power-save mode.
                if (m_grid.DataNavigator.PresentationState.PowerSaveMode == false)
                    m_grid.Invalidate();
            }
            finally
            {
                Trace.WriteLineIf(
                    ts.TraceVerbose,
                    "Finish - OnNavigateChange",
                    FlatView.CatFinish);
            }
        }

        internal override void OnCompoundKeyChange()
        {
            Trace.WriteLineIf(
                ts.TraceInfo,
                "Enter - OnCompoundKeyChange",
                FlatView.CatEnter);

            // In single-compound view the column set depends on the selected compound, because
            // CollectCompoundKey filters by it. The view is therefore rebuilt with the sort reset;
            // in other views only a repaint is requested.
            if (m_grid.SingleCompoundView == true)
            {
                this.Initialize(true);
                m_grid.Config.ApplyTo(m_grid);
            }
            if (m_grid.DataNavigator.PresentationState.PowerSaveMode == false)
                m_grid.Invalidate();

            Trace.WriteLineIf(
                ts.TraceInfo,
                "Finish - OnCompoundKeyChange",
                FlatView.CatFinish);
        }

        /// <summary>
        /// Orders columns by their group header's visible position first, then by their own header
        /// position within the same group; a negative result means c1 comes before c2. Example:
        /// group positions 1 and 3 give -2 whatever the column positions are, and a shared group
        /// with column positions 4 and 2 gives 2. Both columns must have a Group, since it is
        /// dereferenced.
        /// </summary>
        internal static int CompareVisiblePosition(UltraGridColumn c1, UltraGridColumn c2)
        {
            UltraGridGroup g1 = c1.Group;
            UltraGridGroup g2 = c2.Group;
            int result = g1.Header.VisiblePosition - g2.Header.VisiblePosition;
            if (result == 0)
                result = c1.Header.VisiblePosition - c2.Header.VisiblePosition;
            return result;
        }

        internal override void OnCompoundKeySortTypeChange()
        {
            Trace.WriteLineIf(
                ts.TraceVerbose,
                "Enter - OnCompoudKeySortChange",
                FlatView.CatEnter);

            // Sort-type changes are handled exactly like a compound key change.
            this.OnCompoundKeyChange();

            Trace.WriteLineIf(
                ts.TraceVerbose,
                "Finish - OnCompoundKeySortChange",
                FlatView.CatFinish);
        }

        internal override void OnTuneStepFilterChange()
        {
            Trace.WriteLineIf(
                ts.TraceInfo,
                "Enter - OnTimeSegmentFilterChange",
                FlatView.CatEnter);

            // Only the grid configuration is reapplied; no descriptors are added or removed here.
            m_grid.Config.ApplyTo(m_grid);

            Trace.WriteLineIf(
                ts.TraceInfo,
                "Finish - OnTimeSegmentFilterChange",
                FlatView.CatFinish);
        }

        internal override void OnSimpleViewChanged()
        {
            Trace.WriteLineIf(
                ts.TraceInfo,
                "Enter - OnSimpleViewChanged",
                FlatView.CatEnter);

            // Same as OnSingleCompoundViewChanged, except that the config is not reset to defaults
            // afterwards.
            this.OnDisplayColumnChanged();
            m_grid.Config.ApplyTo(m_grid);

            Trace.WriteLineIf(
                ts.TraceInfo,
                "Finish - OnSimpleViewChanged",
                FlatView.CatFinish);
        }

        internal override void OnApplyMethodStarted()
        {
            Trace.WriteLineIf(
                ts.TraceInfo,
                "Enter - OnMethodApplying",
                FlatView.CatEnter);

                // List-changed events stay suspended until OnApplyMethodEnded resumes them.
                this.SuspendListChanged();

            Trace.WriteLineIf(
                ts.TraceInfo,
                "Finish - OnMethodApplying",
                FlatView.CatFinish);
        }

        internal override void OnApplyMethodEnded()
        {
            Trace.WriteLineIf(
                ts.TraceInfo,
                "Enter - OnMethodApplied",
                FlatView.CatEnter);

            // Notifications are resumed first. Initialize then rebuilds the schema without
            // resetting the sort, and the Reset event at index -1 tells the grid to reload every
            // row.
            this.ResumeListChanged();
            this.Initialize(false);
            this.OnListChanged(new ListChangedEventArgs(
                ListChangedType.Reset,
                -1
                ));

            Trace.WriteLineIf(
                ts.TraceInfo,
                "Finish - OnMethodApplied",
                FlatView.CatFinish);
        }

        /// <summary>
        /// No preparation is done before samples are added; the rebuild happens in OnAddSamplesEnd.
        /// </summary>
        internal override void OnAddSamplesStart()
        {
        }

        internal override void OnAddSamplesEnd()
        {
            Trace.WriteLineIf(
                ts.TraceInfo,
                "Enter - OnAddSampleEnd",
                FlatView.CatEnter);

            // The rebuild keeps the current sort, and Reset makes the grid reload rows so the new
            // samples appear. Compound columns still come only from the first row's target
            // compounds.
            this.Initialize(false);
            this.OnListChanged(new ListChangedEventArgs(
                ListChangedType.Reset,
                -1
                ));

            Trace.WriteLineIf(
                ts.TraceInfo,
                "Finish - OnAddSampleEnd",
                FlatView.CatFinish);
        }

        internal override void LargeDataSetChangeEnd()
        {
            // Rebuilds the descriptors and raises Reset instead of PropertyDescriptorAdded, so the
            // grid reloads both rows and schema. The row filter, config and widths are left
            // unchanged.
            this.ClearProperties(m_properties);
            this.InitProperties();
            m_grid.BeginUpdate();
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
            m_grid.EndUpdate();
        }

        internal override void OnTableViewChanged()
        {
            Trace.WriteLineIf(ts.TraceVerbose,
                              "Enter - OntableViewChaged",
                              FlatView.CatEnter);
            // Performs the same steps as Initialize(false): refilter, rebuild, notify, apply
            // config and reset widths, keeping the current sort.
            this.UpdateFilters();

            this.ClearProperties(m_properties);
            this.InitProperties();

            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            m_grid.Config.ApplyTo(m_grid);
            SetColumnsWidth(true);
            Trace.WriteLineIf(ts.TraceVerbose,
                              "Finish - OnTableViwewChanged",
                              FlatView.CatFinish);
        }

        /// <summary>
        /// Among the visible batch-band columns whose flat descriptor relates to the navigator's
        /// current compound, finds the first and last by CompareVisiblePosition and scrolls both
        /// into view. Nothing happens when the batch band is absent.
        /// </summary>
        internal override void ScrollToCurrentElement()
        {
            UltraGridBand band =
                m_grid.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName) ?
                m_grid.DisplayLayout.Bands[SchemaConsts.BatchTableName] : null;

            if (band == null)
                return;

            UltraGridColumn firstRelatedCol = null, lastRelatedCol = null;

            foreach (UltraGridColumn column in band.Columns)
            {
                if(column.Hidden)
                    continue;

                FlatTablePropertyDescriptor flatDescriptor
                    = column.PropertyDescriptor as FlatTablePropertyDescriptor;
                if (flatDescriptor == null)
                    continue;

                if (!flatDescriptor.IsCompoundRelated(m_grid.DataNavigator.CompoundKey))
                    continue;

                // lastRelatedCol is replaced when the new column lies after it (negative
                // comparison), and firstRelatedCol when the new column lies before it (positive).
                // Example: columns at group/column positions (2,1), (1,5), (2,3) end with first at
                // (1,5) and last at (2,3).
                if (lastRelatedCol == null ||
                    0 > CompareVisiblePosition(lastRelatedCol, column))
                {
                    lastRelatedCol = column;
                }

                if (firstRelatedCol == null ||
                    0 < CompareVisiblePosition(firstRelatedCol, column))
                {
                    firstRelatedCol = column;
                }
            }

            // Without an active column scroll region nothing scrolls, and the filters are not
            // refreshed.
            ColScrollRegion csr = m_grid.ActiveColScrollRegion;
            if (csr != null)
            {
                m_grid.BeginUpdate();
                if (firstRelatedCol != null)
                    csr.ScrollColIntoView(firstRelatedCol);
                if (lastRelatedCol != null)
                    csr.ScrollColIntoView(lastRelatedCol);
                m_grid.EndUpdate();

                m_grid.DisplayLayout.RefreshFilters();
            }
        }
        #endregion

        /// <summary>
        /// Builds the full desired descriptor list, then adds to m_properties each descriptor whose
        /// Name is missing, and returns true if any was added. The list holds four fixed summary
        /// descriptors, five fixed batch columns and every batch column the batch band config marks
        /// visible. For each compound key it adds that compound's visible target-compound columns,
        /// nine named computed columns and the per-peak columns from AddIRNumeratorRepColumns.
        /// </summary>
        private bool InitProperties()
        {
            Trace.WriteLineIf(
                ts.TraceInfo,
                "Enter - InitProperties",
                FlatView.CatEnter);

            List<PropertyDescriptor> result = new List<PropertyDescriptor>();

            QuantitationDataSet ds = m_grid.DataNavigator.PresentationState.Context.BatchDataSet;

            BandConfig bandConfig = m_grid.Config[SchemaConsts.BatchTableName];

            result.Add(new OutlierSummaryPropertyDescriptor(m_grid));
            result.Add(new DilutionPropertyDescriptor(m_grid));
            result.Add(new ISTDConcentrationPropertyDescriptor(m_grid));
            result.Add(new ReportedElementsPropertyDescriptor(m_grid));
            int batchColumnCount = ds.Batch.Columns.Count;
            FlatTableSampleRowPath batchRowPath = new FlatTableSampleRowPath(this);
            result.Add(new FlatTablePropertyDescriptor(
                batchRowPath,
                ds.Batch.Columns[SchemaConsts.BatchBatchID]));
            result.Add(new FlatTablePropertyDescriptor
                            (batchRowPath,
                             ds.Batch.Columns[SchemaConsts.BatchSampleID]));
            result.Add(new FlatTablePropertyDescriptor
                            (batchRowPath,
                             ds.Batch.Columns[Schema.Batch.AcqDateTime]));
            result.Add(new FlatTablePropertyDescriptor
                            (batchRowPath,
                             ds.Batch.Columns[Schema.Batch.CalibrationID]));
            result.Add(new FlatTablePropertyDescriptor
                            (batchRowPath,
                             ds.Batch.Columns[Schema.Batch.ProcessOrder]));
            for (int i = 0; i < batchColumnCount; i++)
            {
                DataColumn dc = ds.Batch.Columns[i];
                if (bandConfig.IsColumnVisible(dc.ColumnName))
                {
                    result.Add(new FlatTablePropertyDescriptor
                                    (batchRowPath, dc));
                }
            }

            // Compound columns come only from the target compounds of the first row; with an empty
            // view, no compound columns are added.
            QuantitationDataSet.BatchRow batchRow =
                Count > 0 ? this[0].Row as QuantitationDataSet.BatchRow : null;
            QuantitationDataSet.TargetCompoundRow[] compoundRows =
                batchRow != null ? batchRow.GetTargetCompoundRows() : new QuantitationDataSet.TargetCompoundRow[0];

            Dictionary<CompoundKey, QuantitationDataSet.TargetCompoundRow> compoundKeys =
                CollectCompoundKey(compoundRows);

            // Keys are sorted so that the column groups follow CompoundKey order rather than row
            // order.
            List<CompoundKey> sorted = new List<CompoundKey>(compoundKeys.Keys);
            sorted.Sort();
            foreach (CompoundKey key in sorted)
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = compoundKeys[key];
                FlatTableTargetCompoundRowPath compoundPath;
                // ISTD keys use the ISTD relation's band config and a path created with true;
                // other keys use the batch-to-target-compound config. In both cases column 0 of
                // the TargetCompound table is always included.
                if (!key.IsISTDCompoundKey)
                {
                    bandConfig = m_grid.Config[SchemaConsts.RelationFkBatchTargetCompound];
                    compoundPath =
                        new FlatTableTargetCompoundRowPath(this, key);
                }
                else
                {
                    bandConfig =
                        m_grid.Config[SchemaConsts.RelationTargetCompoundISTDCompoundID];

                    compoundPath =
                        new FlatTableTargetCompoundRowPath(this, key, true);
                }

                batchColumnCount = ds.TargetCompound.Columns.Count;
                for (int i = 0; i < batchColumnCount; i++)
                {
                    DataColumn dc = ds.TargetCompound.Columns[i];
                    if (i == 0 || bandConfig.IsColumnVisible(dc.ColumnName))
                    {
                        result.Add(new FlatTablePropertyDescriptor
                                        (compoundPath, dc));
                    }
                }
                // These names are not TargetCompound table columns; Stability and ISTDRatio also
                // receive the grid.
                result.Add(new FlatTablePropertyDescriptor(compoundPath, "CPSRSD"));
                result.Add(new FlatTablePropertyDescriptor(compoundPath, "ConcentrationRSD"));
                result.Add(new FlatTablePropertyDescriptor(compoundPath, "Replicate"));
                result.Add(new FlatTablePropertyDescriptor(compoundPath, "Stability", m_grid));
                result.Add(new FlatTablePropertyDescriptor(compoundPath, "QualifierRatio"));
                result.Add(new FlatTablePropertyDescriptor(compoundPath, "Area"));
                result.Add(new FlatTablePropertyDescriptor(compoundPath, "Height"));
                result.Add(new FlatTablePropertyDescriptor(
                    compoundPath,
                    "FinalAverageConcWrapper"));
                result.Add(new FlatTablePropertyDescriptor(
                    compoundPath,
                    "ISTDRatio", m_grid));
                this.AddIRNumeratorRepColumns(
                    result,
                    compoundPath,
                    compoundRow,
                    key);
            }

            // Membership is tested by Name only, so a descriptor already present is kept rather
            // than replaced, and descriptors absent from result are not removed here.
            bool bUpdated = false;
            foreach (PropertyDescriptor pd in result)
            {
                if (m_properties[pd.Name] == null)
                {
                    m_properties.Add(pd);
                    bUpdated = true;
                }
            }

            Trace.WriteLineIf(
                ts.TraceInfo,
                "Finish - InitProperties",
                FlatView.CatFinish);

            return bUpdated;
        }

        /// <summary>
        /// Chooses the target compound rows that get columns. Rows whose FQUsedFlag is set to false
        /// are skipped, and a null flag counts as used. In single-compound view a row must match
        /// the navigator's compound key; otherwise it must pass the tune-step filter. The first row
        /// for each distinct CompoundKey is kept, and later rows with an equal key are ignored.
        /// Example: flags null, false, true leave the first and third rows as candidates.
        /// </summary>
        private Dictionary<CompoundKey, QuantitationDataSet.TargetCompoundRow> CollectCompoundKey(
            QuantitationDataSet.TargetCompoundRow[] compoundRows)
        {
            Dictionary<CompoundKey, QuantitationDataSet.TargetCompoundRow> result =
                new Dictionary<CompoundKey,QuantitationDataSet.TargetCompoundRow>();
            for (int i = 0; i < compoundRows.Length; i++)
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = compoundRows[i];
                if (!compoundRow.IsFQUsedFlagNull() && !compoundRow.FQUsedFlag)
                    continue;
                if (m_grid.SingleCompoundView)
                {
                    if (!m_grid.DataNavigator.CompoundKey.Matches(compoundRow))
                        continue;
                }
                else
                {
                    if (!m_grid.DataNavigator.TuneStepFilter.Matches(compoundRow))
                        continue;
                }

                CompoundKey key = new CompoundKey(compoundRow);
                if (!result.ContainsKey(key))
                    result.Add(key, compoundRow);
            }

            return result;
        }

        /// <summary>
        /// For each Peak column that is column 0, is visible in the target-compound-to-peak band
        /// config, or is the Reject column while ShowIRRejectColumn is on, adds one descriptor per
        /// peak row of this compound. The &amp;&amp; binds tighter than ||, so the
        /// ShowIRRejectColumn test applies only to Reject. Descriptors are grouped by column, then
        /// by peak.
        /// </summary>
        private void AddIRNumeratorRepColumns(
            ICollection<PropertyDescriptor> properties,
            FlatTableTargetCompoundRowPath targetCompoundRowPath,
            QuantitationDataSet.TargetCompoundRow compoundRow,
            CompoundKey compoundKey)
        {
            QuantitationDataSet ds = m_grid.DataNavigator.PresentationState.Context.BatchDataSet;
            QuantitationDataSet.PeakRow[] irs =
                compoundRow.GetPeakRowsByFK_TargetCompound_Peak();
            BandConfig bandConfig =
                m_grid.Config[SchemaConsts.RelationFkTargetCompoundPeak];
            for (int i = 0; i < ds.Peak.Columns.Count; i++)
            {
                DataColumn column = ds.Peak.Columns[i];
                if (i == 0 || bandConfig.IsColumnVisible(column.ColumnName) ||
                    column.ColumnName == Schema.Peak.Reject && m_grid.ShowIRRejectColumn)
                {
                    for (int j = 0; j < irs.Length; j++)
                    {
                        QuantitationDataSet.PeakRow peakRow = irs[j];
                        FlatTableAnalyteReplicateRowPath flatIrPath =
                            new FlatTableAnalyteReplicateRowPath(this, targetCompoundRowPath, peakRow.PeakID);
                        // Names are the column name, an underscore and the PeakID; for example,
                        // peaks 1 and 2 under column X give X_1 and X_2.
                        properties.Add(new FlatTablePropertyDescriptor(
                            flatIrPath, column, column.ColumnName + "_" + peakRow.PeakID.ToString()));
                    }
                }
            }
        }
    }
}
