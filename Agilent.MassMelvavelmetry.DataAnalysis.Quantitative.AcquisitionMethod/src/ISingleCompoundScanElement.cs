namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This is the base class of all scan element types that have only one compound element.
    /// </summary>
    public interface ISingleCompoundScanElement: IScanElement
    {
        /// <summary>
        /// Compound name
        /// </summary>
        string CompoundName { get; }

        /// <summary>
        /// Whether this compound is ISTD
        /// </summary>
        bool IsISTD { get; }
    }
}
