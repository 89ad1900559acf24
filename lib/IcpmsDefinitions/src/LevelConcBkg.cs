using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Background entries of a calibration level concentration. Each spelling that callers use is a
    /// member of its own, so ToString, Enum.Parse and Enum.GetValues give back every name
    /// unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum LevelConcBkg
    {
        [DisplayTextResource("LevelConcBkg_Background")] Background,
        [DisplayTextResource("LevelConcBkg_BkgAdjusted")] BkgAdjusted,
        [DisplayTextResource("LevelConcBkg_BkgSub")] BkgSub,
        [DisplayTextResource("LevelConcBkg_Blank")] Blank
    }
}
