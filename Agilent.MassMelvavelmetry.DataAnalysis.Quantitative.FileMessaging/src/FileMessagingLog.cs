using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging
{
    /// <summary>
    /// The event log of the file messaging service. Every message goes to the trace when its
    /// switch is on; once StartEventLog has opened the log, it is also recorded, whatever the
    /// switches say, in "&lt;source&gt;.log" in the queue's log directory.
    /// </summary>
    public sealed class FileMessagingLog : IDisposable
    {
        private readonly object m_lock = new object();
        private StreamWriter m_writer;

        /// <summary>
        /// Opens the log for the given source; a log already open is closed first.
        /// </summary>
        public void StartEventLog(string source)
        {
            string dir = QueuedTaskConfiguration.LogDirectory;
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            lock (m_lock)
            {
                CloseEventLog();
                m_writer = new StreamWriter(Path.Combine(dir, source + ".log"), true);
                m_writer.AutoFlush = true;
            }
        }

        public void CloseEventLog()
        {
            lock (m_lock)
            {
                if (m_writer != null)
                {
                    m_writer.Close();
                    m_writer = null;
                }
            }
        }

        public void Dispose()
        {
            CloseEventLog();
        }

        public static void LogError(FileMessagingLog log, bool trace, string cat, string format, params object[] args)
        {
            Log(log, EventLogEntryType.Error, trace, cat, format, args);
        }

        public static void LogWarning(FileMessagingLog log, bool trace, string cat, string format, params object[] args)
        {
            Log(log, EventLogEntryType.Warning, trace, cat, format, args);
        }

        public static void LogInfo(FileMessagingLog log, bool trace, string cat, string format, params object[] args)
        {
            Log(log, EventLogEntryType.Information, trace, cat, format, args);
        }

        private static void Log(FileMessagingLog log, EventLogEntryType type, bool trace, string cat, string format, params object[] args)
        {
            // Callers also pass finished text (exception dumps) as the format, so it is formatted
            // only when there are arguments.
            string msg = (args == null || args.Length == 0) ? format : String.Format(CultureInfo.InvariantCulture, format, args);
            if (trace)
            {
                Trace.WriteLine(msg, cat);
            }
            if (log != null)
            {
                log.WriteEntry(type, cat, msg);
            }
        }

        private void WriteEntry(EventLogEntryType type, string cat, string msg)
        {
            lock (m_lock)
            {
                if (m_writer != null)
                {
                    m_writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0} {1} {2}: {3}", DateTime.Now, type, cat, msg));
                }
            }
        }
    }
}
