using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.EventManipulating
{
	/// <summary>
	/// Trace flags of the "EventManipulating" switch, read once when the class is first used.
	/// </summary>
	internal class ts
	{
		private const string TraceSwitchName = "EventManipulating";
		private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, TraceSwitchName + " trace switch");
		private static bool traceVerbose = traceSwitch.TraceVerbose;

		internal static bool TraceVerbose
		{
			get { return traceVerbose; }
		}
	}
}
