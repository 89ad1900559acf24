/*
 * Holds report output preferences for the current user as static properties under group "UI",
 * section "Report". Boolean and integer settings go through UIConfiguration, with each getter
 * supplying its own default. The two template file names are read and written directly on the user
 * AppConfiguration and have no default. Sample and batch report options use dotted keys sharing a
 * "SampleReport." or "BatchReport." prefix, next to undotted keys for the on/off flags themselves.
 * The class cannot be instantiated, so callers use only its static members.
 */
using System.Text;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Configuration for report
	/// </summary>
	public sealed class ReportConfiguration
	{
		#region private member
		// Group, Section Names
		private const string GroupName = "UI";

		/// <summary>
		/// Kept private, so only members of this class address the Report section.
		/// </summary>
		private const string SectionName = "Report";
		#endregion

		#region setting name
		/// <summary>
		/// The dot is part of each key name. Keys such as "SampleReport" and
		/// "SampleReport.MethodTemplate" are separate entries, and this code does not treat the
		/// prefixed ones as children of the undotted flag.
		/// </summary>
		private class SettingName
		{
			internal const string SampleReport = "SampleReport";
			internal const string SampleReportMethodTemplate = "SampleReport.MethodTemplate";
			internal const string SampleReportSelectedTemplate = "SampleReport.SelectedTemplate";
			internal const string SampleReportSelectedTemplateFileName = "SampleReport.SelectedTemplateFileName";
			internal const string SampleReportAllSamplesReported = "SampleReport.AllSamplesReported";
			internal const string SampleReportSelectedSamplesReported = "SampleReport.SelectedSamplesReported";

			internal const string BatchReport = "BatchReport";
			internal const string BatchReportMethodTemplate = "BatchReport.MethodTemplate";
			internal const string BatchReportSelectedTemplate = "BatchReport.SelectedTemplate";
			internal const string BatchReportSelectedTemplateFileName = "BatchReport.SelectedTemplateFileName";

			internal const string Print = "Print";
			internal const string KeepIntermediateFiles = "KeepIntermediateFiles";
			internal const string QuickFQBatchReportDrawCountPerPage = "QuickFQBatchReportDrawCountPerPage";

			/// <summary>
			/// Private, so the key holder cannot be instantiated from outside.
			/// </summary>
			private SettingName()
			{
			}
		}
		#endregion

		#region constructor
		/// <summary>
		/// Private constructor; since every member is static, no instance is needed. Its base()
		/// call goes to object.
		/// </summary>
		private ReportConfiguration()
			:
			base()
		{
		}
		#endregion

		#region SampleReport

		/// <summary>
		/// Defaults to true, while BatchReport defaults to false, so a user with nothing stored
		/// gets sample reports but not batch reports.
		/// </summary>
		public static bool SampleReport
		{
			get
			{
				return UIConfiguration.GetUserValue(
					GroupName, SectionName, SettingName.SampleReport, true);
			}
			set
			{
				UIConfiguration.SetUserValue(
					GroupName, SectionName, SettingName.SampleReport, value);
			}
		}

		/// <summary>
		/// MethodTemplate defaults to true and SelectedTemplate to false. Each is stored under its
		/// own key, and setting one leaves the other unchanged.
		/// </summary>
		public static bool SampleReportMethodTemplate
		{
			get
			{
				return UIConfiguration.GetUserValue(
					GroupName, SectionName, SettingName.SampleReportMethodTemplate, true);
			}
			set
			{
				UIConfiguration.SetUserValue(
					GroupName, SectionName, SettingName.SampleReportMethodTemplate, value);
			}
		}

		public static bool SampleReportSelectedTemplate
		{
			get
			{
				return UIConfiguration.GetUserValue(
					GroupName, SectionName, SettingName.SampleReportSelectedTemplate, false);
			}
			set
			{
				UIConfiguration.SetUserValue(
					GroupName, SectionName, SettingName.SampleReportSelectedTemplate, value);
			}
		}

		/// <summary>
		/// Reads the user configuration directly rather than through UIConfiguration. With no user
		/// configuration the result is an empty string; otherwise it is whatever GetString returns
		/// for the key.
		/// </summary>
		public static string SampleReportSelectedTemplateFileName
		{
			get
			{
				AppConfiguration config = AppConfiguration.GetUserConfiguration();
				if (config == null)
					return string.Empty;
				else
					return config.GetString(GroupName, SectionName, SettingName.SampleReportSelectedTemplateFileName);
			}
			// When no user configuration exists, the value is discarded without any error, and a
			// read in that state returns an empty string.
			set
			{
				AppConfiguration config = AppConfiguration.GetUserConfiguration();
				if (config != null)
				{
					config.SetString(GroupName, SectionName, SettingName.SampleReportSelectedTemplateFileName, value);
				}
			}
		}

		public static bool SampleReportAllSamplesReported
		{
			get
			{
				return UIConfiguration.GetUserValue(
					GroupName, SectionName, SettingName.SampleReportAllSamplesReported, false);
			}
			set
			{
				UIConfiguration.SetUserValue(
					GroupName, SectionName, SettingName.SampleReportAllSamplesReported, value);
			}
		}

		/// <summary>
		/// AllSamplesReported defaults to false and SelectedSamplesReported to true. They are
		/// stored independently, so setting one does not change the other.
		/// </summary>
		public static bool SampleReportSelectedSamplesReported
		{
			get
			{
				return UIConfiguration.GetUserValue(
					GroupName, SectionName, SettingName.SampleReportSelectedSamplesReported, true);
			}
			set
			{
				UIConfiguration.SetUserValue(
					GroupName, SectionName, SettingName.SampleReportSelectedSamplesReported, value);
			}
		}

		#endregion

		#region BatchReport

		public static bool BatchReport
		{
			get
			{
				return UIConfiguration.GetUserValue(
					GroupName, SectionName, SettingName.BatchReport, false);
			}
			set
			{
				UIConfiguration.SetUserValue(
					GroupName, SectionName, SettingName.BatchReport, value);
			}
		}

		public static bool BatchReportMethodTemplate
		{
			get
			{
				return UIConfiguration.GetUserValue(
					GroupName, SectionName, SettingName.BatchReportMethodTemplate, true);
			}
			set
			{
				UIConfiguration.SetUserValue(
					GroupName, SectionName, SettingName.BatchReportMethodTemplate, value);
			}
		}

		public static bool BatchReportSelectedTemplate
		{
			get
			{
				return UIConfiguration.GetUserValue(
					GroupName, SectionName, SettingName.BatchReportSelectedTemplate, false);
			}
			set
			{
				UIConfiguration.SetUserValue(
					GroupName, SectionName, SettingName.BatchReportSelectedTemplate, value);
			}
		}

		/// <summary>
		/// Same pattern as the sample template file name, under the batch key: empty string without
		/// a user configuration, and a setter that drops the value in that case.
		/// </summary>
		public static string BatchReportSelectedTemplateFileName
		{
			get
			{
				AppConfiguration config = AppConfiguration.GetUserConfiguration();
				if (config == null)
					return string.Empty;
				else
					return config.GetString(GroupName, SectionName, SettingName.BatchReportSelectedTemplateFileName);
			}
			set
			{
				AppConfiguration config = AppConfiguration.GetUserConfiguration();
				if (config != null)
				{
					config.SetString(GroupName, SectionName, SettingName.BatchReportSelectedTemplateFileName, value);
				}
			}
		}
		#endregion

		/// <summary>
		/// Printing defaults to on, while KeepIntermediateFiles defaults to off.
		/// </summary>
		public static bool Print
		{
			get
			{
				return UIConfiguration.GetUserValue(
					GroupName, SectionName, SettingName.Print, true);
			}
			set
			{
				UIConfiguration.SetUserValue(
					GroupName, SectionName, SettingName.Print, value);
			}
		}

		public static bool KeepIntermediateFiles
		{
			get
			{
				return UIConfiguration.GetUserValue(
					GroupName, SectionName, SettingName.KeepIntermediateFiles, false);
			}
			set
			{
				UIConfiguration.SetUserValue(
					GroupName, SectionName, SettingName.KeepIntermediateFiles, value);
			}
		}

		/// <summary>
		/// Defaults to 5. The setter stores any integer as given, including zero or negative
		/// values, because there is no range check here.
		/// </summary>
		public static int QuickFQBatchReportDrawCountPerPage
		{
			get
			{
				return UIConfiguration.GetUserValue(
					GroupName, SectionName, SettingName.QuickFQBatchReportDrawCountPerPage, 5);
			}
			set
			{
				UIConfiguration.SetUserValue(
					GroupName, SectionName, SettingName.QuickFQBatchReportDrawCountPerPage, value);
			}
		}
	}
}
