using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public partial class StoredDataControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_RdProfile = new System.Windows.Forms.RadioButton();
            this.m_RdPeak = new System.Windows.Forms.RadioButton();
            this.m_RdProfileElsePeak = new System.Windows.Forms.RadioButton();
            this.m_RdPeakElseProfile = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_RdProfile);
            this.groupBox1.Controls.Add(this.m_RdPeak);
            this.groupBox1.Controls.Add(this.m_RdProfileElsePeak);
            this.groupBox1.Controls.Add(this.m_RdPeakElseProfile);
            this.groupBox1.Location = new System.Drawing.Point(3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 115);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mass spectral data format";
            // 
            // m_RdProfile
            // 
            this.m_RdProfile.AutoSize = true;
            this.m_RdProfile.Location = new System.Drawing.Point(6, 89);
            this.m_RdProfile.Name = "m_RdProfile";
            this.m_RdProfile.Size = new System.Drawing.Size(85, 17);
            this.m_RdProfile.TabIndex = 3;
            this.m_RdProfile.TabStop = true;
            this.m_RdProfile.Text = "radioButton4";
            this.m_RdProfile.UseVisualStyleBackColor = true;
            // 
            // m_RdPeak
            // 
            this.m_RdPeak.AutoSize = true;
            this.m_RdPeak.Location = new System.Drawing.Point(6, 66);
            this.m_RdPeak.Name = "m_RdPeak";
            this.m_RdPeak.Size = new System.Drawing.Size(85, 17);
            this.m_RdPeak.TabIndex = 2;
            this.m_RdPeak.TabStop = true;
            this.m_RdPeak.Text = "radioButton3";
            this.m_RdPeak.UseVisualStyleBackColor = true;
            // 
            // m_RdProfileElsePeak
            // 
            this.m_RdProfileElsePeak.AutoSize = true;
            this.m_RdProfileElsePeak.Location = new System.Drawing.Point(6, 43);
            this.m_RdProfileElsePeak.Name = "m_RdProfileElsePeak";
            this.m_RdProfileElsePeak.Size = new System.Drawing.Size(85, 17);
            this.m_RdProfileElsePeak.TabIndex = 1;
            this.m_RdProfileElsePeak.TabStop = true;
            this.m_RdProfileElsePeak.Text = "radioButton2";
            this.m_RdProfileElsePeak.UseVisualStyleBackColor = true;
            // 
            // m_RdPeakElseProfile
            // 
            this.m_RdPeakElseProfile.AutoSize = true;
            this.m_RdPeakElseProfile.Location = new System.Drawing.Point(6, 20);
            this.m_RdPeakElseProfile.Name = "m_RdPeakElseProfile";
            this.m_RdPeakElseProfile.Size = new System.Drawing.Size(85, 17);
            this.m_RdPeakElseProfile.TabIndex = 0;
            this.m_RdPeakElseProfile.TabStop = true;
            this.m_RdPeakElseProfile.Text = "radioButton1";
            this.m_RdPeakElseProfile.UseVisualStyleBackColor = true;
            // 
            // StoredDataControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox1);
            this.Name = "StoredDataControl";
            this.Size = new System.Drawing.Size(306, 124);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton m_RdProfile;
        private System.Windows.Forms.RadioButton m_RdPeak;
        private System.Windows.Forms.RadioButton m_RdProfileElsePeak;
        private System.Windows.Forms.RadioButton m_RdPeakElseProfile;
    }
}
