/*
 * Holds the IcpAppCmd trace switch and helpers that write Enter and Finish lines. The switch
 * levels are read once, when the class is first used, and kept in static flags, so later changes
 * to the switch level are not seen. Enter and Finish write only when the Info level is on.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class ts
    {
        const string TraceSwitchName = "IcpAppCmd";
        static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpAppCmd trace switch");
        static bool traceError = traceSwitch.TraceError;
        static bool traceWarning = traceSwitch.TraceWarning;
        static bool traceInfo = traceSwitch.TraceInfo;
        static bool traceVerbose = traceSwitch.TraceVerbose;

        internal static bool TraceError
        { get { return traceError; } }

        internal static bool TraceWarning
        { get { return traceWarning; } }

        internal static bool TraceInfo
        { get { return traceInfo; } }

        internal static bool TraceVerbose
        { get { return traceVerbose; } }

        /// <summary>
        /// Enter/finish tracing is on exactly when Info tracing is on.
        /// </summary>
        internal static bool TraceEnterFinish
        { get { return TraceInfo; } }

        //only use entry & exit for tracing
        internal static void Enter(string additinalInfo, string category)
        {
            // Calls return at once unless the Info level was on when the class was first used.
            if (!ts.TraceInfo) return;
            Trace.WriteLine(@"Enter " + additinalInfo, category);
        }

        internal static void Finish(string additionalInfo, string category)
        {
            if (!ts.TraceInfo) return;
            Trace.WriteLine(@"Finish " + additionalInfo, category);
        }
    }
}
