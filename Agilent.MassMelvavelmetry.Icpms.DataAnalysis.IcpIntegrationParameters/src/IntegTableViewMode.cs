using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Enumerations show the Integration Table Layout
    /// </summary>
    public enum IntegTableViewMode
    {
        /// <summary>
        /// display user setting integration parameters.
        /// </summary>
        IntegParam,
        /// <summary>
        /// display internal standard material target compound's peak list table.
        /// </summary>
        IntegPeakList,
        /// <summary>
        /// Column group captions of the analyte list's integration columns (IcpAnalyteListTable).
        /// </summary>
        AnalyteList,
        PeakList,
        FourCompound
    }
}
