using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the EnabledAnalysisMethods XML of a batch row: one element per analysis
    /// method, holding True or False. Each spelling that callers use is a member of its own, so
    /// ToString, Enum.Parse and Enum.GetValues give back every name unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum EnabledAnalysisMethodsXmlItems
    {
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_FullQuantAnalysis")] FullQuantAnalysis,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_SemiQuantAnalysis")] SemiQuantAnalysis,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_IsotopeRatioAnalysis")] IsotopeRatioAnalysis,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_IsotopeDilutionAnalysis")] IsotopeDilutionAnalysis,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_SpectralAnalysis")] SpectralAnalysis,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_Quant")] Quant,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_SemiQuant")] SemiQuant,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_DiffGases")] DiffGases,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_FQAnalysisMode")] FQAnalysisMode,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_FQSampleAnalysisMode")] FQSampleAnalysisMode,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_Fingerprint")] Fingerprint,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_FullQuant")] FullQuant,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_Full_Quant")] Full_Quant,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_IRAnalysisMode")] IRAnalysisMode,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_IRatio")] IRatio,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_IS")] IS,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_ISTD")] ISTD,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_Identification")] Identification,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_IntelligentSeqOption")] IntelligentSeqOption,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_Interference_Rejection")] Interference_Rejection,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_IsotopeDilution")] IsotopeDilution,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_IsotopeRatio")] IsotopeRatio,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_Isotope_Dilution")] Isotope_Dilution,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_MyWayQC")] MyWayQC,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_PAAnalysisMode")] PAAnalysisMode,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_QC")] QC,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_QCCheckMethod")] QCCheckMethod,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_QCParam")] QCParam,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_QualCompounds")] QualCompounds,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_QuantCompounds")] QuantCompounds,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_QuickCal")] QuickCal,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_Ratio")] Ratio,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_SQAnalysisMode")] SQAnalysisMode,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_Semi")] Semi,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_StdUncerts")] StdUncerts,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_Survey_Scan")] Survey_Scan,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_isEnabledCalibrationCurves")] isEnabledCalibrationCurves,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_isEnabledHistory")] isEnabledHistory,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_isEnabledReProcess")] isEnabledReProcess,
        [DisplayTextResource("EnabledAnalysisMethodsXmlItems_isEnabledStatistics")] isEnabledStatistics
    }
}
