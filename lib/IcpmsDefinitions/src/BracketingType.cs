using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Bracketing type of a batch. The batch table stores the member name.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum BracketingType
    {
        [DisplayTextResource("BracketingType_Default")] Default,
        [DisplayTextResource("BracketingType_Overlapped")] Overlapped
    }
}
