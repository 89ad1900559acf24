namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    partial class PeakLabelsForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeakLabelsForm));
            this.m_clEICLabels = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_clPeakLabels = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.m_cbLabelNameOnOff = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // m_clEICLabels
            // 
            this.m_clEICLabels.CheckOnClick = true;
            this.m_clEICLabels.FormattingEnabled = true;
            resources.ApplyResources(this.m_clEICLabels, "m_clEICLabels");
            this.m_clEICLabels.Name = "m_clEICLabels";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_clPeakLabels
            // 
            this.m_clPeakLabels.CheckOnClick = true;
            this.m_clPeakLabels.FormattingEnabled = true;
            resources.ApplyResources(this.m_clPeakLabels, "m_clPeakLabels");
            this.m_clPeakLabels.Name = "m_clPeakLabels";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // m_cbLabelNameOnOff
            // 
            resources.ApplyResources(this.m_cbLabelNameOnOff, "m_cbLabelNameOnOff");
            this.m_cbLabelNameOnOff.Name = "m_cbLabelNameOnOff";
            this.m_cbLabelNameOnOff.UseVisualStyleBackColor = true;
            // 
            // PeakLabelsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_cbLabelNameOnOff);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.m_clPeakLabels);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_clEICLabels);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PeakLabelsForm";
            this.Shown += new System.EventHandler(this.PeakLabelsForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.CheckedListBox m_clEICLabels;
        internal System.Windows.Forms.CheckedListBox m_clPeakLabels;
        internal System.Windows.Forms.CheckBox m_cbLabelNameOnOff;
    }
}
