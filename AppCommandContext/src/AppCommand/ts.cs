using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Trace levels of this assembly, from the "AppCommand" switch of the application config.
  /// </summary>
  internal static class ts
  {
    private static readonly TraceSwitch traceSwitch = new TraceSwitch("AppCommand", "AppCommand trace switch");

    internal static bool TraceError
    {
      get { return traceSwitch.TraceError; }
    }

    internal static bool TraceWarning
    {
      get { return traceSwitch.TraceWarning; }
    }

    internal static bool TraceVerbose
    {
      get { return traceSwitch.TraceVerbose; }
    }

    internal static void Enter(string info, string category)
    {
      Trace.WriteLineIf(traceSwitch.TraceInfo, "Enter " + info, category);
    }

    internal static void Finish(string info, string category)
    {
      Trace.WriteLineIf(traceSwitch.TraceInfo, "Finish " + info, category);
    }
  }
}
