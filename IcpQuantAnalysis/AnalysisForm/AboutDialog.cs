/*
 * Shows the About box and watches key presses on its OK button for a hidden sequence: Ctrl+M,
 * Ctrl+E, Ctrl+T, Ctrl+I, Ctrl+S, then Shift. Five flags record how far the sequence has got, and
 * any wrong key clears them all. When the sequence completes, a Metiscr form is created in a
 * separate application domain and shown as a modal dialog over the About box, and that domain is
 * unloaded afterwards.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Summary description for AboutDialog.
	/// </summary>
    public class AboutDialog : AboutBoxDialog
    {
        #region Class Scoped Variables
        private System.ComponentModel.IContainer components;
        #endregion

        #region M,E,T,A Boolean Variables
        /// <summary>
        /// Progress flags for the key sequence, each set only once every earlier flag is true;
        /// ResetMetisPass clears all five together.
        /// </summary>
        private bool m_M = false;
        private bool m_E = false;
        private bool m_T = false;
        private bool m_I = false;
        private bool m_S = false;
        #endregion

        #region Constructor.

        public AboutDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();			
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only an explicit dispose releases the designer components; a finalizer call skips
            // them.
            if( disposing )
            {
                if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this.SuspendLayout();
            // 
            // AboutDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AboutDialog";
            this.ResumeLayout(false);

        }
        #endregion

        #region Event Handlers To deal with a lovely easter egg.

        protected override void OnButtonOkKeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Ctrl on its own raises a ControlKey event, so it is ignored here to keep
            // progress while the modifier goes down before each letter.
            if (e.KeyValue==(int)Keys.ControlKey)
                return;                
            // Once Ctrl+S is recorded, only a Shift press may follow; any other key starts over.
            if (m_S && e.KeyValue!=(int)Keys.ShiftKey)
                ResetMetisPass();
            else if (!e.Shift && (Keys.M !=e.KeyCode && Keys.E !=e.KeyCode &&
                Keys.T != e.KeyCode && Keys.I != e.KeyCode && Keys.S != e.KeyCode))
                ResetMetisPass();
            else if (!m_M)
            {
                // Each step checks that earlier flags match the expected stage and resets
                // otherwise, then advances only on Ctrl plus the expected letter, returning early
                // so the reset at the end is skipped.
                if (m_E || m_T || m_I || m_S)
                    ResetMetisPass();
                else if (e.Control && e.KeyCode == Keys.M)
                {
                    m_M = true;
                    return;
                }
            }
            else if (!m_E)
            {
                if (!m_M || m_T || m_I || m_S)
                    ResetMetisPass();
                else if (e.Control && e.KeyCode == Keys.E)
                {
                    m_E = true;
                    return;
                }
            }
            else if (!m_T)
            {
                if (!m_M || !m_E || m_I || m_S)
                    ResetMetisPass();
                else if (e.Control && e.KeyCode == Keys.T)
                {
                    m_T = true;
                    return;
                }
            }
            else if (!m_I)
            {
                if (!m_M || !m_E || !m_T || m_S)
                    ResetMetisPass();
                else if (e.Control && e.KeyCode == Keys.I)
                {
                    m_I = true;
                    return;
                }
            }
            else if (!m_S)
            {
                if (!m_M || !m_E || !m_T || !m_I)
                    ResetMetisPass();
                else if (e.Control && e.KeyCode == Keys.S)
                {
                    m_S = true;
                    return;
                }
            }

            // Reached by the Shift press after Ctrl+S, or by any key that did not advance the
            // sequence; both end in a reset, so the form opens once per completed sequence.
            if (m_S && e.Shift)
                found();

            ResetMetisPass();
        }

        private void ResetMetisPass()
        {
            m_M = false;
            m_E = false;
            m_T = false;
            m_I = false;
            m_S = false;
        }

        private static void SetLifetimeServices()
        {
            // Runs inside the new domain; a zero lease time gives remoting objects there an
            // infinite lifetime, so the proxy to the form is not disconnected while the dialog is
            // open.
            LifetimeServices.LeaseTime = TimeSpan.Zero;
        }

        private class TransparentForm : Form
        {
            /// <summary>
            /// Leaving this empty stops the form from painting its background.
            /// </summary>
            protected override void OnPaintBackground(PaintEventArgs pevent)
            {
            }
        }

        private void found()
        {
            try
            {
                AppDomain theProtectedCase = AppDomain.CreateDomain("easter");
                theProtectedCase.DoCallBack(new CrossAppDomainDelegate(SetLifetimeServices));
                // The form lives in the other domain and is used here through a proxy, placed at
                // the About box's screen position.
                Form seeYa = theProtectedCase.CreateInstanceFromAndUnwrap(typeof(Metiscr).Assembly.Location, typeof(Metiscr).FullName) as Form;
                ((Metiscr)seeYa).SetLocation(this.Location.X + 0, this.Location.Y + 0);
                // ShowDialog blocks until the form closes, so disposal and unloading happen only
                // after the user dismisses it.
                seeYa.ShowDialog(this);
                seeYa.Dispose();
            	
                AppDomain.Unload(theProtectedCase);       
            }
            catch (Exception e)
            {
                // Exceptions are only written to trace output, so a failure here never reaches the
                // About box.
                Trace.WriteLineIf(ts.TraceError, e);
            }
        }

        #endregion
    }
}
