using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>Names the resources of this assembly.</summary>
    internal static class BaseCommonResources
    {
        /// <summary>Base name of the embedded resources (enum display texts and messages).</summary>
        public const string BaseName = "Agilent.MassMelvavelmetry.DataAnalysis.BaseCommon.Resources";

        public static readonly ResourceManager Manager =
            new ResourceManager(BaseName, typeof(BaseCommonResources).Assembly);
    }

    /// <summary>
    /// Helpers shared by the data-analysis parts: display texts of enum values and messages from
    /// resources, number formatting in a display precision, and classification of device, scan and
    /// chromatogram types.
    /// </summary>
    public static class BaseUtilities
    {
        private static readonly Dictionary<string, ResourceManager> s_managers = new Dictionary<string, ResourceManager>();

        /// <summary>The display text of an enum value, from the resources its attributes name.</summary>
        public static string GetEnumString(this Enum value)
        {
            return GetEnumString(value, true);
        }

        /// <summary>
        /// With localized true, the display text of the value (from the resource its
        /// DisplayTextResource attribute names); with false, the value's name, which Enum.Parse reads back.
        /// </summary>
        public static string GetEnumString(Enum value, bool localized)
        {
            return GetEnumString(value, DataValueType.Unspecified, StringType.Normal, StringCasing.AsDefined, localized);
        }

        /// <summary>The same text for callers that name the enum type.</summary>
        public static string GetEnumString<T>(T value, bool localized) where T : struct
        {
            return GetEnumString((Enum)(object)value, localized);
        }

        /// <summary>
        /// The display text of an enum value in the form and casing asked for. The short form
        /// (StringType.Symbol and its aliases) is read from "&lt;key&gt;_Short" where the resources have it.
        /// The value type is the context of the value; the text does not depend on it. A value without
        /// resource text gives its name.
        /// </summary>
        public static string GetEnumString(Enum value, DataValueType dvType, StringType stringType, StringCasing casing, bool localized)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            string text = null;
            if (localized)
            {
                text = LookUpDisplayText(value, stringType);
            }
            if (text == null)
            {
                text = value.ToString();
            }
            return ApplyCasing(text, casing);
        }

        private static string LookUpDisplayText(Enum value, StringType stringType)
        {
            Type enumType = value.GetType();
            object[] attrs = enumType.GetCustomAttributes(typeof(DisplayTextResourceAssemblyAttribute), false);
            if (attrs.Length != 1)
            {
                return null;
            }
            FieldInfo field = enumType.GetField(value.ToString());
            if (field == null)
            {
                return null;
            }
            object[] fieldAttrs = field.GetCustomAttributes(typeof(DisplayTextResourceAttribute), false);
            if (fieldAttrs.Length != 1)
            {
                return null;
            }
            string key = ((DisplayTextResourceAttribute)fieldAttrs[0]).ResourceName;
            ResourceManager rm = GetManager(((DisplayTextResourceAssemblyAttribute)attrs[0]).AssemblyName, enumType.Assembly);
            string text = null;
            try
            {
                if (stringType == StringType.Symbol)
                {
                    text = rm.GetString(key + "_Short");
                }
                if (text == null)
                {
                    text = rm.GetString(key);
                }
            }
            catch (MissingManifestResourceException)
            {
                text = null;
            }
            return text;
        }

        private static ResourceManager GetManager(string baseName, Assembly assembly)
        {
            string cacheKey = baseName + "|" + assembly.FullName;
            lock (s_managers)
            {
                ResourceManager rm;
                if (!s_managers.TryGetValue(cacheKey, out rm))
                {
                    rm = new ResourceManager(baseName, assembly);
                    s_managers.Add(cacheKey, rm);
                }
                return rm;
            }
        }

        private static string ApplyCasing(string text, StringCasing casing)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            CultureInfo ci = CultureInfo.CurrentCulture;
            switch (casing)
            {
                case StringCasing.AllCaps:
                    return text.ToUpper(ci);
                case StringCasing.LowerCase:
                    return text.ToLower(ci);
                case StringCasing.FirstUpper:
                    return char.ToUpper(text[0], ci) + text.Substring(1);
                case StringCasing.TitleCase:
                    return ci.TextInfo.ToTitleCase(text);
                default:
                    return text;
            }
        }

        /// <summary>
        /// A message text from this assembly's resources; with localized false, or when the resources
        /// hold no such key, the key itself.
        /// </summary>
        public static string GetResourceString(string key, bool localized)
        {
            if (!localized || key == null)
            {
                return key;
            }
            string text = null;
            try
            {
                text = BaseCommonResources.Manager.GetString(key);
            }
            catch (MissingManifestResourceException)
            {
            }
            return text ?? key;
        }

        /// <summary>A number in the display precision: F or E format with the digit count.</summary>
        public static string FormatDouble(double value, DisplayPrecisionType precisionType, long digits)
        {
            if (digits < 0)
            {
                digits = 0;
            }
            string format = (precisionType == DisplayPrecisionType.DP_ESFormatPrecision ? "E" : "F") +
                            digits.ToString(CultureInfo.InvariantCulture);
            return value.ToString(format, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The start of a path up to and including the first folder or file name that ends with the
        /// extension (case ignored), e.g. "C:\x.d\y.m\z" with ".d" gives "C:\x.d"; an empty string when no
        /// part of the path ends with it.
        /// </summary>
        public static string StripPathToExtension(string path, string extension)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(extension))
            {
                return string.Empty;
            }
            int start = 0;
            while (start <= path.Length)
            {
                int end = path.IndexOfAny(new char[] { '\\', '/' }, start);
                if (end < 0)
                {
                    end = path.Length;
                }
                string part = path.Substring(start, end - start);
                if (part.Length > extension.Length &&
                    part.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                {
                    return path.Substring(0, end);
                }
                start = end + 1;
            }
            return string.Empty;
        }

        /// <summary>True for the mass-spectrometer device types.</summary>
        private static bool IsMSDevice(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.Quadrupole:
                case DeviceType.IonTrap:
                case DeviceType.TimeOfFlight:
                case DeviceType.TandemQuadrupole:
                case DeviceType.QuadrupoleTimeOfFlight:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>True for a device that stores UV spectra (the diode-array detector).</summary>
        public static bool DoesDeviceStoreUVSpectra(DeviceType deviceType)
        {
            return deviceType == DeviceType.DiodeArrayDetector;
        }

        /// <summary>Whether a device is a mass spectrometer, and whether it stores UV spectra.</summary>
        public static void GetDeviceTypeFlags(DeviceType deviceType, out bool isMSDevice, out bool storesUVSpectra)
        {
            isMSDevice = IsMSDevice(deviceType);
            storesUVSpectra = DoesDeviceStoreUVSpectra(deviceType);
        }

        /// <summary>True for the chromatogram types built from MS scans.</summary>
        public static bool IsMSChromType(ChromType chromType)
        {
            switch (chromType)
            {
                case ChromType.TotalIon:
                case ChromType.BasePeak:
                case ChromType.ExtractedIon:
                case ChromType.ExtractedCompound:
                case ChromType.NeutralLoss:
                case ChromType.MultipleReactionMode:
                case ChromType.SelectedIonMonitoring:
                case ChromType.TotalCompound:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>True for chromatograms computed from spectra (MS scans or UV spectra), not stored as a signal.</summary>
        public static bool IsSpectrumBasedChromType(ChromType chromType)
        {
            return IsMSChromType(chromType) ||
                   chromType == ChromType.TotalWavelength ||
                   chromType == ChromType.ExtractedWavelength;
        }

        /// <summary>Sorts a chromatogram type into MS, non-MS and spectrum-based.</summary>
        public static void GetChromTypeFlags(ChromType chromType, ref bool isMSChromType, ref bool isNonMSChromType, ref bool isSpectralChromType)
        {
            isMSChromType = IsMSChromType(chromType);
            isNonMSChromType = !isMSChromType && chromType != ChromType.Unspecified;
            isSpectralChromType = IsSpectrumBasedChromType(chromType);
        }

        /// <summary>True when the scan types include an MS (single stage) scan type.</summary>
        public static bool IsScanTypeMS(MSScanType scanType)
        {
            return (scanType & MSScanType.AllMS) != 0;
        }

        /// <summary>True when the scan types include an MS/MS scan type.</summary>
        public static bool IsScanTypeMSMS(MSScanType scanType)
        {
            return (scanType & MSScanType.AllMSN) != 0;
        }
    }
}
