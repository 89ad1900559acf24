/*
 * Selects the spectrum normalization mode: None, Each or All. They take implicit values 0 to 2 and
 * each is tagged with a display-text resource key.
 */
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies how spectra are normalized before peak detection.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum NormalizationModes
		{
		/// <summary>
		/// None is the zero value and therefore the type's default.
		/// </summary>
		[DisplayTextResourceAttribute("NormalizationModes_None")]
		None,
		[DisplayTextResourceAttribute("NormalizationModes_Each")]
		Each,
		[DisplayTextResourceAttribute("NormalizationModes_All")]
		All
		}
	}
