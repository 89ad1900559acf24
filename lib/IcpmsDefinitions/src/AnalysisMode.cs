using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Analysis mode of a batch, a method or a displayed plot. The batch and method tables store
    /// the member name (ToString) in their AnalysisMode column and read it back with Enum.Parse,
    /// so each mode has one name: the spectrum pane and the configuration read Spectrum,
    /// Chromatogram and Timechart.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum AnalysisMode
    {
        [DisplayTextResource("AnalysisMode_Spectrum")] Spectrum,
        [DisplayTextResource("AnalysisMode_Chromatogram")] Chromatogram,
        [DisplayTextResource("AnalysisMode_Timechart")] Timechart,
        [DisplayTextResource("AnalysisMode_Quant")] Quant,
        [DisplayTextResource("AnalysisMode_Concentration")] Concentration,
        [DisplayTextResource("AnalysisMode_Icp")] Icp,
        [DisplayTextResource("AnalysisMode_None")] None,
        [DisplayTextResource("AnalysisMode_Null")] Null,
        [DisplayTextResource("AnalysisMode_Standard")] Standard,
        [DisplayTextResource("AnalysisMode_AverageSpectrum")] AverageSpectrum,
        [DisplayTextResource("AnalysisMode_BackgroundSubtractedAverageSpectrum")] BackgroundSubtractedAverageSpectrum,
        [DisplayTextResource("AnalysisMode_Calibration")] Calibration,
        [DisplayTextResource("AnalysisMode_CellTuningMode")] CellTuningMode,
        [DisplayTextResource("AnalysisMode_DaughterIon")] DaughterIon,
        [DisplayTextResource("AnalysisMode_Each_Replicate")] Each_Replicate,
        [DisplayTextResource("AnalysisMode_ExtractedIon")] ExtractedIon,
        [DisplayTextResource("AnalysisMode_FIDE")] FIDE,
        [DisplayTextResource("AnalysisMode_High")] High,
        [DisplayTextResource("AnalysisMode_IRM")] IRM,
        [DisplayTextResource("AnalysisMode_ISTD")] ISTD,
        [DisplayTextResource("AnalysisMode_Isotope")] Isotope,
        [DisplayTextResource("AnalysisMode_Isotopic")] Isotopic,
        [DisplayTextResource("AnalysisMode_LCMS")] LCMS,
        [DisplayTextResource("AnalysisMode_Low")] Low,
        [DisplayTextResource("AnalysisMode_Mean")] Mean,
        [DisplayTextResource("AnalysisMode_Medium")] Medium,
        [DisplayTextResource("AnalysisMode_NeutralLoss")] NeutralLoss,
        [DisplayTextResource("AnalysisMode_Normal")] Normal,
        [DisplayTextResource("AnalysisMode_PrecursorIon")] PrecursorIon,
        [DisplayTextResource("AnalysisMode_QuantitativeAnalysisMode")] QuantitativeAnalysisMode,
        [DisplayTextResource("AnalysisMode_SingleCellMultipleElement")] SingleCellMultipleElement,
        [DisplayTextResource("AnalysisMode_Special_OtherThanQuant")] Special_OtherThanQuant,
        [DisplayTextResource("AnalysisMode_Sum")] Sum,
        [DisplayTextResource("AnalysisMode_ZenveDex")] ZenveDex
    }
}
