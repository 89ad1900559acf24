/*
 * Enumerates where a molecular formula came from, tagging each member with a display-text resource
 * key.
 */
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
	[DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum MolecularFormulaSource
		{
		/// <summary>
		/// Unspecified is value 0, so default(MolecularFormulaSource) is Unspecified.
		/// </summary>
		[DisplayTextResourceAttribute("MolecularFormulaSource_Unspecified")]
		Unspecified,
		[DisplayTextResourceAttribute("MolecularFormulaSource_TargetFormula")]
		TargetFormula,
		[DisplayTextResourceAttribute("MolecularFormulaSource_MolecularFormulaGeneration")]
		MolecularFormulaGeneration,
		[DisplayTextResourceAttribute("MolecularFormulaSource_CpdDatabaseSearch")]
		CpdDatabaseSearch
		};
	}
