namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    partial class IntermediateReportDataUI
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_GrpBoxKeepData = new System.Windows.Forms.GroupBox();
            this.m_LabelPath = new System.Windows.Forms.Label();
            this.m_ChkBoxKeepData = new System.Windows.Forms.CheckBox();
            this.m_BtnBrowse = new System.Windows.Forms.Button();
            this.m_TxtBoxDataPath = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GrpBoxKeepData.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GrpBoxKeepData
            // 
            this.m_GrpBoxKeepData.Controls.Add(this.m_LabelPath);
            this.m_GrpBoxKeepData.Controls.Add(this.m_ChkBoxKeepData);
            this.m_GrpBoxKeepData.Controls.Add(this.m_BtnBrowse);
            this.m_GrpBoxKeepData.Controls.Add(this.m_TxtBoxDataPath);
            this.m_GrpBoxKeepData.Location = new System.Drawing.Point(3, 3);
            this.m_GrpBoxKeepData.Name = "m_GrpBoxKeepData";
            this.m_GrpBoxKeepData.Size = new System.Drawing.Size(342, 97);
            this.m_GrpBoxKeepData.TabIndex = 0;
            this.m_GrpBoxKeepData.TabStop = false;
            this.m_GrpBoxKeepData.Text = "Intermediate report data";
            // 
            // m_LabelPath
            // 
            this.m_LabelPath.AutoSize = true;
            this.m_LabelPath.Location = new System.Drawing.Point(6, 21);
            this.m_LabelPath.Name = "m_LabelPath";
            this.m_LabelPath.Size = new System.Drawing.Size(207, 13);
            this.m_LabelPath.TabIndex = 11;
            this.m_LabelPath.Text = "Generate intermediate report directories at:";
            // 
            // m_ChkBoxKeepData
            // 
            this.m_ChkBoxKeepData.AutoSize = true;
            this.m_ChkBoxKeepData.Location = new System.Drawing.Point(10, 70);
            this.m_ChkBoxKeepData.Name = "m_ChkBoxKeepData";
            this.m_ChkBoxKeepData.Size = new System.Drawing.Size(192, 17);
            this.m_ChkBoxKeepData.TabIndex = 0;
            this.m_ChkBoxKeepData.Text = "Keep intermediate report directories";
            this.m_ChkBoxKeepData.UseVisualStyleBackColor = true;
            // 
            // m_BtnBrowse
            // 
            this.m_BtnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnBrowse.Location = new System.Drawing.Point(293, 37);
            this.m_BtnBrowse.Name = "m_BtnBrowse";
            this.m_BtnBrowse.Size = new System.Drawing.Size(36, 23);
            this.m_BtnBrowse.TabIndex = 2;
            this.m_BtnBrowse.Text = "...";
            this.m_BtnBrowse.UseVisualStyleBackColor = true;
            // 
            // m_TxtBoxDataPath
            // 
            this.m_TxtBoxDataPath.Location = new System.Drawing.Point(9, 39);
            this.m_TxtBoxDataPath.Name = "m_TxtBoxDataPath";
            this.m_TxtBoxDataPath.Size = new System.Drawing.Size(261, 20);
            this.m_TxtBoxDataPath.TabIndex = 1;
            // 
            // IntermediateReportDataUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_GrpBoxKeepData);
            this.Name = "IntermediateReportDataUI";
            this.Size = new System.Drawing.Size(350, 105);
            this.Controls.SetChildIndex(this.m_GrpBoxKeepData, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GrpBoxKeepData.ResumeLayout(false);
            this.m_GrpBoxKeepData.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox m_GrpBoxKeepData;
        private System.Windows.Forms.Button m_BtnBrowse;
        private System.Windows.Forms.TextBox m_TxtBoxDataPath;
        private System.Windows.Forms.CheckBox m_ChkBoxKeepData;
        private System.Windows.Forms.Label m_LabelPath;
    }
}
