using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Measured value that a QC criterion checks. QC configuration rows store the member name
    /// that the QC value lists offer. CPSRSD and RSD_RepCheckMinCps are other spellings of the
    /// RSD value CPSBlank (the value whose reference list is the RSD one). Nothing iterates this
    /// enum.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum MeasValue
    {
        [DisplayTextResource("MeasValue_None")] None,
        [DisplayTextResource("MeasValue_CPS")] CPS,
        [DisplayTextResource("MeasValue_Conc")] Conc,
        [DisplayTextResource("MeasValue_AveragedConcentration")] AveragedConcentration,
        [DisplayTextResource("MeasValue_AveragedConcentrationWithNormUnknowns")] AveragedConcentrationWithNormUnknowns,
        [DisplayTextResource("MeasValue_AveragedCorrectedInt")] AveragedCorrectedInt,
        [DisplayTextResource("MeasValue_AveragedCorrectedIntWithNormUnknowns")] AveragedCorrectedIntWithNormUnknowns,
        [DisplayTextResource("MeasValue_AveragedNetInt")] AveragedNetInt,
        [DisplayTextResource("MeasValue_AveragedNetIntWithNormUnknowns")] AveragedNetIntWithNormUnknowns,
        [DisplayTextResource("MeasValue_CPSBlank")] CPSBlank,
        [DisplayTextResource("MeasValue_CPSBlank")] CPSRSD = CPSBlank,
        [DisplayTextResource("MeasValue_CPSBlank")] RSD_RepCheckMinCps = CPSBlank,
        [DisplayTextResource("MeasValue_CPSRecovery")] CPSRecovery,
        [DisplayTextResource("MeasValue_ConcBlank")] ConcBlank,
        [DisplayTextResource("MeasValue_ConcDil")] ConcDil,
        [DisplayTextResource("MeasValue_ConcDilBlank")] ConcDilBlank,
        [DisplayTextResource("MeasValue_CorrCoef")] CorrCoef,
        [DisplayTextResource("MeasValue_NormalizedResponse")] NormalizedResponse,
        [DisplayTextResource("MeasValue_NormlizedResponseWithNormUnknowns")] NormlizedResponseWithNormUnknowns,
        [DisplayTextResource("MeasValue_RPDCPS")] RPDCPS,
        [DisplayTextResource("MeasValue_RPDCPSBlank")] RPDCPSBlank,
        [DisplayTextResource("MeasValue_RPDConc")] RPDConc,
        [DisplayTextResource("MeasValue_RPDConcDil")] RPDConcDil,
        [DisplayTextResource("MeasValue_RawIntensity")] RawIntensity,
        [DisplayTextResource("MeasValue_RawIntensityWithNormUnknowns")] RawIntensityWithNormUnknowns,
        [DisplayTextResource("MeasValue_SpikeConc")] SpikeConc,
        [DisplayTextResource("MeasValue_SpikePostConc")] SpikePostConc,
        [DisplayTextResource("MeasValue_SpikePostRecovery")] SpikePostRecovery,
        [DisplayTextResource("MeasValue_SpikeRecovery")] SpikeRecovery,
        [DisplayTextResource("MeasValue_TotalCounts")] TotalCounts,
        [DisplayTextResource("MeasValue_TotalCountsWithNormUnknowns")] TotalCountsWithNormUnknowns
    }
}
