using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// How chromatographic qualifier ratios are updated from calibration data. Each spelling that
    /// callers use is a member of its own, so ToString, Enum.Parse and Enum.GetValues give back
    /// every name unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum ChromQualifierRatioUpdate
    {
        [DisplayTextResource("ChromQualifierRatioUpdate_ClosestLevel")] ClosestLevel,
        [DisplayTextResource("ChromQualifierRatioUpdate_CommonData")] CommonData
    }
}
