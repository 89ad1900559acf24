using System;
using System.Collections.Generic;
using System.IO;
using System.Configuration;
using System.Diagnostics;
using System.Threading;

namespace Agilent.MassMelvavelmetry.Icpms {
    /// <summary>
    /// This class is a view of configuration file for application
    /// It mostly derived from configuration file and notation of
    /// machine/user under roaming or local user.
    /// </summary>
    public sealed class AppConfiguration {
        const string CatBase = "AppConfiguration";
        const string CatError = "[ERROR] AppConfiguration";
        const string MutexName = "AppConfiguration";
        static AppConfiguration s_local;
        static AppConfiguration s_user;

        string m_exePath;
        Configuration m_config;
        ConfigurationUserLevel m_userLevel;

        string m_originalPath;
        string m_localTemp;
        string m_userTemp;

        #region Constructor & Dispose
        AppConfiguration(string exePath, ConfigurationUserLevel level) {
            m_exePath = exePath;
            m_userLevel = level;
            Open();
        }
        public static void Initialize(string exePath) {
            Trace.WriteLine("Enter - Initialize in AppConfiguration.cs");
            Debug.Assert(null == s_local && null == s_user);
            s_local = new AppConfiguration(exePath, ConfigurationUserLevel.None);
            s_user = new AppConfiguration(exePath, ConfigurationUserLevel.PerUserRoaming);
            Trace.WriteLine("Finish - Initialize in AppConfiguration.cs");
        }
        public static void Cleanup(bool update) {
            try {
                if (update)
                    s_user.Save();
                s_user.Dispose();
                s_local.Dispose();
            } finally {
                s_user = null;
                s_local = null;
            }
        }
        #endregion

        public static AppConfiguration GetLocalConfiguration() {
            return s_local;
        }

        public static AppConfiguration GetUserConfiguration() {
            return s_user;
        }

        public ConfigurationUserLevel UserLevel { get { return m_userLevel; } }

        public string Location {
            get {
                return Path.GetDirectoryName(m_originalPath);
            }
        }

        #region settings
        public string GetString(string groupName, string sectionName, string settingName) {
            ConfigurationSectionGroup config = GetGroup(groupName);
            if (null == config)
                return null;
            AppSettingsSection section = config.Sections.Get(sectionName) as AppSettingsSection;
            if (null == section)
                return null;
            KeyValueConfigurationElement setting = section.Settings[settingName];
            if (null == setting)
                return null;
            return setting.Value;
        }
        public string GetString(string sectionName, string settingName) {
            AppSettingsSection section = m_config.Sections.Get(sectionName) as AppSettingsSection;
            if (null == section)
                return null;
            KeyValueConfigurationElement setting = section.Settings[settingName];
            if (null == setting)
                return null;
            return setting.Value;
        }
        public void SetString(string groupName, string sectionName, string settingName, string value) {
#if DEBUG
            if (ts.TraceVerbose)
                Trace.WriteLine("SetString - UserLevel:" + m_userLevel + ", Group:" + groupName + ", Section:" + sectionName + ", Setting:" + settingName + ", Value:" + value);
#endif
            ConfigurationSectionGroup config = GetGroup(groupName);
            if (null == config) {
                config = new ConfigurationSectionGroup();
                m_config.SectionGroups.Add(groupName, config);
            }

            AppSettingsSection section = config.Sections.Get(sectionName) as AppSettingsSection;
            if (null == section) {
                section = new AppSettingsSection();
                section.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                config.Sections.Add(sectionName, section);
                section.Settings.Add(settingName, value);
                return;
            }
            if (null == section.Settings[settingName]) {
                section.Settings.Add(settingName, value);
                return;
            }
            section.Settings.Remove(settingName);
            section.Settings.Add(settingName, value);

        }
        public void SetString(string sectionName, string settingName, string value) {
#if DEBUG
            if (ts.TraceVerbose)
                Trace.WriteLine("SetString - UserLevel:" + m_userLevel + ", Section:" + sectionName + ", Setting:" + settingName + ", Value:" + value);
#endif
            AppSettingsSection section = m_config.Sections.Get(sectionName) as AppSettingsSection;
            if (null == section) {
                section = new AppSettingsSection();
                section.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                m_config.Sections.Add(sectionName, section);
                section.Settings.Add(settingName, value);
                return;
            }
            if (null == section.Settings[settingName]) {
                section.Settings.Add(settingName, value);
                return;
            }
            section.Settings.Remove(settingName);
            section.Settings.Add(settingName, value);
        }
        public void RemoveString(string groupName, string sectionName, string settingName) {
            ConfigurationSectionGroup config = GetGroup(groupName);
            if (null == groupName)
                throw new ArgumentException();
            AppSettingsSection section = (config.Sections.Get(sectionName)) as AppSettingsSection;
            if (null == section)
                return;
            section.Settings.Remove(settingName);
        }
        public void RemoveString(string sectionName, string settingName) {
            AppSettingsSection section = (m_config.Sections.Get(sectionName)) as AppSettingsSection;
            if (null == section)
                return;
            section.Settings.Remove(settingName);
        }


