using System;
using System.Collections.Generic;
using System.Text;
using System.ServiceProcess;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Runtime.Remoting;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging;
using System.Globalization;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging
{
    /// <summary>
    /// <para>Provides a managed Windows service for executing the contents of queued task XML files.</para>
    /// </summary>
    /// <remarks>
    /// <para>@'ServiceObject' provides a managed Windows service for executing the contents of queued task
    /// XML files, and also provides methods for managing the execution of queued task XML files directly.</para>
    /// <para>For example, to start processing tasks in the queue directory, call <see cref="ServiceObject.UserStart"/>.
    /// To stop processing tasks in the queue directory, call <see cref="ServiceObject.UserStop"/>.  Calling
    /// <see cref="ServiceObject.GetTaskInformation"/> returns information about tasks in the queue directory and
    /// tasks that are being processed.  To delete tasks, call <see cref="ServiceObject.DeleteTasks"/>.  To retry
    /// tasks that resulted in error, call <see cref="ServiceObject.RetryTasks"/>.  Use (the default empty constructor)
    /// to create a local instance of <see cref="ServiceObject"/>, and use <see cref="ServiceObject.ConnectToServer"/>
    /// to connect to a remote copy of <see cref="ServiceObject"/>.</para>
    /// <para>In addition, @'ServiceObject' is marshaled by reference.</para>
    /// </remarks>
    public sealed class ServiceObject : ServiceBase, IQueuedTaskEventSink
    {
        private static readonly string MutexName = typeof (ServiceObject).ToString();
        private const string ServerObjectUri = "ServiceObject.rem";

        internal class DateTimeTrace : TextWriterTraceListener
        {
            internal DateTimeTrace(string fname) : base(fname)
            {
            }

            public override void WriteLine(String str)
            {
                // Each line is stamped with the local time. Flush runs after every write, so the
                // log stays complete if the process dies.
                base.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0} {1}", DateTime.Now, str));
                Flush();
            }
        }

        // logging
        private const string CatBase = "ServiceObject";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        private static bool m_configureServer;
        private static bool m_configureClient;

        private object m_lock = new object();
        private QueuedTaskWatchPathController m_controller;
        private FileMessagingLog m_log;
        private List<IQueuedTaskEventSink> m_eventSinkList;
        private Mutex m_mutex;
        private bool m_locked;

        /// <summary>
        /// <para>Initializes a new instance of the ServiceObject class.</para>
        /// </summary>
        public ServiceObject()
        {
            InitializeComponent();
            m_log = new FileMessagingLog();
            m_eventSinkList = new List<IQueuedTaskEventSink>();
            m_mutex = new Mutex(false, MutexName);
        }

        /// <summary>
        /// <para>Gets a value which indicates whether an application lock
        /// has been acquired on this service.</para>
        /// </summary>
        /// <value>A value which indicates whether an application lock
        /// has been acquired on this service.</value>
        public static bool IsLocked
        {
            get
            {
                using (Mutex m = new Mutex(false, MutexName))
                {
                    // Waiting only 1 ms probes the named mutex without blocking. Acquiring it here
                    // means no other holder exists, so it is released at once and the service
                    // counts as unlocked.
                    if (m.WaitOne(1, false))
                    {
                        m.ReleaseMutex();
                        return false;
                    }
                    else
                    {
                        // A timeout means another instance, in this or another process, holds the
                        // mutex created under the same name.
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// <para>Places an application lock on the service.</para>
        /// </summary>
        /// <exception cref="QueuedTaskException">An application lock exists.</exception>
        public void Lock()
        {
            // The mutex is created unowned in the constructor, so Lock is what takes ownership.
            // The same thread can wait again on a mutex it already owns, so a second Lock from the
            // owning thread succeeds instead of throwing.
            if (!m_mutex.WaitOne(1, false))
            {
                throw new QueuedTaskException(Resources.ExpMsg_ServiceAlreadyRunning);
            }
            // _Start refuses to run unless this flag is set, and Dispose releases the mutex only
            // when it is set.
            m_locked = true;
        }

        /// <summary>
        /// <para>Gets a value which indicates whether the service
        /// is running.</para>
        /// </summary>
        /// <value>A value which indicates whether the service
        /// is running.</value>
        public bool IsRunning
        {
            get
            {
                bool result = false;
                lock (m_lock)
                {
                    result = (null != m_controller);
                }
                return result;
            }
        }

        /// <summary>
        /// <para>Registers or unregisters a <see cref="IQueuedTaskEventSink"/> to
        /// receive events that occur during the execution of a queued task.</para>
        /// </summary>
        /// <param name="sink"><see cref="IQueuedTaskEventSink"/> to register or unregister
        /// as an event recipient for queued tasks.</param>
        /// <param name="register">Indicates whether the sink should be registered (true) or
        /// unregistered (false) for receiving events about queued tasks.</param>
        public void EventSink(IQueuedTaskEventSink sink, bool register)
        {
            if (register)
            {
                // The list itself is not locked, and the same sink can be added more than once;
                // each copy then receives every event. Remove takes out only the first matching
                // copy.
                m_eventSinkList.Add(sink);
            }
            else
            {
                m_eventSinkList.Remove(sink);
            }
        }

        /// <summary>
        /// <para>Gets information about all of the tasks in the queue
        /// directory and all of the tasks currently being processed.</para>
        /// </summary>
        /// <returns>Returns information about all of the tasks in the queue
        /// directory and all of the tasks currently being processed.</returns>
        public QueuedTaskInformation[] GetTaskInformation()
        {
            List<QueuedTaskInformation> tasks = new List<QueuedTaskInformation>();

            Dictionary<string, QueuedTaskInformation> dictionary = new Dictionary<string, QueuedTaskInformation>();
            // The controller field is read here without taking m_lock. When the service is
            // stopped, only the queue directory is listed.
            if (m_controller != null)
            {
                // first, get all of the tasks which are being processed
                IEnumerable<QueuedTaskInformation> c = m_controller.GetProcessingTasks();
                foreach (QueuedTaskInformation info in c)
                {
                    // Paths are compared lower-cased with the invariant culture, so "A.xml" and
                    // "a.xml" count as the same task and the list holds no duplicates.
                    if (!dictionary.ContainsKey(info.Path.ToLower(CultureInfo.InvariantCulture)))
                    {
                        tasks.Add(info);
                        dictionary.Add(info.Path.ToLower(CultureInfo.InvariantCulture), info);
                    }
                }
            }

            // get the rest of the tasks in the queue directory
            IEnumerable<QueuedTaskInformation> b = QueuedTaskWatchPathController.GetQueueTasks(QueuedTaskWatchPathController.WatchDirectory, QueuedTaskWatchPathController.QueueDirectory);
            // A task listed under processing is skipped here, so a file that appears in both sets
            // is reported once, with its processing entry.
            foreach (QueuedTaskInformation info in b)
            {
                if (!dictionary.ContainsKey(info.Path.ToLower(CultureInfo.InvariantCulture)))
                {
                    tasks.Add(info);
                    dictionary.Add(info.Path.ToLower(CultureInfo.InvariantCulture), info);
                }
            }
            return tasks.ToArray();
        }

        private void _Start()
        {
            // Starting is only allowed after Lock has succeeded, so only the instance holding the
            // named mutex can run a controller.
            if (!m_locked)
            {
                throw new InvalidOperationException(Resources.ExpMsg_ServiceIsNotLocked);
            }
            lock (m_lock)
            {
                if (m_controller != null)
                {
                    throw new QueuedTaskException(Resources.ExpMsg_ServiceAlreadyRunning);
                }

                // create a QueuedTaskWatchPathController for the watch
                // and queue directories in the appSettings section
                // of the configuration file
                QueuedTaskWatchPathController controller = new QueuedTaskWatchPathController();
                // The log is assigned before Start so that anything the controller writes while
                // starting goes to this service's log.
                controller.Log = m_log;

                // start the controller
                controller.EventSink(this, true);
                // The service registers itself as a sink before Start, so no task start or finish
                // event can be raised before there is a listener to forward it.
                try
                {
                    controller.Start();
                }
                catch
                {
                    controller.EventSink(this, false);
                    controller.Dispose();
                    throw;
                }
                m_controller = controller;
            }
        }

        private void _Stop()
        {
            // shut down the controller if it exists
            lock (m_lock)
            {
                if (m_controller == null)
                {
                    throw new QueuedTaskException(Resources.ExpMsg_ServiceNotRunning);
                }
                Trace.WriteLineIf(TraceSwitches.TraceVerbose, "Stopping service controller", CatVerbose);
                // The controller is stopped before it is unregistered and disposed, so a task
                // finishing during shutdown still reaches the sinks. Setting the field to null
                // afterwards is what makes IsRunning report false.
                m_controller.Stop();
                m_controller.EventSink(this, false);
                m_controller.Dispose();
                m_controller = null;
            }
        }

        /// <summary>
        /// <para>Starts processing the files in the queue directory.</para>
        /// </summary>
        public void UserStart()
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, "Enter - UserStart", CatEnter);
            try
            {
                _Start();
            }
            finally
            {
                Trace.WriteLineIf(TraceSwitches.TraceInfo, "Finish - UserStart", CatFinish);
            }
        }

        /// <summary>
        /// <para>Stops processing the files in the queue directory.</para>
        /// </summary>
        public void UserStop()
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, "Enter - UserStop", CatEnter);
            try
            {
                _Stop();
            }
            finally
            {
                Trace.WriteLineIf(TraceSwitches.TraceInfo, "Finish - UserStop", CatFinish);
            }
        }

        /// <summary>
        /// <para>Provides service start behavior as specified by <see cref="ServiceBase"/>.</para>
        /// </summary>
        protected override void OnStart(String[] args)
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, "Enter - OnStart", CatEnter);
            try
            {
                // start event log
                Trace.WriteLineIf(TraceSwitches.TraceVerbose, "Starting event log", CatVerbose);
                // The event log is opened before the controller starts, and OnStop closes it only
                // after the controller has stopped.
                m_log.StartEventLog("File Messaging Service");

                // create start service controller
                Trace.WriteLineIf(TraceSwitches.TraceVerbose, "Starting service controller", CatVerbose);
                _Start();
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown, so the Service Control Manager still
                // sees the start fail.
                Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(TraceSwitches.TraceInfo, "Finish - OnStart", CatFinish);
            }
        }

        /// <summary>
        /// <para>Provides service stop behavior as specified by <see cref="ServiceBase"/>.</para>
        /// </summary>
        protected override void OnStop()
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, "Enter - OnStop", CatEnter);
            try
            {
                // When _Stop throws, for example because the service was never running, the event
                // log is left open.
                _Stop();

                Trace.WriteLineIf(TraceSwitches.TraceVerbose, "Closing event log", CatVerbose);
                m_log.CloseEventLog();
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(TraceSwitches.TraceInfo, "Finish - OnStop", CatFinish);
            }
        }

        #region IQueuedTaskEventSink Members

        void IQueuedTaskEventSink.OnTaskStart(QueuedTaskInformation info)
        {
            // Events go to the sinks in the order they registered. An exception thrown by one sink
            // stops delivery to the sinks after it.
            for (int i = 0; i < m_eventSinkList.Count; i++)
            {
                m_eventSinkList[i].OnTaskStart(info);
            }
        }

        void IQueuedTaskEventSink.OnTaskFinish(QueuedTaskInformation info, Exception e)
        {
            for (int i = 0; i < m_eventSinkList.Count; i++)
            {
                m_eventSinkList[i].OnTaskFinish(info, e);
            }
        }

        #endregion

        /// <summary>
        /// <para>Registers and creates a server instance of <see cref="ServiceObject"/>.</para>
        /// </summary>
        /// <returns>A server instance of <see cref="ServiceObject"/>.</returns>
        public static ServiceObject CreateServer()
        {
            // The remoting config file sits next to the assembly, named after it. For example,
            // C:\x\Svc.dll gives C:\x\Svc.dll.server.config.
            StringBuilder b = new StringBuilder(typeof (ServiceObject).Assembly.Location);
            b.Append(@".server.config");
            // RemotingConfiguration.Configure is called at most once per process for each role.
            // The flag is not synchronized.
            if (!m_configureServer)
            {
                RemotingConfiguration.Configure(b.ToString(), false);
                m_configureServer = true;
            }

            string objUri = null;
            WellKnownServiceTypeEntry[] entries = RemotingConfiguration.GetRegisteredWellKnownServiceTypes();
            if (entries != null)
            {
                foreach (WellKnownServiceTypeEntry entry in entries)
                {
                    // The first well-known entry for this type supplies the URI. When there is
                    // none, the object is published under ServerObjectUri.
                    if (typeof(ServiceObject) == entry.ObjectType)
                    {
                        objUri = entry.ObjectUri;
                        break;
                    }
                }
            }

            // create service
            ServiceObject server = new ServiceObject();
            // Mono publishes a configured well-known entry as an object of its own at once, so
            // Marshal cannot take that URI there; the shipped server configuration names no entry.
            RemotingServices.Marshal(server, objUri ?? ServerObjectUri);
            return server;
        }

        /// <summary>
        /// <para>No lease: the published service lives until it is disconnected, as the zero lease
        /// time that its hosts set means. Mono takes that zero for a lease that ends at the lease
        /// manager's first check, 10 s on, after which clients found no service.</para>
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// <para>Connects to an instance of <see cref="ServiceObject"/> created
        /// using <see cref="ServiceObject.CreateServer"/>.</para>
        /// </summary>
        /// <returns>A local instance of <see cref="ServiceObject"/> connected to
        /// a remote server.</returns>
        public static ServiceObject ConnectToServer()
        {
            StringBuilder b = new StringBuilder(typeof(ServiceObject).Assembly.Location);
            b.Append(@".client.config");
            if (!m_configureClient)
            {
                RemotingConfiguration.Configure(b.ToString(), false);
                m_configureClient = true;
            }
            // After the client configuration has been applied, remoting can supply a proxy to the
            // server for this new instance.
            return new ServiceObject();
        }

        /// <summary>
        /// <para>Deletes queued tasks.</para>
        /// </summary>
        /// <param name="tasks">Queued tasks to delete.</param>
        public void DeleteTasks(IEnumerable<QueuedTaskInformation> tasks)
        {
            // make sure nothing is being processed
            Dictionary<string, QueuedTaskInformation> dictionary = new Dictionary<string, QueuedTaskInformation>();
            QueuedTaskWatchPathController c;
            lock (m_lock)
            {
                // The controller is copied out under the lock, so processing can begin or end
                // after the snapshot is taken.
                c = m_controller;
            }
            if (c != null)
            {
                IEnumerable<QueuedTaskInformation> e = c.GetProcessingTasks();
                if (e != null)
                {
                    foreach (QueuedTaskInformation info in e)
                    {
                        // Add throws when two processing tasks have paths that differ only in
                        // case.
                        dictionary.Add(info.Path.ToLower(CultureInfo.InvariantCulture), info);
                    }
                }
            }

            if (tasks != null)
            {
                foreach (QueuedTaskInformation info in tasks)
                {
                    // Tasks are handled one by one, so a failure part way through leaves the
                    // earlier files already deleted.
                    if (dictionary.ContainsKey(info.Path.ToLower(CultureInfo.InvariantCulture)))
                    {
                        throw new QueuedTaskException(String.Format(CultureInfo.CurrentUICulture, Resources.ExpMsg_TaskIsBeingProcessed, info.Name));
                    }
                    // Only files under the watch or queue directory may be deleted, so a path
                    // passed in by a client cannot remove arbitrary files.
                    if (!IsTaskPath(info.Path))
                    {
                        throw new QueuedTaskException(String.Format(CultureInfo.InvariantCulture, "The task '{0}' is not located in the watch or queue directory.", info.Name));
                    }
                    File.Delete(info.Path);
                }
            }
        }

        /// <summary>
        /// <para>Retries queued tasks.</para>
        /// </summary>
        /// <param name="tasks">Queued tasks to retry.</param>
        public void RetryTasks(IEnumerable<QueuedTaskInformation> tasks)
        {
            // make sure nothing is being processed
            Dictionary<string, QueuedTaskInformation> dictionary = new Dictionary<string, QueuedTaskInformation>();
            QueuedTaskWatchPathController c;
            lock (m_lock)
            {
                c = m_controller;
            }
            if (c != null)
            {
                IEnumerable<QueuedTaskInformation> d = c.GetProcessingTasks();
                if (d != null)
                {
                    foreach (QueuedTaskInformation info in d)
                    {
                        dictionary.Add(info.Path.ToLower(CultureInfo.InvariantCulture), info);
                    }
                }
            }

            if (tasks != null)
            {
                foreach (QueuedTaskInformation info in tasks)
                {
                    if (dictionary.ContainsKey(info.Path.ToLower(CultureInfo.InvariantCulture)))
                    {
                        throw new QueuedTaskException(String.Format(CultureInfo.CurrentUICulture, Resources.ExpMsg_TaskIsBeingProcessed, info.Name));
                    }

                    if (!IsTaskPath(info.Path))
                    {
                        throw new QueuedTaskException(String.Format(CultureInfo.InvariantCulture, "The task '{0}' is not located in the watch or queue directory.", info.Name));
                    }

                    // WatchPathEntry.FileLockObject is held while the file is renamed, so the
                    // rename does not overlap other code that takes the same lock.
                    lock (WatchPathEntry.FileLockObject)
                    {
                        string fileName = Path.GetFileNameWithoutExtension(info.Path);
                        // The retried file is moved into the watch directory under its base name
                        // with a ".waiting" extension. For example, Q\job.error becomes
                        // W\job.waiting. File.Move throws when that target already exists.
                        string newPath = Path.Combine(QueuedTaskWatchPathController.WatchDirectory, fileName + ".waiting");
                        File.Move(info.Path, newPath);
                    }
                }
            }
        }

        private static bool IsTaskPath(string path)
        {
            return IsInDirectory(path, QueuedTaskWatchPathController.WatchDirectory)
                || IsInDirectory(path, QueuedTaskWatchPathController.QueueDirectory);
        }

        private static bool IsInDirectory(string path, string directory)
        {
            if (String.IsNullOrEmpty(path))
            {
                return false;
            }
            // An empty directory setting falls back to the current working directory.
            string baseDir = String.IsNullOrEmpty(directory) ? Environment.CurrentDirectory : Path.GetFullPath(directory);
            // A single trailing separator is forced onto the base directory, so C:\q does not
            // match C:\queue2\x.
            baseDir = baseDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." segments, so a path such as W\..\other\f is judged by
            // where it really points.
            string fullPath = Path.GetFullPath(path);
            // The prefix comparison ignores case, which matches Windows file-name rules.
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// <para>Sets up the logger.</para>
        /// </summary>
        /// <param name="configSetting">Logger configuration setting.</param>
        public static void SetupLogTraceListener(string configSetting)
        {
            if (String.IsNullOrEmpty(configSetting))
            {
                return;
            }

            StringBuilder b = new StringBuilder();
            // The setting is used as a format string with the current time as argument {0}. For
            // example, "logs\fm{0:yyyyMMdd}.log" gives a new file name each day.
            b.AppendFormat(configSetting, DateTime.Now);
            string path = QueuedTaskConfiguration.GetFullPathName(b.ToString());
            // The log folder is created when it does not exist, because TextWriterTraceListener
            // will not create directories.
            if (!System.IO.Directory.Exists(Path.GetDirectoryName(path)))
            {
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(path));
            }
            DateTimeTrace listener = new DateTimeTrace(path);
            listener.Name = @"QueuedTaskTraceListener";
            System.Diagnostics.Trace.Listeners.Add(listener);
        }

        /// <summary>
        /// <para>Cleans up unmanaged and managed resources.</para>
        /// </summary>
        /// <param name="disposing">Indicates whether the service should dispose
        /// of managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The controller is disposed here without calling Stop.
                if (m_controller != null)
                {
                    m_controller.EventSink(this, false);
                    m_controller.Dispose();
                    m_controller = null;
                }

                if (m_eventSinkList != null)
                {
                    m_eventSinkList.Clear();
                    m_eventSinkList = null;
                }

                // Only an instance that called Lock owns the mutex. ReleaseMutex must run on the
                // owning thread and before Close.
                if (m_locked)
                {
                    m_mutex.ReleaseMutex();
                    m_locked = false;
                }

                if (m_mutex != null)
                {
                    m_mutex.Close();
                    m_mutex = null;
                }

                if (m_log != null)
                {
                    m_log.Dispose();
                    m_log = null;
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components;

        private void InitializeComponent()
        {
            this.ServiceName = "Agilent Quantitative Analysis File Messaging Service";
        }

        #endregion
    }

    internal sealed class TraceSwitches
    {
        private TraceSwitches()
        {
        }

        /// <summary>
        /// The trace level comes from the "FileMessaging" switch in the application configuration.
        /// When it is not configured, every level reads as off.
        /// </summary>
        private static TraceSwitch _ts = new TraceSwitch("FileMessaging", "FileMessaging");

        internal static bool TraceError
        {
            get { return _ts.TraceError; }
        }

        internal static bool TraceWarning
        {
            get { return _ts.TraceWarning; }
        }

        internal static bool TraceInfo
        {
            get { return _ts.TraceInfo; }
        }

        internal static bool TraceVerbose
        {
            get { return _ts.TraceVerbose; }
        }
    }
}
