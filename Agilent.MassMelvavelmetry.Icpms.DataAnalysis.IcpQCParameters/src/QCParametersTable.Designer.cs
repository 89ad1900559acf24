namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  partial class QCParametersTable
  {
    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QCParametersTable));
      this.m_sampleGrid = new QCParametersTableGridControl();
      this.m_sampleFlagGrid = new QCParametersTableGridControl();
      this.m_analyteGrid = new QCParametersTableGridControl();
      this.m_istdGrid = new QCParametersTableGridControl();
      this.m_actionGrid = new QCParametersTableGridControl();
      this.m_comboTemplate = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
      this.m_labelTemplate = new System.Windows.Forms.Label();
      this.m_toolTip = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.m_sampleGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_sampleFlagGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_analyteGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_istdGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_actionGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_comboTemplate)).BeginInit();
      this.SuspendLayout();
      // 
      // m_toolTip
      // 
      this.m_toolTip.SetUltraToolTip(this.m_comboTemplate, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo());
      this.m_toolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Default;
      this.m_toolTip.AutoPopDelay = 0;
      // 
      // m_sampleGrid
      // 
      this.m_sampleGrid.Exporting = false;
      resources.ApplyResources(this.m_sampleGrid, "m_sampleGrid");
      this.m_sampleGrid.Name = "m_sampleGrid";
      this.m_sampleGrid.QCTableViewMode = QCTableViewMode.QCSmaple;
      this.m_sampleGrid.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.m_sampleGrid.OnBeforeSelectChange);
      // 
      // m_sampleFlagGrid
      // 
      this.m_sampleFlagGrid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
      this.m_sampleFlagGrid.Exporting = false;
      resources.ApplyResources(this.m_sampleFlagGrid, "m_sampleFlagGrid");
      this.m_sampleFlagGrid.Name = "m_sampleFlagGrid";
      this.m_sampleFlagGrid.QCTableViewMode = QCTableViewMode.QCSampleFlag;
      // 
      // m_analyteGrid
      // 
      this.m_analyteGrid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
      this.m_analyteGrid.Exporting = false;
      resources.ApplyResources(this.m_analyteGrid, "m_analyteGrid");
      this.m_analyteGrid.Name = "m_analyteGrid";
      this.m_analyteGrid.QCTableViewMode = QCTableViewMode.QCAnalyte;
      this.m_analyteGrid.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.m_analyteGrid.OnBeforeSelectChangeAnalyteTable);
      // 
      // m_istdGrid
      // 
      this.m_istdGrid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
      this.m_istdGrid.Exporting = false;
      resources.ApplyResources(this.m_istdGrid, "m_istdGrid");
      this.m_istdGrid.Name = "m_istdGrid";
      this.m_istdGrid.QCTableViewMode = QCTableViewMode.QCISTD;
      this.m_istdGrid.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.m_istdGrid.OnBeforeSelectChangeAnalyteTable);
      // 
      // m_actionGrid
      // 
      this.m_actionGrid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
      this.m_actionGrid.Exporting = false;
      resources.ApplyResources(this.m_actionGrid, "m_actionGrid");
      this.m_actionGrid.Name = "m_actionGrid";
      this.m_actionGrid.QCTableViewMode = QCTableViewMode.QCAction;
      // 
      // m_comboTemplate
      // 
      resources.ApplyResources(this.m_comboTemplate, "m_comboTemplate");
      this.m_comboTemplate.Name = "m_comboTemplate";
      this.m_comboTemplate.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
      this.m_comboTemplate.SelectionChangeCommitted += new System.EventHandler(this.OnComboTemplateChangeCommitted);
      this.m_comboTemplate.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.OnBeforeDropDown);
      this.m_comboTemplate.AfterCloseUp += new System.EventHandler(this.OnAfterCloseUp);
      this.m_comboTemplate.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.OnMouseEnterElement);
      this.m_comboTemplate.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.OnMouseLeaveElement);
      // 
      // m_labelTemplate
      // 
      resources.ApplyResources(this.m_labelTemplate, "m_labelTemplate");
      this.m_labelTemplate.Name = "m_labelTemplate";
      // 
      // QCParametersTable
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_sampleGrid);
      this.Name = "QCParametersTable";
      this.SizeChanged += new System.EventHandler(this.OnSetControlsChange);
      ((System.ComponentModel.ISupportInitialize)(this.m_sampleGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_sampleFlagGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_analyteGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_istdGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_actionGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_comboTemplate)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    #region Data Members

    private System.ComponentModel.IContainer components;
    private QCParametersTableGridControl m_sampleGrid;
    private QCParametersTableGridControl m_sampleFlagGrid;
    private QCParametersTableGridControl m_analyteGrid;
    private QCParametersTableGridControl m_istdGrid;
    private QCParametersTableGridControl m_actionGrid;
    private Infragistics.Win.UltraWinEditors.UltraComboEditor m_comboTemplate;
    private System.Windows.Forms.Label m_labelTemplate;
    private Infragistics.Win.UltraWinToolTip.UltraToolTipManager m_toolTip;

    #endregion
  }
}
