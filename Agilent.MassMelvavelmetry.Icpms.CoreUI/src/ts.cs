using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>
	/// The trace switch of this assembly, configured under the name "IcpCoreUI".
	/// </summary>
	internal static class TraceSwitches
	{
		internal static readonly TraceSwitch Root = new TraceSwitch("IcpCoreUI", "IcpCoreUI trace switch");
	}

	/// <summary>
	/// Levels of the same switch, read once at type initialization.
	/// </summary>
	internal class ts
	{
		static internal bool TraceError
		{
			get { return traceError; }
		}

		static internal bool TraceWarning
		{
			get { return traceWarning; }
		}

		static internal bool TraceInfo
		{
			get { return traceInfo; }
		}

		static internal bool TraceVerbose
		{
			get { return traceVerbose; }
		}

		static bool traceError = TraceSwitches.Root.TraceError;
		static bool traceWarning = TraceSwitches.Root.TraceWarning;
		static bool traceInfo = TraceSwitches.Root.TraceInfo;
		static bool traceVerbose = TraceSwitches.Root.TraceVerbose;
	}
}
