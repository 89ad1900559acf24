using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    ///      Trace Switches for DAPlotControl
    /// </summary>
	/// <remarks>
	/// 1. Exposes all the available trace switches as public static properties
	/// 2. Updates the property every time it is called to return live values.
	///
	/// This class should be the only mechanism to access trace switches.
	/// </remarks>
	class ts
	{
        /// <summary>
        /// switch name
        /// </summary>
		private const string TraceSwitchName = "DAPlotControl";

        /// <summary>
        /// trace error
        /// </summary>
        internal static bool TraceError
		{
			get { return traceError; }
		}

        /// <summary>
        /// trace warning
        /// </summary>
        internal static bool TraceWarning
        {
            get { return traceWarning; }
        }

        /// <summary>
        /// trace info
        /// </summary>
        internal static bool TraceInfo
        {
            get { return traceInfo; }
        }

        /// <summary>
        /// trace verbose
        /// </summary>
        internal static bool TraceVerbose
		{
			get { return traceVerbose; }
		}

        /// <summary>
        /// trace switch
        /// </summary>
        private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, TraceSwitchName + " trace switch");
        /// <summary>
        /// These flags are read once, when the type initialises. Later changes to the
        /// "DAPlotControl" switch level are not seen by the properties above.
        /// </summary>
        private static bool traceError = traceSwitch.TraceError;
        private static bool traceWarning = traceSwitch.TraceWarning;
        private static bool traceInfo = traceSwitch.TraceInfo;
        private static bool traceVerbose = traceSwitch.TraceVerbose;
    }
}
