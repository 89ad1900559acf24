/*
 * A small tool window that steps the worktable grid automatically, one step per timer tick. In
 * compound mode it moves through compound keys via the grid's data navigator; in sample mode it
 * moves through samples via the grid itself. The caller sets Grid, and optionally ReviewCompounds,
 * before the form loads. OnLoad checks that there is somewhere to move and starts the timer. Each
 * tick advances once, and the dialog closes when nothing further remains or when Stop is clicked.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl
{
	public class IrAutoReviewDialog : System.Windows.Forms.Form
	{
		private IrGridControl m_grid;
		private ControlHelpMap m_help;
		private bool m_reviewCompounds;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button m_buttonStop;
		private System.Windows.Forms.Timer m_timer;

		public IrAutoReviewDialog(bool reviewCompounds)
		{
			this.InitializeComponent();

			this.m_reviewCompounds = reviewCompounds;

			// The help topic follows the review mode given to the constructor; changing
			// ReviewCompounds later does not change the help topic.
			int contextId = reviewCompounds ? (int)HelpContext.AutoReviewDialogCompounds : (int)HelpContext.AutoReviewDialogSamples;
			this.m_help = new ControlHelpMap(this, contextId);
			
			// Magenta pixels in the stop button's bitmap are made transparent.
			if (this.m_buttonStop.Image is Bitmap)
			{
				((Bitmap)this.m_buttonStop.Image).MakeTransparent(Color.Magenta);
			}
		}

		internal bool ReviewCompounds
		{
			get { return this.m_reviewCompounds; }
			set { this.m_reviewCompounds = value; }
		}

		internal IrGridControl Grid
		{
			get { return this.m_grid; }
			set { this.m_grid = value; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (this.m_reviewCompounds)
			{
				// Closes without starting the timer when no grid was set or there is no next item
				// to move to.
				if (null == this.m_grid ||
					!this.m_grid.DataNavigator.HasNextCompoundKey())
				{
					this.Close();
					return;
				}
			}
			else
			{
				if (null == this.m_grid ||
					!this.m_grid.HasNextSample)
				{
					this.Close();
					return;
				}
			}

			// The tick interval comes from the worktable configuration and is read on each load.
			this.m_timer.Interval = WorktableConfiguration.AutoReviewInterval;
			this.m_timer.Start();
		}

		private void OnButtonStopClick(object sender, EventArgs e)
		{
			this.m_timer.Stop();
			this.Close();
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			if (this.m_reviewCompounds)
			{
				this.OnTimerCompounds();
			}
			else
			{
				this.OnTimerSamples();
			}
		}

		private void OnTimerCompounds()
		{
			bool close = false;

			if (null == this.m_grid)
			{
				close = true;
			}
			else if (!this.m_grid.DataNavigator.HasNextCompoundKey())
			{
				close = true;
			}
			else
			{
				this.m_grid.DataNavigator.GotoNextCompoundKey();
				this.m_grid.ScrollToCurrentElement();

				// After moving, the dialog closes as soon as no further key remains, so the last
				// key stays shown. Example: with two keys ahead, the first tick moves to one of
				// them and the second tick moves to the last one and closes.
				if (!this.m_grid.DataNavigator.HasNextCompoundKey())
				{
					close = true;
				}
			}

			if (close)
			{
				this.m_timer.Stop();
				this.Close();
			}
		}

		private void OnTimerSamples()
		{
			bool close = false;

			if (null == this.m_grid)
			{
				close = true;
			}
			else if (!this.m_grid.HasNextSample)
			{
				close = true;
			}
			else
			{
				this.m_grid.GotoNextSample();

				// Same rule as for compounds: the dialog closes right after moving onto the last
				// sample.
				if (!this.m_grid.HasNextSample)
				{
					close = true;
				}
			}

			if (close)
			{
				this.m_timer.Stop();
				this.Close();
			}
		}

		#region Disposing
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			// Releases the help map created in the constructor and clears the field, so a second
			// Dispose skips it.
			if (disposing && null != this.m_help)
			{
				this.m_help.Dispose();
				this.m_help = null;
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Designer
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IrAutoReviewDialog));
			
			this.m_buttonStop = new System.Windows.Forms.Button();
			this.m_timer = new System.Windows.Forms.Timer(this.components);

			this.SuspendLayout();
			// 
			// buttonStop
			// 
			resources.ApplyResources(this.m_buttonStop, "m_buttonStop");
			this.m_buttonStop.Name = "m_buttonStop";
			this.m_buttonStop.Click += new System.EventHandler(this.OnButtonStopClick);
			// 
			// timer
			// 
			this.m_timer.Tick += new System.EventHandler(this.OnTimerTick);
			// 
			// AutoReviewDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_buttonStop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AutoReviewDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout( false );

		}
		#endregion
	}
}
