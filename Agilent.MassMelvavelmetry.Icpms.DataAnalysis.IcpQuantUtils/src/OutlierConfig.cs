/*
 * Exposes outlier-check thresholds as static read-only properties. Each value is looked up in the
 * AppLogic group's OutlierSetup section through AppLogicConfiguration.GetLocalValue, with a
 * fallback constant passed alongside. Every getter makes a fresh call on each access, so this
 * class keeps no cache of its own and needs no setup order. The type of the fallback decides the
 * type read: doubles for the numeric limits, strings for the two mode settings, and one double
 * that is narrowed to int.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class OutlierConfig
    {
        /// <summary>
        /// The GroupName and the SectionName is for the configuration file
        /// Each GREEN module will read its configuration using this 2 configuration parameters
        /// </summary>
        private const string GroupName = "AppLogic";
        /// <summary>
        /// Together with GroupName, this section name scopes every key in SettingName, so renaming
        /// either moves all twelve lookups to another place in the configuration.
        /// </summary>
        private const string SectionName = "OutlierSetup";

        /// <summary>
        /// A paramater holder class
        /// </summary>
        private class SettingName
        {
            /// <summary>
            /// Each constant is the key text used in the lookup, so the string value must match
            /// what is stored, not the constant's name.
            /// </summary>
            internal const string AccuracyMaxPercentDeviation = "AccuracyMaxPercentDeviation";
            internal const string QualifierRatioUncertainty = "QualifierRatioUncertainty";
            internal const string UncertaintyMode = "UncertaintyMode";
            internal const string RetentionTimeWindow = "RetentionTimeWindow";
            internal const string RetentionTimeWindowUnits = "RetentionTimeWindowUnits";
            internal const string RelativeRetentionTimeWindow = "RelativeRetentionTimeWindow";
            internal const string MinimumCurveFitR = "MinimumCurveFitR";
            internal const string MaximumBlankConcCheck = "MaximumBlankConcCheck";
            internal const string MinimumISTDRecoveryPercent = "MinimumISTDRecoveryPercent";
            internal const string MaximumISTDRecoveryPercent = "MaximumISTDRecoveryPercent";
            internal const string MaximumCountRSD = "MaximumCountRSD";
            internal const string CountRSDThresholdValue = "CountRSDThresholdValue";
        }

        /// <summary>
        /// Fallback values handed to GetLocalValue as the last argument; their declared C# types
        /// fix the type each property reads back.
        /// </summary>
        private const double DEFAULT_ACCURACY_MAX_PERCENT_DEVIATION = 20.0;
        private const double DEFAULT_QUALIFIER_RATIO_UNCERTAINTY = 20.0;
        /// <summary>
        /// If this text goes to Enums.ParseUncertaintyMode, it must match a member name exactly,
        /// because Enum.Parse there is case-sensitive and falls back to Relative on a mismatch.
        /// </summary>
        private const string DEFAULT_UNCERTAINTY_MODE = "Relative";
        private const double DEFAULT_RETENTION_TIME_WINDOW = 10.0;
        /// <summary>
        /// Matches the Percent fallback that Enums.ParseRTRecognitionWindowUnits uses, so an unset
        /// value and an unparseable one give the same units.
        /// </summary>
        private const string DEFAULT_RETENTION_TIME_WINDOW_UNITS = "Percent";
        private const double DEFAULT_RELATIVE_RETENTION_TIME_WINDOW = 10.0;
        /// <summary>
        /// The minimum and maximum recovery limits are read separately, and nothing here checks
        /// that the minimum stays below the maximum.
        /// </summary>
        private const double DEFAULT_MINIMUM_ISTD_RECOVERY_PERCENT = 80.0;
        private const double DEFAULT_MINIMUM_CURVE_FIT_R = 0.95;
        private const double DEFAULT_MAXIMUM_ISTD_RECOVERY_PERCENT = 120.0;
        /// <summary>
        /// The literal 100 is an int, but the const is declared double, so it is stored as 100.0
        /// and the double lookup is used.
        /// </summary>
        private const double DEFAULT_MAXIMUM_BALNK_CONC_CHECK = 100;
        private const double DEFAULT_MAXIMUM_COUNT_RSD = 5;
        /// <summary>
        /// Kept as a double to match the double lookup; CountRSDThresholdValue narrows the result
        /// to int afterwards.
        /// </summary>
        private const double DEFAULT_COUNT_RSD_THRESHOLD_VALUE = 10000;


        public static double AccuracyMaxPercentDeviation
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.AccuracyMaxPercentDeviation, DEFAULT_ACCURACY_MAX_PERCENT_DEVIATION);
            }
        }

        public static double QualifierRatioUncertainty
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.QualifierRatioUncertainty, DEFAULT_QUALIFIER_RATIO_UNCERTAINTY);
            }
        }

        public static string UncertaintyMode
        {
            get
            {
                // Callers get raw text, not an enum value; any conversion happens elsewhere.
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.UncertaintyMode, DEFAULT_UNCERTAINTY_MODE);
            }
        }

        public static double RetentionTimeWindow
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.RetentionTimeWindow, DEFAULT_RETENTION_TIME_WINDOW);
            }
        }

        public static string RetentionTimeWindowUnits
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.RetentionTimeWindowUnits, DEFAULT_RETENTION_TIME_WINDOW_UNITS);
            }
        }

        public static double RelativeRetentionTimeWindow
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.RelativeRetentionTimeWindow, DEFAULT_RELATIVE_RETENTION_TIME_WINDOW);
            }
        }

        public static double MinimumISTDRecoveryPercent
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MinimumISTDRecoveryPercent, DEFAULT_MINIMUM_ISTD_RECOVERY_PERCENT);
            }
        }

        public static double MaximumISTDRecoveryPercent
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MaximumISTDRecoveryPercent, DEFAULT_MAXIMUM_ISTD_RECOVERY_PERCENT);
            }
        }

        public static double MinimumCurveFitR
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MinimumCurveFitR, DEFAULT_MINIMUM_CURVE_FIT_R);
            }
        }

        public static double MaximumBlankConcCheck
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MaximumBlankConcCheck, DEFAULT_MAXIMUM_BALNK_CONC_CHECK);
            }
        }

        public static double MaximumCountRSD
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MaximumCountRSD, DEFAULT_MAXIMUM_COUNT_RSD);
            }
        }

        public static int CountRSDThresholdValue
        {
            get
            {
                // The cast truncates toward zero, so a configured 9999.9 becomes 9999, while the
                // default 10000.0 becomes exactly 10000.
                return (int)AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.CountRSDThresholdValue, DEFAULT_COUNT_RSD_THRESHOLD_VALUE);
            }
        }


    }
}
