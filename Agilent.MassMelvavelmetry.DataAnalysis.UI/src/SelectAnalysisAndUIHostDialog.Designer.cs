
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
 	/// <summary>
    /// Represents the Select Analysis Dialog UI
	/// </summary>
	public class SelectAnalysisAndUIHostDialog : UIHostDialog, ISelectAnalysis
	{
		#region Private Members

		private System.Windows.Forms.Label m_labelFiles;
        private SelectAnalysisListControl m_selectAnalysisListControl;
		private System.ComponentModel.IContainer components;
        public event SelectionChangeEventHandler SelectionChangeEvent;

		#endregion

		#region Constructors

		public SelectAnalysisAndUIHostDialog(ISettingsEditorItem settingsItem, string helpnamespace) : base (settingsItem, helpnamespace)
		{
            
		}

		#endregion

		#region Public Methods

        public IDataItem[] AnalysisFiles
        {
            set
            {
                this.m_selectAnalysisListControl.AnalysisFiles = value; 
            }

        }

        public IDataItem[] HighlightFiles
        {
            set
            {
                this.m_selectAnalysisListControl.HighlightFiles = value; 
            }
        }

        public IDataItem[] SelectedFiles
        {
            get {
                return this.m_selectAnalysisListControl.SelectedFiles;
            }
        }
        #endregion

        #region Private Methods

        private void m_selectAnalysisListControl_SelectionChangeEvent(object sender, SelectionChangedEventArgs e)
        {
            if (this.m_selectAnalysisListControl.SelectedFiles.Length > 0)
            {
                if ((ShowButtons & DialogButtons.OK) == DialogButtons.OK)
                {
                    m_buttonOK.Enabled = true;
                }
            }
            else
            {
                this.m_buttonOK.Enabled = false;
            }
            
            if (this.SelectionChangeEvent != null)
            {
                this.SelectionChangeEvent(this, e);
            }
            
            this.UpdateUIComponents();
        }
		#endregion

        #region Protected Methods
        protected override void InitializeUIComponents()
        {
            base.InitializeUIComponents();

            InitializeComponent();

            m_selectAnalysisListControl.SelectionChangeEvent += new SelectionChangeEventHandler(m_selectAnalysisListControl_SelectionChangeEvent);
        }
        #endregion

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_labelFiles = new System.Windows.Forms.Label();
            this.m_selectAnalysisListControl = new SelectAnalysisListControl();
            this.m_HostPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_HostPanel
            // 
            this.m_HostPanel.Location = new System.Drawing.Point(224, 32);
            this.m_HostPanel.Size = new System.Drawing.Size(326, 296);
            // 
            // m_tabsControl
            // 
            this.m_tabsControl.Size = new System.Drawing.Size(326, 296);
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.Location = new System.Drawing.Point(319, 334);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Location = new System.Drawing.Point(397, 334);
            // 
            // m_buttonDefault
            // 
            this.m_buttonDefault.Location = new System.Drawing.Point(475, 334);
            // 
            // m_labelFiles
            // 
            this.m_labelFiles.AutoSize = true;
            this.m_labelFiles.Location = new System.Drawing.Point(3, 10);
            this.m_labelFiles.Name = "m_labelFiles";
            this.m_labelFiles.Size = new System.Drawing.Size(110, 13);
            this.m_labelFiles.TabIndex = 5;
            this.m_labelFiles.Text = "List of open data files:";
            // 
            // m_selectAnalysisListControl
            // 
            this.m_selectAnalysisListControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.m_selectAnalysisListControl.Location = new System.Drawing.Point(6, 32);
            this.m_selectAnalysisListControl.Name = "m_selectAnalysisListControl";
            this.m_selectAnalysisListControl.SingleSelect = false;
            this.m_selectAnalysisListControl.Size = new System.Drawing.Size(212, 296);
            this.m_selectAnalysisListControl.TabIndex = 6;
            // 
            // SelectAnalysisAndUIHostDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(556, 364);
            this.Controls.Add(this.m_selectAnalysisListControl);
            this.Controls.Add(this.m_labelFiles);
            this.Name = "SelectAnalysisAndUIHostDialog";
            this.Controls.SetChildIndex(this.m_labelFiles, 0);
            this.Controls.SetChildIndex(this.m_HostPanel, 0);
            this.Controls.SetChildIndex(this.m_buttonOK, 0);
            this.Controls.SetChildIndex(this.m_CancelButton, 0);
            this.Controls.SetChildIndex(this.m_buttonDefault, 0);
            this.Controls.SetChildIndex(this.m_selectAnalysisListControl, 0);
            this.m_HostPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
