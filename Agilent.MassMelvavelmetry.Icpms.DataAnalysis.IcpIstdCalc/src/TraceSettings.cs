/*
 * Reads the level of the IcpIstdCalc trace switch once and exposes it as four static flags for
 * callers to test before tracing.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class TraceSettings
    {
        private const string TraceSwitchName = "IcpIstdCalc";

        internal static readonly bool TraceError;
        internal static readonly bool TraceWarning;
        internal static readonly bool TraceInfo;
        internal static readonly bool TraceVerbose;
        /// <summary>
        /// Captured once at type initialization; later changes to the switch level are not seen.
        /// </summary>
        static TraceSettings()
        {
            TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpIstdCalc trace switch");
            TraceError = traceSwitch.TraceError;
            TraceWarning = traceSwitch.TraceWarning;
            TraceInfo = traceSwitch.TraceInfo;
            TraceVerbose = traceSwitch.TraceVerbose;
        }
    }
}
