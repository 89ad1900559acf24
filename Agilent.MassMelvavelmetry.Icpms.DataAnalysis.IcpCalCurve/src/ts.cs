/*
 * Gates IcpCalCurve trace output on one TraceSwitch whose levels are read when the class is first
 * used and kept in static flags. Enter and Finish write method entry and exit lines only when the
 * Info level is on.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{	
    class ts
	{
        private const string TraceSwitchName = "IcpCalCurve";
        /// <summary>
        /// Static initializers run in text order, so the switch must be declared before the flags
        /// that read it.
        /// </summary>
        private static TraceSwitch traceSwitch = new TraceSwitch(ts.TraceSwitchName, "IcpCalCurve trace switch");
        /// <summary>
        /// Each level is copied once, so later changes to the switch's Level are not seen here.
        /// </summary>
        private static bool traceError = traceSwitch.TraceError;
        private static bool traceWarning = traceSwitch.TraceWarning;
        private static bool traceInfo = traceSwitch.TraceInfo;
        private static bool traceVerbose = traceSwitch.TraceVerbose;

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

        #region Trace methods

        #region Enter
        /// <summary>
        /// Calls to this method are removed at compile time unless TRACE is defined.
        /// </summary>
        [Conditional("TRACE")]
        internal static void Enter(string method, string className)
        {
            if (!ts.traceInfo) return;
            // The second argument is the trace category, written before the message, for example
            // "[ENTER] Foo: Enter - Bar".
            Trace.WriteLine("Enter - " + method, "[ENTER] " + className);
        }
        #endregion

        #region Finish
        [Conditional("TRACE")]
        internal static void Finish(string method, string className)
        {
            if (!ts.traceInfo) return;
            Trace.WriteLine("Finish - " + method, "[FINISH] " + className);
        }
        #endregion
        #endregion
    }
}
