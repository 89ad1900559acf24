/*
 * Supplies quantitation settings from the AppLogic group's Quantitation section. Each getter calls
 * AppLogicConfiguration.GetLocalValue with its fallback constant on every access. One value works
 * differently: the static constructor runs once, before any member is first used. It reads the
 * IntegratorParameterFile setting, finds that file beside the executing assembly and caches the
 * text read from it. QuantitateByHeight turns the PeakAreaOrHeight text into a bool, and
 * PeakFilterMaxPeakCount reads a 16-bit value that is widened to int.
 */
using System;
using System.IO;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class QuantitationConfig
    {
        /// <summary>
        /// The GroupName and the SectionName is for the configuration file
        /// Each GREEN module will read its configuration using this 2 configuration parameters
        /// </summary>
        private const string GroupName = "AppLogic";
        private const string SectionName = "Quantitation";

        /// <summary>
        /// A paramater holder class
        /// </summary>
        private class SettingName
        {
            internal const string IntegratorChoice = "IntegratorChoice";
            internal const string IntegratorParameterFile = "IntegratorParameterFile";
            internal const string PeakFilterThreshold = "PeakFilterThreshold";
            internal const string PeakFilterThresholdValue = "PeakFilterThresholdValue";
            internal const string PeakFilterMaxPeakCount = "PeakFilterMaxPeakCount";
            internal const string RetentionTimeWindow = "RetentionTimeWindow";
            internal const string PeakAreaOrHeight = "PeakAreaOrHeight";
            internal const string UnitOfConcentration = "UnitOfConcentration";
            internal const string Multiplier = "Multiplier";
            internal const string MinRetentionTimeWindow = "MinRetentionTimeWindow";
            internal const string PeakSelectionCriterion = "PeakSelectionCriterion";
        }

        private const string DEFAULT_INTEGRATOR_CHOICE = "AutoMagic";
        private const string DEFAULT_INTEGRATOR_PARAMETER_FILE = "rtedefault.xml";
        private const string DEFAULT_PEAK_FILTER_THRESHOLD = "PeakAreaPctThreshold";
        private const double DEFAULT_PEAK_FILTER_THRESHOLD_VALUE = 5.0;
        /// <summary>
        /// Declared int but cast to Int16 at the call site, so the lookup uses a short fallback;
        /// 100 fits well within that range.
        /// </summary>
        private const int DEFAULT_PEAK_FILTER_MAX_PEAK_COUNT = 100;
        private const double DEFAULT_RETENTION_TIME_WINDOW = 2.0;
        /// <summary>
        /// QuantitateByHeight compares this setting against "height" without regard to case, so
        /// this Area default makes that property false.
        /// </summary>
        private const string DEFAULT_PEAK_AREA_OR_HEIGHT = "Area";
        private const string DEFAULT_UNIT_OF_CONCENTRATION = "ng/ml";
        private const double DEFAULT_MULTIPLIER = 1.0;
        private const double DEFAULT_MIN_RETENTION_TIME_WINDOW = 1.3;
        /// <summary>
        /// If parsed by Enums.ParsePeakSelectionCriterion, this matches that method's fallback, so
        /// an unset setting and a misspelled one select the same criterion.
        /// </summary>
        private const string DEFAULT_PEAK_SELECTION_CRITERION = "GreatestResponse";

        /// <summary>
        /// Set only by the static constructor and never refreshed, so changing
        /// IntegratorParameterFile later does not alter IntegratorParameters for the lifetime of
        /// the type in this process.
        /// </summary>
        private static readonly string integratorParameters;

        static QuantitationConfig()
        {
            // Location is the path of the loaded assembly file, and its directory is where the
            // parameter file is looked for.
            String dllDir = System.IO.Path.GetDirectoryName(
                    System.Reflection.Assembly.GetExecutingAssembly().Location);
            // With the default setting this gives dllDir\rtedefault.xml; if the setting holds an
            // absolute path, Path.Combine returns that path and dllDir is ignored.
            string fileName = Path.Combine(dllDir, IntegratorParameterFile);
            // The path and a null second argument go to GetUserStringFromFile, and whatever it
            // returns is fixed from then on. If this call throws, the exception surfaces as a
            // TypeInitializationException, and every later use of the type fails.
            integratorParameters = AppLogicConfiguration.GetUserStringFromFile(fileName, null);
        }

        public static string IntegratorChoice
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.IntegratorChoice, DEFAULT_INTEGRATOR_CHOICE);
            }
        }

        public static string IntegratorParameterFile
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.IntegratorParameterFile, DEFAULT_INTEGRATOR_PARAMETER_FILE);
            }
        }

        public static string PeakFilterThreshold
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.PeakFilterThreshold, DEFAULT_PEAK_FILTER_THRESHOLD);
            }
        }

        public static double PeakFilterThresholdValue
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.PeakFilterThresholdValue, DEFAULT_PEAK_FILTER_THRESHOLD_VALUE);
            }
        }

        public static int PeakFilterMaxPeakCount
        {
            get
            {
                // The Int16 fallback routes the lookup through its short form, so the value is
                // read at 16-bit width and only then widened to int; the default yields 100.
                return (int)AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.PeakFilterMaxPeakCount, (Int16)DEFAULT_PEAK_FILTER_MAX_PEAK_COUNT);
            }
        }

        public static string IntegratorParameters
        {
            get
            {
                // Returns the text cached by the static constructor rather than reading the file
                // again.
                return integratorParameters;
            }
        }

        public static double RetentionTimeWindow
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.RetentionTimeWindow, DEFAULT_RETENTION_TIME_WINDOW);
            }
        }

        public static bool QuantitateByHeight
        {
            get
            {
                // ToLower makes the match case-insensitive: Height or HEIGHT give true, while Area
                // or any other text gives false.
                return (AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.PeakAreaOrHeight, DEFAULT_PEAK_AREA_OR_HEIGHT).ToLower() == "height");
            }
        }

        public static string UnitOfConcentration
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.UnitOfConcentration, DEFAULT_UNIT_OF_CONCENTRATION);
            }
        }

        public static double Multiplier
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.Multiplier, DEFAULT_MULTIPLIER);
            }
        }

        public static double MinRetentionTimeWindow
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MinRetentionTimeWindow, DEFAULT_MIN_RETENTION_TIME_WINDOW);
            }
        }

        public static string PeakSelectionCriterion
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.PeakSelectionCriterion, DEFAULT_PEAK_SELECTION_CRITERION);
            }
        }
    }
}
