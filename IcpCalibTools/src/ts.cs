/*
 * Reads the trace switch named IcpCalibTools once, in the static constructor, and exposes its four
 * level flags as read-only booleans; level changes after the class is first used are not picked
 * up.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
	/// <summary>
	/// For internal use only.
	/// </summary>
	internal class ts
	{
		private const string TraceSwitchName = "IcpCalibTools";

        internal static readonly bool TraceError;
        internal static readonly bool TraceWarning;
        internal static readonly bool TraceInfo;
        internal static readonly bool TraceVerbose;
        
        static ts()
        {
            TraceSwitch aSwitch = new TraceSwitch(TraceSwitchName, "IcpCalibTools trace switch");

            TraceError = aSwitch.TraceError;
            TraceWarning = aSwitch.TraceWarning;
            TraceInfo = aSwitch.TraceInfo;
            TraceVerbose = aSwitch.TraceVerbose;
        }
    }
}
