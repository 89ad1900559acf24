/*
 * Shows calibration sample information in a single-band Infragistics grid and keeps it in step
 * with a DataNavigator and a companion CalibrationGridControl. SetDataNavigator must run first: it
 * stores the navigator, subscribes the event handlers and binds a SampleInfoView as DataSource,
 * and later handlers such as VerifyAnalyteInfoHeader read that navigator. Around certain commands
 * the control suspends every CurrencyManager in its BindingContext and resumes them when the
 * command ends, then tells the view to reload. It also rebuilds the group caption from the current
 * analyte and its ISTD, copies column widths from the calibration band, and shows a context menu
 * and cell tooltips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Infragistics.Win.UltraWinGrid;
using System.Diagnostics;
using Infragistics.Win;
using System.ComponentModel;
using Infragistics.Shared;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Grid over the sample-info table. Its state is shared across handlers: the binding-suspension
    /// flag, the cell-edit error flag, the initialization flag and the stored calibration column
    /// map used for widths.
    /// </summary>
    internal class SampleInfoGridControl : GridControlBase
    {
        #region Private members
        #region Constant variables
        /// <summary>
        /// Prefix for the trace categories below; each category adds a bracketed tag in front of
        /// it.
        /// </summary>
        private const string CatBase = "SampleInfoGridControl";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        #endregion

        /// <summary>
        /// True from the first SuspendBindings call until ResumeBindings runs; a repeated suspend
        /// sees it set and does nothing.
        /// </summary>
        private bool m_suspendBindings;
        /// <summary>
        /// Set by OnCellDataError and cleared each time a cell enters edit mode, so it describes
        /// only the most recent edit.
        /// </summary>
        private bool m_cellEditError = false;

        private DataNavigator m_dataNavigator;
        private CalCurveSampleInfo m_dataSet;

        private SampleInfoConfig m_config;
        /// <summary>
        /// True only while the body of OnInitializeLayout runs; IsSmapleInfoTableInit exposes it.
        /// </summary>
        private bool m_initilizing = false;

        /// <summary>
        /// Calibration-band columns keyed by property-descriptor name, used as the source of column
        /// widths; null means no source is set, and ReInitialized tests exactly that.
        /// </summary>
        private Dictionary<string, UltraGridColumn> m_keyColumnDict;
        #endregion Private members

        #region Ctor and Dtor
        /// <summary>
        /// Default grid behavior is applied before the config object is built, and the config then
        /// receives its defaults with false.
        /// </summary>
        internal SampleInfoGridControl()
        {
            InitializeComponent();
            this.SetDefaultBehavior();
            this.m_config = new SampleInfoConfig(this);
            this.m_config.SetDefault(false);
        }

        ~SampleInfoGridControl() { }

        /// <summary>
        /// Teardown order: the data source is detached from the grid before it is disposed, so the
        /// grid never holds a disposed source; then the config is disposed; then the navigator
        /// events are unhooked.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only a disposable data source is released here; any other source stays assigned.
                if (this.DataSource is IDisposable)
                {
                    IDisposable disposable = this.DataSource as IDisposable;
                    this.DataSource = null;
                    disposable.Dispose();
                }
                
                if (this.m_config != null)
                {
                    this.m_config.Dispose();
                    this.m_config = null;
                }

                if (this.m_dataNavigator != null)
                {
                    // Unhooking dereferences m_dataNavigator, so it must run before the field is
                    // cleared.
                    this.ConnectHandlers(false);
                    this.m_dataNavigator = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion Ctor and Dtor
        #region Initialization

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
           
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        /// <summary>
        /// Handlers are attached before the view is assigned, so events raised while the grid binds
        /// already reach this control. The view is built with this control as its argument, and a
        /// single band is shown.
        /// </summary>
        public void SetDataNavigator(DataNavigator navigator)
        {
            this.m_dataNavigator = navigator;

            this.ConnectHandlers(true);

            SampleInfoView view = new SampleInfoView(this);
            this.DataSource = view;
            this.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
        }

        /// <summary>
        /// Adds or removes the same nine handlers; the two lists must stay identical or Dispose
        /// would leave a subscription behind.
        /// </summary>
        private void ConnectHandlers(bool connect)
        {
            if (connect)
            {
                this.m_dataNavigator.PresentationState.Context.CommandStart += this.OnCommandStart;
                this.m_dataNavigator.PresentationState.Context.CommandEnd += this.OnCommandEnd;
                this.m_dataNavigator.PresentationState.AddSamplesStart += this.OnAddSamplesStart;
                this.m_dataNavigator.NavigateChange += this.OnNavigateChange;
                this.m_dataNavigator.CompoundKeyChange += this.OnCompoundKeyChange;
                this.m_dataNavigator.PresentationState.ApplyMethodEnded += this.OnApplyMethodEnded;
                this.m_dataNavigator.PresentationState.BatchOpenAccomplished += this.OnBatchOpenAccomplished;
                this.m_dataNavigator.PresentationState.NumberFormatChanged += this.OnNumberFormatChanged;
                this.m_dataNavigator.WorktableTabChange += this.OnWorktableTabChange;
            }
            else
            {
                this.m_dataNavigator.PresentationState.Context.CommandStart -= this.OnCommandStart;
                this.m_dataNavigator.PresentationState.Context.CommandEnd -= this.OnCommandEnd;
                this.m_dataNavigator.PresentationState.AddSamplesStart -= this.OnAddSamplesStart;
                this.m_dataNavigator.NavigateChange -= this.OnNavigateChange;
                this.m_dataNavigator.CompoundKeyChange -= this.OnCompoundKeyChange;
                this.m_dataNavigator.PresentationState.ApplyMethodEnded -= this.OnApplyMethodEnded;
                this.m_dataNavigator.PresentationState.BatchOpenAccomplished -= this.OnBatchOpenAccomplished;
                this.m_dataNavigator.PresentationState.NumberFormatChanged -= this.OnNumberFormatChanged;
                this.m_dataNavigator.WorktableTabChange -= this.OnWorktableTabChange;
            }
        }




        /// <summary>
        /// Later assignments win: row selectors are first turned off and then back on, so the grid
        /// ends with visible row selectors 20 pixels wide, a separate header element, and fixed
        /// column order.
        /// </summary>
        public override void SetDefaultBehavior()
        {
            base.SetDefaultBehavior();

            this.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;
            this.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            this.DisplayLayout.Override.RowFilterAction = RowFilterAction.HideFilteredOutRows;
            this.DisplayLayout.Override.DefaultColWidth = 0;
            this.DisplayLayout.Override.SelectTypeCell = SelectType.ExtendedAutoDrag;
            this.DisplayLayout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
            this.DisplayLayout.Override.AllowGroupMoving = AllowGroupMoving.NotAllowed;
            this.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;

            this.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
            this.DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.SeparateElement;
            this.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            this.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;

            this.DisplayLayout.Override.RowSelectorWidth = 20;
        }
        #endregion
        #region Helper methods
        /// <summary>
        /// Suspends every live CurrencyManager in this control's BindingContext. The flag is set
        /// before the loop, and an early return means nested starts suspend only once.
        /// </summary>
        private void SuspendBindings()
        {
            Trace.WriteLineIf(ts.TraceError,"Enter - SuspendBindings", CatError);
            if (this.m_suspendBindings)
            {
                return;
            }

            this.m_suspendBindings = true;
            foreach (DictionaryEntry item in this.BindingContext)
            {
                // BindingContext holds its managers through weak references. Collected entries are
                // skipped rather than revived.
                // .NET keeps the managers behind weak references; Mono holds them directly.
                WeakReference weakItem = item.Value as WeakReference;
                // Entries that are not weak references are used directly; weak ones are used only
                // while still alive.
                if (weakItem == null || weakItem.IsAlive)
                {
                    CurrencyManager manager = (weakItem != null ? weakItem.Target : item.Value) as CurrencyManager;
                    if (manager != null)
                    {
                        manager.SuspendBinding();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike SuspendBindings there is no guard: every reachable manager is resumed and the
        /// flag is cleared whether or not a suspend happened. The flag is cleared after the loop,
        /// so IsSuspending stays true while managers are resuming.
        /// </summary>
        private void ResumeBindings()
        {
            Trace.WriteLineIf(ts.TraceError, "Enter - ResumeBindings", CatError);
            foreach (DictionaryEntry item in this.BindingContext)
            {
                // .NET keeps the managers behind weak references; Mono holds them directly.
                WeakReference weakItem = item.Value as WeakReference;
                if (weakItem == null || weakItem.IsAlive)
                {
                    CurrencyManager manager = (weakItem != null ? weakItem.Target : item.Value) as CurrencyManager;
                    if (manager != null)
                    {
                        manager.ResumeBinding();
                    }
                }
            }

            this.m_suspendBindings = false;
        }
        #endregion

        #region Properties
        /// <summary>
        /// True when the last edit failed data conversion since the cell entered edit mode.
        /// </summary>
        internal bool CellEditError
        {
            get
            {
                return this.m_cellEditError;
            }
        }

        protected override void OnAfterEnterEditMode()
        {
            base.OnAfterEnterEditMode();
            this.m_cellEditError = false;
        }

        protected override void OnCellDataError(CellDataErrorEventArgs e)
        {
            base.OnCellDataError(e);
            // On bad data the cell leaves edit mode instead of holding focus, and the flag records
            // the failure for callers.
            e.StayInEditMode = false;
            this.m_cellEditError = true;
        }

        /// <summary>
        /// Does nothing if the sample-info band is absent. All filters are cleared first, so
        /// repeated calls leave exactly one SampleInfoFilterCondition on the SampleInfoID column,
        /// applied to all rows in the band.
        /// </summary>
        internal void SetupFilters()
        {
            if (this.DisplayLayout.Bands.Exists(CalCurveSchema.SampleInfo.SampleInfoTableName))
            {
                UltraGridBand gridBand = (this.DisplayLayout.Bands[CalCurveSchema.SampleInfo.SampleInfoTableName]);
                gridBand.Override.RowFilterMode = RowFilterMode.AllRowsInBand;
                gridBand.ColumnFilters.ClearAllFilters();
                if (gridBand.ColumnFilters.Exists(CalCurveSchema.SampleInfo.SampleInfoID))
                {
                    ColumnFilter columnFilter = gridBand.ColumnFilters[CalCurveSchema.SampleInfo.SampleInfoID];
                    columnFilter.FilterConditions.Clear();
                    columnFilter.FilterConditions.Add(new SampleInfoFilterCondition(this));
                }
            }
        }

        internal DataNavigator DataNavigator
        {
            get
            {
                return this.m_dataNavigator;
            }
        }

        internal SampleInfoConfig Config
        {
            get
            {
                return this.m_config;
            }
        }

        /// <summary>
        /// Created on first access and kept, so the getter never returns null.
        /// </summary>
        internal CalCurveSampleInfo CalCurveSmapleInfoDataSet
        {
            get
            {
                if (this.m_dataSet == null)
                {
                    this.m_dataSet = new CalCurveSampleInfo();
                }

                return this.m_dataSet;
            }
        }

        /// <summary>
        /// Reports whether bindings are currently suspended by this control.
        /// </summary>
        internal bool IsSuspending
        {
            get
            {
                return this.m_suspendBindings;
            }
        }
        #endregion Properties
        #region Event Handlers

        /// <summary>
        /// Only suspends. Bindings stay suspended until one of the ResumeBindings branches in
        /// OnCommandEnd runs.
        /// </summary>
        private void OnAddSamplesStart(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAddSampleStart", CatEnter);
            this.SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAddSmapleStart", CatFinish);
        }
    
        /// <summary>
        /// The same three command types resume bindings in OnCommandEnd, so suspend and resume stay
        /// paired for them.
        /// </summary>
        private void OnCommandStart(object sender, CommandEventArgs e)
        {
                if (e.Command is CmdSetCalibrationAttribute || e.Command is CmdIcpSetCalibrationAttributes || e.Command is CmdSetTargetCompoundAttribute)
                {
                    this.SuspendBindings();
                }
        }

        /// <summary>
        /// Each of the three suspending command types resumes bindings first, so the view reloads
        /// against live bindings. Import completion also resumes and ends the view's large change.
        /// The remaining command types only repaint or rebuild the header.
        /// </summary>
        private void OnCommandEnd(object sender, CommandEventArgs e)
        {
            if (e.Command is CmdSetCalibrationAttribute)
            {
                this.ResumeBindings();
                SampleInfoView view = this.DataSource as SampleInfoView;
                if (view != null)
                {
                    view.ListChangeView();
                }
            }
            else if (e.Command is CmdIcpSetCalibrationAttributes)
            {
                this.ResumeBindings();
                SampleInfoView view = this.DataSource as SampleInfoView;
                if (view != null)
                {
                    view.ListChangeView();
                }
            }
            else if (e.Command is CmdSetTargetCompoundAttribute)
            {
                // Resume happens before the parameter check, so bindings are restored even when
                // the command does not carry exactly six parameters.
                this.ResumeBindings();
                object[] parameters = e.Command.GetParameters();
                if (parameters.Length != 6)
                {
                    return;
                }

                // The fourth parameter names the changed attribute; only the three curve-fit
                // attributes reload the view. For example, six parameters with the fourth equal to
                // CurveFitWeight trigger ListChangeView, while any other attribute name just
                // returns.
                if(parameters[3].ToString() == Schema.TargetCompound.CurveFit ||
                   parameters[3].ToString() == Schema.TargetCompound.CurveFitOrigin ||
                   parameters[3].ToString() == Schema.TargetCompound.CurveFitWeight)
                {
                    SampleInfoView view = this.DataSource as SampleInfoView;
                    if (view != null)
                    {
                        view.ListChangeView();
                    }
                }
            }
            else if (e.Command is CmdNotifyImportAccomplish)
            {
                this.ResumeBindings();
                SampleInfoView view = this.DataSource as SampleInfoView;
                if (view != null)
                {
                    // Ends the view's large data change after bindings are back.
                    view.LargeDataSetChangeEnd();
                }
            }
            else if (e.Command is CmdIcpSetSampleNameAttributes)
            {
                // Repaint only; bindings and the view are untouched.
                this.Invalidate();
            }
            else if (e.Command is CmdIcpSetISTD)
            {
                // Rebuilds the caption, since the ISTD shown there may have changed.
                this.VerifyAnalyteInfoHeader();
            }
            else if (e.Command is CmdIcpManuallyIntegratePeak)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// Returns at once if the band is absent. A column is reformatted when any non-empty format
        /// in the event matches its category, and at most once even if it matches several. For
        /// example, with only CpsOrCountFormat set, only count/CPS columns are updated.
        /// </summary>
        private void OnNumberFormatChanged(object sender, NumberFormatChangedEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnNumberFormat", CatEnter);
            if (!this.DisplayLayout.Bands.Exists(CalCurveSchema.SampleInfo.SampleInfoTableName))
            {
                return;
            }

            foreach (UltraGridColumn column in this.DisplayLayout.Bands[CalCurveSchema.SampleInfo.SampleInfoTableName].Columns)
            {
                string colName = column.PropertyDescriptor.Name;
                bool updateFormat = false;
                if (!string.IsNullOrEmpty(e.ConcFormat) && NumberFormats.IsConcFormatColumn(colName))
                {
                    updateFormat = true;
                }

                if (!string.IsNullOrEmpty(e.CpsOrCountFormat) && NumberFormats.IsCpsOrCountFormatColumn(colName))
                {
                    updateFormat = true;
                }

                if (!string.IsNullOrEmpty(e.ISTDRatioFormat) && NumberFormats.IsISTDRatioFormatColumn(colName))
                {
                    updateFormat = true;
                }

                if (updateFormat)
                {
                    this.Config.UpdateColumnFormat(column);
                }
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnNumberFormat", CatFinish);
        }

        /// <summary>
        /// Header first, then repaint, so the new caption is drawn together with the cells.
        /// </summary>
        private void OnCompoundKeyChange(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnComoundKeyChange", CatEnter);
            this.VerifyAnalyteInfoHeader();
            this.Invalidate();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnComoundKeyChange", CatFinish);
        }

        /// <summary>
        /// Same as a compound change: rebuild the caption, then repaint.
        /// </summary>
        private void OnNavigateChange(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnNavigateChamge", CatEnter);
            this.VerifyAnalyteInfoHeader();
            this.Invalidate();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnNavigateChange", CatFinish);
        }

        /// <summary>
        /// A newly applied method can change both the analyte/ISTD caption and the response column
        /// captions.
        /// </summary>
        private void OnApplyMethodEnded(object sender, ApplyMethodEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnApplyMethodEnded", CatEnter);
            this.VerifyAnalyteInfoHeader();
            this.Config.ResponseCaptionConverter();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnApplyMethodEnded", CatFinish);
        }

        private void OnBatchOpenAccomplished(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchOpenAccomplished", CatEnter);
            //when open a Quant batch, the rows would be auto filtered. Here reseting the filtering.
            this.Config.ResponseCaptionConverter();
            this.SetupFilters();
            this.RefreshFilters();
            this.VerifyAnalyteInfoHeader();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchOpenAccomplished", CatFinish);
        }
        
        /// <summary>
        /// VerifyAnalyteInfoHeader returns early on any tab other than FullQuant, so only that tab
        /// changes the caption.
        /// </summary>
        private void OnWorktableTabChange(object sender, ChangeWorktableTabEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnWorktableTabChange", CatEnter);
            this.VerifyAnalyteInfoHeader();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnWorktableTabChange", CatFinish);
        }

        /// <summary>
        /// Rebuilds the sample-info group caption from the analyte and its ISTD. It does nothing
        /// unless the band and its group exist and the current tab is WorktableTabKey.FullQuant.
        /// </summary>
        private void VerifyAnalyteInfoHeader()
        {
            if (!this.DisplayLayout.Bands.Exists(CalCurveSchema.SampleInfo.SampleInfoTableName) ||
                !this.DisplayLayout.Bands[CalCurveSchema.SampleInfo.SampleInfoTableName].Groups.Exists(CalCurveSchema.SampleInfo.SampleInfoTableName))
            {
                return;
            }

            // Needs m_dataNavigator to be set, which is why SetDataNavigator must come first.
            if (m_dataNavigator.CurrentTab != WorktableTabKey.FullQuant)
            {
                return;
            }

            string analyteDisplay = m_dataNavigator.CompoundKey.ToString(WorktableTabKey.FullQuant);
            string istdDisplay = string.Empty;
            QuantitationDataSet.TargetCompoundRow istdRow = this.m_dataNavigator.CurrentIstdRow;
            bool hasISTD = false;

            // Three cases: an ISTD row gives its own key; with none, a compound whose ISTDMZ
            // equals the VIS name gets a virtual ISTD key; otherwise there is no ISTD and the
            // caption uses the format without one.
            CompoundKey key = new CompoundKey();
            if (istdRow != null)
            {
                key = new CompoundKey(istdRow);
                hasISTD = true;
            }
            else
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = m_dataNavigator.CurrentCompoundRow;
                if (compoundRow != null &&
                    !compoundRow.IsISTDMZNull() &&
                    compoundRow.ISTDMZ == VirtualISTD.VIS.ToString())
                {
                    key = CompoundKey.CreateVISCompoundKey(compoundRow);
                    hasISTD = true;
                }
            }

            if (hasISTD)
            {
                istdDisplay = key.DisplayElementString;
            }

            UltraGridGroup group = this.DisplayLayout.Bands[CalCurveSchema.SampleInfo.SampleInfoTableName].Groups[CalCurveSchema.SampleInfo.SampleInfoTableName];
            // The caption is reset to its base text on every call, so repeated calls never pile up
            // analyte text.
            group.Header.Caption = GridConfiguration.GetColumnGroupCaption(CalCurveSchema.SampleInfo.SampleInfoTableName);
            // With an empty analyte string only the base caption remains.
            if (!string.IsNullOrEmpty(analyteDisplay))
            {
                StringBuilder format;
                if (hasISTD)
                {
                    format = new StringBuilder(Resources.Format_AnalyteInfoHeader);
                }
                else
                {
                    format = new StringBuilder(Resources.Format_AnalyteInfoHeaderWOIstd);
                }

                // Placeholders are replaced in the chosen template, and the result is appended to
                // the base caption. For example, a template "$(Analyte) / $(ISTD)" with analyte
                // "A" and ISTD "B" appends "A / B".
                format.Replace("$(Analyte)", analyteDisplay);
                if (hasISTD)
                {
                    format.Replace("$(ISTD)", istdDisplay);
                }
                group.Header.Caption = group.Header.Caption + format.ToString();
            }
        }
        #endregion
        #region  override GridControlBase
        /// <summary>
        /// Base layout runs first. The view initializes, stored calibration widths are applied when
        /// a width source exists, and the filters are rebuilt and refreshed before the creation
        /// filter is set. The finally block clears the initialization flag even if a step throws.
        /// </summary>
        protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            base.OnInitializeLayout(e);
            try
            {
                this.m_initilizing = true;
                SampleInfoView view = this.DataSource as SampleInfoView;
                if (view != null)
                {
                    view.Initialize();
                    if (this.ReInitialized)
                    {
                        this.ColumnWidthSuitableFor();
                    }
                    this.SetupFilters();
                    this.RefreshFilters();
                    this.CreationFilter = new SizeCalcFilter();
                }
            }
            finally
            {
                this.m_initilizing = false;
            }
        }

        /// <summary>
        /// True only while OnInitializeLayout is working.
        /// </summary>
        internal bool IsSmapleInfoTableInit
        {
            get { return m_initilizing; }
        }

        /// <summary>
        /// True once ColumnWidthSuitableFor(grid) has stored a width source, and false again after
        /// it is called with null.
        /// </summary>
        internal bool ReInitialized
        {
            get
            {
                return this.m_keyColumnDict != null;
            }
        }

        /// <summary>
        /// Reacts only to the right button. The hit element's ancestors are tested in order: cell,
        /// then header, then row selector. The first match decides the band and column names. A
        /// band or group header or a row selector gives a band with a null column; no match gives
        /// both null. The names are recorded before the popup is looked up, so they are set even
        /// when no CalibrationGrid parent or menu tool is found.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            
            if (MouseButtons.Right != e.Button)
            {
                return;
            }

            this.Focus();
            Point p = new Point(e.X, e.Y);
            UIElement element = this.DisplayLayout.UIElement.ElementFromPoint(p);

            if (element == null)
            {
                return;
            }

            string bandName = null;
            string columnName = null;

            UIElement controlElement = null;
            if ((controlElement = element.GetAncestor(typeof(CellUIElement))) != null)
            {
                CellUIElement ce_element = (CellUIElement)controlElement;
                bandName = ce_element.Cell.Band.Key;
                columnName = ce_element.Cell.Column.Key;
            }
            else if ((controlElement = element.GetAncestor(typeof(HeaderUIElement))) != null)
            {
                HeaderUIElement he_element = (HeaderUIElement)controlElement;
                ISelectableItem gridItem = he_element.SelectableItem;
                if (gridItem is ColumnHeader)
                {
                    ColumnHeader hb_element = (ColumnHeader)gridItem;
                    bandName = hb_element.Column.Band.Key;
                    columnName = hb_element.Column.Key;
                }
                else if (gridItem is BandHeader)
                {
                    BandHeader hb_element = (BandHeader)gridItem;
                    bandName = hb_element.Band.Key;
                }
                else if (gridItem is GroupHeader)
                {
                    GroupHeader hb_element = (GroupHeader)gridItem;
                    bandName = hb_element.Band.Key;
                }
            }
            else if ((controlElement = element.GetAncestor(typeof(RowSelectorUIElement))) != null)
            {
                RowSelectorUIElement rse_element = (RowSelectorUIElement)controlElement;
                bandName = rse_element.Row.Band.Key;
            }

            this.m_lastRawBandName = bandName;
            this.m_lastRawColumnName = columnName;

            string toolName = "ContextMenu.CalCurve.SampleInfoTable";
            CalibrationGrid parent = this.GetParent();
            if (parent == null)
            {
                return;
            }

            ToolbarsManagerBase manager = parent.ToolbarsManager;
            IPopupMenuToolState tool = manager != null ? manager.GetTool(toolName) as IPopupMenuToolState : null;
            if (tool != null)
            {
                tool.ShowPopupMenu();
            }
        }

        /// <summary>
        /// Walks up the parent chain and returns the nearest CalibrationGrid, or null when there is
        /// none.
        /// </summary>
        private CalibrationGrid GetParent()
        {
            Control control = this.Parent;
            while (control != null)
            {
                if (control is CalibrationGrid)
                {
                    return (CalibrationGrid)control;
                }
                control = control.Parent;
            }

            return null;
        }

        /// <summary>
        /// Cell drawing for this grid goes through SampleInfoDrawFilter.
        /// </summary>
        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            return new SampleInfoDrawFilter(this);
        }

        /// <summary>
        /// Returns true when a tooltip applies, starting with whatever the base class shows. In the
        /// DetectorMode column the text is the localized detector mode of the current compound.
        /// Otherwise it is the text of the first clipped child editor. A new balloon is shown only
        /// when the cell differs from the last tooltip cell, but true is returned whenever there is
        /// text.
        /// </summary>
        protected override bool ShowTooltip(UIElement element)
        {
            if (base.ShowTooltip(element))
            {
                return true;
            }

            CellUIElement cell_element = element as CellUIElement;
            if (cell_element == null)
            {
                // If no cell ancestor exists the cast yields null and the method returns false
                // below.
                cell_element = (CellUIElement)element.GetAncestor(typeof(CellUIElement));
            }
            if (cell_element == null)
            {
                return false;
            }

            Image toolTipImage = null;
            string toolTipText = null;
            string toolTipTitle = null;

            UltraGridCell cell = cell_element.Cell;
            ToolTipDisplayStyle toolTipDisplayStyle = ToolTipDisplayStyle.BalloonTip;

            if (cell.Column.PropertyDescriptor.Name == CalCurveSchema.SampleInfo.DetectorMode)
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = this.DataNavigator.CurrentCompoundRow;
                if (compoundRow != null && !compoundRow.IsDetectorModeNull())
                {
                    try
                    {
                        // A value that does not parse as DetectorMode is swallowed, leaving the
                        // text null so the clipped-text path runs instead.
                        Agilent.MassMelvavelmetry.Icpms.DetectorMode detectorMode = (DetectorMode)Enum.Parse(typeof(DetectorMode), compoundRow.DetectorMode);
                        toolTipText = EnumUtils.LocalizeEnumString(detectorMode);
                    }
                    catch { }
                }
            }

            if (toolTipText == null || toolTipText.Length == 0)
            {
                for (int j = 0; j < cell_element.ChildElements.Count; j++)
                {
                    // check the child elements, only show the tip if the data is
                    // being clipped
                    //
                    EmbeddableUIElementBase childElement = cell_element.ChildElements[j]
                        as EmbeddableUIElementBase;

                    // Fully visible data gives no tooltip; only clipped content does.
                    if (childElement != null && !childElement.IsDataFullyVisible)
                    {
                        // see if we can get the internal text
                        EmbeddableEditorBase verifierObject = childElement.Editor;
                        EmbeddableEditorOwnerBase editorOwner = childElement.Owner;
                        object cellValue = editorOwner.GetValue(childElement.OwnerContext);

                        // set the tooltip 
                        //
                        toolTipText = verifierObject.DataValueToText(cellValue, editorOwner, childElement.OwnerContext);
                        break;
                    }
                }
            }

            if (null != toolTipText && 0 < toolTipText.Length)
            {
                if (!ReferenceEquals(cell_element, this.ToolTipElement))
                {
                    this.ToolTipElement = cell_element;
                    Infragistics.Win.ToolTip toolTip = this.TooltipTool;

                    Rectangle r = this.RectangleToScreen(cell_element.Rect);
                    Point location = r.Location;
                    // The balloon is anchored at the horizontal middle of the cell's top edge in
                    // screen coordinates. For example, a cell spanning Left 100 to Right 180 gives
                    // X = 140.
                    location.X = (r.Left + r.Right) / 2;
                    //You have to hide the Tooltip before you can change its properties.
                    toolTip.Hide();
                    // A zero auto-pop delay with a fixed initial delay; the values are set after
                    // the Hide above.
                    toolTip.AutoPopDelay = 0;
                    toolTip.InitialDelay = CoreGridControl.s_tooltipInitialDelay;//set as defaut value
                    toolTip.DisplayStyle = toolTipDisplayStyle;
                    toolTip.DisplayShadow = true;
                    toolTip.ToolTipText = toolTipText;
                    toolTip.ToolTipTitle = toolTipTitle;
                    toolTip.ToolTipImage = ToolTipImage.Info;
                    toolTip.CustomToolTipImage = toolTipImage;

                    toolTip.Show(location, Screen.GetBounds(this).Width, true, true, false, this.RectangleToScreen(cell_element.Rect), false, true);
                }
                return true;
            }
            return false;
        }
        #endregion

        #region Util Methods
        /// <summary>
        /// Mirrors resizes made in the calibration grid. Only Sized changes count. Each resized key
        /// is mapped to a sample-info key, and matching columns copy the width. The CurrentSample
        /// column instead takes the sum of three calibration columns, which requires the sender to
        /// be a CalibrationGridControl.
        /// </summary>
        internal void OnAfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
        {
            if (e.PosChanged == PosChanged.Sized)
            {
                Dictionary<string, ColumnHeader> keyColumn = new Dictionary<string, ColumnHeader>();
                foreach (ColumnHeader ch in e.ColumnHeaders)
                {
                    // Dictionary.Add throws if two headers share a column key.
                    keyColumn.Add(ch.Column.Key, ch);
                }

                UltraGridBand b = this.DisplayLayout.Bands[CalCurveSchema.SampleInfo.SampleInfoTableName];
                foreach (string key in keyColumn.Keys)
                {
                    string columnKey = GetSampleInfoColumnKeyFrom(key);
                    if (b.Columns.Exists(columnKey))
                    {
                        UltraGridColumn ugc = b.Columns[columnKey];
                        if (columnKey == "CurrentSample")
                        {
                            CalibrationGridControl cgc = (CalibrationGridControl)sender;
                            this.SetCurrentSampleWidth(cgc, ugc);
                        }
                        else
                        {
                            ugc.Width = keyColumn[key].Column.Width;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Three calibration columns fold into CurrentSample and a few others are renamed; any
        /// other name comes back unchanged. For example, "Rjct" becomes "CurrentSample", while a
        /// name with no mapping stays as it is.
        /// </summary>
        private static string GetSampleInfoColumnKeyFrom(string columnName)
        {
            string gridKey = columnName;
            if (columnName == "LevelNameWrapper" || columnName == "Rjct" || columnName == "LevelConcentrationWrapper")
            {
                gridKey = "CurrentSample";
            }
            else if (columnName == Schema.Calibration.CalculatedConc)
            {
                gridKey = "CalculatedConcentration";
            }
            else if (columnName == SchemaConsts.CalibrationLevelResponse)
            {
                gridKey = CalCurveSchema.SampleInfo.AverageRawCountOrCPS;
            }
            else if (columnName == ResponseFactorPropertyDescriptor.ColName)
            {
                gridKey = "Ratio";
            }
            else if (columnName == CalibrationDetectorModePropertyDescriptor.ColName)
            {
                gridKey = CalCurveSchema.SampleInfo.DetectorMode;
            }
            else if (columnName == Schema.Calibration.LevelRSD)
            {
                gridKey = "ConcentrationRSD";
            }

            return gridKey;
        }

        /// <summary>
        /// Sums the widths of whichever of the three calibration columns exist; a missing one adds
        /// 0. For example, widths 80, 20 and 100 give 200.
        /// </summary>
        private void SetCurrentSampleWidth(CalibrationGridControl cgc, UltraGridColumn ugc)
        {
            int finalWidth = 0;
            UltraGridBand calibrationBand = cgc.DisplayLayout.Bands[Schema.Calibration.CalibrationTableName];
            if (calibrationBand.Columns.Exists("LevelNameWrapper"))
            {
                finalWidth = finalWidth + calibrationBand.Columns["LevelNameWrapper"].Width;
            }
            if (calibrationBand.Columns.Exists("Rjct"))
            {
                finalWidth = finalWidth + calibrationBand.Columns["Rjct"].Width;
            }
            if (calibrationBand.Columns.Exists("LevelConcentrationWrapper"))
            {
                finalWidth = finalWidth + calibrationBand.Columns["LevelConcentrationWrapper"].Width;
            }

            ugc.Width = finalWidth;
        }

        /// <summary>
        /// Same sum taken from the stored map instead of a live band; it needs m_keyColumnDict to
        /// be non-null.
        /// </summary>
        private void SetCurrentSampleWidth(UltraGridColumn ugc)
        {
            int finalWidth = 0;
            if (m_keyColumnDict.ContainsKey("LevelNameWrapper"))
            {
                finalWidth = finalWidth + m_keyColumnDict["LevelNameWrapper"].Width;
            }
            if (m_keyColumnDict.ContainsKey("Rjct"))
            {
                finalWidth = finalWidth + m_keyColumnDict["Rjct"].Width;
            }
            if (m_keyColumnDict.ContainsKey("LevelConcentrationWrapper"))
            {
                finalWidth = finalWidth + m_keyColumnDict["LevelConcentrationWrapper"].Width;
            }

            ugc.Width = finalWidth;
        }

        /// <summary>
        /// Null clears the width source, so ReInitialized becomes false. Otherwise the map is
        /// rebuilt from the calibration band, keyed by property-descriptor name, and the first
        /// column wins when names repeat.
        /// </summary>
        internal void ColumnWidthSuitableFor(CalibrationGridControl grid)
        {
            if (grid == null)
            {
                if (this.m_keyColumnDict != null)
                {
                    this.m_keyColumnDict = null;
                }
                return;
            }

            this.m_keyColumnDict = new Dictionary<string, UltraGridColumn>();
            UltraGridBand b = (grid.DisplayLayout.Bands[Schema.Calibration.CalibrationTableName]);
            foreach (UltraGridColumn c in b.Columns)
            {
                if (!this.m_keyColumnDict.ContainsKey(c.PropertyDescriptor.Name))
                {
                    this.m_keyColumnDict.Add(c.PropertyDescriptor.Name, c);
                }
            }
        }

        /// <summary>
        /// Applies the stored widths to visible sample-info columns; hidden ones keep their width.
        /// OnInitializeLayout calls it only when ReInitialized, because a null map would throw
        /// here.
        /// </summary>
        private void ColumnWidthSuitableFor()
        {
            UltraGridBand b = this.DisplayLayout.Bands[CalCurveSchema.SampleInfo.SampleInfoTableName];
            foreach (string key in this.m_keyColumnDict.Keys)
            {
                string columnKey = GetSampleInfoColumnKeyFrom(key);
                if (b.Columns.Exists(columnKey))
                {
                    UltraGridColumn ugc = b.Columns[columnKey];
                    if (!ugc.Hidden)
                    {
                        // CurrentSample spans three calibration columns, so it gets their summed
                        // width instead of a one-to-one copy.
                        if (columnKey == "CurrentSample")
                        {
                            this.SetCurrentSampleWidth(ugc);
                        }
                        else
                        {
                            ugc.Width = this.m_keyColumnDict[key].Width;
                        }
                    }
                }
            }
        }
      
        /// <summary>
        /// Keeps horizontal scrolling aligned by moving this grid's active column scroll region to
        /// the position the other grid is about to scroll to.
        /// </summary>
        internal void OnBeforeColRegionScroll(object sender, BeforeColRegionScrollEventArgs e)
        {
            this.ActiveColScrollRegion.Position = e.NewState.Position;          
        }
        #endregion
    }
}
