/*
 * Holds the tray-application state shared by the viewer, the tray icon and the background
 * requests. It keeps the service object, connection status and last error under one lock, and
 * marshals UI work through a hidden control created on the constructing thread. Menu actions go
 * through SetToolState and ExecuteTool. ExecuteTool either acts directly or starts a request from
 * the ReqMsg classes. Task deletion and retry also remove report files or folders named in each
 * task's XML file before handing the task to the service object.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc {
    using System.ComponentModel;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Xml;

    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;

    internal abstract partial class AppContextBase : System.Windows.Forms.ApplicationContext {
        #region AppContextBase Members

        private const string CatBase = "AppContextBase";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;

        /// <summary>
        /// Must run on the UI thread. The hidden control's handle ties every later Invoke or
        /// BeginInvoke to this thread. The semaphore allows one permit and is shared by all
        /// requests.
        /// </summary>
        protected AppContextBase(bool hasService) {
            m_lock = new object();
            m_synchronizeInvoke = new Control();
            // Create a handle to support Control.Invoke()
            m_synchronizeInvoke.CreateControl();
            m_hasService = hasService;
            m_status = ConnectionStatus.Idle;
            m_semaphore = new System.Threading.Semaphore(1, 1);
            // We need a form to be a Control to work with Control.Invoke()
            m_form = new MainForm(this);
            m_form.CreateControl();  // Create a handle, though we don't need it to be displayed
            // Showing and hiding the form once creates its window in the hidden state.
            m_form.Show();  // Need to do at least once since it can't be displayed in the MainForm.OnLoad overload
            m_form.Hide();
            m_notifyIcon = new NotificationAreaIcon();
            m_notifyIcon.AppContext = this;
            // The tray icon is shown only in service mode. Without a service, the viewer opens at
            // once, and closing it exits the application (see OnViewerDisposed).
            m_notifyIcon.IconVisible = m_hasService;
            // If not hasService, open the viewer
            if (!m_hasService)
                this.OpenViewer(null);
        }

        protected abstract ServiceObject InitializeServiceObject(bool startService);

        protected abstract void CleanupServiceObject(ServiceObject so);

        internal abstract bool CanStartService {
            get;
        }

        internal abstract bool CanStopService {
            get;
        }

        /// <summary>
        /// Closing and nulling the semaphore makes any request that arrives later return without
        /// running (see ReqMsgBase.ProcessImpl).
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (null != m_notifyIcon) {
                    m_notifyIcon.IconVisible = false;
                    m_notifyIcon.Dispose();
                    m_notifyIcon = null;
                }
                if (null != m_viewer) {
                    m_viewer.Dispose();
                    m_viewer = null;
                }
                if (null != m_semaphore) {
                    m_semaphore.Close();
                    m_semaphore = null;
                }
                if (null != m_form) {
                    m_form.Dispose();
                    m_form = null;
                }
            }
            base.Dispose(disposing);
        }

        internal bool HasService {
            get {
                return m_hasService;
            }
        }

        internal ISynchronizeInvoke ISynchronizeInvoke {
            get {
                return this.m_synchronizeInvoke;
            }
        }

        internal virtual bool IsClient {
            get {
                return false;
            }
        }

        protected NotificationAreaIcon NotificationAreaIcon {
            get {
                return this.m_notifyIcon;
            }
        }

        /// <summary>
        /// Reads the viewer reference under m_lock. The viewer can become null at any time once it
        /// is disposed.
        /// </summary>
        internal QueueViewer QueueViewer {
            get {
                QueueViewer viewer;
                lock (m_lock) {
                    viewer = m_viewer;
                }
                return viewer;
            }
        }

        /// <summary>
        /// Getter and setter both lock m_lock, so background requests and UI code see one
        /// consistent service object.
        /// </summary>
        protected ServiceObject ServiceObject {
            get {
                ServiceObject so;
                lock (m_lock) {
                    so = m_serviceObject;
                }
                return so;
            }
            set {
                lock (m_lock) {
                    m_serviceObject = value;
                }
            }
        }

        internal ConnectionStatus Status {
            get {
                ConnectionStatus status;
                lock (m_lock) {
                    status = m_status;
                }
                return status;
            }
            set {
                lock (m_lock) {
                    m_status = value;
                }
            }
        }

        internal string ConnectionError {
            get {
                string err;
                lock (m_lock) {
                    err = m_connectionError;
                }
                return err;
            }
            set {
                lock (m_lock) {
                    m_connectionError = value;
                }
            }
        }

        /// <summary>
        /// Runs the dialog on the UI thread and blocks the caller until it closes. m_modalStatus is
        /// 2 when the parent's top-level window is the viewer, 1 for any other or no parent, and
        /// back to 0 afterwards. A disposed parent is replaced by no owner.
        /// </summary>
        internal void ShowExceptionMessage(Control parent, Exception ex) {
            m_synchronizeInvoke.Invoke(new EventHandler((sender, e) => {
                m_modalStatus = (null != parent && !parent.IsDisposed && Object.ReferenceEquals(parent.TopLevelControl, m_viewer)) ? 2 : 1;
                UiUtilities.ShowExceptionMessage(null != parent && !parent.IsDisposed ? parent : null, ex);
                m_modalStatus = 0;
            }),
            new object[] { this, EventArgs.Empty });
        }

        internal bool IsInModal {
            get {
                return 0 != m_modalStatus;
            }
        }

        internal bool ModalParentIsQueueViewer {
            get {
                return 2 == m_modalStatus;
            }
        }

        internal void SetToolState(ToolStripItemCollection items) {
            foreach (ToolStripItem item in items)
                this.SetToolState(item);
        }

        /// <summary>
        /// The tool id comes from the item's Tag. Items without a Tag are Unknown and keep their
        /// current Enabled state. Ids not listed here are disabled. Connect is enabled only while
        /// the status is Idle or Error, so a connect cannot start twice.
        /// </summary>
        internal void SetToolState(ToolStripItem item) {
            var toolId = AppContextBase.GetToolId(item);
            switch (toolId) {
                case ToolId.Viewer_Open:
                    item.Enabled = true;
                    break;
                case ToolId.Exit:
                    item.Enabled = !this.IsClient;
                    break;
                case ToolId.Service_Start:
                    item.Enabled = this.CanStartService;
                    break;
                case ToolId.Service_Stop:
                    item.Enabled = this.CanStopService;
                    break;
                case ToolId.Service_Connect:
                    var status = this.Status;
                    item.Enabled = status == ConnectionStatus.Error || status == ConnectionStatus.Idle;
                    break;
                case ToolId.Unknown:
                    break;
                default:
                    item.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Viewer_Open acts directly. Start and Stop build a request that the last step of the
        /// method starts. Connect and Exit start their own work and leave msg null at that point.
        /// </summary>
        internal void ExecuteTool(ToolId toolId, Control parent) {
            using (new Agilent.MassMelvavelmetry.Icpms.ShowWaitCursor(parent)) {
                AppContextBase.ReqMsgBase msg = null;
                switch (toolId) {
                    case ToolId.Viewer_Open:
                        this.OpenViewer(parent);
                        break;
                    case ToolId.Service_Start:
                        msg = new ReqMsgStartService(this, parent);
                        break;
                    case ToolId.Service_Stop:
                        msg = new ReqMsgStopService(this, parent);
                        break;
                    case ToolId.Service_Connect:
                        msg = new ReqMsgConnect(this, false, parent);
                        // ReqMsgConnect.AsyncCallback reads the request from AsyncState, so msg
                        // must be passed as the state argument below.
                        AsyncCallback callback = (result) => {
                            ReqMsgConnect.AsyncCallback(result);
                            QueueViewer viewer = this.QueueViewer;
                            if (null != viewer)  // Refresh viewer content
                                viewer.UpdateList();
                        };
                        msg.BeginProcess(callback, msg);
                        // Cleared so the common BeginProcess after the switch does not start the
                        // connect a second time.
                        msg = null; // Current message is handled                        
                        break;
                    case ToolId.Exit:
                        // This lambda runs later on the UI thread. The msg it assigns is therefore
                        // still null when the check after the switch runs.
                        EventHandler eh = (sender, e) => {
                            msg = new ReqMsgExit(this);
                            msg.BeginProcess();
                        };
                        this.ISynchronizeInvoke.BeginInvoke(eh, new object[] { this, EventArgs.Empty });  // Let this menu item's "on click" processing unwind before proceeding
                        break;
                }
                if (null != msg)
                    msg.BeginProcess();
            }
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here. A Tag that names no ToolId member throws
        /// ArgumentException.
        /// </summary>
        internal static ToolId GetToolId(ToolStripItem item) {
            string toolID = item.Tag as string;
            if (String.IsNullOrEmpty(toolID))
                return ToolId.Unknown;
            return (ToolId)Enum.Parse(typeof(ToolId), toolID);
        }

        /// <summary>
        /// Returns an empty array when no service object exists. The object is read under the lock,
        /// but queried outside it.
        /// </summary>
        internal virtual IEnumerable<QueuedTaskInformation> GetTaskInformation() {
            IEnumerable<QueuedTaskInformation> info = new QueuedTaskInformation[0];
            ServiceObject so;
            lock (m_lock) {
                so = this.m_serviceObject;
            }
            if (null != so)
                info = so.GetTaskInformation();
            return info;
        }

        /// <summary>
        /// Runs on the UI thread through a blocking Invoke. It creates the viewer only once and
        /// reuses it on later calls. The returned reference is read after the Invoke completes.
        /// </summary>
        internal Form OpenViewer(Control parent) {
            this.m_synchronizeInvoke.Invoke(new EventHandler((sender, e) => {
                if (this.m_viewer == null) {
                    lock (m_lock) {
                        this.m_viewer = new QueueViewer();
                        m_viewer.Disposed += new EventHandler(OnViewerDisposed);
                        this.m_viewer.AppContext = this;
                    }
                }
                this.m_viewer.RestoreWindowState();
                this.m_viewer.Show();
                this.m_viewer.Activate();
                this.m_viewer.Update();
                this.m_viewer.UpdateList();
            }), new object[] { this, EventArgs.Empty });
            return this.m_viewer;
        }

        /// <summary>
        /// Clears the stored viewer so the next OpenViewer creates a new one. Without a service,
        /// closing the viewer is how the application exits.
        /// </summary>
        private void OnViewerDisposed(object sender, EventArgs e) {
            lock (m_lock) {
                this.m_viewer = null;
            }
            if (!this.m_hasService) {
                ReqMsgExit msg = new ReqMsgExit(this);
                msg.BeginProcess();
            }
        }

        /// <summary>
        /// Deletes each task on its own call with a one-element array, together with its report
        /// file and the matching qc file. Example: a report path ending X.report.xml also deletes
        /// X.qc.xml in the same folder. The first failure stops the loop, so later tasks stay
        /// queued. Queued-task and IO failures are shown to the user; others are rethrown.
        /// </summary>
        internal virtual void DeleteTasks(IEnumerable<QueuedTaskInformation> tasks, Control parentControl) {
            if (ts.TraceInfo) Trace.WriteLine("DeleteTasks", CatEnter);
            try {
                var so = this.ServiceObject;
                if (null != so) {
                    var all = new List<QueuedTaskInformation>();
                    foreach (var info in tasks) {
                        all.Add(info);
                        // The report path is read from the task's XML file before the service
                        // deletes the task.
                        var reportFilePath = this.TempBatchFile(info);
                        so.DeleteTasks(all.ToArray());
                        if (!string.IsNullOrEmpty(reportFilePath)) {
                            System.IO.File.Delete(reportFilePath);
                            var file = System.IO.Path.GetFileName(reportFilePath);
                            var pathDir = System.IO.Path.GetDirectoryName(reportFilePath);
                            var deleteFiles = System.IO.Path.Combine(pathDir, file.Replace(".report.xml",".qc.xml"));
                            System.IO.File.Delete(deleteFiles);
                        }
                        all.Clear();
                    }
                    if (m_viewer != null)
                        m_viewer.UpdateList();
                }
            } catch (QueuedTaskException ex) {
                if (ts.TraceError) Trace.WriteLine(ex, CatError);
                this.ShowExceptionMessage(parentControl, ex);
            } catch (System.IO.IOException ex) {
                if (ts.TraceError) Trace.WriteLine(ex, CatError);
                this.ShowExceptionMessage(parentControl, ex);
            } catch (Exception ex) {
                if (ts.TraceError) Trace.WriteLine(ex, CatError);
                throw;
            } finally {
                if (ts.TraceInfo) Trace.WriteLine("DeleteTasks", CatFinish);
            }
        }

        /// <summary>
        /// Scans the whole task file. Each Task element whose type contains ReportGraphicsTask sets
        /// the result, so the last match wins. The path is BatchFolder, then the quantitative
        /// results directory, then BatchFile. It returns an empty string when nothing matches. A
        /// missing BatchFolder or BatchFile attribute makes Path.Combine throw
        /// ArgumentNullException.
        /// </summary>
        internal string TempBatchFile(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging.QueuedTaskInformation info) {
            string reportFilePath = string.Empty;
            string filePath = info.Path;
            using (XmlTextReader xmlReader = new XmlTextReader(filePath)) {
                // With no resolver, the reader fetches no external DTDs or entities referenced by
                // the task file.
                xmlReader.XmlResolver = null;
                while (xmlReader.Read()) {
                    if (xmlReader.LocalName.Equals("Task")) {
                        string type = xmlReader.GetAttribute("type");
                        if (null != type && type.Contains("ReportGraphicsTask")) {
                            string folder = xmlReader.GetAttribute("BatchFolder");
                            string quantResult = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.BatchDataSet.QuantResultsDir;
                            string cFolder = System.IO.Path.Combine(folder, quantResult);
                            string batchFile = xmlReader.GetAttribute("BatchFile");
                            reportFilePath = System.IO.Path.Combine(cFolder, batchFile);
                        }
                    }
                }
            }
            return reportFilePath;
        }

        /// <summary>
        /// For each task, first deletes the report output folder and everything under it, if the
        /// folder exists. It then retries that one task. The same stop-on-first-failure and error
        /// handling apply as in DeleteTasks.
        /// </summary>
        internal virtual void RetryTasks(IEnumerable<QueuedTaskInformation> tasks, Control parentControl) {
            if (ts.TraceInfo) Trace.WriteLine("RetryTasks", CatEnter);
            try {
                var so = this.ServiceObject;
                if (null != so) {
                    var all = new List<QueuedTaskInformation>();
                    foreach (var info in tasks) {
                        all.Add(info);
                        string retryres = ReportDataOutputFolder(info);
                        if (!string.IsNullOrEmpty(retryres) && System.IO.Directory.Exists(retryres)) {
                            System.IO.Directory.Delete(retryres,true);                               
                        }
                        so.RetryTasks(all.ToArray());
                        all.Clear();
                    }
                    if (m_viewer != null)
                        m_viewer.UpdateList();
                }
            } catch (QueuedTaskException ex) {
                if (ts.TraceError) Trace.WriteLine(ex, CatError);
                this.ShowExceptionMessage(parentControl, ex);
            } catch (System.IO.IOException ex) {
                if (ts.TraceError) Trace.WriteLine(ex, CatError);
                this.ShowExceptionMessage(parentControl, ex);
            } catch (Exception ex) {
                if (ts.TraceError) Trace.WriteLine(ex, CatError);
                throw;
            } finally {
                if (ts.TraceInfo) Trace.WriteLine("RetryTasks", CatFinish);
            }
        }

        /// <summary>
        /// Returns the OutputPath attribute of the last Task element whose type contains
        /// ReportGraphicsTask. It returns an empty string when no such element exists, and null
        /// when the matching element has no OutputPath.
        /// </summary>
        internal string ReportDataOutputFolder(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging.QueuedTaskInformation info) {
            string reportOutputPath = string.Empty;
            string filePath = info.Path;
            using (XmlTextReader xmlReader = new XmlTextReader(filePath)) {
                xmlReader.XmlResolver = null;
                while (xmlReader.Read()) {
                    if (xmlReader.LocalName.Equals("Task")) {
                        string type = xmlReader.GetAttribute("type");
                        if (null != type && type.Contains("ReportGraphicsTask")) {
                            reportOutputPath = xmlReader.GetAttribute("OutputPath");
                        }
                    }
                }
            }
            return reportOutputPath;
        }

        /// <summary>
        /// Probes the semaphore without waiting. If the permit is free it is taken and given back
        /// at once, and the result is false; true means a request is running. It throws if called
        /// after Dispose, because the semaphore is then null.
        /// </summary>
        protected bool Processing {
            get {
                if (this.m_semaphore.WaitOne(0, false)) {
                    this.m_semaphore.Release();
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Guards m_viewer, m_serviceObject, m_status and m_connectionError.
        /// </summary>
        private object m_lock;
        private Control m_synchronizeInvoke;
        private bool m_hasService;
        private ServiceObject m_serviceObject;
        private MainForm m_form;
        private NotificationAreaIcon m_notifyIcon;
        private QueueViewer m_viewer;
        /// <summary>
        /// 0 when no error dialog is open, 1 for a dialog with another owner or none, 2 for one
        /// owned by the viewer.
        /// </summary>
        private int m_modalStatus;
        private System.Threading.Semaphore m_semaphore;
        private ConnectionStatus m_status;
        private string m_connectionError;
        #endregion
    }
}
