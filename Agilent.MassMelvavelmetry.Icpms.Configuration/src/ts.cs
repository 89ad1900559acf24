using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>
	/// Trace flags of the "Icpms" switch, read once when the class is first used.
	/// </summary>
	internal class ts
	{
		private const string TraceSwitchName = "Icpms";
		private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, TraceSwitchName + " trace switch");
		private static bool traceError = traceSwitch.TraceError;
		private static bool traceWarning = traceSwitch.TraceWarning;
		private static bool traceVerbose = traceSwitch.TraceVerbose;

		internal static bool TraceError
		{
			get { return traceError; }
		}

		internal static bool TraceWarning
		{
			get { return traceWarning; }
		}

		internal static bool TraceVerbose
		{
			get { return traceVerbose; }
		}
	}
}
