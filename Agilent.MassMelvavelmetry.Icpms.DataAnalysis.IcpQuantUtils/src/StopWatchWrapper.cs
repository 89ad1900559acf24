/*
 * Times one span at a time through a shared instance. Start records a message and starts a fresh
 * Stopwatch, and a Stop overload writes the message followed by the elapsed seconds, either to
 * trace output or appended to a file.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.IO;
    using System.Diagnostics;

    public class StopWatchWrapper
    {
        Stopwatch m_stopWatch = null;
        string m_msg;
        //Singleton
        static StopWatchWrapper m_wrapper = null;
        /// <summary>
        /// Tracks whether the shared instance exists; the private constructor sets it, and Clear
        /// resets it so the next GetInstance builds a new one.
        /// </summary>
        static bool created = false;

        public void Start(string message)
        {
            m_msg = message;
            // Each Start replaces the previous stopwatch and message.
            m_stopWatch = new Stopwatch();
            m_stopWatch.Start();
        }

        //Singleton factory
        public static StopWatchWrapper GetInstance()
        {
            if (!created)
                m_wrapper = new StopWatchWrapper();
            return m_wrapper;
        }

        //Singleton ctor
        private StopWatchWrapper()
        {
            created = true;
            m_wrapper = this;
        }

        public void Stop(string outputFile, bool clearAfter)
        {
            m_stopWatch.Stop();

            // Get the elapsed time in seconds.
            double ts = (double)m_stopWatch.ElapsedTicks / (double)Stopwatch.Frequency;

            if (string.IsNullOrEmpty(outputFile))
            {
                Trace.WriteLine(m_msg + ts);
            }

            else
            {
                using (StreamWriter outfile = new StreamWriter(outputFile, true))
                {
                    outfile.WriteLine(m_msg + ts);
                }
            }
        }

        public void Stop(string outputFile)
        {
            bool clearAfter = false;
            // The word def, in any letter case, selects a fixed default result file.
            if (!string.IsNullOrEmpty(outputFile) && (outputFile.ToLower() == "def"))
            {
                outputFile = "C:\\TimeResult.txt";
                clearAfter = true;
            }
            Stop(outputFile, clearAfter);
        }

        public void Stop()
        {
            Stop(null);
        }

        public void Clear()
        {
            // Release singleton object
            created = false; ;
            m_wrapper = null;
        }
    }

}