        public ConfigurationSection GetSection(string groupName, string sectionName) {
            ConfigurationSectionGroup config = GetGroup(groupName);
            if (null == config)
                return null;
            return config.Sections.Get(sectionName);
        }
        public ConfigurationSection GetSection(string sectionName) {
            return m_config.Sections.Get(sectionName);
        }
        public void SetSection(string groupName, string sectionName, ConfigurationSection section) {
            ConfigurationSectionGroup config = GetGroup(groupName);
            if (null == config) {
                config = new ConfigurationSectionGroup();
                m_config.SectionGroups.Add(groupName, config);
                config.Sections.Add(sectionName, section);
                return;
            }
            if (null == config.Sections.Get(sectionName)) {
                config.Sections.Add(sectionName, section);
                return;
            }
            config.Sections.Remove(sectionName);
            config.Sections.Add(sectionName, section);
        }
        public void SetSection(string sectionName, ConfigurationSection section) {
            if (null == m_config.Sections.Get(sectionName)) {
                m_config.Sections.Add(sectionName, section);
                return;
            }
            m_config.Sections.Remove(sectionName);
            m_config.Sections.Add(sectionName, section);
        }
        ConfigurationSectionGroup GetGroup(string name) {
            ConfigurationSectionGroup config = m_config.GetSectionGroup(name);
            if (null == config) {
                config = new ConfigurationSectionGroup();
                m_config.SectionGroups.Add(name, config);
            }
            return config;
        }
        #endregion settings

        #region value
        public short GetValue(string group, string section, string setting, short defaultValue) {
            short value = defaultValue;
            string o = GetString(group, section, setting);
            if (null != o) {
                try {
                    value = short.Parse(o);
                } catch (Exception e) {
                    WriteTraceErrorMessage(group, section, setting, e);
                    value = defaultValue;
                }
            }
            return value;
        }
        public double GetValue(string group, string section, string setting, double defaultValue) {
            double value = defaultValue;
            string o = GetString(group, section, setting);
            if (null != o) {
                try {
                    value = double.Parse(o, System.Globalization.CultureInfo.InvariantCulture);
                } catch (Exception e) {
                    WriteTraceErrorMessage(group, section, setting, e);
                    value = defaultValue;
                }
            }
            return value;
        }
        public bool GetValue(string group, string section, string setting, bool defaultValue) {
            bool value = defaultValue;
            string o = GetString(group, section, setting);
            if (null != o) {
                try {
                    value = bool.Parse(o);
                } catch (Exception e) {
                    WriteTraceErrorMessage(group, section, setting, e);
                    value = defaultValue;
                }
            }
            return value;
        }
        public string GetValue(string group, string section, string setting, string defaultValue) {
            string value = GetString(group, section, setting);
            if (null == value)
                return defaultValue;
            return value;
        }
        void WriteTraceErrorMessage(string group, string section, string setting, Exception e) {
            if (ts.TraceError) Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Exception while GetValue - Group:{0}, Section:{1}, Setting:{2}\r\n{3}", group, section, setting, e.ToString()), CatError);
        }

