/*
 * Resolves the names and locations of the SQ parameter files, and reads or rewrites which settings
 * file is active. The active path lives as an add element keyed SQSettingFile under the
 * GlobalSQParameters section of the AppLogic group, in the application config file named by
 * CommonUtilities.AppConfigFilePath. Reading that path falls back to the default He data file in
 * the tune folder if the config file, section, key or a non-empty value is missing, or if parsing
 * fails. Default paths combine TunePath, taken from CommonUtilities.InitGenIst, with names built
 * from the shared base names and extensions.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	using System;
    using System.Diagnostics;
    using System.IO;
	using System.Xml;

	public class SQConfiguration
	{
		/// <summary>
		/// Holds the key string that is matched against the key attribute of the config file's add
		/// elements.
		/// </summary>
		private class SettingName
		{
			internal const string SQSettingFile = "SQSettingFile";
		}

		/// <summary>Name of file group that contains configuration for Data Analysis.</summary>
		private const string GroupName = "AppLogic";

		/// <summary>Name of file section inside the file group that contains configuration for Data Analysis.</summary>
		private const string SectionName = "GlobalSQParameters";

        private static readonly string s_SQDefaultHeName = "defaultHeGas";

        private static readonly string s_SQDefaultNonGasName = "defaultNonGas";

        /// <summary>
        /// Two extensions: sqp.xml names parameter files, and sqd.xml names the data files used as
        /// default settings paths.
        /// </summary>
        private static readonly string s_ExtSQBasicParam = "sqp.xml";
        private static readonly string s_ExtSQBasicParamData = "sqd.xml";

        public static string SQBasicParamExtension
        {
            get
            {
                return s_ExtSQBasicParam;
            }
        }

        public static string SQDefaultHeFileName
        {
            get
            {
                // Yields defaultHeGas.sqp.xml; the Data variants below swap in sqd.xml instead.
                return string.Concat(s_SQDefaultHeName, '.', s_ExtSQBasicParam);
            }
        }

        public static string SQDefaultNonGasFileName
        {
            get
            {
                return string.Concat(s_SQDefaultNonGasName, '.', s_ExtSQBasicParam);
            }
        }

        public static string SQDefaultHeDataName
        {
            get
            {
                return string.Concat(s_SQDefaultHeName, '.', s_ExtSQBasicParamData);
            }
        }

        public static string SQDefaultNonGasDataName
        {
            get
            {
                return string.Concat(s_SQDefaultNonGasName, '.', s_ExtSQBasicParamData);
            }
        }

        public static string SQSettingFilaPath
        {
            get
            {
                string configPath = CommonUtilities.AppConfigFilePath;

                if (!File.Exists(configPath))
                {
                    Debug.Assert(false, "File NOT found : " + configPath);

                    return DefaultSQHeSettingFilePath;
                }
                try
                {
                    string fileName = string.Empty;
                    XmlDocument xmldoc = new XmlDocument();

                    xmldoc.Load(configPath);

                    bool found = false;

                    // xmldoc["configuration"] is null when that root element is missing, so the
                    // foreach throws and the catch returns the default path.
                    foreach (XmlNode node in xmldoc["configuration"][GroupName])
                    {
                        if (node.Name == SectionName)
                        {
                            foreach (XmlNode innerNode in node)
                            {
                                // Only an add element whose key attribute equals SQSettingFile
                                // counts; an add element lacking a key or value attribute throws
                                // and ends in the catch.
                                if (innerNode.Name == "add" && innerNode.Attributes.GetNamedItem("key").Value == SettingName.SQSettingFile)
                                {
                                    fileName = innerNode.Attributes.GetNamedItem("value").Value;
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }

                    // A present but empty value is treated like a missing key, so the getter
                    // returns a non-empty path either way.
                    if (found == true && !string.IsNullOrEmpty(fileName))
                    {
                        return fileName;
                    }
                    else
                    {
                        return DefaultSQHeSettingFilePath;
                    }
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    return DefaultSQHeSettingFilePath;
                }
            }
            set
            {
                string configPath = CommonUtilities.AppConfigFilePath;

                // Without a config file the setter returns without writing anything; Debug.Assert
                // reports this only in debug builds.
                if (!File.Exists(configPath))
                {
                    Debug.Assert(false, "File NOT found : " + configPath);

                    return;
                }
                try
                {
                    XmlDocument xmldoc = new XmlDocument();

                    xmldoc.Load(configPath);

                    bool found = false;

                    foreach (XmlNode node in xmldoc["configuration"][GroupName])
                    {
                        if (node.Name == SectionName)
                        {
                            foreach (XmlNode innerNode in node)
                            {
                                if (innerNode.Name == "add" && innerNode.Attributes.GetNamedItem("key").Value == SettingName.SQSettingFile)
                                {
                                    innerNode.Attributes.GetNamedItem("value").Value = value;
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }

                    // The file is saved only when an existing SQSettingFile entry was updated,
                    // because the setter does not add a missing entry; any load, lookup or save
                    // exception is only written to debug output.
                    if (found == true)
                    {
                        xmldoc.Save(configPath);
                    }
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                }
            }
        }

        public static string DefaultSQHeSettingFilePath
        {
            get
            {
                string path = TunePath;
                return Path.Combine(path, SQDefaultHeDataName);
            }
        }

        public static string DefaultSQNonGasSettingFilePath
        {
            get
            {
                string path = TunePath;
                return Path.Combine(path, SQDefaultNonGasDataName);
            }
        }

        public static string TunePath
        {
            get
            {
                // The as cast yields null when InitGenIst is not an IcpGenIst, and the dereference
                // that follows then throws, which makes both default paths throw too.
                IcpGenIst genIst = CommonUtilities.InitGenIst as IcpGenIst;
                Debug.Assert(genIst != null);
                return genIst.TunePath;
            }
        }
	}
}
