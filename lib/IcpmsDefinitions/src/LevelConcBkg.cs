using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The background entry of a calibration level concentration. Grids show it by its display
    /// text and accept the text or the member name back; the spellings callers use are aliases
    /// of one value, so all of them show and accept one text. Nothing iterates this enum.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum LevelConcBkg
    {
        [DisplayTextResource("LevelConcBkg_BkgAdjusted")] BkgAdjusted,
        [DisplayTextResource("LevelConcBkg_BkgAdjusted")] Background = BkgAdjusted,
        [DisplayTextResource("LevelConcBkg_BkgAdjusted")] BkgSub = BkgAdjusted,
        [DisplayTextResource("LevelConcBkg_BkgAdjusted")] Blank = BkgAdjusted
    }
}
