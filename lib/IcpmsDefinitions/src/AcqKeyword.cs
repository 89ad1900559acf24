using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Acquisition keyword of a sample. The batch table stores the member name. Each spelling that
    /// callers use is a member of its own, so ToString, Enum.Parse and Enum.GetValues give back
    /// every name unchanged.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum AcqKeyword
    {
        [DisplayTextResource("AcqKeyword_INIT")] INIT,
        [DisplayTextResource("AcqKeyword_Start")] Start,
        [DisplayTextResource("AcqKeyword_Analysis")] Analysis,
        [DisplayTextResource("AcqKeyword_Stop")] Stop,
        [DisplayTextResource("AcqKeyword_End")] End
    }
}
