using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging
{
    /// <summary>
    /// This class represents a watch path entry (file path, queue path, etc.).
    /// </summary>
    public abstract class WatchPathEntry : ICloneable, IDisposable
    {
        /// <summary>
        /// Clones this object.
        /// </summary>
        /// <returns>A clone.</returns>        
        public abstract object Clone();

        #region Logging categories

        private const String CatBase = "WatchPathEntry";
        private const String CatError = "[ERROR] " + CatBase;
        private const String CatEnter = "[ENTER] " + CatBase;
        private const String CatFinish = "[FINISH] " + CatBase;
        private const String CatVerbose = "[VERBOSE] " + CatBase;
        private const String CatInfo = "[INFO] " + CatBase;

        #endregion

        /// <summary>
        /// Represents object used to lock code protecting operation of FileSystemWatcher from threads 
        /// stomping on each other when processing large files on network
        /// </summary>
        internal static readonly object FileLockObject = new object();

        /// <summary>
        /// Constructs an instance of <see cref="WatchPathEntry"/>.
        /// </summary>
        public WatchPathEntry()
        {
        }
        /// <summary>
        /// Destructor.
        /// </summary>
        ~WatchPathEntry()
        {
            // Passes false, so overrides of Dispose(bool) must not touch managed objects when
            // disposing is false.
            Dispose(false);
        }
        /// <summary>
        /// Releases the resources of this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Releases the resources of this object.
        /// </summary>
        /// <param name="disposing"><c>True</c> is this object is being disposed; <c>False</c> if the object is being
        /// finalized.</param>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Gets or sets watch file name.        
        /// </summary>
        public String watchfilename;

        /// <summary>
        /// Gets or sets watch path (like queue, spectra, url, etc.).
        /// </summary>
        public String watchname;

        /// <summary>
        /// Stores the queue directory.
        /// </summary>
        protected String myqueuedirectory;

        /// <summary>
        /// Gets or sets full path of the queue file.
        /// </summary>
        public String queuefilename;

        /// <summary>
        /// Stores the watch path.
        /// </summary>
        protected String mywatchpath;

        /// <summary>
        /// Gets or sets location for which this watcher is active.
        /// </summary>
        public String watchpath
        {
            set
            {
                if (value != null)
                {
                    // A null value is ignored and the previous path is kept. A trailing directory
                    // separator is added when missing: "C:\data" becomes "C:\data\".
                    if (value.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.mywatchpath = value;
                    }
                    else
                    {
                        this.mywatchpath = value + Path.DirectorySeparatorChar;
                    }
                }
            }
            get
            {
                return this.mywatchpath;
            }
        }

        /// <summary>
        /// Gets or sets the directory the watched file is moved to.
        /// </summary>        
        public String queuedirectory
        {
            set
            {
                // Unlike watchpath, a null value throws here. The same trailing separator is
                // added.
                if (value.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    this.myqueuedirectory = value;
                }
                else
                {
                    this.myqueuedirectory = value + Path.DirectorySeparatorChar;
                }

            }
            get { return this.myqueuedirectory; }
        }

        /// <summary>
        /// A filter for file names to watch for.
        /// </summary>
        public String filter;

        /// <summary>
        /// Gets or sets whether to include sub directories or not.
        /// </summary>
        public Boolean includesubdirectories;


        /// <summary>
        /// Gets or sets type of queue to process (like computemsms queue, chromtask, etc.).
        /// </summary>
        public String type;

        /// <summary>
        /// Log file that will recorded be the watch file processing.
        /// </summary>
        private FileMessagingLog m_log;
        /// <summary>
        /// Stores event handler.
        /// </summary>
        private EventHandler m_processEventHandler;

        /// <summary>
        /// Processes this entry.
        /// </summary>
        protected abstract void Process();

        /// <summary>
        /// Begins the processing asynchronously.
        /// </summary>
        public virtual IAsyncResult BeginProcess(
            AsyncCallback callback, object asyncState)
        {
            try
            {
                IAsyncResult ar = null;
                // Returning null leaves the file where it is, and the queue retries the entry on
                // its next pass.
                if (this.CanProcess() == false)
                {
                    return null;
                }

                // Moving first takes the file out of the watch folder, so later scans of that
                // folder no longer list it.
                if (!this.MoveFile())
                {
                    Trace.WriteLineIf(TraceSwitches.TraceVerbose, "Couldn't move file.", CatVerbose);
                    return null;
                }
                // Kept so that EndProcess calls EndInvoke on the same delegate that began the
                // call.
                this.m_processEventHandler = new EventHandler(this.WorkerThread);
                // Runs WorkerThread on a thread-pool thread; asyncState comes back to the callback
                // as AsyncState.
                ar = this.m_processEventHandler.BeginInvoke(this, EventArgs.Empty, callback, asyncState);
                LogInfo(CatInfo, Properties.Resources.LogMsg_ProcessingStarted, this.queuefilename);
                return ar;
            }
            catch (IOException e)
            {
                //These types of Exceptions occur because the file is still being written.  
                Trace.WriteLineIf(TraceSwitches.TraceError, "IO Exception. Probably the file is still being written.", CatError);
                Trace.WriteLineIf(TraceSwitches.TraceError, e, CatError);
                // Rethrown so the queue keeps the entry for another attempt.
                throw;
            }
            catch (Exception e)
            {
                LogError(CatError, Properties.Resources.LogMsg_ProcessingStartFailed, this.queuefilename, e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Waits for the pending asynchronous processing to complete.
        /// </summary>
        /// <param name="result">The reference to the pending asynchronous request to finish.</param>
        public virtual void EndProcess(IAsyncResult result)
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, "Enter - EndProcess", CatEnter);
            try
            {
                // Rethrows any exception that Process threw on the worker thread.
                this.m_processEventHandler.EndInvoke(result);
            }
            catch (Exception e)
            {
                LogError(CatError, Properties.Resources.LogMsg_ProcessingFailed, this.queuefilename, e.ToString());
                throw;
            }
            finally
            {
                Trace.WriteLineIf(TraceSwitches.TraceInfo, "Finish - EndProcess", CatFinish);
            }
        }

        /// <summary>
        /// Determine whether we can process the file or not based on this instance's conditions.
        /// </summary>
        protected virtual Boolean CanProcess()
        {
            // Subclasses override this to delay processing. While it returns false, the file stays
            // in the watch folder and is retried on every pass.
            return true;
        }

        /// <summary>
        /// Aborts processing. Not supported by default.
        /// </summary>
        public virtual void Abort()
        {
            // Callers must expect NotSupportedException unless a subclass overrides this.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Moves watched file to queue directory.
        /// </summary>        
        protected virtual Boolean MoveFile()
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, "Enter - MoveFile", CatEnter);
            try
            {
                //  Need to create the full path to the file in the queue.
                String qfn = this.GetQueuedFileName();
                // The queued file takes a new GUID as its name, so queued names do not collide and
                // the original name and extension are not kept.
                qfn = Path.Combine(this.queuedirectory, qfn);
                if (TraceSwitches.TraceVerbose)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("Moving file '{0}' to '{1}'", this.watchfilename, qfn);
                    Trace.WriteLine(sb.ToString(), CatVerbose);
                }

                // The lock is static, so moves from all entries in the process happen one at a
                // time.
                lock (WatchPathEntry.FileLockObject)
                {
                    // Throws IOException when the source is still open or the destination exists.
                    // Nothing here catches it, so this version either returns true or throws,
                    // never returning false.
                    File.Move(this.watchfilename, qfn);
                }
                // Set only after the move has succeeded.
                this.queuefilename = qfn;
                return true;
            }
            finally
            {
                Trace.WriteLineIf(TraceSwitches.TraceInfo, "Finish - MoveFile", CatFinish);
            }
        }

        /// <summary>
        /// Gets the name of the queue file.
        /// </summary>
        protected virtual String GetQueuedFileName()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Event handler for background processing.
        /// </summary>
        private void WorkerThread(object sender, EventArgs e)
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, "Enter - WorkerThread", CatEnter);
            try
            {
                this.Process();
            }
            catch (Exception err)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, err, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(TraceSwitches.TraceInfo, "Finish - WorkerThread", CatFinish);
            }
        }

        #region Logging
        /// <summary>
        /// Gets or sets FileMessagingLog.
        /// </summary>
        public FileMessagingLog Log
        {
            set { this.m_log = value; }
            get { return this.m_log; }
        }

        protected void LogError(string cat, string format, params object[] args)
        {
            FileMessagingLog.LogError(this.m_log, TraceSwitches.TraceError, cat, format, args);
        }

        protected void LogWarning(String cat, string format, params object[] args)
        {
            FileMessagingLog.LogWarning(this.m_log, TraceSwitches.TraceWarning, cat, format, args);
        }

        protected void LogInfo(String cat, String format, params object[] args)
        {
            FileMessagingLog.LogInfo(this.m_log, TraceSwitches.TraceInfo, cat, format, args);
        }

        protected void TraceVerbose(String cat, String format, params object[] args)
        {
            if (!TraceSwitches.TraceVerbose)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            // Formats with the current culture, unlike the invariant formatting in
            // DirectoryWatcher.
            sb.AppendFormat(format, args);
            Trace.WriteLine(sb.ToString(), cat);
        }
        #endregion
    }
}
