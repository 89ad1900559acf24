using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Shorthand notion for TraceSwitch for IcpAnalysisMethodTable
	/// </summary>
	internal class ts
	{
		#region properties

		private const string TraceSwitchName = "IcpAnalysisMethodTable";

		/// <summary>
		/// One switch per component, so its level can be set for this component alone in the
		/// application configuration.
		/// </summary>
		private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpAnalysisMethodTable trace switch");

		/// <summary>
		/// The levels are read once when the class is first used; changing the switch later does
		/// not affect these values.
		/// </summary>
		private static bool traceError = traceSwitch.TraceError;

		internal static bool TraceError
		{
			get { return traceError; }
		}

		private static bool traceWarning = traceSwitch.TraceWarning;

		internal static bool TraceWarning
		{
			get { return traceWarning; }
		}

		private static bool traceInfo = traceSwitch.TraceInfo;

		internal static bool TraceInfo
		{
			get { return traceInfo; }
		}

		private static bool traceVerbose = traceSwitch.TraceVerbose;

		internal static bool TraceVerbose
		{
			get { return traceVerbose; }
		}

		#endregion
	}
}
