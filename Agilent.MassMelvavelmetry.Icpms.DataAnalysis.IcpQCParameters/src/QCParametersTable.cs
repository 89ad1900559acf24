using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  /// <summary>
  /// QCTable container object which holds five grid control, 
  /// Sample Table displayed on left, 
  /// other tables like flag,action, template tables displayed on right
  /// </summary>
  public partial class QCParametersTable : UserControl
  {
    #region Construction/Destruction/Setup/Init/Dispose

    /// <summary>
    /// Constructor
    /// </summary>
    public QCParametersTable()
    {
      Trace.WriteLineIf(ts.TraceInfo, "Enter - Constructor", CatEnter);
      // The split containers are created before InitializeComponent because the layout methods
      // reached from SizeChanged use them, and they return early while either one is still null.
      m_AnalyteISTDSpliter = new SplitContainer();
      m_FlagActionSpliter = new SplitContainer();
      InitializeComponent();

      // Layout is run once here as well, because SizeChanged does not fire unless the size
      // actually changes after the handler is attached.
      _SetUpControls();

      m_sampleGrid.SetDefaultBehavior();
      m_sampleFlagGrid.SetDefaultBehavior();

      m_analyteGrid.SetDefaultBehavior();
      m_istdGrid.SetDefaultBehavior();
      m_actionGrid.SetDefaultBehavior();

      Trace.WriteLineIf(ts.TraceInfo, "Finish - Constructor", CatFinish);
    }

    /// <summary>
    /// Destructor
    /// </summary>
    ~QCParametersTable()
    {
    }

    /// <summary>
    /// Set Presentation State
    /// </summary>
    /// <param name="state"></param>
    public void SetPresentationState(PresentationState state)
    {
      // Each call subscribes the handlers again. Dispose removes only one subscription of each, so
      // this is meant to be called once per instance.
      m_state = state;
      m_methodState = state.EditMethodState;

      //Sample Table
      m_sampleGrid.SetPresentationState(state);
      m_sampleFlagGrid.SetPresentationState(state);

      //Analyte Table & ISTD Table & Action Table
      m_analyteGrid.SetPresentationState(state);
      m_istdGrid.SetPresentationState(state);
      m_actionGrid.SetPresentationState(state);

      //Registry Event
      m_state.Context.CommandEnd += OnCommandEnd;
      m_methodState.QCSampleNavigateChange += OnQCSampleNavigateChange;
      m_methodState.EditMethodTaskChangeInfo += OnEditMethodTaskChangeInfo;
    }

    /// <summary>
    /// Get current active grid control
    /// </summary>
    public GridControlBase GridControl
    {
      get
      {
        Control c = ActiveControl;
        if (c == null)
        {
          return null;
        }
        if (c.Name == null)
        {
          return null;
        }

        GridControlBase gridControl = null;
        switch (c.Name)
        {
        case "m_sampleGrid":
          gridControl = m_sampleGrid;
          break;
        case "m_sampleFlagGrid":
          gridControl = m_sampleFlagGrid;
          break;
        case "m_analyteGrid":
          gridControl = m_analyteGrid;
          break;
        case "m_istdGrid":
          gridControl = m_istdGrid;
          break;
        case "m_actionGrid":
          gridControl = m_actionGrid;
          break;
        // A grid inside a split container is not itself the ActiveControl; the split container is,
        // so the focused child has to be checked. If the analyte grid is not focused, the ISTD
        // grid is returned, even when neither is.
        case "m_AnalyteISTDSpliter":
          if (m_AnalyteISTDSpliter.Panel1.Controls["m_analyteGrid"].Focused)
          {
            gridControl = m_analyteGrid;
          }
          else
          {
            gridControl = m_istdGrid;
          }
          break;
        case "m_FlagActionSpliter":
          // The template combo and label also sit in Panel1, so focus on the combo resolves to the
          // sample flag grid here, not to null.
          if (m_FlagActionSpliter.Panel2.Controls["m_actionGrid"].Focused)
          {
            gridControl = m_actionGrid;
          }
          else
          {
            gridControl = m_sampleFlagGrid;
          }
          break;
        default:
          break;
        }

        return gridControl;
      }
    }

    #endregion

    #region Toolbar

    /// <summary>
    /// Init or update 5 grid control with one toolbarsManager
    /// </summary>
    /// <param name="toolbarsMgr"></param>
    public void SetToolbarsManager(ToolbarsManagerBase toolbarsMgr)
    {
      m_sampleGrid.ToolbarsManager = toolbarsMgr;
      m_sampleFlagGrid.ToolbarsManager = toolbarsMgr;
      m_analyteGrid.ToolbarsManager = toolbarsMgr;
      m_istdGrid.ToolbarsManager = toolbarsMgr;
      m_actionGrid.ToolbarsManager = toolbarsMgr;
    }

    /// <summary>
    /// Get or Set ApplyGlobalSamples flag in SampleGrid (Sample Table)
    /// </summary>
    public bool ApplyGlobalSamples
    {
      get
      {
        return m_sampleGrid.ApplyGlobalSamlpes;
      }
      set
      {
        m_sampleGrid.ApplyGlobalSamlpes = value;
      }
    }

    /// <summary>
    /// Get or Set ApplyQCCheckToAll flag in current active grid controller
    /// If no grid is focused, return false.
    /// </summary>
    public bool ApplyQCCheckToAll
    {
      get
      {
        QCParametersTableGridControl gridControl = GridControl as QCParametersTableGridControl;
        if (gridControl == null)
        {
          return false;
        }

        // The flag column is always QCCheck, whichever grid is active.
        return gridControl.CanApplyFlagToAll(QCSchema.Analyte.QCCheck);
      }
      set
      {
        QCParametersTableGridControl gridControl = GridControl as QCParametersTableGridControl;
        if (gridControl == null)
        {
          return;
        }

        // The assigned value is ignored: any assignment applies the QCCheck flag to all rows of
        // the active grid.
        gridControl.ApplyFlagToAll(QCSchema.Analyte.QCCheck);
      }
    }

    /// <summary>
    /// Get or Set ApplyQCReportFlag flag in current active grid controller
    /// If no grid is focused, return false.
    /// </summary>
    public bool ApplyReportFlagToAll
    {
      get
      {
        QCParametersTableGridControl gridControl = GridControl as QCParametersTableGridControl;
        if (gridControl == null)
        {
          return false;
        }

        return gridControl.CanApplyFlagToAll(QCSchema.Analyte.Report);
      }
      set
      {
        QCParametersTableGridControl gridControl = GridControl as QCParametersTableGridControl;
        if (gridControl == null)
        {
          return;
        }

        // As above, the assigned value is ignored and the Report flag is applied to all rows.
        gridControl.ApplyFlagToAll(QCSchema.Analyte.Report);
      }
    }

    /// <summary>
    /// Execute fill down on current active grid controller
    /// If no grid is focused, return directly.
    /// </summary>
    public void FillDown()
    {
      QCParametersTableGridControl gridControl = GridControl as QCParametersTableGridControl;
      if (gridControl == null)
      {
        return;
      }

      gridControl.FillDown();
    }

    /// <summary>
    /// Determine if fill down is executable on current active grid controller
    /// If no grid is focused, return false.
    /// </summary>
    public bool CanFillDown
    {
      get
      {
        QCParametersTableGridControl gridControl = GridControl as QCParametersTableGridControl;
        if (gridControl == null)
        {
          return false;
        }

        return gridControl.CanFillDown();
      }
    }

    #endregion

    #region Analyte/ISTD/Action Grid Selection

    /// <summary>
    /// Clear selections in Sample Grid
    /// </summary>
    public void ClearSelection()
    {
      // Cells, columns and rows are separate selection collections, so each must be cleared on its
      // own.
      UltraGridSelectedRowsColsCellsCollection selectedRowColCells = m_sampleGrid?.Selected;
      if (selectedRowColCells != null)
      {
        if (selectedRowColCells.Cells.Count != 0)
        {
          selectedRowColCells.Cells.Clear();
        }

        if (selectedRowColCells.Columns.Count != 0)
        {
          selectedRowColCells.Columns.Clear();
        }

        if (selectedRowColCells.Rows.Count != 0)
        {
          selectedRowColCells.Rows.Clear();
        }
      }
    }

    #endregion

    #region Private - SetUp/Dispose

    /// <summary>
    /// Respond to resize QCTable Container Control event
    /// </summary>
    private void OnSetControlsChange(object sender, EventArgs e)
    {
      _SetUpControls();
    }

    /// <summary>
    /// Set up layout of container control.
    /// </summary>
    private void _SetUpControls()
    {
      try
      {
        SuspendLayout();

        //SampleGrid
        m_sampleGrid.Location = new System.Drawing.Point(0, 0);
        // The sample grid keeps a fixed width of 128 px and spans the full height; everything else
        // is placed to its right.
        m_sampleGrid.Size = new System.Drawing.Size(SampleGridTableWidth, this.Size.Height);

        ShowActionTable();

        ShowISTDTable();
      }
      finally
      {
        ResumeLayout(true);
      }
    }

    /// <summary>
    /// Show the top part of conatiner, include sample flag table and action table
    /// </summary>
    private void ShowActionTable()
    {
      if (m_FlagActionSpliter == null)
      {
        return;
      }
      try
      {
        SuspendLayout();

        //top spliter on right of container
        m_FlagActionSpliter.Name = "m_FlagActionSpliter";
        m_FlagActionSpliter.Location = new System.Drawing.Point(SampleGridTableWidth, 0);
        // The right-hand area is the control width minus the 128 px sample column. The flag/action
        // strip has a fixed height of 210 px. For an 800x600 control, the top strip is 672x210,
        // its splitter sits at 336, and the bottom area is 672x390 with its splitter at 195.
        m_FlagActionSpliter.Size = new System.Drawing.Size(this.Size.Width - SampleGridTableWidth, SampleFlagGridTableHeight);
        m_FlagActionSpliter.Orientation = System.Windows.Forms.Orientation.Vertical;
        m_FlagActionSpliter.BorderStyle = BorderStyle.Fixed3D;
        m_FlagActionSpliter.SplitterDistance = m_FlagActionSpliter.Width / 2;

        // This method runs on every resize. It re-adds the same controls each time and recomputes
        // the geometry from the current size.
        m_FlagActionSpliter.Panel1.Controls.Add(m_sampleFlagGrid);
        m_FlagActionSpliter.Panel1.Controls.Add(m_comboTemplate);
        m_FlagActionSpliter.Panel1.Controls.Add(m_labelTemplate);
        m_FlagActionSpliter.Panel2.Controls.Add(m_actionGrid);

        m_sampleFlagGrid.Location = new System.Drawing.Point(0, 0);
        // The flag grid is fixed at 105 px high so that the template label (y=109) and combo
        // (y=105, 21 high) fit directly below it within the 210 px strip.
        m_sampleFlagGrid.Size = new System.Drawing.Size(m_FlagActionSpliter.Panel1.Width, 105);
        m_sampleFlagGrid.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

        m_labelTemplate.Location = new System.Drawing.Point(0, 109);
        m_comboTemplate.Location = new System.Drawing.Point(m_labelTemplate.Width + 3, 105);
        // The combo fills the rest of the panel width after the label, with a 3 px gap before it
        // and 6 px spare at the right edge.
        m_comboTemplate.Size = new System.Drawing.Size(m_FlagActionSpliter.Panel1.Width - m_labelTemplate.Width - 9, 21);
        m_comboTemplate.Anchor = AnchorStyles.Left | AnchorStyles.Right;

        m_actionGrid.Dock = DockStyle.Fill;

        Controls.Add(m_FlagActionSpliter);
      }
      finally
      {
        ResumeLayout();
      }
    }

    /// <summary>
    /// Show the bottom part of container, include Analyte Table & ISTD Table
    /// </summary>
    private void ShowISTDTable()
    {
      if (m_AnalyteISTDSpliter == null)
      {
        return;
      }
      try
      {
        SuspendLayout();

        m_AnalyteISTDSpliter.Name = "m_AnalyteISTDSpliter";
        m_AnalyteISTDSpliter.Location = new System.Drawing.Point(SampleGridTableWidth, SampleFlagGridTableHeight);
        m_AnalyteISTDSpliter.Size = new System.Drawing.Size(this.Size.Width - SampleGridTableWidth, this.Height - SampleFlagGridTableHeight);
        m_AnalyteISTDSpliter.Orientation = System.Windows.Forms.Orientation.Horizontal;
        m_AnalyteISTDSpliter.BorderStyle = BorderStyle.FixedSingle;
        m_AnalyteISTDSpliter.SplitterDistance = m_AnalyteISTDSpliter.Height / 2;

        m_AnalyteISTDSpliter.Panel1.Controls.Add(m_analyteGrid);
        m_AnalyteISTDSpliter.Panel2.Controls.Add(m_istdGrid);

        m_analyteGrid.Dock = DockStyle.Fill;
        m_istdGrid.Dock = DockStyle.Fill;

        Controls.Add(m_AnalyteISTDSpliter);
      }
      finally
      {
        ResumeLayout();
      }
    }

    #endregion

    #region Events from outside

    /// <summary>
    /// Rrespond to all commands finish event (import method, new method, save, get back... )
    /// </summary>
    private void OnCommandEnd(object sender, CommandEventArgs e)
    {
      // Only these commands can replace the QC sample rows, so only they re-sync the template
      // combo. Other commands leave it as is.
      if (e.Command is CmdIcpImportMethodFromSample ||
          e.Command is CmdNewMethod ||
          e.Command is CmdImportAnalyteFromSample ||
          e.Command is CmdImportAnalyteFromAcqMethod ||
          e.Command is CmdIcpImportMethodFromBatch ||
          e.Command is CmdImportQCParameters ||
          e.Command is CmdImportAnalyteFromCalib)
      {
        SetComboTemplateState();
      }
    }

    /// <summary>
    /// Respond to selected sample row change operation on sample table
    /// Update combo template 
    /// </summary>
    private void OnQCSampleNavigateChange(object sender, QCSampleNavigateEventArgs e)
    {
      SetComboTemplateState();
    }

    #endregion

    #region Engineering Report Template

    /// <summary>
    /// Respond to ValueChange event on combo template, Set selected template to current selected row on sample flag table
    /// </summary>
    private void OnComboTemplateChangeCommitted(object sender, EventArgs e)
    {
      string xmlPath = null;
      bool needUpdate = true;
      // Choosing Browse asks for a file. A cancelled dialog, or a file that no longer exists,
      // leaves the row's template unchanged. Any other item passes a null path to the flag grid.
      if (m_comboTemplate.SelectedItem.DataValue.ToString() == TemplateComboItem.Browse.ToString())
      {
        using (OpenFileDialog dialog = new OpenFileDialog())
        {
          using (new ControlHelpMap(dialog, HelpNavigator.Topic_Btn_DataAnalysis_QCTab_SetTemplate))
          {
            string initPath = CommonUtilities.ReportTemplateFolderPath;
            // When the template folder is missing, no initial directory is set and the dialog
            // falls back to its own default.
            dialog.InitialDirectory = (!string.IsNullOrEmpty(initPath) && Directory.Exists(initPath)) ? initPath : null;
            dialog.Filter = UiFileUtilities.ReportTemplateFileFilter;
            dialog.ShowHelp = true;
            if (dialog.ShowDialog(this) == DialogResult.OK &&
                !string.IsNullOrEmpty(dialog.FileName) && File.Exists(dialog.FileName))
            {
              xmlPath = dialog.FileName;
            }
            else
            {
              needUpdate = false;
            }
          }
        }
      }

      if (needUpdate)
      {
        m_sampleFlagGrid.SetQCTemplate(xmlPath);
      }

      // The combo is always rebuilt from the row afterwards. This replaces the None/Browse list
      // that was shown while the list was dropped down.
      SetComboTemplateState();
    }

    /// <summary>
    /// Load current selected sample row and update the combo value
    /// </summary>
    private void SetComboTemplateState()
    {
      QCConfigDataSet.QCSampleRow qcSampleRow = m_sampleFlagGrid.CurrentQCSampleRow;
      string reportTemplate = (qcSampleRow != null && !qcSampleRow.IsReportTemplateNull())
                            ? qcSampleRow.ReportTemplate
                            : string.Empty;

      // With no template, only the selection is cleared; the items from the last dropdown stay in
      // the list.
      if (string.IsNullOrEmpty(reportTemplate))
      {
        m_comboTemplate.SelectedIndex = -1;
      }
      else
      {
        // When closed, the combo holds a single item: the current template's full path as its
        // value, with only the file name displayed.
        m_comboTemplate.Items.Clear();

        ValueListItem curItem = new ValueListItem();
        curItem.DataValue = reportTemplate;
        curItem.DisplayText = Path.GetFileName(reportTemplate);
        m_comboTemplate.Items.Insert(0, curItem);

        m_comboTemplate.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// Respond to the combobox dropdown operation
    /// Add 2 DropDown Item to focus the combo
    /// </summary>
    private void OnBeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Opening the list swaps the displayed template item for the two fixed choices, None and
      // Browse.
      m_comboTemplate.Items.Clear();

      ValueListItem valueListItem = new ValueListItem();
      valueListItem.DataValue = TemplateComboItem.None;
      valueListItem.DisplayText = Resources.CellText_NoFile;
      m_comboTemplate.Items.Add(valueListItem);

      valueListItem = new ValueListItem();
      valueListItem.DataValue = TemplateComboItem.Browse;
      valueListItem.DisplayText = Resources.CellText_Browse;
      m_comboTemplate.Items.Add(valueListItem);

      // When nothing is selected, close-up must restore the display from the row, because no
      // commit event will follow.
      if (m_comboTemplate.SelectedIndex < 0)
      {
        m_dropDownCancel = true;
      }
    }

    /// <summary>
    /// Respond to the combobox close up event, restore the combo state if nothing was selected
    /// </summary>
    private void OnAfterCloseUp(object sender, System.EventArgs e)
    {
      if (m_dropDownCancel)
      {
        // The flag is reset after the restore so that the next close-up does not restore again.
        SetComboTemplateState();
        m_dropDownCancel = false;
      }
    }

    /// <summary>
    /// Get templates in special folder, filter by extensions
    /// </summary>
    private object[] GetSelectionsQCReportTemplates()
    {
      List<object> list = new List<object>();
      string folderPath = CommonUtilities.ReportTemplatePath(ReportTemplateXmlItems.QCReportTemplate);
      if (!Directory.Exists(folderPath))
      {
        UiUtilities.ShowMessage(this, Resources.Msg_QCFolderNotFound, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        // A missing folder yields an empty array after the message is shown.
        return list.ToArray();
      }

      //Find all file which match pattern
      List<string> templatePaths = new List<string>();
      foreach (var extension in CommonUtilities.ReportTemplateExtensions)
      {
        templatePaths.AddRange(Directory.GetFiles(folderPath, "*." + extension));
      }

      string fileName;
      foreach (var templatePath in templatePaths)
      {
        // Templates are matched by each extension in turn; file names already listed are skipped,
        // so each name appears once.
        fileName = Path.GetFileName(templatePath);
        if (fileName != null && !list.Contains(fileName))
        {
          list.Add(fileName);
        }
      }

      return list.ToArray();
    }

    /// <summary>
    /// Method to update the tooltip in combo while mouse enters element
    /// </summary>
    private void OnMouseEnterElement(object sender, UIElementEventArgs e)
    {
      // No tooltip is shown while a command is running, since the current sample row may be
      // changing underneath.
      if (m_state.Context.IsCommandRunning)
      {
        return;
      }

      QCConfigDataSet.QCSampleRow qcSampleRow = m_sampleFlagGrid.CurrentQCSampleRow;
      // The tooltip shows the full stored path, while the combo shows only the file name.
      if (qcSampleRow != null && !qcSampleRow.IsReportTemplateNull())
      {
        m_toolTip.GetUltraToolTip(m_comboTemplate).ToolTipText = qcSampleRow.ReportTemplate;
        m_toolTip.ShowToolTip(m_comboTemplate);
      }
    }

    /// <summary>
    /// Method to hide the tooltip in combo while mosue leaves element
    /// </summary>
    private void OnMouseLeaveElement(object sender, UIElementEventArgs e)
    {
      m_toolTip.HideToolTip();
    }

    #endregion

    #region Info from EditMethodState

    //Respond to EditMethodTaskModeChangeInfo event
    //Verify current task id and update flag in control
    private void OnEditMethodTaskChangeInfo(object sender, EditMethodTaskModeChangeInfoEventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnEditMethodTaskChangeInfo", CatEnter);

      if (e.NewMethodEditTaskMode == MethodEditTaskMode.LoadComplete)
      {
        // The wait cursor is cleared only when loading completes; other task modes just record the
        // new mode.
        if (UseWaitCursor)
        {
          UseWaitCursor = false;
        }
      }

      m_currentTask = e.NewMethodEditTaskMode;

      Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodTaskChangeInfo", CatFinish);
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      //Revoke registry before finalize
      if (disposing)
      {
        // These events come from longer-lived state objects, so they are removed here to stop that
        // state from keeping this control alive or calling into it after disposal.
        if (m_state != null)
        {
          m_state.Context.CommandEnd -= OnCommandEnd;
          m_state = null;
        }

        if (m_methodState != null)
        {
          //Sample Table
          m_methodState.QCSampleNavigateChange -= OnQCSampleNavigateChange;
          //Common
          m_methodState.EditMethodTaskChangeInfo -= OnEditMethodTaskChangeInfo;
          m_methodState = null;
        }
      }

      // The components container owns the tooltip manager, which is created with it in
      // InitializeComponent.
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #endregion

    #region CONST - TableWidth and Height

    private const string CatBase = "QCParametersTable";
    private const string CatEnter = "[ENTER] " + CatBase;
    private const string CatFinish = "[FINISH] " + CatBase;

    //QCParameterTable width and height
    private const int SampleGridTableWidth = 128;
    private const int SampleFlagGridTableHeight = 210;

    #endregion

    #region Data Members

    //State data
    private PresentationState m_state;
    private EditMethodState m_methodState;
    private MethodEditTaskMode m_currentTask;

    //Control Members
    private SplitContainer m_AnalyteISTDSpliter;
    private SplitContainer m_FlagActionSpliter;
    private bool m_dropDownCancel;

    #endregion
  }//End class QCTable
}//End namespace
