using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Concentration unit of a target compound. The compound row stores the member name in its
    /// ConcentrationUnits column. The grids fill their drop-down lists from Enum.GetValues, so
    /// each unit has exactly one member (ppb is PPB).
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum ConcentrationUnits
    {
        [DisplayTextResource("ConcentrationUnits_PPM")] PPM,
        [DisplayTextResource("ConcentrationUnits_PPB")] PPB,
        [DisplayTextResource("ConcentrationUnits_PPT")] PPT,
        [DisplayTextResource("ConcentrationUnits_UgMl")] UgMl,
        [DisplayTextResource("ConcentrationUnits_NgMl")] NgMl,
        [DisplayTextResource("ConcentrationUnits_PgMl")] PgMl,
        [DisplayTextResource("ConcentrationUnits_MgL")] MgL,
        [DisplayTextResource("ConcentrationUnits_UgL")] UgL,
        [DisplayTextResource("ConcentrationUnits_NgL")] NgL,
        [DisplayTextResource("ConcentrationUnits_MgKg")] MgKg,
        [DisplayTextResource("ConcentrationUnits_UgKg")] UgKg,
        [DisplayTextResource("ConcentrationUnits_UgG")] UgG,
        [DisplayTextResource("ConcentrationUnits_MmolL")] MmolL,
        [DisplayTextResource("ConcentrationUnits_UmolL")] UmolL,
        [DisplayTextResource("ConcentrationUnits_NmolL")] NmolL
    }
}
