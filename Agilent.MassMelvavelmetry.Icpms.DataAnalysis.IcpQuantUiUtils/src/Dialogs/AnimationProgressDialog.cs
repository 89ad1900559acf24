/*
 * Shows a borderless tool-window dialog with a caption label and either a looping Infragistics
 * animation or a progress bar that cycles on a one-second timer. The caller chooses the mode
 * through ProgressBarVisible and the animation through AnimationType, both before the form loads.
 * OnLoad then sizes the window to the bar, seeds it and starts the timer. OnTimer steps the bar
 * with wraparound, and OnClosing stops the timer and fills the bar. Close(DialogResult) may be
 * called from a worker thread and runs the close on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc.CommonControls;
using IgAnimationType = Infragistics.Win.Misc.CommonControls.AnimationType;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Dialogs
{
    public class AnimationProgressDialog : Form
    {
        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private AnimationControl m_animationControl;
        private Label m_label;
        private ProgressBar m_progressBar;
        private Timer m_timer;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimationProgressDialog));
            this.m_animationControl = new Infragistics.Win.Misc.CommonControls.AnimationControl();
            this.m_label = new System.Windows.Forms.Label();
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.m_timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_animationControl
            // 
            this.m_animationControl.AnimationSource = IgAnimationType.FileCopy;
            this.m_animationControl.AutoCenter = true;
            this.m_animationControl.AutoPlay = true;
            this.m_animationControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.m_animationControl, "m_animationControl");
            this.m_animationControl.Name = "m_animationControl";
            // 
            // m_label
            // 
            resources.ApplyResources(this.m_label, "m_label");
            this.m_label.Name = "m_label";
            // 
            // m_progressBar
            // 
            resources.ApplyResources(this.m_progressBar, "m_progressBar");
            this.m_progressBar.Maximum = 10;
            this.m_progressBar.Minimum = 1;
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Step = 1;
            this.m_progressBar.Value = 1;
            // 
            // m_timer
            // 
            this.m_timer.Interval = 1000;
            // 
            // AnimationProgressDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_label);
            this.Controls.Add(this.m_animationControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AnimationProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion

        public AnimationProgressDialog()
        {
            InitializeComponent();
            // The bar starts hidden, so a new dialog is in animation mode until ProgressBarVisible
            // is set true.
            m_progressBar.Visible = false;
        }

        public string TitleText
        {
            get { return Text; }
            set { Text = value; }
        }

        public string LabelText
        {
            get { return m_label.Text; }
            set { m_label.Text = value; }
        }

        public bool ProgressBarVisible
        {
            get { return m_progressBar.Visible; }
            set
            {
                m_progressBar.Visible = value;
                // The bar and the animation are mutually exclusive: showing one hides the other.
                m_animationControl.Visible = !value;
            }
        }

        public AnimationType AnimationType
        {
            get
            {
                switch (m_animationControl.AnimationSource)
                {
                    case IgAnimationType.FileCopy:
                        return Dialogs.AnimationType.FileCopy;
                    case IgAnimationType.FindFile:
                        return Dialogs.AnimationType.FindFile;
                    case IgAnimationType.FindFolder:
                        return Dialogs.AnimationType.FindFolder;
                    case IgAnimationType.FindComputer:
                        return Dialogs.AnimationType.FindComputer;
                }
                // Any Infragistics source without a case above reads back as None.
                return Dialogs.AnimationType.None;
            }
            set
            {
                // A value with no case below, such as None, leaves source at the enum's default
                // value.
                IgAnimationType source = default(IgAnimationType);
                switch (value)
                {
                    case Dialogs.AnimationType.FileCopy:
                        source = IgAnimationType.FileCopy;
                        break;
                    case Dialogs.AnimationType.FindFile:
                        source = IgAnimationType.FindFile;
                        break;
                    case Dialogs.AnimationType.FindFolder:
                        source = IgAnimationType.FindFolder;
                        break;
                    case Dialogs.AnimationType.FindComputer:
                        source = IgAnimationType.FindComputer;
                        break;
                }
                m_animationControl.AnimationSource = source;
            }
        }

        public void Close(DialogResult dr)
        {
            // A disposed form is left alone, so neither DialogResult nor Close is touched on it.
            if (IsDisposed)
                return;
            DialogResult = dr;
            // DialogResult is set before the thread check, and BeginInvoke queues Close on the UI
            // thread without blocking the calling thread.
            if (InvokeRequired)
            {
                BeginInvoke((EventHandler)delegate(object sender, EventArgs e) { Close(); });
            }
            else
            {
                Close();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // This setup runs only if ProgressBarVisible was set true before the form loaded.
            if (m_progressBar.Visible)
            {
                // The client area ends 6 pixels below the bar.
                ClientSize = new Size(ClientSize.Width, m_progressBar.Bottom + 6);
                // With the range 1..10, the bar starts at 2.
                m_progressBar.Value = m_progressBar.Minimum + 1;
                m_timer.Tick += OnTimer;
                m_timer.Enabled = true;
                m_timer.Start();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (m_progressBar.Visible)
            {
                m_timer.Stop();
                // The bar is filled to Maximum (10) so it reads as complete while the dialog
                // closes.
                m_progressBar.Value = m_progressBar.Maximum;
            }
        }

        private void OnTimer(object sender, EventArgs e)
        {
            int value = m_progressBar.Value + 1;
            // For example, a tick at 10 gives 11, which wraps to 1, so the bar cycles through
            // 1..10 about every ten seconds.
            if (value > m_progressBar.Maximum)
            {
                value = m_progressBar.Minimum;
            }
            m_progressBar.Value = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns m_timer, so disposing it also disposes the timer.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
