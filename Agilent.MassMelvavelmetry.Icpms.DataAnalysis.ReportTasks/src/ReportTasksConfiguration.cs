namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Read-only access to the report task settings. Every property reads the configuration on
    /// each get and falls back to its default when the setting is absent.
    /// </summary>
    internal static class ReportTasksConfiguration
    {
        /// <summary>
        /// The group and section of the settings in the application configuration.
        /// </summary>
        private const string GroupName = "AppLogic";
        private const string SectionName = "ReportTasks";

        private class SettingName
        {
            internal const string ExcelCommand = "ExcelCommand";
            internal const string ExcelArguments = "ExcelArguments";
            internal const string DefaultExcelReportFileNameFormat = "DefaultExcelReportFileNameFormat";
        }

        /// <summary>
        /// Empty by default, so the spreadsheet program is looked up in the registry.
        /// </summary>
        private const string DEFAULT_EXCEL_COMMAND = "";

        /// <summary>
        /// $(TemplatePath) is the template to open and $(ReportPath) the folder that holds the
        /// Options.xml of the job. The quotes keep paths with spaces whole.
        /// </summary>
        private const string DEFAULT_EXCEL_ARGUMENTS = "\"$(TemplatePath)\" /p \"$(ReportPath)\"";

        /// <summary>
        /// $(BatchName), $(BatchFileName) and $(TemplateName) are replaced by the caller.
        /// </summary>
        private const string DEFAULT_EXCEL_REPORT_FILE_NAME_FORMAT = "$(BatchName)_$(TemplateName).xlsx";

        public static string ExcelCommand
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.ExcelCommand, DEFAULT_EXCEL_COMMAND);
            }
        }

        public static string ExcelArguments
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.ExcelArguments, DEFAULT_EXCEL_ARGUMENTS);
            }
        }

        public static string DefaultExcelReportFileNameFormat
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.DefaultExcelReportFileNameFormat, DEFAULT_EXCEL_REPORT_FILE_NAME_FORMAT);
            }
        }
    }
}
