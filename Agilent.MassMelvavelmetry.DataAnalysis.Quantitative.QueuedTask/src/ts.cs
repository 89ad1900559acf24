/*
 * Exposes the level flags of the QueuedTask trace switch, which gates this library's Trace calls.
 * The flags are read once, when the type is initialized, so changing the switch later does not
 * affect them.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask
{
    internal sealed class ts
    {
        private const string TraceSwitchName = "QueuedTask";
        private ts()
        {
        }

        #region Switches
        private static TraceSwitch _ts = new TraceSwitch(TraceSwitchName, TraceSwitchName);

        internal static readonly bool TraceError = _ts.TraceError;
        internal static readonly bool TraceWarning = _ts.TraceWarning;
        internal static readonly bool TraceInfo = _ts.TraceInfo;
        internal static readonly bool TraceVerbose = _ts.TraceVerbose;
        #endregion
    }
}
