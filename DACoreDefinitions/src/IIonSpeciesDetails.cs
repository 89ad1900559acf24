using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Ion species: label, polarity, charge, isobaric mass number, and the adduct and loss
    /// formulas.
    /// </summary>
    public interface IIonSpeciesDetails : IConsistency, ICloneable
    {
        string Label{get;set;}    // Label that is given to this species
        IonPolarity Polarity{get;set;}
        /// <summary>
        /// An integer so that multiple charge states can be held.
        /// </summary>
        int Charge { get; set; }    // Defined as integer to support multiple charge states.
        int IsobaricMassNumber { get; set; }

        string AdductFormula { get; set; }    // A chemical formula description of the product that corresponds to deltaMass. We can bother to calculate delta mass but user typically type this in. @remarks can be blank
        string LossFormula { get; set; }    // A chemical formula description of the loss that corresponds to deltaMass. We can bother to calculate delta mass but user typically type this in. @remarks can be blank
        /// <summary>
        /// How many M the species holds, the formula it adds or loses, and the formula a neutral
        /// species loses (read by the species editor of Agilent.MassMelvavelmetry.DataAnalysis.UI).
        /// </summary>
        int BaseCount { get; }
        string ModifierFormula { get; }
        string NeutralLoss { get; set; }
    }
}
