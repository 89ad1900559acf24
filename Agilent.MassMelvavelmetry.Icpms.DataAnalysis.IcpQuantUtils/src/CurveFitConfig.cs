/*
 * Supplies the calibration curve-fit choices: fit type, origin handling, weighting and the maximum
 * outlier count. Each value is read from the AppLogic group's CurveFit section through
 * AppLogicConfiguration.GetLocalValue, with a built-in default passed along for each key. The
 * class holds no state, so every getter performs a new lookup.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class CurveFitConfig
    {
        private const string GroupName = "AppLogic";
        private const string SectionName = "CurveFit";

        private class SettingName
        {
            public const string CurveFitType = "CurveFitType";
            public const string CurveFitOrigin = "CurveFitOrigin";
            public const string CurveFitWeight = "CurveFitWeight";
            public const string MaxOutlierCount = "MaxOutlierCount";
        }

        /// <summary>
        /// The three string defaults are token values (linear fit, forced origin, equal weighting),
        /// not enum members, so whatever text the configuration holds is passed on unchanged.
        /// </summary>
        private const string DEFAULT_CURVE_FIT_TYPE = "fitLinear";
        private const string DEFAULT_CURVE_FIT_ORIGIN = "originForce";
        private const string DEFAULT_CURVE_FIT_WEIGHT = "weightEqual";
        /// <summary>
        /// Declared as short so the default given to GetLocalValue has the same type as
        /// MaxOutlierCount's return value.
        /// </summary>
        private const short DEFAULT_MAX_OUTLIER_COUNT = 3;

        public static string CurveFitType
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.CurveFitType, DEFAULT_CURVE_FIT_TYPE); 
            }
        }

        public static string CurveFitOrigin
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.CurveFitOrigin, DEFAULT_CURVE_FIT_ORIGIN); 
            }
        }

        public static string CurveFitWeight
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.CurveFitWeight, DEFAULT_CURVE_FIT_WEIGHT); 
            }
        }

        public static short MaxOutlierCount
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MaxOutlierCount, DEFAULT_MAX_OUTLIER_COUNT);
            }
        }
    }
}
