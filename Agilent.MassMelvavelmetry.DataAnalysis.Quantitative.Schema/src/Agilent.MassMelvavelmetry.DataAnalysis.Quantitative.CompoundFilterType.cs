namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// All and None are not the same: All ignores the filter, while None leaves it as it is.
    /// </summary>
    public enum CompoundFilterType
    {
        /// <summary>
        /// All, disregard filter
        /// </summary>
        All,

        /// <summary>
        /// None, do nothing with current filter
        /// </summary>
        None,

        /// <summary>
        /// Single value
        /// </summary>
        SingleValue,
    }
}
