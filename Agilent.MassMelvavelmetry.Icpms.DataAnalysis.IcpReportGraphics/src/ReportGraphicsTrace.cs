/*
 * Exposes the level of the IcpReportGraphics trace switch as four static flags for error, warning,
 * info and verbose tracing.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	using System.Diagnostics;

	internal class ReportGraphicsTrace
	{
		private const string TraceSwitchName = "IcpReportGraphics";
		public ReportGraphicsTrace()
		{
		}
		private static TraceSwitch traceSwitch = new TraceSwitch("IcpReportGraphics", "IcpReportGraphics trace switch");
		/// <summary>
		/// Static initializers run in textual order, so the switch exists before these reads; the
		/// flags are read only once, so later changes to the switch level are not seen.
		/// </summary>
		private static bool traceError = traceSwitch.TraceError;
		private static bool traceWarning = traceSwitch.TraceWarning;
		private static bool traceInfo = traceSwitch.TraceInfo;
		private static bool traceVerbose = traceSwitch.TraceVerbose;
		internal static bool TraceError { get { return traceError; } }
		internal static bool TraceWarning { get { return traceWarning; } }
		internal static bool TraceInfo { get { return traceInfo; } }
		internal static bool TraceVerbose { get { return traceVerbose; } }
	}
}
