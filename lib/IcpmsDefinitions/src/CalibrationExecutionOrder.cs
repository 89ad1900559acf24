using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Order in which calibration samples are processed. The batch table stores the member name.
    /// Each spelling that callers use is a member of its own, so ToString, Enum.Parse and
    /// Enum.GetValues give back every name unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum CalibrationExecutionOrder
    {
        [DisplayTextResource("CalibrationExecutionOrder_Acquisition")] Acquisition,
        [DisplayTextResource("CalibrationExecutionOrder_All")] All,
        [DisplayTextResource("CalibrationExecutionOrder_ByLevel")] ByLevel,
        [DisplayTextResource("CalibrationExecutionOrder_ExecFirst")] ExecFirst,
        [DisplayTextResource("CalibrationExecutionOrder_Linear")] Linear
    }
}
