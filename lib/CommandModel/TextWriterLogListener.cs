using System;
using System.IO;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.CommandModel
{
    /// <summary>
    /// Writes each executed command through its formatter to a text writer, which it owns. Every
    /// entry is flushed at once, so the log is complete even if the writer is never closed.
    /// </summary>
    public class TextWriterLogListener : ILogListener, IDisposable
    {
        private readonly TextWriter m_writer;
        private readonly ILogFormatter m_formatter;
        private readonly object m_lock = new object();

        public TextWriterLogListener(TextWriter writer, ILogFormatter formatter)
        {
            m_writer = writer;
            m_formatter = formatter;
        }

        public void Log(ICommand command)
        {
            lock (m_lock)
            {
                m_formatter.Format(m_writer, command);
                m_writer.Flush();
            }
        }

        public void Dispose()
        {
            lock (m_lock)
            {
                m_writer.Dispose();
            }
        }
    }
}
