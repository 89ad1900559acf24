using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies constraints related to the nitrogen rule, which states that compounds
  /// containing an odd number of nitrogens have masses of radicals, while those
  /// containing even numbers of atoms have the masses of closed-shell molecules.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum NitrogenRule
		{
		/// <summary>
		/// Default (0): no nitrogen-rule constraint is applied to candidate formulas.
		/// </summary>
		[DisplayTextResourceAttribute("NitrogenRule_None")]
		None,
		/// <summary>
		/// Only odd-electron (radical) species are accepted.
		/// </summary>
		[DisplayTextResourceAttribute("NitrogenRule_OddElectron")]
		OddElectron,
		/// <summary>
		/// Only even-electron (closed-shell) species are accepted.
		/// </summary>
		[DisplayTextResourceAttribute("NitrogenRule_EvenElectron")]
		EvenElectron,
		};
	}
