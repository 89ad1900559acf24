namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Draw filter of the worklist actions grid: the grid's common cell drawing
    /// (GridControlDrawFilterBase); the table has no cells of its own to mark.
    /// </summary>
    internal class WADrawFilter : GridControlDrawFilterBase
    {
        private WATableGridControl m_grid;

        internal WADrawFilter(WATableGridControl grid)
        {
            m_grid = grid;
        }
    }
}
