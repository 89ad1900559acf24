/*
 * Exposes the levels of one named trace switch as static flags that callers can test before
 * writing trace output, and declares a three-value view-mode enumeration.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class ts
    {
        private const string TraceSwitchName = "IcpSemiQuantTable";
        /// <summary>
        /// Must stay above the flags: static initializers run in textual order, so moving it below
        /// them would read null.
        /// </summary>
        private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, TraceSwitchName + " trace switch");
        /// <summary>
        /// Levels are read once at type initialization, so later changes to the switch leave these
        /// flags unchanged.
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

    internal enum SQViewMode
    {
        SQGlobal,
        SQElement,
        SQIstd,
    };
}
