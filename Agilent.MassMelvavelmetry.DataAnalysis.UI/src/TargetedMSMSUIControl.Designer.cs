using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    partial class TargetedMSMSUIControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox m_GrpBoxCmpdIdentification;
        private System.Windows.Forms.TextBox m_TextMaxCompounds;
        private System.Windows.Forms.Label lblMaxCompounds;
        private System.Windows.Forms.CheckBox m_ChkBoxLimitCompounds;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox m_TextMaxChrom;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_GrpBoxCmpdIdentification = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_TextMaxChrom = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_TextMaxCompounds = new System.Windows.Forms.TextBox();
            this.lblMaxCompounds = new System.Windows.Forms.Label();
            this.m_ChkBoxLimitCompounds = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GrpBoxCmpdIdentification.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GrpBoxCmpdIdentification
            // 
            this.m_GrpBoxCmpdIdentification.Controls.Add(this.label2);
            this.m_GrpBoxCmpdIdentification.Controls.Add(this.m_TextMaxChrom);
            this.m_GrpBoxCmpdIdentification.Controls.Add(this.label1);
            this.m_GrpBoxCmpdIdentification.Controls.Add(this.m_TextMaxCompounds);
            this.m_GrpBoxCmpdIdentification.Controls.Add(this.lblMaxCompounds);
            this.m_GrpBoxCmpdIdentification.Controls.Add(this.m_ChkBoxLimitCompounds);
            this.m_GrpBoxCmpdIdentification.Location = new System.Drawing.Point(3, 3);
            this.m_GrpBoxCmpdIdentification.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_GrpBoxCmpdIdentification.Name = "m_GrpBoxCmpdIdentification";
            this.m_GrpBoxCmpdIdentification.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_GrpBoxCmpdIdentification.Size = new System.Drawing.Size(364, 68);
            this.m_GrpBoxCmpdIdentification.TabIndex = 0;
            this.m_GrpBoxCmpdIdentification.TabStop = false;
            this.m_GrpBoxCmpdIdentification.Text = "Compound identification";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(298, 20);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "min";
            // 
            // m_TextMaxChrom
            // 
            this.m_TextMaxChrom.Location = new System.Drawing.Point(210, 18);
            this.m_TextMaxChrom.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_TextMaxChrom.Name = "m_TextMaxChrom";
            this.m_TextMaxChrom.Size = new System.Drawing.Size(76, 20);
            this.m_TextMaxChrom.TabIndex = 0;
            this.m_TextMaxChrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 20);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(179, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Maximum chromatogram peak width:";
            // 
            // m_TextMaxCompounds
            // 
            this.m_TextMaxCompounds.Location = new System.Drawing.Point(210, 41);
            this.m_TextMaxCompounds.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_TextMaxCompounds.Name = "m_TextMaxCompounds";
            this.m_TextMaxCompounds.Size = new System.Drawing.Size(76, 20);
            this.m_TextMaxCompounds.TabIndex = 2;
            this.m_TextMaxCompounds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMaxCompounds
            // 
            this.lblMaxCompounds.AutoSize = true;
            this.lblMaxCompounds.Location = new System.Drawing.Point(298, 43);
            this.lblMaxCompounds.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMaxCompounds.Name = "lblMaxCompounds";
            this.lblMaxCompounds.Size = new System.Drawing.Size(62, 13);
            this.lblMaxCompounds.TabIndex = 16;
            this.lblMaxCompounds.Text = "compounds";
            // 
            // m_ChkBoxLimitCompounds
            // 
            this.m_ChkBoxLimitCompounds.AutoSize = true;
            this.m_ChkBoxLimitCompounds.Location = new System.Drawing.Point(7, 43);
            this.m_ChkBoxLimitCompounds.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_ChkBoxLimitCompounds.Name = "m_ChkBoxLimitCompounds";
            this.m_ChkBoxLimitCompounds.Size = new System.Drawing.Size(111, 17);
            this.m_ChkBoxLimitCompounds.TabIndex = 1;
            this.m_ChkBoxLimitCompounds.Text = "Limit to the largest";
            this.m_ChkBoxLimitCompounds.UseVisualStyleBackColor = true;
            // 
            // TargetedMSMSUIControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_GrpBoxCmpdIdentification);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "TargetedMSMSUIControl";
            this.Size = new System.Drawing.Size(374, 76);
            this.Controls.SetChildIndex(this.m_GrpBoxCmpdIdentification, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GrpBoxCmpdIdentification.ResumeLayout(false);
            this.m_GrpBoxCmpdIdentification.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
