using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Order in which calibration samples are processed: in acquisition order (the default of a
    /// new batch) or with all calibrations averaged. The batch table stores the member name.
    /// Spellings that callers use for one order are aliases of one value. Nothing iterates this
    /// enum.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum CalibrationExecutionOrder
    {
        [DisplayTextResource("CalibrationExecutionOrder_Acquisition")] Acquisition,
        [DisplayTextResource("CalibrationExecutionOrder_Acquisition")] ByLevel = Acquisition,
        [DisplayTextResource("CalibrationExecutionOrder_All")] All,
        [DisplayTextResource("CalibrationExecutionOrder_All")] ExecFirst = All,
        [DisplayTextResource("CalibrationExecutionOrder_All")] Linear = All
    }
}
