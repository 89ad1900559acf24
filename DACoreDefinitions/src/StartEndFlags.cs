using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// StartEndFlags enum used in CompoundChromPeakResult and CompoundSpectralPeakResult 
    /// to identify how a start or end time was identified : whether using penetation or 
    /// baseline (or valley if using valley mode)
    /// 
    /// The first two bits are set when a start (or end) time was calculation using a single baseline 
    /// point, and the 3rd and 4th bits are set when an end time was calculated using penetration criteria 
    /// when valley mode is on.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    [Flags]
    public enum StartEndFlags
    {
        /// <summary>
        /// Flags may be combined with bitwise OR. NoFlags is 0, so test membership with a mask,
        /// never by equality with a single flag. For example Baseline | Valley = 0x0005.
        /// </summary>
        [DisplayTextResourceAttribute("StartEndFlags_NoFlags")] NoFlags   =  0x0000,
        [DisplayTextResourceAttribute("StartEndFlags_Baseline")] Baseline    =  0x0001,
        [DisplayTextResourceAttribute("StartEndFlags_Penetration")] Penetration = 0x0002,
        [DisplayTextResourceAttribute("StartEndFlags_Valley")] Valley      =  0x0004,
        [DisplayTextResourceAttribute("StartEndFlags_Horizontal")] Horizontal  =  0x0008,
        /// <summary>
        /// ForcedPeak and ManualPeak are single bits and can be combined with how the boundary was
        /// found.
        /// </summary>
        [DisplayTextResourceAttribute("StartEndFlags_ForcedPeak")] ForcedPeak  =  0x0010,
        [DisplayTextResourceAttribute("StartEndFlags_ManualPeak")] ManualPeak  =  0x0020,
    }
}
