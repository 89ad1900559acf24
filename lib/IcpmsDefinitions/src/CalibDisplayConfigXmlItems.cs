using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the CalibDisplayConfig XML of a batch row. Each spelling that callers use
    /// is a member of its own, so ToString, Enum.Parse and Enum.GetValues give back every name
    /// unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum CalibDisplayConfigXmlItems
    {
        [DisplayTextResource("CalibDisplayConfigXmlItems_BlankCheck")] BlankCheck,
        [DisplayTextResource("CalibDisplayConfigXmlItems_CalLevel")] CalLevel,
        [DisplayTextResource("CalibDisplayConfigXmlItems_CalibCurve")] CalibCurve,
        [DisplayTextResource("CalibDisplayConfigXmlItems_CalibDisplayConfigUseFixedIstdConc")] CalibDisplayConfigUseFixedIstdConc,
        [DisplayTextResource("CalibDisplayConfigXmlItems_DisplayISTDCalibLevels")] DisplayISTDCalibLevels,
        [DisplayTextResource("CalibDisplayConfigXmlItems_FixISTD")] FixISTD,
        [DisplayTextResource("CalibDisplayConfigXmlItems_FixIstdConcentration")] FixIstdConcentration,
        [DisplayTextResource("CalibDisplayConfigXmlItems_IncludeVisibleAxis")] IncludeVisibleAxis,
        [DisplayTextResource("CalibDisplayConfigXmlItems_IsShowQCFlagInCalibDisplay")] IsShowQCFlagInCalibDisplay,
        [DisplayTextResource("CalibDisplayConfigXmlItems_SampleRunLaterVirtualISTDCorrection")] SampleRunLaterVirtualISTDCorrection,
        [DisplayTextResource("CalibDisplayConfigXmlItems_SeparateISCalibrationForEachAnalyte")] SeparateISCalibrationForEachAnalyte,
        [DisplayTextResource("CalibDisplayConfigXmlItems_VISDisplay")] VISDisplay,
        [DisplayTextResource("CalibDisplayConfigXmlItems_VisKeyField")] VisKeyField,
        [DisplayTextResource("CalibDisplayConfigXmlItems_WeightingDisplay")] WeightingDisplay,
        [DisplayTextResource("CalibDisplayConfigXmlItems_WeightingType")] WeightingType
    }
}
