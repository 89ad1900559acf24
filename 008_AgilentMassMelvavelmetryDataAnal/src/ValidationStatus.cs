using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Validation state flags of a result.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    [Flags]
    public enum ValidationStatus
    {
        /// <summary>
        /// Normal is 0, so it is the absence of flags. Test Modified and Invalid with a mask,
        /// because a result can be both, giving 0x0003.
        /// </summary>
        [DisplayTextResourceAttribute("ValidationStatus_Normal")] Normal = 0x0000,
        [DisplayTextResourceAttribute("ValidationStatus_Modified")] Modified = 0x0001,
        [DisplayTextResourceAttribute("ValidationStatus_Invalid")] Invalid = 0x0002,
        // Spellings part 012 uses: an alias takes the value of the member it names; the others are new, numbered after the last value.
        [DisplayTextResourceAttribute("ValidationStatus_Modified")] Changed = Modified,
        [DisplayTextResourceAttribute("ValidationStatus_Modified")] Dirty = Modified,
        [DisplayTextResourceAttribute("ValidationStatus_Invalid")] Error = Invalid,
        [DisplayTextResourceAttribute("ValidationStatus_Normal")] Valid = Normal,
        [DisplayTextResourceAttribute("ValidationStatus_Warning")] Warning = 4,
    }
}
