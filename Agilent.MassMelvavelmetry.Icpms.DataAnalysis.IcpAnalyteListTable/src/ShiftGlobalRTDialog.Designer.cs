namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    partial class ShiftGlobalRTDialog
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShiftGlobalRTDialog));
            this.m_groupUnit = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_radioPercent = new System.Windows.Forms.RadioButton();
            this.m_radioMin = new System.Windows.Forms.RadioButton();
            this.m_buttonOK = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_textShiftedRT = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.m_bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_parameter = new global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ShiftGlobalRTDialog.BindingShiftedRTParameter(this.components);
            this.m_groupUnit.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textShiftedRT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_groupUnit resources
            // 
            resources.ApplyResources(this.m_groupUnit, "m_groupUnit");
            this.m_groupUnit.Controls.Add(this.tableLayoutPanel1);
            this.m_groupUnit.Name = "m_groupUnit";
            this.m_groupUnit.TabStop = false;
            // 
            // tableLayoutPanel1 resources
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_radioPercent, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_radioMin, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_radioPercent resources
            // 
            resources.ApplyResources(this.m_radioPercent, "m_radioPercent");
            this.m_radioPercent.Name = "m_radioPercent";
            this.m_radioPercent.TabStop = true;
            this.m_radioPercent.UseVisualStyleBackColor = true;
            // 
            // m_radioMin resources
            // 
            resources.ApplyResources(this.m_radioMin, "m_radioMin");
            this.m_radioMin.Name = "m_radioMin";
            this.m_radioMin.TabStop = true;
            this.m_radioMin.UseVisualStyleBackColor = true;
            // 
            // m_buttonOK resources
            // 
            resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.UseVisualStyleBackColor = true;
            this.m_buttonOK.Click += new System.EventHandler(this.OnOKClick);
            // 
            // m_buttonCancel resources
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            this.m_buttonCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // m_textShiftedRT resources
            // 
            resources.ApplyResources(this.m_textShiftedRT, "m_textShiftedRT");
            this.m_textShiftedRT.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "ShiftedRT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_textShiftedRT.Name = "m_textShiftedRT";
            this.m_textShiftedRT.ValueChanged += new System.EventHandler(this.OnShiftedRTValueChanged);
            this.m_textShiftedRT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnShiftedRTKeyUp);
            // 
            // m_bindingSource
            // 
            this.m_bindingSource.DataSource = this.m_parameter;
            this.m_bindingSource.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler(this.OnBindingComplete);
            // 
            // m_parameter
            // 
            this.m_parameter.AllowEdit = true;
            this.m_parameter.AllowNew = true;
            this.m_parameter.AllowRemove = true;
            this.m_parameter.BoundObject = null;
            this.m_parameter.RaiseListChangedEvents = true;
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.ContainerControl = this;
            // 
            // ShiftGlobalRTDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_textShiftedRT);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOK);
            this.Controls.Add(this.m_groupUnit);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShiftGlobalRTDialog";
            this.ShowIcon = false;
            this.m_groupUnit.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textShiftedRT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox m_groupUnit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button m_buttonOK;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.RadioButton m_radioPercent;
        private System.Windows.Forms.RadioButton m_radioMin;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor m_textShiftedRT;
        private BindingShiftedRTParameter m_parameter;
        private System.Windows.Forms.BindingSource m_bindingSource;
        private System.Windows.Forms.ErrorProvider m_errorProvider;
    }
}
