namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    partial class SaveAsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveAsDialog));
            this.m_batchFileListView = new System.Windows.Forms.ListView();
            this.m_FileNameHeader = new System.Windows.Forms.ColumnHeader();
            this.m_sizeheader = new System.Windows.Forms.ColumnHeader();
            this.m_lastWritten = new System.Windows.Forms.ColumnHeader();
            this.m_buttonSave = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_FileNameTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.m_label = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_FileNameTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_batchFileListView
            // 
            resources.ApplyResources(this.m_batchFileListView, "m_batchFileListView");
            this.m_batchFileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_FileNameHeader,
            this.m_sizeheader,
            this.m_lastWritten});
            this.m_batchFileListView.Name = "m_batchFileListView";
            this.m_batchFileListView.UseCompatibleStateImageBehavior = false;
            this.m_batchFileListView.View = System.Windows.Forms.View.Details;
            this.m_batchFileListView.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // m_FileNameHeader
            // 
            resources.ApplyResources(this.m_FileNameHeader, "m_FileNameHeader");
            // 
            // m_sizeheader
            // 
            resources.ApplyResources(this.m_sizeheader, "m_sizeheader");
            // 
            // m_lastWritten
            // 
            resources.ApplyResources(this.m_lastWritten, "m_lastWritten");
            // 
            // m_buttonSave
            // 
            resources.ApplyResources(this.m_buttonSave, "m_buttonSave");
            this.m_buttonSave.Name = "m_buttonSave";
            this.m_buttonSave.UseVisualStyleBackColor = true;
            this.m_buttonSave.Click += new System.EventHandler(this.OnSaveButtonClick);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // m_FileNameTextBox
            // 
            resources.ApplyResources(this.m_FileNameTextBox, "m_FileNameTextBox");
            this.m_FileNameTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
            this.m_FileNameTextBox.Name = "m_FileNameTextBox";
            this.m_FileNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTextBoxEnterKeyDown);
            this.m_FileNameTextBox.TextChanged += new System.EventHandler(this.OnFileNameChanged);
            // 
            // m_label
            // 
            resources.ApplyResources(this.m_label, "m_label");
            this.m_label.Name = "m_label";
            // 
            // SaveAsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_label);
            this.Controls.Add(this.m_FileNameTextBox);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonSave);
            this.Controls.Add(this.m_batchFileListView);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveAsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_FileNameTextBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView m_batchFileListView;
        private System.Windows.Forms.Button m_buttonSave;
        private System.Windows.Forms.Button m_buttonCancel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor m_FileNameTextBox;
        private System.Windows.Forms.Label m_label;
        private System.Windows.Forms.ColumnHeader m_FileNameHeader;
        private System.Windows.Forms.ColumnHeader m_sizeheader;
        private System.Windows.Forms.ColumnHeader m_lastWritten;
    }
}
