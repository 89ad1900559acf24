using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies what the X (horizontal axis) units are in a mass spectrum, used mainly by
  /// file translator classes.
  /// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum MassSpectraXUnitType
		{
    /// <summary>
    /// Mass/charge ratio.
    /// </summary>
    [DisplayTextResourceAttribute("MassSpectraXUnitType_MbyZ")]
		MbyZ,
    /// <summary>
    /// Time of flight in microseconds
    /// </summary>
    [DisplayTextResourceAttribute("MassSpectraXUnitType_FlightTime")]
		FlightTime
		}
	}
