using System.Diagnostics;

// ReSharper disable once CheckNamespace
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    // This class just divides the switch building process into two steps. 
    // 1. Created a global switch constant in this class.
    // 2. In class file, re-read the build filed as a class scope data filed.
    //    "TraceSettings.TraceError" will be used, but not "TraceSettings.traceSwitch.TraceError".
    //    So that when in release environment, there's no(or less) performance effect.
    internal class TraceSettings
    {
        #region Private class field
        private const string TraceSwitchName = "IcpElemDatabase";
        private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpElemDatabase trace switch");
        /// <summary>
        /// The switch levels are read once, when the type is first used. Changing the switch
        /// configuration at run time has no effect.
        /// </summary>
        private static bool traceError = traceSwitch.TraceError;
        private static bool traceWarning = traceSwitch.TraceWarning;
        private static bool traceInfo = traceSwitch.TraceInfo;
        private static bool traceVerbose = traceSwitch.TraceVerbose;
        #endregion Private class field

        #region Properties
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

        /// <summary>
        /// Enter/Finish tracing follows the Info level; there is no separate switch for it.
        /// </summary>
        internal static bool TraceEnterFinish
        {
            get { return TraceInfo; }
        }
        #endregion

        #region Internal method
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
        #endregion
    }
}
