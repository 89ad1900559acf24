namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    partial class MassListChromatogramsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_MainChromGroupBox = new System.Windows.Forms.GroupBox();
            this.m_radioSignalA = new System.Windows.Forms.RadioButton();
            this.m_radioTWC = new System.Windows.Forms.RadioButton();
            this.m_radioBPC = new System.Windows.Forms.RadioButton();
            this.m_radioTIC = new System.Windows.Forms.RadioButton();
            this.m_AdditionalChromGroupBox = new System.Windows.Forms.GroupBox();
            this.m_chkboxSignalA = new System.Windows.Forms.CheckBox();
            this.m_chkboxTWC = new System.Windows.Forms.CheckBox();
            this.m_chkboxBPC = new System.Windows.Forms.CheckBox();
            this.m_chkboxTIC = new System.Windows.Forms.CheckBox();
            this.m_ChromParametersGroupBox = new System.Windows.Forms.GroupBox();
            this.m_cboGetSignalA = new System.Windows.Forms.ComboBox();
            this.m_txtboxBPCMZRange = new System.Windows.Forms.TextBox();
            this.m_lblGetSignalA = new System.Windows.Forms.Label();
            this.m_lblBPCMZRange = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_MainChromGroupBox.SuspendLayout();
            this.m_AdditionalChromGroupBox.SuspendLayout();
            this.m_ChromParametersGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_MainChromGroupBox
            // 
            this.m_MainChromGroupBox.Controls.Add(this.m_radioSignalA);
            this.m_MainChromGroupBox.Controls.Add(this.m_radioTWC);
            this.m_MainChromGroupBox.Controls.Add(this.m_radioBPC);
            this.m_MainChromGroupBox.Controls.Add(this.m_radioTIC);
            this.m_MainChromGroupBox.Location = new System.Drawing.Point(3, 3);
            this.m_MainChromGroupBox.Name = "m_MainChromGroupBox";
            this.m_MainChromGroupBox.Size = new System.Drawing.Size(390, 55);
            this.m_MainChromGroupBox.TabIndex = 1;
            this.m_MainChromGroupBox.TabStop = false;
            this.m_MainChromGroupBox.Text = "Chromatogram used to find mass spectra";
            // 
            // m_radioSignalA
            // 
            this.m_radioSignalA.AutoSize = true;
            this.m_radioSignalA.Location = new System.Drawing.Point(306, 22);
            this.m_radioSignalA.Name = "m_radioSignalA";
            this.m_radioSignalA.Size = new System.Drawing.Size(64, 17);
            this.m_radioSignalA.TabIndex = 3;
            this.m_radioSignalA.TabStop = true;
            this.m_radioSignalA.Text = "Signal A";
            this.m_radioSignalA.UseVisualStyleBackColor = true;
            this.m_radioSignalA.Click += new System.EventHandler(this.m_radioSignalA_Click);
            // 
            // m_radioTWC
            // 
            this.m_radioTWC.AutoSize = true;
            this.m_radioTWC.Location = new System.Drawing.Point(206, 22);
            this.m_radioTWC.Name = "m_radioTWC";
            this.m_radioTWC.Size = new System.Drawing.Size(50, 17);
            this.m_radioTWC.TabIndex = 2;
            this.m_radioTWC.TabStop = true;
            this.m_radioTWC.Text = "TWC";
            this.m_radioTWC.UseVisualStyleBackColor = true;
            this.m_radioTWC.Click += new System.EventHandler(this.m_radioTWC_Click);
            // 
            // m_radioBPC
            // 
            this.m_radioBPC.AutoSize = true;
            this.m_radioBPC.Location = new System.Drawing.Point(106, 22);
            this.m_radioBPC.Name = "m_radioBPC";
            this.m_radioBPC.Size = new System.Drawing.Size(46, 17);
            this.m_radioBPC.TabIndex = 1;
            this.m_radioBPC.TabStop = true;
            this.m_radioBPC.Text = "BPC";
            this.m_radioBPC.UseVisualStyleBackColor = true;
            this.m_radioBPC.Click += new System.EventHandler(this.m_radioBPC_Click);
            // 
            // m_radioTIC
            // 
            this.m_radioTIC.AutoSize = true;
            this.m_radioTIC.Location = new System.Drawing.Point(6, 22);
            this.m_radioTIC.Name = "m_radioTIC";
            this.m_radioTIC.Size = new System.Drawing.Size(42, 17);
            this.m_radioTIC.TabIndex = 0;
            this.m_radioTIC.TabStop = true;
            this.m_radioTIC.Text = "TIC";
            this.m_radioTIC.UseVisualStyleBackColor = true;
            this.m_radioTIC.Click += new System.EventHandler(this.m_radioTIC_Click);
            // 
            // m_AdditionalChromGroupBox
            // 
            this.m_AdditionalChromGroupBox.Controls.Add(this.m_chkboxSignalA);
            this.m_AdditionalChromGroupBox.Controls.Add(this.m_chkboxTWC);
            this.m_AdditionalChromGroupBox.Controls.Add(this.m_chkboxBPC);
            this.m_AdditionalChromGroupBox.Controls.Add(this.m_chkboxTIC);
            this.m_AdditionalChromGroupBox.Location = new System.Drawing.Point(3, 64);
            this.m_AdditionalChromGroupBox.Name = "m_AdditionalChromGroupBox";
            this.m_AdditionalChromGroupBox.Size = new System.Drawing.Size(390, 55);
            this.m_AdditionalChromGroupBox.TabIndex = 2;
            this.m_AdditionalChromGroupBox.TabStop = false;
            this.m_AdditionalChromGroupBox.Text = "Additional chromatograms to extract";
            // 
            // m_chkboxSignalA
            // 
            this.m_chkboxSignalA.AutoSize = true;
            this.m_chkboxSignalA.Location = new System.Drawing.Point(306, 23);
            this.m_chkboxSignalA.Name = "m_chkboxSignalA";
            this.m_chkboxSignalA.Size = new System.Drawing.Size(65, 17);
            this.m_chkboxSignalA.TabIndex = 3;
            this.m_chkboxSignalA.Text = "Signal A";
            this.m_chkboxSignalA.UseVisualStyleBackColor = true;
            this.m_chkboxSignalA.Click += new System.EventHandler(this.m_chkboxSignalA_Click);
            // 
            // m_chkboxTWC
            // 
            this.m_chkboxTWC.AutoSize = true;
            this.m_chkboxTWC.Location = new System.Drawing.Point(206, 23);
            this.m_chkboxTWC.Name = "m_chkboxTWC";
            this.m_chkboxTWC.Size = new System.Drawing.Size(51, 17);
            this.m_chkboxTWC.TabIndex = 2;
            this.m_chkboxTWC.Text = "TWC";
            this.m_chkboxTWC.UseVisualStyleBackColor = true;
            this.m_chkboxTWC.Click += new System.EventHandler(this.m_chkboxTWC_Click);
            // 
            // m_chkboxBPC
            // 
            this.m_chkboxBPC.AutoSize = true;
            this.m_chkboxBPC.Location = new System.Drawing.Point(106, 23);
            this.m_chkboxBPC.Name = "m_chkboxBPC";
            this.m_chkboxBPC.Size = new System.Drawing.Size(47, 17);
            this.m_chkboxBPC.TabIndex = 1;
            this.m_chkboxBPC.Text = "BPC";
            this.m_chkboxBPC.UseVisualStyleBackColor = true;
            this.m_chkboxBPC.Click += new System.EventHandler(this.m_chkboxBPC_Click);
            // 
            // m_chkboxTIC
            // 
            this.m_chkboxTIC.AutoSize = true;
            this.m_chkboxTIC.Location = new System.Drawing.Point(6, 23);
            this.m_chkboxTIC.Name = "m_chkboxTIC";
            this.m_chkboxTIC.Size = new System.Drawing.Size(43, 17);
            this.m_chkboxTIC.TabIndex = 0;
            this.m_chkboxTIC.Text = "TIC";
            this.m_chkboxTIC.UseVisualStyleBackColor = true;
            this.m_chkboxTIC.Click += new System.EventHandler(this.m_chkboxTIC_Click);
            // 
            // m_ChromParametersGroupBox
            // 
            this.m_ChromParametersGroupBox.Controls.Add(this.m_cboGetSignalA);
            this.m_ChromParametersGroupBox.Controls.Add(this.m_txtboxBPCMZRange);
            this.m_ChromParametersGroupBox.Controls.Add(this.m_lblGetSignalA);
            this.m_ChromParametersGroupBox.Controls.Add(this.m_lblBPCMZRange);
            this.m_ChromParametersGroupBox.Location = new System.Drawing.Point(3, 125);
            this.m_ChromParametersGroupBox.Name = "m_ChromParametersGroupBox";
            this.m_ChromParametersGroupBox.Size = new System.Drawing.Size(390, 87);
            this.m_ChromParametersGroupBox.TabIndex = 3;
            this.m_ChromParametersGroupBox.TabStop = false;
            this.m_ChromParametersGroupBox.Text = "Chromatogram parameters";
            // 
            // m_cboGetSignalA
            // 
            this.m_cboGetSignalA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboGetSignalA.FormattingEnabled = true;
            this.m_cboGetSignalA.Location = new System.Drawing.Point(114, 51);
            this.m_cboGetSignalA.Name = "m_cboGetSignalA";
            this.m_cboGetSignalA.Size = new System.Drawing.Size(126, 21);
            this.m_cboGetSignalA.TabIndex = 3;
            this.m_cboGetSignalA.SelectedIndexChanged += new System.EventHandler(this.m_cboGetSignalA_SelectedIndexChanged);
            // 
            // m_txtboxBPCMZRange
            // 
            this.m_txtboxBPCMZRange.Location = new System.Drawing.Point(114, 23);
            this.m_txtboxBPCMZRange.Name = "m_txtboxBPCMZRange";
            this.m_txtboxBPCMZRange.Size = new System.Drawing.Size(256, 20);
            this.m_txtboxBPCMZRange.TabIndex = 2;
            this.m_txtboxBPCMZRange.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_txtboxBPCMZRange.Validating += new System.ComponentModel.CancelEventHandler(this.m_txtboxBPCMZRange_Validating);
            // 
            // m_lblGetSignalA
            // 
            this.m_lblGetSignalA.AutoSize = true;
            this.m_lblGetSignalA.Location = new System.Drawing.Point(6, 59);
            this.m_lblGetSignalA.Name = "m_lblGetSignalA";
            this.m_lblGetSignalA.Size = new System.Drawing.Size(35, 13);
            this.m_lblGetSignalA.TabIndex = 1;
            this.m_lblGetSignalA.Text = "label2";
            // 
            // m_lblBPCMZRange
            // 
            this.m_lblBPCMZRange.AutoSize = true;
            this.m_lblBPCMZRange.Location = new System.Drawing.Point(6, 30);
            this.m_lblBPCMZRange.Name = "m_lblBPCMZRange";
            this.m_lblBPCMZRange.Size = new System.Drawing.Size(35, 13);
            this.m_lblBPCMZRange.TabIndex = 0;
            this.m_lblBPCMZRange.Text = "label1";
            // 
            // MassListChromatogramsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_ChromParametersGroupBox);
            this.Controls.Add(this.m_AdditionalChromGroupBox);
            this.Controls.Add(this.m_MainChromGroupBox);
            this.Name = "MassListChromatogramsControl";
            this.Size = new System.Drawing.Size(400, 215);
            this.Controls.SetChildIndex(this.m_MainChromGroupBox, 0);
            this.Controls.SetChildIndex(this.m_AdditionalChromGroupBox, 0);
            this.Controls.SetChildIndex(this.m_ChromParametersGroupBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_MainChromGroupBox.ResumeLayout(false);
            this.m_MainChromGroupBox.PerformLayout();
            this.m_AdditionalChromGroupBox.ResumeLayout(false);
            this.m_AdditionalChromGroupBox.PerformLayout();
            this.m_ChromParametersGroupBox.ResumeLayout(false);
            this.m_ChromParametersGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox m_MainChromGroupBox;
        private System.Windows.Forms.GroupBox m_AdditionalChromGroupBox;
        private System.Windows.Forms.GroupBox m_ChromParametersGroupBox;
        private System.Windows.Forms.RadioButton m_radioSignalA;
        private System.Windows.Forms.RadioButton m_radioTWC;
        private System.Windows.Forms.RadioButton m_radioBPC;
        private System.Windows.Forms.RadioButton m_radioTIC;
        private System.Windows.Forms.CheckBox m_chkboxSignalA;
        private System.Windows.Forms.CheckBox m_chkboxTWC;
        private System.Windows.Forms.CheckBox m_chkboxBPC;
        private System.Windows.Forms.CheckBox m_chkboxTIC;
        private System.Windows.Forms.ComboBox m_cboGetSignalA;
        private System.Windows.Forms.TextBox m_txtboxBPCMZRange;
        private System.Windows.Forms.Label m_lblGetSignalA;
        private System.Windows.Forms.Label m_lblBPCMZRange;
    }
}
