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
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("ValidationStatus_Warning")] Warning = 4,
    }
}
