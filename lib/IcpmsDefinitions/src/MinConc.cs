using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Minimum concentration to report of a target compound: the curve fit BEC, the detection
    /// limit, three or five times the detection limit, or one of the other limits. The compound
    /// row stores the member name. The full quant grid fills its drop-down list from
    /// Enum.GetValues, so each limit has exactly one member.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum MinConc
    {
        [DisplayTextResource("MinConc_BEC")] BEC,
        [DisplayTextResource("MinConc_DL")] DL,
        [DisplayTextResource("MinConc_DLx3")] DLx3,
        [DisplayTextResource("MinConc_DLx5")] DLx5,
        [DisplayTextResource("MinConc_ExcludeBelow")] ExcludeBelow,
        [DisplayTextResource("MinConc_MinConc_10Percent")] MinConc_10Percent,
        [DisplayTextResource("MinConc_NonDetect")] NonDetect
    }
}
