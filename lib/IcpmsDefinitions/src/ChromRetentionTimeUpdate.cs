using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// How chromatographic retention times are updated from calibration data. Each spelling that
    /// callers use is a member of its own, so ToString, Enum.Parse and Enum.GetValues give back
    /// every name unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum ChromRetentionTimeUpdate
    {
        [DisplayTextResource("ChromRetentionTimeUpdate_ClosestLevel")] ClosestLevel,
        [DisplayTextResource("ChromRetentionTimeUpdate_CommonData")] CommonData,
        [DisplayTextResource("ChromRetentionTimeUpdate_CommonRT")] CommonRT
    }
}
