/*
 * Trace helper for the IcpOutlierDetector switch: it exposes the switch levels as flags and writes
 * Enter and Finish lines through System.Diagnostics.Trace when the Info level is on.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class ts
    {
        const string TraceSwitchName = "IcpOutlierDetector";


        static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpOutlierDetector trace switch");
        /// <summary>
        /// Levels are read once when the class initializes, so a later change to the switch level
        /// at run time is not seen by these flags.
        /// </summary>
        static bool traceError = traceSwitch.TraceError;
        static bool traceWarning = traceSwitch.TraceWarning;
        static bool traceInfo = traceSwitch.TraceInfo;
        static bool traceVerbose = traceSwitch.TraceVerbose;
        internal static bool TraceError
        {
            get { return traceError; }
        }

        internal static bool TraceWarning
        {
            get { return traceWarning; }
        }
        internal static bool TraceInfo
        {
            get { return traceInfo; }
        }
        internal static bool TraceVerbose
        {
            get { return traceVerbose; }
        }
        /// <summary>
        /// Enter and Finish tracing follows the Info level.
        /// </summary>
        internal static bool TraceEnterFinish
        {
            get { return TraceInfo; }
        }

        /// <summary>
        /// Writes nothing unless Info tracing is on.
        /// </summary>
        internal static void Enter(string additinalInfo, string category)
        {
            if (!TraceInfo) return;
            Trace.WriteLine("Enter " + additinalInfo, category);
        }

        internal static void Finish(string additionalInfo, string category)
        {
            if (!TraceInfo) return;
            Trace.WriteLine("Finish " + additionalInfo, category);
        }
    }
}
