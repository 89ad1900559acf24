using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Grid helpers of the full quant table.
    /// </summary>
    internal static class Utils
    {
        /// <summary>
        /// Sizes the column to the widest of its header and its visible cells.
        /// </summary>
        internal static void PerformAutoReSizeUtil(UltraGridColumn column)
        {
            column.PerformAutoResize(PerformAutoSizeType.VisibleRows);
        }
    }
}
