using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Action taken when a QC check fails. The QC action row stores the member name as
    /// SelectedAction. Each spelling that callers use is a member of its own, so ToString,
    /// Enum.Parse and Enum.GetValues give back every name unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum QCAction
    {
        [DisplayTextResource("QCAction_DontCheck")] DontCheck,
        [DisplayTextResource("QCAction_Fail")] Fail,
        [DisplayTextResource("QCAction_Run_reports")] Run_reports
    }
}
