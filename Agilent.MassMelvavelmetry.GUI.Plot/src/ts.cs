using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// Trace flags of the "GUIPlot" switch, read once when the class is first used.
	/// </summary>
	internal class ts
	{
		private const string TraceSwitchName = "GUIPlot";
		private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, TraceSwitchName + " trace switch");
		private static bool traceError = traceSwitch.TraceError;

		internal static bool TraceError
		{
			get { return traceError; }
		}
	}
}
