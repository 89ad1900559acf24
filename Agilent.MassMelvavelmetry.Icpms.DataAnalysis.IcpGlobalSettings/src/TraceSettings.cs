using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Levels are read once at type load; later changes to the switch are not seen by these
    /// properties.
    /// </summary>
    class TraceSettings
    {
        private const string TraceSwitchName = "IcpGlobalSettings";

        private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpGlobalSettings trace switch");

        /// <summary>
        /// TraceError – Shows error level tracing
        /// </summary>
        internal static bool TraceError { get { return traceError; } }
        private static bool traceError = traceSwitch.TraceError;

        /// <summary>
        /// TraceWarning – shows warning and error level tracing
        /// </summary>
        internal static bool TraceWarning { get { return traceWarning; } }
        private static bool traceWarning = traceSwitch.TraceWarning;

        /// <summary>
        /// TraceInfo – shows informational, warning, and error level  tracing 
        /// </summary>
        internal static bool TraceInfo { get { return traceInfo; } }
        private static bool traceInfo = traceSwitch.TraceInfo;

        /// <summary>
        /// TraceVerbose  – shows verbose, informational, warning, and error level tracing
        /// </summary>
        internal static bool TraceVerbose { get { return traceVerbose; } }
        private static bool traceVerbose = traceSwitch.TraceVerbose;
    }
}
