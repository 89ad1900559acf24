/*
 * Exposes the batch table as a nested, filtered list for a hierarchical grid of batch rows, target
 * compound rows under them, and peak rows under those. GetItemProperties shapes each level's
 * columns: it adds computed columns, swaps some stock columns for custom ones, and drops every
 * relation except the two that form the nesting. The row filter keeps only rows of the navigator's
 * current batch. The batch file handlers work as a pair: closing raises a reset and then suspends
 * list notifications, and closed resumes them before announcing the schema change.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

using Infragistics.Win.UltraWinGrid;
using DataView = System.Data.DataView;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    // class NestedView
    /// <summary>used by worktable and results review</summary>
	internal partial class NestedView : TableViewBase
	{
        #region data members
        /// <summary>
        /// indenting for the category
        /// </summary>
        private const string CatBase = "NestView";
        /// <summary>
        /// indenting for the category
        /// </summary>
        private const string CatEnter = "[ENTER] NestView";
        /// <summary>
        /// indenting for the category
        /// </summary>
        private const string CatFinish = "[FINISH] NestView";
        /// <summary>
        /// indenting for the category
        /// </summary>
        private const string CatVerbose = "[VERBOSE] NestView";
        #endregion data members

        #region contructor
        /// <summary>
        /// Binds to the Batch table of the navigator's batch data set. The cast throws
        /// InvalidCastException if that data set is not a QuantitationDataSet, and grid must not be
        /// null because it is dereferenced before the base constructor runs.
        /// </summary>
        internal NestedView(WorktableGridControl grid)
            : base(grid, ((QuantitationDataSet)grid.DataNavigator.PresentationState.Context.BatchDataSet).Batch)
		{
            // nothing else to do
		}
        #endregion contructor

        /// <summary>
        /// Adds no cleanup of its own; all disposal is left to the base view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Steps run in a fixed order: batch filter, persisted grid configuration, column widths,
        /// then an optional sort reset. OnBatchFileOpened passes true, while OnTableViewChanged
        /// repeats the first three steps without touching sort.
        /// </summary>
        internal override void Initialize(bool resetSort)
        {
            // install the appropriate filter for the data
            UpdateFilters();

            // reset defaults for all new grid, then read the presentation state persisted values
            m_grid.Config.ApplyTo(m_grid);
            SetColumnsWidth(true);
            if (resetSort)
            {
                //reset sorting for all bands.
                m_grid.ResetSort();
            }
        }

        /// <summary>
        /// The grid binding calls this with the chain of relation descriptors leading to a band.
        /// The chain is null for the root batch band, a single target compound relation for the
        /// child band, and two entries ending in the peak relation for the grandchild band.
        /// </summary>
        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            PropertyDescriptorCollection pdc;

            // Table is wrapped in a temporary DataView only to borrow its ITypedList descriptors,
            // including those of child tables reached through the relations named in list.
            using (DataView dv = new DataView(Table))
            {
                pdc = ((ITypedList)dv).GetItemProperties(list);
                
                // Fix column to the DataView
                PropertyDescriptor[] props = new PropertyDescriptor[pdc.Count];
                // The descriptors are copied into a new collection, so the additions and removals
                // below change only the collection returned here and not the one obtained from the
                // DataView, which is disposed when the using block ends.
                pdc.CopyTo(props, 0);
                pdc = new PropertyDescriptorCollection(props);

                // Root band: each computed column is added only if no descriptor of that name
                // already exists, so a real table column with the same name takes precedence.
                if (list == null)
                {
                    if (pdc["_Outlier_Summary_"] == null)
                    {
                        pdc.Add(new OutlierSummaryPropertyDescriptor(m_grid));
                    }

                    if (pdc[DilutionPropertyDescriptor.ColName] == null)
                    {
                        pdc.Add(new DilutionPropertyDescriptor(m_grid));
                    }

                    if (pdc[ISTDConcentrationPropertyDescriptor.ColName] == null)
                    {
                        pdc.Add(new ISTDConcentrationPropertyDescriptor(m_grid));
                    }

                    if (pdc["ReportedElementsWrapper"] == null)
                    {
                        pdc.Add(new ReportedElementsPropertyDescriptor(m_grid));
                    }
                }


                // TargetCompound PropertyDescriptorCollection
                if (list != null && list.Length == 1 && list[0].Name == SchemaConsts.RelationFkBatchTargetCompound)
                {
                    // Target compound band: the ISTD descriptor is built by wrapping the table's
                    // existing m/z descriptor, while the other computed columns take the grid.
                    if (pdc[TargetCompound.ChildISTDMZ] == null)
                    {
                        pdc.Add(new ISTDCompoundPropertyDescriptor(pdc[TargetCompound.MZ]));
                    }

                    if (pdc["CPSRSD"] == null)
                    {
                        pdc.Add(new CpsRsdPropertyDescriptor(m_grid));
                    }

                    if (pdc["ConcentrationRSD"] == null)
                    {
                        pdc.Add(new ConcentrationRsdPropertyDescriptor(m_grid));
                    }

                    if (pdc["Replicate"] == null)
                    {
                        pdc.Add(new ReplicatePropertyDescriptor(m_grid));
                    }

                    if (pdc["Stability"] == null)
                    {
                        pdc.Add(new StabilityPropertyDescriptor(m_grid));
                    }

                    if (pdc["QualifierRatio"] == null)
                    {
                        pdc.Add(new QualifierRatioPropertyDescriptor(m_grid));
                    }

                    if (pdc["Area"] == null)
                    {
                        pdc.Add(new AreaPropertyDescriptor(m_grid));
                    }

                    if (pdc["Height"] == null)
                    {
                        pdc.Add(new HeightPropertyDescriptor(m_grid));
                    }

                    if (pdc["FinalAverageConcWrapper"] == null)
                    {
                        pdc.Add(new FinalAverageConcPropertyDescriptor(m_grid));
                    }

                    if (pdc["ISTDRatio"] == null)
                    {
                        pdc.Add(new ISTDRatioPropertyDescriptor(m_grid));
                    }

                    // A stock column is replaced by its custom descriptor only when it exists and
                    // is not already of the custom type. Remove followed by Add moves the column
                    // to the end of the collection, after the columns added above.
                    if (pdc[TargetCompound.AverageRawCountOrCPS] != null && !(pdc[TargetCompound.AverageRawCountOrCPS] is AverageRawCountOrCPSPropertyDescriptor))
                    {
                        pdc.Remove(pdc[TargetCompound.AverageRawCountOrCPS]);
                        pdc.Add(new AverageRawCountOrCPSPropertyDescriptor(m_grid));
                    }

                    if (pdc[TargetCompound.DetectorMode] != null && !(pdc[TargetCompound.DetectorMode] is DetectorModePropertyDescriptor))
                    {
                        pdc.Remove(pdc[TargetCompound.DetectorMode]);
                        pdc.Add(new DetectorModePropertyDescriptor(m_grid));
                    }
                }

                // peak PropertyDescriptorCollection
                if (list != null && list.Length == 2 && list[1].Name == SchemaConsts.RelationFkTargetCompoundPeak)
                {
                    // Peak band: the calculated concentration and CPS columns get the same
                    // replace-if-stock treatment as the target compound columns.
                    if (pdc[Peak.CalculatedConcentration] != null && !(pdc[Peak.CalculatedConcentration] is PeakCalcConcPropertyDescriptor))
                    {
                        pdc.Remove(pdc[Peak.CalculatedConcentration]);
                        pdc.Add(new PeakCalcConcPropertyDescriptor(m_grid));
                    }

                    if (pdc[Peak.CPS] != null && !(pdc[Peak.CPS] is PeakCPSPropertyDescriptor))
                    {
                        pdc.Remove(pdc[Peak.CPS]);
                        pdc.Add(new PeakCPSPropertyDescriptor(m_grid));
                    }
                }

                // remove the parent IStandardCompoundID for Target Compounds
                if (list!=null && list.Length > 0 &&
                    list[list.Length-1].Name==SchemaConsts.RelationTargetCompoundISTDCompoundID)
                {
                    // When the last accessor is the ISTD compound relation, the descriptor with
                    // that relation name is removed from this band. The loop breaks right after
                    // Remove so enumeration does not continue over the changed collection.
                    foreach (PropertyDescriptor pd in pdc)
                    {
                        if (pd.Name == SchemaConsts.RelationTargetCompoundISTDCompoundID)
                        {
                            pdc.Remove(pd);
                            break;
                        }
                    }
                }

                // Relations appear as descriptors of type IBindingList. Every one except the
                // batch-to-target-compound and target-compound-to-peak relations is removed, which
                // limits the grid to the three-level nesting.
                foreach (PropertyDescriptor pd in pdc)
                {
                    if (pd != null && typeof(IBindingList) == pd.PropertyType)
                    {
                        //compare( ==) the names as optimization
                        if (!((pd.Name == SchemaConsts.RelationFkBatchTargetCompound) || (pd.Name == SchemaConsts.RelationFkTargetCompoundPeak)))
                        {
                            pdc.Remove(pd);
                        }
                    }
                }

                // Without a loaded batch, the target compound relation is also removed, leaving
                // the root band with no child band.
                if (!m_grid.DataNavigator.PresentationState.HasBatch)
                {
                    PropertyDescriptor pd = pdc[SchemaConsts.RelationFkBatchTargetCompound];

                    if (pd != null)
                        pdc.Remove(pd);
                }

                return pdc;
            }
        }

        #region internal properties
        /// <summary>
        /// Always false for this view, which exposes the nested relations kept by
        /// GetItemProperties.
        /// </summary>
        internal override bool IsFlat
		{
            get { return false; }
        }
        #endregion internal properties

        #region method implementations for event handlers


        private void UpdateFilters()
        {
            StringBuilder formatBuilder = new StringBuilder();
            // Builds a filter of the form column=value from the batch id column constant and the
            // navigator's BatchId. With a BatchId of 7, the filter is that column name followed by
            // =7, so only rows of batch 7 stay visible.
            formatBuilder.AppendFormat("{0}={1}", SchemaConsts.BatchBatchID, m_grid.DataNavigator.BatchId);
            this.RowFilter = formatBuilder.ToString();
        }

        /// <summary>
        /// Raising PropertyDescriptorAdded signals a schema change to the grid. Visible columns are
        /// then read again, and Initialize(true) reinstalls the filter, layout and default sort.
        /// </summary>
        internal override void OnBatchFileOpened()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnBatchFileOpened", CatEnter);

            // this will allow the data to display that was masked by batch closed status
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.Config.ReadVisibleColumns(true);
            Initialize(true);

            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnBatchFileOpened", CatFinish);
        }

        /// <summary>
        /// Must be followed by OnBatchFileClosed, the only method here that resumes the
        /// notifications suspended at the end.
        /// </summary>
        internal override void OnBatchFileClosing()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnBatchFileClosing", CatEnter);

           
            //Inform the Grid that the List data has changed entirement by raise listchanged with reset to the grid
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));

            // supend list chanegd so we wont respond to the grids bogus event new ListChangedEventArgs(ListChangedType.Reset, 0) above
            SuspendListChanged();

            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnBatchFileClosing", CatFinish);
        }

        /// <summary>
        /// Notifications are resumed before PropertyDescriptorDeleted is raised, then the filter is
        /// rebuilt for the navigator's current BatchId. Unlike OnBatchFileOpened, this neither
        /// reapplies the configuration nor resets sort.
        /// </summary>
        internal override void OnBatchFileClosed()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnBatchFileCloed", CatEnter);

            // recover from the Base Grid OnBatchFileClosing
            ResumeListChanged(); // so that the grid picks up the changes in Table after close
            
            // this will allow the grid to display custom fields
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorDeleted, 0));
             
            // install new batch filter
            UpdateFilters();
            SetColumnsWidth(true);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnBatchFileClosed", CatFinish);
        }
        /// <summary>
        /// Empty override: display column changes leave this view untouched, as do method applying,
        /// simple view, apply method start and sample adding below.
        /// </summary>
        internal override void OnDisplayColumnChanged() { }

        /// <summary>
        /// Only the grid re-evaluates its filters; the view's own batch row filter stays as it is.
        /// </summary>
        internal override void OnSingleCompoundViewChanged()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnSingleCompoundViewChanged", CatEnter);
            m_grid.RefreshFilters();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnSingleCompoundViewChanged", CatFinish);
        }
        /// <summary>
        /// Only traces at verbose level; applying the configuration needs no extra step here.
        /// </summary>
        internal override void OnConfigApplied()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnConfigApplied", CatEnter);
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnConfigApplied", CatFinish);
        }
        internal override void OnMethodApplying() { }

        /// <summary>
        /// In power save mode the grid is not invalidated, so navigation does not force a repaint.
        /// </summary>
        internal override void OnNavigateChange()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnNavigateChange", CatEnter);
            if (m_grid.DataNavigator.PresentationState.PowerSaveMode == false)
                m_grid.Invalidate();
            
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnNavigateChange", CatFinish);
        }
        internal override void OnCompoundKeyChange()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnCompoundKeyChange", CatEnter);
            m_grid.RefreshFilters();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnCompoundKeyChange", CatFinish);
        }


        /// <summary>
        /// Clears the sorted columns of the target compound band and lets the grid apply the detail
        /// sort, then reuses OnCompoundKeyChange to refresh the grid's filters. The Exists check
        /// skips the band work when the grid has no such band.
        /// </summary>
        internal override void OnCompoundKeySortTypeChange()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnCompoundKeySortTypeChange", CatEnter);

            // set detail band sort
            if (m_grid.DisplayLayout.Bands.Exists(SchemaConsts.RelationFkBatchTargetCompound))
            {
                UltraGridBand band = m_grid.DisplayLayout.Bands[SchemaConsts.RelationFkBatchTargetCompound];

                //remove detail bands rowset to avoid sort/filter/groupBy on displayed child band
                if (null != band.SortedColumns)
                    band.SortedColumns.Clear();

                m_grid.DetailCompoundResetSort(band);
            }

            OnCompoundKeyChange();
            
            
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnCompoundKeySortTypeChange", CatFinish);
        }
        /// <summary>
        /// Like compound key changes, a tune step filter change only refreshes the grid's filters.
        /// </summary>
        internal override void OnTuneStepFilterChange()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnTuneStepFilterChange", CatEnter);
            m_grid.RefreshFilters();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnTuneFilterChange", CatFinish);
        }
        internal override void OnSimpleViewChanged()
        {
        }

        internal override void OnApplyMethodStarted()
        {
        }

        /// <summary>
        /// Captions are rebuilt after a method is applied: concentration unit captions first, then
        /// the other column captions.
        /// </summary>
        internal override void OnApplyMethodEnded()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnApplyMethodEnded", CatEnter);

            m_grid.Config.ConcUnitCaptionConverter();
            m_grid.Config.ColumnCaptionConverter();
            
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnApplyMethodEnded", CatFinish);
        }

        /// <summary>
        /// Same sequence as Initialize without its sort reset, so a table view change keeps the
        /// current sort.
        /// </summary>
        internal override void OnTableViewChanged()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnTableViewChanged", CatEnter);

            // install the appropriate filter for the data
            UpdateFilters();

            m_grid.Config.ApplyTo(m_grid);
            SetColumnsWidth(true);
            
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnTableViewChanged", CatFinish);
        }

        internal override void OnAddSamplesStart() { }
        internal override void OnAddSamplesEnd() { }


        #endregion method implementations of event handlers

        #region internal methods
        /// <summary>
        /// LargeDataSetChangeEnd
        /// </summary>
        internal override void LargeDataSetChangeEnd()
        {
            // Raising Reset after a bulk change makes the grid rebuild from the whole list at
            // once; the outlier column header is set again afterwards.
            Trace.WriteLineIf(ts.TraceInfo, "Enter - LargeDataSetChangeEnd", CatEnter);

            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));

            // restore outlier column header
            m_grid.Config.SetOulierColumnHeader(m_grid);

            Trace.WriteLineIf(ts.TraceInfo, "Finish - LargeDataSetChangeEnd", CatFinish);
        }

        /// <summary>
        /// ScrollToCurrentElement
        /// </summary>
        internal override void ScrollToCurrentElement()
        {
            // The finally block writes the finish trace on every exit, including the early return
            // when there is no current compound and any exception from SetActiveRowTo.
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - ScrollToCurrentElement", CatEnter);

                QuantitationDataSet.TargetCompoundRow r;

                r = m_grid.DataNavigator.CurrentCompoundRow;
                // With no current compound row there is nothing to scroll to, and the grid's
                // active row is left unchanged.
                if (null == r)
                {
                    return;
                }
                m_grid.SetActiveRowTo(r);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - ScrollToCurrentElement");
            }
        }
        #endregion internal methods
    }
}
