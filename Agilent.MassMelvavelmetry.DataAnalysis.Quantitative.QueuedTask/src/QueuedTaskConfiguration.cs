/*
 * Supplies the queue settings: the watch, queue and log directories, whether to write task logs,
 * the service type and the configured notification types. A static constructor loads the Queue
 * section once from the configuration file belonging to this assembly. Each property falls back to
 * a built-in value when the section or the value is absent. Directory values may contain
 * $(CustomerHome) and may be relative. GetFullPathName expands the token and anchors relative
 * paths at an assembly's folder. QueuedTaskSettingsSection and its collection map the section's
 * XML.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask
{
    /// <summary>
    /// LocalProcess is 0, so it equals default(ServiceType). It is also the fallback when no
    /// section is loaded.
    /// </summary>
    public enum ServiceType
    {
        //Service Type
        LocalProcess,
        LocalService,
        RemoteUserProcess,
        RemoteWindowsService
    }
    /// <summary>
    /// Summary description for QueuedTaskConfiguration.
    /// </summary>
    public sealed class QueuedTaskConfiguration
    {
        private const string CatWarning = "[WARNING] QueuedTaskConfiguration";

        #region Constants
        /// <summary>
        /// GetFullPathName expands the $(CustomerHome) token.
        /// </summary>
        internal const string _Default_WatchDirectory = @"$(CustomerHome)\filemessaging\quant\watch";
        internal const string _Default_QueueDirectory = @"$(CustomerHome)\filemessaging\quant\queue";
        internal const string _Default_LogDirectory = @"$(CustomerHome)\filemessaging\quant\log";
        internal const string _SectionName = "Queue";
        
        private static QueuedTaskSettingsSection m_section;

        #endregion

        #region Constructor
        static QueuedTaskConfiguration()
        {
            // OpenExeConfiguration with this assembly's location reads the .config file next to
            // the assembly. The as cast leaves m_section null when the section is missing or of
            // another type, and every property checks for that.
            Configuration cfgManager = ConfigurationManager.OpenExeConfiguration(typeof(QueuedTaskConfiguration).Assembly.Location);
            m_section = cfgManager.Sections[_SectionName] as QueuedTaskSettingsSection;
        }
        #endregion

        private QueuedTaskConfiguration()
        {
        }

        #region Helper methods.
        /// <summary>
        /// Anchors relative paths at this assembly's folder, whereas the public one-argument
        /// GetFullPathName uses the entry assembly.
        /// </summary>
        private static string GetFullPath(string path)
        {
            return GetFullPathName(typeof(QueuedTaskConfiguration).Assembly, path);
        }

        public static string GenerateQueueFileName(string nameBase)
        {
            DateTime dt = DateTime.Now;
            StringBuilder sb = new StringBuilder();
            // Uses local time with one-second resolution. The base "batch" gives
            // "batch.yyyyMMdd.HHmmss.xml" with the digits filled in, so two calls with the same
            // base within one second return the same name.
            sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}.{2}.xml", nameBase, dt.ToString("yyyyMMdd"), dt.ToString("HHmmss"));
            return sb.ToString();
        }
        #endregion

        #region Properties
        public static string WatchDirectory
        {
            get
            {
                string path = m_section != null ? m_section.WatchDirectory : null;
                if (string.IsNullOrEmpty(path))
                {
                    path = _Default_WatchDirectory;
                }
                // A configured path goes through the same expansion as the default, so it may also
                // be relative or contain $(CustomerHome).
                return GetFullPath(path);
            }
            set
            {
                // Changes only the loaded section object, and does nothing when no section is
                // loaded. Nothing in this class saves the change.
                if (m_section != null)
                {
                    m_section.WatchDirectory = value;
                }
            }
        }

        public static string QueueDirectory
        {
            get
            {
                string path = m_section != null ? m_section.QueueDirectory:null;
                if (string.IsNullOrEmpty(path))
                {
                    path = _Default_QueueDirectory;
                }
                return GetFullPath(path);
            }
            set
            {
                if (m_section != null)
                {
                    m_section.QueueDirectory = value;
                }
            }
        }

        public static string LogDirectory
        {
            get
            {
                string path = m_section != null ? m_section.LogDirectory:null;
                if (string.IsNullOrEmpty(path))
                {
                    path = _Default_LogDirectory;
                }
                return GetFullPath(path);
            }
        }

        /// <summary>
        /// Returns false when no section is loaded.
        /// </summary>
        public static bool WriteTaskLog
        {
            get { return m_section !=null? m_section.WriteTaskLog:false; }
        }

        public static ServiceType ServiceType
        {
            get 
            { 
                return m_section != null ? m_section.ServiceType : ServiceType.LocalProcess;
            }
        }

        public static IEnumerable<QueuedTaskNotificationSetting> TaskNotificationSettings
        {
            get 
            {
                // Builds a new list on each read, empty when the section or its collection is
                // absent, so callers can enumerate it without null checks.
                List<QueuedTaskNotificationSetting> list = new List<QueuedTaskNotificationSetting>();
                if (m_section != null)
                {
                    QueuedTaskNotificationSettingCollection collection = m_section.ServiceNotifications;
                    if (collection != null)
                    {
                        foreach (QueuedTaskNotificationSetting notification in collection)
                        {
                            list.Add(notification);
                        }
                    }
                }
                return list; 
            }
        }
        #endregion

        /// <summary>
        /// Returns absolute path to the specified target.
        /// </summary>
        /// <param name="path">Path to some file. It can be a relative path from the base directory 
        /// or an absolute path.</param>
        /// <returns>Returns absoulte path of the specifed file.</returns>
        public static string GetFullPathName(string path)
        {
            // Assembly.GetEntryAssembly can return null, for example when called from unmanaged
            // code, and the overload below then throws ArgumentException.
            return GetFullPathName(Assembly.GetEntryAssembly(), path);
        }

        public static string GetFullPathName(Assembly assembly, string path)
        {
            if (assembly == null)
            {
                throw new ArgumentException("assembly");
            }
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            // The folder of the assembly's location is the base for relative paths.
            string dirBase = Path.GetDirectoryName(assembly.Location);

            if (path.Contains("$(CustomerHome)"))
            {
                string homedir = CoreUtilities.GetCustomerHomePath();
                // When the home path is empty, the token becomes "..". With the assembly in
                // C:\app\bin, the default watch path then resolves to
                // C:\app\filemessaging\quant\watch.
                if (string.IsNullOrEmpty(homedir))
                {
                    Trace.WriteLineIf(ts.TraceWarning, "GetFullPathName: Failed to retrieve CustomerHome path. Using '..' instead.", CatWarning);
                    homedir = "..";
                }
                path = path.Replace("$(CustomerHome)", homedir);
            }

            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(dirBase, path);
            }

            // GetFullPath resolves the ".." and "." segments, which turns the example above into a
            // plain absolute path.
            return Path.GetFullPath(path);
        }
    } // class QueuedTaskConfiguration

    /// <summary>
    /// Creates its elements as QueuedTaskNotificationSetting and identifies each by its Name.
    /// </summary>
    public class QueuedTaskNotificationSettingCollection : ConfigurationElementCollection
    {
        public QueuedTaskNotificationSettingCollection() : base() { }

        protected override ConfigurationElement CreateNewElement()
        {
            return new QueuedTaskNotificationSetting();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((QueuedTaskNotificationSetting)(element)).Name;
        }
    }

    /// <summary>
    /// Maps the Queue section. Each property reads and writes the base indexer under its attribute
    /// name. Properties marked IsRequired make the section fail to load when the attribute is
    /// absent, before the fallbacks in QueuedTaskConfiguration are ever consulted.
    /// </summary>
    public class QueuedTaskSettingsSection : ConfigurationSection
    {
        public QueuedTaskSettingsSection() : base() { }

        [DefaultSettingValue("LocalUserProcess")]
        [ConfigurationProperty("ServiceType")]
        public ServiceType ServiceType
        {
            get 
            {
                return ((ServiceType)(this["ServiceType"]));
            }
            set 
            {
                this["ServiceType"] = value;
            }
        }

        [DefaultSettingValue(QueuedTaskConfiguration._Default_WatchDirectory)]
        [ConfigurationProperty("WatchDirectory", IsRequired = true)]
        public string WatchDirectory 
        {
            get 
            {
                return ((string)(this["WatchDirectory"]));
            }
            set 
            {
                this["WatchDirectory"] = value;
            }
        }
        
        [DefaultSettingValue(QueuedTaskConfiguration._Default_QueueDirectory)]
        [ConfigurationProperty("QueueDirectory", IsRequired = true)]
        public string QueueDirectory 
        {
            get 
            {
                return ((string)(this["QueueDirectory"]));
            }
            set 
            {
                this["QueueDirectory"] = value;
            }
        }
        
        [DefaultSettingValue(QueuedTaskConfiguration._Default_LogDirectory)]
        [ConfigurationProperty("LogDirectory", IsRequired = true)]
        public string LogDirectory 
        {
            get 
            {
                return ((string)(this["LogDirectory"]));
            }
            set 
            {
                this["LogDirectory"] = value;
            }
        }

        [DefaultSettingValue("false")]
        [ConfigurationProperty("WriteTaskLog", IsRequired = true)]
        public bool WriteTaskLog
        {
            get 
            {
                return ((bool)(this["WriteTaskLog"]));
            }
            set 
            {
                this["WriteTaskLog"] = value;
            }
        }

        /// <summary>
        /// Child elements named Notification are added to this collection, and
        /// QueuedTaskConfiguration.TaskNotificationSettings copies them out.
        /// </summary>
        [ConfigurationProperty("ServiceNotifications")]
        [ConfigurationCollection(typeof(string), AddItemName = "Notification")]
        public QueuedTaskNotificationSettingCollection ServiceNotifications
        {
            get 
            {
                return ((QueuedTaskNotificationSettingCollection)(this["ServiceNotifications"]));
            }
        }
    }
} // namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask
