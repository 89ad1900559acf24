/*
 * Reads the IcpFileMessagingPrc trace switch once and exposes its error, warning, info and verbose
 * flags as static booleans that guard trace output.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc
{
  /// <summary>
  /// Centralized TraceSwitch variables for named TraceSwitches
  /// </summary>
  /// <remarks>Based on guidelines at http://msdn.microsoft.com/library/en-us/cpref/html/frlrfSystemDiagnosticsTraceSwitchClassTopic.asp </remarks>
  internal class ts
  {
    const string TraceSwitchName = "IcpFileMessagingPrc";
    static TraceSwitch _ts = new TraceSwitch("IcpFileMessagingPrc", "IcpFileMessagingPrc");

    /// <summary>
    /// These are copies taken at type initialization, so later changes to the switch level have no
    /// effect here.
    /// </summary>
    internal static readonly bool TraceError = _ts.TraceError;
    internal static readonly bool TraceWarning = _ts.TraceWarning;
    internal static readonly bool TraceInfo = _ts.TraceInfo;
    internal static readonly bool TraceVerbose = _ts.TraceVerbose;
  }
}
