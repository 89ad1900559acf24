namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Classes implementing ISpecialMsPeakResults store a sublist of IMsPeakInfo differing
    /// from their base class implementations.
    /// </summary>
    public interface ISpecialMsPeakResults : IResult
    {
        /// <summary>
        /// Peak info list that differs from what the base result class keeps.
        /// </summary>
        ICoreList<IMsPeakInfo> PeakInfo { get; set; }
        new ISpecialMsPeakResults Clone();
    }
}
