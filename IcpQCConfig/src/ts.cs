namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class ts
    {
        private const string TraceSwitchName = "IcpQCConfig";

        private static System.Diagnostics.TraceSwitch traceSwitch
                 = new System.Diagnostics.TraceSwitch(TraceSwitchName, "IcpQCConfig trace switch");
        private static bool traceError   = traceSwitch.TraceError;
        private static bool traceWarning = traceSwitch.TraceWarning;
        private static bool traceInfo    = traceSwitch.TraceInfo;
        private static bool traceVerbose = traceSwitch.TraceVerbose;

        internal static bool TraceError
        {
            get { return traceError; }
        }
        internal static bool TraceWarning
        {
            get { return traceWarning; }
        }
        internal static bool TraceInfo
        {
            get { return traceInfo; }
        }
        internal static bool TraceVerbose
        {
            get { return traceVerbose; }
        }
    }
}
