namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    partial class MessagePreferencesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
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
            this.m_GroupBoxDelete = new System.Windows.Forms.GroupBox();
            this.m_CheckBoxDeleteSuppress = new System.Windows.Forms.CheckBox();
            this.m_GroupBoxResults = new System.Windows.Forms.GroupBox();
            this.m_CheckBoxResultSaveAsNeeded = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxResultsSuppress = new System.Windows.Forms.CheckBox();
            this.m_GroupBoxMethods = new System.Windows.Forms.GroupBox();
            this.m_CheckBoxMethodSuppress = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxMethodSaveAsNeeded = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GroupBoxDelete.SuspendLayout();
            this.m_GroupBoxResults.SuspendLayout();
            this.m_GroupBoxMethods.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GroupBoxDelete
            // 
            this.m_GroupBoxDelete.Controls.Add(this.m_CheckBoxDeleteSuppress);
            this.m_GroupBoxDelete.Location = new System.Drawing.Point(3, 3);
            this.m_GroupBoxDelete.Margin = new System.Windows.Forms.Padding(2);
            this.m_GroupBoxDelete.Name = "m_GroupBoxDelete";
            this.m_GroupBoxDelete.Padding = new System.Windows.Forms.Padding(2);
            this.m_GroupBoxDelete.Size = new System.Drawing.Size(289, 45);
            this.m_GroupBoxDelete.TabIndex = 0;
            this.m_GroupBoxDelete.TabStop = false;
            this.m_GroupBoxDelete.Text = "Delete";
            // 
            // m_CheckBoxDeleteSuppress
            // 
            this.m_CheckBoxDeleteSuppress.AutoSize = true;
            this.m_CheckBoxDeleteSuppress.Location = new System.Drawing.Point(10, 20);
            this.m_CheckBoxDeleteSuppress.Margin = new System.Windows.Forms.Padding(2);
            this.m_CheckBoxDeleteSuppress.Name = "m_CheckBoxDeleteSuppress";
            this.m_CheckBoxDeleteSuppress.Size = new System.Drawing.Size(135, 17);
            this.m_CheckBoxDeleteSuppress.TabIndex = 1;
            this.m_CheckBoxDeleteSuppress.Text = "Suppress message box";
            this.m_CheckBoxDeleteSuppress.UseVisualStyleBackColor = true;
            // 
            // m_GroupBoxResults
            // 
            this.m_GroupBoxResults.Controls.Add(this.m_CheckBoxResultSaveAsNeeded);
            this.m_GroupBoxResults.Controls.Add(this.m_CheckBoxResultsSuppress);
            this.m_GroupBoxResults.Location = new System.Drawing.Point(3, 52);
            this.m_GroupBoxResults.Margin = new System.Windows.Forms.Padding(2);
            this.m_GroupBoxResults.Name = "m_GroupBoxResults";
            this.m_GroupBoxResults.Padding = new System.Windows.Forms.Padding(2);
            this.m_GroupBoxResults.Size = new System.Drawing.Size(289, 69);
            this.m_GroupBoxResults.TabIndex = 1;
            this.m_GroupBoxResults.TabStop = false;
            this.m_GroupBoxResults.Text = "Results";
            // 
            // m_CheckBoxResultSaveAsNeeded
            // 
            this.m_CheckBoxResultSaveAsNeeded.AutoSize = true;
            this.m_CheckBoxResultSaveAsNeeded.Location = new System.Drawing.Point(17, 45);
            this.m_CheckBoxResultSaveAsNeeded.Margin = new System.Windows.Forms.Padding(2);
            this.m_CheckBoxResultSaveAsNeeded.Name = "m_CheckBoxResultSaveAsNeeded";
            this.m_CheckBoxResultSaveAsNeeded.Size = new System.Drawing.Size(104, 17);
            this.m_CheckBoxResultSaveAsNeeded.TabIndex = 4;
            this.m_CheckBoxResultSaveAsNeeded.Text = "Save as needed";
            this.m_CheckBoxResultSaveAsNeeded.UseVisualStyleBackColor = true;
            // 
            // m_CheckBoxResultsSuppress
            // 
            this.m_CheckBoxResultsSuppress.AutoSize = true;
            this.m_CheckBoxResultsSuppress.Location = new System.Drawing.Point(10, 20);
            this.m_CheckBoxResultsSuppress.Margin = new System.Windows.Forms.Padding(2);
            this.m_CheckBoxResultsSuppress.Name = "m_CheckBoxResultsSuppress";
            this.m_CheckBoxResultsSuppress.Size = new System.Drawing.Size(179, 17);
            this.m_CheckBoxResultsSuppress.TabIndex = 3;
            this.m_CheckBoxResultsSuppress.Text = "Suppress the save message box";
            this.m_CheckBoxResultsSuppress.UseVisualStyleBackColor = true;
            // 
            // m_GroupBoxMethods
            // 
            this.m_GroupBoxMethods.Controls.Add(this.m_CheckBoxMethodSuppress);
            this.m_GroupBoxMethods.Controls.Add(this.m_CheckBoxMethodSaveAsNeeded);
            this.m_GroupBoxMethods.Location = new System.Drawing.Point(3, 126);
            this.m_GroupBoxMethods.Margin = new System.Windows.Forms.Padding(2);
            this.m_GroupBoxMethods.Name = "m_GroupBoxMethods";
            this.m_GroupBoxMethods.Padding = new System.Windows.Forms.Padding(2);
            this.m_GroupBoxMethods.Size = new System.Drawing.Size(289, 71);
            this.m_GroupBoxMethods.TabIndex = 2;
            this.m_GroupBoxMethods.TabStop = false;
            this.m_GroupBoxMethods.Text = "Methods";
            // 
            // m_CheckBoxMethodSuppress
            // 
            this.m_CheckBoxMethodSuppress.AutoSize = true;
            this.m_CheckBoxMethodSuppress.Location = new System.Drawing.Point(10, 20);
            this.m_CheckBoxMethodSuppress.Margin = new System.Windows.Forms.Padding(2);
            this.m_CheckBoxMethodSuppress.Name = "m_CheckBoxMethodSuppress";
            this.m_CheckBoxMethodSuppress.Size = new System.Drawing.Size(179, 17);
            this.m_CheckBoxMethodSuppress.TabIndex = 5;
            this.m_CheckBoxMethodSuppress.Text = "Suppress the save message box";
            this.m_CheckBoxMethodSuppress.UseVisualStyleBackColor = true;
            // 
            // m_CheckBoxMethodSaveAsNeeded
            // 
            this.m_CheckBoxMethodSaveAsNeeded.AutoSize = true;
            this.m_CheckBoxMethodSaveAsNeeded.Location = new System.Drawing.Point(17, 45);
            this.m_CheckBoxMethodSaveAsNeeded.Margin = new System.Windows.Forms.Padding(2);
            this.m_CheckBoxMethodSaveAsNeeded.Name = "m_CheckBoxMethodSaveAsNeeded";
            this.m_CheckBoxMethodSaveAsNeeded.Size = new System.Drawing.Size(104, 17);
            this.m_CheckBoxMethodSaveAsNeeded.TabIndex = 4;
            this.m_CheckBoxMethodSaveAsNeeded.Text = "Save as needed";
            this.m_CheckBoxMethodSaveAsNeeded.UseVisualStyleBackColor = true;
            // 
            // MessagePreferencesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_GroupBoxMethods);
            this.Controls.Add(this.m_GroupBoxResults);
            this.Controls.Add(this.m_GroupBoxDelete);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "MessagePreferencesControl";
            this.Size = new System.Drawing.Size(298, 204);
            this.Controls.SetChildIndex(this.m_GroupBoxDelete, 0);
            this.Controls.SetChildIndex(this.m_GroupBoxResults, 0);
            this.Controls.SetChildIndex(this.m_GroupBoxMethods, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GroupBoxDelete.ResumeLayout(false);
            this.m_GroupBoxDelete.PerformLayout();
            this.m_GroupBoxResults.ResumeLayout(false);
            this.m_GroupBoxResults.PerformLayout();
            this.m_GroupBoxMethods.ResumeLayout(false);
            this.m_GroupBoxMethods.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion

        private System.Windows.Forms.GroupBox m_GroupBoxDelete;
        private System.Windows.Forms.GroupBox m_GroupBoxResults;
        private System.Windows.Forms.GroupBox m_GroupBoxMethods;
        private System.Windows.Forms.CheckBox m_CheckBoxDeleteSuppress;
        private System.Windows.Forms.CheckBox m_CheckBoxResultSaveAsNeeded;
        private System.Windows.Forms.CheckBox m_CheckBoxResultsSuppress;
        private System.Windows.Forms.CheckBox m_CheckBoxMethodSuppress;
        private System.Windows.Forms.CheckBox m_CheckBoxMethodSaveAsNeeded;

    }
}
