using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the EnabledAnalysisMethods XML of a batch row: one element per analysis
    /// method, holding True or False. The analysis method grid shows one column per element and
    /// writes the column name as the element name. EditMethodState and the method tools iterate
    /// Enum.GetValues and key dictionaries by member name, so each element has exactly one member.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum EnabledAnalysisMethodsXmlItems
    {
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_FullQuantAnalysis")] FullQuantAnalysis,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_SemiQuantAnalysis")] SemiQuantAnalysis,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_IsotopeRatioAnalysis")] IsotopeRatioAnalysis,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_IsotopeDilutionAnalysis")] IsotopeDilutionAnalysis,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_QcCheckOnFullQuant")] QcCheckOnFullQuant,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_FQSampleAnalysisMode")] FQSampleAnalysisMode,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_PAAnalysisMode")] PAAnalysisMode,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_isEnabledCalibrationCurves")] isEnabledCalibrationCurves,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_isEnabledHistory")] isEnabledHistory,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_isEnabledReProcess")] isEnabledReProcess,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_isEnabledStatistics")] isEnabledStatistics
    }
}
