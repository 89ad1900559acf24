using System;
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies whether an annotation is classified as a normal, anomalous, spiky or solvent peak,
  /// and as a result, whether a reason accompanies the peak.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
  [Flags]
	public enum PeakHighlightAnnotations
		{
		/// <summary>
		/// Flags enum: highlight styles combine, for example Arrow | Bold = 5; 0 draws no
		/// highlight.
		/// </summary>
		[DisplayTextResourceAttribute("PeakHighlightAnnotations_None")]
		None						= 0,
		[DisplayTextResourceAttribute("PeakHighlightAnnotations_Arrow")]
		Arrow						= 1,
		/// <summary>
		/// Highlights the peak with lines.
		/// </summary>
		[DisplayTextResourceAttribute("PeakHighlightAnnotations_Lines")]
		Lines						= 2,
		[DisplayTextResourceAttribute("PeakHighlightAnnotations_Bold")]
		Bold						= 4,
		}
	}
