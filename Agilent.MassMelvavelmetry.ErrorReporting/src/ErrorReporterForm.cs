/*
 * Builds an error-report dialog around a supplied ErrorReporter. The constructor fills the
 * resource-loaded header and body text templates with the reporter's ErrorSource and ErrorReport,
 * then keeps the reporter for the click handlers. The Send and details handlers both copy the
 * name, e-mail and phone boxes into the reporter's ContactInformation before it generates or sends
 * anything, so the report always carries the current field values. Send shows progress in the
 * title bar and ends with a message box. Send carries DialogResult.OK and Don't Send carries
 * Cancel, so a modally shown form closes after either click.
 */
using System;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.ErrorReporting
{
	/// <summary>
    /// The form that prompts the user to send error information.
	/// </summary>
	public class ErrorReporterForm : Form
	{
		private System.ComponentModel.Container components;
        private Label m_headerLabel;
		private Label m_reportDetailsLabel;
		private Label m_bodyTitleLabel;
		private Label m_bodyLabel;
		private Button     m_sendButton;
		private LinkLabel  m_reportDetailsLinkLabel;
		private Button     m_dontSendButton;
        private Button     m_debugButton;
        private GroupBox   m_groupBox;
        private PictureBox m_logoPictureBox;
        private Panel m_headerPanel;
        private Label m_contactLabel;
        private Label m_nameLabel;
        private Label m_emailLabel;
        private TextBox m_nameTextBox;
        private TextBox m_emailTextBox;
        private Label m_phoneLabel;
        private TextBox m_phoneTextBox;
        private GroupBox m_sepGroupBox2;
        /// <summary>
        /// The reporter given to the constructor; the handlers write ContactInformation into it
        /// before using it.
        /// </summary>
        private ErrorReporter m_errorReporter;

        /// <summary>
        /// Instantiates a new reporter (and form) given an error context. 
        /// </summary>
        /// <param name="errorReport"></param>
		public ErrorReporterForm( ErrorReporter errorReport )
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			
			// Form title
			this.Text = errorReport.ErrorSource;

            // Set after InitializeComponent so it replaces the icon loaded from resources; the
            // title set just above overrides the resource title the same way.
            this.Icon = System.Drawing.SystemIcons.Error;

            // Header
            m_headerLabel.Text = string.Format( m_headerLabel.Text, errorReport.ErrorSource );

			// Details
 	        m_bodyLabel.Text = string.Format(m_bodyLabel.Text, errorReport.ErrorReport);

            // Report is not write-only so we can construct the contents as needed
            m_errorReporter = errorReport;

            // Checked once at construction, so attaching a debugger later does not reveal the
            // button; otherwise the resource value decides visibility.
            if (Debugger.IsAttached)
            {
                m_debugButton.Visible = true;
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ErrorReporterForm));
            this.m_reportDetailsLabel = new System.Windows.Forms.Label();
            this.m_bodyTitleLabel = new System.Windows.Forms.Label();
            this.m_logoPictureBox = new System.Windows.Forms.PictureBox();
            this.m_sendButton = new System.Windows.Forms.Button();
            this.m_groupBox = new System.Windows.Forms.GroupBox();
            this.m_sepGroupBox2 = new System.Windows.Forms.GroupBox();
            this.m_reportDetailsLinkLabel = new System.Windows.Forms.LinkLabel();
            this.m_bodyLabel = new System.Windows.Forms.Label();
            this.m_debugButton = new System.Windows.Forms.Button();
            this.m_dontSendButton = new System.Windows.Forms.Button();
            this.m_headerLabel = new System.Windows.Forms.Label();
            this.m_headerPanel = new System.Windows.Forms.Panel();
            this.m_contactLabel = new System.Windows.Forms.Label();
            this.m_nameLabel = new System.Windows.Forms.Label();
            this.m_emailLabel = new System.Windows.Forms.Label();
            this.m_nameTextBox = new System.Windows.Forms.TextBox();
            this.m_emailTextBox = new System.Windows.Forms.TextBox();
            this.m_phoneLabel = new System.Windows.Forms.Label();
            this.m_phoneTextBox = new System.Windows.Forms.TextBox();
            this.m_headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_reportDetailsLabel
            // 
            this.m_reportDetailsLabel.AccessibleDescription = ((string)(resources.GetObject("m_reportDetailsLabel.AccessibleDescription")));
            this.m_reportDetailsLabel.AccessibleName = ((string)(resources.GetObject("m_reportDetailsLabel.AccessibleName")));
            this.m_reportDetailsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_reportDetailsLabel.Anchor")));
            this.m_reportDetailsLabel.AutoSize = ((bool)(resources.GetObject("m_reportDetailsLabel.AutoSize")));
            this.m_reportDetailsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_reportDetailsLabel.Dock")));
            this.m_reportDetailsLabel.Enabled = ((bool)(resources.GetObject("m_reportDetailsLabel.Enabled")));
            this.m_reportDetailsLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_reportDetailsLabel.Font")));
            this.m_reportDetailsLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_reportDetailsLabel.Image")));
            this.m_reportDetailsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_reportDetailsLabel.ImageAlign")));
            this.m_reportDetailsLabel.ImageIndex = ((int)(resources.GetObject("m_reportDetailsLabel.ImageIndex")));
            this.m_reportDetailsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_reportDetailsLabel.ImeMode")));
            this.m_reportDetailsLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_reportDetailsLabel.Location")));
            this.m_reportDetailsLabel.Name = "m_reportDetailsLabel";
            this.m_reportDetailsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_reportDetailsLabel.RightToLeft")));
            this.m_reportDetailsLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_reportDetailsLabel.Size")));
            this.m_reportDetailsLabel.TabIndex = ((int)(resources.GetObject("m_reportDetailsLabel.TabIndex")));
            this.m_reportDetailsLabel.Text = resources.GetString("m_reportDetailsLabel.Text");
            this.m_reportDetailsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_reportDetailsLabel.TextAlign")));
            this.m_reportDetailsLabel.Visible = ((bool)(resources.GetObject("m_reportDetailsLabel.Visible")));
            // 
            // m_bodyTitleLabel
            // 
            this.m_bodyTitleLabel.AccessibleDescription = ((string)(resources.GetObject("m_bodyTitleLabel.AccessibleDescription")));
            this.m_bodyTitleLabel.AccessibleName = ((string)(resources.GetObject("m_bodyTitleLabel.AccessibleName")));
            this.m_bodyTitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_bodyTitleLabel.Anchor")));
            this.m_bodyTitleLabel.AutoSize = ((bool)(resources.GetObject("m_bodyTitleLabel.AutoSize")));
            this.m_bodyTitleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_bodyTitleLabel.Dock")));
            this.m_bodyTitleLabel.Enabled = ((bool)(resources.GetObject("m_bodyTitleLabel.Enabled")));
            this.m_bodyTitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_bodyTitleLabel.Font")));
            this.m_bodyTitleLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_bodyTitleLabel.Image")));
            this.m_bodyTitleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_bodyTitleLabel.ImageAlign")));
            this.m_bodyTitleLabel.ImageIndex = ((int)(resources.GetObject("m_bodyTitleLabel.ImageIndex")));
            this.m_bodyTitleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_bodyTitleLabel.ImeMode")));
            this.m_bodyTitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_bodyTitleLabel.Location")));
            this.m_bodyTitleLabel.Name = "m_bodyTitleLabel";
            this.m_bodyTitleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_bodyTitleLabel.RightToLeft")));
            this.m_bodyTitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_bodyTitleLabel.Size")));
            this.m_bodyTitleLabel.TabIndex = ((int)(resources.GetObject("m_bodyTitleLabel.TabIndex")));
            this.m_bodyTitleLabel.Text = resources.GetString("m_bodyTitleLabel.Text");
            this.m_bodyTitleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_bodyTitleLabel.TextAlign")));
            this.m_bodyTitleLabel.Visible = ((bool)(resources.GetObject("m_bodyTitleLabel.Visible")));
            // 
            // m_logoPictureBox
            // 
            this.m_logoPictureBox.AccessibleDescription = ((string)(resources.GetObject("m_logoPictureBox.AccessibleDescription")));
            this.m_logoPictureBox.AccessibleName = ((string)(resources.GetObject("m_logoPictureBox.AccessibleName")));
            this.m_logoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_logoPictureBox.Anchor")));
            this.m_logoPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_logoPictureBox.BackgroundImage")));
            this.m_logoPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_logoPictureBox.Dock")));
            this.m_logoPictureBox.Enabled = ((bool)(resources.GetObject("m_logoPictureBox.Enabled")));
            this.m_logoPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("m_logoPictureBox.Font")));
            this.m_logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_logoPictureBox.Image")));
            this.m_logoPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_logoPictureBox.ImeMode")));
            this.m_logoPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("m_logoPictureBox.Location")));
            this.m_logoPictureBox.Name = "m_logoPictureBox";
            this.m_logoPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_logoPictureBox.RightToLeft")));
            this.m_logoPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("m_logoPictureBox.Size")));
            this.m_logoPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("m_logoPictureBox.SizeMode")));
            this.m_logoPictureBox.TabIndex = ((int)(resources.GetObject("m_logoPictureBox.TabIndex")));
            this.m_logoPictureBox.TabStop = false;
            this.m_logoPictureBox.Text = resources.GetString("m_logoPictureBox.Text");
            this.m_logoPictureBox.Visible = ((bool)(resources.GetObject("m_logoPictureBox.Visible")));
            // 
            // m_sendButton
            // 
            this.m_sendButton.AccessibleDescription = ((string)(resources.GetObject("m_sendButton.AccessibleDescription")));
            this.m_sendButton.AccessibleName = ((string)(resources.GetObject("m_sendButton.AccessibleName")));
            this.m_sendButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_sendButton.Anchor")));
            this.m_sendButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_sendButton.BackgroundImage")));
            this.m_sendButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_sendButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_sendButton.Dock")));
            this.m_sendButton.Enabled = ((bool)(resources.GetObject("m_sendButton.Enabled")));
            this.m_sendButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_sendButton.FlatStyle")));
            this.m_sendButton.Font = ((System.Drawing.Font)(resources.GetObject("m_sendButton.Font")));
            this.m_sendButton.Image = ((System.Drawing.Image)(resources.GetObject("m_sendButton.Image")));
            this.m_sendButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_sendButton.ImageAlign")));
            this.m_sendButton.ImageIndex = ((int)(resources.GetObject("m_sendButton.ImageIndex")));
            this.m_sendButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_sendButton.ImeMode")));
            this.m_sendButton.Location = ((System.Drawing.Point)(resources.GetObject("m_sendButton.Location")));
            this.m_sendButton.Name = "m_sendButton";
            this.m_sendButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_sendButton.RightToLeft")));
            this.m_sendButton.Size = ((System.Drawing.Size)(resources.GetObject("m_sendButton.Size")));
            this.m_sendButton.TabIndex = ((int)(resources.GetObject("m_sendButton.TabIndex")));
            this.m_sendButton.Text = resources.GetString("m_sendButton.Text");
            this.m_sendButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_sendButton.TextAlign")));
            this.m_sendButton.Visible = ((bool)(resources.GetObject("m_sendButton.Visible")));
            this.m_sendButton.Click += new System.EventHandler(this.SendButtonClickHandler);
            // 
            // m_groupBox
            // 
            this.m_groupBox.AccessibleDescription = ((string)(resources.GetObject("m_groupBox.AccessibleDescription")));
            this.m_groupBox.AccessibleName = ((string)(resources.GetObject("m_groupBox.AccessibleName")));
            this.m_groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBox.Anchor")));
            this.m_groupBox.BackColor = System.Drawing.SystemColors.Control;
            this.m_groupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBox.BackgroundImage")));
            this.m_groupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBox.Dock")));
            this.m_groupBox.Enabled = ((bool)(resources.GetObject("m_groupBox.Enabled")));
            this.m_groupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBox.Font")));
            this.m_groupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBox.ImeMode")));
            this.m_groupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBox.Location")));
            this.m_groupBox.Name = "m_groupBox";
            this.m_groupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBox.RightToLeft")));
            this.m_groupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBox.Size")));
            this.m_groupBox.TabIndex = ((int)(resources.GetObject("m_groupBox.TabIndex")));
            this.m_groupBox.TabStop = false;
            this.m_groupBox.Text = resources.GetString("m_groupBox.Text");
            this.m_groupBox.Visible = ((bool)(resources.GetObject("m_groupBox.Visible")));
            // 
            // m_sepGroupBox2
            // 
            this.m_sepGroupBox2.AccessibleDescription = ((string)(resources.GetObject("m_sepGroupBox2.AccessibleDescription")));
            this.m_sepGroupBox2.AccessibleName = ((string)(resources.GetObject("m_sepGroupBox2.AccessibleName")));
            this.m_sepGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_sepGroupBox2.Anchor")));
            this.m_sepGroupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.m_sepGroupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_sepGroupBox2.BackgroundImage")));
            this.m_sepGroupBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_sepGroupBox2.Dock")));
            this.m_sepGroupBox2.Enabled = ((bool)(resources.GetObject("m_sepGroupBox2.Enabled")));
            this.m_sepGroupBox2.Font = ((System.Drawing.Font)(resources.GetObject("m_sepGroupBox2.Font")));
            this.m_sepGroupBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_sepGroupBox2.ImeMode")));
            this.m_sepGroupBox2.Location = ((System.Drawing.Point)(resources.GetObject("m_sepGroupBox2.Location")));
            this.m_sepGroupBox2.Name = "m_sepGroupBox2";
            this.m_sepGroupBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_sepGroupBox2.RightToLeft")));
            this.m_sepGroupBox2.Size = ((System.Drawing.Size)(resources.GetObject("m_sepGroupBox2.Size")));
            this.m_sepGroupBox2.TabIndex = ((int)(resources.GetObject("m_sepGroupBox2.TabIndex")));
            this.m_sepGroupBox2.TabStop = false;
            this.m_sepGroupBox2.Text = resources.GetString("m_sepGroupBox2.Text");
            this.m_sepGroupBox2.Visible = ((bool)(resources.GetObject("m_sepGroupBox2.Visible")));
            // 
            // m_reportDetailsLinkLabel
            // 
            this.m_reportDetailsLinkLabel.AccessibleDescription = ((string)(resources.GetObject("m_reportDetailsLinkLabel.AccessibleDescription")));
            this.m_reportDetailsLinkLabel.AccessibleName = ((string)(resources.GetObject("m_reportDetailsLinkLabel.AccessibleName")));
            this.m_reportDetailsLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_reportDetailsLinkLabel.Anchor")));
            this.m_reportDetailsLinkLabel.AutoSize = ((bool)(resources.GetObject("m_reportDetailsLinkLabel.AutoSize")));
            this.m_reportDetailsLinkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_reportDetailsLinkLabel.Dock")));
            this.m_reportDetailsLinkLabel.Enabled = ((bool)(resources.GetObject("m_reportDetailsLinkLabel.Enabled")));
            this.m_reportDetailsLinkLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_reportDetailsLinkLabel.Font")));
            this.m_reportDetailsLinkLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_reportDetailsLinkLabel.Image")));
            this.m_reportDetailsLinkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_reportDetailsLinkLabel.ImageAlign")));
            this.m_reportDetailsLinkLabel.ImageIndex = ((int)(resources.GetObject("m_reportDetailsLinkLabel.ImageIndex")));
            this.m_reportDetailsLinkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_reportDetailsLinkLabel.ImeMode")));
            this.m_reportDetailsLinkLabel.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("m_reportDetailsLinkLabel.LinkArea")));
            this.m_reportDetailsLinkLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_reportDetailsLinkLabel.Location")));
            this.m_reportDetailsLinkLabel.Name = "m_reportDetailsLinkLabel";
            this.m_reportDetailsLinkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_reportDetailsLinkLabel.RightToLeft")));
            this.m_reportDetailsLinkLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_reportDetailsLinkLabel.Size")));
            this.m_reportDetailsLinkLabel.TabIndex = ((int)(resources.GetObject("m_reportDetailsLinkLabel.TabIndex")));
            this.m_reportDetailsLinkLabel.TabStop = true;
            this.m_reportDetailsLinkLabel.Text = resources.GetString("m_reportDetailsLinkLabel.Text");
            this.m_reportDetailsLinkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_reportDetailsLinkLabel.TextAlign")));
            this.m_reportDetailsLinkLabel.Visible = ((bool)(resources.GetObject("m_reportDetailsLinkLabel.Visible")));
            this.m_reportDetailsLinkLabel.Click += new System.EventHandler(this.ReportDetailsButtonClickHandler);
            // 
            // m_bodyLabel
            // 
            this.m_bodyLabel.AccessibleDescription = ((string)(resources.GetObject("m_bodyLabel.AccessibleDescription")));
            this.m_bodyLabel.AccessibleName = ((string)(resources.GetObject("m_bodyLabel.AccessibleName")));
            this.m_bodyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_bodyLabel.Anchor")));
            this.m_bodyLabel.AutoSize = ((bool)(resources.GetObject("m_bodyLabel.AutoSize")));
            this.m_bodyLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_bodyLabel.Dock")));
            this.m_bodyLabel.Enabled = ((bool)(resources.GetObject("m_bodyLabel.Enabled")));
            this.m_bodyLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_bodyLabel.Font")));
            this.m_bodyLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_bodyLabel.Image")));
            this.m_bodyLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_bodyLabel.ImageAlign")));
            this.m_bodyLabel.ImageIndex = ((int)(resources.GetObject("m_bodyLabel.ImageIndex")));
            this.m_bodyLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_bodyLabel.ImeMode")));
            this.m_bodyLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_bodyLabel.Location")));
            this.m_bodyLabel.Name = "m_bodyLabel";
            this.m_bodyLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_bodyLabel.RightToLeft")));
            this.m_bodyLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_bodyLabel.Size")));
            this.m_bodyLabel.TabIndex = ((int)(resources.GetObject("m_bodyLabel.TabIndex")));
            this.m_bodyLabel.Text = resources.GetString("m_bodyLabel.Text");
            this.m_bodyLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_bodyLabel.TextAlign")));
            this.m_bodyLabel.Visible = ((bool)(resources.GetObject("m_bodyLabel.Visible")));
            // 
            // m_debugButton
            // 
            this.m_debugButton.AccessibleDescription = ((string)(resources.GetObject("m_debugButton.AccessibleDescription")));
            this.m_debugButton.AccessibleName = ((string)(resources.GetObject("m_debugButton.AccessibleName")));
            this.m_debugButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_debugButton.Anchor")));
            this.m_debugButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_debugButton.BackgroundImage")));
            this.m_debugButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_debugButton.Dock")));
            this.m_debugButton.Enabled = ((bool)(resources.GetObject("m_debugButton.Enabled")));
            this.m_debugButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_debugButton.FlatStyle")));
            this.m_debugButton.Font = ((System.Drawing.Font)(resources.GetObject("m_debugButton.Font")));
            this.m_debugButton.Image = ((System.Drawing.Image)(resources.GetObject("m_debugButton.Image")));
            this.m_debugButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_debugButton.ImageAlign")));
            this.m_debugButton.ImageIndex = ((int)(resources.GetObject("m_debugButton.ImageIndex")));
            this.m_debugButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_debugButton.ImeMode")));
            this.m_debugButton.Location = ((System.Drawing.Point)(resources.GetObject("m_debugButton.Location")));
            this.m_debugButton.Name = "m_debugButton";
            this.m_debugButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_debugButton.RightToLeft")));
            this.m_debugButton.Size = ((System.Drawing.Size)(resources.GetObject("m_debugButton.Size")));
            this.m_debugButton.TabIndex = ((int)(resources.GetObject("m_debugButton.TabIndex")));
            this.m_debugButton.Text = resources.GetString("m_debugButton.Text");
            this.m_debugButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_debugButton.TextAlign")));
            this.m_debugButton.Visible = ((bool)(resources.GetObject("m_debugButton.Visible")));
            this.m_debugButton.Click += new System.EventHandler(this.DebugButtonClickHandler);
            // 
            // m_dontSendButton
            // 
            this.m_dontSendButton.AccessibleDescription = ((string)(resources.GetObject("m_dontSendButton.AccessibleDescription")));
            this.m_dontSendButton.AccessibleName = ((string)(resources.GetObject("m_dontSendButton.AccessibleName")));
            this.m_dontSendButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_dontSendButton.Anchor")));
            this.m_dontSendButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_dontSendButton.BackgroundImage")));
            this.m_dontSendButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_dontSendButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_dontSendButton.Dock")));
            this.m_dontSendButton.Enabled = ((bool)(resources.GetObject("m_dontSendButton.Enabled")));
            this.m_dontSendButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_dontSendButton.FlatStyle")));
            this.m_dontSendButton.Font = ((System.Drawing.Font)(resources.GetObject("m_dontSendButton.Font")));
            this.m_dontSendButton.Image = ((System.Drawing.Image)(resources.GetObject("m_dontSendButton.Image")));
            this.m_dontSendButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_dontSendButton.ImageAlign")));
            this.m_dontSendButton.ImageIndex = ((int)(resources.GetObject("m_dontSendButton.ImageIndex")));
            this.m_dontSendButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_dontSendButton.ImeMode")));
            this.m_dontSendButton.Location = ((System.Drawing.Point)(resources.GetObject("m_dontSendButton.Location")));
            this.m_dontSendButton.Name = "m_dontSendButton";
            this.m_dontSendButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_dontSendButton.RightToLeft")));
            this.m_dontSendButton.Size = ((System.Drawing.Size)(resources.GetObject("m_dontSendButton.Size")));
            this.m_dontSendButton.TabIndex = ((int)(resources.GetObject("m_dontSendButton.TabIndex")));
            this.m_dontSendButton.Text = resources.GetString("m_dontSendButton.Text");
            this.m_dontSendButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_dontSendButton.TextAlign")));
            this.m_dontSendButton.Visible = ((bool)(resources.GetObject("m_dontSendButton.Visible")));
            this.m_dontSendButton.Click += new System.EventHandler(this.DontSendButton_Click);
            // 
            // m_headerLabel
            // 
            this.m_headerLabel.AccessibleDescription = ((string)(resources.GetObject("m_headerLabel.AccessibleDescription")));
            this.m_headerLabel.AccessibleName = ((string)(resources.GetObject("m_headerLabel.AccessibleName")));
            this.m_headerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_headerLabel.Anchor")));
            this.m_headerLabel.AutoSize = ((bool)(resources.GetObject("m_headerLabel.AutoSize")));
            this.m_headerLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_headerLabel.Dock")));
            this.m_headerLabel.Enabled = ((bool)(resources.GetObject("m_headerLabel.Enabled")));
            this.m_headerLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_headerLabel.Font")));
            this.m_headerLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_headerLabel.Image")));
            this.m_headerLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_headerLabel.ImageAlign")));
            this.m_headerLabel.ImageIndex = ((int)(resources.GetObject("m_headerLabel.ImageIndex")));
            this.m_headerLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_headerLabel.ImeMode")));
            this.m_headerLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_headerLabel.Location")));
            this.m_headerLabel.Name = "m_headerLabel";
            this.m_headerLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_headerLabel.RightToLeft")));
            this.m_headerLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_headerLabel.Size")));
            this.m_headerLabel.TabIndex = ((int)(resources.GetObject("m_headerLabel.TabIndex")));
            this.m_headerLabel.Text = resources.GetString("m_headerLabel.Text");
            this.m_headerLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_headerLabel.TextAlign")));
            this.m_headerLabel.Visible = ((bool)(resources.GetObject("m_headerLabel.Visible")));
            // 
            // m_headerPanel
            // 
            this.m_headerPanel.AccessibleDescription = ((string)(resources.GetObject("m_headerPanel.AccessibleDescription")));
            this.m_headerPanel.AccessibleName = ((string)(resources.GetObject("m_headerPanel.AccessibleName")));
            this.m_headerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_headerPanel.Anchor")));
            this.m_headerPanel.AutoScroll = ((bool)(resources.GetObject("m_headerPanel.AutoScroll")));
            this.m_headerPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_headerPanel.AutoScrollMargin")));
            this.m_headerPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_headerPanel.AutoScrollMinSize")));
            this.m_headerPanel.BackColor = System.Drawing.Color.White;
            this.m_headerPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_headerPanel.BackgroundImage")));
            this.m_headerPanel.Controls.Add(this.m_headerLabel);
            this.m_headerPanel.Controls.Add(this.m_logoPictureBox);
            this.m_headerPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_headerPanel.Dock")));
            this.m_headerPanel.Enabled = ((bool)(resources.GetObject("m_headerPanel.Enabled")));
            this.m_headerPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_headerPanel.Font")));
            this.m_headerPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_headerPanel.ImeMode")));
            this.m_headerPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_headerPanel.Location")));
            this.m_headerPanel.Name = "m_headerPanel";
            this.m_headerPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_headerPanel.RightToLeft")));
            this.m_headerPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_headerPanel.Size")));
            this.m_headerPanel.TabIndex = ((int)(resources.GetObject("m_headerPanel.TabIndex")));
            this.m_headerPanel.Text = resources.GetString("m_headerPanel.Text");
            this.m_headerPanel.Visible = ((bool)(resources.GetObject("m_headerPanel.Visible")));
            // 
            // m_contactLabel
            // 
            this.m_contactLabel.AccessibleDescription = ((string)(resources.GetObject("m_contactLabel.AccessibleDescription")));
            this.m_contactLabel.AccessibleName = ((string)(resources.GetObject("m_contactLabel.AccessibleName")));
            this.m_contactLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_contactLabel.Anchor")));
            this.m_contactLabel.AutoSize = ((bool)(resources.GetObject("m_contactLabel.AutoSize")));
            this.m_contactLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_contactLabel.Dock")));
            this.m_contactLabel.Enabled = ((bool)(resources.GetObject("m_contactLabel.Enabled")));
            this.m_contactLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_contactLabel.Font")));
            this.m_contactLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_contactLabel.Image")));
            this.m_contactLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_contactLabel.ImageAlign")));
            this.m_contactLabel.ImageIndex = ((int)(resources.GetObject("m_contactLabel.ImageIndex")));
            this.m_contactLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_contactLabel.ImeMode")));
            this.m_contactLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_contactLabel.Location")));
            this.m_contactLabel.Name = "m_contactLabel";
            this.m_contactLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_contactLabel.RightToLeft")));
            this.m_contactLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_contactLabel.Size")));
            this.m_contactLabel.TabIndex = ((int)(resources.GetObject("m_contactLabel.TabIndex")));
            this.m_contactLabel.Text = resources.GetString("m_contactLabel.Text");
            this.m_contactLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_contactLabel.TextAlign")));
            this.m_contactLabel.Visible = ((bool)(resources.GetObject("m_contactLabel.Visible")));
            // 
            // m_nameLabel
            // 
            this.m_nameLabel.AccessibleDescription = ((string)(resources.GetObject("m_nameLabel.AccessibleDescription")));
            this.m_nameLabel.AccessibleName = ((string)(resources.GetObject("m_nameLabel.AccessibleName")));
            this.m_nameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_nameLabel.Anchor")));
            this.m_nameLabel.AutoSize = ((bool)(resources.GetObject("m_nameLabel.AutoSize")));
            this.m_nameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_nameLabel.Dock")));
            this.m_nameLabel.Enabled = ((bool)(resources.GetObject("m_nameLabel.Enabled")));
            this.m_nameLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_nameLabel.Font")));
            this.m_nameLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_nameLabel.Image")));
            this.m_nameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_nameLabel.ImageAlign")));
            this.m_nameLabel.ImageIndex = ((int)(resources.GetObject("m_nameLabel.ImageIndex")));
            this.m_nameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_nameLabel.ImeMode")));
            this.m_nameLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_nameLabel.Location")));
            this.m_nameLabel.Name = "m_nameLabel";
            this.m_nameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_nameLabel.RightToLeft")));
            this.m_nameLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_nameLabel.Size")));
            this.m_nameLabel.TabIndex = ((int)(resources.GetObject("m_nameLabel.TabIndex")));
            this.m_nameLabel.Text = resources.GetString("m_nameLabel.Text");
            this.m_nameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_nameLabel.TextAlign")));
            this.m_nameLabel.Visible = ((bool)(resources.GetObject("m_nameLabel.Visible")));
            // 
            // m_emailLabel
            // 
            this.m_emailLabel.AccessibleDescription = ((string)(resources.GetObject("m_emailLabel.AccessibleDescription")));
            this.m_emailLabel.AccessibleName = ((string)(resources.GetObject("m_emailLabel.AccessibleName")));
            this.m_emailLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_emailLabel.Anchor")));
            this.m_emailLabel.AutoSize = ((bool)(resources.GetObject("m_emailLabel.AutoSize")));
            this.m_emailLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_emailLabel.Dock")));
            this.m_emailLabel.Enabled = ((bool)(resources.GetObject("m_emailLabel.Enabled")));
            this.m_emailLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_emailLabel.Font")));
            this.m_emailLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_emailLabel.Image")));
            this.m_emailLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_emailLabel.ImageAlign")));
            this.m_emailLabel.ImageIndex = ((int)(resources.GetObject("m_emailLabel.ImageIndex")));
            this.m_emailLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_emailLabel.ImeMode")));
            this.m_emailLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_emailLabel.Location")));
            this.m_emailLabel.Name = "m_emailLabel";
            this.m_emailLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_emailLabel.RightToLeft")));
            this.m_emailLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_emailLabel.Size")));
            this.m_emailLabel.TabIndex = ((int)(resources.GetObject("m_emailLabel.TabIndex")));
            this.m_emailLabel.Text = resources.GetString("m_emailLabel.Text");
            this.m_emailLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_emailLabel.TextAlign")));
            this.m_emailLabel.Visible = ((bool)(resources.GetObject("m_emailLabel.Visible")));
            // 
            // m_nameTextBox
            // 
            this.m_nameTextBox.AccessibleDescription = ((string)(resources.GetObject("m_nameTextBox.AccessibleDescription")));
            this.m_nameTextBox.AccessibleName = ((string)(resources.GetObject("m_nameTextBox.AccessibleName")));
            this.m_nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_nameTextBox.Anchor")));
            this.m_nameTextBox.AutoSize = ((bool)(resources.GetObject("m_nameTextBox.AutoSize")));
            this.m_nameTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_nameTextBox.BackgroundImage")));
            this.m_nameTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_nameTextBox.Dock")));
            this.m_nameTextBox.Enabled = ((bool)(resources.GetObject("m_nameTextBox.Enabled")));
            this.m_nameTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_nameTextBox.Font")));
            this.m_nameTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_nameTextBox.ImeMode")));
            this.m_nameTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_nameTextBox.Location")));
            this.m_nameTextBox.MaxLength = ((int)(resources.GetObject("m_nameTextBox.MaxLength")));
            this.m_nameTextBox.Multiline = ((bool)(resources.GetObject("m_nameTextBox.Multiline")));
            this.m_nameTextBox.Name = "m_nameTextBox";
            this.m_nameTextBox.PasswordChar = ((char)(resources.GetObject("m_nameTextBox.PasswordChar")));
            this.m_nameTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_nameTextBox.RightToLeft")));
            this.m_nameTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_nameTextBox.ScrollBars")));
            this.m_nameTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_nameTextBox.Size")));
            this.m_nameTextBox.TabIndex = ((int)(resources.GetObject("m_nameTextBox.TabIndex")));
            this.m_nameTextBox.Text = resources.GetString("m_nameTextBox.Text");
            this.m_nameTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_nameTextBox.TextAlign")));
            this.m_nameTextBox.Visible = ((bool)(resources.GetObject("m_nameTextBox.Visible")));
            this.m_nameTextBox.WordWrap = ((bool)(resources.GetObject("m_nameTextBox.WordWrap")));
            // 
            // m_emailTextBox
            // 
            this.m_emailTextBox.AccessibleDescription = ((string)(resources.GetObject("m_emailTextBox.AccessibleDescription")));
            this.m_emailTextBox.AccessibleName = ((string)(resources.GetObject("m_emailTextBox.AccessibleName")));
            this.m_emailTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_emailTextBox.Anchor")));
            this.m_emailTextBox.AutoSize = ((bool)(resources.GetObject("m_emailTextBox.AutoSize")));
            this.m_emailTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_emailTextBox.BackgroundImage")));
            this.m_emailTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_emailTextBox.Dock")));
            this.m_emailTextBox.Enabled = ((bool)(resources.GetObject("m_emailTextBox.Enabled")));
            this.m_emailTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_emailTextBox.Font")));
            this.m_emailTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_emailTextBox.ImeMode")));
            this.m_emailTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_emailTextBox.Location")));
            this.m_emailTextBox.MaxLength = ((int)(resources.GetObject("m_emailTextBox.MaxLength")));
            this.m_emailTextBox.Multiline = ((bool)(resources.GetObject("m_emailTextBox.Multiline")));
            this.m_emailTextBox.Name = "m_emailTextBox";
            this.m_emailTextBox.PasswordChar = ((char)(resources.GetObject("m_emailTextBox.PasswordChar")));
            this.m_emailTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_emailTextBox.RightToLeft")));
            this.m_emailTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_emailTextBox.ScrollBars")));
            this.m_emailTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_emailTextBox.Size")));
            this.m_emailTextBox.TabIndex = ((int)(resources.GetObject("m_emailTextBox.TabIndex")));
            this.m_emailTextBox.Text = resources.GetString("m_emailTextBox.Text");
            this.m_emailTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_emailTextBox.TextAlign")));
            this.m_emailTextBox.Visible = ((bool)(resources.GetObject("m_emailTextBox.Visible")));
            this.m_emailTextBox.WordWrap = ((bool)(resources.GetObject("m_emailTextBox.WordWrap")));
            // 
            // m_phoneLabel
            // 
            this.m_phoneLabel.AccessibleDescription = ((string)(resources.GetObject("m_phoneLabel.AccessibleDescription")));
            this.m_phoneLabel.AccessibleName = ((string)(resources.GetObject("m_phoneLabel.AccessibleName")));
            this.m_phoneLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_phoneLabel.Anchor")));
            this.m_phoneLabel.AutoSize = ((bool)(resources.GetObject("m_phoneLabel.AutoSize")));
            this.m_phoneLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_phoneLabel.Dock")));
            this.m_phoneLabel.Enabled = ((bool)(resources.GetObject("m_phoneLabel.Enabled")));
            this.m_phoneLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_phoneLabel.Font")));
            this.m_phoneLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_phoneLabel.Image")));
            this.m_phoneLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_phoneLabel.ImageAlign")));
            this.m_phoneLabel.ImageIndex = ((int)(resources.GetObject("m_phoneLabel.ImageIndex")));
            this.m_phoneLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_phoneLabel.ImeMode")));
            this.m_phoneLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_phoneLabel.Location")));
            this.m_phoneLabel.Name = "m_phoneLabel";
            this.m_phoneLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_phoneLabel.RightToLeft")));
            this.m_phoneLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_phoneLabel.Size")));
            this.m_phoneLabel.TabIndex = ((int)(resources.GetObject("m_phoneLabel.TabIndex")));
            this.m_phoneLabel.Text = resources.GetString("m_phoneLabel.Text");
            this.m_phoneLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_phoneLabel.TextAlign")));
            this.m_phoneLabel.Visible = ((bool)(resources.GetObject("m_phoneLabel.Visible")));
            // 
            // m_phoneTextBox
            // 
            this.m_phoneTextBox.AccessibleDescription = ((string)(resources.GetObject("m_phoneTextBox.AccessibleDescription")));
            this.m_phoneTextBox.AccessibleName = ((string)(resources.GetObject("m_phoneTextBox.AccessibleName")));
            this.m_phoneTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_phoneTextBox.Anchor")));
            this.m_phoneTextBox.AutoSize = ((bool)(resources.GetObject("m_phoneTextBox.AutoSize")));
            this.m_phoneTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_phoneTextBox.BackgroundImage")));
            this.m_phoneTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_phoneTextBox.Dock")));
            this.m_phoneTextBox.Enabled = ((bool)(resources.GetObject("m_phoneTextBox.Enabled")));
            this.m_phoneTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_phoneTextBox.Font")));
            this.m_phoneTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_phoneTextBox.ImeMode")));
            this.m_phoneTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_phoneTextBox.Location")));
            this.m_phoneTextBox.MaxLength = ((int)(resources.GetObject("m_phoneTextBox.MaxLength")));
            this.m_phoneTextBox.Multiline = ((bool)(resources.GetObject("m_phoneTextBox.Multiline")));
            this.m_phoneTextBox.Name = "m_phoneTextBox";
            this.m_phoneTextBox.PasswordChar = ((char)(resources.GetObject("m_phoneTextBox.PasswordChar")));
            this.m_phoneTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_phoneTextBox.RightToLeft")));
            this.m_phoneTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_phoneTextBox.ScrollBars")));
            this.m_phoneTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_phoneTextBox.Size")));
            this.m_phoneTextBox.TabIndex = ((int)(resources.GetObject("m_phoneTextBox.TabIndex")));
            this.m_phoneTextBox.Text = resources.GetString("m_phoneTextBox.Text");
            this.m_phoneTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_phoneTextBox.TextAlign")));
            this.m_phoneTextBox.Visible = ((bool)(resources.GetObject("m_phoneTextBox.Visible")));
            this.m_phoneTextBox.WordWrap = ((bool)(resources.GetObject("m_phoneTextBox.WordWrap")));
            // 
            // ErrorReporterForm
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this.m_phoneTextBox);
            this.Controls.Add(this.m_phoneLabel);
            this.Controls.Add(this.m_emailTextBox);
            this.Controls.Add(this.m_nameTextBox);
            this.Controls.Add(this.m_emailLabel);
            this.Controls.Add(this.m_nameLabel);
            this.Controls.Add(this.m_contactLabel);
            this.Controls.Add(this.m_headerPanel);
            this.Controls.Add(this.m_groupBox);
            this.Controls.Add(this.m_debugButton);
            this.Controls.Add(this.m_dontSendButton);
            this.Controls.Add(this.m_reportDetailsLinkLabel);
            this.Controls.Add(this.m_bodyLabel);
            this.Controls.Add(this.m_sendButton);
            this.Controls.Add(this.m_bodyTitleLabel);
            this.Controls.Add(this.m_reportDetailsLabel);
            this.Controls.Add(this.m_sepGroupBox2);
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ErrorReporterForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.TopMost = true;
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.m_headerPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


        /// <summary>
        /// These getters return the live instances, so a caller that changes their text or image
        /// changes what the open form shows.
        /// </summary>
        public ErrorReporter ErrorReporter
        {
            get
            {
                return m_errorReporter;
            }
        }

        public Label HeaderLabel
        {
            get
            {
                return m_headerLabel;
            }
        }

        public Label BodyTitleLabel
        {
            get
            {
                return m_bodyTitleLabel;
            }
        }

        public Label BodyContentsLabel
        {
            get
            {
                return m_bodyLabel;
            }
        }

        public PictureBox LogoPictureBox
        {
            get
            {
                return m_logoPictureBox;
            }
        }


        /// <summary>
        /// The user clicked the report contents link, display the message contents in a simple form
        /// if possible
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReportDetailsButtonClickHandler(object sender, EventArgs e)
        {
            // Be sure to dispose...
            ErrorReportContentsForm errorForm = null;

            // Any failure while building or showing the contents is swallowed, so a click on the
            // link never raises into the message loop.
            try
            {
                // Include the contact information in the contents
                m_errorReporter.ContactInformation = GetContactInformation();

                // ContactInformation is assigned on the line above first, so the full report shown
                // here includes the contact fields.
                errorForm = new ErrorReportContentsForm( m_errorReporter.GenerateFullErrorReport() );
                errorForm.ShowDialog( this );
            }
            catch (System.Exception )
            {
                // Ignore any and all failures.
            }
            finally
            {
                // The contents form is disposed on every path once it has been created, including
                // when ShowDialog throws.
                if (errorForm != null)
                {
                    errorForm.Dispose();
                }
            }
        }


        /// <summary>
        /// The user wants to debug.  Break into the debugger.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DebugButtonClickHandler( object sender, EventArgs e )
        {
            try
            {
                 Debugger.Break();
            }
            catch (System.Exception )
            {
                // Ignore any and all failures.
            }
        }

        /// <summary>
        /// The user clicked on the Send Report button, upload the error report to the destination
        /// and inform the user of either success or failure
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendButtonClickHandler( object sender, System.EventArgs e )
		{
			bool   wasSuccessful  = false;
			string statusMessage  = String.Empty;
            // Saved so the cursor can be restored on both the early-return path and the upload
            // path.
            Cursor previousCursor = this.Cursor;
            this.Cursor           = Cursors.WaitCursor;

            // Let them know we're still here...
			this.Text             = m_errorReporter.ErrorSource + ResMgr.ErrorConnectionStatus;
            // On a failed connection test the title and cursor are restored and the handler
            // returns without setting contact information or sending; because of the button's
            // DialogResult, a modal form still closes afterwards.
            if (!m_errorReporter.TestConnectionToDestinationUrl())
            {
                this.Text    = m_errorReporter.ErrorSource;
                statusMessage = ResMgr.ErrorConnectionFailed;
                MessageBox.Show(this, statusMessage,  m_errorReporter.ErrorSource);
                this.Cursor = previousCursor;
                return;
            }

			this.Text         = m_errorReporter.ErrorSource + ResMgr.ErrorUploadStatus;
           
            // An exception from SendReport leaves wasSuccessful false, which selects the failure
            // message below.
            try
            {
                this.Cursor   = Cursors.WaitCursor;
                m_errorReporter.ContactInformation = GetContactInformation();
                m_errorReporter.SendReport();

                wasSuccessful = true;
            }
            catch (System.Exception)
            {
                // Failure is reported to the user below.
            }
            finally
            {
                // Runs whether or not the upload threw, so the wait cursor and the status suffix
                // in the title never remain.
                this.Cursor   = previousCursor;
                this.Text     = m_errorReporter.ErrorSource;
            }


			// If all is well, write to the user...
			if ( wasSuccessful )
			{
				statusMessage  = ResMgr.ErrorReportSuccess;
			}
			else
			{
				statusMessage  = ResMgr.ErrorReportFailed;
			}

            MessageBox.Show(this, statusMessage, m_errorReporter.ErrorSource);
		}

		/// <summary>
		/// The user does not want to report the information, so just close the form.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void DontSendButton_Click(object sender, System.EventArgs e)
		{
			// Closing reports Cancel to a caller using ShowDialog, matching the button's
			// DialogResult.
			this.Close();
		}

        /// <summary>
        /// Builds three labelled lines, each ending in "\n"; empty boxes still produce their label,
        /// e.g. a name of "X" with no e-mail or phone gives "Name:   X\nE-mail: \nPhone:  \n".
        /// </summary>
        string GetContactInformation()
        {
            // 240 is only a starting capacity; longer input makes the builder grow.
            StringBuilder contactInformation = new StringBuilder(240);

            contactInformation.AppendFormat ("Name:   {0}\n", m_nameTextBox.Text);
            contactInformation.AppendFormat ("E-mail: {0}\n", m_emailTextBox.Text);
            contactInformation.AppendFormat ("Phone:  {0}\n", m_phoneTextBox.Text);

            return contactInformation.ToString();

        }
    }
}
