using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the CalibDisplayConfig XML of a batch row: whether ISTD concentrations are
    /// set for each analyte, whether weighting is shown, whether the virtual ISTD is used, and
    /// whether QC flags are shown in the calibration display. EditMethodState iterates
    /// Enum.GetValues and keys a dictionary by member name, so each element has exactly one member.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum CalibDisplayConfigXmlItems
    {
        [DisplayTextResource("CalibDisplayConfigXmlItems_SeparateISCalibrationForEachAnalyte")] SeparateISCalibrationForEachAnalyte,
        [DisplayTextResource("CalibDisplayConfigXmlItems_WeightingType")] WeightingType,
        [DisplayTextResource("CalibDisplayConfigXmlItems_IncludeVisibleAxis")] IncludeVisibleAxis,
        [DisplayTextResource("CalibDisplayConfigXmlItems_IsShowQCFlagInCalibDisplay")] IsShowQCFlagInCalibDisplay
    }
}
