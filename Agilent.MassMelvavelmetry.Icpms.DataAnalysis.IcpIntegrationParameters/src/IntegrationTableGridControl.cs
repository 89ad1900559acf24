/*
 * Hosts an Infragistics grid that shows either the per-compound timechart integration parameters
 * or the peak list, chosen once by the mode given to the constructor. After SetPresentationState
 * links it to the presentation state, it builds the view for that mode as its data source and
 * listens for command start and end events and method-state events. Values typed into the grid are
 * never written to the row directly: edits to the four timechart columns become commands that
 * store the merged parameter XML on the compound, and integration runs as commands too. When an
 * integrate command ends, bindings suspended since standard data began opening are resumed, the
 * view is rebuilt, and the filters or the highlighted compound are restored.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Shared;
using System.Collections.Generic;
using System.Collections;
using Agilent.MassMelvavelmetry.Icpms;
using System.Text;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using System.Data;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IntegDialog;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Integration parameters and peak list table
    /// </summary>
    public partial class IntegrationTableGridControl : GridControlBase
    {
        /// <summary>
        /// Same signature as _Integration, so AsyncIntegration can queue that method through
        /// BeginInvoke with its reset flag.
        /// </summary>
        private delegate void AsyncIntegrationCallBack(bool reset);

        private const string CatBase = "IntegrationTableGridControl";
        private const string CatEnter = "[ENTER] IntegrationTableGridControl";
        private const string CatFinish = "[FINISH] IntegrationTableGridControl";
        private const string CatError = "[ERROR] IntegrationTableGridControl";
        private const string CatVerbose = "[VERBOSE] IntegrationTableGridControl";

        /// <summary>
        /// Set by SetPresentationState and null until then; most handlers, IsEditable and the
        /// command helpers read it, so that call must come first.
        /// </summary>
        private PresentationState m_state;
        private EditMethodState m_methodState;
        private ToolbarsManagerBase m_toolbarsMgr;

        /// <summary>
        /// Fixed in the constructor. Decides which view is built, which context menu opens, which
        /// layout settings apply and whether the peak filter is used.
        /// </summary>
        private IntegTableViewMode m_mode;
        private IntegrationTableConfig m_config;
        /// <summary>
        /// Holds the current compound ID and MZ. OnNavigateCompound and OnIntegParamCellActivate
        /// write it, and the view reinitialisation and the peak header caption read it.
        /// </summary>
        private IntegDataNavigator m_dataNavigator;
        /// <summary>
        /// Last task mode reported by OnEditMethodTaskChangeInfo; Integration uses it to choose
        /// between a queued rebuild and an immediate one.
        /// </summary>
        private MethodEditTaskMode m_currentTaskMode;

        /// <summary>
        /// True once a cell value could not be stored during the current edit. It is cleared when
        /// the next edit begins and read by OnToolExecuting.
        /// </summary>
        private bool m_cellEditError;

        private static Color AppliedParamColor = Color.SkyBlue;
        /// <summary>
        /// Default ascending sort that ResetSort applies to the peak band.
        /// </summary>
        private static readonly string[] defaultSortPeakColumns = new string[] { Schema.Peak.RetentionTime };
        /// <summary>
        /// Default ascending sort that ResetSort applies to every band other than the peak band.
        /// </summary>
        private static readonly string[] defaultSortCompoundColumns = new string[] { Schema.TargetCompound.MZ };


        /// <summary>
        /// Constructor
        /// </summary>
        public IntegrationTableGridControl(IntegTableViewMode mode)
            : base()
        {
            // Set first in the constructor body and never changed afterwards.
            m_mode = mode;

            InitializeComponent();

            // hide the default cell tooltip
            DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;

            // this config class is used to persist user settings.
            m_config = new IntegrationTableConfig(this);
            m_config.SetDefault(false);
        }

        /// <summary>
        /// Finaliser
        /// </summary>
        ~IntegrationTableGridControl()
        {
        }

        /// <summary>
        /// Releases the data source and removes every handler added by SetPresentationState and the
        /// ToolbarsManager setter, so the longer-lived context, method state and toolbar manager no
        /// longer refer to this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.DataSource is IDisposable)
                {
                    IDisposable disposable = this.DataSource as IDisposable;
                    // The data source is detached from the grid before it is disposed, so the grid
                    // stops reading from the view before the view is torn down.
                    this.DataSource = null;
                    disposable.Dispose();
                }
                if (m_state != null)
                {
                    // These removals pair with the subscriptions made in SetPresentationState.
                    m_state.Context.CommandStart -= OnCommandStart;
                    m_state.Context.CommandEnd -= OnCommandEnd;
                    m_state = null;
                }
                if (m_methodState != null)
                {
                    m_methodState.IcpHighlightMethodInfo -= OnIcpHighlightMethodInfo;
                    m_methodState.EditMethodTaskChangeInfo -= OnEditMethodTaskChangeInfo;
                    m_methodState = null;
                }
                if (m_toolbarsMgr != null)
                {
                    m_toolbarsMgr.ToolExecuting -= OnToolExecuting;
                    m_toolbarsMgr = null;
                }
                if (m_dataNavigator != null)
                {
                    m_dataNavigator = null;
                }
            }

            // Call the base class
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            //
            // IntegrationTableGridControl
            //
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnInitializeLayout", CatEnter);
            base.OnInitializeLayout(e);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnInitializeLayout", CatFinish);
        }

        /// <summary>
        /// On a right-button release, hit-tests the point to find the band and column under it,
        /// records both keys and shows the context menu that fits the mode. Cells and column
        /// headers give both keys. Band headers, group headers and row selectors give only the
        /// band, so the column key stays null.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (MouseButtons.Right != e.Button)
            {
                return;
            }

            Point point = new Point(e.X, e.Y);
            // Null when the point is over no grid element, and then no menu is shown.
            UIElement element = DisplayLayout.UIElement.ElementFromPoint(point);
            if (element == null)
            {
                return;
            }

            string bandKey = null;
            string columnKey = null;
            UIElement ancestor = null;

            if ((ancestor = element.GetAncestor(typeof(CellUIElement))) != null)
            {
                CellUIElement cellElement = (CellUIElement)ancestor;
                bandKey = cellElement.Cell.Band.Key;
                columnKey = cellElement.Cell.Column.Key;
            }
            else if ((ancestor = element.GetAncestor(typeof(HeaderUIElement))) != null)
            {
                HeaderUIElement headerElement = (HeaderUIElement)ancestor;
                ISelectableItem item = headerElement.SelectableItem;
                if (item is Infragistics.Win.UltraWinGrid.ColumnHeader)
                {
                    Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader = (Infragistics.Win.UltraWinGrid.ColumnHeader)item;
                    bandKey = columnHeader.Column.Band.Key;
                    columnKey = columnHeader.Column.Key;
                }
                else if (item is BandHeader)
                {
                    BandHeader bandHeader = (BandHeader)item;
                    bandKey = bandHeader.Band.Key;
                }
                else if (item is GroupHeader)
                {
                    GroupHeader groupHeader = (GroupHeader)item;
                    bandKey = groupHeader.Band.Key;
                }
            }
            else if ((ancestor = element.GetAncestor(typeof(RowSelectorUIElement))) != null)
            {
                bandKey = ((RowSelectorUIElement)ancestor).Row.Band.Key;
            }

            // The menu appears only when the grid sits somewhere inside an
            // IntegrationParametersTable; otherwise the right click gets only the base handling.
            IntegrationParametersTable parentTable = GetParent();
            if (parentTable == null)
            {
                return;
            }

            // Recorded only after the parent check, so a click outside such a table leaves the
            // previous keys unchanged.
            m_lastRawBandName = bandKey;
            m_lastRawColumnName = columnKey;

            string toolKey = string.Empty;
            switch (m_mode)
            {
                case IntegTableViewMode.IntegParam:
                    // Example: right-clicking a cell in the integration start time column picks
                    // the timechart menu. A band header gives a null column key, which matches
                    // none of the four columns, so the general parameters menu is used.
                    if (IsTimechartIntegParameters(columnKey))
                    {
                        toolKey = "ContextMenu.MethodTable.IntegrationParametersTimachart";
                    }
                    else
                    {
                        toolKey = "ContextMenu.MethodTable.IntegrationParameters";
                    }
                    break;
                case IntegTableViewMode.IntegPeakList:
                    toolKey = "ContextMenu.MethodTable.IntegrationPeakList";
                    break;
            }

            // Reached when the mode is neither of the two handled above.
            if (toolKey == string.Empty)
            {
                return;
            }

            // No menu appears until ToolbarsManager has been set, or when the tool with this key
            // is not a popup menu.
            IPopupMenuToolState popupMenu = m_toolbarsMgr != null ? m_toolbarsMgr.GetTool(toolKey) as IPopupMenuToolState : null;
            if (popupMenu != null)
            {
                popupMenu.ShowPopupMenu();
            }
        }

        /// <summary>
        /// Walks up the parent chain and returns the nearest IntegrationParametersTable ancestor,
        /// or null once the top is reached.
        /// </summary>
        private IntegrationParametersTable GetParent()
        {
            for (Control control = this.Parent; control != null; control = control.Parent)
            {
                if (control is IntegrationParametersTable)
                {
                    return (IntegrationParametersTable)control;
                }
            }
            return null;
        }

        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            return new IntegDrawFilter(this);
        }

        protected override void OnClickCellButton(CellEventArgs e)
        {
            base.OnClickCellButton(e);

            // Only the integration parameters column's button opens the per-compound dialog; other
            // cell buttons get just the base handling.
            if (e.Cell.Column.PropertyDescriptor.Name == Schema.TargetCompound.IntegrationParameters)
            {
                OnClickIntegratorCellButton(e);
            }
        }

        /// <summary>
        /// Opens a modal dialog for the compound behind the clicked row. Rows not bound to a target
        /// compound data row are ignored. The using block disposes the dialog after it closes.
        /// </summary>
        private void OnClickIntegratorCellButton(CellEventArgs e)
        {
            DataRowView rowView = e.Cell.Row.ListObject as DataRowView;
            DataRow dataRow = rowView != null ? rowView.Row : null;
            if (dataRow == null)
            {
                return;
            }

            QuantitationDataSet.TargetCompoundRow targetRow = dataRow as QuantitationDataSet.TargetCompoundRow;
            if (targetRow != null)
            {
                using (MethodCompoundIntegrationDialog dialog = new MethodCompoundIntegrationDialog(m_state, targetRow, this))
                {
                    dialog.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Call once before the control is used. It stores the state, creates the navigator,
        /// subscribes to the command and method-state events that Dispose later removes, and builds
        /// the data source for the current mode.
        /// </summary>
        public void SetPresentationState(PresentationState state)
        {
            m_state = state;
            m_methodState = state.EditMethodState;
            m_dataNavigator = new IntegDataNavigator(state);

            // event subscriptions
            m_state.Context.CommandStart += OnCommandStart;
            m_state.Context.CommandEnd += OnCommandEnd;
            m_methodState.IcpHighlightMethodInfo += OnIcpHighlightMethodInfo;
            m_methodState.EditMethodTaskChangeInfo += OnEditMethodTaskChangeInfo;

            // set table view style
            SetTableView();
        }

        /// <summary>
        /// Applies the shared grid settings first. Peak list mode then overrides them with
        /// single-cell drag selection, extended row selection, a raised border and a row selector
        /// header that extends the first column.
        /// </summary>
        public override void SetDefaultBehavior()
        {
            base.SetDefaultBehavior();

            // Rows removed by a column filter are hidden rather than only marked. The peak list
            // depends on this for its batch filter.
            DisplayLayout.Override.RowFilterAction = RowFilterAction.HideFilteredOutRows;

            DisplayLayout.Override.DefaultColWidth = 0;
            DisplayLayout.Override.SelectTypeCell = SelectType.ExtendedAutoDrag;
            DisplayLayout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;

            // disable column move
            DisplayLayout.Override.AllowGroupMoving = AllowGroupMoving.NotAllowed;
            DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;

            if (this.m_mode == IntegTableViewMode.IntegParam)
            {
                DisplayLayout.BorderStyle = UIElementBorderStyle.None;
            }

            if (this.m_mode == IntegTableViewMode.IntegPeakList)
            {
                DisplayLayout.BorderStyle = UIElementBorderStyle.Raised;
                DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.ExtendFirstColumn;
                DisplayLayout.Override.SelectTypeCell = SelectType.SingleAutoDrag;
                DisplayLayout.Override.SelectTypeRow = SelectType.Extended;
            }
        }

        /// <summary>
        /// Builds a new view for the mode and assigns it as the data source, replacing any earlier
        /// view. Visible column settings are read from the config before each assignment.
        /// _Integration calls this again after each integrate command, so the view is rebuilt then.
        /// </summary>
        private void SetTableView()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetTableView", CatEnter);

            switch (m_mode)
            {
                case IntegTableViewMode.IntegParam:
                    IntegTableViewBase parameterView = new IntegView(this);
                    if (parameterView != null)
                    {
                        m_config.ReadVisibleColumns(false);
                        this.DataSource = parameterView;
                    }
                    this.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
                    break;
                case IntegTableViewMode.IntegPeakList:
                    IntegTableViewBase peakView = new PeakListView(this);
                    if (peakView != null)
                    {
                        m_config.ReadVisibleColumns(false);
                        this.DataSource = peakView;
                    }
                    this.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
                    break;

            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetTableView", CatFinish);
        }

        /// <summary>
        /// Peak list mode only. Clears every filter on the peak band and sets a single
        /// PeakListFilterCondition on the batch ID column, applied to all rows in the band. Callers
        /// follow this with RefreshFilters so the condition is evaluated again.
        /// </summary>
        internal void SetupFilters()
        {
            if (this.DisplayLayout.Bands.Exists(SchemaConsts.PeakTableName) && m_mode == IntegTableViewMode.IntegPeakList)
            {
                UltraGridBand tmpBand = this.DisplayLayout.Bands[SchemaConsts.PeakTableName];
                tmpBand.Override.RowFilterMode = RowFilterMode.AllRowsInBand;
                // Other columns' filters are cleared too, so the batch condition is the only
                // filter left.
                tmpBand.ColumnFilters.ClearAllFilters();
                ColumnFilter tmpCloumnFilter = tmpBand.ColumnFilters[SchemaConsts.PeakBatchID];
                tmpCloumnFilter.FilterConditions.Clear();
                tmpCloumnFilter.FilterConditions.Add(new PeakListFilterCondition(this));
            }
        }

        //EventHandler
        private void OnToolExecuting(object sender, CancelEventArgs e)
        {
            // Before a toolbar tool runs, an open cell edit is committed. The tool is cancelled if
            // leaving edit mode fails or if the commit recorded a cell data error, so the tool
            // does not run while the edit is unresolved.
            if ((CurrentState & UltraGridState.EditMode) != 0)
            {
                if (!PerformAction(UltraGridAction.ExitEditMode))
                {
                    e.Cancel = true;
                    return;
                }

                // OnCellDataError sets this flag when the entered value could not be stored.
                if (this.CellEditError)
                {
                    e.Cancel = true;
                }
            }
        }

        #region Properties
        /// <summary>
        /// Return PresentationState object
        /// </summary>
        internal PresentationState PresentationState
        {
            get { return m_state; }
        }

        /// <summary>
        /// The property to get Configuration
        /// </summary>
        internal IntegrationTableConfig Config
        {
            get { return m_config; }
        }
        /// <summary>
        /// Return Table view mode (Integration Parameters mode or Peak List Mode.
        /// </summary>
        internal IntegTableViewMode GetTableViewMode
        {
            get { return m_mode; }
        }

        /// <summary>
        /// Sets the toolbars manager
        /// </summary>
        internal ToolbarsManagerBase ToolbarsManager
        {
            set
            {
                // Unhooks the previous manager before hooking the new one, so replacing or
                // clearing the manager leaves at most one subscription.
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
        /// Fetches the integration standard batch data set from the session for this control's
        /// context. Requires SetPresentationState to have run.
        /// </summary>
        internal Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.BatchDataSet GetIntegStdDataSet()
        {
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.BatchDataSet integStdDataSet
                = MethodSetupSession.GetInstance(this.m_state.Context).IntegStdDataSet;
            return integStdDataSet;
        }

        /// <summary>
        /// Return IntegDataNavigator object
        /// </summary>
        internal IntegDataNavigator DataNavigator
        {
            get { return m_dataNavigator; }
        }

        internal string GetCurrentAnalysisMode
        {
            get
            {
                // Returns an empty string until SetPresentationState has supplied the method
                // state.
                if (m_methodState == null)
                {
                    return string.Empty;
                }
                return m_methodState.GetAnalysisMode;
            }
        }

        /// <summary>
        /// The property to Get Suspend process status
        /// </summary>
        internal bool IsSuspending
        {
            // True from SuspendBindings until ResumeBindings.
            get { return m_suspendBindings; }
        }

        #endregion



        #region Suspend/Resume bindings methods
        /// <summary>
        /// If true, the data sources should not be refreshed from the database.
        /// </summary>
        private bool m_suspendBindings;

        /// <summary>
        /// Suspends any active bindings refreshing the data sources until the ResumeBindings is called.
        /// </summary>
        private void SuspendBindings()
        {
            // A second call while already suspended returns here, so each currency manager is
            // suspended once per suspend/resume cycle.
            if (m_suspendBindings)
            {
                return;
            }

            m_suspendBindings = true;

            // Binding context entries may be weak references. Dead ones are skipped, and live ones
            // are unwrapped to their currency manager.
            foreach (DictionaryEntry item in this.BindingContext)
            {
                WeakReference wr = item.Value as WeakReference;
                if (wr == null || wr.IsAlive)
                {
                    CurrencyManager manager = (wr != null ? wr.Target : item.Value) as CurrencyManager;
                    if (manager != null)
                    {
                        manager.SuspendBinding();
                    }
                }
            }
        }

        /// <summary>
        /// Resumes any active bindings refreshing the data sources when changes in the database are detected.
        /// </summary>
        private void ResumeBindings()
        {
            // Resumes every live manager without checking the flag, then clears the flag. Called
            // from _Integration after an integrate command ends.
            foreach (DictionaryEntry item in this.BindingContext)
            {
                WeakReference wr = item.Value as WeakReference;
                if (wr == null || wr.IsAlive)
                {
                    CurrencyManager manager = (wr != null ? wr.Target : item.Value) as CurrencyManager;
                    if (manager != null)
                    {
                        manager.ResumeBinding();
                    }
                }
            }

            m_suspendBindings = false;
        }

        #endregion

        #region Table data access method
        private void OnCommandStart(object sender, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CommandEventArgs e)
        {
            // Opening standard data is the only command handled at start: the view is told opening
            // has begun, and bindings are suspended. They stay suspended after that command ends
            // and resume only when an integrate command finishes and _Integration runs.
            if (e.Command is CmdOpenIntegStandardData)
            {
                IntegTableViewBase integView = this.DataSource as IntegTableViewBase;
                if (integView != null)
                {
                    integView.OnOpenStdDataStart();
                }
                SuspendBindings();
            }
        }

        private void OnCommandEnd(object sender, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CommandEventArgs e)
        {
            if (e.Command is CmdOpenIntegStandardData)
            {
                IntegTableViewBase integView = this.DataSource as IntegTableViewBase;
                if (integView != null)
                {
                    // The view is told opening has finished; bindings stay suspended here.
                    integView.OnOpneStdDataEnd();
                }
            }

            // The end of an integrate command starts the view rebuild, queued or immediate
            // depending on the task mode.
            if (e.Command is CmdIntegrateIntegStandardData)
            {
                Integration();
            }
        }
        #endregion

        #region EventHandler
        private void OnEditMethodTaskChangeInfo(object sender, EditMethodTaskModeChangeInfoEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnEditMethodTaskChangeInfo", CatEnter);

            // Stored for Integration, which queues the rebuild only in post-run analysis.
            this.m_currentTaskMode = e.NewMethodEditTaskMode;

            // On entering post-run analysis in parameters mode, highlights the compound the method
            // state points to, or the top visible compound when that ID is -1.
            if (this.m_mode == IntegTableViewMode.IntegParam && e.NewMethodEditTaskMode == MethodEditTaskMode.PostRunAnalysis)
            {
                if (m_methodState.CurrentIntegDataCompoundID == -1)
                {
                    HighlightDefaultRow();
                }
                else
                {
                    SelectedHighlightRow(m_methodState.CurrentIntegDataCompoundID);
                }
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnEditMethodTaskChangeInfo", CatFinish);
        }

        /// <summary>
        /// Moves focus to the compound row named in the highlight event, and to its cell when the
        /// column is in this table.
        /// </summary>
        private void OnIcpHighlightMethodInfo(object sender, IcpHighlightMethodInfoEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnIcpHighlightMethodInfo", CatEnter);

            UltraGridRow row = null;
            // Only target compound row IDs are looked up. Any other kind leaves row null, and the
            // grid still takes focus.
            if (e.RowId is TargetCompoundRowId)
            {
                row = FindTargetCompoundRow(((TargetCompoundRowId)e.RowId).CompoundId);
            }
            if (row != null)
            {
                this.ActiveRow = row;
                // The named cell is selected and activated only when that column exists in this
                // grid.
                if (!string.IsNullOrEmpty(e.ColumnName) && row.Cells.Exists(e.ColumnName))
                {
                    row.Cells[e.ColumnName].Selected = true;
                    row.Cells[e.ColumnName].Activate();
                }
            }
            this.Focus();

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnIcpHighlightMethodInfo", CatFinish);
        }
        #endregion

        #region FindRow
        /// <summary>
        /// Builds a row ID with -1 for its first two values plus the compound ID, finds that row in
        /// the method data set, then maps the data row back to a grid row.
        /// </summary>
        private UltraGridRow FindTargetCompoundRow(short compoundId)
        {
            TargetCompoundRowId targetId = new TargetCompoundRowId(-1, -1, compoundId);
            DataRow dataRow = targetId.FindRow(this.m_state.Context.MethodDataSet);
            if (dataRow == null)
                return null;
            return FindRow(this.Rows, dataRow);
        }

        /// <summary>
        /// Depth-first search that matches the DataRow behind each grid row by reference and
        /// descends into child bands. Returns the first match, or null.
        /// </summary>
        private static UltraGridRow FindRow(RowsCollection rows, DataRow dataRow)
        {
            foreach (UltraGridRow row in rows)
            {
                DataRowView rowView = row.ListObject as DataRowView;
                if (rowView != null && object.ReferenceEquals(rowView.Row, dataRow))
                    return row;

                if (row.ChildBands == null)
                    continue;
                foreach (UltraGridChildBand childBand in row.ChildBands)
                {
                    UltraGridRow childRow = FindRow(childBand.Rows, dataRow);
                    if (childRow != null)
                        return childRow;
                }
            }
            return null;
        }

        internal bool CellEditError
        {
            get
            {
                return m_cellEditError;
            }
        }

        protected override void OnAfterEnterEditMode()
        {
            // A new edit starts with no error recorded.
            base.OnAfterEnterEditMode();

            m_cellEditError = false;
        }
        protected override void OnCellDataError(CellDataErrorEventArgs e)
        {
            base.OnCellDataError(e);

            // Leaves edit mode instead of keeping the rejected value in the editor, and records
            // the error for OnToolExecuting.
            e.StayInEditMode = false;
            m_cellEditError = true;
        }

        /// <summary>
        /// A cell is editable only when the state is set, no command is running, the column is not
        /// read-only and it is one of the four timechart columns. Every other column is treated as
        /// read-only.
        /// </summary>
        protected override bool IsEditable(Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            if (this.m_state == null)
            {
                return false;
            }

            if (this.m_state.Context.IsCommandRunning)
            {
                return false;
            }

            if (cell != null && cell.Column.PropertyDescriptor.IsReadOnly)
            {
                return false;
            }

            if (this.IsTimechartIntegParameters(cell.Column.PropertyDescriptor.Name))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// After the base handler, the grid's own write is always cancelled. An allowed edit to a
        /// timechart column is sent as a command that updates the compound's parameter XML, so the
        /// value reaches the data only through that command.
        /// </summary>
        protected override void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
        {
            base.OnBeforeCellUpdate(e);

            if (e.Cancel)
            {
                return;
            }

            // Set before the checks, so an early return also blocks the write.
            e.Cancel = true;

            if (!this.IsEditable(e.Cell))
            {
                return;
            }


            if (this.IsTimechartIntegParameters(e.Cell.Column.PropertyDescriptor.Name))
            {
                object listObject = e.Cell.Row.ListObject;

                DataRowView dataRowView = listObject as DataRowView;
                if (dataRowView == null) return;

                object newValue = e.NewValue;
                if (newValue is System.DBNull)
                {
                    newValue = null;
                }

                QuantitationDataSet.TargetCompoundRow targetRow = dataRowView.Row as Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow;
                // Rows not bound to a target compound are ignored, and the edit is dropped.
                if (targetRow == null) return;

                // The descriptor name must equal a member name of TimechartIntegParamXmlItems;
                // otherwise Enum.Parse throws.
                TimechartIntegParamXmlItems xmlItems = (TimechartIntegParamXmlItems)Enum.Parse(typeof(TimechartIntegParamXmlItems), e.Cell.Column.PropertyDescriptor.Name);

                AppCommandBase cmd = CreateTimechartIntegParamCommand(xmlItems, e.NewValue, targetRow.CompoundID);
                ExecuteCmdUtil(cmd, e.NewValue);
            }
        }

        /// <summary>
        /// Builds a command that writes the merged parameter XML into the compound's integration
        /// parameters column. SetTimechartIntegParamXMLData also replaces the session dictionary,
        /// so building the command changes that dictionary even before the command runs.
        /// </summary>
        private AppCommandBase CreateTimechartIntegParamCommand(TimechartIntegParamXmlItems integItem, object newValue, short compoundId)
        {
            string xmlParam = this.SetTimechartIntegParamXMLData(integItem, newValue);
            CmdSetIntegStdTargetCompoundAttribute cmd = new CmdSetIntegStdTargetCompoundAttribute(this.m_state.Context, compoundId,
                Schema.TargetCompound.IntegrationParameters, xmlParam);
            return cmd;
        }

        /// <summary>
        /// Merges one item into a copy of the session's parameter dictionary and stores the copy
        /// back, so edits to different items accumulate across calls. Adding a key that already
        /// exists overwrites it. The return value is the whole dictionary serialised, not just this
        /// item. For example, with {IntegrationStartTime:1.5} stored, setting IntegrationEndTime to 4 yields XML holding
        /// both items.
        /// </summary>
        internal string SetTimechartIntegParamXMLData(TimechartIntegParamXmlItems integItem, object newValue)
        {
            string key = Convert.ToString(integItem);
            // Invariant culture fixes the decimal separator whatever the locale, so 1.5 is written
            // as "1.5" and not "1,5".
            string paramValue = Convert.ToString(newValue, System.Globalization.CultureInfo.InvariantCulture);
            // A copy is edited, and then the copy replaces the state's dictionary below.
            Dictionary<string, string> editParamXMLDictionary = new Dictionary<string, string>(this.m_state.EditMethodState.TimechartIntegParamXML);
            if (!editParamXMLDictionary.ContainsKey(key))
            {
                editParamXMLDictionary.Add(key, paramValue);
            }
            else
            {
                editParamXMLDictionary[key] = paramValue;
            }
            this.m_state.EditMethodState.TimechartIntegParamXML = editParamXMLDictionary;
            return XmlUtil.BuildXMLMethodItem(editParamXMLDictionary);
        }

        /// <summary>
        /// Reads one item from the XML in the compound's integration parameters column. Returns
        /// null when the column is empty, an empty string when the XML lacks the item, and the
        /// stored string otherwise. CanIntegration treats both null and the empty string as not
        /// convertible.
        /// </summary>
        internal object GetTimechartIntegParamXMLData(TimechartIntegParamXmlItems integItem, QuantitationDataSet.TargetCompoundRow targetCompoundRow)
        {
            string methodParamInfo = Convert.ToString(targetCompoundRow[Schema.TargetCompound.IntegrationParameters]);
            if (string.IsNullOrEmpty(methodParamInfo))
            {
                return null;
            }
            Dictionary<string, string> parseDictionary = XmlUtil.ParseXMLMethodItem(methodParamInfo);
            string integItemName = Convert.ToString(integItem);
            return parseDictionary.ContainsKey(integItemName) ? parseDictionary[integItemName] : string.Empty;
        }

        /// <summary>
        /// True for exactly four columns: start time, end time, correction point count and the
        /// applied flag. Used by the editable check, the update path and the context menu choice.
        /// </summary>
        private bool IsTimechartIntegParameters(string columnKey)
        {
            if (columnKey == IntegrationStartTimePropertyDescriptor.ColName ||
                columnKey == IntegrationEndTimePropertyDescriptor.ColName ||
                columnKey == CorrectionPointsNumPropertyDescriptor.ColName ||
                columnKey == AppliedIntegralPropertyDescriptor.ColName)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A null command is ignored, and the command's result output is discarded.
        /// </summary>
        private void ExecuteCmdUtil(AppCommandBase cmd, object newVlaue)
        {
            if (cmd == null)
            {
                return;
            }

            object result;
            this.m_state.ExecuteCommand(this, cmd, out result);
        }

        #endregion

        /// <summary>
        /// Clears the sort on every band. It then sorts the peak band by retention time and every
        /// other band by MZ, both ascending, and skips columns a band lacks. BeginUpdate and
        /// EndUpdate stop the grid repainting part way through.
        /// </summary>
        public override void ResetSort()
        {
            this.BeginUpdate();
            foreach (UltraGridBand band in this.DisplayLayout.Bands)
            {
                band.ResetSortedColumns();
                if (band.Key == SchemaConsts.PeakTableName)
                {
                    foreach (string columnName in defaultSortPeakColumns)
                    {
                        if (band.Columns.Exists(columnName))
                        {
                            band.Columns[columnName].SortIndicator = SortIndicator.Ascending;
                        }
                    }
                }
                else
                {
                    foreach (string columnName in defaultSortCompoundColumns)
                    {
                        if (band.Columns.Exists(columnName))
                        {
                            band.Columns[columnName].SortIndicator = SortIndicator.Ascending;
                        }
                    }
                }
            }
            this.EndUpdate();
        }

        #region Compound Changed Event
        /// <summary>
        /// Navigates to the compound of the new selection.
        /// </summary>
        /// <param name="e"></param>
        internal void OnNavigateCompound(object sender, BeforeSelectChangeEventArgs e)
        {
            // Collects distinct compound IDs from the selected cells, then from the selected rows.
            // If any selected item is not bound to a target compound row, the handler returns and
            // leaves the navigator unchanged.
            if (e.NewSelections.Cells.Count <= 0 && e.NewSelections.Rows.Count <= 0)
            {
                return;
            }

            List<short> compoundList = new List<short>();
            int mz = 0;

            if (e.NewSelections.Cells.Count > 0)
            {
                foreach (UltraGridCell cell in e.NewSelections.Cells)
                {
                    object listObject = cell.Row.ListObject;

                    DataRowView rowView = listObject as DataRowView;
                    if (rowView == null) return;

                    QuantitationDataSet.TargetCompoundRow targetRow = rowView.Row as Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow;
                    if (targetRow == null) return;

                    if (!compoundList.Contains(targetRow.CompoundID))
                    {
                        compoundList.Add(targetRow.CompoundID);
                    }
                    // MZ is truncated to int, and a null MZ gives 0. The loops overwrite it each
                    // time, so the last item visited sets it.
                    mz = targetRow.IsMZNull() ? 0 : (int)targetRow.MZ;
                }
            }

            if (e.NewSelections.Rows.Count > 0)
            {
                foreach (UltraGridRow row in e.NewSelections.Rows)
                {
                    object listObject = row.ListObject;

                    DataRowView rowView = listObject as DataRowView;
                    if (rowView == null) return;

                    QuantitationDataSet.TargetCompoundRow targetRow = rowView.Row as Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow;
                    if (targetRow == null) return;

                    if (!compoundList.Contains(targetRow.CompoundID))
                    {
                        compoundList.Add(targetRow.CompoundID);
                    }
                    mz = targetRow.IsMZNull() ? 0 : (int)targetRow.MZ;
                }
            }

            // The compound added last becomes current. Example: cells on compounds 5 and 7, then a
            // row on 5, give the list [5, 7], so compound 7 is current while MZ comes from the row
            // on 5.
            this.DataNavigator.CompoundID = compoundList[compoundList.Count - 1];
            this.DataNavigator.MZ = mz;

            // The view is reinitialised for the new compound before the caption is updated.
            this.ChangeView();
            this.ChangePeakGroupHeaderCaption();
        }

        /// <summary>
        /// Activating a cell in the integration parameters column moves the navigator to that row's
        /// compound and refreshes the view. Other columns and rows not bound to a compound are
        /// ignored.
        /// </summary>
        internal void OnIntegParamCellActivate(object sender, CancelableCellEventArgs e)
        {
            if (e.Cell.Column.PropertyDescriptor.Name != Schema.TargetCompound.IntegrationParameters)
            {
                return;
            }
            object listObject = e.Cell.Row.ListObject;

            DataRowView rowView = listObject as DataRowView;
            if (rowView == null) return;

            QuantitationDataSet.TargetCompoundRow targetRow = rowView.Row as Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow;
            if (targetRow == null) return;

            this.DataNavigator.CompoundID = targetRow.CompoundID;
            this.DataNavigator.MZ = targetRow.IsMZNull() ? 0 : (int)targetRow.MZ;

            this.ChangeView();
            this.ChangePeakGroupHeaderCaption();
        }

        /// <summary>
        /// Reinitialises the current view from the navigator, then reapplies and reevaluates the
        /// peak filter. SetupFilters does nothing outside peak list mode.
        /// </summary>
        internal void ChangeView()
        {
            IntegTableViewBase integView = this.DataSource as IntegTableViewBase;
            if (integView != null)
            {
                integView.Initialize();
            }
            this.SetupFilters();
            RefreshFilters();
        }

        /// <summary>
        /// Fills the peak group header from the caption configured for peak list mode and replaces
        /// each "$(MZ)" with the navigator's MZ, so with MZ 56 the placeholder reads 56. Does
        /// nothing when the peak band or its group is missing.
        /// </summary>
        private void ChangePeakGroupHeaderCaption()
        {
            if (!(this.DisplayLayout.Bands.Exists(SchemaConsts.PeakTableName)))
            {
                return;
            }

            UltraGridBand tmpBand = DisplayLayout.Bands[SchemaConsts.PeakTableName];
            if (!(tmpBand.Groups.Exists(SchemaConsts.PeakTableName)))
            {
                return;
            }

            UltraGridGroup peakGroup = tmpBand.Groups[SchemaConsts.PeakTableName];
            StringBuilder headerCaption = new StringBuilder(MethodTableConfiguration.GetMethodGroupcaption(IntegTableViewMode.IntegPeakList.ToString()));

            headerCaption.Replace("$(MZ)", this.DataNavigator.MZ.ToString());
            peakGroup.Header.Caption = headerCaption.ToString();
        }

        /// <summary>
        /// Parameters mode only. Selects the compound shown at the top of the grid, if any.
        /// </summary>
        internal void HighlightDefaultRow()
        {
            if (this.m_mode != IntegTableViewMode.IntegParam)
            {
                return;
            }
            QuantitationDataSet.TargetCompoundRow defaultRow = GetDefaultHighlightRow();

            if (defaultRow != null)
            {
                SelectedHighlightRow(defaultRow.CompoundID);
            }
        }
        /// <summary>
        /// Maps the visible index of each visible compound row to its data row and returns the row
        /// with the smallest index. Example: visible indices 4, 2 and 7 give the row at index 2.
        /// Returns null when no compound row is visible.
        /// </summary>
        private QuantitationDataSet.TargetCompoundRow GetDefaultHighlightRow()
        {
            Dictionary<int, QuantitationDataSet.TargetCompoundRow> displayRows = new Dictionary<int, QuantitationDataSet.TargetCompoundRow>();
            foreach (UltraGridRow row in this.DisplayLayout.Rows)
            {
                // Rows with a negative visible index are skipped.
                if (row.VisibleIndex >= 0)
                {
                    DataRowView rowView = row.ListObject as DataRowView;
                    QuantitationDataSet.TargetCompoundRow targetRow = rowView == null ? null : rowView.Row as Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow;
                    if (targetRow != null && !displayRows.ContainsKey(row.VisibleIndex))
                    {
                        displayRows.Add(row.VisibleIndex, targetRow);
                    }
                }
            }
            if (displayRows.Count == 0)
            {
                return null;
            }
            int index = 0;
            int minKey = -1;
            foreach (int key in displayRows.Keys)
            {
                // The first key seeds minKey, so the comparison starts from a real key and not
                // from -1.
                if (index == 0)
                {
                    minKey = key;
                }
                if (minKey > key)
                {
                    minKey = key;
                }
                index++;
            }
            return displayRows[minKey];
        }

        /// <summary>
        /// Clears the current row and cell selection, then selects and activates the first visible
        /// row whose compound matches. If none matches, the selection stays empty.
        /// </summary>
        private void SelectedHighlightRow(short compoundID)
        {
            if (this.Selected.Rows.Count > 0)
            {
                this.Selected.Rows.Clear();
            }
            if (this.Selected.Cells.Count > 0)
            {
                this.Selected.Cells.Clear();
            }

            foreach (UltraGridRow row in this.DisplayLayout.Rows)
            {
                if (row.VisibleIndex >= 0)
                {
                    DataRowView rowView = row.ListObject as DataRowView;
                    QuantitationDataSet.TargetCompoundRow targetRow = rowView == null ? null : rowView.Row as Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow;
                    if (targetRow != null && targetRow.CompoundID == compoundID)
                    {
                        try
                        {
                            // The try/finally ensures EndUpdate runs and the grid resumes painting
                            // even if selecting the row throws.
                            this.BeginUpdate();
                            row.Selected = true;
                            row.Activated = true;
                        }
                        finally
                        {
                            this.EndUpdate();
                        }
                        // Stops at the first match, so at most one row is selected.
                        return;
                    }
                }
            }
        }

        internal void OnInformNavigateChange(object sender, BeforeSelectChangeEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnInformNavigateChange", CatEnter);

            if (e.NewSelections.Cells.Count <= 0 && e.NewSelections.Rows.Count <= 0)
            {
                return;
            }

            // Distinct compounds keyed by ID, from the selected cells and then the selected rows.
            // Any selected item not bound to a compound row ends the handler without informing the
            // method state.
            Dictionary<short, QuantitationDataSet.TargetCompoundRow> targetCompoundRows = new Dictionary<short, QuantitationDataSet.TargetCompoundRow>();

            if (e.NewSelections.Cells.Count > 0)
            {
                foreach (UltraGridCell cell in e.NewSelections.Cells)
                {
                    object listObject = cell.Row.ListObject;

                    DataRowView rowView = listObject as DataRowView;
                    QuantitationDataSet.TargetCompoundRow targetRow = rowView == null ? null : rowView.Row as Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow;
                    if (targetRow == null) return;

                    if (!targetCompoundRows.ContainsKey(targetRow.CompoundID))
                    {
                        targetCompoundRows.Add(targetRow.CompoundID, targetRow);
                    }
                }
            }

            if (e.NewSelections.Rows.Count > 0)
            {
                foreach (UltraGridRow row in e.NewSelections.Rows)
                {
                    object listObject = row.ListObject;

                    DataRowView rowView = listObject as DataRowView;
                    QuantitationDataSet.TargetCompoundRow targetRow = rowView == null ? null : rowView.Row as Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow;
                    if (targetRow == null) return;

                    if (!targetCompoundRows.ContainsKey(targetRow.CompoundID))
                    {
                        targetCompoundRows.Add(targetRow.CompoundID, targetRow);
                    }
                }
            }

            if (targetCompoundRows.Count == 0)
            {
                return;
            }

            // The loop keeps whichever key the enumeration yields last; no numeric comparison is
            // made. The MinValue start is always replaced, because the dictionary is not empty
            // here.
            short largestCompoundID = short.MinValue;
            foreach (short key in targetCompoundRows.Keys)
            {
                largestCompoundID = key;
            }
            QuantitationDataSet.TargetCompoundRow largestTargetRow = targetCompoundRows[largestCompoundID];
            // Passes the batch, sample and compound IDs of that row to the method state.
            this.m_methodState.InformIntegNavigateChange(largestTargetRow.BatchID, largestTargetRow.SampleID, largestTargetRow.CompoundID);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnInformNavigateChange", CatFinish);
        }

        /// <summary>
        /// Integrates using the compound of the first selected cell, after missing or unreadable
        /// parameters are given defaults of 0. With toAll false, only that compound is integrated.
        /// With toAll true, its parameter XML is copied to every compound of the integration
        /// standard data set, and all of them are integrated. In both cases the row is marked
        /// applied and a message with the row's start, end and point count is stored for the
        /// tooltip. Errors are traced and rethrown.
        /// </summary>
        internal void IntegrationWithTimechartParam(bool toAll)
        {
            // Nothing happens without a selected cell.
            if (this.Selected.Cells.Count == 0) return;

            UltraGridCell cell = this.Selected.Cells[0];
            object listObject = this.Selected.Cells[0].Row.ListObject;

            DataRowView rowView = listObject as DataRowView;
            if (rowView == null) return;

            QuantitationDataSet.TargetCompoundRow targetRow = rowView.Row as Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow;
            if (targetRow == null) return;

            short compoundID = targetRow.CompoundID;

            //「Use Set Default Value As Pre-Integration Parameters」ディバイスは、プログラムに組み込む
            ParametersDefaultValueChecker(targetRow);

            if (!toAll)
            {
                Trace.WriteLineIf(ts.TraceInfo, "Enter - Context Menu Apply", CatEnter);
                try
                {
                    // The end event of this integrate command also calls Integration, which
                    // rebuilds the view.
                    CmdIntegrateIntegStandardData integCmd = new CmdIntegrateIntegStandardData(this.m_state.Context, compoundID);
                    ExecuteCmdUtil(integCmd, "Apply to CompoundID: " + compoundID.ToString());

                    // Sets the applied flag on this row through the column's descriptor rather
                    // than through the cell.
                    cell.Row.Cells[AppliedIntegralPropertyDescriptor.ColName].Column.PropertyDescriptor.SetValue(rowView, true);

                    AppliedIntegralPropertyDescriptor ctrl = cell.Row.Cells[AppliedIntegralPropertyDescriptor.ColName].Column.PropertyDescriptor as AppliedIntegralPropertyDescriptor;
                    ctrl.SetIntegrationMessage(targetRow.CompoundID,
                        Convert.ToDouble(cell.Row.Cells[IntegrationStartTimePropertyDescriptor.ColName].Value),
                        Convert.ToDouble(cell.Row.Cells[IntegrationEndTimePropertyDescriptor.ColName].Value),
                        Convert.ToInt32(cell.Row.Cells[CorrectionPointsNumPropertyDescriptor.ColName].Value), toAll);
                }
                catch (Exception exception)
                {
                    Trace.WriteLineIf(ts.TraceError, exception, CatError);
                    throw;
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, "Finish - Context Menu Apply", CatFinish);
                }
            }
            else
            {
                Trace.WriteLineIf(ts.TraceInfo, "Enter - Context Menu Apply to All", CatEnter);

                try
                {
                    List<short> compoundIDs = new List<short>();
                    // Takes the IDs of every compound in the integration standard data set, not
                    // only the rows shown in the grid.
                    foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow _targetCompoundRow in this.GetIntegStdDataSet().TargetCompound.Rows)
                    {
                        compoundIDs.Add(_targetCompoundRow.CompoundID);
                    }
                    // Writes the focused row's whole parameter XML to all those compounds in one
                    // command before they are integrated.
                    CmdSetIntegStdTargetCompoundAttribute setCmd =
                        new CmdSetIntegStdTargetCompoundAttribute(this.m_state.Context, compoundIDs.ToArray(), GetApplyToAllAttributes(targetRow));
                    ExecuteCmdUtil(setCmd, "Set Integration Parameters");

                    CmdIntegrateIntegStandardData integCmd = new CmdIntegrateIntegStandardData(this.m_state.Context, compoundIDs.ToArray());
                    ExecuteCmdUtil(integCmd, "All element is integrated");

                    cell.Row.Cells[AppliedIntegralPropertyDescriptor.ColName].Column.PropertyDescriptor.SetValue(rowView, true);

                    AppliedIntegralPropertyDescriptor ctrl = cell.Row.Cells[AppliedIntegralPropertyDescriptor.ColName].Column.PropertyDescriptor as AppliedIntegralPropertyDescriptor;
                    ctrl.SetIntegrationMessage(targetRow.CompoundID,
                        Convert.ToDouble(cell.Row.Cells[IntegrationStartTimePropertyDescriptor.ColName].Value),
                        Convert.ToDouble(cell.Row.Cells[IntegrationEndTimePropertyDescriptor.ColName].Value),
                        Convert.ToInt32(cell.Row.Cells[CorrectionPointsNumPropertyDescriptor.ColName].Value), toAll);
                }
                catch (Exception exception)
                {
                    Trace.WriteLineIf(ts.TraceError, exception, CatError);
                    throw;
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, "Finish - Context Menu Apply to All", CatFinish);
                }
            }
        }
        /// <summary>
        /// Returns a single name-value pair: the integration parameters column with the focused
        /// row's XML.
        /// </summary>
        private Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.NameValue[] GetApplyToAllAttributes(QuantitationDataSet.TargetCompoundRow focusRow)
        {
            List<Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.NameValue> nameValueCollection = new List<Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.NameValue>();
            nameValueCollection.Add(new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.NameValue(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.IntegrationParameters, focusRow.IntegrationParameters));
            return nameValueCollection.ToArray();
        }

        /// <summary>
        /// For start time, end time and correction point count, writes 0 through a command when the
        /// stored value is missing or cannot be converted to its type. Example: XML holding only a
        /// start time of "1.5" keeps that value and writes 0 for end time and point count. Each
        /// write goes through SetTimechartIntegParamXMLData, so the session dictionary gains these
        /// items too.
        /// </summary>
        private void ParametersDefaultValueChecker(QuantitationDataSet.TargetCompoundRow compounRow)
        {
            object rawIntegrationStartPoint = GetTimechartIntegParamXMLData(TimechartIntegParamXmlItems.IntegrationStartTime, compounRow);
            if (!CanIntegration(rawIntegrationStartPoint, typeof(double)))
            {
                AppCommandBase Cmd = CreateTimechartIntegParamCommand(TimechartIntegParamXmlItems.IntegrationStartTime, 0.0, compounRow.CompoundID);
                ExecuteCmdUtil(Cmd, 0.0);
            }

            object rawIntegrationEndPoint = GetTimechartIntegParamXMLData(TimechartIntegParamXmlItems.IntegrationEndTime, compounRow);
            if (!CanIntegration(rawIntegrationEndPoint, typeof(double)))
            {
                AppCommandBase Cmd = CreateTimechartIntegParamCommand(TimechartIntegParamXmlItems.IntegrationEndTime, 0.0, compounRow.CompoundID);
                ExecuteCmdUtil(Cmd, 0.0);
            }

            object correctionPoint = GetTimechartIntegParamXMLData(TimechartIntegParamXmlItems.CorrectionPointsNum, compounRow);
            if (!CanIntegration(correctionPoint, typeof(int)))
            {
                AppCommandBase Cmd = CreateTimechartIntegParamCommand(TimechartIntegParamXmlItems.CorrectionPointsNum, 0, compounRow.CompoundID);
                ExecuteCmdUtil(Cmd, 0.0);
            }
        }
        /// <summary>
        /// True when Convert.ChangeType accepts the value. Null converted to double or int throws
        /// InvalidCastException, and an empty or non-numeric string throws FormatException; both
        /// give false.
        /// </summary>
        private bool CanIntegration(object integParam, Type type)
        {
            bool canIntegration = true;
            try
            {
                Convert.ChangeType(integParam, type);
            }
            catch (FormatException)
            {
                canIntegration = false;
            }
            catch (InvalidCastException)
            {
                canIntegration = false;
            }
            return canIntegration;
        }

        #endregion

        #region Error message tooltip
        /// <summary>
        /// Uses its own tooltip only when the base shows none. Only the applied column with a true
        /// value has a message: the one stored for that row's compound ID, shown with the
        /// integration title and image.
        /// </summary>
        protected override bool ShowTooltip(UIElement element)
        {
            if (base.ShowTooltip(element))
            {
                return true;
            }

            CellUIElement cell = element as CellUIElement;
            if (cell == null)
            {
                // When the hovered element lies inside a cell rather than being the cell, its cell
                // ancestor is used.
                cell = element.GetAncestor(typeof(CellUIElement)) as CellUIElement;
            }

            if (cell == null)
            {
                return false;
            }

            Image toolTipImage = null;
            string toolTipCaption = null;
            string toolTipMessage = null;
            UltraGridCell gridCell = cell.Cell;

            if (toolTipMessage == null || toolTipMessage.Length == 0)
            {
                //Cell message
                if (gridCell.Column.Key == AppliedIntegralPropertyDescriptor.ColName && Convert.ToBoolean(gridCell.Value))
                {
                    DataRowView dr = (DataRowView)gridCell.Row.ListObject;
                    DataRow rw = dr.Row;
                    string msg = string.Empty;
                    AppliedIntegralPropertyDescriptor ctrl = gridCell.Column.PropertyDescriptor as AppliedIntegralPropertyDescriptor;
                    msg = ctrl.GetIntegrationMessage(Convert.ToInt16(gridCell.Row.Cells[Schema.TargetCompound.CompoundID].Value));
                    if (!string.IsNullOrEmpty(msg))
                    {

                        toolTipMessage = msg;
                        toolTipCaption = Resources.ToolTipTitle_Integration;
                        toolTipImage = this.m_config.IntegBitmap;
                    }
                }
            }
            if (toolTipMessage != null && 0 < toolTipMessage.Length)
            {
                // setup the tooltip
                if (!ReferenceEquals(cell, this.ToolTipElement))
                {
                    this.ToolTipElement = cell;

                    Infragistics.Win.ToolTip toolTip = TooltipTool;
                    Rectangle cellInGridRectangle = RectangleToScreen(cell.Rect);
                    Point pointUnder =  cellInGridRectangle.Location;
                    // The anchor is the cell's top edge at its horizontal centre, in screen
                    // coordinates; a cell spanning screen x 100 to 180 gives x 140.
                    pointUnder.X = (cellInGridRectangle.Left + cellInGridRectangle.Right) / 2;
                    toolTip.Hide();
                    toolTip.AutoPopDelay = 0;
                    toolTip.InitialDelay = s_tooltipInitialDelay;

                    toolTip.DisplayStyle = ToolTipDisplayStyle.Standard;
                    toolTip.DisplayShadow = true;

                    toolTip.ToolTipText = toolTipMessage;
                    toolTip.ToolTipTitle = toolTipCaption;
                    toolTip.ToolTipImage = ToolTipImage.Custom;
                    toolTip.CustomToolTipImage = toolTipImage;

                    toolTip.Show(pointUnder, Screen.GetBounds(this).Width, true, true, false, RectangleToScreen(cell.Rect), false, true);//Implement in form of follow cell,pop up top of the control
                }
                return true;
            }

            return false;
        }
        #endregion

        #region Integration

        /// <summary>
        /// Rebuilds after an integrate command. In post-run analysis the rebuild is queued;
        /// otherwise it runs at once inside the command end handler.
        /// </summary>
        private void Integration()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - Integration", CatEnter);
            if (this.m_currentTaskMode == MethodEditTaskMode.PostRunAnalysis)
            {
                AsyncIntegration(true);
            }
            else
            {
                _Integration(true);
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - Integration", CatFinish);
        }

        private void AsyncIntegration(bool reset)
        {
            AsyncIntegrationCallBack cBack = new AsyncIntegrationCallBack(this._Integration);

            // BeginInvoke queues _Integration on this control's UI thread, so it runs after the
            // current event handling has returned, including the command that raised CommandEnd.
            BeginInvoke(cBack, reset);

        }

        /// <summary>
        /// Resumes the bindings suspended when standard data began opening, rebuilds the view as a
        /// new data source and tells it the command ended. It then restores the peak filter in peak
        /// list mode, or the highlighted compound in parameters mode.
        /// </summary>
        private void _Integration(bool reset)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - _Integration", CatEnter);

            this.ResumeBindings();
            this.SetTableView();

            IntegTableViewBase integView = this.DataSource as IntegTableViewBase;
            if (integView != null)
            {
                integView.OnCommandEnd();
            }

            if (this.m_mode == IntegTableViewMode.IntegPeakList)
            {
                this.SetupFilters();
                this.RefreshFilters();
            }
            else if (this.m_mode == IntegTableViewMode.IntegParam)
            {
                // An ID of -1 means the method state has no current compound, so the top visible
                // compound is highlighted instead.
                if (m_methodState.CurrentIntegDataCompoundID == -1)
                {
                    HighlightDefaultRow();
                }
                else
                {
                    SelectedHighlightRow(m_methodState.CurrentIntegDataCompoundID);
                }
          
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - _Integration", CatFinish);
        }
        #endregion
    }
}
