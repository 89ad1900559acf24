/*
 * Hidden, minimized window whose title acts as a marker that an instance of this program is
 * running. Other processes find it by title with FindWindow and post it a private WM_USER-based
 * message. WndProc turns that message into an OpenViewer call on the context. The static Run
 * launches this same assembly with -local or -client, chosen from the configured service type, and
 * then polls until the marker window appears. The static OpenViewer either starts a new instance
 * or signals the existing one.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc
{
    // ****************************************************************************************
    // MainForm
    // ****************************************************************************************
    #region class MainForm
    public class MainForm : System.Windows.Forms.Form
    {
        #region ---------- Constant and Fields ----------
        /// <summary>
        /// Category strings passed to Trace.WriteLineIf to tag entry, exit and error lines from
        /// this form.
        /// </summary>
        private const string CatBase = "MainForm";
        private const string CatVerbose = "[VERBOSE] MainForm";
        private const string CatEnter = "[ENTER] MainForm";
        private const string CatFinish = "[FINISH] MainForm";
        private const string CatError = "[ERROT] MainForm";
        #endregion ---------- Constant and Fields ----------
        // ****************************************************************************************
        // Fields
        // ****************************************************************************************
        #region ---------- Fields ----------
        private const string _WindowName = "FileMessagingPrc.MainWindow";
        /// <summary>
        /// The context that receives viewer requests; WndProc checks it for null before using it.
        /// </summary>
        private AppContextBase m_context;
        /// <summary>
        /// Created in the constructor and released in Dispose when disposing is true.
        /// </summary>
        private ControlHelpMap m_helpMap;
        #endregion // ---------- Fields ----------
        // ****************************************************************************************
        // Win32 interface
        // ****************************************************************************************
        #region ========== Win32 interface ==========
        [DllImport("user32.dll")]
        static private extern IntPtr FindWindow(string className, string windowName);
        /// <summary>
        /// PostMessage queues the message and returns without waiting, so the sender is not blocked
        /// by the receiving process.
        /// </summary>
        [DllImport("user32.dll")]
        static private extern bool PostMessage(
            IntPtr hwnd,
            int msg,
            int wparam,
            int lparam);

        /// <summary>
        /// WM_USER (0x0400) starts the range of private window messages, so WM_USER_SHOWVIEWER is
        /// 0x0401.
        /// </summary>
        const int WM_USER = 0x0400;
        const int WM_USER_SHOWVIEWER = WM_USER + 1;
        #endregion ========== Win32 interface ==========
        // ****************************************************************************************
        // Constructors
        // ****************************************************************************************
        #region ========== Constructors ==========
        internal MainForm(AppContextBase context)
        {
            m_context = context;
            // IsRunning and OpenViewer locate the instance by this exact title, so changing the
            // title here breaks instance detection.
            this.Text = _WindowName;
            // Kept out of the taskbar and minimized, so the window exists to receive messages
            // without being seen.
            this.ShowInTaskbar = false;
            this.WindowState = FormWindowState.Minimized;

            m_helpMap = new ControlHelpMap(this, (int)MolHelpTopicID.ApplicationsMessageBoxChildWindows_Messaging_FileMessagingWindow);
        }
        #endregion ========== Constructors ==========
        // ****************************************************************************************
        // Destructor
        // ****************************************************************************************
        #region ========== Destructor ==========
        protected override void Dispose(bool disposing)
        {
            // The help map is released only on explicit disposal and then set to null, so a second
            // Dispose call skips it.
            if (disposing && m_helpMap != null)
            {
                m_helpMap.Dispose();
                m_helpMap = null;
            }

            base.Dispose(disposing);
        }
        #endregion ========== Destructor ==========
        // ****************************************************************************************
        // Overrides
        // ****************************************************************************************
        #region ========== Overrides ==========
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Management for WM_USER_SHOWVIEWER
            if (WM_USER_SHOWVIEWER == m.Msg)
            {
                // Handles the custom message, and the message is still passed to the base WndProc
                // afterwards like any other.
                if (null != m_context)
                {
                    m_context.OpenViewer(null);
                }
            }

            base.WndProc(ref m);
        }
        #endregion // ========== Overrides ==========
        // ****************************************************************************************
        // Properties and methods
        // ****************************************************************************************
        #region ========== Properties and methods ==========
        // ----------------------------------------------------------------------------------------
        // IsRunning
        // 
        // RETURNS
        //      true - If there is a window of _WindowName.
        // ----------------------------------------------------------------------------------------
        static public bool IsRunning()
        {
            // Passing null as the class name matches a top-level window of any class with this
            // title.
            return (IntPtr.Zero != FindWindow(null, _WindowName));
        }

        // ----------------------------------------------------------------------------------------
        // Run
        // 
        // COMMENTS
        //      Starts a new process and waits for its window.
        // ----------------------------------------------------------------------------------------
        static public void Run()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - Run", CatEnter);

            try
            {
                // Run new process.
                ProcessStartInfo info = new ProcessStartInfo();
                // Launches the executable of this same assembly as the new process.
                info.FileName = typeof(MainForm).Assembly.Location;
                // Uses the same mapping as CommandLine.CreateAppContext: LocalProcess gives -local, the
                // remoting types give -client.
                switch (QueuedTaskConfiguration.ServiceType)
                {
                    case ServiceType.LocalProcess: // as local process
                        // If the service type matches none of the cases, Arguments stays unset,
                        // and the new process then falls through to the configured-type choice in
                        // CommandLine.CreateAppContext.
                        info.Arguments = "-local";
                        break;

                    case ServiceType.LocalService:
                    case ServiceType.RemoteUserProcess:
                    case ServiceType.RemoteWindowsService:
                        info.Arguments = "-client";
                        break;
                }

                Process process = Process.Start(info);

                // Wait for new process to be working.
                process.WaitForInputIdle(1000);

                // Wait for the window to be displayed.
                {
                    // Polls for the marker window up to 10000 times with a 1 ms sleep each, so it
                    // waits at least about 10 seconds; the loop ends quietly if the window never
                    // appears.
                    int counter = 0;
                    while ((false == IsRunning()) && (10000 > counter))
                    {
                        counter++;
                        Thread.Sleep(1);
                    }
                }
            }
            catch (Exception e)
            {
                // Failures from starting the process are logged and rethrown to the caller.
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - Run", CatFinish);
            }
        }

        // ----------------------------------------------------------------------------------------
        // OpenViewer
        // 
        // RETURNS
        //      false.
        // ----------------------------------------------------------------------------------------
        static public bool OpenViewer()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OpenViewer", CatEnter);

            try
            {
                // A new process is started only when no instance window exists; otherwise the
                // running window is asked to open the viewer.
                if (false == IsRunning())
                {
                    // Exec
                    Run();

                    // Queue Viewer will be opened as startup dialog.
                }
                else
                {
                    // The window is looked up again by title, and the running instance handles
                    // WM_USER_SHOWVIEWER in its WndProc by opening its viewer.
                    PostMessage(FindWindow(null, _WindowName), WM_USER_SHOWVIEWER, 0, 0);
                }
                // Both branches return false; the result does not report whether a process was
                // started or a message was posted.
                return false;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - OpenViewer", CatFinish);
            }
        }

        #endregion // ========== Properties and methods ==========
        // ****************************************************************************************
        // Windows generated code
        // ****************************************************************************************
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FileMessagingPrc
            // 
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "File Messaging";
            this.ResumeLayout(false);
        }
        #endregion // Windows Form Designer generated code

    }
    #endregion // class MainForm
}
