/*
 * Starts work for queued WatchPathEntry objects from a single timer thread. AddPath appends
 * entries to a pending list. Every 10 s a one-shot timer drains that list, calls BeginProcess on
 * each entry and keeps the returned IAsyncResult until its completion callback runs. Entries whose
 * start returns null or throws go back into the list for the next pass. A manual-reset event is
 * signaled whenever no processing is in flight, and Abort waits on it. m_lock guards the aborted
 * flag and timer, m_entries' SyncRoot the pending list, and the in-flight list's SyncRoot the
 * in-flight results and the event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging
{

    /// <summary>
    /// This class serializes the access to the filesystem so that multiple threads don't stomp on each other
    /// reading large files residing on network drives.
    /// </summary>
    public sealed class WatchFileProcessQueue : IDisposable
    {
        #region Logging categories

        private const String CatBase = "WatchFileProcessQueue";
        private const String CatError = "[ERROR] " + CatBase;
        private const String CatVerbose = "[VERBOSE] " + CatBase;
        private const String CatEnter = "[ENTER] " + CatBase;
        private const String CatFinish = "[FINISH] " + CatBase;

        #endregion

        /// <summary>
        /// The timer is re-armed only at the end of a pass, so passes never overlap. The gap
        /// between pass starts is 10 s plus the pass's own duration.
        /// </summary>
        private static readonly int TimePeriod = 10000; // 10s
        private object m_lock;
        private System.Threading.Timer m_timer;
        /// <summary>
        /// Pending entries in first-in, first-out order: PopEntry takes index 0 and Add appends.
        /// </summary>
        private ArrayList m_entries;
        /// <summary>
        /// Started operations. Each AsyncState is the entry itself, because ProcessWatchPathEntry
        /// passes the entry as state.
        /// </summary>
        private ArrayList m_processingAsyncResults;
        private bool m_aborted;
        private ManualResetEvent m_evtDone;

        /// <summary>
        /// Initializes an instance of <see cref="WatchFileProcessQueue"/>.
        /// </summary>
        public WatchFileProcessQueue()
        {
            this.m_lock = new object();
            this.m_entries = new ArrayList();
            this.m_processingAsyncResults = new ArrayList();
            // The first pass runs after 10 s. Timeout.Infinite means the timer fires once until
            // OnTimer calls Change.
            this.m_timer = new System.Threading.Timer(this.OnTimer, null, TimePeriod, Timeout.Infinite);
            // The event starts signaled because nothing is in flight yet.
            this.m_evtDone = new ManualResetEvent(true);
        }

        /// <summary>
        /// Releases an instance of <see cref="WatchFileProcessQueue"/>.
        /// </summary>
        ~WatchFileProcessQueue()
        {
        }

        /// <summary>
        /// Releases resources of this object.
        /// </summary>
        public void Dispose()
        {
            Timer t = null;
            lock (this.m_lock)
            {
                // Taking the timer out under m_lock means OnTimer's re-arm sees null and cannot
                // restart a disposed timer.
                t = this.m_timer;
                this.m_timer = null;
            }
            if (t != null)
            {
                t.Dispose();
            }
            lock (this.m_processingAsyncResults.SyncRoot)
            {
                // The event is closed under the same lock that ProcessAsyncCallback holds when it
                // checks for null before calling Set.
                if (this.m_evtDone != null)
                {
                    this.m_evtDone.Close();
                    this.m_evtDone = null;
                }
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Add a WatchPathEntry to the process queue. Nothing is added once the queue is aborted.
        /// </summary>        
        public void AddPath(WatchPathEntry entry)
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, "Enter - AddPath", CatEnter);
            try
            {
                bool aborted = false;
                lock (this.m_lock)
                {
                    aborted = this.m_aborted;
                }
                if (aborted)
                {
                    return;
                }

                lock (this.m_entries.SyncRoot)
                {
                    // No duplicate check is made, so each call adds one more pending item.
                    this.m_entries.Add(entry);
                }
            }
            finally
            {
                Trace.WriteLineIf(TraceSwitches.TraceInfo, "Finish - AddPath", CatFinish);
            }
        }

        /// <summary>
        /// Returns a snapshot of the entries now being processed, copied under the in-flight lock.
        /// </summary>
        public WatchPathEntry[] GetProcessingEntries()
        {
            List<WatchPathEntry> l = new List<WatchPathEntry>();
            lock (this.m_processingAsyncResults.SyncRoot)
            {
                for (int i = 0; i < this.m_processingAsyncResults.Count; i++)
                {
                    IAsyncResult ar = (IAsyncResult)this.m_processingAsyncResults[i];
                    WatchPathEntry e = (WatchPathEntry)ar.AsyncState;
                    l.Add(e);
                }
            }
            return l.ToArray();
        }

        /// <summary>
        /// Abort the processing threads.
        /// </summary>
        public void Abort()
        {
            lock (this.m_lock)
            {
                // The flag is set first, so AddPath rejects new entries and OnTimer stops starting
                // work while the lists are cleared.
                this.m_aborted = true;
            }
            lock (this.m_entries.SyncRoot)
            {
                // Pending entries were never started, so they are disposed and removed.
                while (0 < this.m_entries.Count)
                {
                    WatchPathEntry e = (WatchPathEntry)this.m_entries[0];
                    e.Dispose();
                    this.m_entries.RemoveAt(0);
                }
            }
            lock (this.m_processingAsyncResults.SyncRoot)
            {
                for (int i = 0; i < this.m_processingAsyncResults.Count; i++)
                {
                    IAsyncResult ar = (IAsyncResult)this.m_processingAsyncResults[i];
                    WatchPathEntry e = (WatchPathEntry)ar.AsyncState;
                    try
                    {
                        // The base WatchPathEntry.Abort throws NotSupportedException. Such errors
                        // are traced, and the loop goes on with the other entries.
                        e.Abort();
                    }
                    catch (Exception err)
                    {
                        Trace.WriteLineIf(TraceSwitches.TraceError, err, CatError);
                    }
                }
            }
            // Waits up to 6 * 60000 = 360000 ms, six minutes, for the in-flight count to reach
            // zero. The result is ignored, so Abort returns after the timeout even if work is
            // still running.
            this.m_evtDone.WaitOne(6 * 60000, false);
        }

        private bool IsAborted
        {
            get
            {
                bool b = false;
                lock (this.m_lock)
                {
                    b = this.m_aborted;
                }
                return b;
            }
        }

        /// <summary>
        /// Timer callback.
        /// </summary>        
        private void OnTimer(Object state)
        {
            // Returning here skips the re-arm, so an aborted queue stops polling.
            if (this.IsAborted)
            {
                return;
            }
            WatchPathEntry e = null;
            var l = new List<WatchPathEntry>();
            // Entries popped after an abort are neither started nor put back.
            while ((e = this.PopEntry()) != null)
            {
                if (!this.IsAborted)
                {
                    // Failed starts are collected instead of re-added at once. Otherwise PopEntry
                    // would hand the same entry back within this pass and the loop would not end.
                    if (!this.ProcessWatchPathEntry(e))
                    {
                        // Adding back.
                        l.Add(e);
                    }
                }
            }
            // Retried entries go to the end, behind any that AddPath added during the pass.
            lock (this.m_entries.SyncRoot)
            {
                foreach (WatchPathEntry entry in l)
                {
                    this.m_entries.Add(entry);
                }
            }
            Timer t = null;
            lock (this.m_lock)
            {
                t = this.m_timer;
                // Re-arms only if Dispose has not taken the timer and the queue is not aborted.
                // IsAborted locks m_lock again, which is allowed because the monitor is
                // re-entrant.
                if (t != null && !this.IsAborted)
                {
                    t.Change(TimePeriod, Timeout.Infinite);
                }
            }
        }

        /// <summary>
        /// Returns null when the list is empty, which ends OnTimer's drain loop.
        /// </summary>
        private WatchPathEntry PopEntry()
        {
            WatchPathEntry result = null;
            lock (this.m_entries.SyncRoot)
            {
                if (0 < this.m_entries.Count)
                {
                    result = (WatchPathEntry)this.m_entries[0];
                    this.m_entries.RemoveAt(0);
                }
            }
            return result;
        }
        private bool ProcessWatchPathEntry(WatchPathEntry entry)
        {
            try
            {
                // Resetting before the start makes a waiting Abort treat work as pending.
                this.m_evtDone.Reset();
                lock (this.m_processingAsyncResults.SyncRoot)
                {
                    // BeginProcess runs under the in-flight lock, so a completion callback blocks
                    // until ar has been added. Its IndexOf then finds the result.
                    IAsyncResult ar = entry.BeginProcess(this.ProcessAsyncCallback, entry);
                    if (ar != null)
                    {
                        this.m_processingAsyncResults.Add(ar);
                        return true;
                    }
                    else if (this.m_processingAsyncResults.Count == 0)
                    {
                        this.m_evtDone.Set();
                    }
                }
            }
            catch
            {
                // Any exception from BeginProcess, such as an IOException while the file is still
                // being written, is handled like a null result. The method returns false, so the
                // entry is retried on the next pass.
                lock (this.m_processingAsyncResults.SyncRoot)
                {
                    if (this.m_processingAsyncResults.Count == 0)
                    {
                        this.m_evtDone.Set();
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Runs when processing completes. EndProcess errors are traced and the entry is always
        /// disposed. The result is then removed, and the event is set once the last in-flight item
        /// finishes.
        /// </summary>
        private void ProcessAsyncCallback(IAsyncResult result)
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, "Enter - ProcessAsyncCallback", CatEnter);
            WatchPathEntry e = null;
            try
            {
                e = (WatchPathEntry)result.AsyncState;
                e.EndProcess(result);
            }
            catch (Exception err)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, err, CatError);
            }
            finally
            {
                e.Dispose();
                Trace.WriteLineIf(TraceSwitches.TraceInfo, "Finish - ProcessAsyncCallback", CatFinish);
                lock (this.m_processingAsyncResults.SyncRoot)
                {
                    int i = this.m_processingAsyncResults.IndexOf(result);
                    if (0 <= i)
                    {
                        this.m_processingAsyncResults.RemoveAt(i);
                    }
                    // The null check covers an event that Dispose has already closed.
                    if (this.m_processingAsyncResults.Count == 0 && this.m_evtDone != null)
                    {
                        this.m_evtDone.Set();
                    }
                }
            }

        }
    }
}
