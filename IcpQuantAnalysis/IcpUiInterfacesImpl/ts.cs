/*
 * Reads the "IcpInterfacesImpl" trace switch once, in the static constructor, and caches its four
 * level flags as read-only statics; later changes to the switch level are not seen.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal class ts
	{
		internal readonly static bool TraceError;
		internal readonly static bool TraceWarning;
		internal readonly static bool TraceInfo;
		internal readonly static bool TraceVerbose;

		private const string TraceSwitchName = "IcpInterfacesImpl";

		static ts()
		{
			TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpInterfacesImpl trace switch");
			TraceError = traceSwitch.TraceError;
			TraceWarning = traceSwitch.TraceWarning;
			TraceInfo = traceSwitch.TraceInfo;
			TraceVerbose = traceSwitch.TraceVerbose;
		}
	}
}
