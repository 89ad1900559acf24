/*
 * Supplies command-log and script settings from the local configuration, each falling back to a
 * fixed value when the configuration or key is missing. It also derives a scripts folder from the
 * installation path of the current IcpGenIst. All members are read-only static properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	public class ScriptConfiguration
	{
		#region setting name
		private class SettingName
		{
			internal const string Switch = "Switch";
			internal const string Language = "Language";
			internal const string FilePath = "FilePath";
			internal const string ScriptFolder = "ScriptFolder";
			internal const string ReferenceDlls = "ReferenceDlls";
		}
		#endregion

		private const string CommandLogSectionName = "CommandLog";
		private const string ScriptSectionName = "Script";

		const string s_scriptFolder = "scripts";
		private const string ScriptReference = "ScriptReference";

		/// <summary>
		/// Only the exact text "on" enables logging. A missing configuration, a missing key, "On"
		/// or "true" all give false.
		/// </summary>
		public static bool CommandLogSwitch
		{
			get
			{
				AppConfiguration config = AppConfiguration.GetLocalConfiguration();
				string value = config == null ? null : config.GetString(CommandLogSectionName, SettingName.Switch);
				if (value == null)
					return false;
				else
					return value == "on";
			}
		}

		public static string CommandLogLanguage
		{
			get
			{
				AppConfiguration config = AppConfiguration.GetLocalConfiguration();
				string value = config == null ? null : config.GetString(CommandLogSectionName, SettingName.Language);
				if (value == null)
					return "CSharp";
				else
					return value;
			}
		}

		public static string CommandLogFilePath
		{
			get
			{
				// Falls back to "quantcommand.log", a relative file name with no folder.
				AppConfiguration config = AppConfiguration.GetLocalConfiguration();
				string value = config == null ? null : config.GetString(CommandLogSectionName, SettingName.FilePath);
				if (value == null)
					value = "quantcommand.log";
				return value;
			}
		}

		public static string ScriptFolder
		{
			get
			{
				// Returns an empty string when InitGenIst is not an IcpGenIst; otherwise
				// ChemStationPath joined with "scripts".
				IcpGenIst genIst = CommonUtilities.InitGenIst as IcpGenIst;
				if (genIst == null)
					return string.Empty;
				else
					return Path.Combine(genIst.ChemStationPath, s_scriptFolder);
			}
		}

		/// <summary>
		/// Splits the comma-separated list in order and drops repeated entries, keeping the first.
		/// Entries are not trimmed, so "a.dll, a.dll" yields "a.dll" and " a.dll" as two names. A
		/// null or empty setting gives an empty array.
		/// </summary>
		public static string[] ReferenceDlls
		{
			get
			{
				List<string> referenceDlls = new List<string>();
				AppConfiguration config = AppConfiguration.GetLocalConfiguration();
				string dlls = config == null ? null : config.GetString(ScriptReference, SettingName.ReferenceDlls);
				if (!string.IsNullOrEmpty(dlls))
				{
					foreach (string str in dlls.Split(','))
						if (!referenceDlls.Contains(str))
							referenceDlls.Add(str);
				}
				return referenceDlls.ToArray();
			}
		}
	}
}
