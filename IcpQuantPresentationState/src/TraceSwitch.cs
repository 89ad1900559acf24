/*
 * Reads the level of the IcpQuantPresentationState TraceSwitch once and exposes one boolean per
 * level, to guard Trace calls across the assembly. Enter and Finish write only at Info level.
 * MeasureDelta keeps a shared start time and writes the elapsed seconds.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;

    internal class ts
    {
        private const string TraceSwitchName = "IcpQuantPresentationState";

        private static TraceSwitch traceSwitch =
            new TraceSwitch(ts.TraceSwitchName, "IcpQuantPresentationState trace switch");

        /// <summary>
        /// These are captured during static initialization, so later changes to the switch's Level
        /// are not seen by the properties.
        /// </summary>
        private static bool traceError = ts.traceSwitch.TraceError;
        private static bool traceWarning = ts.traceSwitch.TraceWarning;
        private static bool traceInfo = ts.traceSwitch.TraceInfo;
        private static bool traceVerbose = ts.traceSwitch.TraceVerbose;

        internal static bool TraceError
        {
            get { return ts.traceError; }
        }

        internal static bool TraceWarning
        {
            get { return ts.traceWarning; }
        }

        internal static bool TraceInfo
        {
            get { return ts.traceInfo; }
        }

        internal static bool TraceVerbose
        {
            get { return ts.traceVerbose; }
        }

        /// <summary>
        /// Same as TraceInfo, while many callers guard their enter and finish lines with
        /// TraceVerbose instead.
        /// </summary>
        internal static bool TraceEnterFinish
        {
            get
            {
                return ts.TraceInfo;
            }
        }

        internal static void Enter(string additinalInfo, string category)
        {
            if (!ts.TraceInfo)
            {
                return;
            }
            Trace.WriteLine("Enter " + additinalInfo, category);
        }

        internal static void Finish(string additionalInfo, string category)
        {
            if (!ts.TraceInfo)
            {
                return;
            }
            Trace.WriteLine("Finish " + additionalInfo, category);
        }
    }

    internal static class MeasureDelta
    {
        static DateTime beginTime;
        static DateTime endTime;

        internal static void StartMeasureDelta()
        {
            // The start time is shared and static, so a nested start overwrites the outer one.
            beginTime = DateTime.Now;
        }

        internal static void DisplayDeltaTime()
        {
            // Elapsed time runs from the most recent StartMeasureDelta. Without a prior start,
            // beginTime is DateTime.MinValue and the result is enormous.
            endTime = DateTime.Now;
            TimeSpan ts = endTime - beginTime;
            double deltaTime = ts.TotalSeconds;
            Trace.WriteLine(deltaTime.ToString() + "seconds  \u00B7\u00C0\u201E\u00AA\u201E\u00AA\u0081R(\u00DF\u201ED\u00DF)\u00C9\u201E\u00AA\u201E\u00AA");
        }
    }
}
