namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Table with expandable nested levels.
    /// </summary>
    public interface IUINestedTableDisplay
    {
        bool NestHorizontally { get; set; }
        void ExpandRows(bool allRows);
        void ShowLevel(int level);
        void CollapseRows(bool allRows);

        /// <summary>
        /// One array of column names per nesting level.
        /// </summary>
        string[][] VisibleNestedColumns();
        // These are used to preserve the old sorting method.
        SortedTableColumns[][] SortedNestedColumns();
    }
}
