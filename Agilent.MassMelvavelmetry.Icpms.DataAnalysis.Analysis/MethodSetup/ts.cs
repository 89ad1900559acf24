using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
    {
    /// <summary>
    /// Central reference for the TraceSwitch used by this assembly
    /// </summary>
    internal class ts
    {
        private const string TraceSwitchName = "QuantMethodSetup";
        /// <summary>
        /// The switch level is read from the application configuration file under this name, so
        /// renaming it detaches the trace level from existing config entries.
        /// </summary>
        private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "QuantMethodSetup trace switch");
        /// <summary>
        /// Levels are cached once at type initialization; changing the switch level at run time has
        /// no effect on these properties until the process restarts.
        /// </summary>
        private static bool traceError = traceSwitch.TraceError;
        private static bool traceWarning = traceSwitch.TraceWarning;
        private static bool traceInfo = traceSwitch.TraceInfo;
        private static bool traceVerbose = traceSwitch.TraceVerbose;
        
        /// <summary>
        /// Get the TraceSwitch "QuantMethodSetup" error level
        /// </summary>
        internal static bool TraceError
        {
            get
            {
                // Returns the cached value, so this check costs nothing on hot paths.
                return traceError;
            }
        }

        /// <summary>
        /// Get the TraceSwitch "QuantMethodSetup" warning level
        /// </summary>
        internal static bool TraceWarning
        {
            get
            {
                return traceWarning;
            }
        }

        /// <summary>
        /// Get the TraceSwitch "QuantMethodSetup" information level
        /// </summary>
        internal static bool TraceInfo
        {
            get
            {
                return traceInfo;
            }
        }

        /// <summary>
        /// Get the TraceSwitch "QuantMethodSetup" verbosity level
        /// </summary> 
        internal static bool TraceVerbose
        {
            get
            {
                return traceVerbose;
            }
        }
        
    }

}
