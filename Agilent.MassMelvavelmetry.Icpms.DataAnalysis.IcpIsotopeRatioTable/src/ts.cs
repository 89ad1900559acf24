/*
 * Holds this component's trace switch and exposes its error, warning, info and verbose levels as
 * static flags that guard Trace.WriteLineIf calls.
 */
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{ 
    internal class ts
    {
        private const string TraceSwitchName = "IcpIsotopeRatioTable";

        /// <summary>
        /// Static initializers run in textual order, so the switch exists before the flags below
        /// read it.
        /// </summary>
        private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpIsotopeRatioTable trace switch");

        /// <summary>
        /// Levels are copied once at type initialization, so a later change to the switch level
        /// does not affect these flags.
        /// </summary>
        private static bool traceError = traceSwitch.TraceError;

        private static bool traceWarning = traceSwitch.TraceWarning;

        private static bool traceInfo = traceSwitch.TraceInfo;

        private static bool traceVerbose = traceSwitch.TraceVerbose;

        internal static bool TraceError
        {
            get { return ts.traceError; }
        }

        internal static bool TraceWarning
        {
            get { return ts.traceWarning; }
        }

        internal static bool TraceInfo
        {
            get { return ts.traceInfo; }
        }

        internal static bool TraceVerbose
        {
            get { return ts.traceVerbose; }
        }
    }
}
