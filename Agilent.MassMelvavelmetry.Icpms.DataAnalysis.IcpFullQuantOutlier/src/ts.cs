using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// FullQuantOutlier Trace switches
	/// </summary>
	internal class ts
	{
        /// <summary> Name of the switch</summary>
        private const string TraceSwitchName = "IcpFullQuantOutlier";
        /// <summary> Switch object</summary>
        private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, TraceSwitchName + " trace switch");
        /// <summary> Determines whether Error traces should be emitted</summary>
        private static bool traceError = traceSwitch.TraceError;
        /// <summary> Determines whether Warning traces should be emitted</summary>
        private static bool traceWarning = traceSwitch.TraceWarning;
        /// <summary> Determines whether Info traces should be emitted</summary>
        private static bool traceInfo = traceSwitch.TraceInfo;
        /// <summary> Determines whether Verbose traces should be emitted</summary>
        private static bool traceVerbose = traceSwitch.TraceVerbose;

        /// <summary>
        /// Determines whether Error traces should be emitted.
        /// </summary>
        internal static bool TraceError
        {
            get { return ts.traceError; }
        }

        /// <summary>
        /// Determines whether Warning traces should be emitted.
        /// </summary>
        internal static bool TraceWarning
        {
            get { return ts.traceWarning; }
        }

        /// <summary>
        /// Determines whether Info traces should be emitted.
        /// </summary>
        internal static bool TraceInfo
        {
            get { return ts.traceInfo; }
        }

        /// <summary>
        /// Determines whether Verbose traces should be emitted.
        /// </summary>
        internal static bool TraceVerbose
        {
            get { return ts.traceVerbose; }
        }
	}
}
