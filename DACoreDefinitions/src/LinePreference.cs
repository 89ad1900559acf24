/*
 * Flags enum of plot line characteristics. The single-bit members Color, Pattern and Weight
 * combine with bitwise OR, and two named composites cover common combinations.
 */
using System;
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies which characteristics of a plot are consistent.
  /// </summary>
  [Flags]
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum LinePreference
		{
		[DisplayTextResourceAttribute("LinePreference_None")]
		None			      = 0,
		[DisplayTextResourceAttribute("LinePreference_Color")]
		Color			      = 1,
		[DisplayTextResourceAttribute("LinePreference_Pattern")]
		Pattern			    = 2,
		[DisplayTextResourceAttribute("LinePreference_Weight")]
		Weight			    = 4,
    /// <summary>
    /// Pattern | Weight = 2 | 4 = 6.
    /// </summary>
    [DisplayTextResourceAttribute("LinePreference_PatternWeight")]
    PatternWeight   = LinePreference.Pattern | LinePreference.Weight,
    /// <summary>
    /// Color | Pattern | Weight = 1 | 2 | 4 = 7, which is every single-bit member set.
    /// </summary>
    [DisplayTextResourceAttribute("LinePreference_ColorPatternWeight")]
		ColorPatternWeight  = LinePreference.Color | LinePreference.Pattern | LinePreference.Weight
		}
	}
