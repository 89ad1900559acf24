/*
 * Steps a grid automatically through its samples or compounds on a timer, until the last one is
 * reached or the user presses Stop. The caller sets Grid, and can switch ReviewCompounds, before
 * the form loads. OnLoad closes the form at once when there is no grid or no next item; otherwise
 * it starts the timer with the configured interval. Each tick uses the compound flag to pick a
 * handler that advances one item, then stops the timer and closes when nothing further remains.
 * The help map created in the constructor is released in Dispose.
 */
using System;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{
    /// <summary>
    /// Auto review dialog.
    /// </summary>
    public class SQAutoReviewDialog : Form
    {
        /// <summary>
        /// Grid being reviewed; when null, the dialog closes on load or on the next tick.
        /// </summary>
        SQGridControl m_grid;

        ControlHelpMap m_help;

        /// <summary>
        /// Chooses between stepping compound keys (true) and samples (false). It is read at load
        /// and on every tick, so a change through ReviewCompounds takes effect on the next tick.
        /// </summary>
        bool m_reviewCompounds;

        #region Ctor/Dtor

        /// <summary>
        /// ctor.
        /// </summary>
        public SQAutoReviewDialog(bool reviewCompounds)
        {
            InitializeComponent();
            m_reviewCompounds = reviewCompounds;
            // The help topic key depends on the review mode.
            int helpKey = reviewCompounds ? 25120 : 25119;
            m_help = new ControlHelpMap(this, helpKey);
            // Only a Bitmap image can take transparency; magenta pixels in the Stop button image
            // become transparent.
            if (this.m_buttonStop.Image is System.Drawing.Bitmap)
            {
                 ((System.Drawing.Bitmap)this.m_buttonStop.Image).MakeTransparent(System.Drawing.Color.Magenta);
            }
        }

        #endregion

        #region overrides
        internal bool ReviewCompounds
        {
            get { return m_reviewCompounds; }
            set { m_reviewCompounds = value; }
        }

        internal SQGridControl Grid
        {
            get { return m_grid; }
            set { m_grid = value; }
        }
        #endregion overrides


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_reviewCompounds)
            {
                // Grid can only be assigned after construction, so the check waits for load; with
                // nothing to step to, the form closes before the timer ever starts.
                if (m_grid == null || !m_grid.DataNavigator.HasNextCompoundKey())
                {
                    this.Close();
                    return;
                }
            }
            else
            {
                if (m_grid == null || !m_grid.HasNextSample)
                {
                    this.Close();
                    return;
                }
            }
            // Set the interval to review.
            m_timer.Interval = WorktableConfiguration.AutoReviewInterval;
            // A Windows Forms timer raises Tick on the UI thread, so the handlers can drive the
            // grid directly.
            m_timer.Start();
        }

        private void OnButtonStopClick( object sender, EventArgs e )
        {
            // The timer is stopped before closing so no further tick advances the grid while the
            // form goes away.
            m_timer.Stop();
            this.Close(); // Stop this dialog
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            if (m_reviewCompounds)
            {
                OnTimerCompounds();
            }
            else
            {
                OnTimerSamples();
            }
        }

        /// <summary>
        /// Advances one compound key per tick. The second HasNextCompoundKey check after moving
        /// closes the dialog on the last key, instead of waiting a further interval to find nothing
        /// left. For example, starting on the first of four keys, ticks one and two move to keys
        /// two and three, and tick three moves to the last key and closes.
        /// </summary>
        private void OnTimerCompounds()
        {
            bool stop = false;
            if (m_grid == null)
            {
                stop = true;
            }
            else if (!m_grid.DataNavigator.HasNextCompoundKey())
            {
                stop = true;
            }
            else
            {
                m_grid.DataNavigator.GotoNextCompoundKey();
                // Scrolling keeps the newly current compound in view; the sample handler has no
                // such step.
                m_grid.ScrollToCurrentElement();
                if (!m_grid.DataNavigator.HasNextCompoundKey())
                {
                    stop = true;
                }
            }
            if (stop)
            {
                m_timer.Stop();
                this.Close(); // Stop this dialog
            }
        }

        /// <summary>
        /// Same pattern as the compound handler, but it uses the grid's own sample navigation.
        /// </summary>
        private void OnTimerSamples()
        {
            bool stop = false;
            if (m_grid == null)
            {
                stop = true;
            }
            else if (!m_grid.HasNextSample)
            {
                stop = true;
            }
           else
            {
                m_grid.GotoNextSample();
                if (!m_grid.HasNextSample)
                {
                    stop = true;
                }
            }
            if (stop)
            {
                m_timer.Stop();
                this.Close(); // Stop this dialog
            }
        }
        #region Clean up
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components and the help map are released only when disposing explicitly;
            // m_help is set to null so a second Dispose does not release it again.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if ((disposing) && (m_help != null))
            {
                m_help.Dispose();
                m_help = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SQAutoReviewDialog));
			this.m_buttonStop = new System.Windows.Forms.Button();
			this.m_timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// m_buttonStop
			// 
			resources.ApplyResources(this.m_buttonStop, "m_buttonStop");
			this.m_buttonStop.Name = "m_buttonStop";
			this.m_buttonStop.Click += new System.EventHandler(this.OnButtonStopClick);
			// 
			// m_timer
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
			this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button m_buttonStop;
		private System.Windows.Forms.Timer m_timer;
    }
}
