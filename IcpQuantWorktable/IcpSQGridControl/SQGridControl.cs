/*
 * Provides the semi-quantitative worktable grid, an UltraGrid-based control that binds to either a
 * flat or a nested table view and keeps it in step with a DataNavigator. SetDataNavigator has to
 * run after construction, because most members use m_dataNavigator without a null check. It
 * subscribes to navigation and batch lifecycle events, and it suspends and resumes bindings around
 * batch open, close, analysis and sample import. Column layout lives in an SQConfig that is saved
 * before a view or mode switch and pushed back onto the grid afterwards. User edits (cell update,
 * fill down, paste, delete, the dilution dialog) become AppCommandBase commands run through
 * CmdUtils.ExecuteCommand, so data changes only through those commands.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using Agilent.MassMelvavelmetry.Icpms;
    using Agilent.MassMelvavelmetry.DataAnalysis;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQFlagAndFilter;
    using System.Drawing;

    using DataRow = System.Data.DataRow;
    using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;

#region SQGridControl class

    /// <summary>
    /// Grid control for the SemiQuant worktable tab; the base constructor receives
    /// WorktableTabKey.SemiQuant, and several handlers below act only while m_tabKey equals that
    /// same key.
    /// </summary>
    public class SQGridControl : WorktableControlBase
    {
        #region const

        /// <summary>
        /// Category strings passed to Trace.WriteLine so that enter, finish, error and verbose
        /// messages from this grid can be told apart in the trace output.
        /// </summary>
        private const string CatBase = "SQGridControl";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        #endregion

        #region private members

        /// <summary>
        /// Current view kind, Flat or Nested; Dispose writes it back to WorktableConfiguration as a
        /// string.
        /// </summary>
        private SQTableViewMode m_tableViewMode;
        /// <summary>
        /// Current display mode; only the DisplayMode setter changes it, and only for Animation and
        /// Normal.
        /// </summary>
        private SQDisplayMode m_displayMode;
        /// <summary>
        /// Null until SetDataNavigator runs; Dispose detaches every handler with
        /// ConnectHandlers(false) before clearing it, because that call dereferences the field.
        /// </summary>
        private DataNavigator m_dataNavigator;
        private SQConfig m_config;
        private SampleFilterCondition m_filterCondition;
        private FlagFilterManager m_flagFilterManager;
        /// <summary>
        /// Starts from WorktableConfiguration.SQSingleCompoundView in the constructor;
        /// GetDisplayedCompoundKeys, FindCompoundKey and the sort and tab handlers branch on it.
        /// </summary>
        private bool m_singleCompoundView;
        private bool m_lockSampleColumns = false;
        /// <summary>
        /// Grouping by calibration; read from WorktableConfiguration in SetDataNavigator and
        /// applied through the GroupByStyle property when a batch finishes opening.
        /// </summary>
        private bool m_groupByStyle;
        /// <summary>
        /// Process-order sorting flag; also passed to every command built by
        /// CmdUtils.WorktableCreateCommand and to CmdIcpCalibrate.
        /// </summary>
        private bool m_specifyProcessOrder;
        /// <summary>
        /// Set by OnApplyMethodEnded and consumed by OnMethodEditingEnding, which reinitializes the
        /// flag filter manager once and then clears it.
        /// </summary>
        private bool m_applied;
        /// <summary>
        /// Stays false until the first DisplayMode assignment in SetDataNavigator has finished, so
        /// the first TableViewMode change does not save a config that has not yet been applied.
        /// </summary>
        private bool m_initialized;
        /// <summary>
        /// Static copies of the base class column arrays, shared by every instance;
        /// CanWorktableFilldown, CanPasteColumn and CanDeleteColumn look schema column names up in
        /// them.
        /// </summary>
        private static readonly List<string> FilldownColumnList = new List<string>(WorktableControlBase.FillDownColumns);
        private static readonly List<string> PasteColumnList = new List<string>(WorktableControlBase.PasteColumns);
        private static readonly List<string> DeleteColunmList = new List<string>(WorktableControlBase.DeleteColumns);
        /// <summary>
        /// Supplied through the ToolbarsManager setter; while it is null ShowContextMenu shows
        /// nothing.
        /// </summary>
        private ToolbarsManagerBase m_toolbarsMgr = null;
        /// <summary> auto review dialog</summary>
        private SQAutoReviewDialog m_autoReviewDlg = null;
        /// <summary>
        /// The tab last reported by OnWorktableTabChange; it holds the enum default until that
        /// first event, and it is updated only after the handler's SemiQuant work is done.
        /// </summary>
        private WorktableTabKey m_tabKey;
        /// <summary>
        /// Mirrors the navigator's sort type; OnWorktableTabChange uses it to leave Custom sorting
        /// when the tab is entered.
        /// </summary>
        private CompoundKeySortType m_sortType = CompoundKeySortType.Analyte;
        /// <summary>
        /// True between MethodEditingStarting and MethodEditingEnding; while it is set in Animation
        /// mode, OnActiveRowChange refuses to change the active row.
        /// </summary>
        private bool m_resumeActiveRoMethodEditing = false;
        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets a 
        /// value whether almost all CompoundKey row is collapsed or not.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool SingleCompoundView
        {
            get
            {
                return m_singleCompoundView;
            }
            set
            {
                // An unchanged value returns at once, so the config is neither saved nor reset for
                // a no-op assignment.
                if (m_singleCompoundView == value)
                {
                    return;
                }
                // The current column configuration is written out before the flag flips, so the
                // settings that were in effect for the old view are kept before SetDefault
                // replaces them.
                m_config.SaveToConfigFile();
                m_singleCompoundView = value;
                // To be consist with config file, change TableViewModel if DataSource is changed.
                TableViewBase srcTable = (DataSource as TableViewBase);

                // Order matters: SetDefault, then the view is notified of the change, then ApplyTo
                // pushes the config onto the grid, and column widths are set last so they act on
                // the columns that have just been applied.
                m_config.SetDefault(true);
                if (srcTable != null)
                {
                    srcTable.OnSingleCompoundViewChanged();
                }
                m_config.ApplyTo(this);
                if (srcTable != null)
                {
                    srcTable.SetColumnsWidth(true);
                }
            }
        }

        /// <summary>
        /// Gets current QualifierId
        /// </summary>
        public override short CurrentQualifierId
        {
            get
            {
                // With no active cell GetActiveRowColumnValue returns a boxed int -1, and when the
                // column is missing it returns DBNull; neither is a short, so both cases give -1
                // here.
                object columnValue = GetActiveRowColumnValue(SchemaConsts.TargetQualifierQualifierID);
                if (columnValue is short)
                {
                    return (short)columnValue;
                }
                return (short)-1;
            }
        }

        public override short CurrentLevelId
        {
            get
            {
                // Uses the same rule as CurrentQualifierId: only a short stored in the
                // CalibrationLevelID column is returned, and every other case gives -1.
                object columnValue = GetActiveRowColumnValue(SchemaConsts.CalibrationLevelID);
                if (columnValue is short)
                {
                    return (short)columnValue;
                }
                return (short)-1;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool DisplayAllSampleTypes
        {
            get
            {
                // Sample-type visibility lives in the SampleFilterCondition that SetupFilters
                // attaches to the batch band, so changing it here affects which batch rows pass
                // that filter.
                return this.FilterCondition.DisplayAllSampleTypes;
            }
            set
            {
                this.FilterCondition.DisplayAllSampleTypes = value;
            }
        }

        public override bool GetDisplaySampleType(string sampleType)
        {
            return this.FilterCondition.GetDisplaySampleType(sampleType);
        }

        public override void SetDisplaySampleType(string sampleType, bool display)
        {
            this.FilterCondition.SetDisplaySampleType(sampleType, display);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool LockSampleColumns
        {
            get
            {
                return m_lockSampleColumns;
            }
            set
            {
                m_lockSampleColumns = value;
                // Only the flat view uses fixed headers. In Nested mode the flag is just stored,
                // and the TableViewMode setter applies it or turns fixed headers off when the view
                // changes.
                if (TableViewMode == SQTableViewMode.Flat)
                {
                    foreach (UltraGridBand band in this.DisplayLayout.Bands)
                    {
                        foreach (UltraGridGroup group in band.Groups)
                        {
                            // Within each band only the group keyed by the batch table name is
                            // pinned, and the inner loop stops at the first match.
                            if (SchemaConsts.BatchTableName == group.Key)
                            {
                                group.Header.Fixed = value;
                                break;
                            }
                        }
                    }
                    this.DisplayLayout.UseFixedHeaders = value;
                }
            }
        }

        public override bool HasISTD
        {
            get
            {
                // Scans every TargetCompound row of the batch dataset and returns true at the
                // first row whose SQISTDFlag is non-null and true; an empty table gives false.
                var rows = this.DataNavigator.PresentationState.Context.BatchDataSet.TargetCompound.Select();
                foreach (QuantitationDataSet.TargetCompoundRow row in rows)
                {
                    if (!row.IsSQISTDFlagNull() && row.SQISTDFlag)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public override bool CanGroupByStyle
        {
            get
            {
                // Grouping is always allowed for this grid, so GroupByStyle reduces to the stored
                // field.
                return true;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool GroupByStyle
        {
            get
            {
                return this.CanGroupByStyle && this.m_groupByStyle;
            }
            set
            {
                this.m_groupByStyle = value;
                // Without grouping the band is laid out vertically. Header clicks only select
                // columns while process order is specified, so the user cannot re-sort over that
                // order; otherwise clicks allow multi-column sorting.
                if (!this.m_groupByStyle)
                {
                    this.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Vertical;
                    if (this.m_specifyProcessOrder)
                    {
                        this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
                    }
                    else
                    {
                        this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
                    }
                }
                else
                {
                    // The batch band must already exist here; the indexer is used without an
                    // Exists check.
                    UltraGridBand band = this.DisplayLayout.Bands[SchemaConsts.BatchTableName];
                    try
                    {
                        // Held true only while the grouping layout and sorted columns are rebuilt,
                        // and reset in finally even if one of these steps throws.
                        this.m_isGrouping = true;
                        this.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
                        this.DisplayLayout.GroupByBox.Hidden = true;
                        this.DisplayLayout.Override.GroupByRowExpansionStyle = GroupByRowExpansionStyle.Disabled; 
                        this.DisplayLayout.Override.GroupByRowInitialExpansionState = GroupByRowInitialExpansionState.Expanded; 
                        this.DisplayLayout.Override.GroupByRowDescriptionMask = WorktableConfiguration.GroupByCalibraionCapMask;

                        // Leaves exactly two sorted columns: CalibrationID ascending with grouping
                        // on (third argument true), then ProcessOrder or AcqDateTime ascending
                        // inside each group. SpecifyProcessOrder depends on this count of two when
                        // it swaps the second entry.
                        band.SortedColumns.Clear();
                        band.SortedColumns.Add(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.CalibrationID, false, true);
                        if (this.m_specifyProcessOrder)
                        {
                            band.SortedColumns.Add(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.ProcessOrder, false);
                        }
                        else
                        {
                            band.SortedColumns.Add(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.AcqDateTime, false);
                        }
                    }
                    finally
                    {
                        this.m_isGrouping = false;
                    }

                    // In grouped mode header clicks always select, whatever the process-order
                    // flag, so clicking a header cannot replace the calibration grouping sort.
                    this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
                }

                // Filters are refreshed after the sort change so the row filters are evaluated
                // again against the new layout.
                this.DisplayLayout.RefreshFilters();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool SpecifyProcessOrder
        {
            get
            {
                return this.m_specifyProcessOrder;
            }
            set
            {
                // The new value is stored first, then the batch band's sort is rebuilt to match
                // it.
                this.m_specifyProcessOrder = value;
                UltraGridBand band = this.DisplayLayout.Bands[SchemaConsts.BatchTableName];
                if (this.m_specifyProcessOrder)
                {
                    try
                    {
                        this.m_isSpecifying = true;
                        // In grouped mode only the second sort entry (index 1) is replaced, so the
                        // CalibrationID grouping at index 0 survives. If the count is not exactly
                        // two, the sort is left alone.
                        if (this.m_groupByStyle)
                        {
                            if (band.SortedColumns.Count == 2)
                            {
                                band.SortedColumns.RemoveAt(1);
                                // ProcessOrder is used only when CanSpecificOrderSort accepts the
                                // current batch rows; otherwise the sort falls back to AcqDateTime
                                // even though the flag is on.
                                if (this.CanSpecificOrderSort(this.m_dataNavigator.GetBatchRows().ToArray()))
                                {
                                    band.SortedColumns.Add(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.ProcessOrder, false); 
                                }
                                else
                                {
                                    band.SortedColumns.Add(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.AcqDateTime, false);
                                }
                            } 
                        }
                        else
                        {
                            // Ungrouped: the whole sort is replaced by a single ascending column,
                            // chosen by the same CanSpecificOrderSort test as the grouped branch.
                            band.SortedColumns.Clear();
                            if (this.CanSpecificOrderSort(this.m_dataNavigator.GetBatchRows().ToArray()))
                            {
                                band.SortedColumns.Add(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.ProcessOrder, false);
                            }
                            else
                            {
                                band.SortedColumns.Add(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.AcqDateTime, false);
                            }
                        }
                    }
                    finally
                    {
                        this.m_isSpecifying = false;
                    }
                    this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
                }
                else
                {
                    // Turning the flag off in grouped mode puts AcqDateTime back as the second
                    // sort entry. Ungrouped, the existing sort is left as it is and only
                    // multi-column header sorting is enabled again.
                    if (this.m_groupByStyle)
                    {
                        try
                        {
                            this.m_isSpecifying = true;
                            if (band.SortedColumns.Count == 2)
                            {
                                band.SortedColumns.RemoveAt(1);
                                band.SortedColumns.Add(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.AcqDateTime, false);
                            }
                        }
                        finally
                        {
                            this.m_isSpecifying = false;
                        }
                        this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
                    }
                    else
                    {
                        this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
                    }
                }

                this.DisplayLayout.RefreshFilters();
            }
        }

        public override void ShowOutlierColumns()
        {
            // Same three steps as ShowColumn and HideColumn: change the config, tell the table
            // view its columns changed, then apply the config to the grid.
            m_config.ShowOutlierColumns();
            DisplayColumnChanged();
            this.m_config.ApplyTo(this);

        }

        public override bool CanStartAutoReview
        {
            get 
            {
                // m_autoReviewDlg is non-null only while StartAutoReview has its modal dialog
                // open, so a second review cannot start. Reviews are also blocked while a method
                // is being edited.
                return this.m_autoReviewDlg == null && !m_dataNavigator.PresentationState.EditingMethod;
            }
        }
        public override void StartAutoReview(bool reviewCompounds)
        {
            // Refuses to start, with an information message, when there is nothing after the
            // current compound or sample to review.
            if (reviewCompounds)
            {
                if (!this.m_dataNavigator.HasNextCompoundKey())
                {
                    UiUtilities.ShowMessage(this,
                        Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_AutoReviewReachedLastCompoundSelectCompound,
                        null,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information
                    );
                    return;
                }
            }
            else
            {
                if (!this.HasNextSample)
                {
                    UiUtilities.ShowMessage(this,
                        Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_AutoReviewReachedLastPleaseSelectSample,
                        null,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information
                    );
                    return;
                }
            }

            // The dialog is modal and keeps a reference to this grid. The field stays set until
            // the dialog is disposed, and CanStartAutoReview reads it in the meantime.
            m_autoReviewDlg = new SQAutoReviewDialog(reviewCompounds);
            m_autoReviewDlg.Grid = this;
            m_autoReviewDlg.ShowDialog(this);
            m_autoReviewDlg.Dispose();
            m_autoReviewDlg = null;
        }

        public override void ShowIstdStabilityGraph()
        {
            // The ISTD stability graph is not offered from this grid; a fixed information message
            // is shown instead.
            UiUtilities.ShowMessage(this,
                "Shown only in Full Quant",
                null,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information
            );
        }
        #endregion

        #region protected ovrride

        protected override void MoveToDefaultSampleRow()
        {
            // Acts only on the SemiQuant tab. Called from OnBatchOpenAccomplished, it selects the
            // first sample in the navigator's batch row list unless that sample is already current
            // or the list is empty.
            if (this.m_tabKey != WorktableTabKey.SemiQuant)
            {
                return;
            }
            List<QuantitationDataSet.BatchRow> batchRows = this.m_dataNavigator.GetBatchRows();
            if (batchRows.Count == 0)
            {
                return;
            }
            if (this.m_dataNavigator.SampleId == batchRows[0].SampleID)
            {
                return;
            }
            this.m_dataNavigator.NavigateSample(batchRows[0].SampleID);
        }

        public override GridConfigBase ConfigBase
        {
            get
            {
                return this.Config;
            }
        }

        public override string CurrentDisplayMode
        {
            get
            {
                return this.DisplayMode.ToString();
            }
        }
        public override List< string> FixedBatchColumns
        {
            get 
            {
                // Builds a new list on each call: the outlier summary column and Batch.Disabled.
                // HiddenAddedUnmatchedColumns forces these same two columns back into positions 0
                // and 1.
                List<string> columns = new List<string>();
                columns.Add("_SQOutlier_Summary_");
                columns.Add(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Disabled);
                return columns;
            }
        }

        public override bool IsAnalysisMatchedColumn(string relation, string columnName, string analysisMode)
        {
            return WorktableConfiguration.IsSQAnalysisMatchedColumn(relation, columnName, analysisMode);
        }

        public override bool IsAddedColumn(string relation, string columnName, string dispalyMode)
        {
            return WorktableConfiguration.IsSQAddedColumn(relation, columnName, dispalyMode);
        }

        public override bool IsDetailCategory(string relation, string column)
        {
            return WorktableConfiguration.IsSQDisplayModeCategory(relation, column, SQDisplayMode.Detail.ToString());
        }

        public override void HiddenAddedUnmatchedColumns()
        {
            // For each configured band, hides every visible column that is not an added column for
            // the current display mode. It then re-shows the outlier summary and Disabled columns
            // at positions 0 and 1, whether or not the first pass hid them. The config is not
            // applied here; callers do that.
            foreach (string bandName in this.m_config.BandNames)
            {
                BandConfig band = this.m_config[bandName];
                foreach (string columnName in band.GetVisibleColumnNames())
                {
                    if (!this.IsAddedColumn(bandName, columnName, this.DisplayMode.ToString()))
                    {
                        band.HideColumn(columnName);
                    }
                }
                if (band.Contains("_SQOutlier_Summary_"))
                {
                    band.ShowColumn("_SQOutlier_Summary_", 0);
                }

                if (band.Contains(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Disabled))
                {
                    band.ShowColumn(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Disabled, 1);
                }
            }
        }

        protected override CompoundKeySortType CurrentCompoundKeySortType
        {
            get { return this.m_dataNavigator.CompoundKeySortType; }
        }

        public override void ResetSort()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - ResetSort", CatEnter);
            // With process order specified, assigning the property to itself runs its setter again
            // and rebuilds the process-order sort. Otherwise the base reset is used.
            if (this.SpecifyProcessOrder)
            {
                this.SpecifyProcessOrder = this.SpecifyProcessOrder;
            }
            else
            {
                base.ResetSort();
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - ResetSort", CatFinish);
        }

        public override void ScrollToCurrentElement()
        {
            TableViewBase tableView = this.DataSource as TableViewBase;
            if (tableView != null)
            {
                tableView.ScrollToCurrentElement();
            }
        }

        public override CompoundKey[] GetDisplayedCompoundKeys()
        {
            // In the multi-compound view every compound that passes the navigator's filter is
            // returned. In the single-compound view a one-element array holds only the navigator's
            // current key.
            if (!this.m_singleCompoundView)
            {
                return this.m_dataNavigator.GetFilteredCompounds();
            }
            else
            {
                //
                // In Compound Review mode, return current CompoundKey.
                //
                CompoundKey[] keys = new CompoundKey[1];
                keys[0] = this.m_dataNavigator.CompoundKey;
                return keys;
            }
        }
        public override bool CheckOutlierMatchedRow(QuantitationDataSet.BatchRow batchRow, bool qcCheckOn, CompoundKey[] displayedKeys)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - CheckOutlierMatchedRow", CatEnter);
                bool outlinerSumResult = false;
                // SummaryMatch receives null instead of a StringBuilder, so no category text is
                // collected and only the match result is returned.
                if (this.FlagFilterManager.SummaryMatch(batchRow, displayedKeys, null))
                {
                    outlinerSumResult = true;
                }
                return outlinerSumResult;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - CheckOutlierMatchedRow", CatFinish);
            }
        }        
        public override void DoConcMode()
        {
            // Concentration mode shows the wrapped final result and its unit in the compound
            // bands; count mode below shows only the SQCPS column.
            string[] visibleColumns = new string[] {  
                "SQFinalResultWrapper", 
                Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.SQResultUnit
            };
            this._DoModeImpl(visibleColumns);
        }

        public override void DoCountMode()
        {
            string[] visibleColumns = new string[]{  
                Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.SQCPS
            };
            this._DoModeImpl(visibleColumns);
        }

        private void _DoModeImpl(string[] visibleColumns)
        {
            // Empties the visible column list of every band except the batch band, then gives the
            // target compound band and, if configured, the ISTD compound band exactly the
            // requested columns.
            foreach (string bandName in m_config.BandNames)
            {
                if (bandName != SchemaConsts.BatchTableName)
                {
                    m_config[bandName].SetVisibleColumnNames(new string[0]);
                }
            }
            if (m_config.Contains(SchemaConsts.RelationFkBatchTargetCompound))
            {
                m_config[SchemaConsts.RelationFkBatchTargetCompound].SetVisibleColumnNames(visibleColumns);
            }
            if (m_config.Contains(SchemaConsts.RelationTargetCompoundISTDCompoundID))
            {
                m_config[SchemaConsts.RelationTargetCompoundISTDCompoundID].SetVisibleColumnNames(visibleColumns); 
            }
            // Leaving another display mode goes through the DisplayMode setter, which rebuilds the
            // flat view and reapplies the config. Already in Normal mode, the view is notified and
            // the config applied directly. The result is saved to the config file in either case.
            if (this.DisplayMode != SQDisplayMode.Normal)
            {
                this.DisplayMode = SQDisplayMode.Normal;
            }
            else
            {
                TableViewBase srcTable = (DataSource as TableViewBase);
                if (srcTable != null)
                {
                    srcTable.OnDisplayColumnChanged();
                    m_config.ApplyTo(this);
                }
            }
            this.Config.SaveToConfigFile();
        }

        protected override GridConfigBase WorktableConfigBase
        {
            get 
            {
                return this.Config;
            }
        }
        #endregion

        #region constructor & destructor

        /// <summary>
        /// Passes the SemiQuant tab key to the base class and hides the grid's own cell tips, since
        /// ShowTooltip draws its own. It creates the flag filter manager, sample filter and config,
        /// and restores the single-compound and lock flags from WorktableConfiguration. The
        /// navigator is still null at the end of the constructor.
        /// </summary>
        public SQGridControl()
            : base(WorktableTabKey.SemiQuant)
        {
            InitializeComponent();
            
            this.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;

            this.m_flagFilterManager = new FlagFilterManager();
            this.m_filterCondition = new SampleFilterCondition(this);

            this.m_config = new SQConfig(this);

            m_singleCompoundView = WorktableConfiguration.SQSingleCompoundView;
            this.m_lockSampleColumns = WorktableConfiguration.SQFixSampleColumns;
            // Any change in the flag filter settings refreshes the grid filters through
            // OnFlagFilterManagerChanged; Dispose removes this handler.
            this.m_flagFilterManager.Changed += new EventHandler(OnFlagFilterManagerChanged);
        }

        ~SQGridControl()
        {
            
        }

        protected override void Dispose(bool disposing)
        {
            // The view state is written to WorktableConfiguration before the disposing check, so
            // it is stored on both dispose paths.
            WorktableConfiguration.SQTableViewMode = this.m_tableViewMode.ToString();
            WorktableConfiguration.SQDisplayMode = this.m_displayMode.ToString();
            WorktableConfiguration.SQFixSampleColumns = this.m_lockSampleColumns;
            WorktableConfiguration.SQSingleCompoundView = m_singleCompoundView;
            WorktableConfiguration.SQGroupByCalibration = m_groupByStyle;
            WorktableConfiguration.SpecifyProcessOrder = m_specifyProcessOrder;
            
            if (disposing)
            {
                OutlierDataManager.GetInstance(this).EndCache();
                // The data source is detached from the grid before it is disposed, so the grid is
                // not left bound to a disposed view.
                if (this.DataSource is IDisposable)
                {
                    IDisposable disposable = this.DataSource as IDisposable;
                    this.DataSource = null;
                    disposable.Dispose();
                }
                // The config is saved before it is disposed and cleared; later code that reaches
                // m_config would find it null.
                if (this.m_config != null)
                {
                    m_config.SaveToConfigFile();
                    m_config.Dispose();
                    m_config = null;
                }
                if (this.m_flagFilterManager != null)
                {
                    this.m_flagFilterManager.Changed -= new EventHandler(OnFlagFilterManagerChanged);
                    this.m_flagFilterManager.Dispose();
                    this.m_flagFilterManager = null;
                }
                if (this.m_dataNavigator != null)
                {
                    // Handlers are disconnected while the navigator reference is still set,
                    // because ConnectHandlers dereferences it for every event.
                    this.ConnectHandlers(false);
                    this.m_dataNavigator = null;
                }

                if (m_toolbarsMgr != null)
                {
                    m_toolbarsMgr = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// An empty BeginInit/EndInit pair on the grid itself, kept as designer-style
        /// initialization.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        public DataNavigator DataNavigator
        {
            get
            {
                return this.m_dataNavigator;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SQTableViewMode TableViewMode
        {
            get
            {
                return this.m_tableViewMode;
            }
            // Saves the config before switching, with SaveToConfigFileSimpleXxx in Outlier and
            // Summary modes, and only after initialization. It remembers the current sample,
            // builds a new view only when the view kind actually changes, sets the layout style,
            // disposes the replaced view and navigates back to the sample.
            set
            {
                bool flatToNested = false;
                // Decided from the display mode at the moment of the call. The DisplayMode setter
                // assigns TableViewMode before updating m_displayMode, so the old mode decides
                // which save is used.
                if (this.m_displayMode != SQDisplayMode.Outlier && this.m_displayMode != SQDisplayMode.Summary)
                {
                    if (this.m_initialized)
                    {
                        this.m_config.SaveToConfigFile();
                    }
                }
                else
                {
                    if (this.m_initialized)
                    {
                        this.m_config.SaveToConfigFileSimpleXxx();
                    }
                }
                this.m_tableViewMode = value;
                // Save sample row position
                short sampleId = this.m_dataNavigator.SampleId;
                TableViewBase newView = null;
                TableViewBase srcTable = (this.DataSource as TableViewBase);
                switch (value)
                {
                    case SQTableViewMode.Flat:
                        // A new view is made only when none exists or the existing one is of the
                        // other kind; setting the current mode again keeps the bound view and only
                        // re-runs the layout and navigation steps.
                        if (srcTable == null || (srcTable != null && (!srcTable.IsFlat)))
                        {
                            newView = new FlatView(this);

                        }
                        break;
                    case SQTableViewMode.Nested:
                        if (srcTable == null || (srcTable != null && srcTable.IsFlat))
                        {
                            newView = new NestedView(this);
                            flatToNested = true;
                        }
                        break;
                }
                if (newView != null)
                {
                    // Visible columns are read into the config before the new view is bound, then
                    // the view is told it changed and filters are refreshed against its bands.
                    m_config.ReadVisibleColumns(true);
                    this.DataSource = newView;
                    newView.OnTableViewChanged();
                    this.RefreshFilters();
                }

                switch (value)
                {
                    case SQTableViewMode.Flat:
                        // Flat view uses a single band and honours the sample-column lock. Nested
                        // view shows its bands vertically and never uses fixed headers.
                        this.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
                        this.DisplayLayout.UseFixedHeaders = m_lockSampleColumns;
                        break;
                    case SQTableViewMode.Nested:
                        this.DisplayLayout.ViewStyle = ViewStyle.MultiBand;
                        this.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
                        this.DisplayLayout.UseFixedHeaders = false;
                        break;
                }

                // The old view is disposed only when it was replaced; when no new view was created
                // it is still the data source and must stay alive.
                if (srcTable != null && !object.ReferenceEquals(srcTable, this.DataSource))
                {
                    srcTable.Dispose();
                }
                // Navigating back to the saved sample restores the selection in the new view. A
                // flat-to-nested switch also expands that sample's row, unless the id was negative
                // (-1 means no sample). Example: Flat to Nested with sample 3 current gives
                // NavigateSample(3) followed by ExpandRow(3).
                this.m_dataNavigator.NavigateSample(sampleId);
                if (flatToNested && sampleId >= 0)
                {
                    // restore sample position
                    this.ExpandRow(sampleId);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SQDisplayMode DisplayMode
        {
            get
            {
                return this.m_displayMode;
            }
            set
            {
                // Animation forces the nested view. Normal forces the flat view, then resets the
                // config to defaults, notifies the view, applies the config, rebuilds filters and
                // sets column widths. Any other value leaves m_displayMode unchanged.
                if (SQDisplayMode.Animation == value)
                {
                    this.TableViewMode = SQTableViewMode.Nested;
                    this.m_displayMode = value;
                }
                else
                {
                    if (value == SQDisplayMode.Normal)
                    {
                        this.TableViewMode = SQTableViewMode.Flat;
                        this.m_displayMode = value;
                        TableViewBase srcTable = (DataSource as TableViewBase);
                        m_config.SetDefault(true);
                        if (srcTable != null)
                        {
                            srcTable.OnDisplayColumnChanged();
                        }
                        m_config.ApplyTo(this);
                        this.SetupFilters();
                        srcTable.SetColumnsWidth(true);
                    }

                }
            }
        }

        public ToolbarsManagerBase ToolbarsManager
        {
            // Set-only; ShowContextMenu resolves its popup tools through this manager.
            set
            {
                this.m_toolbarsMgr = value;
            }
        }

        /// <summary>
        /// Resolves the DataRow behind the active cell. A flat-view column maps the grid row to the
        /// table row it belongs to through FlatTablePropertyDescriptor.GetRow; other columns use
        /// the row view's own row. The named column's value is returned if that row's table has the
        /// column, otherwise DBNull.
        /// </summary>
        private object GetActiveRowColumnValue(string columnName)
        {
            UltraGridCell activeCell = this.ActiveCell;
            if (activeCell == null)
            {
                // A boxed int, not a short, so callers that test for short treat it like a missing
                // value.
                return -1;
            }
            DataRow activeDataRow = null;

            if (activeCell.Column.PropertyDescriptor is FlatTablePropertyDescriptor)
            {
                FlatTablePropertyDescriptor activeDescriptor = (FlatTablePropertyDescriptor)activeCell.Column.PropertyDescriptor;
                activeDataRow = activeDescriptor.GetRow(activeCell.Row.ListObject as DataRowView);
            }
            else
            {
                DataRowView activeRowView = activeCell.Row.ListObject as DataRowView;
                activeDataRow = activeRowView.Row;
            }
            if (activeDataRow != null && activeDataRow.Table.Columns.Contains(columnName))
            {
                return activeDataRow[columnName];
            }
            return System.DBNull.Value;
        }

        internal SQConfig Config
        {
            get
            {
                return m_config;
            }
        }

        public FlagFilterManager FlagFilterManager
        {
            get
            {
                return this.m_flagFilterManager;
            }
        }

        /// <summary>
        /// The same instance SetupFilters attaches to the batch BatchID column filter, so
        /// sample-type visibility set through this grid is enforced by that filter.
        /// </summary>
        internal SampleFilterCondition FilterCondition
        {
            get
            {
                return m_filterCondition;
            }
        }

        /// <summary>
        /// Order: store the navigator, reset the config, initialize flag filters from the
        /// presentation state, start the outlier cache, subscribe to events, then restore the saved
        /// display mode, which builds the first view. Grouping and process-order flags are read
        /// only afterwards, and OnBatchOpenAccomplished applies them through the properties.
        /// </summary>
        public void SetDataNavigator(DataNavigator navigator)
        {
            this.m_dataNavigator = navigator;
            this.m_config.SetDefault(true);
            this.m_flagFilterManager.Initialize(this.m_dataNavigator.PresentationState);
            OutlierDataManager.StartCache(this, navigator);
            this.ConnectHandlers(true);

            string modeString = WorktableConfiguration.SQDisplayMode;
            SQDisplayMode displayMode = SQDisplayMode.Normal;
            // A null string keeps Normal. An unknown name makes Enum.Parse throw
            // ArgumentException, which is also mapped to Normal, so a string such as "Animation"
            // selects the nested view and any unrecognised text the flat one.
            if (modeString != null)
            {
                try
                {
                    displayMode = (SQDisplayMode)Enum.Parse(typeof(SQDisplayMode), modeString);
                }
                catch (System.ArgumentException)
                {
                    displayMode = SQDisplayMode.Normal;
                }
            }
            // m_initialized is set in finally so that a failure while building the first view
            // still lets later TableViewMode changes save the config.
            try
            {
                DisplayMode = displayMode;
            }
            finally
            {
                this.m_initialized = true;
            }
            this.m_groupByStyle = WorktableConfiguration.SQGroupByCalibration;
            this.m_specifyProcessOrder = WorktableConfiguration.SpecifyProcessOrder;
            this.m_sortType = this.m_dataNavigator.CompoundKeySortType;
        }

        /// <summary>
        /// Subscribes or unsubscribes the grid's handlers on the navigator, its presentation state
        /// and its context. The two lists must name the same events and handlers. Removal with new
        /// delegate instances works because delegate equality compares target and method.
        /// </summary>
        private void ConnectHandlers(bool connect)
        {
            if (connect)
            {
                this.m_dataNavigator.NavigateChange += new EventHandler(this.OnNavigateChange);
                this.m_dataNavigator.CompoundKeyChange += new EventHandler(this.OnCompoundKeyChange);
                this.m_dataNavigator.TuneStepFilterChange += new EventHandler(this.OnTuneStepFilterChange);

                this.m_dataNavigator.PresentationState.BatchOpenAccomplished += new EventHandler(this.OnBatchOpenAccomplished);
                this.m_dataNavigator.PresentationState.BatchFileOpening += new EventHandler(this.OnBatchFileOpening);
                this.m_dataNavigator.PresentationState.BatchFileClosing += new EventHandler(this.OnBatchFileClosing);
                this.m_dataNavigator.PresentationState.BatchFileClosed += new EventHandler(this.OnBatchFileClosed);
                this.m_dataNavigator.PresentationState.ApplyMethodStarted += new ApplyMethodEventHandler(this.OnApplyMethodStarted);
                this.m_dataNavigator.PresentationState.ApplyMethodEnded += new ApplyMethodEventHandler(this.OnApplyMethodEnded);
                this.m_dataNavigator.PresentationState.AddSamplesStart += new EventHandler(this.OnAddsamplesStart);
                this.m_dataNavigator.PresentationState.AddSamplesEnd += new EventHandler(this.OnAddSamplesEnd);
                this.m_dataNavigator.PresentationState.Context.AnalysisStart += new AnalysisEventHandler(this.OnAnalysisStart);
                this.m_dataNavigator.PresentationState.Context.AnalysisEnd += new AnalysisEventHandler(this.OnAnalysisEnd);

                this.m_dataNavigator.MoveSamples += new System.EventHandler<MoveSamplesEventArgs>(this.OnMoveSamples);

                this.m_dataNavigator.PresentationState.Context.CommandStart += new CommandEventHandler(this.OnCommandStart);
                this.m_dataNavigator.PresentationState.Context.CommandEnd += new CommandEventHandler(this.OnCommandEnd);

                this.m_dataNavigator.PresentationState.MethodEditingStarting += new EventHandler(this.OnMethodEditingStarting);
                this.m_dataNavigator.PresentationState.MethodEditingEnding += new EventHandler(this.OnMethodEditingEnding);
                this.m_dataNavigator.WorktableTabChange += new EventHandler<ChangeWorktableTabEventArgs>(this.OnWorktableTabChange);
                this.m_dataNavigator.PresentationState.StartScript += new EventHandler(this.OnStartScript);
                this.m_dataNavigator.PresentationState.EndScript += new EventHandler(this.OnEndScript);
                this.m_dataNavigator.CompoundKeySortTypeChange += new EventHandler(this.OnCompoundKeySortTypeChange);
                this.m_dataNavigator.PresentationState.RegistSampleTypeChanged += new EventHandler<RegistSampleTypeChangedEventArgs>(this.OnRegistSampleTypeChanged);
                this.m_dataNavigator.PresentationState.NumberFormatChanged += new EventHandler<NumberFormatChangedEventArgs>(this.OnNumberFormatChanged);
                this.m_dataNavigator.PresentationState.BatchAnalysisModeChanged += new EventHandler<AnalysisModeChangeEventArgs>(this.OnBatchAnalysisModeChanged);
            }
            else
            {
                this.m_dataNavigator.NavigateChange -= new EventHandler(this.OnNavigateChange);
                this.m_dataNavigator.CompoundKeyChange -= new EventHandler(this.OnCompoundKeyChange);
                this.m_dataNavigator.TuneStepFilterChange -= new EventHandler(this.OnTuneStepFilterChange);

                this.m_dataNavigator.PresentationState.BatchOpenAccomplished -= new EventHandler(this.OnBatchOpenAccomplished);
                this.m_dataNavigator.PresentationState.BatchFileOpening -= new EventHandler(this.OnBatchFileOpening);
                this.m_dataNavigator.PresentationState.BatchFileClosing -= new EventHandler(this.OnBatchFileClosing);
                this.m_dataNavigator.PresentationState.BatchFileClosed -= new EventHandler(this.OnBatchFileClosed);
                this.m_dataNavigator.PresentationState.ApplyMethodStarted -= new ApplyMethodEventHandler(this.OnApplyMethodStarted);
                this.m_dataNavigator.PresentationState.ApplyMethodEnded -= new ApplyMethodEventHandler(this.OnApplyMethodEnded);
                this.m_dataNavigator.PresentationState.AddSamplesStart -= new EventHandler(this.OnAddsamplesStart);
                this.m_dataNavigator.PresentationState.AddSamplesEnd -= new EventHandler(this.OnAddSamplesEnd);
                this.m_dataNavigator.PresentationState.Context.AnalysisStart -= new AnalysisEventHandler(this.OnAnalysisStart);
                this.m_dataNavigator.PresentationState.Context.AnalysisEnd -= new AnalysisEventHandler(this.OnAnalysisEnd);

                this.m_dataNavigator.MoveSamples -= new System.EventHandler<MoveSamplesEventArgs>(this.OnMoveSamples);

                this.m_dataNavigator.PresentationState.Context.CommandStart -= new CommandEventHandler(this.OnCommandStart);
                this.m_dataNavigator.PresentationState.Context.CommandEnd -= new CommandEventHandler(this.OnCommandEnd);

                this.m_dataNavigator.PresentationState.MethodEditingStarting -= new EventHandler(this.OnMethodEditingStarting);
                this.m_dataNavigator.PresentationState.MethodEditingEnding -= new EventHandler(this.OnMethodEditingEnding);
                this.m_dataNavigator.WorktableTabChange -= new EventHandler<ChangeWorktableTabEventArgs>(this.OnWorktableTabChange);
                this.m_dataNavigator.PresentationState.StartScript -= new EventHandler(this.OnStartScript);
                this.m_dataNavigator.PresentationState.EndScript -= new EventHandler(this.OnEndScript);
                this.m_dataNavigator.CompoundKeySortTypeChange -= new EventHandler(this.OnCompoundKeySortTypeChange);
                this.m_dataNavigator.PresentationState.RegistSampleTypeChanged -= new EventHandler<RegistSampleTypeChangedEventArgs>(this.OnRegistSampleTypeChanged);
                this.m_dataNavigator.PresentationState.NumberFormatChanged -= new EventHandler<NumberFormatChangedEventArgs>(this.OnNumberFormatChanged);
                this.m_dataNavigator.PresentationState.BatchAnalysisModeChanged -= new EventHandler<AnalysisModeChangeEventArgs>(this.OnBatchAnalysisModeChanged);
            }
        }

        #region Auto Fit Column Width

        public override void AutoFitColumns(bool forceAll)
        {
            TableViewBase tableView = this.DataSource as TableViewBase;
            if (tableView != null)
            {
                // Column fitting is delegated to the bound table view; with no view bound nothing
                // happens.
                tableView.AutoFitColumns(forceAll);
            }
        }
        #endregion

        internal OutlierDataManager OutlierDataManager
        {
            get
            {
                // Looked up through GetInstance(this) on every access, the same lookup Dispose
                // uses to end the cache that SetDataNavigator started.
                return Agilent.MassMelvavelmetry.Icpms.DataAnalysis.OutlierDataManager.GetInstance(this);
            }
        }

        #region private function

        /// <summary>
        /// Update Columns display.
        /// </summary>
        private void UpdateColumns()
        {
            // Only pushes the config onto the grid; unlike ShowColumn and HideColumn it does not
            // first notify the table view of a column change.
            this.m_config.ApplyTo(this);
        }

        /// <summary>
        /// Shows a context menu.
        /// </summary>
        /// <param name="toolId"></param>
        /// <param name="bandName"></param>
        /// <param name="columnName"></param>
        private void ShowContextMenu(string toolId, string bandName, string columnName)
        {
            Trace.WriteLineIf(ts.TraceVerbose, string.Format("ShowContextMenu {0}, {1}, {2}", toolId, bandName, columnName), CatVerbose);
            // The raw grid band and column keys are remembered so that ShowColumnsDialog knows
            // which column the menu was opened on.
            m_lastRawBandName = bandName;
            m_lastRawColumnName = columnName;

            // No menu appears when no toolbars manager is set or the tool id does not resolve to a
            // popup menu tool.
            IPopupMenuToolState tool = m_toolbarsMgr == null ? null : m_toolbarsMgr.GetTool(toolId) as IPopupMenuToolState;
            if (tool != null)
            {
                tool.ShowPopupMenu();
            }
        }

        private void SetupFilters()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - SetupFilters", CatEnter);
            // Batch band: clears all filters and puts the sample filter condition and a
            // DataFileFilter on the BatchID column's filter, which only serves as the carrier for
            // those row conditions.
            if (this.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
            {
                UltraGridBand band = this.DisplayLayout.Bands[SchemaConsts.BatchTableName];
                band.ColumnFilters.ClearAllFilters();

                if (band.ColumnFilters.Exists(SchemaConsts.BatchBatchID))
                {
                    ColumnFilter filter = band.ColumnFilters[SchemaConsts.BatchBatchID];
                    filter.FilterConditions.Clear();
                    filter.FilterConditions.Add(m_filterCondition);
                    filter.FilterConditions.Add(new DataFileFilter(this));
                }
            }

            if (this.DisplayLayout.Bands.Exists(SchemaConsts.RelationFkBatchTargetCompound))
            {
                UltraGridBand band = this.DisplayLayout.Bands[SchemaConsts.RelationFkBatchTargetCompound];
                // AllRowsInBand makes the compound filter apply across every child row collection
                // of the band, not to each parent's rows one by one. The TargetCompoundBatchID
                // column filter carries the compound and SQ used-flag conditions, and is indexed
                // without an Exists check.
                band.Override.RowFilterMode = Infragistics.Win.UltraWinGrid.RowFilterMode.AllRowsInBand;
                band.ColumnFilters.ClearAllFilters();
                ColumnFilter filter = band.ColumnFilters[SchemaConsts.TargetCompoundBatchID];
                filter.FilterConditions.Clear();
                filter.FilterConditions.Add(new CompoundFilterCondition(this));
                filter.FilterConditions.Add(new SQUsedFlagFilterCondition(this));
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - SetupFilters", CatFinish);
        }

        #endregion

        #region public function for Grid Control
        public override bool SupportsSaveLoadColumnSettings()
        {
            return true;
        }

        public override void LoadColumnSettings(string file)
        {
            // XmlResolver is set to null so the reader does not resolve external resources that
            // the settings file refers to.
            using (System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(file))
            {
                reader.XmlResolver = null;
                this.m_config.ReadColumnSettings(reader);
            }

            // After loading, columns not added for the current mode are hidden. Outlier and
            // Summary modes switch back to Normal, which reapplies the config; other modes notify
            // the view and apply it directly. The result is always saved to the config file.
            this.HiddenAddedUnmatchedColumns();

            if (this.DisplayMode == SQDisplayMode.Outlier || this.DisplayMode == SQDisplayMode.Summary)
            {
                this.DisplayMode = SQDisplayMode.Normal;
            }
            else
            {
                TableViewBase srcTable = (this.DataSource as TableViewBase);

                srcTable.OnDisplayColumnChanged();
                this.m_config.ApplyTo(this);
            }
            this.Config.SaveToConfigFile();
        }
        public override void SaveColumnSettings(string file)
        {
            // The grid's current layout is read into the config first, so the file records what is
            // on screen, including unsaved widths and order. It is written as indented UTF-8.
            this.m_config.ReadFromGrid(this);
            using (System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(file, Encoding.UTF8))
            {
                writer.Formatting = System.Xml.Formatting.Indented;
                this.m_config.WriteColumnSettings(writer);
            }
        }

        public override void SetDefaultBehavior()
        {
            base.SetDefaultBehavior();
        }

        #endregion 

        /// <summary>
        /// Tries the sources in turn and stops at the first one that yields text: the base tooltip,
        /// then outlier categories on the summary column, then flag categories for the cell, then
        /// the full text of a truncated editor value. Returns true whenever text was found, even if
        /// the tip is already showing for that cell.
        /// </summary>
        protected override bool ShowTooltip(UIElement element)
        {
            if (base.ShowTooltip(element))
            {
                return true;
            }
            CellUIElement cellElement = element as CellUIElement;
            if (cellElement == null)
            {
                // The element under the mouse may be a child of the cell, such as an editor part,
                // so the enclosing CellUIElement is searched for; if none is found no tooltip is
                // shown.
                cellElement = (CellUIElement)element.GetAncestor(typeof(CellUIElement));
            }
            if (cellElement == null) return false;

            Image image = null;
            string title = null;
            string toolTip = null;

            UltraGridCell cell = cellElement.Cell;
            ToolTipDisplayStyle displayStyle = ToolTipDisplayStyle.Standard;

            // outlier mark
            if (toolTip == null || toolTip.Length == 0 )
            {
                if (cell.Column.Key == "_SQOutlier_Summary_")
                {
                    DataRow dataRow = ((DataRowView)cell.Row.ListObject).Row;
                    QuantitationDataSet.BatchRow batchRow = dataRow as QuantitationDataSet.BatchRow;
                    StringBuilder categoryChecked = new StringBuilder();
                    // Collects into categoryChecked the outlier categories that the sample row
                    // matches for the compounds currently displayed; a non-empty result becomes a
                    // balloon tip with the outliers title and bitmap.
                    this.m_flagFilterManager.SummaryMatch(batchRow, this.GetDisplayedCompoundKeys(), categoryChecked);
                    if (0 < categoryChecked.Length)
                    {
                        toolTip = categoryChecked.ToString();
                        title = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.ToolTipTitle_Outliers;
                        image = this.m_config.OutliersBitmap;
                        displayStyle = ToolTipDisplayStyle.BalloonTip;
                    }
                }
            }

            // BOLD mark
            if (toolTip == null || toolTip.Length == 0)
            {
                StringBuilder categoryChecked = new StringBuilder();
                if (cell.Column.PropertyDescriptor is WorktablePropertyDescriptor)
                {
                    System.Drawing.Color titleColor = System.Drawing.Color.Empty;
                    System.Drawing.Color backColor = System.Drawing.Color.Empty;
                    WorktablePropertyDescriptor prop = (WorktablePropertyDescriptor)(cell.Column.PropertyDescriptor);
                    DataRowView rowView = (DataRowView)cell.Row.ListObject;
                    // A flat column maps the grid row to the table row it belongs to. ISTD
                    // compound columns are looked up under the target compound relation, so the
                    // same flag rules cover both.
                    DataRow dataRow = prop is FlatTablePropertyDescriptor ? ((FlatTablePropertyDescriptor)prop).GetRow(rowView) : rowView.Row;
                    string relation = prop.BandName;
                    if (relation == SchemaConsts.RelationTargetCompoundISTDCompoundID)
                    {
                        relation = SchemaConsts.RelationFkBatchTargetCompound;
                    }
                    this.m_flagFilterManager.FlagMatch(relation, prop.ColumnName, dataRow, ref titleColor, ref backColor, categoryChecked);
                }
                else
                {
                    System.Drawing.Color titleColor = System.Drawing.Color.Empty;
                    System.Drawing.Color backColor = System.Drawing.Color.Empty;
                    DataRowView rowView = cell.Row.ListObject as DataRowView;
                    DataRow dataRow = rowView is DataRowView ? rowView.Row : null;
                    if (dataRow != null)
                    {
                        this.m_flagFilterManager.FlagMatch(cell.Band.Key, cell.Column.Key, dataRow, ref titleColor, ref backColor, categoryChecked);
                    }
                }
                if (0 < categoryChecked.Length)
                {
                    toolTip = categoryChecked.ToString();
                    title = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.ToolTipTitle_Outliers;
                    image = this.m_config.OutliersBitmap;
                    displayStyle = ToolTipDisplayStyle.BalloonTip;
                }
            }

            // Embeddable Element
            if (toolTip == null || toolTip.Length == 0)
            {
                // Only the first embedded editor whose value is not fully visible is used; its
                // value is converted to display text by that editor.
                for (int i = 0; i < cellElement.ChildElements.Count; i++)
                {
                    EmbeddableUIElementBase embeddableElement = cellElement.ChildElements[i] as EmbeddableUIElementBase;
                    if (embeddableElement != null && !embeddableElement.IsDataFullyVisible)
                    {
                        EmbeddableEditorBase editor = embeddableElement.Editor;
                        EmbeddableEditorOwnerBase owner = embeddableElement.Owner;
                        object value = owner.GetValue(embeddableElement.OwnerContext);
                        toolTip = editor.DataValueToText(value, owner, embeddableElement.OwnerContext);
                        break;
                    }
                }
            }

            // Show tool tip balloon.
            if (toolTip != null && 0 < toolTip.Length)
            {
                // If the tip already belongs to this cell it is not hidden and shown again while
                // the mouse stays there.
                if (cellElement != base.ToolTipElement)
                {
                    base.ToolTipElement = cellElement;
                    Infragistics.Win.ToolTip tooltip = this.TooltipTool;
                    Rectangle bounds = this.RectangleToScreen(cellElement.Rect);
                    Point point = bounds.Location;
                    // The tip is anchored at the top of the cell and centred horizontally; for a
                    // cell spanning screen X 100 to 180 the point is X 140. AutoPopDelay 0 is
                    // assigned and the initial delay is taken from CoreGridControl.
                    point.X = (bounds.Left + bounds.Right) / 2;
                    tooltip.Hide();
                    tooltip.AutoPopDelay = 0;
                    tooltip.InitialDelay = CoreGridControl.s_tooltipInitialDelay;
                    tooltip.DisplayStyle = displayStyle;
                    tooltip.DisplayShadow = true;
                    tooltip.ToolTipText = toolTip;
                    tooltip.ToolTipTitle = title;
                    tooltip.ToolTipImage = ToolTipImage.Custom;
                    tooltip.CustomToolTipImage = image;
                    tooltip.Show(point, System.Windows.Forms.Screen.GetBounds(this).Width, true, true, false, this.RectangleToScreen(cellElement.Rect), false, true);
                }
                return true;
            }
            return false;
        }

        protected override string GetHeaderTooltipText(HeaderBase header)
        {
            if (header is ColumnHeader)
            {
                UltraGridColumn column = ((ColumnHeader)header).Column;
                WorktablePropertyDescriptor property = column.PropertyDescriptor as WorktablePropertyDescriptor;

                if (property != null)
                {
                    // The SQCPS header gets a caption that depends on the batch analysis mode;
                    // other descriptor-backed columns use the configured tooltip text, and all
                    // other headers go to the base class.
                    if (GetColumnName(property) == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.SQCPS)
                    {
                        return GridConfiguration.GetResponseCaption(this.DataNavigator.GetBatchAnalysisMode);
                    }
                    return WorktableConfiguration.GetColumnTooltipText(property.BandName, property.ColumnName);
                }
            }
            return base.GetHeaderTooltipText(header);
        }
        #region IFloatWorktableSite member
        protected override bool CanShowColumn(UltraGridColumn column)
        {
            // Besides the base rules, a column can be shown only if its logical band is in the
            // config and that band does not mark the column hidden; bands unknown to the config
            // are never shown.
            if (!base.CanShowColumn(column))
            {
                return false;
            }
            WorktablePropertyDescriptor descriptor = column.PropertyDescriptor as WorktablePropertyDescriptor;
            string bandName = descriptor != null ? descriptor.BandName : column.Band.Key;
            string columnName = descriptor != null ? descriptor.ColumnName : column.Key;

            BandConfig band = bandName != null && this.m_config.Contains(bandName) ? this.m_config[bandName] : null;
            if (band == null)
            {
                return false;
            }
            return !band.IsColumnHidden(columnName);
        }

        public override void ShowColumn(string bandName, string columnName, string columnAfter)
        {
            // The live grid layout is read into the config first, so moves or resizes the user
            // made are not lost when the config is reapplied.
            this.m_config.ReadFromGrid(this);
            if (!this.m_config.Contains(bandName))
            {
                return;
            }
            BandConfig band = this.m_config[bandName];
            List<string> columnNames = new List<string>();
            columnNames.AddRange(band.GetVisibleColumnNames());
            // The column goes right after columnAfter, or at the end when columnAfter is null or
            // not visible. Example: visible A, B, C with X after B gives A, B, X, C; X after Z
            // gives A, B, C, X.
            if (columnAfter == null)
            {
                columnNames.Add(columnName);
            }
            else
            {
                bool added = false;
                for (int i = 0; i < columnNames.Count; i++)
                {
                    if (columnAfter == columnNames[i])
                    {
                        columnNames.Insert(i + 1, columnName);
                        added = true;
                        break;
                    }
                }
                if (!added)
                {
                    columnNames.Add(columnName);
                }
            }
            band.SetVisibleColumnNames(columnNames);
            this.DisplayColumnChanged();
            this.m_config.ApplyTo(this);
        }

        public override void HideColumn(string bandName, string columnName)
        {
            if (bandName == null)
            {
                return;
            }
            // Flat-view grid columns stand for columns of other bands, so the descriptor's band
            // and column names replace the raw keys; names not found in the grid are used as
            // given.
            UltraGridBand band = this.DisplayLayout.Bands.Exists(bandName) ? this.DisplayLayout.Bands[bandName] : null;
            UltraGridColumn column = band != null && band.Columns.Exists(columnName) ? band.Columns[columnName] : null;
            WorktablePropertyDescriptor descriptor = column != null ? column.PropertyDescriptor as WorktablePropertyDescriptor : null;
            if (descriptor != null)
            {
                bandName = descriptor.BandName;
                columnName = descriptor.ColumnName;
            }

            this.m_config.ReadFromGrid(this);
            if (!this.m_config.Contains(bandName))
            {
                return;
            }
            BandConfig band2 = this.m_config[bandName];
            band2.HideColumn(columnName);
            this.DisplayColumnChanged();
            this.m_config.ApplyTo(this);
        }

        public override void ShowColumnsDialog()
        {
            // Starts from the column last remembered by the context menu or cell activation,
            // converted to logical names. If those names also match a grid column, its descriptor
            // decides the final selection passed to the dialog.
            string selectedBandName = this.GetLogicalBandName(m_lastRawBandName, m_lastRawColumnName);
            string selectedColumnName = this.GetLogicalColumnName(m_lastRawBandName, m_lastRawColumnName);
            if (this.DisplayLayout.Bands.Exists(selectedBandName))
            {
                UltraGridBand band = this.DisplayLayout.Bands[selectedBandName];
                if (band.Columns.Exists(selectedColumnName))
                {
                    UltraGridColumn column = band.Columns[selectedColumnName];
                    if (column.PropertyDescriptor is WorktablePropertyDescriptor)
                    {
                        WorktablePropertyDescriptor descriptor = (WorktablePropertyDescriptor)column.PropertyDescriptor;
                        selectedBandName = descriptor.BandName;
                        selectedColumnName = descriptor.ColumnName;
                    }
                }
            }

            using (SQWorktableColumnsDialog dlg = new SQWorktableColumnsDialog(this, selectedBandName, selectedColumnName))
            {
                DialogResult result = dlg.ShowDialog(this);
                // Any result other than Cancel saves the config, since the dialog may have changed
                // it.
                if (result != DialogResult.Cancel)
                {
                    this.Config.SaveToConfigFile();
                }
            }
        }

        public override void ResetColumns()
        {
            // Unlike the SetDefault(true) calls elsewhere, this passes false; the view is then
            // notified and the config applied as in ShowColumn.
            this.m_config.SetDefault(false);
            this.DisplayColumnChanged();
            this.m_config.ApplyTo(this);
        }

        public override string GetLogicalBandName(string bandName, string columnName)
        {
            // Returns null for null input or when the band or column is not in the grid. A column
            // without a WorktablePropertyDescriptor keeps its raw band name; otherwise the
            // descriptor's band is returned.
            if (bandName == null)
            {
                return null;
            }
            if (columnName == null)
            {
                return null;
            }

            UltraGridBand band = this.DisplayLayout.Bands.Exists(bandName) ? this.DisplayLayout.Bands[bandName] : null;
            UltraGridColumn column = (band != null) && band.Columns.Exists(columnName) ? band.Columns[columnName] : null;

            if (column != null)
            {
                WorktablePropertyDescriptor descriptor = column.PropertyDescriptor as WorktablePropertyDescriptor;
                if (descriptor == null)
                {
                    return bandName;
                }
                return descriptor.BandName;
            }
            return null;
        }

        public override string GetLogicalColumnName(string bandName, string columnName)
        {
            // Same lookup as GetLogicalBandName, returning the descriptor's column name or the raw
            // key.
            if (bandName == null)
            {
                return null;
            }
            if (columnName == null)
            {
                return null;
            }

            UltraGridBand band = this.DisplayLayout.Bands.Exists(bandName) ? this.DisplayLayout.Bands[bandName] : null;
            UltraGridColumn column = (band != null) && band.Columns.Exists(columnName) ? band.Columns[columnName] : null;

            if (column != null)
            {
                WorktablePropertyDescriptor descriptor = column.PropertyDescriptor as WorktablePropertyDescriptor;
                if (descriptor == null)
                {
                    return columnName;
                }
                return descriptor.ColumnName;
            }
            return null;
        }

        public override bool IsColumnVisible(string bandName, string columnName)
        {
            // The config answers for bands it knows; the base class answers for any other band.
            if (this.m_config.Contains(bandName))
            {
                return this.m_config[bandName].IsColumnVisible(columnName);
            }
            return base.IsColumnVisible(bandName, columnName);
        }

        protected override bool IsEditable(UltraGridCell cell)
        {
            // Nothing is editable while a command or script is running. Reject and Disabled are
            // always editable, Dilution depends on the row's sample type, SampleName is always
            // editable, and every other column goes to IsColumnEditable.
            if (this.m_dataNavigator.PresentationState.Context.IsCommandRunning || this.m_dataNavigator.PresentationState.Context.RunningScript || cell == null)
            {
                return false;
            }
            if (cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Peak.Reject || cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Disabled)
            {
                return true;
            }
            if (cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Dilution || cell.Column.PropertyDescriptor.Name == DilutionPropertyDescriptor.ColName)
            {
                return this.IsDilutionEditable(cell);
            }
            if (cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.SampleName)
            {
                return true;
            }
            return IsColumnEditable(cell.Column);
        }

        public override string[] GetColumnNames(string bandName)
        {
            if (ts.TraceInfo)
            {
                Trace.WriteLine("Enter - GetColumnNames: " + bandName, CatEnter);
            }
            try
            {
                Dictionary<string, bool> columnSet = new Dictionary<string, bool>();
                DataSet dataSet = this.m_dataNavigator.PresentationState.Context.BatchDataSet;
                DataTable table = null;
                // The band name may be a table name, a relation name (the relation's child table
                // is used) or the ISTD peak relation, which maps to the Peak table. With none of
                // these, only config columns are listed.
                if (dataSet.Tables.Contains(bandName))
                {
                    table = dataSet.Tables[bandName];
                }
                else if (dataSet.Relations.Contains(bandName))
                {
                    table = dataSet.Relations[bandName].ChildTable;
                }
                else if (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Peak.RelationISTDCompoundPeak == bandName)
                {
                    table = dataSet.Tables[SchemaConsts.PeakTableName];
                }
                BandConfig band = this.m_config.Contains(bandName) ? this.m_config[bandName] : null;
                if (table != null)
                {
                    // Table columns not hidden in the band config come first; config columns the
                    // table lacks are then added unless hidden. The dictionary drops duplicates,
                    // and an unknown band with no config gives an empty array.
                    foreach (DataColumn column in table.Columns)
                    {
                        if ((band == null) || !band.IsColumnHidden(column.ColumnName))
                        {
                            columnSet.Add(column.ColumnName, true);
                        }
                    }
                }
                if (band != null)
                {
                    foreach (ColumnConfig config in band.ColumnConfigs)
                    {
                        if (!columnSet.ContainsKey(config.Name))
                        {
                            if ((band == null) || !band.IsColumnHidden(config.Name))
                            {
                                columnSet.Add(config.Name, true);
                            }
                        }
                    }
                }
                List<string> col = new List<string>(columnSet.Keys);
                return col.ToArray();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - GetColumnNames", CatFinish);
            }
        }

        public override string GetColumnCaption(string bandName, string columnName)
        {
            // The config caption is used only when the base returns null or an empty string.
            string caption = base.GetColumnCaption(bandName, columnName);
            if (caption == null || caption.Length == 0)
            {
                if (this.m_config.Contains(bandName))
                {
                    caption = this.m_config[bandName].GetColumnCaption(columnName);
                }
            }
            return caption;
        }

        public override void DisplayColumnChanged()
        {
            // Only notifies the table view; callers then call ApplyTo so the grid picks up the
            // change.
            TableViewBase srcTable = (this.DataSource as TableViewBase);
            if (srcTable != null)
            {
                srcTable.OnDisplayColumnChanged();
            }
        }

        internal static string GetTableName(UltraGridColumn column)
        {
            // A flat-view column reports the band of its descriptor, any other the grid band key.
            // Relations map to the table they show: both compound relations give TargetCompound,
            // both peak relations give Peak, both qualifier-peak relations give PeakQualifier, and
            // any other name gives null.
            string bandName = null;
            if (column.PropertyDescriptor is FlatTablePropertyDescriptor)
            {
                FlatTablePropertyDescriptor descriptor = (FlatTablePropertyDescriptor)column.PropertyDescriptor;
                bandName = descriptor.BandName;
            }
            else
            {
                bandName = column.Band.Key;
            }
            if (SchemaConsts.BatchTableName == bandName)
            {
                return SchemaConsts.BatchTableName;
            }
            else if (SchemaConsts.RelationFkBatchTargetCompound == bandName ||
                     SchemaConsts.RelationTargetCompoundISTDCompoundID == bandName)
            {
                return SchemaConsts.TargetCompoundTableName;
            }
            else if (SchemaConsts.RelationFkTargetCompoundCalibration == bandName)
            {
                return SchemaConsts.CalibrationTableName;
            }
            else if (SchemaConsts.RelationFkTargetCompoundPeak == bandName ||
                     Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Peak.RelationISTDCompoundPeak == bandName)
            {
                return SchemaConsts.PeakTableName;
            }
            else if (SchemaConsts.RelationFkTargetCompoundTargetQualifier == bandName)
            {
                return SchemaConsts.TargetQualifierTableName;
            }
            else if (SchemaConsts.RelationFkPeakPeakQualifier == bandName ||
                     SchemaConsts.RelationFkTargetQualifierPeakQualifier == bandName)
            {
                return SchemaConsts.PeakQualifierTableName;
            }
            return null;
        }

        internal static string GetColumnName(UltraGridColumn column)
        {
            return GetColumnName(column.PropertyDescriptor);
        }

        internal static string GetColumnName(PropertyDescriptor property)
        {
            // Flat descriptors carry the underlying column name; every other descriptor's Name is
            // used as is.
            if (property is FlatTablePropertyDescriptor)
            {
                FlatTablePropertyDescriptor descriptor = (FlatTablePropertyDescriptor)property;
                return descriptor.ColumnName;
            }
            return property.Name;
        }

        /// <summary>
        /// In the flat view one grid row holds columns from several tables, so the descriptor picks
        /// the table row that the cell belongs to; otherwise the row view's own row is used.
        /// </summary>
        private DataRow GetRow(DataRowView rowView, PropertyDescriptor property)
        {
            if (property is FlatTablePropertyDescriptor)
            {
                FlatTablePropertyDescriptor descriptor = (FlatTablePropertyDescriptor)property;
                return descriptor.GetRow(rowView);
            }
            else
            {
                return rowView.Row;
            }
        }

        internal static bool IsColumnEditable(UltraGridColumn column)
        {
            // Descriptor names take precedence over the raw grid keys. SampleType, Comment and
            // SampleInformation on the batch band are always editable, and every other column is
            // decided by WorktableConfiguration.
            string columnName = column.Key;
            string bandName = column.Band.Key;
            WorktablePropertyDescriptor descriptor = column.PropertyDescriptor as WorktablePropertyDescriptor;
            if (descriptor != null)
            {
                columnName = descriptor.ColumnName;
                bandName = descriptor.BandName;
            }

            if (bandName == SchemaConsts.BatchTableName && columnName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.SampleType)
            {
                return true;
            }
            if (bandName == SchemaConsts.BatchTableName && columnName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Comment)
            {
                return true;
            }
            if (bandName == SchemaConsts.BatchTableName && columnName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.SampleInformation)
            {
                return true;
            }

            return WorktableConfiguration.IsColumnEditable(bandName, columnName);
        }

        /// <summary>
        /// When ts.TraceInfo is false nothing is built or written, so tracing costs only the check.
        /// </summary>
        private void TraceEnter(string methodName)
        {
            if (!ts.TraceInfo)
            {
                return;
            }
            StringBuilder message = new StringBuilder("Enter - SQGridControl.");
            message.Append(methodName);
            Trace.WriteLine(message.ToString(), CatEnter);
        }

        private void TraceFinish(string methodName)
        {
            if (!ts.TraceInfo)
            {
                return;
            }
            StringBuilder message = new StringBuilder("Finish - SQGridControl.");
            message.Append(methodName);
            Trace.WriteLine(message.ToString(), CatFinish);
        }

        /// <summary>
        /// Two selection shapes are handled. Rows only removes the selected batch-band samples in
        /// one command. Cells only resets each editable cell, to false for bool columns and to null
        /// otherwise. For a mixed selection no commands are built, and an empty command array is
        /// executed.
        /// </summary>
        public override void Delete()
        {
            List<AppCommandBase> commands = new List<AppCommandBase>();

            AppCommandBase command = null;
            if (0 < this.Selected.Rows.Count && 0 == this.Selected.Cells.Count && 0 == this.Selected.Columns.Count)
            {
                CmdRemoveSamples removeSamplesCommand = new CmdRemoveSamples(this.m_dataNavigator.PresentationState.Context);
                int maxVisibleIndex = -1;
                Dictionary<int, int> removedIndices = new Dictionary<int, int>();
                foreach (UltraGridRow row in this.Selected.Rows)
                {
                    if (SchemaConsts.BatchTableName == row.Band.Key)
                    {
                        int vi = row.VisibleIndex;
                        if (maxVisibleIndex < vi)
                        {
                            maxVisibleIndex = vi;
                        }
                        removedIndices.Add(vi, vi);
                        // The BatchID and SampleID cells are cast straight to short, so both
                        // columns must hold short values.
                        removeSamplesCommand.RemoveSample((short)row.Cells[SchemaConsts.BatchBatchID].Value, (short)row.Cells[SchemaConsts.BatchSampleID].Value);
                    }
                }
                if (0 < removedIndices.Count)
                {
                    command = removeSamplesCommand;
                    commands.Add(command);
                    // The active row moves before the command runs: to the row after the last
                    // removed one if it exists, otherwise to the nearest row above that is not
                    // removed. Example: six rows, 2 and 4 removed gives row 5; 4 and 5 removed
                    // gives row 3.
                    if (maxVisibleIndex + 1 < this.Rows.VisibleRowCount)
                    {
                        this.ActiveRow = this.Rows.GetRowAtVisibleIndex(maxVisibleIndex + 1);
                    }
                    else
                    {
                        int i = maxVisibleIndex - 1;
                        while (0 <= i)
                        {
                            if (!removedIndices.ContainsKey(i))
                            {
                                this.ActiveRow = this.Rows.GetRowAtVisibleIndex(i);
                                break;
                            }
                            i--;
                        }
                    }
                }
                else
                {
                    // No batch rows were selected, so the unused remove command is disposed
                    // instead of executed.
                    removeSamplesCommand.Dispose();
                }
            }
            else if (0 < this.Selected.Cells.Count && 0 == this.Selected.Rows.Count && 0 == this.Selected.Columns.Count)
            {
                // Target Compound
                foreach (UltraGridCell cell in this.Selected.Cells)
                {
                    if (IsEditable(cell))
                    {
                        DataRow row = GetRow(cell.Row.ListObject as DataRowView, cell.Column.PropertyDescriptor);
                        object newValue = null;
                        if (cell.Column.PropertyDescriptor.PropertyType == typeof(bool))
                        {
                            newValue = false;
                        }

                        string columnName = GetColumnName(cell.Column.PropertyDescriptor);
                        command = CmdUtils.WorktableCreateCommand(this.m_dataNavigator.PresentationState.Context, row, columnName, newValue, this.m_specifyProcessOrder);
                        if (command != null)
                        {
                            commands.Add(command);
                        }
                    }
                }
            }
            Exception exception;
            if (!CmdUtils.ExecuteCommand(commands.ToArray(), this.m_dataNavigator, out exception))
            {
                if (exception != null)
                {
                    UiUtilities.ShowExceptionMessage(this, exception);
                }
            }
        }

        public override bool CanDelete
        {
            get
            {
                // Only a selection of cells alone can be deleted, and every cell must be editable
                // and in a column on the delete list; any other selection gives false.
                if (0 < this.Selected.Cells.Count && 0 == this.Selected.Rows.Count && 0 == this.Selected.Columns.Count)
                {
                    // Target Compound
                    foreach (UltraGridCell cell in this.Selected.Cells)
                    {
                        string columnName = GetColumnName(cell.Column);

                        if (!IsEditable(cell))
                        {
                            return false;
                        }
                        else
                        {
                            if (!this.CanDeleteColumn(columnName))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
                return false;
            }
        }

        private bool CanDeleteColumn(string columnName)
        {
            // The dilution display column is stored under Batch.Dilution, so it is renamed before
            // the list lookup; CanPasteColumn and CanWorktableFilldown do the same.
            if (columnName == DilutionPropertyDescriptor.ColName)
            {
                columnName = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Dilution;
            }
            return DeleteColunmList.Contains(columnName);
        }

        public override void Paste()
        {
            base.Paste();
        }

        public override bool CanPaste
        {
            get
            {
                // Paste needs no running command or script, at most one selected cell and no
                // selected rows or columns. The cell's column must be on the paste list; with no
                // cell selected the result is false.
                if (this.m_dataNavigator.PresentationState.Context.IsCommandRunning || this.m_dataNavigator.PresentationState.Context.RunningScript)
                {
                    return false;
                }

                if (1 < this.Selected.Cells.Count)
                {
                    return false;
                }
                if (0 < this.Selected.Rows.Count)
                {
                    return false;
                }
                if (0 < this.Selected.Columns.Count)
                {
                    return false;
                }

                List<string> columnPropertyList = new List<string>();
                foreach (UltraGridCell cell in this.Selected.Cells)
                {
                    string columnName = cell.Column.PropertyDescriptor.Name;
                    if (!columnPropertyList.Contains(columnName))
                    {
                        columnPropertyList.Add(columnName);
                    }
                }
                if (columnPropertyList.Count == 0)
                {
                    return false;
                }

                List<string> newColumnPropertyList = new List<string>();
                foreach (string column in columnPropertyList)
                {
                    if (!this.CanPasteColumn(column))
                    {
                        newColumnPropertyList.Add(column);
                    }                    
                }                
                if (columnPropertyList.Count == newColumnPropertyList.Count)
                {
                    return false;
                }

                return true;
            }
        }

        private bool CanPasteColumn(string columnName)
        {
            if (columnName == DilutionPropertyDescriptor.ColName)
            {
                columnName = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Dilution;
            }
            return PasteColumnList.Contains(columnName);
        }

        /// <summary>
        /// Before a paste, every target cell's new value is checked. SampleType must be one of the
        /// combo list entries; Dilution is checked as a double under its schema name; other columns
        /// must convert to their property type. Any failure lists the distinct bad columns, shows
        /// one message and cancels the whole paste. Other operations go straight to the base class.
        /// </summary>
        protected override void OnBeforeMultiCellOperation(BeforeMultiCellOperationEventArgs e)
        {
            if (e.Operation == MultiCellOperation.Paste)
            {
                bool nogood = false;
                bool nogoodComboBox = false;
                Dictionary<string, Type> errColumns = new Dictionary<string, Type>();
                Dictionary<string, Type> comboBoxErrColumns = new Dictionary<string, Type>();
                foreach (UltraGridCell cell in e.Cells)
                {
                    string columnName = cell.Column.PropertyDescriptor.Name;
                    object newValue = e.NewValues[cell].Value;
                    Type columnType = cell.Column.PropertyDescriptor.PropertyType;
                    if (columnName == DilutionPropertyDescriptor.ColName)
                    {
                        columnName = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Dilution;
                        columnType = typeof(double);
                    }
                    if (columnName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.SampleType) 
                    {
                        if (!WorktableControlBase.ComboListChecker(newValue, cell))
                        {
                            nogoodComboBox = true;
                            if (!comboBoxErrColumns.ContainsKey(columnName))
                            {
                                comboBoxErrColumns.Add(columnName, columnType);
                            }
                        }
                    }
                    else
                    {
                        if (!WorktableControlBase.TypeChangeChecker(columnType, newValue, columnName))
                        {
                            nogood = true;
                            if (!errColumns.ContainsKey(columnName))
                            {
                                errColumns.Add(columnName, columnType);
                            }
                        }
                    }
                }
                if (nogood || nogoodComboBox)
                {
                    StringBuilder message = new StringBuilder(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_PasteErrorExplain);
                    message.AppendFormat("\n");
                    foreach (string columnName in errColumns.Keys)
                    {
                        StringBuilder msgStr = new StringBuilder(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_PasteInvalidDataValueError);
                        // Column captions are always looked up under the batch table, and the
                        // caption replaces the $(ColumnKey) placeholder in the resource text.
                        msgStr.Replace("$(ColumnKey)", WorktableConfiguration.GetColumnCaption(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.BatchTableName, columnName));
                        msgStr.AppendFormat("\n");
                        message.AppendFormat(msgStr.ToString());
                    }
                    foreach (string columnName in comboBoxErrColumns.Keys)
                    {
                        StringBuilder msgStr = new StringBuilder(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_PasteComboBoxError);
                        msgStr.Replace("$(ColumnKey)", WorktableConfiguration.GetColumnCaption(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.BatchTableName, columnName));
                        msgStr.AppendFormat("\n");
                        message.AppendFormat(msgStr.ToString());
                    }
                    UiUtilities.ShowMessage(this,
                        message.ToString(),
                        "",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation
                    );
                    e.Cancel = true;
                    return;
                }
            }

            base.OnBeforeMultiCellOperation(e);
        }
 
        public override void FillDown()
        {
            // CanFillDown is checked again because FillDown can be called directly. Cells in
            // columns that cannot be filled are then deselected, so the loops below see only
            // fillable columns.
            if (!CanFillDown)
            {
                return;
            }

            List<string> columnPropertyList = new List<string>();
            foreach (UltraGridCell cell in this.Selected.Cells)
            {
                string columnName = cell.Column.PropertyDescriptor.Name;
                if (!columnPropertyList.Contains(columnName))
                {
                    columnPropertyList.Add(columnName);
                }
            }

            List<string> newColumnPropertyList = new List<string>();
            foreach (string column in columnPropertyList)
            {
                if (this.CanWorktableFilldown(column))
                {
                    newColumnPropertyList.Add(column);
                }
            }
            foreach (UltraGridCell cell in this.Selected.Cells)
            {
                string columnName = cell.Column.PropertyDescriptor.Name;
                if (!newColumnPropertyList.Contains(columnName))
                {
                    cell.Selected = false;
                }
            }
            foreach (string columnName in newColumnPropertyList)
            {
                List<UltraGridCell> cellList = new List<UltraGridCell>(this.Selected.Cells.Count);
                foreach(UltraGridCell cell in this.Selected.Cells)
                {
                    if (cell.Column.PropertyDescriptor.Name != columnName)
                    {
                        continue;
                    }
                    if (!cellList.Contains(cell))
                    {
                        cellList.Add(cell);
                    }
                }
                UltraGridCell[] cellArray = cellList.ToArray();
                // Each column's cells are sorted by row visible index; the topmost cell is the
                // source whose value is copied down to the others.
                Array.Sort<UltraGridCell>(cellArray, new Comparison<UltraGridCell>(WorktableControlBase.VisibleIndexComparer));

                UltraGridCell keyCell = cellArray[0];
                //Dillution（Target）
                if (columnName == DilutionPropertyDescriptor.ColName && !this.IsDilutionEditable(keyCell))
                {
                    continue;
                } 
                //Sample Name（Number Added）
                if (columnName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.SampleName)
                {
                    // SampleName and Comment are numbered instead of copied, each in a single
                    // command, and the column loop then moves on.
                    this.NumberAddedFillDown(cellArray, typeof(CmdIcpSetSampleNameAttributes), null);
                    continue;
                }

                //Comment（Number Added）
                if (columnName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Comment)
                {
                    this.NumberAddedFillDown(cellArray, typeof(CmdIcpSetSampleAttributes), Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Comment);
                    continue;
                }
                List<AppCommandBase> commands = new List<AppCommandBase>();
                //SQ Calib: false サンプルタイプをRE Calibに変更する場合はtrue
                bool calib = false;
                //SQ Calib：_0_CALIBPT_CORR_FACTORの箇所 
                short batchID = -32768;
                //SQ Calib
                bool first = false;
                //SQ Calib:Exception：checkerでのException回避
                bool nogood = false;
                // Only the first non-key cell in a SampleType column is run through
                // SampleTypeChecker against the key value. If the user cancels that prompt, no
                // command is built for any cell of this column; if the user confirms, the batch is
                // recalibrated after the commands run.
                foreach (UltraGridCell cell in cellList)
                {
                    if (cell != keyCell) //最初のCellは除く
                    {
                        DataRow row = GetRow(cell.Row.ListObject as DataRowView, cell.Column.PropertyDescriptor);
                        if (row != null)
                        {
                            string name = GetColumnName(cell.Column.PropertyDescriptor);
                            //SQ Calib：check対象は一個だけ
                            if (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.SampleType && !first)
                            {
                                first = true;
                                string oldValue = ((QuantitationDataSet.BatchRow)row).SampleType;
                                nogood = !SampleTypeChecker(oldValue, keyCell.Value.ToString(), ref calib);
                                batchID = (short)row[SchemaConsts.BatchBatchID];
                            }
                            //SQ Calib：Exception：checkerでのException回避
                            if (!nogood)
                            {
                                //Dillution（Non TargetCompound）は除く
                                if (cell.Column.PropertyDescriptor.Name == DilutionPropertyDescriptor.ColName && !this.IsDilutionEditable(cell))
                                {
                                    //処理対象外
                                }
                                else
                                {
                                    AppCommandBase command = CmdUtils.WorktableCreateCommand(this.m_dataNavigator.PresentationState.Context, row, name, keyCell.Value, this.m_specifyProcessOrder);
                                    if (command != null)
                                    {
                                        commands.Add(command);
                                    }
                                }
                            }
                        }
                    }
                }
                Exception exception;
                // The commands for one column run together; failures are shown but do not stop the
                // loop from filling the next column.
                if (!CmdUtils.ExecuteCommand(commands.ToArray(), this.m_dataNavigator, out exception ) )
                {
                    if (exception != null)
                    {
                        UiUtilities.ShowExceptionMessage(this, exception);
                    }
                }
                //SQ Calib：Exception：checkerでのException回避
                if (!nogood)
                {
                    if (calib)
                    {
                        this.ReCalibrate(batchID); //SQ Calib
                    }
                }
            }
        }

        public override bool CanFillDown
        {
            get
            {
                // Requires a non-empty selection whose rows are contiguous within each column,
                // with duplicates ignored, and at least one column on the fill-down list. Example:
                // rows 3, 4 and 6 fail because 4 + 1 is not 6.
                if (this.Selected.Cells.Count == 0)
                {
                    return false;
                }

                List<string> columnPropertyList = new List<string>();
                foreach (UltraGridCell cell in this.Selected.Cells)
                {
                    string columnName = cell.Column.PropertyDescriptor.Name;
                    if (!columnPropertyList.Contains(columnName))
                    {
                        columnPropertyList.Add(columnName);
                    }
                }
                if (columnPropertyList.Count == 0)
                {
                    return false;
                }
                foreach (string column in columnPropertyList)
                {
                    List<int> visibleIndices = new List<int>();
                    for (int i = 0; i < this.Selected.Cells.Count; i++)
                    {
                        if (this.Selected.Cells[i].Column.PropertyDescriptor.Name == column)
                        {
                            if (!visibleIndices.Contains(this.Selected.Cells[i].Row.VisibleIndex))
                            {
                                visibleIndices.Add(this.Selected.Cells[i].Row.VisibleIndex);
                            }
                        }
                    }
                    visibleIndices.Sort();
                    for (int i = 0; i < visibleIndices.Count - 1; i++)
                    {
                        if (visibleIndices[i] + 1 != visibleIndices[i + 1])
                        {
                            return false;
                        }
                    }
                }
                List<string> newColumnPropertyList = new List<string>();
                foreach (string column in columnPropertyList)
                {
                    if (!this.CanWorktableFilldown(column))
                    {
                        newColumnPropertyList.Add(column);
                    }
                }
                if (columnPropertyList.Count == newColumnPropertyList.Count)
                {
                    return false;
                }

                return true;
            }
        }
         
        private bool CanWorktableFilldown(string columnName)
        {
            if (DilutionPropertyDescriptor.ColName == columnName)
            {
                columnName = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Dilution;
            }
            return FilldownColumnList.Contains(columnName);
        }
        internal bool IsDilutionEditable(UltraGridCell cell)
        {
            // Only a batch row with a sample type qualifies, and its type must be neither a
            // calibration category nor an SQ calib-like one; rows from other bands are not
            // BatchRows and give false.
            DataRowView rowView = cell.Row.ListObject as DataRowView;
            QuantitationDataSet.BatchRow batchRow = rowView == null ? null : rowView.Row as QuantitationDataSet.BatchRow;
            if ((batchRow == null) || (batchRow.IsSampleTypeNull()))
            {
                return false;
            }
            return !this.m_dataNavigator.IsCalibCaregorySample(batchRow.SampleType) && !this.m_dataNavigator.IsSQCalibLikeCategory(batchRow.SampleType);
        }

        /// <summary>
        /// Gives each cell after the first a new value derived from the first. StrEndNumberTryParse
        /// splits the key text into a head, a trailing number and its format. If it yields head
        /// Std, seed 1 and format 00, the next three cells get Std02, Std03 and Std04. Without a
        /// number every cell gets head.
        /// </summary>
        private void NumberAddedFillDown(UltraGridCell[] cellArray, Type commandType, string columnKey)
        {
            object keyValue = cellArray[0].Value;
            if (keyValue is System.DBNull)
            {
                keyValue = null;
            }

            string keyValueString = keyValue == null ? string.Empty : keyValue.ToString();
            int seed;
            string head, format;
            bool hasNumber = ((WorktableControlBase)this).StrEndNumberTryParse(keyValueString, out seed, out head, out format);

            List<IDValue> addedValues = new List<IDValue>();
            for (int i = 1; i < cellArray.Length; i++)
            {
                DataRowView rowView = cellArray[i].Row.ListObject as DataRowView;
                DataRow row = rowView == null ? null : rowView.Row;
                if (row != null)
                {
                    string keyValueNew = head;
                    if (hasNumber)
                    {
                        seed++;
                        keyValueNew += seed.ToString(format);
                    }
                    // The SampleID column is cast to short, and the command receives the
                    // navigator's current BatchId rather than each row's own.
                    addedValues.Add(new IDValue((short)row[SchemaConsts.BatchSampleID], keyValueNew));
                }
            }
            List<object> args = new List<object>();
            args.Add(this.m_dataNavigator.PresentationState.Context);
            args.Add(this.m_dataNavigator.BatchId);
            args.Add(addedValues.ToArray());
            if (columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Comment)
            {
                args.Add(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Comment);
            }
            // The command is built by reflection from context, batch id, the value array and, for
            // Comment, the column key, so commandType needs a public constructor with exactly that
            // argument list.
            AppCommandBase command = (AppCommandBase)Activator.CreateInstance(commandType, args.ToArray());
            Exception exception;
            if (!CmdUtils.ExecuteCommand(new AppCommandBase[] { command }, this.m_dataNavigator, out exception))
            {
                if (exception != null)
                {
                    UiUtilities.ShowExceptionMessage(this, exception);
                }
            }
        }

        protected override void OnBeforeCellListDropDown(CancelableCellEventArgs e)
        {
            base.OnBeforeCellListDropDown(e);
        }

        protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnInitializeLayout", CatEnter);
            // Filters are set up after the base has laid out the bands, because SetupFilters looks
            // the bands up by key.
            base.OnInitializeLayout(e);
            this.SetupFilters();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnInitializeLayout", CatFinish);
        }

        #region mouse context menu treatments

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Only the right button opens a context menu. The menu is chosen by what lies under
            // the pointer: cell, column header, group or band header, row selector, or empty grid
            // area.
            if (MouseButtons.Right != e.Button)
            {
                return;
            }

            Point point = new Point(e.X, e.Y);
            UIElement element = this.DisplayLayout.UIElement.ElementFromPoint(point);
            if (element == null)
            {
                return;
            }
            UIElement target = null;
            if ((target = element.GetAncestor(typeof(CellUIElement))) != null)
            {
                CellUIElement cell = ((CellUIElement)target);
                this.ShowContextMenu("ContextMenu.SQ.Worktable", cell.Cell.Band.Key, cell.Cell.Column.Key);
            }
            else if ((target = element.GetAncestor(typeof(HeaderUIElement))) != null)
            {
                HeaderUIElement header = (HeaderUIElement)target;
                Infragistics.Shared.ISelectableItem selectableItem = header.SelectableItem;
                if (selectableItem is ColumnHeader)
                {
                    ColumnHeader columnHeader = (ColumnHeader)selectableItem;
                    this.ShowContextMenu("ContextMenu.SQ.WorktableColumn", columnHeader.Column.Band.Key, columnHeader.Column.Key);
                }
                else if (selectableItem is GroupHeader)
                {
                    GroupHeader groupHeader = (GroupHeader)selectableItem;
                    // For group and band headers the remembered column is the visible one with the
                    // largest VisiblePosition; with visible positions 0 and 2 and a hidden column
                    // at 5, the column at 2 is used.
                    UltraGridColumn rightestColumn = null;
                    for (int i = 0; i < groupHeader.Group.Columns.Count; i++)
                    {
                        if (!groupHeader.Group.Columns[i].Hidden)
                        {
                            if (rightestColumn == null)
                            {
                                rightestColumn = groupHeader.Group.Columns[i];
                            }
                            else if (rightestColumn.Header.VisiblePosition < groupHeader.Group.Columns[i].Header.VisiblePosition)
                            {
                                rightestColumn = groupHeader.Group.Columns[i];
                            }
                        }
                    }
                    if (rightestColumn != null)
                    {
                        this.ShowContextMenu("ContextMenu.SQ.WorktableHeader", rightestColumn.Band.Key, rightestColumn.Key);
                    }
                }
                else if (selectableItem is BandHeader)
                {
                    BandHeader bandHeader = (BandHeader)selectableItem;
                    UltraGridColumn rightestColumn = null;
                    for (int i = 0; i < bandHeader.Band.Columns.Count; i++)
                    {
                        if (!bandHeader.Band.Columns[i].Hidden)
                        {
                            if (rightestColumn == null)
                            {
                                rightestColumn = bandHeader.Band.Columns[i];
                            }
                            else if (rightestColumn.Header.VisiblePosition < bandHeader.Band.Columns[i].Header.VisiblePosition)
                            {
                                rightestColumn = bandHeader.Band.Columns[i];
                            }
                        }
                    }
                    if (rightestColumn != null)
                    {
                        this.ShowContextMenu("ContextMenu.SQ.WorktableHeader", rightestColumn.Band.Key, rightestColumn.Key);
                    }
                }
            }
            else if ((target = element.GetAncestor(typeof(RowSelectorUIElement))) != null)
            {
                // Row selectors pass only the band key, so no column is remembered.
                this.ShowContextMenu("ContextMenu.SQ.WorktableRow", ((RowSelectorUIElement)target).Row.Band.Key, null);
            }
            else
            {
                this.ShowContextMenu("ContextMenu.SQ.Worktable", null, null);
            }
        }
        #endregion
        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            return new SQGridDrawFilter(this);
        }


        protected override void OnBeforeCellUpdate(Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBeforeCellUpdate", CatEnter);
                // After the base has its say, the grid's own write is always cancelled. The value
                // reaches the dataset only through the command below, so nothing is written when a
                // check fails or the user declines.
                base.OnBeforeCellUpdate(e);
                if (e.Cancel)
                {
                    return;
                }
                e.Cancel = true;

                //底のDBに書き込みが行われるため、読み込み等で呼び出されてしまうのを防ぐ
                if (!IsEditable(e.Cell))
                {
                    return;
                }

                DataRow row = GetRow(e.Cell.Row.ListObject as DataRowView, e.Cell.Column.PropertyDescriptor);
                string columnName = GetColumnName(e.Cell.Column.PropertyDescriptor);
                object newValue = e.NewValue is System.DBNull ? null : e.NewValue;
                bool calibrate = false;
                if (columnName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.SampleType)
                {
                    // A cleared Sample Type is rejected and the cell keeps its old value.
                    if (newValue == null)
                    {
                        return;
                    }
                    // Typed text is normalised to a SampleType key when ConvertToRestrictEnumKey
                    // recognises it; otherwise the text is kept as entered.
                    string typeKey = newValue.ToString();
                    if (Agilent.MassMelvavelmetry.Icpms.EnumUtils.ConvertToRestrictEnumKey(ref typeKey, typeof(SampleType)))
                    {
                        newValue = typeKey;
                    }
                    
                    string oldValue = ((QuantitationDataSet.BatchRow)row).SampleType;
                    if (!SampleTypeChecker(oldValue, newValue.ToString(), ref calibrate))
                    {
                        return;
                    }
                }

                AppCommandBase command = CmdUtils.WorktableCreateCommand(this.m_dataNavigator.PresentationState.Context, row, columnName, newValue, this.m_specifyProcessOrder); 
                Exception exception;
                if (!CmdUtils.ExecuteCommand(new AppCommandBase[] { command }, this.m_dataNavigator, out exception ) )
                {
                    if (exception != null)
                    {
                        UiUtilities.ShowExceptionMessage(this, exception);
                    }
                    return;
                }

                // The batch is recalibrated only when SampleTypeChecker asked and the user agreed,
                // and only after the edit command has succeeded.
                if (calibrate && !ReCalibrate((short)row[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.BatchID]))
                {
                    return;
                }

            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnbeforeCellUpdate", CatFinish);
            }
        }

        /// <summary>
        /// Returns true without asking unless FQ analysis is checked, master data is dirty and the
        /// change moves the sample into or out of a calibration category. In that case the user
        /// confirms with OK, which also sets calibrate; Cancel returns false and the change is
        /// dropped.
        /// </summary>
        private bool SampleTypeChecker(string oldValue, string newValue, ref bool calibrate)
        {
            if (!this.m_dataNavigator.IsFQAnalysisChecked)
            {
                return true;
            }

            if (!this.m_dataNavigator.IsMasterDataDirty)
            {
                return true;
            }

            if (this.m_dataNavigator.IsCalibCaregorySample(oldValue) == this.m_dataNavigator.IsCalibCaregorySample(newValue))
            {
                return true;
            }

            //FQの場合の処理、or SQのCalib切り替えの場合
            DialogResult retval = UiUtilities.ShowMessage(this,
                Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ClearCustomParam,
                null,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Information
            );
            if (retval == DialogResult.OK)
            {
                calibrate = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Restoring the master method and calibrating run in one ExecuteCommand call for the given
        /// batch; on failure the exception is shown and false is returned.
        /// </summary>
        private bool ReCalibrate(short batchId)
        {
            List<AppCommandBase> commands = new List<AppCommandBase>();
            commands.Add(new CmdIcpRestoreMasterMethod(this.m_dataNavigator.PresentationState.Context, batchId));
            commands.Add(new CmdIcpCalibrate(this.m_dataNavigator.PresentationState.Context, batchId, this.SpecifyProcessOrder));

            Exception exception;
            if (!CmdUtils.ExecuteCommand(commands.ToArray(), this.m_dataNavigator, out exception))
            {
                if (exception != null)
                {
                    UiUtilities.ShowExceptionMessage(this, exception);
                }
                return false;
            }
            return true;
        }
 
        protected override void OnAfterSortChange(BandEventArgs e)
        {
            base.OnAfterSortChange(e);
        }

        protected override void OnAfterSelectChange(AfterSelectChangeEventArgs e)
        {
            base.OnAfterSelectChange(e);
        }

        protected override bool OnActiveRowChange(UltraGridRow newActiveRow, bool scrollIntoView)
        {
            // Row changes are refused while the navigator is processing a flag from the menu, or
            // while a method is being edited in Animation mode. Otherwise the base runs and the
            // navigator is synchronised.
            if (this.m_dataNavigator.ProcessingFlagFromMenu)
            {
                return false;
            }
            if (this.m_resumeActiveRoMethodEditing && this.DisplayMode == SQDisplayMode.Animation)
            {
                return false;
            }
            bool handled = base.OnActiveRowChange(newActiveRow, scrollIntoView);

            this.OnRowCellActivate(this, EventArgs.Empty);

            return handled;
        }

        protected override void OnAfterCellActivate()
        {
            this.TraceEnter("OnAfterCellActivate");

            base.OnAfterCellActivate();
            this.OnRowCellActivate(this, EventArgs.Empty);

            this.TraceFinish("OnAfterCellActivate");
        }

        /// <summary>
        /// Pushes the grid selection into the navigator, on the SemiQuant tab only. First the
        /// sample: a batch row with no data file selects sample 1, a different sample is navigated
        /// to, and rows without sample columns clear it with -1. Then the compound is taken from
        /// the active cell.
        /// </summary>
        private void OnRowCellActivate(object sender, EventArgs e)
        {
            this.TraceEnter("OnRowCellActivate");
            try
            {
                if (this.m_tabKey != WorktableTabKey.SemiQuant)
                {
                    return;
                }
                //Navigate SampleId
                UltraGridRow activeRow = this.ActiveRow;
                DataRowView rowView = activeRow == null ? null : activeRow.ListObject as DataRowView;
                DataRow row = rowView == null ? null : rowView.Row;

                if (row == null)
                {
                    return; //アクティブ行がない時は戻る
                }
                if (row != null && row.Table.Columns.Contains(SchemaConsts.BatchBatchID) && row.Table.Columns.Contains(SchemaConsts.BatchSampleID))
                {
                    short sampleId = (short)row[SchemaConsts.BatchSampleID];
                    QuantitationDataSet.BatchRow batchRow = row as QuantitationDataSet.BatchRow;
                    if (batchRow != null)
                    {
                        if (batchRow.IsDataFileNameNull())
                        {
                            // Empty RowをClickした場合は行選択をSample1にする
                            sampleId = 1;
                            this.m_dataNavigator.NavigateSample(sampleId);
                        }
                        else
                        {
                            if (this.m_dataNavigator.SampleId != sampleId)
                            {
                                this.m_dataNavigator.NavigateSample(sampleId);
                                // In the nested view with Custom compound sorting, the custom
                                // order is recomputed for the newly current batch row.
                                if (this.TableViewMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQTableViewMode.Nested)
                                {
                                    if (this.m_dataNavigator.CompoundKeySortType == CompoundKeySortType.Custom)
                                    {
                                        m_dataNavigator.CompoundCustomSort(
                                            this.GetCustomSortedCompoundKeys(m_dataNavigator.CurrentBatchRow));
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        this.m_dataNavigator.NavigateSample(sampleId);
                    }

                }
                else
                {
                    //Sample情報なしRowをClickした場合の処理
                    //Sample無し行をClickしたら、Samle選択解除
                    this.m_dataNavigator.NavigateSample(-1);
                }
                //Navigate CompoundKey
                UltraGridCell cache = this.ActiveCell;
                // With no active cell, the first band key and its first column key are remembered
                // instead, and no compound is chosen.
                if (cache == null)
                {
                    string bandName = null;
                    foreach (UltraGridBand band in this.DisplayLayout.Bands)
                    {
                        bandName = band.Key;
                        if (bandName != null)
                        {
                            break;
                        }
                    }
                    m_lastRawBandName = bandName;
                    string columnName = null;
                    if (bandName != null)
                    {
                        foreach (UltraGridColumn column in this.DisplayLayout.Bands[bandName].Columns)
                        {
                            columnName = column.Key;
                            if (columnName != null)
                            {
                                break;
                            }
                        }
                    }
                    m_lastRawColumnName = columnName;
                    return;
                }
                m_lastRawBandName = cache.Band.Key;
                m_lastRawColumnName = cache.Column.Key;
                FlatTablePropertyDescriptor pd = cache.Column.PropertyDescriptor as FlatTablePropertyDescriptor;
                if (pd != null)
                {
                    // In the flat view the column's row path is walked upward to the first
                    // target-compound path that is not an ISTD path; that compound becomes current
                    // if it differs.
                    for (FlatTableRowPath rp = pd.RowPath; rp != null; rp = rp.Parent)
                    {
                        if (rp is FlatTableTargetCompoundRowPath && !(rp is FlatTableISTDCompoundRowPath))
                        {
                            CompoundKey key = ((FlatTableTargetCompoundRowPath)rp).CompoundKey;

                            if (!key.Equals(this.m_dataNavigator.CompoundKey))
                            {
                                m_dataNavigator.CompoundKey = key;
                            }
                            break;
                        }
                    }
                }
                else
                {
                    UltraGridRow tcRow = null;
                    activeRow = cache.Row;
                    // In the nested view the parent chain is walked to the top, and the last
                    // TargetCompoundRow found, the outermost one, is used.
                    while (activeRow != null)
                    {
                        rowView = activeRow.ListObject as DataRowView;
                        row = rowView == null ? null : rowView.Row;
                        if (row is QuantitationDataSet.TargetCompoundRow)
                        {
                            tcRow = activeRow;
                        }
                        activeRow = activeRow.ParentRow;
                    }
                    if (tcRow != null)
                    {
                        rowView = tcRow.ListObject as DataRowView;
                        row = rowView == null ? null : rowView.Row;
                        QuantitationDataSet.TargetCompoundRow dataRow = row as QuantitationDataSet.TargetCompoundRow;
                        if (dataRow != null)
                        {
                            CompoundKey key = new CompoundKey(dataRow);
                            if (!key.Equals(this.m_dataNavigator.CompoundKey))
                            {
                                m_dataNavigator.CompoundKey = new CompoundKey(dataRow);
                                if (this.TableViewMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQTableViewMode.Nested)
                                {
                                    if (this.m_dataNavigator.CompoundKeySortType == CompoundKeySortType.Custom)
                                    {
                                        m_dataNavigator.CompoundCustomSort(
                                            this.GetCustomSortedCompoundKeys(m_dataNavigator.CurrentBatchRow));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                this.TraceFinish("OnRowCellActivate");
            }
        }

        /// <summary>
        /// Called when the SemiQuant tab is entered, it makes sure the navigator's compound is one
        /// the grid shows. With no filtered compounds the key is reset to an empty CompoundKey. A
        /// key that is already displayed, a missing batch band or the single-compound view leave
        /// the key as it is.
        /// </summary>
        private void FindCompoundKey()
        {
            //データを読み込んでいない時はLOADING中の画面となるため何もしない
            if (m_dataNavigator.GetFilteredCompounds().Length == 0)
            {
                m_dataNavigator.CompoundKey = new CompoundKey();  //Set invalid value
                return;
            }
            //Step4. CompoundKeyNavigatorのGridに表示されているCompoundが対象Compound以外の時はCompound Key情報を更新
            foreach (CompoundKey key in this.GetDisplayedCompoundKeys())
            {
                if (key.Equals(this.m_dataNavigator.CompoundKey))
                {
                    return;
                }
            }
            //BatchTableがなければ何もしない
            if (!this.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
            {
                return;
            }
            if (this.SingleCompoundView)
            {
                return;//何もしない
            }
            //Check Sample and Compound visible property
            if (this.DisplayMode != SQDisplayMode.Animation)
            {
                // Outside Animation mode, only visible flat columns belonging to a compound group
                // are considered, not the batch group. The one FlatView.CompareVisiblePosition
                // ranks first supplies the compound key.
                UltraGridColumn visiblestColumn = null;
                CompoundKey key = new CompoundKey();
                foreach (UltraGridColumn column in this.DisplayLayout.Bands[SchemaConsts.BatchTableName].Columns)
                {
                    if (!column.Hidden)
                    {
                        FlatTablePropertyDescriptor pd = column.PropertyDescriptor as FlatTablePropertyDescriptor;
                        if (pd != null)
                        {
                            if (pd.GroupName != SchemaConsts.BatchTableName)
                            {
                                if (visiblestColumn == null || 0 < FlatView.CompareVisiblePosition(visiblestColumn, column))
                                {
                                    visiblestColumn = column;
                                    key = pd.RowPath.CompoundKey;
                                }
                            }
                        }
                    }
                }
                if (visiblestColumn != null)
                {
                    this.m_dataNavigator.CompoundKey = key;
                }
            }
            else
            {
                //NestedGridControl specific Process
                UltraGridRow visiblestBatchRow = null;
                // In Animation mode the grid row of the current batch and sample is found first.
                // Its target-compound child rows with a non-negative visible index are compared,
                // and the one with the smallest index gives the key.
                foreach (UltraGridRow row in this.Rows)
                {
                    DataRowView rowView = row.ListObject as DataRowView;
                    QuantitationDataSet.BatchRow batchRow = rowView == null ? null : rowView.Row as QuantitationDataSet.BatchRow;

                    if (batchRow != null && batchRow.BatchID == m_dataNavigator.BatchId && batchRow.SampleID == m_dataNavigator.SampleId)
                    {
                        // First, Find current BatchRow. Actually show 1 row.
                        visiblestBatchRow = row;
                    }
                }
                if (visiblestBatchRow == null)
                {
                    return;
                }
                // Check child rows
                UltraGridRow visiblestRow = null;
                foreach (UltraGridChildBand childBand in visiblestBatchRow.ChildBands)
                {
                    if (childBand.Key == SchemaConsts.RelationFkBatchTargetCompound)
                    {
                        foreach (UltraGridRow row in childBand.Rows)
                        {
                            if (0 <= row.VisibleIndex)
                            {
                                if (visiblestRow == null || 0 < CompareVisibleRowPosition(visiblestRow, row))
                                {
                                    visiblestRow = row;
                                }
                            }
                        }
                    }
                }
                if (visiblestRow == null)
                {
                    return;
                }

                DataRowView visiblestRowView = visiblestRow.ListObject as DataRowView;
                DataRow visiblestDataRow = visiblestRowView == null ? null : visiblestRowView.Row;
                QuantitationDataSet.TargetCompoundRow compoundRow = visiblestDataRow == null ? null : visiblestDataRow as QuantitationDataSet.TargetCompoundRow;
                if (compoundRow == null)
                {
                    return;
                }
                this.m_dataNavigator.CompoundKey = new CompoundKey(compoundRow);
            }
        }

        static int CompareVisibleRowPosition(UltraGridRow r1, UltraGridRow r2)
        {
            // Positive when r2 comes earlier; visible indexes 7 and 3 give 4, so the row at 3 is
            // preferred.
            return r1.VisibleIndex - r2.VisibleIndex;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Shift+Right and Shift+Left step through compounds and are never passed to the base
            // grid, even at the first or last compound, where nothing happens.
            if (e.Shift && e.KeyCode == Keys.Right)
            {
                if (!this.DataNavigator.HasNextCompoundKey())
                {
                    return;
                }
                this.DataNavigator.GotoNextCompoundKey();
            }
            else if (e.Shift && e.KeyCode == Keys.Left)
            {
                if (!this.DataNavigator.HasPrevCompoundKey())
                {
                    return;
                }
                this.DataNavigator.GotoPrevCompoundKey();
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        protected override void OnDoubleClickCell(DoubleClickCellEventArgs e)
        {
            base.OnDoubleClickCell(e);
            // Double-clicking a dilution cell opens the dilution dialog, and the cell is
            // deselected afterwards.
            if (e.Cell.Column.PropertyDescriptor.Name == DilutionPropertyDescriptor.ColName)
            {
                this.OnDoubleClickDilutionCell(e);
                e.Cell.Selected = false;
            }
        }

        private void OnDoubleClickDilutionCell(DoubleClickCellEventArgs e)
        {
            if (!this.IsDilutionEditable(e.Cell))
            {
                return;
            }

            DataRowView rowView = e.Cell.Row.ListObject as DataRowView;
            QuantitationDataSet.BatchRow batchRow = rowView == null ? null : rowView.Row as QuantitationDataSet.BatchRow;
            if (batchRow == null) return;

            // On OK, four sample attributes are set together with the Multiplier on every distinct
            // compound id of the sample's target-compound rows. They run in one ExecuteCommand
            // call, and any other dialog result changes nothing.
            using (DilutionFactorDialog dlg = new DilutionFactorDialog(DilutionFactorDialog.ApplicationType.SQ, batchRow))
            {
                using (new ControlHelpMap(dlg, 25138))
                {
                    DialogResult result = dlg.ShowDialog(this);
                    if (result != DialogResult.OK)
                    {
                        return;
                    }

                    DilutionFactorDialog.DilutionInfo data = dlg.Results;

                    List<AppCommandBase> commandList = new List<AppCommandBase>();

                    short batchId = batchRow.BatchID;
                    short sampleId = batchRow.SampleID;
                    List<Int16> compoundIdList = new List<Int16>();
                    QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = batchRow.GetTargetCompoundRows();
                    if ((targetCompoundRows != null) && (targetCompoundRows.Length > 0))
                    {
                        foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
                        {
                            if (!compoundIdList.Contains(targetCompoundRow.CompoundID))
                            {
                                compoundIdList.Add(targetCompoundRow.CompoundID);
                            }
                        }
                    }

                    commandList.Add(new CmdSetSampleAttribute(this.m_dataNavigator.PresentationState.Context, batchId, sampleId, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.TotalDilution, data.TotalDilution));
                    commandList.Add(new CmdSetSampleAttribute(this.m_dataNavigator.PresentationState.Context, batchId, sampleId, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.TotalSampleAmount, data.TotalSampleAmount));
                    commandList.Add(new CmdSetSampleAttribute(this.m_dataNavigator.PresentationState.Context, batchId, sampleId, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.SampleAmount, data.SampleAmount));
                    commandList.Add(new CmdSetSampleAttribute(this.m_dataNavigator.PresentationState.Context, batchId, sampleId, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Dilution, data.Dilution));
                    commandList.Add
                    ( new CmdIcpSetTargetCompoundAttributes
                        ( this.m_dataNavigator.PresentationState.Context, batchId, new short[] { sampleId }, compoundIdList.ToArray(), false, 
                            new NameValue( Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.Multiplier, data.Multiplier)
                        )
                    );
                    Exception exception;
                    if ( !CmdUtils.ExecuteCommand( commandList.ToArray(), m_dataNavigator, out exception ) )
                    {
                        if ( exception != null ) UiUtilities.ShowExceptionMessage( this , exception );
                    }
                }
            }
        }
		#endregion

        #region Data Navigator Event Listener

		/// <summary>
		/// Ends the suspension started in OnBatchFileOpening and clears the command flag. It
		/// updates captions and tells the view, then reapplies grouping and, when not grouped,
		/// process order through their setters, so the sort is rebuilt for the new data. Filters
		/// are set up and the first sample is selected last.
		/// </summary>
		private void OnBatchOpenAccomplished(object sender, EventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchOpenAccomplished", CatEnter);
			this.ResumeBindings();
			this.m_isCommandRunning = false;

			TableViewBase srcTable = (DataSource as TableViewBase);
			if (srcTable != null)
			{
				this.Config.SetCaptionToConfig();
				srcTable.OnBatchFileOpened();
			}

			this.GroupByStyle = m_groupByStyle;
			if (!this.GroupByStyle)
			{
				this.SpecifyProcessOrder = this.m_specifyProcessOrder;
			}

			this.SetupFilters();
			this.MoveToDefaultSampleRow();

			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchOpenAccomplished", CatFinish);
		}

		private void OnBatchFileOpening(object sender, EventArgs e)
		{
			// Bindings stay suspended until OnBatchOpenAccomplished resumes them.
			this.SuspendBindings();
		}

		private void OnBatchFileClosing(object sender, EventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchFileClosing", CatEnter);
			// Widths and layout are captured while the old batch is still on screen, before the
			// view is told it is closing and bindings are suspended until OnBatchFileClosed.
			this.m_config.SaveColumnWidth();
			this.m_config.ReadFromGrid(this);
			TableViewBase srcTable = (DataSource as TableViewBase);
			if (srcTable != null)
			{
				srcTable.OnBatchFileClosing();
			}

			this.SuspendBindings();
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchFileClosing", CatFinish);
		}

		private void OnBatchFileClosed(object sender, EventArgs e)
		{
			this.ResumeBindings();
			TableViewBase srcTable = (DataSource as TableViewBase);
			if (srcTable != null)
			{
				srcTable.OnBatchFileClosed();
			}
		}

		private void OnStartImportMethodToBatch(object sender, EventArgs e)
		{
			TableViewBase srcTable = (DataSource as TableViewBase);
			if (srcTable != null)
			{
				srcTable.OnMethodApplying();
			}
		}

		private void OnApplyMethodStarted(object sender, EventArgs e)
		{
			TableViewBase srcTable = (DataSource as TableViewBase);
			if (srcTable != null)
			{
				srcTable.OnApplyMethodStarted();
			}
		}

		private void OnApplyMethodEnded(object sender, EventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnApplyMethodEnded", CatEnter);
			TableViewBase srcTable = (DataSource as TableViewBase);
			if (srcTable != null)
			{
				// Applyで作られたRowの場合
				// 上のOnBatchOpenAccomplishedでsetupしていると行数不一致動作する
                // Apply Importを実行すると実行した直後に行数が一致していない状態でアクセスして行数不正の例外が発生する可能性がある。
                // New CoreGridBandのAdd/RemoveColumnでのNotify処理の中でSetupするよう修正
				this.Config.SetCaptionToConfig();
				srcTable.OnApplyMethodEnded();
			}
			// Records that a method was applied, so OnMethodEditingEnding reinitializes the flag
			// filter manager.
			this.m_applied = true;
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnApplyMethodEnded", CatFinish);
		}

		private void OnTuneStepFilterChange(object sender, EventArgs e)
		{
			TableViewBase srcTable = (DataSource as TableViewBase);
			if (srcTable != null)
			{
				srcTable.OnTuneStepFilterChange();
			}
		}

		private void OnNavigateChange(object sender, EventArgs e)
		{
            TableViewBase srcTable = (DataSource as TableViewBase);
            if (srcTable != null)
            {
                srcTable.OnNavigateChange();
            }
		}

		/// <summary>外部からCompoundKeyの値が変更された場合に通知される</summary>
		private void OnCompoundKeyChange(object sender, EventArgs e)
		{
			this.TraceEnter("OnCompoundKeyChange");

			// Filters are refreshed before the view is notified of the new compound.
			this.DisplayLayout.RefreshFilters();

            TableViewBase srcTable = (DataSource as TableViewBase);
            if (srcTable != null)
            {
                srcTable.OnCompoundKeyChange();
            }
			this.TraceFinish("OnCompoundKeyChange");
		}

		private void OnFlagFilterManagerChanged(object sender, EventArgs e)
		{
			this.RefreshFilters();
		}

		private void OnLargeDataSetChangeStart(object sender, EventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "OnLargeDataSetChangeStart", CatVerbose);
			this.SuspendBindings();
			TableViewBase srcTable = (DataSource as TableViewBase);
			if (srcTable != null)
			{
				srcTable.LargeDataSetChangeStart();
			}
		}

		private void OnLargeDataSetChangeEnd(object sender, EventArgs e)
		{
			// Does not resume bindings; OnAnalysisEnd resumes them before calling this.
			Trace.WriteLineIf(ts.TraceVerbose, "OnLargeDataSetChangeEnd", CatVerbose);
			TableViewBase srcTable = (DataSource as TableViewBase);
			if (srcTable != null)
			{
				srcTable.LargeDataSetChangeEnd();
			}
		}

        /// <summary>OnAddSamplesStart</summary>
        /// <remarks></remarks>
		private void OnAddsamplesStart(object sender, EventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAddSamplesStart", CatEnter);

            // Paired with OnAddSamplesEnd, which resumes bindings and ends the update, then
            // refreshes the view and rebuilds filters for the added rows.
            this.BeginUpdate();
            this.SuspendBindings();

			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnImportSamplesStart", CatFinish);
		}

        /// <summary>OnAddSamplesEnd</summary>
        /// <remarks></remarks>
		private void OnAddSamplesEnd(object sender, System.EventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAddSamplesEnd", CatEnter);

			this.ResumeBindings();
            this.EndUpdate();

			TableViewBase srcTable = (DataSource as TableViewBase);
			if (srcTable != null)
			{
				srcTable.LargeDataSetChangeEnd();
			}
			this.SetupFilters();
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAddSamplesEnd", CatFinish);
		}

		private void OnCommandStart(object sender, CommandEventArgs e)
		{
			//Remove，Importは再度 DataSetを読み込みに行くのであらかじめIsCommandRunning = True;にする
			m_isCommandRunning = true;

            // When method editing starts with no sample selected (-1), the first row of the
            // current batch is selected.
            if( (e.Command is CmdIcpStartMethodEditing) && this.m_dataNavigator.SampleId == -1 )
            {
                StringBuilder filter = new StringBuilder();
                filter.AppendFormat("BatchID = {0}", this.m_dataNavigator.BatchId);
                QuantitationDataSet.BatchRow[] rows = this.m_dataNavigator.PresentationState.Context.BatchDataSet.Batch.Select(filter.ToString()) as QuantitationDataSet.BatchRow[];


                if(rows.Length > 0)
                { 
                    this.m_dataNavigator.NavigateSample( rows[0].SampleID );
                }
            }
		}

		private void OnCommandEnd(object sender, CommandEventArgs e)
		{
			this.m_isCommandRunning = false;
		}

		private void OnNumberFormatChanged(object sender, NumberFormatChangedEventArgs e)
		{
			// Updates the format of every column whose kind matches a format carried by the event;
			// a null or empty format leaves that kind of column alone. Auto-fit runs only when
			// requested and SQ analysis is checked.
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnNumberFormat", CatEnter);
			string columnName;
			bool apply;
			foreach (UltraGridBand band in this.DisplayLayout.Bands)
			{
				foreach (UltraGridColumn column in band.Columns)
				{
					columnName = GetColumnName(column);
					apply = false;
					if (!String.IsNullOrEmpty(e.ConcFormat) && NumberFormats.IsConcFormatColumn(columnName))
					{
						apply = true;
					}
					if (!String.IsNullOrEmpty(e.CpsOrCountFormat) && NumberFormats.IsCpsOrCountFormatColumn(columnName))
					{
						apply = true;
					}
					if (apply)
					{
						this.Config.UpdateColumnFormat(column);
					}
				}
			}
			if (e.AutoFit && m_dataNavigator.IsSQAnalysisChecked)
			{
				TableViewBase tableView = this.DataSource as TableViewBase;
				if (tableView != null)
				{
					tableView.AutoFitColumns(true);
				}
			}
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnNumberFormat", CatFinish);
		}

		private void OnAnalysisStart(object sender, AnalysisEventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalysisStart", CatEnter);
			// Bindings stay suspended until OnAnalysisEnd resumes them and refreshes the view the
			// same way as after a large data change.
			this.SuspendBindings();
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnalysisStart", CatFinish);
		}

		private void OnAnalysisEnd(object sender, AnalysisEventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalysisEnd", CatFinish);
			this.ResumeBindings();
			this.OnLargeDataSetChangeEnd(sender, e); // Addsample / Import methodと同じ表示状態にするため
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnalysisEnd", CatFinish);
		}

        private void OnMoveSamples(object sender, MoveSamplesEventArgs e)
        {
            // Shift moves to the next sample, otherwise to the previous one; at either end nothing
            // happens.
            if (e.IsShiftDown)
            {
                if (!this.HasNextSample)
                {
                    return;
                }
                this.GotoNextSample();
            }
            else
            {
                if (!this.HasPrevSample)
                {
                    return;
                }
                this.GotoPrevSample();
            }
        }

        private void OnMethodEditingStarting(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnMethodEditngStarting", CatEnter);

            m_resumeActiveRoMethodEditing = true;

            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnMethodEditndStarting", CatFinish);
        }

        private void OnMethodEditingEnding(object sender, EventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodEditingEnding", CatEnter);

            m_resumeActiveRoMethodEditing = false;

			// Only if a method was applied during editing is the flag filter manager
			// reinitialized; m_applied is cleared in finally even if that throws.
			if (this.m_applied)
			{
				// We do not know detail of method editing because application is Alsb.
				FlagFilterManager filterManager = this.FlagFilterManager;
				try // finally for resetting this.m_applied
				{
					filterManager.Initialize(this.m_dataNavigator.PresentationState);
				}
				finally
				{
					this.m_applied = false;
				}
			}
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodEditingEnding", CatFinish);
		}

		private void OnWorktableTabChange(object sender, ChangeWorktableTabEventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnWorktableTabChange", CatEnter);
			// Acts only when switching into SemiQuant from another tab. It syncs the compound,
			// leaves Custom sorting for Analyte or reapplies the flat multi-compound layout, and
			// activates the current sample's row. m_tabKey changes only afterwards, so
			// OnRowCellActivate calls made during this block still see the old tab and return
			// early.
			if (this.m_tabKey != e.WorktableTabKey 
                && e.WorktableTabKey == WorktableTabKey.SemiQuant )
			{
				FindCompoundKey();
                if (this.m_sortType == CompoundKeySortType.Custom)
                {
                    this.m_dataNavigator.CompoundKeySortType = CompoundKeySortType.Analyte; //SwitchからこないようにGridOrderに変更
                }
                else if( (!this.m_singleCompoundView)  && this.m_tableViewMode == SQTableViewMode.Flat )
                {
                    //FlatViewとの幅の調整を反映させるため、Gridごとの「Remember column settings」の処理から持ってきました	  
                    this.UpdateColumns();
                    TableViewBase srcTable = (DataSource as TableViewBase);
                    if (srcTable != null)
                    {
                        srcTable.OnCompoundKeyChange();
                    }
                }
				//Display Sample Position
				QuantitationDataSet.BatchRow br = this.m_dataNavigator.CurrentBatchRow;
				if (br != null)
				{
					UltraGridRow row = WorktableControlBase.FindBatchRowFromSampleID(this.Rows, br.SampleID);
					if (row != null)
					{
						row.Activated = true;
					}
				}
			}
			this.m_tabKey = e.WorktableTabKey;
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnWorktableTabChange", CatFinish);
		}

		private void OnStartScript(object sender, EventArgs e)
		{
		}

		private void OnEndScript(object sender, EventArgs e)
		{
		}

        /// <summary>Refresh row bands</summary>
        /// <remarks></remarks>
		private void OnCompoundKeySortTypeChange(object sender, EventArgs e)
		{
            // The sort type is always recorded. The layout is rebuilt only in the multi-compound
            // view when no column custom sort is in progress, with m_isCompoundKeyCustomSorting
            // held true and cleared in finally.
            this.m_sortType = this.m_dataNavigator.CompoundKeySortType;
			if (!this.m_singleCompoundView)
			{
				if (this.m_dataNavigator.IsColumnCustomSorting)
				{
					return;
				}
				try
				{
					this.m_isCompoundKeyCustomSorting = true;
					this.UpdateColumns();

					TableViewBase srcTable = (DataSource as TableViewBase);
					if (srcTable != null)
					{
						srcTable.OnCompoundKeySortTypeChange();
					}
				}
				finally
				{
					this.m_isCompoundKeyCustomSorting = false;
				}
            }
		}

		private void OnRegistSampleTypeChanged(object sender, RegistSampleTypeChangedEventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnRegistSampleTypeChanged", CatEnter);
            // Rebuilds the sample type value list from the general and QC types the event carries.
            this.Config.SetupSampleValueList(e.GeneralSampleTypes, e.QCSampleTypes);
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnRegistSampleTypeChanged", CatFinish);
		}

		private void OnBatchAnalysisModeChanged(object sender, AnalysisModeChangeEventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchAnalysisModeChanged", CatEnter);
			// Passes the new analysis mode to the BatchAnalysisMode property.
			this.BatchAnalysisMode = e.NewAnalysisMode;
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchAnalysisModeChanged", CatFinish);
		}
		#endregion 
    }
    #endregion
}
