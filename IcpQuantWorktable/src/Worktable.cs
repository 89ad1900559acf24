/*
 * Hosts the full quant, semi quant and isotope ratio grids on three tabs. Most requests go to
 * whichever grid belongs to the selected tab; when that grid is not a WorktableControlBase, the
 * call falls back to false, -1, an empty result or a no-op. The selected tab's key, stored in
 * m_tabKey by the tab-changing handler, decides where each forwarded call goes. After anything
 * that changes which sample rows are visible or how they are sorted, grouped or filtered,
 * NavigateRowOrder rebuilds the ordered list of sample IDs and publishes it to the DataNavigator.
 * SetDataNavigator must run before members that reach the navigator, and Dispose unhooks the same
 * events it hooks.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Data;
using System.Text;

using Agilent.MassMelvavelmetry.GUI;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FlagAndFilter;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  /// <summary>
  /// the container for worktable.
  /// </summary>
  public class Worktable : UserControl
  {
    #region Fields

    /// <summary>
    /// Trace categories. Each trace message is tagged with the enter, finish, error or info
    /// variant, so this control's entries can be told apart in the trace output.
    /// </summary>
    private const string CatBase = "Worktable";
    private const string CatEnter = "[ENTER] " + Worktable.CatBase;
    private const string CatFinish = "[FINISH] " + Worktable.CatBase;
    private const string CatError = "[ERROR]" + Worktable.CatBase;
    private const string CatInfo = "[INFO]" + Worktable.CatBase;
    /// <summary>
    /// Key that NavigateRowOrder uses for samples whose CalibrationID is null; it is also the
    /// process order given to rows whose ProcessOrder is null. Being -1, it sorts before any
    /// non-negative ID or order.
    /// </summary>
    private const short NotCalibratedID = -1;

    /// <summary>
    /// Set only by SetDataNavigator and cleared in Dispose; members that read the navigator expect
    /// it to have been set.
    /// </summary>
    private DataNavigator m_dataNavigator = null;
    private ToolbarsManagerBase m_toolbarsManager = null;
    /// <summary>
    /// Key of the selected tab, starting at FullQuant. GridControl switches on it, so every
    /// forwarded call follows the tab recorded last by OnSelectedTabChanging.
    /// </summary>
    private WorktableTabKey m_tabKey = WorktableTabKey.FullQuant;
    private ControlHelpMap m_helpMap = null;
    /// <summary>
    /// False until the first tab change has been handled; that first change only records the key
    /// and does not republish the row order.
    /// </summary>
    private bool m_onceTabChange = false;
    /// <summary>
    /// Set by BeginAddSamples when it ungroups the full quant grid, so that EndAddSamples knows to
    /// group it again; reset by EndAddSamples.
    /// </summary>
    private bool m_needToReGroup = false; 

    #endregion Fields

    #region Constructor

    /// <summary>
    /// The constructor.
    /// </summary>
    public Worktable()
    {
      Trace.WriteLineIf(ts.TraceInfo, "Enter - Constructor", Worktable.CatEnter);

      // The grids and the tab control are created in InitializeComponent, so it must run before
      // SetDefaultBehavior and SetTabStyle touch them.
      this.InitializeComponent();

      // Context sensitive help map
      m_helpMap = new ControlHelpMap(this, 25000);

      // Set default behavior for worktable grids
      m_grid.SetDefaultBehavior();
      m_sqGrid.SetDefaultBehavior();
      m_irGrid.SetDefaultBehavior();

      // The tabs hidden here stay hidden until the presentation state raises
      // ValidateWorktableTabKey, which OnValidateWorktableTabKey handles by setting each tab's
      // visibility.
      this.SetTabStyle();

      Trace.WriteLineIf(ts.TraceInfo, "Finish - Constructor", Worktable.CatFinish);
    }
    ~Worktable()
    {

    }

    /// <summary>
    /// Reads the tab style name from configuration and parses it into UltraTabControlStyle.
    /// VisualStudio2005 is kept when the setting is null or is not a member name. Enum.Parse is
    /// case-sensitive here and throws ArgumentException for unknown names; the exception is only
    /// traced, so a wrongly cased setting silently leaves the default style.
    /// </summary>
    private void SetTabStyle()
    {
      // Apply the tab style defined in App.Config
      UltraTabControlStyle tabControlStyle = UltraTabControlStyle.VisualStudio2005;

      // Get the value from App.Config
      string tabStyle = UIConfiguration.WorktableTabStyle;

      if (tabStyle != null)
      {
        try
        {
          // Conver the string value to the enumerated value.
          tabControlStyle = (UltraTabControlStyle)Enum.Parse(typeof(UltraTabControlStyle), tabStyle);
        }
        catch (Exception ex)
        {
          Trace.WriteLineIf(ts.TraceError, ex);
        }
      }

      // Set the style.
      this.m_tabControl.Style = tabControlStyle;

      // Hide all three tabs tempoararily.
      foreach (UltraTab tab in this.m_tabControl.Tabs)
      {
        tab.Visible = false;
      }
    }
    #endregion Constructor
    #region Properties

    /// <summary>
    /// Gets the DataNavigator.
    /// </summary>
    internal DataNavigator DataNavigator 
    {
      get
      {
        return m_dataNavigator;
      }
    }

    /// <summary>
    /// Gets the ToolbarsManager.
    /// </summary>
    public ToolbarsManagerBase ToolbarsManager
    {
      get 
      {
        return m_toolbarsManager;
      }
    }

    /// <summary>
    /// Gets the worktable grid.
    /// </summary>
    public GridControlBase GridControl
    {
      get
      {
        GridControlBase gridControl = null;
        // Maps the tab key to its grid. VoidTechnicalStandard has no grid and throws
        // NotImplementedException; any other key not listed falls back to the full quant grid.
        switch (m_tabKey)
        {
          case WorktableTabKey.FullQuant:
            gridControl = m_grid;
            break;
          case WorktableTabKey.SemiQuant:
            gridControl = m_sqGrid;
            break;
          case WorktableTabKey.IsotopeRatio:
            gridControl = m_irGrid;
            break;
          case WorktableTabKey.VoidTechnicalStandard:
            throw new NotImplementedException("NOT implement" + m_tabKey.ToString());
          default:
            gridControl = m_grid;
            break;
        }
        return gridControl;
      }
    }

    public WorktableControlBase WorktableControlBase
    {
      get
      {
        // Null when the selected tab's grid is not a WorktableControlBase. GridControl is
        // evaluated again on every access, so this always reflects the current m_tabKey. The
        // wrappers below test for null and return false, -1 or nothing instead of forwarding.
        WorktableControlBase gridControl = null;
        if (this.GridControl != null
          && this.GridControl is WorktableControlBase)
        {
          gridControl = (WorktableControlBase)this.GridControl;
        }
        return gridControl;
      }
    }

    public bool HasPrevSample
    {
      // Previous and next availability comes from the current tab's grid, so switching tabs can
      // change these answers without any call on this control.
      get
      {
        if (WorktableControlBase == null)
        {
          return false;
        }
        return WorktableControlBase.HasPrevSample;
      }
    }

    public bool HasNextSample
    {
      get
      {
        if (WorktableControlBase == null)
        {
          return false;
        }
        return WorktableControlBase.HasNextSample;
      }
    }

    public bool CanDelete
    {
      get
      {
        // CanDelete, CanPrint, Delete and the print members test GridControl rather than
        // WorktableControlBase, so they forward to any grid type.
        if (GridControl == null)
        {
          return false;
        }
        return GridControl.CanDelete;
      }
    }

    /// <summary>
    /// Gets or sets the table view mode
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)]
    public TableViewMode TableViewMode
    {
      get
      {
        // Each view-mode property reads and writes one fixed grid, whatever tab is selected.
        return m_grid.TableViewMode;
      }
      set
      {
        m_grid.TableViewMode = value;
      }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)]
    public SQTableViewMode SQTableViewMode
    {
      get
      {
        return m_sqGrid.TableViewMode;
      }
      set
      {
        m_sqGrid.TableViewMode = value;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)]
    public IrTableViewMode IrTableViewMode
    {
      get
      {
        return m_irGrid.TableViewMode;
      }
      set
      {
        m_irGrid.TableViewMode = value;
      }
    }
    /// <summary>
    /// Gets or sets the display mode
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)]
    public DisplayMode DisplayMode
    {
      get
      {
        return m_grid.DisplayMode;
      }
      set
      {
        // The view mode is captured first because setting DisplayMode on the grid can itself
        // change TableViewMode. Sorting and grouping are touched only when it did.
        TableViewMode oldViewMode = m_grid.TableViewMode;
        if (m_grid.DisplayMode != value)
        {
          // Change the display mode
          m_grid.DisplayMode = value;

          // Reset sort collection if any categories changed.
          // 
          if (oldViewMode != m_grid.TableViewMode)
          {
            // fix the reset sorting bug if the worktable view is being switched between full quant and SPC mode
            // (QUANT-3734)
            if (m_grid.GroupByStyle)
            {
              // In grouped layout, switching into SPC clears the sort while other display modes
              // keep it. Reassigning GroupByStyle = true then rebuilds the group rows, and
              // NavigateRowOrder republishes the on-screen order with forceAll false.
              if (value == DisplayMode.SPC)
              {
                m_grid.ResetSort();
              }
              // Need to reset group by style to refresh group by row element.
              m_grid.GroupByStyle = true;

              // regroup
              NavigateRowOrder(m_grid, false);
            }
            else
            {
              // An ungrouped grid goes through WorktableResetSort. That resets the sort of every
              // ungrouped grid, not just this one, and then republishes the order.
              this.WorktableResetSort();
            }
          }
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)]
    public SQDisplayMode SQDisplayMode
    {
      get
      {
        return m_sqGrid.DisplayMode;
      }
      set
      {
        // Same pattern as DisplayMode, applied to the semi quant grid. In the grouped case it only
        // rebuilds the group rows and does not republish the row order itself.
        SQTableViewMode oldViewMode = m_sqGrid.TableViewMode;
        if (m_sqGrid.DisplayMode != value)
        {
          // Change the display mode
          m_sqGrid.DisplayMode = value;

          // Reset sort collection if any categories changed.
          // 
          if (oldViewMode != m_sqGrid.TableViewMode)
          {
            if (m_sqGrid.GroupByStyle)
            {
              // Need to reset group by style to refresh group by row element.
              m_sqGrid.GroupByStyle = true;
            }
            else
            {
              this.WorktableResetSort();
            }
          }
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
   Browsable(false)]
    public IrDisplayMode IrDisplayMode
    {
      get
      {
        return m_irGrid.DisplayMode;
      }
      set
      {
        // Same pattern as the semi quant setter, applied to the isotope ratio grid.
        IrTableViewMode oldViewMode = m_irGrid.TableViewMode;
        if (m_irGrid.DisplayMode != value)
        {
          // Change the display mode
          m_irGrid.DisplayMode = value;

          // Reset sort collection if any categories changed.
          // 
          if (oldViewMode != m_irGrid.TableViewMode)
          {
            if (m_irGrid.GroupByStyle)
            {
              // Need to reset group by style to refresh group by row element.
              m_irGrid.GroupByStyle = true;
            }
            else
            {
              this.WorktableResetSort();
            }
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to display the all sample types.
    /// </summary>
    [Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool DisplayAllSampleTypes
    {
      get
      {
        // The getter reports the current tab's grid, while the setter writes all three grids so
        // they stay in step whichever tab is shown.
        if (WorktableControlBase == null)
        {
          return false;
        }
        return WorktableControlBase.DisplayAllSampleTypes;
      }
      set
      {
        if (m_grid != null)
        {
          m_grid.DisplayAllSampleTypes = value;
        }
        if (m_sqGrid != null)
        {
          m_sqGrid.DisplayAllSampleTypes = value;
        }
        if (m_irGrid != null)
        {
          m_irGrid.DisplayAllSampleTypes = value;
        }
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether to lock sample columns when horizontal scroll bar.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)]
    public bool LockSampleColumns
    {
      get
      {
        // LockSampleColumns and SingleCompoundMode read and write only the current tab's grid; the
        // setter is a no-op when that grid is not a WorktableControlBase.
        if (this.WorktableControlBase == null)
        {
          return false;
        }
        return WorktableControlBase.LockSampleColumns;
      }
      set
      {
        if (WorktableControlBase == null)
        {
          return;
        }
        WorktableControlBase.LockSampleColumns = value;
      }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)]
    public bool SingleCompoundMode
    {
      get
      {
        if (this.WorktableControlBase == null)
        {
          return false;
        }
        return WorktableControlBase.SingleCompoundView;
      }
      set
      {
        if (WorktableControlBase == null)
        {
          return;
        }
        WorktableControlBase.SingleCompoundView = value;
      }
    }

    public bool CanPrint
    {
      get
      {
        if (GridControl == null)
        {
          return false;
        }
        return GridControl.CanPrint;
      }
    }

    public bool HasRow
    {
      get 
      {
        if (WorktableControlBase == null)
        {
          return false;
        }
        return WorktableControlBase.HasRow;
      }
    }

    public bool HasISTD
    {
      get
      {
        if (this.WorktableControlBase == null)
        {
          return false;
        }
        return this.WorktableControlBase.HasISTD;
      }
    }

    public bool HasIstdStabilityGraph
    {
      get
      {
        if (WorktableControlBase == null)
        {
          return false;
        }
        return WorktableControlBase.HasIstdStabilityGraph;
      }
    }

    public bool CanStartAutoReview
    {
      get
      {
        if (WorktableControlBase == null) { return false; }
        return WorktableControlBase.CanStartAutoReview;
      }
    }

    public bool CanFillDown
    {
      get
      {
        if (WorktableControlBase == null)
        {
          return false;
        }
        return this.WorktableControlBase.CanFillDown;
      }
    }

    public bool CanGroupByStyle
    {
      get
      {
        if (WorktableControlBase == null)
        {
          return false;
        }
        return this.WorktableControlBase.CanGroupByStyle;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)]
    public bool GroupByStyle
    {
      get
      {
        if (WorktableControlBase == null)
        {
          return false;
        }
        return WorktableControlBase.GroupByStyle;
      }
      // Only the current grid is regrouped. The order is then republished from its on-screen
      // layout, because grouping by calibration changes the sequence of visible rows.
      set
      {
        if (WorktableControlBase == null)
        {
          return;
        }
        WorktableControlBase.GroupByStyle = value;

        // Reset samples order due to change of grouped by or not.
        this.NavigateRowOrder(WorktableControlBase, false);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether specify process order
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)]
    public bool SpecifyProcessOrder
    {
      get
      {
        if (this.WorktableControlBase == null)
        {
          return false;
        }
      return WorktableControlBase.SpecifyProcessOrder;
      }
      // Writes all three grids, tells the navigator about the flag and republishes the order.
      // m_dataNavigator is dereferenced, so SetDataNavigator must have run. The forceAll branches
      // of NavigateRowOrder read this flag to order samples by ProcessOrder instead of
      // AcqDateTime.
      set
      {
        if (m_grid != null)
        {
          m_grid.SpecifyProcessOrder = value;
        }
        if (m_sqGrid != null)
        {
          m_sqGrid.SpecifyProcessOrder = value;
        }
        if (m_irGrid != null)
        {
          m_irGrid.SpecifyProcessOrder = value;
        }
        m_dataNavigator.InformSpecifyProcessOrderFlagChange(value);

        // Reset samples order due to change of specify process order or not.
        this.NavigateRowOrder(WorktableControlBase, false);
      }
    }

    public void ISTDReferenceValue()
    {
      if (WorktableControlBase == null)
      {
        return;
      }
      WorktableControlBase.ISTDReferenceValue();
    }

    public bool CanResetISTDReferenceValue
    {
      get
      {
        if (WorktableControlBase == null)
        {
          return false;
        }
        return WorktableControlBase.CanResetISTDReferenceValue;
      }
    }
    public WorktableTabKey CurrentWorktableTabKey
    {
      get
      {
        return m_tabKey;
      }
    }

    /// <summary>
    /// Gets the collection of selected sample ids.
    /// </summary>
    public short[] SelectedSampleIDs
    {
      get
      {
        // The navigator's current SampleId is passed along. When there is no worktable control the
        // result is a new empty array, not null.
        WorktableControlBase worktableControl = this.WorktableControlBase;
        if (worktableControl == null)
        {
          return new short[0];
        }
        return worktableControl.SelectedSampleIDs(m_dataNavigator.SampleId);
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether show ir reject column.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)]
    public bool ShowIRRejectColumn
    {
      get
      {
        return m_grid.ShowIRRejectColumn;
      }
      set
      {
        m_grid.ShowIRRejectColumn = value;
      }
    }
    internal FlagFilterManager FlagFilterManager
    {
      get
      {
        // This manager and the FilterOutliers and OutlierFilterType properties always belong to
        // the full quant grid, whatever tab is selected.
        return m_grid.FlagFilterManager;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether filter outliers on worktable.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)]
    public bool FilterOutliers
    {
      get
      {
        return this.FlagFilterManager.Filter;
      }
      set
      {
        // The change is bracketed by BeginEdit and EndEdit. The order is republished after EndEdit
        // because turning the filter on or off changes which rows are visible.
        FlagFilterManager flagManager = m_grid.FlagFilterManager;
        flagManager.BeginEdit();
        flagManager.Filter = value;
        flagManager.EndEdit();
        this.NavigateRowOrder(WorktableControlBase, false);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)]
    public OutlierFilterType OutlierFilterType
    {
      get
      {
        return this.FlagFilterManager.FilterType;
      }
      set
      {
        // The order is republished only when filtering is on; with filtering off, changing the
        // type leaves the navigator untouched.
        FlagFilterManager manager = m_grid.FlagFilterManager;
        manager.BeginEdit();
        manager.FilterType = value;
        manager.EndEdit();
        if (manager.Filter)
        {
          this.NavigateRowOrder(WorktableControlBase, false);
        }
      }
    }

    /// <summary>
    /// Semi quant counterpart of FlagFilterManager, taken from the semi quant grid and typed from
    /// the SQFlagAndFilter namespace.
    /// </summary>
    public Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQFlagAndFilter.FlagFilterManager SQFlagFilterManager
    {
      get
      {
        return m_sqGrid.FlagFilterManager;
      }
    }


    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)]
    public bool FilterSQOutliers
    {
      get
      {
        return this.SQFlagFilterManager.Filter;
      }
      set
      {
        // Same BeginEdit, EndEdit and republish sequence as FilterOutliers, applied to the semi
        // quant grid's manager.
        SQFlagAndFilter.FlagFilterManager flagManager = m_sqGrid.FlagFilterManager;
        flagManager.BeginEdit();
        flagManager.Filter = value;
        flagManager.EndEdit();
        this.NavigateRowOrder(WorktableControlBase, false);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)]
    public SQOutlierFilterType SQOutlierFilterType
    {
      get
      {
        return this.SQFlagFilterManager.FilterType;
      }
      set
      {
        // As in OutlierFilterType, the order is republished only when semi quant filtering is on.
        SQFlagAndFilter.FlagFilterManager manager = m_sqGrid.FlagFilterManager;
        manager.BeginEdit();
        manager.FilterType = value;
        manager.EndEdit();
        if (manager.Filter)
        {
          this.NavigateRowOrder(WorktableControlBase, false);
        }
      }
    }
    #endregion Properties
    #region Methods

    /// <summary>
    /// Hooks five presentation-state events and hands the navigator to all three grids. Dispose
    /// removes the same five handlers, so an event added here needs a matching removal there.
    /// PresentationState is read immediately, so the navigator must not be null.
    /// </summary>
    public void SetDataNavigator(DataNavigator navigator)
    {
      m_dataNavigator = navigator;

      // Hook up events
      m_dataNavigator.PresentationState.Context.CommandEnd 
        += new CommandEventHandler(this.OnCommandEnd);
      m_dataNavigator.PresentationState.BatchOpenAccomplished
        += new EventHandler(OnBatchOpenAccomplished);
      m_dataNavigator.PresentationState.ApplyMethodEnded
        += new ApplyMethodEventHandler(OnApplyMethodEnded);
      m_dataNavigator.PresentationState.BatchFileClosed
        += new EventHandler(OnBatchFileClosed);
      m_dataNavigator.PresentationState.ValidateWorktableTabKey 
        += new EventHandler<ValidateWorktableTabKeyEventArgs>(OnValidateWorktableTabKey);

      // Set the data navigator
      m_grid.SetDataNavigator(navigator);
      m_sqGrid.SetDataNavigator(navigator);
      m_irGrid.SetDataNavigator(navigator);
    }

    /// <summary>
    /// Sets the toolbars manager
    /// </summary>
    /// <param name="manager">the toolbars manager</param>
    public void SetToolbarsManager(ToolbarsManagerBase manager)
    {
      // Kept for the ToolbarsManager property and handed to each grid, so all tabs share one
      // toolbars manager.
      m_toolbarsManager = manager;
      m_grid.ToolbarsManager = manager;
      m_sqGrid.ToolbarsManager = manager;
      m_irGrid.ToolbarsManager = manager;
    }

    /// <summary>
    /// The previous sample row.
    /// </summary>
    public void PrevSample()
    {
      // The grid moves its own active row; the navigator hears about it through the grid, not
      // through this control.
      if (WorktableControlBase == null) { return; }
      WorktableControlBase.GotoPrevSample();
    }

    /// <summary>
    /// The next sample row.
    /// </summary>
    public void NextSample()
    {
      if (WorktableControlBase == null) { return; }
      WorktableControlBase.GotoNextSample();
    }

    /// <summary>
    /// Delete a row.
    /// </summary>
    public void Delete()
    {
      if (GridControl == null)
      {
        return;
      }
      GridControl.Delete();
    }

    /// <summary>
    /// Refreshes only the current tab's grid, while SetDisplaySampleType writes all three.
    /// </summary>
    public void RefreshSampleTypeFilter()
    {
      if (WorktableControlBase == null)
      {
        return;
      }
      WorktableControlBase.RefreshFilters();
    }

    /// <summary>
    /// Reads only the current tab's grid; returns false when it is not a WorktableControlBase.
    /// </summary>
    public bool GetDisplaySampleType(String sampleType)
    {
      if (WorktableControlBase == null)
      {
        return false;
      }
      return WorktableControlBase.GetDisplaySampleType(sampleType);
    }

    public void SetDisplaySampleType(string sampleType, bool display)
    {
      // Writes all three grids, matching the DisplayAllSampleTypes setter, so every tab filters
      // sample types the same way.
      if (m_grid != null)
      {
        m_grid.SetDisplaySampleType(sampleType, display);
      }
      if (m_sqGrid != null)
      {
        m_sqGrid.SetDisplaySampleType(sampleType, display);
      }
      if (m_irGrid != null)
      {
        m_irGrid.SetDisplaySampleType(sampleType, display);
      }
    }

    public void ShowOutlierColumns()
    {
      if (WorktableControlBase == null)
      {
        return;
      }
      WorktableControlBase.ShowOutlierColumns();
    }

    public void PageSetup()
    {
      if (GridControl == null)
      {
        return;
      }
      GridControl.PageSetup();
    }

    public void Print(bool displayDialog)
    {
      if (GridControl == null)
      {
        return;
      }
      GridControl.Print(displayDialog);
    }

    public void PrintPreview()
    {
      if (GridControl == null)
      {
        return;
      }
      GridControl.DisplayPrintPreview();
    }

    public String GetStatusText()
    {
      StringBuilder sb = new StringBuilder();
      // Returns an empty string unless there is a worktable control and a batch is open. For
      // example, with 12 of 40 rows visible, AppendFormat receives 12 and 40; the resource string
      // decides where they appear.
      if (this.WorktableControlBase != null && m_dataNavigator.PresentationState.HasBatch)
      {
        string formatString = Properties.Resources.StatusTextFormat;
        if (this.WorktableControlBase.GroupByStyle)
        {
          // "{0}/{1}" has replaced within {0} of the formatString
          formatString = Properties.Resources.StatusTextFormatForCalGroup;
        }
        sb.AppendFormat(formatString, this.WorktableControlBase.Rows.VisibleRowCount, this.WorktableControlBase.Rows.Count);
      }
      return sb.ToString();
    }

    public void ShowIstdStabilityGraph()
    {
      if (WorktableControlBase == null) 
      { 
        return; 
      }
      WorktableControlBase.ShowIstdStabilityGraph();
    }

    public void StartAutoReview(bool reviewCompounds)
    {
      if (WorktableControlBase == null)
      {
        return;
      }
      WorktableControlBase.StartAutoReview(reviewCompounds);
    } 

    public void FillDown()
    {
      if (WorktableControlBase == null)
      {
        return;
      }
      WorktableControlBase.FillDown();
    }

    public DialogResult ShowSelectOutliersDialog()
    {
      using (SelectOutliersDialog dialog = new SelectOutliersDialog())
      {
        // The second argument is false here and true in ShowSelectSQOutliersDialog, the only
        // difference between the two. Only OK republishes the order; Cancel returns without
        // touching it.
        dialog.Initialize(this, false);

        DialogResult result = dialog.ShowDialog(this);

        if (result == DialogResult.OK)
        {
          this.NavigateRowOrder(WorktableControlBase, false);
        }
        return result;
      }
    }


    public DialogResult ShowSelectSQOutliersDialog()
    {
      using (SelectOutliersDialog dialog = new SelectOutliersDialog())
      {
        // Semi quant variant; like the full quant dialog, only OK republishes the order.
        dialog.Initialize(this, true);

        DialogResult result = dialog.ShowDialog(this);

        if (result == DialogResult.OK)
        {
          this.NavigateRowOrder(WorktableControlBase, false);
        }
        return result;
      }
    }

    /// <summary>
    /// forceAll is passed to the current grid unchanged.
    /// </summary>
    public void AutoFitColumns(bool forceAll)
    {
      if (GridControl == null)
      {
        return;
      }
      GridControl.AutoFitColumns(forceAll);
    }

    /// <summary>
    /// Resets the sort only on grids that are not grouped, so grouped grids keep their order. The
    /// current tab's on-screen order is then republished. ResetSamplesOrder, by contrast, resets
    /// every grid.
    /// </summary>
    public void WorktableResetSort()
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - WorktableResetSort", CatEnter);
      if (m_grid != null && m_grid.GroupByStyle == false)
      {
        m_grid.ResetSort();
      }
      if (m_sqGrid != null && m_sqGrid.GroupByStyle == false)
      {
        m_sqGrid.ResetSort();
      }
      if (m_irGrid != null && m_irGrid.GroupByStyle == false)
      {
        m_irGrid.ResetSort();
      }
      this.NavigateRowOrder(WorktableControlBase, false);
      Trace.WriteLineIf(ts.TraceVerbose, "Finish - WorktableResetSort", CatFinish);
    }

    /// <summary>
    /// Resets every grid's sort, grouped or not. If the full quant grid is grouped, reassigning
    /// GroupByStyle = true rebuilds its group rows after the reset. The current tab's order is then
    /// republished.
    /// </summary>
    public void ResetSamplesOrder()
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - ResetSamplesOrder", CatEnter);
      if (m_grid != null)
      {
        m_grid.ResetSort();
      }
      if (m_sqGrid != null)
      {
        m_sqGrid.ResetSort();
      }
      if (m_irGrid != null)
      {
        m_irGrid.ResetSort();
      }
      if (m_grid != null && m_grid.GroupByStyle == true)
      {
        m_grid.GroupByStyle = true;
      }
      this.NavigateRowOrder(WorktableControlBase, false);
      Trace.WriteLineIf(ts.TraceVerbose, "Finish - ResetSamplesOrder", CatFinish);
    }

    public void SampleFilterApplied()
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - SampleFilterApplied", CatEnter);
      // Republishes the on-screen order, so the navigator sees only the rows still visible after
      // the filter change.
      this.NavigateRowOrder(WorktableControlBase, false);
      Trace.WriteLineIf(ts.TraceVerbose, "Finish - SampleFilterApplied", CatFinish);
    }

    public short CurrentQualifierId
    {
      get
      {
        // -1 when there is no worktable control; CurrentLevelId falls back the same way.
        if (WorktableControlBase == null)
        {
          return -1;
        }
        return WorktableControlBase.CurrentQualifierId;
      }
    }

    public short CurrentLevelId
    {
      get
      {
        if (WorktableControlBase == null)
        {
          return -1;
        }
        return WorktableControlBase.CurrentLevelId;
      }
    }

    /// <summary>
    /// Makes the semi quant grid show only rows flagged by one outlier filter. Inside a single
    /// BeginEdit and EndEdit, each filter is enabled exactly when its Name equals outlierType, the
    /// type is set to FlaggedOnly and filtering is switched on. EndEdit sits in finally, so an
    /// exception still closes the edit. Afterwards the enabled map goes to the navigator, the order
    /// is republished and the grid's filters are refreshed.
    /// </summary>
    public void DisplaySQSamplesOnly(string outlierType)
    {
      SQFlagAndFilter.FlagFilterManager sqFlagManager = this.SQFlagFilterManager; 

      Dictionary<string, bool> outlierDict = new Dictionary<string, bool>();
      try
      {
        sqFlagManager.BeginEdit();
        for (int i = 0; i < sqFlagManager.Count; i++)
        {
          SQFlagAndFilter.IFlagFilter f = sqFlagManager[i];
          // With filters A, B and C and outlierType "B", the map becomes A false, B true, C false.
          // An outlierType that matches no name disables every filter.
          f.Enabled = outlierType == f.Name;
          outlierDict.Add(f.Name, f.Enabled);
        }

        sqFlagManager.FilterType = SQOutlierFilterType.FlaggedOnly;
        sqFlagManager.Filter = true;
      }
      finally
      {
        sqFlagManager.EndEdit();
      }
      
      InformOutlierEnabledChange(outlierDict);
      NavigateRowOrder(this.WorktableControlBase, false);
      m_sqGrid.RefreshFilters();
    }
    /// <summary>
    /// Tells whether the state that DisplaySQSamplesOnly(outlierType) produces is in effect. All
    /// filters other than the named one must share one Enabled value, the named filter must differ
    /// from it, and filtering must be on in FlaggedOnly mode.
    /// </summary>
    public bool GetStateDiaplySQSamplesOnly(string outlierType)
    {
      SQFlagAndFilter.FlagFilterManager sqFlagManager = this.SQFlagFilterManager;

      bool isCurrentOutlierChecked = false;
      List<bool> checkedStates = new List<bool>();
      for (int i = 0; i < sqFlagManager.Count; i++)
      {
        SQFlagAndFilter.IFlagFilter f = sqFlagManager[i];
        if (outlierType == f.Name)
        {
          isCurrentOutlierChecked = f.Enabled;
        }
        else
        {
          // Example: A true, B false, C false with outlierType "A" gives checkedStates [false,
          // false]; A differs, so the result depends on FlaggedOnly and Filter. With B true
          // instead, checkedStates holds only true when C's false arrives, so the method returns
          // false at once.
          if (checkedStates.Count > 0 && !checkedStates.Contains(f.Enabled))
          {
            return false;
          }
          checkedStates.Add(f.Enabled);
        }
      }
      // If the named filter matches the others, whether all on or all off, the single-outlier view
      // is not active.
      if (isCurrentOutlierChecked == checkedStates[0])
      {
        return false;
      }
      return SQOutlierFilterType == SQOutlierFilterType.FlaggedOnly && this.FilterSQOutliers;
    }


    /// <summary>
    /// Full quant counterpart of DisplaySQSamplesOnly. "QCLevel" is not a filter name here; it
    /// enables QCUnusable, QCIstdOnly and QCFlagged together and disables every other filter.
    /// </summary>
    public void DisplayFQSamplesOnly(string outlierType)
    {
      FlagFilterManager flagManager = this.FlagFilterManager;

      Dictionary<string, bool> outlierDict = new Dictionary<string, bool>();
      try
      {
        flagManager.BeginEdit();
        for (int i = 0; i < flagManager.Count; i++)
        {
          FlagAndFilter.IFlagFilter f = flagManager[i];
          if (outlierType == "QCLevel")
          {
            f.Enabled = f.Name == OutlierColumns.QCUnusable.ToString()
              || f.Name == OutlierColumns.QCIstdOnly.ToString()
              || f.Name == OutlierColumns.QCFlagged.ToString();
          }
          else
          {
            f.Enabled = outlierType == f.Name;
          }
          outlierDict.Add(f.Name, f.Enabled);
        }

        flagManager.FilterType = OutlierFilterType.FlaggedOnly;
        flagManager.Filter = true;
      }
      finally
      {
        flagManager.EndEdit();
      }

      InformOutlierEnabledChange(outlierDict);
      NavigateRowOrder(this.WorktableControlBase, false);
      m_grid.RefreshFilters();
    }
    /// <summary>
    /// Full quant counterpart of GetStateDiaplySQSamplesOnly. For "QCLevel", the named state is the
    /// logical AND of the three QC filters, so it counts as on only when all three are enabled. All
    /// other filters must share one Enabled value that differs from it.
    /// </summary>
    public bool GetStateDiaplyFQSamplesOnly(string outlierType)
    {
      FlagFilterManager flagManager = this.FlagFilterManager;

      bool isCurrentOutlierChecked = false;
      List<bool> checkedStates = new List<bool>();
      int i = 0;
      bool hasCurrentOutlierChecked = false;
      for (i = 0; i < flagManager.Count; i++)
      {
        FlagAndFilter.IFlagFilter f = flagManager[i];
        if (outlierType == "QCLevel")
        {
          if(f.Name == OutlierColumns.QCUnusable.ToString()
              || f.Name == OutlierColumns.QCIstdOnly.ToString()
              || f.Name == OutlierColumns.QCFlagged.ToString())
          {
            // The first QC filter seeds the value and later ones AND into it. For example,
            // QCUnusable true, QCIstdOnly true and QCFlagged false give false.
            if (!hasCurrentOutlierChecked)
            {
              isCurrentOutlierChecked = f.Enabled;
              hasCurrentOutlierChecked = true;
            }
            else
            {
              isCurrentOutlierChecked = isCurrentOutlierChecked && f.Enabled;
            }
          }
          else
          {
            if (checkedStates.Count > 0 && !checkedStates.Contains(f.Enabled))
            {
              return false;
            }
            checkedStates.Add(f.Enabled);
          }
        }
        else if (outlierType == f.Name)
        {
          isCurrentOutlierChecked = f.Enabled;
        }
        else
        {
          if (checkedStates.Count > 0 && !checkedStates.Contains(f.Enabled))
          {
            return false;
          }
          checkedStates.Add(f.Enabled);
        }
      }
      if (isCurrentOutlierChecked == checkedStates[0])
      {
        return false;
      }
      return OutlierFilterType == OutlierFilterType.FlaggedOnly && this.FilterOutliers;
    }


    /// <summary>
    /// Expects the current tab's grid to be a WorktableControlBase. The dialog receives that grid,
    /// its ConfigBase, its logical last band name, the batch analysis mode and the current tab key.
    /// The result is Cancel unless the dialog returns something else.
    /// </summary>
    public DialogResult ShowEditUserColumnSettingsDialog()
    {
      WorktableControlBase worktable = this.WorktableControlBase;
      string lastBandName = worktable.LogicalLastBandName;

      DialogResult ret = DialogResult.Cancel;

      using (EditUserColumnSettingsDialog dialog = new EditUserColumnSettingsDialog(worktable, 
        worktable.ConfigBase, lastBandName, m_dataNavigator.GetBatchAnalysisMode, 
        this.CurrentWorktableTabKey))
      {
        ret = dialog.ShowDialog(this);
      }
      return ret;
    }

    /// <summary>
    /// Shows the Sepcify Process Order Dialog
    /// </summary>
    public DialogResult ShowSpecifyProcessOrderDialog()
    {
      try
      {
        Trace.WriteLineIf(ts.TraceInfo, "Enter - ShowSpecifyProcessOrderDialog", CatEnter);
        DialogResult result = DialogResult.Cancel;
        // With unsaved master data the user is asked first, and any answer but OK is returned
        // without opening the dialog. The help map wraps the dialog and is disposed before it. The
        // finally block writes the finish trace on every exit, including that early return.
        if (this.DataNavigator.IsMasterDataDirty)
        {
          result = UiUtilities.ShowMessage
            (this, Properties.Resources.Prompt_SpecificOrder, null,
            MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

          if (result != DialogResult.OK)
          {
            return result;
          }
        }

        using (SpecifyProcessOrderDialog dialog = new SpecifyProcessOrderDialog())
        {
          using (ControlHelpMap helpMap = new ControlHelpMap(dialog, 25121))
          {
            dialog.SetParameters(m_dataNavigator);
            result = dialog.ShowDialog(this);
          }
        }

        return result;
      }
      finally
      {
        Trace.WriteLineIf(ts.TraceInfo, "Finish - ShowSpecifyProcessOrderDialog", CatFinish);
      }
    }

    /// <summary>
    /// Scroll the grid to display the row corresponds to the one current datarow
    /// </summary>
    public void ScrollToCurrentElement()
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - ScrollToCurrentElement", Worktable.CatEnter);
        WorktableControlBase gridControl = this.WorktableControlBase;
        if (gridControl == null)
        {
          return;
        }
        // Does nothing when the current grid is not a WorktableControlBase.
        gridControl.ScrollToCurrentElement();
      }
      finally
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - ScrollToCurrentElement", Worktable.CatFinish);
      }
    }



    public void InformOutlierEnabledChange(Dictionary<string, bool> outlierDict)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - InformOutlierEnabledChange", Worktable.CatEnter);
      // The navigator receives the enabled map together with the current tab key.
      m_dataNavigator.InformOutlierEnabledChange(outlierDict, this.CurrentWorktableTabKey);
      Trace.WriteLineIf(ts.TraceVerbose, "Finish - InformOutlierEnabledChange", Worktable.CatFinish);
    }

    /// <summary>
    /// When the navigator has no current sample (SampleId 0), chooses one and navigates to it.
    /// Nothing happens while a command runs or a method is being edited. short.MinValue marks
    /// "nothing found" and blocks both the navigation and the info trace. Exceptions are traced and
    /// not rethrown.
    /// </summary>
    public void VerifyNavigateWorktableRow()
    {
      short sampleID = short.MinValue; 
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - VerifyNavigateWorktableRow", Worktable.CatEnter);
        if (m_dataNavigator.PresentationState.Context.IsCommandRunning) { return; }
        if (m_dataNavigator.PresentationState.EditingMethod) { return; }
        if (m_dataNavigator.SampleId != 0) { return; }

        WorktableControlBase worktable = this.WorktableControlBase;
        if (worktable == null) 
        {
          return; 
        }

        UltraGridRow currentRow = worktable.ActiveRow;
        // With a group-by row active, the uppermost child row of that group supplies the SampleID.
        // The helper is called on m_grid whichever tab is current.
        if (currentRow != null && currentRow is UltraGridGroupByRow)
        {
          UltraGridRow expectedRow = m_grid.GetUppermostChildRowWithinGroupByRow(currentRow);
          if (expectedRow == null) { return; }
          if (!expectedRow.Cells.Exists(Schema.Batch.SampleID))
          {
            return;
          }
          // The cell value goes through its string form, so a value that is not a number in
          // short's range leaves the sample unchanged.
          if (!short.TryParse(expectedRow.Cells[Schema.Batch.SampleID].Value.ToString(), out sampleID))
          {
            return;
          }
        }
        else
        {
          StringBuilder wherePhrase = new StringBuilder();
          wherePhrase.AppendFormat("BatchID = {0}", m_dataNavigator.BatchId);
          // Otherwise the first Batch row that Select returns for the current BatchId supplies the
          // sample; an empty result ends the method.
          QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])
            m_dataNavigator.PresentationState.Context.BatchDataSet.Batch.Select(wherePhrase.ToString());

          if (rows.Length == 0)
          {
            return;
          }

          sampleID = rows[0].SampleID;
        }

        if (sampleID == short.MinValue)
        {
          return;
        }
      
        m_dataNavigator.NavigateSample(sampleID);
      }
      catch (Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, ex, CatError);
      }
      finally
      {
        if (sampleID != short.MinValue)
        {
          Trace.WriteLineIf(ts.TraceInfo, "Verified SampleID: " + sampleID.ToString(), CatInfo);
        }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - VerifyNavigateWorktableRow", Worktable.CatFinish);
      }
    }

    public void DoConcMode()
    {
      WorktableControlBase worktable = this.WorktableControlBase;
      if (worktable != null)
      {
        // Switches only the current tab's grid; does nothing without a worktable control.
        // DoCountMode does the same.
        worktable.DoConcMode();
      }
    }
    public void DoCountMode()
    {
      WorktableControlBase worktable = this.WorktableControlBase;
      if (worktable != null)
      {
        worktable.DoCountMode();
      }     
    }

    /// <summary>
    /// Selects the tab of the given key if it exists and is visible.
    /// </summary>
    public void ChangeWorktableTabTo(WorktableTabKey tabKey)
    {
      // Setting Selected raises SelectedTabChanging, whose handler updates m_tabKey and the
      // navigator. The current tab, a missing key and a hidden tab are all ignored.
      if (tabKey != this.CurrentWorktableTabKey
        && this.m_tabControl.Tabs.Exists(tabKey.ToString()))
      {
        UltraTab tab = this.m_tabControl.Tabs[tabKey.ToString()];
        if (tab.Visible)
        {
          tab.Selected = true;
        }
      }
    }
    #endregion Methods
    #region Event handlers

    /// <summary>
    /// Only an import-accomplished command changes ordering. In acquisition mode it just clears the
    /// wait cursor and returns. Otherwise every grid's sort is reset and the order is rebuilt from
    /// the batch data with forceAll true. Every command end, import or not, finishes by clearing
    /// the wait cursor.
    /// </summary>
    private void OnCommandEnd(object sender, CommandEventArgs e)
    {
      if (e.Command is CmdNotifyImportAccomplish) 
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - ImportCommandEnd", Worktable.CatEnter);

        if (m_dataNavigator.PresentationState.IsAcquisition) 
        {
          // import at acquisition mode implies Instrument mode.
          // Fix the QUANT-2694
          this.UseWaitCursor = false;
          return; 
        }
        if (m_grid != null)
        {
          m_grid.ResetSort();
        }
        if (m_sqGrid != null)
        {
          m_sqGrid.ResetSort();
        }
        if (m_irGrid != null)
        {
          m_irGrid.ResetSort();
        }
        this.NavigateRowOrder(WorktableControlBase, true);
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - ImportCommandEnd", Worktable.CatFinish);
      }

      // Fix the QUANT-2694
      this.UseWaitCursor = false;
    }

    /// <summary>
    /// Handles the SelectedTabChanging event of the m_tabControl control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs"/> instance containing the event data.</param>
    private void OnSelectedTabChanging(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e)
    {
      // Ignored until SetDataNavigator has run, and for changes that carry no target tab.
      if (m_dataNavigator == null) { return; }
      if (e.Tab == null) { return; }

      string tabKeyString = e.Tab.Key;
      WorktableTabKey tabKey;
      try
      {
        // The tab Keys assigned in InitializeComponent ("FullQuant", "SemiQuant", "IsotopeRatio")
        // must match WorktableTabKey member names exactly; any other key becomes a UIException.
        tabKey = (WorktableTabKey)Enum.Parse(typeof(WorktableTabKey), tabKeyString);
      }
      catch (ArgumentException)
      {
        throw new UIException("WorktableTabKey NOT found");
      }

      // m_tabKey is updated before navigation and reordering, so WorktableControlBase below
      // already resolves to the new tab's grid.
      m_tabKey = tabKey;
      m_dataNavigator.NavigateWorktableTabChange(m_tabKey);

      if (m_onceTabChange)
      {
        this.NavigateRowOrder(WorktableControlBase, false);
      }
      m_onceTabChange = true;
    }

    /// <summary>
    /// Shared AfterSortChange handler of all three grids; sender is the grid whose sort changed. It
    /// returns early while any grid reports IsResetSorting, IsGrouping or IsSpecifying, so sort
    /// events raised in those states do not republish anything.
    /// </summary>
    private void OnAfterSortChange(object sender, BandEventArgs e)
    {
      if(m_grid.IsResetSorting || m_sqGrid.IsResetSorting || m_irGrid.IsResetSorting)
      {
        return;
      }
      if (m_grid.IsGrouping || m_sqGrid.IsGrouping || m_irGrid.IsGrouping)
      {
        return;
      }
      if (m_grid.IsSpecifying || m_sqGrid.IsSpecifying || m_irGrid.IsSpecifying)
      {
        return;
      }

      // Sorting the Batch band republishes the sample order from that grid's layout. Sorting the
      // batch-to-target-compound relation band instead sends the custom compound key order for the
      // current batch row, unless a grid is already doing a compound-key custom sort.
      if (e.Band.Key == SchemaConsts.BatchTableName)
      {
        WorktableControlBase worktable = (WorktableControlBase)sender;
        this.NavigateRowOrder(worktable, false);
      }
      else if (e.Band.Key == SchemaConsts.RelationFkBatchTargetCompound)
      {
        if (m_grid.IsCompoundKeyCustomSorting
          || m_sqGrid.IsCompoundKeyCustomSorting
          || m_irGrid.IsCompoundKeyCustomSorting)
        {
          return;
        }
        WorktableControlBase worktable = (WorktableControlBase)sender;
        this.m_dataNavigator.CompoundCustomSort(
          worktable.GetCustomSortedCompoundKeys(m_dataNavigator.CurrentBatchRow));
      }
    }
    /// <summary>
    /// Uses forceAll true, so the order comes from the batch data rather than from the grid's
    /// current layout.
    /// </summary>
    private void OnBatchOpenAccomplished(object sender, EventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchFileOpenAccomplshed", CatEnter);

      // After access a new batch file, navigate samples order at acquisition mode accord to acquisition order.
      this.NavigateRowOrder(WorktableControlBase, true);

      Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchFileOenAccomplished", CatFinish);
    }

    /// <summary>
    /// Uses forceAll false, so the order is read from the grid's current layout.
    /// </summary>
    private void OnApplyMethodEnded(object sender, EventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnApplyMethodEnded", CatEnter);

      // Reset samples order based on AcquisitionOrder column after apply method. (QUANT-3687)
      this.NavigateRowOrder(WorktableControlBase, false);

      Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnApplyMethodEnded", CatFinish);
    }

    /// <summary>
    /// Republishes from the grid layout with forceAll false.
    /// </summary>
    private void OnBatchFileClosed(object sender, EventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchFileClosed", CatEnter);
      this.NavigateRowOrder(WorktableControlBase, false);
      Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchFileClosed", CatFinish);
    }

    private void OnValidateWorktableTabKey(object sender, ValidateWorktableTabKeyEventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnValidateWorktableTabKey", CatEnter);
      // Each tab's visibility comes from the event args, looked up by tab key; this is what first
      // reveals the tabs that SetTabStyle hid.
      foreach (UltraTab tab in this.m_tabControl.Tabs)
      {
        tab.Visible = e.GetTabVisible(tab.Key);
      }
      Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnValidateWorktableTabKey", CatFinish);
    }

    /// <summary>
    /// Ungroups the full quant grid only when it is grouped and its tab is current, and records
    /// that in m_needToReGroup. Each call should be paired with EndAddSamples.
    /// </summary>
    public void BeginAddSamples()
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - BeginAddSamples", CatEnter);

      if (m_grid != null && m_grid.GroupByStyle && this.CurrentWorktableTabKey == WorktableTabKey.FullQuant)
      {
        m_grid.GroupByStyle = false;
        m_needToReGroup = true;
      }

      Trace.WriteLineIf(ts.TraceVerbose, "Finish - BeginAddSamples", CatFinish);
    }

    /// <summary>
    /// Regroups only if BeginAddSamples ungrouped the grid. The flag is cleared in finally, so a
    /// failure while regrouping does not carry over to the next pair.
    /// </summary>
    public void EndAddSamples()
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - EndAddSamples", CatEnter);
      try
      {
        if (m_grid != null && m_needToReGroup)
        {
          m_grid.GroupByStyle = true;
        }
      }
      finally
      {
        m_needToReGroup = false;
      }
      Trace.WriteLineIf(ts.TraceVerbose, "Finish - EndAddSamples", CatFinish);
    }

    public void AllAnalysisExcelExport(string filePath)
    {
      if (m_grid == null) { return; }
      try
      {
        // Exporting stays true for the whole export and is reset in finally. During Export the
        // exporter raises BeginExport, and OnBeginExport adds the semi quant grid to the same
        // workbook.
        m_grid.Exporting = true;
        this.m_excelExporter.Export(m_grid, filePath);
      }
      finally
      {
        m_grid.Exporting = false;
      }
    }

    private void OnBeginExport(object sender, Infragistics.Win.UltraWinGrid.ExcelExport.BeginExportEventArgs e)
    {
      if (m_sqGrid == null) { return; }
      try
      {
        // Adds a worksheet named "Sheet2" to the workbook being exported and writes the semi quant
        // grid into it with a separate exporter wrapper. The semi quant grid's Exporting flag is
        // set and reset just as the full quant one is.
        UltraGridExcelExporterWrapper sqGridExcelExporter = new UltraGridExcelExporterWrapper();
        e.Workbook.Worksheets.Add("Sheet2");
        m_sqGrid.Exporting = true;
        sqGridExcelExporter.Export(m_sqGrid, e.Workbook.Worksheets["Sheet2"]);
      }
      finally
      {
        m_sqGrid.Exporting = false;
      }
    }
    /// <summary>
    /// Builds the list of sample IDs passed to InformRowOrderChange, choosing one of four ways by
    /// ctrl.GroupByStyle and forceAll. With forceAll, the order comes from Batch rows of the
    /// current BatchId that have a data file name, sorted by ProcessOrder when SpecifyProcessOrder
    /// is set and by AcqDateTime otherwise; grouped, this is done per calibration group. Without
    /// forceAll, the order is read from visible grid rows by VisibleIndex. ctrl is dereferenced, so
    /// it must not be null.
    /// </summary>
    private void NavigateRowOrder(WorktableControlBase ctrl, bool forceAll)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - NavigateRowOrder", CatEnter);

      // Make a collection of ordered sample ids.
      List<Int16> sampleIDs = new List<short>();


      // In order to promote performance, only generate new row order on demanded.
      // Two modes both worth considering.
      // ctrl.Groupbystyle = false (worktable+datawalk) forceAll = False --scenario: click datagrid collapse/expand button
      // ctrl.Groupbystyle = false (worktable+datawalk) forceAll = True  --scenario: run queue then save and close batch file
      // ctrl.Groupbystyle = ture (worktable+datawalk) forceAll = False  --scenario: run queue then change the display scripts
      // ctrl.Groupbystyle = ture (worktable+datawalk) forceAll = True  --scenario: run queue then save and close batch file
      if (ctrl.GroupByStyle)
      {
        if (forceAll)
        {
          // Collects distinct calibration IDs, using -1 for uncalibrated rows, and sorts them
          // ascending so groups are emitted in ID order. For example, rows with CalibrationID 3,
          // null, 1 and 3 give [3, -1, 1], sorted to [-1, 1, 3].
          List<Int16> CalIDs = new List<Int16>();
          List<QuantitationDataSet.BatchRow> batchList = new List<QuantitationDataSet.BatchRow>();
          StringBuilder bet = new StringBuilder();
          bet.AppendFormat("BatchID = {0}", m_dataNavigator.BatchId);
          foreach (DataRow bdr in m_dataNavigator.PresentationState.Context.BatchDataSet.Batch.Select(bet.ToString()))
          {
            QuantitationDataSet.BatchRow batchRow = (QuantitationDataSet.BatchRow)bdr;
            batchList.Add(batchRow);
            if (batchRow.IsCalibrationIDNull() && !CalIDs.Contains(NotCalibratedID))
            {
              CalIDs.Add(NotCalibratedID);
              continue;
            }
            if (!batchRow.IsCalibrationIDNull() && !CalIDs.Contains(batchRow.CalibrationID))
            {
              CalIDs.Add(batchRow.CalibrationID);
              continue;
            }
          }
          CalIDs.Sort();


          foreach (Int16 calid in CalIDs)
          {
            if (ctrl.SpecifyProcessOrder)
            {
              // Within one calibration group, samples with a data file are keyed by SampleID and
              // ordered by ProcessOrder. A null ProcessOrder counts as -1 and so comes first in
              // the group.
              Dictionary<Int16, int> basedictionary = new Dictionary<Int16, int>();
              foreach (QuantitationDataSet.BatchRow basebatchrow in batchList)
              {
                short foundcalID = basebatchrow.IsCalibrationIDNull() ? NotCalibratedID : basebatchrow.CalibrationID;
                if(foundcalID == calid && !basebatchrow.IsDataFileNameNull())
                {
                  int processOrderInint = basebatchrow.IsProcessOrderNull() ? NotCalibratedID : basebatchrow.ProcessOrder;
                  basedictionary.Add(basebatchrow.SampleID, processOrderInint);
                }
              }

              if (basedictionary.Count != 0)
              {
                List<KeyValuePair<Int16, int>> sortedpairs = SortByProcessorder(basedictionary);

                foreach (KeyValuePair<Int16, int> pair in sortedpairs)
                {
                  sampleIDs.Add(pair.Key);
                }
              }
            }
            else
            {
              // Same grouping, but ordered by acquisition time. For example, sample 4 acquired at
              // 10:05 and sample 2 at 10:01 in group 1 are appended as 2 then 4, after every
              // sample of group -1.
              Dictionary<Int16, DateTime> basedictionary = new Dictionary<Int16, DateTime>();
              foreach (QuantitationDataSet.BatchRow basebatchrow in batchList)
              {
                short foundcalID = basebatchrow.IsCalibrationIDNull() ? NotCalibratedID : basebatchrow.CalibrationID;
                if (foundcalID == calid && !basebatchrow.IsDataFileNameNull())
                {
                  basedictionary.Add(basebatchrow.SampleID, basebatchrow.AcqDateTime);
                }
              }

              if (basedictionary.Count != 0)
              {
                List<KeyValuePair<Int16, DateTime>> sortedpairs = SortByDateTime(basedictionary);

                foreach (KeyValuePair<Int16, DateTime> pair in sortedpairs)
                {
                  sampleIDs.Add(pair.Key);
                }
              }
            }
          }
        }
        else
        {
          // Sort UltraGridRow by its VisibleIndex
          Dictionary<int, UltraGridRow> basePairs = new Dictionary<int, UltraGridRow>();

          // Top-level rows with VisibleIndex of at least 0 are ordered by that index. Only
          // group-by rows among them are walked, so a top-level data row adds nothing in this
          // branch.
          foreach (UltraGridRow row in ctrl.Rows)
          {
            if (row.VisibleIndex >= 0)
            {
              basePairs.Add(row.VisibleIndex, row);
            }
          }

          List<KeyValuePair<int, UltraGridRow>> sortedPairs = SortByVisibleIndex(basePairs);

          // process the UltraGridGroupByRow Row only. including hidden UltraGridGroupByRow
          foreach (KeyValuePair<int, UltraGridRow> kvp in sortedPairs)
          {
            UltraGridRow baseRow = kvp.Value;

            if (baseRow is UltraGridGroupByRow)
            {
              UltraGridGroupByRow groupByRow = (UltraGridGroupByRow)baseRow;
              foreach (UltraGridRow childRow in groupByRow.Rows)
              {
                if (childRow.VisibleIndex >= 0)
                {
                  // ListObject is the row's bound DataRowView; a child that is not bound to a
                  // Batch row is skipped.
                  DataRowView bv = childRow.ListObject as DataRowView;
                  QuantitationDataSet.BatchRow currentBatchRow = bv == null ? null : bv.Row as QuantitationDataSet.BatchRow;

                  if (currentBatchRow != null)
                  {
                    sampleIDs.Add(currentBatchRow.SampleID);
                  }
                }
              }
            }
          }
        }
      }
      else if (forceAll)
      {
        // This causes runtime display to be based upon acquisition order after a batch
        // has been completed (worktable group by calibration mode turned off).
        if (ctrl.SpecifyProcessOrder)
        {
          // Ungrouped with forceAll and process order gives one flat list over the whole batch.
          // For example, samples 5 (order 2), 7 (order 1) and 9 (no data file name) give [7, 5].
          Dictionary<short, int> allmembers = new Dictionary<short, int>();
          StringBuilder bet = new StringBuilder();
          bet.AppendFormat("BatchID = {0}", m_dataNavigator.BatchId);
          foreach (DataRow bdr in m_dataNavigator.PresentationState.Context.BatchDataSet.Batch.Select(bet.ToString()))
          {
            QuantitationDataSet.BatchRow batchrow = (QuantitationDataSet.BatchRow)bdr;

            if (!batchrow.IsDataFileNameNull())
            {
              int processOrderInint = batchrow.IsProcessOrderNull() ? NotCalibratedID : batchrow.ProcessOrder;
              allmembers.Add(batchrow.SampleID, processOrderInint);
            }
          }

          List<KeyValuePair<short, int>> sortedorders = SortByProcessorder(allmembers);
          foreach (KeyValuePair<short, int> porder in sortedorders)
          {
            sampleIDs.Add(porder.Key);
          }
        }
        else
        {
          // Same flat list, ordered by AcqDateTime. List.Sort is not stable, so samples with equal
          // times keep no fixed relative order.
          Dictionary<short, DateTime> allmembers = new Dictionary<short, DateTime>();
          StringBuilder bet = new StringBuilder();
          bet.AppendFormat("BatchID = {0}", m_dataNavigator.BatchId);
          foreach (DataRow bdr in m_dataNavigator.PresentationState.Context.BatchDataSet.Batch.Select(bet.ToString()))
          {
            QuantitationDataSet.BatchRow batchrow = (QuantitationDataSet.BatchRow)bdr;

            if (!batchrow.IsDataFileNameNull())
            {
              allmembers.Add(batchrow.SampleID, batchrow.AcqDateTime);
            }
          }

          List<KeyValuePair<short, DateTime>> sortedorders = SortByDateTime(allmembers);
          foreach (KeyValuePair<short, DateTime> aorder in sortedorders)
          {
            sampleIDs.Add(aorder.Key);
          }
        }

      }
      else
      {
        // Ungrouped without forceAll: visible rows of DisplayLayout.Rows bound to Batch rows are
        // keyed by VisibleIndex and sorted ascending. For example, index 3 with sample 8, index 0
        // with sample 2 and index 1 with sample 6 give [2, 6, 8].
        Dictionary<int, Int16> dict = new Dictionary<int, short>();
        foreach (UltraGridRow row in ctrl.DisplayLayout.Rows)
        {
          if (row.VisibleIndex >= 0)
          {
            DataRowView bv = row.ListObject as DataRowView;
            QuantitationDataSet.BatchRow batchRow = bv == null ? null : bv.Row as QuantitationDataSet.BatchRow;
            if (batchRow != null)
            {
              dict.Add(row.VisibleIndex, batchRow.SampleID);
            }
          }
        }

        List<int> keyList = new List<int>(dict.Keys);

        keyList.Sort(ComparerByIndex);

        foreach (int key in keyList)
        {
          sampleIDs.Add(dict[key]);
        }
      }
      // The published list replaces the navigator's order. It can be empty, for example when no
      // Batch row of the batch has a data file name.
      m_dataNavigator.InformRowOrderChange(sampleIDs);

      Trace.WriteLineIf(ts.TraceVerbose, "Finish - NativeRowOrder", CatFinish);
    }

    /// <summary>
    /// Copies the pairs into a list and sorts them ascending by key, here the grid's VisibleIndex.
    /// </summary>
    private static List<KeyValuePair<int, UltraGridRow>> SortByVisibleIndex(
      Dictionary<int, UltraGridRow> dict)
    {
      List<KeyValuePair<int, UltraGridRow>> pairs = new List<KeyValuePair<int, UltraGridRow>>(dict);

      pairs.Sort(delegate(KeyValuePair<int, UltraGridRow> kvp1, KeyValuePair<int, UltraGridRow> kvp2)
      {
        return kvp1.Key.CompareTo(kvp2.Key);
      });
      return pairs;
    }

    /// <summary>
    /// Copies the pairs and sorts them ascending by acquisition time; the SampleID keys follow
    /// their times.
    /// </summary>
    private static List<KeyValuePair<short, DateTime>> SortByDateTime(
      Dictionary<short, DateTime> dict)
    {
      List<KeyValuePair<short, DateTime>> pairs = new List<KeyValuePair<short, DateTime>>(dict);
      pairs.Sort(delegate(KeyValuePair<short, DateTime> kvp1, KeyValuePair<short, DateTime> kvp2)
      {
        return kvp1.Value.CompareTo(kvp2.Value);
      });
      return pairs;
    }

    /// <summary>
    /// Copies the pairs and sorts them ascending by process order, so rows given -1 for a null
    /// ProcessOrder come first.
    /// </summary>
    private static List<KeyValuePair<short, int>> SortByProcessorder(
      Dictionary<short, int> dict)
    {
      List<KeyValuePair<short, int>> pairs = new List<KeyValuePair<short, int>>(dict);
      pairs.Sort(delegate(KeyValuePair<short, int> kvp1, KeyValuePair<short, int> kvp2)
      {
        return kvp1.Value.CompareTo(kvp2.Value);
      });
      return pairs;
    }

    /// <summary>
    /// Ascending integer comparison used for the visible-index key list.
    /// </summary>
    private static int ComparerByIndex(int i1, int i2)
    {
      return i1.CompareTo(i2);
    }

    #endregion Event handlers
    #region Clean up

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // Managed cleanup runs only when disposing. The help map is disposed, and the five navigator
      // handlers are removed with new delegates; these match the ones added because delegate
      // equality compares target and method. Clearing m_dataNavigator then makes a second Dispose
      // skip this block.
      if (disposing)
      {
        if (m_helpMap != null)
        {
          m_helpMap.Dispose();
          m_helpMap = null;
        }

        if (m_dataNavigator != null)
        {
          m_dataNavigator.PresentationState.Context.CommandEnd
            -= new CommandEventHandler(this.OnCommandEnd);
          m_dataNavigator.PresentationState.BatchOpenAccomplished
            -= new EventHandler(OnBatchOpenAccomplished);
          m_dataNavigator.PresentationState.ApplyMethodEnded
            -= new ApplyMethodEventHandler(OnApplyMethodEnded);
          m_dataNavigator.PresentationState.BatchFileClosed
            -= new EventHandler(OnBatchFileClosed);
          m_dataNavigator.PresentationState.ValidateWorktableTabKey
            -= new EventHandler<ValidateWorktableTabKeyEventArgs>(OnValidateWorktableTabKey);
          m_dataNavigator = null;
        }
      }

      // Disposes the designer's component container.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion
    #region Component Designer generated code

    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// The three grids, each hosted on its own tab page; InitializeComponent wires the
    /// AfterSortChange event of each to OnAfterSortChange.
    /// </summary>
    private WorktableGridControl m_grid;
    private SQGridControl m_sqGrid;
    private IrGridControl m_irGrid;
    /// <summary>
    /// Tab control whose tabs are keyed "FullQuant", "SemiQuant" and "IsotopeRatio";
    /// InitializeComponent wires its SelectedTabChanging event to OnSelectedTabChanging.
    /// </summary>
    private Infragistics.Win.UltraWinTabControl.UltraTabControl m_tabControl;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl m_fullQuantTabPage;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl m_semiQuantTabPage;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl m_isotopeRatioTabPage;
    private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
    /// <summary>
    /// Exporter used by AllAnalysisExcelExport; its BeginExport event is handled by OnBeginExport.
    /// </summary>
    private UltraGridExcelExporterWrapper m_excelExporter;

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Worktable));
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      this.m_fullQuantTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.m_semiQuantTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.m_grid = new WorktableGridControl();
      this.m_sqGrid = new SQGridControl();
      this.m_isotopeRatioTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.m_irGrid = new IrGridControl();
      this.m_tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
      this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
      this.m_excelExporter = new UltraGridExcelExporterWrapper();
      this.m_fullQuantTabPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
      this.m_semiQuantTabPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_sqGrid)).BeginInit();
      this.m_isotopeRatioTabPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_irGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_tabControl)).BeginInit();
      this.m_tabControl.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_fullQuantTabPage
      // 
      this.m_fullQuantTabPage.Controls.Add(this.m_grid);
      resources.ApplyResources(this.m_fullQuantTabPage, "m_fullQuantTabPage");
      this.m_fullQuantTabPage.Name = "m_fullQuantTabPage";
      // 
      // m_grid
      // 
      this.m_grid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
      resources.ApplyResources(this.m_grid, "m_grid");
      this.m_grid.Exporting = false;
      this.m_grid.Name = "m_grid";
      this.m_grid.AfterSortChange += new Infragistics.Win.UltraWinGrid.BandEventHandler(this.OnAfterSortChange);
      // 
      // m_semiQuantTabPage
      // 
      this.m_semiQuantTabPage.Controls.Add(this.m_sqGrid);
      resources.ApplyResources(this.m_semiQuantTabPage, "m_semiQuantTabPage");
      this.m_semiQuantTabPage.Name = "m_semiQuantTabPage";
      // 
      // m_sqGrid
      // 
      this.m_sqGrid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
      resources.ApplyResources(this.m_sqGrid, "m_sqGrid");
      this.m_sqGrid.Exporting = false;
      this.m_sqGrid.Name = "m_sqGrid";
      this.m_sqGrid.AfterSortChange += new Infragistics.Win.UltraWinGrid.BandEventHandler(this.OnAfterSortChange);
      // 
      // m_isotopeRatioTabPage
      // 
      this.m_isotopeRatioTabPage.Controls.Add(this.m_irGrid);
      resources.ApplyResources(this.m_isotopeRatioTabPage, "m_isotopeRatioTabPage");
      this.m_isotopeRatioTabPage.Name = "m_isotopeRatioTabPage";
      // 
      // m_irGrid
      // 
      this.m_irGrid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
      resources.ApplyResources(this.m_irGrid, "m_irGrid");
      this.m_irGrid.Exporting = false;
      this.m_irGrid.GroupByStyle = false;
      this.m_irGrid.Name = "m_irGrid";
      this.m_irGrid.AfterSortChange += new Infragistics.Win.UltraWinGrid.BandEventHandler(this.OnAfterSortChange);
      // 
      // m_tabControl
      // 
      this.m_tabControl.Controls.Add(this.m_fullQuantTabPage);
      this.m_tabControl.Controls.Add(this.m_semiQuantTabPage);
      this.m_tabControl.Controls.Add(this.m_isotopeRatioTabPage);
      this.m_tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
      resources.ApplyResources(this.m_tabControl, "m_tabControl");
      this.m_tabControl.Name = "m_tabControl";
      this.m_tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
      ultraTab1.Key = "FullQuant";
      ultraTab1.TabPage = this.m_fullQuantTabPage;
      resources.ApplyResources(ultraTab1, "ultraTab1");
      ultraTab1.ForceApplyResources = "";
      ultraTab2.Key = "SemiQuant";
      ultraTab2.TabPage = this.m_semiQuantTabPage;
      resources.ApplyResources(ultraTab2, "ultraTab2");
      ultraTab2.ForceApplyResources = "";
      ultraTab3.Key = "IsotopeRatio";
      ultraTab3.TabPage = this.m_isotopeRatioTabPage;
      resources.ApplyResources(ultraTab3, "ultraTab3");
      ultraTab3.ForceApplyResources = "";
      this.m_tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
      this.m_tabControl.SelectedTabChanging += new Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventHandler(this.OnSelectedTabChanging);
      // 
      // ultraTabSharedControlsPage1
      // 
      resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
      this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
      // 
      // m_excelExporter
      // 
      this.m_excelExporter.BeginExport += new Infragistics.Win.UltraWinGrid.ExcelExport.BeginExportEventHandler(this.OnBeginExport);
      // 
      // Worktable
      // 
      this.Controls.Add(this.m_tabControl);
      this.Name = "Worktable";
      resources.ApplyResources(this, "$this");
      this.m_fullQuantTabPage.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
      this.m_semiQuantTabPage.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.m_sqGrid)).EndInit();
      this.m_isotopeRatioTabPage.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.m_irGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_tabControl)).EndInit();
      this.m_tabControl.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
