using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Method-setup defaults come from the AppLogic/MethodSetup section of the local configuration.
    /// Each getter falls back to the constant of the same name.
    /// </summary>
    public class MethodSetupConfig
    {
        private const string GroupName = "AppLogic";
        private const string SectionName = "MethodSetup";

        private class SettingName
        {
            public const string ISTDConcentration = "ISTDConcentration";
            public const string MzExtractionWindowLeft = "MzExtractionWindowLeft";
            public const string MzExtractionWindowRight = "MzExtractionWindowRight";
            public const string MinDataCountForMsMsIntegrator = "MinDataCountForMsMsIntegrator";
            public const string TimeReferenceFlag = "TimeReferenceFlag";
            public const string NoiseAlgorithmType = "NoiseAlgorithmType";
            public const string NoiseStandardDeviationMultiplier = "NoiseStandardDeviationMultiplier";
            public const string RTAverageWeightFactor = "RTAverageWeightFactor";
            public const string LevelCount = "LevelCount";
            public const string LeftRetentionTimeDelta = "LeftRetentionTimeDelta";
            public const string RightRetentionTimeDelta = "RightRetentionTimeDelta";
            public const string RetentionTimeDeltaUnits = "RetentionTimeDeltaUnits";
            public const string AnalysisModeOfTRA = "AnalysisModeOfTRA";
        }

        /// <summary>
        /// The m/z window is asymmetric around the mass by default: 0.3 on the left and 0.7 on the
        /// right.
        /// </summary>
        private const double DEFAULT_ISTD_CONCENTRATION = 20.0;
        private const double DEFAULT_MZ_EXTRACTION_WINDOW_LEFT = 0.3;
        private const double DEFAULT_MZ_EXTRACTION_WINDOW_RIGHT = 0.7;
        /// <summary>
        /// Declared as a short but exposed as a double by MinDataCountForMsMsIntegrator, so the
        /// value widens on return.
        /// </summary>
        private const short DEFAULT_MIN_DATA_COUNT_FOR_MSMS_INTEGRATOR = 70;
        private const bool DEFAULT_TIME_REFERENCE_FLAG = false;
        private const string DEFAULT_NOISE_ALGORITHM_TYPE = "RMS";
        private const double DEFAULT_NOISE_STDDEV_MULTIPLIER = 5.0;
        private const double DEFAULT_RT_AVERAGE_WEIGHT_FACTOR = 0.25;
        /// <summary>
        /// Stored as a double and truncated toward zero by LevelCount. For example, 2.9 gives 2.
        /// </summary>
        private const double DEFAULT_LEVEL_COUNT = 5.0;
        private const double DEFAULT_LEFT_RETENTION_TIME_DELTA = 1.0;
        private const double DEFAULT_RIGHT_RETENTION_TIME_DELTA = 1.0;
        private const string DEFAULT_RETENTION_TIME_DELTA_UNITS = "Minutes";
        private const string DEFAULT_ANALYSIS_MODE_TRA = "Chromatogram";

        public static double ISTDConcentration
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.ISTDConcentration, DEFAULT_ISTD_CONCENTRATION);
            }
        }

        public static double MzExtractionWindowLeft
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MzExtractionWindowLeft, DEFAULT_MZ_EXTRACTION_WINDOW_LEFT);
            }
        }

        public static double MzExtractionWindowRight
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MzExtractionWindowRight, DEFAULT_MZ_EXTRACTION_WINDOW_RIGHT);
            }
        }

        public static double MinDataCountForMsMsIntegrator
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MinDataCountForMsMsIntegrator, DEFAULT_MIN_DATA_COUNT_FOR_MSMS_INTEGRATOR);
            }
        }

        public static bool TimeReferenceFlag
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.TimeReferenceFlag, DEFAULT_TIME_REFERENCE_FLAG);
            }
        }

        public static string NoiseAlgorithmType
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.NoiseAlgorithmType, DEFAULT_NOISE_ALGORITHM_TYPE);
            }
        }

        public static double NoiseStandardDeviationMultiplier
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.NoiseStandardDeviationMultiplier, DEFAULT_NOISE_STDDEV_MULTIPLIER);
            }
        }

        public static double RTAverageWeightFactor
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.RTAverageWeightFactor, DEFAULT_RT_AVERAGE_WEIGHT_FACTOR);
            }
        }

        public static int LevelCount
        {
            get
            {
                // The cast truncates, and the result is clamped to at least 1. For example, 0.5 or
                // -3 gives 1, and 7.8 gives 7.
                var levels = (int)AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.LevelCount, DEFAULT_LEVEL_COUNT);
                return levels >= 1 ? levels : 1;
            }
        }

        public static double LeftRetentionTimeDelta
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.LeftRetentionTimeDelta,DEFAULT_LEFT_RETENTION_TIME_DELTA);
            }
        }

        public static double RightRetentionTimeDelta
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.RightRetentionTimeDelta, DEFAULT_RIGHT_RETENTION_TIME_DELTA);
            }
        }

        public static string RetentionTimeDeltaUnits
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.RetentionTimeDeltaUnits, DEFAULT_RETENTION_TIME_DELTA_UNITS);
            }
        }

        /// <summary>
        /// The method setup tab's TRA Optimisation anaylysis mode option's default value.
        /// This setting can be modified by user from the application's .config file.
        /// If the application is running with ChromAD license,there is only Chromatogram option in the 
        /// method setup tab's TRA anaylysis mode.
        /// If the application is running with ISIS license, there is only Time Chart option in the
        /// method setup tab's TRA analysis mode.
        /// 
        /// If the setting in .config is "Chromatogram", but the license is ISIS, the 
        /// method setup tab's TRA analysis mode will be always "Time Chart".
        /// If the setting in .config is "TimeChart",but the license is ChromAD. the 
        /// method setup tab's TRA analysis mode will be always "Chromatogram".
        /// </summary>
        public static string AnalysisModeOfTRA
        {
            // Without the chromato option, the result is always "Timechart" and the configured
            // value is ignored.
            get
            {
                string defaultMode = nameof(AnalysisMode.Timechart);

                // With the chromato option, the configured mode is used if it parses as an
                // AnalysisMode name. Any other value, including an empty one, falls back to
                // Chromatogram.
                if (OptionUtils.IsChromatoInstalled())
                {
                    defaultMode =  AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.AnalysisModeOfTRA, DEFAULT_ANALYSIS_MODE_TRA);
                    try
                    {
                        // if the mode in .config is wrong, set Chromatogram as the default.
                        Enum.Parse(typeof(AnalysisMode), defaultMode);
                    }
                    catch
                    {
                        defaultMode = nameof(AnalysisMode.Chromatogram);
                    }
                }

                return defaultMode;
            }            
        }

        /// <summary>
        /// Fixed defaults of a new target compound: ICP results are in ppb, the m/z window in AMU,
        /// the signal is MS and there is no MS/MS transition.
        /// </summary>
        public const string ConcentrationUnits = "ppb";
        public const string MZExtractionWindowUnits = "AMU";
        public const string SignalType = "MS";
        public const string Transition = "";
    }
}
