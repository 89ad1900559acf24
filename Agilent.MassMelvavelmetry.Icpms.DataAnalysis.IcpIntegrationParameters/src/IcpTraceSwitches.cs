using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Trace switches of the integration parameter table; their levels come from the
    /// system.diagnostics switches of the application configuration file.
    /// </summary>
    internal static class IcpTraceSwitches
    {
        internal static readonly TraceSwitch Details =
            new TraceSwitch("IcpDetails", "IcpIntegrationParameters detail trace switch");

        internal static readonly TraceSwitch ProcessSteps =
            new TraceSwitch("IcpProcessSteps", "IcpIntegrationParameters process step trace switch");
    }
}
