/*
 * Reads the levels of the "IcpUiConfigurations" TraceSwitch into static flags once, when the class
 * is first used, and exposes those flags as read-only properties.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal class ts
	{
		const string TraceSwitchName = "IcpUiConfigurations";
		static System.Diagnostics.TraceSwitch traceSwitch =
			new System.Diagnostics.TraceSwitch(TraceSwitchName, "IcpUiConfigurations trace switch");

		/// <summary>
		/// Static initializers run in textual order, so traceSwitch already exists here. Level
		/// changes made later are not reflected in these cached flags.
		/// </summary>
		static bool traceError = traceSwitch.TraceError;
		static bool traceWarning = traceSwitch.TraceWarning;
		static bool traceInfo = traceSwitch.TraceInfo;
		static bool traceVerbose = traceSwitch.TraceVerbose;

		#region accessby

		internal static bool TraceError
		{
			get
			{
				return traceError;
			}
		}
		internal static bool TraceWarning
		{
			get
			{
				return traceWarning;
			}
		}
		internal static bool TraceInfo
		{
			get
			{
				return traceInfo;
			}
		}
		internal static bool TraceVerbose
		{
			get
			{
				return traceVerbose;
			}
		}

		#endregion
	}
}
