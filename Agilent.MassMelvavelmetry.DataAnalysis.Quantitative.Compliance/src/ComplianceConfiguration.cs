using System.Xml.Serialization;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance.Xml
{
	/// <summary>
	/// Root of the compliance configuration file (see ComplianceConfigurationFile).
	/// </summary>
	[XmlRoot("ComplianceConfiguration")]
	public class ComplianceConfiguration
	{
		/// <summary>
		/// Another configuration file to read instead of this one.
		/// </summary>
		[XmlAttribute]
		public string Redirect { get; set; }

		[XmlAttribute]
		public bool LogonRequired { get; set; }

		[XmlAttribute]
		public bool AlwaysAuditTrail { get; set; }

		[XmlElement("CommandGroup")]
		public CommandGroup[] Groups { get; set; }
	}

	public class CommandGroup
	{
		[XmlAttribute]
		public string Name { get; set; }

		[XmlElement("Command")]
		public Command[] Commands { get; set; }
	}

	public class Command
	{
		[XmlAttribute]
		public string Name { get; set; }

		/// <summary>
		/// The roles (Windows groups) that may run the command.
		/// </summary>
		[XmlElement("Role")]
		public string[] Roles { get; set; }

		[XmlAttribute]
		public bool RequireUserValidation { get; set; }

		[XmlAttribute]
		public bool RequireReason { get; set; }
	}
}
