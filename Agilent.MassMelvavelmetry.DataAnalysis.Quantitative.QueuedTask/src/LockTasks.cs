/*
 * Holds a set of named system mutexes so that tasks sharing a lock name, in this or another
 * process, run one at a time. The constructor opens or creates each mutex without owning it.
 * CanStart probes the mutexes without keeping any, Lock takes all of them, Unlock releases them,
 * and Dispose closes the handles.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask
{
    public sealed class LockTasks : IDisposable
    {
        private Dictionary<string, Mutex> m_dictionary;

        public LockTasks(string[] lockNames)
        {
            m_dictionary = new Dictionary<string, Mutex>();
            if (lockNames != null)
            {
                for (int i = 0; i < lockNames.Length; i++)
                {
                    // Null or empty names and repeats are skipped, so {"A", "", "A"} yields one
                    // mutex.
                    if (!string.IsNullOrEmpty(lockNames[i]) && !m_dictionary.ContainsKey(lockNames[i]))
                    {
                        m_dictionary.Add(lockNames[i], new Mutex(false, lockNames[i]));
                    }
                }
            }
        } 

        #region IDisposable members

        public void Dispose()
        {
            if (m_dictionary != null)
            {
                foreach (Mutex mutex in m_dictionary.Values)
                {
                    mutex.Close();
                }
                m_dictionary.Clear();
                m_dictionary = null;
            }

            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Takes each mutex with a zero timeout and releases it at once, and returns false at the
        /// first one held elsewhere. The answer is only a snapshot, so Lock may still block.
        /// </summary>
        public bool CanStart()
        {
            foreach (Mutex mutex in m_dictionary.Values)
            {
                if (!mutex.WaitOne(0, false))
                {
                    return false;
                }
                else
                {
                    mutex.ReleaseMutex();
                }
            }
            return true;
        }

        public void Lock()
        {
            List<string> names = new List<string>(m_dictionary.Keys);
            // Locks are taken in ordinal name order. Two holders whose name sets overlap therefore
            // take the shared mutexes in the same order, so neither can wait on one the other
            // holds while holding one it needs.
            names.Sort(StringComparer.Ordinal);
            foreach (string name in names)
            {
                m_dictionary[name].WaitOne();
            }
        }

        /// <summary>
        /// ReleaseMutex must run on the thread that owns the mutex, so Unlock has to be called on
        /// the thread that called Lock.
        /// </summary>
        public void Unlock()
        {
            foreach (Mutex mutex in m_dictionary.Values)
            {
                mutex.ReleaseMutex();
            }
        }
    }
}
