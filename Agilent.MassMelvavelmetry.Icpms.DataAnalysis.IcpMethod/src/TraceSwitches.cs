/*
 * Exposes this module's trace levels from a TraceSwitch named "IcpMethod". The four flags are read
 * once when the class initializes, so later changes to the switch's level are not seen by the
 * getters.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// A single global trace switch for this module.
    /// </summary>
    internal class ts
    {
        private const string TraceSwitchName = "IcpMethod";
        private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpMethod trace switch");

        /// <summary>
        /// Static initializers run in textual order, so traceSwitch must stay declared above these
        /// fields.
        /// </summary>
        private static bool traceError = traceSwitch.TraceError;
        private static bool traceWarning = traceSwitch.TraceWarning;
        private static bool traceInfo = traceSwitch.TraceInfo;
        private static bool traceVerbose = traceSwitch.TraceVerbose;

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
