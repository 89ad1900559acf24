
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The metadata regarding an ion in an ion cluster (see graphics.xml).
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum SpeciesType
    {
        /// <summary>
        /// Unknown keeps value 0, so a default SpeciesType means Unknown.
        /// </summary>
        [DisplayTextResourceAttribute("SpeciesType_Unknown")] Unknown,  //was Proton, but actually mean unknown
        /// <summary>
        /// Neutral reuses the SpeciesType_Unknown key, so Neutral and Unknown show the same text.
        /// </summary>
        [DisplayTextResourceAttribute("SpeciesType_Unknown")] Neutral,
        [DisplayTextResourceAttribute("SpeciesType_Radical")] Radical,
        [DisplayTextResourceAttribute("SpeciesType_Adduct")] Adduct,
        [DisplayTextResourceAttribute("SpeciesType_Deduct")] Deduct,
        [DisplayTextResourceAttribute("SpeciesType_Nmer")] Nmer,
        [DisplayTextResourceAttribute("SpeciesType_RadicalNmer")] RadicalNmer,
        [DisplayTextResourceAttribute("SpeciesType_NeutralLoss")] NeutralLoss,
    }
}
