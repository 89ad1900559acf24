/*
 * Runs the isotope-ratio worktable grid. The grid is bound to a TableViewBase data source, which
 * is a FlatView in the sample-by-compound layout. Its columns, filters and widths come from an
 * IrConfig, and its current sample and compound are kept in step with a DataNavigator.
 * SetDataNavigator must be called before most members work: it stores the navigator, subscribes to
 * the navigator's events and those of its presentation state, and applies the saved display mode.
 * Dispose unsubscribes and writes the view settings back. User edits (cell update, fill down,
 * delete) become command objects that CmdUtils runs against the navigator, and batch and analysis
 * events suspend or resume bindings and forward notifications to the table view.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Diagnostics;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;
using ToolTip = Infragistics.Win.ToolTip;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl
{
  /// <summary>
  /// Overrides the WorktableControlBase hooks for columns, sorting, navigation, tooltips and
  /// editing for the isotope-ratio tab. The base is constructed with the IsotopeRatio tab key.
  /// </summary>
  public class IrGridControl : WorktableControlBase
  {
    #region Implementation of Fields
    /// <summary>
    /// Every trace line this control writes uses one of these categories: the control's name alone,
    /// or prefixed by a bracketed tag for enter, finish, info or verbose.
    /// </summary>
    private const string CatBase = "IrGridControl";
    private const string CatEnter = "[Enter]" + CatBase;
    private const string CatFinish = "[Finish]" + CatBase;
    private const string CatInfo = "[Info]" + CatBase;
    private const string CatVerbose = "[Verbose]" + CatBase;

    /// <summary>
    /// Static whitelists built once from the FillDownColumns, PasteColumns and DeleteColumns
    /// arrays. CanWorktableFilldown, CanPasteColumn and CanDeleteColumn test a column name against
    /// them by exact string match.
    /// </summary>
    private static readonly List<string> FilldownColumnList = new List<string>(FillDownColumns);
    private static readonly List<string> PasteColumnList = new List<string>(PasteColumns);
    private static readonly List<string> DeleteColunmList = new List<string>(DeleteColumns);

    /// <summary>
    /// Changed by the TableViewMode setter and written back to WorktableConfiguration in Dispose.
    /// </summary>
    private IrTableViewMode m_tableViewMode;
    private IrDisplayMode m_displayMode;

    /// <summary>
    /// Null until SetDataNavigator runs. Most members dereference it without a null check, so the
    /// grid cannot be used before a navigator is assigned.
    /// </summary>
    private DataNavigator m_dataNavigator;
    private IrConfig m_config;
    private ToolbarsManagerBase m_toolbarsMgr;

    /// <summary>
    /// Created in the constructor and installed by SetupFilters as a filter condition on the Batch
    /// band's BatchID column, so its sample-type display flags decide which batch rows are shown.
    /// </summary>
    private SampleFilterCondition m_filterCondition;

    /// <summary>
    /// The last tab key reported by OnWorktableTabChange. MoveToDefaultSampleRow and
    /// OnRowCellActivate do nothing unless it equals IsotopeRatio.
    /// </summary>
    private WorktableTabKey m_tabKey;

    /// <summary>
    /// Cached navigator sort type, set in SetDataNavigator and OnCompoundKeySortTypeChange.
    /// OnWorktableTabChange reads it to decide whether to reset a Custom sort.
    /// </summary>
    private CompoundKeySortType m_sortType;
    /// <summary>
    /// Non-null only while StartAutoReview has its modal dialog open, which is what makes
    /// CanStartAutoReview return false during a review.
    /// </summary>
    private IrAutoReviewDialog m_autoReviewDlg;

    private bool m_singleCompoundView;
    private bool m_lockSampleColumns;
    private bool m_specifyProcessOrder;
    /// <summary>
    /// Group name of the flat column that was last activated. OnAfterCellActivate repaints only
    /// when this changes, and OnBatchFileClosed empties it so the first activation after reopening
    /// repaints.
    /// </summary>
    private string m_cacheDenomGroupName = string.Empty;

    #region Override properties
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override bool SingleCompoundView
    {
      // The value is read from WorktableConfiguration in the constructor. Assigning it throws
      // NotSupportedException, so it cannot change while the control lives.
      get { return m_singleCompoundView; }
      set { throw new NotSupportedException(); }
    }

    public override short CurrentLevelId
    {
      get
      {
        // Reads CalibrationLevelID from the data row behind the active cell. The result is -1
        // whenever the value is not a boxed short. That covers no active cell (the helper returns
        // a boxed int -1), a row without that column (DBNull) and a null value.
        object value = GetActiveRowColumnValue(SchemaConsts.CalibrationLevelID);
        if (value is short)
        {
          return (short)value;
        }
        else
        {
          return -1;
        }
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override bool DisplayAllSampleTypes
    {
      // Reads and writes the flag stored in the shared filter condition; the batch rows are
      // refiltered only when the grid's filters are next re-evaluated.
      get { return this.FilterCondition.DisplayAllSampleTypes; }
      set { this.FilterCondition.DisplayAllSampleTypes = value; }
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
      get { return m_lockSampleColumns; }
      set
      {
        // The flag is stored in every view mode, but only the sample-by-compound layout applies it
        // at once. In Hierarchical mode it takes effect when TableViewMode next switches to
        // SampleByCompoundTable, which copies it into UseFixedHeaders.
        m_lockSampleColumns = value;
        if (this.TableViewMode == IrTableViewMode.SampleByCompoundTable)
        {
          foreach (UltraGridBand band in this.DisplayLayout.Bands)
          {
            foreach (UltraGridGroup group in band.Groups)
            {
              // Only the first group keyed with the batch table name in each band is fixed or
              // released. The break leaves the group loop for that band only.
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

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override bool SpecifyProcessOrder
    {
      get { return m_specifyProcessOrder; }
      set
      {
        // Switching process order on replaces every sort column with a single ascending one.
        // Switching it off leaves the current sort in place and only restores multi-column sorting
        // by header click.
        m_specifyProcessOrder = value;
        UltraGridBand band = this.DisplayLayout.Bands[SchemaConsts.BatchTableName];
        if (m_specifyProcessOrder)
        {
          
          try
          {
            // The inherited m_isSpecifying flag is held true only while the sort columns are
            // rebuilt. The finally block lowers it even if sorting throws.
            m_isSpecifying = true;
            band.SortedColumns.Clear();
            // ProcessOrder is used when the base accepts the current batch rows for a
            // process-order sort; otherwise acquisition date and time is used. The false argument
            // asks for ascending order.
            if (base.CanSpecificOrderSort(m_dataNavigator.GetBatchRows().ToArray()))
            {
              band.SortedColumns.Add(Batch.ProcessOrder, false);
            }
            else
            {
              band.SortedColumns.Add(Batch.AcqDateTime, false);
            }
          }
          finally
          {
            m_isSpecifying = false;
          }
         
          // With process order on, a header click selects the column instead of sorting it, so a
          // click cannot replace the chosen order.
          this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
        }
        else
        {
          this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
        }
        // Runs in both branches, so rows are refiltered after every change of the flag.
        this.DisplayLayout.RefreshFilters();
      }
    }

    public override bool CanStartAutoReview
    {
      // A review can start only when none is open and the navigator's presentation state is not
      // editing a method.
      get { return m_autoReviewDlg == null && !m_dataNavigator.PresentationState.EditingMethod; }
    }

    /// <summary>
    /// Checks first that there is a next compound, or a next sample when reviewing samples. If
    /// there is none, it shows an information message and returns without opening the dialog.
    /// </summary>
    public override void StartAutoReview(bool reviewCompounds)
    {
      if (reviewCompounds)
      {
        if (!m_dataNavigator.HasNextCompoundKey())
        {
          UiUtilities.ShowMessage(
            this,
            Properties.Resources.Msg_AutoReviewReachedLastCompoundSelectCompound,
            null,
            MessageBoxButtons.OK,
            MessageBoxIcon.Information
            );
          return;
        }
      }
      else
      {
        if (!HasNextSample)
        {
          UiUtilities.ShowMessage(
            this,
            Properties.Resources.Msg_AutoReviewReachedLastPleaseSelectSample,
            null,
            MessageBoxButtons.OK,
            MessageBoxIcon.Information
            );
          return;
        }
      }
      // The field is set before the modal ShowDialog call and cleared after disposal, so
      // CanStartAutoReview reports false for exactly as long as the dialog is open.
      m_autoReviewDlg = new IrAutoReviewDialog(reviewCompounds);
      m_autoReviewDlg.Grid = this;
      m_autoReviewDlg.ShowDialog(this);
      m_autoReviewDlg.Dispose();
      m_autoReviewDlg = null;
    }

    /// <summary>
    /// On the isotope-ratio tab, moves the navigator to the first row the navigator returns for the
    /// batch. It does nothing for an empty batch or when that sample is already current.
    /// </summary>
    protected override void MoveToDefaultSampleRow()
    {
      if (m_tabKey != WorktableTabKey.IsotopeRatio)
      {
        return;
      }
      
      List<QuantitationDataSet.BatchRow> batchRows = m_dataNavigator.GetBatchRows();
      if (batchRows.Count == 0)
      {
        return;
      }

      if (m_dataNavigator.SampleId == batchRows[0].SampleID)
      {
        return;
      }
      m_dataNavigator.NavigateSample(batchRows[0].SampleID);
    }

    public override GridConfigBase ConfigBase
    {
      get { return this.Config; }
    }

    public override string CurrentDisplayMode
    {
      get { return this.DisplayMode.ToString(); }
    }

    /// <summary>
    /// A new list holding only the Disabled column is built on each call, so callers may change the
    /// result freely.
    /// </summary>
    public override List<string> FixedBatchColumns
    {
      get
      {
        List<string> list = new List<string>();
        list.Add(Batch.Disabled);
        return list;
      }
    }

    /// <summary>
    /// These column and category checks forward to the isotope-ratio rules in
    /// WorktableConfiguration; IsDetailCategory always asks about the Detail display mode.
    /// </summary>
    public override bool IsAnalysisMatchedColumn(string relation, string columnName, string analysisMode)
    {
      return WorktableConfiguration.IsIRAnalysisMatchedColumn(relation, columnName, analysisMode);
    }

    public override bool IsAddedColumn(string relation, string columnName, string dispalyMode)
    {
      return WorktableConfiguration.IsIRAddedColumn(relation, columnName, dispalyMode);
    }

    public override bool IsDetailCategory(string relation, string column)
    {
      return WorktableConfiguration.IsIRDisplayModeCategory(relation, column, IrDisplayMode.Detail.ToString());
    }

    /// <summary>
    /// For each band in the config, hides every visible column that is not an added column for the
    /// current display mode. Afterwards it puts Disabled back at position 1 when the band contains
    /// it, so the Disabled column stays shown even if the added-column check rejected it.
    /// </summary>
    public override void HiddenAddedUnmatchedColumns()
    {
      foreach (string bandName in m_config.BandNames)
      {
        BandConfig band = m_config[bandName];
        foreach (string columnName in band.GetVisibleColumnNames())
        {
          if (!IsAddedColumn(bandName, columnName, CurrentDisplayMode))
          {
            band.HideColumn(columnName);
          }
        }

        if (band.Contains(Batch.Disabled))
        {
          band.ShowColumn(Batch.Disabled, 1);
        }
      }
    }

    protected override CompoundKeySortType CurrentCompoundKeySortType
    {
      get { return m_dataNavigator.CompoundKeySortType; }
    }

    /// <summary>
    /// With process order on, assigning the property to itself re-runs its setter, which rebuilds
    /// the ProcessOrder or AcqDateTime sort instead of the base reset.
    /// </summary>
    public override void ResetSort()
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - ResetSort", CatEnter);
      if (this.SpecifyProcessOrder)
      {
        this.SpecifyProcessOrder = this.SpecifyProcessOrder;
      }
      else
      {
        base.ResetSort();
      }
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - ResetSort", CatFinish);
    }

    public override void ScrollToCurrentElement()
    {
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.ScrollToCurrentElement();
      }
    }

    /// <summary>
    /// In single-compound view the result is a one-element array holding the navigator's current
    /// key. Otherwise it is the navigator's filtered compound list.
    /// </summary>
    public override CompoundKey[] GetDisplayedCompoundKeys()
    {
      if (!this.m_singleCompoundView)
      {
        return m_dataNavigator.GetFilteredCompounds();
      }

      CompoundKey[] keys = new CompoundKey[1];
      keys[0] = m_dataNavigator.CompoundKey;
      return keys;
    }

    /// <summary>
    /// No batch row is reported as an outlier match on this tab, whatever the arguments.
    /// </summary>
    public override bool CheckOutlierMatchedRow(QuantitationDataSet.BatchRow batchRow, bool qcCheckOn, CompoundKey[] displayedKeys)
    {
      return false;
    }

    /// <summary>
    /// The getter forwards CanGroupByStyle and the setter ignores its value, so group-by style
    /// cannot be switched from outside.
    /// </summary>
    public override bool GroupByStyle
    {
      get { return this.CanGroupByStyle; }
      set { }
    }

     /// <summary>
     /// The isotope-ratio tab reports no internal-standard data.
     /// </summary>
     public override bool HasISTD
     {
         get
         {
             return false;
         }
     }
    #endregion

    protected override GridConfigBase WorktableConfigBase
    {
      get
      {
        return this.Config;
      }
    }

    #region Constructor Destructor

    /// <summary>
    /// Cell tips built into the grid are hidden; ShowTooltip draws its own tooltip for cells whose
    /// text does not fit. The filter condition and config are created here, but the navigator is
    /// not yet known.
    /// </summary>
    public IrGridControl()
      : base(WorktableTabKey.IsotopeRatio)
    {
      InitializeComponent();

      this.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;
      m_filterCondition = new SampleFilterCondition(this);
      m_config = new IrConfig(this);

      // Single-compound view and the sample-column lock start from the stored configuration. The
      // single-compound flag cannot change afterwards.
      this.m_singleCompoundView = WorktableConfiguration.IrSingleCompoundView;
      this.m_lockSampleColumns = WorktableConfiguration.IrFixSampleColumns;
    }

    ~IrGridControl()
    {
    }

    /// <summary>
    /// The view mode, display mode, column-lock and process-order settings are written to
    /// WorktableConfiguration before the disposing flag is tested, so this happens on both dispose
    /// paths.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      WorktableConfiguration.IrTableViewMode = this.m_tableViewMode.ToString();
      WorktableConfiguration.IrDisplayMode = this.m_displayMode.ToString();
      WorktableConfiguration.IrFixSampleColumns = m_lockSampleColumns;
      WorktableConfiguration.SpecifyProcessOrder = m_specifyProcessOrder;
      if (disposing)
      {
        // remove the source from being rendered to avoid exception 
        // (as in Dispose() not all layouts may be already closed ...)

        if (this.DataSource is System.IDisposable)
        {
          System.IDisposable disposable = this.DataSource as IDisposable;
          this.DataSource = null;
          disposable.Dispose();
          //dispose is exception-safe, so it is ok to nullify binding
        }

        if (m_config != null)
        {
          // The config is saved to its file before it is disposed. The field is then cleared, so
          // the later checks in this method see null.
          m_config.SaveToConfigFile();
          m_config.Dispose();
          m_config = null;
        }

        if (m_dataNavigator != null)
        {
          // Handlers are removed while the navigator reference is still set, because
          // ConnectEventHandlers(false) dereferences it. Clearing the field first would throw.
          this.ConnectEventHandlers(false);
          m_dataNavigator = null;
        }

        if (m_toolbarsMgr != null)
        {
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
    #endregion

    public DataNavigator DataNavigator
    {
      get { return m_dataNavigator; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IrTableViewMode TableViewMode
    {
      // Switching to SampleByCompoundTable creates a new FlatView only when there is no table view
      // or the current one is not flat. In that case visible columns are reset to the generated
      // set, the view is bound and notified, and filters are refreshed. Hierarchical mode keeps
      // the current data source and only changes the band layout.
      get { return m_tableViewMode; }
      set
      {
        bool compoundChange = false;

        m_tableViewMode = value;
        // The current sample is captured before any rebinding so it can be selected again once the
        // new data source is in place.
        short sampleID = m_dataNavigator.SampleId;
        TableViewBase newTableView = null;
        TableViewBase tableView = this.DataSource as TableViewBase;
        switch (value)
        {
          case IrTableViewMode.SampleByCompoundTable:
            if (tableView == null || (tableView != null && !tableView.IsFlat))
            {
              newTableView = new FlatView(this);
            }
            break;
        }

        if (newTableView != null)
        {
          m_config.ReadVisibleColumns(true); // Reset to auto generated
          this.DataSource = newTableView;
          newTableView.OnTableViewChanged();

          this.RefreshFilters();
        }
        switch (value)
        {
          case IrTableViewMode.SampleByCompoundTable:
            this.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            // The sample-column lock is applied here, because LockSampleColumns only touches
            // headers while this mode is active. Hierarchical layout never uses fixed headers.
            this.DisplayLayout.UseFixedHeaders = m_lockSampleColumns;
            break;
          case IrTableViewMode.Hierarchical:
            this.DisplayLayout.ViewStyle = ViewStyle.MultiBand;
            this.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
            this.DisplayLayout.UseFixedHeaders = false;
            break;
        }

        // The old view is disposed only when it was actually replaced; a reused flat view stays
        // bound.
        if (tableView != null && !ReferenceEquals(tableView, this.DataSource))
        {
          tableView.Dispose();
        }

        // Navigating back to the captured sample restores the navigator's selection after the grid
        // has been rebound.
        m_dataNavigator.NavigateSample(sampleID);
        if (compoundChange && sampleID >= 0)
        {
          this.ExpandRow(sampleID);
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public IrDisplayMode DisplayMode
    {
      get { return m_displayMode; }
      set
      {
        // Only Default is handled. Any other value leaves the mode and the layout unchanged.
        if (value == IrDisplayMode.Default)
        {
          // The view mode is forced first so the data source is a flat view before the default
          // config is set, the table view is told about the new columns, and the config is applied
          // to the grid.
          this.TableViewMode = IrTableViewMode.SampleByCompoundTable;
          m_displayMode = value;
          // Apply Configs
          TableViewBase table = this.DataSource as TableViewBase;
          m_config.SetDefault(true);
          if (table != null)
          {
            table.OnDisplayColumnChanged();
          }
          m_config.ApplyTo(this);
          // Filters are reinstalled after ApplyTo, which can rebuild bands and columns, and column
          // widths are set last.
          this.SetupFilters();
          // setting column width
          table.SetColumnsWidth(true);
        }
      }
    }

    public ToolbarsManagerBase ToolbarsManager
    {
      set { m_toolbarsMgr = value; }
    }

    /// <summary>
    /// Returns a boxed int -1 when there is no active cell, and DBNull when the underlying row
    /// lacks the column. Otherwise it returns the row's stored value.
    /// </summary>
    private object GetActiveRowColumnValue(string columnName)
    {
      UltraGridCell cell = this.ActiveCell;
      if (cell == null)
      {
        return -1;
      }

      DataRow row = null; 
      // For flat-table columns the descriptor works out which DataRow supplies the cell's value.
      // Other columns take the row straight from the DataRowView the grid row is bound to.
      if (cell.Column.PropertyDescriptor is FlatTablePropertyDescriptor)
      {
        FlatTablePropertyDescriptor descriptor = (FlatTablePropertyDescriptor)cell.Column.PropertyDescriptor;
        row = descriptor.GetRow(cell.Row.ListObject as DataRowView);
      }
      else
      {
        DataRowView rowView = cell.Row.ListObject as DataRowView;
        row = rowView.Row;
      }

      if (row != null && row.Table.Columns.Contains(columnName))
      {
        return row[columnName];
      }
      return DBNull.Value;
    }

    internal IrConfig Config
    {
      get { return m_config; }
    }

    internal SampleFilterCondition FilterCondition
    {
      get { return m_filterCondition; }
    }

    /// <summary>
    /// The navigator is stored before handlers are connected and before DisplayMode is assigned,
    /// because the TableViewMode setter reached from there reads the navigator's SampleId.
    /// </summary>
    public void SetDataNavigator(DataNavigator navigator)
    {
      m_dataNavigator = navigator;
      m_config.SetDefault(true);
      this.ConnectEventHandlers(true);

      string displayMode = WorktableConfiguration.IrDisplayMode;
      IrDisplayMode mode = IrDisplayMode.Default;
      // A stored name that Enum.Parse cannot read falls back to Default. For example, "Default"
      // parses directly, while "xyz" throws ArgumentException and ends up as Default.
      if (displayMode != null)
      {
        try
        {
          mode = (IrDisplayMode)(System.Enum.Parse(typeof(IrDisplayMode), displayMode));
        }
        catch (ArgumentException)
        {
          mode = IrDisplayMode.Default;
        }
      }
      this.DisplayMode = mode;
      // The process-order flag goes straight into the field without running its setter. The sort
      // itself is applied when OnBatchOpenAccomplished assigns the property.
      m_specifyProcessOrder = WorktableConfiguration.SpecifyProcessOrder;
      m_sortType = m_dataNavigator.CompoundKeySortType;
    }

    public override void AutoFitColumns(bool forceAll)
    {
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.AutoFitColumns(forceAll);
      }
    }

    /// <summary>
    /// Connecting and disconnecting touch the same 25 events in the same order, and any new handler
    /// has to be added to both branches. Removing with a new delegate instance works because
    /// delegate equality compares target and method.
    /// </summary>
    private void ConnectEventHandlers(bool connect)
    {
      #region Connect
      if (connect)
      {
        m_dataNavigator.NavigateChange += new EventHandler(this.OnNavigateChange);
        m_dataNavigator.CompoundKeyChange += new EventHandler(this.OnCompoundKeyChange);
        m_dataNavigator.TuneStepFilterChange += new EventHandler(OnTuneStepFilterChange);
        m_dataNavigator.PresentationState.BatchOpenAccomplished += new EventHandler(this.OnBatchOpenAccomplished);
        m_dataNavigator.PresentationState.BatchFileOpening += new EventHandler(this.OnBatchFileOpening);
        m_dataNavigator.PresentationState.BatchFileClosing += new EventHandler(this.OnBatchFileClosing);
        m_dataNavigator.PresentationState.BatchFileClosed += new EventHandler(this.OnBatchFileClosed);
        m_dataNavigator.PresentationState.ApplyMethodStarted += new ApplyMethodEventHandler(this.OnApplyMethodStarted);
        m_dataNavigator.PresentationState.ApplyMethodEnded += new ApplyMethodEventHandler(this.OnApplyMethodEnded);
        m_dataNavigator.PresentationState.AddSamplesStart += new EventHandler(this.OnAddsamplesStart);
        m_dataNavigator.PresentationState.AddSamplesEnd += new EventHandler(this.OnAddSamplesEnd);
        m_dataNavigator.PresentationState.Context.AnalysisStart += new AnalysisEventHandler(this.OnAnalysisStart);
        m_dataNavigator.PresentationState.Context.AnalysisEnd += new AnalysisEventHandler(this.OnAnalysisEnd);
        m_dataNavigator.MoveSamples += new EventHandler<MoveSamplesEventArgs>(this.OnMoveSamples);
        m_dataNavigator.PresentationState.Context.CommandStart += new CommandEventHandler(this.OnCommandStart);
        m_dataNavigator.PresentationState.Context.CommandEnd += new CommandEventHandler(this.OnCommandEnd);
        m_dataNavigator.PresentationState.MethodEditingEnding += new EventHandler(OnMethodEditingEnding);
        m_dataNavigator.WorktableTabChange += new EventHandler<ChangeWorktableTabEventArgs>(OnWorktableTabChange);
        m_dataNavigator.PresentationState.StartScript += new EventHandler(OnStartScript);
        m_dataNavigator.PresentationState.EndScript += new EventHandler(OnEndScript);
        m_dataNavigator.CompoundKeySortTypeChange += new EventHandler(OnCompoundKeySortTypeChange);
        m_dataNavigator.PresentationState.RegistSampleTypeChanged += new EventHandler<RegistSampleTypeChangedEventArgs>(OnRegistSampleTypeChanged);
        m_dataNavigator.PresentationState.ValidateBatchTable += new EventHandler(this.OnValidateBatchTable);
        m_dataNavigator.PresentationState.NumberFormatChanged += new EventHandler<NumberFormatChangedEventArgs>(OnNumberFormatChanged);
        m_dataNavigator.PresentationState.BatchAnalysisModeChanged += new EventHandler<AnalysisModeChangeEventArgs>(OnBatchAnalysisModeChanged);
      }
      #endregion
      #region Disconnect
      else
      {
        m_dataNavigator.NavigateChange -= new EventHandler(this.OnNavigateChange);
        m_dataNavigator.CompoundKeyChange -= new EventHandler(this.OnCompoundKeyChange);
        m_dataNavigator.TuneStepFilterChange -= new EventHandler(OnTuneStepFilterChange);
        m_dataNavigator.PresentationState.BatchOpenAccomplished -= new EventHandler(this.OnBatchOpenAccomplished);
        m_dataNavigator.PresentationState.BatchFileOpening -= new EventHandler(this.OnBatchFileOpening);
        m_dataNavigator.PresentationState.BatchFileClosing -= new EventHandler(this.OnBatchFileClosing);
        m_dataNavigator.PresentationState.BatchFileClosed -= new EventHandler(this.OnBatchFileClosed);
        m_dataNavigator.PresentationState.ApplyMethodStarted -= new ApplyMethodEventHandler(this.OnApplyMethodStarted);
        m_dataNavigator.PresentationState.ApplyMethodEnded -= new ApplyMethodEventHandler(this.OnApplyMethodEnded);
        m_dataNavigator.PresentationState.AddSamplesStart -= new EventHandler(this.OnAddsamplesStart);
        m_dataNavigator.PresentationState.AddSamplesEnd -= new EventHandler(this.OnAddSamplesEnd);
        m_dataNavigator.PresentationState.Context.AnalysisStart -= new AnalysisEventHandler(this.OnAnalysisStart);
        m_dataNavigator.PresentationState.Context.AnalysisEnd -= new AnalysisEventHandler(this.OnAnalysisEnd);
        m_dataNavigator.MoveSamples -= new EventHandler<MoveSamplesEventArgs>(this.OnMoveSamples);
        m_dataNavigator.PresentationState.Context.CommandStart -= new CommandEventHandler(this.OnCommandStart);
        m_dataNavigator.PresentationState.Context.CommandEnd -= new CommandEventHandler(this.OnCommandEnd);
        m_dataNavigator.PresentationState.MethodEditingEnding -= new EventHandler(OnMethodEditingEnding);
        m_dataNavigator.WorktableTabChange -= new EventHandler<ChangeWorktableTabEventArgs>(OnWorktableTabChange);
        m_dataNavigator.PresentationState.StartScript -= new EventHandler(OnStartScript);
        m_dataNavigator.PresentationState.EndScript -= new EventHandler(OnEndScript);
        m_dataNavigator.CompoundKeySortTypeChange -= new EventHandler(OnCompoundKeySortTypeChange);
        m_dataNavigator.PresentationState.RegistSampleTypeChanged -= new EventHandler<RegistSampleTypeChangedEventArgs>(OnRegistSampleTypeChanged);
        m_dataNavigator.PresentationState.ValidateBatchTable -= new EventHandler(this.OnValidateBatchTable);
        m_dataNavigator.PresentationState.NumberFormatChanged -= new EventHandler<NumberFormatChangedEventArgs>(OnNumberFormatChanged);
        m_dataNavigator.PresentationState.BatchAnalysisModeChanged -= new EventHandler<AnalysisModeChangeEventArgs>(OnBatchAnalysisModeChanged);
      }
      #endregion
    }

    private void UpdateColumns()
    {
      m_config.ApplyTo(this);
    }

    /// <summary>
    /// Records the raw band and column names for later menu commands such as ShowColumnsDialog. The
    /// popup opens only when a toolbars manager has been set and the tool with that id implements
    /// IPopupMenuToolState; otherwise nothing is shown.
    /// </summary>
    private void ShowContextMenu(string toolId, string bandName, string columnName)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, string.Format("ShowContextMenu {0}, {1}, {2}", toolId, bandName, columnName), CatInfo);
      m_lastRawBandName = bandName;
      m_lastRawColumnName = columnName;

      IPopupMenuToolState tool = (m_toolbarsMgr != null) ? m_toolbarsMgr.GetTool(toolId) as IPopupMenuToolState : null;
      if (tool != null)
      {
        tool.ShowPopupMenu();
      }
    }

    /// <summary>
    /// Rebuilds the custom row filters from scratch. The Batch band's BatchID column gets the
    /// sample filter condition and a data-file filter. The target-compound band's BatchID column
    /// gets a compound filter and a used-flag filter. It is called after layout initialisation,
    /// batch open, add-samples end and a display-mode change.
    /// </summary>
    private void SetupFilters()
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter - SetupFilters", CatEnter);
      if (this.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
      {
        UltraGridBand band = this.DisplayLayout.Bands[SchemaConsts.BatchTableName];
        // Clearing first stops conditions from an earlier call from piling up next to the new
        // ones.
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
        // AllRowsInBand makes the compound filter apply to every row of that band across all
        // parent rows, not per child collection.
        band.Override.RowFilterMode = RowFilterMode.AllRowsInBand;
        band.ColumnFilters.ClearAllFilters();
        // Unlike the Batch band, this column filter is fetched without first checking that it
        // exists.
        ColumnFilter filter = band.ColumnFilters[SchemaConsts.TargetCompoundBatchID];
        filter.FilterConditions.Clear();
        filter.FilterConditions.Add(new CompoundFilterCondition(this));
        filter.FilterConditions.Add(new IrUsedFlagFilterCondition(this));

      }
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Finish - SetupFilters", CatFinish);
    }

    public override bool SupportsSaveLoadColumnSettings() 
    {
      return true;
    }

    /// <summary>
    /// XmlResolver is set to null so the reader does not fetch external entities or DTDs. The
    /// settings are read before columns are hidden or applied, and the result is written back to
    /// the config file last.
    /// </summary>
    public override void LoadColumnSettings(string file)
    {
      using (XmlTextReader reader = new XmlTextReader(file))
      {
        reader.XmlResolver = null;
        m_config.ReadColumnSettings(reader);
      }
      // Columns from the file that are not added columns for the current display mode are hidden
      // again before the grid sees them.
      HiddenAddedUnmatchedColumns();
      TableViewBase tableView = this.DataSource as TableViewBase;
      tableView.OnDisplayColumnChanged();
      m_config.ApplyTo(this);
      Config.SaveToConfigFile();
    }

    /// <summary>
    /// The config is refreshed from the grid first, so the file holds the order and widths the user
    /// currently sees. It is then written as indented UTF-8 XML.
    /// </summary>
    public override void SaveColumnSettings(string file)
    {
      m_config.ReadFromGrid(this);
      using (XmlTextWriter writer = new XmlTextWriter(file, Encoding.UTF8))
      {
        writer.Formatting = System.Xml.Formatting.Indented;
        m_config.WriteColumnSettings(writer);
      }
    }

    public override void SetDefaultBehavior()
    {
      base.SetDefaultBehavior();
    }

    /// <summary>
    /// The base tooltip wins when it shows anything. Otherwise the tooltip is tied to the cell
    /// element under the pointer, or the nearest cell ancestor; a pointer outside any cell returns
    /// false.
    /// </summary>
    protected override bool ShowTooltip(UIElement element)
    {
      if (base.ShowTooltip(element))
      {
        return true;
      }

      
      CellUIElement cellUIElement = element as CellUIElement;
      
      if (cellUIElement == null)
      {
        cellUIElement = (CellUIElement)element.GetAncestor(typeof(CellUIElement));
      }

      if (cellUIElement == null)
      {
        return false;
      }

      Image image = null;
      string caption = null;
      string toolTipText = null;
      
      ToolTipDisplayStyle displayStyle = ToolTipDisplayStyle.BalloonTip;
      
      if (toolTipText == null || toolTipText.Length == 0)
      {
        // Text comes from the first embedded editor child whose value is not fully visible, turned
        // into display text by that editor. A cell whose content fits gets no tooltip.
        for (int i = 0; i < cellUIElement.ChildElements.Count; ++i)
        {
          EmbeddableUIElementBase embedded = cellUIElement.ChildElements[i] as EmbeddableUIElementBase;
          if (embedded != null && embedded.IsDataFullyVisible == false)
          {
            EmbeddableEditorBase editor = embedded.Editor;
            EmbeddableEditorOwnerBase owner = embedded.Owner;
            object value = owner.GetValue(embedded.OwnerContext);
            
            toolTipText = editor.DataValueToText(value, owner, embedded.OwnerContext);
            break;
          }
        }
      }
      
      if (toolTipText != null && 0 < toolTipText.Length)
      {
        // The tooltip is rebuilt only when the pointer moves to a different cell. The method still
        // returns true for the same cell, so no other tooltip is shown over it.
        if (!ReferenceEquals(cellUIElement, this.ToolTipElement))
        {
          this.ToolTipElement = cellUIElement;
          ToolTip tooltip = this.TooltipTool;
          Rectangle bounds = this.RectangleToScreen(cellUIElement.Rect);
          Point pos = bounds.Location;
          // The balloon is anchored at the top edge of the cell, centred across it. For example, a
          // cell spanning screen x 100 to 300 gives an X of 200.
          pos.X = (bounds.Left + bounds.Right) / 2;

          tooltip.Hide();
          tooltip.AutoPopDelay = 0;
          tooltip.InitialDelay = CoreGridControl.s_tooltipInitialDelay;
          tooltip.DisplayStyle = displayStyle;
          tooltip.DisplayShadow = true;
          tooltip.ToolTipText = toolTipText;
          tooltip.ToolTipTitle = caption;
          tooltip.ToolTipImage = ToolTipImage.Custom;
          tooltip.CustomToolTipImage = image;
          tooltip.Show(pos, Screen.GetBounds(this).Width, true, true, false, this.RectangleToScreen(cellUIElement.Rect), false, true);
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Denominator columns of the flat table get a configured template with placeholders filled in.
    /// The replicate row path is resolved to its parent denominator path.
    /// </summary>
    protected override string GetHeaderTooltipText(HeaderBase header)
    {
      if (header is ColumnHeader)
      {
        UltraGridColumn column = ((ColumnHeader)header).Column;
        if (column.PropertyDescriptor is FlatTablePropertyDescriptor)
        {
          FlatTablePropertyDescriptor prop = (FlatTablePropertyDescriptor)column.PropertyDescriptor;
          if (prop.RowPathType == RowPathType.Denominator)
          {
            FlatTableIRDenominatorRowPath denominator = null;
            if (prop.RowPath is FlatTableIRDenominatorRowPath)
            {
              denominator = (FlatTableIRDenominatorRowPath)prop.RowPath;
            }
            else if (prop.RowPath is FlatTableIRDenomReplicateRowPath)
            {
              FlatTableIRDenomReplicateRowPath replicate = (FlatTableIRDenomReplicateRowPath)prop.RowPath;
              denominator = (FlatTableIRDenominatorRowPath)replicate.Parent;
            }

            if (denominator != null)
            {
              StringBuilder text = new StringBuilder(WorktableConfiguration.GetColumnTooltipText(prop.BandName, prop.ColumnName));
              // An m/z of -1 is shown as the Total caption; any other value is printed with the
              // round-trip "R" format, so 88 becomes "88".
              text.Replace("$(DenominatorMZ)", denominator.Mz==-1?Properties.Resources.Caption_Total:denominator.Mz.ToString("R"));
              text.Replace("$(MassName)", denominator.NumeratorMassName);
              // With no braces, this condition covers only the NumeratorMZ replacement. The CPS
              // columns of the denominator and replicate bands keep that placeholder unreplaced.
              if ( (prop.ColumnName != Schema.IRDenominator.CPS) && (prop.ColumnName != Schema.IRReplicate.CPS ))
                  
                  text.Replace("$(NumeratorMZ)", denominator.NumeratorMZ.ToString("R"));
              
              return text.ToString();
            }
          }
        }
        // Other worktable columns use the plain configured tooltip text, and anything else falls
        // back to the base.
        WorktablePropertyDescriptor descriptor = column.PropertyDescriptor as WorktablePropertyDescriptor;

        if (descriptor != null)
        {
          return WorktableConfiguration.GetColumnTooltipText(descriptor.BandName, descriptor.ColumnName);
        }
      }
      return base.GetHeaderTooltipText(header);
    }


    /// <summary>
    /// The base can veto first. The logical band and column come from the worktable descriptor when
    /// there is one, or else from the grid keys. A band the config does not know is never shown,
    /// and otherwise the config's hidden state decides.
    /// </summary>
    protected override bool CanShowColumn(UltraGridColumn column)
    {
      if (!base.CanShowColumn(column))
      {
        return false;
      }

      WorktablePropertyDescriptor descriptor = column.PropertyDescriptor as WorktablePropertyDescriptor;
      string bandName = (descriptor != null) ? descriptor.BandName : column.Band.Key;
      string columnName = (descriptor != null) ? descriptor.ColumnName : column.Key;

      BandConfig band = (bandName != null && m_config.Contains(bandName)) ? (BandConfig)m_config[bandName] : null;

      if (band == null)
      {
        return false;
      }

      return !band.IsColumnHidden(columnName);
    }

    public override void ShowColumn(string bandName, string columnName, string columnAfter)
    {
      // The config is refreshed from the grid before editing, so the user's current order and
      // widths are not lost when it is applied again.
      m_config.ReadFromGrid(this);
      if (!m_config.Contains(bandName))
      {
        return;
      }

      BandConfig band = (BandConfig)m_config[bandName];

      List<string> columns = new List<string>();
      columns.AddRange(band.GetVisibleColumnNames());

      #region Specific Locate
      // The new name is inserted right after columnAfter, or appended when columnAfter is null or
      // not visible. For example, visible [A, B, C] with X after B gives [A, B, X, C], while X
      // after Z gives [A, B, C, X].
      if (columnAfter == null)
      {
        columns.Add(columnName);
      }
      else
      {
        bool found = false;
        for (int i = 0; i < columns.Count; i++)
        {
          if (columnAfter == columns[i])
          {
            columns.Insert(i + 1, columnName);
            found = true;
            break;
          }
        }
        if (!found)
        {
          columns.Add(columnName);
        }
      }
      #endregion

      band.SetVisibleColumnNames(columns);
      this.DisplayColumnChanged();

      m_config.ApplyTo(this);
    }

    /// <summary>
    /// Grid keys are translated to logical names through the column's worktable descriptor when the
    /// column exists in the grid; otherwise the names are used as given. A null band name, or a
    /// band unknown to the config, changes nothing.
    /// </summary>
    public override void HideColumn(string bandName, string columnName)
    {
      if (bandName == null)
      {
        return;
      }
      UltraGridBand band = this.DisplayLayout.Bands.Exists(bandName) ? this.DisplayLayout.Bands[bandName] : null;
      UltraGridColumn column = (band != null && band.Columns.Exists(columnName)) ? band.Columns[columnName] : null;
      WorktablePropertyDescriptor descriptor = (column != null) ? column.PropertyDescriptor as WorktablePropertyDescriptor : null;
      if (descriptor != null)
      {
        bandName = descriptor.BandName;
        columnName = descriptor.ColumnName;
      }

      m_config.ReadFromGrid(this);
      if (!m_config.Contains(bandName))
      {
        return;
      }

      BandConfig bandConfig = m_config[bandName];
      bandConfig.HideColumn(columnName);

      this.DisplayColumnChanged();
      m_config.ApplyTo(this);
    }

    /// <summary>
    /// Starts from the band and column last recorded by the context menu or by cell activation. It
    /// turns them into logical names, then opens the columns dialog and saves the config unless the
    /// dialog was cancelled.
    /// </summary>
    public override void ShowColumnsDialog()
    {
      string bandName = GetLogicalBandName(m_lastRawBandName, m_lastRawColumnName);
      string columnName = GetLogicalColumnName(m_lastRawBandName, m_lastRawColumnName);
      if (this.DisplayLayout.Bands.Exists(bandName))
      {
        UltraGridBand band = this.DisplayLayout.Bands[bandName];
        if (band.Columns.Exists(columnName))
        {
          UltraGridColumn column = band.Columns[columnName];
          if (column.PropertyDescriptor is WorktablePropertyDescriptor)
          {
            WorktablePropertyDescriptor descriptor = (WorktablePropertyDescriptor)column.PropertyDescriptor;
            bandName = descriptor.BandName;
            columnName = descriptor.ColumnName;
          }
        }
      }

      using (IrWorktableColumnsDialog dialog = new IrWorktableColumnsDialog(this, bandName, columnName))
      {
        DialogResult result = dialog.ShowDialog(this);
        if (result != DialogResult.Cancel)
        {
          Config.SaveToConfigFile();
        }
      }
    }

    /// <summary>
    /// The config is reset to its defaults, the table view is told the column set changed, and the
    /// result is applied to the grid, in that order.
    /// </summary>
    public override void ResetColumns()
    {
      m_config.SetDefault(false);
      this.DisplayColumnChanged();
      m_config.ApplyTo(this);
    }

    /// <summary>
    /// Returns null when either argument is null or the grid has no such band or column. It returns
    /// the grid band key when the column has no worktable descriptor, and the descriptor's band
    /// name otherwise.
    /// </summary>
    public override string GetLogicalBandName(string bandName, string columnName)
    {
      if (bandName == null)
      {
        return null;
      }
      if (columnName == null)
      {
        return null;
      }
      UltraGridBand band = this.DisplayLayout.Bands.Exists(bandName) ? this.DisplayLayout.Bands[bandName] : null;
      UltraGridColumn column = (band != null && band.Columns.Exists(columnName)) ? band.Columns[columnName] : null;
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

    /// <summary>
    /// Mirrors GetLogicalBandName: null for missing arguments or columns, the grid key without a
    /// worktable descriptor, and the descriptor's column name otherwise.
    /// </summary>
    public override string GetLogicalColumnName(string bandName, string columnName)
    {
      if (bandName == null)
      {
        return null;
      }
      if (columnName == null)
      {
        return null;
      }
      UltraGridBand band = this.DisplayLayout.Bands.Exists(bandName) ? this.DisplayLayout.Bands[bandName] : null;
      UltraGridColumn column = (band != null && band.Columns.Exists(columnName)) ? band.Columns[columnName] : null;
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

    /// <summary>
    /// The config answers for bands it knows; other bands fall back to the base.
    /// </summary>
    public override bool IsColumnVisible(string bandName, string columnName)
    {
      if (m_config.Contains(bandName))
      {
        return m_config[bandName].IsColumnVisible(columnName);
      }
      return base.IsColumnVisible(bandName, columnName);
    }

    /// <summary>
    /// Nothing is editable while a command or script is running, or when there is no cell. Disabled
    /// and SampleName columns, matched by descriptor name, are editable otherwise, and the rest
    /// follow IsColumnEditable.
    /// </summary>
    protected override bool IsEditable(UltraGridCell cell)
    {
      if (m_dataNavigator.PresentationState.Context.IsCommandRunning ||
          m_dataNavigator.PresentationState.Context.RunningScript ||
          cell == null)
      {
        return false;
      }

      if (cell.Column.PropertyDescriptor.Name == Batch.Disabled)
      {
        return true;
      }

      if (cell.Column.PropertyDescriptor.Name == Batch.SampleName)
      {
        return true;
      }

      return IsColumnEditable(cell.Column);
    }

    /// <summary>
    /// The band name is resolved as a table, then as a relation (its child table), then as the
    /// ISTD-compound peak relation (the Peak table). Data columns the config does not hide come
    /// first, followed by config-only columns, and the dictionary keeps each name once. A band
    /// unknown to both data set and config yields an empty array.
    /// </summary>
    public override string[] GetColumnNames(string bandName)
    {
      if (ts.TraceInfo)
      {
        System.Diagnostics.Trace.WriteLine("Enter - GetColumnNames: " + bandName, CatEnter);
      }

      try
      {
        Dictionary<string, bool> keyHash = new Dictionary<string, bool>();
        DataSet batchDataSet = m_dataNavigator.PresentationState.Context.BatchDataSet;
        DataTable table = null;
        if (batchDataSet.Tables.Contains(bandName))
        {
          table = batchDataSet.Tables[bandName];
        }
        else if (batchDataSet.Relations.Contains(bandName))
        {
          table = batchDataSet.Relations[bandName].ChildTable;
        }
        else if (Peak.RelationISTDCompoundPeak == bandName)
        {
          table = batchDataSet.Tables[SchemaConsts.PeakTableName];
        }

        BandConfig bandConfig = m_config.Contains(bandName) ? (BandConfig)m_config[bandName] : null;
        if (table != null)
        {
          foreach (DataColumn column in table.Columns)
          {
            if (bandConfig == null || !bandConfig.IsColumnHidden(column.ColumnName))
            {
              keyHash.Add(column.ColumnName, true);
            }
          }
        }
        if (bandConfig != null)
        {
          foreach (ColumnConfig column in bandConfig.ColumnConfigs)
          {
            if (!keyHash.ContainsKey(column.Name))
            {
              if (bandConfig == null || !bandConfig.IsColumnHidden(column.Name))
              {
                keyHash.Add(column.Name, true);
              }
            }
          }
        }

        List<string> list = new List<string>(keyHash.Keys);
        return list.ToArray();
      }
      finally
      {
        if (ts.TraceInfo)
        {
          System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Finish - GetColumnNames", CatFinish);
        }
      }
      
    }

    /// <summary>
    /// The base caption wins; the config's caption is used only when the base returns null or empty
    /// and the config knows the band.
    /// </summary>
    public override string GetColumnCaption(string bandName, string columnName)
    {
      string caption = base.GetColumnCaption(bandName, columnName);
      if (caption == null || caption.Length == 0)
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
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.OnDisplayColumnChanged();
      }
    }

    #region Implementation of protected members



    /// <summary>
    /// Maps a grid band, or the band named by a flat column's descriptor, to the data table holding
    /// its rows. Each relation name maps to its child table, and an unknown band returns null.
    /// </summary>
    internal static string GetTableName(UltraGridColumn column)
    {
      string bandName = null;
      if (column.PropertyDescriptor is FlatTablePropertyDescriptor)
      {
        FlatTablePropertyDescriptor fProperty = (FlatTablePropertyDescriptor)column.PropertyDescriptor;
        bandName = fProperty.BandName;
      }
      else
      {
        bandName = column.Band.Key;
      }


      if (SchemaConsts.BatchTableName == bandName)
      {
        return SchemaConsts.BatchTableName;
      }
      else if (SchemaConsts.RelationFkBatchTargetCompound == bandName || SchemaConsts.RelationTargetCompoundISTDCompoundID == bandName)
      {
        return SchemaConsts.TargetCompoundTableName;
      }
      else if (SchemaConsts.RelationFkTargetCompoundCalibration == bandName)
      {
        return SchemaConsts.CalibrationTableName;
      }
      else if (SchemaConsts.RelationFkTargetCompoundPeak == bandName || Peak.RelationISTDCompoundPeak == bandName)
      {
        return SchemaConsts.PeakTableName;
      }
      else if (SchemaConsts.RelationFkTargetCompoundTargetQualifier == bandName)
      {
        return SchemaConsts.TargetQualifierTableName;
      }
      else if (SchemaConsts.RelationFkPeakPeakQualifier == bandName || SchemaConsts.RelationFkTargetQualifierPeakQualifier == bandName)
      {
        return SchemaConsts.PeakQualifierTableName;
      }
      return null;
    }

    internal static string GetColumnName(UltraGridColumn column)
    {
      return GetColumnName(column.PropertyDescriptor);
    }

    /// <summary>
    /// Flat-table descriptors carry the name of the source column; any other descriptor's own Name
    /// is used.
    /// </summary>
    internal static string GetColumnName(PropertyDescriptor property)
    {
      if (property is FlatTablePropertyDescriptor)
      {
        return ((FlatTablePropertyDescriptor)property).ColumnName;
      }

      return property.Name;
    }

    /// <summary>
    /// Flat-table columns resolve the row their value comes from through the descriptor; other
    /// columns use the bound DataRowView's row.
    /// </summary>
    private DataRow GetRow(DataRowView rowView, PropertyDescriptor property)
    {
      if (property is FlatTablePropertyDescriptor)
      {
        FlatTablePropertyDescriptor fProperty = (FlatTablePropertyDescriptor)property;
        return fProperty.GetRow(rowView);
      }

      return rowView.Row;
    }

    /// <summary>
    /// Logical band and column names come from the worktable descriptor when there is one.
    /// SampleType, Comment and SampleInformation in the Batch band are editable here; any other
    /// column is decided by WorktableConfiguration.
    /// </summary>
    internal static bool IsColumnEditable(UltraGridColumn column)
    {
      string columnKey = column.Key;
      string bandKey = column.Band.Key;

      WorktablePropertyDescriptor descriptor = column.PropertyDescriptor as WorktablePropertyDescriptor;
      if (descriptor != null)
      {
        columnKey = descriptor.ColumnName;
        bandKey = descriptor.BandName;
      }

      if (bandKey == SchemaConsts.BatchTableName && columnKey == Batch.SampleType)
      {
        return true; 
      }
      if (bandKey == SchemaConsts.BatchTableName && columnKey == Batch.Comment)
      {
        return true; 
      }
      if (bandKey == SchemaConsts.BatchTableName && columnKey == Batch.SampleInformation)
      {
        return true; 
      }

      return WorktableConfiguration.IsColumnEditable(bandKey, columnKey);
    }

    /// <summary>
    /// Only a selection made of cells alone builds commands. Each editable cell is set to null, or
    /// to false for bool columns, and commands that come back as null are skipped. All of them run
    /// in a single ExecuteCommand call.
    /// </summary>
    public override void Delete()
    {
      List<AppCommandBase> commands = new List<AppCommandBase>();
      AppCommandBase command = null;
      if (base.Selected.Rows.Count > 0 && base.Selected.Cells.Count == 0 && base.Selected.Columns.Count == 0)
      {
        
      }
      else if (base.Selected.Cells.Count > 0 && base.Selected.Rows.Count == 0 && base.Selected.Columns.Count == 0)
      {
        
        foreach (UltraGridCell cell in base.Selected.Cells)
        {
          if (this.IsEditable(cell))
          {
            DataRow row = GetRow(cell.Row.ListObject as DataRowView, cell.Column.PropertyDescriptor);
            object value = null;
            if (cell.Column.PropertyDescriptor.PropertyType == typeof(bool))
            {
              value = false;
            }
            string columnName = GetColumnName(cell.Column.PropertyDescriptor);
            command = CmdUtils.WorktableCreateCommand(m_dataNavigator.PresentationState.Context, row, columnName, value, m_specifyProcessOrder);
            if (command != null)
            {
              commands.Add(command);
            }
          }
        }
      }
      
      Exception exception;
      bool rltVal = CmdUtils.ExecuteCommand(commands.ToArray(), m_dataNavigator, out exception);

      // An error is shown only when execution reports failure and returns an exception.
      if (!rltVal && exception != null)
      {
        UiUtilities.ShowExceptionMessage(this, exception);
      }
    }

    /// <summary>
    /// True only when the selection is made of cells alone and every selected cell is editable and
    /// in a deletable column. A single failing cell makes the whole answer false, and a selection
    /// of rows only gives false.
    /// </summary>
    public override bool CanDelete
    {
      get
      {
        if (base.Selected.Rows.Count > 0 && base.Selected.Cells.Count == 0 && base.Selected.Columns.Count == 0)
        {

        }
        else if (base.Selected.Cells.Count > 0 && base.Selected.Rows.Count == 0 && base.Selected.Columns.Count == 0)
        {
          foreach (UltraGridCell cell in base.Selected.Cells)
          {
            string columnName = GetColumnName(cell.Column);//For flattable column too
            if (!this.IsEditable(cell))
            {
              return false;
            }

            if (!CanDeleteColumn(columnName))
            {
              return false;  
            }
            
          }
          return true;
        }
        return false;
      }
    }

    private bool CanDeleteColumn(string columnName)
    {
      return DeleteColunmList.Contains(columnName); 
    }

    public override void Paste()
    {
      base.Paste();
    }

    /// <summary>
    /// Paste needs no running command or script and no selected rows or columns. It allows at most
    /// one selected cell, and no cells leaves the name list empty, which returns false. In practice
    /// that is exactly one cell whose descriptor name is in the paste whitelist.
    /// </summary>
    public override bool CanPaste
    {
      get
      {
        if (this.m_dataNavigator.PresentationState.Context.IsCommandRunning || this.m_dataNavigator.PresentationState.Context.RunningScript)
        {
          return false;
        }

        //Multi cells selected is not supported for batchtable
        if (base.Selected.Cells.Count > 1)
        {
          return false;
        }

        //If rows are selected
        if (base.Selected.Rows.Count > 0)
        {
          return false;
        }

        //If columns are selected
        if (base.Selected.Columns.Count > 0)
        {
          return false;
        }

        //Fill key name hash
        List<string> list = new List<string>();
        foreach (UltraGridCell cell in base.Selected.Cells)
        {
          string columnName = cell.Column.PropertyDescriptor.Name;
          if (!list.Contains(columnName))
          {
            list.Add(columnName);
          }
        }

        if (list.Count == 0)
        {
          return false;
        }
        else
        {
            List<string> deleteKey = new List<string>();
            foreach (string key in list)
            {
              if (!CanPasteColumn(key))
              {
                deleteKey.Add(key);
              }
            }

            if (list.Count == deleteKey.Count)
            {
              return false;
            }
            return true;
        }



      }
    }

    private bool CanPasteColumn(string columnName)
    {
      if (PasteColumnList.Contains(columnName))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Before a paste is applied, each target cell's new value is checked. SampleType values are
    /// checked against the combo list; any other value is checked for conversion to the column's
    /// property type. Each failing column is recorded once per kind of error.
    /// </summary>
    protected override void OnBeforeMultiCellOperation(BeforeMultiCellOperationEventArgs e)
    {
      if (e.Operation == MultiCellOperation.Paste)
      {
        bool exceptionInvalidDataValue = false, exceptionComboboxError = false;
        Dictionary<string, Type> exceptionSolutionInvalidDataValue = new Dictionary<string, Type>();
        Dictionary<string, Type> exceptionSolutionComboboxError = new Dictionary<string, Type>();
        foreach (UltraGridCell cell in e.Cells)
        {
          string key = cell.Column.PropertyDescriptor.Name;
          object value = e.NewValues[cell].Value;
          Type type = cell.Column.PropertyDescriptor.PropertyType;
          
          if (key == Batch.SampleType)
          {
            if (!ComboListChecker(value, cell))
            {
              exceptionComboboxError = true;
              if (!exceptionSolutionComboboxError.ContainsKey(key))
              {
                exceptionSolutionComboboxError.Add(key, type);
              }
            }
          }
          else
          {
            if (!TypeChangeChecker(type, value, key))
            {
              exceptionInvalidDataValue = true;
              if (!exceptionSolutionInvalidDataValue.ContainsKey(key))
              {
                exceptionSolutionInvalidDataValue.Add(key, type);
              }
            }
          }
        }

        if (exceptionInvalidDataValue || exceptionComboboxError)
        {
          // One warning lists every failing column by its Batch-band caption. Setting Cancel stops
          // the grid from applying any pasted value, and the early return skips the base handler.
          StringBuilder message = new StringBuilder(Properties.Resources.Msg_PasteErrorExplain);
          message.AppendFormat("\n");
          foreach(string columnKey in exceptionSolutionInvalidDataValue.Keys)
          {
            StringBuilder textInvalidDataValue = new StringBuilder(Properties.Resources.Msg_PasteInvalidDataValueError);
            textInvalidDataValue.Replace("$(ColumnKey)", WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, columnKey));
            textInvalidDataValue.AppendFormat("\n");
            message.AppendFormat(textInvalidDataValue.ToString());
          }
          foreach (string columnKey in exceptionSolutionComboboxError.Keys)
          {
            StringBuilder textComboboxError = new StringBuilder(Properties.Resources.Msg_PasteComboBoxError);
            textComboboxError.Replace("$(ColumnKey)", WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, columnKey));
            textComboboxError.AppendFormat("\n");
            message.AppendFormat(textComboboxError.ToString());
          }
          UiUtilities.ShowMessage(this, message.ToString(), @"", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          ((CancelEventArgs)e).Cancel = true;
          return;
        }
      }
      base.OnBeforeMultiCellOperation(e);
    }

    /// <summary>
    /// The selected cells are reduced to columns on the fill-down whitelist, and cells in other
    /// columns are deselected. Each remaining column is then handled on its own, with its cells
    /// sorted by visible row order and the top cell as the source.
    /// </summary>
    public override void FillDown()
    {
      if (!CanFillDown)
      {
        return;
      }
      List<string> list = new List<string>();
      foreach (UltraGridCell cell in base.Selected.Cells)
      {
        string columnName = cell.Column.PropertyDescriptor.Name;
        if (!list.Contains(columnName))
        {
          list.Add(columnName);
        }
      }

      List<string> filldownkey = new List<string>();
      foreach (string key in list)
      {
        if (CanWorktableFilldown(key))
        {
          filldownkey.Add(key);
        }
      }

      foreach (UltraGridCell cell in base.Selected.Cells)
      {
        string columnName = cell.Column.PropertyDescriptor.Name;
        if (!filldownkey.Contains(columnName))
        {
          cell.Selected = false;
        }
      }

      foreach (string key in filldownkey)
      {
        //arrange to a cell array sorted by row index
        List<UltraGridCell> sameColumnList = new List<UltraGridCell>();
        foreach (UltraGridCell cell in base.Selected.Cells)
        {
          if (cell.Column.PropertyDescriptor.Name == key && !sameColumnList.Contains(cell))
          {
            sameColumnList.Add(cell);
          }
        }
        UltraGridCell[] cellArray = sameColumnList.ToArray();
        // VisibleIndexComparer orders the cells by row position, so cellArray[0] is the topmost
        // selected cell of the column.
        Array.Sort<UltraGridCell>(cellArray, VisibleIndexComparer);
        UltraGridCell first = cellArray[0];

        // SampleName and Comment are numbered rather than copied, through NumberAddedFillDown; the
        // continue skips the copy path for that column.
        if (key == Batch.SampleName)
        {
          NumberAddedFillDown(cellArray, typeof(CmdIcpSetSampleNameAttributes), null);
          continue;
        }

        if (key == Batch.Comment )
        {
          NumberAddedFillDown( cellArray, typeof(CmdIcpSetSampleAttributes), Batch.Comment );
          continue;
        }

        List<AppCommandBase> commands = new List<AppCommandBase>();
        bool calibrate = false;
        // The value -32768 only fills the variable until the first sample-type cell supplies the
        // real batch ID. It is read only when calibrate is true, which requires that check to have
        // run.
        short batchId = -32768;
        bool sampleTypeChecked = false;
        bool sampleTypeCancel = false; 
        foreach (UltraGridCell cell in sameColumnList)
        {
          // The source cell is compared by reference and skipped, so only the cells below it
          // receive its value.
          if (cell == first)
          {
            continue;
          }
          DataRow row = GetRow(cell.Row.ListObject as DataRowView, cell.Column.PropertyDescriptor);
          if (row != null)
          {
            string columnName = GetColumnName(cell.Column.PropertyDescriptor);
            // A sample-type change is checked once per column, against the first target row's old
            // type. If the user cancels, no command is built for any cell in that column.
            if (columnName == Batch.SampleType && !sampleTypeChecked)
            {
              sampleTypeChecked = true;
              string oldSampleType = ((QuantitationDataSet.BatchRow)row).SampleType;
              sampleTypeCancel = !SampleTypeChecker(oldSampleType, first.Value.ToString(), ref calibrate);
              batchId = (short)row[SchemaConsts.BatchBatchID];
            }

            if (!sampleTypeCancel)
            {
              AppCommandBase command = CmdUtils.WorktableCreateCommand(m_dataNavigator.PresentationState.Context, row, columnName, first.Value, m_specifyProcessOrder);

              if (command != null)
              {
                commands.Add(command);
              }
            }
          }
        }

        Exception exception;

        if (!CmdUtils.ExecuteCommand(commands.ToArray(), m_dataNavigator, out exception) && exception != null)
        {
          UiUtilities.ShowExceptionMessage(this, exception);
        }
        // Restore and recalibration run after the fill-down commands, using the batch ID of the
        // first target row, and only when the user accepted the prompt.
        if (!sampleTypeCancel)
        {
          if (calibrate)
          {
            ReCalibrate(batchId);
          }
        }
      }
    }

    /// <summary>
    /// Needs at least one selected cell. Within each column, the selected rows' visible indexes
    /// must be contiguous once sorted: rows 3, 4, 5 pass, while 3 and 5 fail because 3 + 1 is not
    /// 5. At least one column must also be on the fill-down whitelist; columns that are not on it
    /// do not fail the check.
    /// </summary>
    public override bool CanFillDown
    {
      get
      {
        if (base.Selected.Cells.Count == 0)
        {
          return false;
        }

        List<string> keyList = new List<string>();
        foreach (UltraGridCell cell in base.Selected.Cells)
        {
          string name = cell.Column.PropertyDescriptor.Name;
          if (!keyList.Contains(name))
          {
            keyList.Add(name);
          }
        }

        if (keyList.Count == 0)
        {
          return false;
        }

        foreach (string key in keyList)
        {
          List<int> rowIndexList = new List<int>();
          for (int i = 0; i < base.Selected.Cells.Count; i++)
          {
            if (base.Selected.Cells[i].Column.PropertyDescriptor.Name == key && !rowIndexList.Contains(base.Selected.Cells[i].Row.VisibleIndex))
            {
              rowIndexList.Add(base.Selected.Cells[i].Row.VisibleIndex);
            }
          }
          rowIndexList.Sort();
          for (int i = 0; i < rowIndexList.Count - 1; i++)
          {
            if (rowIndexList[i] + 1 != rowIndexList[i + 1])
            {
              return false;
            }
          }
        }

        List<string> list = new List<string>();
        foreach (string key in keyList)
        {
          if (!CanWorktableFilldown(key))
          {
            list.Add(key);
          }
        }

        if (keyList.Count == list.Count)
        {
          return false;
        }
        return true;
      }
    }

    private bool CanWorktableFilldown(string columnName)
    {
      if (FilldownColumnList.Contains(columnName))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// StrEndNumberTryParse splits the first cell's text into a prefix, a trailing number and its
    /// format. If it yields prefix "Std" and number 1, the following rows get "Std" plus 2, 3 and
    /// so on, each formatted with the returned format. When parsing fails, every row gets the
    /// returned prefix unchanged, and a DBNull source counts as empty text.
    /// </summary>
    private void NumberAddedFillDown(UltraGridCell[] cellArray, Type commandType, string columnKey)
    {
        object firstValue = cellArray[0].Value;
        if (firstValue is DBNull)
        {
          firstValue = null;
        }
        string start = (firstValue == null) ? string.Empty : firstValue.ToString();
        int num;
        string preStr, format;
        bool parseSucceed = base.StrEndNumberTryParse(start, out num, out preStr, out format);
        List<IDValue> list = new List<IDValue>();
        #region Calc Index
        for (int i = 1; i < cellArray.Length; i++)
        {
          DataRowView rowView = cellArray[i].Row.ListObject as DataRowView;
          DataRow row = (rowView == null) ? null : rowView.Row;
          // Rows not bound to a DataRowView are skipped without using up a number, so the
          // numbering stays consecutive over the rows that are kept.
          if (row != null)
          {
            string keyValue = preStr;
            if (parseSucceed)
            {
              num++;
              keyValue += num.ToString(format);
            }
            list.Add(new IDValue((short)row[SchemaConsts.BatchSampleID], keyValue));
          }

        }
        #endregion
        List<object> paras = new List<object>();
        paras.Add(m_dataNavigator.PresentationState.Context);
        paras.Add(m_dataNavigator.BatchId);
        paras.Add(list.ToArray());
        if (columnKey == Batch.Comment)
        {
          paras.Add(Batch.Comment);
        }
        // The command is built by reflection from the context, the navigator's batch ID and the
        // sample-ID/value pairs, plus the Comment column name for the comment command. The command
        // type needs a public constructor that takes exactly these arguments, or CreateInstance
        // throws.
        AppCommandBase command = (AppCommandBase)System.Activator.CreateInstance(commandType, paras.ToArray());
        
        Exception exception;
        bool rltVal = CmdUtils.ExecuteCommand(new AppCommandBase[] { command }, m_dataNavigator, out exception);
        if (!rltVal && exception != null)
        {
          UiUtilities.ShowExceptionMessage(this, exception);
        }
    }

      #endregion

    protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter - OnInitializeLayout", CatEnter);

      // The base initialises the layout first, so the band and column-filter lookups in
      // SetupFilters see the finished layout.
      base.OnInitializeLayout(e);

      SetupFilters();

      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Finish - OnInitializeLayout", CatFinish);
    }

    #region Implementation of protected visual event overrides


    /// <summary>
    /// Right clicks only. The element under the pointer picks the menu and the band and column to
    /// record: a cell, a column header, a group or band header, a row selector (no column), or the
    /// empty area (no band or column).
    /// </summary>
    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);

      if (MouseButtons.Right != e.Button)
      {
        return;
      }

      Point pt = new Point(e.X, e.Y);
      UIElement elt = this.DisplayLayout.UIElement.ElementFromPoint(pt);
      if (elt == null)
      {
        return;
      }

      UIElement ui = null;

      #region Object Elements
      if ((ui = elt.GetAncestor(typeof(CellUIElement))) != null)
      {
        this.ShowContextMenu(
          "ContextMenu.IR.Worktable",
          ((CellUIElement)ui).Cell.Band.Key,
          ((CellUIElement)ui).Cell.Column.Key
          );
      }
      else if ((ui = elt.GetAncestor(typeof(HeaderUIElement))) != null)
      {
        HeaderUIElement hui = (HeaderUIElement)ui;
        ISelectableItem selectItem = hui.SelectableItem;
        if (selectItem is ColumnHeader)
        {
          ColumnHeader header = ((ColumnHeader)selectItem);
          this.ShowContextMenu(
            "ContextMenu.IR.WorktableColumn",
            header.Column.Band.Key,
            header.Column.Key
            );
        }
        else if (selectItem is GroupHeader)
        {
          GroupHeader header = ((GroupHeader)selectItem);
          UltraGridColumn column = null;
          // For a group header, the visible column with the highest header VisiblePosition stands
          // for the group. On a tie, the column found first is kept.
          for (int i = 0; i < header.Group.Columns.Count; i++)
          {
            if (!header.Group.Columns[i].Hidden)
            {
              if (column == null)
              {
                column = header.Group.Columns[i];
              }
              else
              {
                if (column.Header.VisiblePosition < header.Group.Columns[i].Header.VisiblePosition)
                {
                  column = header.Group.Columns[i];
                }
              }
            }
          }

          if (column != null)
          {
            this.ShowContextMenu(
              "ContextMenu.IR.WorktableHeader",
              column.Band.Key,
              column.Key
              );
          }
        }
        else if (selectItem is BandHeader)
        {
          BandHeader header = ((BandHeader)selectItem);
          UltraGridColumn column = null;
          // Band headers use the same choice as group headers, taken over every column in the
          // band.
          for (int i = 0; i < header.Band.Columns.Count; i++)
          {
            if (!header.Band.Columns[i].Hidden)
            {
              if (column == null)
              {
                column = header.Band.Columns[i];
              }
              else
              {
                if (column.Header.VisiblePosition < header.Band.Columns[i].Header.VisiblePosition)
                {
                  column = header.Band.Columns[i];
                }
              }
            }
          }

          if (column != null)
          {
            this.ShowContextMenu(
              "ContextMenu.IR.WorktableHeader",
              column.Band.Key,
              column.Key
              );
          }
        }

      }
      else if ((ui = elt.GetAncestor(typeof(RowSelectorUIElement))) != null)
      {
        this.ShowContextMenu(
          "ContextMenu.IR.WorktableRow",
          ((RowSelectorUIElement)ui).Row.Band.Key,
          null
          );
      }
      #endregion
      else
      {
        this.ShowContextMenu("ContextMenu.IR.Worktable", null, null);
      }
    }

    protected override IUIElementDrawFilter CreateDrawFilter()
    {
      return new IrGridDrawFilter(this);
    }

    /// <summary>
    /// Once the base lets the update through, the grid's own write is cancelled. The change is sent
    /// instead as a command, so the data set changes only through command execution.
    /// </summary>
    protected override void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
    {
      try
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBeforeCellUpdate", CatEnter);

        base.OnBeforeCellUpdate(e);
        if (e.Cancel)
        {
          return;
        }
        e.Cancel = true;

        //Quant worktable limit the cell editing after status is running
        if (!IsEditable(e.Cell))
        {
          return;
        }

        DataRow row = GetRow(e.Cell.Row.ListObject as DataRowView, e.Cell.Column.PropertyDescriptor);

        string columnName = GetColumnName(e.Cell.Column.PropertyDescriptor);

        // DBNull from the editor is turned into null before the command is built.
        object value = (e.NewValue is DBNull) ? null : e.NewValue;

        bool calibrate = false;

        if (columnName == Batch.SampleType)
        {
          // Clearing the SampleType cell to null is rejected and leaves the old value. When
          // the text matches a SampleType key under the restricted conversion, the normalised key
          // replaces the raw text.
          if (value == null)
          {
            return;
          }
          string sampleTypeKey = value.ToString();
          if (EnumUtils.ConvertToRestrictEnumKey(ref sampleTypeKey, typeof(SampleType)))
          {
            value = sampleTypeKey;
          }

          // The type being replaced is compared with the new one so that a change of calibration
          // category can prompt and request recalibration.
          string oldSampleType = ((QuantitationDataSet.BatchRow)row).SampleType;
          if (!SampleTypeChecker(oldSampleType, value.ToString(), ref calibrate))
          {
            return;
          }
        }

        AppCommandBase command = CmdUtils.WorktableCreateCommand(m_dataNavigator.PresentationState.Context, row, columnName, value, m_specifyProcessOrder);

        Exception exception;
        bool rltVal = CmdUtils.ExecuteCommand(new AppCommandBase[] { command }, m_dataNavigator, out exception);

        if (!rltVal && exception != null)
        {
          UiUtilities.ShowExceptionMessage(this, exception);
          return;
        }

        // Recalibration runs only after the edit command succeeded, and for the batch of the
        // edited row.
        if (calibrate)
        {
          if (!ReCalibrate((short)row[Batch.BatchID]))
          {
            return;
          }
        } 
      }
      finally
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnbeforeCellUpdate", CatFinish);
      }
    }

    /// <summary>
    /// Prompts only when FQ analysis is checked, the master data is dirty, and the old and new
    /// types differ in calibration category. OK sets calibrate and lets the change go ahead, while
    /// Cancel returns false. The flag is only ever set to true here, so callers start it as false.
    /// </summary>
    private bool SampleTypeChecker(string oldValue, string newValue, ref bool calibrate)
    {
      if (!m_dataNavigator.IsFQAnalysisChecked)
      {
        return true;
      }

      if (!m_dataNavigator.IsMasterDataDirty)
      {
        return true;
      }

      if (m_dataNavigator.IsCalibCaregorySample(oldValue) == m_dataNavigator.IsCalibCaregorySample(newValue))
      {
        return true;
      }

      DialogResult dr = UiUtilities.ShowMessage(this, Properties.Resources.Msg_ClearCustomParam, null, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
      if (dr == DialogResult.OK)
      {
        calibrate = true;
        return true; 
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Restoring the master method and calibrating are run as one two-command call, in that order,
    /// with the grid's current process-order setting. False is returned only when execution fails
    /// with an exception.
    /// </summary>
    private bool ReCalibrate(short batchId)
    {
      List<AppCommandBase> calibrateCmds = new List<AppCommandBase>();
      calibrateCmds.Add(new CmdIcpRestoreMasterMethod(m_dataNavigator.PresentationState.Context, batchId));
      calibrateCmds.Add(new CmdIcpCalibrate(m_dataNavigator.PresentationState.Context, batchId, this.SpecifyProcessOrder));

      Exception exception;
      if (!CmdUtils.ExecuteCommand(calibrateCmds.ToArray(), m_dataNavigator, out exception) && exception != null)
      {
        UiUtilities.ShowExceptionMessage(this, exception);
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

    /// <summary>
    /// While the navigator has ProcessingFlagFromMenu set, the row change is refused without
    /// calling the base. Otherwise the base runs, and the new row and cell are then pushed into the
    /// navigator.
    /// </summary>
    protected override bool OnActiveRowChange(UltraGridRow newActiveRow, bool scrollIntoView)
    {
      if (m_dataNavigator.ProcessingFlagFromMenu)
      {
        return false;
      }
      bool rltVal = base.OnActiveRowChange(newActiveRow, scrollIntoView);
      this.OnRowCellActivate(this, EventArgs.Empty);
      return rltVal;
    }

    protected override void OnAfterCellActivate()
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAfterCellActivate", CatEnter);
      base.OnAfterCellActivate();
      OnRowCellActivate(this, EventArgs.Empty);
      // The whole control is repainted only when the activated flat column belongs to a different
      // group than last time. The cache is updated in finally, so it moves on even if Invalidate
      // throws.
      if (this.ActiveCell != null)
      {
        FlatTablePropertyDescriptor property = this.ActiveCell.Column.PropertyDescriptor as FlatTablePropertyDescriptor;
        if (property != null && property.GroupName != m_cacheDenomGroupName)
        {
          try
          {
            this.Invalidate();
          }
          finally
          {
            m_cacheDenomGroupName = property.GroupName;
          }
        }
      }
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAfterCellActivate", CatFinish);
    }

    /// <summary>
    /// Runs only on the isotope-ratio tab and syncs the navigator with the active row and cell. A
    /// batch row with no data file name navigates to sample 1. Any other batch row navigates when
    /// its sample differs, and then re-sorts compounds for a Custom sort in Hierarchical mode. Rows
    /// lacking BatchID or SampleID navigate to -1.
    /// </summary>
    private void OnRowCellActivate(object sender, EventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnRowCellActivate", CatEnter);
      try
      {
        if (m_tabKey != WorktableTabKey.IsotopeRatio)
        {
          return;
        }

        UltraGridRow row = this.ActiveRow;
        DataRowView rowView = (row != null) ? row.ListObject as DataRowView : null;
        DataRow dataRow = (rowView != null) ? rowView.Row : null;
        if (dataRow == null)
        {
          return;
        }
        if (dataRow != null && dataRow.Table.Columns.Contains(SchemaConsts.BatchBatchID) && dataRow.Table.Columns.Contains(SchemaConsts.BatchSampleID))
        {
          short batchId = (short)dataRow[SchemaConsts.BatchBatchID];

          short sampleId = (short)dataRow[SchemaConsts.BatchSampleID];

          QuantitationDataSet.BatchRow br = dataRow as QuantitationDataSet.BatchRow;
          if (br != null)
          {
            if (br.IsDataFileNameNull())
            {
              sampleId = 1;
              m_dataNavigator.NavigateSample(sampleId);
            }

            else if (m_dataNavigator.SampleId != sampleId)
            {
              m_dataNavigator.NavigateSample(sampleId);

              if (this.TableViewMode == IrTableViewMode.Hierarchical)
              {
                if (m_dataNavigator.CompoundKeySortType == CompoundKeySortType.Custom)//Need to ordering
                {
                  m_dataNavigator.CompoundCustomSort(this.GetCustomSortedCompoundKeys(m_dataNavigator.CurrentBatchRow));
                }
              }
            }
          }
          else
          {
            // A row that has both ID columns but is not a batch row navigates every time, without
            // checking whether the sample is already current.
            m_dataNavigator.NavigateSample(sampleId);
          }


        }
        else
        {
          m_dataNavigator.NavigateSample(-1);
        }


        UltraGridCell cell = this.ActiveCell;
        // With no active cell, the first non-null band key and the first non-null column key of
        // that band are recorded, so the menu commands always have a target to start from.
        if (cell == null)
        {
          string columnName = null;
          foreach (UltraGridBand band in this.DisplayLayout.Bands)
          {
            columnName = band.Key;
            if (columnName != null)
            {
              break;
            }
          }
          m_lastRawBandName = columnName;
          columnName = null;
          if (m_lastRawBandName != null)
          {
            foreach (UltraGridColumn column in this.DisplayLayout.Bands[m_lastRawBandName].Columns)
            {
              columnName = column.Key;
              if (columnName != null)
              {
                break;
              }
            }
          }
          m_lastRawColumnName = columnName;
        }
        else
        {
          m_lastRawBandName = cell.Band.Key;
          m_lastRawColumnName = cell.Column.Key;

          FlatTablePropertyDescriptor column = cell.Column.PropertyDescriptor as FlatTablePropertyDescriptor;
          if (column != null)
          {
            // For flat columns the row path is walked up to the first target-compound path that is
            // not a denominator path. Its compound key becomes current only if it differs.
            for (FlatTableRowPath path=column.RowPath; path!=null; path=path.Parent)
            {
              if (path is FlatTableTargetCompoundRowPath && !(path is FlatTableIRDenominatorRowPath))
              {
                CompoundKey key =((FlatTableTargetCompoundRowPath)path).CompoundKey;
                if (!key.Equals( m_dataNavigator.CompoundKey))
                {
                  m_dataNavigator.CompoundKey = key;
                }
                break;
              }
            }
          }
          else
          {
            UltraGridRow compoundRow = null;
            row = cell.Row;
            // Without a row path, the grid row's parents are walked up to the root. Because the
            // loop overwrites compoundRow at each hit, it ends on the outermost target-compound
            // row.
            for (; row != null; row = row.ParentRow)
            {
              rowView = row.ListObject as DataRowView;
              dataRow = (rowView != null) ? rowView.Row : null;

              if (dataRow is QuantitationDataSet.TargetCompoundRow)
              {
                compoundRow = row;
              }
            }

            if (compoundRow != null)
            {
              rowView = compoundRow.ListObject as DataRowView;
              dataRow = (rowView != null) ? rowView.Row : null;
              QuantitationDataSet.TargetCompoundRow r = dataRow as QuantitationDataSet.TargetCompoundRow;
              if (r != null)
              {
                // acutal normal row instead of template row
                CompoundKey key = new CompoundKey(((QuantitationDataSet.TargetCompoundRow)dataRow));
                if (!key.Equals(m_dataNavigator.CompoundKey))
                {
                  m_dataNavigator.CompoundKey = new CompoundKey(((QuantitationDataSet.TargetCompoundRow)dataRow));
                  if (this.TableViewMode == IrTableViewMode.Hierarchical)//Need to ordering
                  {
                    if (m_dataNavigator.CompoundKeySortType == CompoundKeySortType.Custom)
                    {
                      m_dataNavigator.CompoundCustomSort(this.GetCustomSortedCompoundKeys(m_dataNavigator.CurrentBatchRow));
                    }
                  }
                }
              }
            }
          }


        }
      }
      finally
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnRowCellActivate", CatFinish);
      }
    }

    /// <summary>
    /// Keeps the navigator's compound key valid for what this grid shows. No filtered compounds
    /// gives an empty key, and a key already shown is kept. Otherwise, outside single view and
    /// Detail mode, the key comes from the visible flat column, outside the Batch group, that comes
    /// first in visible order.
    /// </summary>
    private void FindCompoundKey()
    {
      if (m_dataNavigator.GetFilteredCompounds().Length == 0)
      {
        m_dataNavigator.CompoundKey = new CompoundKey();
        return;
      }

      CompoundKey[] keys = this.GetDisplayedCompoundKeys();
      foreach (CompoundKey key in keys)
      {
        if (key.Equals(m_dataNavigator.CompoundKey))
        {
          return;
        }
      }
      if (!this.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
      {
        return;
      }

      if (this.SingleCompoundView)
      {
        return;
      }

      #region Try to find a valid target that using the first valid and visible column
      if (IrDisplayMode.Detail != this.DisplayMode)
      {
        UltraGridColumn column = null;
        CompoundKey key = new CompoundKey();
        #region Compare position to find first column
        foreach (UltraGridColumn test in this.DisplayLayout.Bands[SchemaConsts.BatchTableName].Columns)
        {
          if (!test.Hidden)
          {
            FlatTablePropertyDescriptor property = test.PropertyDescriptor as FlatTablePropertyDescriptor;
            if (property != null && property.GroupName != SchemaConsts.BatchTableName)
            {
              // The candidate replaces the current best when CompareVisiblePosition(best, test) is
              // positive, meaning test comes earlier. A column that no comparison ranks earlier
              // leaves the key unchanged.
              if (column == null || 0 < FlatView.CompareVisiblePosition(column, test))
              {
                column = test;
                key = property.RowPath.CompoundKey;
              }
            }
          }
        }
        #endregion
        if (column != null)
        {
          m_dataNavigator.CompoundKey = key;
        }
      }
      #endregion
    }

    /// <summary>
    /// Returns the difference of the two visible indexes as a Comparison result. For example, rows
    /// at 2 and 5 give -3, placing the first row earlier.
    /// </summary>
    private static int CompareVisibleRowPosition(UltraGridRow r1, UltraGridRow r2)
    {
      return r1.VisibleIndex - r2.VisibleIndex;
    }
    #endregion

    /// <summary>
    /// Shift+Right and Shift+Left step to the next or previous compound when there is one. The key
    /// is consumed even at either end, so the base never sees those combinations.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
      if (e.Shift)
      {
        if (e.KeyCode == Keys.Right)
        {
          if (this.DataNavigator.HasNextCompoundKey())
          {
            this.DataNavigator.GotoNextCompoundKey();
          }
          return;
        }
        else if (e.KeyCode == Keys.Left)
        {
          if (this.DataNavigator.HasPrevCompoundKey())
          {
            this.DataNavigator.GotoPrevCompoundKey();
          }
          return;
        }
      }
      base.OnKeyDown(e);
    }

    #endregion
    #region Implementation of handlers
    /// <summary>
    /// Resumes the bindings suspended in OnBatchFileOpening, clears the command-running flag and
    /// tells the table view the file is open. When group-by style is off it re-applies the
    /// process-order sort through the setter, then reinstalls filters and moves to the first
    /// sample.
    /// </summary>
    private void OnBatchOpenAccomplished(object sender, EventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchOpenAccomplished", CatEnter);

      base.ResumeBindings();
      m_isCommandRunning = false;
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.OnBatchFileOpened();
      }
      if (!GroupByStyle)
      {
        this.SpecifyProcessOrder = m_specifyProcessOrder;
      }
      SetupFilters();
      MoveToDefaultSampleRow();

      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchOpenAccomplished", CatFinish);
    }

    /// <summary>
    /// Suspended bindings are resumed in OnBatchOpenAccomplished.
    /// </summary>
    private void OnBatchFileOpening(object sender, EventArgs e)
    {
      base.SuspendBindings();
    }

    /// <summary>
    /// Column widths are saved and the grid state read into the config while the bands still exist.
    /// Only then is the table view told and bindings suspended, until OnBatchFileClosed resumes
    /// them.
    /// </summary>
    private void OnBatchFileClosing(object sender, EventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchFileClosing", CatEnter);

      m_config.SaveColumnWidth();
      m_config.ReadFromGrid(this);//Save the column width.

      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.OnBatchFileClosing();
      }
      base.SuspendBindings();
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchFileClosing", CatFinish);
    }

    /// <summary>
    /// Bindings are resumed before the table view is told the file is closed, and the denominator
    /// group cache is emptied.
    /// </summary>
    private void OnBatchFileClosed(object sender, EventArgs e)
    {
      base.ResumeBindings();
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.OnBatchFileClosed();
      }

      m_cacheDenomGroupName = string.Empty;
    }

    /// <summary>
    /// These handlers forward the event to the current table view and do nothing when the data
    /// source is not a TableViewBase.
    /// </summary>
    private void OnStartImportMethodToBatch(object sender, EventArgs e)
    {
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.OnMethodApplying();
      }
    }

    private void OnApplyMethodStarted(object sender, EventArgs e)
    {
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.OnApplyMethodStarted();
      }
    }

    private void OnApplyMethodEnded(object sender, EventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnApplyMethodEnded", CatEnter);
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.OnApplyMethodEnded();
      }
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnApplyMethodEnded", CatFinish);
    }

    private void OnTuneStepFilterChange(object sender, EventArgs e)
    {
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.OnTuneStepFilterChange();
      }
    }

    private void OnNavigateChange(object sender, EventArgs e)
    {
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.OnNavigateChange();
      }
    }

    /// <summary>
    /// The grid's filters are re-evaluated before the table view is told about the new compound.
    /// </summary>
    private void OnCompoundKeyChange(object sender, EventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCompoundKeyChange", CatEnter);
      this.DisplayLayout.RefreshFilters();
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.OnCompoundKeyChange();
      }
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCompoundKeyChange", CatFinish);
    }

    private void OnFlagFilterManagerChanged(object sender, EventArgs e)
    {
      this.RefreshFilters();
    }

    /// <summary>
    /// Bindings are suspended and the table view is told a large data set change is starting; the
    /// matching end handler only forwards to the table view.
    /// </summary>
    private void OnLargeDataSetChangeStart(object sender, EventArgs e) 
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "OnLargeDataSetChangeStart", CatVerbose);
      this.SuspendBindings();
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.LargeDataSetChangeStart();
      }
    }

    private void OnLargeDataSetChangeEnd(object sender, EventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "OnLargeDataSetChangeEnd", CatVerbose);
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.LargeDataSetChangeEnd();
      }
    }

    /// <summary>
    /// Bindings stay suspended from the start of adding samples until OnAddSamplesEnd resumes them,
    /// tells the table view and reinstalls the filters.
    /// </summary>
    private void OnAddsamplesStart(object sender, EventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAddSamplesStart", CatEnter);
      this.SuspendBindings();
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnImportSamplesStart", CatFinish);
    }

    private void OnAddSamplesEnd(object sender, EventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAddSamplesEnd", CatEnter);
      this.ResumeBindings();
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.OnAddSamplesEnd();
      }

      SetupFilters();
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAddSamplesEnd", CatFinish);
    }

    /// <summary>
    /// The command-running flag is raised and is lowered again in OnCommandEnd. When method editing
    /// starts with no sample selected (SampleId -1), the navigator moves to the first Batch row
    /// that matches a filter such as "BatchID = 3" for the current batch.
    /// </summary>
    private void OnCommandStart(object sender, CommandEventArgs e)
    {
      m_isCommandRunning = true;
      if (e.Command is CmdIcpStartMethodEditing && m_dataNavigator.SampleId == -1)
      {
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("BatchID = {0}", m_dataNavigator.BatchId);
        QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])((QuantitationDataSet)m_dataNavigator.PresentationState.Context.BatchDataSet).Batch.Select(sb.ToString());
        if (rows.Length != 0)
        {
          m_dataNavigator.NavigateSample(rows[0].SampleID);
        }
      }
    }

    private void OnCommandEnd(object sender, CommandEventArgs e)
    {
      m_isCommandRunning = false;
    }

    //Set text alignment based on number format.
    private void OnNumberFormatChanged(object sender, NumberFormatChangedEventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnNumberFormatChanged", CatEnter);
      


      // Every column of every band is checked. A column is reformatted when it is a concentration
      // column and a concentration format was given, or when it is a CPS or count column and that
      // format was given.
      foreach (UltraGridBand band in this.DisplayLayout.Bands)
      {
        foreach (UltraGridColumn column in band.Columns)
        {
          string columnName = GetColumnName(column);
          bool update = false;
          if (!string.IsNullOrEmpty( e.ConcFormat))
          {
            if( NumberFormats.IsConcFormatColumn( columnName))
            {
              update = true;
            }
          }
          if( !string.IsNullOrEmpty( e.CpsOrCountFormat))
          {
            if ( NumberFormats.IsCpsOrCountFormatColumn( columnName))
            {
              update = true;
            }
          }
          if (update)
          {
            m_config.UpdateColumnFormat(column); 
          }
        }

      }

      // Columns are auto-fitted only when the event asks for it and isotope-ratio analysis is
      // checked.
      if (e.AutoFit && m_dataNavigator.IsIRAnalysisChecked)
      {
        TableViewBase tableView = this.DataSource as TableViewBase;
        if (tableView != null)
        {
          tableView.AutoFitColumns(true);
        }
      }

      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish = OnNumberFormatChanged", CatFinish);
    }

    /// <summary>
    /// Bindings stay suspended during an analysis. OnAnalysisEnd resumes them before telling the
    /// table view.
    /// </summary>
    private void OnAnalysisStart(object sender, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AnalysisEventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalysisStart", CatEnter);
      base.SuspendBindings();
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnalysisStart", CatFinish);
    }

    private void OnAnalysisEnd(object sender, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AnalysisEventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalysisEnd", CatFinish);
      base.ResumeBindings();
      TableViewBase tableView = this.DataSource as TableViewBase;
      if (tableView != null)
      {
        tableView.OnAnalysisEnd();
      }
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnalysisEnd", CatFinish);
    }

    /// <summary>
    /// Shift moves to the next sample, otherwise to the previous one, and nothing happens at either
    /// end.
    /// </summary>
    private void OnMoveSamples(object sender, MoveSamplesEventArgs e)
    {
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

    private void OnMethodEditingEnding(object sender, EventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodEditingEnding", CatEnter);
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodEditingEnding", CatFinish);
    }

   
    /// <summary>
    /// Acts only when the tab changes to isotope ratio from another tab. It picks a valid compound
    /// key, and a cached Custom sort is reset to Analyte. Otherwise, in multi-compound
    /// sample-by-compound view, columns are re-applied and the table view is told. Finally the grid
    /// row for the navigator's current sample is activated.
    /// </summary>
    private void OnWorktableTabChange(object sender, ChangeWorktableTabEventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnWorktableTabChange", CatEnter);
      if (m_tabKey != e.WorktableTabKey)
      {
        if (e.WorktableTabKey == WorktableTabKey.IsotopeRatio)
        {
          this.FindCompoundKey();

          if (m_sortType == CompoundKeySortType.Custom)
          {
            m_dataNavigator.CompoundKeySortType = CompoundKeySortType.Analyte;
          }
          else if (!m_singleCompoundView && m_tableViewMode == IrTableViewMode.SampleByCompoundTable)
          {
            this.UpdateColumns();
            TableViewBase tableView = this.DataSource as TableViewBase;
            if (tableView != null)
            {
              tableView.OnCompoundKeyChange();
            }
          }

          QuantitationDataSet.BatchRow actRow = m_dataNavigator.CurrentBatchRow;
          if (actRow != null)
          {
            UltraGridRow row = FindBatchRowFromSampleID(this.Rows, actRow.SampleID);
            if (row != null)
            {
              row.Activated = true;
            }
          }
        }
      }
      // The key is stored after the comparison above, so that check always sees the tab that was
      // previously active.
      m_tabKey = e.WorktableTabKey;
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnWorktableTabChange", CatFinish);
    }

    private void OnStartScript(object sender, EventArgs e)
    {
    }

    private void OnEndScript(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The sort type is always cached. Columns are re-applied and the table view is told only
    /// outside single-compound view and when the navigator is not doing a column custom sort.
    /// During that work the inherited m_isCompoundKeySortingflag is raised, and it is lowered in
    /// finally.
    /// </summary>
    private void OnCompoundKeySortTypeChange(object sender, EventArgs e)
    {
      m_sortType = this.DataNavigator.CompoundKeySortType;

      if (!m_singleCompoundView && !m_dataNavigator.IsColumnCustomSorting)
      {
        try
        {
          m_isCompoundKeyCustomSorting = true;
          this.UpdateColumns();
          TableViewBase tableView = this.DataSource as TableViewBase;
          if (tableView != null)
          {
            tableView.OnCompoundKeySortTypeChange();
          }
        }
        finally
        {
          m_isCompoundKeyCustomSorting = false;
        }
      }
    }

    /// <summary>
    /// The sample-type value lists in the config are rebuilt from the general and QC types in the
    /// event.
    /// </summary>
    private void OnRegistSampleTypeChanged(object sender, RegistSampleTypeChangedEventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnRegistSampleTypeChanged", CatEnter);

      this.Config.SetupSampleValueList(e.GeneralSampleTypes, e.QCSampleTypes);

      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnRegistSampleTypeChanged", CatFinish);
    }

    private void OnValidateBatchTable(object sender, EventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnValidateBatchTable", CatEnter);
      this.Invalidate();
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnValidateBatchTable", CatFinish);
    }

    /// <summary>
    /// The new analysis mode from the event is copied into the base property.
    /// </summary>
    private void OnBatchAnalysisModeChanged(object sender, AnalysisModeChangeEventArgs e)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchAnalysisModeChanged", CatEnter);
      base.BatchAnalysisMode = e.NewAnalysisMode;
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchAnalysisModeChanged", CatFinish);
    }


    #endregion
  }
}
