using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Calibration method of a batch. The batch table stores the member name in its
    /// CalibrationMethod column. Each spelling that callers use is a member of its own, so
    /// ToString, Enum.Parse and Enum.GetValues give back every name unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum CalibrationMethod
    {
        [DisplayTextResource("CalibrationMethod_External")] External,
        [DisplayTextResource("CalibrationMethod_StandardAddition")] StandardAddition,
        [DisplayTextResource("CalibrationMethod_ExternalCalib")] ExternalCalib,
        [DisplayTextResource("CalibrationMethod_StdAdd")] StdAdd,
        [DisplayTextResource("CalibrationMethod_Average")] Average,
        [DisplayTextResource("CalibrationMethod_ExternalStandardAdditionMethod")] ExternalStandardAdditionMethod,
        [DisplayTextResource("CalibrationMethod_ExternalStandardAdditions")] ExternalStandardAdditions,
        [DisplayTextResource("CalibrationMethod_Internal")] Internal,
        [DisplayTextResource("CalibrationMethod_MatchedMatrix")] MatchedMatrix,
        [DisplayTextResource("CalibrationMethod_OneLevel")] OneLevel,
        [DisplayTextResource("CalibrationMethod_Quantitation")] Quantitation,
        [DisplayTextResource("CalibrationMethod_Sample")] Sample,
        [DisplayTextResource("CalibrationMethod_Spline")] Spline
    }
}
