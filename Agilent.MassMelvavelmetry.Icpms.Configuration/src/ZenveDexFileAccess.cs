using System;
using System.Reflection;
using System.IO;

namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// To get all folders' fully path based on InstallFolder. 
    /// </summary>
    public class ZenveDexFileAccess
    {
        /// <summary>
        /// These are folder names under InstallFolder. "1" is the main instrument folder, and
        /// interfer lives inside it.
        /// </summary>
        private const string MAIN_INSTRUMENT_FOLDER = "1";
        private const string ELEMENT_DATABASE_FOLDER = "database";
        private const string FIRMWARE_FOLDER = "firmware";
        private const string IQT_FOLDER = "iqt";

        private const string LOG_FOLDER = "log";
        private const string HELP_FOLDER = "help";
        private const string SCRIPT_FOLDER = "scripts";
        private const string ICPSETUP_FOLDER = "icpsetup";
        private const string METHWIZ_FOLDER = "methwiz";
        private const string NLS_FOLDER = "nls";
        private const string REPORT_TEMPLATE_FOLDER = "report templates";
        private const string INTERFERENCE_FOLDER = "interfer";

        private ZenveDexFileAccess()
        {
        }

        /// <summary>
        /// The full path of the running executable.
        /// </summary>
        public static string ExeFile
        {
            get
            {
                // Uses the entry executable, not this library. GetEntryAssembly returns null when
                // the process has no managed entry assembly.
                return Assembly.GetEntryAssembly().Location;
            }
        }

        /// <summary>
        /// The name of running executable.
        /// </summary>
        public static string ExeFileName
        {
            get
            {
                return Path.GetFileName(ExeFile);
            }
        }

        /// <summary>
        /// The running location of Bin folder in FullPath.
        /// </summary>
        public static string BinFolder
        {
            get
            {
                String currentExecutableLocation = Path.GetDirectoryName(ExeFile);
                char delimiter = System.IO.Path.DirectorySeparatorChar;
                // The trailing separator is kept, so an exe in C:\X\bin gives "C:\X\bin\".
                return currentExecutableLocation + delimiter;
            }
        }


        /// <summary>
        /// The <see cref="InstallFolder"/> in FullPath.
        /// </summary>
        public static string InstallFolder
        {
            get
            {
                // Parent ignores the trailing separator, so "C:\X\bin\" gives "C:\X" and the
                // result is "C:\X\".
                DirectoryInfo selfBinFolderInfo = new DirectoryInfo(BinFolder);
                if (!selfBinFolderInfo.Exists)
                {
                    // Only the bin folder's existence is checked, and it is rechecked on every
                    // access to any folder property.
                    throw new FileNotFoundException
                        (
                            string.Format(Properties.Resources.Error_FileNotFound,
                                          BinFolder)
                        );
                }
                char delimiter = Path.DirectorySeparatorChar;
                return selfBinFolderInfo.Parent.FullName + delimiter;
            }
        }

        /// <summary>
        /// return FullPath of Install's 1 folder name.
        /// </summary>
        public static string MainInstrumentFolder
        {
            get
            {
                // Subfolders are not checked for existence. With the example above this gives
                // "C:\X\1\".
                return Path.Combine(InstallFolder, MAIN_INSTRUMENT_FOLDER) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// return FullPath of Install's database folder name.
        /// </summary>
        public static string DatabseFolder
        {
            get
            {
                return Path.Combine(InstallFolder, ELEMENT_DATABASE_FOLDER) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// return FullPath of Install's firmware folder name.
        /// </summary>
        public static string FirmwareFolder
        {
            get
            {
                return Path.Combine(InstallFolder, FIRMWARE_FOLDER) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// return FullPath of Install's iqt folder name.
        /// </summary>
        public static string IQTFolder
        {
            get
            {
                return Path.Combine(InstallFolder, IQT_FOLDER) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// return FullPath of Install's log folder name.
        /// </summary>
        public static string LogFolder
        {
            get
            {
                return Path.Combine(InstallFolder, LOG_FOLDER) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// return FullPath of Install's help folder name.
        /// </summary>
        public static string HelpFolder
        {
            get
            {
                return Path.Combine(InstallFolder, HELP_FOLDER) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// return FullPath of Install's scripts folder name.
        /// </summary>
        public static string ScriptsFolder
        {
            get
            {
                return Path.Combine(InstallFolder, SCRIPT_FOLDER) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// return FullPath of Install's ICPSetup folder name.
        /// </summary>
        public static string IcpSetupFolder
        {
            get
            {
                return Path.Combine(InstallFolder, ICPSETUP_FOLDER) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// return FullPath of Install's methwiz folder name.
        /// </summary>
        public static string MethWizFolder
        {
            get
            {
                return Path.Combine(InstallFolder, METHWIZ_FOLDER) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// return FullPath of Install's nls folder name.
        /// </summary>
        public static string NlsFolder
        {
            get
            {
                return Path.Combine(InstallFolder, NLS_FOLDER) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// return FullPath of Install's report_templates folder name.
        /// </summary>
        public static string ReportTemplatesFolder
        {
            get
            {
                // The folder name contains a space, giving "C:\X\report templates\".
                return Path.Combine(InstallFolder, REPORT_TEMPLATE_FOLDER) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// return FullPath of InstallFolder's 1\interfer folder name.
        /// </summary>
        public static string InterferFolder
        {
            get
            {
                // This is nested under the main instrument folder, giving "C:\X\1\interfer\".
                return Path.Combine(MainInstrumentFolder, INTERFERENCE_FOLDER) + Path.DirectorySeparatorChar;
            }
        }
    }
}
