using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Grid states the isotope ratio grid tests its CurrentState against.
    /// </summary>
    internal static class GridControlBaseStates
    {
        /// <summary>A data cell is in edit mode.</summary>
        internal const UltraGridState DataGridCellEdit = UltraGridState.InEdit;
    }
}
