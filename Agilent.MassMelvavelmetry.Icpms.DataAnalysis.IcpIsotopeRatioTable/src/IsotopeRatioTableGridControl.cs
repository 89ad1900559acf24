/*
 * Shows and edits the isotope ratio part of a method as a grid whose data source is an
 * IsotopeRatioTableView. SetPresentationState must be called before most members are used, because
 * they read m_state. The control subscribes to the presentation state's command, reset,
 * method-open and analyte-load events. It suspends all bindings when one of these starts, then
 * resumes the bindings and rebuilds the view and row filter when it ends. Cell edits, header
 * fill-downs and the element, numerator and denominator operations do not write to the grid. Each
 * becomes a command run through the presentation state, after which the view is redrawn. A paste
 * is checked cell by cell before the grid applies it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The grid control for the isotope ratio table. It owns its IsotopeRatioTableConfig and the
    /// view it binds to. It disposes both, and removes every event handler it added, when it is
    /// disposed.
    /// </summary>
    internal class IsotopeRatioTableGridControl : GridControlBase
    {
        /// <summary>
        /// Guards the lazy build of m_symbolAtomicDict. Only the writer lock is taken, so any two
        /// reads of SymbolAtomicData run one after the other.
        /// </summary>
        private ReaderWriterLock rwLock = new ReaderWriterLock();

        internal const double TotalMassDefinedValue = -1d;

        #region traceCategory

        /// <summary>
        /// Trace categories share this base text. Each category prefixes it with the kind of trace
        /// line.
        /// </summary>
        private const string CatBase = "IsotopeRatioTableGridControl";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        #endregion

        #region Field 

        // The presentation state
        private PresentationState m_state;
        /// <summary>
        /// Source of IcpHighlightMethodInfo notifications. Dispose unsubscribes from it and then
        /// drops it.
        /// </summary>
        private EditMethodState m_methodState;

        private ToolbarsManagerBase m_toolbarsMgr;
        /// <summary>
        /// True from SuspendBindings until ResumeBindings. A second suspend while it is set returns
        /// at once, so nested start events suspend only once, and one resume undoes them.
        /// </summary>
        private bool m_suspendBindings;
        /// <summary>
        /// Set by OnCellDataError and cleared whenever a cell enters edit mode. OnToolExecuting
        /// reads it to cancel a tool after a failed commit.
        /// </summary>
        private bool m_cellEditError;
        IsotopeRatioTableConfig m_config;

        /// <summary>
        /// Seeded from MethodTableConfiguration.FixNumeratorColumns in the constructor, and written
        /// back there by OnMethodEditingEnding. It controls whether the numerator group header is
        /// fixed.
        /// </summary>
        bool m_lockNumeratorColumns;

        /// <summary>
        /// True only while Paste runs. During a paste, OnBeforeCellUpdate writes each pasted cell
        /// by itself instead of treating a selected header as a fill-down.
        /// </summary>
        private bool m_pasting;

        /// <summary>
        /// Filled lazily from the presentation state by ElementDatabase. Lookups index it with an
        /// atomic number minus one.
        /// </summary>
        private ElementData[] m_elmentDataList;
        /// <summary>
        /// Lazily built map from element symbol to atomic number. It is filled under rwLock by
        /// SymbolAtomicData.
        /// </summary>
        private Dictionary<string, int> m_symbolAtomicDict;

        /// <summary>
        /// Starts at the configured default count. AddDenominator raises it by one, and the
        /// DenominatorCount setter can replace it.
        /// </summary>
        private int m_denominatorCount;

        /// <summary>
        /// True between this grid's CommandStart and CommandEnd notifications.
        /// </summary>
        private bool m_isCommandRunning;

        /// <summary>
        /// Key of the column whose header was clicked. While it is non-empty, the next cell update
        /// is applied to the whole column by HeaderClickFillDown. It is cleared after that fill,
        /// after a paste, and when a cell is deactivated outside a header click.
        /// </summary>
        string m_headerColumnName;
        /// <summary>
        /// True while ClickHeaderAction changes the selection, so that OnBeforeCellDeactivate
        /// leaves m_headerColumnName alone.
        /// </summary>
        bool m_headerClicking;

        /// <summary>
        /// Columns ResetSort sorts ascending, in this order, wherever a band has them: atomic
        /// number, then m/z, then tune step.
        /// </summary>
        static readonly string[] defaultSortColumns = new string[]
        {
            "IRAtomicNumber",
            TargetCompound.MZ,
            TargetCompound.TuneStep
        };

        #endregion

        #region Constructor / Dispose

        /// <summary>
        /// Constructor
        /// </summary>
        public IsotopeRatioTableGridControl()
        {
            // The lock flag and denominator count are read from the stored configuration before
            // the grid is initialised.
            m_lockNumeratorColumns = MethodTableConfiguration.FixNumeratorColumns;
            m_denominatorCount = MethodTableConfiguration.DenominatorDefaultCount;

            InitializeComponent();

            // Cell tool tips are hidden for the whole layout.
            DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;

            // The config is built against this grid, then reset with SetDefault(false).
            m_config = new IsotopeRatioTableConfig(this);

            // default all feature enable
            m_config.SetDefault(false);
        }

        ~IsotopeRatioTableGridControl()
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only on an explicit Dispose. A call from the finaliser goes
            // straight to the base.
            if (disposing)
            {
                // Dispose the binding source
                if (this.DataSource is IDisposable)
                {
                    // The grid's DataSource is cleared before the old source is disposed, so the
                    // grid no longer points at a disposed object.
                    IDisposable disposable = this.DataSource as IDisposable;
                    this.DataSource = null;
                    disposable.Dispose();
                }

                if (m_state != null)
                {
                    // ConnectHandlers(false) dereferences m_state, so it must run before the field
                    // is cleared.
                    ConnectHandlers(false);
                    m_state = null;
                }

                if (m_methodState != null)
                {
                    // Removes the handler added in SetPresentationState.
                    m_methodState.IcpHighlightMethodInfo -= OnIcpHighlightMethodInfo;
                    m_methodState = null;
                }

                if (m_toolbarsMgr != null)
                {
                    // Same detach that the ToolbarsManager setter performs when it is given a new
                    // manager.
                    m_toolbarsMgr.ToolExecuting -= OnToolExecuting;
                    m_toolbarsMgr = null;
                }

                if (m_config != null)
                {
                    // The config was created by this grid in the constructor, so the grid disposes
                    // it here.
                    m_config.Dispose();
                    m_config = null;
                }
                if (m_elmentDataList != null)
                {
                    m_elmentDataList = null;
                }
                if (m_symbolAtomicDict != null)
                {
                    m_symbolAtomicDict = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion Constructor / Dispose

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        /// <summary>
        /// Sets the graphical user interface state.
        /// </summary>
        /// <param name="state">The presentation state.</param>
        public void SetPresentationState(PresentationState state)
        {
            // Save the data set and presentation state
            m_state = state;
            // state must not be null: its EditMethodState and Context are used at once.
            // ConnectHandlers(true) adds handlers without removing earlier ones.
            m_methodState = state.EditMethodState;

            ConnectHandlers(true);

            m_methodState.IcpHighlightMethodInfo += OnIcpHighlightMethodInfo;

            // The view is created against this grid and becomes the data source. Single band and
            // the fixed-header setting are applied after binding.
            IsotopeRatioTableView view = new IsotopeRatioTableView(this);
            if (view != null)
            {
                this.DataSource = view;

                DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
                DisplayLayout.UseFixedHeaders = m_lockNumeratorColumns;
            }
        }

        /// <summary>
        /// Adds or removes the same eight handlers. Every start notification suspends bindings, and
        /// every end notification resumes them and redraws.
        /// </summary>
        private void ConnectHandlers(bool connect)
        {
            if (connect)
            {
                m_state.Context.CommandStart += OnCommandStart;
                m_state.Context.CommandEnd += OnCommandEnd;
                m_state.ResetMethodStart += OnResetMethodStart;
                m_state.ResetMethodEnd += OnResetMethodEnd;
                m_state.MethodDataOpening += OnMethodDataOpening;
                m_state.MethodDataOpened += OnMethodDataOpened;
                m_state.LoadAnalyteStart += OnLoadAnalyteStart;
                m_state.LoadAnalyteEnd += OnLoadAnalyteEnd;
            }
            else
            {
                m_state.Context.CommandStart -= OnCommandStart;
                m_state.Context.CommandEnd -= OnCommandEnd;
                m_state.ResetMethodStart -= OnResetMethodStart;
                m_state.ResetMethodEnd -= OnResetMethodEnd;
                m_state.MethodDataOpening -= OnMethodDataOpening;
                m_state.MethodDataOpened -= OnMethodDataOpened;
                m_state.LoadAnalyteStart -= OnLoadAnalyteStart;
                m_state.LoadAnalyteEnd -= OnLoadAnalyteEnd;
            }
        }

        /// <summary>
        /// Overrides the base class method to configure the default behavior of the grid.
        /// </summary>
        public override void SetDefaultBehavior()
        {
            // The base defaults are applied first, and the grid then overrides the settings below.
            base.SetDefaultBehavior();

            // Filtered-out rows are hidden, not just greyed. This is why many loops below skip
            // rows whose VisibleIndex is negative.
            DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            DisplayLayout.Override.DefaultColWidth = 0;

            DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;

            DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
            DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

            DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Vertical;

            DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.Default;
        }

        /// <summary>
        /// Replaces every filter on the target compound band with a single
        /// IRUsedFlagFilterCondition on the BatchID column, applied across all rows in the band.
        /// Nothing happens when that band does not exist yet. ReDraw calls this after rebuilding
        /// the view.
        /// </summary>
        internal void SetupFilters()
        {
            if (DisplayLayout.Bands.Exists(SchemaConsts.TargetCompoundTableName))
            {
                Infragistics.Win.UltraWinGrid.UltraGridBand band = DisplayLayout.Bands[SchemaConsts.TargetCompoundTableName];

                band.Override.RowFilterMode = Infragistics.Win.UltraWinGrid.RowFilterMode.AllRowsInBand;
                band.ColumnFilters.ClearAllFilters();
                Infragistics.Win.UltraWinGrid.ColumnFilter filter = band.ColumnFilters[TargetCompound.BatchID];
                filter.FilterConditions.Clear();

                filter.FilterConditions.Add(new IRUsedFlagFilterCondition(this));
            }
        }

        #region Binding

        /// <summary>
        /// Suspend the fields bindings.
        /// </summary>
        private void SuspendBindings()
        {
            // Walks every entry of the BindingContext and suspends each CurrencyManager found. An
            // entry holds the manager either directly or through a WeakReference. Collected
            // references are skipped.
            if (m_suspendBindings)
            {
                return;
            }

            m_suspendBindings = true;

            WeakReference wr;
            CurrencyManager currencyManager;

            // We need to suspend all controls databindings and re-bind afterwards
            // in order to fix the "Datasource not changing an item updated" bug 
            // see : http://support.microsoft.com/default.aspx?scid=kb;en-us;Q810135
            foreach (DictionaryEntry de in this.BindingContext)
            {
                wr = de.Value as WeakReference;
                if (wr == null || wr.IsAlive)
                {
                    currencyManager = (wr != null ? wr.Target : de.Value) as CurrencyManager;
                    if (currencyManager != null)
                    {
                        currencyManager.SuspendBinding();
                    }
                }
            }
        }

        /// <summary>
        /// Resume the fields bindings. 
        /// </summary>
        private void ResumeBindings()
        {
            // Mirror of SuspendBindings. The flag is cleared even if no manager was found, so the
            // next start event can suspend again.
            WeakReference wr;
            CurrencyManager currencyManager;

            // Resume all controls databindings.
            foreach (DictionaryEntry de in this.BindingContext)
            {
                wr = de.Value as WeakReference;
                if (wr == null || wr.IsAlive)
                {
                    currencyManager = (wr != null ? wr.Target : de.Value) as CurrencyManager;
                    if (currencyManager != null)
                    {
                        currencyManager.ResumeBinding();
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
        #endregion Binding

        #region ToolbarsManager

        /// <summary>
        /// Runs before a toolbar tool executes. When a cell is in edit mode, the edit is committed
        /// first. The tool is cancelled if leaving edit mode fails, or if committing the value
        /// raised a cell data error.
        /// </summary>
        private void OnToolExecuting(object sender, CancelEventArgs e)
        {
            // If a data cell is in edit mode, disable tools execution.
            if ((CurrentState & GridControlBaseStates.DataGridCellEdit) != 0)
            {
                if (!PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode))
                {
                    e.Cancel = true;
                    return;
                }
                if (CellEditError)
                {
                    e.Cancel = true;
                }
            }
        }

        internal bool CellEditError
        {
            get
            {
                return m_cellEditError;
            }
        }
        #endregion  ToolbarsManager

        #region IGridOperations members

        /// <summary>
        /// Each new edit starts with a cleared error flag, so an earlier bad value does not block
        /// tools.
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
            base.OnAfterEnterEditMode();

            m_cellEditError = false;
        }

        /// <summary>
        /// After a data error the cell leaves edit mode instead of keeping the bad text. The flag
        /// records the error for OnToolExecuting.
        /// </summary>
        protected override void OnCellDataError(Infragistics.Win.UltraWinGrid.CellDataErrorEventArgs e)
        {
            base.OnCellDataError(e);

            e.StayInEditMode = false;

            m_cellEditError = true;
        }

        internal PresentationState PresentationState { get { return m_state; } }
        /// <summary>
        /// Moves the ToolExecuting subscription from the previous manager to the new one. Assigning
        /// null only detaches.
        /// </summary>
        internal ToolbarsManagerBase ToolbarsManager
        {
            set
            {
                if (m_toolbarsMgr != null)
                {
                    m_toolbarsMgr.ToolExecuting -= OnToolExecuting;
                }

                m_toolbarsMgr = value;

                if (m_toolbarsMgr != null)
                {
                    m_toolbarsMgr.ToolExecuting += OnToolExecuting;
                }
            }
        }

        ///  <summary>
        ///  Retrieves a instance of class <see cref="IsotopeRatioTableConfig">IsotopeRatioTableConfig</see> which defines
        /// any features of the isotope ratio table.
        ///  </summary>
        internal IsotopeRatioTableConfig Config
        {
            get { return m_config; }
        }

        #endregion

        #region

        /// <summary>
        /// Setting this fixes or unfixes the header of the first group keyed by the target compound
        /// table name in each band. It then switches UseFixedHeaders to match. The value is stored
        /// even when no band exists yet.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal bool LockNumeratorColumns
        {
            get
            {
                return m_lockNumeratorColumns;
            }
            set
            {
                m_lockNumeratorColumns = value;

                foreach (Infragistics.Win.UltraWinGrid.UltraGridBand band in DisplayLayout.Bands)
                {
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridGroup group in band.Groups)
                    {
                        if (SchemaConsts.TargetCompoundTableName == group.Key)
                        {
                            group.Header.Fixed = value;
                            break;
                        }
                    }
                }
                DisplayLayout.UseFixedHeaders = value;
            }
        }

        #endregion

        #region ElementDatabase

        /// <summary>
        /// Copied from the presentation state on first read. If that read gives null, the next read
        /// tries again.
        /// </summary>
        internal ElementData[] ElementDatabase
        {
            get
            {
                if (m_elmentDataList == null)
                {
                    m_elmentDataList = m_state.ElementData;
                }
                return m_elmentDataList;
            }
        }

        /// <summary>
        /// Built once from ElementDatabase under the writer lock. Dictionary.Add throws if two
        /// elements share a symbol. The returned dictionary is used after the lock is released.
        /// </summary>
        internal Dictionary<string, int> SymbolAtomicData
        {
            get
            {
                rwLock.AcquireWriterLock(Timeout.Infinite);
                try
                {
                    if (m_symbolAtomicDict == null)
                    {
                        m_symbolAtomicDict = new Dictionary<string, int>();
                        foreach (ElementData data in ElementDatabase)
                        {
                            m_symbolAtomicDict.Add(data.SymbolName, data.AtomicNumber);
                        }
                    }
                }
                finally
                {
                    rwLock.ReleaseWriterLock();
                }
                return m_symbolAtomicDict;
            }
        }

        /// <summary>
        /// Returns -1 for an unknown symbol. Callers index ElementDatabase with the result minus
        /// one, so an unknown symbol gives index -2. That throws, and the callers' try/catch blocks
        /// absorb it.
        /// </summary>
        internal int GetAtomicNumber(string symbolName)
        {
            if (!SymbolAtomicData.ContainsKey(symbolName))
            {
                return -1;
            }
            return SymbolAtomicData[symbolName];
        }

        #endregion

        /// <summary>
        /// Gets/Sets the denominator count
        /// </summary>
        internal int DenominatorCount
        {
            get { return m_denominatorCount; }
            set { m_denominatorCount = value; }
        }

        /// <summary>
        /// Tracks this grid's own notifications. IsEditable instead reads the context's
        /// IsCommandRunning.
        /// </summary>
        internal bool IsCommandRunning
        {
            get
            {
                return m_isCommandRunning;
            }
        }

        #region Public Method

        /// <summary>
        /// Inside one BeginUpdate/EndUpdate pair, each band's sort is cleared. Then every default
        /// sort key the band has is set to ascending, in array order.
        /// </summary>
        public override void ResetSort()
        {
            this.BeginUpdate();

            foreach (Infragistics.Win.UltraWinGrid.UltraGridBand band in DisplayLayout.Bands)
            {
                band.ResetSortedColumns();
                foreach (string key in defaultSortColumns)
                {
                    if (band.Columns.Exists(key))
                    {
                        band.Columns[key].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
                    }
                }
            }

            this.EndUpdate();
        }

        #endregion

        #region Context Event Handler

        /// <summary>
        /// Every command marks the flag. Only method sample attribute changes, new methods and
        /// imports from a batch also suspend bindings, because those replace or reshape the rows
        /// the grid shows.
        /// </summary>
        private void OnCommandStart(object sender, CommandEventArgs e)
        {
            m_isCommandRunning = true;
            if (e.Command is CmdSetMethodSampleAttributes)
            {
                SuspendBindings();
            }
            if (e.Command is CmdNewMethod || e.Command is CmdIcpImportMethodFromBatch)
            {
                SuspendBindings();
            }
        }

        /// <summary>
        /// Clears the flag and rebinds for the same three command types whose start suspended the
        /// bindings.
        /// </summary>
        private void OnCommandEnd(object sender, CommandEventArgs e)
        {
            m_isCommandRunning = false;
            if (e.Command is CmdSetMethodSampleAttributes)
            {
                ReBinding();
            }
            if (e.Command is CmdNewMethod || e.Command is CmdIcpImportMethodFromBatch)
            {
                ReBinding();
            }
        }

        /// <summary>
        /// Stores the current numerator lock so that the next grid built reads it back in its
        /// constructor.
        /// </summary>
        void OnMethodEditingEnding(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "enter - OnMethodEditingEnding", CatEnter);

            // Save the method setting
            MethodTableConfiguration.FixNumeratorColumns = m_lockNumeratorColumns;

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodEditingEnding", CatFinish);
        }

        /// <summary>
        /// Method for the <i>ResetMethodStart</i> event notification.
        /// </summary>
        void OnResetMethodStart(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnResetMethodStart", CatEnter);
            SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnResetMethodStart", CatFinish);
        }

        /// <summary>
        /// Method for the <i>ResetMethodEnd</i> event notification.
        /// </summary>
        void OnResetMethodEnd(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnResetMethodEnd", CatEnter);
            ReBinding();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnResetMethodEnd", CatFinish);
        }

        /// <summary>
        /// Bindings stay suspended while method data is being opened.
        /// </summary>
        void OnMethodDataOpening(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodDataOpening", CatEnter);
            SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodDataOpening", CatFinish);
        }

        /// <summary>
        /// Called after the method data has been opened.
        /// </summary>
        void OnMethodDataOpened(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnmethodDataOpned", CatEnter);
            ReBinding();
            Trace.WriteLineIf(ts.TraceVerbose, "'Finish - OnMethodDataOpned", CatFinish);
        }

        /// <summary>
        /// Loading analytes changes the rows, so bindings are suspended until OnLoadAnalyteEnd.
        /// </summary>
        void OnLoadAnalyteStart(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnLoadAnalyteStart", CatEnter);
            SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnLoadAnalyteStart", CatFinish);
        }

        /// <summary>
        /// Resumes the bindings and rebuilds the view once the analytes are loaded.
        /// </summary>
        void OnLoadAnalyteEnd(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnLoadAnalyteEnd", CatEnter);
            ReBinding();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnLoadAnalyteEnd", CatFinish);
        }

        /// <summary>
        /// Bindings are resumed before ReDraw, so the view is reinitialised against live bindings.
        /// </summary>
        void ReBinding()
        {
            ResumeBindings();
            ReDraw();
        }

        /// <summary>
        /// Reinitialises the bound view, then reapplies and refreshes the row filter, so row
        /// visibility follows the changed data. Any other data source skips the view step but still
        /// refilters.
        /// </summary>
        void ReDraw()
        {
            IsotopeRatioTableView view = this.DataSource as IsotopeRatioTableView;
            if (view != null)
            {
                view.Initialize();
            }
            SetupFilters();
            this.RefreshFilters();
        }

        #endregion Context Event Handler

        #region CellUpdate
        /// <summary>
        /// No cell is editable before SetPresentationState or while the context runs a command.
        /// Every denominator cell is editable, except an Abundance cell whose denominator's MZ cell
        /// in the same row shows the localised Total text. For example, a row whose denominator 2
        /// MZ reads Total makes its denominator 2 Abundance cell read-only. Other columns go to
        /// _IsEditable.
        /// </summary>
        protected override bool IsEditable(Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            if (m_state == null)
            {
                return false;
            }

            if (m_state.Context.IsCommandRunning)
            {
                return false;
            }

            if (cell.Column.PropertyDescriptor is DenominatorPropertyDescriptor)
            {
                if (((DenominatorPropertyDescriptor)(cell.Column.PropertyDescriptor)).DatasetColumnName == "Abundance")
                {
                    short denomId = ((DenominatorPropertyDescriptor)(cell.Column.PropertyDescriptor)).DenominatorID;
                    DenominatorPropertyDescriptor denomPropertyDescriptor = null;
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridCell sameRowCell in cell.Row.Cells)
                    {
                        denomPropertyDescriptor = sameRowCell.Column.PropertyDescriptor as DenominatorPropertyDescriptor;
                        if (denomPropertyDescriptor != null && denomId == denomPropertyDescriptor.DenominatorID)
                        {
                            // Only the MZ cell of the same denominator matters. An empty or
                            // non-Total value ends the search and allows the edit.
                            if (denomPropertyDescriptor.DatasetColumnName == "MZ")
                            {
                                if ((sameRowCell.Value is DBNull || sameRowCell.Value == null)
                                    || (sameRowCell.Value.ToString() != IRMassItem.Total.LocalizeEnumString()))
                                {
                                    break;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
                return true;
            }
            else
            {
                string columnKey = cell.Column.PropertyDescriptor.Name;
                return _IsEditable(columnKey);
            }
        }

        /// <summary>
        /// Only TuneStep, MZ and IRAbundance are editable among the non-denominator columns.
        /// </summary>
        static bool _IsEditable(string columnKey)
        {
            if (columnKey == TargetCompound.TuneStep
                || columnKey == TargetCompound.MZ
                || columnKey == TargetCompound.IRAbundance)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Column-level version of IsEditable without the row checks. Every denominator column
        /// counts as editable, including Abundance columns that IsEditable may lock for a Total
        /// row.
        /// </summary>
        internal static bool IsColumnEditable(Infragistics.Win.UltraWinGrid.UltraGridColumn column)
        {
            if (column.PropertyDescriptor is DenominatorPropertyDescriptor)
            {
                return true;
            }
            return _IsEditable(column.PropertyDescriptor.Name);
        }

        /// <summary>
        /// The grid's own write is always cancelled. The new value reaches the data only through a
        /// command, and the grid shows the result through its binding.
        /// </summary>
        protected override void OnBeforeCellUpdate(Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
        {
            base.OnBeforeCellUpdate(e);

            if (e.Cancel)
            {
                return;
            }
            // From here on, every return leaves the update cancelled.
            e.Cancel = true;

            // Test if the cell is editable.
            if (!IsEditable(e.Cell))
            {
                return;
            }
            object value = e.NewValue;

            if (e.Cell.Column.PropertyDescriptor is DenominatorPropertyDescriptor
                && ((DenominatorPropertyDescriptor)(e.Cell.Column.PropertyDescriptor)).DatasetColumnName == "MZ")
            {
                // A denominator MZ entry is normalised before it is stored. For example, "63"
                // becomes 63.0, the Total key becomes -1, and empty or unparsable text becomes
                // null.
                value = MassValueConverter(value);
            }

            // if header is selected
            if (!string.IsNullOrEmpty(m_headerColumnName) && !m_pasting)
            {
                HeaderClickFillDown(m_headerColumnName, value);

                m_headerColumnName = string.Empty;
                this.Invalidate();
                return;
            }

            AppCommandBase cmd = CreateCommand(e.Cell, value);
            ExecuteCmdUtil(cmd, value);

            // Columns are refitted after the edit, except when the tune step changed.
            if (e.Cell.Column.PropertyDescriptor.Name != TargetCompound.TuneStep)
            {
                AutoFitColumns(true);
            }
        }

        /// <summary>
        /// Maps a cell edit to a command. It returns null when the row is not a target compound
        /// row. DBNull becomes null first. A denominator cell updates its denominator when one
        /// exists for that row and ID, and adds one otherwise. Any other cell updates the target
        /// compound.
        /// </summary>
        private AppCommandBase CreateCommand(Infragistics.Win.UltraWinGrid.UltraGridCell cell, object value)
        {
            DataRowView drv = (cell.Row.ListObject as DataRowView);
            if (drv == null)
            {
                return null;
            }
            if (value is DBNull)
            {
                value = null;
            }
            if (drv.Row is QuantitationDataSet.TargetCompoundRow)
            {
                QuantitationDataSet.TargetCompoundRow currentRow = (QuantitationDataSet.TargetCompoundRow)drv.Row;

                string elementName = currentRow.IsIRElementNameNull() ? string.Empty : currentRow.IRElementName;

                // Denominator Row
                if (cell.Column.PropertyDescriptor is DenominatorPropertyDescriptor)
                {
                    DenominatorPropertyDescriptor descriptor = cell.Column.PropertyDescriptor as DenominatorPropertyDescriptor;
                    short denomId = descriptor.DenominatorID;
                    // Looks up the denominator row for this compound and denominator ID. Its
                    // presence decides between updating and adding.
                    QuantitationDataSet.IRDenominatorRow denomRow = DenominatorRowPath.GetCurrentDenominatorRows(currentRow, denomId);

                    // Reset the denominator
                    if (denomRow != null)
                    {
                        return new CmdIcpSetMethodIRDenominatorAttributes(
                               m_state.Context,
                               currentRow.CompoundID,
                               denomId,
                                _GetNameValueArray(descriptor.DatasetColumnName, value, elementName, true));
                    }
                    // Add denominator
                    else
                    {
                        return new CmdIcpAddMethodIRDenominator(
                                m_state.Context,
                                currentRow.CompoundID,
                                denomId,
                                _GetNameValueArray(descriptor.DatasetColumnName, value, elementName, true));
                    }
                }
                // Numerator Row
                else
                {
                    return new CmdIcpSetIRMethodTargetCompoundAttributes(
                        m_state.Context,
                        currentRow.CompoundID,
                        _GetNameValueArray(cell.Column.PropertyDescriptor.Name, value, elementName, false));
                }
            }

            return null;
        }

        /// <summary>
        /// Runs the command through the presentation state, and traces it when info tracing is on.
        /// A null command does nothing. The second argument is not used in the method body.
        /// </summary>
        private void ExecuteCmdUtil(AppCommandBase cmd, object newVlaue)
        {
            if (cmd != null)
            {
                object results;
                m_state.ExecuteCommand(this, cmd, out results);
                if (ts.TraceInfo)
                {
                    Trace.WriteLine(cmd.ToString() + " is Executed");
                }
            }
        }

        /// <summary>
        /// Parses the value as a double. Failing that, it compares the value with the Total enum
        /// name, which is the Key of the Total combo item, and returns -1 for it. Anything else,
        /// including DBNull, gives null.
        /// </summary>
        private object MassValueConverter(object value)
        {
            object returnObj = null;
            if (value is DBNull || value == null)
            {
                return returnObj;
            }

            double outVal;
            if (double.TryParse(value.ToString(), out outVal))
            {
                return outVal;
            }
            else
            {
                if (value.ToString() == IRMassItem.Total.ToString())
                {
                    return IsotopeRatioTableGridControl.TotalMassDefinedValue;
                }
            }

            return returnObj;
        }

        /// <summary>
        /// Returns the abundance of the element's isotope whose Mass text equals the round-trip
        /// text of the given mass. For example, 65.0 prints as "65" and matches an isotope whose
        /// Mass prints "65". It returns null for an empty or unparsable mass, for -1 (Total), when
        /// nothing matches, and when the element lookup throws.
        /// </summary>
        private object GetNaturalAbundance(string symbol, object mass)
        {
            object returnObj = null;
            if (mass is DBNull || mass == null)
            {
                return returnObj;
            }
            double massVal;
            if (!double.TryParse(mass.ToString(), out massVal))
            {
                return returnObj;
            }
            // value def to total
            if (massVal == IsotopeRatioTableGridControl.TotalMassDefinedValue)
            {
                return null;
            }
            try
            {
                foreach (Isotope iso in ElementDatabase[GetAtomicNumber(symbol) - 1].Isotopes)
                {
                    if (iso.Mass.ToString() == massVal.ToString("R"))
                    {
                        return iso.Abundance;
                    }
                }
            }
            catch (Exception e)
            {
                // An unknown symbol lands here through the out-of-range index and gives null.
                Trace.WriteLineIf(ts.TraceError, e);
            }
            return returnObj;
        }

        /// <summary>
        /// The first pair is always the edited column with its value. Picking a mass also sends
        /// that mass's natural abundance in the same command. The abundance goes under "Abundance"
        /// for a denominator and under IRAbundance for a numerator.
        /// </summary>
        private NameValue[] _GetNameValueArray(string columnKey, object value, string elementSymbol, bool isDenominator)
        {
            List<NameValue> list = new List<NameValue>();
            list.Add(new NameValue(columnKey, value));
            if (isDenominator && columnKey == "MZ")
            {
                list.Add(new NameValue("Abundance", GetNaturalAbundance(elementSymbol, value)));
            }
            if (!isDenominator &&
                columnKey == TargetCompound.MZ)
            {
                list.Add(new NameValue(TargetCompound.IRAbundance, GetNaturalAbundance(elementSymbol, value)));
            }

            return list.ToArray();
        }

        #endregion CellUpdate

        #region Header select / deselect

        /// <summary>
        /// Takes the first editable cell of the named column in each visible row. All commands are
        /// built before any runs. Execution stops at the first command that ExecuteCommand reports
        /// as failed, and the earlier ones stay applied.
        /// </summary>
        void HeaderClickFillDown(string columnName, object newValue)
        {
            List<Infragistics.Win.UltraWinGrid.UltraGridCell> selectedCells = new List<Infragistics.Win.UltraWinGrid.UltraGridCell>();

            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in Rows)
            {
                if (row.VisibleIndex < 0)
                {
                    continue;
                }
                foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in row.Cells)
                {
                    if (cell.Column.PropertyDescriptor.Name == columnName)
                    {
                        if (IsEditable(cell))
                        {
                            selectedCells.Add(cell);
                            break;
                        }
                    }
                }
            }

            if (selectedCells.Count == 0)
            {
                return;
            }

            object value = newValue;
            if (value is DBNull)
            {
                value = null;
            }

            AppCommandBase cmd = null;

            List<AppCommandBase> cmdList = new List<AppCommandBase>();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in selectedCells)
            {
                cmd = CreateCommand(cell, value);
                if (cmd != null)
                {
                    cmdList.Add(cmd);
                }
            }

            foreach (AppCommandBase testCmd in cmdList)
            {
                object results;
                if (!m_state.ExecuteCommand(this, testCmd, out results))
                {
                    break;
                }
            }
        }

        #endregion Header select / deselect

        #region Element operations

        /// <summary>
        /// Add a new numerator row by using the specified element.
        /// </summary>
        internal void AddStandardElement(List<int> atomicNumbers)
        {
            // Validate baseDS exist
            if (atomicNumbers.Count == 0)
            {
                return;
            }

            List<AppCommandBase> cmdList = new List<AppCommandBase>();

            //Find all target compounds row 
            foreach (ElementData element in ElementDatabase)
            {
                if (atomicNumbers.Contains(element.AtomicNumber))
                {
                    cmdList.Add(new CmdIcpAddMethodIRElement(
                        m_state.Context,
                        element.SymbolName, //element name
                        1));
                }
            }

            foreach (AppCommandBase cmd in cmdList)
            {
                ExecuteCmdUtil(cmd, "Add new element");
            }
            ReDraw();
        }

        /// <summary>
        /// Remove the element numerator row
        /// </summary> 
        internal void RemoveElement(List<int> atomicNumbers)
        {
            // Validate baseDS exist
            if (atomicNumbers.Count == 0)
            {
                return;
            }

            List<AppCommandBase> cmdList = new List<AppCommandBase>();
            //Find all target compounds row 
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in this.Rows)
            {
                if (row.VisibleIndex < 0)
                {
                    continue;
                }
                DataRowView drv = row.ListObject as DataRowView;

                QuantitationDataSet.TargetCompoundRow currentRow = drv == null ? null : drv.Row as QuantitationDataSet.TargetCompoundRow;
                if (currentRow != null)
                {
                    int atomicNumber = (int)row.Cells["IRAtomicNumber"].Value;
                    if (atomicNumbers.Contains(atomicNumber))
                    {
                        cmdList.Add(new CmdIcpRemoveMethodIRElement(
                            m_state.Context,
                            currentRow.CompoundID//compound id
                        ));
                    }
                }
            }

            foreach (AppCommandBase cmd in cmdList)
            {
                ExecuteCmdUtil(cmd, "Remove Numerator");
            }
            ReDraw();
        }

        /// <summary>
        /// Get all available atomic numbers in the target compound table.
        /// </summary>
        /// <returns></returns>
        internal List<int> GetCurrentAtomicNumbers()
        {
            // Distinct atomic numbers of the visible rows, in row order. Rows without an element
            // name, or with a symbol the database does not know, are skipped.
            List<int> atomicNumbers = new List<int>();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in this.Rows)
            {
                if (row.VisibleIndex < 0)
                {
                    continue;
                }
                DataRowView drv = row.ListObject as DataRowView;

                QuantitationDataSet.TargetCompoundRow currentRow = drv == null ? null : drv.Row as QuantitationDataSet.TargetCompoundRow;
                if (currentRow != null && !currentRow.IsIRElementNameNull())
                {
                    int atomicNumber = GetAtomicNumber(currentRow.IRElementName);
                    if (-1 != atomicNumber
                        && !atomicNumbers.Contains(atomicNumber))
                    {
                        atomicNumbers.Add(atomicNumber);
                    }
                }
            }
            return atomicNumbers;
        }

        #endregion Element operations

        #region Numerator edit operations

        /// <summary>
        /// Removes each visible selected target compound row. The row to activate next is chosen
        /// before the removal, because visible indexes change afterwards. Only the filter is
        /// refreshed here, not the view.
        /// </summary>
        internal void RemoveIRNumeratorRow()
        {
            if (!CanRemoveIRNumeratorRow)
            {
                return;
            }
            List<AppCommandBase> cmdList = new List<AppCommandBase>();
            int currentActiveRowIdx = -1;
            if (1 <= this.Selected.Rows.Count)
            {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in this.Selected.Rows)
                {
                    if (row.VisibleIndex < 0)
                    {
                        continue;
                    }
                    DataRowView drv = row.ListObject as DataRowView;

                    QuantitationDataSet.TargetCompoundRow currentRow = drv == null ? null : drv.Row as QuantitationDataSet.TargetCompoundRow;
                    if (currentRow != null)
                    {
                        // Keeps the largest visible index among the removed rows. For example,
                        // rows at visible indexes 2 and 5 give 5.
                        if (currentActiveRowIdx < row.VisibleIndex)
                        {
                            currentActiveRowIdx = row.VisibleIndex;
                        }
                        cmdList.Add(new CmdIcpRemoveMethodIRElement(
                            m_state.Context,
                            currentRow.CompoundID));
                    }
                }
            }
            if (cmdList.Count == 0)
            {
                return;
            }
            Infragistics.Win.UltraWinGrid.UltraGridRow nextActiveRow = null;

            // preferred next row
            if (currentActiveRowIdx >= 0)
            {
                Infragistics.Win.UltraWinGrid.UltraGridRow rowCache = null;
                bool needNext = false;
                bool isFinish = false;

                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in this.Rows)
                {
                    if (row.VisibleIndex < 0)
                    {
                        continue;
                    }
                    // With 5 as the largest index, the row at 6 is preferred and the row at 4 is
                    // the fallback. The loop stops early only once both have been seen.
                    if (row.VisibleIndex == currentActiveRowIdx - 1)
                    {
                        rowCache = row;
                        needNext = true;
                    }
                    else if (row.VisibleIndex == currentActiveRowIdx + 1)
                    {
                        nextActiveRow = row;
                        isFinish = true;
                    }
                    if (isFinish && needNext)
                    {
                        break;
                    }
                }
                if (nextActiveRow == null)
                {
                    nextActiveRow = rowCache;
                }
            }

            foreach (AppCommandBase cmd in cmdList)
            {
                ExecuteCmdUtil(cmd, "Remove Numerator");
            }

            // Rebind to update the filter.
            this.RefreshFilters();

            // Set to active and selected.
            if (nextActiveRow != null)
            {
                nextActiveRow.Activate();
                nextActiveRow.Selected = true;
            }

        }

        /// <summary>
        /// Needs at least one visible row and at least one selected row.
        /// </summary>
        internal bool CanRemoveIRNumeratorRow
        {
            get
            {
                if (DisplayLayout.Rows.VisibleRowCount > 0
                    && 1 <= Selected.Rows.Count)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Each visible selected row with an element name adds one more row for the same element
        /// and tune step. Two selected rows of one element therefore add two rows.
        /// </summary>
        internal void AddNumerator()
        {
            if (!CanAddNumerator)
            {
                return;
            }

            QuantitationDataSet.TargetCompoundRow currentRow = null;
            DataRowView drv = null;

            List<AppCommandBase> cmdList = new List<AppCommandBase>();

            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in this.Selected.Rows)
            {
                if (row.VisibleIndex < 0)
                {
                    continue;
                }
                drv = row.ListObject as DataRowView;

                currentRow = drv == null ? null : drv.Row as QuantitationDataSet.TargetCompoundRow;
                if (currentRow != null && !currentRow.IsIRElementNameNull())
                {
                    cmdList.Add(new CmdIcpAddMethodIRElement(
                        m_state.Context,
                        currentRow.IRElementName,
                        currentRow.TuneStep));
                }
            }
            if (cmdList.Count == 0)
            {
                return;
            }

            foreach (AppCommandBase cmd in cmdList)
            {
                ExecuteCmdUtil(cmd, "Add Numerator");
            }
            ReDraw();
        }

        internal bool CanAddNumerator
        {
            get
            {
                return (this.Rows.VisibleRowCount > 0 && (this.Selected.Rows.Count > 0));
            }
        }

        #endregion Numerator edit operations

        #region Denominator operations

        /// <summary>
        /// Add a new denominator row
        /// </summary>
        internal void AddDenominator()
        {
            // No command runs here. The count is raised first, then the config's mass value list
            // is rebuilt, then the view.
            m_denominatorCount++;
            Config.InitMassValueList();
            ReDraw();
        }

        #endregion Denominator operations

        #region AutoFitColumns
        /// <summary>
        /// Column fitting is left to the bound view. It does nothing when the data source is not
        /// that view.
        /// </summary>
        public override void AutoFitColumns(bool forceAll)
        {
            IsotopeRatioTableView view = this.DataSource as IsotopeRatioTableView;
            if (view != null)
            {
                view.AutoFitColumns(forceAll);
            }
        }

        #endregion

        #region IcpHighlightMethodInfo Event Handler

        /// <summary>
        /// Moves focus to the row and column named in a highlight request. A denominator ID goes to
        /// FocusIRDenominatorRow. A target compound ID activates its row and selects the named
        /// cell, if the row has it. The grid takes focus even when no row was found.
        /// </summary>
        private void OnIcpHighlightMethodInfo(object sender, IcpHighlightMethodInfoEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnIcpHighlightMethodInfo", CatEnter);

            if (e.RowId is IRDenominatorRowId)
            {
                FocusIRDenominatorRow(
                    (e.RowId as IRDenominatorRowId).CompoundId,
                    (e.RowId as IRDenominatorRowId).DenominatorId,
                    e.ColumnName);
                return;
            }

            Infragistics.Win.UltraWinGrid.UltraGridRow row = null;
            if (e.RowId is TargetCompoundRowId)
            {
                row = FindTargetCompoundRow((e.RowId as TargetCompoundRowId).CompoundId);
            }
            if (row != null)
            {
                ActiveRow = row;
                if (!string.IsNullOrEmpty(e.ColumnName)
                    && row.Cells.Exists(e.ColumnName))
                {
                    row.Cells[e.ColumnName].Selected = true;
                    row.Cells[e.ColumnName].Activate();
                }
            }
            Focus();

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnIcpHighlightMethodInfo", CatFinish);
        }

        /// <summary>
        /// Only the compound ID is used to find the data row. The other two IDs are -1. The data
        /// row is then matched to a grid row by reference.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGridRow FindTargetCompoundRow(short compoundId)
        {
            TargetCompoundRowId rowId = new TargetCompoundRowId(-1, -1, compoundId);
            DataRow dataRow = rowId.FindRow(m_state.Context.MethodDataSet);
            if (dataRow == null)
            {
                return null;
            }
            return FindRow(Rows, dataRow);
        }

        private void FocusIRDenominatorRow(
            short compoundId,
            short denominatorId,
            string columnKey)
        {
            Infragistics.Win.UltraWinGrid.UltraGridRow row = FindTargetCompoundRow(compoundId);
            if (row == null)
            {
                return;
            }

            ActiveRow = row;

            // The grid key of a denominator column joins the dataset column name with the
            // denominator ID, so each denominator has its own copy of every column.
            string realDenoCol = DenominatorPropertyDescriptor.DenomKeyFactory(columnKey, denominatorId);
            if (row.Cells.Exists(realDenoCol))
            {
                row.Cells[realDenoCol].Selected = true;
                row.Cells[realDenoCol].Activate();
            }
            Focus();
        }

        /// <summary>
        /// Depth-first search through rows and their child bands for the row whose list object
        /// wraps exactly this DataRow. It returns null if no row does.
        /// </summary>
        private static Infragistics.Win.UltraWinGrid.UltraGridRow FindRow(Infragistics.Win.UltraWinGrid.RowsCollection rows,
            DataRow dataRow)
        {
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in rows)
            {
                DataRowView drv = row.ListObject as DataRowView;
                if (drv != null && object.ReferenceEquals(drv.Row, dataRow))
                {
                    return row;
                }

                if (row.ChildBands != null)
                {
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridChildBand childBand in row.ChildBands)
                    {
                        Infragistics.Win.UltraWinGrid.UltraGridRow match = FindRow(childBand.Rows, dataRow);
                        if (match != null)
                        {
                            return match;
                        }
                    }
                }
            }
            return null;
        }
        #endregion IcpHighlightMethodInfo Event Handler

        #region Base class method override

        /// <summary>
        /// Every layout initialisation restores the default sort.
        /// </summary>
        protected override void OnInitializeLayout(Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnInitializeLayout", CatEnter);

            base.OnInitializeLayout(e);

            ResetSort();

            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnInitializeLayout", CatFinish);
        }

        /// <summary>
        /// Custom drawing is handled by an IsotopeRatioTableDrawFilter bound to this grid.
        /// </summary>
        protected override Infragistics.Win.IUIElementDrawFilter CreateDrawFilter()
        {
            return new IsotopeRatioTableDrawFilter(this);
        }

        #endregion 

        #region On mouse up

        /// <summary>
        /// A left click goes to header handling. A right click records the band and column under
        /// the pointer, then pops up the element context menu from the parent table's toolbars
        /// manager. Other buttons are ignored.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (MouseButtons.Left == e.Button)
            {
                OnLeftClick(e);
                return;
            }
            if (MouseButtons.Right != e.Button)
            {
                return;
            }
            Point p = new Point(e.X, e.Y);

            Infragistics.Win.UIElement ui = DisplayLayout.UIElement.ElementFromPoint(p);
            if (ui == null)
            {
                return;
            }
            string bandName = null;
            string columnName = null;
            Infragistics.Win.UIElement ret = null;

            // The band and column come from a cell or a column header. Band, group and row
            // selector hits give only a band, and leave the column null.
            if ((ret = ui.GetAncestor(typeof(Infragistics.Win.UltraWinGrid.CellUIElement))) != null)
            {
                Infragistics.Win.UltraWinGrid.CellUIElement cellUIElement = (Infragistics.Win.UltraWinGrid.CellUIElement)ret;
                bandName = cellUIElement.Cell.Band.Key;
                columnName = cellUIElement.Cell.Column.Key;
            }
            else if ((ret = ui.GetAncestor(typeof(Infragistics.Win.UltraWinGrid.HeaderUIElement))) != null)
            {
                Infragistics.Win.UltraWinGrid.HeaderUIElement headerUIElement = (Infragistics.Win.UltraWinGrid.HeaderUIElement)ret;
                Infragistics.Shared.ISelectableItem item = headerUIElement.SelectableItem;
                if (item is Infragistics.Win.UltraWinGrid.ColumnHeader)
                {
                    Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader = (Infragistics.Win.UltraWinGrid.ColumnHeader)item;
                    bandName = columnHeader.Column.Band.Key;
                    columnName = columnHeader.Column.Key;
                }
                else if (item is Infragistics.Win.UltraWinGrid.BandHeader)
                {
                    Infragistics.Win.UltraWinGrid.BandHeader bandHeader = (Infragistics.Win.UltraWinGrid.BandHeader)item;
                    bandName = bandHeader.Band.Key;
                }
                else if (item is Infragistics.Win.UltraWinGrid.GroupHeader)
                {
                    Infragistics.Win.UltraWinGrid.GroupHeader groupHeader = (Infragistics.Win.UltraWinGrid.GroupHeader)item;
                    bandName = groupHeader.Band.Key;
                }
            }
            else if ((ret = ui.GetAncestor(typeof(Infragistics.Win.UltraWinGrid.RowSelectorUIElement))) != null)
            {
                bandName = ((Infragistics.Win.UltraWinGrid.RowSelectorUIElement)ret).Row.Band.Key;
            }

            m_lastRawBandName = bandName;
            m_lastRawColumnName = columnName;

            // Key of the popup menu tool looked up on the parent table's toolbars manager.
            string key = "ContextMenu.MethodTable.IsotopeRatioElement";

            IsotopeRatioTable isotopeRatioTable = GetParent();
            if (isotopeRatioTable == null)
            {
                return;
            }
            ToolbarsManagerBase mgr = isotopeRatioTable.ToolbarsManager;

            IPopupMenuToolState tool = mgr != null ? mgr.GetTool(key) as IPopupMenuToolState : null;

            if (tool != null)
            {
                tool.ShowPopupMenu();
            }
        }

        /// <summary>
        /// Walks up the parent chain to the nearest IsotopeRatioTable. It returns null when the
        /// grid is hosted elsewhere.
        /// </summary>
        private IsotopeRatioTable GetParent()
        {
            for (Control c = this.Parent; c != null; c = c.Parent)
            {
                if (c is IsotopeRatioTable)
                {
                    return (IsotopeRatioTable)c;
                }
            }
            return null;
        }

        /// <summary>
        /// Only a left click on a column header does anything, and it is handed to
        /// ClickHeaderAction.
        /// </summary>
        private void OnLeftClick(MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);

            Infragistics.Win.UIElement ui = DisplayLayout.UIElement.ElementFromPoint(p);
            if (ui == null)
            {
                return;
            }
            Infragistics.Win.UIElement ret = null;
            string bandName = null;
            string columnName = null;

            if ((ret = ui.GetAncestor(typeof(Infragistics.Win.UltraWinGrid.HeaderUIElement))) != null)
            {
                Infragistics.Win.UltraWinGrid.HeaderUIElement headerUIElement = (Infragistics.Win.UltraWinGrid.HeaderUIElement)ret;
                Infragistics.Shared.ISelectableItem item = headerUIElement.SelectableItem;
                if (item is Infragistics.Win.UltraWinGrid.ColumnHeader)
                {
                    Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader = (Infragistics.Win.UltraWinGrid.ColumnHeader)item;
                    bandName = columnHeader.Column.Band.Key;
                    columnName = columnHeader.Column.Key;

                    ClickHeaderAction(columnHeader, bandName, columnName);
                }
            }
        }

        /// <summary>
        /// Selects the clicked column's cell in every visible row, activating the one in the top
        /// visible row. It then stores the column name, so the next edit fills the whole column.
        /// The method returns without changes for columns that fail IsSelectHeaderActionColumn, and
        /// when no row is visible.
        /// </summary>
        private void ClickHeaderAction(Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader,
            string bandName, string columnName)
        {
            Infragistics.Win.UltraWinGrid.UltraGridColumn column = columnHeader.Column;
            if (!IsSelectHeaderActionColumn(column))
            {
                return;
            }

            if (DisplayLayout.Rows.VisibleRowCount == 0)
            {
                return;
            }

            List<Infragistics.Win.UltraWinGrid.UltraGridRow> rows = new List<Infragistics.Win.UltraWinGrid.UltraGridRow>();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in this.Rows)
            {

                if (row.VisibleIndex < 0)
                {
                    continue;
                }
                rows.Add(row);
            }

            if (rows.Count == 0)
            {
                return;
            }

            try
            {
                m_headerClicking = true;
                this.BeginUpdate();
                Selected.Cells.Clear();
                Selected.Rows.Clear();
                // Visible index 0 is the top visible row, whose cell becomes the active cell.
                int firstCacheIdx = 0;

                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in rows)
                {
                    if (row.VisibleIndex < 0)
                    {
                        continue;
                    }
                    bool needSelect = false;
                    if (row.VisibleIndex == firstCacheIdx)
                    {
                        needSelect = true;
                    }

                    if (row.Cells.Exists(columnName))
                    {
                        Infragistics.Win.UltraWinGrid.UltraGridCell cell = row.Cells[columnName];
                        if (needSelect)
                        {
                            cell.Activated = true;
                            try
                            {
                                // Only the selection of the activated cell runs with the flag
                                // cleared. The finally block sets it back before continue moves to
                                // the next row.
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
        /// Leaving a cell ends header fill mode and repaints, unless the cell change comes from
        /// ClickHeaderAction itself.
        /// </summary>
        protected override void OnBeforeCellDeactivate(CancelEventArgs e)
        {
            base.OnBeforeCellDeactivate(e);

            if (m_headerClicking)
            {
                return;
            }

            if (!string.IsNullOrEmpty(m_headerColumnName))
            {
                m_headerColumnName = string.Empty;
                this.Invalidate();
            }
        }

        /// <summary>
        /// A sort is cancelled when any of the columns being sorted passes
        /// IsSelectHeaderActionColumn.
        /// </summary>
        protected override void OnBeforeSortChange(Infragistics.Win.UltraWinGrid.BeforeSortChangeEventArgs e)
        {
            base.OnBeforeSortChange(e);
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in e.SortedColumns)
            {
                if (IsSelectHeaderActionColumn(column))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Non-empty only while header fill mode is on.
        /// </summary>
        internal string SelectedHeaderColumn { get { return m_headerColumnName; } }
        private bool IsSelectHeaderActionColumn(Infragistics.Win.UltraWinGrid.UltraGridColumn column)
        {
            string columnName = column.PropertyDescriptor.Name;
            return false;
        }
        #endregion

        #region Modify IRAbundance && IRMZ logic


        /// <summary>
        /// Stops the drop-down on cells IsEditable rejects. For MZ columns, the value list is
        /// rebuilt from the row element's isotopes on every opening. The previous selection index
        /// is restored if the new list selects nothing.
        /// </summary>
        protected override void OnBeforeCellListDropDown(Infragistics.Win.UltraWinGrid.CancelableCellEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBeforeCellListDropDown", CatEnter);
            base.OnBeforeCellListDropDown(e);

            if (!IsEditable(e.Cell))
            {
                e.Cancel = true;
                return;
            }

            string columnKey = string.Empty;
            if (e.Cell.Column.PropertyDescriptor is DenominatorPropertyDescriptor)
            {
                columnKey = ((DenominatorPropertyDescriptor)(e.Cell.Column.PropertyDescriptor)).DatasetColumnName;
            }
            else
            {
                columnKey = e.Cell.Column.PropertyDescriptor.Name;
            }

            #region modify MZ && Abundance logic
            // Is the cell to which a DP is being entered a MZ cell? 
            if (columnKey == TargetCompound.MZ)
            {
                Infragistics.Win.ValueList vList = e.Cell.Column.ValueList as Infragistics.Win.ValueList;
                // The index is saved before the items are cleared, because clearing resets it.
                int selIndex = vList.SelectedIndex;
                // Get rid of any value list items that were configured "manually".
                vList.ValueListItems.Clear();

                bool isDenominator = e.Cell.Column.PropertyDescriptor is DenominatorPropertyDescriptor;
                object[] selectList = GetSelectionsMass(isDenominator, e.Cell);
                if (selectList == null)
                {
                    e.Cancel = true;
                    return;
                }
                MassComboItem massItem;
                foreach (object obj in selectList)
                {
                    massItem = obj as MassComboItem;
                    vList.ValueListItems.Add(new Infragistics.Win.ValueListItem(massItem.Key, massItem.ToString()));
                }
                if (0 > vList.SelectedIndex)
                {
                    vList.SelectedIndex = selIndex;
                }
            }

            #endregion

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBeforeCellListDropDown", CatFinish);
        }

        /// <summary>
        /// For a denominator, the list is None, then every nonzero isotope mass, then Total if the
        /// element has any isotopes. A numerator gets the masses only. For example, isotopes 63 and
        /// 65 give None, 63, 65, Total. It returns null when the row has no element or the element
        /// lookup throws.
        /// </summary>
        object[] GetSelectionsMass(bool isDenominator, Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            List<object> comboSelectionList = new List<object>();

            DataRowView drv = (cell.Row.ListObject as DataRowView);
            QuantitationDataSet.TargetCompoundRow currentRow = drv == null ? null : drv.Row as QuantitationDataSet.TargetCompoundRow;
            if (currentRow == null || currentRow.IsIRElementNameNull())
            {
                return null;
            }

            List<Isotope> massList = new List<Isotope>();
            string elementName = currentRow.IRElementName;
            try
            {
                foreach (Isotope iso in ElementDatabase[GetAtomicNumber(elementName) - 1].Isotopes)
                {
                    massList.Add(iso);
                }
            }
            catch
            {
                return null;
            }
            if (isDenominator)
            {
                comboSelectionList.Add(new MassComboItem(IRMassItem.None));
            }

            foreach (Isotope iso in massList)
            {
                if (iso.Mass != 0)
                {
                    comboSelectionList.Add(new MassComboItem(iso.Mass));
                }
            }

            //if no Isotopes def, no sum selection provided.
            if (isDenominator && massList.Count != 0)
            {
                comboSelectionList.Add(new MassComboItem(IRMassItem.Total));
            }

            return comboSelectionList.ToArray();
        }

        /// <summary>
        /// One drop-down entry: either a mass number or an IRMassItem choice. Key is the stored
        /// value, which is the number or the enum name. ToString is the displayed text, which is
        /// the number or the localised enum text.
        /// </summary>
        class MassComboItem
        {
            IRMassItem m_item;
            int m_isotopeRatio;
            bool m_isIsotopeRatoNumber;

            internal MassComboItem(IRMassItem item)
            {
                m_item = item;
            }

            internal MassComboItem(int isotopeRatio)
            {
                m_isotopeRatio = isotopeRatio;
                m_isIsotopeRatoNumber = true;
            }

            internal string Key
            {
                get
                {
                    if (m_isIsotopeRatoNumber)
                    {
                        return m_isotopeRatio.ToString();
                    }
                    return m_item.ToString();
                }
            }

            public override string ToString()
            {
                if (m_isIsotopeRatoNumber)
                {
                    return m_isotopeRatio.ToString();
                }
                return m_item.LocalizeEnumString();
            }
        }

        #endregion

        #region Paste on Numerator/Denominator

        /// <summary>
        /// Gets whether Paste is possible.
        /// </summary>
        public override bool CanPaste
        {
            // Pasting is allowed only into an active cell that IsEditable accepts.
            get
            {
                Infragistics.Win.UltraWinGrid.UltraGridCell cell = ActiveCell;
                if (cell == null)
                {
                    return false;
                }
                return IsEditable(cell);
            }
        }

        /// <summary>
        /// Executes Paste.
        /// </summary>
        public override void Paste()
        {
            // m_pasting is set before the check, so every cell update made by the base paste skips
            // header fill-down. The finally block also ends header mode, however the paste ends.
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - Paste", CatEnter);
                m_pasting = true;
                // Confirm that we can paste
                if (!CanPaste)
                {
                    return;
                }

                base.Paste();
            }
            finally
            {
                m_pasting = false;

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

                Trace.WriteLineIf(ts.TraceVerbose, "Finish - Paste", CatFinish);
            }
        }

        /// <summary>
        /// Checks every pasted cell before the grid applies the paste. Denominator MZ cells are
        /// checked against the element's mass list, TuneStep and MZ cells against their value
        /// list's display text, and every other cell by type conversion. Any failure shows one
        /// warning naming each failing column once and cancels the whole paste.
        /// </summary>
        protected override void OnBeforeMultiCellOperation(Infragistics.Win.UltraWinGrid.BeforeMultiCellOperationEventArgs e)
        {
            if (e.Operation == Infragistics.Win.UltraWinGrid.MultiCellOperation.Paste)
            {
                bool hasTypeErrorValue = false;
                bool hasComboErrorValue = false;
                Dictionary<string, Type> typeChangeErrorColumns = new Dictionary<string, Type>();
                Dictionary<string, Type> comboErrorColumns = new Dictionary<string, Type>();

                object newValue = null;
                string columnName;
                Type tmpType;
                DenominatorPropertyDescriptor des;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in e.Cells)
                {
                    newValue = e.NewValues[cell].Value;
                    columnName = cell.Column.PropertyDescriptor.Name;
                    tmpType = cell.Column.PropertyDescriptor.PropertyType;

                    if (cell.Column.PropertyDescriptor is DenominatorPropertyDescriptor)
                    {
                        des = (DenominatorPropertyDescriptor)(cell.Column.PropertyDescriptor);
                        // Abundance
                        if (des.DatasetColumnName == "Abundance")
                        {
                            // Denominator columns are renamed to their dataset name, so every
                            // denominator's Abundance reports as one column. This name then falls
                            // through to the type check.
                            columnName = "Abundance";
                        }
                        // MZ
                        else if (des.DatasetColumnName == "MZ")
                        {
                            columnName = "MZ";
                            // new value is correct value
                            if (IRMZChecker(newValue, cell))
                            {
                                continue;
                            }
                            hasComboErrorValue = true;
                            if (!comboErrorColumns.ContainsKey(columnName))
                            {
                                comboErrorColumns.Add(columnName, tmpType);
                            }
                            continue;
                        }
                    }

                    if (
                        columnName == TargetCompound.TuneStep
                        || columnName == TargetCompound.MZ)
                    {
                        if (!ComboListChecker(newValue, cell))
                        {
                            hasComboErrorValue = true;
                            if (!comboErrorColumns.ContainsKey(columnName))
                            {
                                comboErrorColumns.Add(columnName, tmpType);
                            }
                        }

                    }
                    else
                    {
                        if (!TypeChangeChecker(tmpType, newValue))
                        {
                            hasTypeErrorValue = true;
                            if (!typeChangeErrorColumns.ContainsKey(columnName))
                            {
                                typeChangeErrorColumns.Add(columnName, tmpType);
                            }
                        }
                    }
                }

                if (hasTypeErrorValue || hasComboErrorValue)
                {
                    // The warning starts with the explanation text. Each failing column then adds
                    // its resource message, with $(ColumnKey) replaced by that column's caption.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder(Properties.Resources.Msg_PasteErrorExplain);
                    sb.AppendFormat("\n");
                    foreach (string std in typeChangeErrorColumns.Keys)
                    {
                        System.Text.StringBuilder sb_1 = new System.Text.StringBuilder(Properties.Resources.Msg_PasteInvalidDataValueError);
                        sb_1.Replace("$(ColumnKey)", MethodTableConfiguration.GetColumnCaption(
                            Schema.IRDenominator.IRDenominatorTableName, std));
                        sb_1.AppendFormat("\n");
                        sb.AppendFormat(sb_1.ToString());
                    }

                    foreach (string std in comboErrorColumns.Keys)
                    {
                        System.Text.StringBuilder sb_1 = new System.Text.StringBuilder(Properties.Resources.Msg_PasteComboBoxError);
                        sb_1.Replace("$(ColumnKey)", MethodTableConfiguration.GetColumnCaption(
                            Schema.IRDenominator.IRDenominatorTableName, std));
                        sb_1.AppendFormat("\n");
                        sb.AppendFormat(sb_1.ToString());
                    }

                    UiUtilities.ShowMessage(this, sb.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }
            }

            base.OnBeforeMultiCellOperation(e);
        }

        /// <summary>
        /// return false for type change failed / return true for everything is ok
        /// </summary> 
        internal static bool TypeChangeChecker(Type type, object value)
        {
            if (!(type == typeof(bool)) && value.ToString() == string.Empty)
            {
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

        /// <param name="newValue"> same display as ValueListItem !!! </param>
        /// <summary>
        /// return false for combo-select failed / return true for everything is ok
        /// </summary>
        internal bool ComboListChecker(object newValue, Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            if (newValue is DBNull || newValue == null)
            {
                return false;
            }
            string value = newValue.ToString();
            Infragistics.Win.ValueList cList = cell.Column.ValueList as Infragistics.Win.ValueList;
            if (cList == null)
            {
                return false;
            }
            foreach (Infragistics.Win.ValueListItem item in cList.ValueListItems)
            {
                if (item.DisplayText == value)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// return false for menu select failed / return true for everything is ok
        /// </summary>
        private bool IRMZChecker(object newValue, Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            if (newValue is DBNull || newValue == null)
            {
                return true;
            }
            string value = newValue.ToString();
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            Infragistics.Win.ValueList cList = cell.Column.ValueList as Infragistics.Win.ValueList;
            if (cList == null)
            {
                return false;
            }

            object[] cbList = GetSelectionsMass(true, cell);
            if (cbList == null)
            {
                return false;
            }
            foreach (object obj in cbList)
            {
                MassComboItem massCb = (MassComboItem)obj;
                if (massCb.ToString() == value)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A paste error is replaced by one generic warning and cancelled. Every other error goes
        /// to the base handler.
        /// </summary>
        protected override void OnError(Infragistics.Win.UltraWinGrid.ErrorEventArgs e)
        {
            if (e.MultiCellOperationErrorInfo != null
                && e.MultiCellOperationErrorInfo.Operation == Infragistics.Win.UltraWinGrid.MultiCellOperation.Paste)
            {
                e.ErrorText = "";

                UiUtilities.ShowMessage(this, Properties.Resources.Msg_PasteError, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                e.Cancel = true;
                return;
            }
            base.OnError(e);
        }

        #endregion
    }
}
