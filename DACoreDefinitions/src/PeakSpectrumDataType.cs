using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Describes whether spectrum is an MS, UV or other spectrum.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum PeakSpectrumDataType
		{
		/// <summary>
		/// Default (0): the spectrum type is not recorded.
		/// </summary>
		[DisplayTextResourceAttribute("PeakSpectrumDataType_Unspecified")]
		Unspecified,
		[DisplayTextResourceAttribute("PeakSpectrumDataType_MS")]
		MS,
		/// <summary>
		/// Tandem mass spectrum.
		/// </summary>
		[DisplayTextResourceAttribute("PeakSpectrumDataType_MSMS")]
		MSMS,
		/// <summary>
		/// UV spectrum, as opposed to mass spectra.
		/// </summary>
		[DisplayTextResourceAttribute("PeakSpectrumDataType_UV")]
		UV,
		};
	}
