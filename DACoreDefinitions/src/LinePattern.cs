/*
 * Lists five line patterns with implicit values 0 to 4, each tagged with a display-text resource
 * key. Solid comes first, so it is the default value.
 */
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies a GDI+ line pattern.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum LinePattern
		{
    [DisplayTextResourceAttribute("LinePattern_Solid")]
		Solid,
		[DisplayTextResourceAttribute("LinePattern_Dash")]
		Dash,
		[DisplayTextResourceAttribute("LinePattern_Dot")]
		Dot,
		[DisplayTextResourceAttribute("LinePattern_DashDot")]
		DashDot,
		[DisplayTextResourceAttribute("LinePattern_DashDotDot")]
		DashDotDot
		}
	}
