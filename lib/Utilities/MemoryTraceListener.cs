using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Agilent.MassMelvavelmetry.Utilities
{
    /// <summary>
    /// Keeps the most recent trace output in memory and, on request, writes it to a gzip-compressed
    /// log file in the temporary folder. It is active when registered in Trace.Listeners, e.g. in
    /// the application's configuration:
    /// <c>&lt;add name="memory" type="Agilent.MassMelvavelmetry.Utilities.MemoryTraceListener, Agilent.MassMelvavelmetry.Utilities" initializeData="1000000"/&gt;</c>,
    /// where initializeData is the number of characters kept.
    /// </summary>
    public class MemoryTraceListener : TraceListener
    {
        private const int DefaultCapacity = 1000000;

        private static string s_lastWrittenCompressedLogFile;

        private readonly int m_capacity;
        private readonly Queue<string> m_lines = new Queue<string>();
        private readonly StringBuilder m_current = new StringBuilder();
        private int m_length;

        public MemoryTraceListener()
            : this(DefaultCapacity)
        {
        }

        public MemoryTraceListener(string initializeData)
            : this(string.IsNullOrEmpty(initializeData) ? DefaultCapacity : int.Parse(initializeData, CultureInfo.InvariantCulture))
        {
        }

        public MemoryTraceListener(int capacity)
        {
            m_capacity = capacity;
        }

        /// <summary>
        /// The file written by the last DumpCompressedLog, or null before the first.
        /// </summary>
        public static string LastWrittenCompressedLogFile
        {
            get { return s_lastWrittenCompressedLogFile; }
        }

        /// <summary>
        /// True when a MemoryTraceListener is registered in Trace.Listeners.
        /// </summary>
        public static bool IsActive()
        {
            return FindListener() != null;
        }

        /// <summary>
        /// Writes the buffered output of the registered listener to a new compressed file,
        /// "&lt;process&gt;_&lt;yyyyMMdd_HHmmss_fff&gt;.log.gz" in the temporary folder, and remembers its
        /// path in LastWrittenCompressedLogFile. Does nothing when no listener is registered.
        /// </summary>
        public static void DumpCompressedLog()
        {
            MemoryTraceListener listener = FindListener();
            if (listener == null)
            {
                return;
            }
            string fileName = string.Format(CultureInfo.InvariantCulture, "{0}_{1:yyyyMMdd_HHmmss_fff}.log.gz",
                Process.GetCurrentProcess().ProcessName, DateTime.Now);
            string path = Path.Combine(Path.GetTempPath(), fileName);
            using (FileStream file = File.Create(path))
            using (GZipStream zip = new GZipStream(file, CompressionMode.Compress))
            using (StreamWriter writer = new StreamWriter(zip, Encoding.UTF8))
            {
                listener.WriteTo(writer);
            }
            s_lastWrittenCompressedLogFile = path;
        }

        private static MemoryTraceListener FindListener()
        {
            lock (Trace.Listeners)
            {
                foreach (TraceListener listener in Trace.Listeners)
                {
                    MemoryTraceListener memory = listener as MemoryTraceListener;
                    if (memory != null)
                    {
                        return memory;
                    }
                }
            }
            return null;
        }

        public override bool IsThreadSafe
        {
            get { return true; }
        }

        public override void Write(string message)
        {
            lock (m_lines)
            {
                m_current.Append(message);
            }
        }

        /// <summary>
        /// Ends the current line; the oldest lines are dropped while the buffer holds more than its
        /// capacity.
        /// </summary>
        public override void WriteLine(string message)
        {
            lock (m_lines)
            {
                m_current.Append(message);
                string line = m_current.ToString();
                m_current.Length = 0;
                m_lines.Enqueue(line);
                m_length += line.Length;
                while (m_length > m_capacity && m_lines.Count > 1)
                {
                    m_length -= m_lines.Dequeue().Length;
                }
            }
        }

        private void WriteTo(TextWriter writer)
        {
            lock (m_lines)
            {
                foreach (string line in m_lines)
                {
                    writer.WriteLine(line);
                }
                if (m_current.Length > 0)
                {
                    writer.WriteLine(m_current.ToString());
                }
            }
        }
    }
}
