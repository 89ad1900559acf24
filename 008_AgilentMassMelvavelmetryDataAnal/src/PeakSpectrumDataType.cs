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
        // Spellings part 012 uses: an alias takes the value of the member it names; the others are new, numbered after the last value.
        [DisplayTextResourceAttribute("PeakSpectrumDataType_MS")] PeakMS = MS,
        [DisplayTextResourceAttribute("PeakSpectrumDataType_MSMS")] PeakMSMS = MSMS,
        [DisplayTextResourceAttribute("PeakSpectrumDataType_UV")] PeakUV = UV,
		};
	}
