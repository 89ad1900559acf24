/*
 * Runs queued tasks from one configured watch directory and reports their status. Start builds a
 * single QueuedTaskWatchEntry over the configured watch and queue directories and registers it
 * with a DirectoryWatcher on m_queue. It starts the base controller only when configfile exists.
 * While a task runs, the entry calls OnTaskStart and OnTaskFinish through its Controller property.
 * Each of these builds a QueuedTaskInformation snapshot and passes it to every registered
 * IQueuedTaskEventSink in registration order. GetProcessingTasks reports the entries m_queue is
 * processing, and the static GetQueueTasks lists task files by scanning the two directories.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

using System.Diagnostics;


using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging
{
    public class QueuedTaskWatchPathController : WatchPathController
    {
        private const string CatBase = "WatchPathServiceController";
        private const string CatEnter = "[ENTER] WatchPathServiceController";
        private const string CatFinish = "[FINISH] WatchPathServiceController";
        private const string CatError = "[ERROR] WatchPathServiceController";
        private const string CatVerbose = "[VERBOSE] WatchPathServiceController";



        QueuedTaskWatchEntry m_queudTaskEntry;
        /// <summary>
        /// Sinks in registration order; the same sink may appear more than once.
        /// </summary>
        List<IQueuedTaskEventSink> m_eventSinkList;

        public QueuedTaskWatchPathController()
        {
            m_eventSinkList = new List<IQueuedTaskEventSink>();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != m_eventSinkList)
                {
                    m_eventSinkList.Clear();
                }
                m_eventSinkList = null;
            }
            base.Dispose(disposing);
        }

        void LogError(string cat, string fmt, params object[] args)
        {            
            // Writes through the shared FileMessagingLog using this controller's m_log.
            FileMessagingLog.LogError(m_log, TraceSwitches.TraceError, cat, fmt, args);
        }

        static void LogVerbose(string cat, string fmt, params object[] args)
        {
            // The message is formatted, with the invariant culture, only when verbose tracing is
            // on.
            if (TraceSwitches.TraceVerbose)
            {
                Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, fmt, args), cat);
            }
        }

        /// <summary>
        /// Registering adds the sink even if it is already present, so it would then be called
        /// twice. Unregistering removes only its first occurrence, and removing a sink that was
        /// never registered does nothing.
        /// </summary>
        public void EventSink(IQueuedTaskEventSink sink, bool register)
        {
            if (register)
            {
                m_eventSinkList.Add(sink);
                return;
            }
            m_eventSinkList.Remove(sink);
        }

        public QueuedTaskInformation[] GetProcessingTasks()
        {
            QueuedTaskInformation[] tasks = this._GetProcessingTasks();
            return tasks;
        }

        private QueuedTaskInformation[] _GetProcessingTasks()
        {
            List<QueuedTaskInformation> list = new List<QueuedTaskInformation>();
            WatchPathEntry[] entries = m_queue.GetProcessingEntries();
            // A null entry array gives an empty result rather than null; every entry is reported
            // as Processing on this machine.
            if (null != entries)
            {
                string host = Process.GetCurrentProcess().MachineName;
                foreach (WatchPathEntry entry in entries)
                {    
                    QueuedTaskInformation info = new QueuedTaskInformation(host, entry.queuefilename, QueuedTaskStatus.Processing);
                    list.Add(info);
                }
            }
            return list.ToArray();
        }


        static public string WatchDirectory
        {
            get { return QueuedTaskConfiguration.WatchDirectory; }
        }

        static public string QueueDirectory
        {
            get { return QueuedTaskConfiguration.QueueDirectory; }
        }

        static public QueuedTaskInformation[] GetQueueTasks(string watchpath, string queuedirectory)
        {
            QueuedTaskInformation[] tasks = _GetQueueTasks(watchpath, queuedirectory);
            return tasks;
        }

        static private QueuedTaskInformation[] _GetQueueTasks(string watchpath, string queuedirectory)
        {
            string machinename = Process.GetCurrentProcess().MachineName;
            List<QueuedTaskInformation> list = new List<QueuedTaskInformation>();
            string[] files = null;

            try
            {
                // An IOException while listing a directory is traced and that directory adds no
                // entries; other exceptions propagate.
                files = Directory.GetFiles(watchpath);
            }
            catch (IOException ex)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
            }
            if (null != files)
            {
                // Every file in the watch directory counts as Waiting, whatever its extension.
                foreach (string f in files)
                {
                    QueuedTaskInformation info = new QueuedTaskInformation(machinename, f, QueuedTaskStatus.Waiting);
                    list.Add(info);
                }
            }

            files = null;
            try
            {
                files = Directory.GetFiles(queuedirectory);
            }
            catch (IOException ex)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
            }
            if (null != files)
            {
                foreach (string f in files)
                {
                    // The extension is lower-cased with the invariant culture, so "Job.DONE" maps
                    // to Done. Files ending in .processing or .waiting, files with no extension
                    // and anything unrecognized all stay Unknown.
                    string extension = Path.GetExtension(f);
                    QueuedTaskStatus st = QueuedTaskStatus.Unknown;
                    if (!string.IsNullOrEmpty(extension))
                    {
                        extension = extension.ToLower(CultureInfo.InvariantCulture);

                        if (QueuedTaskWatchEntry.ExtCanceled == extension)
                        {
                            st = QueuedTaskStatus.Canceled;
                        }
                        else if (QueuedTaskWatchEntry.ExtDone == extension)
                        {
                            st = QueuedTaskStatus.Done;
                        }
                        else if (QueuedTaskWatchEntry.ExtError == extension)
                        {
                            st = QueuedTaskStatus.Error;
                        }
                        else if (QueuedTaskWatchEntry.ExtProcessing == extension)
                        {
                            st = QueuedTaskStatus.Unknown;
                        }
                    }
                    QueuedTaskInformation info = new QueuedTaskInformation(machinename, f, st);
                    list.Add(info);
                }
            }
            return list.ToArray();
        }

        #region WatchPathController

        public override void Start()
        {
            try
            {
                Trace.WriteLineIf(TraceSwitches.TraceVerbose, "Enter - Start", CatEnter);

                // The entry gets an empty filter and no subdirectories and shares this
                // controller's log. It also takes this controller as its Controller, so its task
                // callbacks come back here.
                m_queudTaskEntry = new QueuedTaskWatchEntry();

                m_queudTaskEntry.watchname = "Queued Task";

                m_queudTaskEntry.watchpath = WatchDirectory;
                m_queudTaskEntry.queuedirectory = QueueDirectory;
                m_queudTaskEntry.filter = string.Empty;
                m_queudTaskEntry.includesubdirectories = false;
                m_queudTaskEntry.Log = this.m_log;
                m_queudTaskEntry.Controller = this;

                LogVerbose(CatVerbose, "Watch Name={0}, Watch Path={1}, QueueDirectory={2}, Filter={3}, IncludeSubDirectories={4}",
                    m_queudTaskEntry.watchname, m_queudTaskEntry.watchpath, m_queudTaskEntry.queuedirectory, m_queudTaskEntry.filter, m_queudTaskEntry.includesubdirectories);

                // Both directories are created if missing before the watcher is attached.
                if (!Directory.Exists(m_queudTaskEntry.watchpath))
                {
                    Directory.CreateDirectory(m_queudTaskEntry.watchpath);
                }

                if (!Directory.Exists(m_queudTaskEntry.queuedirectory))
                {
                    Directory.CreateDirectory(m_queudTaskEntry.queuedirectory);
                }


                watcherList.Add(new DirectoryWatcher(m_queue, m_queudTaskEntry));

                // Without the config file only the queued-task watcher added above is registered
                // and base.Start is skipped.
                if (File.Exists(configfile))
                {
                    base.Start();
                }
            }
            catch (Exception ex)
            {                            
                // Failures are logged with their full text and rethrown to the caller.
                LogError(CatError, ex.ToString());
                throw;
            }
            finally
            {
                Trace.WriteLineIf(TraceSwitches.TraceVerbose, "Finish - Start", CatFinish);
            }
        }

        public override void Stop()
        {
            try
            {
                Trace.WriteLineIf(TraceSwitches.TraceVerbose, "Enter - Stop", CatEnter);
                base.Stop();
            }
            finally
            {
                Trace.WriteLineIf(TraceSwitches.TraceVerbose, "Finish - Stop", CatFinish);
            }
        }
        #endregion

        internal void OnTaskStart(QueuedTaskWatchEntry entry)
        {
            // The snapshot reads file security and times, so it is built only when at least one
            // sink is registered.
            if (0 < m_eventSinkList.Count)
            {
                // entry.queuefilename already has the .processing extension here, because the
                // entry renames the file before calling back.
                QueuedTaskInformation info = new QueuedTaskInformation(
                    Process.GetCurrentProcess().MachineName,
                    entry.queuefilename,
                    QueuedTaskStatus.Processing);

                for (int i = 0; i < m_eventSinkList.Count; i++)
                {
                    m_eventSinkList[i].OnTaskStart(info);
                }
            }
        }

        internal void OnTaskFinish(QueuedTaskWatchEntry entry, Exception ex)
        {
            if (0 < m_eventSinkList.Count)
            {
                // Status is Done when ex is null and Error otherwise, even for a cancellation
                // whose file was renamed to .canceled. On success the .done file already holds its
                // completion time, which the snapshot reads.
                QueuedTaskInformation info = new QueuedTaskInformation(
                    Process.GetCurrentProcess().MachineName,
                    entry.queuefilename,
                    (null == ex) ? QueuedTaskStatus.Done : QueuedTaskStatus.Error);

                for (int i = 0; i < m_eventSinkList.Count; i++)
                {
                    m_eventSinkList[i].OnTaskFinish(info, ex);
                }
            }
        }
    }
}
