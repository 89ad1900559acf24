using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Calibration method of a batch: external calibration or standard addition, and the
    /// per-sample Average, Sample and OneLevel settings. The batch table stores the member name in
    /// its CalibrationMethod column. The full quant grid fills its drop-down list from
    /// Enum.GetValues, so each method has exactly one member.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum CalibrationMethod
    {
        [DisplayTextResource("CalibrationMethod_External")] External,
        [DisplayTextResource("CalibrationMethod_StandardAddition")] StandardAddition,
        [DisplayTextResource("CalibrationMethod_Average")] Average,
        [DisplayTextResource("CalibrationMethod_OneLevel")] OneLevel,
        [DisplayTextResource("CalibrationMethod_Sample")] Sample
    }
}
