/*
 * Supplies the fixed file and folder names, extensions and file-dialog filters used for batch,
 * sample, method, QC, settings and report files. It also resolves paths and finds batch files and
 * sample folders on disk. Each filter formats a resource string with the matching extension, so
 * the filter and the searches use the same extension. Default data, method, QC, calibration and
 * ICP paths come from CommonUtilities.InitGenIst; each returns an empty string unless that object
 * is an IcpGenIst. User column-setting file names join a prefix, a dot and the column settings
 * extension, and UserColumnSettingFile places them in the user configuration's folder. The
 * remaining members locate the Excel interop assembly and an Excel add-in, and quit a hidden Excel
 * instance.
 */
using System;
using ApplicationCommandCancelledException = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.ApplicationCommandCancelledException;
using ApplicationCommandException = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.ApplicationCommandException;
using Resources = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Microsoft.Office.Interop.Excel;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// A collection of static utility methods.
    /// </summary>
    public class UiFileUtilities
    {
        /// <summary>
        /// Folder name of the results directory inside a batch folder; it is
        /// BatchDataSet.QuantResultsDir, read once when the type is initialized.
        /// </summary>
        public static string ResultsFolderName
        {
            get
            {
                return s_ResultsFolder;
            }
        }
        /// <summary>
        /// Gets the filename extension for batch definition files.
        /// </summary>
        public static string BatchFileExtension
        {
            get
            {
                return s_ExtBatchFile;
            }
        }

        /// <summary>
        /// Gets a file open dialog filter for batch definition files.
        /// </summary>
        public static string BatchFileFilter
        {
            get
            {
                // The resource string is used as a composite format, and any {0} in it receives
                // the extension "batch.xml".
                return string.Format(
                    Resources.Filter_BatchFile,
                    BatchFileExtension);
            }
        }

        /// <summary>
        /// Gets a filter string for browsing directories that contain
        /// batch subdirectories.
        /// </summary>
        public static string BatchFolderFilter
        {
            get
            {
                // Same pattern with the batch folder extension "b", used when browsing for folders
                // that hold batch subdirectories.
                return string.Format(
                    Resources.Filter_BatchFolder,
                    BatchFolderExtension
                );
            }
        }

        /// <summary>
        /// A bare folder name ("METHODS"), not a path; callers combine it with a base folder.
        /// </summary>
        public static string MethodFolderName
        {
            get
            {
                return s_MethodFolderName;
            }
        }
        /// <summary>
        /// Gets the filename extension for batch subdirectories.
        /// </summary>
        public static string BatchFolderExtension
        {
            get
            {
                return s_ExtBatchFolder;
            }
        }

        /// <summary>
        /// A complete file name rather than an extension, so it is used as is.
        /// </summary>
        public static string ReportResultFileName
        {
            get
            {
                return s_ReportResultFileName;
            }
        }
        /// <summary>
        /// Gets the filename extension for sample subdirectories.
        /// </summary>
        public static string SampleFolderExtension
        {
            get
            {
                return s_ExtSampleFolder;
            }
        }

        /// <summary>
        /// Gets the filename extension for method subdirectories.
        /// </summary>
        public static string MethodFolderExtension
        {
            get
            {
                return s_ExtMethodFolder;
            }
        }

        /// <summary>
        /// Upper-case "D" differs only by case from the sample folder extension "d"; both are
        /// returned exactly as stored.
        /// </summary>
        public static string StandardDataExtension
        {
            get
            {
                return s_ExtStandardDataFile;
            }
        }

        /// <summary>
        /// Gets the filename extension for method data files.
        /// </summary>
        public static string MethodFileExtension
        {
            get
            {
                return s_ExtMethodFile;
            }
        }

        /// <summary>
        /// Single-letter extension "c" used for calibration folders.
        /// </summary>
        public static string CSCalibFolderExtension
        {
            get
            {
                return s_ExtCSCalib;
            }
        }

        /// <summary>
        /// A relative two-level path with a backslash separator; it means nothing until combined
        /// with a base folder.
        /// </summary>
        public static string ReportTemplatesFolder
        {
            get
            {
                return s_ReportTemplatesFolder;
            }
        }

        /// <summary>
        /// Extension without a leading dot; the user column file names add the dot themselves.
        /// </summary>
        public static string ColumnsSettingsFileExtension
        {
            get
            {
                return s_ExtColumnSettings;
            }
        }

        public static string ColumnsSettingsFileFilter
        {
            get
            {
                return string.Format(
                    Resources.Filter_ColumnsSettingsFile,
                    ColumnsSettingsFileExtension);
            }
        }
        /// <summary>
        /// Formats Resources.Filter_StandardDataFile with the "D" extension.
        /// </summary>
        public static string StandardDataSettingFilter
        {
            get
            {
                return string.Format(
                    Resources.Filter_StandardDataFile,
                    StandardDataExtension
                );
            }
        }

        /// <summary>
        /// Compound extension "icpgraphics.xml", so a matching file name ends in
        /// ".icpgraphics.xml".
        /// </summary>
        public static string GraphicsSettingsFileExtension
        {
            get
            {
                return s_ExtGraphicsSettings;
            }
        }

        public static string GraphicsSettingsFileFilter
        {
            get
            {
                return string.Format(
                    Resources.Filter_GraphicsSettingsFile,
                    GraphicsSettingsFileExtension);
            }
        }

        /// <summary>
        /// Compound extension "icplayout.xml" used for layout files and their filter.
        /// </summary>
        public static string LayoutFileExtension
        {
            get
            {
                return s_ExtLayout;
            }
        }

        public static string LayoutFileFilter
        {
            get
            {
                return string.Format(
                    Resources.Filter_LayoutFile,
                    LayoutFileExtension
                );
            }
        }

        // Trace instrumentation tag strings
        private const string CatBase = "UiFileUtil";
        /// <summary>
        /// Category passed to Trace when GetFullPathName has to fall back to "..".
        /// </summary>
        private const string CatWarning = "[WARNING] UiFileUtil";
        /// <summary>
        /// These extensions already include ".xml"; a pattern such as "*." + extension therefore
        /// matches names like "a.icpcolumns.xml".
        /// </summary>
        private static readonly string s_ExtColumnSettings = "icpcolumns.xml";
        private static readonly string s_ExtGraphicsSettings = "icpgraphics.xml";
        private static readonly string s_ExtLayout = "icplayout.xml";

        private static readonly string s_MethodFolderName = "METHODS";
        /// <summary>
        /// Copied from BatchDataSet.QuantResultsDir during static initialization, so later changes
        /// to that value are not seen here.
        /// </summary>
        private static readonly string s_ResultsFolder = BatchDataSet.QuantResultsDir;
        private static readonly string s_ExtBatchFile = "batch.xml";
        /// <summary>
        /// Folder extensions are single letters: "b" for batch and "d" for sample folders.
        /// </summary>
        private static readonly string s_ExtBatchFolder = "b";
        private static readonly string s_ExtSampleFolder = "d";
        private static readonly string s_ExtMethodFile = "quantmethod.xml";
        private static readonly string s_ReportResultFileName = "report.results.xml";
        private static readonly string s_ReportTemplatesFolder = @"Report Templates\Quant";
        private static readonly string s_ExtStandardDataFile = "D";
        private static readonly string s_ExtMethodFolder = "m";

        /// <summary>
        /// Compound extension for QC sample files, returned by QCSampleExtension.
        /// </summary>
        private static readonly string s_ExtQCSample = "qc.xml";

        /// <summary>
        /// Fixed file name of the default QC configuration.
        /// </summary>
        private static readonly string s_QCConfigFileName = "default.qc.xml";
        /// <summary>
        /// Extension of QC configuration folders, also used to format QCConfigFolderFilter.
        /// </summary>
        private static readonly string s_ExtQCConfigFolder = "QCC";

        private static readonly string s_ExtCSCalib = "c";
        /// <summary>
        /// Prefixes for the user column-setting files, four per worktable tab: FQ for FullQuant, SQ
        /// for SemiQuant and IR for IsotopeRatio, as UserColumnSettingFile pairs them.
        /// </summary>
        private static readonly string s_FQUserColumn1 = "FQusercolumn1";
        private static readonly string s_FQUserColumn2 = "FQusercolumn2";
        private static readonly string s_FQUserColumn3 = "FQusercolumn3";
        private static readonly string s_FQUserColumn4 = "FQusercolumn4";
        private static readonly string s_SQUserColumn1 = "SQusercolumn1";
        private static readonly string s_SQUserColumn2 = "SQusercolumn2";
        private static readonly string s_SQUserColumn3 = "SQusercolumn3";
        private static readonly string s_SQUserColumn4 = "SQusercolumn4";
        private static readonly string s_IRUserColumn1 = "IRusercolumn1";
        private static readonly string s_IRUserColumn2 = "IRusercolumn2";
        private static readonly string s_IRUserColumn3 = "IRusercolumn3";
        private static readonly string s_IRUserColumn4 = "IRusercolumn4";

        /// <summary>
        /// Resolves path against the folder of the process's entry assembly by passing it to the
        /// two-argument overload.
        /// </summary>
        public static string GetFullPathName(string path)
        {
            return GetFullPathName(
                Assembly.GetEntryAssembly(),
                path);
        }

        /// <summary>
        /// Uses the directory part of the assembly's Location as the base for
        /// GetFullPathName(string, string).
        /// </summary>
        public static string GetFullPathName(Assembly assembly, string path)
        {
            return GetFullPathName(
                Path.GetDirectoryName(assembly.Location),
                path);
        }

        /// <summary>
        /// Read on every access through CoreUtilities.GetCustomerHomePath, with no caching.
        /// </summary>
        public static string SharedCustomerHome
        {
            get
            {
                return CoreUtilities.GetCustomerHomePath();
            }
        }

        /// <summary>
        /// Expands the $(CustomerHome) token, roots relative results at basePath and normalizes the
        /// result. For example, "$(CustomerHome)\Methods" with home "D:\Home" gives the rooted path
        /// "D:\Home\Methods", and basePath is ignored. With no home, it gives "..\Methods" on base
        /// "C:\App\bin", which normalizes to "C:\App\Methods".
        /// </summary>
        public static string GetFullPathName(string basePath, string path)
        {
            // Contains is an ordinal, case-sensitive test, so only the exact token is replaced;
            // path must not be null.
            if (path.Contains("$(CustomerHome)"))
            {
                string s = UiFileUtilities.SharedCustomerHome;
                if (string.IsNullOrEmpty(s))
                {
                    System.Diagnostics.Trace.WriteLineIf(
                        ts.TraceWarning,
                        "GetFullPathName: Failed to retrieve CustomerHome path. Using '..' instead.",
                        CatWarning);
                    // ".." keeps the path relative, so it is resolved one level above basePath
                    // instead of failing.
                    s = "..";
                }
                // Every occurrence of the token is replaced, not just the first.
                path = path.Replace("$(CustomerHome)", s);
            }

            // Only relative paths take basePath; a path that is already rooted keeps its own root.
            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(basePath, path);
            }
            // GetFullPath collapses "." and ".." segments and yields an absolute path; it throws
            // for a path with invalid characters.
            return Path.GetFullPath(path);
        }

        /// <summary>
        /// Gets a file open dialog filter for method data files.
        /// </summary>
        public static string MethodFileFilter
        {
            get
            {
                return string.Format(
                    Resources.Filter_MethodFile,
                    MethodFileExtension);
            }
        }

        /// <summary>
        /// Gets the pathname of the metis results directory within the
        /// given working directory.
        /// </summary>
        /// <param name="batchFolder">The batch folder.</param>
        /// <returns>Full pathname.</returns>
        public static string GetResultsFolder(string batchFolder)
        {
            // Only joins the names; the folder is not checked or created.
            return Path.Combine(batchFolder, s_ResultsFolder);
        }

        /// <summary>
        /// Gets the fullpath of the batch file.
        /// </summary>
        /// <param name="batchFolder"></param>
        /// <param name="batchFile"></param>
        /// <returns></returns>
        public static string GetBatchFilePath(string batchFolder, string batchFile)
        {
            // batchFile is a name relative to the results folder, as returned by FindBatchFiles.
            return Path.Combine(GetResultsFolder(batchFolder), batchFile);
        }
        /// <summary>
        /// Finds any Metis batch files in the given batch folder.
        /// </summary>
        /// <returns>A list of filenames, or an empty array.</returns>
        /// <param name="batchFolder">The target batch folder.</param>
        public static string[] FindBatchFiles(string batchFolder)
        {
            List<string> outList = new List<string>();

            string results = GetResultsFolder(batchFolder);
            string searchPattern = "*." + BatchFileExtension;

            // A folder without a results folder holds no batch file. Only file names are kept, so
            // callers rebuild full paths with GetBatchFilePath.
            if (!Directory.Exists(results))
            {
                return outList.ToArray();
            }
            // Directory.GetFiles with "*.batch.xml" matches, for example, "run1.batch.xml" in the
            // results folder only, not in subfolders.
            foreach (string p in Directory.GetFiles(results, searchPattern))
            {
                outList.Add(Path.GetFileName(p));
            }

            return outList.ToArray();
        }

        /// <summary>
        /// Finds any QuantCore sample directories in the given batch folder
        /// </summary>
        /// <returns>A list of folder names, or an empty array.</returns>
        /// <param name="batchFolder">The target batch folde.</param>
        public static string[] FindSampleDirectories(string batchFolder)
        {
            List<string> outList = new List<string>();

            // Unlike FindBatchFiles, there is no existence check, so a missing batchFolder makes
            // Directory.GetDirectories throw DirectoryNotFoundException. The pattern "*.d" matches
            // folder names such as "S001.d" directly under batchFolder.
            foreach (string p in Directory.GetDirectories(batchFolder, "*." + SampleFolderExtension))
            {
                outList.Add(Path.GetFileName(p));
            }

            return outList.ToArray();
        }

        /// <summary>
        /// Quits an Excel application that was never shown to the user, so that no hidden Excel
        /// stays running; an error is only traced under the caller's category.
        /// </summary>
        public static void QuitExcel(Application excel, string category)
        {
            try
            {
                // Turning alerts off first keeps Excel from prompting about unsaved workbooks, a
                // prompt no user could answer in a hidden instance.
                excel.DisplayAlerts = false;
                excel.Quit();
            }
            catch (Exception ex)
            {
                // Failures are only traced, so the caller continues whether or not Excel quit.
                Trace.WriteLineIf(ts.TraceError, ex, category);
            }
        }

        /// <summary>
        /// The "as" cast gives null both when InitGenIst is null and when it is another type, and
        /// both cases return an empty string.
        /// </summary>
        public static string DefaultDataPath
        {
            get
            {
                IcpGenIst init_instance = InitGenIst as IcpGenIst;
                if (init_instance == null)
                {
                    return String.Empty;
                }
                else
                    return init_instance.DataPath;
            }
        }

        /// <summary>
        /// Same pattern as DefaultDataPath, returning IcpGenIst.MethPath or an empty string.
        /// </summary>
        public static string DefaulMethodPath
        {
            get
            {
                IcpGenIst init_instance = InitGenIst as IcpGenIst;
                if (init_instance == null)
                {
                    return String.Empty;
                }
                else
                    return init_instance.MethPath;
            }
        }

        /// <summary>
        /// Passes CommonUtilities.InterferenceFilePath through unchanged.
        /// </summary>
        public static String InterferenceFilePath
        {
            get
            {
                return CommonUtilities.InterferenceFilePath;
            }
        }

        /// <summary>
        /// Same pattern, returning IcpGenIst.QCMdPath or an empty string.
        /// </summary>
        public static string QCConfigDirDefaultPath
        {
            get
            {
                IcpGenIst init_instance = InitGenIst as IcpGenIst;
                if (init_instance == null)
                {
                    return String.Empty;
                }
                else
                    return init_instance.QCMdPath;
            }
        }
        /// <summary>
        /// Same pattern, returning IcpGenIst.CalibPath or an empty string.
        /// </summary>
        public static String CSCalibraitonPath
        {
            get
            {
                IcpGenIst init_instance = InitGenIst as IcpGenIst;
                if (init_instance == null)
                {
                    return String.Empty;
                }
                else
                    return init_instance.CalibPath;
            }
        }

        /// <summary>
        /// Same pattern, returning IcpGenIst.ChemStationPath or an empty string.
        /// </summary>
        public static String IcpChemPath
        {
            get
            {
                IcpGenIst init_instance = InitGenIst as IcpGenIst;
                if (init_instance == null)
                {
                    return String.Empty;
                }
                else
                    return init_instance.ChemStationPath;
            }
        }

        /// <summary>
        /// Typed as object, so each path property casts it to IcpGenIst before reading paths.
        /// </summary>
        public static object InitGenIst
        {
            get
            {
                return CommonUtilities.InitGenIst;
            }
        }

        public static string QCSampleExtension
        {
            get
            {
                return s_ExtQCSample;
            }
        }

        /// <summary>
        /// Formats Resources.Filter_QCSample with the "qc.xml" extension.
        /// </summary>
        public static string QCSampleFilter
        {
            get
            {
                return string.Format(
                    Resources.Filter_QCSample,
                    QCSampleExtension);
            }
        }

        public static string QCConfigFolderExtension
        {
            get
            {
                return s_ExtQCConfigFolder;
            }
        }

        public static string QCConfigFileName
        {
            get
            {
                return s_QCConfigFileName;
            }
        }

        /// <summary>
        /// Formats Resources.Filter_QCSample with the "QCC" folder extension.
        /// </summary>
        public static string QCConfigFolderFilter
        {
            get
            {
                return String.Format(
                    Resources.Filter_QCSample,
                    QCConfigFolderExtension);
            }
        }

        /// <summary>
        /// Both accessors pass through to SQConfiguration's static property, so setting it here
        /// changes the value every caller of SQConfiguration sees.
        /// </summary>
        public static string SQSettingFilaPath
        {
            get
            {
                return SQConfiguration.SQSettingFilaPath;
            }
            set
            {
                SQConfiguration.SQSettingFilaPath = value;
            }
        }

        /// <summary>
        /// The extension comes from SQConfiguration.SQBasicParamExtension, not from a field of this
        /// class.
        /// </summary>
        public static string SQFileFilter
        {
            get
            {
                return string.Format(
                    Resources.Filter_SQFile,
                    SQConfiguration.SQBasicParamExtension);
            }
        }

        /// <summary>
        /// Returned unformatted; no extension is inserted.
        /// </summary>
        public static string ReportTemplateFileFilter
        {
            get
            {
                return Resources.Filter_TemplateFile;
            }
        }

        /// <summary>
        /// Example: "FQusercolumn1" + '.' + "icpcolumns.xml" gives "FQusercolumn1.icpcolumns.xml";
        /// String.Format with no arguments returns the brace-free text unchanged.
        /// </summary>
        public static string FQUserColumns1FileName
        {
            get
            {
                return String.Format(string.Concat(s_FQUserColumn1, '.', ColumnsSettingsFileExtension));
            }
        }

        /// <summary>
        /// Same construction for slot 2 of FullQuant: "FQusercolumn2.icpcolumns.xml".
        /// </summary>
        public static string FQUserColumns2FileName
        {
            get
            {
                return String.Format(string.Concat(s_FQUserColumn2, '.', ColumnsSettingsFileExtension));
            }
        }

        public static string FQUserColumns3FileName
        {
            get
            {
                return String.Format(string.Concat(s_FQUserColumn3, '.', ColumnsSettingsFileExtension));
            }
        }

        public static string FQUserColumns4FileName
        {
            get
            {
                return String.Format(string.Concat(s_FQUserColumn4, '.', ColumnsSettingsFileExtension));
            }
        }

        /// <summary>
        /// The SemiQuant names follow the FQ pattern with the "SQusercolumn" prefix.
        /// </summary>
        public static string SQUserColumns1FileName
        {
            get
            {
                return String.Format(string.Concat(s_SQUserColumn1, '.', ColumnsSettingsFileExtension));
            }
        }

        public static string SQUserColumns2FileName
        {
            get
            {
                return String.Format(string.Concat(s_SQUserColumn2, '.', ColumnsSettingsFileExtension));
            }
        }

        public static string SQUserColumns3FileName
        {
            get
            {
                return String.Format(string.Concat(s_SQUserColumn3, '.', ColumnsSettingsFileExtension));
            }
        }

        public static string SQUserColumns4FileName
        {
            get
            {
                return String.Format(string.Concat(s_SQUserColumn4, '.', ColumnsSettingsFileExtension));
            }
        }

        /// <summary>
        /// The IsotopeRatio names follow the same pattern with the "IRusercolumn" prefix.
        /// </summary>
        public static string IrUserColumns1FileName
        {
            get
            {
                return String.Format(string.Concat(s_IRUserColumn1, '.', ColumnsSettingsFileExtension));
            }
        }

        public static string IrUserColumns2FileName
        {
            get
            {
                return String.Format(string.Concat(s_IRUserColumn2, '.', ColumnsSettingsFileExtension));
            }
        }

        public static string IrUserColumns3FileName
        {
            get
            {
                return String.Format(string.Concat(s_IRUserColumn3, '.', ColumnsSettingsFileExtension));
            }
        }

        public static string IrUserColumns4FileName
        {
            get
            {
                return String.Format(string.Concat(s_IRUserColumn4, '.', ColumnsSettingsFileExtension));
            }
        }

        /// <summary>
        /// The user column-setting slots that UserColumnSettingFile's type selects.
        /// </summary>
        public enum UserColumnSettingsType
        {
            /// <summary>
            /// The values 1 to 4 equal the case labels of UserColumnSettingFile, whose type
            /// parameter is an int, so callers pass, for example,
            /// (int)UserColumnSettingsType.Type2.
            /// </summary>
            Type1 = 1,
            Type2 = 2,
            Type3 = 3,
            Type4 = 4
        }

        /// <summary>
        /// Picks one of twelve file names by slot (1 to 4) and worktable tab, then places it in the
        /// user configuration folder. Example: type 2 and SemiQuant with location "X" give
        /// Path.Combine("X", "SQusercolumn2.icpcolumns.xml").
        /// </summary>
        public static string UserColumnSettingFile(int type, WorktableTabKey key)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            // Without a user configuration there is no folder to place the file in, so an empty
            // string is returned.
            if (config == null)
                return String.Empty;
            string config_location = config.Location;
            string user = String.Empty;
            switch(type)
            {
                //user1
                case 1:
                    switch(key)
                    {
                        case WorktableTabKey.FullQuant:
                            user = FQUserColumns1FileName;
                            break;
                        case WorktableTabKey.SemiQuant:
                            user = SQUserColumns1FileName;
                            break;
                        case WorktableTabKey.IsotopeRatio:
                            user = IrUserColumns1FileName;
                            break;
                        default:
                            // In a release build the assert does nothing, user stays empty, and
                            // the method returns an empty string for an unknown tab.
                            Debug.Assert(false);
                            break;
                    }
                    break;
                //user2
                case 2:
                    switch (key)
                    {
                        case WorktableTabKey.FullQuant:
                            user = FQUserColumns2FileName;
                            break;
                        case WorktableTabKey.SemiQuant:
                            user = SQUserColumns2FileName;
                            break;
                        case WorktableTabKey.IsotopeRatio:
                            user = IrUserColumns2FileName;
                            break;
                        default:
                            Debug.Assert(false);
                            break;
                    }
                    break;
                //user3
                case 3:
                    switch (key)
                    {
                        case WorktableTabKey.FullQuant:
                            user = FQUserColumns3FileName;
                            break;
                        case WorktableTabKey.SemiQuant:
                            user = SQUserColumns3FileName;
                            break;
                        case WorktableTabKey.IsotopeRatio:
                            user = IrUserColumns3FileName;
                            break;
                        default:
                            Debug.Assert(false);
                            break;
                    }
                    break;
                //user4
                case 4:
                    switch (key)
                    {
                        case WorktableTabKey.FullQuant:
                            user = FQUserColumns4FileName;
                            break;
                        case WorktableTabKey.SemiQuant:
                            user = SQUserColumns4FileName;
                            break;
                        case WorktableTabKey.IsotopeRatio:
                            user = IrUserColumns4FileName;
                            break;
                        default:
                            Debug.Assert(false);
                            break;
                    }
                    break;
                default:
                    // An out-of-range type is handled the same way: an empty string in release
                    // builds.
                    Debug.Assert(false, String.Format("Unknown User Column Settings type"));
                    break;
            }
            // An empty result tells the caller that no file applies; Path.Combine is skipped so
            // the bare configuration folder is never returned.
            return String.IsNullOrEmpty(user) ? String.Empty : Path.Combine(config_location, user);
        }
        /// <summary>
        /// Any exception from ExcelExistChecker.Do is caught and gives an empty string. Otherwise
        /// the result is the file location of the interop assembly that defines Excel's Application
        /// type.
        /// </summary>
        public static string InteropExcelLocation
        {
            get
            {
                try
                {
                    ExcelExistChecker.Do();
                }
                catch
                {
                    return String.Empty;
                }
                return typeof(Application).Assembly.Location;
            }
        }

        /// <summary>
        /// Subfolder of the Excel installation path where the add-in file is expected.
        /// </summary>
        private const string ExcelAddinFolderName = "Library";
        private const string MHAddinFileName = "ZenveDex Reporting ICPMS.xlam";
        public static string MHExcelAddinFullName
        {
            get
            {
                // An empty install path gives an empty result before any combining is done.
                string mhInstalledPath = CommonUtilities.ExcelOffice12Path;
                if (String.IsNullOrEmpty(mhInstalledPath))
                {
                    return String.Empty;
                }

                // Combine path
                string fullName = Path.Combine(mhInstalledPath, ExcelAddinFolderName);
                // Example: "<ExcelOffice12Path>\Library\ZenveDex Reporting ICPMS.xlam". The file
                // itself is not checked for existence.
                fullName = Path.Combine(fullName, MHAddinFileName);

                // GetFullPath normalizes the combined path, for example resolving any ".."
                // segments in the install path.
                return (!String.IsNullOrEmpty(fullName)) ? Path.GetFullPath(fullName) : String.Empty;
            }
        }
    }
}
