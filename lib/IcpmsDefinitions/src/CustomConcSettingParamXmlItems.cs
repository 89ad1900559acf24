using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the custom concentration setting XML. Each spelling that callers use is a
    /// member of its own, so ToString, Enum.Parse and Enum.GetValues give back every name
    /// unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum CustomConcSettingParamXmlItems
    {
        [DisplayTextResource("CustomConcSettingParamXmlItems_Acknowledge")] Acknowledge,
        [DisplayTextResource("CustomConcSettingParamXmlItems_AcqKeyword")] AcqKeyword,
        [DisplayTextResource("CustomConcSettingParamXmlItems_CompoundName")] CompoundName,
        [DisplayTextResource("CustomConcSettingParamXmlItems_CompoundUnit")] CompoundUnit,
        [DisplayTextResource("CustomConcSettingParamXmlItems_CustomConc")] CustomConc,
        [DisplayTextResource("CustomConcSettingParamXmlItems_ElementName")] ElementName,
        [DisplayTextResource("CustomConcSettingParamXmlItems_LevelConc")] LevelConc,
        [DisplayTextResource("CustomConcSettingParamXmlItems_Mass")] Mass,
        [DisplayTextResource("CustomConcSettingParamXmlItems_TuneStep")] TuneStep
    }
}
