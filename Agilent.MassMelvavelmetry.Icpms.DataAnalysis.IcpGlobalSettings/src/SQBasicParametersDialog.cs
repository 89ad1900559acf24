using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Security;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;

using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
  public partial class SQBasicParametersDialog : Form {
    private const string CatBase = "SQBasicParametersDialog";
    private const string CatEnter = "[ENTER] " + CatBase;
    private const string CatFinish = "[FINISH] " + CatBase;

    private PresentationState m_state = null;
    private Agilent.MassMelvavelmetry.Icpms.ToolbarsManagerBase m_toolbarsMgr = null;
    private string m_currentFullPath;

    private bool m_onceLoaded = false;

    public SQBasicParametersDialog() {
#if TRACE
      Trace.WriteLineIf( TraceSettings.TraceInfo, "Enter - Constructor", CatEnter );
#endif
      InitializeComponent();

      m_grid.SetDefaultBehavior();

      m_onceLoaded = false;

#if TRACE
      Trace.WriteLineIf(TraceSettings.TraceInfo, "Finish - Constructor", CatFinish);
#endif
    }

    ~SQBasicParametersDialog() {
    }

    public void SetPresentationState(PresentationState state) {
      m_state = state;
      m_state.Context.CommandEnd += new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CommandEventHandler(OnCommandEnd);
      m_grid.SetPresentationState(state);
    }

    public GridControlBase GridControl {
      get { return m_grid; }
    }

    public void SetToolbarsManager(ToolbarsManagerBase toolbarsMgr) {
      m_toolbarsMgr = toolbarsMgr;
      m_grid.ToolbarsManager = toolbarsMgr;
    }

    public ToolbarsManagerBase ToolbarsManager {
      get { return m_toolbarsMgr; }
    }

    public bool CanFillDown {
      get {
        if (null == m_grid) {
          return false;
        }
        return m_grid.CanFillDown();
      }
    }

    public void FillDown() {
      if (null == m_grid) {
        return;
      }
      m_grid.FillDown();
    }

    public bool IsSQFileDirty {
      get {
        if (null == m_grid) {
          return false;
        }
        return m_grid.IsSQFileDirty;
      }
    }

    private bool IsSQParamChanged {
      get {
        if (null == m_grid) {
          return false;
        }
        return m_grid.IsSQParamChanged;
      }
    }

    public bool HasSQFile {
      get {
        if (null == m_grid) {
          return false;
        }
        return m_grid.HasSQFile;
      }
    }

    public string CurrentSQPFilePath {
      get {
        string fullPath = m_currentFullPath;
        if (fullPath == SQConfiguration.DefaultSQHeSettingFilePath) {
          string dirPath = System.IO.Path.GetDirectoryName(m_currentFullPath);
          fullPath = System.IO.Path.Combine(dirPath, SQConfiguration.SQDefaultHeFileName);
        } else if (fullPath == SQConfiguration.DefaultSQNonGasSettingFilePath) {
          string dirPath = System.IO.Path.GetDirectoryName(m_currentFullPath);
          fullPath = System.IO.Path.Combine(dirPath, SQConfiguration.SQDefaultNonGasFileName);
        }
        return fullPath;
      }
    }

    #region Event handler
    private void OnCommandEnd(object sender, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CommandEventArgs e) {
      if (e.Command is CmdOpenSQGlobFile) {
        object[] args = e.Command.GetParameters();
        string fullPath = args[0].ToString();
        m_currentFullPath = fullPath;
        if (m_onceLoaded) {
          UpdateTitle();
        }

        GlobalInfoParameters parameters = new GlobalInfoParameters( this.components );
        parameters.SetDilutionParameters( m_grid.CurrentSqGlobalInfoRow );
        m_parameters.BoundObject = parameters;

        // set combo concentration unit state
        SetComboConcUnitState();

        // add the binding event handler
        m_bindingSource.BindingComplete += new BindingCompleteEventHandler( OnBindingComplete );
      }

      if (e.Command is CmdCloseSQGlobFile) {
        // remove the binding event handler
        m_bindingSource.BindingComplete -= new BindingCompleteEventHandler( OnBindingComplete );
      }
    }

    private void OnBindingComplete( object sender, BindingCompleteEventArgs e ) {
      UltraTextEditor control = e.Binding.Control as UltraTextEditor;

      if (null == control) {
        return;
      }

      if (control.Name == "m_textMinPeak") {
        int minimumPeak;
        try {
          minimumPeak = Int32.Parse( control.Text );
        } catch {
          m_errorProvider.SetError( control, Resources.Error_InvalidMinPeakValue );
          return;
        }

        if (minimumPeak < 0) {
          m_errorProvider.SetError( e.Binding.Control, Resources.Error_InvalidMinPeakValue );
          return;
        }

        if (minimumPeak > 9999) {
          m_errorProvider.SetError( e.Binding.Control, Resources.Error_InvalidMinPeakValue );
          return;
        }

        m_errorProvider.SetError( e.Binding.Control, null );
      }
    }

    private void OnMinPeakValueChanged( object sender, EventArgs e ) {
#if TRACE
      Trace.WriteLineIf( TraceSettings.TraceVerbose, "Enter - OnMinimumPeakValueChanged", CatEnter );
#endif

      m_buttonOk.Enabled = m_errorProvider.GetError( m_textMinPeak ).Length == 0;

#if TRACE
      Trace.WriteLineIf( TraceSettings.TraceVerbose, "Finish - OnMinimumPeakValueChanged", CatFinish );
#endif
    }

    private void OnComboConcUnitSelectionChangeCommitted( object sender, EventArgs e ) {
      string newValue = m_comboConcUnit.SelectedItem.DataValue.ToString();

      AppCommandBase command = new CmdSetSQGlobInfotAttributes( m_state.Context,
        new short[] { m_grid.CurrentGlobalInfoID }, SQGlobDataSet.SqGlobalInfo.ConcUnit, newValue );
      m_grid.ExecuteCmdUtil( command, newValue );
    }

    private void OnTextEditorBeforeExitEditMode( object sender, Infragistics.Win.BeforeExitEditModeEventArgs e ) {
      UltraTextEditor editor = sender as UltraTextEditor;

      if (null == editor) {
        return;
      }

      string columnName = string.Empty;
      object columnValue = null;

      switch (editor.Name) {
        case "m_textMinPeak":
          if (m_errorProvider.GetError( m_textMinPeak ).Length != 0) {
            return;
          }

          columnName = SQGlobDataSet.SqGlobalInfo.MinimumPeak;
          columnValue = m_textMinPeak.Text;

          if (Convert.ToInt32(columnValue) == m_grid.MinimumPeak) {
            return;
          }

          break;

        case "m_textTitle":
          columnName = SQGlobDataSet.SqGlobalInfo.Title;
          columnValue = m_textTitle.Text;

          if (columnValue is DBNull && string.IsNullOrEmpty( m_grid.SQTitle )) {
            return;
          }

          if (columnValue.ToString() == m_grid.SQTitle) {
            return;
          }
          break;
      }


      AppCommandBase command = new CmdSetSQGlobInfotAttributes( m_state.Context,
        new short[] { m_grid.CurrentGlobalInfoID }, columnName, columnValue );
      m_grid.ExecuteCmdUtil( command, columnValue );
    }

    private void OnKeyUp( object sender, KeyEventArgs e ) {
#if TRACE
      Trace.WriteLineIf( TraceSettings.TraceVerbose, "Enter - OnKeyUp", CatEnter );
#endif

      if (e.KeyCode == Keys.Return) {
        if (this.ActiveControl is UltraTextEditor) {
          UltraTextEditor timeEditor = (UltraTextEditor)this.ActiveControl;
          if (timeEditor.Multiline) {
            if (timeEditor.AcceptsReturn || e.Control) {
              return;
            }
          }
        }

        if (this.ActiveControl is RichTextBox) {
          if (e.Control) {
            return;
          }
        }

        this.ProcessTabKey(!e.Shift);
        e.Handled = true;
      }

#if TRACE
      Trace.WriteLineIf( TraceSettings.TraceVerbose, "Finish - OnKeyUp", CatFinish );
#endif
    }

    private void OnOkClick( object sender, EventArgs e ) {
      if (IsSQParamChanged) {
        AppCommandBase command = new CmdSaveSQGlobFileAs( m_state.Context, CurrentSQPFilePath );

        try {
          m_state.ExecuteCommand( command );
        } catch (Exception ex) {
          Exception[] exceptions = UiUtilities.FindKnownExceptions( ex, new Type[] {
            typeof( SecurityException ),
            typeof( ApplicationCommandException ),
            typeof( UnauthorizedAccessException )} );

          if (exceptions != null && (0 < exceptions.Length)) {
            UiUtilities.ShowExceptionMessage( this, ex );
            OnCancelClick( sender, EventArgs.Empty );
            return;
          } else {
            throw;
          }
        }

        this.DialogResult = DialogResult.OK;
      } else {
        this.DialogResult = DialogResult.Cancel;
      }
    }

    private void OnCancelClick( object sender, EventArgs e ) {
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    protected override void OnLoad(EventArgs e) {
#if TRACE
      Trace.WriteLineIf( TraceSettings.TraceVerbose, "Enter - OnLoad", CatEnter );
#endif

      base.OnLoad(e);
      UpdateTitle();

      m_onceLoaded = true;

#if TRACE
      Trace.WriteLineIf( TraceSettings.TraceVerbose, "Finish - OnLoad", CatFinish );
#endif
    }
    #endregion

    #region Internal method
    private void UpdateTitle() {
      // invoke update because the title is determined after the load and state binding
      this.BeginInvoke( new EventHandler( _UpdateTitle ) );
    }

    private void _UpdateTitle( object sender, EventArgs e ) {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SQBasicParametersDialog ) );
      StringBuilder titleBuilder = new StringBuilder( resources.GetString( "$this.Text" ) );
      string sqMode = m_grid.SQMode;

      SQMode sqModeEnumValue = new SQMode();
      bool failEnumParse = false;
      try {
        sqModeEnumValue = (SQMode)Enum.Parse( typeof( SQMode ), sqMode );
      } catch {
        failEnumParse = true;
      }

      if (!string.IsNullOrEmpty( sqMode )) {
        titleBuilder.AppendFormat( " - ", new object[] { } );
        titleBuilder.AppendFormat( failEnumParse ? sqMode : EnumUtils.LocalizeEnumString( sqModeEnumValue ), new object[] { } );
      }

      this.Text = titleBuilder.ToString();
    }

    private void SetComboConcUnitState() {
      bool selected = false;
      if (m_comboConcUnit.Items.Count == 0) {
        foreach (SQConcentrationUnits unit in Enum.GetValues( typeof( SQConcentrationUnits ) )) {
          m_comboConcUnit.Items.Add( unit, EnumUtils.LocalizeEnumString( unit ) );
        }
      }

      foreach (Infragistics.Win.ValueListItem item in m_comboConcUnit.Items) {
        if (item.DataValue.ToString() == m_grid.ConcUnit) {
          selected = true;
          m_comboConcUnit.SelectedItem = item;
        }
      }
      if (!selected) {
        m_comboConcUnit.SelectedIndex = -1;
      }
    }

    #endregion

  }
}
