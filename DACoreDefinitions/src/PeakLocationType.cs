using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies whether peaks are located at their top coordinates or their centroids.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum PeakLocationType
		{
		/// <summary>
		/// Peaks are placed at their highest point.
		/// </summary>
		[DisplayTextResourceAttribute("PeakLocationType_Top")]
		Top,
		/// <summary>
		/// Peaks are placed at their centroid, which can differ from the top on asymmetric peaks.
		/// </summary>
		[DisplayTextResourceAttribute("PeakLocationType_Centroid")]
		Centroid
		}
	}
