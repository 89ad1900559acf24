using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Describes how the peak area in a chromatogram is shown.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum PeakFillStyle
		{
    /// <summary>
    /// Peak area is not filled in.
    /// </summary>
		[DisplayTextResourceAttribute("PeakFillStyle_None")]
		None,
    /// <summary>
    /// Peak area is filled with translucent color.
    /// </summary>
		[DisplayTextResourceAttribute("PeakFillStyle_Translucent")]
		Translucent,
    /// <summary>
    /// Peak area is filled with solid color.
    /// </summary>
		[DisplayTextResourceAttribute("PeakFillStyle_Solid")]
		Solid,
        // Spellings part 012 uses: an alias takes the value of the member it names; the others are new, numbered after the last value.
        [DisplayTextResourceAttribute("PeakFillStyle_None")] NoColor = None,
        [DisplayTextResourceAttribute("PeakFillStyle_None")] Clear = None,
        [DisplayTextResourceAttribute("PeakFillStyle_Translucent")] TransparentColor = Translucent,
        [DisplayTextResourceAttribute("PeakFillStyle_Translucent")] SemiTransparent = Translucent,
        [DisplayTextResourceAttribute("PeakFillStyle_Solid")] SolidColor = Solid,
		};
	}
