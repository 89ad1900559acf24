/*
 * Chooses the report print orientation: Portrait is 0 and therefore the default, and Landscape is
 * 1. Each is tagged with a display-text resource key.
 */
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies the printing orientation for a report.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum ReportOrientationType
  		{
      [DisplayTextResourceAttribute("ReportOrientationType_Portrait")]
      Portrait,
      [DisplayTextResourceAttribute("ReportOrientationType_Landscape")]
      Landscape
  		}
	}
