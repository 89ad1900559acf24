/*
 * Exposes the levels of the IcpToolsBase trace switch as static flags that guard Trace calls.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms
{
	internal class ts
	{
		private const string TraceSwitchName = "IcpToolsBase";
		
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
		
		/// <summary>
		/// The flags are copied once, when the class is initialized, so later changes to the switch
		/// level are not seen.
		/// </summary>
		static TraceSwitch traceSwitch = new TraceSwitch (TraceSwitchName, TraceSwitchName + " trace switch");
		static bool traceError = traceSwitch.TraceError;
		static bool traceWarning = traceSwitch.TraceWarning;
		static bool traceInfo = traceSwitch.TraceInfo;
		static bool traceVerbose = traceSwitch.TraceVerbose;
	}
}
