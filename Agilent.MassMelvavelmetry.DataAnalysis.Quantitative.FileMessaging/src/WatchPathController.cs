using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging
{
    /// <summary>
    /// Creates and manages watch path entries.
    /// </summary>
    public class WatchPathController : IDisposable
    {
        /// <summary>
        /// Contains watchpath entries that are being monitored.
        /// </summary>
        protected ArrayList watcherList = new ArrayList();

        /// <summary>
        /// Contains watchpath entries.
        /// </summary>
        protected WatchPaths m_paths;

        /// <summary>
        /// Contains watchpath configuration file.
        /// </summary>
        protected String configfile;

        /// <summary>
        /// Used to hold all the base classes already loaded for the application.
        /// </summary>
        private Hashtable typeht = new Hashtable();

        /// <summary>
        /// Represents log file.
        /// </summary>
        protected FileMessagingLog m_log;

        /// <summary>
        /// Contains those files that have been filewatched.
        /// </summary>
        protected WatchFileProcessQueue m_queue;

        #region Logging categories

        private const String CatBase = "WatchPathController";
        private const String CatError = "[ERROR] " + CatBase;
        private const String CatEnter = "[ENTER] " + CatBase;
        private const String CatFinish = "[FINISH] " + CatBase;

        #endregion

        /// <summary>
        /// Constructs a new <see cref="WatchPathController" />
        /// </summary>       
        public WatchPathController()
            :
            this(null)
        {
        }
        /// <summary>
        /// Constructs a new <see cref="WatchPathController" />
        /// </summary>        
        public WatchPathController(String configfilename)
        {
            this.m_queue = new WatchFileProcessQueue();
            // Without a name, the configuration is watchpaths.xml beside this assembly. A given
            // name is resolved against the current directory.
            this.configfile = configfilename == null ?
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\watchpaths.xml" : Path.GetFullPath(configfilename);
        }
        /// <summary>
        /// Destructor.
        /// </summary>
        ~WatchPathController()
        {
            // Passes false so the queue, a managed object, is not touched from the finalizer.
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
            if (disposing)
            {
                this.StopAllWatches();
                if (this.m_queue != null)
                {
                    this.m_queue.Dispose();
                    this.m_queue = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets <see cref="FileMessagingLog" /> of this instance.
        /// </summary>        
        public FileMessagingLog Log
        {
            set { this.m_log = value; }
            get { return (this.m_log); }
        }

        /// <summary>
        /// Starts the controller. Should not be called until after Log is set.
        /// </summary>
        public virtual void Start()
        {
            try
            {
                TraceEnter("Start");

                //Load WatchPathEntrys
                this.DetachPaths();
                this.m_paths = new WatchPaths(this.configfile);
                this.m_paths.Log = this.m_log;
                this.m_paths.Load();
                this.m_paths.Deleted += new EventHandler(this.WatchPathDeleted);
                this.m_paths.Changed += new EventHandler(this.WatchPathChanged);

                //Create DirectoryWatchers (i.e. start watching the directories)
                DirectoryWatcher dw;

                // One DirectoryWatcher is created per configuration row. If any row fails, the
                // catch below stops the watchers already created and aborts the queue before
                // rethrowing.
                foreach (DataRow dr in this.m_paths.WatchPathsTable.Rows)
                {
                    dw = new DirectoryWatcher(this.m_queue, this.BuildWatchPathEntry(dr));
                    this.watcherList.Add(dw);
                }
                this.watcherList.TrimToSize();
            }
            catch (Exception e)
            {
                LogError(e.ToString());
                this.Stop();
                throw e;
            }
            finally
            {
                TraceFinish("Start");
            }
        }

        #region Logging methods

        private static void TraceEnter(String msg)
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, msg, CatEnter);
        }
        private static void TraceFinish(String msg)
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, msg, CatFinish);
        }
        private void LogError(String msg)
        {
            FileMessagingLog.LogError(this.m_log, TraceSwitches.TraceError, CatError, msg);
        }
        #endregion


        /// <summary>
        /// Stops this controller. 
        /// </summary>        
        public virtual void Stop()
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, "Enter - Stop", CatEnter);
            try
            {
                this.DetachPaths();
                this.m_paths = null;
                this.StopAllWatches();
                this.watcherList.Clear();
                // Abort waits up to six minutes for running work. Afterwards the queue ignores any
                // entry added to it.
                this.m_queue.Abort();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, e, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(TraceSwitches.TraceInfo, "Finish - Stop", CatFinish);
            }
        }

        /// <summary>
        /// This method is called when the configuration is deleted.
        /// </summary>
        protected virtual void WatchPathDeleted(object source, EventArgs e)
        {
            // Replacing the configuration file raises Deleted. If the file still exists, the event
            // is treated as a change rather than a removal.
            if (File.Exists(this.configfile))
            {
                //  The deleted event is raised when a file is replaced.  Let's see if it's the 
                //  changed event on top of this.  :)
                this.WatchPathChanged(source, e);
            }
            else
            {
                if (this.m_log != null)
                {
                    LogError(Properties.Resources.LogMsg_WatchPathConfigDeleted);
                }
                this.Stop();
            }
        }

        /// <summary>
        /// This method is called when the configuration is changed.
        /// </summary>
        protected virtual void WatchPathChanged(object source, EventArgs e)
        {
            // Watchers are disposed before Start rebuilds them from the reloaded configuration, so
            // a folder is not watched twice.
            this.StopAllWatches();
            try
            {
                this.Start();
            }
            catch (Exception)
            {
                // Start has logged the error and stopped the controller; thrown on the watcher
                // thread, it would end the process.
            }
        }

        /// <summary>
        /// Stops watching for all path.
        /// </summary>
        private void StopAllWatches()
        {
            foreach (DirectoryWatcher dw in this.watcherList)
            {
                dw.Dispose();
            }
            this.watcherList.Clear();
        }

        /// <summary>
        /// Unsubscribes from the configuration events of the current watchpath entries.
        /// </summary>
        private void DetachPaths()
        {
            if (this.m_paths != null)
            {
                this.m_paths.Deleted -= new EventHandler(this.WatchPathDeleted);
                this.m_paths.Changed -= new EventHandler(this.WatchPathChanged);
            }
        }

        /// <summary>
        /// Given a string, method will return the corresponding type object.
        /// </summary>        
        private Type FindType(String type)
        {
            // Only types that were found are cached, so a missing type is searched for again on
            // every call.
            if (this.typeht.ContainsKey(type))
            {
                return (Type)this.typeht[type];
            }
            // The search order is the entry assembly, then the calling assembly, then this
            // assembly, each with everything it references. htrefs is shared across the three
            // searches, so no assembly is searched twice.
            Assembly a = Assembly.GetEntryAssembly();
            AssemblyName an = a.GetName();
            Hashtable htrefs = new Hashtable();
            Type t = this.SpiderReferenced(htrefs, an, type);
            if (t == null)
            {
                an = Assembly.GetCallingAssembly().GetName();
                t = this.SpiderReferenced(htrefs, an, type);
                if (t == null)
                {
                    an = Assembly.GetExecutingAssembly().GetName();
                    t = this.SpiderReferenced(htrefs, an, type);
                }
            }
            if (t != null)
            {
                this.typeht.Add(type, t);
            }
            return t;
        }

        private Type SpiderReferenced(Hashtable ht, AssemblyName assemblyname, String type)
        {
            Type t = null;
            // Assemblies are marked by simple name before loading, which ends the recursion on
            // reference cycles. An assembly that cannot be loaded throws out of the search.
            if (!ht.ContainsKey(assemblyname.Name))
            {
                ht.Add(assemblyname.Name, assemblyname);
                Assembly a = Assembly.Load(assemblyname);
                // Returns null rather than throwing when the type is absent; the name must be
                // namespace-qualified.
                t = a.GetType(type, false);
                if (t == null)
                {
                    AssemblyName[] alist = a.GetReferencedAssemblies();
                    foreach (AssemblyName acurr in alist)
                    {
                        t = this.SpiderReferenced(ht, acurr, type);
                        if (t != null)
                        {
                            break;
                        }
                    }
                }
            }
            return t;
        }

        /// <summary>
        /// Creates WatchPathEntry based on the database input (supplied by WatchPaths).
        /// </summary>        
        private WatchPathEntry BuildWatchPathEntry(DataRow dr)
        {
            // instantiate an instance of the type
            Type t = FindType(dr["type"].ToString());
            if (t == null)
            {
                String error = "Type: " + dr["type"] + " not found.  Exception Thrown.";
                LogError(error);
                throw new TypeLoadException(error);
            }
            // The handler type needs a parameterless constructor, which may be non-public.
            BindingFlags bf = BindingFlags.CreateInstance |
                BindingFlags.DeclaredOnly
                | BindingFlags.Instance |
                BindingFlags.Public |
                BindingFlags.NonPublic |
                BindingFlags.Static;
            Object[] args = new Object[0];
            Object obj = t.InvokeMember(
                null,           // use null to invoke constructor
                bf,       // specify that this will be a constructor
                null,           // specifies no special binding
                null,           // use null for 'this'
                args);     // no arguments

            // Set properties
            bf = BindingFlags.SetField |
                BindingFlags.SetProperty |
                BindingFlags.Instance |
                BindingFlags.Public |
                BindingFlags.Static;
            // Every non-null column sets the public field or property of the same name, so each
            // column needs a matching member. Property setters run, so a watchpath of C:\in
            // becomes C:\in\.
            for (int i = 0; i < dr.ItemArray.GetLength(0); i++)
            {
                if (!dr.IsNull(i))
                {
                    object value;
                    // includesubdirectories is passed as a Boolean to match its field; every other
                    // column is passed as a string.
                    if (dr.Table.Columns[i].ColumnName == "includesubdirectories")
                    {
                        value = (Boolean)dr[i];
                    }
                    else
                    {
                        value = dr[i].ToString(); // convert all to strings
                    }
                    t.InvokeMember(
                        dr.Table.Columns[i].ColumnName, // the property name
                        bf,                     // specify that a field or property is set
                        null,
                        obj,
                        new Object[] { value });// the value to set
                }
            }
            // Log is always assigned, even when it is null, after the column values.
            t.InvokeMember("Log", bf, null, obj, new object[] { this.m_log });
            return (WatchPathEntry)obj;
        }
    }
}
