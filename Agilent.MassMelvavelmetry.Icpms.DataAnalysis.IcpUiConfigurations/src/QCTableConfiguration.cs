/*
 * Exposes settings for the QC configuration table as static properties. The title and the
 * placeholder cell text come from the assembly's string resources. A show flag and eight row
 * colors are read and written per user through UIConfiguration under group "UI" and section
 * "QCTable". Column editability is handled differently: IsColumnEditable reads the local
 * AppConfiguration rather than the user one and has no setter, so it can only be changed in that
 * configuration's data.
 */
using System.Text;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	public class QCTableConfiguration : GridConfiguration
	{
		#region private member

		// Group, Section Names
		private const string GroupName = "UI";
		/// <summary>
		/// Public, unlike the group name, so other code can address the same section; changing it
		/// moves every setting below to a different section key.
		/// </summary>
		public const string SectionName = "QCTable";

		#endregion

		#region setting name
		/// <summary>
		/// Key names inside the section. Renaming one makes the matching property read and write a
		/// different key, so values already stored under the old name would no longer be seen.
		/// Column and Editable are only fragments that IsColumnEditable joins into full keys.
		/// </summary>
		private class SettingName
		{
			internal const string Column = "Column";
			internal const string Editable = "Editable";
			internal const string ShowQCConfigISTDRow = "ShowQCConfigISTDRow";
			internal const string ISTDRowBackColor = "ISTDRowBackColor";
			internal const string ISTDRowForeColor = "ISTDRowForeColor";
			internal const string ISTDRowBackHighlightColor = "ISTDRowBackHighlightColor";
			internal const string ISTDRowForeHighlightColor = "ISTDRowForeHighlightColor";
			internal const string BasicTypeRowBackColor = "BasicTypeRowBackColor";
			internal const string BasicTypeRowForeColor = "BasicTypeRowForeColor";
			internal const string BasicTypeRowBackHighlightColor = "BasicTypeRowBackHighlightColor";
			internal const string BasicTypeRowForeNonEditableColor = "BasicTypeRowForeNonEditableColor";
		}
		#endregion

		#region UI string

		public static string AppTitleQCConfig
		{
			get
			{
				return Properties.Resources.AppTitle_QCConfig;
			}
		}

		/// <summary>
		/// Defaults to true, so the ISTD rows are shown until the user turns them off.
		/// </summary>
		public static bool ShowQCConfigISTDRow
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowQCConfigISTDRow, true);
			}
			set
			{
				UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowQCConfigISTDRow, value);
			}
		}

		/// <summary>
		/// Color.FromArgb with four arguments takes alpha first, so this default is fully opaque.
		/// The three-argument form used for BasicTypeRowBackHighlightColor takes only red, green
		/// and blue, and also gives full alpha.
		/// </summary>
		public static Color ISTDRowBackColor
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ISTDRowBackColor, Color.FromArgb(255, 255, 192, 164));
			}
			set
			{
				UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ISTDRowBackColor, value);
			}
		}

		public static Color ISTDRowForeColor
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ISTDRowForeColor, Color.Black);
			}
			set
			{
				UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ISTDRowForeColor, value);
			}
		}

		public static Color ISTDRowBackHighlightColor
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ISTDRowBackHighlightColor, Color.LightSalmon);
			}
			set
			{
				UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ISTDRowBackHighlightColor, value);
			}
		}

		public static Color ISTDRowForeHighlightColor
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ISTDRowForeHighlightColor, Color.Black);
			}
			set
			{
				UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ISTDRowForeHighlightColor, value);
			}
		}

		public static Color BasicTypeRowBackColor
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.BasicTypeRowBackColor, Color.LightYellow);
			}
			set
			{
				UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.BasicTypeRowBackColor, value);
			}
		}

		public static Color BasicTypeRowForeColor
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.BasicTypeRowForeColor, Color.Black);
			}
			set
			{
				UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.BasicTypeRowForeColor, value);
			}
		}

		public static Color BasicTypeRowBackHighlightColor
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.BasicTypeRowBackHighlightColor, Color.FromArgb(255, 255, 135));
			}
			set
			{
				UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.BasicTypeRowBackHighlightColor, value);
			}
		}

		public static Color BasicTypeRowForeNonEditableColor
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.BasicTypeRowForeNonEditableColor, Color.Gray);
			}
			set
			{
				UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.BasicTypeRowForeNonEditableColor, value);
			}
		}

		public static string CellTextNoIstd
		{
			get
			{
				return Properties.Resources.CellText_NoIstd;
			}
		}

		/// <summary>
		/// Looks first for a key specific to the relation, then for one that applies to the column
		/// in any relation. For relationName "Sample" and columnName "Conc", the keys tried are
		/// "Column.Sample.Conc.Editable" and then "Column.Conc.Editable".
		/// </summary>
		public static bool IsColumnEditable(string relationName, string columnName)
		{
			AppConfiguration localConfig =
				AppConfiguration.GetLocalConfiguration();
			// Without a local configuration, no column is editable.
			if (localConfig == null)
				return false;

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0}.{1}.{2}.{3}",
				SettingName.Column, relationName, columnName, SettingName.Editable);

			string val = localConfig.GetString(GroupName, SectionName, sb.ToString());
			// Only a null result falls back, so a relation-specific "false" is final even when the
			// general key says "true".
			if (val == null)
			{
				sb = new StringBuilder();
				sb.AppendFormat("{0}.{1}.{2}",
					SettingName.Column, columnName, SettingName.Editable);

				val = localConfig.GetString(GroupName, SectionName, sb.ToString());
			}
			// The literal comes first, so a null value gives false. Only the exact lowercase
			// "true" counts; "True" or "yes" are read as not editable.
			return "true" == val;
		}

		#endregion

	}
}
