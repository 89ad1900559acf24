/*
 * Shows quantitation batch results in an Infragistics grid for the main worktable. It switches
 * between a flat single-band view and a nested multi-band view, and it applies per-band column
 * configuration, row filters, calibration grouping and sort order. A DataNavigator passed to
 * SetDataNavigator supplies the batch data, the current sample and compound, and the events this
 * control reacts to. Most members use it without a null check, so that call must come first. Edits
 * never write cells directly: cell updates, delete, fill down, dialogs and ISTD reference changes
 * all build command objects that CmdUtils runs against the navigator. Batch open, close,
 * add-sample and analysis events suspend and resume bindings around data changes, and Dispose
 * writes the view switches back to WorktableConfiguration before releasing the config, managers
 * and event handlers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Xml;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;

using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FlagAndFilter;

using QuantDataSet = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet;
using QuantSchema = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Full-quant grid built on WorktableControlBase. The same instance also serves the other
    /// worktable tabs, so the handlers that move the navigator or choose a default row check
    /// m_tabKey and act only while it is FullQuant. OnWorktableTabChange keeps that key current by
    /// recording the new tab after each switch has been handled.
    /// </summary>
    internal class WorktableGridControl : WorktableControlBase
    {
        #region fileds
        private const string CatBase = "WorktableGridControl";
        /// <summary>
        /// Trace categories passed as the category argument of Trace.WriteLine and WriteLineIf, so
        /// listeners can tell this control's entry, exit, error and verbose messages apart. Whether
        /// a message is written at all depends on the ts switch level checked at each call, not on
        /// the category.
        /// </summary>
        private const string CatEnter = "[ENTER] WorktableGridControl";
        private const string CatFinish = "[FINISH] WorktableGridControl";
        private const string CatError = "[ERROR] WorktableGridControl";
        private const string CatVerbose = "[VERBOSE] WorktableGridControl";

        /// <summary>
        /// Current grid layout kind. It changes only through the TableViewMode setter, which also
        /// replaces the grid's data source with a FlatView or NestedView as needed. Dispose writes
        /// its enum name back to WorktableConfiguration, and SetDataNavigator reaches it indirectly
        /// by restoring the saved display mode.
        /// </summary>
        private TableViewMode m_tableViewMode = TableViewMode.Flat;
        /// <summary>
        /// Current display mode. The DisplayMode setter stores only Detail and Normal and maps them
        /// to the nested and flat views. Its enum name is the string handed to the column rules in
        /// HiddenAddedUnmatchedColumns and CurrentDisplayMode, and Dispose writes it back to
        /// WorktableConfiguration.
        /// </summary>
        private DisplayMode m_displayMode = DisplayMode.Normal;
        /// <summary>
        /// Assigned once by SetDataNavigator. Most properties, handlers and command builders here
        /// use it without a null check, so they may run only after that call. Dispose first
        /// disconnects every event handler from it and then clears the reference, so the navigator
        /// stops calling into a disposed control.
        /// </summary>
        private DataNavigator m_dataNavigator = null;
        /// <summary>
        /// Column layout for each band: visible columns, their order, captions, widths and formats.
        /// Created in the constructor and written to the config file at view switches, batch close,
        /// layout loads and Dispose. Dispose releases it after saving it one last time.
        /// </summary>
        private WorktableConfig m_config = null;
        /// <summary>
        /// Sample row condition attached to the batch band's BatchID column filter by SetupFilters
        /// and by OnMethodEditingEnding. The same object also holds the sample-type display
        /// switches exposed through DisplayAllSampleTypes and the GetDisplaySampleType and
        /// SetDisplaySampleType pair, so those switches decide which batch rows pass the filter.
        /// </summary>
        private SampleFilterCondition m_filterCondition = null;
        /// <summary>
        /// Outlier flag rules. Its Changed event refreshes all row filters. While QC checking is
        /// off it answers the outlier summary, the per-cell outlier tooltips and
        /// CheckOutlierMatchedRow. It is initialized against the presentation state in
        /// SetDataNavigator and again when method editing ends after a method apply.
        /// </summary>
        private FlagFilterManager m_flagFilterManager = null;
        /// <summary>
        /// Source of QC text, used instead of the flag manager whenever QC checking is on. It
        /// answers summary matches for the outlier summary column and per-cell QC messages for
        /// tooltips. Created in the constructor with this control and disposed in Dispose.
        /// </summary>
        private QCMessageManager m_qcMessageManager = null;
        /// <summary>
        /// Open ISTD stability window, or null. ShowIstdStabilityGraph sets it, the window's
        /// FormClosed handler clears it, Dispose disposes and clears it, and HasIstdStabilityGraph
        /// reports whether it is set.
        /// </summary>
        private IstdStabilityGraph m_istdStabilityGraph = null;

        /// <summary>
        /// ('控制表格页'中'分子离子视图'或'单分子离子视图'的设置)标识：是否是'单分子离子视图'
        /// </summary>
        private Boolean m_singleCompoundView = false;

        /// <summary>
        /// ('控制表格页'中'分子离子视图'或'单分子离子视图'的设置)标识：是否禁止'分子离子表'的Batch相关列的左右移动(是否只读)        
        /// </summary>
        private Boolean m_lockSampleColumns = false;

        /// <summary>
        /// ('控制表格页'中'Detail视图'的设置)标识: 是否显示 IR Reject 列
        /// </summary>
        private Boolean m_showIrRejectColumn = false;


        /// <summary>
        /// Requested calibration grouping. SetDataNavigator loads it from configuration without
        /// applying it. The GroupByStyle setter applies it, and OnBatchOpenAccomplished calls that
        /// setter with the stored value once the batch band exists. Dispose writes it back as
        /// FQGroupByCalibration.
        /// </summary>
        private Boolean m_groupByStyle = false;
        /// <summary>
        /// Requested process-order sorting. Besides choosing the batch band sort, it is passed to
        /// every command built by CmdUtils.WorktableCreateCommand for cell edits, deletes and fill
        /// down. Through SpecifyProcessOrder it also reaches CmdIcpCalibrate in ReCalibrate.
        /// </summary>
        private Boolean m_specifyProcessorder = false;
        /// <summary>
        /// Set by OnApplyMethodEnded and cleared by OnMethodEditingEnding after that handler
        /// reinitializes the flag filter manager, so the reinitialization runs once for each
        /// applied method.
        /// </summary>
        private Boolean m_applied;
        /// <summary>
        /// False until SetDataNavigator has applied the first display mode, and set even if that
        /// apply throws. The TableViewMode setter saves the column state only when it is true, so
        /// the first view switch cannot overwrite the stored layout with a blank one.
        /// </summary>
        private Boolean m_initialized;
        /// <summary>
        /// Source of the popup menu tools used by ShowContextMenu, and handed to each new ISTD
        /// stability graph. It is set through the write-only ToolbarsManager property. While it is
        /// null, right clicks record the clicked band and column but show no menu.
        /// </summary>
        private ToolbarsManagerBase m_toolbarsMgr;
        /// <summary>
        /// Set only while the modal auto review dialog is open. This keeps CanStartAutoReview false
        /// for that time, so a second review cannot start from inside the first.
        /// </summary>
        private AutoReviewDialog m_autoReviewDlg = null;

        /// <summary>
        /// 若此表格控件为'控制表格'中的某个页内的控件，标识该页的key
        /// <para>
        /// '控制表格'的各tab页共用这个表格控件
        /// <para>
        /// 若此表格控件不是'控制表格'的控件, 设为 WorktableTabKey.FullQuant
        /// </para>
        /// <para>
        /// Worktable
        /// </para>
        /// </para>
        /// </summary>
        private WorktableTabKey m_tabKey = WorktableTabKey.FullQuant;

        /// <summary>
        /// Last compound sort type seen from the navigator, refreshed by SetDataNavigator and
        /// OnCompoundKeySortTypeChange. OnWorktableTabChange reads it to reset a custom compound
        /// order to analyte order when the user comes back to the main tab.
        /// </summary>
        private CompoundKeySortType m_sortType = CompoundKeySortType.Analyte;

        /// <summary>
        /// True from the method-editing start event until its end event. OnActiveRowChange refuses
        /// row changes while it is set and the detail view is shown. Other display modes only
        /// record it.
        /// </summary>
        private Boolean m_resumeActiveRoMethodEditing;
        #endregion fileds

        #region properties

        #region override property
        /// <summary>
        /// 是否以 SingleCompoundView视图显示
        /// <para>
        /// SingleCompoundView:
        /// 分子离子视图 - Analyte View
        /// 单分子离子视图 - SingleAnalyte View
        /// </para>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override bool SingleCompoundView
        {
            get
            {
                return m_singleCompoundView;
            }
            set
            {
                // Assigning the same value does nothing. A change saves the old column state,
                // resets defaults, rebuilds the view and reapplies config, in that order.
                if (this.m_singleCompoundView != value)
                {
                    // save column state before changing columns
                    m_config.SaveToConfigFile();

                    // The new value is stored before the config defaults are reset and before the
                    // view is notified, so both already run against the new view kind and show its
                    // default columns.
                    m_singleCompoundView = value;

                    TableViewBase dataSource = base.DataSource as TableViewBase;

                    // reflect visiable columns after changing
                    m_config.SetDefault(true);

                    // Without a data source only the config is reset and reapplied, because there
                    // is no view to rebuild its columns. The column widths below are skipped for
                    // the same reason.
                    if (dataSource != null)
                        dataSource.OnSingleCompoundViewChanged();

                    m_config.ApplyTo(this);

                    // Column widths are set last, after the config has decided which columns the
                    // new view shows. Widths computed earlier would apply to the old column set.
                    if (dataSource != null)
                        dataSource.SetColumnsWidth(true);
                }
            }
        }

        /// <summary>
        /// Returns -1 when there is no active cell, when the active row has no such column, or when
        /// the value is DBNull.
        /// </summary>
        public override Int16 CurrentQualifierId
        {
            get
            {
                // Only a boxed Int16 passes the type test. The boxed Int32 -1 returned when there
                // is no active cell, DBNull when the row's table lacks the column, and a value of
                // any other numeric type all give -1 here.
                Object val = GetActiveRowColumnValue(QuantSchema.TargetQualifierQualifierID);
                return val is Int16 ? (Int16)val : (Int16)(-1);
            }
        }

        public override short CurrentLevelId
        {
            get
            {
                // Same rule as CurrentQualifierId, for the calibration level column. Anything
                // other than a boxed Int16 gives -1, including no active cell, a row whose table
                // has no level column, or a null level.
                Object val = GetActiveRowColumnValue(QuantSchema.CalibrationLevelID);
                return val is Int16 ? (Int16)val : (Int16)(-1);
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override bool DisplayAllSampleTypes
        {
            get
            {
                // The switch lives in the same filter condition object that SetupFilters adds to
                // the batch band. It therefore decides which sample types the batch rows show once
                // the grid filters are evaluated.
                return FilterCondition.DisplayAllSampleTypes;
            }
            set
            {
                FilterCondition.DisplayAllSampleTypes = value;
            }
        }

        public override bool GetDisplaySampleType(string sampleType)
        {
            return FilterCondition.GetDisplaySampleType(sampleType);
        }

        public override void SetDisplaySampleType(string sampleType, bool display)
        {
            FilterCondition.SetDisplaySampleType(sampleType, display);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override bool LockSampleColumns
        {
            get
            {
                return m_lockSampleColumns;
            }
            set
            {
                m_lockSampleColumns = value;
                // The fixed Batch group header is applied only in the flat view. The stored value
                // is reused when the flat view is rebuilt.
                if (this.TableViewMode == TableViewMode.Flat)
                {
                    // Each band's groups are searched for the Batch group. The inner loop stops at
                    // the first group with that key in each band, so only one group per band is
                    // fixed or released.
                    foreach (UltraGridBand band in this.DisplayLayout.Bands)
                    {
                        foreach (UltraGridGroup group in band.Groups)
                        {
                            if (QuantSchema.BatchTableName == group.Key)
                            {
                                group.Header.Fixed = value;
                                break;
                            }
                        }
                    }
                    // The layout-wide fixed-header switch is set together with the group header,
                    // so the lock turns on and off as a whole. In the nested view the
                    // TableViewMode setter keeps it off, and this stored value is used again when
                    // the flat view returns.
                    this.DisplayLayout.UseFixedHeaders = value;
                }
            }
        }

        public override bool HasISTD
        {
            get
            {
                // Scans every TargetCompound row of the open batch data set, across all samples,
                // and stops at the first row with ISTDFlag set. A null flag counts as not ISTD,
                // and an empty table gives false. Reading the data set requires the navigator to
                // be set.
                foreach (QuantDataSet.TargetCompoundRow targetCompoundRow in (QuantDataSet.TargetCompoundRow[])DataNavigator.PresentationState.Context.BatchDataSet.TargetCompound.Select())
                {
                    if (!targetCompoundRow.IsISTDFlagNull() && targetCompoundRow.ISTDFlag)
                        return true;
                }
                return false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override bool HasIstdStabilityGraph
        {
            get
            {
                return (m_istdStabilityGraph != null);
            }
        }

        public override bool CanGroupByStyle
        {
            get { return true; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override bool GroupByStyle
        {
            get
            {
                // CanGroupByStyle always returns true in this class, so this getter simply returns
                // the stored flag.
                return CanGroupByStyle && m_groupByStyle;
            }
            set
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - GroupByStyle", CatEnter);
                m_groupByStyle = value;

                // Grouping sorts first by calibration ID as a group-by column, then by process
                // order or acquisition time inside each group.
                UltraGridBand band = this.DisplayLayout.Bands[QuantSchema.BatchTableName];
                if (m_groupByStyle)
                {
                    try
                    {
                        // Set only while the sort columns are rebuilt, and reset in finally even
                        // if the grid throws.
                        m_isGrouping = true;

                        // OutlookGroupBy lets sort entries marked as group-by columns create group
                        // rows. The group-by box is hidden, so the calibration grouping set below
                        // is the only grouping, and the user cannot drag other columns into it.
                        this.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
                        this.DisplayLayout.GroupByBox.Hidden = true;
                        this.DisplayLayout.Override.GroupByRowExpansionStyle = GroupByRowExpansionStyle.ExpansionIndicator;

                        this.DisplayLayout.Override.GroupByRowInitialExpansionState = GroupByRowInitialExpansionState.Expanded;

                        // Group row captions follow the calibration caption mask from
                        // configuration. Group rows start expanded, so every sample stays visible
                        // when grouping is switched on.
                        this.DisplayLayout.Override.GroupByRowDescriptionMask = WorktableConfiguration.GroupByCalibraionCapMask;

                        // The sort list is cleared first so no earlier user sort can come before
                        // the calibration group column.
                        band.SortedColumns.Clear();
                        // The arguments make CalibrationID ascending and mark it as the group-by
                        // column. The entry added next is the second sort column, which orders
                        // rows inside each calibration group. The SpecifyProcessOrder setter
                        // relies on that second position.
                        band.SortedColumns.Add(Schema.Batch.CalibrationID, false, true);
                        if (m_specifyProcessorder)
                        {
                            // Inside each group, rows follow ascending process order when that
                            // switch is on and ascending acquisition time otherwise. Either way
                            // the list ends with exactly two entries.
                            band.SortedColumns.Add(Schema.Batch.ProcessOrder, false);
                        }
                        else
                        {
                            band.SortedColumns.Add(Schema.Batch.AcqDateTime, false);
                        }
                    }
                    finally
                    {
                        m_isGrouping = false;
                    }

                    // In grouped mode a header click selects the column, because sorting would
                    // break the grouping.
                    this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
                }
                else
                {
                    // The vertical band style shows rows without group rows. The header click
                    // action then depends only on whether process order is fixed.
                    this.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;

                    if (m_specifyProcessorder)
                    {
                        this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
                    }
                    else
                    {
                        // Multi-column sort by header click is allowed only when neither grouping
                        // nor process order is fixed.
                        this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
                    }
                }

                // Filters are re-evaluated against the new sort and grouping in both branches, so
                // the visible rows match the new arrangement.
                this.DisplayLayout.RefreshFilters();

                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - GroupByStyle", CatFinish);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override bool SpecifyProcessOrder
        {
            get
            {
                return m_specifyProcessorder;
            }
            set
            {

                // The flag is stored before the sort is rebuilt. When CanSpecificOrderSort refuses
                // the batch rows, the band sorts by acquisition time even though the flag stays
                // true, so the flag and the actual sort can differ.
                m_specifyProcessorder = value;

                UltraGridBand band = this.DisplayLayout.Bands[QuantSchema.BatchTableName];
                if (m_specifyProcessorder)
                {
                    try
                    {
                        // m_isSpecifying is raised only while the sort columns are rebuilt. It is
                        // reset in finally, even if the grid or the batch row check throws.
                        m_isSpecifying = true;

                        if (m_groupByStyle)
                        {
                            // In grouped mode, the second sort column is the within-group order.
                            // Only that one is replaced, so the calibration grouping is kept.
                            if (band.SortedColumns.Count == 2)
                            {
                                band.SortedColumns.RemoveAt(1);
                                // Process order is used only when the batch rows allow it;
                                // otherwise acquisition time is the sort.
                                if (CanSpecificOrderSort(m_dataNavigator.GetBatchRows().ToArray()))
                                {
                                    band.SortedColumns.Add(Schema.Batch.ProcessOrder, false);
                                }
                                else
                                {
                                    band.SortedColumns.Add(Schema.Batch.AcqDateTime, false);
                                }
                            }
                        }
                        else
                        {
                            // Without grouping, the whole sort list is replaced by one ascending
                            // column. Any user-chosen multi-column sort is discarded.
                            band.SortedColumns.Clear();

                            if (CanSpecificOrderSort(m_dataNavigator.GetBatchRows().ToArray()))
                            {
                                band.SortedColumns.Add(Schema.Batch.ProcessOrder, false);
                            }
                            else
                            {
                                band.SortedColumns.Add(Schema.Batch.AcqDateTime, false);
                            }
                        }
                    }
                    finally
                    {
                        m_isSpecifying = false;
                    }

                    // While process order is fixed, header clicks select columns instead of
                    // sorting, so the user cannot reorder rows away from it.
                    this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
                }
                else
                {
                    if (m_groupByStyle)
                    {
                        try
                        {
                            m_isSpecifying = true;

                            // Turning process order off in grouped mode swaps only the
                            // within-group column back to acquisition time, and the calibration
                            // group column stays first. With any count other than two sort
                            // columns, nothing is replaced.
                            if (band.SortedColumns.Count == 2)
                            {
                                band.SortedColumns.RemoveAt(1);
                                band.SortedColumns.Add(Schema.Batch.AcqDateTime, false);
                            }
                        }
                        finally
                        {
                            m_isSpecifying = false;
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

        #region IResultDisplayCommand methods

        public override void ShowOutlierColumns()
        {
            // The config is changed first, the view is told its columns changed, and then the
            // config is applied to the grid. ShowColumn, HideColumn, ResetColumns and
            // ShowIRRejectColumn follow the same order, so the view has rebuilt its column set
            // before the config picks visibility and order.
            m_config.ShowOutlierColumns();
            this.DisplayColumnChanged();
            m_config.ApplyTo(this);
        }


        public override void ShowIstdStabilityGraph()
        {
            // A new window bound to the navigator is built on every call, and the field then
            // points at it. The window receives the same toolbars manager as this grid.
            m_istdStabilityGraph = new IstdStabilityGraph(m_dataNavigator);
            m_istdStabilityGraph.SetToolbarsManager(m_toolbarsMgr);
            m_istdStabilityGraph.FormClosed += OnFormClosed;

            this.ShowISTDStbG(m_istdStabilityGraph);
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // The reference is dropped on close, so HasIstdStabilityGraph becomes false.
            if (m_istdStabilityGraph != null)
                m_istdStabilityGraph = null;
        }

        private delegate void ShowISTDStbGCallBack(IstdStabilityGraph graph);
        private void ShowISTDStbG(IstdStabilityGraph graph)
        {
            ShowISTDStbGCallBack callBack = new ShowISTDStbGCallBack(this._ShowISTDStbG);
            // The graph is shown after the current message has been handled, so it opens once the
            // command that asked for it returns.
            this.BeginInvoke(callBack, new object[] { graph });
        }

        private void _ShowISTDStbG(IstdStabilityGraph graph)
        {
            // The grid is the owner, so the window stays above the form that hosts the grid.
            graph.Show(this);
        }

        public override bool CanStartAutoReview
        {
            get
            {
                // Only one auto review can run at a time, and none runs during method editing.
                return (m_autoReviewDlg == null && (!m_dataNavigator.PresentationState.EditingMethod));
            }
        }

        public override void StartAutoReview(Boolean reviewCompounds)
        {
            // The end of the chosen sequence is checked before any dialog is built: compounds
            // through the navigator, samples through HasNextSample. At the end, an information
            // message is shown and nothing starts.
            if (reviewCompounds)
            {
                if (!m_dataNavigator.HasNextCompoundKey())
                {
                    UiUtilities.ShowMessage(this, Properties.Resources.Msg_AutoReviewReachedLastCompoundSelectCompound, null, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                if (!HasNextSample)
                {
                    UiUtilities.ShowMessage(this, Properties.Resources.Msg_AutoReviewReachedLastPleaseSelectSample, null, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // reviewCompounds is passed on, so the dialog works on the same kind of sequence the
            // check above tested. Its Grid property gives it this control.
            m_autoReviewDlg = new AutoReviewDialog(reviewCompounds);
            m_autoReviewDlg.Grid = this;

            // The dialog is modal; the field is cleared only after it closes, so
            // CanStartAutoReview stays false while it runs.
            m_autoReviewDlg.ShowDialog(this);
            m_autoReviewDlg.Dispose();
            m_autoReviewDlg = null;
        }

        /// <summary>
        /// Move to the first sample row
        /// </summary>
        protected override void MoveToDefaultSampleRow()
        {
            // Another worktable tab owns the shared control, so the main worktable's default row
            // is not moved.
            if (m_tabKey != WorktableTabKey.FullQuant)
                return;

            // The base class chooses the default batch row. Null means there is none, and neither
            // the navigator nor the grid moves.
            QuantDataSet.BatchRow batchRow = base._MoveToDefaultSampleRow();

            if (batchRow == null)
                return;

            // The navigator is moved only when the sample differs, to avoid a redundant navigation
            // event.
            if (this.m_dataNavigator.SampleId != batchRow.SampleID)
                m_dataNavigator.NavigateSample(batchRow.SampleID);

            // The grid row is found from the sample ID after the navigator has moved. When the
            // sample is not among the grid's rows, only the navigator changes and no row is
            // activated.
            UltraGridRow row = FindBatchRowFromSampleID(this.Rows, batchRow.SampleID);

            if (null == row)
                return;

            row.Activated = true;
        }

        public override GridConfigBase ConfigBase
        {
            // ConfigBase and WorktableConfigBase both return the same WorktableConfig instance
            // that this control owns.
            get { return Config; }
        }

        public override string CurrentDisplayMode
        {
            get
            {
                // Gives the enum name, such as "Normal" or "Detail". HiddenAddedUnmatchedColumns
                // passes the same string to IsAddedColumn as the display mode.
                return this.DisplayMode.ToString();
            }
        }

        /// <summary>
        /// Return a new List each time called
        /// </summary>
        public override List<string> FixedBatchColumns
        {
            get
            {
                // Callers may change the list; a new one is built on each call. The order matches
                // the positions set in HiddenAddedUnmatchedColumns.
                List<string> fixedColums = new List<string>();
                fixedColums.Add("_Outlier_Summary_");
                fixedColums.Add(Schema.Batch.Disabled);
                return fixedColums;
            }
        }

        public override bool IsAnalysisMatchedColumn(string relation, string columnName, string analysisMode)
        {
            return WorktableConfiguration.IsFQAnalysisMatchedColumn(relation, columnName, analysisMode);
        }

        public override bool IsAddedColumn(string relation, string columnName, String dispalyMode)
        {
            return WorktableConfiguration.IsFQAddedColumn(relation, columnName, dispalyMode);
        }

        public override bool IsDetailCategory(string relation, string column)
        {
            // The column is checked against the Detail mode whatever display mode is current, so
            // the answer does not change when the user switches views.
            return WorktableConfiguration.IsFQDisplayModeCategory(relation, column, DisplayMode.Detail.ToString());
        }

        public override void HiddenAddedUnmatchedColumns()
        {
            // Runs after a column settings file is loaded. For every configured band, each visible
            // column that the current display mode does not list as added is hidden. The two fixed
            // batch columns are then placed.
            foreach (String bandName in m_config.BandNames)
            {
                BandConfig bandConfig = m_config[bandName];
                foreach (String columnName in bandConfig.GetVisibleColumnNames())
                {
                    if (!IsAddedColumn(bandName, columnName, this.DisplayMode.ToString()))
                    {
                        bandConfig.HideColumn(columnName);
                    }
                }

                // The outlier summary is pinned to position 0 and Disabled to position 1 whenever
                // the band has them.
                if (bandConfig.Contains("_Outlier_Summary_"))
                {
                    bandConfig.ShowColumn("_Outlier_Summary_", 0);
                }

                if (bandConfig.Contains(Schema.Batch.Disabled))
                {
                    bandConfig.ShowColumn(Schema.Batch.Disabled, 1);
                }
            }
        }

        protected override CompoundKeySortType CurrentCompoundKeySortType
        {
            get
            {
                return m_dataNavigator.CompoundKeySortType;
            }
        }

        public override void ResetSort()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - ResetSort", CatEnter);

            if (this.SpecifyProcessOrder)
            {
                // Assigning the current value again rebuilds the process-order sort.
                this.SpecifyProcessOrder = SpecifyProcessOrder;
            }
            else
            {
                base.ResetSort();
            }
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - ResetSort", CatFinish);
        }

        public override void ScrollToCurrentElement()
        {
            TableViewBase tableViewBase = base.DataSource as TableViewBase;
            if (null != tableViewBase)
            {
                tableViewBase.ScrollToCurrentElement();
            }
        }

        public override CompoundKey[] GetDisplayedCompoundKeys()
        {
            // The analyte view displays every compound that passes the navigator's filter. The
            // single-analyte view displays only the current compound, so its array always has
            // exactly one element.
            if (!m_singleCompoundView)
                return m_dataNavigator.GetFilteredCompounds();
            else
            {
                CompoundKey[] keys = new CompoundKey[1];
                keys[0] = m_dataNavigator.CompoundKey;
                return keys;
            }
        }

        public override bool CheckOutlierMatchedRow(QuantDataSet.BatchRow batchRow, Boolean qcCheckOn, CompoundKey[] displayedKeys)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - CheckOutlierMatchedRow", CatEnter);
                bool summaryMatch = false;

                // QC checking decides which manager judges the row. No message builder is passed,
                // because only the yes or no result is needed here. ShowTooltip makes the same
                // calls with a builder to get the text.
                if (!qcCheckOn)
                {
                    if (this.FlagFilterManager.SummaryMatch(batchRow, displayedKeys, null))
                        summaryMatch = true;
                }
                else
                {
                    if (this.QCMessageManager.SummaryMatch(batchRow, displayedKeys, null))
                        summaryMatch = true;
                }
                return summaryMatch;
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - CheckOutlierMatchedRow", CatFinish);
            }
        }

        public override void DoConcMode()
        {
            // The analysis mode comes as a string, so it is compared with the enum's name rather
            // than with the enum value.
            String mode = DataNavigator.GetBatchAnalysisMode;
            String[] visibleColumns;
            // Single-cell multiple-element batches have no RSD column, so only the value column is
            // shown.
            if (mode == AnalysisMode.SingleCellMultipleElement.ToString())
                visibleColumns = new String[] { "FinalAverageConcWrapper" };
            else
                visibleColumns = new String[] { "FinalAverageConcWrapper", "ConcentrationRSD" };
            _DoModeImpl(visibleColumns);
        }

        public override void DoCountMode()
        {
            String mode = DataNavigator.GetBatchAnalysisMode;
            String[] visibleColumns;
            // As in DoConcMode, single-cell multiple-element batches get only the count column,
            // and every other mode also gets its RSD column.
            if (mode == AnalysisMode.SingleCellMultipleElement.ToString())
                visibleColumns = new String[] { Schema.TargetCompound.AverageRawCountOrCPS };
            else
                visibleColumns = new String[] { Schema.TargetCompound.AverageRawCountOrCPS, "CPSRSD" };
            _DoModeImpl(visibleColumns);
        }

        private void _DoModeImpl(String[] visibleColumns)
        {
            foreach (String bandName in m_config.BandNames)
            {
                // The batch band keeps its columns; every compound band is cleared, and only the
                // two analyte bands get the chosen columns.
                if (bandName != QuantSchema.BatchTableName)
                {
                    m_config[bandName].SetVisibleColumnNames(new String[] { });
                }
            }
            if (m_config.Contains(QuantSchema.RelationFkBatchTargetCompound))
            {
                m_config[QuantSchema.RelationFkBatchTargetCompound].SetVisibleColumnNames(visibleColumns);
            }
            if (m_config.Contains(QuantSchema.RelationTargetCompoundISTDCompoundID))
            {
                m_config[QuantSchema.RelationTargetCompoundISTDCompoundID].SetVisibleColumnNames(visibleColumns);
            }

            // Switching to Normal reapplies the config through the DisplayMode setter; otherwise
            // the view is refreshed here.
            if (this.DisplayMode != Icpms.DataAnalysis.DisplayMode.Normal)
            {
                this.DisplayMode = Icpms.DataAnalysis.DisplayMode.Normal;
            }
            else
            {
                TableViewBase viewBase = base.DataSource as TableViewBase;
                if (null != viewBase)
                {
                    viewBase.OnDisplayColumnChanged();
                    m_config.ApplyTo(this);
                }
            }
            // The chosen columns are written to the config file in both branches, so they are used
            // again the next time the config is read.
            Config.SaveToConfigFile();
        }

        protected override GridConfigBase WorktableConfigBase
        {
            get { return Config; }
        }

        #endregion IResultDisplayCommand methods

        #endregion override property
        #endregion properties

        internal WorktableGridControl() :
            base(WorktableTabKey.FullQuant)
        {
            InitializeComponent();

            // The grid's own cell tips are hidden, because ShowTooltip builds every cell tooltip
            // itself.
            this.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;

            m_tabKey = WorktableTabKey.FullQuant;

            m_flagFilterManager = new FlagFilterManager();
            m_qcMessageManager = new QCMessageManager(this);
            m_filterCondition = new SampleFilterCondition(this);
            m_config = new WorktableConfig(this);

            // The fields are set directly instead of through the property setters. The setters
            // would save and reapply the column config and touch a data source that does not exist
            // yet. The values take effect when the views are built later.
            m_singleCompoundView = WorktableConfiguration.SingleCompoundView;
            m_lockSampleColumns = WorktableConfiguration.FixSampleColumns;
            m_showIrRejectColumn = WorktableConfiguration.ShowIRRejectColumn;

            // The flag manager is wired before any navigator exists. Dispose removes this handler
            // before disposing the manager.
            m_flagFilterManager.Changed += OnFlagFilterManagerChanged;
        }

        ~WorktableGridControl()
        {
        }
        protected override void Dispose(Boolean disposing)
        {
            // Display settings are written back on every Dispose call, disposing or not, before
            // any object is released.
            WorktableConfiguration.TableViewMode = m_tableViewMode.ToString();
            WorktableConfiguration.DisplayMode = m_displayMode.ToString();
            WorktableConfiguration.FixSampleColumns = m_lockSampleColumns;
            WorktableConfiguration.SingleCompoundView = m_singleCompoundView;
            WorktableConfiguration.FQGroupByCalibration = m_groupByStyle;
            WorktableConfiguration.SpecifyProcessOrder = m_specifyProcessorder;
            WorktableConfiguration.ShowIRRejectColumn = m_showIrRejectColumn;

            if (disposing)
            {
                // Outlier caching started in SetDataNavigator is ended before the data source and
                // config are released.
                OutlierDataManager outlierDataManager = OutlierDataManager.GetInstance(this);
                outlierDataManager.EndCache();

                // The grid is detached from its data source before the source is disposed.
                if (null != this.DataSource && this.DataSource is IDisposable)
                {
                    IDisposable disposablePart = this.DataSource as IDisposable;
                    this.DataSource = null;
                    disposablePart.Dispose();
                }

                if (null != m_config)
                {
                    // save config file
                    if (null != m_config)
                        m_config.SaveToConfigFile();
                    if (null != m_config)
                        m_config.Dispose();
                    m_config = null;
                }

                if (null != m_flagFilterManager)
                {
                    m_flagFilterManager.Changed -= OnFlagFilterManagerChanged;
                    m_flagFilterManager.Dispose();
                    m_flagFilterManager = null;
                }

                if (null != m_qcMessageManager)
                {
                    m_qcMessageManager.Dispose();
                    m_qcMessageManager = null;
                }

                if (null != m_istdStabilityGraph)
                {
                    m_istdStabilityGraph.Dispose();
                    m_istdStabilityGraph = null;
                }


                if (null != m_dataNavigator)
                {
                    // Handlers are removed before the navigator reference is dropped, so the
                    // navigator no longer calls this control.
                    ConnectHandlers(false);
                    m_dataNavigator = null;
                }

                if (null != m_toolbarsMgr)
                {
                    m_toolbarsMgr = null;
                }
            }
            // Base disposal runs after this control's own objects are released and its handlers
            // removed.
            base.Dispose(disposing);
        }


        #region InitializeComponent
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        #region internal properties
        internal DataNavigator DataNavigator
        {
            get { return m_dataNavigator; }
        }

        internal DisplayMode DisplayMode
        {
            get { return m_displayMode; }
            set
            {
                // The detail view always uses the nested grid and the normal view the flat grid.
                // Other modes only leave the current value.
                if (DisplayMode.Detail == value)
                {
                    this.TableViewMode = TableViewMode.Nested;
                    m_displayMode = value;

                    return;
                }
                if (value == DisplayMode.Normal)
                {
                    this.TableViewMode = TableViewMode.Flat;
                    m_displayMode = value;

                    TableViewBase dataSource = base.DataSource as TableViewBase;

                    // reflect visiable columns after changing
                    m_config.SetDefault(true);

                    if (dataSource != null)
                        dataSource.OnDisplayColumnChanged();

                    // Column defaults are reset, the view is told, and the config is applied
                    // before filters are rebuilt on the new bands.
                    m_config.ApplyTo(this);

                    SetupFilters();

                    dataSource.SetColumnsWidth(true);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TableViewMode TableViewMode
        {
            get { return m_tableViewMode; }
            set
            {
                // Set only when a nested view is newly built, so switching into Detail expands the
                // current sample once and not on every refresh.
                bool needExpand = false;

                // The column state is saved only after the first display mode has been applied, so
                // the initial switch does not overwrite saved layouts.
                if (m_initialized)
                {
                    // save column state before changing columns
                    m_config.SaveToConfigFile();
                }

                m_tableViewMode = value;
                // The current sample is captured before the data source is replaced and restored
                // at the end, so the user stays on the same sample.
                Int16 sampleId = m_dataNavigator.SampleId;
                TableViewBase viewBase = null;
                TableViewBase baseView = base.DataSource as TableViewBase;
                // A mode value other than Flat or Nested builds no view and changes no layout; the
                // navigator is only sent back to the saved sample.
                switch (value)
                {
                    case TableViewMode.Flat:
                        // A new view is built only when the kind actually changes; setting the
                        // same mode only refreshes the layout below.
                        if (baseView == null || (baseView != null && !baseView.IsFlat))
                        {
                            viewBase = new FlatView(this);
                        }
                        break;
                    case TableViewMode.Nested:
                        if (baseView == null || (baseView != null && baseView.IsFlat))
                        {
                            viewBase = new NestedView(this);
                            needExpand = true;
                        }
                        break;
                }

                // build grid model
                if (viewBase != null)
                {
                    // collect hidden column configs first
                    m_config.ReadVisibleColumns(true);

                    // change datasource for this grid
                    base.DataSource = viewBase;

                    // initialize other stuff involved with display mode
                    viewBase.OnTableViewChanged();

                    // apply filters after everything is ready
                    this.RefreshFilters();
                }

                // refresh display layout
                switch (value)
                {
                    case TableViewMode.Flat:
                        // The flat view shows one band, and its header lock comes from the stored
                        // LockSampleColumns value. This restores the lock each time the flat view
                        // is built.
                        this.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
                        this.DisplayLayout.UseFixedHeaders = this.m_lockSampleColumns;
                        break;
                    case TableViewMode.Nested:
                        // The nested view shows child bands vertically under each sample, and
                        // fixed headers are always off here.
                        this.DisplayLayout.ViewStyle = ViewStyle.MultiBand;
                        this.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
                        this.DisplayLayout.UseFixedHeaders = false;
                        break;
                }

                // The old view is disposed only after the grid has switched to the new one, and
                // never when the same view is kept.
                if (baseView != null && !object.ReferenceEquals(baseView, base.DataSource))
                    baseView.Dispose();

                m_dataNavigator.NavigateSample(sampleId);

                // Only a newly built nested view is expanded, and only when a sample is selected.
                if (needExpand && sampleId >= 0)
                {
                    ExpandRow(sampleId);
                }
            }
        }
        #endregion

        #region internal properties
        internal ToolbarsManagerBase ToolbarsManager
        {
            set { m_toolbarsMgr = value; }
        }

        private object GetActiveRowColumnValue(String columnName)
        {
            UltraGridCell activeCell = ActiveCell;
            // No active cell gives a boxed Int32 -1, not an Int16, so callers testing for Int16
            // also return -1.
            if (null == activeCell)
                return -1;
            DataRow dataRow = null;
            // A flat-view cell's data may come from a different row than the grid row's own
            // DataRow, so the descriptor finds that row. Other columns use the row view's row
            // directly.
            if (activeCell.Column.PropertyDescriptor is FlatTablePropertyDescriptor)
            {
                FlatTablePropertyDescriptor fptor = (FlatTablePropertyDescriptor)activeCell.Column.PropertyDescriptor;
                dataRow = fptor.GetRow(activeCell.Row.ListObject as DataRowView);
            }
            else
            {
                DataRowView rowView = activeCell.Row.ListObject as DataRowView;
                dataRow = rowView.Row;
            }
            // When the row's table has no such column, DBNull is returned.
            if (null != dataRow && dataRow.Table.Columns.Contains(columnName))
                return dataRow[columnName];
            return DBNull.Value;
        }

        internal WorktableConfig Config
        {
            get
            {
                return m_config;
            }
        }

        internal FlagFilterManager FlagFilterManager
        {
            get
            {
                return m_flagFilterManager;
            }
        }

        internal QCMessageManager QCMessageManager
        {
            get
            {
                return m_qcMessageManager;
            }
        }

        private SampleFilterCondition FilterCondition
        {
            get
            {
                return m_filterCondition;
            }
        }

        internal OutlierDataManager OutlierDataManager
        {
            get
            {
                // Fetched on every access with this control as the argument, so no field keeps it
                // and it needs no release here.
                return OutlierDataManager.GetInstance(this);
            }
        }

        internal Boolean ShowIRRejectColumn
        {
            get
            {
                return m_showIrRejectColumn;
            }
            set
            {
                // The view is notified and the config reapplied at once, so the IR Reject column
                // appears or disappears immediately. The value is written to configuration on
                // Dispose.
                m_showIrRejectColumn = value;

                this.DisplayColumnChanged();

                Config.ApplyTo(this);
            }
        }
        #endregion

        #region connect handler

        private void ConnectHandlers(Boolean connect)
        {
            // true subscribes to the navigator, its presentation state and its context, and false
            // removes the same handlers. Keep the two lists in step when a handler is added: a
            // handler added here but not removed below stays attached after Dispose, and calling
            // with true twice subscribes every handler twice.
            if (connect)
            {
                m_dataNavigator.NavigateChange += OnNavigateChange;
                m_dataNavigator.CompoundKeyChange += OnCompoundKeyChange;
                m_dataNavigator.TuneStepFilterChange += OnTuneStepFilterChange;

                m_dataNavigator.PresentationState.BatchOpenAccomplished += OnBatchOpenAccomplished;
                m_dataNavigator.PresentationState.BatchFileOpening += OnBatchFileOpening;
                m_dataNavigator.PresentationState.BatchFileClosing += OnBatchFileClosing;
                m_dataNavigator.PresentationState.BatchFileClosed += OnBatchFileClosed;
                m_dataNavigator.PresentationState.ApplyMethodStarted += OnApplyMethodStarted;
                m_dataNavigator.PresentationState.ApplyMethodEnded += OnApplyMethodEnded;
                m_dataNavigator.PresentationState.AddSamplesStart += OnAddsamplesStart;
                m_dataNavigator.PresentationState.AddSamplesEnd += OnAddSamplesEnd;
                m_dataNavigator.PresentationState.Context.AnalysisStart += OnAnalysisStart;
                m_dataNavigator.PresentationState.Context.AnalysisEnd += OnAnalysisEnd;
                m_dataNavigator.MoveSamples += OnMoveSamples;

                m_dataNavigator.PresentationState.Context.CommandStart += OnCommandStart;
                m_dataNavigator.PresentationState.Context.CommandEnd += OnCommandEnd;

                m_dataNavigator.PresentationState.MethodEditingStarting += OnMethodEditingStarting;
                m_dataNavigator.PresentationState.MethodEditingEnding += OnMethodEditingEnding;

                m_dataNavigator.WorktableTabChange += OnWorktableTabChange;
                m_dataNavigator.PresentationState.StartScript += OnStartScript;
                m_dataNavigator.PresentationState.EndScript += OnEndScript;

                m_dataNavigator.PresentationState.ImportSampleAccomplished += OnImportSampleAccomplished;
                m_dataNavigator.CompoundKeySortTypeChange += OnCompoundKeySortTypeChange;

                m_dataNavigator.PresentationState.RegistSampleTypeChanged += OnRegistSampleTypeChanged;

                m_dataNavigator.PresentationState.NumberFormatChanged += OnNumberFormatChanged;

                m_dataNavigator.PresentationState.BatchAnalysisModeChanged += OnBatchAnalysisModeChanged;
            }
            else
            {
                m_dataNavigator.NavigateChange -= OnNavigateChange;
                m_dataNavigator.CompoundKeyChange -= OnCompoundKeyChange;
                m_dataNavigator.TuneStepFilterChange -= OnTuneStepFilterChange;

                m_dataNavigator.PresentationState.BatchOpenAccomplished -= OnBatchOpenAccomplished;
                m_dataNavigator.PresentationState.BatchFileOpening -= OnBatchFileOpening;
                m_dataNavigator.PresentationState.BatchFileClosing -= OnBatchFileClosing;
                m_dataNavigator.PresentationState.BatchFileClosed -= OnBatchFileClosed;
                m_dataNavigator.PresentationState.ApplyMethodStarted -= OnApplyMethodStarted;
                m_dataNavigator.PresentationState.ApplyMethodEnded -= OnApplyMethodEnded;
                m_dataNavigator.PresentationState.AddSamplesStart -= OnAddsamplesStart;
                m_dataNavigator.PresentationState.AddSamplesEnd -= OnAddSamplesEnd;
                m_dataNavigator.PresentationState.Context.AnalysisStart -= OnAnalysisStart;
                m_dataNavigator.PresentationState.Context.AnalysisEnd -= OnAnalysisEnd;
                m_dataNavigator.MoveSamples -= OnMoveSamples;

                m_dataNavigator.PresentationState.Context.CommandStart -= OnCommandStart;
                m_dataNavigator.PresentationState.Context.CommandEnd -= OnCommandEnd;

                m_dataNavigator.PresentationState.MethodEditingStarting -= OnMethodEditingStarting;
                m_dataNavigator.PresentationState.MethodEditingEnding -= OnMethodEditingEnding;

                m_dataNavigator.WorktableTabChange -= OnWorktableTabChange;
                m_dataNavigator.PresentationState.StartScript -= OnStartScript;
                m_dataNavigator.PresentationState.EndScript -= OnEndScript;
                m_dataNavigator.CompoundKeySortTypeChange -= OnCompoundKeySortTypeChange;

                m_dataNavigator.PresentationState.ImportSampleAccomplished -= OnImportSampleAccomplished;
                m_dataNavigator.PresentationState.RegistSampleTypeChanged -= OnRegistSampleTypeChanged;
                m_dataNavigator.PresentationState.NumberFormatChanged -= OnNumberFormatChanged;

                m_dataNavigator.PresentationState.BatchAnalysisModeChanged -= OnBatchAnalysisModeChanged;
            }
        }

        /// <summary>
        /// Call this once before the control is used. Config defaults come before the handlers are
        /// connected, and the flag filter is initialised before caching starts.
        /// </summary>
        internal void SetDataNavigator(DataNavigator navigator)
        {
            m_dataNavigator = navigator;
            m_config.SetDefault(true);

            // setup outlier summary filter
            // it works only if we monitor changes about FlagFilterManager for this grid
            m_flagFilterManager.Initialize(m_dataNavigator.PresentationState);
            // The cache is keyed on this control. Dispose ends it through the same per-control
            // instance.
            OutlierDataManager.StartCache(this, navigator);

            ConnectHandlers(true);

            // A null saved value keeps Normal without parsing.
            String displayMode = WorktableConfiguration.DisplayMode;
            DisplayMode mode = DisplayMode.Normal;
            if (null != displayMode)
            {
                try
                {
                    // A missing or unknown saved display mode falls back to Normal.
                    mode = (DisplayMode)Enum.Parse(typeof(DisplayMode), displayMode);
                }
                catch (ArgumentException)
                {
                    mode = DisplayMode.Normal;
                }
            }
            try
            {
                // Detail builds the nested view and Normal builds the flat view. Any other parsed
                // value, such as Unique, builds no view at this point.
                this.DisplayMode = mode;
            }
            finally
            {
                // Set in finally so later mode changes save the column state even if the first
                // apply threw.
                m_initialized = true;
            }

            // These are stored without applying; they are applied by the GroupByStyle and
            // SpecifyProcessOrder setters when the batch has opened.
            m_groupByStyle = WorktableConfiguration.FQGroupByCalibration;
            m_specifyProcessorder = WorktableConfiguration.SpecifyProcessOrder;

            // Captured so that a later return to the main tab can tell whether a custom compound
            // order is in use.
            m_sortType = m_dataNavigator.CompoundKeySortType;
        }
        #endregion

        #region override method of IResultDisplayCommand
        public override void AutoFitColumns(Boolean forceAll)
        {
            TableViewBase dataSource = base.DataSource as TableViewBase;
            if (null != dataSource)
            {
                // The view fits its own columns, and forceAll is passed through unchanged. Without
                // a view nothing happens.
                dataSource.AutoFitColumns(forceAll);
            }
        }
        #endregion

        #region operations to grid

        private void UpdateColumns()
        {
            m_config.ApplyTo(this);
        }

        private void ShowContextMenu(String toolId, String bandName, String columnName)
        {
            if (ts.TraceVerbose)
                System.Diagnostics.Trace.WriteLine(string.Format("ShowContextMenu {0}, {1}, {2}",
                    toolId, bandName, columnName), CatVerbose);

            // The clicked band and column are kept in base fields even when no menu appears.
            // ShowColumnsDialog reads them to choose the column it starts on.
            m_lastRawBandName = bandName;
            m_lastRawColumnName = columnName;

            // A missing toolbars manager, an unknown tool ID or a tool that is not a popup menu
            // shows nothing.
            IPopupMenuToolState menuToolState = null != m_toolbarsMgr ?
                m_toolbarsMgr.GetTool(toolId) as IPopupMenuToolState : null;
            if (null != menuToolState)
            {
                // asynchronusly pop up context menu
                menuToolState.ShowPopupMenu();
            }
        }

        private void SetupFilters()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter - SetupFilters", CatEnter);

            // apply filter on batch table
            if (this.DisplayLayout.Bands.Exists(QuantSchema.BatchTableName))
            {
                UltraGridBand band = this.DisplayLayout.Bands[QuantSchema.BatchTableName];

                // reset filters
                band.ColumnFilters.ClearAllFilters();

                // Only the BatchID column filter carries the sample conditions: the shared
                // sample-type filter and a new data-file filter. After the reset above, no other
                // batch column keeps a filter.
                if (band.ColumnFilters.Exists(QuantSchema.BatchBatchID))
                {
                    ColumnFilter filter = band.ColumnFilters[QuantSchema.BatchBatchID];

                    // clear filter conditions
                    filter.FilterConditions.Clear();
                    // set sample filter condition
                    filter.FilterConditions.Add(m_filterCondition);

                    filter.FilterConditions.Add(new DataFileFilter(this));
                }
            }

            // apply filter on detail table leaf nodes(the difference lies on FlatTablePropertyDescriptor)
            if (this.DisplayLayout.Bands.Exists(QuantSchema.RelationFkBatchTargetCompound))
            {
                UltraGridBand band = this.DisplayLayout.Bands[QuantSchema.RelationFkBatchTargetCompound];
                // AllRowsInBand applies the compound conditions to all rows of the band at once,
                // rather than to each parent's child collection separately.
                band.Override.RowFilterMode = RowFilterMode.AllRowsInBand;

                band.ColumnFilters.ClearAllFilters();

                ColumnFilter filter = band.ColumnFilters[QuantSchema.TargetCompoundBatchID];

                // clear filter conditions
                filter.FilterConditions.Clear();
                // set compounds filter condition
                filter.FilterConditions.Add(new CompoundFilterCondition(this));
                filter.FilterConditions.Add(new FQUsedFlagFilterCondition(this));
            }

            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Finish - SetupFilters", CatFinish);
        }
        #endregion
        public override bool SupportsSaveLoadColumnSettings()
        {
            return true;
        }

        public override void LoadColumnSettings(String file)
        {
            // The reader is closed as soon as the settings are read, before any column is hidden
            // or applied.
            using (XmlTextReader xmlReader = new XmlTextReader(file))
            {
                m_config.ReadColumnSettings(xmlReader);
            }
            // Columns the current display mode does not allow are hidden before the layout reaches
            // the grid.
            HiddenAddedUnmatchedColumns();
            // Unique and Transposed modes cannot show a loaded layout, so they switch to Normal,
            // which reapplies it.
            if (this.DisplayMode == Icpms.DataAnalysis.DisplayMode.Unique || this.DisplayMode == Icpms.DataAnalysis.DisplayMode.Transposed)
            {
                this.DisplayMode = Icpms.DataAnalysis.DisplayMode.Normal;
            }
            else
            {
                TableViewBase dataSource = base.DataSource as TableViewBase;

                // reflect visiable columns after changing
                dataSource.OnDisplayColumnChanged();
                m_config.ApplyTo(this);
            }
            // The loaded layout is also written to the config file, so it is still in place the
            // next time the config is read.
            Config.SaveToConfigFile();
        }

        public override void SaveColumnSettings(String file)
        {
            // The current grid layout is read into the config first, so the saved file reflects
            // column moves and widths.
            m_config.ReadFromGrid(this);
            // The file is written as indented UTF-8 XML and replaces any existing file of that
            // name.
            using (XmlTextWriter xmlWriter = new XmlTextWriter(file, Encoding.UTF8))
            {
                xmlWriter.Formatting = System.Xml.Formatting.Indented;
                m_config.WriteColumnSettings(xmlWriter);
            }
        }

        public override void SetDefaultBehavior()
        {
            base.SetDefaultBehavior();
        }

        #region overrides
        protected override Boolean ShowTooltip(UIElement element)
        {
            // The base class gets the first chance. When it shows a tooltip, nothing here runs.
            if (base.ShowTooltip(element))
                return true;

            // The pointer may be over a child of a cell, so the nearest cell ancestor is used.
            CellUIElement cell = element as CellUIElement;
            if (null == cell)
            {
                cell = (CellUIElement)element.GetAncestor(typeof(CellUIElement));
            }
            if (null == cell)
            {
                return false;
            }

            // The defaults are a balloon style with no title, image or margin. The flag and QC
            // branches switch to the Office2007 style with the outliers bitmap. The detector mode
            // and truncated-text tips keep whatever style an earlier branch set.
            Image image = null;
            String title = null;
            String toolTip = null;
            long rightMargin = 0;
            ToolTipDisplayStyle displayStyle = ToolTipDisplayStyle.BalloonTip;

            UltraGridCell uiCell = cell.Cell;

            // Outlier flags and QC messages are alternatives: with QC checking on, only QC text is
            // looked up.
            if ((!m_dataNavigator.PresentationState.QCCheckOn))
            {
                #region outlier summary

                // The outlier summary column describes the whole sample over the currently
                // displayed compounds.
                if ((null == toolTip || toolTip.Length == 0) &&
                    uiCell.Column.Key == "_Outlier_Summary_")
                {
                    QuantDataSet.BatchRow batchRow = ((uiCell.Row.ListObject as DataRowView).Row as QuantDataSet.BatchRow);
                    // compose message
                    StringBuilder summaryMessage = new StringBuilder();
                    // The displayed compounds limit the summary to what the user sees: every
                    // filtered compound in the analyte view, or only the current one in the
                    // single-analyte view.
                    m_flagFilterManager.SummaryMatch(batchRow, this.GetDisplayedCompoundKeys(), summaryMessage);
                    if (0 < summaryMessage.Length)
                    {
                        toolTip = summaryMessage.ToString();
                        title = Properties.Resources.ToolTipTitle_Outliers;

                        image = m_config.OutliersBitmap;
                        displayStyle = ToolTipDisplayStyle.Office2007;
                    }

                }
                #endregion

                // analyte or ISTD
                if (null == toolTip || toolTip.Length == 0)
                {
                    StringBuilder builder = new StringBuilder();

                    // flag only applies to cells with data so the detail type(either TargetCompound or Peak) should matter
                    // and since ISTD values are from the analyte data table, we should be good here as well
                    if (uiCell.Column.PropertyDescriptor is WorktablePropertyDescriptor)
                    {
                        // The two colors are needed only by FlagMatch's signature; the tooltip
                        // uses the message text alone.
                        Color selectedBackColor = Color.Empty;
                        Color selectedForeColor = Color.Empty;
                        WorktablePropertyDescriptor propertyDescriptor =
                            (WorktablePropertyDescriptor)uiCell.Column.PropertyDescriptor;
                        DataRowView rowView = (DataRowView)uiCell.Row.ListObject;
                        DataRow dataRow =
                            propertyDescriptor is FlatTablePropertyDescriptor ? ((FlatTablePropertyDescriptor)propertyDescriptor).GetRow(rowView)
                            : rowView.Row;
                        String bandName = propertyDescriptor.BandName;
                        // Flag rules for ISTD cells are looked up under the analyte band, because
                        // ISTD values come from the same target compound table.
                        if (bandName == QuantSchema.RelationTargetCompoundISTDCompoundID)
                        {
                            bandName = QuantSchema.RelationFkBatchTargetCompound;
                        }
                        this.FlagFilterManager.FlagMatch(bandName,
                            propertyDescriptor.ColumnName, dataRow, ref selectedBackColor, ref selectedForeColor, builder);

                    }
                    else
                    {
                        Color selectedBackColor = Color.Empty;
                        Color selectedForeColor = Color.Empty;
                        DataRowView rowView = uiCell.Row.ListObject as DataRowView;
                        DataRow dataRow = null != rowView ? rowView.Row : null;
                        if (null != dataRow)
                        {
                            // Plain columns pass the grid band and column keys as they are, so no
                            // ISTD-to-analyte band mapping happens here.
                            this.FlagFilterManager.FlagMatch(uiCell.Band.Key,
                                uiCell.Column.Key, dataRow, ref selectedBackColor, ref selectedForeColor, builder);
                        }
                    }
                    if (0 < builder.Length)
                    {
                        toolTip = builder.ToString();
                        title = Properties.Resources.ToolTipTitle_Outliers;
                        image = m_config.OutliersBitmap;
                        displayStyle = ToolTipDisplayStyle.Office2007;
                    }
                }
            }
            else
            {
                if (uiCell.Column.Key == "_Outlier_Summary_")
                {
                    QuantDataSet.BatchRow batchRow = ((uiCell.Row.ListObject as DataRowView).Row as QuantDataSet.BatchRow);
                    // compose message
                    StringBuilder summaryMessage = new StringBuilder();
                    bool rtnQCSummary = false;

                    rtnQCSummary = m_qcMessageManager.SummaryMatch(batchRow, this.GetDisplayedCompoundKeys(), summaryMessage);


                    // A QC summary is shown only when the match succeeded and produced text.
                    if (rtnQCSummary && 0 < summaryMessage.Length)
                    {
                        toolTip = summaryMessage.ToString();
                        title = Properties.Resources.ToolTipTitle_QC;
                        image = m_config.OutliersBitmap;
                        displayStyle = ToolTipDisplayStyle.Office2007;
                    }

                }

                if (null == toolTip || toolTip.Length == 0)
                {

                    StringBuilder builder = new StringBuilder();
                    Boolean rtnQCFlagMatch = false;
                    if (uiCell.Column.PropertyDescriptor is WorktablePropertyDescriptor)
                    {
                        Color selectedBackColor = Color.Empty;
                        Color selectedForeColor = Color.Empty;
                        WorktablePropertyDescriptor propertyDescriptor =
                            (WorktablePropertyDescriptor)uiCell.Column.PropertyDescriptor;
                        DataRowView rowView = (DataRowView)uiCell.Row.ListObject;
                        DataRow dataRow =
                            (propertyDescriptor is FlatTablePropertyDescriptor) ?
                            ((FlatTablePropertyDescriptor)propertyDescriptor).GetRow(rowView) : rowView.Row;
                        // QCMatch takes only the column name, so ISTD cells need no band mapping
                        // in the QC branch. A false result discards any text it wrote.
                        rtnQCFlagMatch = m_qcMessageManager.QCMatch(
                            propertyDescriptor.ColumnName,
                            dataRow, ref selectedBackColor, ref selectedForeColor, builder);
                    }
                    else
                    {
                        Color selectedBackColor = Color.Empty;
                        Color selectedForeColor = Color.Empty;
                        DataRowView rowView = uiCell.Row.ListObject as DataRowView;
                        DataRow dataRow = null != rowView ? rowView.Row : null;
                        if (null != dataRow)
                        {
                            rtnQCFlagMatch = m_qcMessageManager.QCMatch(
                            uiCell.Column.Key,
                            dataRow, ref selectedBackColor, ref selectedForeColor, builder);
                        }
                    }

                    if (rtnQCFlagMatch && 0 < builder.Length)
                    {

                        toolTip = builder.ToString();
                        title = Properties.Resources.ToolTipTitle_QC;
                        image = m_config.OutliersBitmap;
                        displayStyle = ToolTipDisplayStyle.Office2007;

                        using (Graphics graphics = this.CreateGraphics())
                        {
                            SizeF titleSize = graphics.MeasureString(title, this.Font);
                            SizeF toolTipSize = graphics.MeasureString(toolTip, this.Font);
                            // When the title is wider than the text, a right margin of one tenth
                            // of the difference is added. For example, a 200 px title over 120 px
                            // of text gives 8.
                            if (titleSize.Width > toolTipSize.Width)
                                rightMargin = (long)((titleSize.Width - toolTipSize.Width) / 10);
                        }

                    }
                }
            }

            // detector mode
            if ((GetColumnName(uiCell.Column) == Schema.TargetCompound.DetectorMode) ||
               (GetColumnName(uiCell.Column) == DetectorModePropertyDescriptor.ColName))
            {
                // The detector mode text is looked up after the flag and QC lookups. When it
                // applies, it replaces the text they produced but keeps their title, image and
                // style.
                DataRow dataRow = null;
                if (uiCell.Column.PropertyDescriptor is WorktablePropertyDescriptor)
                {
                    WorktablePropertyDescriptor propertyDescriptor =
                        (WorktablePropertyDescriptor)uiCell.Column.PropertyDescriptor;
                    DataRowView rowView = (DataRowView)uiCell.Row.ListObject;
                    dataRow = (propertyDescriptor is FlatTablePropertyDescriptor) ? ((FlatTablePropertyDescriptor)propertyDescriptor).GetRow(rowView) : rowView.Row;
                }
                else
                {
                    DataRowView rowView = uiCell.Row.ListObject as DataRowView;
                    dataRow = null != rowView ? rowView.Row : null;
                }
                QuantDataSet.TargetCompoundRow targetCRow = dataRow as QuantDataSet.TargetCompoundRow;

                // Only target compound rows with a detector mode get a localized name. A value
                // that does not parse as a DetectorMode name is caught, and the tooltip keeps
                // whatever text it had.
                if (null != targetCRow && !targetCRow.IsDetectorModeNull())
                {
                    Icpms.DetectorMode detectorModeName;
                    try
                    {
                        detectorModeName = (Icpms.DetectorMode)Enum.Parse(typeof(Icpms.DetectorMode), targetCRow.DetectorMode);
                        toolTip = Icpms.EnumUtils.LocalizeEnumString(detectorModeName);
                    }
                    catch
                    { }
                }
            }

            // With nothing else to show, a truncated cell shows its full text as the tooltip.
            if (null == toolTip || toolTip.Length == 0)
            {
                // The first child editor element whose data is not fully visible supplies the
                // text. That cell's own editor converts the owner's value to text.
                for (int i = 0; i < cell.ChildElements.Count; i++)
                {
                    EmbeddableUIElementBase embeddableUIElement = cell.ChildElements[i] as EmbeddableUIElementBase;
                    if ((null != embeddableUIElement) && !embeddableUIElement.IsDataFullyVisible)
                    {
                        EmbeddableEditorBase editor = embeddableUIElement.Editor;
                        EmbeddableEditorOwnerBase editorOwner = embeddableUIElement.Owner;
                        object value = editorOwner.GetValue(embeddableUIElement.OwnerContext);
                        toolTip = editor.DataValueToText(value, editorOwner, embeddableUIElement.OwnerContext);
                        break;
                    }
                }
            }

            if (null != toolTip && 0 < toolTip.Length)
            {
                // The tooltip is rebuilt only when the pointer enters a different cell, so moving
                // inside one cell does not re-show it.
                if (!object.ReferenceEquals(cell, this.ToolTipElement))
                {
                    this.ToolTipElement = cell;
                    Infragistics.Win.ToolTip tooltipTool = this.TooltipTool;
                    Rectangle rectInScreen = RectangleToScreen(cell.Rect);
                    Point pt = rectInScreen.Location;
                    // The tip is anchored at the horizontal centre of the cell's top edge.
                    pt.X = (rectInScreen.Left + rectInScreen.Right) / 2;

                    tooltipTool.Hide();
                    // AutoPopDelay 0 keeps the tip open until it is hidden.
                    tooltipTool.AutoPopDelay = 0;
                    tooltipTool.InitialDelay = s_tooltipInitialDelay;
                    tooltipTool.DisplayStyle = displayStyle;
                    tooltipTool.DisplayShadow = true;
                    tooltipTool.ToolTipText = toolTip;
                    tooltipTool.ToolTipTitle = title;
                    tooltipTool.ToolTipImage = ToolTipImage.Custom;
                    tooltipTool.CustomToolTipImage = image;
                    tooltipTool.RightMargin = (int)(rightMargin > 0 ? rightMargin : 0);
                    tooltipTool.Show(pt, Screen.GetBounds(this).Width, true /*relative*/, true, false, RectangleToScreen(cell.Rect), false, true);
                }

                // True is returned whenever a tooltip applies, even when it is already showing for
                // this cell.
                return true;
            }
            return false;
        }

        protected override String GetHeaderTooltipText(HeaderBase header)
        {
            if (header is Infragistics.Win.UltraWinGrid.ColumnHeader)
            {
                Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader = (Infragistics.Win.UltraWinGrid.ColumnHeader)header;
                UltraGridColumn col = columnHeader.Column;
                // Worktable columns take their header tip from configuration by logical band and
                // column. All other headers use the base text.
                WorktablePropertyDescriptor propertyDescriptor = col.PropertyDescriptor as WorktablePropertyDescriptor;
                if (null != propertyDescriptor)
                    return WorktableConfiguration.GetColumnTooltipText(propertyDescriptor.BandName, propertyDescriptor.ColumnName);
            }
            return base.GetHeaderTooltipText(header);
        }

        protected override Boolean CanShowColumn(UltraGridColumn column)
        {
            if (!base.CanShowColumn(column))
                return false;
            WorktablePropertyDescriptor propertyDescriptor = column.PropertyDescriptor as WorktablePropertyDescriptor;
            String bandName = null != propertyDescriptor ? propertyDescriptor.BandName : column.Band.Key;
            String columnName = null != propertyDescriptor ? propertyDescriptor.ColumnName : column.Key;
            // A column is shown only if its band has a config and the column is not hidden there.
            // Columns from bands without a config stay hidden.
            BandConfig cfg = bandName != null && m_config.Contains(bandName) ? m_config[bandName] : null;
            return null != cfg && !cfg.IsColumnHidden(columnName);
        }

        public override void ShowColumn(String bandName, String columnName, String columnAfter)
        {
            // The live layout is read first, so the new column is placed among the columns as they
            // currently stand.
            m_config.ReadFromGrid(this);

            // An unknown band is ignored, although the live layout has already been read into the
            // config by then.
            if (!m_config.Contains(bandName))
                return;

            BandConfig cfg = m_config[bandName];
            List<String> visibleColumns = new List<String>();
            visibleColumns.AddRange(cfg.GetVisibleColumnNames());
            // For example, visible A, B, C with columnAfter B gives A, B, new, C, and a null
            // columnAfter gives A, B, C, new.
            if (null == columnAfter)
            {
                visibleColumns.Add(columnName);
            }
            else
            {
                bool added = false;
                for (int i = 0; i < visibleColumns.Count; i++)
                {
                    if (columnAfter == visibleColumns[i])
                    {
                        visibleColumns.Insert(i + 1, columnName);
                        added = true;
                        break;
                    }
                }
                // If columnAfter is not visible, the column is appended at the end.
                if (!added)
                {
                    visibleColumns.Add(columnName);
                }
            }
            cfg.SetVisibleColumnNames(visibleColumns);
            DisplayColumnChanged();
            m_config.ApplyTo(this);
        }

        public override void HideColumn(String bandName, String columnName)
        {
            if (null == bandName)
                return;

            // The raw names are resolved against the live grid. If the band or column is not
            // there, they are used as given.
            UltraGridBand gridBand =
                this.DisplayLayout.Bands.Exists(bandName) ?
                this.DisplayLayout.Bands[bandName] : null;
            UltraGridColumn gridColumn =
                null != gridBand && gridBand.Columns.Exists(columnName) ?
                gridBand.Columns[columnName] : null;
            WorktablePropertyDescriptor propertyDescriptor =
                null != gridColumn ? gridColumn.PropertyDescriptor as WorktablePropertyDescriptor : null;
            // Flat view columns are resolved to their underlying band and column before the config
            // is changed.
            if (null != propertyDescriptor)
            {
                bandName = propertyDescriptor.BandName;
                columnName = propertyDescriptor.ColumnName;
            }


            // The live layout is read before the column is hidden, so the user's column moves and
            // widths survive the reapply.
            m_config.ReadFromGrid(this);
            if (!m_config.Contains(bandName))
                return;
            BandConfig cfg = m_config[bandName];
            cfg.HideColumn(columnName);
            DisplayColumnChanged();
            m_config.ApplyTo(this);
        }

        public override void ShowColumnsDialog()
        {
            // The starting names go through GetLogicalBandName and GetLogicalColumnName. When the
            // result still names a grid column with a worktable descriptor, that descriptor's band
            // and column are used instead.
            String logicalBandName = GetLogicalBandName(m_lastRawBandName, m_lastRawColumnName);
            String logicalColumnName = GetLogicalColumnName(m_lastRawBandName, m_lastRawColumnName);

            if (this.DisplayLayout.Bands.Exists(logicalBandName))
            {
                UltraGridBand band = this.DisplayLayout.Bands[logicalBandName];
                if (band.Columns.Exists(logicalColumnName))
                {
                    UltraGridColumn column = band.Columns[logicalColumnName];
                    if (column.PropertyDescriptor is WorktablePropertyDescriptor)
                    {
                        WorktablePropertyDescriptor wptor = (WorktablePropertyDescriptor)column.PropertyDescriptor;
                        logicalBandName = wptor.BandName;
                        logicalColumnName = wptor.ColumnName;
                    }
                }
            }
            using (WorktableColumnsDialog columnsDialog = new WorktableColumnsDialog(this, logicalBandName, logicalColumnName))
            {
                // Any result except Cancel saves the config, because the dialog may have reordered
                // columns.
                if (DialogResult.Cancel != columnsDialog.ShowDialog(this))
                {
                    // order of columns could be changed
                    Config.SaveToConfigFile();
                }
            }
        }

        public override void ResetColumns()
        {
            m_config.SetDefault(false);
            DisplayColumnChanged();
            m_config.ApplyTo(this);
        }

        public override String GetLogicalBandName(String bandName, String columnName)
        {
            if (null == bandName)
                return null;
            if (null == columnName)
                return null;

            UltraGridBand gridBand =
                this.DisplayLayout.Bands.Exists(bandName) ?
                this.DisplayLayout.Bands[bandName] : null;
            UltraGridColumn gridColumn =
                null != gridBand && gridBand.Columns.Exists(columnName) ?
                gridBand.Columns[columnName] : null;
            // A column with a worktable descriptor maps to the band its descriptor names. Any
            // other grid column keeps the band it was passed.
            if (null != gridColumn)
            {
                WorktablePropertyDescriptor wptor = gridColumn.PropertyDescriptor as WorktablePropertyDescriptor;
                return null != wptor ? wptor.BandName : bandName;
            }
            // Null when the band or column is not in the grid.
            return null;
        }

        /// <summary>
        /// Works like GetLogicalBandName, for the column. Null inputs or names not in the grid give
        /// null, a worktable descriptor gives its ColumnName, and any other column keeps its key.
        /// </summary>
        public override String GetLogicalColumnName(String bandName, String columnName)
        {
            if (null == bandName)
                return null;
            if (null == columnName)
                return null;

            UltraGridBand gridBand =
                this.DisplayLayout.Bands.Exists(bandName) ?
                this.DisplayLayout.Bands[bandName] : null;
            UltraGridColumn gridColumn =
                null != gridBand && gridBand.Columns.Exists(columnName) ?
                gridBand.Columns[columnName] : null;
            if (null != gridColumn)
            {
                WorktablePropertyDescriptor wptor = gridColumn.PropertyDescriptor as WorktablePropertyDescriptor;
                return null != wptor ? wptor.ColumnName : columnName;
            }
            return null;
        }

        public override Boolean IsColumnVisible(String bandName, String columnName)
        {
            // Configured bands answer from the config. Only bands without a config ask the base
            // class.
            if (m_config.Contains(bandName))
            {
                return m_config[bandName].IsColumnVisible(columnName);
            }
            return base.IsColumnVisible(bandName, columnName);
        }

        protected override Boolean IsEditable(UltraGridCell cell)
        {
            // no change on running
            if ((m_dataNavigator.PresentationState.Context.IsCommandRunning) ||
                m_dataNavigator.PresentationState.Context.RunningScript || (null == cell))
                return false;

            // Reject, Disabled and sample name are editable regardless of the configuration.
            // Dilution depends on the sample type.
            if (cell.Column.PropertyDescriptor.Name == Schema.Peak.Reject ||
                cell.Column.PropertyDescriptor.Name == Schema.Batch.Disabled)
                return true;
            else if (cell.Column.PropertyDescriptor.Name == Schema.Batch.Dilution ||
                    cell.Column.PropertyDescriptor.Name == DilutionPropertyDescriptor.ColName)
            {
                return IsDilutionEditable(cell);
            }
            else if (cell.Column.PropertyDescriptor.Name == Schema.Batch.SampleName)
                return true;
            else if ((cell.Column.PropertyDescriptor is FlatTablePropertyDescriptor) &&
                ((FlatTablePropertyDescriptor)cell.Column.PropertyDescriptor).ColumnName == Schema.Peak.Reject)
            {
                // Flat-view Reject columns are matched by their descriptor's data column name, so
                // they are editable just like the plain Reject column.
                return true;
            }
            else
                return IsColumnEditable(cell.Column);
        }

        private Boolean IsISTDConcEditable(UltraGridCell cell)
        {
            DataRowView rowView = cell.Row.ListObject as DataRowView;
            QuantDataSet.BatchRow batchRow = rowView == null ? null : rowView.Row as QuantDataSet.BatchRow;

            if (null == batchRow)
                return true;

            if (batchRow.IsSampleTypeNull())
                return true;

            // Calibration-category samples cannot have their ISTD concentration edited. A row that
            // is not a batch row, or that has no type, is editable.
            return !m_dataNavigator.IsCalibCaregorySample(batchRow.SampleType);
        }

        public override String[] GetColumnNames(String bandName)
        {
            if (ts.TraceInfo)
                System.Diagnostics.Trace.WriteLine("Enter - GetColumnNames: " + bandName, CatEnter);

            try
            {
                Dictionary<String, Boolean> columnListDict = new Dictionary<String, Boolean>();
                // A name that matches no table, relation or ISTD peak relation leaves dataTable
                // null. Then only configured columns are returned, and with no config the array is
                // empty.
                DataSet batchDataSet = m_dataNavigator.PresentationState.Context.BatchDataSet;

                DataTable dataTable = null;
                // The name is tried as a table, then as a relation whose child table is used, then
                // as the ISTD peak relation, which maps to the peak table.
                if (batchDataSet.Tables.Contains(bandName))
                {
                    dataTable = batchDataSet.Tables[bandName];
                }
                else if (batchDataSet.Relations.Contains(bandName))
                {
                    dataTable = batchDataSet.Relations[bandName].ChildTable;
                }
                else if (Schema.Peak.RelationISTDCompoundPeak == bandName)
                {
                    dataTable = batchDataSet.Tables[QuantSchema.PeakTableName];
                }
                BandConfig bandConfig = m_config.Contains(bandName) ? m_config[bandName] : null;
                if (null != dataTable)
                {
                    foreach (DataColumn dataCol in dataTable.Columns)
                    {
                        // Data table columns come first, then configured extra columns. The
                        // dictionary keeps each name once.
                        if (null == bandConfig || !bandConfig.IsColumnHidden(dataCol.ColumnName))
                            columnListDict.Add(dataCol.ColumnName, true);
                    }
                }
                if (null != bandConfig)
                {
                    foreach (ColumnConfig column in bandConfig.ColumnConfigs)
                    {
                        if (!columnListDict.ContainsKey(column.Name))
                        {
                            if (null == bandConfig || !bandConfig.IsColumnHidden(column.Name))
                                columnListDict.Add(column.Name, true);
                        }
                    }

                }
                List<String> columnList = new List<String>(columnListDict.Keys);
                return columnList.ToArray();
            }
            finally
            {
                if (ts.TraceInfo)
                    System.Diagnostics.Trace.WriteLine("Finish - GetColumnNames", CatFinish);
            }
        }

        public override String GetColumnCaption(String bandName, String columnName)
        {
            String caption = base.GetColumnCaption(bandName, columnName);
            // The config caption is a fallback, used only when the base class gives null or an
            // empty string.
            if (null == caption || caption.Length == 0)
            {
                if (m_config.Contains(bandName))
                {
                    caption = m_config[bandName].GetColumnCaption(columnName);
                }
            }
            return caption;
        }

        public override void DisplayColumnChanged()
        {
            TableViewBase viewBase = base.DataSource as TableViewBase;
            if (null != viewBase)
            {
                viewBase.OnDisplayColumnChanged();
            }
        }

        internal static String GetTableName(UltraGridColumn column)
        {
            String bandName = null;

            // Flat descriptors name their source band, and other columns use the grid band key.
            if (column.PropertyDescriptor is FlatTablePropertyDescriptor)
            {
                FlatTablePropertyDescriptor fptor = (FlatTablePropertyDescriptor)column.PropertyDescriptor;
                bandName = fptor.BandName;
            }
            else
            {
                bandName = column.Band.Key;
            }

            // Bands map to tables. The analyte and ISTD relations both map to TargetCompound, both
            // peak relations to Peak, and both qualifier relations to PeakQualifier. Any other
            // band gives null.
            if (QuantSchema.BatchTableName == bandName)
                return QuantSchema.BatchTableName;
            else if (QuantSchema.RelationFkBatchTargetCompound == bandName ||
                QuantSchema.RelationTargetCompoundISTDCompoundID == bandName)
                return QuantSchema.TargetCompoundTableName;
            else if (QuantSchema.RelationFkTargetCompoundCalibration == bandName)
                return QuantSchema.CalibrationTableName;
            else if (QuantSchema.RelationFkTargetCompoundPeak == bandName ||
                Icpms.DataAnalysis.Schema.Peak.RelationISTDCompoundPeak == bandName)
                return QuantSchema.PeakTableName;
            else if (QuantSchema.RelationFkTargetCompoundTargetQualifier == bandName)
                return QuantSchema.TargetQualifierTableName;
            else if (QuantSchema.RelationFkPeakPeakQualifier == bandName ||
                QuantSchema.RelationFkTargetQualifierPeakQualifier == bandName)
                return QuantSchema.PeakQualifierTableName;
            else
                return null;
        }

        internal static String GetColumnName(UltraGridColumn column)
        {
            return GetColumnName(column.PropertyDescriptor);
        }

        internal static String GetColumnName(PropertyDescriptor property)
        {
            // A flat descriptor gives its data column name; any other descriptor gives its Name.
            if (property is FlatTablePropertyDescriptor)
            {
                FlatTablePropertyDescriptor fptor = (FlatTablePropertyDescriptor)property;
                return fptor.ColumnName;
            }
            return property.Name;
        }

        private DataRow GetRow(DataRowView rowView, PropertyDescriptor property)
        {
            // Gives the row that holds the cell's data. Delete, fill down and cell edits use it,
            // so their commands target the row behind the cell rather than the grid row's own row.
            if (property is FlatTablePropertyDescriptor)
            {
                FlatTablePropertyDescriptor fptor = (FlatTablePropertyDescriptor)property;
                return fptor.GetRow(rowView);
            }
            return rowView.Row;
        }

        internal static Boolean IsColumnEditable(UltraGridColumn column)
        {
            String columnName = column.Key;
            String bandName = column.Band.Key;

            WorktablePropertyDescriptor propertyDescriptor = column.PropertyDescriptor as WorktablePropertyDescriptor;
            if (null != propertyDescriptor)
            {
                columnName = propertyDescriptor.ColumnName;
                bandName = propertyDescriptor.BandName;
            }
            // When there is a descriptor, its Name takes precedence over both the key and the
            // logical column name.
            if (null != column.PropertyDescriptor)
            {
                columnName = column.PropertyDescriptor.Name;
            }

            // Sample type, comment and sample information on the batch table are always editable.
            // Every other band and column pair is decided by configuration.
            if (bandName == QuantSchema.BatchTableName && columnName == Schema.Batch.SampleType)
                return true;

            if (bandName == QuantSchema.BatchTableName && columnName == Schema.Batch.Comment)
                return true;

            if (bandName == QuantSchema.BatchTableName && columnName == Schema.Batch.SampleInformation)
                return true;

            return WorktableConfiguration.IsColumnEditable(bandName, columnName);
        }

        private void TraceEnter(String methodName)
        {
            // The message is built only when info tracing is on, so the string work is skipped
            // otherwise.
            if (!ts.TraceInfo)
                return;

            StringBuilder sb = new StringBuilder("Enter - WorktableGridControl.");
            sb.Append(methodName);

            System.Diagnostics.Trace.WriteLine(sb.ToString(), CatEnter);
        }

        private void TraceFinish(String methodName)
        {
            if (!ts.TraceInfo)
                return;

            StringBuilder sb = new StringBuilder("Finish - WorktableGridControl.");
            sb.Append(methodName);

            System.Diagnostics.Trace.WriteLine(sb.ToString(), CatFinish);
        }

        #endregion

        #region implementation of ResultDisplayCommand interface
        public override void Delete()
        {
            List<AppCommandBase> cmds = new List<AppCommandBase>();
            AppCommandBase command = null;
            // remove sample
            if (0 < Selected.Rows.Count && 0 == Selected.Cells.Count && 0 == Selected.Columns.Count)
            {
                // Row deletion needs a selection of rows only. All selected samples go into one
                // grouped remove command, so they are removed in one execution.
                CmdRemoveSamples groupedCommand = new CmdRemoveSamples(m_dataNavigator.PresentationState.Context);

                // maxVisibleIndex ends as the lowest selected sample on screen, and visibleRows
                // holds every visible index being deleted. Both are used to pick the row to
                // activate afterwards.
                int maxVisibleIndex = -1;
                Dictionary<int, int> visibleRows = new Dictionary<int, int>();
                foreach (UltraGridRow row in Selected.Rows)
                {
                    // Only batch-band rows are samples. Child rows in a nested view are ignored.
                    if (QuantSchema.BatchTableName == row.Band.Key)
                    {
                        int visibleRowIndex = row.VisibleIndex;
                        if (maxVisibleIndex < visibleRowIndex)
                            maxVisibleIndex = visibleRowIndex;
                        // Visible indexes are unique per row, so each selected sample adds one key
                        // here.
                        visibleRows.Add(visibleRowIndex, visibleRowIndex);
                        groupedCommand.RemoveSample((Int16)row.Cells[QuantSchema.BatchBatchID].Value,
                            (Int16)row.Cells[QuantSchema.BatchSampleID].Value);
                    }
                }
                if (0 < visibleRows.Count)
                {
                    command = groupedCommand;
                    cmds.Add(command);

                    // Before removal, the row after the last selected one becomes active. If the
                    // deletion reaches the last row, the nearest earlier row that is not being
                    // deleted is used instead.
                    if (maxVisibleIndex + 1 < Rows.VisibleRowCount)
                    {
                        // For example, deleting visible rows 2 and 4 of 10 activates visible row
                        // 5.
                        ActiveRow = Rows.GetRowAtVisibleIndex(maxVisibleIndex + 1);
                    }
                    else
                    {
                        for (int j = maxVisibleIndex - 1; 0 <= maxVisibleIndex; j--)
                        {
                            if (!visibleRows.ContainsKey(j))
                            {
                                ActiveRow = Rows.GetRowAtVisibleIndex(j);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // No batch row was selected, so the unused grouped command is released and
                    // nothing is run.
                    groupedCommand.Dispose();
                }
            }
            else if (0 < Selected.Cells.Count && 0 == Selected.Rows.Count && 0 == Selected.Columns.Count)
            {
                foreach (UltraGridCell cell in Selected.Cells)
                {
                    // Deleting a cell means writing an empty value. Cells that cannot be edited
                    // are skipped silently.
                    if (!IsEditable(cell))
                        continue;
                    DataRow dataRow = GetRow(cell.Row.ListObject as DataRowView, cell.Column.PropertyDescriptor);
                    Object value = null;
                    // Boolean columns are cleared to false because they hold no empty state. Every
                    // other type is cleared to null.
                    if (cell.Column.PropertyDescriptor.PropertyType == typeof(Boolean))
                        value = false;
                    String columnName = GetColumnName(cell.Column.PropertyDescriptor);
                    // Each editable cell gets one command from the same factory as in-cell
                    // editing. A null command leaves that cell out.
                    command = CmdUtils.WorktableCreateCommand(m_dataNavigator.PresentationState.Context,
                        dataRow, columnName, value, m_specifyProcessorder);
                    if (null != command)
                        cmds.Add(command);
                }

            }


            // A selection that mixes rows, cells or columns builds no command, so an empty array
            // is executed.
            Exception ex;
            // Everything is executed as one array; an error is shown only when execution reports
            // an exception.
            if (!CmdUtils.ExecuteCommand(cmds.ToArray(), m_dataNavigator, out ex) && null != ex)
            {
                UiUtilities.ShowExceptionMessage(this, ex);
            }
        }

        public override Boolean CanDelete
        {
            get
            {
                Selected sels = Selected;
                // Only a pure cell selection can be deleted, and every cell must be both editable
                // and in the delete list.
                if (0 < sels.Cells.Count && 0 == sels.Rows.Count && 0 == sels.Columns.Count)
                {
                    foreach (UltraGridCell cell in sels.Cells)
                    {
                        // GetColumnName maps flat columns to their data column, and
                        // CanDeleteColumn maps the dilution wrapper to Dilution, so the delete
                        // list is checked by data column.
                        String columnName = GetColumnName(cell.Column);
                        if (!IsEditable(cell) || !CanDeleteColumn(columnName))
                            return false;
                    }

                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Copied once per type from DeleteColumns, so the checks can use Contains.
        /// </summary>
        private static readonly List<String> DeleteColunmList = new List<String>(DeleteColumns);

        private Boolean CanDeleteColumn(String columnName)
        {
            if (columnName == DilutionPropertyDescriptor.ColName)
            {
                columnName = Schema.Batch.Dilution;
            }
            return DeleteColunmList.Contains(columnName);
        }

        public override void Paste()
        {
            base.Paste();
        }

        /// <summary>
        /// Copied once per type from PasteColumns. CanPaste checks the exact descriptor names
        /// against it after mapping the dilution wrapper to Dilution.
        /// </summary>
        private static readonly List<String> PasteColumnList = new List<String>(PasteColumns);

        public override Boolean CanPaste
        {
            get
            {
                if (m_dataNavigator.PresentationState.Context.IsCommandRunning ||
                    m_dataNavigator.PresentationState.Context.RunningScript)
                    return false;

                // Paste is allowed only with at most one selected cell and no selected rows or
                // columns.
                if (1 < Selected.Cells.Count)
                    return false;

                if (0 < Selected.Rows.Count)
                    return false;

                if (0 < Selected.Columns.Count)
                    return false;

                // At most one cell passed the checks above, so this list holds one name or none.
                // None means nothing is selected, and paste is refused.
                List<String> columnNameList = new List<String>();
                foreach (UltraGridCell cell in Selected.Cells)
                {
                    // use the exact property name, no converting
                    String columnName = cell.Column.PropertyDescriptor.Name;
                    if (!columnNameList.Contains(columnName))
                        columnNameList.Add(columnName);
                }

                if (0 == columnNameList.Count)
                    return false;

                List<String> invalidColumnList = new List<String>();
                foreach (String columnName in columnNameList)
                {
                    if (!CanPasteColumn(columnName))
                        invalidColumnList.Add(columnName);
                }
                // Paste is refused only when none of the selected columns accepts it.
                if (columnNameList.Count == invalidColumnList.Count)
                    return false;

                return true;
            }
        }

        private Boolean CanPasteColumn(String columnName)
        {
            if (columnName == DilutionPropertyDescriptor.ColName)
            {
                columnName = Schema.Batch.Dilution;
            }
            return PasteColumnList.Contains(columnName);
        }

        protected override void OnBeforeMultiCellOperation(BeforeMultiCellOperationEventArgs e)
        {
            // Only paste is validated here; every other multi-cell operation goes straight to the
            // base class.
            if (e.Operation == MultiCellOperation.Paste)
            {
                Boolean typeError = false;
                Boolean invalidComboValue = false;
                Dictionary<String, Type> invalidDataValueDict = new Dictionary<String, Type>();
                Dictionary<String, Type> invalidComboBoxValueDict = new Dictionary<String, Type>();

                // Every target cell is checked before anything is written, and errors are
                // collected per column.
                foreach (UltraGridCell cell in e.Cells)
                {
                    String columnName = cell.Column.PropertyDescriptor.Name;
                    Object value = e.NewValues[cell].Value;
                    Type type = cell.Column.PropertyDescriptor.PropertyType;

                    // The dilution wrapper column is validated as the numeric Dilution column,
                    // whatever type its descriptor reports.
                    if (columnName == DilutionPropertyDescriptor.ColName)
                    {
                        columnName = Schema.Batch.Dilution;
                        type = typeof(Double);
                    }

                    // Sample type is checked against the combo list. Every other column is checked
                    // for conversion to its property type.
                    if (columnName == Schema.Batch.SampleType)
                    {
                        if (!ComboListChecker(value, cell))
                        {
                            invalidComboValue = true;
                            // Each column is reported once, however many of its cells are invalid.
                            if (!invalidComboBoxValueDict.ContainsKey(columnName))
                                invalidComboBoxValueDict.Add(columnName, type);
                        }
                    }
                    else if (!TypeChangeChecker(type, value, columnName))
                    {
                        typeError = true;
                        if (!invalidDataValueDict.ContainsKey(columnName))
                            invalidDataValueDict.Add(columnName, type);
                    }

                }

                if (typeError || invalidComboValue)
                {
                    // The message lists conversion errors first and combo list errors after them,
                    // one line per column.
                    StringBuilder invalidDataValueMessage = new StringBuilder(Properties.Resources.Msg_PasteErrorExplain);
                    invalidDataValueMessage.AppendFormat("\n");
                    foreach (String columnName in invalidDataValueDict.Keys)
                    {
                        StringBuilder perColumnErrorMessage
                            = new StringBuilder(Properties.Resources.Msg_PasteInvalidDataValueError);
                        // Captions are looked up in the batch table, so the message shows the
                        // column's displayed name.
                        perColumnErrorMessage.Replace("$(ColumnKey)",
                            WorktableConfiguration.GetColumnCaption(QuantSchema.BatchTableName, columnName));
                        perColumnErrorMessage.AppendFormat("\n");

                        invalidDataValueMessage.AppendFormat(perColumnErrorMessage.ToString());
                    }
                    foreach (String columnName in invalidComboBoxValueDict.Keys)
                    {
                        StringBuilder perColumnErrorMessage
                            = new StringBuilder(Properties.Resources.Msg_PasteComboBoxError);
                        perColumnErrorMessage.Replace("$(ColumnKey)",
                            WorktableConfiguration.GetColumnCaption(QuantSchema.BatchTableName, columnName));
                        perColumnErrorMessage.AppendFormat("\n");

                        invalidDataValueMessage.AppendFormat(perColumnErrorMessage.ToString());
                    }
                    UiUtilities.ShowMessage(this, invalidDataValueMessage.ToString(),
                        "", MessageBoxButtons.OK, MessageBoxIcon.Warning);


                    // One invalid value cancels the whole paste, so no cell is partly updated.
                    e.Cancel = true;
                    return;
                }
            }
            base.OnBeforeMultiCellOperation(e);
        }

        #region fill down

        /// <summary>
        /// Copied once per type from FillDownColumns. Both CanFillDown and FillDown test names
        /// through CanWorktableFilldown.
        /// </summary>
        private static readonly List<String> FilldownColumnList = new List<String>(FillDownColumns);

        public override void FillDown()
        {

            // CanFillDown has already checked that every selected column is one unbroken run and
            // that at least one column may be filled. The code below relies on both.
            if (!CanFillDown)
                return;

            // get column list
            // skip columns can not be fill down
            List<String> columnNameList = new List<String>();
            foreach (UltraGridCell cell in Selected.Cells)
            {
                String columnName = cell.Column.PropertyDescriptor.Name;
                if (!columnNameList.Contains(columnName))
                    columnNameList.Add(columnName);
            }


            // get valid column name list
            List<String> validColumnNameList = new List<String>();
            foreach (String columnName in columnNameList)
            {
                if (CanWorktableFilldown(columnName))
                    validColumnNameList.Add(columnName);
            }

            // filter invalid cells out
            foreach (UltraGridCell cell in Selected.Cells)
            {
                String columnName = cell.Column.PropertyDescriptor.Name;
                // Deselecting cells in columns that cannot be filled keeps them out of the
                // selection loops below.
                if (!validColumnNameList.Contains(columnName))
                    cell.Selected = false;
            }

            // Each column is filled with its own command list and execution. An error in one
            // column is shown, and the next column is still filled.
            foreach (String columnName in validColumnNameList)
            {
                List<UltraGridCell> column = new List<UltraGridCell>();
                foreach (UltraGridCell cell in Selected.Cells)
                {
                    // Rows with a negative visible index are left out, and each cell is added only
                    // once.
                    if (cell.Column.PropertyDescriptor.Name == columnName
                        && (0 <= cell.Row.VisibleIndex)
                        && !column.Contains(cell))
                        column.Add(cell);
                }

                // Cells are ordered top to bottom by visible index, so the first element is the
                // template whose value is filled down into the rest.
                UltraGridCell[] sortedColumn = column.ToArray();
                // sort on Row.VisibleIndex
                Array.Sort<UltraGridCell>(sortedColumn, WorktableControlBase.VisibleIndexComparer);

                // check the first element
                UltraGridCell templete = sortedColumn[0];

                // A dilution template in a row where dilution is fixed skips the whole column.
                if (columnName == DilutionPropertyDescriptor.ColName)
                {
                    if (!IsDilutionEditable(templete))
                        continue;
                }

                // Level name, sample name and comment are filled with a numbered sequence instead
                // of a copied value. Each is one command per column.
                if (columnName == Schema.Batch.LevelName)
                {
                    NumberAddedFillDown(sortedColumn, typeof(CmdIcpSetLevelNameAttributes), null);
                    continue;
                }

                if (columnName == Schema.Batch.SampleName)
                {
                    NumberAddedFillDown(sortedColumn, typeof(CmdIcpSetSampleNameAttributes), null);
                    continue;
                }

                if (columnName == Schema.Batch.Comment)
                {
                    NumberAddedFillDown(sortedColumn, typeof(CmdIcpSetSampleAttributes), columnName);
                    continue;
                }

                // fill down

                List<AppCommandBase> cmds = new List<AppCommandBase>();
                AppCommandBase command = null;
                Boolean calibrate = false;
                // batchId is taken from the first target row of a sample type column. For other
                // columns it stays Int16.MinValue, but then calibrate also stays false.
                Int16 batchId = Int16.MinValue;
                Boolean isSampleTypeColumn = false;
                Boolean sampleTypeChanged = false;
                foreach (UltraGridCell cell in sortedColumn)
                {
                    // skip first element
                    if (cell == templete)
                        continue;
                    DataRow dataRow = GetRow(cell.Row.ListObject as DataRowView, cell.Column.PropertyDescriptor);
                    if (null == dataRow)
                        continue;
                    String columnFullName = GetColumnName(cell.Column.PropertyDescriptor);

                    // The wrapper column is edited through the real ReportedElements column.
                    if (columnFullName == "ReportedElementsWrapper")
                    {
                        columnFullName = Schema.Batch.ReportedElements;
                    }

                    if (columnFullName == Schema.Batch.SampleType && !isSampleTypeColumn)
                    {
                        isSampleTypeColumn = true;
                        String sampleType = ((QuantDataSet.BatchRow)dataRow).SampleType;
                        // Only the first target cell is checked against the template's sample
                        // type. If the user cancels, sampleTypeChanged stops the fill for this
                        // whole column and also skips recalibration.
                        sampleTypeChanged = !SampleTypeChecker(sampleType, templete.Value.ToString(), ref calibrate);
                        batchId = (Int16)dataRow[QuantSchema.BatchBatchID];
                    }

                    // This break leaves every remaining row of this column unchanged, including
                    // any commands not yet built.
                    if (sampleTypeChanged)
                        break;

                    if (cell.Column.PropertyDescriptor.Name == DilutionPropertyDescriptor.ColName)
                    {
                        if (!IsDilutionEditable(cell))
                            continue;
                    }

                    // Columns other than reported elements receive the template cell's value
                    // unchanged.
                    Object cellValue = templete.Value;
                    // Reported elements are copied from the template row's data, not from the
                    // wrapper cell's display value. An empty string is sent as null.
                    if (columnFullName == Schema.Batch.ReportedElements)
                    {
                        cellValue = null;
                        DataRowView rowView = templete.Row.ListObject as DataRowView;
                        QuantDataSet.BatchRow batchRow = rowView == null ? null : rowView.Row as QuantDataSet.BatchRow;
                        if (batchRow.IsReportedElementsNull() || String.IsNullOrEmpty(batchRow.ReportedElements))
                        {
                            cellValue = null;
                        }
                        else
                        {
                            cellValue = batchRow.ReportedElements;
                        }
                    }
                    command = CmdUtils.WorktableCreateCommand(m_dataNavigator.PresentationState.Context, dataRow, columnFullName,
                        cellValue, m_specifyProcessorder);
                    if (null != command)
                        cmds.Add(command);

                }
                Exception ex;
                // All commands for this column run in one execution.
                if (!CmdUtils.ExecuteCommand(cmds.ToArray(), m_dataNavigator, out ex) && null != ex)
                {
                    UiUtilities.ShowExceptionMessage(this, ex);
                }
                // Recalibration is tied to the sample-type column only. calibrate stays false for
                // any other column.
                if (!sampleTypeChanged)
                {
                    if (calibrate)
                    {
                        // Recalibration uses the batch of the first target row. ReCalibrate shows
                        // its own error.
                        ReCalibrate(batchId);
                    }
                }
            }
        }

        public override Boolean CanFillDown
        {
            get
            {
                if (0 == Selected.Cells.Count)
                    return false;
                // get column list
                List<String> columnNameList = new List<String>();
                foreach (UltraGridCell cell in Selected.Cells)
                {
                    String columnName = cell.Column.PropertyDescriptor.Name;
                    if (!columnNameList.Contains(columnName))
                        columnNameList.Add(columnName);
                }
                if (0 == columnNameList.Count)
                    return false;
                //trim
                foreach (String columnName in columnNameList)
                {
                    // For each column, the distinct visible indexes of its selected cells are
                    // collected and sorted ascending before the run check below.
                    List<int> orderedVisibleRows = new List<int>();
                    for (int j = 0; j < Selected.Cells.Count; j++)
                    {
                        if (Selected.Cells[j].Column.PropertyDescriptor.Name == columnName && !orderedVisibleRows.Contains(Selected.Cells[j].Row.VisibleIndex))
                        {
                            orderedVisibleRows.Add(Selected.Cells[j].Row.VisibleIndex);
                        }
                    }
                    orderedVisibleRows.Sort();

                    for (int i = 0; i < orderedVisibleRows.Count - 1; i++)
                    {
                        // Each column's selected rows must form one unbroken run. Visible rows
                        // 3,4,5 pass; 3,5 fails because 3+1 is not 5.
                        if (orderedVisibleRows[i] + 1 != orderedVisibleRows[i + 1]) // check that each row's visible index follows the previous one
                            return false;
                    }
                }

                // columns whose order to be changed can not do fill down anymore
                List<String> fillDownRestricedColumn = new List<String>();
                foreach (String columnName in columnNameList)
                {
                    if (!CanWorktableFilldown(columnName))
                        fillDownRestricedColumn.Add(columnName);
                }
                // Fill down is offered if at least one selected column is fillable. The others are
                // dropped later in FillDown.
                if (columnNameList.Count == fillDownRestricedColumn.Count)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The dilution wrapper column is treated as Dilution, so both names follow the same rule.
        /// </summary>
        private bool CanWorktableFilldown(String columnName)
        {
            if (DilutionPropertyDescriptor.ColName == columnName)
            {
                columnName = Schema.Batch.Dilution;
            }
            return FilldownColumnList.Contains(columnName);
        }

        internal Boolean IsDilutionEditable(UltraGridCell cell)
        {
            DataRowView rowView = cell.Row.ListObject as DataRowView;
            QuantDataSet.BatchRow batchRow = rowView == null ? null : rowView.Row as QuantDataSet.BatchRow;
            // A non-batch row or a row without a sample type is never editable here, whereas
            // IsISTDConcEditable allows both.
            if (null == batchRow || batchRow.IsSampleTypeNull())
                return false;

            // Dilution is fixed for calibration and SQ-calibration-like samples, and for rows
            // without a sample type.
            return !m_dataNavigator.IsCalibCaregorySample(batchRow.SampleType) && !m_dataNavigator.IsSQCalibLikeCategory(batchRow.SampleType);
        }

        /// <summary>
        /// The first cell is the template. If its text parses as a prefix plus a trailing number,
        /// each later row gets the number raised by one in the parsed format; for example prefix
        /// "Std" with number 3 gives "Std4", "Std5". Otherwise every row gets prefixName unchanged.
        /// Rows are keyed by SampleID, so only batch rows can be targets.
        /// </summary>
        private void NumberAddedFillDown(UltraGridCell[] cellArray, Type commandType, String columnKey)
        {
            Object obj = cellArray[0].Value;
            if (obj is DBNull)
                obj = null;
            // A DBNull or null template becomes an empty string before parsing.
            String levelName = (null == obj) ? String.Empty : obj.ToString();

            int levelNumber;
            String prefixName;
            String format;
            Boolean startWithNumber = base.StrEndNumberTryParse(levelName, out levelNumber, out prefixName, out format);

            List<IDValue> list = new List<IDValue>();
            // Index 0 is the template and is never written. Each later row adds one sample ID and
            // value pair.
            for (int i = 1; i < cellArray.Length; i++)
            {
                DataRowView rowView = cellArray[i].Row.ListObject as DataRowView;
                DataRow targetRow = rowView == null ? null : rowView.Row;
                if (targetRow != null)
                {
                    String keyValue = prefixName;
                    if (startWithNumber)
                    {
                        // The counter rises before each use, so the first target gets the template
                        // number plus one.
                        levelNumber++;
                        keyValue += levelNumber.ToString(format);
                    }
                    list.Add(new IDValue((Int16)targetRow[QuantSchema.BatchSampleID], keyValue));
                }
            }
            List<object> parameters = new List<object>();
            parameters.Add(m_dataNavigator.PresentationState.Context);
            // All pairs go into one command for the navigator's current batch, so the whole column
            // changes in one execution.
            parameters.Add(m_dataNavigator.BatchId);
            parameters.Add(list.ToArray());
            // Only the comment command takes an extra column-key argument. Activator must find a
            // constructor matching exactly these parameters.
            if (columnKey == Schema.Batch.Comment)
            {
                parameters.Add(Schema.Batch.Comment);
            }
            AppCommandBase command = (AppCommandBase)Activator.CreateInstance(commandType, parameters.ToArray());
            Exception ex;
            if (!CmdUtils.ExecuteCommand(new AppCommandBase[] { command }, m_dataNavigator, out ex) && null != ex)
            {
                UiUtilities.ShowExceptionMessage(this, ex);
            }
        }
        #endregion fill down

        public override void ISTDReferenceValue()
        {
            UltraGridCell cell = ActiveCell;
            if (null == cell)
                return;

            DataRowView rowView = cell.Row.ListObject as DataRowView;
            QuantDataSet.BatchRow batchRow = rowView == null ? null : rowView.Row as QuantDataSet.BatchRow;
            // Only batch rows can supply or reset the reference; other rows do nothing.
            if (null == batchRow)
                return;

            // Acts as a toggle. When the reference is already fixed it is reset after
            // confirmation; otherwise this sample's data file becomes the reference for every
            // sample in the batch.
            if (CanResetISTDReferenceValue)
            {
                ResetISTDReferenceValue();
            }
            else
            {
                if (UiUtilities.ShowMessage(this, Properties.Resources.Prompt_ISTDReferenceFile, null, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    String dataFileName = batchRow.DataFileName;
                    // A sample without a data file cannot be a reference.
                    if (String.IsNullOrEmpty(dataFileName))
                        return;

                    // The file name and the fixed flag are set on every sample of the batch in one
                    // execution.
                    List<AppCommandBase> cmds = new List<AppCommandBase>();
                    AppCommandBase command = new CmdSetSampleAttributeToAll(m_dataNavigator.PresentationState.Context,
                        batchRow.BatchID, Schema.Batch.ISTDRefDataFileName, dataFileName);
                    cmds.Add(command);
                    AppCommandBase fixISTDRefDataCmd = new CmdSetSampleAttributeToAll(
                        m_dataNavigator.PresentationState.Context,
                        batchRow.BatchID, Schema.Batch.FixISTDRefDataFile, true);
                    cmds.Add(fixISTDRefDataCmd);

                    Exception ex;
                    if (!CmdUtils.ExecuteCommand(cmds.ToArray(), m_dataNavigator, out ex) && null != ex)
                    {
                        UiUtilities.ShowExceptionMessage(this, ex);
                    }
                }
            }
        }

        public override bool CanResetISTDReferenceValue
        {
            get
            {
                // no datanavigator
                if (null == m_dataNavigator)
                    return false;
                // Selects the navigator's current sample. For example, batch 1 and sample 5 build
                // "BatchID = 1 AND SampleID = 5".
                StringBuilder builder = new StringBuilder();
                builder.AppendFormat("BatchID = {0} AND SampleID = {1}",
                    m_dataNavigator.BatchId,
                    m_dataNavigator.SampleId);
                QuantitationDataSet dataSet = m_dataNavigator.PresentationState.Context.BatchDataSet;
                QuantitationDataSet.BatchRow[] batchRowArray = (QuantitationDataSet.BatchRow[])dataSet.Batch.Select(builder.ToString());

                // No matching row means there is nothing to reset.
                if (batchRowArray.Length == 0)
                    return false;

                foreach (QuantitationDataSet.BatchRow dataRow in batchRowArray)
                {
                    if (!dataRow.IsDataFileNameNull())
                    {
                        // Any matching row that has a data file but no fixed reference means there
                        // is nothing to reset.
                        if (dataRow.IsFixISTDRefDataFileNull() || !dataRow.FixISTDRefDataFile)
                        {
                            return false;

                        }
                    }
                }
                // Matching rows without a data file are skipped, so such a row alone gives true.
                return true;
            }
        }
        private void ResetISTDReferenceValue()
        {
            if (UiUtilities.ShowMessage(this, Properties.Resources.Promt_ResetISTDReferenceFile, null, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                List<AppCommandBase> cmds = new List<AppCommandBase>();
                // Uses the navigator's batch, not the active row's. The reference file becomes
                // null and the fixed flag false for every sample.
                AppCommandBase command = new CmdSetSampleAttributeToAll(m_dataNavigator.PresentationState.Context,
                    m_dataNavigator.BatchId, Schema.Batch.ISTDRefDataFileName, null);
                cmds.Add(command);
                AppCommandBase fixISTDRefDataCmd = new CmdSetSampleAttributeToAll(
                    m_dataNavigator.PresentationState.Context,
                    m_dataNavigator.BatchId, Schema.Batch.FixISTDRefDataFile, false);
                cmds.Add(fixISTDRefDataCmd);

                Exception ex;
                if (!CmdUtils.ExecuteCommand(cmds.ToArray(), m_dataNavigator, out ex) && null != ex)
                {
                    UiUtilities.ShowExceptionMessage(this, ex);
                }
            }
        }


        #region editing handlers

        protected override void OnBeforeCellListDropDown(CancelableCellEventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBeforeCellListDropDown", CatEnter);

            base.OnBeforeCellListDropDown(e);

            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBeforeCellListDropDown", CatFinish);
        }

        #endregion editing handlers

        #region navigator handlers

        #region import sample

        private void OnImportSampleAccomplished(Object sender, EventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnImportSampleAccomplished", CatEnter);
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnImportSampleAccomplished", CatFinish);
        }

        #endregion import sample
        #region batch

        private void OnBatchOpenAccomplished(Object sender, EventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchOpenAccomplished", CatEnter);

            // resume draw and indicate that grid display controls are ready to use
            this.ResumeBindings();
            // Bindings are resumed after the batch opens, and only then are the view, grouping,
            // filters and default row restored.
            m_isCommandRunning = false;

            TableViewBase dataSource = base.DataSource as TableViewBase;
            if (null != dataSource)
            {
                // Captions are written into the config before the view reacts to the opened batch.
                Config.SetCaptionToConfig();
                dataSource.OnBatchFileOpened();
            }

            // restore state for 'group by calibration' checkbox
            this.GroupByStyle = m_groupByStyle;
            // Grouping already sets the within-group order, so process order is applied separately
            // only when not grouping.
            if (!this.GroupByStyle)
            {
                this.SpecifyProcessOrder = m_specifyProcessorder;
            }
            SetupFilters();

            // The default row is chosen last, after the filters have decided which rows are
            // visible.
            MoveToDefaultSampleRow();

            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchOpenAccomplished", CatFinish);
        }

        /// <summary>
        /// Paired with ResumeBindings in OnBatchOpenAccomplished.
        /// </summary>
        private void OnBatchFileOpening(Object sender, EventArgs e)
        {
            // avoid painting from refreshing
            this.SuspendBindings();
        }

        private void OnBatchFileClosing(Object sender, EventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchFileClosing", CatEnter);

            // Widths and column state are saved before the view clears its columns.
            m_config.SaveColumnWidth();
            // save column state before clearing columns
            m_config.SaveToConfigFile();

            TableViewBase dataSource = base.DataSource as TableViewBase;
            if (null != dataSource)
            {
                dataSource.OnBatchFileClosing();
            }

            // avoid painting from refreshing
            this.SuspendBindings();

            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchFileClosing", CatFinish);
        }

        /// <summary>
        /// Resumes the bindings suspended in OnBatchFileClosing, then lets the view clear itself.
        /// </summary>
        private void OnBatchFileClosed(Object sender, EventArgs e)
        {
            // indicate that grid display controls are ready for clearing
            this.ResumeBindings();

            TableViewBase dataSource = base.DataSource as TableViewBase;
            if (null != dataSource)
            {
                dataSource.OnBatchFileClosed();
            }
        }
        #endregion
        #region apply method

        /// <summary>
        ///  NOTE: this method is obsolete because the handlers of its parent event are turned off.
        /// </summary>
        private void OnStartImportMethodToBatch(Object sender, EventArgs e)
        {
            TableViewBase dataSource = base.DataSource as TableViewBase;
            if (null != dataSource)
            {
                dataSource.OnMethodApplying();
            }
        }

        private void OnApplyMethodStarted(Object sender, EventArgs e)
        {
            TableViewBase dataSource = base.DataSource as TableViewBase;
            if (null != dataSource)
            {
                dataSource.OnApplyMethodStarted();
            }
        }

        private void OnApplyMethodEnded(Object sender, EventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnApplyMethodEnded", CatEnter);

            TableViewBase dataSource = base.DataSource as TableViewBase;
            if (null != dataSource)
            {
                Config.SetCaptionToConfig();
                dataSource.OnApplyMethodEnded();
            }

            // The flag filter manager is reinitialized when method editing ends, not here.
            m_applied = true;

            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnApplyMethodEnded", CatFinish);
        }
        #endregion apply method

        private void OnTuneStepFilterChange(Object sender, EventArgs e)
        {
            TableViewBase dataSource = base.DataSource as TableViewBase;
            if (null != dataSource)
            {
                dataSource.OnTuneStepFilterChange();
            }
        }

        private void OnNavigateChange(Object sender, EventArgs e)
        {
            TableViewBase dataSource = base.DataSource as TableViewBase;
            if (null != dataSource)
            {
                dataSource.OnNavigateChange();
            }
        }

        private void OnCompoundKeyChange(Object sender, EventArgs e)
        {
            TraceEnter("OnCompoundKeyChange");

            DisplayLayout.RefreshFilters();

            TableViewBase dataSource = base.DataSource as TableViewBase;
            if (null != dataSource)
            {
                dataSource.OnCompoundKeyChange();
            }

            TraceFinish("OnCompoundKeyChange");
        }

        /// <summary>
        /// Any change to the flag rules re-evaluates all row filters.
        /// </summary>
        private void OnFlagFilterManagerChanged(Object sender, EventArgs e)
        {
            RefreshFilters();
        }

        private void OnLargeDataSetChangeStart(Object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
                System.Diagnostics.Trace.WriteLine("OnLargeDataSetChangeStart", CatVerbose);

            SuspendBindings();

            TableViewBase dataSource = base.DataSource as TableViewBase;
            if (null != dataSource)
            {
                dataSource.LargeDataSetChangeStart();
            }
        }

        /// <summary>
        /// OnAnalysisEnd calls this directly after resuming bindings; it only forwards to the view.
        /// </summary>
        private void OnLargeDataSetChangeEnd(Object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
                System.Diagnostics.Trace.WriteLine("OnLargeDataSetChangeEnd", CatVerbose);

            TableViewBase dataSource = base.DataSource as TableViewBase;
            if (null != dataSource)
            {
                dataSource.LargeDataSetChangeEnd();
            }
        }

        private void OnAddsamplesStart(Object sender, EventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAddSamplesStart", CatEnter);

            // BeginUpdate and SuspendBindings here pair with ResumeBindings and EndUpdate in
            // OnAddSamplesEnd.
            BeginUpdate();
            this.SuspendBindings();

            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAddSamplesStart", CatFinish);
        }

        private void OnAddSamplesEnd(Object sender, EventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAddSamplesEnd", CatEnter);

            // Bindings resume before EndUpdate, the reverse of the order used at the start.
            this.ResumeBindings();

            EndUpdate();

            TableViewBase dataSource = base.DataSource as TableViewBase;
            if (null != dataSource)
            {
                dataSource.OnAddSamplesEnd();
            }

            // Filters are rebuilt after adding samples, so the new rows are filtered like the
            // rest.
            SetupFilters();

            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAddedSamplesEnd", CatFinish);
        }

        private void OnCommandStart(Object sender, CommandEventArgs e)
        {
            // m_isCommandRunning is a base-class field. OnCommandEnd and OnBatchOpenAccomplished
            // clear it.
            m_isCommandRunning = true;

            // Method editing needs a current sample. With none selected, the first batch row
            // returned is used.
            if (e.Command is CmdIcpStartMethodEditing && m_dataNavigator.SampleId == -1)
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendFormat("BatchID = {0}", m_dataNavigator.BatchId);
                QuantDataSet.BatchRow[] batchRows = (QuantDataSet.BatchRow[])m_dataNavigator.PresentationState.Context.BatchDataSet.Batch.Select(builder.ToString());
                if (batchRows.Length != 0)
                {
                    m_dataNavigator.NavigateSample(batchRows[0].SampleID);
                }
            }
        }

        private void OnCommandEnd(Object sender, CommandEventArgs e)
        {
            m_isCommandRunning = false;
        }

        private void OnNumberFormatChanged(object sender, NumberFormatChangedEventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnNumberForamtChanged", CatEnter);

            String columnName;
            Boolean updateColumn;

            // Every column of every band is checked. A column is updated once when any changed
            // format applies to it; a format counts as changed when the event gives it as
            // non-empty.
            foreach (UltraGridBand band in this.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn column in band.Columns)
                {
                    columnName = GetColumnName(column);
                    updateColumn = false;

                    if (!String.IsNullOrEmpty(e.ConcFormat)
                        && NumberFormats.IsConcFormatColumn(columnName))
                    {
                        updateColumn = true;
                    }

                    if (!String.IsNullOrEmpty(e.CpsOrCountFormat)
                        && NumberFormats.IsCpsOrCountFormatColumn(columnName))
                    {
                        updateColumn = true;
                    }

                    if (!String.IsNullOrEmpty(e.ISTDRatioFormat)
                        && NumberFormats.IsISTDRatioFormatColumn(columnName))
                    {
                        updateColumn = true;
                    }

                    if (updateColumn)
                    {
                        this.Config.UpdateColumnFormat(column);
                    }
                }
            }

            // Columns are auto-fitted only when asked for and FQ analysis is checked.
            if (e.AutoFit && m_dataNavigator.IsFQAnalysisChecked)
            {
                TableViewBase tableBase = base.DataSource as TableViewBase;
                if (null != tableBase)
                {
                    tableBase.AutoFitColumns(true);
                }
            }

            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnNumberFormatChanged", CatFinish);
        }

        #region analysis

        /// <summary>
        /// Paired with ResumeBindings in OnAnalysisEnd.
        /// </summary>
        private void OnAnalysisStart(Object sender, AnalysisEventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalysisStart", CatEnter);

            // suspend updating control values
            this.SuspendBindings();

            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnalysisStart", CatFinish);
        }

        /// <summary>
        /// Resumes the bindings suspended in OnAnalysisStart, then finishes through the large data
        /// set handler.
        /// </summary>
        private void OnAnalysisEnd(Object sender, AnalysisEventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalysisEnd", CatFinish);

            // scene is ready now
            this.ResumeBindings();

            // calling this handler will have grid displayed all ready.
            OnLargeDataSetChangeEnd(sender, e);

            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnalysisEnd", CatFinish);
        }
        #endregion analysis

        /// <summary>
        /// Shift moves to the next sample; otherwise the move is to the previous one. At either end
        /// nothing happens.
        /// </summary>
        private void OnMoveSamples(Object sender, MoveSamplesEventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMoveSamples", CatEnter);

            if (e.IsShiftDown)
            {
                if (!HasNextSample)
                {
                    return;
                }
                GotoNextSample();
            }
            else
            {
                if (!HasPrevSample)
                {
                    return;
                }
                GotoPrevSample();
            }

            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMoveSamples", CatFinish);
        }

        private void OnMethodEditingStarting(Object sender, EventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter - OnMethodEditingStarting", CatEnter);

            // Grouped mode drops its filters during method editing; OnMethodEditingEnding rebuilds
            // them.
            if (this.GroupByStyle)
            {
                // clear filters

                // apply filter on batch table
                if (this.DisplayLayout.Bands.Exists(QuantSchema.BatchTableName))
                {
                    UltraGridBand band = this.DisplayLayout.Bands[QuantSchema.BatchTableName];
                    band.ColumnFilters.ClearAllFilters();
                    this.ActiveRow = null;
                }

                // apply filter on detail table leaf nodes(the difference lies on FlatTablePropertyDescriptor)
                if (this.DisplayLayout.Bands.Exists(QuantSchema.RelationFkBatchTargetCompound))
                {
                    UltraGridBand band = this.DisplayLayout.Bands[QuantSchema.RelationFkBatchTargetCompound];
                    band.Override.RowFilterMode = RowFilterMode.AllRowsInBand;
                    band.ColumnFilters.ClearAllFilters();

                    this.ActiveRow = null;
                }
            }

            // Set in every display mode; OnActiveRowChange acts on it only in the detail view.
            m_resumeActiveRoMethodEditing = true;
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Finish - OnMethodEditingStarting", CatFinish);
        }

        private void OnMethodEditingEnding(Object sender, EventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodEditingEnding", CatEnter);

            // Row activation in the detail view is allowed again before the filters are restored.
            m_resumeActiveRoMethodEditing = false;

            if (m_applied)
            {
                // recollect pointers to worktable grid
                FlagFilterManager manager = this.FlagFilterManager;
                try
                {
                    // Runs only after a method apply. m_applied is cleared in finally, so a failed
                    // reinitialization is not retried when the next editing session ends.
                    manager.Initialize(m_dataNavigator.PresentationState);
                }
                finally
                {
                    m_applied = false;
                }
            }

            // re-initialize
            if (this.GroupByStyle)
            {
                // reset filters

                // apply filter on batch table
                if (this.DisplayLayout.Bands.Exists(QuantSchema.BatchTableName))
                {
                    // Adds the same conditions SetupFilters adds, restored only in grouped mode
                    // because only that mode removed them.
                    UltraGridBand band = this.DisplayLayout.Bands[QuantSchema.BatchTableName];

                    if (band.ColumnFilters.Exists(QuantSchema.BatchBatchID))
                    {
                        ColumnFilter filter = band.ColumnFilters[QuantSchema.BatchBatchID];

                        // clear filter conditions
                        filter.FilterConditions.Clear();
                        // set sample filter condition
                        filter.FilterConditions.Add(m_filterCondition);

                        filter.FilterConditions.Add(new DataFileFilter(this));
                    }
                }

                // apply filter on detail table leaf nodes(the difference lies on FlatTablePropertyDescriptor)
                if (this.DisplayLayout.Bands.Exists(QuantSchema.RelationFkBatchTargetCompound))
                {
                    UltraGridBand band = this.DisplayLayout.Bands[QuantSchema.RelationFkBatchTargetCompound];

                    ColumnFilter filter = band.ColumnFilters[QuantSchema.TargetCompoundBatchID];

                    // clear filter conditions
                    filter.FilterConditions.Clear();
                    // set compounds filter condition
                    filter.FilterConditions.Add(new CompoundFilterCondition(this));
                    filter.FilterConditions.Add(new FQUsedFlagFilterCondition(this));
                }

                this.RefreshFilters();
            }

            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodEditingEnding", CatFinish);
        }

        private void OnWorktableTabChange(Object sender, ChangeWorktableTabEventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnWorktableTabChange", CatEnter);

            // This runs only on a switch from another tab back to the main worktable. The tab key
            // is recorded afterwards, so the comparison uses the previous tab.
            if (m_tabKey != e.WorktableTabKey && e.WorktableTabKey == WorktableTabKey.FullQuant)
            {
                // 切换回 Worktable 页时，如 active analyte 不在显示范围中，则默认选为第一个
                FindCompoundKey();

                // A custom compound order is reset to name order when coming back, which raises
                // its own sort-type change.
                if (m_sortType == CompoundKeySortType.Custom)
                {
                    m_dataNavigator.CompoundKeySortType = CompoundKeySortType.Analyte;
                }
                else if (!m_singleCompoundView && m_tableViewMode == Icpms.DataAnalysis.TableViewMode.Flat)
                {
                    // In the flat analyte view the compound columns are rebuilt, and the view is
                    // told the compound changed.
                    UpdateColumns();
                    TableViewBase dataSource = base.DataSource as TableViewBase;
                    if (null != dataSource)
                    {
                        dataSource.OnCompoundKeyChange();
                    }
                }
            }

            m_tabKey = e.WorktableTabKey;
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnWorktableTabChange", CatFinish);
        }

        private void OnStartScript(Object sender, EventArgs e)
        {
        }

        private void OnEndScript(Object sender, EventArgs e)
        {
        }

        private void OnCompoundKeySortTypeChange(Object sender, EventArgs e)
        {
            // The sort type is recorded even when the columns are not rebuilt.
            m_sortType = m_dataNavigator.CompoundKeySortType;

            // Columns are rebuilt only for the multi-compound view, and not while a column-driven
            // custom sort is in progress.
            if (!m_singleCompoundView && (!m_dataNavigator.IsColumnCustomSorting))
            {
                try
                {
                    // The flag is cleared in finally so an exception cannot leave it set.
                    m_isCompoundKeyCustomSorting = true;

                    UpdateColumns();

                    TableViewBase dataSource = base.DataSource as TableViewBase;
                    if (null != dataSource)
                    {
                        dataSource.OnCompoundKeySortTypeChange();
                    }
                }
                finally
                {
                    m_isCompoundKeyCustomSorting = false;
                }
            }
        }

        private void OnRegistSampleTypeChanged(Object sender, RegistSampleTypeChangedEventArgs e)
        {
            System.Diagnostics.Trace.WriteIf(ts.TraceVerbose, "Enter - OnRegistSampleTypeChanged", CatEnter);
            // The config's sample-type value lists are rebuilt from the registered general and QC
            // types.
            Config.SetupSampleValueList(e.GeneralSampleTypes, e.QCSampleTypes);
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnRegistSampleTypeChanged", CatFinish);
        }

        private void OnBatchAnalysisModeChanged(Object sender, AnalysisModeChangeEventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchAnalysisModeChanged", CatEnter);
            // Stored on the base class. DoConcMode and DoCountMode read the mode from the
            // navigator instead.
            this.BatchAnalysisMode = e.NewAnalysisMode;
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchAnalysisModeChanged", CatFinish);
        }

        #endregion navigator handlers

        #region ultra event handlers

        /// <summary>
        /// Filters are attached each time the grid builds its layout, after the base class has set
        /// it up.
        /// </summary>
        protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter - OnInitializeLayout", CatEnter);

            base.OnInitializeLayout(e);

            // setup filters
            this.SetupFilters();

            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Finish - OnInitializeLayout", CatFinish);
        }

        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            return new WorktableGridDrawFilter(this);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        /// <summary>
        /// To show context menu
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Only right-button releases open menus; the base handler has already run for every
            // button.
            if (MouseButtons.Right != e.Button)
                return;

            Point pt = new Point(e.X, e.Y);
            UIElement elFromPt = DisplayLayout.UIElement.ElementFromPoint(pt);
            if (null == elFromPt)
                return;

            // Cells are tested first, then headers, then row selectors, and the first match
            // decides the menu.
            UIElement elCell = elFromPt.GetAncestor(typeof(CellUIElement));
            if (null != elCell)
            {
                ShowContextMenu("ContextMenu.Worktable",
                    ((CellUIElement)elCell).Cell.Band.Key, ((CellUIElement)elCell).Cell.Column.Key);
                return;
            }

            UIElement elHeader = elFromPt.GetAncestor(typeof(HeaderUIElement));
            if (null != elHeader)
            {
                HeaderUIElement headerElement = (HeaderUIElement)elHeader;
                Infragistics.Shared.ISelectableItem header = headerElement.SelectableItem;
                if (header is Infragistics.Win.UltraWinGrid.ColumnHeader)
                {
                    Infragistics.Win.UltraWinGrid.ColumnHeader column = (Infragistics.Win.UltraWinGrid.ColumnHeader)header;
                    ShowContextMenu("ContextMenu.WorktableColumn", column.Column.Band.Key, column.Column.Key);
                    return;
                }
                else if (header is GroupHeader)
                {
                    GroupHeader group = (GroupHeader)header;

                    // find the rightmost visible column
                    UltraGridColumn visibleColumn = null;
                    // The rightmost visible column by VisiblePosition is the menu target; a group
                    // or band with no visible column gets no menu.
                    for (int i = 0; i < group.Group.Columns.Count; i++)
                    {
                        if (!group.Group.Columns[i].Hidden)
                        {
                            if (null == visibleColumn)
                            {
                                visibleColumn = group.Group.Columns[i];
                            }
                            else if (visibleColumn.Header.VisiblePosition < group.Group.Columns[i].Header.VisiblePosition)
                            {
                                visibleColumn = group.Group.Columns[i];
                            }
                        }
                    }
                    if (null != visibleColumn)
                    {
                        ShowContextMenu("ContextMenu.WorktableHeader", visibleColumn.Band.Key, visibleColumn.Key);
                        return;
                    }
                }
                else if (header is BandHeader)
                {
                    BandHeader band = (BandHeader)header;

                    // find the rightmost visible column
                    UltraGridColumn visibleColumn = null;
                    for (int i = 0; i < band.Band.Columns.Count; i++)
                    {
                        if (!band.Band.Columns[i].Hidden)
                        {
                            if (null == visibleColumn)
                            {
                                visibleColumn = band.Band.Columns[i];
                            }
                            else if (visibleColumn.Header.VisiblePosition < band.Band.Columns[i].Header.VisiblePosition)
                            {
                                visibleColumn = band.Band.Columns[i];
                            }
                        }
                    }
                    if (null != visibleColumn)
                    {
                        ShowContextMenu("ContextMenu.WorktableHeader", visibleColumn.Band.Key, visibleColumn.Key);
                        return;
                    }
                }
            }
            else
            {
                // Reached only when the pointer is not on a header. A header with no visible
                // column shows no menu.
                UIElement elRowSland = elFromPt.GetAncestor(typeof(RowSelectorUIElement));
                if (null != elRowSland)
                {
                    ShowContextMenu("ContextMenu.WorktableRow",
                        ((RowSelectorUIElement)elRowSland).Row.Band.Key, null);
                    return;
                }

                // A click on empty space opens the cell menu with no band or column context.
                ShowContextMenu("ContextMenu.Worktable", null, null);
            }
        }

        // pre-editing

        protected override void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
        {
            try
            {
                TraceEnter("OnBeforeCellUpdate");

                base.OnBeforeCellUpdate(e);

                // If the base class already rejected the edit, return before anything else is
                // built or run.
                if (e.Cancel)
                {
                    return;
                }
                // The grid never writes the edited value itself. Cancelling here and running a
                // command below routes every cell edit through CmdUtils, and the data reaches the
                // row only through that command.
                e.Cancel = true;

                // A cell that is not editable keeps its old value, because the update is already
                // cancelled.
                if (!IsEditable(e.Cell))
                    return;

                DataRow dataRow = GetRow(e.Cell.Row.ListObject as DataRowView, e.Cell.Column.PropertyDescriptor);
                // build editing command

                String columnName = GetColumnName(e.Cell.Column.PropertyDescriptor);
                // Commands take null for an empty value, so DBNull from the grid is converted
                // first.
                Object newValue = e.NewValue is DBNull ? null : e.NewValue;

                Boolean calibrate = false;
                // A sample type can be typed or pasted as display text. It is converted to the
                // SampleType enum key when possible, and then checked for a change of calibration
                // category before the command is built.
                if (columnName == Schema.Batch.SampleType)
                {
                    // A cleared Sample Type is rejected and the cell keeps its old value.
                    if (newValue == null)
                        return;
                    String SampleTypeValue = newValue.ToString();
                    // convert to enumeration key first.
                    if (EnumUtils.ConvertToRestrictEnumKey(ref SampleTypeValue, typeof(SampleType)))
                    {
                        newValue = SampleTypeValue;
                    }
                    String sampleType = ((QuantDataSet.BatchRow)dataRow).SampleType;
                    // The user cancelled the prompt about clearing custom parameters. Because
                    // e.Cancel is already true, the cell keeps its old value.
                    if (!SampleTypeChecker(sampleType, newValue.ToString(), ref calibrate))
                        return;
                }

                // The factory gets the data column name, so the flat and nested views produce the
                // same command.
                AppCommandBase command = CmdUtils.WorktableCreateCommand(m_dataNavigator.PresentationState.Context,
                    dataRow, columnName, newValue, m_specifyProcessorder);

                Exception ex;
                // A failed command shows its error and skips both recalibration and the repaint.
                if (!CmdUtils.ExecuteCommand(new AppCommandBase[] { command }, m_dataNavigator, out ex) && null != ex)
                {
                    UiUtilities.ShowExceptionMessage(this, ex);
                    return;
                }
                // Recalibration runs only after the sample-type command has succeeded, so it sees
                // the new type.
                if (calibrate)
                {
                    if (!ReCalibrate((Int16)dataRow[Schema.Batch.BatchID]))
                        return;
                }

                // A peak Reject change can alter how other cells are drawn, so the whole control
                // is repainted, not only this cell.
                if (null != dataRow as QuantDataSet.PeakRow && columnName == Schema.Peak.Reject)
                {
                    this.Invalidate();
                }
            }
            finally
            {
                TraceFinish("OnBeforeCellUpdate");
            }
        }

        /// <summary>
        /// Returns true when the change may go ahead. The user is asked only when the master data
        /// is dirty and the old and new types differ in calibration category. Confirming sets
        /// calibrate so the caller restores the master method and recalibrates afterwards.
        /// </summary>
        private Boolean SampleTypeChecker(String oldValue, String newValue, ref Boolean calibrate)
        {
            if (!m_dataNavigator.IsMasterDataDirty)
                return true;
            // For example, changing a calibration sample to another calibration type returns true
            // without a prompt.
            if (m_dataNavigator.IsCalibCaregorySample(oldValue) ==
                m_dataNavigator.IsCalibCaregorySample(newValue))
                return true;
            DialogResult result = UiUtilities.ShowMessage(this, Properties.Resources.Msg_ClearCustomParam, null, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (result == DialogResult.OK)
            {
                calibrate = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The master method is restored before calibrating. Both commands go in one array so they
        /// run as a single execution.
        /// </summary>
        private Boolean ReCalibrate(Int16 batchId)
        {
            List<AppCommandBase> cmds = new List<AppCommandBase>();
            cmds.Add(new CmdIcpRestoreMasterMethod(m_dataNavigator.PresentationState.Context, batchId));
            // Calibration follows the current process order setting.
            cmds.Add(new CmdIcpCalibrate(m_dataNavigator.PresentationState.Context, batchId, this.SpecifyProcessOrder));
            Exception ex;
            if (!CmdUtils.ExecuteCommand(cmds.ToArray(), m_dataNavigator, out ex) && null != ex)
            {
                UiUtilities.ShowExceptionMessage(this, ex);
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

        protected override Boolean OnActiveRowChange(UltraGridRow newActiveRow, Boolean scrollIntoView)
        {
            // Row changes started from the flag menu are refused and the row is not changed.
            if (m_dataNavigator.ProcessingFlagFromMenu)
            {
                return false;
            }

            // In the detail view, row activation is blocked while a method is being edited.
            if (m_resumeActiveRoMethodEditing && this.DisplayMode == Icpms.DataAnalysis.DisplayMode.Detail)
                return false;

            // OnRowCellActivate runs after the base call, whatever the base returned.
            Boolean result = base.OnActiveRowChange(newActiveRow, scrollIntoView);

            OnRowCellActivate(this, EventArgs.Empty);

            return result;
        }

        protected override void OnAfterCellActivate()
        {
            TraceEnter("OnAfterCellActivate");

            base.OnAfterCellActivate();

            OnRowCellActivate(this, EventArgs.Empty);

            TraceFinish("OnAfterCellActivate");
        }

        private void OnRowCellActivate(Object sender, EventArgs e)
        {
            TraceEnter("OnRowCellActivate");

            try
            {
                // The handler does nothing while another worktable tab is shown, because those
                // tabs share this control.
                if (m_tabKey != WorktableTabKey.FullQuant)
                    return;

                UltraGridRow row = ActiveRow;
                DataRowView rowView = row == null ? null : row.ListObject as DataRowView;
                DataRow dataRow = rowView == null ? null : rowView.Row;
                if (null == dataRow)
                    return;
                // Rows with BatchID and SampleID columns navigate to their sample; rows without
                // them set the sample to -1.
                if (null != dataRow && dataRow.Table.Columns.Contains(QuantSchema.BatchBatchID) &&
                    dataRow.Table.Columns.Contains(QuantSchema.BatchSampleID))
                {
                    Int16 batchId = (Int16)dataRow[QuantSchema.BatchBatchID];
                    Int16 sampleId = (Int16)dataRow[QuantSchema.BatchSampleID];

                    QuantitationDataSet.BatchRow batchRow = dataRow as QuantitationDataSet.BatchRow;
                    if (null != batchRow)
                    {
                        if (batchRow.IsDataFileNameNull())
                        {
                            // A batch row without a data file always navigates to sample 1, not to
                            // its own SampleID.
                            sampleId = 1;
                            m_dataNavigator.NavigateSample(sampleId);
                        }
                        else if (m_dataNavigator.SampleId != sampleId)
                        {
                            m_dataNavigator.NavigateSample(sampleId);

                            // In the nested view with custom compound order, the order is
                            // recomputed for the newly current sample.
                            if (TableViewMode == Icpms.DataAnalysis.TableViewMode.Nested &&
                                m_dataNavigator.CompoundKeySortType == CompoundKeySortType.Custom)
                            {
                                m_dataNavigator.CompoundCustomSort(
                                    this.GetCustomSortedCompoundKeys(m_dataNavigator.CurrentBatchRow));
                            }
                        }
                    }
                    else
                        m_dataNavigator.NavigateSample(sampleId);
                }
                else
                {
                    m_dataNavigator.NavigateSample((Int16)(-1));
                }

                // With no active cell, the last band and column fall back to the first band and
                // its first column, so ShowColumnsDialog still has a place to start.
                UltraGridCell cell = ActiveCell;
                if (null == cell)
                {
                    // find band name
                    String bandName = null;
                    foreach (UltraGridBand band in this.DisplayLayout.Bands)
                    {
                        bandName = band.Key;
                        if (null != bandName)
                            break;
                    }
                    m_lastRawBandName = bandName;

                    // find column name
                    String columnName = null;
                    if (null != bandName)
                    {
                        foreach (UltraGridColumn column in this.DisplayLayout.Bands[bandName].Columns)
                        {
                            columnName = column.Key;
                            if (null != columnName)
                                break;
                        }
                    }
                    m_lastRawColumnName = columnName;
                    return;
                }

                m_lastRawBandName = cell.Band.Key;
                m_lastRawColumnName = cell.Column.Key;

                FlatTablePropertyDescriptor fptor = cell.Column.PropertyDescriptor as FlatTablePropertyDescriptor;
                if (null != fptor)
                {
                    // The row path is walked outward to the first analyte level; an ISTD level is
                    // skipped because it is not a navigable compound.
                    for (FlatTableRowPath rowPath = fptor.RowPath; null != rowPath; rowPath = rowPath.Parent)
                    {
                        if (rowPath is FlatTableTargetCompoundRowPath &&
                            !(rowPath is FlatTableISTDCompoundRowPath))
                        {
                            CompoundKey compoundKey = ((FlatTableTargetCompoundRowPath)rowPath).CompoundKey;
                            // Navigation happens only when the compound differs, so re-activating
                            // the same cell raises no compound change.
                            if (compoundKey.Equals(m_dataNavigator.CompoundKey))
                                break;
                            m_dataNavigator.CompoundKey = compoundKey;
                            break;
                        }
                    }
                    return;
                }

                // find parent target compound row
                UltraGridRow trowGrid = null;
                // The loop runs to the root and keeps the last match, so the outermost target
                // compound row above the cell wins.
                for (row = cell.Row; null != row; row = row.ParentRow)
                {
                    rowView = row.ListObject as DataRowView;
                    dataRow = null != rowView ? rowView.Row : null;
                    if (dataRow is QuantitationDataSet.TargetCompoundRow)
                    {
                        trowGrid = row;
                    }
                }
                if (null != trowGrid)
                {
                    rowView = trowGrid.ListObject as DataRowView;
                    dataRow = null != rowView ? rowView.Row : null;
                    QuantitationDataSet.TargetCompoundRow trow = dataRow as QuantitationDataSet.TargetCompoundRow;
                    if (null != trow)
                    {
                        CompoundKey ck = new CompoundKey(trow);
                        if (!ck.Equals(m_dataNavigator.CompoundKey))
                        {
                            m_dataNavigator.CompoundKey = new CompoundKey(trow);

                            if (TableViewMode == Icpms.DataAnalysis.TableViewMode.Nested &&
                                m_dataNavigator.CompoundKeySortType == CompoundKeySortType.Custom)
                            {
                                m_dataNavigator.CompoundCustomSort(
                                    this.GetCustomSortedCompoundKeys(m_dataNavigator.CurrentBatchRow));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only traced, so a row or cell activation never fails because of
                // navigation.
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex.Message, CatError);
            }
            finally
            {
                TraceFinish("OnRowCellActivate");
            }
        }

        /// <summary>
        /// When a calibration group row is active, the top visible row under it becomes active
        /// instead. Errors are only traced.
        /// </summary>
        internal void ActivateChildRowUnderGroupByRow()
        {
            try
            {
                UltraGridRow ultRow = this.ActiveRow;

                if (null == ultRow)
                    return;

                ultRow = GetUppermostChildRowWithinGroupByRow(ultRow);

                this.ActiveRow = ultRow;
            }
            catch (Exception err)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, err, CatError);
            }
        }

        internal UltraGridRow GetUppermostChildRowWithinGroupByRow(UltraGridRow activeRow)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - GetUppermostChildRowWithinGroupByRow", CatEnter);
                // Only group-by rows with child bands are handled, and only the rows of the first
                // child band are searched.
                if (activeRow is UltraGridGroupByRow
                    && null != activeRow.ChildBands
                    && 0 < activeRow.ChildBands.Count)
                {
                    UltraGridChildBand ultChildBand = activeRow.ChildBands[0];
                    if (null != ultChildBand.Rows)
                    {
                        Int32 maxVisibleRow = -1;
                        UltraGridRow maxRow = null;

                        foreach (UltraGridRow ultRow in ultChildBand.Rows)
                        {
                            if (ultRow.VisibleIndex >= 0)
                            {
                                // Despite the names, this keeps the smallest visible index, so the
                                // top visible child is returned. The row itself is returned when
                                // no child is visible or on any error.
                                if (0 > maxVisibleRow || ultRow.VisibleIndex < maxVisibleRow)
                                {
                                    maxVisibleRow = ultRow.VisibleIndex;
                                    maxRow = ultRow;
                                }

                            }
                        }

                        return (0 > maxVisibleRow || null == maxRow) ? activeRow : maxRow;
                    }
                }
                return activeRow;
            }
            catch (Exception err)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, err, CatError);
                return activeRow;
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - GetUppermostChildRowWithinGroupByRow", CatFinish);
            }
        }

        private UltraGridRow GetUndermostChildRowWithinGroupByRow(UltraGridRow activeRow)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - GetUndermostChildRow", CatEnter);
                if (activeRow is UltraGridGroupByRow
                && null != activeRow.ChildBands
                && 0 < activeRow.ChildBands.Count)
                {
                    UltraGridChildBand ultChildBand = activeRow.ChildBands[0];
                    if (null != ultChildBand.Rows)
                    {
                        Int32 maxVisibleRow = -1;
                        UltraGridRow maxRow = null;

                        foreach (UltraGridRow ultRow in ultChildBand.Rows)
                        {
                            if (ultRow.VisibleIndex >= 0)
                            {
                                // Keeps the largest visible index, so the bottom visible child is
                                // returned.
                                if (ultRow.VisibleIndex > maxVisibleRow)
                                {
                                    maxVisibleRow = ultRow.VisibleIndex;
                                    maxRow = ultRow;
                                }

                            }
                        }

                        return (0 > maxVisibleRow || null == maxRow) ? activeRow : maxRow;
                    }
                }
                return activeRow;
            }
            catch (Exception err)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, err, CatError);
                return activeRow;
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - GetUndermostChildRow", CatFinish);
            }
        }

        /// <summary>
        /// Chooses the compound after returning to the main tab. It is cleared when no compounds
        /// pass the filter and kept if it is still displayed. Otherwise the leftmost visible
        /// compound column (flat) or the top visible analyte child of the current sample (detail)
        /// is used.
        /// </summary>
        private void FindCompoundKey()
        {
            // If no compound is available, no default compound is selected
            if (m_dataNavigator.GetFilteredCompounds().Length == 0)
            {
                // An empty key clears the current compound.
                m_dataNavigator.CompoundKey = new CompoundKey();
                return;
            }

            // keep the current compound if it is displayed
            foreach (CompoundKey ck in this.GetDisplayedCompoundKeys())
            {
                if (ck.Equals(m_dataNavigator.CompoundKey))
                {
                    return;
                }
            }

            // Without a batch band, or in the single-analyte view, the current compound is left as
            // it is.
            if (!this.DisplayLayout.Bands.Exists(QuantSchema.BatchTableName))
                return;

            if (this.SingleCompoundView)
                return;

            if (DisplayMode != Icpms.DataAnalysis.DisplayMode.Detail)
            {
                UltraGridColumn theLeftColumn = null;
                CompoundKey ck = new CompoundKey();
                // In the flat view, all compound columns sit in the batch band.
                foreach (UltraGridColumn column in this.DisplayLayout.Bands[QuantSchema.BatchTableName].Columns)
                {
                    if (column.Hidden)
                        continue;
                    FlatTablePropertyDescriptor fptor = column.PropertyDescriptor as FlatTablePropertyDescriptor;
                    // Batch-group columns carry no compound, so only compound columns count.
                    if (null == fptor || fptor.GroupName == QuantSchema.BatchTableName)
                        continue;
                    // A positive comparison means the column is further right than the current
                    // pick, so the leftmost one is kept.
                    if (null == theLeftColumn || (0 < FlatView.CompareVisiblePosition(theLeftColumn, column)))
                    {
                        theLeftColumn = column;
                        ck = fptor.RowPath.CompoundKey;
                    }
                }
                if (null != theLeftColumn)
                {
                    m_dataNavigator.CompoundKey = ck;
                    return;
                }
            }
            else
            {
                UltraGridRow selectedRow = null;

                foreach (UltraGridRow row in Rows)
                {
                    DataRowView eachRow = row.ListObject as DataRowView;
                    QuantitationDataSet.BatchRow batchRow = null == eachRow ? null : eachRow.Row as
                        QuantitationDataSet.BatchRow;

                    // Finds the grid row of the current navigator sample; if several match, the
                    // last one is used.
                    if (null != batchRow && batchRow.BatchID == m_dataNavigator.BatchId
                        && batchRow.SampleID == m_dataNavigator.SampleId)
                    {
                        selectedRow = row;
                    }
                }

                if (null == selectedRow)
                {
                    return;
                }

                UltraGridRow theLeftMostRow = null;

                // Only the analyte relation's child rows are considered, so ISTD child rows are
                // skipped.
                foreach (UltraGridChildBand childBand in selectedRow.ChildBands)
                {
                    if (childBand.Key != QuantSchema.RelationFkBatchTargetCompound)
                    {
                        continue;
                    }

                    foreach (UltraGridRow childRow in childBand.Rows)
                    {
                        if (childRow.VisibleIndex >= 0)
                        {
                            if (null == theLeftMostRow || 0 < CompareVisibleRowPosition(theLeftMostRow, childRow))
                            {
                                theLeftMostRow = childRow;
                            }
                        }
                    }
                }

                if (null == theLeftMostRow)
                {
                    return;
                }

                DataRowView eachChildRow = theLeftMostRow.ListObject as DataRowView;
                QuantitationDataSet.TargetCompoundRow targetCompoundRow = null == eachChildRow ? null : eachChildRow.Row as QuantitationDataSet.TargetCompoundRow;

                if (null == targetCompoundRow)
                {
                    return;
                }

                m_dataNavigator.CompoundKey = new CompoundKey(targetCompoundRow);


            }
        }

        /// <summary>
        /// The result is negative when r1 is above r2, positive when it is below, and zero for the
        /// same position.
        /// </summary>
        private static Int32 CompareVisibleRowPosition(UltraGridRow r1, UltraGridRow r2)
        {
            // For example, visible indexes 3 and 7 give -4, so r1 is above r2.
            return r1.VisibleIndex - r2.VisibleIndex;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Shift+Left/Right moves between compounds and never reaches the base key handling; at
            // either end the key is ignored.
            if (e.Shift && e.KeyCode == Keys.Right)
            {
                if (!this.DataNavigator.HasNextCompoundKey())
                    return;

                this.DataNavigator.GotoNextCompoundKey();
            }
            else if (e.Shift && e.KeyCode == Keys.Left)
            {
                if (!this.DataNavigator.HasPrevCompoundKey())
                    return;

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
            // The dialogs for these columns replace in-cell editing, and the cell is deselected
            // afterwards.
            if (e.Cell.Column.PropertyDescriptor.Name == DilutionPropertyDescriptor.ColName)
            {
                OnDoubleClickDilutionCell(e);
                e.Cell.Selected = false;
            }
            else if (e.Cell.Column.PropertyDescriptor.Name == Schema.Batch.ReportedElements ||
                e.Cell.Column.PropertyDescriptor.Name == "ReportedElementsWrapper")
            {
                OnDoubleClickReportedElementsCell(e);
                e.Cell.Selected = false;
            }
        }

        protected override void OnClickCellButton(CellEventArgs e)
        {
            base.OnClickCellButton(e);
            // Only the ISTD concentration column's cell button opens a dialog.
            if (e.Cell.Column.PropertyDescriptor.Name == ISTDConcentrationPropertyDescriptor.ColName)
            {
                OnClickISTDConcCellButton(e);
            }
        }


        private void OnClickISTDConcCellButton(CellEventArgs e)
        {
            if (!IsISTDConcEditable(e.Cell))
                return;

            DataRowView rowView = e.Cell.Row.ListObject as DataRowView;
            QuantDataSet.BatchRow batchRow = rowView == null ? null : rowView.Row as QuantDataSet.BatchRow;
            if (null == batchRow)
                return;
            // The dialog is shown only when the sample has at least one used ISTD compound.
            if (!BatchRowIstdExistChecker(batchRow))
            {
                UiUtilities.ShowMessage(this, Properties.Resources.Msg_NoIstd, null, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (SetIstdConcDialog dialog = new SetIstdConcDialog(m_dataNavigator.PresentationState, batchRow))
            {
                using (new ControlHelpMap(dialog, 25139))
                {
                    if (DialogResult.OK != dialog.ShowDialog(this))
                        return;

                    // The dialog gives concentrations keyed by compound ID and one level for the
                    // sample.
                    Dictionary<Int16, Object> dict = dialog.GetISTDConc();
                    Int32 batchLevel = dialog.GetISTDConcLevel();
                    Int16 batchID = batchRow.BatchID;
                    Int16 sampleID = batchRow.SampleID;
                    List<IDValue> list = new List<IDValue>();
                    List<AppCommandBase> commandList = new List<AppCommandBase>();

                    // DBNull concentrations are sent as null, which clears that compound's value.
                    foreach (Int16 compoundID in dict.Keys)
                    {
                        Object value = dict[compoundID];
                        if (value is DBNull)
                            value = null;
                        list.Add(new IDValue(compoundID, value));
                    }

                    commandList.Add(new CmdIcpSetTargetCompoundAttributes(m_dataNavigator.PresentationState.Context,
                        batchID, sampleID,
                        list.ToArray(), Schema.TargetCompound.ISTDConcentration));

                    // Concentrations and the chosen level go in one execution.
                    commandList.Add(new CmdSetSampleAttribute(m_dataNavigator.PresentationState.Context,
                        batchID, sampleID, Schema.Batch.ISTDConcLevel, batchLevel));

                    Exception ex;
                    if (!CmdUtils.ExecuteCommand(commandList.ToArray(), m_dataNavigator, out ex) && null != ex)
                    {
                        UiUtilities.ShowExceptionMessage(this, ex);
                    }
                }
            }
        }

        private Boolean BatchRowIstdExistChecker(QuantDataSet.BatchRow batchRow)
        {
            // Only compounds that are both used in FQ and flagged as ISTD count; a null flag
            // counts as false.
            foreach (QuantDataSet.TargetCompoundRow dataRow in batchRow.GetTargetCompoundRows())
            {
                if (!dataRow.IsFQUsedFlagNull() && dataRow.FQUsedFlag)
                {
                    if (!dataRow.IsISTDFlagNull() && dataRow.ISTDFlag) return true;
                }
            }
            return false;
        }

        private void OnDoubleClickDilutionCell(DoubleClickCellEventArgs e)
        {
            if (!IsDilutionEditable(e.Cell))
                return;

            DataRowView rowView = e.Cell.Row.ListObject as DataRowView;
            QuantDataSet.BatchRow batchRow = rowView == null ? null : rowView.Row as QuantDataSet.BatchRow;
            if (null == batchRow)
                return;

            using (DilutionFactorDialog dialog = new DilutionFactorDialog(DilutionFactorDialog.ApplicationType.IcpQuant, batchRow))
            {
                using (new ControlHelpMap(dialog, 25138))
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                        return;

                    // All changes run in one execution: four sample values, plus one multiplier
                    // update across every compound of the sample.
                    DilutionFactorDialog.DilutionInfo dilutionInfo = dialog.Results;
                    List<AppCommandBase> cmds = new List<AppCommandBase>();
                    Int16 batchid = batchRow.BatchID;
                    Int16 sampleid = batchRow.SampleID;

                    List<Int16> compoundIDlist = new List<Int16>();
                    QuantDataSet.TargetCompoundRow[] tcRows = batchRow.GetTargetCompoundRows();
                    // The multiplier is reset for each distinct compound of the sample; duplicate
                    // compound IDs are skipped.
                    if (tcRows.Length != 0)
                    {
                        foreach (QuantDataSet.TargetCompoundRow tcRow in tcRows)
                        {
                            if (!compoundIDlist.Contains(tcRow.CompoundID))
                            {
                                compoundIDlist.Add(tcRow.CompoundID);
                            }
                        }
                    }

                    //Edit Dilution Factors, Sample Amount Analyzed, and Final Volume and set multiplier to default.
                    cmds.Add(new CmdSetSampleAttribute(m_dataNavigator.PresentationState.Context,
                        batchid, sampleid, Schema.Batch.TotalDilution, dilutionInfo.TotalDilution));
                    cmds.Add(new CmdSetSampleAttribute(m_dataNavigator.PresentationState.Context,
                        batchid, sampleid, Schema.Batch.TotalSampleAmount, dilutionInfo.TotalSampleAmount));
                    cmds.Add(new CmdSetSampleAttribute(m_dataNavigator.PresentationState.Context,
                        batchid, sampleid, Schema.Batch.SampleAmount, dilutionInfo.SampleAmount));
                    cmds.Add(new CmdSetSampleAttribute(m_dataNavigator.PresentationState.Context,
                        batchid, sampleid, Schema.Batch.Dilution, dilutionInfo.Dilution));
                    cmds.Add(new CmdIcpSetTargetCompoundAttributes(m_dataNavigator.PresentationState.Context,
                        batchid, new short[] { sampleid }, compoundIDlist.ToArray(), false,
                        new NameValue[] { new NameValue(Schema.TargetCompound.Multiplier, dilutionInfo.Multiplier) }));
                    Exception ex;
                    if (!CmdUtils.ExecuteCommand(cmds.ToArray(), m_dataNavigator, out ex) && null != ex)
                    {
                        UiUtilities.ShowExceptionMessage(this, ex);
                    }
                }
            }
        }

        private void OnDoubleClickReportedElementsCell(DoubleClickCellEventArgs e)
        {

            DataRowView rowView = e.Cell.Row.ListObject as DataRowView;
            QuantDataSet.BatchRow batchRow = rowView == null ? null : rowView.Row as QuantDataSet.BatchRow;
            if (null == batchRow)
                return;

            // With no target compounds in the current tab there is nothing to choose, so no dialog
            // opens.
            if (DataNavigator.GetAllTargetCompoundsInCrntTab().Count <= 0)
                return;

            // The cell's bounds are converted from its control's coordinates to screen
            // coordinates.
            UIElement cellElement = e.Cell.GetUIElement();

            Rectangle curCellBounds = cellElement.Rect;
            Rectangle cellBoundsInScreen = cellElement.Parent.Control.RectangleToScreen(curCellBounds);
            ShowSelectREDialogMethod callBack = new ShowSelectREDialogMethod(this.ShowSelectREDialog);
            // The dialog is deferred until the double-click has been handled, using the cell's
            // screen bounds captured now.
            this.BeginInvoke(callBack, new object[] { batchRow, cellBoundsInScreen });
        }

        private delegate void ShowSelectREDialogMethod(QuantDataSet.BatchRow batchRow, Rectangle cellBounds);
        private void ShowSelectREDialog(QuantDataSet.BatchRow batchRow, Rectangle cellBounds)
        {
            // A new dialog is built on every double-click and receives the grid, the sample row
            // and the cell's screen bounds.
            SelectReportElementsDialog dialog = new SelectReportElementsDialog();

            dialog.SetDataItems(this, batchRow, cellBounds);

            // The dialog is modeless and shown with this control as owner.
            dialog.Show(this);
        }

        #endregion ultra event handlers

        #endregion overrides
    }
}
