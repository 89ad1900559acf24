/*
 * Holds the IcpCalibrationGrid trace switch used by this assembly's Trace calls. Each level flag
 * is read once when the type initializes, so later changes to the switch level are not seen
 * through these properties.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	class ts
	{
		const string TraceSwitchName = "IcpCalibrationGrid";

		private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, TraceSwitchName + " trace switch");

		private static bool traceError = traceSwitch.TraceError;
		internal static bool TraceError
		{
			get { return ts.traceError; }
		}

		private static bool traceWarning = traceSwitch.TraceWarning;
		internal static bool TraceWarning
		{
			get { return ts.traceWarning; }
		}

		private static bool traceInfo = traceSwitch.TraceInfo;
		internal static bool TraceInfo
		{
			get { return ts.traceInfo; }
		}

		private static bool traceVerbose = traceSwitch.TraceVerbose;
		internal static bool TraceVerbose
		{ 
			get{return ts.traceVerbose;}
		}
	}
}
