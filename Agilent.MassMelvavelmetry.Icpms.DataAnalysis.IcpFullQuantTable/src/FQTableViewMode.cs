namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Which table a full quant grid shows.
    /// </summary>
    public enum FQTableViewMode
    {
        FQBatch,
        FQTargetCompound,
        FQIstd
    }
}
