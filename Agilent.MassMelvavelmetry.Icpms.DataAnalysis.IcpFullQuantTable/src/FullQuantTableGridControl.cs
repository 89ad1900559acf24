/*
 * Grid control that shows and edits the quantitation method tables in one of three modes:
 * batch-wide settings, target compounds, or ISTD rows. SetPresentationState subscribes it to state
 * and method-state events. When a load, import, reset or batch attribute command starts, it
 * suspends its data bindings. When that work ends, it rebuilds or reinitializes the bound view,
 * queued on the message loop during data processing, and refreshes the row filters. Cell edits do
 * not write straight to the data: OnBeforeCellUpdate cancels the grid's own update, validates the
 * value and issues commands through the presentation state, and fill down, fill across,
 * header-click fill, multiply and delete follow the same validate-then-command path. Clicking the
 * header of certain columns selects all their visible cells and stores the column key, so the next
 * cell update is applied to every visible row of that column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using CmdSetTargetCompound = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CmdSetMethodTargetCompoundAttribute;
using CompoundRow = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow;
using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class FullQuantTableGridControl : GridControlBase
    {
        /// <summary>
        /// Trace category strings. CatEnter, CatFinish and CatError are passed as the category
        /// argument of Trace.WriteLineIf by the handlers below, so entry, exit and error lines
        /// carry their own prefix.
        /// </summary>
        const string CatBase = "FullQuanttableGridControl";
        const string CatEnter = "[ENTER] " + CatBase;
        const string CatFinish = "[FINISH] " + CatBase;
        const string CatError = "[ERROR] " + CatBase;
        const string CatVerbose = "[VERBOSE] " + CatBase;
        /// <summary>
        /// Category keys for the outlier settings. OnFQOutlierEnabledChange matches e.Category
        /// against them, and ImportMethod reads the stored flag for each from
        /// WorktableConfiguration, so both places must use the same four strings.
        /// </summary>
        const string QC1Category = "QCLevel1";
        const string QC2Category = "QCLevel2";
        const string QC3Category = "QCLevel3";
        const string BlankConcCategory = "BlankConcCheck";
        /// <summary>
        /// Format for an ISTD shown by retention time; a retention time of 1.5 formats as
        /// RT&lt;1.5&gt;. Value.ToString produces this text, and ChangeISTDMZverName rebuilds it to
        /// match a chosen entry back to its ISTD row.
        /// </summary>
        internal const string RTAccessor = "RT<{0}>";
        /// <summary>
        /// Default sort for bands outside Chromatogram mode. ResetSort sets each column that exists
        /// in the band to ascending, in this array order.
        /// </summary>
        static readonly string[] defaultSortColumns = {
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MZ,
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.TuneStep,
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CompoundName,
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MethodRetentionTime };
        /// <summary>
        /// Static, so shared by every instance of the control. A TuneStep header click sets it, and
        /// the next OnAfterSortChange on a band with an MZ column consumes it and adds MZ as an
        /// ascending sort.
        /// </summary>
        static bool TuneStepClickSorted = false;
        /// <summary>
        /// Null until SetPresentationState runs. IsEditable checks this field and
        /// GetCurrentAnalysisMode checks m_methodState before use.
        /// </summary>
        PresentationState m_state;
        EditMethodState m_methodState;
        /// <summary>
        /// Column visibility configuration, created in the constructor and disposed in Dispose.
        /// Each view swap calls ReadVisibleColumns(false) on it before the new view is bound.
        /// </summary>
        FullQuantTableConfig m_config;
        /// <summary>
        /// Whether the analyte column headers stay fixed. It is read from MethodTableConfiguration
        /// only in target compound mode and written back there by OnMethodEditingEnding.
        /// </summary>
        bool m_lockAnalyteTableColumn;
        FQTableViewMode m_mode;
        /// <summary>
        /// True between SuspendBindings and ResumeBindings. It keeps SuspendBindings from running
        /// twice in a row and is exposed through IsSuspending.
        /// </summary>
        bool m_suspendBindings;
        ToolbarsManagerBase m_toolbarsMgr;
        /// <summary>
        /// Set by OnCellDataError and cleared when edit mode begins. OnToolExecuting cancels a
        /// toolbar tool while it is set.
        /// </summary>
        bool m_cellEditError;
        /// <summary>
        /// Last task mode reported by OnEditMethodTaskChangeInfo. DataProcessing makes view
        /// rebuilds and standard data reopening go through BeginInvoke instead of running at once.
        /// </summary>
        MethodEditTaskMode m_currentTask;
        /// <summary>
        /// True only while Paste runs, so OnBeforeCellUpdate writes each pasted value to its own
        /// cell even when a header column is selected.
        /// </summary>
        bool m_pasting;
        /// <summary>
        /// QC display flags read by SetOutlierLevelColumnsDisplay. When m_qcCheckOn is true every
        /// QC and blank reference column and group is hidden; otherwise each level flag shows its
        /// own column.
        /// </summary>
        bool m_qcCheckOn;
        bool m_qcLevel1CheckOn;
        bool m_qcLevel2CheckOn;
        bool m_qcLevel3CheckOn;
        bool m_blankLevelCheckOn;
        /// <summary>
        /// Key of the column whose header was last clicked to select all its cells. A non-empty
        /// value makes the next cell update fill every visible row of that column. It is cleared
        /// after that fill, after Paste, and when a cell is deactivated outside a header click.
        /// </summary>
        private string m_headerColumnName;
        /// <summary>
        /// True while ClickHeaderAction changes the selection. OnInformMethodNavigateChange and
        /// OnBeforeCellDeactivate return early while it is set, so the bulk selection raises no
        /// navigation and does not end header mode.
        /// </summary>
        private bool m_headerClicking;

        public FullQuantTableGridControl(FQTableViewMode mode)
        {
            // Only the target compound mode takes the stored column lock; the batch and ISTD modes
            // always start unlocked.
            m_mode = mode;
            if (m_mode == FQTableViewMode.FQTargetCompound)
                m_lockAnalyteTableColumn = MethodTableConfiguration.FixAnalyteColumns;
            else
                m_lockAnalyteTableColumn = false;
            InitializeComponent();
            this.DisplayLayout.Override.TipStyleCell = TipStyle.Show;
            // The config is created and reset to defaults here, but no view is bound until
            // SetPresentationState supplies the state.
            m_config = new FullQuantTableConfig(this);
            m_config.SetDefault(false);
        }

        ~FullQuantTableGridControl()
        {
        }

        /// <summary>
        /// The bound view is detached from the grid before it is disposed, so the grid never holds
        /// a disposed source. Then the state, method state and toolbar subscriptions are removed,
        /// so those longer-lived objects stop referencing this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.DataSource is IDisposable)
                {
                    IDisposable disp = this.DataSource as IDisposable;
                    // DataSource is cleared first so the grid unbinds while the view can still
                    // answer it.
                    this.DataSource = null;
                    disp.Dispose();
                }
                if (m_config != null)
                {
                    m_config.Dispose();
                    m_config = null;
                }
                if (m_state != null) 
                {
                    // Delegates built from the same method and target compare equal, so each -=
                    // removes the subscription that SetPresentationState added with +=.
                    m_state.Context.CommandStart -= new CommandEventHandler(OnCommandStart);
                    m_state.Context.CommandEnd -= new CommandEventHandler(OnCommandEnd);
                    m_state.ResetMethodStart -= new EventHandler(OnResetMethodStart);
                    m_state.ResetMethodEnd -= new EventHandler(OnResetMethodEnd);
                    m_state.MethodDataOpening -= new EventHandler(OnMethodDataOpening);
                    m_state.MethodDataOpened -= new EventHandler(OnMethodDataOpened);
                    m_state.LoadAnalyteStart -= new EventHandler(OnLoadAnalyteStart);
                    m_state.LoadAnalyteEnd -= new EventHandler(OnLoadAnalyteEnd);
                    m_state.UpdateAnalyteListStart -= new EventHandler(OnUpdateAnalyteListStart);
                    m_state.UpdateAnalyteListEnd -= new EventHandler(OnUpdateAnalyteListEnd);
                    m_state.ImportMethodStart -= new EventHandler(OnImportMethodStart);
                    m_state.ImportMethodEnd -= new EventHandler(OnImportMethodEnd);
                    m_state.ImportCSCalibStart -= new EventHandler(OnImportCSCalibStart);
                    m_state.ImportCSCalibEnd -= new EventHandler(OnImportCSCalibEnd);
                    m_state.MethodEditingEnding -= new EventHandler(OnMethodEditingEnding);
                    m_state = null;
                }
                if (m_methodState != null)
                {
                    m_methodState.IcpHighlightMethodInfo -= new EventHandler<IcpHighlightMethodInfoEventArgs>(OnIcpHighlightMethodInfo);
                    m_methodState.EditMethodTaskChangeInfo -= new EventHandler<EditMethodTaskModeChangeInfoEventArgs>(OnEditMethodTaskChangeInfo);
                    m_methodState.FQOutlierEnabledChange -= new EventHandler<FQOutlierEnabledChangeEventArgs>(OnFQOutlierEnabledChange);
                    m_methodState = null;
                }
                if (m_toolbarsMgr != null)
                {
                    m_toolbarsMgr.ToolExecuting -= new CancelEventHandler(OnToolExecuting);
                    m_toolbarsMgr = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        /// <summary>
        /// Wires this control to the given state. Fifteen state and context events and three method
        /// state events feed the handlers below, and then the first view for the mode is bound.
        /// Each call adds the handlers again without removing those of an earlier state, and
        /// Dispose removes them only from the state held last.
        /// </summary>
        public void SetPresentationState(PresentationState state)
        {
            m_state = state;
            // m_methodState is set before the view is chosen, because SetViewMode reads the
            // analysis mode through GetCurrentAnalysisMode, which returns empty while this field
            // is null.
            m_methodState = state.EditMethodState;
            m_state.Context.CommandStart += new CommandEventHandler(OnCommandStart);
            m_state.Context.CommandEnd += new CommandEventHandler(OnCommandEnd);
            m_state.ResetMethodStart += new EventHandler(OnResetMethodStart);
            m_state.ResetMethodEnd += new EventHandler(OnResetMethodEnd);
            m_state.MethodDataOpening += new EventHandler(OnMethodDataOpening);
            m_state.MethodDataOpened += new EventHandler(OnMethodDataOpened);
            m_state.LoadAnalyteStart += new EventHandler(OnLoadAnalyteStart);
            m_state.LoadAnalyteEnd += new EventHandler(OnLoadAnalyteEnd);
            m_state.UpdateAnalyteListStart += new EventHandler(OnUpdateAnalyteListStart);
            m_state.UpdateAnalyteListEnd += new EventHandler(OnUpdateAnalyteListEnd);
            m_state.ImportMethodStart += new EventHandler(OnImportMethodStart);
            m_state.ImportMethodEnd += new EventHandler(OnImportMethodEnd);
            m_state.ImportCSCalibStart += new EventHandler(OnImportCSCalibStart);
            m_state.ImportCSCalibEnd += new EventHandler(OnImportCSCalibEnd);
            m_state.MethodEditingEnding += new EventHandler(OnMethodEditingEnding);
            m_methodState.IcpHighlightMethodInfo += new EventHandler<IcpHighlightMethodInfoEventArgs>(OnIcpHighlightMethodInfo);
            m_methodState.EditMethodTaskChangeInfo += new EventHandler<EditMethodTaskModeChangeInfoEventArgs>(OnEditMethodTaskChangeInfo);
            m_methodState.FQOutlierEnabledChange += new EventHandler<FQOutlierEnabledChangeEventArgs>(OnFQOutlierEnabledChange);      

            switch(m_mode)
            {   
                // The batch view is bound directly and shown as a single band. The compound and
                // ISTD modes go through SetViewMode, which picks a flat or hierarchical view from
                // the analysis mode.
                case FQTableViewMode.FQBatch:
                    FQTableViewBase view = new FQBatchView(this);
                    if (view != null)
                    {
                        m_config.ReadVisibleColumns(false);
                        this.DataSource = view;
                    }
                    this.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
                    break;
                 case FQTableViewMode.FQTargetCompound:
                    this.SetViewMode(false);
                    break;
                case FQTableViewMode.FQIstd:
                    this.SetViewMode(false);
                    break;
            }       
        }
        /// <summary>
        /// Shows row index numbers only for the compound and ISTD tables. Filtered-out rows are
        /// hidden, cells and rows allow extended selection, and column and group moving are
        /// disabled. The batch table is drawn without a border and the others with a solid one.
        /// </summary>
        public override void SetDefaultBehavior()
        {
            base.SetDefaultBehavior();
            if (m_mode != FQTableViewMode.FQBatch)
                this.DisplayLayout.Override.RowSelectorNumberStyle = Infragistics.Win.UltraWinGrid.RowSelectorNumberStyle.RowIndex;
            this.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            this.DisplayLayout.Override.DefaultColWidth = 0; 
            this.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            this.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.DisplayLayout.Override.AllowGroupMoving = AllowGroupMoving.NotAllowed;
            this.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            if (m_mode == FQTableViewMode.FQBatch)
                this.DisplayLayout.BorderStyle = UIElementBorderStyle.None;
            else
                this.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
        }

        /// <summary>
        /// Binds the view that fits the analysis mode: Chromatogram needs the hierarchical
        /// FQChromatoView, and any other mode needs the flat FQTargetCompoundView. A new view is
        /// built when none is bound, when the bound one has the wrong shape, or when reset is true.
        /// Otherwise the current view stays, is not reinitialized, and only the layout style is
        /// reapplied.
        /// </summary>
        void SetViewMode(bool reset)
        {
            FQTableViewBase view = null;
            FQTableViewBase oldView = this.DataSource as FQTableViewBase;
            // GetCurrentAnalysisMode returns String.Empty before SetPresentationState, so the
            // method returns here without binding anything.
            string mode = this.GetCurrentAnalysisMode;
            if ( mode == String.Empty )
                return;
            if (mode == AnalysisMode.Chromatogram.ToString())
            {
                // A flat old view must be replaced, because Chromatogram mode needs the
                // hierarchical view.
                if (oldView == null || (oldView != null && oldView.IsFlat || reset))
                    view = new FQChromatoView(this);
            }
            else
            {
                // Because && binds tighter than ||, this reads: no old view, or the old view is
                // hierarchical, or reset. Example: a bound flat view with reset false is kept.
                if (oldView == null || (oldView != null && !oldView.IsFlat || reset))
                    view = new FQTargetCompoundView(this);
            }
            if (view != null)
            {
                // Column visibility is read before binding, so the new columns start with the
                // stored visibility. Initialize runs only after the view is the DataSource, and
                // then the filter state is refreshed and the band filters are rebuilt for the new
                // bands.
                m_config.ReadVisibleColumns(false);
                this.DataSource = view;
                view.Initialize();
                this.RefreshFilters();
                this.SetupFilters();
            }

            if (mode == AnalysisMode.Chromatogram.ToString())
            {
                this.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.MultiBand;
                this.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Vertical;
                // The fixed header setting is reapplied after every switch, since a new layout
                // does not carry it over from the old view.
                this.DisplayLayout.UseFixedHeaders = m_lockAnalyteTableColumn;
            }
            else
            {
                this.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
                this.DisplayLayout.UseFixedHeaders = m_lockAnalyteTableColumn;
            }
            // The old view is disposed only if it was replaced, and only after the grid has moved
            // to the new one. When the view was kept, ReferenceEquals is true and it stays alive.
            if (oldView != null && (!Object.ReferenceEquals(oldView, this.DataSource)))
                oldView.Dispose();
        }

        /// <summary>
        /// Queues SetViewMode on the control's thread with BeginInvoke, so it runs only after the
        /// current event handler has returned. ImportMethod takes this path while the task mode is
        /// DataProcessing.
        /// </summary>
        void SetAsyncViewMode(bool reset)
        {
            SetAsyncChromViewModeCallBack method = new SetAsyncChromViewModeCallBack(this.SetViewMode);
            this.BeginInvoke(method, new object[] { reset });
        }

        /// <summary>
        /// Queued form of _SetChromViewMode. ImportMethod uses it when the analysis mode is
        /// Chromatogram during DataProcessing.
        /// </summary>
        void SetAsyncChromViewMode(bool reset)
        {
            SetAsyncChromViewModeCallBack method = new SetAsyncChromViewModeCallBack(this._SetChromViewMode);
            this.BeginInvoke(method, new object[] { reset });
        }

        /// <summary>
        /// Delegate types for the BeginInvoke calls; all three have the same bool reset signature.
        /// </summary>
        delegate void SetAsyncViewModeCallBack(bool reset);
        delegate void SetAsyncChromViewModeCallBack(bool reset);
        delegate void SetAsyncBatchViewModeCallBack(bool reset);

        /// <summary>
        /// Same steps as SetViewMode for Chromatogram mode, without checking the analysis mode
        /// again.
        /// </summary>
        void _SetChromViewMode(bool reset)
        {
            FQTableViewBase view = null;
            FQTableViewBase oldView = this.DataSource as FQTableViewBase;
            // A view is replaced when none is bound, when the bound one is flat, or when reset is
            // true. The multi-band vertical layout is set either way.
            if (oldView == null || (oldView != null && oldView.IsFlat || reset))
                view = new FQChromatoView(this);
            if (view != null)
            {
                m_config.ReadVisibleColumns(false);
                this.DataSource = view;
                view.Initialize();
                this.RefreshFilters();
                this.SetupFilters();
            }

            this.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.MultiBand;
            this.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Vertical;
            this.DisplayLayout.UseFixedHeaders = m_lockAnalyteTableColumn;

            if (oldView != null && (!Object.ReferenceEquals(oldView, this.DataSource)))
                oldView.Dispose();
        }

        /// <summary>
        /// Queued form of SetBatchViewMode, used by SetGlobalView during DataProcessing.
        /// </summary>
        void SetAsyncBatchViewMode(bool reset)
        {
            SetAsyncBatchViewModeCallBack method = new SetAsyncBatchViewModeCallBack(this.SetBatchViewMode);
            this.BeginInvoke(method, new object[] { reset });
        }

        /// <summary>
        /// With reset, a fresh FQBatchView is bound and the old one is disposed after the swap.
        /// Without reset, the bound view is reinitialized in place and no new view is made. Filters
        /// are set up in both cases.
        /// </summary>
        void SetBatchViewMode(bool reset)
        {
            FQBatchView view = null;
            FQBatchView oldView = this.DataSource as FQBatchView;
            if (reset)
            {
                view = new FQBatchView(this);               
            }
            else
            {
                oldView.Initialize();                
            }
            if (view != null)
            {
                m_config.ReadVisibleColumns(false);
                this.DataSource = view;
                view.Initialize();
                this.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            }
            this.SetupFilters();
            if (oldView != null && (!Object.ReferenceEquals(oldView, this.DataSource)))
                oldView.Dispose();
        }

        /// <summary>
        /// Rebuilds the row filter of the target compound band. All column filters are cleared, and
        /// the conditions for the mode are hung on the BatchID column's filter. Target compound
        /// mode uses CompoundFilterCondition and ISTD mode uses IstdCompoundFilterCondition, each
        /// followed by the used-flag and qualifier conditions. Batch mode gets no conditions, and
        /// the method does nothing when the band is absent.
        /// </summary>
        internal void SetupFilters()
        {
            if (!this.DisplayLayout.Bands.Exists(SchemaConsts.TargetCompoundTableName))
                return;
            UltraGridBand band = this.DisplayLayout.Bands[SchemaConsts.TargetCompoundTableName];
            // AllRowsInBand makes the same conditions apply to every row of the band, not to each
            // group of sibling rows separately.
            band.Override.RowFilterMode = Infragistics.Win.UltraWinGrid.RowFilterMode.AllRowsInBand;
            // Clearing first means that repeated calls after each view rebuild do not stack
            // duplicate conditions.
            band.ColumnFilters.ClearAllFilters();
            ColumnFilter filter = band.ColumnFilters[SchemaConsts.TargetCompoundBatchID];
            filter.FilterConditions.Clear();
            if (m_mode == FQTableViewMode.FQTargetCompound)
            {
                filter.FilterConditions.Add(new CompoundFilterCondition(this));
                filter.FilterConditions.Add(new FQUsedFlagFilterCondition(this));
                filter.FilterConditions.Add(new QualifierFlagFilterCondition(this));
            }
            else if (m_mode == FQTableViewMode.FQIstd)
            {
                filter.FilterConditions.Add(new IstdCompoundFilterCondition(this));
                filter.FilterConditions.Add(new FQUsedFlagFilterCondition(this));
                filter.FilterConditions.Add(new QualifierFlagFilterCondition(this));
            }
        }

        /// <summary>
        /// Suspends every currency manager in the control's binding context, so bound controls stop
        /// reacting while the data set is rebuilt. A second call before ResumeBindings returns at
        /// once.
        /// </summary>
        void SuspendBindings()
        {
            if (m_suspendBindings)
                return;
            m_suspendBindings = true;
            foreach (DictionaryEntry entry in this.BindingContext)
            {
                WeakReference weak = entry.Value as WeakReference;
                // Binding context entries hold weak references (Mono holds the managers directly),
                // and managers that were already
                // collected are skipped.
                if (weak == null || weak.IsAlive)
                {
                    // The value is either the weak reference's target or the entry itself;
                    // anything that is not a CurrencyManager is left alone.
                    CurrencyManager curMgr = (weak != null ? weak.Target : entry.Value) as CurrencyManager;
                    if ( curMgr != null)
                        curMgr.SuspendBinding();
                }
            }
        }

        /// <summary>
        /// Resumes every live currency manager and clears the flag. Unlike SuspendBindings it has
        /// no guard, so it also runs when nothing was suspended; ImportMethod and _AsyncOpenStdData
        /// call it unconditionally.
        /// </summary>
        void ResumeBindings()
        {
            foreach (DictionaryEntry entry in this.BindingContext)
            {
                WeakReference weak = entry.Value as WeakReference;
                if (weak == null || weak.IsAlive)
                {
                    CurrencyManager curMgr = (weak != null ? weak.Target : entry.Value) as CurrencyManager;
                    if (curMgr != null)
                        curMgr.ResumeBinding();
                }
            }
            m_suspendBindings = false;
        }

        /// <summary>
        /// Before a toolbar tool runs, a cell still in edit mode is committed. The tool is
        /// cancelled if the grid cannot leave edit mode, or if committing raised a cell data error,
        /// so the tool does not act on a value that failed to commit.
        /// </summary>
        void OnToolExecuting(object sender, CancelEventArgs e)
        {
            if ((this.CurrentState & UltraGridState.InEdit) != 0)
            {
                if (!this.PerformAction(UltraGridAction.ExitEditMode))
                {
                    e.Cancel = true;
                    return;
                }
                // CellEditError was cleared when edit mode began and is set by OnCellDataError
                // during the ExitEditMode above.
                if (this.CellEditError)
                    e.Cancel = true;
            }
        }

        internal PresentationState PresentationState
        {
            get
            {
                return m_state;
            }
        }

        internal FullQuantTableConfig Config
        {
            get
            {
                return m_config;
            }
        }

        internal FQTableViewMode GetTableViewMode
        {
            get
            {
                return m_mode;
            }
        }

        /// <summary>
        /// Setting the property fixes or unfixes the header of the group keyed by the target
        /// compound table name (the first such group in each band) and turns fixed headers on or
        /// off for the layout. The stored configuration changes only later, in
        /// OnMethodEditingEnding.
        /// </summary>
        internal bool LockAnalyteColumns
        {
            get
            {
                return m_lockAnalyteTableColumn;
            }
            set
            {
                m_lockAnalyteTableColumn = value;
                foreach (UltraGridBand band in this.DisplayLayout.Bands)
                {
                    foreach (UltraGridGroup group in band.Groups)
                    {
                        if (SchemaConsts.TargetCompoundTableName == group.Key)
                        {
                            group.Header.Fixed = value;
                            break;
                        }
                    }
                }
                this.DisplayLayout.UseFixedHeaders = value;
            }
        }

        /// <summary>
        /// Adds one calibration level to every top-level compound row. The level ID comes from the
        /// view's GetLevelID, and the level is named with its ID plus one, so ID 3 is named "4".
        /// The view is then reinitialized so the new level's columns appear, and the filters are
        /// rebuilt.
        /// </summary>
        internal void AddCalibrationRow()
        {
            FQTableViewBase view = this.DataSource as FQTableViewBase;
            if (view != null)
            {
                List<short> compoundIdList = new List<short>();
                // Compound IDs are collected before any command runs, so the row collection is not
                // walked while the commands change the bound data. Each top-level row must be
                // bound to a DataRowView with a CompoundID column.
                foreach( UltraGridRow row in this.DisplayLayout.Rows)
                {
                    DataRowView targetCompound = row.ListObject as DataRowView;
                    compoundIdList.Add(Convert.ToInt16(targetCompound[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CompoundID]));
                }

                int levelId = view.GetLevelID;
                foreach (short compoundId in compoundIdList )
                {
                    // Each compound gets two commands: one adds the level and one sets its
                    // LevelName. The name command relies on the level row the first command
                    // created.
                    this.ExecuteCmdUtil(new CmdAddMethodCalibration(m_state.Context, compoundId, (short)levelId));
                    this.ExecuteCmdUtil(new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CmdSetMethodCalibrationAttribute(m_state.Context,
                            compoundId, (short)levelId, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Calibration.LevelName, Convert.ToString(levelId + 1)));
                }
                view.Initialize();
            }  
            this.SetupFilters();
            this.RefreshFilters();
        }
        
        /// <summary>
        /// Removes the levels of the selected calibration columns from every top-level compound and
        /// renumbers the rest, so IDs stay consecutive from 0. Returns false without changes when
        /// no level column is selected or the band shows no levels. Example: levels 0 to 3 (named 1
        /// to 4) with level 1 selected leave 0, 2 and 3, which become IDs 0, 1 and 2 named 1, 2 and
        /// 3.
        /// </summary>
        internal bool DeleteCalibrationRow()
        {
            if (this.GetSelectedLevelIDs.Count == 0)
                return false;

            List<short> oldLevelList = this.GetCurrentLevelIDs;
            if (oldLevelList.Count == 0)
                return false;

            List<short> selectedLevelList = this.GetSelectedLevelIDs;
            if (selectedLevelList.Count == 0)
                return false;

            List<short> compoundIdList = new List<short>();

            foreach (UltraGridRow row in this.DisplayLayout.Rows)
            {
                compoundIdList.Add(Convert.ToInt16(row.Cells[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CompoundID].Value));
            }
            foreach (short compoundId in compoundIdList)
            {
                foreach (short levelId in selectedLevelList)
                {
                    // Every selected level is removed from every compound, so the level columns
                    // stay the same for all rows.
                    CmdRemoveMethodCalibration cmd = new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CmdRemoveMethodCalibration(this.m_state.Context, compoundId, levelId);
                    if (cmd != null)
                    {
                        Object cmdResult;
                        this.m_state.ExecuteCommand(this, cmd as ICommand, out cmdResult);
                    }
                }
            }

            // The Contains check keeps each remaining ID once. GetCurrentLevelNames lists one
            // entry per distinct level column key, so a level with several Calibration_N_* columns
            // appears more than once in oldLevelList.
            List<short> newlevelList = new List<short>();
            for (int i = 0; i < oldLevelList.Count; i++)
            {
                if (!selectedLevelList.Contains(oldLevelList[i]) && !newlevelList.Contains(oldLevelList[i]))
                    newlevelList.Add(oldLevelList[i]);
            }
            newlevelList.Sort();

            // The remaining levels are renumbered from 0 and renamed to their new number + 1.
            if (newlevelList.Count != 0)
            {
                foreach (short compoundId in compoundIdList)
                {
                    for (int i = 0; i < newlevelList.Count; i++)
                    {
                        // IDs are moved in ascending order. For distinct non-negative IDs, the
                        // target ID i is never larger than the level being moved, and no remaining
                        // level still holds it: lower remaining levels have already moved below i,
                        // and deleted ones are gone. Example: 2 becomes 1 only after 0 has stayed
                        // at 0.
                        int originalLevId = newlevelList[i];
                        int newLevelId = i;
                        CmdSetMethodCalibrationAttribute cmd = new CmdSetMethodCalibrationAttribute(m_state.Context, compoundId, (short)originalLevId, 
                            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Calibration.LevelID, (short)newLevelId);
                        if (cmd != null)
                        {
                            Object cmdResult;
                            this.m_state.ExecuteCommand(this, cmd as ICommand, out cmdResult);
                        }
                        // The rename addresses the level by its new ID, so it must follow the ID
                        // change above.
                        cmd = new CmdSetMethodCalibrationAttribute(m_state.Context, compoundId, (short)newLevelId,
                            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Calibration.LevelName, Convert.ToString(i + 1));
                        if (cmd != null)
                        {
                            Object cmdResult;
                            this.m_state.ExecuteCommand(this, cmd as ICommand, out cmdResult);
                        }
                    }
                }
            }
            else
            {
                // When every level was deleted, each compound gets a fresh level 0 named "1", so
                // no compound is left without a calibration level.
                foreach (short compoundId in compoundIdList)
                {
                    CmdAddMethodCalibration addCmd = new CmdAddMethodCalibration(m_state.Context, compoundId, (short)0);
                    CmdSetMethodCalibrationAttribute cmd = new CmdSetMethodCalibrationAttribute(m_state.Context, compoundId, (short)0,
                            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Calibration.LevelName, Convert.ToString(1));
                    if (addCmd != null)
                    {
                        Object cmdResult;
                        this.m_state.ExecuteCommand(this, addCmd as ICommand, out cmdResult);
                    }
                    if (cmd != null)
                    {
                        Object cmdResult;
                        this.m_state.ExecuteCommand(this, cmd as ICommand, out cmdResult);
                    }
                }
            }
            // The view is rebuilt so that the deleted levels' columns go, as AddCalibrationRow
            // rebuilds it for a new level.
            FQTableViewBase view = this.DataSource as FQTableViewBase;
            // Reinitializing the view drops the columns of the removed levels, and the filters are
            // then rebuilt for the new columns.
            if (view != null)
                view.Initialize();
            this.SetupFilters();
            this.RefreshFilters();
            return true;
        }   
    
        /// <summary>
        /// True when at least one selected cell lies in a Calibration_N_* column.
        /// </summary>
        internal bool CanDeleteCalibrationRow
        {
            get
            {
                return (GetSelectedLevelIDs.Count == 0 ? false : true);
            }
        }

        /// <summary>
        /// The multiply dialog is allowed only when the band has level columns and every selected
        /// cell is in one and the same Calibration_N_* column. A selection that spans two level
        /// columns or touches any other column returns false, and so does an empty selection, since
        /// columnKeys then stays empty.
        /// </summary>
        internal bool CanMultiplyConcDialog()
        {
            if (this.GetCurrentLevelNames.Count == 0)
                return false;
            List<string> columnKeys = new List<string>();
            foreach (UltraGridCell cell in this.Selected.Cells)
            {
                string[] keyItems = cell.Column.PropertyDescriptor.Name.Split('_');
                if (keyItems.Length != 3 || keyItems[0] != "Calibration")
                    return false;
                if (!columnKeys.Contains(cell.Column.PropertyDescriptor.Name))
                    columnKeys.Add(cell.Column.PropertyDescriptor.Name);
            }
            if (columnKeys.Count != 1)
                return false;
            return true;
        }

        /// <summary>
        /// Moves the ToolExecuting subscription from the old manager to the new one, so through
        /// this setter at most one manager cancels tools for this grid. Assigning null detaches the
        /// grid.
        /// </summary>
        internal ToolbarsManagerBase ToolbarsManager
        {
            set
            {
                if (m_toolbarsMgr != null)
                {
                    m_toolbarsMgr.ToolExecuting -= new CancelEventHandler(OnToolExecuting);
                }

                m_toolbarsMgr = value;

                if (m_toolbarsMgr != null)
                {
                    m_toolbarsMgr.ToolExecuting += new CancelEventHandler(OnToolExecuting);
                }
            }
        } 

        /// <summary>
        /// Empty until SetPresentationState has supplied the method state; callers such as
        /// SetViewMode treat the empty string as "no mode yet".
        /// </summary>
        internal string GetCurrentAnalysisMode
        {
            get
            {
                if (m_methodState == null)
                    return String.Empty;
                return m_methodState.GetAnalysisMode;
            }
        }

        public bool IsSuspending
        {
            get
            {
                return m_suspendBindings;
            }
        } 

        /// <summary>
        /// Reads the level names from the column keys of the target compound band. A key with three
        /// underscore-separated parts starting with Calibration yields its middle part, so
        /// Calibration_3_LevelConcentration gives "3". One entry is added per distinct key, so a
        /// level with two such columns appears twice. Returns an empty list when the band is
        /// absent.
        /// </summary>
        internal List<string> GetCurrentLevelNames
        {
            get
            {
                List<string> levelNameList = new List<string>();
                List<string> workList = new List<string>();

                if (!this.DisplayLayout.Bands.Exists(SchemaConsts.TargetCompoundTableName))
                    return levelNameList;

                // get level columns' names
                foreach (UltraGridColumn column in this.DisplayLayout.Bands[SchemaConsts.TargetCompoundTableName].Columns)
                {
                    if (column.Key.Split('_').Length == 3)
                        if (column.Key.Split('_')[0] == "Calibration")
                            if (!workList.Contains(column.Key))
                                workList.Add(column.Key);
                }
                // get level numbers' names
                foreach (string str in workList)
                {
                    levelNameList.Add(str.Split('_')[1]);
                }
                return levelNameList;
            }
        }

        /// <summary>
        /// Turns each level name into an ID by subtracting one, so name "3" becomes ID 2, and sorts
        /// the result. A middle key part that is not a number makes Convert.ToInt32 throw.
        /// </summary>
        internal List<short> GetCurrentLevelIDs
        {
            get
            {
                List<short> levelIDList = new List<short>();
                List<string> levelNameList = GetCurrentLevelNames;
                foreach (string str in levelNameList)
                {
                    int id = Convert.ToInt32(str) - 1;
                    levelIDList.Add(Convert.ToInt16(id)) ;
                }
                levelIDList.Sort();
                return levelIDList;
            }
        }

        /// <summary>
        /// Collects the distinct columns of the selected cells, keeps the Calibration_N_* ones and
        /// returns their level numbers minus one, sorted. Cells in Calibration_2_* and
        /// Calibration_4_* give 1 and 3. Each column counts once, however many of its cells are
        /// selected.
        /// </summary>
        internal List<short> GetSelectedLevelIDs
        {
            get
            {
                List<UltraGridColumn> selectedColumn = new List<UltraGridColumn>();
                foreach (UltraGridCell cell in this.Selected.Cells)
                {
                    if (!selectedColumn.Contains(cell.Column))
                        selectedColumn.Add(cell.Column);
                }
                List<UltraGridColumn> selectedLevelColumn = new List<UltraGridColumn>();
                foreach (UltraGridColumn column in selectedColumn)
                {
                    // is calibration table column
                    if (column.Key.Split('_').Length == 3)
                        if (column.Key.Split('_')[0] == "Calibration")
                            selectedLevelColumn.Add(column);
                }
                List<short> levelList = new List<short>();
                int delta = 1;
                foreach (UltraGridColumn column in selectedLevelColumn)
                {
                    int id = Convert.ToInt32(column.Key.Split('_')[1]) - delta;
                    levelList.Add(Convert.ToInt16(id));
                }
                levelList.Sort();
                return levelList;
            }
        }

        /// <summary>
        /// Commands are matched by type. Only batch attribute changes resume bindings here, and
        /// only ISTD, qualifier or unused-flag changes can alter which rows pass the filters.
        /// </summary>
        /// <summary>
        /// A method sample attribute command rewrites the batch-wide row the grid is bound to, so
        /// the bindings are suspended until OnCommandEnd resumes them.
        /// </summary>
        private void OnCommandStart(object sender, CommandEventArgs e)
        {
            if (e.Command is CmdSetMethodSampleAttributes)
            {
                SuspendBindings();
            }
        }

        private void OnCommandEnd(object sender, CommandEventArgs e)
        {           
            
            // Ends the suspension begun in OnCommandStart before anything reads the rewritten
            // data. For this command parameters[0] is the batch attribute name and parameters[1]
            // is its new value.
            if (e.Command is CmdSetMethodSampleAttributes)
            {
                ResumeBindings();
                Object[] parameters = e.Command.GetParameters();
                string attrName = parameters[0].ToString();
                if (attrName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.EnabledAnalysisMethods)
                {
                    // QC checking follows the enabled analysis methods, and its state decides
                    // whether the reference columns can show at all.
                    m_qcCheckOn = QCCheckOnObserver.IsCheckOn(parameters[1].ToString());
                    this.SetOutlierLevelColumnsDisplay();
                }
                else if (attrName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.AnalysisMode)
                {
                    // A new analysis mode can change the view shape, since Chromatogram is
                    // hierarchical. The compound views therefore go through SetViewMode, which
                    // replaces the view only when the shape differs, while the batch view is
                    // reinitialized in place.
                    if (m_mode != FQTableViewMode.FQBatch)
                        this.SetViewMode(false);
                    else
                    {
                        FQBatchView view = this.DataSource as FQBatchView;
                        if (view != null)
                        {
                            view.Initialize();
                        }
                        this.SetupFilters();
                    }
                }
                this.RefreshFilters();
            }
            else if (e.Command is CmdIntegrateIntegStandardDataForMethodDataSet)
            {
                // Standard data were integrated into the method data set, so the view is rebuilt
                // with reset; see OpenStdData.
                this.OpenStdData();
            }
            else if (e.Command is CmdSetTargetCompound)
            {
                // For a target compound attribute command, parameters[1] is the attribute name and
                // parameters[2] is the new value. Setting FQUsedFlag to true leaves the filters as
                // they are.
                Object[] parameters = e.Command.GetParameters();
                string attrName = parameters[1].ToString();
                if (attrName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDFlag ||
                    attrName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.QualifierFlag)
                    this.RefreshFilters();
                else if (attrName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.FQUsedFlag &&
                    !Convert.ToBoolean(parameters[2]))
                    this.RefreshFilters();
            }
        }

        /// <summary>
        /// Stores the new flag for the matching QC or blank category and reapplies column
        /// visibility. An unknown category returns without touching the display.
        /// </summary>
        void OnFQOutlierEnabledChange(object sender, FQOutlierEnabledChangeEventArgs e)
        {
            switch (e.Category)
            {
                case QC1Category:
                    m_qcLevel1CheckOn = e.NewValue;
                    break;
                case QC2Category:
                    m_qcLevel2CheckOn = e.NewValue;
                    break;
                case QC3Category:
                    m_qcLevel3CheckOn = e.NewValue;
                    break;
                case BlankConcCategory:
                    m_blankLevelCheckOn = e.NewValue;
                    break;
                default:
                    return;
            }
            this.SetOutlierLevelColumnsDisplay();
        }

        /// <summary>
        /// Reset, open, load, list update and import events come in start and end pairs. Each start
        /// handler only suspends bindings, and its end handler resumes them, either directly or
        /// through ImportMethod, and rebuilds the view.
        /// </summary>
        void OnResetMethodStart(object sender, System.EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "OnResetMethodStart"), CatEnter);
            //suspend bindings                
            this.SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "OnResetMethodStart"), CatFinish);
        }

        /// <summary>
        /// A reset rebuilds both the compound view and the batch view, since both reset flags are
        /// true.
        /// </summary>
        void OnResetMethodEnd(object sender, System.EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "OnResetMethodEnd"), CatFinish);
            //refresh data source            
            this.ImportMethod(true, true);
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "OnResetMethodEnd"), CatEnter);
        }

        void OnMethodDataOpening(object sender, System.EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "OnMethodDataOpening"), CatEnter);
            // suspend bindings                    
            this.SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "OnMethodDataOpening"), CatFinish);
        }

        /// <summary>
        /// Opening method data rebuilds the compound view but only reinitializes the batch view in
        /// place, because resetGlobal is false.
        /// </summary>
        void OnMethodDataOpened(object sender, System.EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "OnMethodDataOpened"), CatEnter);
            // resume bindings
            this.ImportMethod(true, false);
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "OnMethodDataOpened"), CatFinish);
        }

        void OnLoadAnalyteStart(object sender, System.EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "OnLoadAnalyteStart"), CatEnter);            
            this.SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "OnLoadAnalyteStart"), CatFinish);
        }

        /// <summary>
        /// Bindings resume first, so the view reads the loaded data. For the compound views,
        /// SetViewMode(false) builds and initializes a new view only when the shape must change;
        /// otherwise it only reapplies the layout style.
        /// </summary>
        void OnLoadAnalyteEnd(object sender, System.EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "OnLoadAnalyteEnd"), CatEnter);            
            this.ResumeBindings();

            if (m_mode != FQTableViewMode.FQBatch)
                this.SetViewMode(false);
            else
            {
                FQBatchView view = this.DataSource as FQBatchView;
                if (view != null)
                {
                    view.Initialize();
                }
                this.SetupFilters();
            }
            this.RefreshFilters();
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "PnLoadAnalyteEnd"), CatFinish);
        }

        void OnUpdateAnalyteListStart(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "OnUpdateAnalyteList"), CatEnter);
            this.SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "OnUpdateAnalyteList"), CatFinish);
        }

        /// <summary>
        /// Unlike OnLoadAnalyteEnd, this reinitializes the bound view in every mode, with no shape
        /// check.
        /// </summary>
        void OnUpdateAnalyteListEnd(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "OnUpdateAnalyteListEnd"), CatEnter);
            this.ResumeBindings();
            FQTableViewBase view = this.DataSource as FQTableViewBase;
            if (view != null)
                view.Initialize();
            this.SetupFilters();
 
            this.RefreshFilters();
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "OnUpdateAnalyteListEnd"), CatFinish);
        }

        void OnImportMethodStart(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "OnImportMethodStart"), CatEnter);
            SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "OnImportmethodStart"), CatFinish);
        }

        /// <summary>
        /// Method and calibration imports rebuild both views, as a reset does.
        /// </summary>
        void OnImportMethodEnd(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "OnImportMEthodEnd"), CatEnter);
            ImportMethod(true,true);
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "OnImportMethodEnd"), CatFinish);
        }

        void OnImportCSCalibStart(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "OnImportCSCalibStart"), CatEnter);
            SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "OnImportCSCalibStart"), CatFinish);
        }

        void OnImportCSCalibEnd(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "OnImportCSCalibEnd"), CatEnter);
            ImportMethod(true, true);
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "OnImportCSCalibEnd"), CatFinish);
        }

        /// <summary>
        /// Saves the lock state back to MethodTableConfiguration when editing ends. Only target
        /// compound mode stores it, matching the constructor, which reads it only in that mode.
        /// </summary>
        void OnMethodEditingEnding(object sender, System.EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "OnMethodEditingEnding"), CatEnter);
            if (m_mode == FQTableViewMode.FQTargetCompound)
                MethodTableConfiguration.FixAnalyteColumns = m_lockAnalyteTableColumn;
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "OnMethodEditingEnding"), CatFinish);
        }

        /// <summary>
        /// Moves the grid to the row named by the event. Compound and qualifier IDs are looked up
        /// first in the method data set and then among the grid rows, and if that row has the named
        /// column, its cell is selected and activated. A calibration ID is shown as its compound
        /// row with the level concentration cell focused. The grid takes focus even when no row was
        /// found.
        /// </summary>
        void OnIcpHighlightMethodInfo(object sender, IcpHighlightMethodInfoEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, e, CatEnter);
            UltraGridRow rowToFocus = null;

            if (e.RowId is TargetCompoundRowId)
            {
                rowToFocus = FindTargetCompoundRow(((TargetCompoundRowId)e.RowId).CompoundId);
            }
            else if (e.RowId is TargetQualifierRowId)
            {
                rowToFocus = FindTargetQualifierRow(((TargetQualifierRowId)e.RowId).CompoundId, ((TargetQualifierRowId)e.RowId).QualifierId);
            }

            else if (e.RowId is CalibrationRowId)
            {
                this.FocusCalibrationRow(((CalibrationRowId)e.RowId).CompoundId, ((CalibrationRowId)e.RowId).LevelId);
                return;
            }

            if (rowToFocus != null)
            {
                this.ActiveRow = rowToFocus;
                if (e.ColumnName != null && rowToFocus.Cells.Exists(e.ColumnName))
                {
                    rowToFocus.Cells[e.ColumnName].Selected = true;
                    rowToFocus.Cells[e.ColumnName].Activate();
                }
            }

            this.Focus();
            Trace.WriteLineIf(ts.TraceVerbose, e, CatFinish);
        }

        /// <summary>
        /// Finds the data row through a TargetCompoundRowId built with -1 for its first two
        /// arguments, then the grid row bound to that same DataRow object. Returns null when either
        /// lookup fails.
        /// </summary>
        UltraGridRow FindTargetCompoundRow(short compoundId)
        {
            TargetCompoundRowId rowId = new TargetCompoundRowId(-1, -1, compoundId);
            DataRow dataRow = rowId.FindRow(m_state.Context.MethodDataSet);
            if (dataRow == null)
                return null;
            return FindRow(this.Rows, dataRow);
        }

        /// <summary>
        /// Same two-step lookup as FindTargetCompoundRow, with the qualifier ID added to the row
        /// ID.
        /// </summary>
        UltraGridRow FindTargetQualifierRow(short compoundId, short qualifierId)
        {
            TargetQualifierRowId rowId = new TargetQualifierRowId(-1, -1, compoundId, qualifierId);
            DataRow dataRow = rowId.FindRow(m_state.Context.MethodDataSet);
            if (dataRow == null)
                return null;
            return FindRow(this.Rows, dataRow);
        }

        void FocusCalibrationRow(short compoundId, short levelId)
        {
            UltraGridRow rowToFocus = FindTargetCompoundRow(compoundId);
            // The level ID is turned back into the level name used in the column key, so level 0
            // is the cell Calibration_1_LevelConcentration.
            string level = Convert.ToString(levelId + 1);

            if (rowToFocus != null)
            {
                this.ActiveRow = rowToFocus;
                string key = string.Format("Calibration_{0}_LevelConcentration", level);

                if (rowToFocus.Cells.Exists(key))
                {
                    rowToFocus.Cells[key].Selected = true;
                    rowToFocus.Cells[key].Activate();
                }
            }

            this.Focus();
        }

        /// <summary>
        /// Depth-first search over the rows. Each row is checked for a DataRowView whose Row is the
        /// very same DataRow object (reference equality, not equal values), and its child bands are
        /// searched before the next sibling. Returns the first match, or null.
        /// </summary>
        static UltraGridRow FindRow(RowsCollection rows, DataRow dataRow)
        {
            foreach (UltraGridRow row in rows)
            {
                DataRowView view = row.ListObject as DataRowView;
                if ((view != null) && Object.ReferenceEquals(view.Row, dataRow))
                    return row;
                if (row.ChildBands != null)
                    foreach (UltraGridChildBand childBand in row.ChildBands)
                    {
                        UltraGridRow childRow = FindRow(childBand.Rows, dataRow);
                        if (childRow != null)
                            return childRow;
                    }
            }
            return null;
        }

        /// <summary>
        /// Tells the method state which compound the new selection belongs to. Selection changes
        /// made by a header click are ignored. If any selected cell or row is not bound to a
        /// TargetCompoundRow, the method returns without informing. Cells and rows are gathered
        /// into one dictionary keyed by CompoundID, so a compound selected several times counts
        /// once.
        /// </summary>
        internal void OnInformMethodNavigateChange(object sender, BeforeSelectChangeEventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, String.Format("Enter - {0}", "OnInformMethodNavigateChange"), CatEnter);
                if (m_headerClicking)
                    return;

                if ((e.NewSelections.Cells.Count <= 0) && (e.NewSelections.Rows.Count <= 0))
                        return;

                Dictionary<short, CompoundRow> cpndDic = new Dictionary<short, CompoundRow>();

                if (e.NewSelections.Cells.Count > 0)
                {
                    foreach (UltraGridCell selCell in e.NewSelections.Cells)
                    {
                        object listObj = selCell.Row.ListObject;
                        DataRowView dataView = listObj as DataRowView;
                        QuantitationDataSet.TargetCompoundRow cpndRow = dataView == null ? null : dataView.Row as QuantitationDataSet.TargetCompoundRow;
                        if (cpndRow == null)
                            return;
                        if ( !cpndDic.ContainsKey(cpndRow.CompoundID) )
                            cpndDic.Add(cpndRow.CompoundID, cpndRow);
                    }
                }

                if (e.NewSelections.Rows.Count > 0)
                {
                    foreach (UltraGridRow selRow in e.NewSelections.Rows)
                    {
                        object listObj = selRow.ListObject;
                        DataRowView dataView = listObj as DataRowView;
                        QuantitationDataSet.TargetCompoundRow cpndRow = dataView == null ? null : dataView.Row as QuantitationDataSet.TargetCompoundRow;
                        if (cpndRow == null)
                            return;
                        if (!cpndDic.ContainsKey(cpndRow.CompoundID))
                            cpndDic.Add(cpndRow.CompoundID, cpndRow);
                    }
                }

                if (cpndDic.Count == 0)
                    return;

                // The loop leaves firstID at the last key the dictionary enumerates, and that
                // compound's batch, sample and compound IDs are passed on. The Int16.MinValue
                // start value is always overwritten, since the dictionary is not empty here.
                short firstID = Int16.MinValue;
                foreach (short cpndID in cpndDic.Keys)
                {
                    firstID = cpndID;
                }
                CompoundRow cpndRowOne = cpndDic[firstID];
                m_methodState.InformMethodNavigateChange( cpndRowOne.BatchID, cpndRowOne.SampleID, cpndRowOne.CompoundID);
                
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, String.Format("Finish - {0}", "OnInformMethodNavigateChange"), CatFinish);
            }
        }

        /// <summary>
        /// Records the new task mode, which later decides whether rebuilds run through BeginInvoke.
        /// Entering DataProcessing in target compound mode resets the sort and highlights the
        /// topmost compound, even when the mode did not change. The wait cursor is turned off only
        /// on a real change.
        /// </summary>
        void OnEditMethodTaskChangeInfo(object sender, EditMethodTaskModeChangeInfoEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "OnEditMethodTaskChangeInfo"), CatEnter);
            bool taskChanged = false;
            if (m_currentTask != e.NewMethodEditTaskMode)
                taskChanged = true;
            
            m_currentTask = e.NewMethodEditTaskMode;

            if (m_mode == FQTableViewMode.FQTargetCompound)
            {
                if (e.NewMethodEditTaskMode == MethodEditTaskMode.DataProcessing)
                    HighlightDefaultRow();
            }

            if (taskChanged)
            {
                this.UseWaitCursor = false;
            }

            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "OnEditMethodTaskChangeInfo"), CatFinish);
        }

        internal bool CellEditError
        {
            get
            {
                return m_cellEditError;
            }
        }
       
        /// <summary>
        /// A new edit starts without an error; OnCellDataError sets the flag again if the value is
        /// rejected.
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
            base.OnAfterEnterEditMode();
            m_cellEditError = false;
        }

        /// <summary>
        /// A value the grid cannot accept ends the edit instead of keeping the user in the cell,
        /// and the error is recorded so OnToolExecuting can cancel the pending tool.
        /// </summary>
        protected override void OnCellDataError(CellDataErrorEventArgs e)
        {
            base.OnCellDataError(e);
            e.StayInEditMode = false;            
            m_cellEditError = true;            
        }

        /// <summary>
        /// Rebuilds or trims a cell's drop-down list each time it opens, so the choices follow the
        /// current row and the method settings. Non-editable cells do not open. In target compound
        /// mode, the ISTD m/z and ISTD name lists are refilled from the other ISTDs, and the
        /// minimum concentration list is rebuilt for the analysis mode. The three curve fit lists
        /// drop or restore one item each. A row not bound to a compound row cancels the drop-down.
        /// </summary>
        protected override void OnBeforeCellListDropDown(CancelableCellEventArgs e)
        {
            base.OnBeforeCellListDropDown(e);
            if (!IsEditable(e.Cell))
            {
                e.Cancel = true;
                return;
            }

            string key = e.Cell.Column.Key;
            if (m_mode == FQTableViewMode.FQTargetCompound)
            {
                if (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDMZ == key )
                {
                    // all the selections for ISTD m/z cell are istds in the current tune step
                    DataRowView dataView = e.Cell.Row.ListObject as DataRowView;
                    QuantitationDataSet.TargetCompoundRow cpndRow = dataView == null ? null : dataView.Row as QuantitationDataSet.TargetCompoundRow;
                    if (cpndRow == null)
                    {
                        e.Cancel = true;
                        return;
                    }
                    ValueList selList = e.Cell.Column.ValueList as ValueList;
                    // The value list belongs to the whole column, so it is cleared and refilled
                    // for the row being edited.
                    selList.ValueListItems.Clear();
                    object[] items = this.GetSelections(cpndRow);
                    foreach (object o in items)
                        selList.ValueListItems.Add(o);
                }
                else if (ISTDMZverNamePropertyDescriptor.ColName == key)
                {
                    // all the selections for ISTD name cell are the other istds
                    DataRowView dataView = e.Cell.Row.ListObject as DataRowView;
                    QuantitationDataSet.TargetCompoundRow cpndRow = dataView == null ? null : dataView.Row as QuantitationDataSet.TargetCompoundRow;
                    if (cpndRow == null)
                    {
                        e.Cancel = true;
                        return;
                    }
                    ValueList selList = e.Cell.Column.ValueList as ValueList;
                    selList.ValueListItems.Clear();
                    object[] items = this.GetSelectionsVerName(cpndRow);
                    foreach (object o in items)
                        selList.ValueListItems.Add(o);
                }
                else if (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MinimumConcentrationToReport == key)
                {
                    DataRowView dataView = e.Cell.Row.ListObject as DataRowView;
                    QuantitationDataSet.TargetCompoundRow cpndRow = dataView == null ? null : dataView.Row as QuantitationDataSet.TargetCompoundRow;
                    if (cpndRow == null)
                    {
                        e.Cancel = true;
                        return;
                    }

                    ValueList selList = e.Cell.Column.ValueList as ValueList;
                    selList.ValueListItems.Clear();
                    // In Concentration analysis mode only NonDetect is offered; in any other mode
                    // every MinConc value appears, each shown with its localized text.
                    bool isSM = GetCurrentAnalysisMode == AnalysisMode.Concentration.ToString();
                    foreach (MinConc mincObj in Enum.GetValues(typeof(MinConc)))
                    {
                        if (!isSM || mincObj == MinConc.NonDetect)
                            selList.ValueListItems.Add(mincObj, mincObj.LocalizeEnumString());
                    }
                }
                else if (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFit == key)
                {
                    DataRowView dataView = e.Cell.Row.ListObject as DataRowView;
                    QuantitationDataSet.TargetCompoundRow cpndRow = dataView == null ? null : dataView.Row as QuantitationDataSet.TargetCompoundRow;
                    if (cpndRow == null)
                    {
                        e.Cancel = true;
                        return;
                    }

                    ValueList selList = e.Cell.Column.ValueList as ValueList;
                    // Standard addition mode removes NonZero from the list, and other modes put it
                    // back if an earlier drop-down removed it. When the batch switches to standard
                    // addition, CalibMethodChecker resets existing NonZero fits.
                    if (m_methodState.IsStandardAdditionMode)
                    {
                        bool find = false;
                        ValueListItem itemToRemove = null;
                        foreach (ValueListItem item in selList.ValueListItems)
                        {
                            if (item.DataValue.ToString() == IcpCurveFitType.NonZero.ToString())
                            {
                                find = true;
                                itemToRemove = item;
                                break;
                            }
                        }
                        if (find)
                            selList.ValueListItems.Remove(itemToRemove);
                    }
                    else
                    {
                        bool find = false;
                        foreach (ValueListItem item in selList.ValueListItems)
                        {
                            if (item.DataValue.ToString() == IcpCurveFitType.NonZero.ToString())
                            {
                                find = true;
                                break;
                            }
                        }
                        if (!find)
                            selList.ValueListItems.Add(IcpCurveFitType.NonZero, IcpCurveFitType.NonZero.LocalizeEnumString());
                    }
                }
                else if (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitOrigin == e.Cell.Column.Key)
                {
                    DataRowView dataView = e.Cell.Row.ListObject as DataRowView;
                    QuantitationDataSet.TargetCompoundRow cpndRow = dataView == null ? null : dataView.Row as QuantitationDataSet.TargetCompoundRow;
                    if (cpndRow == null)
                    {
                        e.Cancel = true;
                        return;
                    }

                    ValueList selList = e.Cell.Column.ValueList as ValueList;
                    // IncludeBlank follows the same rule as NonZero above: removed in standard
                    // addition mode and restored otherwise.
                    if (m_methodState.IsStandardAdditionMode)
                    {
                        bool find = false;
                        ValueListItem itemToRemove = null;
                        foreach (ValueListItem item in selList.ValueListItems)
                        {
                            if (item.DataValue.ToString() == IcpCurveFitOrigin.IncludeBlank.ToString())
                            {
                                find = true;
                                itemToRemove = item;
                                break;
                            }
                        }
                        if (find)
                            selList.ValueListItems.Remove(itemToRemove);
                    }
                    else
                    {
                        bool find = false;
                        foreach (ValueListItem item in selList.ValueListItems)
                        {
                            if (item.DataValue.ToString() == IcpCurveFitOrigin.IncludeBlank.ToString())
                            {
                                find = true;
                                break;
                            }
                        }
                        if (!find)
                            selList.ValueListItems.Add(IcpCurveFitOrigin.IncludeBlank, IcpCurveFitOrigin.IncludeBlank.LocalizeEnumString());
                    }
                }
                else if (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitWeight == e.Cell.Column.Key)
                {
                    DataRowView dataView = e.Cell.Row.ListObject as DataRowView;
                    QuantitationDataSet.TargetCompoundRow cpndRow = dataView == null ? null : dataView.Row as QuantitationDataSet.TargetCompoundRow;
                    if (cpndRow == null)
                    {
                        e.Cancel = true;
                        return;
                    }

                    ValueList selList = e.Cell.Column.ValueList as ValueList;

                    // IntensityZeroError is offered only when the analysis mode is Null; any other
                    // mode removes it from the list.
                    if ( m_methodState.GetAnalysisMode != AnalysisMode.Null.ToString())
                    {
                        bool find = false;
                        ValueListItem itemToRemove = null;
                        foreach (ValueListItem item in selList.ValueListItems)
                        {
                            if (item.DataValue.ToString() == IcpCurveFitWeighting.IntensityZeroError.ToString())
                            {
                                find = true;
                                itemToRemove = item;
                                break;
                            }
                        }
                        if (find)
                        {
                            selList.ValueListItems.Remove(itemToRemove);
                            return;
                        }
                    }
                    else
                    {
                        bool find = false;
                        foreach (ValueListItem item in selList.ValueListItems)
                        {
                            if (item.DataValue.ToString() == IcpCurveFitWeighting.IntensityZeroError.ToString())
                            {
                                find = true;
                                break;
                            }
                        }
                        if (!find)
                            selList.ValueListItems.Add(IcpCurveFitWeighting.IntensityZeroError, IcpCurveFitWeighting.IntensityZeroError.LocalizeEnumString());
                    }                   
                }
            }
        }

        /// <summary>
        /// A cell is editable only when a state is set, no command is running, the column is
        /// writable and it is not one of the four columns refused by IsFullQuantEditable. Beyond
        /// that, the row must be bound to a batch, compound, qualifier or calibration row (outside
        /// the Transition column), or to a BatchAttributes object. Example: a writable
        /// concentration cell on a compound row passes, but the same cell fails while a command
        /// runs.
        /// </summary>
        protected override bool IsEditable(UltraGridCell cell)
        {
            if (m_state == null)
                return false;

            // Edits are refused while a command runs, so a new command is not started from inside
            // another.
            if (m_state.Context.IsCommandRunning)
                return false;

            if (cell != null && cell.Column.PropertyDescriptor.IsReadOnly)
                return false;

            if (!IsFullQuantEditable(cell.Column.PropertyDescriptor.Name))
                return false;

            DataRowView row = cell == null ? null : cell.Row.ListObject as DataRowView;
            DataRow table = row == null ? null : row.Row;
            if ((table is QuantitationDataSet.BatchRow) ||
                (table is QuantitationDataSet.TargetCompoundRow) ||
                (table is QuantitationDataSet.TargetQualifierRow) ||
                (table is QuantitationDataSet.CalibrationRow))
            {
                // The Transition column is refused here whatever its descriptor says.
                if (SchemaConsts.TargetCompoundTransition == cell.Column.Key)
                {
                    return false;
                }
                if (!cell.Column.PropertyDescriptor.IsReadOnly)
                    return true;
            }
            if (cell.Row.ListObject is Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.BatchAttributes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compound name, MZ, tune step and method retention time are not editable in this grid.
        /// FillDown and CanFillDown also use this check to skip those columns.
        /// </summary>
        bool IsFullQuantEditable(string columnKey)
        {
            if (columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CompoundName ||
            columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MZ ||
            columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.TuneStep ||
            columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MethodRetentionTime)
                return false;
            return true;
        }

        /// <summary>
        /// Walks up the parent chain to the nearest FullQuantTable. Returns null when the grid is
        /// not hosted in one, and OnMouseUp then shows no context menu.
        /// </summary>
        Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FullQuantTable GetParent()
        {
            for (Control parent = this.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FullQuantTable)
                    return (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FullQuantTable)parent;
            }
            return null;
        }

        /// <summary>
        /// The grid's own write is always cancelled; a value reaches the data only as a command
        /// executed through the presentation state. When a check fails, the method returns and the
        /// cell keeps its old value.
        /// </summary>
        protected override void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
        {
            base.OnBeforeCellUpdate(e);
            // If the base class already cancelled the update, nothing else runs.
            if ( e.Cancel == true )
                return;
            e.Cancel = true;
            if (!IsEditable(e.Cell))
                return;
            object newValue = e.NewValue;
            string name = e.Cell.Column.PropertyDescriptor.Name;
            // After a header click has selected a whole column, the typed value goes to every
            // visible row of that column instead of this one cell, and header mode then ends.
            // Pasting skips this, so pasted values land cell by cell.
            if (!string.IsNullOrEmpty(m_headerColumnName) && !m_pasting)
            {
                this.HeaderClickFillDown(m_headerColumnName, newValue);
                m_headerColumnName = string.Empty;
                return;
            }
            // An ISTD m/z value must match an offered ISTD; ChangeISTDMZ then sets both the ISTD
            // compound ID and the m/z.
            if (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDMZ)
            {
                if (!this.ISTDMZChecker(newValue, e.Cell))
                {
                    return;
                }
                this.ChangeISTDMZ(e.Cell, e.NewValue);
                return;
            }
            else if (name == ISTDMZverNamePropertyDescriptor.ColName)
            {
                if (!this.ISTDMZverNameChecker(newValue, e.Cell))
                {
                    return;
                }
                this.ChangeISTDMZverName(e.Cell, e.NewValue);
                return;
            }
            else if (e.Cell.Column.PropertyDescriptor is LevelStandardAdditionPropertyDescriptor)
            {
                // Standard addition level cells accept empty, BkgAdjusted (by name or by localized
                // text) or a number of zero or more.
                if (!this.LevelConcChecker(e.NewValue))
                {
                    UiUtilities.ShowMessage(this, (m_mode != FQTableViewMode.FQIstd ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_LevelSTDConcError
                                                                                    : Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ISTDConcError), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (e.NewValue.ToString() == LevelConcBkg.BkgAdjusted.LocalizeEnumString() ||
                    e.NewValue.ToString() == LevelConcBkg.BkgAdjusted.ToString())
                {
                    // BkgAdjusted is stored as -1 in the level value.
                    newValue = -1 ;
                }

            }
            else if (this.LevelNameChecker(e.Cell.Column.PropertyDescriptor.Name))
            {
                // Ordinary Calibration_N_* level cells are checked the same way. A failed check
                // shows the level message, or the ISTD concentration message in ISTD mode.
                if (!this.LevelConcChecker(e.NewValue))
                {
                    UiUtilities.ShowMessage(this, (m_mode != FQTableViewMode.FQIstd ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_LevelConcError
                                                                                    : Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ISTDConcError), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // The level checks above only validate; every value that passes continues here to pick
            // its command. These three display settings are stored in the batch's
            // CalibDisplayConfig XML, not on the edited row.
            if (name == FixIstdConcPropertyDescriptor.ColName || name == WeightingPropertyDescriptor.ColName || name == VirtualISTDCorrectionPropertyDescriptor.ColName)
            {
                // The column name must match a CalibDisplayConfigXmlItems member name, since
                // Enum.Parse throws for an unknown name.
                CalibDisplayConfigXmlItems calibItem = (CalibDisplayConfigXmlItems)Enum.Parse(typeof(CalibDisplayConfigXmlItems), name);
                AppCommandBase calibConfigCommand = CreateCalibConfigCommand(calibItem, newValue);
                this.ExecuteCmdUtil(calibConfigCommand);
            }
            else if (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFit ||
                     name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitOrigin ||
                     name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitWeight)
            {
                // The drop-down supplies localized display text, which is mapped back to the enum
                // name before it is stored.
                newValue = CurveFitConverter(newValue.ToString());
                AppCommandBase cmd = FQTableViewBase.CreateCommand(m_state.Context, e.Cell.Row.ListObject, name, newValue);
                this.ExecuteCmdUtil(cmd);
            }
            else if (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MinimumConcentrationToReport)
            {
                if (!this.MinConcChecker(newValue))
                {
                    UiUtilities.ShowMessage(this, Properties.Resources.Msg_MinConcError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Localized minimum concentration names are stored as enum names; numbers pass
                // through unchanged.
                AppCommandBase cmd = FQTableViewBase.CreateCommand(m_state.Context, e.Cell.Row.ListObject, name, MinConcConverter(newValue.ToString()));
                this.ExecuteCmdUtil(cmd);
            }
            else if (name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.CalibrationMethod)
            {
                // Switching the batch to standard addition may first reset curve fit settings, and
                // the user can cancel the switch in the prompt there.
                if (!CalibMethodChecker(e.Cell, newValue.ToString()))
                    return;
                AppCommandBase cmd = FQTableViewBase.CreateCommand(m_state.Context, e.Cell.Row.ListObject, name, newValue);
                this.ExecuteCmdUtil(cmd);
            }
            else
            {
                AppCommandBase cmd = FQTableViewBase.CreateCommand(m_state.Context, e.Cell.Row.ListObject, name, newValue);
                this.ExecuteCmdUtil(cmd);
            }
        }

        /// <summary>
        /// Points a compound at the ISTD with the chosen m/z. For a real m/z, the ISTD row with
        /// that MZ and the same tune step is found among the other compound rows and stored as
        /// ISTDCompoundID; no match returns with nothing changed. Then ISTDMZ is written in mass
        /// format, with the no-ISTD text stored as empty and the localized VIS text stored as the
        /// VIS name. For a compound that is not an ISTD itself, an empty or VIS value also clears
        /// ISTDCompoundID.
        /// </summary>
        void ChangeISTDMZ(UltraGridCell cell, object value)
        {
            object listObj = cell.Row.ListObject;
            DataRowView view = listObj as DataRowView;
            if (view == null) return;

            if (value is System.DBNull)
                value = null ;
            CompoundRow cpndRow = view.Row as QuantitationDataSet.TargetCompoundRow;
            if (cpndRow == null) return;
            String noIstdText = VirtualISTD.VIS.LocalizeEnumString();
            if (value.ToString() != MethodTableConfiguration.GetCellTextNoIstd &&
                value.ToString() != VirtualISTD.VIS.ToString() &&
                value.ToString() != noIstdText)
            {
                // Candidates are the ISTD rows other than this compound's own whose MZ equals the
                // chosen value. When several share this compound's tune step, the last one found
                // wins. Example: ISTDs at 72 in tune steps 1 and 2, with the compound in step 2,
                // select the step 2 ISTD.
                List<CompoundRow> rowItems = new List<CompoundRow>();
                foreach (CompoundRow row in cpndRow.Table.Rows)
                {
                    if (row != null)
                        if ( !(row.BatchID == cpndRow.BatchID && row.SampleID == cpndRow.SampleID && row.CompoundID == cpndRow.CompoundID))
                            if ((!row.IsISTDFlagNull() && row.ISTDFlag) && (!row.IsMZNull() && row.MZ == Convert.ToDouble(value)))
                                rowItems.Add(row);
                }                
                if (rowItems.Count == 0 )
                    return;
                CompoundRow rowItem = null;                
                foreach (CompoundRow row in rowItems)
                {
                    if (!cpndRow.IsTuneStepNull() && !row.IsTuneStepNull() && cpndRow.TuneStep == row.TuneStep)
                        rowItem = row;
                }
                if (rowItem == null)
                    return;
                // The ISTD link is written before the m/z text, so both point at the same ISTD
                // once the second command runs.
                AppCommandBase cmd = new CmdSetTargetCompound(m_state.Context, (short)view[SchemaConsts.TargetCompoundCompoundID], Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDCompoundID, rowItem.CompoundID);
                ExecuteCmdUtil(cmd);
            }

            // Null and the no-ISTD text are stored as an empty m/z.
            if (value == null || value.ToString() == MethodTableConfiguration.GetCellTextNoIstd)
                value = string.Empty;
            if (value != null && value.ToString() != String.Empty)
                if (value.ToString() == noIstdText)
                    value = VirtualISTD.VIS.ToString();

            // A numeric m/z is rewritten in the mass number format before it is stored; text that
            // does not convert is stored as typed.
            if (value != null && value.ToString() != String.Empty && value.ToString() != VirtualISTD.VIS.ToString())
            {
                try
                {
                    double dValue = Convert.ToDouble(value);
                    value = dValue.ToString(NumberFormats.GetMassFormat());
                }
                catch(Exception)
                {
                }
            }

            AppCommandBase cmd1 = new CmdSetTargetCompound(m_state.Context, (short)view[SchemaConsts.TargetCompoundCompoundID], Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDMZ, value);
            ExecuteCmdUtil(cmd1);

            // ISTDCompoundID is cleared only for compounds that are not ISTDs themselves. The
            // localized VIS name is read from the resources, so a value already in that form is
            // also recognized.
            if (!cpndRow.IsISTDFlagNull() && !cpndRow.ISTDFlag)
            {
                Type type = VirtualISTD.VIS.GetType();
                string resourceName = "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources";
                ResourceManager resManager = new ResourceManager(resourceName, type.Assembly);
                string virName = resManager.GetString("VirtualISTD_VIS");
                if (value.ToString() == string.Empty || value.ToString() == VirtualISTD.VIS.ToString() || value.ToString() == virName)
                {
                    cmd1 = new CmdSetTargetCompound(m_state.Context, (short)view[SchemaConsts.TargetCompoundCompoundID], Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDCompoundID, null);
                    ExecuteCmdUtil(cmd1);
                }
            }
        }

        /// <summary>
        /// Name-column counterpart of ChangeISTDMZ. The chosen text matches an ISTD by compound
        /// name or by its RT&lt;retention time&gt; text, the same tune step decides among matches,
        /// and ISTDCompoundID is set to that row. ISTDMZ is then written with that ISTD's MZ, so
        /// the m/z column follows the name choice; no-ISTD text or an empty value stores an empty
        /// m/z.
        /// </summary>
        void ChangeISTDMZverName(UltraGridCell cell, object value)
        {
            object listObj = cell.Row.ListObject;
            DataRowView view = listObj as DataRowView;
            if (view == null) return;

            if (value is System.DBNull)
                value = null;
            CompoundRow cpndRow = view.Row as QuantitationDataSet.TargetCompoundRow;
            if (cpndRow == null) return;

            CompoundRow rowItem = null;            
            if (value.ToString() != MethodTableConfiguration.GetCellTextNoIstd )
            {
                List<CompoundRow> rowItems = new List<CompoundRow>();
                foreach (CompoundRow row in cpndRow.Table.Rows)
                {
                    if (row != null)
                        if (!(row.BatchID == cpndRow.BatchID && row.SampleID == cpndRow.SampleID && row.CompoundID == cpndRow.CompoundID))
                        {
                            if ((!row.IsISTDFlagNull() && row.ISTDFlag) && (!row.IsCompoundNameNull() && row.CompoundName == Convert.ToString(value)))
                                rowItems.Add(row);
                            // An ISTD is listed as RT<time> when its name is null, so the same
                            // text is rebuilt here to match it. Contains keeps a row that matches
                            // by both name and time from being added twice.
                            if ((!row.IsISTDFlagNull() && row.ISTDFlag) && (!row.IsMethodRetentionTimeNull()))
                            {
                                if(value.ToString() == string.Format(RTAccessor, row.MethodRetentionTime.ToString()) && !rowItems.Contains(row))
                                    rowItems.Add(row);
                            }                                
                        }
                }
                if (rowItems.Count == 0)
                    return;
                foreach (CompoundRow row in rowItems)
                {
                    if (!cpndRow.IsTuneStepNull() && !row.IsTuneStepNull() && cpndRow.TuneStep == row.TuneStep)
                        rowItem = row;
                }
                if (rowItem == null)
                    return;
                AppCommandBase cmd = new CmdSetTargetCompound(m_state.Context,
                    (short)view[SchemaConsts.TargetCompoundCompoundID], Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDCompoundID, rowItem.CompoundID);

                ExecuteCmdUtil(cmd);
            }

            // The stored m/z comes from the chosen ISTD row, not from the text the user picked.
            if (rowItem != null && !rowItem.IsMZNull())
                value = rowItem.MZ;

            if (value.ToString() == MethodTableConfiguration.GetCellTextNoIstd||
                string.IsNullOrEmpty(Convert.ToString(value)))
                value = string.Empty;
            AppCommandBase cmd1 = new CmdSetTargetCompound(m_state.Context, (short)view[SchemaConsts.TargetCompoundCompoundID], Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDMZ, value.ToString() );
            ExecuteCmdUtil(cmd1);
            if (!cpndRow.IsISTDFlagNull() && !cpndRow.ISTDFlag )
            {
                if (value.ToString() == string.Empty)
                {
                    cmd1 = new CmdSetTargetCompound( m_state.Context, (short)view[SchemaConsts.TargetCompoundCompoundID], Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDCompoundID, null);
                    ExecuteCmdUtil(cmd1);
                }
            }
        }

        #region Data Validation

        /// <summary>
        /// Runs only in batch mode, when the calibration method changes to standard addition. It
        /// collects the used, non-ISTD, non-qualifier compounds whose curve fit is NonZero or whose
        /// origin is IncludeBlank; both choices are removed from the drop-downs in that mode. If
        /// any exist, the user is asked. Cancel returns false and stops the change, while OK sets
        /// those compounds to Linear_With_Zero and Exclude_Blank before the method change is sent.
        /// </summary>
        bool CalibMethodChecker(UltraGridCell cell, string newValue)
        {
            if (m_mode != FQTableViewMode.FQBatch)
                return true;
            if (newValue != CalibrationMethod.StandardAddition.ToString())  // only needed when changing to standard addition mode
                return true;
            DataRowView dataRowViewer = cell.Row.ListObject as DataRowView;            
            // A list object that is not a batch row lets the change through unchecked.
            QuantitationDataSet.BatchRow batchRow = dataRowViewer.Row as QuantitationDataSet.BatchRow;
            if (batchRow == null)
                return true;
            List<short> cfAlteredCompoundIDList = new List<short>();
            List<short> cfOAlteredCompoundIDList = new List<short>();
            foreach (QuantitationDataSet.TargetCompoundRow row in batchRow.GetTargetCompoundRows())
            {
                if (row.IsISTDFlagNull() || !row.ISTDFlag)
                {
                    if (!row.IsFQUsedFlagNull() && row.FQUsedFlag)
                    {
                        if (row.IsQualifierFlagNull() || !row.QualifierFlag)
                        {
                            if (row.CurveFit == IcpCurveFitType.NonZero.ToString())
                            {
                                cfAlteredCompoundIDList.Add(row.CompoundID);
                            }
                            if (row.CurveFitOrigin == IcpCurveFitOrigin.IncludeBlank.ToString())
                            {
                                cfOAlteredCompoundIDList.Add(row.CompoundID);
                            }
                        }
                    }
                }
            }
            string message = String.Empty;
            // The message covers whichever of the two settings will change. Both lists empty means
            // nothing needs resetting, and the change goes ahead without a prompt.
            if (cfAlteredCompoundIDList.Count != 0 && cfOAlteredCompoundIDList.Count != 0)
            {
                message = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_CFChanged + "\n" + Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_COChanged;
            }
            else if (cfAlteredCompoundIDList.Count != 0)
            {
                message = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_CFChanged;
            }
            else if (cfOAlteredCompoundIDList.Count != 0)
            {
                message = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_COChanged;
            }
            if (string.IsNullOrEmpty(message))
                return true;
            DialogResult result = UiUtilities.ShowMessage(this, message, null, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (result != DialogResult.OK)
                return false ;
            List<AppCommandBase> cmdList = new List<AppCommandBase>();
            NameValue nameValue;
            if (cfAlteredCompoundIDList.Count != 0)
            {
                nameValue = new NameValue(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFit,
                    IcpCurveFitType.Linear_With_Zero.ToString());
                // One command updates the curve fit of all collected compounds at once, and a
                // second command updates their origin.
                cmdList.Add(new CmdSetMethodTargetCompoundAttributes(this.m_state.Context,
                    cfAlteredCompoundIDList.ToArray(), nameValue));
            }
            if (cfOAlteredCompoundIDList.Count != 0)
                {
                    nameValue = new NameValue(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitOrigin,
                        IcpCurveFitOrigin.Exclude_Blank.ToString());
                    cmdList.Add(new CmdSetMethodTargetCompoundAttributes(this.m_state.Context,
                        cfOAlteredCompoundIDList.ToArray(), nameValue));
                }
            foreach( AppCommandBase cmd in cmdList)
            {
                ExecuteCmdUtil(cmd);
            }
            return true;
        }

        #region Cell Valid Checker

        /// <summary>
        /// Builds a batch attribute command that replaces the whole CalibDisplayConfig XML, with
        /// one item updated.
        /// </summary>
        AppCommandBase CreateCalibConfigCommand(CalibDisplayConfigXmlItems calibItem, object newValue)
        {
            string calibConfigXML = SetCalibDisplayConfigXMLData(calibItem, newValue);
            return new CmdSetMethodSampleAttributes(m_state.Context,
                    Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.CalibDisplayConfig, calibConfigXML);
        }

        /// <summary>
        /// Copies the method state's display settings, then adds or overwrites one item, keyed by
        /// the enum name with the value's text. The copy is stored back on the method state and
        /// returned as XML. The method state therefore holds the new value before the command built
        /// from this XML has run.
        /// </summary>
        internal string SetCalibDisplayConfigXMLData(CalibDisplayConfigXmlItems calibItem, object newValue)
        {
            string itemKey = Convert.ToString(calibItem);
            string itemValue = Convert.ToString(newValue);
            Dictionary<string, string> calibDisplayConfigData = new Dictionary<string, string>(m_state.EditMethodState.CalibDisplayConfigXML);
            if (!calibDisplayConfigData.ContainsKey(itemKey))
                calibDisplayConfigData.Add(itemKey, itemValue);
            else
                calibDisplayConfigData[itemKey] = itemValue;
            m_state.EditMethodState.CalibDisplayConfigXML = calibDisplayConfigData;
            return XmlUtil.BuildXMLMethodItem(calibDisplayConfigData);
        }

        /// <summary>
        /// Reads one display flag from the CalibDisplayConfig XML on the batch-wide method row, not
        /// from the method state's copy. A missing XML, a missing key or an empty value gives
        /// false; any other text must parse as a Boolean, for example "True".
        /// </summary>
        internal bool GetCalibDisplayConfigXMLData(CalibDisplayConfigXmlItems calibItem)
        {
            DataRow batchMethodRow = MethodSetupSession.GetInstance(m_state.Context).BatchWideMethodRow;
            string calibConfig = Convert.ToString(batchMethodRow[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.CalibDisplayConfig]);
            if (string.IsNullOrEmpty(calibConfig))
                return false;
            Dictionary<string, string> calibDisplayConfigData = XmlUtil.ParseXMLMethodItem(calibConfig);
            string itemKey = Convert.ToString(calibItem);
            string itemValue = (calibDisplayConfigData.ContainsKey(itemKey) ? calibDisplayConfigData[itemKey] : string.Empty);
            return (itemValue == null || itemValue == string.Empty) ? false : Convert.ToBoolean(itemValue);
        }

        /// <summary>
        /// True for keys like Calibration_2_LevelConcentration: exactly three underscore-separated
        /// parts, with Calibration first.
        /// </summary>
        private bool LevelNameChecker(string propertyName)
        {
            string[] columnArrary = propertyName.Split('_');
            if(columnArrary[0] == "Calibration" && columnArrary.Length == 3 )
                    return true;
            return false;
        }

        /// <summary>
        /// Restores the default sort. The qualifier band sorts by retention time, m/z and name;
        /// other bands use the same order in Chromatogram mode and the defaultSortColumns order
        /// otherwise. The loop stops at the batch band.
        /// </summary>
        public override void ResetSort()
        {
            // BeginUpdate and EndUpdate hold painting until every sort indicator is set.
            this.BeginUpdate();
            foreach (UltraGridBand band in this.DisplayLayout.Bands)
            {
                // Sorted columns are cleared before the band key is checked, so the batch band
                // also loses its sort before the loop stops there.
                band.ResetSortedColumns();
                if (band.Key == SchemaConsts.BatchTableName)
                    break;
                if (SchemaConsts.TargetQualifierTableName == band.Key)
                {
                    if (band.Columns.Exists(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MethodRetentionTime))
                        band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MethodRetentionTime].SortIndicator = SortIndicator.Ascending;
                    if (band.Columns.Exists(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MZ))
                        band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MZ].SortIndicator = SortIndicator.Ascending;
                    if (band.Columns.Exists(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CompoundName))
                        band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CompoundName].SortIndicator = SortIndicator.Ascending;
                    continue;
                }
                // The analysis mode is read again for each band; Chromatogram bands sort by
                // retention time first, the same order as the qualifier band.
                if (GetCurrentAnalysisMode == AnalysisMode.Chromatogram.ToString() )
                {
                    if (band.Columns.Exists(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MethodRetentionTime))
                        band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MethodRetentionTime].SortIndicator = SortIndicator.Ascending;
                    if (band.Columns.Exists(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MZ))
                        band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MZ].SortIndicator = SortIndicator.Ascending;
                    if (band.Columns.Exists(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CompoundName))
                        band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CompoundName].SortIndicator = SortIndicator.Ascending;
                }
                else
                {
                    foreach (string column in defaultSortColumns)
                    {
                        if (band.Columns.Exists(column))
                            band.Columns[column].SortIndicator = SortIndicator.Ascending;
                    }
                }
            }
            this.EndUpdate();
        }

        /// <summary>
        /// Builds the ISTD m/z choices for a compound. An ISTD row gets only the no-ISTD entry.
        /// Other rows get the no-ISTD entry, one Value per distinct MZ among the ISTD rows in the
        /// same tune step, and the VIS name when another row has VISFlag set and IncludeVisibleAxis
        /// is on. The list is sorted by ComparerISTDItem; if sorting throws, the error is traced
        /// and the unsorted list is returned.
        /// </summary>
        object[] GetSelections(CompoundRow compoundRow)
        {
            List<object> items = new List<object>();

            if (!compoundRow.IsISTDFlagNull() && compoundRow.ISTDFlag)
            {
                items.Add(new Value());
            }
            else
            {
                bool visFlag = false;
                items.Add(new Value());
                List<double> MZList = new List<double>(0);
                foreach (CompoundRow row in compoundRow.Table.Rows)
                {
                    if (row.BatchID != compoundRow.BatchID || row.SampleID != compoundRow.SampleID || row.CompoundID != compoundRow.CompoundID)
                    {
                        if (!row.IsISTDFlagNull() && row.ISTDFlag)
                        {
                            // MZList keeps the first same-tune-step ISTD seen at each m/z. Two
                            // ISTDs at 72 in the tune step give one 72 entry, carrying the first
                            // row's compound ID.
                            if (row.IsMZNull() || MZList.Contains(row.MZ))
                                continue;
                            if (!compoundRow.IsTuneStepNull() && !row.IsTuneStepNull() && row.TuneStep == compoundRow.TuneStep)
                            {
                                items.Add(new Value(row.CompoundID, row.IsMZNull() ? null : row.MZ.ToString()));
                                MZList.Add(row.MZ);
                            }
                        }
                        // VISFlag is checked on every other row, ISTD or not.
                        if (!row.IsVISFlagNull() && row.VISFlag)
                            visFlag = true;
                    }
                }
                if (GetCalibDisplayConfigXMLData(CalibDisplayConfigXmlItems.IncludeVisibleAxis))
                {
                    if (visFlag)
                        items.Add(VirtualISTD.VIS.ToString());
                }
            }
            try
            {
                items.Sort(ComparerISTDItem);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e.Message, CatError);
            }
            return items.ToArray();
        }

        /// <summary>
        /// Builds the ISTD name choices: no-ISTD first, then one entry per other ISTD row that has
        /// an MZ, from any tune step and with no duplicate removal. The name goes in the Value's MZ
        /// text slot, so ToString shows the name, or RT&lt;time&gt; when the name is null and a
        /// retention time is set.
        /// </summary>
        object[] GetSelectionsVerName(CompoundRow compoundRow)
        {
            List<object> items = new List<object>();

            if (!compoundRow.IsISTDFlagNull() && compoundRow.ISTDFlag)
            {
                items.Add(new Value());
            }
            else
            {
                items.Add(new Value());
                foreach (CompoundRow row in compoundRow.Table.Rows)
                {
                    if (row.BatchID != compoundRow.BatchID || row.SampleID != compoundRow.SampleID || row.CompoundID != compoundRow.CompoundID)
                    {
                        if (!row.IsISTDFlagNull() && row.ISTDFlag && !row.IsMZNull())
                        {
                            Value istdVal = new Value(row.CompoundID, row.IsCompoundNameNull() ? null : row.CompoundName);
                            if (!row.IsMethodRetentionTimeNull())
                            {
                                istdVal.RetentionTime = row.MethodRetentionTime;
                            }

                            items.Add(istdVal);
                        }
                    }
                }
            }

            try
            {
                items.Sort(ComparerISTDItem);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e.Message, CatError);
            }
            return items.ToArray();
        }

        /// <summary>
        /// List item for the ISTD drop-downs. ToString picks the first of these that applies: the
        /// no-ISTD text, an error text, the MZ or name text, RT&lt;time&gt; when a non-negative
        /// retention time was set, or else the compound ID plus one in angle brackets, so ID 4
        /// shows as &lt;5&gt;.
        /// </summary>
        class Value
        {
            bool m_noIstd;
            short m_compoundId;
            string m_compoundMZ = null;
            string m_error = null;
            bool m_rtFlag = false;
            double m_rt = -1;

            /// <summary>
            /// No-ISTD entry; ComparerISTDItem sorts it ahead of every other Value.
            /// </summary>
            internal Value()
            {
                m_noIstd = true;
            }

            internal Value(short compoundId, string compoundMZ)
            {
                m_compoundId = compoundId;
                m_compoundMZ = compoundMZ;
            }

            internal Value(string error)
            {
                m_error = error;
            }

            internal bool NoIstd
            {
                get
                {
                    return m_noIstd;
                }
            }

            internal short CompoundId
            {
                get
                {
                    return m_compoundId;
                }
            }

            internal string CompoundMZ
            {
                get
                {
                    return m_compoundMZ;
                }
            }

            internal double RetentionTime
            {
                set 
                {
                    m_rt = value;
                    m_rtFlag = true;
                }
            }

            /// <summary>
            /// True only when a retention time was set and is not negative; m_rt starts at -1, so a
            /// Value that was never given a retention time reports false.
            /// </summary>
            internal bool RTFlag
            {
                get
                {
                    return m_rtFlag && (m_rt >= 0 ? true : false);
                }
            }

            public override string ToString()
            {
                if (m_noIstd)
                    return MethodTableConfiguration.GetCellTextNoIstd;
                if (m_error != null && m_error.Length > 0)
                    return m_error;
                if (m_compoundMZ != null && m_compoundMZ.Length > 0)
                    return m_compoundMZ;
                if (m_rt >= 0)
                    return String.Format(RTAccessor, m_rt.ToString());

                return string.Format("<{0}>", this.m_compoundId + 1);
            }
        }

        /// <summary>
        /// Orders drop-down items. Items that are not Values, such as the VIS text, go last and the
        /// no-ISTD entry goes first. Values are ordered by their MZ text read as an integer, and
        /// ties are broken by string comparison. Example: "59" sorts before "115" because 59 - 115
        /// &lt; 0. Text that is not a whole number counts as 0, so "45.5" and a name tie at 0 and
        /// are ordered by CompareTo.
        /// </summary>
        static int ComparerISTDItem(object o1, object o2)
        {
            Value val1 = o1 as Value;
            Value val2 = o2 as Value;

            if (val1 == null && val2 == null)
                return 0;
            if (val1 == null)
                return 1;
            if (val2 == null)
                return -1;
            if (val1.NoIstd && val2.NoIstd)
                return 0;
            if (val1.NoIstd)
                return -1;
            if (val2.NoIstd)
                return 1;
            int num1,num2;
            if (!int.TryParse(val1.CompoundMZ, out num1))
                num1 = 0;
            if (!int.TryParse(val2.CompoundMZ, out num2))
                num2 = 0;
            int result = num1 - num2;
            if (result == 0)
            {
                string str1 = val1.CompoundMZ == null ? string.Empty : val1.CompoundMZ;
                string str2 = val2.CompoundMZ == null ? string.Empty : val2.CompoundMZ;
                result = str1.CompareTo(str2);
            }
            return result;
        }

        /// <summary>
        /// Empty values are accepted for blank and QC level cells, which means clear. Any other
        /// value must convert to the column type; a format error, an invalid cast or an overflow
        /// counts as invalid.
        /// </summary>
        internal static bool TypeChangeChecker(UltraGridCell cell, Type type, object value, string key)
        {
            if (cell.Column.PropertyDescriptor is BlankLevelPropertyDescriptor ||
                cell.Column.PropertyDescriptor is QCLevelPropertyDescriptor)
            {
                if (value is System.DBNull || value == null || string.IsNullOrEmpty(value.ToString()))
                    return true;
            }
            try
            {
                Convert.ChangeType(value, type);
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts the VIS name in either form, the no-ISTD text, or a number equal to the MZ of
        /// one of the row's current GetSelections entries. Example: with entries 45 and 72, typing
        /// 72.0 converts to 72 and matches. A number not offered, a non-number, or a row not bound
        /// to a compound gives false.
        /// </summary>
        internal bool ISTDMZChecker(object value, UltraGridCell cell)
        {
            string visText = VirtualISTD.VIS.LocalizeEnumString();
            if (value.ToString() == visText || value.ToString() == VirtualISTD.VIS.ToString())
                return true;
            if (value.ToString() == MethodTableConfiguration.GetCellTextNoIstd)
                return true;
            double mz;
            try
            {
                mz = (double)Convert.ChangeType(value, typeof(double));
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
            DataRowView view = cell.Row.ListObject as DataRowView;
            if (view == null)
                return false;
            CompoundRow cpndRow = view.Row as QuantitationDataSet.TargetCompoundRow;
            if (cpndRow == null)
                return false;
            // The choices are rebuilt from the current data, so the check matches what the
            // drop-down would show for this row.
            object[] items = this.GetSelections(cpndRow);
            bool found = false;
            foreach (object item in items)
            {
                if (item.ToString() == visText || item.ToString() == VirtualISTD.VIS.ToString() || item.ToString() == MethodTableConfiguration.GetCellTextNoIstd)
                    continue;
                Value istdVal = item as Value;
                // The VIS and no-ISTD entries are skipped above, so each remaining entry is a
                // Value.
                if (Convert.ToDouble(istdVal.CompoundMZ) == mz)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Null and DBNull become empty, and the no-ISTD text is accepted at once. Any other text
        /// is compared with each offered entry from GetSelectionsVerName, skipping the no-ISTD
        /// item. A row not bound to a compound gives false.
        /// </summary>
        internal bool ISTDMZverNameChecker(object value, UltraGridCell cell)
        {
            if (value == null || value is System.DBNull)
                value = string.Empty;
            if (value.ToString() == MethodTableConfiguration.GetCellTextNoIstd)
                return true;
            string istdName;
            try
            {
                istdName = (string)Convert.ChangeType(value, typeof(string));
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
            DataRowView view = cell.Row.ListObject as DataRowView;
            if (view == null)
                return false;
            CompoundRow cpndRow = view.Row as QuantitationDataSet.TargetCompoundRow;
            if (cpndRow == null)
                return false;
            object[] items = this.GetSelectionsVerName(cpndRow);
            bool found = false;
            foreach (object item in items)
            {
                if (item.ToString() == MethodTableConfiguration.GetCellTextNoIstd)
                    continue;
                Value istdVal = item as Value;
                if (Convert.ToString(istdVal.CompoundMZ) == istdName)
                {
                    found = true;
                    break;
                }
                if (istdVal.RTFlag)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Accepts any MinConc enum name, its localized text, or text that parses as a double.
        /// "NonDetect" or "0.05" pass, and "abc" fails.
        /// </summary>
        internal bool MinConcChecker(object value)
        {
            string text = value.ToString();
            foreach (MinConc o in Enum.GetValues(typeof(MinConc)))
            {
                if (o.ToString() == text || o.LocalizeEnumString() == text)
                    return true;
            }
            double number;
            return double.TryParse(value.ToString(), out number);
        }

        /// <summary>
        /// Used for paste. The text must equal one of the localized display strings for the
        /// column's kind (fit type, origin or weighting), read from the CurveFitStrings resources.
        /// An unknown column key returns false.
        /// </summary>
        internal bool CurveFitChecker(object value, string columnKey)
        {
            Type type = IcpCurveFitType.Linear_Without_Zero.GetType();
            string resourceName = "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.CurveFitStrings";
            ResourceManager resManager = new ResourceManager(resourceName, type.Assembly);

            string[] curveFitTexts = {
                resManager.GetString(IcpCurveFitType.Linear_Without_Zero.ToString()),
                resManager.GetString(IcpCurveFitType.Linear_With_Zero.ToString()),
                resManager.GetString(IcpCurveFitType.NonZero.ToString()) };
            string[] originTexts = {
                resManager.GetString(IcpCurveFitOrigin.Exclude_Blank.ToString()),
                resManager.GetString(IcpCurveFitOrigin.IncludeBlank.ToString()),
                resManager.GetString(IcpCurveFitOrigin.Exclude_Zero_Concentration.ToString()) };
            string[] weightTexts = {
                resManager.GetString(IcpCurveFitWeighting.NoWeighting.ToString()),
                resManager.GetString(IcpCurveFitWeighting.IntensityZeroError.ToString()),
                resManager.GetString(IcpCurveFitWeighting.OneOverX.ToString()),
                resManager.GetString(IcpCurveFitWeighting.OneOverXSquare.ToString()),
                resManager.GetString(IcpCurveFitWeighting.OneOverY.ToString()) };

            string valueText = value.ToString();
            if (columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFit)
                return Array.IndexOf(curveFitTexts, valueText) >= 0;
            if (columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitOrigin)
                return Array.IndexOf(originTexts, valueText) >= 0;
            if (columnKey == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitWeight)
                return Array.IndexOf(weightTexts, valueText) >= 0;
            return false;
        }

        /// <summary>
        /// Turns a level column key into a readable caption for the paste error message:
        /// Calibration_3_X becomes the level group caption followed by " 3". Keys with one part, or
        /// not starting with Calibration, are returned unchanged.
        /// </summary>
        private string LevelKeyConverter(string columnKey)
        {
            string[] keyItems = columnKey.Split('_');
            if (keyItems.Length == 1)
                return columnKey;
            if (keyItems[0] != "Calibration")
                return columnKey;
            StringBuilder caption = new StringBuilder();
            caption.AppendFormat(Properties.Resources.LevelGroupCaption + " " + keyItems[1]);
            return caption.ToString();
        }

        /// <summary>
        /// Accepts empty values, which clear the cell, BkgAdjusted by name or localized text, and
        /// numbers of zero or more; zero is refused in ISTD mode. Examples: "5" passes and "-1"
        /// fails. "0" passes in target compound mode but fails in ISTD mode, and "abc" fails.
        /// </summary>
        private bool LevelConcChecker(object value)
        {
            string bkgText = LevelConcBkg.BkgAdjusted.LocalizeEnumString();
            if (value is System.DBNull || value == null || string.IsNullOrEmpty(value.ToString()))
                return true;
            if (value.ToString() == bkgText || value.ToString() == LevelConcBkg.BkgAdjusted.ToString())
                return true;
            double conc;
            try
            {
                conc = (double)Convert.ChangeType(value, typeof(double));
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
            if (m_mode == FQTableViewMode.FQIstd && conc == 0)
                return false;
            if (conc < 0)
                return false;
            return true;
        }

        #endregion

        #endregion

        /// <summary>
        /// Runs a command through the presentation state with this grid as sender; a null command
        /// is ignored. On failure, a security or application command exception found inside the
        /// error is shown to the user. The exception is rethrown in every case, so later steps of
        /// the caller do not run.
        /// </summary>
        void ExecuteCmdUtil(AppCommandBase cmd)
        {
            try
            {
                if (cmd != null)
                {
                    Object cmdResult;
                    this.m_state.ExecuteCommand(this, cmd as ICommand, out cmdResult);
                }
            }
            catch (Exception e)
            {
                Exception[] knownExceptions = UiUtilities.FindKnownExceptions(e,
                    typeof(System.Security.SecurityException),
                    typeof(ApplicationCommandException));

                if (knownExceptions != null && 0 < knownExceptions.Length)
                {
                    UiUtilities.ShowExceptionMessage(this, e);
                }

                throw;
            }
        }

        /// <summary>
        /// Maps a localized curve fit, origin or weighting display text back to its enum name, so
        /// the display text for NonZero becomes "NonZero". Text with no match is returned
        /// unchanged, so a value already in enum-name form passes through.
        /// </summary>
        string CurveFitConverter(string newValue)
        {
            string retVal = newValue;
            Type type = IcpCurveFitType.Linear_Without_Zero.GetType();
            string resourceName = "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.CurveFitStrings";
            ResourceManager resManager = new ResourceManager(resourceName, type.Assembly);

            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add(resManager.GetString(IcpCurveFitType.Linear_Without_Zero.ToString()), IcpCurveFitType.Linear_Without_Zero.ToString());
            dict.Add(resManager.GetString(IcpCurveFitType.Linear_With_Zero.ToString()), IcpCurveFitType.Linear_With_Zero.ToString());
            dict.Add(resManager.GetString(IcpCurveFitType.NonZero.ToString()), IcpCurveFitType.NonZero.ToString());

            dict.Add(resManager.GetString(IcpCurveFitOrigin.Exclude_Blank.ToString()), IcpCurveFitOrigin.Exclude_Blank.ToString());
            dict.Add(resManager.GetString(IcpCurveFitOrigin.IncludeBlank.ToString()), IcpCurveFitOrigin.IncludeBlank.ToString());
            dict.Add(resManager.GetString(IcpCurveFitOrigin.Exclude_Zero_Concentration.ToString()), IcpCurveFitOrigin.Exclude_Zero_Concentration.ToString());

            dict.Add(resManager.GetString(IcpCurveFitWeighting.NoWeighting.ToString()), IcpCurveFitWeighting.NoWeighting.ToString());
            dict.Add(resManager.GetString(IcpCurveFitWeighting.IntensityZeroError.ToString()), IcpCurveFitWeighting.IntensityZeroError.ToString());
            dict.Add(resManager.GetString(IcpCurveFitWeighting.OneOverX.ToString()), IcpCurveFitWeighting.OneOverX.ToString());
            dict.Add(resManager.GetString(IcpCurveFitWeighting.OneOverXSquare.ToString()), IcpCurveFitWeighting.OneOverXSquare.ToString());
            dict.Add(resManager.GetString(IcpCurveFitWeighting.OneOverY.ToString()), IcpCurveFitWeighting.OneOverY.ToString());

            foreach (string key in dict.Keys)
            {
                if (key == newValue)
                {
                    retVal = dict[key];
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the enum name whose localized text equals the value; enum names and numbers are
        /// returned unchanged.
        /// </summary>
        string MinConcConverter(string newValue)
        {
            foreach (MinConc o in Enum.GetValues(typeof(MinConc)))
            {
                if (o.LocalizeEnumString() == newValue)
                    return o.ToString();
            }
            return newValue;
        }

        /// <summary>
        /// Paste is always offered; invalid pasted values are rejected later, in
        /// OnBeforeMultiCellOperation.
        /// </summary>
        public override bool CanPaste
        {
            get
            {
                return true;
            }
        }

        public override void Paste()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "Paste"), CatEnter);
                // m_pasting lets OnBeforeCellUpdate write each pasted value to its own cell; the
                // finally block resets it even if the paste throws.
                m_pasting = true;
                base.Paste();
            }
            finally
            {
                m_pasting = false;
                // Any header selection ends with the paste, so a later typed value is not spread
                // over the column.
                if (!string.IsNullOrEmpty(m_headerColumnName))
                {
                    try
                    {
                        this.BeginUpdate();
                        m_headerColumnName = string.Empty;
                    }
                    finally
                    {
                        this.EndUpdate();
                    }
                }
                Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "Paste"), CatFinish);
            }
        }

        /// <summary>
        /// Delete is offered only for a selection made of cells alone, with no whole rows or
        /// columns. A single cell must be deletable; of several cells, at least one must be.
        /// Example: two curve fit cells and one concentration cell give true, because the
        /// concentration cell can be cleared.
        /// </summary>
        public override bool CanDelete
        {
            get
            {
                if (this.Selected.Cells.Count == 1)
                {
                    if (this.Selected.Rows.Count == 0 &&
                        this.Selected.Columns.Count == 0)
                    {
                        if (this.CanDeleteCell(this.Selected.Cells[0]))
                            return true;
                    }
                }
                else if (this.Selected.Cells.Count > 0 &&
                        this.Selected.Rows.Count == 0 &&
                        this.Selected.Columns.Count == 0)
                {
                    int cellsCantDeleted = 0;
                    foreach (UltraGridCell cell in this.Selected.Cells)
                    {
                        if (!this.CanDeleteCell(cell))
                            cellsCantDeleted++;
                    }
                    if (cellsCantDeleted != this.Selected.Cells.Count)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Clears each deletable selected cell by sending its attribute with a null value. All
        /// commands are built first and then run in order, stopping at the first one that reports
        /// failure.
        /// </summary>
        public override void Delete()
        {
            List<AppCommandBase> cmdObjs = new List<AppCommandBase>();
            if (this.Selected.Cells.Count > 0)
            {
                foreach (UltraGridCell cell in this.Selected.Cells)
                {
                    if (!this.CanDeleteCell(cell))
                        continue;
                    AppCommandBase cmdObj = FQTableViewBase.CreateCommand(this.m_state.Context, cell.Row.ListObject, cell.Column.PropertyDescriptor.Name, null);
                    if (cmdObj != null)
                        cmdObjs.Add(cmdObj);

                    if (cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDMZ)
                    {
                        DataRowView dataRowViewer = cell.Row.ListObject as DataRowView;
                        if (dataRowViewer != null)
                        {
                            AppCommandBase cmdObjExt = new CmdSetTargetCompound(m_state.Context, (short)dataRowViewer[SchemaConsts.TargetCompoundCompoundID], Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDCompoundID, 
                                null) as AppCommandBase;
                            if (cmdObjExt != null)
                                cmdObjs.Add(cmdObjExt);
                        }
                    }
                }
            }
            foreach (AppCommandBase cmdObj in cmdObjs)
            {
                Object cmdResult;
                if (!this.m_state.ExecuteCommand(this, cmdObj as ICommand, out cmdResult))
                    break;
            }
        }

        /// <summary>
        /// The columns listed here (calibration method, the display settings, curve fit, ISTD m/z
        /// and name, VIS and ISTD flags, ISTD compound ID) cannot be cleared by Delete. Any other
        /// editable cell can.
        /// </summary>
        bool CanDeleteCell(UltraGridCell cell)
        {
            if (!IsEditable(cell))
                return false;
            if (cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.CalibrationMethod ||
                cell.Column.PropertyDescriptor.Name == FixIstdConcPropertyDescriptor.ColName||
                cell.Column.PropertyDescriptor.Name == WeightingPropertyDescriptor.ColName || 
                cell.Column.PropertyDescriptor.Name == VirtualISTDCorrectionPropertyDescriptor.ColName || 
                cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.VISFit ||
                cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFit ||
                cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitOrigin ||
                cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitWeight ||                
                cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDMZ || cell.Column.PropertyDescriptor is ISTDMZverNamePropertyDescriptor ||
                cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.VISFlag || cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDCompoundID ||
                cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDFlag)
                return false;
            return true;
        }

        /// <summary>
        /// For each selected editable column, copies the value of its topmost selected cell (lowest
        /// visible index) into the column's other selected cells. Each value gets the same checks
        /// as in OnBeforeCellUpdate. Cells in non-editable columns are deselected first. A failed
        /// check stops that column, but commands already built for it still run; ISTD m/z and name
        /// changes run at once through ChangeISTDMZ and ChangeISTDMZverName instead of being
        /// queued.
        /// </summary>
        internal void FillDown()
        {
            if (!this.CanFillDown())
                return;
            List<string> columnNameList = new List<string>();
            foreach (UltraGridCell cell in this.Selected.Cells)
            {
                string selectedName = cell.Column.PropertyDescriptor.Name;
                if (!columnNameList.Contains(selectedName))
                    columnNameList.Add(selectedName);
            }

            List<string> editableColumnNameList = new List<string>();
            foreach (string name in columnNameList)
            {
                if (this.IsFullQuantEditable(name))
                    editableColumnNameList.Add(name);
            }
            foreach (UltraGridCell cell in this.Selected.Cells)
            {
                string selectedName = cell.Column.PropertyDescriptor.Name;
                if (!editableColumnNameList.Contains(selectedName))
                    cell.Selected = false;
            }
            foreach (string name in editableColumnNameList)
            {
                List<UltraGridCell> cellList = new List<UltraGridCell>();
                foreach (UltraGridCell cell in this.Selected.Cells)
                {
                    if (cell.Column.PropertyDescriptor.Name == name)
                    {
                        if (!cellList.Contains(cell))
                            cellList.Add(cell);
                    }
                }
                // Example: cells selected in rows 4, 5 and 6 of one column copy row 4's value into
                // rows 5 and 6.
                int visibleIndex = cellList[0].Row.VisibleIndex;
                UltraGridCell cellToFillDown = cellList[0];
                foreach (UltraGridCell cell in cellList)
                {
                    if (visibleIndex > cell.Row.VisibleIndex)
                    {
                        visibleIndex = cell.Row.VisibleIndex;
                        cellToFillDown = cell;
                    }
                }
                List<AppCommandBase> cmdObjs = new List<AppCommandBase>();
                foreach (UltraGridCell cell in cellList)
                {
                    if (cell != cellToFillDown)
                    {
                        #region Data Validation

                        // DBNull is treated as null, so empty level cells pass LevelConcChecker as
                        // a clear.
                        object newValue = cellToFillDown.Value;
                        if (newValue is System.DBNull)
                            newValue = null;
                        if (cell.Column.PropertyDescriptor is LevelStandardAdditionPropertyDescriptor)
                        {
                            if (!LevelConcChecker(newValue))
                            {
                                UiUtilities.ShowMessage(this, (m_mode != FQTableViewMode.FQIstd ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_LevelSTDConcError
                                                                                    : Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ISTDConcError), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            if (newValue != null && (newValue.ToString() == LevelConcBkg.BkgAdjusted.LocalizeEnumString() ||
                                newValue.ToString() == LevelConcBkg.BkgAdjusted.ToString()))
                            {
                                newValue = -1;
                            }
                        }
                        else if (this.LevelNameChecker(cell.Column.PropertyDescriptor.Name))
                        {
                            if (!this.LevelConcChecker(newValue))
                            {
                                UiUtilities.ShowMessage(this, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_LevelConcError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                        }
                        if (cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDMZ)
                        {
                            if (!ISTDMZChecker(newValue, cell))
                                break;
                            ChangeISTDMZ(cell, newValue);
                        }
                        else if (cell.Column.PropertyDescriptor.Name == ISTDMZverNamePropertyDescriptor.ColName)
                        {
                            if (!ISTDMZverNameChecker(newValue, cell))
                                break;
                            ChangeISTDMZverName(cell, newValue);
                        }
                        else
                        {
                            if (cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFit ||
                                cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitOrigin ||
                                cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitWeight)
                            {
                                // An empty source value ends the copy for this column, since a
                                // curve fit setting cannot be emptied.
                                if (newValue == null)
                                    break;
                                newValue = CurveFitConverter(newValue.ToString());
                            }

                            if (cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MinimumConcentrationToReport)
                            {
                                if (!MinConcChecker(newValue))
                                {
                                    UiUtilities.ShowMessage(this, Properties.Resources.Msg_MinConcError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    break;
                                }
                                newValue = MinConcConverter(newValue.ToString());
                            }

                            AppCommandBase cmdObj = FQTableViewBase.CreateCommand(this.m_state.Context, cell.Row.ListObject, cell.Column.PropertyDescriptor.Name,
                                newValue);
                            if (cmdObj != null)
                                cmdObjs.Add(cmdObj);
                        }

                        #endregion
                    }
                }
                foreach (AppCommandBase cmdObj in cmdObjs)
                {
                    Object cmdResult;
                    if (!this.m_state.ExecuteCommand(this, cmdObj as ICommand, out cmdResult))
                        break;
                }
            }
        }

        /// <summary>
        /// Requires, for each column, that the selected rows are consecutive in visible order, and
        /// that at least one selected column is editable. Rows 2, 3 and 4 pass; rows 2 and 4 fail
        /// because 2 + 1 is not 4.
        /// </summary>
        internal bool CanFillDown()
        {
            if (this.Selected.Cells.Count == 0)
                return false;
            List<string> columnNameList = new List<string>();
            foreach (UltraGridCell cell in this.Selected.Cells)
            {
                string selectedName = cell.Column.PropertyDescriptor.Name;
                if (!columnNameList.Contains(selectedName))
                    columnNameList.Add(selectedName);
            }
            if (columnNameList.Count == 0)
                return false;
            foreach (string name in columnNameList)
            {
                List<int> visibleIndexList = new List<int>();
                for (int i = 0; i < this.Selected.Cells.Count; i++)
                {
                    if (this.Selected.Cells[i].Column.PropertyDescriptor.Name == name &&
                        !visibleIndexList.Contains(this.Selected.Cells[i].Row.VisibleIndex))
                        visibleIndexList.Add(this.Selected.Cells[i].Row.VisibleIndex);
                }
                visibleIndexList.Sort();
                for (int i = 0; i < visibleIndexList.Count - 1; i++)
                {
                    if (visibleIndexList[i] + 1 != visibleIndexList[i + 1])
                        return false;
                }
            }
            List<string> nonEditableColumnNameList = new List<string>();
            foreach (string name in columnNameList)
            {
                if (!this.IsFullQuantEditable(name))
                    nonEditableColumnNameList.Add(name);
            }
            if (columnNameList.Count == nonEditableColumnNameList.Count)
                return false;
            return true;
        }

        /// <summary>
        /// In each selected row, the leftmost selected cell (lowest header visible position) is
        /// copied into the row's other selected cells. Standard addition cells get the BkgAdjusted
        /// conversion, and every other cell must pass LevelConcChecker. As in FillDown, a failed
        /// check stops that row, but commands gathered before it still run.
        /// </summary>
        internal void FillAcross()
        {
            if (!this.CanFillAcross())
                return;
            List<int> visibleIndexList = new List<int>();
            foreach (UltraGridCell cell in this.Selected.Cells)
            {
                int visibleIndex = cell.Row.VisibleIndex;
                if (!visibleIndexList.Contains(visibleIndex))
                    visibleIndexList.Add(visibleIndex);
            }

            foreach (int visibleIndex in visibleIndexList)
            {
                List<UltraGridCell> cellList = new List<UltraGridCell>();
                foreach (UltraGridCell cell in this.Selected.Cells)
                {
                    if (cell.Row.VisibleIndex == visibleIndex &&
                        !cellList.Contains(cell))
                        cellList.Add(cell);
                }
                int visiblePosition = cellList[0].Column.Header.VisiblePosition;
                UltraGridCell cellToFillAcross = cellList[0];
                foreach (UltraGridCell cell in cellList)
                {
                    if (visiblePosition > cell.Column.Header.VisiblePosition)
                    {
                        visiblePosition = cell.Column.Header.VisiblePosition;
                        cellToFillAcross = cell;
                    }
                }
                List<AppCommandBase> cmdObjs = new List<AppCommandBase>();
                foreach (UltraGridCell cell in cellList)
                {
                    if (cell != cellToFillAcross)
                    {
                        #region Data Validation

                        object newValue = cellToFillAcross.Value;
                        if (newValue is System.DBNull)
                            newValue = null;
                        if (cell.Column.PropertyDescriptor is LevelStandardAdditionPropertyDescriptor)
                        {
                            if (!LevelConcChecker(newValue))
                            {
                                UiUtilities.ShowMessage(this, (m_mode != FQTableViewMode.FQIstd ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_LevelSTDConcError 
                                                                                    : Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ISTDConcError), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            if (newValue != null && (newValue.ToString() == LevelConcBkg.BkgAdjusted.LocalizeEnumString() ||
                                newValue.ToString() == LevelConcBkg.BkgAdjusted.ToString()))
                            {
                                newValue = -1;
                            }
                        }
                        else if (!this.LevelConcChecker(newValue))
                        {
                            UiUtilities.ShowMessage(this, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_LevelConcError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        }

                        #endregion
                        AppCommandBase cmdObj = FQTableViewBase.CreateCommand(this.m_state.Context, cell.Row.ListObject, cell.Column.PropertyDescriptor.Name,
                             newValue);
                        if (cmdObj != null)
                            cmdObjs.Add(cmdObj);
                    }
                }
                foreach (AppCommandBase cmdObj in cmdObjs)
                {
                    Object cmdResult;
                    if (!this.m_state.ExecuteCommand(this, cmdObj as ICommand, out cmdResult))
                        break;
                }
            }
        }

        /// <summary>
        /// Every selected cell must be in a Calibration_N_* column, and within each row the
        /// selected columns must sit at consecutive visible positions. Positions 3, 4 and 5 pass; 3
        /// and 5 fail.
        /// </summary>
        internal bool CanFillAcross()
        {
            if (this.Selected.Cells.Count == 0)
                return false;
            List<int> visibleIndexList = new List<int>();
            foreach (UltraGridCell cell in this.Selected.Cells)
            {
                string[] keyItems = cell.Column.PropertyDescriptor.Name.Split('_');
                if (keyItems.Length != 3 ||
                    keyItems[0] != "Calibration")
                    return false ;
                int visibleIndex = cell.Row.VisibleIndex;
                if (!visibleIndexList.Contains(visibleIndex))
                    visibleIndexList.Add(visibleIndex);
            }
            if (visibleIndexList.Count == 0)
                return false;
            foreach (int visibleIndex in visibleIndexList)
            {
                List<int> positionList = new List<int>();
                for (int i = 0; i < this.Selected.Cells.Count; i++)
                {
                    if (this.Selected.Cells[i].Row.VisibleIndex == visibleIndex &&
                        !positionList.Contains(this.Selected.Cells[i].Column.Header.VisiblePosition))
                        positionList.Add(this.Selected.Cells[i].Column.Header.VisiblePosition);
                }
                positionList.Sort();
                for (int i = 0; i < positionList.Count - 1; i++)
                {
                    if (positionList[i] + 1 != positionList[i + 1])
                        return false;
                }
            }
            return true;
        }

        public override void ShowMutiplyConcDialog()
        {
            // The dialog reports its factors through MultiplyConcSet while it is open, and it is
            // disposed once it closes.
            using (MultiplyConcDialog dialog = new MultiplyConcDialog(this))
            {
                dialog.MultiplyConcSet += new EventHandler<MultiplyConcSetEventArgs>(OnMultiplyConcSet);
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// For each selected cell, its value is multiplied by the factor for each level named in
        /// e.Multiply, and the product is written to that level's cell in the same row. Example: a
        /// selected cell of 10 with factors {"2": 0.5, "3": 2} sets level 2 to 5 and level 3 to 20.
        /// A selected value that is not numeric skips that row's levels, and a factor that is not
        /// numeric clears that level's cell.
        /// </summary>
        void OnMultiplyConcSet(object sender, MultiplyConcSetEventArgs e)
        {
            Dictionary<string, object> dict = e.Multiply;
            foreach (UltraGridCell cell in this.Selected.Cells)
            {
                // The selected cell's value is read once, before its own level may change.
                object cellValue = cell.Value;
                foreach (UltraGridCell c in cell.Row.Cells)
                {
                    string[] keyItems = c.Column.PropertyDescriptor.Name.Split('_');
                    if (keyItems.Length != 3 ||
                        keyItems[0] != "Calibration" ||
                        !dict.ContainsKey(keyItems[1]))
                        continue;
                    object result = null;
                    double resultValue;
                    try
                    {
                        resultValue = (double)Convert.ChangeType(cellValue, typeof(double));
                    }
                    catch (InvalidCastException)
                    {
                        continue;
                    }
                    catch (FormatException)
                    {
                        continue;
                    }
                    bool isInvalidNumber = false;
                    double levelValue;
                    try
                    {
                        levelValue = (double)Convert.ChangeType(dict[keyItems[1]], typeof(double));
                    }
                    catch (InvalidCastException)
                    {
                        levelValue = 0;
                        isInvalidNumber = true;
                    }
                    catch (FormatException)
                    {
                        levelValue = 0;
                        isInvalidNumber = true;
                    }
                    // Each product is sent as its own command through ExecuteCmdUtil, so a failure
                    // stops the remaining levels and cells.
                    result = resultValue * levelValue;
                    AppCommandBase cmd;
                    if (!isInvalidNumber)
                        cmd = FQTableViewBase.CreateCommand(this.m_state.Context, c.Row.ListObject, c.Column.PropertyDescriptor.Name, result);
                    else
                        cmd = FQTableViewBase.CreateCommand(this.m_state.Context, c.Row.ListObject, c.Column.PropertyDescriptor.Name, null);

                    this.ExecuteCmdUtil(cmd);
                }
            }
        }

        /// <summary>
        /// Sets every column of the Level group to 1.0 on rows whose ISTDFlag is true or null; rows
        /// with ISTDFlag false are skipped. Every top-level row must be bound to a compound row and
        /// its band must have a Level group. Commands run in order and stop at the first failure,
        /// and the filters are rebuilt afterwards.
        /// </summary>
        internal void InitializeISTDConc()
        {
            List<UltraGridCell> cellList = new List<UltraGridCell>();
            foreach (UltraGridRow row in this.DisplayLayout.Rows)
            {
                DataRowView dataRowViewer = row.ListObject as DataRowView;
                QuantitationDataSet.TargetCompoundRow cpndRow = dataRowViewer.Row as QuantitationDataSet.TargetCompoundRow;
                if (!cpndRow.IsISTDFlagNull() && !cpndRow.ISTDFlag)
                    continue;
                foreach (UltraGridColumn column in row.Band.Groups["Level"].Columns)
                {
                    cellList.Add(row.Cells[column]);
                }
            }
            List<AppCommandBase> cmdObjs = new List<AppCommandBase>();
            foreach (UltraGridCell cell in cellList)
            {
                AppCommandBase cmdObj = FQTableViewBase.CreateCommand(this.m_state.Context, cell.Row.ListObject, cell.Column.PropertyDescriptor.Name,
                                1.0);
                if (cmdObj != null)
                    cmdObjs.Add(cmdObj);
            }
            foreach (AppCommandBase cmdObj in cmdObjs)
            {
                Object cmdResult;
                if (!this.m_state.ExecuteCommand(this, cmdObj as ICommand, out cmdResult))
                    break;
            }
            SetupFilters();
            this.RefreshFilters();

        }

        /// <summary>
        /// Restores the default sort, then selects the compound row at the lowest visible index.
        /// With no visible compound row, the method state is informed with the values (-1, -1,
        /// -1000) instead.
        /// </summary>
        private void HighlightDefaultRow()
        {
            this.ResetSort();
            CompoundRow cpndRow = GetDefaultHighlightRow();
            if (cpndRow != null)
            {
                SelectedHighlightRow(cpndRow.CompoundID);
            }
            else
            {
                m_methodState.InformMethodNavigateChange((short)-1, (short)-1, (short)-1000);
            }
        }

        /// <summary>
        /// Rows with visible index -1 are not shown, so they are skipped. Example: visible compound
        /// rows at indexes 3, 0 and 7 give the row at 0.
        /// </summary>
        private CompoundRow GetDefaultHighlightRow()
        {
            Dictionary<int, CompoundRow> cpndDic = new Dictionary<int, CompoundRow>();
            foreach (UltraGridRow row in this.DisplayLayout.Rows)
            {
                if (row.VisibleIndex == -1)
                    continue;
                DataRowView dataView = row.ListObject as DataRowView;
                if (dataView == null)
                    continue;
                CompoundRow cpndRow = dataView.Row as QuantitationDataSet.TargetCompoundRow;
                if (cpndRow == null)
                    continue;
                if (!cpndDic.ContainsKey(row.VisibleIndex))
                    cpndDic.Add(row.VisibleIndex, cpndRow);
            }
            if (cpndDic.Count == 0)
                return null;
            int count = 0;
            int leastIndex = -1;
            foreach (int index in cpndDic.Keys)
            {
                if (count == 0)
                    leastIndex = index;
                if (leastIndex > index)
                    leastIndex = index;
                count++;
            }
            return cpndDic[leastIndex];
        }

        /// <summary>
        /// Clears the row and cell selection, then selects and activates the first visible row
        /// bound to the given compound ID; nothing is selected when no row matches.
        /// </summary>
        private void SelectedHighlightRow(short compoundID)
        {
            if (this.Selected.Rows.Count > 0)
                this.Selected.Rows.Clear();
            if (this.Selected.Cells.Count > 0)
                this.Selected.Cells.Clear();
            foreach (UltraGridRow row in this.DisplayLayout.Rows)
            {
                if (row.VisibleIndex == -1)
                    continue;
                DataRowView dataView = row.ListObject as DataRowView;
                if (dataView == null)
                    continue;
                CompoundRow cpndRow = dataView.Row as QuantitationDataSet.TargetCompoundRow;
                if (cpndRow == null)
                    continue;
                if (cpndRow.CompoundID == compoundID)
                {
                    row.Selected = true;
                    row.Activate();
                    return;
                }
            }

        }

        /// <summary>
        /// Applies one value to the named column in every visible top-level row, with the same
        /// checks and conversions as FillDown. A failed check stops the loop, but commands
        /// collected before it still run, and ISTD m/z and name changes run immediately.
        /// </summary>
        private void HeaderClickFillDown(string columnName, object newValue)
        {
            List<UltraGridCell> cellList = new List<UltraGridCell>();
            foreach (UltraGridRow row in this.Rows)
            {
                if(row.VisibleIndex < 0)
                    continue;
                if (row.Cells.Exists(columnName))
                    cellList.Add(row.Cells[columnName]);
            }
            if (cellList.Count == 0)
                return;                   
            List<AppCommandBase> cmdObjs = new List<AppCommandBase>();
            foreach (UltraGridCell cell in cellList)
            {
                #region Data Validation

                object value = newValue;
                if (value is System.DBNull)
                    value = null;
                if (cell.Column.PropertyDescriptor is LevelStandardAdditionPropertyDescriptor)
                {
                    if (!LevelConcChecker(value))
                    {
                        UiUtilities.ShowMessage(this, (m_mode != FQTableViewMode.FQIstd ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_LevelSTDConcError
                                                                            : Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ISTDConcError), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    if (value != null && (value.ToString() == LevelConcBkg.BkgAdjusted.LocalizeEnumString() ||
                        value.ToString() == LevelConcBkg.BkgAdjusted.ToString()))
                    {
                        value = -1;
                    }
                }
                else if (this.LevelNameChecker(cell.Column.PropertyDescriptor.Name))
                {
                    if (!this.LevelConcChecker(value))
                    {
                        UiUtilities.ShowMessage(this, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_LevelConcError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                }
                if (cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDMZ)
                {
                    if (!ISTDMZChecker(value, cell))
                        break;
                    ChangeISTDMZ(cell, value);
                }
                else if (cell.Column.PropertyDescriptor.Name == ISTDMZverNamePropertyDescriptor.ColName)
                {
                    if (!ISTDMZverNameChecker(value, cell))
                        break;
                    ChangeISTDMZverName(cell, value);
                }
                else
                {
                    if (cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFit ||
                                cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitOrigin ||
                                cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitWeight)
                    {
                        if (value == null)
                            break;
                        value = CurveFitConverter(value.ToString());
                    }
                    if (cell.Column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MinimumConcentrationToReport)
                    {
                        if (!MinConcChecker(value))
                        {
                            UiUtilities.ShowMessage(this, Properties.Resources.Msg_MinConcError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        }
                        value = MinConcConverter(value.ToString());
                    }
                    AppCommandBase cmdObj = FQTableViewBase.CreateCommand(this.m_state.Context, cell.Row.ListObject, cell.Column.PropertyDescriptor.Name, value);
                    if (cmdObj != null)
                        cmdObjs.Add(cmdObj);
                }
                #endregion
            }
            foreach (AppCommandBase cmdObj in cmdObjs)
            {
                Object cmdResult;
                if (!this.m_state.ExecuteCommand(this, cmdObj as ICommand, out cmdResult))
                    break;
            }
        }

        /// <summary>
        /// Each of the four setters acts in one mode and returns in the others, so this can be
        /// called in any mode.
        /// </summary>
        internal void InitializeDisplayColumns()
        {
            SetCFWeightColumnDisplay() ;
            SetVISFlagColumnDisplay();
            SetOutlierLevelColumnsDisplay();
            SetVISFitColumnsDisplay();
        }

        /// <summary>
        /// In target compound mode, the curve fit weighting column is shown only when the
        /// WeightingType display setting is true.
        /// </summary>
        void SetCFWeightColumnDisplay()
        {
            if ( this.GetTableViewMode != FQTableViewMode.FQTargetCompound)
                return;

            if (!this.DisplayLayout.Bands.Exists(SchemaConsts.TargetCompoundTableName))
                return;
            UltraGridBand band = this.DisplayLayout.Bands[SchemaConsts.TargetCompoundTableName];

            if (band.Columns.Exists(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitWeight))
            {
                bool hidden = !GetCalibDisplayConfigXMLData(CalibDisplayConfigXmlItems.WeightingType);
                band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitWeight].Hidden = hidden;
            }
        }

        /// <summary>
        /// In ISTD mode, the VISFlag column is shown only when IncludeVisibleAxis is true.
        /// </summary>
        void SetVISFlagColumnDisplay()
        {
            if (this.GetTableViewMode != FQTableViewMode.FQIstd)
                return;
            if (!this.DisplayLayout.Bands.Exists(SchemaConsts.TargetCompoundTableName))
                return;
            UltraGridBand band = this.DisplayLayout.Bands[SchemaConsts.TargetCompoundTableName];
            if (band.Columns.Exists(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.VISFlag))
            {
                bool hidden = !GetCalibDisplayConfigXMLData(CalibDisplayConfigXmlItems.IncludeVisibleAxis);
                band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.VISFlag].Hidden = hidden;
            }
        }

        /// <summary>
        /// In batch mode, the VISFit column follows the same IncludeVisibleAxis setting as the
        /// VISFlag column.
        /// </summary>
        void SetVISFitColumnsDisplay()
        {
            if (this.GetTableViewMode != FQTableViewMode.FQBatch)
                return;
            if (!this.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
                return;
            UltraGridBand band = this.DisplayLayout.Bands[SchemaConsts.BatchTableName];
            if (band.Columns.Exists(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.VISFit))
            {
                bool hidden = !GetCalibDisplayConfigXMLData(CalibDisplayConfigXmlItems.IncludeVisibleAxis);
                band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.VISFit].Hidden = hidden;
            }
        }

        /// <summary>
        /// With QC checking on, all QC and blank reference columns and their groups are hidden.
        /// Otherwise each column is shown when its own outlier flag is on, and a shown column is
        /// auto-sized. The QCLevel group shows while any of the three QC flags is on. Example: QC
        /// checking off, level 1 on, levels 2 and 3 off: only ReferenceQCLevel1 shows, and the
        /// QCLevel group stays visible.
        /// </summary>
        void SetOutlierLevelColumnsDisplay()
        {
            if (this.GetTableViewMode != FQTableViewMode.FQTargetCompound)
                return;
            if (!this.DisplayLayout.Bands.Exists(SchemaConsts.TargetCompoundTableName))
                return;
            UltraGridBand band = this.DisplayLayout.Bands[SchemaConsts.TargetCompoundTableName];
            if (band.Columns.Exists(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel1))
            {
                band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel1].Hidden =
                    m_qcCheckOn ? true : !m_qcLevel1CheckOn;
                if(!band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel1].Hidden)
                    Utils.PerformAutoReSizeUtil(band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel1]);
            }
            if (band.Columns.Exists(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel2))
            {
                band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel2].Hidden =
                    m_qcCheckOn ? true : !m_qcLevel2CheckOn;
                if (!band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel2].Hidden)
                    Utils.PerformAutoReSizeUtil(band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel2]);
            }
            if (band.Columns.Exists(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel3))
            {
                band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel3].Hidden =
                    m_qcCheckOn ? true : !m_qcLevel3CheckOn;
                if (!band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel3].Hidden)
                    Utils.PerformAutoReSizeUtil(band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel3]);
            }
            if (band.Columns.Exists(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceBlank))
            {
                band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceBlank].Hidden =
                    m_qcCheckOn ? true : !m_blankLevelCheckOn;
                if (!band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceBlank].Hidden)
                    Utils.PerformAutoReSizeUtil(band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceBlank]);
            }
            if (band.Groups.Exists("QCLevel"))
            {
                band.Groups["QCLevel"].Hidden = 
                    m_qcCheckOn ? true : !m_qcLevel1CheckOn && !m_qcLevel2CheckOn && !m_qcLevel3CheckOn;
            }
            if (band.Groups.Exists("BlankLevel"))
            {
                band.Groups["BlankLevel"].Hidden =
                    m_qcCheckOn ? true : !m_blankLevelCheckOn;
            }
        }

        /// <summary>
        /// Refreshes everything after a method was loaded or replaced. Display settings are
        /// reinitialized, the QC flag is taken from the batch's enabled analysis methods and the
        /// outlier flags from the worktable configuration, bindings resume, and the view for the
        /// mode is rebuilt. During DataProcessing the rebuild is queued with BeginInvoke, so the
        /// RefreshFilters at the end runs before the new view is bound.
        /// </summary>
        void ImportMethod(bool resetCompounds, bool resetGlobal)
        {
            m_methodState.InitializeCalibDisplayConfigXML();
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow batchRow = MethodSetupSession.GetInstance(m_state.Context).BatchWideMethodRow;
            m_qcCheckOn = QCCheckOnObserver.IsCheckOn(batchRow.EnabledAnalysisMethods);
            m_qcLevel1CheckOn = WorktableConfiguration.GetOutlierEnabled(QC1Category);
            m_qcLevel2CheckOn = WorktableConfiguration.GetOutlierEnabled(QC2Category);
            m_qcLevel3CheckOn = WorktableConfiguration.GetOutlierEnabled(QC3Category);
            m_blankLevelCheckOn = WorktableConfiguration.GetOutlierEnabled(BlankConcCategory);
            // Bindings resume before the view is rebuilt, so the new view is built against live
            // data.
            this.ResumeBindings();
            if (m_mode != FQTableViewMode.FQBatch)
            {
                string mode = GetCurrentAnalysisMode;
                if (mode == AnalysisMode.Chromatogram.ToString())
                {
                    if (m_currentTask == MethodEditTaskMode.DataProcessing)
                        SetAsyncChromViewMode(resetCompounds);
                    else
                        SetViewMode(resetCompounds);
                }
                else
                {
                    if (m_currentTask == MethodEditTaskMode.DataProcessing)
                        SetAsyncViewMode(resetCompounds);
                    else
                        SetViewMode(resetCompounds);
                }
            }
            else
                SetGlobalView(resetGlobal);
            this.RefreshFilters();
        }

        /// <summary>
        /// Batch-mode rebuild, queued during DataProcessing and run at once otherwise; it does
        /// nothing in other modes.
        /// </summary>
        void SetGlobalView(bool resetGlobal)
        {
            if (m_mode != FQTableViewMode.FQBatch)
                return;
            if (m_currentTask.Equals(MethodEditTaskMode.DataProcessing))
                SetAsyncBatchViewMode(resetGlobal);
            else
                SetBatchViewMode(resetGlobal);
        } 

        /// <summary>
        /// After standard data are integrated, the view is rebuilt with reset: queued during
        /// DataProcessing, run at once otherwise.
        /// </summary>
        void OpenStdData()
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "UpdateOpenStdData"), CatEnter);
            if (m_currentTask.Equals(MethodEditTaskMode.DataProcessing))
                this.AsyncOpenStdData();
            else
                this._AsyncOpenStdData();
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "UpdateOpenStdData"), CatFinish);
        }

        void AsyncOpenStdData()
        {
            AsyncOpenStdDataCallBack method = new AsyncOpenStdDataCallBack(this._AsyncOpenStdData);
            this.BeginInvoke(method, new object[] { });
        }

        delegate void AsyncOpenStdDataCallBack();

        /// <summary>
        /// Resumes bindings and forces a new view for the mode (reset true), then refreshes the
        /// filters.
        /// </summary>
        void _AsyncOpenStdData()
        {
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Enter - {0}", "_AsyncOpenStdData"), CatEnter);
            this.ResumeBindings();
            if (m_mode == FQTableViewMode.FQBatch)
                SetGlobalView(true);
            else
                SetViewMode(true);
            this.RefreshFilters();
            Trace.WriteLineIf(ts.TraceVerbose, String.Format("Finish - {0}", "_AsyncOpenStdData"), CatFinish);
        }

        protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, String.Format("Enter - {0}", "OnInitializeLayout"), CatEnter);
            base.OnInitializeLayout(e);            
            // Each new layout, such as the one after a view swap, gets the default sort.
            this.ResetSort();
            Trace.WriteLineIf(ts.TraceInfo, String.Format("Finish - {0}", "OnInitializeLayout"), CatFinish);
        }

        /// <summary>
        /// A left click goes to header handling. A right click finds the band and column under the
        /// pointer (from a cell, a column, band or group header, or a row selector) and stores them
        /// for the context menu. It then shows the menu that matches the table mode. Nothing is
        /// shown outside a FullQuantTable or without a toolbars manager.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (MouseButtons.Left == e.Button)
            {
                OnLeftClick(e);
            }
            if (MouseButtons.Right != e.Button)
                return;
            Point p = new Point(e.X, e.Y);
            UIElement elem = this.DisplayLayout.UIElement.ElementFromPoint(p);
            if (elem == null)
                return;
            String bandName = null;
            String columnName = null;
            UIElement aElem = null;
            if ((aElem = elem.GetAncestor(typeof(CellUIElement))) != null)
            {
                CellUIElement cellElem = (CellUIElement)aElem;
                bandName = cellElem.Cell.Band.Key;
                columnName = cellElem.Cell.Column.Key;
            }
            else
            if ((aElem = elem.GetAncestor(typeof(HeaderUIElement))) != null)
            {
                HeaderUIElement headerElem = (HeaderUIElement)aElem;
                ISelectableItem item = headerElem.SelectableItem;
                if (item is ColumnHeader)
                {
                    ColumnHeader colHeader = (ColumnHeader)item;
                    bandName = colHeader.Column.Band.Key;
                    columnName = colHeader.Column.Key;
                }
                else
                if (item is BandHeader)
                {
                    BandHeader bandHeader = (BandHeader)item;
                    bandName = bandHeader.Band.Key;
                }
                else
                if (item is GroupHeader)
                {
                    GroupHeader groupHeader = (GroupHeader)item;
                    bandName = groupHeader.Band.Key;
                }
            }
            else
            if ((aElem = elem.GetAncestor(typeof(RowSelectorUIElement))) != null) 
            {
                RowSelectorUIElement rowSelectorElem = (RowSelectorUIElement)aElem;
                bandName = rowSelectorElem.Row.Band.Key;
            }
            
            FullQuantTable quantTable = GetParent();
            if (quantTable == null)
                return;

            // The keys are stored even when they stay null, for example on a band header, which
            // has no column.
            m_lastRawBandName = bandName;
            m_lastRawColumnName = columnName;
            string contextMenuKey = string.Empty;
            switch (m_mode)
            {
                case FQTableViewMode.FQBatch:
                    contextMenuKey = "ContextMenu.MethodTable.FullQuantBatch";
                    break;
                case FQTableViewMode.FQTargetCompound:
                    contextMenuKey = "ContextMenu.MethodTable.FullQuantTargetCompound";
                    break;
                case FQTableViewMode.FQIstd:
                    contextMenuKey = "ContextMenu.MethodTable.FullQuantISTD";
                    break;
            }
            if (contextMenuKey == string.Empty)
                return;
            IPopupMenuToolState toolState = m_toolbarsMgr != null ? m_toolbarsMgr.GetTool(contextMenuKey) as IPopupMenuToolState : null;
            if (toolState != null)
            {
                toolState.ShowPopupMenu();
            }
        }

        /// <summary>
        /// Checks every pasted value before the paste is allowed. ISTD m/z, ISTD name and curve fit
        /// values must match an offered choice. Minimum concentration, level and other values must
        /// be valid for their column. Any failure cancels the whole paste and shows one message
        /// that names each bad column once, value errors first and choice errors after.
        /// </summary>
        protected override void OnBeforeMultiCellOperation(BeforeMultiCellOperationEventArgs e)
        {
            if (e.Operation == MultiCellOperation.Paste)
            {
                bool invalidValue = false;
                bool invalidSelection = false;
                Dictionary<string, Type> invalidValueColumns = new Dictionary<string, Type>();
                Dictionary<string, Type> invalidSelectionColumns = new Dictionary<string, Type>();
                foreach (UltraGridCell cell in e.Cells)
                {
                    string key = cell.Column.PropertyDescriptor.Name;
                    object value = e.NewValues[cell].Value;
                    Type type = cell.Column.PropertyDescriptor.PropertyType;
                    if (key == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDMZ)
                    {
                        if (!ISTDMZChecker(value, cell))
                        {
                            invalidSelection = true;
                            if (!invalidSelectionColumns.ContainsKey(key))
                                invalidSelectionColumns.Add(key, type);
                        }
                    }
                    else if (key == ISTDMZverNamePropertyDescriptor.ColName)
                    {
                        if (!ISTDMZverNameChecker(value, cell))
                        {
                            invalidSelection = true;
                            if (!invalidSelectionColumns.ContainsKey(key))
                                invalidSelectionColumns.Add(key, type);
                        }
                    }
                    else if (key == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MinimumConcentrationToReport)
                    {
                        if (!MinConcChecker(value))
                        {
                            invalidValue = true;
                            if (!invalidValueColumns.ContainsKey(key))
                                invalidValueColumns.Add(key, type);
                        }
                    }
                    else if (key == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFit ||
                             key == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitOrigin ||
                             key == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitWeight)
                    {
                        if (!CurveFitChecker(value, key))
                        {
                            invalidSelection = true;
                            if (!invalidSelectionColumns.ContainsKey(key))
                                invalidSelectionColumns.Add(key, type);
                        }
                    }
                    else if (LevelNameChecker(key))
                    {
                        if (!LevelConcChecker(value))
                        {
                            invalidValue = true;
                            // Level keys are renamed with LevelKeyConverter, so each bad level is
                            // listed once under its level number.
                            key = LevelKeyConverter(key);
                            if (!invalidValueColumns.ContainsKey(key))
                                invalidValueColumns.Add(key, type);
                        }
                    }
                    else if (!TypeChangeChecker(cell, type, value, key))
                    {
                        invalidValue = true;
                        if (!invalidValueColumns.ContainsKey(key))
                            invalidValueColumns.Add(key, type);
                    }
                }
                if (invalidValue || invalidSelection)
                {
                    StringBuilder message = new StringBuilder(Properties.Resources.Msg_PasteErrorExplain);
                    message.AppendFormat("\n");
                    foreach (string key in invalidValueColumns.Keys)
                    {
                        StringBuilder line = new StringBuilder(Properties.Resources.Msg_PasteInvalidDataValueError);
                        line.Replace("$(ColumnKey)", MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetCompoundTableName, key));
                        line.AppendFormat("\n");
                        message.AppendFormat(line.ToString());
                    }
                    foreach (string key in invalidSelectionColumns.Keys)
                    {
                        StringBuilder line = new StringBuilder(Properties.Resources.Msg_PasteComboBoxError);
                        line.Replace("$(ColumnKey)", MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetCompoundTableName, key));
                        line.AppendFormat("\n");
                        message.AppendFormat(line.ToString());
                    }
                    UiUtilities.ShowMessage(this, message.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }
            }
            base.OnBeforeMultiCellOperation(e);
        }

        /// <summary>
        /// Paste errors raised by the grid are replaced by one generic message, with the grid's own
        /// error text suppressed; other errors go to the base class.
        /// </summary>
        protected override void OnError(ErrorEventArgs e)
        {
            if (e.MultiCellOperationErrorInfo != null &&
                e.MultiCellOperationErrorInfo.Operation == MultiCellOperation.Paste)
            {
                e.ErrorText = "";
                UiUtilities.ShowMessage(this, Properties.Resources.Msg_PasteError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }
            base.OnError(e);
        }

        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            return new FullQuantDrawFilter(this);
        }

        /// <summary>
        /// Only a click on a column header starts header handling; clicks elsewhere do nothing
        /// here.
        /// </summary>
        void OnLeftClick(MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            UIElement elem = this.DisplayLayout.UIElement.ElementFromPoint(p);
            if (elem == null)
                return;
            String bandName = null;
            String columnName = null;
            UIElement aElem = null;
            if ((aElem = elem.GetAncestor(typeof(HeaderUIElement))) != null)
            {
                HeaderUIElement headerElem = (HeaderUIElement)aElem;
                ISelectableItem item = headerElem.SelectableItem;
                if (item is ColumnHeader)
                {
                    ColumnHeader colHeader = (ColumnHeader)item;
                    bandName = colHeader.Column.Band.Key;
                    columnName = colHeader.Column.Key;

                    ClickHeaderAction(colHeader, bandName, columnName);
                }
            }

        }

        /// <summary>
        /// A TuneStep header click first marks the next sort for an added MZ sort. For a
        /// fill-capable column with visible rows, every cell of that column in a visible row is
        /// selected and the cell in the row at visible index 0 is activated. The column key is then
        /// stored, so the next cell update fills the whole column.
        /// </summary>
        void ClickHeaderAction(ColumnHeader columnHeader, string bandName, string columnName)
        {
            UltraGridColumn column = columnHeader.Column;
            if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.TuneStep)
                TuneStepClickSorted = true;

            if (!IsSelectHeaderActionColumn(column))
                return;
            if (this.Rows.VisibleRowCount == 0)
                return;
            try
            {
                m_headerClicking = true;

                // BeginUpdate and EndUpdate hold repainting while the whole column is selected;
                // the finally block ends the update and lowers the flag even if selection throws.
                this.BeginUpdate();

                this.Selected.Cells.Clear();
                this.Selected.Rows.Clear();

                int assistedVisibleIndex = 0;
                foreach (UltraGridRow row in this.Rows)
                {
                    if (row.VisibleIndex < 0)
                        continue;

                    bool assistedFocus = false;
                    if (row.VisibleIndex == assistedVisibleIndex)
                    {
                        assistedFocus = true;
                    }

                    if (row.Cells.Exists(columnName))
                    {
                        UltraGridCell cell = row.Cells[columnName];

                        if (assistedFocus)
                        {
                            // m_headerClicking is lowered while the first visible row's cell is
                            // selected, so that one selection is not skipped by handlers that
                            // check the flag, such as OnInformMethodNavigateChange; it is raised
                            // again for the remaining rows.
                            cell.Activated = true;
                            try
                            {
                                m_headerClicking = false;
                                cell.Selected = true;
                                continue;
                            }
                            finally
                            {
                                m_headerClicking = true;
                            }
                        }

                        cell.Selected = true;
                    }
                }

                m_headerColumnName = columnName;

            }
            finally
            {
                m_headerClicking = false;
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Leaving the active cell outside a header click ends header fill mode, so a later edit
        /// changes only one cell, and the grid is repainted.
        /// </summary>
        protected override void OnBeforeCellDeactivate(CancelEventArgs e)
        {
            base.OnBeforeCellDeactivate(e);
            if (m_headerClicking)
                return;
            if (!string.IsNullOrEmpty(m_headerColumnName))
            {
                m_headerColumnName = string.Empty;
                this.Invalidate();
            }
        }

        /// <summary>
        /// A header click on a fill-capable column selects the column, so sorting by any of these
        /// columns is refused.
        /// </summary>
        protected override void OnBeforeSortChange(BeforeSortChangeEventArgs e)
        {
            base.OnBeforeSortChange(e);
            foreach (UltraGridColumn column in e.SortedColumns)
            {
                if (IsSelectHeaderActionColumn(column))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// After a TuneStep header sort, MZ is added as an ascending sort in the same band. The
        /// static flag is cleared, so this happens once per click.
        /// </summary>
        protected override void OnAfterSortChange(BandEventArgs e)
        {
            base.OnAfterSortChange(e);
            if (TuneStepClickSorted && e.Band.Columns.Exists(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MZ))
            {
                TuneStepClickSorted = false;
                e.Band.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.MZ].SortIndicator = SortIndicator.Ascending;
            }
        }

        /// <summary>
        /// Column key of the active header selection; empty or null when there is none.
        /// </summary>
        internal string SelectedHeaderColumn
        {
            get
            {
                return m_headerColumnName;
            }
        }

        /// <summary>
        /// Columns whose header click selects the column for a fill instead of sorting: level and
        /// standard addition level columns, minimum concentration, ISTD m/z and name, the curve fit
        /// settings, concentration units, and the QC and blank reference columns.
        /// </summary>
        bool IsSelectHeaderActionColumn(UltraGridColumn column)
        {
            if ((column.PropertyDescriptor is LevelStandardAdditionPropertyDescriptor) || LevelNameChecker(column.PropertyDescriptor.Name))
                return true;
            if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema
                .TargetCompound.MinimumConcentrationToReport)
                return true;
            if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ISTDMZ ||
                (column.PropertyDescriptor is ISTDMZverNamePropertyDescriptor))
                return true;
            if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFit ||
                column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitOrigin ||
                column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitWeight)
                return true;
            if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ConcentrationUnits)
                return true;
            if (column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel1 ||
                column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel2 ||
                column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceQCLevel3 ||
                column.PropertyDescriptor.Name == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.ReferenceBlank)
                return true;
            return false;
        }
    }
}
