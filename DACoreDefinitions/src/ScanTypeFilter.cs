namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The default filter types for scans in the UI:
    ///  All - all scans from all MS levels
    ///  AllMSLevels - all scans from all MS levels, but only MS1 etc..., reduce the number scans to search in the Timebar
    ///  SpecificMSLevel - use with a specific MS level 1,2,3 or 4, filter scans by type, used in the Timebar and scantype dialog
    ///  Explicit - the scan types are already set, like in the SIR EIC filter for a one scan window chromatogram display
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum ScanTypeFilter
    {
        /// <summary>
        /// All and AllMSLevels both cover scans from every MS level. AllMSLevels narrows the scans
        /// searched in the Timebar.
        /// </summary>
        [DisplayTextResourceAttribute("ScanTypeFilter_All")] All, // display All Scans
        [DisplayTextResourceAttribute("ScanTypeFilter_AllMSLevels")] AllMSLevels, // display All MS Levels
        /// <summary>
        /// SpecificMSLevel only makes sense together with a chosen MS level.
        /// </summary>
        [DisplayTextResourceAttribute("ScanTypeFilter_SpecificMSLevel")] SpecificMSLevel, // display Specific MS Level
        /// <summary>
        /// Explicit means the scan types are already set by the caller, so no filtering choice is
        /// applied.
        /// </summary>
        [DisplayTextResourceAttribute("ScanTypeFilter_Explicit")] Explicit, // display Explicit
    }
}
