using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using Obmezo.Utilities;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// CoreUtilities provides core Path utility functions specific to DA.
    /// </summary>
    public class CoreUtilities
    {
        #region constants

        /// <summary>
        /// The order of these two extensions is the order CpdDatabaseFileExtensions returns them
        /// in: ".csv" first, then ".mtl".
        /// </summary>
        private static string m_csvCpdDbExtension = ".csv";
        private static string m_metlinCpdDbExtension = ".mtl";
        private static string m_defaultCpdDbName = @"default.csv";

        //This is the default database Folder for the CPD database  - C:/zenvedex/databases - This path is from MH Common settings
        private static string m_databaseFolderName = @"databases";

        //What Folders to use for checking the default Scripts
        private static string m_MethodDirExtension = ".m";
        private static string m_DataDirExtension = ".d";
        private static string m_DaMethodPath = @"DaMethod";
        private static string m_CurrentExePath = string.Empty;
        private static string m_commonSettingsFile = @"\CommonAppSettings.xml";
        private static string m_scriptFolderName = @"Scripts";
        private static string m_windowLayoutFolderName = @"Layouts";
        private static string m_defaultDataFolderName = @"Data";
        private static string m_ReportFolderName = @"reports";

        #endregion

        /// <summary>
        /// Get Customer Home Path
        /// </summary>
        /// <returns></returns>
        public static string GetCustomerHomePath()
        {
            string rk = @"HKEY_LOCAL_MACHINE\SOFTWARE\Agilent\ZenveDex";
            // Registry.GetValue returns null when the key is missing and returns the "default"
            // marker when the key exists but has no CustomerHome value. Both cases fall through to
            // the executable-folder fallback below.
            string val = (string)Registry.GetValue(rk, "CustomerHome", "default");

            if (val == null || val == "default")
            {
                //make the assumption that running in Cd mode.. May break under some circumstances.
                val = Path.GetDirectoryName(Application.ExecutablePath).ToLower(CultureInfo.CurrentUICulture);
                if (val.EndsWith(@"\bin", StringComparison.Ordinal))
                {
                    // Removes the four characters of "\bin". For example, "c:\mh\workstation\bin"
                    // becomes "c:\mh\workstation".
                    val = val.Remove(val.Length - 4);
                }
            }

            //some time you get "C:\zenvedex\workstation\" in read. Should be "C:\zenvedex\workstation"
            if (val.EndsWith(Path.DirectorySeparatorChar.ToString(), System.StringComparison.Ordinal))
                val = val.Remove(val.Length - 1);

            // The returned home path never ends in a directory separator, so callers append one
            // separator and then a folder name.
            return val;
        }

        /// <summary>
        /// Get DA Default Data path
        /// </summary>
        /// <returns></returns>
        public static string GetDADefaultDataPath()
        {
            // For example, a home path of "C:\Home" gives "C:\Home\Data". The same pattern is used
            // by the other folder getters in this class.
            return (GetCustomerHomePath() + Path.DirectorySeparatorChar + m_defaultDataFolderName);
        }

        /// <summary>
        /// CpdDatabaseFileExtensions
        /// </summary>
        /// <returns></returns>
        public static List<string> CpdDatabaseFileExtensions()
        {
            // A new list is built on every call, so a caller may change the list it gets without
            // affecting later calls.
            List<string> exts = new List<string>();
            exts.Add(m_csvCpdDbExtension);
            exts.Add(m_metlinCpdDbExtension);
            return exts;
        }

        /// <summary>
        /// Default CPD database name
        /// </summary>
        /// <returns></returns>
        public static string DefaultCpdDatabaseName()
        {
            return m_defaultCpdDbName;
        }

        /// <summary>
        /// Cpd database path
        /// </summary>
        /// <returns></returns>
        public static string CpdDatabasePath()
        {
            return (GetCustomerHomePath() + Path.DirectorySeparatorChar + m_databaseFolderName);
        }

        /// <summary>
        /// Get ReportDestination Path
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultReportDestinationPath()
        {
            return (GetCustomerHomePath() + Path.DirectorySeparatorChar + m_ReportFolderName);
        }

        /// <summary>
        /// Get DA Script Directory Path
        /// </summary>
        /// <returns></returns>
        public static string GetDAScriptDirectoryPath()
        {
            return (GetCustomerHomePath() + Path.DirectorySeparatorChar + m_scriptFolderName);
        }



        /// <summary>
        /// Gets the path of the executing assembly, with the trailing backslash '\\' appended
        /// </summary>
        public static string CurrentExecutablePath
        {
            get
            {
                // The path is worked out on the first read only. Every later read returns the
                // cached string.
                if (string.IsNullOrEmpty(m_CurrentExePath))
                {
                    string path = System.AppDomain.CurrentDomain.BaseDirectory;

                    // The trailing backslash is added here so that callers can append a file name
                    // directly.
                    if (!path.EndsWith(@"\", StringComparison.Ordinal))
                    {
                        path += @"\";
                    }
                    m_CurrentExePath = path;
                }

                return m_CurrentExePath;
            }
        }

        /// <summary>
        /// Getter for .m extention
        /// </summary>
        public static string MethodDirExtension
        {
            get
            {
                return m_MethodDirExtension;
            }
        }
        /// <summary>
        /// Getter for .d extention
        /// </summary>
        public static string DataDirExtension
        {
            get
            {
                return m_DataDirExtension;
            }
        }

        /// <summary>
        /// Quick check for data file as method
        /// </summary>
        /// <param name="methodPath">Method directory path</param>
        /// <returns>True or false.</returns>
        public static bool IsDataDirMethod(string methodPath)
        {
            // Only the empty string is rejected here. Any other value goes on to the extension
            // checks below.
            if (methodPath == string.Empty)
            {
                throw new ArgumentException(Resources.Method_Path_Is_Empty);
            }

            // Check if there is a '.m' in the name:
            string pathToMethodExtension = BaseUtilities.StripPathToExtension(methodPath, m_MethodDirExtension);

            // A path with no ".m" part is not treated as a method path at all, so it throws
            // instead of returning false.
            if (pathToMethodExtension == string.Empty)
            {
                throw new ArgumentException(Resources.Invalid_Method_Path_Format);
            }

            string pathToDataExtension = BaseUtilities.StripPathToExtension(methodPath, m_DataDirExtension);

            // A path that holds both ".m" and ".d" is a method stored inside a data directory. For
            // example, "x.d\y.m" returns true.
            if (pathToDataExtension != string.Empty)
            {
                // The method contains '.d'
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get Method Directory Path
        /// </summary>
        /// <returns>The Method path</returns>
        public static string GetMethodDirectoryPath()
        {
            // For example, a home path of "C:\Home" gives "C:\Home\Methods".
            string homePath = GetCustomerHomePath();
            StringBuilder methodDirPath = new StringBuilder();
            methodDirPath.Append(homePath);
            methodDirPath.Append(Path.DirectorySeparatorChar);
            methodDirPath.Append(@"Methods");
            return methodDirPath.ToString();
        }

        /// <summary>
        /// Validates the method path or creates it when necessary
        /// </summary>
        /// <param name="methodPath">Method directory path</param>
        /// <param name="createIfNotFound">Whether or not to create the path it is not found</param>
        /// <returns>The validated or newly created path</returns>
        public static string ValidateOrCreateMethodPath(string methodPath, bool createIfNotFound)
        {
            // Only the empty string is rejected. The ".m" check below then rejects paths that are
            // not method folders.
            if (methodPath == string.Empty)
            {
                throw new ArgumentException(Resources.Method_Path_Is_Empty);
            }

            // Check if there is a '.m' in the name:
            string rootMethod = BaseUtilities.StripPathToExtension(methodPath, @".m");

            // A path with no ".m" part is refused before anything is created on disk.
            if (rootMethod == string.Empty)
            {
                throw new ArgumentException(Resources.Invalid_Method_Path_Format);
            }

            // If path doesn't exist
            if (!Directory.Exists(methodPath))
            {
                // Check if we should create it.
                if (createIfNotFound == true)
                {
                    // Directory.CreateDirectory also creates any missing parent folders of the
                    // method folder.
                    Directory.CreateDirectory(methodPath);
                }
                else
                {
                    // Not createable
                    throw new ArgumentException(Resources.Method_Path_Not_Found);
                }
            }

            // The path is returned exactly as passed in, without normalization.
            return methodPath;
        }

        /// <summary>
        /// Validates the Data Analysis method path, where Data Analysis method info is stored (i.e. Results Path, Integration Params, etc...).
        /// </summary>
        /// <param name="methodPath">Method directory path</param>
        /// <param name="createIfNotFound">Whether or not to create the path it is not found</param>
        /// <returns>The validated or newly created path</returns>
        public static string ValidateOrCreateDAMethodPath(string methodPath, bool createIfNotFound)
        {
            // First make sure that 'methodPath' is a valid path:
            ValidateOrCreateMethodPath(methodPath, createIfNotFound);

            // The DA subfolder sits directly inside the method folder. For example, "m1.m" becomes
            // "m1.m\DaMethod".
            StringBuilder daMethodPath = new StringBuilder();
            daMethodPath.Append(methodPath);
            daMethodPath.Append(Path.DirectorySeparatorChar);
            daMethodPath.Append(m_DaMethodPath);

            string daFullMethodPath = daMethodPath.ToString();

            // The method folder has already been validated or created at this point. When creation
            // is allowed, only the DA subfolder can still be missing.
            if (!Directory.Exists(daFullMethodPath))
            {
                if (createIfNotFound == true)
                {
                    Directory.CreateDirectory(daFullMethodPath);
                }
                else
                {
                    throw new ArgumentException(Resources.Invalid_Method_Path_For_DAMethod_Dir);
                }
            }

            return daFullMethodPath;
        }

        /// <summary>
        /// Retreives if the method exists
        /// </summary>
        /// <param name="methodPath">Method directory path</param>
        /// <returns>bool</returns>
        public static bool DoesAcqMethodExists(string methodPath)
        {
            // An acquisition method is taken to exist when its folder contains an "info.xml" file.
            // The folder alone is not enough.
            StringBuilder info = new StringBuilder();
            info.Append(methodPath);
            info.Append(Path.DirectorySeparatorChar);
            info.Append(@"info.xml");
            return File.Exists(info.ToString());
        }

        /// <summary>
        /// Creats a copy of the DA method
        /// </summary>
        /// <param name="sourceMethodPath">The source method path to copy</param>
        /// <param name="destinationMethodPath">The destination method path to create</param>
        public static void CopyMethod(string sourceMethodPath, string destinationMethodPath)
        {
            // Only an exact string match is treated as "same". In that case nothing is copied,
            // which keeps a folder from being copied onto itself.
            if (sourceMethodPath == destinationMethodPath)
            {
                return;
            }
            // The copy always overwrites files of the same name that already exist in the
            // destination.
            xDirectory.Copy(sourceMethodPath, destinationMethodPath, true);
        }

        /// <summary>
        /// Retrieves the Method DA paths when dealing with an Acq Data directory
        /// </summary>
        /// <param name="dataDirectoryPath">The path of data directory</param>
        /// <returns>List of strings containing</returns>
        public static List<string> GetAcqDataDAMethodPaths(string dataDirectoryPath)
        {
            List<string> acqDataDAMethodPaths = new List<string>();
            // The empty string is reported as an ArgumentNullException, so callers that catch that
            // type also catch the empty case.
            if (string.Empty == dataDirectoryPath)
            {
                // operation failed on invalid argument
                throw new ArgumentNullException("Data path");
            }
            // check if 'Data Path' is a valid path mapped
            if (false == System.IO.Directory.Exists(dataDirectoryPath))
            {
                throw new ArgumentException("Data path does not exists.");
            }

            // MethodDA path
            StringBuilder reprocessingPath = new StringBuilder(dataDirectoryPath);
            // The four entries are always returned in this order. For "D:\s.d" they are
            // "D:\s.d\Reprocessing\MethodDA", "D:\s.d\Reprocessing\", "D:\s.d\AcqData\MethodDA"
            // and "D:\s.d\AcqData\".
            reprocessingPath.Append(System.IO.Path.DirectorySeparatorChar);
            reprocessingPath.Append(@"Reprocessing");
            reprocessingPath.Append(System.IO.Path.DirectorySeparatorChar);

            StringBuilder methodDaPath = new StringBuilder();
            methodDaPath.Append(reprocessingPath);
            methodDaPath.Append(@"MethodDA");

            string modelDaPathString = methodDaPath.ToString();
            acqDataDAMethodPaths.Add(modelDaPathString); // first path in the list

            // This reuses the Reprocessing builder itself. Nothing is appended to it after this
            // point, so the second entry keeps its trailing separator.
            methodDaPath = reprocessingPath;
            modelDaPathString = methodDaPath.ToString();
            acqDataDAMethodPaths.Add(modelDaPathString); // second path in the list

            // Now, bring up paths of the 'AcqData' i.e. the path outside the 'method.m'
            StringBuilder acqDataPath = new StringBuilder(dataDirectoryPath);
            acqDataPath.Append(System.IO.Path.DirectorySeparatorChar);
            acqDataPath.Append(@"AcqData");
            acqDataPath.Append(System.IO.Path.DirectorySeparatorChar);

            methodDaPath = new StringBuilder();
            methodDaPath.Append(acqDataPath);
            methodDaPath.Append(@"MethodDA");

            string methodDaPathString = methodDaPath.ToString();
            acqDataDAMethodPaths.Add(methodDaPathString); // third path in the list

            // As with the second entry, the AcqData builder is reused and its trailing separator
            // is kept in the fourth entry.
            methodDaPath = acqDataPath;
            methodDaPathString = methodDaPath.ToString();
            acqDataDAMethodPaths.Add(methodDaPathString); // fourth path in the list

            return acqDataDAMethodPaths;
        }

        /// <summary>
        /// Gets the Total path from the 'workstation\settings' to where
        /// the save user settings listbox settings.       
        /// </summary>
        /// <returns></returns>
        public static string GetCommonAppSettingsFilePath()
        {
            // The settings folder is keyed by this assembly's name and full four-part version, so
            // each version reads and writes its own settings file.
            string assemblyname = Assembly.GetExecutingAssembly().GetName().Name;
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            StringBuilder fullSettingsPath = new StringBuilder(GetUserSettingsSubDirForAssembly(assemblyname, version));

            fullSettingsPath.Append(m_commonSettingsFile);
            return fullSettingsPath.ToString();
        }

        /// <summary>
        /// Constructs a sub directory in workstation\settings\company name\assemblyname\version.
        /// This is used to store all user specific values for the assembly.
        /// </summary>
        /// <param name="assemblyName">Assembly name</param>
        /// <param name="assemblyVersion">Assembly version</param>
        /// <returns>Directory path.</returns>
        public static string GetUserSettingsSubDirForAssembly(string assemblyName, string assemblyVersion)
        {
            // Spaces in the company name are replaced with underscores for the new folder name.
            // The UserAppDataPath lookups below still search for the unchanged company name.
            string companyName = GetCompanyDirectoryName();

            // gets the path in user/appdata path in windows folder.
            string strWinDirSubPath = Application.UserAppDataPath;
            string strOldPath;

            // Cleans up settings from previous versions of the software.            
            if (Directory.Exists(strWinDirSubPath) && !string.Equals(Application.CompanyName, companyName, StringComparison.Ordinal))
            {
                // Deletes the sub folder in user/appdata folder corresponding to previous versions of the software.
                strOldPath = strWinDirSubPath.Substring(0, strWinDirSubPath.IndexOf(Application.CompanyName, StringComparison.Ordinal) + Application.CompanyName.Length);

                // Everything under UserAppDataPath up to and including the company segment is
                // deleted. For example, "C:\U\AppData\Roaming\Co\P\1.0" deletes
                // "C:\U\AppData\Roaming\Co".
                try
                {
                    Directory.Delete(strOldPath, true);
                }
                // This operation won't be successful when the process no longer exists or
                // there are already too many processes in the queue.  Don't report an exception.
                catch (Exception theException)
                {
                    // A failed delete is only traced. Settings lookup goes on as normal.
                    System.Diagnostics.Trace.WriteLine("Deleting : " + strOldPath + " FAILED with exception : " + theException.Message);
                }
            }

            // Direct the user settings path to 'Local Settings' under 'Documents and Settings' folder of the respective users.
            StringBuilder strPath = new StringBuilder(strWinDirSubPath.Substring(0, strWinDirSubPath.IndexOf(Application.CompanyName, StringComparison.Ordinal)));
            strPath.Append(@"\" + companyName + @"\" + assemblyName + @"\" + assemblyVersion);

            if (!(Directory.Exists(strPath.ToString())))
            {
                // The folder is created on demand, so callers can write into the returned path
                // right away.
                Directory.CreateDirectory(strPath.ToString());
            }
            return strPath.ToString();
        }

        /// <summary>
        /// Returns the name of top level directory name , where the user setttings should be stored. 
        /// It replaces the gives space in company name with underscore.
        /// </summary>
        /// <returns>Directory path.</returns>
        private static string GetCompanyDirectoryName()
        {
            // For example, "My Co" becomes "My_Co".
            return Application.CompanyName.Replace(' ', '_');
        }

        /// <summary>
        /// Parses and abbreviates the list of file names
        /// We have three steps:
        /// 1) Checking for files with the same name, using 1 level parent dir name
        /// 2) Checking for files with the same name, using 2 levels parent directories names
        /// 3) Checking for files with the same name and same 2 level directory name. 
        ///    For this case, we need to take driver letters into consideration.
        ///    i.   If the drivers have same letters, we need to include at most 2 levels of parent directories' names
        ///    ii.  otherwise, we need to include both drivers' names and at most 1 level of parent directory's name.
        /// </summary>
        /// <param name="fullFileNames">the path list of files, to parse and return</param>
        public static void GetAbbreviatedFilesNames(string[] fullFileNames)
        {
            // A null or empty array is left as it is, and the method returns without error.
            if (fullFileNames == null || fullFileNames.Length == 0)
            {
                return;
            }
            int iFileCount = fullFileNames.Length;

            // the same name list
            Dictionary<string, bool> dictByFileName = new Dictionary<string, bool>();

            // add all files to the list
            for (int i = 0; i < iFileCount; i++)
            {
                // Dictionary.Add throws when the same full path occurs twice in the input.
                dictByFileName.Add(fullFileNames[i], false);
            }

            // get the file name post pended with previous folder name
            System.Collections.ArrayList sameFileNameCollection = null;
            bool bHasSameFilesByFileName = true;
            string currentFileName = string.Empty;
            string currentBasefileName = string.Empty;
            string filename = string.Empty;
            string basefilename = string.Empty;
            for (int i = 0; i < iFileCount; i++)
            {
                bHasSameFilesByFileName = true;
                currentFileName = fullFileNames[i];
                // Paths already grouped with an earlier file are marked true here and are skipped
                // as group leaders.
                if (dictByFileName.ContainsKey(currentFileName) && dictByFileName[currentFileName] == false)
                {
                    currentBasefileName = Path.GetFileName(currentFileName);
                    for (int j = i + 1; j < iFileCount; j++)
                    {
                        filename = fullFileNames[j];
                        if (dictByFileName.ContainsKey(filename) && dictByFileName[filename] == false)
                        {
                            basefilename = Path.GetFileName(filename);
                            // File names are compared case-sensitively, so "A.csv" and "a.csv" are
                            // not grouped.
                            if (string.Compare(currentBasefileName, basefilename, false, CultureInfo.CurrentUICulture) == 0)
                            {
                                if (bHasSameFilesByFileName)
                                {
                                    bHasSameFilesByFileName = false;
                                    sameFileNameCollection = new System.Collections.ArrayList();
                                    sameFileNameCollection.Add(fullFileNames[i]);
                                }
                                sameFileNameCollection.Add(fullFileNames[j]);
                                // Later members of the group are marked now. The outer loop then
                                // never handles them on their own, because the group is
                                // abbreviated as a whole.
                                dictByFileName[filename] = true;
                            }
                        }
                    }

                    dictByFileName[currentFileName] = true;

                    if (bHasSameFilesByFileName) // processed this file - no more same file, change the file name
                    {
                        // A file name that no other path shares is shown as the bare name. For
                        // example, "C:\a\b\x.csv" becomes "x.csv".
                        fullFileNames[i] = Path.GetFileName(fullFileNames[i]);
                    }
                    else // same file exists - 
                    {
                        // process the arra with same files
                        string[] sameNamesList = (string[])sameFileNameCollection.ToArray(typeof(string));

                        // Every path that shares this file name is rewritten in place inside
                        // fullFileNames.
                        AbbreviateSameFileNames(sameNamesList, fullFileNames);
                    }
                }
            }
        }

        /// <summary>
        /// Parses and abbreviates the list of file names : checking for files with the same name and same 2 level directory name. 
        /// For this case, we need to take driver letters into consideration.
        /// i.   If the drivers have same letters, we need to include at most 2 levels of parent directories' names
        /// ii.  otherwise, we need to include both drivers' names and at most 1 level of parent directory's name.
        /// </summary>
        /// <param name="sameNamesList">the list of files with the same file name</param>
        /// <param name="fullFileNames">the list of file pathes, to replace with the abbreviated ones</param>
        private static void AbbreviateSameFileNames(string[] sameNamesList, string[] fullFileNames)
        {
            int iFileCount = sameNamesList.Length;

            // Paths are split on backslash only. A path written with forward slashes stays a
            // single segment.
            char[] seperators = { '\\' };

            // build up the processing information
            // <fullfileanme>, <array of 1 level parent folder names, array of 2 level File Names>
            // eg. <"f:\dir1\dir2\file.csv>", <array of [f:][dir1][dir2][file.csv], array of [2][dir2][file.csv]>
            Dictionary<string, string[]> processInfo = new Dictionary<string, string[]>();
            Dictionary<string, bool> processedNames = new Dictionary<string, bool>();
            bool bSameDriveLetter = false;
            bool bSameFolder = false;
            string sameDriver = string.Empty;
            System.Collections.ArrayList sameDriverCollection = null;

            // initialize processInfo
            for (int i = 0; i < iFileCount; i++)
            {
                string[] aryPathes = sameNamesList[i].Split(seperators);
                processInfo.Add(sameNamesList[i], aryPathes);
                processedNames.Add(sameNamesList[i], false);

                if (i == 0)
                {
                    // The first segment, which is the drive such as "f:", of the first path is the
                    // reference for the check below.
                    sameDriver = aryPathes[0];
                }
                else
                {
                    // check if has same driver letter
                    if (aryPathes[0] != sameDriver)
                    {
                        // This flag becomes true as soon as any path's first segment differs from
                        // the first path's, compared case-sensitively. It is passed on as
                        // bUseDriveLetter.
                        bSameDriveLetter = true;
                    }
                }
            }


            string nameFile = string.Empty;
            string nameToCompare = string.Empty;
            string nameFolder = string.Empty;
            int aryLen = 0;

            // 1st: sort by file name
            // 2nd: sort by 1 level path
            // invariant: processed file name will be set and will not be included in nexted nested loops

            // use file name as primary key. 
            // if file name is same, use the parent folder names as the sort key
            for (int i = 0; i < iFileCount; i++)
            {
                bSameFolder = false;
                nameFile = sameNamesList[i];
                if (!(processedNames[nameFile]))
                {
                    // Within a same-name group, paths are grouped again by their first segment,
                    // compared case-insensitively.
                    nameFolder = processInfo[nameFile][0];
                    for (int j = i + 1; j < iFileCount; j++)
                    {
                        nameToCompare = sameNamesList[j];
                        if (processedNames.ContainsKey(nameToCompare) && processedNames[nameToCompare] == false)
                        {
                            string currentItem = processInfo[nameToCompare][0];
                            if (string.Compare(nameFolder, currentItem, true, CultureInfo.CurrentUICulture) == 0)
                            {
                                if (!bSameFolder)
                                {
                                    bSameFolder = true;
                                    sameDriverCollection = new System.Collections.ArrayList();
                                    sameDriverCollection.Add(nameFile); // add driver letter.
                                }
                                sameDriverCollection.Add(nameToCompare);
                                processedNames[nameToCompare] = true; // means the file names twice in the array;
                            }
                        }
                    }


                    // Marking the leader as done keeps it from starting another group later in the
                    // loop.
                    processedNames[nameFile] = true; // mark all the processed as true

                    // if no more processing needed, replace the name in array
                    if (!bSameFolder)
                    {
                        StringBuilder filename = new StringBuilder();
                        string[] nameFrag = processInfo[nameFile];
                        aryLen = nameFrag.Length;

                        // For example, a two-segment path "f:\x.csv" stays "f:\x.csv", and
                        // "f:\a\b\x.csv" becomes "f:...x.csv".
                        filename.Append(nameFrag[0]);
                        if (aryLen == 2)
                        {
                            filename.Append(@"\");
                        }
                        else
                        {
                            filename.Append(@"...");
                        }
                        filename.Append(nameFrag[aryLen - 1]);

                        // replace the return value
                        for (int j = 0; j < fullFileNames.Length; j++)
                        {
                            // Only the first matching entry is replaced, so a duplicate full path
                            // could be rewritten only once.
                            if (string.Compare(nameFile, fullFileNames[j], false, CultureInfo.CurrentUICulture) == 0)
                            {
                                fullFileNames[j] = filename.ToString();
                                break;
                            }
                        }
                    }
                    else // process the 'sameDriverCollection'
                    {
                        string[] sameDriverNames = (string[])sameDriverCollection.ToArray(typeof(string));
                        // Paths that share both the file name and the first segment are handled by
                        // the parent-folder pass.
                        processSameDriveSameName(sameDriverNames, fullFileNames, bSameDriveLetter);
                    }
                }
            }
        }

        /// <summary>
        /// Parses and abbreviates the list of file names : Handles file names with the same drive and same 2 level directory name.
        /// We need to take driver letters into consideration.
        /// i.   If the drivers have same letters, we need to include at most 2 levels of parent directories' names
        /// ii.  otherwise, we need to include both drivers' names and at most 1 level of parent directory's name.
        /// </summary>
        /// <param name="sameDriveNames">the list of files with the same file name and 2 level of parent directories</param>
        /// <param name="fullFileNames">the list of file pathes, to replace with the abbreviated ones</param>
        /// <param name="bUseDriveLetter">Indicates whether we should use drive letters or not</param>
        private static void processSameDriveSameName(string[] sameDriveNames, string[] fullFileNames, bool bUseDriveLetter)
        {
            int iFileCount = sameDriveNames.Length;

            char[] seperators = { '\\' };

            // build up the processing information
            // <fullfileanme>, <array of 1 level parent folder names, array of 2 level File Names>
            // eg. <"f:\dir1\dir2\file.csv>", <array of [f:][dir1][dir2][file.csv], array of [2][dir2][file.csv]>
            Dictionary<string, string[]> processInfo = new Dictionary<string, string[]>();
            Dictionary<string, bool> processedNames = new Dictionary<string, bool>();

            // initialize processInfo
            for (int i = 0; i < iFileCount; i++)
            {
                // Each path is split into segments the same way as in AbbreviateSameFileNames.
                string[] aryPathes = sameDriveNames[i].Split(seperators);
                processInfo.Add(sameDriveNames[i], aryPathes);
                processedNames.Add(sameDriveNames[i], false);
            }

            // 1st: sort by 2 level path
            // invariant: processed file name will be set and will not be included in nexted nested loops

            bool bSameLevelTwoFolderName = false;
            string nameFromList = string.Empty;
            string nameToCompare = string.Empty;
            int aryLen = 0;

            // given the parent folder names parts and the file name, 
            for (int i = 0; i < iFileCount; i++)
            {
                bSameLevelTwoFolderName = false;
                nameFromList = sameDriveNames[i];
                if (!processedNames[nameFromList])
                {
                    string[] nameFragList = processInfo[nameFromList];
                    aryLen = nameFragList.Length;
                    for (int j = i + 1; j < iFileCount; j++)
                    {
                        nameToCompare = sameDriveNames[j];
                        if (processedNames.ContainsKey(nameToCompare) && processedNames[nameToCompare] == false)
                        {
                            string[] nameFrag = processInfo[nameToCompare];
                            int iLevel2 = nameFrag.Length;
                            // The parent folder is the second-to-last segment. It is compared
                            // case-sensitively.
                            if (string.Compare(nameFragList[aryLen - 2], nameFrag[iLevel2 - 2], false, CultureInfo.CurrentUICulture) == 0)
                            {
                                bSameLevelTwoFolderName = true;
                                // A later path with the same parent folder is marked processed
                                // here but is not rewritten in this method, so it keeps its full
                                // path.
                                processedNames[nameToCompare] = true;
                            }
                        }
                    }

                    // if no more processing needed, replace the name in array
                    if (!bSameLevelTwoFolderName)
                    {
                        StringBuilder filename = new StringBuilder();
                        filename.Append(nameFragList[0]);
                        // Paths with more than two segments show drive, "...", parent and name.
                        // For example, "f:\a\b\x.csv" becomes "f:...b\x.csv".
                        if (aryLen != 2)
                        {
                            filename.Append(@"...");
                            filename.Append(nameFragList[aryLen - 2]);
                        }
                        filename.Append(@"\");
                        filename.Append(nameFragList[aryLen - 1]);

                        // replace the return value
                        for (int j = 0; j < fullFileNames.Length; j++)
                        {
                            if (string.Compare(nameFromList, fullFileNames[j], false, CultureInfo.CurrentUICulture) == 0)
                            {
                                fullFileNames[j] = filename.ToString();
                                break;
                            }
                        }
                    }
                    // The leader is marked only after the replacement, whether or not it had a
                    // matching parent.
                    processedNames[nameFromList] = true;
                }
            }
        }

        /// <summary>
        /// Determines whether all the files have the same drive letters
        /// </summary>
        /// <param name="processInfo">The files information</param>
        /// <param name="fullFileNames">The paths of the full file names</param>
        /// <returns>true or false</returns>
        private static bool IsSameDriveLetter(Dictionary<string, string[]> processInfo, string[] fullFileNames)
        {
            bool bSameDriveLetter = true;
            string sameDriver = null;
            string[] nameFrag = null;
            for (int i = 0; i < fullFileNames.Length; i++)
            {
                // Every entry of fullFileNames must be a key in processInfo. Otherwise the indexer
                // throws KeyNotFoundException.
                nameFrag = processInfo[fullFileNames[i]];

                if (i == 0)
                {
                    sameDriver = nameFrag[0];
                }
                else
                {
                    // Drive segments are compared case-insensitively. The method returns false at
                    // the first mismatch.
                    if (string.Compare(sameDriver, nameFrag[0], true, CultureInfo.CurrentUICulture) != 0)
                    {
                        bSameDriveLetter = false;
                        break;
                    }
                }
            }


            return bSameDriveLetter;
        }

        /// <summary>
        /// Retreives the file names given the full path string
        /// </summary>
        /// <param name="fullFileNames">Array of full file names</param>
        /// <returns>Array of files names</returns>
        private static string[] GetFileNames(string[] fullFileNames)
        {
            // input checks
            if (fullFileNames == null)
            {
                // A null array raises NullReferenceException rather than ArgumentNullException.
                throw new System.NullReferenceException("Invalid Args!");
            }

            int iFileCount = fullFileNames.Length;

            string[] fileNames = new string[iFileCount];
            for (int i = 0; i < fullFileNames.Length; ++i)
            {
                // Path.GetFileName returns null for a null element and returns the whole string
                // when the element has no separator.
                fileNames[i] = System.IO.Path.GetFileName(fullFileNames[i]);
            }

            // return
            return fileNames;
        }

        /// <summary>
        /// Returns the path where the window layouts should be saved.
        /// </summary>
        /// <returns>Directory path.</returns>
        public static string GetWindowLayoutPath()
        {
            return (GetCustomerHomePath() + Path.DirectorySeparatorChar + m_windowLayoutFolderName);
        }

        /// <summary>
        /// Gets and returns the Special Test Flags string entered in the registry at - 
        /// HKEY_LOCAL_MACHINE\SOFTWARE\Agilent\ZenveDex\Workstation\Qual - Specialtest Flags
        /// </summary>
        /// <returns>Directory path.</returns>
        public static string GetSpecialTestFlags()
        {
            string rk = @"HKEY_LOCAL_MACHINE\SOFTWARE\Agilent\ZenveDex\Workstation\Qual";
            // A missing key or value gives null or "default". Both are reported as an empty flags
            // string.
            string val = (string)Registry.GetValue(rk, "SpecialTestFlags", "default");

            if (val == null || val == "default")
            {
                val = string.Empty;
            }

            return val;
        }

        /// <summary>
        /// This method is to check path valididy and return its normalized full path.
        /// </summary>
        /// <param name="pathString">The original path string.</param>
        /// <param name="fullPath">the normalized path.</param>
        /// <returns>
        /// True for valid path.
        /// False for invalid path.
        /// For two cases path string cannot pass, look at detail cases for the reasons;
        /// </returns>
        /// <remarks>
        /// Path valid case:
        /// "C:\test\Qualdata.xml"  --->  path with drive
        /// "test\Qualdata.xml"     --->  path with directory information
        /// "..\..\Qualdata.xml"    --->  path with file extension
        /// "Qualdata.xml"          --->  file name without other path infomation
        /// 
        /// Path invalid case:
        ///  @"/test/Qualdata.xml" ---> the difference between this path and valid path is
        ///                             each separator "\" is replaced up by "/".
        ///                             path must like 
        ///                                t1\t2\t3 ... or 
        ///                                \\t1\t2\t3 
        ///                              instead of 
        ///                                t1/t2/t3 ... or
        ///                                //t1/t2/t3
        ///  
        ///  "test\\\Qualdata.xml"  ---> the difference between this path and valid path is:
        ///                              each input separator "\" has been replaced up by "\\"
        ///                              Continuous more than three "\" is not allowed
        ///  
        /// 
        /// For none-DA-project user, return the full path means to normalize path string. Like:
        /// case 1:
        ///    input path =  "C:\test\qualdata.xml"
        ///    return full path =  "C:/test/qualdata.xml"
        ///    
        /// case 2:
        ///    input path =  "\test\qualdata.xml"
        ///    return full path =  "C:/test/qualdata.xml"  ---> if user is currently in C drive.
        ///                                                     and your path without drive in the beginning
        ///                                                     will auto fill drive as your current drive
        ///    
        /// case 3:
        ///    input path =  "qualdata.xml"
        ///    return full path = "F:/temp/qualdata.xml"   ---> if user is currently in F:/temp folder,
        ///                                                     and your path containing no directory
        ///                                                     will auto file directory as your current folder.
        /// </remarks>
        public static bool ValidatePath(string pathString, out string fullPath)
        {
            bool result = true;
            fullPath = pathString;
            bool bNeedConvert = true;
            try
            {
                // Any doubled separator, such as "\\" or "//", makes the path invalid. This
                // includes UNC-style prefixes.
                if (pathString.Contains(@"\\") || pathString.Contains("//"))
                {
                    result = false;
                }
                else if (pathString.Contains("/"))
                {
                    // A single forward slash anywhere also makes the path invalid.
                    result = false;
                }
                else
                {
                    // A path that starts with a separator has no drive and is rejected. An empty
                    // string throws here instead and is turned into false by the catch block
                    // below.
                    if (pathString[0].Equals(Path.DirectorySeparatorChar))
                    {
                        result = false;
                    }
                    else if (pathString.Length >= 3)
                    {
                        // This rejects drive-relative forms such as "C:x.xml", where a known drive
                        // letter is not followed by a separator.
                        string[] drives = Directory.GetLogicalDrives();
                        foreach (string drive in drives)
                        {
                            if (string.Compare(pathString.Substring(0, 2), drive.Substring(0, 2), true, CultureInfo.CurrentUICulture) == 0
                                && pathString[2] != Path.DirectorySeparatorChar)
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }

                if (result == true)
                {
                    // A path with no drive or root is converted to a full path below.
                    if (!Path.IsPathRooted(pathString))
                    {
                        bNeedConvert = true;
                    }
                    else
                    {
                        // The ".." test is already covered by the "." test. When there is no dot
                        // at all, fullPath stays the input text.
                        if (!pathString.Contains(".") && !pathString.Contains(".."))
                        {
                            //just normalize path string without convert to full path
                            bNeedConvert = false;
                        }
                    }
                }

                if (result == true)
                {
                    if (bNeedConvert)
                    {
                        //convert relative path to a full path.
                        fullPath = Path.GetFullPath(pathString);
                    }
                }
            }
            catch
            {
                // Any exception, including one from an empty string or from GetFullPath, reports
                // the path as invalid. In that case fullPath holds the input.
                result = false;
            }

            return result;
        }


        /// method to convert string to Type
        public static Type GetTypeInfo(string psTypeName)
        {
            bool bFound = false;
            Type tyType = null;
            Assembly[] asmAssemblies;

            // Let us first search in the List for the TypeInfo & if found return the value
            tyType = SearchTypeInfoInList(psTypeName);

            // The cache is checked first, so a name that has been found once is never searched for
            // again.
            if (tyType == null)
            {
                // Now try to search for the Type in the various Assemblies currently running in
                // the Current AppDomain
                asmAssemblies = System.AppDomain.CurrentDomain.GetAssemblies();
                // Assemblies are searched in the order the AppDomain returns them, and the first
                // one that defines the name wins.
                foreach (Assembly asmAssembly in asmAssemblies)
                {
                    // Iterating thru various assemblies and searching through them
                    // for the TypeInfo
                    tyType = asmAssembly.GetType(psTypeName);

                    if (tyType != null)
                    {
                        // Found the Type so exit out of loop
                        bFound = true;
                        break;
                    }
                }
                // if TypeInfo was found then add this entry to the List directly
                if (bFound)
                {
                    // Only names that were found are cached. A name that is not found is searched
                    // for again on every call.
                    StoreTypeInfoInList(psTypeName, ref tyType);
                }
            }

            if (tyType != null)
            {
                return tyType;
            }
            else
            {
                // A name that cannot be resolved always throws TypeLoadException rather than
                // returning null.
                throw new TypeLoadException();
            }
        }

        // to store the TypeInfo to List, to be used later
        private static void StoreTypeInfoInList(string psTypeName, ref Type objType)
        {
            // The cache dictionary is created lazily on the first store.
            if (m_TypeInfoList == null)
            {
                m_TypeInfoList = new Dictionary<string, Type>();
            }

            // The first Type stored for a name is kept. Later stores for the same name are
            // ignored.
            if (!(m_TypeInfoList.ContainsKey(psTypeName)))
            {
                m_TypeInfoList.Add(psTypeName, objType);
            }
        }

        // to search the List for the Type value
        private static Type SearchTypeInfoInList(string psTypeName)
        {
            // if dictionary is not created return null
            if (m_TypeInfoList == null)
            {
                return null;
            }

            if (m_TypeInfoList.ContainsKey(psTypeName))
            {
                return m_TypeInfoList[psTypeName];
            }
            else
            {
                return null;
            }
        }

        private static Dictionary<string, Type> m_TypeInfoList = null;

        private static char COMMA = ',';
        private static char DOUBLE_QUOTE = '"';

        /// <summary>
        /// Return an array with CSV tokens
        /// The tokens's values are never null (not C# standard) 
        /// Tokens could be empty though (i.e. token.length==0)
        /// </summary>
        /// <param name="s"> the Csv line read from file</param>
        /// <returns>an string array</returns>
        public static string[] ParseCsvString(string s)
        {
            string[] aTokens = null; // return value

            // With no quotes, the line is a plain comma split. Every token is trimmed, and "a,,b,"
            // gives "a", "", "b", "".
            if (s.IndexOf(DOUBLE_QUOTE) == -1) // simple case
            {
                aTokens = s.Split(COMMA);
                Trim(aTokens);
            }
            else
            {
                int iPos = 0;
                List<string> list = new List<string>();
                while (iPos < s.Length)
                {
                    int iPosComma = s.IndexOf(COMMA, iPos);
                    int iPosQuote = s.IndexOf(DOUBLE_QUOTE, iPos);
                    // The two positions can only be equal when both are -1. The rest of the line
                    // is then one token, added without trimming.
                    if (iPosComma == iPosQuote) // empty token
                    {
                        // add empty token - no use with comparing string.Length!
                        list.Add(s.Substring(iPos));
                        iPos += s.Substring(iPos).Length;
                    }
                    else if (iPosComma == -1) // hence iPosQuote != -1 - last token started with ending 'Quote'
                    {
                        int iPosEndQuote = -1;
                        iPosEndQuote = s.IndexOf(DOUBLE_QUOTE, iPosQuote + 1);
                        if (iPosEndQuote == -1) // no End Quote for the last token!
                        {
                            throw new System.IO.InvalidDataException("The input string is not valid - an ending double quote is missing \n" + s);
                        }
                        // The text between this quote and the next quote is taken verbatim, with
                        // commas and spaces kept. A doubled quote inside a field ends the token at
                        // its first quote.
                        string token = s.Substring(iPosQuote + 1, iPosEndQuote - iPosQuote - 1);
                        list.Add(token);

                        // Any text between the closing quote and the next comma is dropped.
                        int iPosNextComma = s.IndexOf(COMMA, iPosEndQuote + 1);
                        if (iPosNextComma == -1) // no next token
                        {
                            iPos = iPosEndQuote + 1;
                        }
                        else // position should be at next comma
                        {
                            iPos = iPosNextComma + 1;
                        }
                    }
                    else if (iPosQuote == -1) // hence iPosComma != -1 - no 'Quotes' for the last token
                    {
                        // With no quotes left, the remaining text is split and trimmed like the
                        // simple case. A trailing comma still gives a final empty token.
                        string token = s.Substring(iPos);
                        string[] multiTokens = token.Split(COMMA);
                        Trim(multiTokens);
                        list.AddRange(multiTokens);
                        iPos += token.Length;
                    }
                    else if (iPosComma < iPosQuote) // no appostropes at the next token
                    {
                        // A token before a later quoted field is kept untrimmed. For example, "a,
                        // \"b,c\" ,d" gives "a", "b,c", "d".
                        list.Add(s.Substring(iPos, iPosComma - iPos));
                        iPos = iPosComma + 1;
                    }
                    else // Quotes according to RFC 4180
                    {
                        // Any text between the previous comma and the opening quote, such as a
                        // space, is dropped.
                        int iPosEndQuote = -1;
                        iPosEndQuote = s.IndexOf(DOUBLE_QUOTE, iPosQuote + 1);
                        if (iPosEndQuote == -1) // no End Quote for the last token!
                        {
                            throw new System.IO.InvalidDataException("The input string is not valid - an ending double quote is missing \n" + s);
                        }
                        string token = s.Substring(iPosQuote + 1, iPosEndQuote - iPosQuote - 1);
                        list.Add(token);

                        int iPosNextComma = s.IndexOf(COMMA, iPosEndQuote + 1);
                        if (iPosNextComma == -1) // no next token
                        {
                            // When a quoted field is the last one on the line, the loop ends
                            // without adding an empty token, even after a trailing comma.
                            iPos = iPosEndQuote + 1;
                        }
                        else // position should be at next comma
                        {
                            iPos = iPosNextComma + 1;
                        }
                    }
                }

                aTokens = new string[list.Count];
                list.CopyTo(aTokens);
            }

            return aTokens;
        }

        ///<summary>
        /// Trim all members in the string array
        /// Please note: trailing and leading spaces are not part of Csv's standard.
        /// Trim the array would remove trailing and leading spaces.
        /// </summary>
        private static void Trim(string[] colArr)
        {
            // Every element must be non-null, because Trim is called on each one.
            for (int i = 0; i < colArr.GetLength(0); i++)
            {
                colArr[i] = colArr[i].Trim();
            }
        }

        /// <summary>
        /// XmlReader to read/parse DA files.
        /// </summary>
        /// <param name="stream">The input stream.</param>
        /// <param name="conformance">The conformance used.</param>
        /// <returns>The reader.</returns>
        public static XmlReader XmlStreamReader(Stream stream, ConformanceLevel conformance)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // The reader always uses Fragment conformance, which accepts input with several
            // top-level elements.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.IgnoreWhitespace = true;
            string baseURI = "";
            // With a null resolver, external DTDs and entities are never fetched while reading.
            settings.XmlResolver = null;
            return XmlReader.Create(stream, settings, baseURI);
        }

        /// <summary>
        /// Defines some common settings for the XmlWriter to use thoughout the DA files.
        /// </summary>
        /// <param name="stream">The stream to write to.</param>
        /// <param name="omitXmlDeclaration">Whether or not to omit the XmlDeclaration (some places need this to be omitted).</param>
        /// <returns>The XmlWriter.</returns>
        public static XmlWriter XmlStreamWriter(Stream stream, bool omitXmlDeclaration)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            // Output is indented four spaces per level, so files written with these settings share
            // one layout.
            settings.IndentChars = "    ";
            settings.OmitXmlDeclaration = omitXmlDeclaration;
            settings.Indent = true;
            return XmlWriter.Create(stream, settings);
        }

        /// <summary>
        /// Converts a UTF8 encoded string into a stream.
        /// </summary>
        /// <param name="source">The string to convert.</param>
        /// <returns>The generated stream.</returns>
        public static MemoryStream StringToStream(string source)
        {
            char[] utfchars = source.ToCharArray();
            // The bytes are UTF-8 with no byte-order mark, and the returned stream is positioned
            // at 0.
            byte[] bytes = Encoding.UTF8.GetBytes(utfchars);
            return new MemoryStream(bytes);
        }

        /// <summary>
        /// This function reads all bytes from the stream, and converts this array to an encoding.
        /// This encoding is determined, by parsing the BOM at the begining of the string.
        /// </summary>
        /// <param name="stream">Input stream</param>
        /// <remarks>Supports UTF-8, UTF-16, UTF-32.</remarks>
        /// <returns>Stream converted to string.</returns>
        public static string StreamToString(Stream stream)
        {
            Encoding encoding = null;

            int nBytes = 0;
            if (stream != null)
            {
                if (stream.CanSeek)
                {
                    // A seekable stream is always read from its start, whatever its current
                    // position.
                    stream.Seek(0, SeekOrigin.Begin);
                    nBytes = Convert.ToInt32(stream.Length);
                }
                else
                {
                    // A stream that cannot seek is read from its current position to its end.
                    MemoryStream buffer = new MemoryStream();
                    stream.CopyTo(buffer);
                    buffer.Position = 0;
                    stream = buffer;
                    nBytes = Convert.ToInt32(buffer.Length);
                }
            }
            // A null or empty stream returns the empty string.
            if (nBytes == 0)
            {
                return string.Empty;
            }
            else
            {
                byte[] speakMessageBuff = new byte[nBytes];
                // A single Read is made. If it returns fewer bytes than asked for, the rest of the
                // buffer stays zero and is still decoded.
                int nTotalRead = stream.Read(speakMessageBuff, 0, nBytes);
                // The four-byte UTF-32 mark is tested before the UTF-16 little-endian mark,
                // because both begin with FF FE.
                if (nTotalRead >= 4
                    && speakMessageBuff[0] == 0xff
                    && speakMessageBuff[1] == 0xfe
                    && speakMessageBuff[2] == 0x00
                    && speakMessageBuff[3] == 0x00)
                {
                    encoding = Encoding.UTF32;
                }
                else if (nTotalRead >= 3
                    && speakMessageBuff[0] == 0xef
                    && speakMessageBuff[1] == 0xbb
                    && speakMessageBuff[2] == 0xbf)
                {
                    encoding = Encoding.UTF8;
                }
                else if (nTotalRead >= 2
                    && speakMessageBuff[0] == 0xfe
                    && speakMessageBuff[1] == 0xff)
                {
                    encoding = Encoding.BigEndianUnicode;
                }
                else if (nTotalRead >= 2
                    && speakMessageBuff[0] == 0xff
                    && speakMessageBuff[1] == 0xfe)
                {
                    encoding = Encoding.Unicode;
                }
                else
                {
                    // Without a byte-order mark, the content is decoded as UTF-8.
                    encoding = Encoding.UTF8;
                }
                // The whole buffer is decoded, byte-order mark included, so the result begins with
                // U+FEFF when a mark was present.
                char[] speakChars = encoding.GetChars(speakMessageBuff);
                return new string(speakChars);
            }
        }
    } // end class
} // end DataAnalysis namespace
