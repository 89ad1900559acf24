/*
 * Runs an automatic review that steps the bound worktable grid forward on a timer, either compound
 * by compound or sample by sample, until nothing is left or the user presses Stop. The caller
 * assigns Grid, and optionally ReviewCompounds, before the form loads. OnLoad closes the form at
 * once when there is no grid or no next item; otherwise it starts the timer at the configured
 * interval. Each tick advances one item, and the form closes itself after the step that reaches
 * the last item, so the final compound or sample stays selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class AutoReviewDialog : Form
    {
        WorktableGridControl m_grid;
        ControlHelpMap m_help;
        bool m_reviewCompounds;
        private System.ComponentModel.IContainer components = null;
        private Button m_buttonStop;
        private Timer m_timer;

        /// <summary>
        /// The mode chosen here also picks the help topic; setting ReviewCompounds later switches
        /// the stepping mode but leaves the help topic as it was.
        /// </summary>
        public AutoReviewDialog( bool reviewCompounds )
        {
            this.InitializeComponent();

            m_reviewCompounds = reviewCompounds;
            int helpTopicId = reviewCompounds ? 25120 : 25119;

            m_help = new ControlHelpMap( this, helpTopicId );

            // Magenta pixels in the button image become transparent; an image that is not a Bitmap
            // is left untouched.
            if ( this.m_buttonStop.Image is Bitmap )
                ((Bitmap)this.m_buttonStop.Image).MakeTransparent(Color.Magenta);
        }

        internal bool ReviewCompounds
        {
            get { return this.m_reviewCompounds; }
            set { this.m_reviewCompounds = value; }
        }
        internal WorktableGridControl Grid
        {
            get { return m_grid; }
            set { m_grid = value; }
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            if ( this.m_reviewCompounds )
            {
                if ( null == this.m_grid || !m_grid.DataNavigator.HasNextCompoundKey() )
                {
					this.Close();
					return;
                }
            }
            else if ( null == this.m_grid || !m_grid.HasNextSample )
            {
				this.Close();
				return;
            }

            m_timer.Interval = WorktableConfiguration.AutoReviewInterval;
            m_timer.Start();
        }

        private void OnButtonStopClick( object sender, EventArgs e )
        {
            m_timer.Stop();
            this.Close();
        }

        private void OnTimerTick( object sender, EventArgs e )
        {
            if ( this.m_reviewCompounds )
                this.OnTimerCompounds();
            else
                this.OnTimerSamples();
        }

        private void OnTimerCompounds()
        {
            bool timerStop = false;
            if ( null == m_grid )
                timerStop = true;
            else if ( !m_grid.DataNavigator.HasNextCompoundKey() )
                timerStop = true;
            else
            {
                // Scrolling brings the compound just selected into view.
                m_grid.DataNavigator.GotoNextCompoundKey();
                m_grid.ScrollToCurrentElement();
                // Checked again after moving, so the timer stops on the last compound itself
                // instead of firing one more tick that finds nothing to do.
                if ( !m_grid.DataNavigator.HasNextCompoundKey() )
                    timerStop = true;
            }

            if ( timerStop )
            {
                m_timer.Stop();
                this.Close();
            }
        }

        private void OnTimerSamples()
        {
            bool timerStop = false;
            if ( null == m_grid )
                timerStop = true;
            else if ( !m_grid.HasNextSample )
                timerStop = true;
            else
            {
                m_grid.GotoNextSample();
                if ( !m_grid.HasNextSample )
                    timerStop = true;
            }

            if ( timerStop )
            {
                m_timer.Stop();
				this.Close();
            }
        }

        /// <summary>
        /// components owns the timer, so disposing it also disposes the timer; m_help is set to
        /// null so a second Dispose call skips it.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            if ( disposing && (this.m_help != null) )
            {
                this.m_help.Dispose();
                this.m_help = null;
            }

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( AutoReviewDialog ) );
            this.m_buttonStop = new System.Windows.Forms.Button();
            this.m_timer = new System.Windows.Forms.Timer( this.components );
            this.SuspendLayout();
            // 
            // m_buttonStop
            // 
            resources.ApplyResources( this.m_buttonStop, "m_buttonStop" );
            this.m_buttonStop.Name = "m_buttonStop";
            this.m_buttonStop.Click += new System.EventHandler( this.OnButtonStopClick );
            // 
            // m_timer
            // 
            this.m_timer.Tick += new System.EventHandler( this.OnTimerTick );
            // 
            // AutoReviewDialog
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.m_buttonStop );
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
