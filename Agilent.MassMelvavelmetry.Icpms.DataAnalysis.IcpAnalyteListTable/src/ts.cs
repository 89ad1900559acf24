using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// A thin wrapper class around the System.Diagnostics.TraceSwitch class by Microsoft,
	/// which exposes the 'Error', 'Warning', 'Info', and 'Verbose' switch levels as a
	/// C# property instead of a method.
	/// </summary>
	internal class ts
	{
		private const string TraceSwitchName = "IcpAnalyteListTable";

		/// <summary>
		/// The level comes from the switch named here in the application configuration; with no
		/// entry it stays off and every property returns false.
		/// </summary>
		private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpAnalyteListTable trace switch");

    // Each switch level is evaluated once as a boolean.
    private static bool traceError = traceSwitch.TraceError;
    /// <summary>
    /// Levels are read once when the type loads, so changing the switch level at run time has no
    /// effect on these properties.
    /// </summary>
    private static bool traceWarning = traceSwitch.TraceWarning;
    private static bool traceInfo = traceSwitch.TraceInfo;
    private static bool traceVerbose = traceSwitch.TraceVerbose;

    #region Debugging Properties:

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
	} // end of  public class ts
}
