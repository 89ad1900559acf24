using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The built-in interference correction settings of an analysis method, stored in place of an
    /// equation file name: None (no correction) or Custom (the equations saved with the acquired
    /// data, correct.icp beside the data file). The method table lists the built-in types from
    /// Enum.GetValues, so each setting has exactly one member.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum InterferenceCorrection
    {
        [DisplayTextResource("InterferenceCorrection_None")] None,
        [DisplayTextResource("InterferenceCorrection_Custom")] Custom
    }
}
