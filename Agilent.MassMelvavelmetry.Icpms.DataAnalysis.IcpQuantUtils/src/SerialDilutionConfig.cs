/*
 * Reads serial-dilution defaults from the AppLogic group's SerialDilution section. Each property
 * access makes one AppLogicConfiguration.GetLocalValue call, passing a fallback constant. The
 * properties are independent: none reads another. Nothing here enforces a relation between the
 * level count, the chosen pattern and the predefined pattern list.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class SerialDilutionConfig
    {
        private const string GroupName = "AppLogic";
        private const string SectionName = "SerialDilution";

        private class SettingName
        {
            internal const string NumSerialDilutionLevels = "NumSerialDilutionLevels";
            internal const string DilutionPattern = "DilutionPattern";
            internal const string HighestLevelConcentration = "HighestLevelConcentration";
            internal const string LevelNamePrefix = "LevelNamePrefix";
            internal const string LevelNameFormat = "LevelNameFormat";
            internal const string PredefinedDilutionPatterns = "PredefinedDilutionPatterns";
        }

        /// <summary>
        /// Typed short so that the lookup returns short, which matches the NumSerialDilutionLevels
        /// property type without a cast.
        /// </summary>
        private const short DEFAULT_NUMBER_OF_SERIAL_DILUTION_LEVELS = 6;
        /// <summary>
        /// Unlike the empty-string prefix fallback, this fallback is null, so callers of
        /// DilutionPattern may receive null when the setting is absent.
        /// </summary>
        private const string DEFAULT_DILUTION_PATTERN = null;
        private const double DEFAULT_HIGHEST_LEVEL_CONCENTRATION = 100.0;
        private const string DEFAULT_LEVEL_NAME_PREFIX = "" /* Do NOT us null */;
        /// <summary>
        /// G4 is a standard .NET numeric format string, general format with four significant
        /// digits; 12.3456 formatted with it gives 12.35.
        /// </summary>
        private const string DEFAULT_LEVEL_NAME_FORMAT = "G4";
        /// <summary>
        /// Four space-separated entries, each a colon-separated sequence; the whole list is
        /// returned as one string and is not split here.
        /// </summary>
        private const string DEFAULT_PRE_DEFINED_DILUTION_PATTERNS = "1:2 1:5 1:10 1:2:5";

        public static short NumSerialDilutionLevels
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.NumSerialDilutionLevels, DEFAULT_NUMBER_OF_SERIAL_DILUTION_LEVELS);

            }
        }

        public static string DilutionPattern
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.DilutionPattern, DEFAULT_DILUTION_PATTERN);
            }
        }

        public static double HighestLevelConcentration
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.HighestLevelConcentration, DEFAULT_HIGHEST_LEVEL_CONCENTRATION);
            }
        }

        public static string LevelNamePrefix
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.LevelNamePrefix, DEFAULT_LEVEL_NAME_PREFIX);
            }
        }

        public static string LevelNameFormat
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.LevelNameFormat, DEFAULT_LEVEL_NAME_FORMAT);
            }
        }

        public static string PredefinedDilutionPatterns
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.PredefinedDilutionPatterns, DEFAULT_PRE_DEFINED_DILUTION_PATTERNS);
            }
        }
    }
}
