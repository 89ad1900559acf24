/*
 * Decides whether licensed options are installed by reading values under the GERKEY_CHEMSTATION
 * key in HKEY_LOCAL_MACHINE. Each of the four Is...Installed checks needs its own bit to be set in
 * the WINVER option word, whose low 16 bits must also equal a fixed constant. It also needs a pair
 * of option-specific registry strings to be present. A separate debug path reads per-option
 * booleans from an XML file beside the executing assembly instead of the registry. No result is
 * cached, so every call reopens the registry key or reloads the file.
 */
using Microsoft.Win32;
using System.Xml;
using System.IO;
using System;
using System.Diagnostics;
using System.Reflection;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class OptionUtils
    {
        private class RegTool
        {
            [System.Runtime.InteropServices.DllImport("APGNUM32.DLL", EntryPoint = "CheckRegNum")]
            public static extern int CheckRegNum(string regCode, string productNo);
        }

        private enum MetisOptions
        {
            Chromato = 0,
            IntelligentSeq = 1,
        }

        private const string GERKEY_CHEMSTATION = @"SOFTWARE\Agilent Technologies\ICP-MS ChemStation\CurrentVersion";
        private const string REG_OPTIONBITS = @"WINVER";

        private const string REG_ACCESS_CONTROL_INF = @"Inf5";
        private const string REG_ACCESS_CONTROL_PRODUCTNO = @"DATASEC";
        /// <summary>
        /// Each option mask is a single bit: access control is bit 17, chromato bit 18, intelligent
        /// sequence bit 19 and ISIS bit 20. All of them lie above the low 16 bits that the constant
        /// check covers, so the two tests never overlap.
        /// </summary>
        private const Int32 ACCESS_CONTROL_MASK = 128 * 1024;

        private const string REG_CHROMATO_INF = @"Inf3";
        private const string REG_CHROMATO_PRODUCTNO = @"CHROMAT";
        private const Int32 CHROMATO_MASK = 256 * 1024;

        private const string REG_ISIS_INF = @"Inf2";
        private const string REG_ISIS_PRODUCTNO = @"ISIS";
        private const Int32 ISIS_MASK = 1024 * 1024;

        private const string REG_INTSEQ_INF = @"Inf1";
        private const string REG_INTSEQ_PRODUCTNO = @"ISEQ";
        private const Int32 INTSEQ_MASK = 512 * 1024;

        /// <summary>
        /// For any option bit to count, the low 16 bits of WINVER must equal OPTIONBITS_CONST
        /// exactly.
        /// </summary>
        private const Int32 OPTIONBITS_CONST_MASK = 65535;
        private const Int32 OPTIONBITS_CONST = 65261;

        /// <summary>
        /// Minimum length a product-number string must have for EvaluateRegNumber to accept it.
        /// </summary>
        private const Int32 produntLen = 6;

        private const string s_DEBUG_KeyFileName = "MetisOptionDebugKeys.xml";
        private const string s_AppName = "Metis";
        private const string s_GroupName = "Options";
        private const string s_ChromatoKey = "Chromato";
        private const string s_IntelligentSequence = "IntelligentSequence";

        /// <summary>
        /// Both tests must pass. Because &amp;&amp; short-circuits, the registry strings are not
        /// read when the option bit is absent.
        /// </summary>
        public static bool IsAccessControlInstalled()
        {
            bool ret = false;
            if (EvaluateOptionBit(ACCESS_CONTROL_MASK) &&
                EvaluateRegNumber(REG_ACCESS_CONTROL_INF, REG_ACCESS_CONTROL_PRODUCTNO))
                ret = true;

            return ret;
        }

        /// <summary>
        /// Uses the same two-step test as the other checks, with the chromato bit and the Inf3 and
        /// CHROMAT values.
        /// </summary>
        public static bool IsChromatoInstalled()
        {
            bool ret = false;
            if (EvaluateOptionBit(CHROMATO_MASK) &&
                EvaluateRegNumber(REG_CHROMATO_INF, REG_CHROMATO_PRODUCTNO))
                ret = true;

            return ret;
        }

        public static bool IsISISInstalled()
        {
            bool ret = false;
            if (EvaluateOptionBit(ISIS_MASK) &&
                EvaluateRegNumber(REG_ISIS_INF, REG_ISIS_PRODUCTNO))
                ret = true;

            return ret;
        }

        public static bool IsIntelligentSequenceInstalled()
        {
            bool ret = false;
            if (EvaluateOptionBit(INTSEQ_MASK) &&
                EvaluateRegNumber(REG_INTSEQ_INF, REG_INTSEQ_PRODUCTNO))
                ret = true;

            return ret;
        }

        private static bool EvaluateOptionBit(int optionMask)
        {
            int optbit = 0;
            bool ret = false;

            // A missing key leaves subKey null; the using block then skips Dispose, and the
            // GetValue call below fails inside the try.
            using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(GERKEY_CHEMSTATION))
            {
                try
                {
                    // A null subKey, a missing value or a non-integer value makes this line throw.
                    // The catch traces the message and turns all of these into false.
                    optbit = (int)subKey.GetValue(REG_OPTIONBITS);
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Registory Access Error = " + e.Message);
                    return false;
                }

                // Worked case for chromato: a WINVER of OPTIONBITS_CONST + 262144 passes, because
                // bit 18 is set and the low 16 bits match. With bit 18 clear, or with any other
                // low-16-bit pattern, the value fails.
                if (((optbit & optionMask) != 0) && ((optbit & OPTIONBITS_CONST_MASK) == OPTIONBITS_CONST))
                    ret = true;

                return ret;
            }
        }

        /// <summary>
        /// Passes when the Inf value exists as a string and the product string is at least
        /// produntLen characters long; each of the two reads has its own failure path.
        /// </summary>
        private static bool EvaluateRegNumber(string infRegName, string productRegName)
        {
            string infVal = null;
            string productVal = null;
            bool ret = false;

            using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(GERKEY_CHEMSTATION))
            {
                try
                {
                    // Casting a missing value gives null, which fails the test below. A value that
                    // is not a string throws InvalidCastException and returns false here.
                    infVal = (string)subKey.GetValue(infRegName);
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Registory Access Error = " + e.Message);
                    return false;
                }

                try
                {
                    productVal = (string)subKey.GetValue(productRegName);
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Registory Access Error = " + e.Message);
                    return false;
                }

                // For example, a product string of six characters passes and one of five fails,
                // provided the Inf value was found.
                if (infVal != null && productVal != null && productVal.Length >= produntLen)
                    ret = true;
            }

            return ret;
        }

        public static bool ChromatoInstalledDebugMode
        {
            get { return _GetDebugMode(MetisOptions.Chromato); }
        }

        public static bool IntelligentSequenceInstalledDebugMode
        {
            get { return _GetDebugMode(MetisOptions.IntelligentSeq); }
        }

        /// <summary>
        /// A missing file gives false, and an existing file is parsed again on every call. An
        /// absent or empty value also gives false, and so does text that bool.TryParse cannot read,
        /// since TryParse leaves ret false when it fails.
        /// </summary>
        private static bool _GetDebugMode(MetisOptions option)
        {
            bool ret = false;
            string keyFilePath = DebugOptionFilePath;
            if (!File.Exists(keyFilePath))
                return ret;

            XmlDocument doc = new XmlDocument();
            // A null XmlResolver stops Load from fetching external DTDs or entities that the file
            // references.
            doc.XmlResolver = null;
            doc.Load(keyFilePath);

            string value = GetXmlValue(doc, option);
            if (!string.IsNullOrEmpty(value) && bool.TryParse(value, out ret))
                return ret;

            return ret;
        }

        private static string DebugOptionFilePath
        {
            get
            {
                // The file is looked up beside the executing assembly's file, not in the current
                // working directory.
                string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                return Path.Combine(folder, s_DEBUG_KeyFileName);
            }
        }

        private static string GetXmlValue(XmlDocument doc, MetisOptions option)
        {
            string value = string.Empty;
            string key = string.Empty;

            // An unrecognised option returns an empty string, which _GetDebugMode treats as false.
            if (option == MetisOptions.Chromato)
                key = s_ChromatoKey;
            else if (option == MetisOptions.IntelligentSeq)
                key = s_IntelligentSequence;
            else
                return value;

            // Walks the children of the root element named s_AppName and considers only groups
            // named s_GroupName. In each group, the first add element whose key attribute matches
            // supplies the value. The break leaves only the inner loop, so when several such
            // groups match, the last match wins.
            foreach (XmlNode groupNode in doc[s_AppName])
            {
                if (groupNode.Name != s_GroupName)
                    continue;

                foreach (XmlNode itemNode in groupNode)
                {
                    if (itemNode.Name == "add" && itemNode.Attributes.GetNamedItem("key").Value == key)
                    {
                        value = itemNode.Attributes.GetNamedItem("value").Value;
                        break;
                    }
                }
            }

            return value;
        }
    }
}
