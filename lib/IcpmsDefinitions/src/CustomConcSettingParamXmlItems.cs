using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the custom concentration setting XML of a calibration sample. Each entry
    /// is numbered from 1 (Mass1, TuneStep1, ElementName1, CustomConc1, Mass2, ...); Acknowledge
    /// marks settings to be ignored. Each element has exactly one member, so the name written is
    /// the name read.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum CustomConcSettingParamXmlItems
    {
        [DisplayTextResource("CustomConcSettingParamXmlItems_Acknowledge")] Acknowledge,
        [DisplayTextResource("CustomConcSettingParamXmlItems_Mass")] Mass,
        [DisplayTextResource("CustomConcSettingParamXmlItems_TuneStep")] TuneStep,
        [DisplayTextResource("CustomConcSettingParamXmlItems_ElementName")] ElementName,
        [DisplayTextResource("CustomConcSettingParamXmlItems_CustomConc")] CustomConc
    }
}
