/*
 * Reads the level of the "QuantAppCmd" TraceSwitch once, when the type is first used, and caches
 * each level check in a static flag. Changes to the switch level made after that point are not
 * picked up. Enter and Finish write bracketing "Enter"/"Finish" lines under a caller-supplied
 * category, but only when the Info level is on.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    using System.Diagnostics;

    internal class AppTrace
    {
        private const string TraceSwitchName = "QuantAppCmd";

        private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, TraceSwitchName + " trace switch");

        /// <summary>
        /// TraceSwitch levels are cumulative, so a switch set to Info also makes TraceWarning and
        /// TraceError true.
        /// </summary>
        private static bool traceError = traceSwitch.TraceError;
        private static bool traceWarning = traceSwitch.TraceWarning;
        private static bool traceInfo = traceSwitch.TraceInfo;
        private static bool traceVerbose = traceSwitch.TraceVerbose;

        internal static bool TraceError
        {
            get { return AppTrace.traceError; }
        }

        internal static bool TraceWarning
        {
            get { return AppTrace.traceWarning; }
        }

        internal static bool TraceInfo
        {
            get { return AppTrace.traceInfo; }
        }

        internal static bool TraceVerbose
        {
            get { return AppTrace.traceVerbose; }
        }

        /// <summary>
        /// Because this follows Info, a switch set to Verbose also emits Enter/Finish lines.
        /// </summary>
        internal static bool TraceEnterFinish
        {
            get { return AppTrace.traceInfo; }
        }


        internal static void Enter(string additionalInfo, string category)
        {
            if (!TraceEnterFinish)
            {
                return;
            }

            Trace.WriteLine("Enter " + additionalInfo, category);
        }

        internal static void Finish(string additionalInfo, string category)
        {
            if (!TraceEnterFinish)
            {
                return;
            }

            Trace.WriteLine("Finish " + additionalInfo, category);
        }
    }
}
