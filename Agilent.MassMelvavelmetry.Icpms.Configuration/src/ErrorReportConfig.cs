namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Class exposes the configuration data for the
    /// AppLogic group of ErrorReporting settings.
    /// </summary>
    public class ErrorReportConfig
    {
        /// <summary>
        /// The setting group name identified used in the MDAC application
        /// definition file.
        /// </summary>
        private const string GroupName = "AppLogic";
        
        /// <summary>
        /// The settings section name 
        /// </summary>
        private const string SectionName = "ErrorReporting";

        /// <summary>
        /// The settings name 
        /// </summary>
        private class SettingName
        {
            /// <summary>
            /// These keys must match the setting names stored in the ErrorReporting section.
            /// </summary>
            internal const string ErrorReportingEnabled = "ErrorReportingEnabled";
            internal const string DumpLogOnNormalExit = "DumpLogOnNormalExit";
            internal const string EmailAddress = "EmailAddress";
        }

        /// <summary>
        /// When the settings are absent, reporting is on and the log is not dumped on a normal
        /// exit.
        /// </summary>
        private const bool DEFAULT_ERROR_REPORTING_ENABLED = true;
        private const bool DEFAULT_DUMP_LOG_ON_NORMAL_EXIT = false;
        private const string DEFAULT_EMAIL_ADDRESS = "Icpms_error_report@vendor.example";

        /// <summary>
        /// Whether error reporting is enabled. 
        /// </summary>
        public static bool ErrorReportingEnabled
        {
            get
            {
                // All three values come from local configuration, not from the per-user
                // configuration.
                return AppLogicConfiguration.GetLocalValue(
                    GroupName, SectionName, SettingName.ErrorReportingEnabled,
                    DEFAULT_ERROR_REPORTING_ENABLED);
            }
        }

        /// <summary>
        /// Whether the log is dumped on a normal exit. 
        /// </summary>
        public static bool DumpLogOnNormalExit
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(
                    GroupName, SectionName, SettingName.DumpLogOnNormalExit,
                    DEFAULT_DUMP_LOG_ON_NORMAL_EXIT);
            }
        }
        /// <summary>
        /// The e-mail address for error reports. 
        /// </summary>
        public static string EmailAddress
        {
            get
            {
                // The constant default is returned when the section holds no EmailAddress entry.
                return AppLogicConfiguration.GetLocalValue(
                    GroupName, SectionName, SettingName.EmailAddress,
                    DEFAULT_EMAIL_ADDRESS);
            }
        }
    }
}
