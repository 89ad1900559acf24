using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{
	/// <summary>
	/// Summary description for ts.
	/// </summary>
	internal class ts
	{
        /// <summary>
        /// The name of the trace switch for this assembly.
        /// </summary>
        private const string TraceSwitchName = "IcpSQGridControl";

        /// <summary>
        /// Constructor
        /// </summary>
        public ts()
        {
        }

        /// <summary>
        /// The trace switch that controls the tracing for this assembly.
        /// </summary>
        private static readonly System.Diagnostics.TraceSwitch traceSwitch =
            new System.Diagnostics.TraceSwitch("IcpSQGridControl", "IcpSQGridControl trace switch");

        /// <summary>
        /// The trace Error value.
        /// </summary>
        private static readonly bool traceError = traceSwitch.TraceError;

        /// <summary>
        /// The trace Warning value.
        /// </summary>
        private static readonly bool traceWarning = traceSwitch.TraceWarning;

        /// <summary>
        /// The trace Info value.
        /// </summary>
        private static readonly bool traceInfo = traceSwitch.TraceInfo;

        /// <summary>
        /// The trace Verbose value.
        /// </summary>
        private static readonly bool traceVerbose = traceSwitch.TraceVerbose;

        /// <summary>
        /// Truce error
        /// </summary>
        internal static bool TraceError
        {
            // The switch levels are read once when the type is first used, so a change to the
            // trace configuration after that is not seen until the process restarts.
            get { return traceError; }
        }


        /// <summary>
        /// Truce warning
        /// </summary>
        internal static bool TraceWarning
        {
            // Follows the same rule: the value is fixed when the type is first used and never
            // re-read.
            get { return traceWarning; }
        }


        /// <summary>
        /// Truce info
        /// </summary>
        internal static bool TraceInfo
        {
            // Follows the same rule: the value is fixed when the type is first used and never
            // re-read.
            get { return traceInfo; }
        }


        /// <summary>
        /// Truce verbose
        /// </summary>
        internal static bool TraceVerbose
        {
            // Follows the same rule: the value is fixed when the type is first used and never
            // re-read.
            get { return traceVerbose; }
        }


	}
}
