using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Background subtraction mode of a batch. The batch table stores the member name. Each
    /// spelling that callers use is a member of its own, so ToString, Enum.Parse and Enum.GetValues
    /// give back every name unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum BkgndSubtractionMode
    {
        [DisplayTextResource("BkgndSubtractionMode_AdjustIsotopeRatio")] AdjustIsotopeRatio,
        [DisplayTextResource("BkgndSubtractionMode_Normal")] Normal,
        [DisplayTextResource("BkgndSubtractionMode_Point")] Point
    }
}
