using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Minimum concentration to report of a target compound. The compound row stores the member
    /// name. Each spelling that callers use is a member of its own, so ToString, Enum.Parse and
    /// Enum.GetValues give back every name unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum MinConc
    {
        [DisplayTextResource("MinConc_BEC")] BEC,
        [DisplayTextResource("MinConc_LOD")] LOD,
        [DisplayTextResource("MinConc_LOD3")] LOD3,
        [DisplayTextResource("MinConc_LOD5")] LOD5,
        [DisplayTextResource("MinConc_CurveFitBEC")] CurveFitBEC,
        [DisplayTextResource("MinConc_DL")] DL,
        [DisplayTextResource("MinConc_DLx3")] DLx3,
        [DisplayTextResource("MinConc_DLx5")] DLx5,
        [DisplayTextResource("MinConc_ExcludeBelow")] ExcludeBelow,
        [DisplayTextResource("MinConc_Lod3X")] Lod3X,
        [DisplayTextResource("MinConc_Lod5X")] Lod5X,
        [DisplayTextResource("MinConc_MDL")] MDL,
        [DisplayTextResource("MinConc_MLOD")] MLOD,
        [DisplayTextResource("MinConc_MQL")] MQL,
        [DisplayTextResource("MinConc_MinConc_10Percent")] MinConc_10Percent,
        [DisplayTextResource("MinConc_NonDetect")] NonDetect
    }
}
