/*
 * Hosts the worklist actions grid: it binds a WATableView to the table, lets the user edit only
 * the Enabled column, and cancels every direct cell update. Each edit, and each Path cell-button
 * pick (a report folder or a script file), becomes an XML item string that a
 * CmdSetMethodSampleAttributes command stores through the presentation state. That XML is built by
 * reading every field now stored on the batch-wide method row and then overwriting the one field
 * that changed. Command start and end events from the shared context suspend and resume the form's
 * currency managers around imports and method changes, and rebuild the view afterwards. Until
 * SetPresentationState is called, IsEditable refuses every cell.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.WASchema;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Grid control for the worklist actions table.
    /// </summary>
    internal class WATableGridControl : GridControlBase
    {
        #region Constants

        private const string CatBase = nameof(WATableGridControl);
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        #endregion

        #region Member Data

        /// <summary>
        /// Set by SetPresentationState and supplies the command context, the batch directory and
        /// command execution; it is null before that call and after Dispose.
        /// </summary>
        private PresentationState m_state;
        private EditMethodState m_methodState;

        private ToolbarsManagerBase m_toolbarsMgr;

        /// <summary>
        /// True between SuspendBindings and ResumeBindings, so a second suspend while one is
        /// already active does nothing.
        /// </summary>
        private bool m_suspendBindings;
        /// <summary>
        /// Set when the grid reports a data error for the cell being edited and cleared each time a
        /// cell enters edit mode; OnToolExecuting reads it to decide whether to cancel a tool.
        /// </summary>
        private bool m_cellEditError;
        /// <summary>
        /// Created in the constructor and disposed in Dispose; the view and the sizing code reach
        /// it through the Config property.
        /// </summary>
        private WATableConfig m_config;
        /// <summary>
        /// Created on first access to the WADataSet property and reused after that.
        /// </summary>
        private WADataSet m_dataSet;

        #endregion Member Data

        #region Public Methods

        public WATableGridControl()
        {
            // The designer init must run before the config object is built, because WATableConfig
            // receives this grid.
            this.InitializeComponent();

            // Configure the grid
            m_config = new WATableConfig(this);
            m_config.SetDefault(false /*suspendRefresh*/);
        }

        ~WATableGridControl()
        {
        }

        /// <summary>
        /// Tears down in dependency order: the bound view first, then the handlers that
        /// SetPresentationState and the ToolbarsManager setter attached. Removing them matters
        /// because event publishers hold references to their handlers, so a longer-lived context or
        /// toolbar manager would otherwise keep this disposed control reachable.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                if (this.DataSource is IDisposable)
                {
                    IDisposable iDispose = this.DataSource as IDisposable;
                    // DataSource is cleared before the view is disposed, so the grid stops binding
                    // to it first.
                    this.DataSource = null;
                    iDispose.Dispose();
                }

                if (m_state != null)
                {
                    // A fresh delegate is enough to unsubscribe, because delegate equality
                    // compares the target object and the method.
                    this.m_state.Context.CommandStart -= new CommandEventHandler(this.OnCommandStart);
                    this.m_state.Context.CommandEnd -= new CommandEventHandler(this.OnCommandEnd);
                    this.m_state = null;
                }

                if (m_methodState != null)
                {
                    this.m_methodState = null;
                }

                if (null != m_toolbarsMgr)
                {
                    m_toolbarsMgr.ToolExecuting -= new System.ComponentModel.CancelEventHandler(OnToolExecuting);
                    m_toolbarsMgr = null;
                }

                if (m_config != null)
                {
                    m_config.Dispose();
                    m_config = null;
                }
            }

            base.Dispose(disposing);
        }

        // Component Designer generated code
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        /// <summary>
        /// Expects a non-null state and reads state.EditMethodState right away. It hooks the
        /// context's command events and binds a new WATableView as a single-band data source, which
        /// the command-end handler later re-initializes.
        /// </summary>
        public void SetPresentationState(PresentationState state)
        {
            m_state = state;
            m_methodState = state.EditMethodState;

            this.m_state.Context.CommandStart += new CommandEventHandler(this.OnCommandStart);
            this.m_state.Context.CommandEnd += new CommandEventHandler(this.OnCommandEnd);

            WATableViewBase view = new WATableView(this);

            if (view != null)
            {
                this.DataSource = view;
                DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            }
        }

        /// <summary>
        /// Fixes the grid's behaviour: filtered-out rows are hidden, cells and rows use extended
        /// drag selection, columns and groups cannot be moved, and header clicks sort on multiple
        /// columns.
        /// </summary>
        public override void SetDefaultBehavior()
        {
            base.SetDefaultBehavior();

            // Set the default behaviors.
            DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            DisplayLayout.Override.DefaultColWidth = 0;
            DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
            DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Vertical;
            DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.Default;
            DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
        }

        internal void SetupFilters()
        {
        }

        #endregion

        #region Bindings Suspend/Resume

        /// <summary>
        /// Suspends every currency manager in the control's BindingContext, so that changes a
        /// running command makes to the data are not pushed to bound controls while it runs.
        /// Because the flag makes a repeat call return at once, a single ResumeBindings undoes it.
        /// </summary>
        private void SuspendBindings()
        {
            if (m_suspendBindings)
            {
                return;
            }

            m_suspendBindings = true;
            
            foreach (DictionaryEntry entry in this.BindingContext)
            {
                // Mono's BindingContext holds the manager itself rather than a WeakReference.
                WeakReference weakRef = entry.Value as WeakReference;

                // A dead weak reference is skipped. Otherwise the target or the raw entry is cast
                // with 'as', so entries that are not CurrencyManagers, such as PropertyManagers,
                // are left alone.
                if (weakRef == null || weakRef.IsAlive)
                {
                    CurrencyManager mgr = (weakRef != null ? weakRef.Target : entry.Value) as CurrencyManager;

                    if (mgr != null)
                    {
                        mgr.SuspendBinding();
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors SuspendBindings. It does not check the flag, so calling it without an earlier
        /// suspend still calls ResumeBinding on each live currency manager before clearing the
        /// flag.
        /// </summary>
        private void ResumeBindings()
        {
            foreach (DictionaryEntry entry in this.BindingContext)
            {
                WeakReference weakRef = entry.Value as WeakReference;

                if (weakRef == null || weakRef.IsAlive)
                {
                    CurrencyManager mgr = (weakRef != null ? weakRef.Target : entry.Value) as CurrencyManager;

                    if (mgr != null)
                    {
                        mgr.ResumeBinding();
                    }
                }
            }

            m_suspendBindings = false;
        }

        internal bool IsSuspendBindings
        {
            get
            {
                return m_suspendBindings;
            }
        }

        #endregion Bindings Suspend/Resume

        #region Toolbar

        /// <summary>
        /// Runs before any toolbar tool executes. If a cell is in edit mode, the edit is committed
        /// first so the tool works on the new value. The tool is cancelled if the grid cannot leave
        /// edit mode or if the commit raised a cell data error.
        /// </summary>
        private void OnToolExecuting(object sender, CancelEventArgs e)
        {
            // commit the current cell before sending to the tools.
            if ((CurrentState & UltraGridState.InEdit) != 0)
            {
                if (!this.PerformAction(UltraGridAction.ExitEditMode))
                {
                    e.Cancel = true;
                    return;
                }

                // check if the data are committed or not.
                // if not, cancel the command.
                if (CellEditError)
                {
                    // OnCellDataError sets this flag during the ExitEditMode call above, so it
                    // already reflects this commit.
                    e.Cancel = true;
                }
            }
        }

        #endregion Toolbar

        #region Properties

        internal bool CellEditError
        {
            get
            {
                return m_cellEditError;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Each new edit starts with the error flag cleared, so CellEditError describes only the
        /// latest edit.
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
            base.OnAfterEnterEditMode();
            m_cellEditError = false;
        }

        protected override void OnCellDataError(CellDataErrorEventArgs e)
        {
            base.OnCellDataError(e);

            // The grid is allowed to leave the bad cell rather than keep the user in edit mode;
            // the raised flag is what blocks the pending tool.
            e.StayInEditMode = false;
            m_cellEditError = true;
        }

        #endregion Overrides

        #region Helper

        internal PresentationState PresentationState
        {
            get
            {
                return this.m_state;
            }
        }

        /// <summary>
        /// Moves the ToolExecuting subscription from the old manager to the new one. Assigning null
        /// only detaches.
        /// </summary>
        internal ToolbarsManagerBase ToolbarsManager
        {
            set
            {
                if (null != m_toolbarsMgr)
                {
                    m_toolbarsMgr.ToolExecuting -= new System.ComponentModel.CancelEventHandler(OnToolExecuting);
                }

                m_toolbarsMgr = value;

                if (null != m_toolbarsMgr)
                {
                    m_toolbarsMgr.ToolExecuting += new System.ComponentModel.CancelEventHandler(OnToolExecuting);
                }
            }
        }

        internal WATableConfig Config
        {
            get
            {
                return m_config;
            }
        }

        internal WADataSet WADataSet
        {
            get
            {
                if (m_dataSet == null)
                {
                    m_dataSet = new WADataSet();
                }
                return m_dataSet;
            }

        }

        #endregion Helper

        #region EventHandler

        /// <summary>
        /// These five commands can rewrite the method data behind the table, so bindings are held
        /// for the length of the command. OnCommandEnd resumes them for the same five.
        /// </summary>
        private void OnCommandStart(object sender, CommandEventArgs e)
        {
            if (e.Command is CmdIcpImportMethodFromSample ||
                e.Command is CmdNewMethod ||
                e.Command is CmdSetMethodSampleAttributes ||
                e.Command is CmdImportAnalyteFromSample ||
                e.Command is CmdImportAnalyteFromAcqMethod)

            {
                SuspendBindings();
            }
        }

        /// <summary>
        /// Matches OnCommandStart command for command. The import and new-method commands also
        /// re-initialize the bound view and refresh the filters, so the grid reloads from the
        /// method as it stands after the command.
        /// </summary>
        private void OnCommandEnd(object sender, CommandEventArgs e)
        {
            // CmdSetMethodSampleAttributes suspends bindings at start; its end resumes them below
            // without rebuilding the view.
            if (e.Command is CmdIcpImportMethodFromSample ||
                e.Command is CmdNewMethod ||
                e.Command is CmdImportAnalyteFromSample ||
                e.Command is CmdImportAnalyteFromAcqMethod)

            {
                ResumeBindings();

                // The view is the one bound in SetPresentationState. If DataSource has been
                // replaced or cleared, only the filters are refreshed.
                WATableViewBase view = this.DataSource as WATableViewBase;
                if (view != null)
                {
                    view.Initialize();
                }
                SetupFilters();
                this.RefreshFilters();
            }
            else if (e.Command is CmdSetMethodSampleAttributes)
            {
                ResumeBindings();
            }
        }

        #endregion EventHandler


        /// <summary>
        /// define which cell is editable in the workListactiontable
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        protected override bool IsEditable(UltraGridCell cell)
        {
            // No edits are possible before a presentation state exists or while any command runs,
            // so a user edit cannot overlap a command. Path is changed only through its cell
            // button, never typed in.
            if (m_state == null)
                return false;

            if (m_state.Context.IsCommandRunning)
                return false;

            string columnName = cell.Column.PropertyDescriptor.Name;

            if (columnName == WADataSet.Worklist.Enabled)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Translate the user entered cell data into corresponding xml element.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
        {
            base.OnBeforeCellUpdate(e);

            if (e.Cancel)
                return;

            // The grid's own write is always cancelled. The new value reaches the method only
            // through the command built below.
            e.Cancel = true;

            if (!IsEditable(e.Cell))
                return;

            object newValue = e.NewValue; 
            string columnName = e.Cell.Column.PropertyDescriptor.Name;

            DataRowView view = e.Cell.Row.ListObject as DataRowView;

            DataRow dataRow = (view == null) ? null : view.Row;
            // Only rows backed by a DataRowView can be translated; any other row is ignored with
            // the update already cancelled.
            if (dataRow == null)
                return;

            // The command may be null, for example for an unsupported column or ListID;
            // ExecuteCmdUtil then does nothing.
            AppCommandBase cmd = CreateCommand(dataRow, e.Cell.Column.PropertyDescriptor.Name, newValue);

            ExecuteCmdUtil(cmd, newValue);

            if (columnName == WADataSet.Worklist.Enabled)
            {
                e.Cell.Selected = false;
            }
        }


        /// <summary>
        /// Builds the command that stores one changed worklist field. DBNull becomes null, then the
        /// row's ListID picks the method attribute: 0 writes the generate-report XML and 1 writes
        /// the custom-action XML. Any other ID, a row that is not a WorklistRow, or an empty XML
        /// result returns null. Example: setting Enabled to true on the ListID 1 row gives
        /// WorklistCustomAction with Enabled="True" and the stored Path kept.
        /// </summary>
        private AppCommandBase CreateCommand(DataRow dataRow, string propertyName, object value)
        {
            if (value is System.DBNull)
                value = null;

            if (dataRow is WADataSet.WorklistRow)
            {
                WADataSet.WorklistRow worklistRow = (WADataSet.WorklistRow)(dataRow);

                string xmlParameter = string.Empty;
                string commandText = string.Empty;

                if (worklistRow.ListID == 0) //0:Generate Report
                {
                    xmlParameter = Schema.Batch.WorklistGenerateReport;
                    commandText = GenerateReportRawDataCreater(propertyName,value) == null ?  string.Empty : GenerateReportRawDataCreater(propertyName, value).ToString();
                }
                else if (worklistRow.ListID == 1) //1:CustomAction
                {
                    xmlParameter = Schema.Batch.WorklistCustomAction;
                    commandText = CustomActionRawDataCreater(propertyName,value) == null ?  string.Empty : CustomActionRawDataCreater(propertyName, value).ToString();
                }

                // Both strings must be non-empty, so a column the XML builders do not map yields
                // no command.
                if (!string.IsNullOrEmpty(commandText) && !string.IsNullOrEmpty(xmlParameter))
                {
                    CmdSetMethodSampleAttributes cmdSetMethodSampleAttributes =
                       new CmdSetMethodSampleAttributes(m_state.Context, xmlParameter, commandText);

                    return cmdSetMethodSampleAttributes;
                }
            }

            return null;
        }

        /// <summary>
        /// A null command means there is nothing to store, and nothing runs. Otherwise the
        /// presentation state executes it with this grid as the source.
        /// </summary>
        private void ExecuteCmdUtil(AppCommandBase cmd, object newValue)
        {

            if (cmd != null)
            {
                object result;
                m_state.ExecuteCommand(this, cmd, out result);
            }
        }

        /// <summary>
        /// Returns the whole generate-report XML item with one field replaced. The loop first fills
        /// every GenerateReportXmlItems key from the stored data; a value that is missing, empty or
        /// has no case in GetGenerateReportXmlData becomes "". The edited field is then
        /// overwritten, so untouched fields keep their stored values. Example: setting Path to
        /// .\Reports while Enabled is stored true gives Enabled="True" and
        /// ReportGenPath=".\Reports".
        /// </summary>
        private string GenerateReportRawDataCreater(string columnName, object newValue)
        {
            if (newValue == null)
            {
                newValue = string.Empty;
            }

            GenerateReportXmlItems enuGenerateReport ;
            if (columnName == WADataSet.Worklist.Enabled)
            {
                enuGenerateReport = GenerateReportXmlItems.Enabled;
            }
            else if (columnName == WADataSet.Worklist.Path)
            {
                enuGenerateReport = GenerateReportXmlItems.ReportGenPath;
            }
            else
            {
                // Only Enabled and Path map to XML fields. Returning "" here makes CreateCommand
                // build no command.
                return string.Empty;
            }

            Dictionary<string, string> xmlData = new Dictionary<string,string>();

            foreach (GenerateReportXmlItems item in Enum.GetValues(typeof(GenerateReportXmlItems)))
            {
                string itemName = item.ToString();

                string data = GetGenerateReportXmlData(item) == null ? string.Empty : GetGenerateReportXmlData(item).ToString();
                xmlData.Add(itemName, data);
            }

            // This uses the indexer rather than Add, because the loop has already inserted this
            // key.
            xmlData[enuGenerateReport.ToString()] = newValue.ToString();

            return XmlUtil.BuildXMLMethodItem(xmlData);
        }

        /// <summary>
        /// Same scheme as GenerateReportRawDataCreater, applied to the custom-action item; there
        /// the Path column maps to the Path field.
        /// </summary>
        private string CustomActionRawDataCreater(string columnName, object newValue)
        {
            if (newValue == null)
            {
                newValue = string.Empty;
            }

            CustomActionXmlItems enuCustomAction;

            if (columnName == WADataSet.Worklist.Enabled)
            {
                enuCustomAction = CustomActionXmlItems.Enabled;
            }
            else if (columnName == WADataSet.Worklist.Path)
            {
                enuCustomAction = CustomActionXmlItems.Path;
            }
            else
            {
                return string.Empty;
            }

            Dictionary<string, string> xmlData = new Dictionary<string, string>();

            foreach (CustomActionXmlItems item in Enum.GetValues(typeof(CustomActionXmlItems)))
            {
                string itemName = item.ToString();

                string data = GetCustomActionXmlData(item) == null ? string.Empty : GetCustomActionXmlData(item).ToString() ;
                xmlData.Add(itemName, data);
            }

            xmlData[enuCustomAction.ToString()] = newValue.ToString();

            return XmlUtil.BuildXMLMethodItem(xmlData);
        }

        /// <summary>
        /// Reads one field from the generate-report XML stored on the batch-wide method row. It
        /// returns null when nothing is stored, when the field is missing or empty, or when the
        /// item has no case below. Enabled comes back as a bool and ReportGenPath as the raw
        /// string.
        /// </summary>
        internal object GetGenerateReportXmlData(GenerateReportXmlItems item)
        {
            QuantitationDataSet.BatchRow methodRow = MethodSetupSession.GetInstance(this.m_state.Context).BatchWideMethodRow;

            string reportRawData = methodRow.IsWorklistGenerateReportNull() ? string.Empty : methodRow.WorklistGenerateReport ;

            if (string.IsNullOrEmpty(reportRawData))
            {
                return null;
            }

            Dictionary<string, string> generateReportXmlItem = XmlUtil.ParseXMLMethodItem(reportRawData);

            string itemName = item.ToString();

            string itemdata = generateReportXmlItem.ContainsKey(itemName) ? generateReportXmlItem[itemName] : string.Empty;

            if (!string.IsNullOrEmpty(itemdata))
            {
                switch (item)
                {
                    case GenerateReportXmlItems.Enabled:
                        {
                            bool enable;
                            try
                            {
                                // Convert.ToBoolean accepts only "True" or "False" in any letter
                                // case. Other text, such as "yes" or "1", throws and is read as
                                // false.
                                enable = Convert.ToBoolean(itemdata);
                            }
                            catch
                            {
                                enable = false;
                            }
                            return enable;
                        }
                    case GenerateReportXmlItems.ReportGenPath:
                        {
                            return itemdata;
                        }
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetGenerateReportXmlData, applied to the stored custom-action XML, with
        /// Path returned as a string.
        /// </summary>
        internal object GetCustomActionXmlData(CustomActionXmlItems item)
        {
            QuantitationDataSet.BatchRow methodRow = MethodSetupSession.GetInstance(this.m_state.Context).BatchWideMethodRow;

            string reportRawData = methodRow.IsWorklistCustomActionNull() ? string.Empty : methodRow.WorklistCustomAction;

            if (string.IsNullOrEmpty(reportRawData))
            {
                return null;
            }

            Dictionary<string, string> customActionXmlItem = XmlUtil.ParseXMLMethodItem(reportRawData);

            string itemName = item.ToString();

            string itemdata = customActionXmlItem.ContainsKey(itemName) ? customActionXmlItem[itemName] : string.Empty;

            if (!string.IsNullOrEmpty(itemdata))
            {
                switch (item)
                {
                    case CustomActionXmlItems.Enabled:
                        {
                            bool enable;
                            try
                            {
                                enable = Convert.ToBoolean(itemdata);
                            }
                            catch
                            {
                                enable = false;
                            }
                            return enable;
                        }
                    case CustomActionXmlItems.Path:
                        {
                            return itemdata;
                        }
                }
            }
            return null;
        }

        /// <summary>
        /// Paste is offered only when there is an active cell that IsEditable accepts: the Enabled
        /// column, with a presentation state and no command running.
        /// </summary>
        public override bool CanPaste
        {
            get
            {
                UltraGridCell cell = this.ActiveCell;
                if (null == cell)
                    return false;

                return IsEditable(cell);
            }
        }

        public override void Paste()
        {
            // This re-checks CanPaste, so a direct call to Paste cannot get past the editability
            // rule.
            if (!CanPaste)
           {
               return;
            }

            base.Paste();

        }

        internal void FillDown()
        {
        }

        internal bool CanFillDown()
        {
            return false;

        }


        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            return new WADrawFilter(this);
        }

        /// <summary>
        /// On a right-click, this records the band and column under the pointer, then opens the
        /// worklist actions popup menu that belongs to the enclosing table. The column stays null
        /// for band, group and row-selector hits, and both stay null over empty grid area.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // handles only right button
            if (MouseButtons.Right != e.Button)
                return;

            // Get element at this location, and check whether it is
            // a cell or row header or not
            Point point = new Point(e.X, e.Y);
            UIElement element = this.DisplayLayout.UIElement.ElementFromPoint(point);
            if (null == element)
                return;

            // var holding currently clicked band name and column name
            string bandName = null;
            string columnName = null;

            // Case when user clicked over a cell
            UIElement cellElement;
            if (null != (cellElement = element.GetAncestor(typeof(CellUIElement))))
            {
                CellUIElement cellUIElement = (CellUIElement)cellElement;
                bandName = cellUIElement.Cell.Band.Key;
                columnName = cellUIElement.Cell.Column.Key;
            }

            // Case when user clicked over a header
            else if (null != (cellElement = element.GetAncestor(typeof(HeaderUIElement))))
            {
                HeaderUIElement headerUIElement = (HeaderUIElement)cellElement;
                ISelectableItem item = headerUIElement.SelectableItem;

                // header is of three types :
                // a) Column Header b) Band Header c) Group Header
                if (item is Infragistics.Win.UltraWinGrid.ColumnHeader)
                {
                    Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader = (Infragistics.Win.UltraWinGrid.ColumnHeader)item;

                    bandName = columnHeader.Column.Band.Key;
                    columnName = columnHeader.Column.Key;
                }
                else if (item is BandHeader)
                {
                    BandHeader bandHeader = (BandHeader)item;
                    bandName = bandHeader.Band.Key;
                }
                else if (item is GroupHeader)
                {
                    GroupHeader groupHeader = (GroupHeader)item;
                    bandName = groupHeader.Band.Key;
                }
            }
            else if (null != (cellElement = element.GetAncestor(typeof(RowSelectorUIElement))))
            {
                bandName = ((RowSelectorUIElement)cellElement).Row.Band.Key;
            }

            // Both values are overwritten on every right-click that hits an element. A click on
            // empty area stores nulls and still opens the menu.
            m_lastRawBandName = bandName;
            m_lastRawColumnName = columnName;

            // Show the context menu!
            string popupMenuID = "ContextMenu.MethodTable.WorklistActions";
            // The popup tool is looked up on the enclosing WorklistActionsTable's toolbars
            // manager. If there is no such ancestor, manager or tool, the click ends here.
            WorklistActionsTable pPanel = this.GetParent();
            if (pPanel == null)
                return;

            ToolbarsManagerBase pToolMgr = pPanel.ToolbarsManager;
            IPopupMenuToolState pTool = (pToolMgr != null) ? 
                pToolMgr.GetTool(popupMenuID) as IPopupMenuToolState : null;

            if (pTool != null)
                pTool.ShowPopupMenu();                
        }


        /// <summary>
        /// Walks up the Parent chain to the nearest WorklistActionsTable and returns null if the
        /// control is not hosted in one.
        /// </summary>
        private WorklistActionsTable GetParent()
        {
            Control pCtl = this.Parent;
            while (pCtl != null)
            {
                // Castable?  Done.
                if (pCtl is WorklistActionsTable)
                    return pCtl as WorklistActionsTable;

                // Otherwise, keep looking
                pCtl = pCtl.Parent;
            }

            // Clearly failed
            return null;
        }


        #region CellButtonClick
        

        /// <summary>
        /// Only the Path column has a button action. It opens a folder picker for the
        /// generate-report row (ListID 0) or a script-file picker for the custom-action row (ListID
        /// 1); other rows are ignored.
        /// </summary>
        protected override void OnClickCellButton(CellEventArgs e)
        {
            base.OnClickCellButton(e);

            if (e.Cell.Column.PropertyDescriptor.Name == WADataSet.Worklist.Path)
            {
                DataRowView view = e.Cell.Row.ListObject as DataRowView;

                WADataSet.WorklistRow worklistRow = (view == null) ? null : view.Row as WADataSet.WorklistRow;

                if (worklistRow == null)
                    return;

                if (worklistRow.ListID == 0) //0:Generate Report
                {
                    this.OnClickGenerateReportCellButton(worklistRow);
                }
                else if (worklistRow.ListID == 1) //1:Custom Action
                {
                    this.OnClickCustomActionCellButton(worklistRow);
                }
            }
        }

        
        /// <summary>
        /// The user picks a report folder, starting from InitReportDlgPath. The choice is converted
        /// by GetReportPath and stored as the Path field through the same command path that cell
        /// edits use. Cancel or an empty selection stores nothing.
        /// </summary>
        private void OnClickGenerateReportCellButton(WADataSet.WorklistRow worklistRow)
        {
            string directory = string.Empty;
            using (WorklistGenerateReportDialog dlg = new WorklistGenerateReportDialog())
            {
                dlg.InitialDir = InitReportDlgPath;
                dlg.AllowMultiSelect = false;
                dlg.Title = Properties.Resources.DlgTitle_GenerateReport;
                dlg.HelpFile = UiUtilities.HelpFile;
                dlg.HelpTopicId = 25153;

                if (!dlg.ShowDialog(this))
                    return;


                directory = dlg.Directories;
            }
            if (string.IsNullOrEmpty(directory))
                return;

            // A folder under the batch's reference folder is stored relative to BatchDirectory;
            // any other folder is stored as a full path.
            string relativeReportPath = GetReportPath(directory);

            AppCommandBase cmd = CreateCommand(worklistRow, WADataSet.Worklist.Path, relativeReportPath);
            ExecuteCmdUtil(cmd, relativeReportPath);
        }

        /// <summary>
        /// The user picks a script file, starting in the configured script folder if it exists and
        /// filtered by the script extension. The chosen file path is stored as returned, without
        /// the relative conversion used for report folders.
        /// </summary>
        private void OnClickCustomActionCellButton(WADataSet.WorklistRow worklistRow)
        {
           string filePath = string.Empty;
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                using (new ControlHelpMap(openFileDialog, 25153))
                {
                    openFileDialog.ShowHelp = true;
                    string scriptFile = ScriptConfiguration.ScriptFolder;
                    // A null InitialDirectory leaves the start folder to the dialog's default when
                    // the script folder is missing.
                    openFileDialog.InitialDirectory = Directory.Exists(scriptFile) ? scriptFile : null;
                    openFileDialog.Filter = string.Format(CultureInfo.CurrentCulture, 
                            Properties.Resources.Filter_CustomAction, ScriptFileCollection.Extension);
                
                    openFileDialog.Title = Properties.Resources.DlgTitle_CustomAction;

                    if (DialogResult.OK != openFileDialog.ShowDialog(this))
                        return;

                    filePath = openFileDialog.FileName;
                }
            }

            if (string.IsNullOrEmpty(filePath))
                return;

            AppCommandBase cmd = CreateCommand(worklistRow, WADataSet.Worklist.Path, filePath);
            ExecuteCmdUtil(cmd, filePath);
        }

        /// <summary>
        /// Chooses the folder the report dialog opens in. The stored ReportGenPath is resolved
        /// against BatchDirectory as a base URI, so relative values become absolute, and its
        /// containing folder is used if that folder exists; otherwise the batch directory is used.
        /// Example: a stored C:\Data\B1\Reports opens the dialog in C:\Data\B1.
        /// </summary>
        private string InitReportDlgPath
        {
            get
            {
                string existPath = GetGenerateReportXmlData(GenerateReportXmlItems.ReportGenPath) == null ? string.Empty : GetGenerateReportXmlData(GenerateReportXmlItems.ReportGenPath).ToString();

                if (!string.IsNullOrEmpty(existPath))
                {
                    //  Resolve the stored path against the batch directory.
                    Uri baseUri = new Uri(m_state.BatchDirectory);
                    Uri relativeUri = new Uri(baseUri, existPath);

                    existPath = string.IsNullOrEmpty(existPath) ? String.Empty : relativeUri.LocalPath;
                }

                if (!string.IsNullOrEmpty(existPath) && Directory.Exists(Path.GetDirectoryName(existPath)))
                {
                    existPath = Path.GetDirectoryName(existPath);
                }
                else
                {
                    existPath = m_state.BatchDirectory;
                }

                return existPath;
            }
        }
        /// <summary>
        /// Converts a chosen folder into the form that is stored. The folder
        /// Path.GetDirectoryName(BatchDirectory) itself becomes ".", folders beneath it become a
        /// relative path, and anything else becomes a full path.
        /// </summary>
        private string GetReportPath(string filepath)
        {
            string reportPath = string.Empty;
            //.   Indicates that the file path is in the same folder (i.e. directory)
            //    as the batch.

            //..  Indicates that the file path is in the parent folder of the folder
            //    containing the batch.
            //../../..  etc.

            //../../test/subtest/help   Indicates that the file path is 2 folders up from
            //                          the batch folder, in the folder test, which
            //                          contains a folder named subtest, which contains a
            //                          folder named help.

            //c:\path1\path2\    An explicit absolute path.

            //Should always use "\" as the separator in the path for consistency

            if (filepath == Path.GetDirectoryName(m_state.BatchDirectory))
            {
                // An exact match with the reference folder is stored as "." and skips the URI
                // work.
                reportPath = ".";
            }
            else if (this.IsRelativePath(filepath))
            {
                string sBatchPath = m_state.BatchDirectory;

                Uri baseUri = new Uri(sBatchPath);
                Uri reltavieUri = new Uri(baseUri, filepath);

                // MakeRelativeUri returns an escaped, slash-separated path. Decoding it restores
                // characters such as spaces (%20), and the slashes are then turned into
                // backslashes. Example: with BatchDirectory C:\Data\B1\ and folder
                // C:\Data\B1\Reports, the result is ".\Reports".
                reportPath = baseUri.MakeRelativeUri(reltavieUri).ToString();
                reportPath = string.Format(@"./" + reportPath);
                reportPath = System.Web.HttpUtility.UrlDecode(reportPath).Replace('/', '\\');
            }
            else
            {
                // A folder outside the batch's reference folder is stored as an absolute path.
                reportPath = Path.GetFullPath(filepath);
            }
            return reportPath;
        }

        /// <summary>
        /// Climbs Path.GetDirectoryName one level per call and returns true on reaching
        /// Path.GetDirectoryName(BatchDirectory). It returns false at a root, where
        /// GetDirectoryName gives null or empty, so the recursion depth is at most the folder
        /// depth.
        /// </summary>
        private bool IsRelativePath(string folderPath)
        {
            if (folderPath == Path.GetDirectoryName(m_state.BatchDirectory))
            {
                return true;
            }

            string parentfolder = Path.GetDirectoryName(folderPath);
            if (string.IsNullOrEmpty(parentfolder))
            {
                return false;
            }

            return this.IsRelativePath(parentfolder);
        }
        #endregion CellButtonClick

 
    }
}
