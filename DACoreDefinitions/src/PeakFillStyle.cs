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
		};
	}
