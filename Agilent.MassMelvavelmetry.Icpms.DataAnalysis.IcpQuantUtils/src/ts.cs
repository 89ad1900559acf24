/*
 * Exposes the levels of the IcpQuantUtils TraceSwitch as static flags for the rest of this
 * assembly.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System.Diagnostics;

    internal class ts
    {
        private const string TraceSwitchName = "IcpQuantUtils";

        private static System.Diagnostics.TraceSwitch traceSwitch = new System.Diagnostics.TraceSwitch(TraceSwitchName, "IcpQuantUtils trace switch");

        /// <summary>
        /// The flags are read once at type initialization, so level changes made to the switch
        /// afterwards are not reflected.
        /// </summary>
        private static bool traceError = traceSwitch.TraceError;

        private static bool traceWarning = traceSwitch.TraceWarning;

        private static bool traceInfo = traceSwitch.TraceInfo;

        private static bool traceVerbose = traceSwitch.TraceVerbose;

        /// <summary>
        /// The private constructor keeps the class from being instantiated, so it is used only
        /// through its static properties.
        /// </summary>
        private ts()
        {
        }

        internal static bool TraceError
        {
            get
            {
                return traceError;
            }
        }

        internal static bool TraceWarning
        {
            get
            {
                return traceWarning;
            }
        }

        internal static bool TraceInfo
        {
            get
            {
                return traceInfo;
            }
        }

        internal static bool TraceVerbose
        {
            get
            {
                return traceVerbose;
            }
        }
    }
}
