namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Sort comparer of the isotope ratio table's mass column: masses by value, the mass list's
    /// named items (IRMassItem) after them.
    /// </summary>
    internal class MassColumnSortComparer : Grid.ColumnSortComparer
    {
        internal static new readonly MassColumnSortComparer Instance = new MassColumnSortComparer();

        private MassColumnSortComparer()
        {
        }
    }
}
