using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies the criteria used to calculate the signal-to-noise ratio of chromatographic peaks.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum NoiseType
  		{
		/// <summary>
		/// Noise as the span between highest and lowest signal in the noise region.
		/// </summary>
		[DisplayTextResourceAttribute("NoiseType_PeakToPeak")]
  		PeakToPeak,
		/// <summary>
		/// Peak-to-peak noise with baseline drift taken into account.
		/// </summary>
		[DisplayTextResourceAttribute("NoiseType_PeakToPeakDrift")]
  		PeakToPeakDrift,
		/// <summary>
		/// Noise calculated by the ASTM method.
		/// </summary>
		[DisplayTextResourceAttribute("NoiseType_ASTM")]
  		ASTM,
		/// <summary>
		/// Noise as the root mean square of the signal.
		/// </summary>
		[DisplayTextResourceAttribute("NoiseType_RMS")]
		RMS,
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("NoiseType_NonUsp")] NonUsp = 4,
        [DisplayTextResourceAttribute("NoiseType_Asp_137")] Asp_137 = 5,
        [DisplayTextResourceAttribute("NoiseType_Asp_521")] Asp_521 = 6,
        [DisplayTextResourceAttribute("NoiseType_Multiplier")] Multiplier = 7,
        // ParseNoiseType (Icpms.DataAnalysis.IcpQuantUtils) defaults an unknown noise type name to ISTD.
        [DisplayTextResourceAttribute("NoiseType_ISTD")] ISTD = 8,
  		}
	}
