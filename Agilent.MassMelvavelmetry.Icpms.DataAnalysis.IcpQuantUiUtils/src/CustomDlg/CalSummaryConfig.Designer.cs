namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.CustomDlg
{
    partial class CalSummaryConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalSummaryConfig));
            this.m_groupExprtoedData = new System.Windows.Forms.GroupBox();
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkR = new System.Windows.Forms.CheckBox();
            this.m_checkUnit = new System.Windows.Forms.CheckBox();
            this.m_checkA = new System.Windows.Forms.CheckBox();
            this.m_checkBEC = new System.Windows.Forms.CheckBox();
            this.m_checkB = new System.Windows.Forms.CheckBox();
            this.m_checkDL = new System.Windows.Forms.CheckBox();
            this.m_checkC = new System.Windows.Forms.CheckBox();
            this.m_groupExprtoedData.SuspendLayout();
            this.m_tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_groupExprtoedData
            // 
            this.m_groupExprtoedData.Controls.Add(this.m_tableLayoutPanel);
            resources.ApplyResources(this.m_groupExprtoedData, "m_groupExprtoedData");
            this.m_groupExprtoedData.Name = "m_groupExprtoedData";
            this.m_groupExprtoedData.TabStop = false;
            // 
            // m_tableLayoutPanel
            // 
            resources.ApplyResources(this.m_tableLayoutPanel, "m_tableLayoutPanel");
            this.m_tableLayoutPanel.Controls.Add(this.m_checkR, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkUnit, 0, 6);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkA, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkBEC, 0, 5);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkB, 0, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkDL, 0, 4);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkC, 0, 3);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            // 
            // m_checkR
            // 
            resources.ApplyResources(this.m_checkR, "m_checkR");
            this.m_checkR.Name = "m_checkR";
            this.m_checkR.UseVisualStyleBackColor = true;
            // 
            // m_checkUnit
            // 
            resources.ApplyResources(this.m_checkUnit, "m_checkUnit");
            this.m_checkUnit.Name = "m_checkUnit";
            this.m_checkUnit.UseVisualStyleBackColor = true;
            // 
            // m_checkA
            // 
            resources.ApplyResources(this.m_checkA, "m_checkA");
            this.m_checkA.Name = "m_checkA";
            this.m_checkA.UseVisualStyleBackColor = true;
            // 
            // m_checkBEC
            // 
            resources.ApplyResources(this.m_checkBEC, "m_checkBEC");
            this.m_checkBEC.Name = "m_checkBEC";
            this.m_checkBEC.UseVisualStyleBackColor = true;
            // 
            // m_checkB
            // 
            resources.ApplyResources(this.m_checkB, "m_checkB");
            this.m_checkB.Name = "m_checkB";
            this.m_checkB.UseVisualStyleBackColor = true;
            // 
            // m_checkDL
            // 
            resources.ApplyResources(this.m_checkDL, "m_checkDL");
            this.m_checkDL.Name = "m_checkDL";
            this.m_checkDL.UseVisualStyleBackColor = true;
            // 
            // m_checkC
            // 
            resources.ApplyResources(this.m_checkC, "m_checkC");
            this.m_checkC.Name = "m_checkC";
            this.m_checkC.UseVisualStyleBackColor = true;
            // 
            // CalSummaryConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_groupExprtoedData);
            this.Name = "CalSummaryConfig";
            this.m_groupExprtoedData.ResumeLayout(false);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox m_groupExprtoedData;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private System.Windows.Forms.CheckBox m_checkR;
        private System.Windows.Forms.CheckBox m_checkUnit;
        private System.Windows.Forms.CheckBox m_checkA;
        private System.Windows.Forms.CheckBox m_checkBEC;
        private System.Windows.Forms.CheckBox m_checkB;
        private System.Windows.Forms.CheckBox m_checkDL;
        private System.Windows.Forms.CheckBox m_checkC;
    }
}
