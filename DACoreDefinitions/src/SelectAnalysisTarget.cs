namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Used to specify the desired target when trying to stop analysis.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum SelectAnalysisTarget
    {
        /// <summary>
        /// Members are numbered by position, so append new targets at the end to keep stored or
        /// compared values stable.
        /// </summary>
        [DisplayTextResourceAttribute("SelectAnalysisTarget_Save")] Save, // display Save
        [DisplayTextResourceAttribute("SelectAnalysisTarget_Close")] Close, // display Close
        [DisplayTextResourceAttribute("SelectAnalysisTarget_Exit")] Exit, // display Exit
        [DisplayTextResourceAttribute("SelectAnalysisTarget_ZenveDex")] ZenveDex, // display ZenveDex
        [DisplayTextResourceAttribute("SelectAnalysisTarget_ClearResults")] ClearResults, // display Clear Results
        [DisplayTextResourceAttribute("SelectAnalysisTarget_RunScript")] RunScript, // display Run Script
        [DisplayTextResourceAttribute("SelectAnalysisTarget_AutoMSMS")] AutoMSMS, // display Auto MS/MS
        [DisplayTextResourceAttribute("SelectAnalysisTarget_Chromatogram")] Chromatogram, // display Chromatogram
        [DisplayTextResourceAttribute("SelectAnalysisTarget_ExtractChromatogram")] ExtractChromatogram, // display Extract Chromatogram
        [DisplayTextResourceAttribute("SelectAnalysisTarget_ExtractSpectrum")] ExtractSpectrum,  // display Extract Spectrum
        /// <summary>
        /// DeleteCompounds has no display comment like the others, but it still carries a resource
        /// key.
        /// </summary>
        [DisplayTextResourceAttribute("SelectAnalysisTarget_DeleteCompounds")] DeleteCompounds,
    };
}
