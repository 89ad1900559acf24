using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Reads the IcpQuantUiUtils trace switch and exposes its levels as static flags for the
    /// helpers' trace calls.
    /// </summary>
    internal class ts
    {
        private const string TraceSwitchName = "IcpQuantUiUtils";

        /// <summary>
        /// Declared before the flag fields because static initializers run in text order; the flags
        /// copy each level once at type initialization, so later changes to the switch level are
        /// not seen.
        /// </summary>
        private static TraceSwitch traceSwitch
        = new TraceSwitch(TraceSwitchName, "IcpQuantUiUtils trace switch");

        internal static bool TraceError { get { return traceError; } }
        private static bool traceError = traceSwitch.TraceError;

        internal static bool TraceWarning { get { return traceWarning; } }
        private static bool traceWarning = traceSwitch.TraceWarning;

        internal static bool TraceInfo { get { return traceInfo; } }
        private static bool traceInfo = traceSwitch.TraceInfo;

        internal static bool TraceVerbose { get { return traceVerbose; } }
        private static bool traceVerbose = traceSwitch.TraceVerbose;
    }
}