        #endregion

        #region Open/Save - Low level OS mutex control
        void Open() {
            Mutex mutex = new Mutex(false, MutexName);
            try {
                mutex.WaitOne();
                m_config = ConfigurationManager.OpenExeConfiguration(m_exePath);
                m_originalPath = m_config.FilePath;

                // Create a save as file for local configuration
                m_localTemp = Path.GetTempFileName();
                m_config.SaveAs(m_localTemp, ConfigurationSaveMode.Full);

                if (ConfigurationUserLevel.PerUserRoaming == m_userLevel) {

                    // open roaming user configuration file
                    m_config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming);
                    string directory = m_config.FilePath + "/../../../";
                    FileVersionInfo version = FileVersionInfo.GetVersionInfo(m_exePath);
                    directory = Path.Combine(Path.GetFullPath(directory), Path.GetFileName(version.FileName));
                    directory = Path.Combine(directory, version.FileVersion);
                    directory = Path.Combine(directory, Path.GetFileName(m_config.FilePath));
                    m_originalPath = directory;

                    // create mapped configuration
                    ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                    fileMap.ExeConfigFilename = m_localTemp;
                    fileMap.RoamingUserConfigFilename = m_originalPath;

                    // save user's configuration
                    m_config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.PerUserRoaming);
                    string userTemp = Path.GetTempFileName();
                    // Saved even when unmodified: Mono writes nothing for an unmodified
                    // configuration otherwise, and the empty temp file cannot be opened again.
                    m_config.SaveAs(userTemp, ConfigurationSaveMode.Minimal, true);

                    // re-open user configuration from its temp file
                    fileMap.RoamingUserConfigFilename = userTemp;
                    m_config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.PerUserRoaming);

                    // Store temp file name
                    m_userTemp = m_config.FilePath;
                } else if (ConfigurationUserLevel.PerUserRoamingAndLocal == m_userLevel) {
                    Debug.Assert(false);
                }
            } finally {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        internal void Save() {
            Mutex mutex = new Mutex(false, MutexName);
            try {
                mutex.WaitOne();

                if (ConfigurationUserLevel.PerUserRoaming == m_userLevel) {
                    // Mono's SaveAs writes over an existing file without cutting it to the new
                    // length, so the old file goes first.
                    if (File.Exists(m_originalPath)) {
                        File.Delete(m_originalPath);
                    }
                    m_config.SaveAs(m_originalPath, ConfigurationSaveMode.Minimal);
                } else {
                    m_config.Save();
                }
            } finally {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        void Dispose() {
            if (null != m_userTemp) {
                try {
                    File.Delete(m_userTemp);
                } catch { }
            }
            if (null != m_localTemp) {
                try {
                    File.Delete(m_localTemp);
                } catch { }
            }
            m_userTemp = null;
            m_localTemp = null;
        }
        #endregion

        public static string GetConfigFilePath(string exePath, ConfigurationUserLevel level) {
            Configuration config = ConfigurationManager.OpenExeConfiguration(level);
            Debug.WriteLine("+++++++++++++++++++++++++++++++++" + config.FilePath);
            string directory = config.FilePath + "/../../../";
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(exePath);
            directory = Path.Combine(Path.GetFullPath(directory), Path.GetFileName(version.FileName));
            directory = Path.Combine(directory, version.FileVersion);
            directory = Path.Combine(directory, Path.GetFileName(config.FilePath));
            return directory;
        }
    }
}
