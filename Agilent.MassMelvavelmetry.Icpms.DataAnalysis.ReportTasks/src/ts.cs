using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Trace level flags of the report tasks, read once from the "ReportTasks" switch.
    /// </summary>
    internal sealed class ts
    {
        private const string TraceSwitchName = "ReportTasks";
        private ts()
        {
        }

        private static TraceSwitch _ts = new TraceSwitch(TraceSwitchName, TraceSwitchName);

        internal static readonly bool TraceError = _ts.TraceError;
        internal static readonly bool TraceInfo = _ts.TraceInfo;
        internal static readonly bool TraceVerbose = _ts.TraceVerbose;
    }
}
