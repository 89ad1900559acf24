/*
 * Gates the wrapper's diagnostic output on a TraceSwitch named IcpDataAccessWrapper, whose level
 * comes from the application config. The switch levels are copied into static flags when the class
 * is first used. Enter and Finish then write paired Trace lines only when the Info level is on.
 */
using System;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class DataAccessTrace
    {
        // You can set trace app.config like following:
        // <configuration>
        // <system.diagnostics>
        //    <switches>
        //      <add name="IcpDataAccessWrapper" value="4" />
        //    </switches>
        //    <trace autoflush="true" indentsize="4">
        //      <listeners>
        //        <add name="IcpDataAccessWrapperListener" type="System.Diagnostics.TextWriterTraceListener" initializeData="C:\temp\IcpDataAccessWrapper.log" />
        //        <remove name="Default" />
        //      </listeners>
        //    </trace>
        // </system.diagnostics>
        //</configuration>

        private const string TraceSwitchName = "IcpDataAccessWrapper";

        /// <summary>
        /// Must stay declared above the flag fields: static initializers run in text order, so the
        /// flags below would otherwise read a null switch and type initialization would fail.
        /// </summary>
        static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpDataAccessWrapper trace switch");

        /// <summary>
        /// Copied once at type initialization, so changing traceSwitch.Level afterwards has no
        /// effect on these flags.
        /// </summary>
        private static bool traceError = traceSwitch.TraceError;
        private static bool traceWarning = traceSwitch.TraceWarning;
        private static bool traceInfo = traceSwitch.TraceInfo;
        private static bool traceVerbose = traceSwitch.TraceVerbose;

        internal static bool TraceError
        {
            get { return DataAccessTrace.traceError; }
        }

        internal static bool TraceWarning
        {
            get { return DataAccessTrace.traceWarning; }
        }

        internal static bool TraceInfo
        {
            get { return DataAccessTrace.traceInfo; }
        }

        internal static bool TraceVerbose
        {
            get { return DataAccessTrace.traceVerbose; }
        }

        /// <summary>
        /// Enter/Finish tracing has no level of its own and follows the Info threshold.
        /// </summary>
        internal static bool TraceEnterFinish
        {
            get { return DataAccessTrace.TraceInfo; }
        }

        /// <summary>
        /// Below Info level the message string is never concatenated or written.
        /// </summary>
        internal static void Enter(String additinalInfo, String category)
        {
            if (DataAccessTrace.TraceInfo)
            {
                Trace.WriteLine("Enter " + additinalInfo, category);
            }
        }

        internal static void Finish(String additionalInfo, String category)
        {
            if (DataAccessTrace.TraceInfo)
            {
                Trace.WriteLine("Finish " + additionalInfo, category);
            }
        }

    }
}
