using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Captions of the ISTD concentration level cell: one level, or all levels.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    internal enum ISTDConcLevelState
    {
        [DisplayTextResource("ISTDConcLevelState_Level")] Level,
        [DisplayTextResource("ISTDConcLevelState_All")] All
    }
}
