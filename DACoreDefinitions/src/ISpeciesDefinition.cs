using System; using Agilent.MassMelvavelmetry.DataAnalysis;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    // Interesting Note:
    // MMH formula = "CH3N"
	public interface ISpeciesDefinition : IIonSpeciesDetails, ICloneable
	{
        /// <summary>
        /// True means the type of the species is defined in the PSetMassSpectrum matching the SpeciesDefinition
        /// </summary>
        SpeciesType SpeciesType{get;}
        /// <summary>
        /// Inactive species are kept in the list but excluded from use.
        /// </summary>
        bool Active { get; set; }    // means use species is it is defined. Set to false to exclude it.
        /// <summary>
        /// Check this before using a species in any calculation.
        /// </summary>
        bool IsValid(); // true if it has a formula and charge are not null!
        // deprecated
        string MolecularFormula(string baseFormula);
        // deprecated
        double NeutralMassOfM(double ionMz);

		new ISpeciesDefinition Clone();
        /// <summary>
        /// Compares species definition contents, not references.
        /// </summary>
        bool Equals(ISpeciesDefinition other);
	}
}
