namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Fragmentation mode of MS/MS scans (SharedMSConstants.FragmentationMode_*).
    /// </summary>
    public enum FragmentationMode
    {
        Unspecified = 0,
        CID = 1,
        ETD = 2
    }
}
