namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    partial class SetIstdConcDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetIstdConcDialog));
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_comboBoxLevel = new System.Windows.Forms.ComboBox();
            this.m_labelComboBoxLevel = new System.Windows.Forms.Label();
            this.m_group = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_radioSpecific = new System.Windows.Forms.RadioButton();
            this.m_radioCalLevel = new System.Windows.Forms.RadioButton();
            this.m_grid = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IstdConcGridControl();
            this.m_group.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.OnButtonOkClick);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            this.m_buttonCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
            // 
            // m_comboBoxLevel
            // 
            this.m_comboBoxLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxLevel.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxLevel, "m_comboBoxLevel");
            this.m_comboBoxLevel.Name = "m_comboBoxLevel";
            this.m_comboBoxLevel.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxLevelSelectedIndexChanged);
            // 
            // m_labelComboBoxLevel
            // 
            resources.ApplyResources(this.m_labelComboBoxLevel, "m_labelComboBoxLevel");
            this.m_labelComboBoxLevel.Name = "m_labelComboBoxLevel";
            // 
            // m_group
            // 
            resources.ApplyResources(this.m_group, "m_group");
            this.m_group.Controls.Add(this.tableLayoutPanel);
            this.m_group.Controls.Add(this.m_labelComboBoxLevel);
            this.m_group.Controls.Add(this.m_comboBoxLevel);
            this.m_group.Name = "m_group";
            this.m_group.TabStop = false;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.m_radioSpecific, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.m_radioCalLevel, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // m_radioSpecific
            // 
            resources.ApplyResources(this.m_radioSpecific, "m_radioSpecific");
            this.m_radioSpecific.Name = "m_radioSpecific";
            this.m_radioSpecific.TabStop = true;
            this.m_radioSpecific.UseVisualStyleBackColor = true;
            this.m_radioSpecific.CheckedChanged += new System.EventHandler(this.OnSpecificRadioButtonCheckedChanged);
            // 
            // m_radioCalLevel
            // 
            resources.ApplyResources(this.m_radioCalLevel, "m_radioCalLevel");
            this.m_radioCalLevel.Name = "m_radioCalLevel";
            this.m_radioCalLevel.TabStop = true;
            this.m_radioCalLevel.UseVisualStyleBackColor = true;
            this.m_radioCalLevel.CheckedChanged += new System.EventHandler(this.OnCalLevelRadioButtonCheckedChanged);
            // 
            // m_grid
            // 
            resources.ApplyResources(this.m_grid, "m_grid");
            this.m_grid.Exporting = false;
            this.m_grid.Name = "m_grid";
            // 
            // SetIstdConcDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_group);
            this.Controls.Add(this.m_grid);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetIstdConcDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.m_group.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.Button m_buttonCancel;
        private IstdConcGridControl m_grid;
        private System.Windows.Forms.ComboBox m_comboBoxLevel;
        private System.Windows.Forms.Label m_labelComboBoxLevel;
        private System.Windows.Forms.GroupBox m_group;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.RadioButton m_radioCalLevel;
        private System.Windows.Forms.RadioButton m_radioSpecific;
    }
}
