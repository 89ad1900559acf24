/*
 * Exposes the levels of the IcpQCParameters TraceSwitch as static flags, which the table views
 * pass to Trace.WriteLineIf.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Trace switch for application.
    /// </summary>
    class ts
    {
        const string TraceSwitchName = "IcpQCParameters";
        static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, TraceSwitchName + " trace switch");
        /// <summary>
        /// Each flag is read once when the type initializes, so changing the switch level later
        /// does not change these values.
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
    }
}
