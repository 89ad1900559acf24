using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using Agilent.MassMelvavelmetry.Icpms;
using System.Linq;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// IcpUtilities
    /// </summary>
    public class CommonUtilities
    {
        /// <summary>
        /// ChemStation root path
        /// </summary>
        private static readonly string s_RegistoryRoot =
            Registry.LocalMachine.Name + @"\SOFTWARE\Agilent Technologies\ICP-MS ChemStation\CurrentVersion";

        /// <summary>
        /// Excel Office 12 root path
        /// </summary>
        private static readonly string s_ExcelOffice12Registory = Registry.LocalMachine.Name + @"\SOFTWARE\Microsoft\Office\12.0\Excel\InstallRoot";

        /// <summary>
        /// Plain numeric format letters. "F" is fixed-point and "N" adds group separators, and the
        /// digits are appended after the letter.
        /// </summary>
        private const string s_ConcFormatSpecifier = "F";
        private const string s_CpsOrCountFormatSpecifier = "N";
        private const string s_ISTDRatioFormatSpecifier = "N";

        /// <summary>
        /// Metis application data folder extension
        /// </summary>
        private static readonly string s_ExtDataFolder = "D";

        /// <summary>
        /// report templates folder name
        /// </summary>
        private static readonly string s_ReportTemplatesFolder = "Report Templates";

        /// <summary>
        /// supported external report templates extension that can be placed in ReportTemplates folder
        /// </summary>
        private static readonly string s_SupportedExtReportTemplate = "xltx,xlsm";

        /// <summary>
        /// full quant analysis type defined in ReportTemplates folder
        /// </summary>
        private static readonly string s_FQReportTemplateFolder = "Full Quant";

        /// <summary>
        /// semi quant analysis type defined in ReportTemplates folder
        /// </summary>
        private static readonly string s_SQReportTemplateFolder = "Semi Quant";

        /// <summary>
        /// qc check analysis type defined in ReportTemplates folder
        /// </summary>
        private static readonly string s_QCReportTemplateFolder = "QC";

        /// <summary>
        /// isotope ratio analysis type defined in ReportTemplates folder
        /// </summary>
        private static readonly string s_IRReportTemplateFolder = "Isotope Ratio";

        /// <summary>
        /// isotope dilution analysis type defined in ReportTemplates folder
        /// </summary>
        private static readonly string s_IDReportTemplateFolder = "Isotope Dilution";

        /// <summary>
        /// icp generic report output folder
        /// </summary>
        private static readonly string s_OutputIcpReportFolder = "IcpReport";

        /// <summary>
        /// sequence report output folder
        /// </summary>
        private static readonly string s_OutputSequenceReportFolder = "Sequence";
        /// <summary>
        /// default significantNumber value.
        /// </summary>
        private static readonly string s_DefaultSignificantFormat =
            String.Concat(ConcFormatSpecifier, 3);

        /// <summary>
        /// default cps or count format value.
        /// </summary>
        private static readonly string s_DefaultCpsOrCountFormat = String.Concat(CpsOrCountFormatSpecifier, 2);

        /// <summary>
        /// default ISTD ratio format value.
        /// </summary>
        private static readonly string s_DefaultISTDRatioFormat = String.Concat(ISTDRatioFormatSpecifier, 4);

        /// <summary>
        /// reportTemplate file name.
        /// </summary>
        private static readonly string s_ICPReportBlankName = "ICPReport_Blank.xltx";
        /// <summary>
        /// Keys under UI/General in the user configuration. The ISTD ratio key is spelled
        /// "ISTDRatioForamt", and the getter and setter below use the same spelling, so stored
        /// values keep matching.
        /// </summary>
        public class SettingName
        {
            /// <summary>
            /// define SignificantNumber.
            /// </summary>
            public const string SignificantNumber = "SignificantNumber";
            /// <summary>
            /// define CpsOrCountFormat
            /// </summary>
            public const string CpsOrCountFormat = "CpsOrCountFormat";
            /// <summary>
            /// define ISTDRatioFormat
            /// </summary>
            public const string ISTDRatioFormat = "ISTDRatioForamt";
        }
        /// <summary>
        /// get the initiate IcpGenIst object.
        /// </summary>
        public static object InitGenIst
        {
            // Builds <ChemStation Path>\ICPEXE\icpgen.ist from the registry. It returns
            // DBNull.Value, not null, when the path is unset or the file does not exist, so
            // callers must test with "as IcpGenIst".
            get
            {
                string genIstPath = null;

                string chemStationInstallPath = Registry.GetValue(s_RegistoryRoot, "Path", null) as string;
                if (!string.IsNullOrEmpty(chemStationInstallPath))
                {
                    chemStationInstallPath = Path.Combine(Path.Combine(chemStationInstallPath, "ICPEXE"), "icpgen.ist");
                    genIstPath = chemStationInstallPath;
                }

                // File.Exists(null) is false, so an unset registry path also ends in DBNull.Value.
                if (!File.Exists(genIstPath))
                {
                    return DBNull.Value;
                }

                return new IcpGenIst(genIstPath);
            }
        }
        /// <summary>
        /// get the ChemStation path.
        /// </summary>
        public static string ChemStationRegistoryKey
        {
            get
            {
                return s_RegistoryRoot;
            }
        }
        /// <summary>
        /// add the suffix for the data folder name.
        /// </summary>
        /// <param name="fullPath">the full path.</param>
        /// <param name="withoutExtension">if true with out extension, else no.</param>
        /// <returns>returns the file path with the suffix.</returns>
        public static string GetDataFolderNameAddedSuffix(string fullPath, bool withoutExtension)
        {
            // Example: "C:\data\Run1.D\x.csv" gives "x_Run1" without the extension, or "x_Run1.D"
            // with it. A path with no directory part leaves the folder name empty, giving "x_".
            string fileFolder = Path.GetDirectoryName(fullPath);
            string dataFolderName = null != fileFolder ? Path.GetFileNameWithoutExtension(fileFolder) : string.Empty;
            string fileName = Path.GetFileNameWithoutExtension(fullPath);
            StringBuilder result = new StringBuilder();
            if (withoutExtension)
            {
                result.AppendFormat("{0}{1}{2}", fileName, '_', dataFolderName);
            }
            else
            {
                result.AppendFormat("{0}{1}{2}{3}{4}", fileName, '_', dataFolderName, ".", DataFolderExtension);
            }

            return result.ToString();
        }

        /// <summary>
        /// get the Metis data folder extension name.
        /// return [D].
        /// </summary>
        public static string DataFolderExtension
        {
            get { return s_ExtDataFolder; }
        }

        /// <summary>
        /// get the report template subfolder full path
        /// </summary>
        /// <param name="templateType">the type of report template</param>
        /// <returns>return the report template folder path</returns>
        public static string ReportTemplatePath(ReportTemplateXmlItems templateType)
        {
            // The assert fires in debug builds on every call. Release builds still return the
            // subfolder path.
            System.Diagnostics.Debug.Assert(false, "This method is obsolete");

            string folderPath = ReportTemplateFolderPath;
            // ReportTemplateFolderPath comes from Path.Combine and does not return null, so this
            // branch does not run through that path.
            if (folderPath == null)
            {
                return string.Empty;
            }

            switch (templateType)
            {
                case ReportTemplateXmlItems.FQReportTemplate:
                    return System.IO.Path.Combine(folderPath, s_FQReportTemplateFolder);
                case ReportTemplateXmlItems.SQReportTemplate:
                    return System.IO.Path.Combine(folderPath, s_SQReportTemplateFolder);
                case ReportTemplateXmlItems.QCReportTemplate:
                    return System.IO.Path.Combine(folderPath, s_QCReportTemplateFolder);
                case ReportTemplateXmlItems.IRReportTemplate:
                    return System.IO.Path.Combine(folderPath, s_IRReportTemplateFolder);
                case ReportTemplateXmlItems.IDReportTemplate:
                    return System.IO.Path.Combine(folderPath, s_IDReportTemplateFolder);
                default:
                    System.Diagnostics.Debug.Assert(false, "Unkown ReportTemplate type");
                    return folderPath;
            }
        }

        /// <summary>
        /// get the report template folder full path
        /// </summary>
        public static string ReportTemplateFolderPath
        {
            get
            {
                return Path.Combine(ICPDAPath, s_ReportTemplatesFolder);
            }
        }
        /// <summary>
        /// get ReportTemplate blank file path.
        /// </summary>
        public static string IcpReportBlankFilePath
        {
            get
            {
                return Path.Combine(ReportTemplateFolderPath, s_ICPReportBlankName);
            }
        }

        /// <summary>
        /// Relies on icpgen.ist being present. Without it, genIst is null, and an empty
        /// string is returned.
        /// </summary>
        private static string ICPDAPath
        {
            get
            {
                IcpGenIst genIst = InitGenIst as IcpGenIst;
                Debug.Assert(null != genIst);
                if (genIst == null)
                {
                    return string.Empty;
                }

                string icpdaPath = genIst.ChemStationPath;
                return icpdaPath;
            }
        }

        /// <summary>
        /// get the sequence report folder name.
        /// return -"Sequence" .
        /// </summary>
        public static string SequenceReportFolder
        {
            get { return s_OutputSequenceReportFolder; }
        }

        /// <summary>
        /// get the icp report folder name.
        /// return- "IcpReport" .
        /// </summary>
        public static string IcpReportFolder
        {
            get { return s_OutputIcpReportFolder; }
        }

        /// <summary>
        /// get ReportTemplates folder name.
        /// return -"Report Templates" .
        /// </summary>
        public static string ReportTemplatesFolder
        {
            get { return s_ReportTemplatesFolder; }
        }

        /// <summary>
        /// get the supported report template extensions.
        /// retrun - ["xltx","xlsm"]
        /// </summary>
        public static string[] ReportTemplateExtensions
        {
            // Returns a new array on each call, so callers may modify it without affecting later
            // results.
            get
            {
                List<string> list = new List<string>();
                foreach (string exts in s_SupportedExtReportTemplate.Split(','))
                {
                    list.Add(exts);
                }

                return list.ToArray();
            }
        }

        /// <summary>
        /// get ConcFormat.
        /// </summary>
        public static string ConcFormatSpecifier
        {
            get
            {
                return "F";
            }
        }
        /// <summary>
        /// get CpsOrCountFormat.
        /// </summary>
        public static string CpsOrCountFormatSpecifier
        {
            get
            {
                return "N";
            }
        }
        /// <summary>
        /// get ISTDRatioFormat.
        /// </summary>
        public static string ISTDRatioFormatSpecifier
        {
            get
            {
                return "N";
            }
        }

        /// <summary>
        /// get DefaultSignificantFormat.
        /// Shouldn't be modified.
        /// </summary>
        public static string DefaultSignificantFormat
        {
            get { return s_DefaultSignificantFormat; }
        }

        /// <summary>
        /// get DefaultCpsOrCountFormat.
        /// Shouldn't be modified.
        /// </summary>
        public static string DefaultCpsOrCountFormat
        {
            get { return s_DefaultCpsOrCountFormat; }
        }

        /// <summary>
        /// get DefaultISTDRatioFormat.
        /// Shouldn't be modified.
        /// </summary>
        public static string DefaultISTDRatioFormat
        {
            get { return s_DefaultISTDRatioFormat; }
        }
        /// <summary>
        /// get or set SignificantNumber
        /// </summary>
        public static string SignificantNumber
        {
            // Falls back to the default both when there is no user configuration and when the key
            // is unset. An empty string stored under the key is returned as it is.
            get
            {
                AppConfiguration appConfig = AppConfiguration.GetUserConfiguration();
                if (appConfig != null)
                {
                    string value = appConfig.GetString("UI", "General", "SignificantNumber");
                    if (value != null)
                    {
                        return value;
                    }
                    return DefaultSignificantFormat;
                }
                return DefaultSignificantFormat;
            }
            // Without a user configuration, the value is silently dropped.
            set
            {
                AppConfiguration appConfig = AppConfiguration.GetUserConfiguration();
                if (appConfig != null)
                {
                    appConfig.SetString("UI", "General", "SignificantNumber", value);
                }
            }
        }
        /// <summary>
        /// get or set CpsOrCountFormat.
        /// </summary>
        public static string CpsOrCountFormat
        {
            get
            {
                AppConfiguration appConfig = AppConfiguration.GetUserConfiguration();
                if (appConfig != null)
                {
                    string value = appConfig.GetString("UI", "General", "CpsOrCountFormat");
                    if (value != null)
                    {
                        return value;
                    }
                    return DefaultCpsOrCountFormat;
                }
                return DefaultCpsOrCountFormat;
            }
            set
            {
                AppConfiguration appConfig = AppConfiguration.GetUserConfiguration();
                if (appConfig != null)
                {
                    appConfig.SetString("UI", "General", "CpsOrCountFormat", value);
                }
            }
        }
        /// <summary>
        /// get or set ISTDRatioFomat.
        /// </summary>
        public static string ISTDRatioFomat
        {
            get
            {
                AppConfiguration appConfig = AppConfiguration.GetUserConfiguration();
                if (appConfig != null)
                {
                    string value = appConfig.GetString("UI", "General", "ISTDRatioForamt");
                    if (value != null)
                    {
                        return value;
                    }
                    return DefaultISTDRatioFormat;
                }
                return DefaultISTDRatioFormat;
            }
            set
            {
                AppConfiguration appConfig = AppConfiguration.GetUserConfiguration();
                if (appConfig != null)
                {
                    appConfig.SetString("UI", "General", "ISTDRatioForamt", value);
                }
            }
        }
        /// <summary>
        /// get the inference file path
        /// </summary>
        public static string InterferenceFilePath
        {
            // Like ICPDAPath, this returns an empty string when icpgen.ist cannot be loaded.
            get
            {
                IcpGenIst genIst = InitGenIst as IcpGenIst;
                if (genIst == null)
                {
                    return string.Empty;
                }

                return genIst.IntfPath;
            }
        }
        public static string AppConfigFilePath 
        {
            get
            {
                return AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            }
        }

        /// <summary>
        /// get the excel office12 path
        /// </summary>
        public static string ExcelOffice12Path
        {
            // Only the Office 12 install root is read. An empty string means Excel 12 was not
            // found there.
            get
            {
                // reads Excel Office 12.0 path from the registory.
                string excelPath = Registry.GetValue(s_ExcelOffice12Registory, "Path", null) as string;
                if (!string.IsNullOrEmpty(excelPath))
                {
                    return excelPath;
                }

                return string.Empty;
            }
        }
    }
}
