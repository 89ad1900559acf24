using System;
using System.Configuration;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Xml.Serialization;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance.Properties;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance
{
	/// <summary>
	/// Reads the compliance configuration file. Its format (attributes are optional; flags default
	/// to false, a command without Role elements may be run by anyone):
	/// <code>
	/// &lt;ComplianceConfiguration LogonRequired="true" AlwaysAuditTrail="false" Redirect="other file"&gt;
	///   &lt;CommandGroup Name="Batch"&gt;
	///     &lt;Command Name="CmdOpenBatchTable" RequireUserValidation="true" RequireReason="true"&gt;
	///       &lt;Role&gt;Chemists&lt;/Role&gt;
	///     &lt;/Command&gt;
	///   &lt;/CommandGroup&gt;
	/// &lt;/ComplianceConfiguration&gt;
	/// </code>
	/// Command names are the command class names (AppCommandBase.Name).
	/// </summary>
	internal static class ComplianceConfigurationFile
	{
		/// <summary>
		/// The appSettings key of the program's configuration that names the file; a relative path
		/// is taken from the program's folder.
		/// </summary>
		private const string SettingKey = "ComplianceConfigurationFile";
		private const string FileName = "ComplianceConfiguration.xml";

		/// <summary>
		/// Commands that only mark a point in the command log and change nothing: they are not
		/// configured and anyone may run them.
		/// </summary>
		private static readonly string[] s_hiddenCommands = new string[] { "CmdNotifyBatchOpened", "CmdNotifyImportAccomplish" };

		private static readonly XmlSerializer s_serializer = new XmlSerializer(typeof(ComplianceConfiguration));

		/// <summary>
		/// The file named by the setting, else ComplianceConfiguration.xml in the program's folder
		/// of the common application data.
		/// </summary>
		internal static string DefaultFilePath
		{
			get
			{
				string path = ConfigurationManager.AppSettings[SettingKey];
				if (string.IsNullOrEmpty(path))
				{
					return Path.Combine(Path.Combine(Path.Combine(
						Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
						Application.CompanyName), Application.ProductName), FileName);
				}
				return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
			}
		}

		/// <summary>
		/// With throwOnError a file that is missing or cannot be read raises a SecurityException;
		/// otherwise it reads as an empty configuration, which grants no command.
		/// </summary>
		internal static ComplianceConfiguration Load(string filePath, bool throwOnError)
		{
			try
			{
				using (FileStream stream = File.OpenRead(filePath))
				{
					return (ComplianceConfiguration)s_serializer.Deserialize(stream);
				}
			}
			catch (Exception e)
			{
				if (!throwOnError)
				{
					return new ComplianceConfiguration();
				}
				Exception reason = e is InvalidOperationException && e.InnerException != null ? e.InnerException : e;
				throw new SecurityException(string.Format(Resources.Exp_ConfigurationFile, filePath, reason.Message), e);
			}
		}

		internal static string[] GetHiddenCommands()
		{
			return (string[])s_hiddenCommands.Clone();
		}
	}
}
