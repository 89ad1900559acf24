/*
 * Exposes the levels of one shared TraceSwitch named QuantIcpTools, created when the class is
 * first used, whose level the standard System.Diagnostics configuration sets by that name; trace
 * calls elsewhere test these flags before writing.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
#region Using

using System.Diagnostics;
#endregion Using

    /// <summary>
    /// Utilities for Trace.
    /// </summary>
    internal class TraceSettings
    {
        #region Fields

        private const string TraceSwitchName = "QuantIcpTools";

        private static TraceSwitch _ts =
            new TraceSwitch( TraceSwitchName, TraceSwitchName + @" trace switch");

        #endregion Fields

        /// Constructor does nothing
        private TraceSettings()
        {
        }

        #region Properties

        internal static bool TraceError
        {
            get { return _ts.TraceError; }
        }

        internal static bool TraceInfo
        {
            get { return _ts.TraceInfo; }
        }

        internal static bool TraceVerbose
        {
            get { return _ts.TraceVerbose; }
        }

        // For Performance metric.
        internal static bool TraceEnterFinish
        {
            // Enter/finish performance tracing has no level of its own and is on whenever Info
            // tracing is on.
            get { return _ts.TraceInfo; }
        }

        #endregion Properties
    }
}
