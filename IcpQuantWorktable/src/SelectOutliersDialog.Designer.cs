namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class SelectOutliersDialog
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectOutliersDialog));
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_outlierView = new System.Windows.Forms.ListView();
            this.m_columnOutlierType = new System.Windows.Forms.ColumnHeader();
            this.m_allCheck = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.OnButtonOkClick);
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.m_outlierView, "m_outlierView");
            this.m_outlierView.CheckBoxes = true;
            this.m_outlierView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_columnOutlierType});
            this.m_outlierView.Name = "m_outlierView";
            this.m_outlierView.UseCompatibleStateImageBehavior = false;
            this.m_outlierView.View = System.Windows.Forms.View.Details;
            this.m_outlierView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnItemChecked);
            resources.ApplyResources(this.m_columnOutlierType, "m_columnOutlierType");
            resources.ApplyResources(this.m_allCheck, "m_allCheck");
            this.m_allCheck.Name = "m_allCheck";
            this.m_allCheck.UseVisualStyleBackColor = true;
            this.m_allCheck.CheckedChanged += new System.EventHandler(this.OnCheckedAllChanged);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_allCheck);
            this.Controls.Add(this.m_outlierView);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectOutliersDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

         private System.Windows.Forms.Button m_buttonOk;
         private System.Windows.Forms.Button m_buttonCancel;
         private System.Windows.Forms.ListView m_outlierView;
         private System.Windows.Forms.ColumnHeader m_columnOutlierType;
         private System.Windows.Forms.CheckBox m_allCheck;
    }
}
