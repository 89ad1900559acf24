/*
 * Reads and writes settings in one INI file through the static IcpIniFile wrappers, with the file
 * path fixed when the object is constructed. The parameterless constructor reads an install root
 * from the Path value of a local-machine registry key, falls back to C:\ICPCHEM, and appends
 * ICPEXE\ICPGEN.IST. Most properties are thin accessors over keys in the "PCS,1" section, and a
 * few can also be written back. The "PCS" section is reached only through the generic string
 * methods. Nothing is cached, so every property read goes back to the file.
 */
using System;
using Microsoft.Win32;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class IcpGenIst
    {
        /// <summary>
        /// Section names passed straight to the profile API; the comma in "PCS,1" is part of the
        /// section name itself.
        /// </summary>
        private const string PCS = "PCS";
        private const string PCS1 = "PCS,1";
        private const string SECURITY = "_SECURITY";

        private const string EXEPATH = "_EXEPATH$";
        private const string LIBPATH = "_LIBPATH$";
        private const string METHPATH = "_METHPATH$";
        private const string DATAPATH = "_DATAPATH$";
        private const string INTFPATH = "_INTFPATH$";

        private const string QCMDPATH = "_QCMDPATH$";
        private const string QCMDFILE = "_QCMDFILE$";
        private const string TUNEPATH = "_TUNEPATH$";
        private const string CALIBPATH = "_CALPATH$";

        private const string PATH = "Path";

        private const string SEMIQFACTOR_FORMAT = "SEMIQFACTOR{0}";
        private const string ICPGENIST_FILENAME = "ICPGEN.IST";
        private const string ICPEXE_FOLDER = "\\ICPEXE";

        private const string DEFAULT_CHEMPATH = "C:\\ICPCHEM";
        private const string ChemStationKey = "SOFTWARE\\Agilent Technologies\\ICP-MS ChemStation\\CurrentVersion";

        /// <summary>
        /// Full path of the INI file, assigned once by a constructor; every read and write in this
        /// class targets it.
        /// </summary>
        private string m_iniFileName;

        public IcpGenIst(string istFile)
        {
            m_iniFileName = istFile;
        }

        public IcpGenIst()
        {
            string exePath = DEFAULT_CHEMPATH + ICPEXE_FOLDER;

            // If the key is missing, OpenSubKey returns null and GetValue throws; a non-string
            // value makes the cast throw; either way the catch leaves exePath at the default.
            try
            {
                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(ChemStationKey);
                string strPath = (string)regkey.GetValue(PATH);
                if (!string.IsNullOrEmpty(strPath))
                {
                    exePath = strPath + ICPEXE_FOLDER;
                }
            }
            catch (Exception ex)
            {
                // Use specified path
            }
            finally
            {
                // Runs even after an exception, so the field is always set; for example, a
                // registry Path of D:\Icp gives D:\Icp\ICPEXE\ICPGEN.IST.
                m_iniFileName = exePath + "\\" + ICPGENIST_FILENAME;
            }
        }

        public string GetPCSString(string key)
        {
            // With an empty default, a missing key and an empty value both return ""; values
            // longer than the wrapper's 1024-character buffer come back cut.
            string strValue = IcpIniFile.GetPrivateProfileString(PCS, key,
                                                              "", m_iniFileName);

            return strValue;
        }

        public uint SetPCSString(string key, string valuestr)
        {
            uint ret = IcpIniFile.WritePrivateProfileString(PCS, key, valuestr, m_iniFileName);

            return ret;
        }

        public string GetPCS1String(string key)
        {
            string strValue = IcpIniFile.GetPrivateProfileString(PCS1, key,
                                                             "", m_iniFileName);

            return strValue;
        }

        public uint SetPCS1String(string key, string valuestr)
        {
            uint ret = IcpIniFile.WritePrivateProfileString(PCS1, key, valuestr, m_iniFileName);

            return ret;
        }

        public bool IsSecurityOn()
        {
            // The wrapper returns uint, so the -1 default arrives as 4294967295; only a stored
            // value of exactly 1 turns security on, while an absent, 0 or non-numeric entry gives
            // false.
            uint iValue = IcpIniFile.GetPrivateProfileInt(PCS1, SECURITY,
                                                       -1, m_iniFileName);

            if (iValue == 1)
            {
                return true;
            }

            return false;
        }

        public string ExePath
        {
            get { return GetPCS1String(EXEPATH); }
        }

        public string LibPath
        {
            get { return GetPCS1String(LIBPATH); }
        }

        public string MethPath
        {
            get { return GetPCS1String(METHPATH); }
        }

        public string DataPath
        {
            get { return GetPCS1String(DATAPATH); }
        }

        public string IntfPath
        {
            get { return GetPCS1String(INTFPATH); }
        }

        public string QCMdPath
        {
            get { return GetPCS1String(QCMDPATH); }
            // The setter discards the write result, so a failed write goes unnoticed by the
            // caller.
            set { SetPCS1String(QCMDPATH, value); }
        }

        public string QCMdFile
        {
            get { return GetPCS1String(QCMDFILE); }
            set { SetPCS1String(QCMDFILE, value); }
        }

        public string TunePath
        {
            get { return GetPCS1String(TUNEPATH); }
            set { SetPCS1String(TUNEPATH, value); }
        }

        public string CalibPath
        {
            get { return GetPCS1String(CALIBPATH); }
        }

        /// <summary>
        /// Repeats the constructor's registry lookup on every get, but returns the install root
        /// itself without the ICPEXE folder.
        /// </summary>
        public string ChemStationPath
        {
            get
            {
                string strPath = DEFAULT_CHEMPATH;

                try
                {
                    RegistryKey regkey = Registry.LocalMachine.OpenSubKey(ChemStationKey);
                    string strChemPath = (string)regkey.GetValue(PATH);
                    if (!string.IsNullOrEmpty(strChemPath))
                    {
                        strPath = strChemPath;
                    }
                }
                catch (Exception ex)
                {
                    // Use specified path
                }

                return strPath;
            }
        }
    }
}
