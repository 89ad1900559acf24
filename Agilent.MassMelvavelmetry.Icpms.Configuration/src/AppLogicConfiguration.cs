using System;
using System.Diagnostics;
using System.IO;

namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Class exposes the configuration data for the
    /// AppLogic group of application settings.
    /// </summary>
    public partial class AppLogicConfiguration
    {
        // Identify categories for tracing
        private const string CatBase = "AppLogicConfiguration";
        /// <summary>
        /// These strings are trace categories; CatWarning tags failures in GetUserStringFromFile.
        /// </summary>
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatWarning = "[WARNING] " + CatBase;

        /// <summary>
        /// The setting group name identified used in the MDAC application
        /// definition file.
        /// </summary>
        public const string GroupName = "AppLogic";

        /// <summary>
        /// read the value of a setting from local configuration
        /// </summary>
        /// <param name="group">the group name</param>
        /// <param name="section">the section name</param>
        /// <param name="setting">the setting name</param>
        /// <param name="defaultValue">the value if not found</param>
        /// <returns>returns the value</returns>
        public static short GetLocalValue(
            string group, string section, string setting, short defaultValue)
        {
            // The type of defaultValue picks the overload. A literal 0 or 5 binds to the short
            // version, 40000 or 1.0 to the double version, and false to the bool version. If no
            // local configuration is available, the default comes back unchanged.
            AppConfiguration appConfig = AppConfiguration.GetLocalConfiguration();
            if (appConfig == null) return defaultValue;

            return appConfig.GetValue(group, section, setting, defaultValue);
        }

        /// <summary>
        /// read the value of a setting from user configuration
        /// </summary>
        /// <param name="group">the group name</param>
        /// <param name="section">the section name</param>
        /// <param name="setting">the setting name</param>
        /// <param name="defaultValue">the value if not found</param>
        /// <returns>returns the value</returns>
        public static short GetUserValue(
            string group, string section, string setting, short defaultValue)
        {
            // Reads the per-user configuration, not the local one. The default comes back when no
            // user configuration is available.
            AppConfiguration appConfig = AppConfiguration.GetUserConfiguration();
            if (appConfig == null) return defaultValue;

            return appConfig.GetValue(group, section, setting, defaultValue);
        }

        /// <summary>
        /// read the value of a setting from local configuration
        /// </summary>
        /// <param name="group">the group name</param>
        /// <param name="section">the section name</param>
        /// <param name="setting">the setting name</param>
        /// <param name="defaultValue">the value if not found</param>
        /// <returns>returns the value</returns>
        public static double GetLocalValue(
            string group, string section, string setting, double defaultValue)
        {
            // Same as the short overload but for double values, from local configuration.
            AppConfiguration appConfig = AppConfiguration.GetLocalConfiguration();
            if (appConfig == null) return defaultValue;

            return appConfig.GetValue(group, section, setting, defaultValue);
        }

        /// <summary>
        /// read the value of a setting from user configuration
        /// </summary>
        /// <param name="group">the group name</param>
        /// <param name="section">the section name</param>
        /// <param name="setting">the setting name</param>
        /// <param name="defaultValue">the value if not found</param>
        /// <returns>returns the value</returns>
        public static double GetUserValue(
            string group, string section, string setting, double defaultValue)
        {
            // Double value from the per-user configuration, with the same fallback to the default.
            AppConfiguration appConfig = AppConfiguration.GetUserConfiguration();
            if (appConfig == null) return defaultValue;

            return appConfig.GetValue(group, section, setting, defaultValue);
        }

        /// <summary>
        /// read the value of a setting from local configuration
        /// </summary>
        /// <param name="group">the group name</param>
        /// <param name="section">the section name</param>
        /// <param name="setting">the setting name</param>
        /// <param name="defaultValue">the value if not found</param>
        /// <returns>returns the value</returns>
        public static bool GetLocalValue(
            string group, string section, string setting, bool defaultValue)
        {
            // Bool value from local configuration. The default comes back when no configuration is
            // available.
            AppConfiguration appConfig = AppConfiguration.GetLocalConfiguration();
            if (appConfig == null) return defaultValue;

            return appConfig.GetValue(group, section, setting, defaultValue);
        }

        /// <summary>
        /// read the value of a setting from user configuration
        /// </summary>
        /// <param name="group">the group name</param>
        /// <param name="section">the section name</param>
        /// <param name="setting">the setting name</param>
        /// <param name="defaultValue">the value if not found</param>
        /// <returns>returns the value</returns>
        public static bool GetUserValue(
            string group, string section, string setting, bool defaultValue)
        {
            // Bool value from the per-user configuration, with the same fallback to the default.
            AppConfiguration appConfig = AppConfiguration.GetUserConfiguration();
            if (appConfig == null) return defaultValue;

            return appConfig.GetValue(group, section, setting, defaultValue);
        }

        /// <summary>
        /// read the value of a setting from local configuration
        /// </summary>
        /// <param name="group">the group name</param>
        /// <param name="section">the section name</param>
        /// <param name="setting">the setting name</param>
        /// <param name="defaultValue">the value if not found</param>
        /// <returns>returns the value</returns>
        public static string GetLocalValue(
            string group, string section, string setting, string defaultValue)
        {
            // String value from local configuration. The default may be null and is then returned
            // as null.
            AppConfiguration appConfig = AppConfiguration.GetLocalConfiguration();
            if (appConfig == null) return defaultValue;

            return appConfig.GetValue(group, section, setting, defaultValue);
        }

        /// <summary>
        /// read the value of a setting from user configuration
        /// </summary>
        /// <param name="group">the group name</param>
        /// <param name="section">the section name</param>
        /// <param name="setting">the setting name</param>
        /// <param name="defaultValue">the value if not found</param>
        /// <returns>returns the value</returns>
        public static string GetUserValue(
            string group, string section, string setting, string defaultValue)
        {
            // String value from the per-user configuration, with the same fallback to the default.
            AppConfiguration appConfig = AppConfiguration.GetUserConfiguration();
            if (appConfig == null) return defaultValue;

            return appConfig.GetValue(group, section, setting, defaultValue);
        }

        /// <summary>
        /// Set the value of a setting in local configuration
        /// </summary>
        /// <param name="group">the group name</param>
        /// <param name="section">the section name</param>
        /// <param name="setting">the setting name</param>
        /// <param name="value">the new value</param>
        public static void SetLocalValue(
            string group, string section, string setting, string value)
        {
            AppConfiguration appConfig = AppConfiguration.GetLocalConfiguration();
            // Only string values can be written. The write is silently skipped when no local
            // configuration is available.
            if (appConfig != null) appConfig.SetString(group, section, setting, value);
        }

        /// <summary>
        /// save the local app config settings
        /// </summary>
        public static void Save()
        {
            // Only the local configuration is saved here. Values set through SetLocalValue are not
            // persisted until this is called.
            AppConfiguration appConfig = AppConfiguration.GetLocalConfiguration();
            if (appConfig != null) appConfig.Save();
        }

        /// <summary>
        /// Get a string from a data file indentifier user specified directory
        /// </summary>
        /// <param name="fileNameSetting">the file to read</param>
        /// <param name="defaultValue">the value if the file cannot be read</param>
        /// <returns>returns the file content</returns>
        public static string GetUserStringFromFile(string fileNameSetting, string defaultValue)
        {
            // The setting is used directly as a file path, so a relative path resolves against the
            // process's current directory. The default is kept unless the whole file reads
            // successfully.
            string result = defaultValue;
            TextReader reader = null;
            try
            {
                reader = new StreamReader(fileNameSetting);
                result = reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file, denied access or an empty path, is logged
                // here conditionally, and the default is returned either way.
                Trace.WriteLineIf(ts.TraceWarning, string.Format(
                    "Failed to load user configuration data file {0}\r\n{1}",
                    fileNameSetting, ex), CatWarning);
            }
            finally
            {
                // The reader is closed on both the success path and the failure path.
                if (reader != null) reader.Close();
            }

            return result;
        }
    }
}
