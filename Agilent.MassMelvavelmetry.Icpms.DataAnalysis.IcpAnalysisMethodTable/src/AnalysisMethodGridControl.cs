/*
 * Shows a single batch-wide method row in an UltraWinGrid for one of three fixed view modes:
 * analysis method, report template or batch report template. Cell edits are never written straight
 * into the bound data. OnBeforeCellUpdate cancels each update and turns the new value into
 * application commands, which run through the presentation state. The control must be built with a
 * mode and then given a state through SetPresentationState, which subscribes to command start,
 * command end and task-change events and binds a fresh view. Command-start suspends the currency
 * managers. Command-end resumes them and reinitializes or rebuilds the view. Right-click and cell
 * activation record the last band and column names and the current analysis key.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Utilities;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Analysis method grid control class.
    /// </summary>
    public class AnalysisMethodGridControl 
        : GridControlBase
    {
        #region Variable

        #region Trace Tag

        /// <summary>
        /// Category strings passed to Trace.WriteLineIf; the Enter and Finish categories bracket
        /// method entry and exit so trace output from this grid can be paired up by phase.
        /// </summary>
        private const string CatBase		= "AnalyteMethodTable";
        private const string CatEnter		= "[ENTER] AnalyteMethodTable";
        private const string CatFinish		= "[FINISH] AnalyteMethodTable";
        private const string CatError		= "[ERROR] AnalyteMethodTable";
        private const string CatVerbose		= "[VERBOSE] AnalyteMethodTable";

        #endregion

        #region Member Field

        /// <summary>
        /// Current AnalysisKey
        /// </summary>
        private AnalysisKey m_currentKey = AnalysisKey.None;
        /// <summary>
        /// "IntelligentSeqOption" option is valid or not 
        /// </summary>
        private bool m_intelligentSeqOptionOn = false;

        /// <summary>
        /// Fixed in the constructor and never reassigned. It chooses which view InitializeView
        /// builds, which popup OnMouseUp shows, and whether a dropdown is filled with analysis
        /// modes or with template items.
        /// </summary>
        private AnalysisMethodTableViewMode m_mode;
        /// <summary>
        /// Created in the constructor with default settings, read for visible columns every time a
        /// view is bound, and disposed and cleared in Dispose.
        /// </summary>
        private AnalysisMethodTableConfig m_config = null;
        /// <summary>
        /// Null until SetPresentationState runs; IsEditable refuses every cell while it is null, so
        /// nothing can be edited before a state is supplied.
        /// </summary>
        private PresentationState m_state = null;
        /// <summary>
        /// Taken from the presentation state. It holds the enabled-methods and report template
        /// dictionaries the XML builders copy and replace, and it raises the task-change event
        /// stored in m_currentTask.
        /// </summary>
        private EditMethodState m_methodState = null;
        /// <summary>
        /// Assigned only through the ToolbarsManager setter, which moves the ToolExecuting
        /// subscription from the old manager to the new one.
        /// </summary>
        private ToolbarsManagerBase m_toolbarsMgr = null;
        /// <summary>
        /// True from SuspendBindings until ResumeBindings; it makes a second suspend request a
        /// no-op and is exposed read-only as IsSuspending.
        /// </summary>
        private bool m_suspendBindings = false;
        /// <summary>
        /// Set by OnCellDataError and cleared on every entry into edit mode, so it only describes
        /// the edit session in progress; OnToolExecuting reads it to cancel a tool.
        /// </summary>
        private bool m_cellEditError = false;
        /// <summary>
        /// The last task mode reported by the method state; ImportMethod reads it to choose between
        /// deferred and immediate rebinding after a batch import.
        /// </summary>
        private MethodEditTaskMode m_currentTask;
        #endregion

        #endregion

        /// <summary>
        /// 
        /// </summary>
        internal AnalysisKey CurerntAnalysisKey
        {
            // OnCellActivate overwrites this on every activation, so a value set through the
            // setter lasts only until the next cell becomes active.
            get { return m_currentKey; }
            set { m_currentKey = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInitializeLayout( InitializeLayoutEventArgs e )
        {
            System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Enter - OnInitializeLayout", CatEnter );
            base.OnInitializeLayout( e );
            // Sorting is reset after the base layout pass, so each freshly initialized layout
            // starts with no column sort applied.
            this.ResetSort();

            System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Finish - OnInitializeLayout", CatFinish );
        }

        #region OnMouseup and Context menu stuff

        /// <summary> 
        /// 
        /// </summary> 
        /// <param name="e"></param> 
        protected override void OnMouseUp( MouseEventArgs e )
        {
            // Base mouse handling always runs first; only a right-button release goes on to
            // hit-test and open a popup menu.
            base.OnMouseUp( e );

            if ( e.Button != MouseButtons.Right )
            {
                return;
            }

            Point mouseMenuPoint = new Point( e.X, e.Y );
            // Hit-tests in client coordinates; the element found is often a child such as a text
            // or editor element, so the owning cell, header or row selector is found below by
            // ancestor search.
            UIElement uiElement =
                this.DisplayLayout.UIElement.ElementFromPoint( mouseMenuPoint );
            if ( uiElement == null )
            {
                return;
            }
            string bandName = null;
            string columnName = null;

            UIElement uie = null;
            // Ancestors are tried in order cell, header, row selector. A cell or column header
            // yields band and column, a band or group header yields only the band, a row selector
            // only the band, and empty grid space leaves both null.
            if ( ( uie = uiElement.GetAncestor( typeof( CellUIElement ) ) ) != null )
            {
                CellUIElement cellElement = (CellUIElement)uie;
                bandName = cellElement.Cell.Band.Key;
                columnName = cellElement.Cell.Column.Key;
            }
            else if ( ( uie = uiElement.GetAncestor( typeof( HeaderUIElement ) ) ) != null )
            {
                HeaderUIElement headerUiElement = (HeaderUIElement)uie;
                Infragistics.Shared.ISelectableItem selectedItem = headerUiElement.SelectableItem;

                if ( selectedItem is Infragistics.Win.UltraWinGrid.ColumnHeader )
                {
                    Infragistics.Win.UltraWinGrid.ColumnHeader colheader = (Infragistics.Win.UltraWinGrid.ColumnHeader)selectedItem;
                    bandName = colheader.Column.Band.Key;
                    columnName = colheader.Column.Key;
                }
                else if ( selectedItem is BandHeader )
                {
                    BandHeader bandheader = (BandHeader)selectedItem;
                    bandName = bandheader.Band.Key;
                }
                else if ( selectedItem is GroupHeader )
                {
                    GroupHeader groupheader = (GroupHeader)selectedItem;
                    bandName = groupheader.Band.Key;
                }
            }
            else if ( ( uie = uiElement.GetAncestor( typeof( RowSelectorUIElement ) ) ) != null )
            {
                bandName = ( (RowSelectorUIElement)uie ).Row.Band.Key;
            }

            // No menu is shown unless an AnalysisMethodTable is somewhere up the parent chain; the
            // recorded names change only after this check passes.
            AnalysisMethodTable form = GetParent();
            if ( form == null )
            {
                return;
            }

            // Both names are stored even when null, so anything reading them afterwards sees
            // exactly what this click hit rather than the previous click's target.
            m_lastRawBandName = bandName;
            m_lastRawColumnName = columnName;

            string toolName = string.Empty;

            // The analysis method view uses one popup, and both report template modes share a
            // second one; any other mode leaves the name empty and nothing is shown.
            switch ( m_mode )
            {
                case AnalysisMethodTableViewMode.AnalysisMethod:
                    toolName = "ContextMenu.MethodTable.AnalysisMethodBatch";
                    break;
                case AnalysisMethodTableViewMode.ReportTemplate:
                case AnalysisMethodTableViewMode.BatchReportTemplate:
                    toolName = "ContextMenu.MethodTable.AnalysisMethodReportTemplate";
                    break;
                default:
                    break;
            }
            if ( toolName == string.Empty ) 
            {
                return;
            }

            // Without a toolbars manager, or when the named tool is missing or is not a popup menu
            // tool, the click ends without a menu.
            IPopupMenuToolState tool = ( m_toolbarsMgr != null ) ?
                m_toolbarsMgr.GetTool( toolName ) as IPopupMenuToolState : null;

            if (
                ( tool != null ) )
            {
                tool.ShowPopupMenu();
            }

        }

        /// <summary>
        /// Walks the Parent chain starting at the immediate parent and returns the nearest
        /// AnalysisMethodTable, or null when the grid is not hosted inside one.
        /// </summary>
        private AnalysisMethodTable GetParent()
        {
            for ( Control c = this.Parent; c != null; c = c.Parent )
            {
                if ( c is AnalysisMethodTable )
                {
                    return (AnalysisMethodTable)c;
                }
            }
            return null;
        }
        #endregion

        #region tooltip stuff

        /// <summary> 
        /// 
        /// </summary> 
        /// <returns></returns> 
        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            // The base class asks for a draw filter when it sets up drawing; this grid supplies an
            // AnalysisMethodDrawFilter bound to itself.
            return new AnalysisMethodDrawFilter( this );
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        protected override bool ShowTooltip( UIElement element )
        {
            // A tooltip handled by the base class wins. Otherwise only cells get one, whether the
            // hovered element is the cell itself or one of its descendants.
            if ( base.ShowTooltip( element ) )
            {
                return true;
            }
            CellUIElement cueElement = element as CellUIElement;
            if ( cueElement == null )
            {
                cueElement = (CellUIElement)element.GetAncestor( typeof( CellUIElement ) );
            }

            if ( cueElement == null )
            {
                return false;
            }

            // Image and title are never assigned below, so the balloon always shows text only with
            // no custom image.
            Image image = null;
            string title = null;
            string dataText = null;

            UltraGridCell cell = cueElement.Cell;

            ToolTipDisplayStyle toolTipDisplayStyle = ToolTipDisplayStyle.BalloonTip;

            //Case of ReportTemplateFields
            if ( cell.Column.PropertyDescriptor is ReportTemplateFieldsPropertyDescriptor )
            {
                // For report template columns the text comes from the batch-wide method row
                // through the descriptor's static GetData, keyed by the column's property name,
                // not from what the cell displays.
                QuantitationDataSet.BatchRow batchRow =
                    MethodSetupSession.GetInstance( m_state.Context ).BatchWideMethodRow;
                dataText = ReportTemplateFieldsPropertyDescriptor.GetData( batchRow,
                    cell.Column.PropertyDescriptor.Name );
            }
            else if ( cell.Column.PropertyDescriptor is BatchReportTemplateFieldsPropertyDescriptor )
            {
                QuantitationDataSet.BatchRow batchRow =
                    MethodSetupSession.GetInstance( m_state.Context ).BatchWideMethodRow;
                dataText = BatchReportTemplateFieldsPropertyDescriptor.GetData( batchRow,
                    cell.Column.PropertyDescriptor.Name );
            }

            // When no template text was found, the first embedded editor child whose data is
            // clipped supplies the text, rendered the way its editor would display the value. A
            // cell whose data is fully visible therefore gets no tooltip.
            if ( dataText == null || dataText.Length == 0 )
            {
                for ( int i = 0; i < cueElement.ChildElements.Count; i++ )
                {
                    EmbeddableUIElementBase embeddableUiElement =
                        cueElement.ChildElements[i] as EmbeddableUIElementBase;
                    if ( embeddableUiElement == null )
                    {
                        continue;
                    }
                    if ( false == embeddableUiElement.IsDataFullyVisible )
                    {
                        EmbeddableEditorBase editor = embeddableUiElement.Editor;
                        EmbeddableEditorOwnerBase owner = embeddableUiElement.Owner;
                        object value = owner.GetValue( embeddableUiElement.OwnerContext );
                        dataText = editor.DataValueToText( value, owner, embeddableUiElement.OwnerContext );
                        break;
                    }
                }
            }

            // Non-empty text reports the tooltip as handled even when it is already up. The
            // reference check keeps moves within one cell from hiding and re-showing the same
            // balloon; only entering a different cell rebuilds it.
            if ( dataText != null && 0 < dataText.Length )
            {
                if ( false == object.ReferenceEquals( cueElement, ToolTipElement ) )
                {
                    ToolTipElement = cueElement;
                    Infragistics.Win.ToolTip tt = this.TooltipTool;
                    Rectangle screenRect = this.RectangleToScreen( cueElement.Rect );
                    Point locationRect = screenRect.Location;
                    // Anchors the balloon at the horizontal centre of the cell's top edge in
                    // screen coordinates; for example, a cell spanning screen x 100 to 300 gives
                    // an anchor x of 200.
                    locationRect.X = ( screenRect.Left + screenRect.Right ) / 2;
                    tt.Hide();
                    tt.AutoPopDelay = 0;
                    tt.InitialDelay = CoreGridControl.s_tooltipInitialDelay;
                    tt.DisplayStyle = toolTipDisplayStyle;
                    tt.DisplayShadow = true;
                    tt.ToolTipText = dataText;
                    tt.ToolTipTitle = title;
                    tt.ToolTipImage = ToolTipImage.Custom;
                    tt.CustomToolTipImage = image;
                    tt.Show( locationRect, Screen.GetBounds( this ).Width, true, true, false,
                        this.RectangleToScreen( cueElement.Rect ), false, true );
                }
                return true;
            }
            return false;

        }

        #endregion
        #region event

        /// <summary>
        /// 
        /// </summary>
        protected override void OnAfterCellActivate()
        {
            // The recorded band, column and analysis key are updated first, so they already
            // describe the new cell by the time the base activation handling runs.
            this.OnCellActivate( this, EventArgs.Empty );
            base.OnAfterCellActivate();
        }

        /// <summary> 
        /// Handler for activating the cell 
        /// </summary> 
        private void OnCellActivate( object sender, EventArgs e )
        {
            System.Diagnostics.Trace.WriteLineIf( ts.TraceVerbose, "Enter-OnCellActivate", CatEnter );
            try
            {
                UltraGridCell cell = this.ActiveCell;
                // With no active cell, the first band whose key is non-null is recorded, together
                // with that band's first column whose key is non-null; either stays null when none
                // is found.
                if ( cell == null )
                {
                    string bandKey = null;

                    foreach ( UltraGridBand band in this.DisplayLayout.Bands )
                    {
                        bandKey = band.Key;
                        if ( bandKey != null )
                        {
                            break;
                        }
                    }
                    m_lastRawBandName = bandKey;

                    string columnKey = null;
                    if ( bandKey != null )
                    {
                        foreach ( UltraGridColumn column in this.DisplayLayout.Bands[bandKey].Columns )
                        {
                            columnKey = column.Key;
                            if ( columnKey != null )
                            {
                                break;
                            }
                        }
                    }
                    m_lastRawColumnName = columnKey;
                }
                else
                {
                    m_lastRawBandName = cell.Band.Key;
                    m_lastRawColumnName = cell.Column.Key;
                }
                // The key depends only on the column name. For example, an active cell in
                // SQReportTemplate gives AnalysisKey.SQ, and a column not listed in
                // AnalysisConverter gives None.
                m_currentKey = AnalysisConverter( m_lastRawColumnName );

            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf( ts.TraceVerbose, "Finish-OnCellActivate", CatFinish );
            }
            return;
        }

        /// <summary>
        /// Gets the Analysiskey Type.
        /// </summary>
        /// <param name="columnKey">current columnName.</param>
        /// <returns>the AnalysisKey Type</returns>
        private AnalysisKey AnalysisConverter( string columnKey )
        {
            // Each analysis column and its per-method and batch template columns map to the same
            // key, so FullQuantAnalysis, FQReportTemplate and BatchFQReportTemplate all give FQ. A
            // null or unlisted name matches no case and returns None.
            AnalysisKey key = AnalysisKey.None;
            switch ( columnKey )
            {
                case "FullQuantAnalysis":
                case "FQReportTemplate":
                case "BatchFQReportTemplate":
                    key = AnalysisKey.FQ;
                    break;
                case "QcCheckOnFullQuant":
                case "QCReportTemplate":
                case "BatchQCReportTemplate":
                    key = AnalysisKey.QC;
                    break;
                case "SemiQuantAnalysis":
                case "SQReportTemplate":
                case "BatchSQReportTemplate":
                    key = AnalysisKey.SQ;
                    break;
                case "IsotopeRatioAnalysis":
                case "IRReportTemplate":
                case "BatchIRReportTemplate":
                    key = AnalysisKey.IR;
                    break;
                case "IsotopeDilutionAnalysis":
                case "IDReportTemplate":
                case "BatchIDReportTemplate":
                    key = AnalysisKey.ID;
                    break;
                default:
                    break;
            }
            return key;
        }
        #endregion
        #region Constractor
        /// <summary> 
        /// 
        /// </summary> 
        public AnalysisMethodGridControl(AnalysisMethodTableViewMode mode)
        {
            // The mode has no setter, so a grid for a different mode needs a new control.
            m_mode = mode;
            InitializeComponent();

            // The grid's own cell tips are hidden because ShowTooltip draws balloon tooltips for
            // cells itself; leaving both on would show two tips.
            this.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;

            // The config is created with a reference to this grid and reset to defaults before any
            // view exists, because every InitializeView call reads visible columns from it.
            m_config = new AnalysisMethodTableConfig( this );
            m_config.SetDefault( false );
        }

        /// <summary>
        /// 
        /// </summary>
        ~AnalysisMethodGridControl()
        {
        }

        /// <summary> 
        /// 
        /// </summary> 
        /// <param name="disposing"></param> 
        protected override void Dispose( bool disposing )
        {
            // Managed resources are released only on an explicit dispose. The data source is
            // detached from the grid before it is disposed, so the grid never holds a disposed
            // view.
            if ( disposing )
            {
                if ( this.DataSource is IDisposable )
                {
                    IDisposable disposable = this.DataSource as IDisposable;
                    this.DataSource = null;
                    disposable.Dispose();
                }
                if ( m_config != null )
                {
                    m_config.Dispose();
                    m_config = null;
                }
                // Each subscription added in SetPresentationState and the ToolbarsManager setter
                // is removed here. Otherwise the context, the method state and the toolbars
                // manager would keep calling into, and holding on to, this control.
                if ( m_state != null )
                {
                    m_state.Context.CommandStart -= new CommandEventHandler( OnCommandStart );
                    m_state.Context.CommandEnd -= new CommandEventHandler( OnCommandEnd );
                    m_state = null;
                }
                if ( m_methodState != null )
                {
                    m_methodState.EditMethodTaskChangeInfo -=
                       OnEditMethodTaskChangeInfo;
                    m_methodState = null;
                }
                if ( m_toolbarsMgr != null )
                {
                    m_toolbarsMgr.ToolExecuting -= new CancelEventHandler( OnToolExecuting );
                    m_toolbarsMgr = null;
                }

            }
            base.Dispose( disposing );
        }


        #endregion
        #region Presentation State
        /// <summary>
        /// The state must be non-null and carry an EditMethodState. The handlers are attached and
        /// the option flag is copied before InitializeView binds the first view, so a view is only
        /// ever bound once a state exists.
        /// </summary>
        public void SetPresentationState(PresentationState state)
        {
            m_state = state;
            m_methodState = state.EditMethodState;

            m_state.Context.CommandStart += new CommandEventHandler(OnCommandStart);
            m_state.Context.CommandEnd += new CommandEventHandler(OnCommandEnd);

            m_methodState.EditMethodTaskChangeInfo += 
                OnEditMethodTaskChangeInfo;

            // This is a copy of the state's flag, so IsEditable and CheckedAnalysisMode keep using
            // the value as it was when this method ran.
            m_intelligentSeqOptionOn = m_state.IntelligentSeqOptionOn;

            InitializeView();
        }

        /// <summary>
        /// Create new ViewBase
        /// </summary>
        private void InitializeView()
        {
            // Every call creates a new view object and binds it after the visible columns are
            // re-read. The analysis method mode uses AnalysisMethodBatchView and both report modes
            // use AnalysisMethodReportView, all in single-band style. An unknown mode leaves the
            // data source as it was.
            switch ( m_mode )
            {
                case AnalysisMethodTableViewMode.AnalysisMethod:
                    AnalysisMethodTableViewBase analysisMethodView =
                        new AnalysisMethodBatchView( this );
                    if ( analysisMethodView != null )
                    {
                        m_config.ReadVisibleColumns( false );
                        this.DataSource = analysisMethodView;
                    }
                    this.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
                    break;
                case AnalysisMethodTableViewMode.ReportTemplate:
                    AnalysisMethodTableViewBase reportTemplateView =
                        new AnalysisMethodReportView( this );
                    if ( reportTemplateView != null )
                    {
                        m_config.ReadVisibleColumns( false );
                        this.DataSource = reportTemplateView;
                    }
                    this.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
                    break;
                case AnalysisMethodTableViewMode.BatchReportTemplate:
                    AnalysisMethodTableViewBase batchReportTemplateView =
                        new AnalysisMethodReportView( this );
                    if ( batchReportTemplateView != null )
                    {
                        m_config.ReadVisibleColumns( false );
                        this.DataSource = batchReportTemplateView;
                    }
                    this.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Grid Behavior
        /// <summary>
        /// 
        /// </summary>
        public override void SetDefaultBehavior()
        {
            // Applied on top of the base defaults. Row filters only change appearance, cells and
            // rows allow extended drag selection, columns and groups cannot be moved, sizing
            // affects the whole column, header clicks select, and the layout draws no border.
            base.SetDefaultBehavior();
            this.DisplayLayout.Override.RowFilterAction = RowFilterAction.AppearancesOnly;
            this.DisplayLayout.Override.SelectTypeCell = SelectType.ExtendedAutoDrag;
            this.DisplayLayout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
            this.DisplayLayout.Override.AllowGroupMoving = AllowGroupMoving.NotAllowed;
            this.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            this.DisplayLayout.Override.ColumnSizingArea = ColumnSizingArea.EntireColumn;
            this.DisplayLayout.BorderStyle = UIElementBorderStyle.None;
            this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
        }

        ///<summary>
        /// return m_suspendBindings 
        /// </summary>
        public bool IsSuspending
        {
            get 
            {
                return this.m_suspendBindings;
            }
        }
        #endregion

        /// <summary>
        /// Brackets the control's own ISupportInitialize; no child components are created here.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // AnalysisMethodGridControl 
            // 
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        /// <summary>
        /// (ugly) Creates the needed filter objects for the columns in the Batch
        /// table.
        /// </summary>
        internal void SetupFilters()
        {
            // Acts only when a Batch band exists. Filtering is set to cover all rows in the band,
            // every column filter is cleared, and the BatchID filter's conditions are emptied, so
            // after a rebuild no filter hides batch rows.
            if ( this.DisplayLayout.Bands.Exists( SchemaConsts.BatchTableName ) )
            {
                UltraGridBand band = this.DisplayLayout.Bands[SchemaConsts.BatchTableName];
                band.Override.RowFilterMode = RowFilterMode.AllRowsInBand;

                band.ColumnFilters.ClearAllFilters();
                ColumnFilter filter = band.ColumnFilters[SchemaConsts.BatchBatchID];
                filter.FilterConditions.Clear();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void SuspendBindings()
        {
            // Repeated suspend requests collapse into one: while the flag is set, a further call
            // returns at once, and a single ResumeBindings ends the suspension.
            if ( m_suspendBindings )
            {
                return;
            }
            m_suspendBindings = true;
            foreach ( DictionaryEntry item in this.BindingContext )
            {
                WeakReference reference = item.Value as WeakReference;
                // Each BindingContext entry holds its manager as a WeakReference (Mono holds it
                // directly), and a collected
                // manager is skipped.
                if ( reference == null || reference.IsAlive )
                {
                    // Only currency managers are suspended; any other kind of binding manager
                    // stored in the context is left running.
                    CurrencyManager bindingManager = (reference != null ? reference.Target : item.Value) as CurrencyManager;
                    if ( bindingManager != null )
                    {
                        bindingManager.SuspendBinding();
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void ResumeBindings()
        {
            // Resumes every live currency manager and clears the flag whether or not
            // SuspendBindings ran, so OnCommandEnd and _ImportMethod can call it unconditionally.
            foreach ( DictionaryEntry item in this.BindingContext )
            {
                WeakReference reference = item.Value as WeakReference;
                if ( reference == null || reference.IsAlive )
                {
                    CurrencyManager bindingManager = (reference != null ? reference.Target : item.Value) as CurrencyManager;
                    if ( bindingManager != null )
                    {
                        bindingManager.ResumeBinding();
                    }
                }
            }
            m_suspendBindings = false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnToolExecuting( object sender,
            System.ComponentModel.CancelEventArgs e )
        {
            // Before a toolbar tool runs while a cell is in edit, the edit is committed. The tool
            // is cancelled if leaving edit mode fails or the commit raised a data error. With no
            // cell in edit, every tool proceeds.
            if ( ( this.CurrentState & UltraGridState.InEdit ) != 0 )
            {
                if ( !( this.PerformAction( Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode ) ) )
                {
                    e.Cancel = true;    // must cancel the event
                   return;
                }
                else if ( this.CellEditError )
                {
                    e.Cancel = true;    // must cancel the event
                   return;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether a cell value is error or not.
        /// </summary>
        internal bool CellEditError
        {
            get { return m_cellEditError; }
        }

        /// <summary>
        /// 
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
            // Each edit session starts with no recorded data error, so an error from an earlier
            // session cannot cancel a later tool.
            base.OnAfterEnterEditMode();
            m_cellEditError = false;
        }

        #region cell stuff

        /// <summary>
        /// Cell data error event.
        /// </summary>
        /// <param name="e">CellDataErrorEventArgs</param>
        protected override void OnCellDataError( CellDataErrorEventArgs e )
        {
            base.OnCellDataError( e );
            // Leaving edit mode on a data error lets ExitEditMode return normally; the error flag
            // is what OnToolExecuting then uses to stop the tool.
            e.StayInEditMode = false;                    // toggle the property
            m_cellEditError = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBeforeCellListDropDown( CancelableCellEventArgs e )
        {
            // Dropdowns are refused on cells IsEditable rejects. In analysis method mode only the
            // AnalysisMode column is adjusted: the list of allowed modes is computed, and for each
            // AnalysisMode value not among them the first list item with that name is removed.
            // Items are never added back in this branch.
            base.OnBeforeCellListDropDown( e );

            if ( !IsEditable( e.Cell ) )
            {
                e.Cancel = true;
                return;
            }

            if ( m_mode == AnalysisMethodTableViewMode.AnalysisMethod )
            {
                if ( Batch.AnalysisMode == e.Cell.Column.Key )
                {
                    // Without a batch-wide method row there is no data mode to base the choices
                    // on, so the dropdown is cancelled.
                    QuantitationDataSet.BatchRow batchrow = MethodSetupSession.GetInstance( m_state.Context ).BatchWideMethodRow;
                    if ( batchrow == null )
                    {
                        e.Cancel = true;
                        return;
                    }
                    ValueList valuelist = e.Cell.Column.ValueList as ValueList;

                    //update valuelist items
                    List<ValueListItem> valuesList = new List<ValueListItem>();
                    // Allowed modes become items whose data value is the enum name. For example,
                    // with spectrum data only Spectrum is allowed, so the Timechart and
                    // Chromatogram items, if present, are removed from the column's list.
                    foreach ( Value value in GetSelectionsAnalysisMode( batchrow ) )
                    {
                        valuesList.Add( new ValueListItem( value.Key, value.ToString() ) );
                    }

                    //delete valuelist items
                    bool matched;
                    foreach ( AnalysisMode mode in Enum.GetValues( typeof( AnalysisMode ) ) )
                    {
                        matched = false;
                        foreach ( ValueListItem item in valuesList )
                        {
                            if ( item.DataValue.ToString() == mode.ToString() )
                            {
                                matched = true;
                                break;
                            }
                        }
                        if ( !matched )
                        {
                            //remove ids
                            for ( int i = 0; i < valuelist.ValueListItems.Count; i++ )
                            {
                                if ( valuelist.ValueListItems[i].DataValue.ToString()
                                    == mode.ToString() )
                                {
                                    valuelist.ValueListItems.RemoveAt( i );
                                    matched = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            else
            {
                // In the report modes the list is rebuilt on every drop: cleared, then a no-file
                // item, a quick report item for the batch FQ column only, and a browse item. The
                // earlier selected index is put back only when the rebuild leaves nothing
                // selected.
                if ( e.Cell.Column.PropertyDescriptor is ReportTemplateFieldsPropertyDescriptor )
                {
                    ValueList valueList = e.Cell.Column.ValueList as ValueList;
                    int index = valueList.SelectedIndex;
                    valueList.ValueListItems.Clear();
                    string propertyName = e.Cell.Column.PropertyDescriptor.Name;
                    try
                    {
                        ReportTemplateXmlItems reportTemplate = (ReportTemplateXmlItems)
                            ( Enum.Parse( typeof( ReportTemplateXmlItems ), propertyName ) );
                    }
                    catch ( Exception )
                    {
                        throw;
                    }

                    SetComboNoneItem( valueList );
                    SetComboBrowseItem( valueList );
                    if ( 0 > valueList.SelectedIndex )
                    {
                        valueList.SelectedIndex = index;
                    }
                }
                else if ( e.Cell.Column.PropertyDescriptor is BatchReportTemplateFieldsPropertyDescriptor )
                {
                    ValueList valueList = e.Cell.Column.ValueList as ValueList;
                    int index = valueList.SelectedIndex;
                    valueList.ValueListItems.Clear();
                    ConvertToReportTemplate( e.Cell.Column.PropertyDescriptor.Name );
                    SetComboNoneItem( valueList );
                    // Only the batch FQ template column offers the quick batch report choice,
                    // placed between the no-file and browse items.
                    if ( BatchReportTemplateXmlItems.BatchFQReportTemplate.ToString() ==
                        e.Cell.Column.PropertyDescriptor.Name )
                    {
                        SetQuickBatchReportItem( valueList );
                    }
                    SetComboBrowseItem( valueList );
                    if ( 0 > valueList.SelectedIndex )
                    {
                        valueList.SelectedIndex = index;
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="valueList"></param>
        private void SetComboNoneItem( ValueList valueList )
        {
            // The data value is TemplateComboItem.None with localized display text; both template
            // command builders treat either the enum name or that text as clearing the template.
            ValueListItem item = new ValueListItem();
            item.DataValue = TemplateComboItem.None;
            item.DisplayText = @Properties.Resources.CellText_NoFile;
            valueList.ValueListItems.Add( item );
        }

        private void SetQuickBatchReportItem( ValueList valueList )
        {
            // Its data value, QuickFQBatchReport, is what CreateBatchReportTemplateCommand checks
            // to turn the quick report flag on instead of storing a file.
            ValueListItem item = new ValueListItem();
            item.DataValue = TemplateComboItem.QuickFQBatchReport;
            item.DisplayText = @Properties.Resources.CellText_QuickBqtchReport;
            valueList.ValueListItems.Add( item );        
        }

        /// <summary>
        /// Adding Combo items for Report Template XML editing should be called Adding Combo box.
        /// </summary>
        /// <param name="valueList">ValueList</param>
        private void SetComboBrowseItem( ValueList valueList )
        {
            // Picking this item makes OnBeforeCellUpdate open a file dialog and replace the value
            // with the chosen file's full path.
            ValueListItem item = new ValueListItem();
            item.DataValue = TemplateComboItem.Browse;
            item.DisplayText = @Properties.Resources.CellText_Browse;
            valueList.ValueListItems.Add( item );
        }

        #endregion

        /// <summary>
        /// Gets the A property value of "PresentationState".
        /// </summary>
        /// <value>
        /// The instance of "PresentationState".
        /// </value>
        internal PresentationState PresentationState
        {
            get { return m_state; }
        }

        /// <summary>
        /// Gets a value indicating application options.
        /// </summary>
        internal AnalysisMethodTableConfig Config
        {
            get { return m_config; }
        }

        /// <summary>
        /// Gets a value indicating a table view mode.
        /// </summary>
        internal AnalysisMethodTableViewMode GetTableViewMode
        {
            get { return m_mode; }
        }

        /// <summary>
        /// 
        /// </summary>
        internal ToolbarsManagerBase ToolbarsManager
        {
            set
            {
                // The old manager's handler is removed before the new one is attached, so
                // reassigning never leaves two managers calling OnToolExecuting; assigning null
                // simply detaches.
                if ( m_toolbarsMgr != null )
                {
                    m_toolbarsMgr.ToolExecuting -= new CancelEventHandler( OnToolExecuting );
                }
                m_toolbarsMgr = value;
                if ( m_toolbarsMgr != null )
                {
                    m_toolbarsMgr.ToolExecuting += new CancelEventHandler( OnToolExecuting );
                }
            }
        }

        /// <summary>
        /// Gets a value showing if an analysis mode is selected or not.
        /// </summary>
        /// <param name="analysisMode">EnabledAnalysisMethodsXmlItems</param>
        /// <returns>true means that an analysis mode is selected in the grid.</returns>
        internal bool CheckedAnalysisMode( EnabledAnalysisMethodsXmlItems analysisMode )
        {
            // Answers false for every state in which it cannot tell: no batch band, a command
            // running, a row count other than one, QC check while the option is off, no such cell
            // (as in export), a null value, or a value that cannot convert. Only the single row's
            // cell decides.
            if ( false == this.DisplayLayout.Bands.Exists( SchemaConsts.BatchTableName ) )
            {
                return false;
            }

            if ( m_state.Context.IsCommandRunning )
            {
                return false;
            }

            if ( this.DisplayLayout.Rows.Count != 1 )
            {
                //no data in Batch table
                return false;
            }

            // QC check counts as unchecked whenever the copied IntelligentSeqOption flag is off,
            // whatever the cell holds.
            if ( ( analysisMode == EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant ) &&
                ( false == IntelligentSeqOptionOn ) )
            {
                return false;
            }

            if ( false ==
                this.DisplayLayout.Rows[0].Cells.Exists( analysisMode.ToString() ) )
            {
                //case of export.
                return false;
            }

            object value =
                this.DisplayLayout.Rows[0].Cells[analysisMode.ToString()].Value;

            if ( value == null )
            {
                return false;
            }

            try
            {
                // Convert.ToBoolean accepts a bool, a number (non-zero is true) or the text "True"
                // or "False" in any case. For example, "true" gives true, while text such as "yes"
                // throws and is reported as false.
                return ( System.Convert.ToBoolean( value ) );
            }
            catch ( Exception )
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the current analysis mode.
        /// </summary>
        internal string GetCurrentAnalysisMode
        {
            get
            {
                // Empty before SetPresentationState has supplied a method state.
                if ( m_methodState == null )
                {
                    return string.Empty;
                }
                return m_methodState.GetAnalysisMode;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the option of "IntelligentSeqOption" is valid.
        /// </summary>
        internal bool IntelligentSeqOptionOn
        {
            get
            {
                return m_intelligentSeqOptionOn;
            }
        }

        /// <summary>
        /// Gets a value showing a cell of the grid is editable.
        /// </summary>
        /// <param name="cell">a cell</param>
        /// <returns>returned value showing a cell of the grid is editable.</returns>
        protected override bool IsEditable( UltraGridCell cell )
        {
            // Refuses a cell when there is no state, a command is running, the column is
            // read-only, or it is the QC check column with the option off. It then accepts
            // writable columns on batch, target compound, target qualifier or calibration rows,
            // except the transition column, and any BatchAttributes row object.
            if ( null == m_state )
            {
                return false;
            }

            if ( m_state.Context.IsCommandRunning )
            {
                return false;
            }

            if ( ( cell != null ) && ( cell.Column.PropertyDescriptor.IsReadOnly ) )
            {
                return false;
            }

            if ( ( cell.Column.PropertyDescriptor.Name ==
                EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant.ToString() ) &&
                ( false == m_intelligentSeqOptionOn ) )
            {
                return false;
            }

            // Rows bound through a DataRowView are judged by their underlying typed DataRow; a row
            // object of any other type gives null here and can only pass the BatchAttributes check
            // below.
            DataRowView view = ( cell != null ) ? ( cell.Row.ListObject as DataRowView ) : null;
            DataRow dr = ( view != null ) ? view.Row : null;

            if ( ( dr is QuantitationDataSet.BatchRow ) ||
                ( dr is QuantitationDataSet.TargetCompoundRow ) ||
                ( dr is QuantitationDataSet.TargetQualifierRow ) ||
                ( dr is QuantitationDataSet.CalibrationRow ) )
            {
                if ( SchemaConsts.TargetCompoundTransition == cell.Column.Key )
                {
                    return false;
                }

                if ( false == cell.Column.PropertyDescriptor.IsReadOnly )
                {
                    return true;
                }
            }

            if ( cell.Row.ListObject is BatchAttributes )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBeforeCellUpdate( BeforeCellUpdateEventArgs e )
        {
            base.OnBeforeCellUpdate( e );
            if ( e.Cancel )
            {
                return;
            }
            // The update is always cancelled once the base handler has let it through, so the grid
            // never writes the value into the bound row; the value is applied only by the commands
            // built below.
            e.Cancel = true;

            if ( false == IsEditable( e.Cell ) )
            {
                return;
            }

            object newItemValue = e.NewValue;
            string columnName = e.Cell.Column.PropertyDescriptor.Name;

            if ( ( e.Cell.Column.PropertyDescriptor is ReportTemplateFieldsPropertyDescriptor ) ||
                ( e.Cell.Column.PropertyDescriptor is BatchReportTemplateFieldsPropertyDescriptor ) )
            {
                //Case of "Browse"
                if ( ( !( newItemValue is System.DBNull ) ) && 
                    ( newItemValue != null ) && 
                    ( newItemValue.ToString() == TemplateComboItem.Browse.ToString() ) )
                {
                    // Picking Browse opens a file dialog, starting in the report template folder
                    // when that folder exists. Cancelling, an empty name or a file that does not
                    // exist abandons the edit; otherwise the full path replaces the Browse value.
                    using ( OpenFileDialog fileDialog = new OpenFileDialog() )
                    {
                        // The help mapping is held for the dialog's lifetime, and ShowHelp makes
                        // the dialog show its help button.
                        using ( new ControlHelpMap( fileDialog, 25153 ) )
                        {
                            string reportTemplatePath = CommonUtilities.ReportTemplateFolderPath;
                            fileDialog.InitialDirectory = Directory.Exists( reportTemplatePath ) ?
                                reportTemplatePath : null;
                            fileDialog.Filter = UiFileUtilities.ReportTemplateFileFilter;
                            fileDialog.ShowHelp = true;
                            if ( fileDialog.ShowDialog( this ) != DialogResult.OK )
                            {
                                return;
                            }

                            if ( string.IsNullOrEmpty( fileDialog.FileName ) || !File.Exists( fileDialog.FileName ) )
                            {
                                return;
                            }
                            newItemValue = fileDialog.FileName;
                        }
                    }
                }
            }

            // Changing the analysis mode while standard data is open asks first. Yes clears the
            // standard data and continues; No or Cancel abandons the edit untouched. needCheck
            // then makes the method be fixed for the new mode after the edit's own commands run.
            bool needCheck = false;
            // Check for analysis mode change - confirm IDSpikeX params erase
            if ( columnName == Batch.AnalysisMode )
            {
                // check if IDSpikeX params exist
                if ( this.IsOpenStandardData )
                {
                    string msgstr = MethodTableConfiguration.PromptOpenStandardDataOneMore;
                    DialogResult result = UiUtilities.ShowMessage( this, msgstr,
                        null, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
                    if ( result == DialogResult.Yes )
                    {
                        CmdClearIntegStandardData clearIdSpikexCmd =
                            new CmdClearIntegStandardData( m_state.Context );
                        ExecuteCmdUtil( clearIdSpikexCmd,
                            "Clear IntegStandardDataSet" );
                    }
                    else
                    {
                        // do not change anything
                        return;
                    }
                }
                needCheck = true;
            }

            // The interference column is handled apart from the command list and never clears the
            // selection; its own method builds and runs the single command.
            if ( columnName == Batch.InterferenceCorFileName )
            {
                ChangeInterferenceCorFileName( e );
                return;
            }
            // Exactly one branch builds the commands: enabled analysis columns, per-method
            // template columns, batch template columns (which can add two), or any other column
            // through the view's generic factory. The category is found by exact enum-name match,
            // so column names must equal the enum names.
            bool clearSelection = false;
            List<AppCommandBase> cmds = new List<AppCommandBase>();

            if ( IsEnabledAnalysisMethodsXmlItemsCategory( columnName ) )
            {
                cmds.Add( this.CreateEnabledAnalysisMethodCommand(
                    columnName, newItemValue ) );
                // Toggling an analysis method clears the cell selection, but only after the
                // command has run.
                clearSelection = true;
            }
            else if ( IsReportTemplateXmlItemsCatgory( columnName ) )
            {
                cmds.Add( this.CreateReportTemplateCommand(
                    columnName, newItemValue ) );
            }
            else if ( IsBatchReportTemplateXmlItemsCatgory( columnName ) )
            {
                cmds.AddRange( this.CreateBatchReportTemplateCommand(
                    columnName, newItemValue ) );
            }
            else
            {
                cmds.Add( AnalysisMethodTableViewBase.CreateCommand(
                    m_state.Context,
                    e.Cell.Row.ListObject, 
                    e.Cell.Column.PropertyDescriptor.Name, newItemValue ) );
            }

            // Commands run one at a time in list order. Each failure is caught and reported per
            // command, so a failing command does not stop the ones after it.
            this.ExecuteCmdUtil( cmds.ToArray() );

            if ( clearSelection )
            {
                this.Selected.Cells.Clear();
            }
            if ( needCheck )
            {
                string analysisMode;
                // The fix-up command gets the new mode's name, or an empty string for null or
                // DBNull. For example, choosing Timechart passes "Timechart", because the item's
                // data value is the enum name.
                if ( ( newItemValue is System.DBNull ) || 
                    ( newItemValue == null ) )
                {
                    analysisMode = string.Empty;
                }
                else
                {
                    analysisMode = newItemValue.ToString();
                }
                AppCommandBase fixMethodCmd = new CmdFixMethodForAnalysisMode(
                    m_state.Context, analysisMode );

                ExecuteCmdUtil( fixMethodCmd, analysisMode );
            }
        }

        private AppCommandBase CreateEnabledAnalysisMethodCommand( 
            string analysisItems, object newValue )
        {
            // The whole enabled-methods set is serialized, not just the changed entry, so the
            // command writes the complete XML into the EnabledAnalysisMethods attribute.
            string xmlData = this.SetEnabledAnalysisMethodXMLData( analysisItems, newValue );
            return (
                new CmdSetMethodSampleAttributes( m_state.Context,
                    Batch.EnabledAnalysisMethods,
                    xmlData ) );
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="analysisItems"></param>
        /// <param name="newValue"></param>
        internal string SetEnabledAnalysisMethodXMLData( 
            string analysisItems, object newValue )
        {
            // Copies the method state's dictionary, inserts or overwrites the one key, stores the
            // copy back in the state and returns it as XML. The state therefore reflects the edit
            // as soon as the command is built, before it runs.
            string key = analysisItems;
            // Convert.ToString turns null or DBNull into an empty string and a bool into "True" or
            // "False", so the stored entries are never null.
            string value = System.Convert.ToString( newValue );
            Dictionary<string, string> analysisDatas = new Dictionary<string, string>(
                m_state.EditMethodState.EnabledAnalysisMethodXML );
            if ( false == analysisDatas.ContainsKey( key ) )
            {
                analysisDatas.Add( key, value );
            }
            else
            {
                analysisDatas[key] = value;
            }

            m_state.EditMethodState.EnabledAnalysisMethodXML = analysisDatas;
            return XmlUtil.BuildXMLMethodItem(analysisDatas);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="reportItems"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private AppCommandBase CreateReportTemplateCommand( 
            string reportItems, object newValue )
        {
            // Null, DBNull, the None item's name and its localized no-file text all become null,
            // which clears the template entry; any other value, such as a browsed path, is stored
            // as its text.
            if ( ( newValue is System.DBNull ) || 
                ( newValue == null ) ||
                ( newValue.ToString() == TemplateComboItem.None.ToString() ) || 
                ( newValue.ToString() == @Properties.Resources.CellText_NoFile ) )
            {
                newValue = null;
            }
            string xmlData = this.SetReportTemplateXMLData( reportItems, newValue );

            return (
                new CmdSetMethodSampleAttributes( m_state.Context, Batch.ReportTemplateFiles,
                xmlData ) );

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="reportItems"></param>
        /// <param name="newValue"></param>
        internal string SetReportTemplateXMLData( string reportItems, object newValue )
        {
            string key = reportItems;
            // A null value stays null in the dictionary, unlike the enabled-methods builder and
            // the batch builder, which store empty text.
            string value = newValue == null ? null : newValue.ToString();

            Dictionary<string, string> reportDatas = new Dictionary<string, string>(
                m_state.EditMethodState.ReportTemplateXML );

            if ( false == reportDatas.ContainsKey( key ) )
            {
                reportDatas.Add( key, value );
            }
            else
            {
                reportDatas[key] = value;
            }
            // The updated copy replaces the state's dictionary before the XML is built, so later
            // edits to other template columns start from this value.
            m_state.EditMethodState.ReportTemplateXML = reportDatas;
            return XmlUtil.BuildXMLMethodItem(reportDatas);
        }

        #region (ugly) Interferece Handling

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        private void ChangeInterferenceCorFileName( BeforeCellUpdateEventArgs e )
        {
            // Maps the displayed choice to the stored value. The localized or raw None and Custom
            // texts store the enum names; anything else is treated as a file name and stored as
            // the interference folder joined with it.
            object newItemValue = e.NewValue;
            DataRowView rowView = e.Cell.Row.ListObject as DataRowView;
            if ( rowView == null )
            {
                return;
            }

            //Set new interference file name.
            if ( newItemValue is System.DBNull )
            {
                newItemValue = null;
            }

            // A DBNull value is turned into null just above; a null name cannot build a path
            // below, so it is stored as an empty path.
            string interferenceCorFileName = ( newItemValue == null ) ? null : newItemValue.ToString();

            // translate property names displayed to the behind xml value for "No/Yes" settings
            // for new InterferenceEquation and UTAEquation concept
            string strnoequation = EnumUtils.LocalizeEnumString( InterferenceCorrection.None );
            string strCustom = EnumUtils.LocalizeEnumString( InterferenceCorrection.Custom );
            string behindvalue = null;
            // For example, a cell showing the localized None text stores "None", while a file name
            // stores the interference folder path combined with that name.
            if ( interferenceCorFileName == strnoequation || 
                interferenceCorFileName == InterferenceCorrection.None.ToString() )
            {
                behindvalue = InterferenceCorrection.None.ToString();
            }
            else if ( interferenceCorFileName == strCustom || 
                ( interferenceCorFileName == InterferenceCorrection.Custom.ToString() ) )
            {
                behindvalue = InterferenceCorrection.Custom.ToString();
            }
            else
            {
                string filePath;
                try
                {
                    filePath = Path.Combine( UiFileUtilities.InterferenceFilePath,
                        interferenceCorFileName );
                }
                catch ( Exception )
                {
                    filePath = string.Empty;
                }
                behindvalue = filePath;
            }

            //Set interferenceCorFileName
            AppCommandBase interferenceCmd =
                new CmdSetMethodSampleAttributes( m_state.Context,
                    Batch.InterferenceCorFileName, behindvalue );

            //Execute
            ExecuteCmdUtil( interferenceCmd, behindvalue );
        }
        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="reportItems"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private AppCommandBase[] CreateBatchReportTemplateCommand( string reportItems, object newValue )
        {
            // There are three outcomes. Values meaning none store empty text; the quick report
            // choice sets QuickFQBatchReport true and empties the entry; any other value is
            // stored. Whenever quick report is not chosen for the FQ column, a second command
            // turns the flag off, e.g. a file for BatchFQReportTemplate gives an XML write, then
            // QuickFQBatchReport false.
            List<AppCommandBase> cmds = new List<AppCommandBase>();
            bool quickFQBatchReport = false;
            if ( ( newValue is System.DBNull ) || 
                ( newValue == null ) ||
                ( newValue.ToString() == TemplateComboItem.None.ToString() ) || 
                ( newValue.ToString() == @Properties.Resources.CellText_NoFile ) )
            {
                newValue = null;
            }
            else if ( ( newValue.ToString() == TemplateComboItem.QuickFQBatchReport.ToString() ) ||
                ( newValue.ToString() == Properties.Resources.CellText_QuickBqtchReport ) )
            {
                quickFQBatchReport = true;
            }

            if ( quickFQBatchReport == false )
            {
                cmds.Add( 
                    new CmdSetMethodSampleAttributes( m_state.Context, 
                        Batch.BatchReportTemplateFiles,
                        this.BatchReportTemplateRawDataCreater( reportItems, newValue ) ) );
                if ( reportItems == BatchReportTemplateXmlItems.BatchFQReportTemplate.ToString() )
                {
                    //Turn off the CheckBox of QuickFQBatchReport
                    cmds.Add(
                        new CmdSetMethodSampleAttributes( m_state.Context,
                            Batch.QuickFQBatchReport, false ) );
                }
            }
            else
            {
                cmds.Add( new CmdSetMethodSampleAttributes(
                    m_state.Context, 
                    Batch.QuickFQBatchReport, true ) );
                cmds.Add(
                    new CmdSetMethodSampleAttributes( m_state.Context,
                        Batch.BatchReportTemplateFiles,
                        this.BatchReportTemplateRawDataCreater( reportItems, null ) ) );
            }
            return cmds.ToArray();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataKey"></param>
        /// <param name="newItemValue"></param>
        /// <returns></returns>
        private string BatchReportTemplateRawDataCreater( string dataKey, object newItemValue )
        {
            // Unlike the per-method builders, this one reads the current XML from the batch-wide
            // method row rather than from a dictionary in the method state, and writes nothing
            // back to the state. A null or empty stored value starts an empty dictionary.
            QuantitationDataSet.BatchRow batchRow =
                MethodSetupSession.GetInstance( m_state.Context ).
                BatchWideMethodRow;

            string batchReportXmlData =
                batchRow.IsBatchReportTemplateFilesNull() ? string.Empty :
                batchRow.BatchReportTemplateFiles;

            // Null and DBNull become empty text, so clearing a batch template stores an empty
            // entry rather than removing the key.
            if ( ( newItemValue is System.DBNull ) || 
                ( newItemValue == null ) )
            {
                newItemValue = string.Empty;
            }

            Dictionary<string, string> batchReportDatas =
                string.IsNullOrEmpty( batchReportXmlData ) ?
                new Dictionary<string, string>() :
                XmlUtil.ParseXMLMethodItem( batchReportXmlData );

            if ( batchReportDatas.ContainsKey( dataKey ) )
            {
                batchReportDatas[dataKey] = newItemValue.ToString();
            }
            else
            {
                batchReportDatas.Add( dataKey, newItemValue.ToString() );
            }
            return XmlUtil.BuildXMLMethodItem(batchReportDatas);
        }

        private object[] GetSelectionsAnalysisMode(
            QuantitationDataSet.BatchRow batchRow )
        {
            List<object> values = new List<object>();
            // A null data mode is read as an empty string and so takes the branch that offers
            // every mode.
            string dataModeValue=batchRow.IsDataModeOfSampleNull()?string.Empty:
                batchRow.DataModeOfSample;
            // Spectrum data allows only the Spectrum mode; time-resolved data allows Timechart,
            // and Chromatogram only when that option is on.
            if ( dataModeValue == DataModeOfSample.Spectrum.ToString() )
            {
                values.Add( new Value( AnalysisMode.Spectrum ) );
            }
            else if ( dataModeValue== DataModeOfSample.TimeResolved.ToString() )
            {
                values.Add( new Value( AnalysisMode.Timechart ) );
                if ( m_state.ChromOptionOn )
                {
                    values.Add( new Value( AnalysisMode.Chromatogram ) );
                }
            }
            else if ( string.IsNullOrEmpty(dataModeValue) )
            {
                // With no data mode, or one that is neither Spectrum nor TimeResolved, every
                // AnalysisMode value is offered in enum order, except Chromatogram while its
                // option is off.
                foreach ( AnalysisMode mode in Enum.GetValues( typeof( AnalysisMode ) ) )
                {
                    if ( ( mode != AnalysisMode.Chromatogram ) ||
                        m_state.ChromOptionOn )
                    {
                        values.Add( new Value( mode ) );
                    }                    
                }
            }
            else
            {
                foreach ( AnalysisMode mode in Enum.GetValues( typeof( AnalysisMode ) ) )
                {
                    if ( ( mode != AnalysisMode.Chromatogram ) ||
                        m_state.ChromOptionOn )
                    {
                        values.Add( new Value( mode ) );
                    }
                }
            }           
            return values.ToArray();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private ReportTemplateXmlItems ConvertToReportTemplate( string columnName )
        {
            // Maps each batch template column to its per-method counterpart, e.g.
            // BatchIRReportTemplate gives ISReportExcelTemplate; any other name throws
            // UIException.
            if ( columnName == Agilent.MassMelvavelmetry.Icpms.BatchReportTemplateXmlItems.BatchFQReportTemplate.ToString() )
            {
                return ReportTemplateXmlItems.ReportType;
            }
            else if ( columnName == Agilent.MassMelvavelmetry.Icpms.BatchReportTemplateXmlItems.BatchQCReportTemplate.ToString() )
            {
                return ReportTemplateXmlItems.FQCAExcelTemplate;
            }
            else if ( columnName == Agilent.MassMelvavelmetry.Icpms.BatchReportTemplateXmlItems.BatchSQReportTemplate.ToString() )
            {
                return ReportTemplateXmlItems.SQReportExcelTemplate;
            }
            else if ( columnName == Agilent.MassMelvavelmetry.Icpms.BatchReportTemplateXmlItems.BatchIRReportTemplate.ToString() )
            {
                return ReportTemplateXmlItems.ISReportExcelTemplate;
            }
            else if ( columnName == Agilent.MassMelvavelmetry.Icpms.BatchReportTemplateXmlItems.BatchIDReportTemplate.ToString() )
            {
                return ReportTemplateXmlItems.IDReportExcelTemplate;
            }
            else
            {
                throw new UIException( "Unkown xml type" );
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="cmdArray"></param>
        private void ExecuteCmdUtil( AppCommandBase[] cmdArray )
        {
            // Runs each command in order through the single-command overload, passing null as the
            // value argument.
            foreach ( AppCommandBase cmd in cmdArray )
            {
                ExecuteCmdUtil( cmd, null );
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="cmd"></param>
        private void ExecuteCmdUtil( AppCommandBase cmd, object newVlaue )
        {
            // Null commands are skipped. Every exception is caught here; a message appears only
            // when the exception chain contains a security, application command or target
            // invocation exception, and any other failure ends with no message.
            try
            {
                if ( cmd != null )
                {
                    object result;
                    // Runs through the presentation state with this grid as the caller, which
                    // raises the context's command start and end events handled below.
                    m_state.ExecuteCommand( this, cmd, out result );
                }
            }
            catch ( Exception ex )
            {
                Exception[] checkExceptions = UiUtilities.FindKnownExceptions( ex, 
                    typeof( System.Security.SecurityException ),
                    typeof( ApplicationCommandException ),
                    typeof( System.Reflection.TargetInvocationException ) );
                if ( checkExceptions != null && checkExceptions.Length > 0 )
                {
                    UiUtilities.ShowExceptionMessage( this, ex );
                }                
            }
        }

        /// <summary>
        /// Gets a value showing "StandardData" is opened from "StandardData".
        /// </summary>
        /// <value>
        /// The value of a property of "IsOpenStandardData".
        /// </value>
        private bool IsOpenStandardData
        {
            get
            {
                return m_methodState.IsOpenStandardData;
            }
        }


        /// <summary>
        /// Exact, case-sensitive comparison of the column name with each enum name.
        /// OnBeforeCellUpdate tries this check, then the per-method template check, then the batch
        /// template check, so a name found in several enums goes to the first that matches.
        /// </summary>
        private bool IsEnabledAnalysisMethodsXmlItemsCategory( string columnName )
        {
            foreach ( EnabledAnalysisMethodsXmlItems xmlItem in
                Enum.GetValues( typeof( EnabledAnalysisMethodsXmlItems ) ) )
            {
                if ( xmlItem.ToString() == columnName )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same exact enum-name match as above, against the per-method report template items.
        /// </summary>
        private bool IsReportTemplateXmlItemsCatgory( string columnName )
        {
            foreach ( ReportTemplateXmlItems xmlItem in
                Enum.GetValues( typeof( ReportTemplateXmlItems ) ) )
            {
                if ( xmlItem.ToString() == columnName )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same exact enum-name match, against the batch report template items.
        /// </summary>
        private bool IsBatchReportTemplateXmlItemsCatgory( string columnName )
        {
            foreach ( BatchReportTemplateXmlItems xmlItem in
                Enum.GetValues( typeof( BatchReportTemplateXmlItems ) ) )
            {
                if ( xmlItem.ToString() == columnName )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 
        /// </summary>
        internal void EditInterferenceEquation()
        {
            // Every call throws NotSupportedException.
            throw new System.NotSupportedException( "EditInterferenceEquation" );
        }

        private void OnEditMethodTaskChangeInfo( 
            object sender, EditMethodTaskModeChangeInfoEventArgs e )
        {
            System.Diagnostics.Trace.WriteLineIf( ts.TraceVerbose, "Enter - OnEditMethodTaskChangeInfo", CatEnter );
            // Only records the new task mode; ImportMethod reads it when a batch import ends.
            m_currentTask = e.NewMethodEditTaskMode;
            System.Diagnostics.Trace.WriteLineIf( ts.TraceVerbose, "Finish - OnEditMethodTaskChangeInfo", CatFinish );
        }

        private void OnCommandStart( object sender, CommandEventArgs e )
        {
            // Bindings are suspended before commands that rewrite method data: sample and batch
            // method imports, new method, attribute writes and analyte imports. Each of these has
            // a matching resume in OnCommandEnd, either directly or through _ImportMethod.
            if ( (( e.Command is CmdIcpImportMethodFromSample ) ||
                ( e.Command is CmdNewMethod ) || 
                ( e.Command is CmdSetMethodSampleAttributes ) ||
                ( e.Command is CmdImportAnalyteFromSample ) ||
                ( e.Command is CmdImportAnalyteFromAcqMethod )) )
            {
                SuspendBindings();
            }

            if ( ( e.Command is CmdIcpImportMethodFromBatch ) )
            {
                SuspendBindings();
            }
        }

        private void OnCommandEnd( object sender, CommandEventArgs e )
        {
            // After any of these three commands replaces the method, the method state's
            // enabled-methods and template dictionaries are reinitialized, so later edits start
            // from the new method's values.
            if ( ( e.Command is CmdIcpImportMethodFromBatch ) ||
                ( e.Command is CmdIcpImportMethodFromSample ) ||
                ( e.Command is CmdNewMethod ) )
            {
                m_methodState.InitializeEnabledAnalysisMethodXML();
                m_methodState.InitializeReportTemplateXML();
            }

            //Import method directly.
            if ( ( e.Command is CmdIcpImportMethodFromBatch ) )
            {
                // A batch import rebinds a new view through ImportMethod, deferred with
                // BeginInvoke while the new-method wizard task is active.
                this.ImportMethod();
            }

            //Refresh the methodAnalysisTable.
            if ( e.Command is CmdSetMethodSampleAttributes )
            {
                // Bindings resume first. The first command parameter is read as the attribute
                // name: a write to EnabledAnalysisMethods stops here without touching the view,
                // while any other attribute reinitializes the current view and resets the filters.
                ResumeBindings();
                object[] param = e.Command.GetParameters();
                string columnName = param[0].ToString();
                if ( columnName == Batch.EnabledAnalysisMethods )
                {
                    return;
                }
                AnalysisMethodTableViewBase viewBase =
                    this.DataSource as AnalysisMethodTableViewBase;
                if ( viewBase != null )
                {
                    viewBase.Initialize();
                }
                SetupFilters(); 
            }

            if ( ( e.Command is CmdIcpImportMethodFromSample ) ||
                ( e.Command is CmdNewMethod ) || 
                ( e.Command is CmdImportAnalyteFromSample ) ||
                ( e.Command is CmdImportAnalyteFromAcqMethod ) )
            {
                // Imports and new methods resume binding, then reinitialize the existing view in
                // place and reset the filters; unlike a batch import, no new view object is
                // created.
                ResumeBindings();
                AnalysisMethodTableViewBase viewBase =
                    this.DataSource as AnalysisMethodTableViewBase;
                if ( viewBase != null )
                {
                    viewBase.Initialize();
                }
                this.SetupFilters();
            }
        }

        /// <summary>
        /// Calls PresentationState from Tasks.ImportMethod() and Bind DataSource
        /// depending on current methodSetupTaskMode.
        /// </summary>
        private void ImportMethod()
        {
            System.Diagnostics.Trace.WriteLineIf( ts.TraceVerbose, "Enter - ImportMethod", CatEnter );
            // In the new-method wizard task the rebinding is posted with BeginInvoke, so it runs
            // only after the current command-end handling has returned; in any other task it runs
            // at once.
            if ( m_currentTask == MethodEditTaskMode.NewMethodWizardEditMethod )
            {
                this.AsyncImportMethod();
            }
            else
            {
                this._ImportMethod();
            }
            System.Diagnostics.Trace.WriteLineIf( ts.TraceVerbose, "Finish - ImportMethod", CatFinish );
        }

        /// <summary>
        /// Asynchronous ImportMethod
        /// </summary>
        private void AsyncImportMethod()
        {
            AsyncImportMethodCallBack asyncCallBack = new AsyncImportMethodCallBack( _ImportMethod );
            this.BeginInvoke( asyncCallBack, new object[] { } );
        }

        /// <summary>
        /// Calls PresentationState from Tasks.ImportMethod() and Bind DataSource.
        /// </summary>
        private void _ImportMethod()
        {
            System.Diagnostics.Trace.WriteLineIf( ts.TraceVerbose, "Enter - _ImportMethod", CatEnter );
            // Bindings resume before InitializeView creates and binds a new view object, and only
            // then is that new view initialized.
            this.ResumeBindings();
            this.InitializeView();
            AnalysisMethodTableViewBase viewBase =
                this.DataSource as AnalysisMethodTableViewBase;
            if ( viewBase != null )
            {
                viewBase.Initialize();
            }
            System.Diagnostics.Trace.WriteLineIf( ts.TraceVerbose, "Finish - _ImportMethod", CatFinish );
        }

        #region delegate
        /// <summary>
        /// Parameterless signature matching _ImportMethod, so it can be posted through BeginInvoke
        /// with an empty argument array.
        /// </summary>
        private delegate void AsyncImportMethodCallBack();
        #endregion

        /// <summary>
        /// Value class.
        /// </summary>
        private class Value
        {
            /// <summary>
            /// 
            /// </summary>
            private bool m_noFile;

            /// <summary>
            /// 
            /// </summary>
            private AnalysisMode m_mode;

            /// <summary>
            /// 
            /// </summary>
            internal Value()
            {
                // The parameterless constructor marks a no-file entry shown with the localized
                // no-file text. The mode constructor leaves m_noFile at its default of false.
                m_noFile = true;
            }

            /// <summary>
            /// 
            /// </summary>
            internal Value( AnalysisMode analysismode )
            {
                m_mode = analysismode;
            }

            /// <summary>
            /// 
            /// </summary>
            internal string Key
            {
                // The enum name, used as the dropdown item's data value and compared against
                // AnalysisMode names when items are removed.
                get { return m_mode.ToString(); }
            }

            /// <summary>
            /// 
            /// </summary>
            internal bool NoFile
            {
                get { return m_noFile; }
            }

            /// <summary>
            /// 
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Display text: the localized no-file text for a no-file entry, otherwise the
                // localized mode name, e.g. the localized form of Spectrum.
                if ( m_noFile )
                {
                    return Properties.Resources.CellText_NoFile;
                }
                return EnumUtils.LocalizeEnumString( m_mode );
            }
        }
    }
}
