namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    partial class ChangeSpectrumForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeSpectrumForm));
            this.m_rbMultiTune = new System.Windows.Forms.RadioButton();
            this.m_rbDefault = new System.Windows.Forms.RadioButton();
            this.m_clMultiTune = new System.Windows.Forms.CheckedListBox();
            this.m_rbMultiSample = new System.Windows.Forms.RadioButton();
            this.m_clSampleSelection = new System.Windows.Forms.CheckedListBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_rbMultiTune
            // 
            resources.ApplyResources(this.m_rbMultiTune, "m_rbMultiTune");
            this.m_rbMultiTune.Name = "m_rbMultiTune";
            this.m_rbMultiTune.TabStop = true;
            this.m_rbMultiTune.UseVisualStyleBackColor = true;
            this.m_rbMultiTune.CheckedChanged += new System.EventHandler(this.m_rbMultiTune_CheckedChanged);
            // 
            // m_rbDefault
            // 
            resources.ApplyResources(this.m_rbDefault, "m_rbDefault");
            this.m_rbDefault.Name = "m_rbDefault";
            this.m_rbDefault.TabStop = true;
            this.m_rbDefault.UseVisualStyleBackColor = true;
            this.m_rbDefault.CheckedChanged += new System.EventHandler(this.m_rbDefault_CheckedChanged);
            // 
            // m_clMultiTune
            // 
            this.m_clMultiTune.CheckOnClick = true;
            this.m_clMultiTune.FormattingEnabled = true;
            this.m_clMultiTune.Items.AddRange(new object[] {
            resources.GetString("m_clMultiTune.Items"),
            resources.GetString("m_clMultiTune.Items1"),
            resources.GetString("m_clMultiTune.Items2"),
            resources.GetString("m_clMultiTune.Items3"),
            resources.GetString("m_clMultiTune.Items4"),
            resources.GetString("m_clMultiTune.Items5")});
            resources.ApplyResources(this.m_clMultiTune, "m_clMultiTune");
            this.m_clMultiTune.Name = "m_clMultiTune";
            // 
            // m_rbMultiSample
            // 
            resources.ApplyResources(this.m_rbMultiSample, "m_rbMultiSample");
            this.m_rbMultiSample.Name = "m_rbMultiSample";
            this.m_rbMultiSample.TabStop = true;
            this.m_rbMultiSample.UseVisualStyleBackColor = true;
            this.m_rbMultiSample.CheckedChanged += new System.EventHandler(this.m_rbMultiSample_CheckedChanged);
            // 
            // m_clSampleSelection
            // 
            this.m_clSampleSelection.CheckOnClick = true;
            this.m_clSampleSelection.FormattingEnabled = true;
            resources.ApplyResources(this.m_clSampleSelection, "m_clSampleSelection");
            this.m_clSampleSelection.Name = "m_clSampleSelection";
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ChangeSpectrumForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.m_clSampleSelection);
            this.Controls.Add(this.m_rbMultiSample);
            this.Controls.Add(this.m_clMultiTune);
            this.Controls.Add(this.m_rbDefault);
            this.Controls.Add(this.m_rbMultiTune);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeSpectrumForm";
            this.Shown += new System.EventHandler(this.ChangeSpectrumForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.RadioButton m_rbMultiTune;
        internal System.Windows.Forms.RadioButton m_rbDefault;
        internal System.Windows.Forms.RadioButton m_rbMultiSample;
        private System.Windows.Forms.CheckedListBox m_clSampleSelection;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.CheckedListBox m_clMultiTune;
    }
}
