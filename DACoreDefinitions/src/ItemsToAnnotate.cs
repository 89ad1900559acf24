using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies which peaks are labeled in graphical displays of the data (spectra and chromatograms).
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum ItemsToAnnotate
		{
		/// <summary>
		/// No peaks are labelled (value 0, the default).
		/// </summary>
		[DisplayTextResourceAttribute("ItemsToAnnotate_None")]
		None,
		[DisplayTextResourceAttribute("ItemsToAnnotate_All")]
		All,
		/// <summary>
		/// Only the best peaks are labelled.
		/// </summary>
		[DisplayTextResourceAttribute("ItemsToAnnotate_Best")]
		Best,
		[DisplayTextResourceAttribute("ItemsToAnnotate_Highlighted")]
		Highlighted,
		/// <summary>
		/// Labels highlighted peaks when there are any, otherwise falls back to the best peaks.
		/// </summary>
		[DisplayTextResourceAttribute("ItemsToAnnotate_HighlightedElseBest")]
		HighlightedElseBest
  		}
  	}
