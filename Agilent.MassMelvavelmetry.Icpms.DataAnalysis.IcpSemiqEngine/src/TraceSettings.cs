using System.Diagnostics;

//
//  In order to control tracing results, you can specify the value in by following lines
//  **Trace Configuration**
//  add"IcpSemiqEngine" value="4"
//

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  /// <summary>
  /// Reads the IcpSemiqEngine TraceSwitch once, when the class is first used.
  /// </summary>
  class TraceSettings
  {
    private const string TraceSwitchName = "IcpSemiqEngine";
    static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpSemiqEngine trace switch");
  
    //***********************************************************************************
    // properties to return name of boolean value trace switch
    //
    static bool traceError = traceSwitch.TraceError;
    internal static bool TraceError { get { return traceError; } }

    static bool traceWarning = traceSwitch.TraceWarning;
    internal static bool TraceWarning { get { return traceWarning; } }
    
    static bool traceInfo = traceSwitch.TraceInfo;
    internal static bool TraceInfo { get { return traceInfo; } }

    static bool traceVerbose = traceSwitch.TraceVerbose;
    internal static bool TraceVerbose { get { return traceVerbose; } }

    //***********************************************************************************
    // write to the trace for entering and finishing methods
    //
    internal static bool TraceEnterFinish { get { return TraceInfo; } }
    /// <summary>
    /// Writes only when Info level or above is on, the same level that TraceEnterFinish reports.
    /// </summary>
    internal static void Enter(string additinalInfo, string category)
    {
      if (!TraceInfo)
      {
        return;
      }
      Trace.WriteLine("Enter " + additinalInfo, category);
    }
    internal static void Finish(string additionalInfo, string category)
    {
        if (!TraceInfo)
        {
          return;
        }
        Trace.WriteLine("Finish " + additionalInfo, category);
      }
  }
}
