namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Order of a sort.
    /// </summary>
    public enum SortDirection
    {
        Ascending = 0,
        Descending = 1
    }
}
