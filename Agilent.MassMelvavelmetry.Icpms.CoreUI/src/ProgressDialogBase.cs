/*
 * Shows progress in a fixed-border form without a control box. Its properties forward straight to
 * a title label, a message label, a progress bar and a cancel button built in InitializeComponent.
 * Clicking the button calls the virtual OnCancel, which raises the Cancel event from the form's
 * Events list. Subclasses can therefore override OnCancel, and callers can subscribe to Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>
	/// Zusammenfassung für ProgressDialog.
	/// </summary>
	public class ProgressDialogBase : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_label;
		private System.Windows.Forms.Label m_labelMessage;
		private System.Windows.Forms.Button m_buttonCancel;
		private System.Windows.Forms.ProgressBar m_progressBar;

		public ProgressDialogBase()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// After the load handlers run, the form repaints its invalid regions at once instead of
		/// waiting for the message loop.
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			//
			// Inherited.
			//
			base.OnLoad (e);

			//
			// Force update to avoid meaningless window.
			//
			this.Update ();
		}

		/// <summary>
		/// The text in top of dialog
		/// </summary>
		public string TitleMessage
		{
			get { return this.m_label.Text; }
			set { this.m_label.Text = value; }
		}

		public string Message
		{
			get { return this.m_labelMessage.Text; }
			set { this.m_labelMessage.Text = value; }
		}

		public bool ProgressBarVisible
		{
			get { return this.m_progressBar.Visible; }
			set { this.m_progressBar.Visible = value; }
		}

		public int StepMaximum
		{
			get { return this.m_progressBar.Maximum; }
			set { this.m_progressBar.Maximum = value; }
		}

		public int StepValue
		{
			get { return this.m_progressBar.Value; }
			// ProgressBar rejects values outside Minimum..Maximum with
			// ArgumentOutOfRangeException, so StepMaximum has to be raised before a larger
			// StepValue is set.
			set { this.m_progressBar.Value = value; }
		}

		public bool Cancelable
		{
			get { return this.m_buttonCancel.Visible; }
			set { this.m_buttonCancel.Visible = value; }
		}

		public bool Canceling
		{
			// True only while the button is visible and disabled. When Cancelable is false, this
			// stays false even after Canceling is set to true.
			get { return (( this.m_buttonCancel.Visible )&&( !this.m_buttonCancel.Enabled )); }
			set { this.m_buttonCancel.Enabled = !value; }
		}

		/// <summary>
		/// Key for the Cancel handlers in the Events list. A single static instance keeps add,
		/// remove and lookup on the same key.
		/// </summary>
		static readonly private object EvtKeyCancel = new object();
		public event EventHandler Cancel
		{
			add { this.Events.AddHandler( EvtKeyCancel, value ); }
			remove { this.Events.RemoveHandler( EvtKeyCancel, value ); }
		}

		private void OnButtonCancelClick(object sender, System.EventArgs e)
		{
			//
			// Call virtual function.
			//
			this.OnCancel( EventArgs.Empty );
		}

		/// <summary>
		/// Handle cancel.
		/// </summary>
		/// <param name="e">Not use.</param>
		protected virtual void OnCancel( EventArgs e )
		{
			//
			// Get defined handler.
			//
			Delegate handler = this.Events[ EvtKeyCancel ];

			//
			// Pass through once someone want listen.
			//
			if (null != handler)
			{
				// Calls the combined delegate with this form as sender. An exception thrown by a
				// handler comes back wrapped in TargetInvocationException.
				handler.DynamicInvoke( new object[]{this, e} );
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressDialogBase));
			this.m_progressBar = new System.Windows.Forms.ProgressBar();
			this.m_label = new System.Windows.Forms.Label();
			this.m_labelMessage = new System.Windows.Forms.Label();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_progressBar
			// 
			resources.ApplyResources(this.m_progressBar, "m_progressBar");
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.Step = 1;
			// 
			// m_label
			// 
			resources.ApplyResources(this.m_label, "m_label");
			this.m_label.Name = "m_label";
			// 
			// m_labelMessage
			// 
			this.m_labelMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.m_labelMessage, "m_labelMessage");
			this.m_labelMessage.Name = "m_labelMessage";
			// 
			// m_buttonCancel
			// 
			resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
			// 
			// ProgressDialogBase
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_labelMessage);
			this.Controls.Add(this.m_label);
			this.Controls.Add(this.m_progressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressDialogBase";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
