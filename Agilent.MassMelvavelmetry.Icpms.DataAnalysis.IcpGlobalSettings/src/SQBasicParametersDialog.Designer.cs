namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  partial class SQBasicParametersDialog
  {
    /// <summary>
    /// Required designer object.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if you need to release managed resources</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (m_state != null)) {
        m_state.Context.CommandEnd -= new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CommandEventHandler(OnCommandEnd);
        m_state = null;
      }
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SQBasicParametersDialog));
      this.m_grid = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQBasicParamGridControl();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.m_labelMinimumPeak = new System.Windows.Forms.Label();
      this.m_labelConcUnit = new System.Windows.Forms.Label();
      this.m_comboConcUnit = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
      this.m_textMinPeak = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.m_bindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.m_parameters = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.BindingGlobalInfoParameters(this.components);
      this.m_textTitle = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.m_labelTitle = new System.Windows.Forms.Label();
      this.m_buttonOk = new System.Windows.Forms.Button();
      this.m_buttonCancel = new System.Windows.Forms.Button();
      this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_comboConcUnit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_textMinPeak)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_bindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_textTitle)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // m_grid
      // 
      resources.ApplyResources(this.m_grid, "m_grid");
      this.m_grid.Exporting = false;
      this.m_grid.Name = "m_grid";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.m_labelMinimumPeak, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.m_labelConcUnit, 2, 0);
      this.tableLayoutPanel1.Controls.Add(this.m_comboConcUnit, 3, 0);
      this.tableLayoutPanel1.Controls.Add(this.m_textMinPeak, 1, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // m_labelMinimumPeak
      // 
      resources.ApplyResources(this.m_labelMinimumPeak, "m_labelMinimumPeak");
      this.m_labelMinimumPeak.Name = "m_labelMinimumPeak";
      // 
      // m_labelConcUnit
      // 
      resources.ApplyResources(this.m_labelConcUnit, "m_labelConcUnit");
      this.m_labelConcUnit.Name = "m_labelConcUnit";
      // 
      // m_comboConcUnit
      // 
      resources.ApplyResources(this.m_comboConcUnit, "m_comboConcUnit");
      this.m_comboConcUnit.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
      this.m_comboConcUnit.Name = "m_comboConcUnit";
      this.m_comboConcUnit.SelectionChangeCommitted += new System.EventHandler(this.OnComboConcUnitSelectionChangeCommitted);
      // 
      // m_textMinPeak
      // 
      this.m_textMinPeak.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "MinimumPeak", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.m_textMinPeak, "m_textMinPeak");
      this.m_textMinPeak.Name = "m_textMinPeak";
      this.m_textMinPeak.ValueChanged += new System.EventHandler(this.OnMinPeakValueChanged);
      this.m_textMinPeak.BeforeExitEditMode += new Infragistics.Win.BeforeExitEditModeEventHandler(this.OnTextEditorBeforeExitEditMode);
      this.m_textMinPeak.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
      // 
      // m_bindingSource
      // 
      this.m_bindingSource.DataSource = this.m_parameters;
      // 
      // m_parameters
      // 
      this.m_parameters.AllowEdit = true;
      this.m_parameters.AllowNew = true;
      this.m_parameters.AllowRemove = true;
      this.m_parameters.BoundObject = null;
      this.m_parameters.RaiseListChangedEvents = true;
      // 
      // m_textTitle
      // 
      resources.ApplyResources(this.m_textTitle, "m_textTitle");
      this.m_textTitle.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "Title", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.m_textTitle.Name = "m_textTitle";
      this.m_textTitle.BeforeExitEditMode += new Infragistics.Win.BeforeExitEditModeEventHandler(this.OnTextEditorBeforeExitEditMode);
      // 
      // m_labelTitle
      // 
      resources.ApplyResources(this.m_labelTitle, "m_labelTitle");
      this.m_labelTitle.Name = "m_labelTitle";
      // 
      // m_buttonOk
      // 
      resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
      this.m_buttonOk.Name = "m_buttonOk";
      this.m_buttonOk.UseVisualStyleBackColor = true;
      this.m_buttonOk.Click += new System.EventHandler(this.OnOkClick);
      // 
      // m_buttonCancel
      // 
      resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
      this.m_buttonCancel.Name = "m_buttonCancel";
      this.m_buttonCancel.UseVisualStyleBackColor = true;
      this.m_buttonCancel.Click += new System.EventHandler(this.OnCancelClick);
      // 
      // m_errorProvider
      // 
      this.m_errorProvider.ContainerControl = this;
      // 
      // SQBasicParametersDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_buttonCancel);
      this.Controls.Add(this.m_buttonOk);
      this.Controls.Add(this.m_labelTitle);
      this.Controls.Add(this.m_textTitle);
      this.Controls.Add(this.tableLayoutPanel1);
      this.Controls.Add(this.m_grid);
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SQBasicParametersDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_comboConcUnit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_textMinPeak)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_bindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_textTitle)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private SQBasicParamGridControl m_grid;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label m_labelMinimumPeak;
    private System.Windows.Forms.Label m_labelConcUnit;
    private Infragistics.Win.UltraWinEditors.UltraComboEditor m_comboConcUnit;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor m_textMinPeak;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor m_textTitle;
    private System.Windows.Forms.Label m_labelTitle;
    private System.Windows.Forms.Button m_buttonOk;
    private System.Windows.Forms.Button m_buttonCancel;
    private System.Windows.Forms.ErrorProvider m_errorProvider;
    private BindingGlobalInfoParameters m_parameters;
    private System.Windows.Forms.BindingSource m_bindingSource;


  }
}
