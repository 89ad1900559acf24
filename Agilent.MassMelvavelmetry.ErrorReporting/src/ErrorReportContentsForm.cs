/*
 * Shows a block of text in a read-only dialog with a single button that closes it with OK on Enter
 * or Escape; layout and strings are loaded from the form's resources.
 */
using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.ErrorReporting
{
	public class ErrorReportContentsForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label m_titleLabel;
		private System.Windows.Forms.Button m_closeButton;
		private System.Windows.Forms.TextBox m_contentsTextBox;

		public ErrorReportContentsForm(string contents)
		{
			InitializeComponent();
			// Splitting on '\n' alone leaves any '\r' at line ends, and a null contents throws
			// here.
			m_contentsTextBox.Lines = contents.Split('\n');
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Agilent.MassMelvavelmetry.ErrorReporting.ErrorReportContentsForm));
			this.m_titleLabel = new System.Windows.Forms.Label();
			this.m_contentsTextBox = new System.Windows.Forms.TextBox();
			this.m_closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.AccessibleDescription = ((string)(resources.GetObject("m_titleLabel.AccessibleDescription")));
			this.m_titleLabel.AccessibleName = ((string)(resources.GetObject("m_titleLabel.AccessibleName")));
			this.m_titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_titleLabel.Anchor")));
			this.m_titleLabel.AutoSize = ((bool)(resources.GetObject("m_titleLabel.AutoSize")));
			this.m_titleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_titleLabel.Dock")));
			this.m_titleLabel.Enabled = ((bool)(resources.GetObject("m_titleLabel.Enabled")));
			this.m_titleLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_titleLabel.Font")));
			this.m_titleLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_titleLabel.Image")));
			this.m_titleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_titleLabel.ImageAlign")));
			this.m_titleLabel.ImageIndex = ((int)(resources.GetObject("m_titleLabel.ImageIndex")));
			this.m_titleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_titleLabel.ImeMode")));
			this.m_titleLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_titleLabel.Location")));
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_titleLabel.RightToLeft")));
			this.m_titleLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_titleLabel.Size")));
			this.m_titleLabel.TabIndex = ((int)(resources.GetObject("m_titleLabel.TabIndex")));
			this.m_titleLabel.Text = resources.GetString("m_titleLabel.Text");
			this.m_titleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_titleLabel.TextAlign")));
			this.m_titleLabel.Visible = ((bool)(resources.GetObject("m_titleLabel.Visible")));
			// 
			// m_contentsTextBox
			// 
			this.m_contentsTextBox.AccessibleDescription = ((string)(resources.GetObject("m_contentsTextBox.AccessibleDescription")));
			this.m_contentsTextBox.AccessibleName = ((string)(resources.GetObject("m_contentsTextBox.AccessibleName")));
			this.m_contentsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_contentsTextBox.Anchor")));
			this.m_contentsTextBox.AutoSize = ((bool)(resources.GetObject("m_contentsTextBox.AutoSize")));
			this.m_contentsTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_contentsTextBox.BackgroundImage")));
			this.m_contentsTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_contentsTextBox.Dock")));
			this.m_contentsTextBox.Enabled = ((bool)(resources.GetObject("m_contentsTextBox.Enabled")));
			this.m_contentsTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_contentsTextBox.Font")));
			this.m_contentsTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_contentsTextBox.ImeMode")));
			this.m_contentsTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_contentsTextBox.Location")));
			this.m_contentsTextBox.MaxLength = ((int)(resources.GetObject("m_contentsTextBox.MaxLength")));
			this.m_contentsTextBox.Multiline = ((bool)(resources.GetObject("m_contentsTextBox.Multiline")));
			this.m_contentsTextBox.Name = "m_contentsTextBox";
			this.m_contentsTextBox.PasswordChar = ((char)(resources.GetObject("m_contentsTextBox.PasswordChar")));
			this.m_contentsTextBox.ReadOnly = true;
			this.m_contentsTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_contentsTextBox.RightToLeft")));
			this.m_contentsTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_contentsTextBox.ScrollBars")));
			this.m_contentsTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_contentsTextBox.Size")));
			this.m_contentsTextBox.TabIndex = ((int)(resources.GetObject("m_contentsTextBox.TabIndex")));
			this.m_contentsTextBox.Text = resources.GetString("m_contentsTextBox.Text");
			this.m_contentsTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_contentsTextBox.TextAlign")));
			this.m_contentsTextBox.Visible = ((bool)(resources.GetObject("m_contentsTextBox.Visible")));
			this.m_contentsTextBox.WordWrap = ((bool)(resources.GetObject("m_contentsTextBox.WordWrap")));
			// 
			// m_closeButton
			// 
			this.m_closeButton.AccessibleDescription = ((string)(resources.GetObject("m_closeButton.AccessibleDescription")));
			this.m_closeButton.AccessibleName = ((string)(resources.GetObject("m_closeButton.AccessibleName")));
			this.m_closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_closeButton.Anchor")));
			this.m_closeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_closeButton.BackgroundImage")));
			this.m_closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_closeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_closeButton.Dock")));
			this.m_closeButton.Enabled = ((bool)(resources.GetObject("m_closeButton.Enabled")));
			this.m_closeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_closeButton.FlatStyle")));
			this.m_closeButton.Font = ((System.Drawing.Font)(resources.GetObject("m_closeButton.Font")));
			this.m_closeButton.Image = ((System.Drawing.Image)(resources.GetObject("m_closeButton.Image")));
			this.m_closeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_closeButton.ImageAlign")));
			this.m_closeButton.ImageIndex = ((int)(resources.GetObject("m_closeButton.ImageIndex")));
			this.m_closeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_closeButton.ImeMode")));
			this.m_closeButton.Location = ((System.Drawing.Point)(resources.GetObject("m_closeButton.Location")));
			this.m_closeButton.Name = "m_closeButton";
			this.m_closeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_closeButton.RightToLeft")));
			this.m_closeButton.Size = ((System.Drawing.Size)(resources.GetObject("m_closeButton.Size")));
			this.m_closeButton.TabIndex = ((int)(resources.GetObject("m_closeButton.TabIndex")));
			this.m_closeButton.Text = resources.GetString("m_closeButton.Text");
			this.m_closeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_closeButton.TextAlign")));
			this.m_closeButton.Visible = ((bool)(resources.GetObject("m_closeButton.Visible")));
			// 
			// ErrorReportContentsForm
			// 
			this.AcceptButton = this.m_closeButton;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.m_closeButton;
			this.CausesValidation = false;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.m_contentsTextBox,
				this.m_closeButton,
				this.m_titleLabel});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ErrorReportContentsForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TopMost = true;
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);
		}
		#endregion
	}
}
