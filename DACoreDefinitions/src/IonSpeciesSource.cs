/*
 * Enumerates the sources an ion species can come from, tagging each member with a display-text
 * resource key.
 */
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
	[DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum IonSpeciesSource
		{
		/// <summary>
		/// Unspecified is value 0, so an uninitialized field or default(IonSpeciesSource) reads as
		/// Unspecified.
		/// </summary>
		[DisplayTextResourceAttribute("IonSpeciesSource_Unspecified")]
		Unspecified,
		[DisplayTextResourceAttribute("IonSpeciesSource_TargetSpecies")]
		TargetSpecies,
		[DisplayTextResourceAttribute("IonSpeciesSource_MolecularFeatureAnalysis")]
		MolecularFeatureAnalysis,
		[DisplayTextResourceAttribute("IonSpeciesSource_CpdDatabaseSearch")]
		CpdDatabaseSearch,
		[DisplayTextResourceAttribute("IonSpeciesSource_UserInput")]
		UserInput,
		};
	}
