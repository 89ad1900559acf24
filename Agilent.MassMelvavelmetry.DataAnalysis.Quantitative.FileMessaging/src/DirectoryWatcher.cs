/*
 * Watches one configured directory through a FileSystemWatcher and queues each file whose name
 * matches the entry's filter. Created and renamed names both go through AddFileToWfs. It tests the
 * bare file name against the entry's regex, ignoring case, and hands a clone of the entry carrying
 * the full path to the shared WatchFileProcessQueue. The constructor also scans the files already
 * present. After a watcher error, a one-shot timer repeats that scan a minute later.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using System.Threading;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging
{
    /// <summary>
    /// Watches a directory for matching files and adds them to the process queue.
    /// </summary>
    public sealed class DirectoryWatcher : IDisposable
    {
        #region Logging categories

        private const String CatBase = "DirectoryWatcher";
        private const String CatVerbose = "[VERBOSE] " + CatBase;
        private const String CatInfo = "[INFO] " + CatBase;

        #endregion
        private FileSystemWatcher fw;
        private WatchFileProcessQueue m_queue;
        private System.Threading.Timer tmr;
        private WatchPathEntry m_entry;
        /// <summary>
        /// Delay in milliseconds before the rescan after a watcher error: 60000 ms is one minute.
        /// </summary>
        private int timerperiod = 60000;

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public DirectoryWatcher(WatchFileProcessQueue queue, WatchPathEntry wpe)
        {
            if (wpe == null)
            {
                throw new ArgumentNullException("wpe");
            }

            this.m_queue = queue;
            this.m_entry = wpe;
            fw = new FileSystemWatcher(wpe.watchpath);
            // Only file-name changes raise events, so content writes to an existing file never
            // queue it again.
            fw.NotifyFilter = NotifyFilters.FileName;
            fw.Created += new FileSystemEventHandler(FileAdded);
            fw.Renamed += new RenamedEventHandler(FileRenamed);
            fw.Error += new ErrorEventHandler(ErrorHandler);
            fw.IncludeSubdirectories = wpe.includesubdirectories;
            // Events are enabled before the initial scan, so a file that arrives while the scan
            // runs is still seen.
            fw.EnableRaisingEvents = true;
            // The initial scan uses the same method as the timer callback, passing null for the
            // unused state.
            CheckDirectory(null);
        }

        ~DirectoryWatcher()
        {
        }

        #region Logging

        private static void TraceVerbose(string cat, string fmt, params object[] args)
        {
            if (TraceSwitches.TraceVerbose)
            {
                System.Diagnostics.Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, fmt, args), cat);
            }
        }

        private void TraceInfo(string cat, string fmt, params object[] args)
        {
            // After Dispose has cleared m_entry, messages go out with a null log.
            FileMessagingLog.LogInfo(m_entry == null ? null : m_entry.Log, TraceSwitches.TraceInfo, cat, fmt, args);
        }

        #endregion

        /// <summary>
        /// Event called by filesystemwatcher when file added to directory
        /// </summary>
        private void FileAdded(object source, FileSystemEventArgs e)
        {
            TraceVerbose(CatVerbose, "FileAdded detected: {0}", e.FullPath);
            AddFileToWfs(e.FullPath);
        }

        /// <summary>
        /// Event called by filesystemwatcher when file renamed in directory
        /// </summary>
        private void FileRenamed(object source, RenamedEventArgs e)
        {
            TraceVerbose(CatVerbose, "FileRenamed detected: {0}", e.FullPath);
            AddFileToWfs(e.FullPath);
        }

        /// <summary>
        /// Add this file to work file stack
        /// </summary>
        private void AddFileToWfs(String fullpath)
        {
            // Each queued file gets its own copy of the entry. m_entry stays an unchanged template
            // for later files.
            WatchPathEntry wpe = (WatchPathEntry)m_entry.Clone();
            wpe.watchfilename = fullpath;
            // The regex is built on each call and tested against the file name without its
            // directory. With filter "\.xml$", "C:\in\a.XML" matches through "a.XML".
            Regex r = new Regex(m_entry.filter, RegexOptions.IgnoreCase);
            if (r.IsMatch(Path.GetFileName(fullpath)))
            {
                TraceInfo(CatInfo, Properties.Resources.LogMsg_FileDetectedAndQueued, fullpath);
                // From here the queue holds the clone and disposes it after processing or on
                // Abort.
                this.m_queue.AddPath(wpe);
            }
        }
        /// <summary>
        /// Event called by filesystemwatcher when error occurs - network directory
        /// has gone down where the results files reside
        /// </summary>
        private void ErrorHandler(object source, ErrorEventArgs e)
        {
            TimerCallback tcb = new TimerCallback(CheckDirectory);
            // A period of Infinite makes the timer fire once, 60000 ms after the error. A later
            // error assigns a new timer to tmr.
            tmr = new System.Threading.Timer(tcb, null, this.timerperiod, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Checks the directory (also used as timer callback)
        /// </summary>        
        private void CheckDirectory(Object state)
        {
            try
            {
                // GetFiles with only a path lists the files directly in the watched directory.
                foreach (String file in Directory.GetFiles(fw.Path))
                {
                    AddFileToWfs(file);
                }
            }
            catch (IOException ex)
            {
                // An IOException, such as an unreachable network path, ends the scan. Files
                // matched before the failure remain queued.
                TraceInfo(CatInfo, "Directory check failed: {0}", ex.Message);
            }
            tmr = null;
        }

        /// <summary>
        /// dispose of the filesystemwatcher object
        /// </summary>
        public void Dispose()
        {
            // The null checks let Dispose be called more than once without effect. The clones
            // already handed to the queue are separate objects and are not disposed here.
            if (this.fw != null)
            {
                this.fw.Dispose();
                this.fw = null;
            }

            if (this.m_entry != null)
            {
                this.m_entry.Dispose();
                this.m_entry = null;
            }

            if (this.tmr != null)
            {
                tmr.Dispose();
                tmr = null;
            }

            GC.SuppressFinalize(this);
        }
    }
}
