namespace Agilent.MassMelvavelmetry.Icpms
{
    partial class DilutionFactorDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DilutionFactorDialog));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this.m_lavelCalDilFactor = new System.Windows.Forms.Label();
            this.m_calDilutionFactorText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.m_groupExpression = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelEqual = new Infragistics.Win.Misc.UltraLabel();
            this.m_labelLBracket = new Infragistics.Win.Misc.UltraLabel();
            this.m_labelFinalWV = new Infragistics.Win.Misc.UltraLabel();
            this.m_labelSlash = new Infragistics.Win.Misc.UltraLabel();
            this.m_labelSampleWV = new Infragistics.Win.Misc.UltraLabel();
            this.m_labelRBracket = new Infragistics.Win.Misc.UltraLabel();
            this.m_labelTimes = new Infragistics.Win.Misc.UltraLabel();
            this.m_labelMultiplier = new Infragistics.Win.Misc.UltraLabel();
            this.m_labelTotalSampleAmount = new System.Windows.Forms.Label();
            this.m_labelSampleAmount = new System.Windows.Forms.Label();
            this.m_labelDilution = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_textTotalSampleAmount = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.m_bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.m_parameters = new Agilent.MassMelvavelmetry.Icpms.BindingDilutionParameters(this.components);
            this.m_textSampleAmount = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.m_textDilution = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.m_labelAutoDilution = new System.Windows.Forms.Label();
            this.m_labelTotalDilution = new System.Windows.Forms.Label();
            this.m_autoDilText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.m_totalDilText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_calDilutionFactorText)).BeginInit();
            this.m_groupExpression.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textTotalSampleAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textSampleAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textDilution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_autoDilText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_totalDilText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lavelCalDilFactor
            // 
            resources.ApplyResources(this.m_lavelCalDilFactor, "m_lavelCalDilFactor");
            this.m_lavelCalDilFactor.Name = "m_lavelCalDilFactor";
            // 
            // m_calDilutionFactorText
            // 
            this.m_calDilutionFactorText.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.m_calDilutionFactorText, "m_calDilutionFactorText");
            this.m_calDilutionFactorText.Name = "m_calDilutionFactorText";
            this.m_calDilutionFactorText.ReadOnly = true;
            this.m_calDilutionFactorText.ShowOverflowIndicator = true;
            this.m_calDilutionFactorText.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            // 
            // m_groupExpression
            // 
            this.m_groupExpression.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.m_groupExpression, "m_groupExpression");
            this.m_groupExpression.Name = "m_groupExpression";
            this.m_groupExpression.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.m_labelEqual, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_labelLBracket, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_labelFinalWV, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_labelSlash, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_labelSampleWV, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_labelRBracket, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_labelTimes, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_labelMultiplier, 7, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // m_labelEqual
            // 
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.m_labelEqual.Appearance = appearance1;
            resources.ApplyResources(this.m_labelEqual, "m_labelEqual");
            this.m_labelEqual.Name = "m_labelEqual";
            this.m_labelEqual.WrapText = false;
            // 
            // m_labelLBracket
            // 
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "";
            this.m_labelLBracket.Appearance = appearance2;
            resources.ApplyResources(this.m_labelLBracket, "m_labelLBracket");
            this.m_labelLBracket.Name = "m_labelLBracket";
            this.m_labelLBracket.WrapText = false;
            // 
            // m_labelFinalWV
            // 
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "";
            this.m_labelFinalWV.Appearance = appearance3;
            resources.ApplyResources(this.m_labelFinalWV, "m_labelFinalWV");
            this.m_labelFinalWV.Name = "m_labelFinalWV";
            this.m_labelFinalWV.WrapText = false;
            this.m_labelFinalWV.Click += new System.EventHandler(this.OnExpressionLabelClick);
            // 
            // m_labelSlash
            // 
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "";
            this.m_labelSlash.Appearance = appearance4;
            resources.ApplyResources(this.m_labelSlash, "m_labelSlash");
            this.m_labelSlash.Name = "m_labelSlash";
            this.m_labelSlash.WrapText = false;
            // 
            // m_labelSampleWV
            // 
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "";
            this.m_labelSampleWV.Appearance = appearance5;
            resources.ApplyResources(this.m_labelSampleWV, "m_labelSampleWV");
            this.m_labelSampleWV.Name = "m_labelSampleWV";
            this.m_labelSampleWV.WrapText = false;
            this.m_labelSampleWV.Click += new System.EventHandler(this.OnExpressionLabelClick);
            // 
            // m_labelRBracket
            // 
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "";
            this.m_labelRBracket.Appearance = appearance6;
            resources.ApplyResources(this.m_labelRBracket, "m_labelRBracket");
            this.m_labelRBracket.Name = "m_labelRBracket";
            this.m_labelRBracket.WrapText = false;
            // 
            // m_labelTimes
            // 
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "";
            this.m_labelTimes.Appearance = appearance7;
            resources.ApplyResources(this.m_labelTimes, "m_labelTimes");
            this.m_labelTimes.Name = "m_labelTimes";
            this.m_labelTimes.WrapText = false;
            // 
            // m_labelMultiplier
            // 
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "";
            this.m_labelMultiplier.Appearance = appearance8;
            resources.ApplyResources(this.m_labelMultiplier, "m_labelMultiplier");
            this.m_labelMultiplier.Name = "m_labelMultiplier";
            this.m_labelMultiplier.WrapText = false;
            this.m_labelMultiplier.Click += new System.EventHandler(this.OnExpressionLabelClick);
            // 
            // m_labelTotalSampleAmount
            // 
            resources.ApplyResources(this.m_labelTotalSampleAmount, "m_labelTotalSampleAmount");
            this.m_labelTotalSampleAmount.Name = "m_labelTotalSampleAmount";
            // 
            // m_labelSampleAmount
            // 
            resources.ApplyResources(this.m_labelSampleAmount, "m_labelSampleAmount");
            this.m_labelSampleAmount.Name = "m_labelSampleAmount";
            // 
            // m_labelDilution
            // 
            resources.ApplyResources(this.m_labelDilution, "m_labelDilution");
            this.m_labelDilution.Name = "m_labelDilution";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_labelTotalSampleAmount, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_labelDilution, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_calDilutionFactorText, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_labelSampleAmount, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lavelCalDilFactor, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_textTotalSampleAmount, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_textSampleAmount, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_textDilution, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_labelAutoDilution, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.m_labelTotalDilution, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.m_autoDilText, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.m_totalDilText, 1, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_textTotalSampleAmount
            // 
            this.m_textTotalSampleAmount.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "TotalSampleAmount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.m_textTotalSampleAmount, "m_textTotalSampleAmount");
            this.m_textTotalSampleAmount.Name = "m_textTotalSampleAmount";
            this.m_textTotalSampleAmount.ShowOverflowIndicator = true;
            this.m_textTotalSampleAmount.Enter += new System.EventHandler(this.OnTextEditorEnter);
            this.m_textTotalSampleAmount.ValueChanged += new System.EventHandler(this.OnTextValueChanged);
            this.m_textTotalSampleAmount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnParamTextBoxKeyUp);
            this.m_textTotalSampleAmount.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.m_textTotalSampleAmount.Leave += new System.EventHandler(this.OnTextEditorLeave);
            // 
            // m_bindingSource
            // 
            this.m_bindingSource.DataSource = this.m_parameters;
            this.m_bindingSource.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler(this.OnBindingComplete);
            // 
            // m_parameters
            // 
            this.m_parameters.AllowEdit = true;
            this.m_parameters.AllowNew = true;
            this.m_parameters.AllowRemove = true;
            this.m_parameters.BoundObject = null;
            this.m_parameters.RaiseListChangedEvents = true;
            // 
            // m_textSampleAmount
            // 
            this.m_textSampleAmount.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "SampleAmount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.m_textSampleAmount, "m_textSampleAmount");
            this.m_textSampleAmount.Name = "m_textSampleAmount";
            this.m_textSampleAmount.ShowOverflowIndicator = true;
            this.m_textSampleAmount.Enter += new System.EventHandler(this.OnTextEditorEnter);
            this.m_textSampleAmount.ValueChanged += new System.EventHandler(this.OnTextValueChanged);
            this.m_textSampleAmount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnParamTextBoxKeyUp);
            this.m_textSampleAmount.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.m_textSampleAmount.Leave += new System.EventHandler(this.OnTextEditorLeave);
            // 
            // m_textDilution
            // 
            this.m_textDilution.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "Dilution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.m_textDilution, "m_textDilution");
            this.m_textDilution.Name = "m_textDilution";
            this.m_textDilution.ShowOverflowIndicator = true;
            this.m_textDilution.Enter += new System.EventHandler(this.OnTextEditorEnter);
            this.m_textDilution.ValueChanged += new System.EventHandler(this.OnTextValueChanged);
            this.m_textDilution.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnParamTextBoxKeyUp);
            this.m_textDilution.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.m_textDilution.Leave += new System.EventHandler(this.OnTextEditorLeave);
            // 
            // m_labelAutoDilution
            // 
            resources.ApplyResources(this.m_labelAutoDilution, "m_labelAutoDilution");
            this.m_labelAutoDilution.Name = "m_labelAutoDilution";
            // 
            // m_labelTotalDilution
            // 
            resources.ApplyResources(this.m_labelTotalDilution, "m_labelTotalDilution");
            this.m_labelTotalDilution.Name = "m_labelTotalDilution";
            // 
            // m_autoDilText
            // 
            this.m_autoDilText.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.m_autoDilText, "m_autoDilText");
            this.m_autoDilText.Name = "m_autoDilText";
            this.m_autoDilText.ReadOnly = true;
            this.m_autoDilText.ShowOverflowIndicator = true;
            this.m_autoDilText.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            // 
            // m_totalDilText
            // 
            this.m_totalDilText.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.m_totalDilText, "m_totalDilText");
            this.m_totalDilText.Name = "m_totalDilText";
            this.m_totalDilText.ReadOnly = true;
            this.m_totalDilText.ShowOverflowIndicator = true;
            this.m_totalDilText.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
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
            // DilutionFactorDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.m_groupExpression);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CatBase;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.m_calDilutionFactorText)).EndInit();
            this.m_groupExpression.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textTotalSampleAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textSampleAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textDilution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_autoDilText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_totalDilText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label m_lavelCalDilFactor;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor m_calDilutionFactorText;
        private System.Windows.Forms.GroupBox m_groupExpression;
        private System.Windows.Forms.Label m_labelTotalSampleAmount;
        private System.Windows.Forms.Label m_labelSampleAmount;
        private System.Windows.Forms.Label m_labelDilution;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.Button m_buttonCancel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor m_textTotalSampleAmount;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor m_textSampleAmount;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor m_textDilution;
        private System.Windows.Forms.ErrorProvider m_errorProvider;
        private BindingDilutionParameters m_parameters;
        private System.Windows.Forms.BindingSource m_bindingSource;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Infragistics.Win.Misc.UltraLabel m_labelEqual;
        private Infragistics.Win.Misc.UltraLabel m_labelLBracket;
        private Infragistics.Win.Misc.UltraLabel m_labelFinalWV;
        private Infragistics.Win.Misc.UltraLabel m_labelSlash;
        private Infragistics.Win.Misc.UltraLabel m_labelSampleWV;
        private Infragistics.Win.Misc.UltraLabel m_labelRBracket;
        private Infragistics.Win.Misc.UltraLabel m_labelTimes;
        private Infragistics.Win.Misc.UltraLabel m_labelMultiplier;
        private System.Windows.Forms.Label m_labelAutoDilution;
        private System.Windows.Forms.Label m_labelTotalDilution;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor m_autoDilText;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor m_totalDilText;

        #endregion
    }
}
