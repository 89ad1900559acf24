/*
 * Shows one of nine parameter-editing panes at a time and routes commands and queries to whichever
 * pane matches the current task mode. All nine panes are built once in the constructor and kept in
 * fields. Setting MethodEditTaskMode swaps the displayed pane in Controls, and
 * GetCurrrentMethodControl and GridControl map the same mode to that pane or its grid.
 * SetPresentationState must run before the members that use the shared state: it passes the state
 * to every pane, subscribes to the edit-method state's highlight event, and shows the analysis
 * method pane. Highlight events then switch the mode, and Dispose unsubscribes and disposes every
 * pane.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Text;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;


/// <summary>
/// Summary description for QuantMethod.
/// </summary>
public class QuantMethodCtrl : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Prefixes passed as the category argument of the trace calls; CatEnter marks entry to a
    /// method and CatFinish marks its exit.
    /// </summary>
    const string CatBase = "QuantMethodCtrl";
    const string CatError = "[ERROR] " + CatBase;
    const string CatEnter = "[ENTER] " + CatBase;
    const string CatFinish = "[FINISH] " + CatBase;

    /// <summary>
    /// Set by SetPresentationState and dropped in Dispose. GetStatusText reads its EditingMethod
    /// flag and reaches the method data set through it.
    /// </summary>
    private PresentationState m_state;
    /// <summary>
    /// Taken from m_state.EditMethodState. This control listens to its IcpHighlightMethodInfo event
    /// and reports mode changes back to it through InformMethodEditTaskModeChange, so the two stay
    /// in step in both directions.
    /// </summary>
    private EditMethodState m_methodState;

    /// <summary>
    /// Current task mode. It decides which pane is shown, what GetCurrrentMethodControl and
    /// GridControl return, and which commands below do anything. Change it only through the
    /// MethodEditTaskMode property so the pane swap and the notification both run.
    /// </summary>
    private MethodEditTaskMode m_mode;

    /// <summary>
    /// The nine pane fields are created once and reused across every mode switch. Only the pane for
    /// the current mode sits in Controls. Dispose sets each field to null, which is why the
    /// wrappers below check the cast result for null.
    /// </summary>
    private FullQuantTable m_fullQuantCtrl;
    private AnalyteListTable m_analyteCtrl;
    private AnalysisMethodTable m_analysisMethodCtrl;
    private IntegrationParametersTable m_integCtrl;
    private QCParametersTable m_qcParamCtrl;
    private FQOutlierTable m_outlierCtrl;
    private SemiQuantTable m_semiQuantCtrl;
    private WorklistActionsTable m_worklistActionsCtrl;
    private IsotopeRatioTable m_isotopeRatioCtrl;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Builds every pane up front but shows none. No pane is added to Controls until a mode is set,
    /// normally by SetPresentationState.
    /// </summary>
    public QuantMethodCtrl()
    {
        Trace.WriteLineIf(ts.TraceInfo, "Enter - Constructor", CatEnter);

        // Required designer support.
        this.InitializeComponent();

		// Panes get no presentation state or toolbar manager here; SetPresentationState and
		// SetToolbarsManager supply those later.
		m_fullQuantCtrl = new FullQuantTable();

		m_analyteCtrl = new AnalyteListTable();

		m_analysisMethodCtrl = new AnalysisMethodTable();

		m_integCtrl = new IntegrationParametersTable();

		m_qcParamCtrl = new QCParametersTable();

		m_outlierCtrl = new FQOutlierTable();

		m_semiQuantCtrl = new SemiQuantTable();

		m_worklistActionsCtrl = new WorklistActionsTable();

		m_isotopeRatioCtrl = new IsotopeRatioTable();

        Trace.WriteLineIf(ts.TraceInfo, "Finish - Constructor", CatFinish);
    }

	~QuantMethodCtrl()
	{
	}

    /// <summary>
    /// Releases in a fixed order: first it detaches from the edit-method state so that its event no
    /// longer holds a delegate to this control, then it disposes each pane and clears its field.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
                components.Dispose();

            if (m_state != null)
                m_state = null;

            if (m_methodState != null)
            {
                // A new delegate over the same target and method compares equal to the one added
                // in SetPresentationState, so this removes that handler.
                m_methodState.IcpHighlightMethodInfo -= new EventHandler<IcpHighlightMethodInfoEventArgs>(this.OnIcpHighlightMethodInfo);

                m_methodState = null;
            }

            // Only the current pane is a child in Controls, so the hidden panes would not be
            // reached through the child collection; each pane is disposed here explicitly.
            if (m_fullQuantCtrl != null)
            {
                m_fullQuantCtrl.Dispose();

                m_fullQuantCtrl = null;
            }

            if (m_analyteCtrl != null)
            {
                m_analyteCtrl.Dispose();

                m_analyteCtrl = null;
            }

            if (m_analysisMethodCtrl != null)
            {
                m_analysisMethodCtrl.Dispose();

                m_analysisMethodCtrl = null;
            }

            if (m_integCtrl != null)
            {
                m_integCtrl.Dispose();

                m_integCtrl = null;
            }

            if (m_qcParamCtrl != null)
            {
                m_qcParamCtrl.Dispose();

                m_qcParamCtrl = null;
            }

            if (m_outlierCtrl != null)
            {
                m_outlierCtrl.Dispose();

                m_outlierCtrl = null;
            }

            if (m_semiQuantCtrl != null)
            {
                m_semiQuantCtrl.Dispose();

                m_semiQuantCtrl = null;
            }

            if (m_worklistActionsCtrl != null)
            {
                m_worklistActionsCtrl.Dispose();

                m_worklistActionsCtrl = null;
            }

            if (m_isotopeRatioCtrl != null)
            {
                m_isotopeRatioCtrl.Dispose();

                m_isotopeRatioCtrl = null;
            }
        }
        // Runs last, on both the disposing and the finalizing path.
        base.Dispose(disposing);
    }

    #region Properties

    /// <summary>
    /// The setter ignores a value equal to the current mode, so the notification and pane swap are
    /// not repeated. Otherwise it stores the mode, informs the edit-method state, and then swaps
    /// the visible pane.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MethodEditTaskMode MethodEditTaskMode
    {
        get
        {
            return m_mode;
        }

        set
        {
            if (m_mode == value)
                return;

            m_mode = value;

            // Skipped before SetPresentationState has run, because m_methodState is still null
            // then.
            if (m_methodState != null)
                m_methodState.InformMethodEditTaskModeChange(m_mode);

            ChangeTaskPane(m_mode);
        }
    }

    /// <summary>
    /// Maps the current mode to its pane field. Modes without a case, such as TargetCompoundList,
    /// return null. The typed wrappers below cast this result with as, so a null result makes the
    /// wrapper do nothing.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UserControl GetCurrrentMethodControl
    {
        get
        {
            switch (m_mode)
            {
            case MethodEditTaskMode.FullQuantParameters: return m_fullQuantCtrl;
            case MethodEditTaskMode.IntegrationParameters: return m_integCtrl;
            case MethodEditTaskMode.AnalyteList
            : return m_analyteCtrl;
            case MethodEditTaskMode.AnalysisMethod: return m_analysisMethodCtrl;
            case MethodEditTaskMode.QCParameters: return m_qcParamCtrl;
            case MethodEditTaskMode.QuantFQOutlierParams: return m_outlierCtrl;
            case MethodEditTaskMode.SemiQuantParams: return m_semiQuantCtrl;
            case MethodEditTaskMode.WorklistActions: return m_worklistActionsCtrl;
            case MethodEditTaskMode.IsotopeRatio: return m_isotopeRatioCtrl;
            default: break;
            }
            return null;
        }
    }

    /// <summary>
    /// Same mapping as GetCurrrentMethodControl, one level deeper: it returns the pane's own grid.
    /// Because it dereferences the pane field, a listed mode reached after Dispose has nulled the
    /// fields throws NullReferenceException instead of returning null.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public GridControlBase GridControl
    {
        get
        {
            switch (m_mode)
            {
            case MethodEditTaskMode.FullQuantParameters: return m_fullQuantCtrl.GridControl;
            case MethodEditTaskMode.IntegrationParameters: return m_integCtrl.GridControl;
            case MethodEditTaskMode.AnalyteList
            : return m_analyteCtrl.GridControl;
            case MethodEditTaskMode.AnalysisMethod: return m_analysisMethodCtrl.GridControl;
            case MethodEditTaskMode.QCParameters: return m_qcParamCtrl.GridControl;
            case MethodEditTaskMode.QuantFQOutlierParams: return m_outlierCtrl.GridControl;
            case MethodEditTaskMode.SemiQuantParams: return m_semiQuantCtrl.GridControl;
            case MethodEditTaskMode.WorklistActions: return m_worklistActionsCtrl.GridControl;
            case MethodEditTaskMode.IsotopeRatio: return m_isotopeRatioCtrl.GridControl;
            default: break;
            }
            return null;
        }
    }

    /// <summary>
    /// Answers for the grid of the current mode. A mode without a grid answers false instead of
    /// throwing, so toolbar state can be polled in any mode.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool CanDelete
    {
        get
        {
            if (GridControl == null)
                return false;

            return GridControl.CanDelete;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool CanDeleteRows
    {
        get
        {
            switch (m_mode)
            {
            case MethodEditTaskMode.IntegrationParameters:
            case MethodEditTaskMode.QuantFQOutlierParams:
            case MethodEditTaskMode.AnalysisMethod:
            case MethodEditTaskMode.WorklistActions:
            case MethodEditTaskMode.AnalyteList:
            case MethodEditTaskMode.FullQuantParameters:
            case MethodEditTaskMode.SemiQuantParams:
            case MethodEditTaskMode.IsotopeRatio:
            case MethodEditTaskMode.QCParameters: return false;
            default: return false;
            }
        }
    }

    /// <summary>
    /// Uses the same null guard as CanDelete.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool CanPrint
    {
        get
        {
            if (GridControl == null)
                return false;

            return GridControl.CanPrint;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool CanPaste
    {
        get
        {
            if (GridControl == null)
                return false;

            return GridControl.CanPaste;
        }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Returns the analysis method pane whatever the current mode, unlike the mode-gated wrappers
    /// below. It returns null once Dispose has run.
    /// </summary>
    public AnalysisMethodTable GetAnalysisMethodTable()
    {
        return m_analysisMethodCtrl;
    }

    /// <summary>
    /// Only the full quant pane carries a filter. In any other mode the getter returns a new
    /// TuneStepFilterInfo built from None and -1, and the setter discards the value, so a value set
    /// while another pane is showing is not kept.
    /// </summary>
    public TuneStepFilterInfo TuneStepFilterInfo
    {
        get
        {
            if (m_mode == MethodEditTaskMode.FullQuantParameters)
                return ((FullQuantTable)GetCurrrentMethodControl).TuneStepFilterInfo;
            else
                return new TuneStepFilterInfo(TuneStepFilterType.None, -1);
        }
        set
        {
            if (m_mode == MethodEditTaskMode.FullQuantParameters)
                ((FullQuantTable)GetCurrrentMethodControl).TuneStepFilterInfo = value;
        }
    }

    /// <summary>
    /// Precondition: state and its EditMethodState are non-null, because both are dereferenced.
    /// Every pane receives the state before the mode is set, so the pane that becomes visible is
    /// already wired to it.
    /// </summary>
    public void SetPresentationState(PresentationState state)
    {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetPresentationState", CatEnter);

        m_state = state;

        m_methodState = state.EditMethodState;

        // Through this handler, highlight requests raised by the edit-method state switch the
        // visible pane; Dispose removes the handler.
        m_methodState.IcpHighlightMethodInfo += new EventHandler<IcpHighlightMethodInfoEventArgs>(this.OnIcpHighlightMethodInfo);

        m_fullQuantCtrl.SetPresentationState(state);
        m_analyteCtrl.SetPresentationState(state);
        m_analysisMethodCtrl.SetPresentationState(state);
        m_integCtrl.SetPresentationState(state);
        m_qcParamCtrl.SetPresentationState(state);
        m_outlierCtrl.SetPresentationState(state);
        m_semiQuantCtrl.SetPresentationState(state);
        m_worklistActionsCtrl.SetPresentationState(state);
        m_isotopeRatioCtrl.SetPresentationState(state);

        // Goes through the property so the pane swap and notification run. If m_mode already
        // equals AnalysisMethod, the setter returns early and no pane is attached or notified.
        MethodEditTaskMode = MethodEditTaskMode.AnalysisMethod;

        Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetPresentationState", CatFinish);
    }

    /// <summary>
    /// Forwards the same manager to all nine panes, including the hidden ones, so each pane already
    /// has it when it becomes visible.
    /// </summary>
    public void SetToolbarsManager(ToolbarsManagerBase toolbarsMgr)
    {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetToolbarsManagers", CatEnter);

        m_fullQuantCtrl.SetToolbarsManager(toolbarsMgr);
        m_analyteCtrl.SetToolbarsManager(toolbarsMgr);
        m_analysisMethodCtrl.SetToolbarsManager(toolbarsMgr);
        m_integCtrl.SetToolbarsManager(toolbarsMgr);
        m_qcParamCtrl.SetToolbarsManager(toolbarsMgr);
        m_outlierCtrl.SetToolbarsManager(toolbarsMgr);
        m_semiQuantCtrl.SetToolbarsManager(toolbarsMgr);
        m_worklistActionsCtrl.SetToolbarsManager(toolbarsMgr);
        m_isotopeRatioCtrl.SetToolbarsManager(toolbarsMgr);

        Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetToolbarsManagers", CatFinish);
    }

    /// <summary>
    /// Does nothing in a mode without a grid; otherwise the grid of the visible pane performs the
    /// deletion.
    /// </summary>
    public void Delete()
    {
        if (GridControl == null)
            return;

        GridControl.Delete();
    }

    public void DeleteRows()
    {
        switch (m_mode)
        {
        case MethodEditTaskMode.AnalyteList
        : break;
        case MethodEditTaskMode.AnalysisMethod: break;
        case MethodEditTaskMode.FullQuantParameters: break;
        case MethodEditTaskMode.IntegrationParameters: break;
        case MethodEditTaskMode.SemiQuantParams: break;
        case MethodEditTaskMode.WorklistActions: break;
        case MethodEditTaskMode.QCParameters: break;
        case MethodEditTaskMode.IsotopeRatio: break;
        case MethodEditTaskMode.QuantFQOutlierParams: break;
        }
    }

    /// <summary>
    /// Precondition: GridControl is non-null, so the current mode must be one listed in
    /// GridControl. The same holds for PageSetup, Print and PrintPreview, which call the grid
    /// without a check.
    /// </summary>
    public void ExpandAll()
    {
        GridControl.ExpandAll();
    }

    public void CollapseAll()
    {
        if (GridControl == null)
            return;

        GridControl.CollapseAll();
    }

    public void PageSetup()
    {
        GridControl.PageSetup();
    }

    public void Print(bool displayDialog)
    {
        GridControl.Print(displayDialog);
    }

    public void PrintPreview()
    {
        GridControl.DisplayPrintPreview();
    }

    /// <summary>
    /// This function retrieves the message string in the Status Bar
    /// </summary>
    /// <returns>
    ///  Returns the message string in the Status Bar.
    /// </returns>
    public string GetStatusText()
    {
        // The builder stays empty unless a method is being edited, so outside method editing the
        // status text is an empty string.
        StringBuilder strbPanelText1 = new StringBuilder();

        try
        {
            if (m_state.EditingMethod)
            {
                // Both filters use DataTable.Select expression syntax. They count only rows with
                // FQUsedFlag true and split them on ISTDFlag, so no row is counted in both
                // numbers.
                string strISExpression = "ISTDFlag=true AND FQUsedFlag=true";
                string strNonISExpression = "ISTDFlag<>true AND FQUsedFlag=true";

                // Select returns the matching rows as an array, so Length is the count. The table
                // is reached through m_state, which must already be set.
                int numInternalStandardRow = m_state.Context.MethodDataSet.TargetCompound.Select(strISExpression).Length;
                int numNonInternalStdRow = m_state.Context.MethodDataSet.TargetCompound.Select(strNonISExpression).Length;

                // The non-ISTD count is argument 0 and the ISTD count is argument 1. Example: five
                // rows with FQUsedFlag true, two of them with ISTDFlag true, give 3 and 2.
                strbPanelText1.AppendFormat(Resources.StatusTextFormat, numNonInternalStdRow, numInternalStandardRow);
            }
        }
        catch
        {
        }

        return strbPanelText1.ToString();
    }

    public void Paste()
    {
        if (GridControl == null)
            return;

        GridControl.Paste();
    }

    /// <summary>
    /// Set focus to proper edit method tab based on context (before and after loading standard data)
    /// </summary>
    public void AfterOpenStandardData()
    {
        // Compares the mode string from the edit-method state with the enum member names. A
        // chromatogram opens the integration parameters pane, a time chart opens the analyte list,
        // and any other value leaves the pane as it is. Needs SetPresentationState first, because
        // m_methodState is dereferenced.
        if (m_methodState.GetAnalysisMode == AnalysisMode.Chromatogram.ToString())
        {
            this.MethodEditTaskMode = MethodEditTaskMode.IntegrationParameters;
        }
        else if (m_methodState.GetAnalysisMode == AnalysisMode.Timechart.ToString())
        {
            this.MethodEditTaskMode = MethodEditTaskMode.AnalyteList;
        }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Each case docks its pane to fill, removes the child at index 0 and adds the pane.
    /// InitializeComponent adds no children, so index 0 is the previous pane, and Controls holds at
    /// most one child. RemoveAt detaches the pane without disposing it, so the same object can
    /// return on a later switch. A mode without a case leaves the displayed pane unchanged.
    /// </summary>
    private void ChangeTaskPane(MethodEditTaskMode mode)
    {
        switch (mode)
        {
        case MethodEditTaskMode.FullQuantParameters:
            m_fullQuantCtrl.Dock = DockStyle.Fill;

            // Covers the first switch, when no pane has been added yet.
            if (Controls.Count > 0)
                Controls.RemoveAt(0);

            this.Controls.Add(m_fullQuantCtrl);
            break;
        case MethodEditTaskMode.IntegrationParameters:
            m_integCtrl.Dock = DockStyle.Fill;

            if (Controls.Count > 0)
                Controls.RemoveAt(0);

            this.Controls.Add(m_integCtrl);
            break;
        case MethodEditTaskMode.AnalyteList
        :
            m_analyteCtrl.Dock = DockStyle.Fill;

            if (Controls.Count > 0)
                Controls.RemoveAt(0);

            this.Controls.Add(m_analyteCtrl);
            break;
        case MethodEditTaskMode.AnalysisMethod:
            m_analysisMethodCtrl.Dock = DockStyle.Fill;

            if (Controls.Count > 0)
                Controls.RemoveAt(0);

            this.Controls.Add(m_analysisMethodCtrl);
            break;
        case MethodEditTaskMode.QCParameters:
            m_qcParamCtrl.Dock = DockStyle.Fill;

            if (Controls.Count > 0)
                Controls.RemoveAt(0);

            this.Controls.Add(m_qcParamCtrl);
            break;
        case MethodEditTaskMode.QuantFQOutlierParams:
            m_outlierCtrl.Dock = DockStyle.Fill;

            if (Controls.Count > 0)
                Controls.RemoveAt(0);

            this.Controls.Add(m_outlierCtrl);
            break;
        case MethodEditTaskMode.SemiQuantParams:
            m_semiQuantCtrl.Dock = DockStyle.Fill;

            if (Controls.Count > 0)
                Controls.RemoveAt(0);

            this.Controls.Add(m_semiQuantCtrl);
            break;
        case MethodEditTaskMode.WorklistActions:
            m_worklistActionsCtrl.Dock = DockStyle.Fill;

            if (Controls.Count > 0)
                Controls.RemoveAt(0);

            this.Controls.Add(m_worklistActionsCtrl);
            break;
        case MethodEditTaskMode.IsotopeRatio:
            m_isotopeRatioCtrl.Dock = DockStyle.Fill;

            if (Controls.Count > 0)
                Controls.RemoveAt(0);

            this.Controls.Add(m_isotopeRatioCtrl);
            break;
        }
    }

    /// <summary>
    /// Follows a highlight request raised by the edit-method state. Selection is cleared in the
    /// target pane even when that pane is already visible. Only a different mode triggers a switch,
    /// which goes through the property so the edit-method state is informed.
    /// </summary>
    private void OnIcpHighlightMethodInfo(Object sender, IcpHighlightMethodInfoEventArgs e)
    {
        Trace.WriteLineIf(ts.TraceVerbose, e, CatEnter);

        MethodEditTaskMode newTaskPane;
        // TargetCompoundList has no case in ChangeTaskPane or the other switches, so passing it
        // through would leave the pane unchanged. It is shown in the analyte list pane instead.
        if (e.MethodEditTaskMode == MethodEditTaskMode.TargetCompoundList)
            newTaskPane = MethodEditTaskMode.AnalyteList;
        else
            newTaskPane = e.MethodEditTaskMode;

        // clear selections
        ClearSelections(newTaskPane);

        // This early return also skips the finish trace.
        if (newTaskPane == m_mode)
            return;

        MethodEditTaskMode = newTaskPane;

        Trace.WriteLineIf(ts.TraceVerbose, e, CatFinish);
    }

    /// <summary>
    /// Clears the selection only in the pane for the given mode, whether or not that pane is
    /// visible. Modes without a case do nothing.
    /// </summary>
    private void ClearSelections(MethodEditTaskMode task)
    {
        switch (task)
        {
        case MethodEditTaskMode.FullQuantParameters:
            m_fullQuantCtrl.ClearSelection();
            break;
        case MethodEditTaskMode.IntegrationParameters:
            m_integCtrl.ClearSelection();
            break;
        case MethodEditTaskMode.AnalyteList
        :
            m_analyteCtrl.ClearSelection();
            break;
        case MethodEditTaskMode.AnalysisMethod:
            m_analysisMethodCtrl.ClearSelection();
            break;
        case MethodEditTaskMode.QCParameters:
            m_qcParamCtrl.ClearSelection();
            break;
        case MethodEditTaskMode.QuantFQOutlierParams:
            m_outlierCtrl.ClearSelection();
            break;
        case MethodEditTaskMode.SemiQuantParams:
            m_semiQuantCtrl.ClearSelection();
            break;
        case MethodEditTaskMode.WorklistActions:
            m_worklistActionsCtrl.ClearSelection();
            break;
        case MethodEditTaskMode.IsotopeRatio:
            m_isotopeRatioCtrl.ClearSelection();
            break;
        }
    }

    /// <summary>
    /// Calls base first so the HelpRequested event is raised, then opens a help topic chosen by the
    /// current mode. Each listed mode has its own topic number, and any other mode falls back to
    /// the default one.
    /// </summary>
    protected override void OnHelpRequested(HelpEventArgs hevent)
    {
        base.OnHelpRequested(hevent);

        switch (MethodEditTaskMode)
        {
        case MethodEditTaskMode.AnalysisMethod:
            UiUtilities.ShowHelpTopic(this, 25012);
            break;
        case MethodEditTaskMode.IntegrationParameters:
            UiUtilities.ShowHelpTopic(this, 25013);
            break;
        case MethodEditTaskMode.AnalyteList
        :
            UiUtilities.ShowHelpTopic(this, 25014);
            break;
        case MethodEditTaskMode.FullQuantParameters:
            UiUtilities.ShowHelpTopic(this, 25015);
            break;
        case MethodEditTaskMode.SemiQuantParams:
            UiUtilities.ShowHelpTopic(this, 25016);
            break;
        case MethodEditTaskMode.QuantFQOutlierParams:
            UiUtilities.ShowHelpTopic(this, 25017);
            break;
        case MethodEditTaskMode.QCParameters:
            UiUtilities.ShowHelpTopic(this, 25018);
            break;
        case MethodEditTaskMode.WorklistActions:
            UiUtilities.ShowHelpTopic(this, 25019);
            break;
        case MethodEditTaskMode.IsotopeRatio:
            UiUtilities.ShowHelpTopic(this, 25020);
            break;
        default:
            UiUtilities.ShowHelpTopic(this, 25003);
            break;
        }
    }

    #endregion
    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuantMethodCtrl));
        this.SuspendLayout();
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Name = "QuantMethodCtrl";
        this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Asks the analysis method pane directly, so it answers in any mode. It returns false only
    /// after Dispose has nulled the pane.
    /// </summary>
    public bool CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems analysisMode)
    {
        if (m_analysisMethodCtrl == null)
            return false;

        return m_analysisMethodCtrl.CheckedAnalysisMode(analysisMode);
    }

    // wrap the fill down functions of the actual grid
    public void FillDown()
    {
        // Only four modes support fill down: full quant, analyte list, QC parameters and semi
        // quant; in every other mode the call does nothing. Each case casts
        // GetCurrrentMethodControl to the pane type mapped for that mode, so the cast yields null
        // only when the field is null.
        switch (this.MethodEditTaskMode)
        {
        case MethodEditTaskMode.FullQuantParameters:
            FullQuantTable fullQuantTable = this.GetCurrrentMethodControl as FullQuantTable;
            if (fullQuantTable == null)
                return;
            fullQuantTable.FillDown();
            break;
        case MethodEditTaskMode.AnalyteList
        :
            AnalyteListTable analyteListTable = this.GetCurrrentMethodControl as AnalyteListTable;
            if (analyteListTable == null)
                return;
            analyteListTable.FillDown();
            break;
        case MethodEditTaskMode.QCParameters:
            QCParametersTable qcParamTable = this.GetCurrrentMethodControl as QCParametersTable;
            if (qcParamTable == null)
                return;
            qcParamTable.FillDown();
            break;
        case MethodEditTaskMode.SemiQuantParams:
            SemiQuantTable semiQuantTable = this.GetCurrrentMethodControl as SemiQuantTable;
            if (semiQuantTable == null)
                return;
            semiQuantTable.FillDown();
            break;
        }
    }

    /// <summary>
    /// Covers the same four modes as FillDown, so the query and the action stay in step. Every
    /// other mode, or a missing pane, answers false.
    /// </summary>
    public bool CanFillDown
    {
        get
        {
            bool retVal = false;
            switch (this.MethodEditTaskMode)
            {
            case MethodEditTaskMode.FullQuantParameters:
                FullQuantTable fullQuantTable = this.GetCurrrentMethodControl as FullQuantTable;
                if (fullQuantTable == null)
                    return false;
                retVal = fullQuantTable.CanFillDown;
                break;
            case MethodEditTaskMode.AnalyteList
            :
                AnalyteListTable analyteListTable = this.GetCurrrentMethodControl as AnalyteListTable;
                if (analyteListTable == null)
                    return false;
                retVal = analyteListTable.CanFillDown;
                break;
            case MethodEditTaskMode.QCParameters:
                QCParametersTable qcParamTable = this.GetCurrrentMethodControl as QCParametersTable;
                if (qcParamTable == null)
                    return false;
                retVal = qcParamTable.CanFillDown;
                break;
            case MethodEditTaskMode.SemiQuantParams:
                SemiQuantTable semiQuantTable = this.GetCurrrentMethodControl as SemiQuantTable;
                if (semiQuantTable == null)
                    return false;
                retVal = semiQuantTable.CanFillDown;
                break;
            }
            return retVal;
        }
    }

    /// <summary>
    /// Acts only while the analysis method pane is visible, even though m_analysisMethodCtrl exists
    /// in every mode.
    /// </summary>
    public void EditInterferenceEquation()
    {
        if (MethodEditTaskMode != MethodEditTaskMode.AnalysisMethod)
            return;

        // In AnalysisMethod mode this is m_analysisMethodCtrl, so it is null only after Dispose.
        AnalysisMethodTable analysisMethodTable = this.GetCurrrentMethodControl as AnalysisMethodTable;

        if (analysisMethodTable == null)
            return;

        analysisMethodTable.EditInterferenceEquation();

    }

    /// <summary>
    /// The analyte list commands from here to LoadListFromAcqMethod follow one pattern: return
    /// unless the mode is AnalyteList, take the pane through GetCurrrentMethodControl, and do
    /// nothing if it is null.
    /// </summary>
    public void AddTargetCompoundRow()
    {
        if (this.MethodEditTaskMode != MethodEditTaskMode.AnalyteList
        )
            return;

        AnalyteListTable analyteListTable = this.GetCurrrentMethodControl as AnalyteListTable;
        if (analyteListTable == null)
            return;

        analyteListTable.AddTargetCompoundRow();
    }

    public void RemoveElement()
    {
        if (this.MethodEditTaskMode != MethodEditTaskMode.AnalyteList
        )
            return;

        AnalyteListTable analyteListTable = this.GetCurrrentMethodControl as AnalyteListTable;
        if (analyteListTable == null)
            return;

        analyteListTable.RemoveElement();
    }

    /// <summary>
    /// Answers false in any mode other than AnalyteList, so a command bound to it is disabled while
    /// another pane is shown.
    /// </summary>
    public bool CanRemoveElement
    {
        get
        {
            if (this.MethodEditTaskMode != MethodEditTaskMode.AnalyteList
            )
                return false;

            AnalyteListTable analyteListTable = this.GetCurrrentMethodControl as AnalyteListTable;
            if (analyteListTable == null)
                return false;

            return analyteListTable.CanRemoveElement;
        }
    }

    /// <summary>
    /// One command reaches two panes. In IntegrationParameters it calls the integration table's
    /// IntegrationWithTimechartParam, and in AnalyteList it calls the analyte table's
    /// TimechartApply, passing toAll in both cases. Other modes ignore the call.
    /// </summary>
    public void IntegrationWithTimechartParam(bool toAll)
    {
        if (MethodEditTaskMode == MethodEditTaskMode.IntegrationParameters)
        {
            IntegrationParametersTable table = this.GetCurrrentMethodControl as IntegrationParametersTable;
            if (table == null)
                return;

            table.IntegrationWithTimechartParam(toAll);
        }
        else if (MethodEditTaskMode == MethodEditTaskMode.AnalyteList
        )
        {
            AnalyteListTable table = this.GetCurrrentMethodControl as AnalyteListTable;
            if (table == null)
                return;

            table.TimechartApply(toAll);
        }
    }
    /// <summary>
    /// Answers only for the analyte list pane; every other mode gives false.
    /// </summary>
    public bool CanTimechartApply
    {
        get
        {
            if (MethodEditTaskMode != MethodEditTaskMode.AnalyteList
            )
                return false;

            AnalyteListTable table = this.GetCurrrentMethodControl as AnalyteListTable;
            if (table == null)
                return false;

            return table.CanTimechartApply;
        }
    }

    /// <summary>
    /// Both load methods require AnalyteList mode; in any other mode they return without touching
    /// the list.
    /// </summary>
    public void LoadListFromAcqData()
    {
        if (this.MethodEditTaskMode != MethodEditTaskMode.AnalyteList
        )
            return;

        AnalyteListTable table = this.GetCurrrentMethodControl as AnalyteListTable;
        if (table == null)
            return;
        table.LoadListFromAcqData();
    }

    public void LoadListFromAcqMethod()
    {
        if (this.MethodEditTaskMode != MethodEditTaskMode.AnalyteList
        )
            return;

        AnalyteListTable table = this.GetCurrrentMethodControl as AnalyteListTable;
        if (table == null)
            return;
        table.LoadListFromAcqMethod();
    }

    /// <summary>
    /// Answers false outside AnalyteList mode or after Dispose has nulled the pane.
    /// </summary>
    public bool CanUpdateRTandIP
    {
        get
        {
            if (this.MethodEditTaskMode != MethodEditTaskMode.AnalyteList
            )
                return false;

            AnalyteListTable table = this.GetCurrrentMethodControl as AnalyteListTable;
            if (table == null)
                return false;

            return table.CanUpdateRTandIP;
        }
    }

    #region Shift Global RT

    /// <summary>
    /// &amp;&amp; short-circuits, so CanShiftGlobalRT is read only after VerifyAnalyteListTable has
    /// set table to a non-null pane.
    /// </summary>
    public bool CanShiftGlobalRT
    {
        get
        {
            AnalyteListTable table;
            return (VerifyAnalyteListTable(out table) && table.CanShiftGlobalRT);
        }
    }

    public void ShiftGlobalRT()
    {
        AnalyteListTable table;
        if (VerifyAnalyteListTable(out table))
            table.ShiftGlobalRT();
    }

    /// <summary>
    /// Combines the mode check and the null check in one call. table is set to null first so the
    /// out parameter is assigned on every path. The method returns true only with table non-null,
    /// so callers can use table without another check.
    /// </summary>
    private bool VerifyAnalyteListTable(out AnalyteListTable table)
    {
        table = null;
        if (this.MethodEditTaskMode != MethodEditTaskMode.AnalyteList
        )
            return false;

        // In AnalyteList mode this is m_analyteCtrl, so it is null only after Dispose.
        table = this.GetCurrrentMethodControl as AnalyteListTable;

        if (table == null)
            return false;

        return true;
    }

    #endregion

    /// <summary>
    /// The calibration, fill-across and multiply commands down to LockAnalyteColumns act only in
    /// FullQuantParameters mode; elsewhere they return without effect or answer false.
    /// </summary>
    public void AddCalibrationRow()
    {
        if (MethodEditTaskMode != MethodEditTaskMode.FullQuantParameters)
            return;

        FullQuantTable fullQuantTable = this.GetCurrrentMethodControl as FullQuantTable;
        if (fullQuantTable == null)
            return;

        fullQuantTable.AddCalibrationRow();
    }

    public void DeleteCalibrationRow()
    {
        if (MethodEditTaskMode != MethodEditTaskMode.FullQuantParameters)
            return;

        FullQuantTable fullQuantTable = this.GetCurrrentMethodControl as FullQuantTable;
        if (fullQuantTable == null)
            return;

        fullQuantTable.DeleteCalibrationRow();
    }

    public bool CanDeleteCalibrationRow
    {
        get
        {
            if (MethodEditTaskMode != MethodEditTaskMode.FullQuantParameters)
                return false;

            FullQuantTable fullQuantTable = this.GetCurrrentMethodControl as FullQuantTable;
            if (fullQuantTable == null)
                return false;

            return fullQuantTable.CanDeleteCalibrationRow;
        }
    }

    public void FillAcross()
    {
        if (MethodEditTaskMode != MethodEditTaskMode.FullQuantParameters)
            return;

        FullQuantTable fullQuantTable = this.GetCurrrentMethodControl as FullQuantTable;
        if (fullQuantTable == null)
            return;

        fullQuantTable.FillAcross();
    }

    public bool CanFillAcross
    {
        get
        {
            if (MethodEditTaskMode != MethodEditTaskMode.FullQuantParameters)
                return false;

            FullQuantTable fullQuantTable = this.GetCurrrentMethodControl as FullQuantTable;
            if (fullQuantTable == null)
                return false;

            return fullQuantTable.CanFillAcross;
        }
    }

    /// <summary>
    /// Opens the pane's multiply dialog only while the full quant pane is visible.
    /// </summary>
    public void ShowMultiplyConcDialog()
    {
        if (MethodEditTaskMode != MethodEditTaskMode.FullQuantParameters)
            return;

        FullQuantTable fullQuantTable = this.GetCurrrentMethodControl as FullQuantTable;
        if (fullQuantTable == null)
            return;

        fullQuantTable.ShowMultiplyConcDialog();
    }

    public bool CanMultiplyConcDialog
    {
        get
        {
            if (MethodEditTaskMode != MethodEditTaskMode.FullQuantParameters)
                return false;

            FullQuantTable fullQuantTable = this.GetCurrrentMethodControl as FullQuantTable;
            if (fullQuantTable == null)
                return false;

            return fullQuantTable.CanMultiplyConcDialog;
        }
    }

    /// <summary>
    /// Gated on FullQuantParameters in both directions. In other modes the getter reports false and
    /// the setter drops the value, so the lock setting is held only by the full quant pane.
    /// </summary>
    public bool LockAnalyteColumns
    {
        get
        {
            if (MethodEditTaskMode != MethodEditTaskMode.FullQuantParameters)
                return false;

            FullQuantTable fullQuantTable = this.GetCurrrentMethodControl as FullQuantTable;
            if (fullQuantTable == null)
                return false;

            return fullQuantTable.LockAnalyteColumns;
        }
        set
        {
            if (MethodEditTaskMode != MethodEditTaskMode.FullQuantParameters)
                return;

            FullQuantTable fullQuantTable = this.GetCurrrentMethodControl as FullQuantTable;
            if (fullQuantTable == null)
                return;

            fullQuantTable.LockAnalyteColumns = value;
        }
    }

    /// <summary>
    /// The semi quant commands down to CanRemoveSQISTD require SemiQuantParams mode and a non-null
    /// semi quant pane.
    /// </summary>
    public void AddStandardElement()
    {
        if (MethodEditTaskMode != MethodEditTaskMode.SemiQuantParams)
            return;

        SemiQuantTable table = this.GetCurrrentMethodControl as SemiQuantTable;
        if (table == null)
            return;

        table.AddStandardElement();
    }

    public void AddISTDElement()
    {
        if (MethodEditTaskMode != MethodEditTaskMode.SemiQuantParams)
            return;

        SemiQuantTable table = this.GetCurrrentMethodControl as SemiQuantTable;
        if (table == null)
            return;

        table.AddISTDElement();
    }

    /// <summary>
    /// Calls the pane's RemoveElement. The SQ suffix keeps this apart from RemoveElement above,
    /// which targets the analyte list.
    /// </summary>
    public void RemoveSQElement()
    {
        if (MethodEditTaskMode != MethodEditTaskMode.SemiQuantParams)
            return;

        SemiQuantTable table = this.GetCurrrentMethodControl as SemiQuantTable;
        if (table == null)
            return;

        table.RemoveElement();
    }

    public bool CanRemoveSQElement
    {
        get
        {
            if (MethodEditTaskMode != MethodEditTaskMode.SemiQuantParams)
                return false;

            SemiQuantTable table = this.GetCurrrentMethodControl as SemiQuantTable;
            if (table == null)
                return false;

            return table.CanRemoveElement;
        }
    }

    /// <summary>
    /// Calls the pane's RemoveISTD under the same gate; CanRemoveSQISTD below answers false outside
    /// that mode.
    /// </summary>
    public void RemoveSQISTD()
    {
        if (MethodEditTaskMode != MethodEditTaskMode.SemiQuantParams)
            return;

        SemiQuantTable table = this.GetCurrrentMethodControl as SemiQuantTable;
        if (table == null)
            return;

        table.RemoveISTD();
    }

    public bool CanRemoveSQISTD
    {
        get
        {
            if (MethodEditTaskMode != MethodEditTaskMode.SemiQuantParams)
                return false;

            SemiQuantTable table = this.GetCurrrentMethodControl as SemiQuantTable;
            if (table == null)
                return false;

            return table.CanRemoveISTD;
        }
    }

    /// <summary>
    /// The isotope ratio commands down to LockNumeratorColumns act only in IsotopeRatio mode and do
    /// nothing when the pane is null.
    /// </summary>
    public void AddElementForIR()
    {
        if (MethodEditTaskMode != MethodEditTaskMode.IsotopeRatio)
            return;

        IsotopeRatioTable table = this.GetCurrrentMethodControl as IsotopeRatioTable;
        if (table == null)
            return;

        table.AddElementForIR();
    }

    public void RemoveElementForIR()
    {
        if (MethodEditTaskMode != MethodEditTaskMode.IsotopeRatio)
            return;

        IsotopeRatioTable table = this.GetCurrrentMethodControl as IsotopeRatioTable;
        if (table == null)
            return;

        table.RemoveElementForIR();
    }

    public bool CanRemoveElementForIR
    {
        get
        {
            if (MethodEditTaskMode != MethodEditTaskMode.IsotopeRatio)
                return false;

            IsotopeRatioTable table = this.GetCurrrentMethodControl as IsotopeRatioTable;
            if (table == null)
                return false;

            return table.CanRemoveElementForIR;
        }
    }

    public void AddNumeratorRow()
    {
        if (MethodEditTaskMode != MethodEditTaskMode.IsotopeRatio)
            return;

        IsotopeRatioTable table = this.GetCurrrentMethodControl as IsotopeRatioTable;
        if (table == null)
            return;

        table.AddNumeratorRow();
    }

    /// <summary>
    /// Answers false outside IsotopeRatio mode, matching the gate in AddNumeratorRow.
    /// </summary>
    public bool CanAddNumeratorRow
    {
        get
        {
            if (MethodEditTaskMode != MethodEditTaskMode.IsotopeRatio)
                return false;

            IsotopeRatioTable table = this.GetCurrrentMethodControl as IsotopeRatioTable;
            if (table == null)
                return false;

            return table.CanAddNumeratorRow;
        }
    }

    public void AddDenominators()
    {
        if (MethodEditTaskMode != MethodEditTaskMode.IsotopeRatio)
            return;

        IsotopeRatioTable table = this.GetCurrrentMethodControl as IsotopeRatioTable;
        if (table == null)
            return;

        table.AddDenominators();
    }

    /// <summary>
    /// Works like LockAnalyteColumns, but for the isotope ratio pane and IsotopeRatio mode.
    /// </summary>
    public bool LockNumeratorColumns
    {
        get
        {
            if (MethodEditTaskMode != MethodEditTaskMode.IsotopeRatio)
                return false;

            IsotopeRatioTable isotopeRatioTable = this.GetCurrrentMethodControl as IsotopeRatioTable;
            if (isotopeRatioTable == null)
                return false;

            return isotopeRatioTable.LockNumeratorColumns;
        }
        set
        {
            if (MethodEditTaskMode != MethodEditTaskMode.IsotopeRatio)
                return;

            IsotopeRatioTable isotopeRatioTable = this.GetCurrrentMethodControl as IsotopeRatioTable;
            if (isotopeRatioTable == null)
                return;

            isotopeRatioTable.LockNumeratorColumns = value;
        }
    }

    #region Qual QC Params

    /// <summary>
    /// The three QC flags below read and write the QC parameters pane only in QCParameters mode. In
    /// other modes reads give false and writes are dropped, so each flag is held only by that pane.
    /// </summary>
    public bool ApplyGlobalSamples
    {
        get
        {
            if (this.MethodEditTaskMode != MethodEditTaskMode.QCParameters)
                return false;

            QCParametersTable table = this.GetCurrrentMethodControl as QCParametersTable;
            if (table == null)
                return false;

            return table.ApplyGlobalSamples;
        }
        set
        {
            if (this.MethodEditTaskMode != MethodEditTaskMode.QCParameters)
                return;

            QCParametersTable table = this.GetCurrrentMethodControl as QCParametersTable;
            if (table == null)
                return;

            table.ApplyGlobalSamples = value;
        }
    }

    /// <summary>
    /// Uses the same gate as ApplyGlobalSamples.
    /// </summary>
    public bool ApplyQCCheckToAll
    {
        get
        {
            if (this.MethodEditTaskMode != MethodEditTaskMode.QCParameters)
                return false;

            QCParametersTable table = this.GetCurrrentMethodControl as QCParametersTable;
            if (table == null)
                return false;

            return table.ApplyQCCheckToAll;
        }
        set
        {
            if (this.MethodEditTaskMode != MethodEditTaskMode.QCParameters)
                return;

            QCParametersTable table = this.GetCurrrentMethodControl as QCParametersTable;
            if (table == null)
                return;

            table.ApplyQCCheckToAll = value;
        }
    }

    /// <summary>
    /// Uses the same gate as ApplyGlobalSamples, and forwards to the pane's own
    /// ApplyReportFlagToAll.
    /// </summary>
    public bool ApplyReportFlagToAll
    {
        get
        {
            if (this.MethodEditTaskMode != MethodEditTaskMode.QCParameters)
                return false;

            QCParametersTable table = this.GetCurrrentMethodControl as QCParametersTable;
            if (table == null)
                return false;

            return table.ApplyReportFlagToAll;
        }
        set
        {
            if (this.MethodEditTaskMode != MethodEditTaskMode.QCParameters)
                return;

            QCParametersTable table = this.GetCurrrentMethodControl as QCParametersTable;
            if (table == null)
                return;

            table.ApplyReportFlagToAll = value;
        }
    }
    #endregion
}
}
