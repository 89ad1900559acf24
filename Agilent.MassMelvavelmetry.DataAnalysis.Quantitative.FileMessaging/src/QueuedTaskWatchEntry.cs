/*
 * Runs one queued task file and records its progress in the file's extension inside the queue
 * directory: name.waiting is renamed to .processing, then to .done, .canceled or .error.
 * BeginProcess blocks its caller until the processing side has finished trying to take the task
 * locks, which it signals through m_evtLocked. The tasks run through
 * TaskQueue.ProcessTasksInSeparateDomain with a named cancel event. Abort sets that event, then
 * waits on m_evtDone until Process returns. The owning controller, when set, is told when a task
 * starts and finishes.
 */
using System;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Globalization;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging
{
    public class QueuedTaskWatchEntry : WatchPathEntry
    {
        private const string CatBase = "QueuedTaskWatchEntry";
        private const string CatError = "[ERROR] QueuedTaskWatchEntry";
        private const string CatEnter = "[ENTER] QueuedTaskWatchEntry";
        private const string CatFinish = "[FINISH] QueuedTaskWatchEntry";
        private const string CatVerbose = "[VERBOSE] QueuedTaskWatchEntry";
        private const string CatInfo = "[INFO] QueuedTaskWatchEntry";

        internal const string ExtWaiting = ".waiting";
        internal const string ExtProcessing = ".processing";
        internal const string ExtDone = ".done";
        internal const string ExtCanceled = ".canceled";
        internal const string ExtError = ".error";

        internal const string TraceListenerName = "QueuedTaskTraceListener";
        /// <summary>
        /// Unset until PrivateProcess finishes its lock attempt, whether or not it succeeded;
        /// BeginProcess waits on it and resets it afterwards.
        /// </summary>
        private ManualResetEvent m_evtLocked;
        /// <summary>
        /// Created signalled so Abort returns at once when nothing is running; Process clears it
        /// for the length of a run.
        /// </summary>
        private ManualResetEvent m_evtDone;
        private string m_cancelEventName;
        private EventWaitHandle m_evtCancel;
        QueuedTaskWatchPathController m_controller;

        private QueuedTasks m_tasks;

        public QueuedTaskWatchEntry()
        {
            m_evtLocked = new ManualResetEvent(false);
            m_evtDone = new ManualResetEvent(true);

            // A fresh GUID gives each entry its own system-wide event name; the name, not the
            // handle, is what is passed to the task runner.
            m_cancelEventName = Guid.NewGuid().ToString();
            m_evtCancel = new EventWaitHandle(false, EventResetMode.ManualReset, m_cancelEventName);
        }               

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (null != m_evtLocked)
                    {
                        m_evtLocked.Close();
                        m_evtLocked = null;
                    }

                    if (null != m_evtDone)
                    {
                        m_evtDone.Close();
                        m_evtDone = null;
                    }

                    if (null != m_evtCancel)
                    {
                        m_evtCancel.Close();
                        m_evtCancel = null;
                    }

                    // Only tasks already loaded through the Tasks property are disposed, each
                    // through a cast to IDisposable.
                    if (null != m_tasks)
                    {
                        foreach (IQueuedTask t in m_tasks.Tasks)
                        {
                            ((IDisposable)t).Dispose();
                        }
                        m_tasks = null;
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }


        public QueuedTaskWatchPathController Controller
        {
            get { return m_controller; }
            set { m_controller = value; }
        }

        

        public QueuedTasks Tasks
        {
            get
            {
                // Loaded lazily from the current queue file. An IOException or
                // UnauthorizedAccessException is traced and leaves m_tasks null, so the property
                // returns null and a later call tries again. Any other exception is rethrown.
                if (null == m_tasks)
                {
                    try
                    {
                        using (Stream strm = new FileStream(this.queuefilename, FileMode.Open, FileAccess.Read))
                        {
                            m_tasks = TaskQueue.LoadTasks(strm);
                        }
                    }
                    catch (IOException ex)
                    {
                        Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                        throw;
                    }
                }
                return m_tasks;
            }
        }

        protected override bool CanProcess()
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, "Enter - CanProcess", CatEnter);
            try
            {                
                // Reads lock names from the watch file, not the queue file, and only asks whether
                // those locks are free; the LockTasks object is disposed without locking anything.
                string[] lockNames = null;
                using (Stream s = new FileStream(watchfilename, FileMode.Open, FileAccess.Read))
                {
                    lockNames = TaskQueue.LoadTaskLockNames(s);
                }
                using (LockTasks tasklock = new LockTasks(lockNames))
                {
                    return tasklock.CanStart();
                }
            }
            finally
            {
                Trace.WriteLineIf(TraceSwitches.TraceInfo, "Finish - CanProcess", CatFinish);
            }
        }

        public override IAsyncResult BeginProcess(AsyncCallback callback, object asyncState)
        {
            IAsyncResult result = null;
            try
            {
                result = base.BeginProcess(callback, asyncState);
                if (null != result)
                {
                    m_evtLocked.WaitOne();
                }
            }
            finally
            {
                // Reset in finally so the next BeginProcess waits for its own run's lock attempt
                // instead of passing straight through.
                m_evtLocked.Reset();
            }

            return result;
        }

        /// <summary>
        /// Returns a bare file name, not a path: for a watch file "job.xml" it yields
        /// "job.waiting".
        /// </summary>
        protected override string GetQueuedFileName()
        {
            string baseFilename = Path.GetFileNameWithoutExtension(watchfilename);
            baseFilename += ExtWaiting;
            return baseFilename;
        }

        private void RenameQueueFile(string extension)
        {
            // Keeps the base name and swaps only the extension, so queue/job.waiting becomes
            // queue/job.processing.
            string fileName = Path.GetFileNameWithoutExtension(queuefilename);
            string newFileName = Path.Combine(queuedirectory, fileName + extension);
            Trace.WriteLineIf(TraceSwitches.TraceVerbose, String.Format(CultureInfo.InvariantCulture, "Renaming queue file {0} to {1}", queuefilename, newFileName), CatVerbose);
            lock (WatchPathEntry.FileLockObject)
            {
                File.Move(this.queuefilename, newFileName);
            }
            // Updated only after the move succeeds, so later renames, the completion-time write
            // and the controller's status snapshots all use the file's current name.
            queuefilename = newFileName;
        }

        private void RenameDone()
        {
            // The completion time is written while the file still has its old name and moves with
            // it, so the .done file carries the time that QueuedTaskInformation reads back.
            TaskQueue.WriteTaskCompletionTime(queuefilename, DateTime.Now);
            RenameQueueFile(ExtDone);
        }

        private void RenameError(Exception ex)
        {
            Exception outermost = ex;
            int count = 0;
            // Searches the inner-exception chain for a cancel signal; the counter stops after 101
            // exceptions so a cyclic or very deep chain cannot loop forever.
            while (null != ex)
            {
                if (ex is CancelSignalDetectedException)
                {
                    // A cancellation only renames the file to .canceled and writes no error log.
                    RenameQueueFile(ExtCanceled);
                    return;
                }
                ex = ex.InnerException;
                count++;
                if (100 < count)
                {
                    break;
                }
            }
            RenameQueueFile(ExtError);

            try
            {
                string dir = QueuedTaskConfiguration.LogDirectory;
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                // Named after the base name with ".error.log", e.g. job.error.log, holding the
                // time, the outermost exception's message and its full text.
                using (StreamWriter writer = new StreamWriter(Path.Combine(dir, Path.GetFileNameWithoutExtension(queuefilename) + ExtError + ".log")))
                {
                    writer.WriteLine(DateTime.Now);
                    writer.WriteLine(outermost.Message);
                    writer.WriteLine(outermost.ToString());
                    writer.Flush();
                }
            }
            catch (IOException logEx)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, logEx, CatError);
            }
            catch (UnauthorizedAccessException logEx)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, logEx, CatError);
            }
            catch (Exception logEx)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, logEx, CatError);
                throw;
            }
        }

        protected override void Process()
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, "Enter - Process", CatEnter);
            try
            {
                // Cleared before the run so Abort blocks until the finally below sets it again.
                m_evtDone.Reset();

                this.PrivateProcess();

                LogInfo(CatInfo, Resources.LogMsg_ProcessingDone, this.queuefilename);

            }
            catch (Exception ex)
            {
                // TargetInvocationException wrappers are peeled off only for the logged text; the
                // bare throw still rethrows the exception that was caught.
                while (ex is TargetInvocationException && null != ex.InnerException)
                {
                    ex = ex.InnerException;
                }
                LogError(CatError, Resources.LogMsg_ProcessingFailed, this.queuefilename, ex.ToString());
                throw;
            }
            finally
            {
                m_evtDone.Set();
                Trace.WriteLineIf(TraceSwitches.TraceInfo, "Finish - Process", CatFinish);               
            }
        }

        private void PrivateProcess()
        {
            LockTasks tasklock = null;
            try
            {
                // Lock names now come from the queue file, which still has the .waiting extension.
                // If reading or locking fails, the file is renamed to .error or .canceled and the
                // exception propagates. In that case the controller gets neither a start nor a
                // finish notice.
                try
                {
                    Trace.WriteLineIf(TraceSwitches.TraceVerbose, "Locking tasks...", CatVerbose);
                    using (Stream s = new FileStream(queuefilename, FileMode.Open, FileAccess.Read))
                    {
                        string[] lockNames = TaskQueue.LoadTaskLockNames(s);
                        tasklock = new LockTasks(lockNames);
                        tasklock.Lock();
                    }                    
                    Trace.WriteLineIf(TraceSwitches.TraceVerbose, "Locked.", CatVerbose);
                }
                catch(Exception ex)
                {
                    RenameError(ex);
                    throw;
                }
            }
            finally
            {
                // Set in finally so a caller blocked in BeginProcess is released whether locking
                // succeeded or failed.
                m_evtLocked.Set();
            }

            Exception error = null;
            try
            {
                try
                {
                    RenameQueueFile(ExtProcessing);
                    if (null != m_controller)
                    {
                        m_controller.OnTaskStart(this);
                    }                   

                    // Stays empty when task logging is off; otherwise it becomes
                    // LogDirectory/<base>.log, e.g. job.log.
                    string logFilename = string.Empty;
                    if (QueuedTaskConfiguration.WriteTaskLog)
                    {
                        string dir = QueuedTaskConfiguration.LogDirectory;
                        if (!Directory.Exists(dir))                        
                        {
                            Directory.CreateDirectory(dir);
                        }

                        logFilename = Path.GetFileNameWithoutExtension(queuefilename);
                        logFilename = Path.Combine(dir, logFilename);
                        logFilename += ".log";
                    }

                    TaskQueue.ProcessTasksInSeparateDomain(queuefilename, m_cancelEventName, logFilename);

                    RenameDone();
                }
                catch (Exception ex)
                {
                    // Recorded so OnTaskFinish in the finally block reports the failure; on
                    // success error stays null.
                    RenameError(ex);
                    error = ex;
                    throw;
                }                
            }
            finally
            {
                tasklock.Unlock();
                tasklock.Dispose();

                if (null != m_controller)
                {
                    m_controller.OnTaskFinish(this, error);
                }
            }
        }

        public override void Abort()
        {
            // Signals the cancel event shared by name with the running tasks, then blocks until
            // Process has finished; with no run in progress m_evtDone is already set and this
            // returns at once.
            m_evtCancel.Set();
            m_evtDone.WaitOne();
        }

        /// <summary>
        /// Copies watch settings, file names, log and controller; the new entry builds its own
        /// events and cancel name in its constructor and loads its tasks lazily.
        /// </summary>
        public override object Clone()
        {
            QueuedTaskWatchEntry entry = new QueuedTaskWatchEntry();
            entry.filter = this.filter;
            entry.includesubdirectories = this.includesubdirectories;
            entry.myqueuedirectory = this.myqueuedirectory;
            entry.mywatchpath = this.mywatchpath;
            entry.queuefilename = this.queuefilename;
            entry.type = this.type;
            entry.watchfilename = this.watchfilename;
            entry.watchname = this.watchname;
            entry.Log = this.Log;
            entry.m_controller = this.m_controller;

            return entry;
        }
    }
}
