/*
 * Wraps the Win32 profile functions in kernel32 so callers can read strings, integers and key
 * lists from INI files and write strings back. Each call names the section, key and file
 * explicitly. The nested class holds only the P/Invoke declarations, and the public static methods
 * allocate buffers, call them and convert the results. No state is kept between calls.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class IcpIniFile
    {
        private class IniFileHandler
        {
            /// <summary>
            /// Declared without a CharSet, so strings marshal as ANSI and the runtime binds the A
            /// entry point, matching the explicit A import below.
            /// </summary>
            [DllImport("KERNEL32.DLL")]
            public static extern uint GetPrivateProfileString(
                    string lpAppName,
                    string lpKeyName,
                    string lpDefault,
                    StringBuilder lpReturnedString,
                    uint nSize,
                    string lpFileName
                );

            /// <summary>
            /// A separate byte-array import lets a key list, which contains embedded null
            /// characters, arrive intact; a StringBuilder result would stop at the first null.
            /// </summary>
            [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringA")]
            public static extern uint GetPrivateProfileStringByByteArray(
                    string lpAppName,
                    string lpKeyName,
                    string lpDefault,
                    byte[] lpReturnedString,
                    uint nSize,
                    string lpFileName
                );

            [DllImport("KERNEL32.DLL")]
            public static extern uint GetPrivateProfileInt(
                    string lpAppName,
                    string lpKeyName,
                    int nDefault,
                    string lpFileName
                );

            [DllImport("KERNEL32.DLL")]
            public static extern uint WritePrivateProfileString(
                    string lpAppName,
                    string lpKeyName,
                    string lpString,
                    string lpFileName
                );
        }

        public static string GetPrivateProfileString(string sectName,
                                                    string keyName,
                                                    string defString,
                                                    string iniFileName)
        {
            // The API writes at most nSize characters including the terminator, so longer values
            // are truncated, and the returned count is ignored here.
            StringBuilder sb = new StringBuilder(1024);
            IcpIniFile.IniFileHandler.GetPrivateProfileString(
                                                        sectName,
                                                        keyName,
                                                        defString,
                                                        sb,
                                                        (uint)(sb.Capacity),
                                                        iniFileName);

            return sb.ToString();
        }

        /// <summary>
        /// Convenience overload with a 1024-byte buffer; sections with many keys need the
        /// larger-buffer overload, since the list is cut to fit the buffer.
        /// </summary>
        public static string[] GetPrivateProfileKeyList(string sectName,
                                                    string defString,
                                                    string iniFileName)
        {
            return GetPrivateProfileKeyList(sectName, defString, iniFileName, 1024);
        }

        public static string[] GetPrivateProfileKeyList(string sectName,
                                                    string defString,
                                                    string iniFileName,
                                                    int bufferSize)
        {
            byte[] sb = new byte[bufferSize];
            // A null key name asks the API for every key name in the section, each followed by a
            // null character; the default string is copied instead when the section is absent.
            uint count = IcpIniFile.IniFileHandler.GetPrivateProfileStringByByteArray(
                                                        sectName,
                                                        null,
                                                        defString,
                                                        sb,
                                                        (uint)(sb.Length),
                                                        iniFileName);

            // Decodes only the count bytes written, using the system ANSI code page to match the A
            // entry point; splitting on '\0' turns "a\0b\0" into "a", "b" and one trailing empty
            // entry, which callers may need to skip.
            string result = Encoding.Default.GetString(sb, 0, (int)count);

            return result.Split('\0');
        }

        public static uint GetPrivateProfileInt(string sectName,
                                    string keyName,
                                    int defValue,
                                    string iniFileName)
        {
            // The API returns an unsigned value, so negative numbers in the file or a negative
            // default come back as large uint values, for example -1 as 4294967295; non-numeric
            // text yields 0.
            uint value = IcpIniFile.IniFileHandler.GetPrivateProfileInt(
                                                        sectName,
                                                        keyName,
                                                        defValue,
                                                        iniFileName);

            return value;
        }

        public static uint WritePrivateProfileString(string sectName,
                                    string keyName,
                                    string value,
                                    string iniFileName)
        {
            // The result is nonzero on success and zero on failure; passing a null value deletes
            // the key, as the API defines.
            uint ret = IcpIniFile.IniFileHandler.WritePrivateProfileString(
                sectName,
                keyName,
                value,
                iniFileName);

            return ret;
        }
    }
}
