namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Default texts of a new method.
    /// </summary>
    internal static class FormConfig
    {
        /// <summary>
        /// Calibration title of a new batch-wide method row.
        /// </summary>
        internal const string StdCalibTitle = "Calibration";
    }
}
