/*
 * Exposes four read-only switches that say which analysis kinds are enabled. Each getter reads a
 * bool from the AppLogic group's Analysis section through AppLogicConfiguration.GetLocalValue and
 * passes its own DEFAULT_ constant with the key. Nothing is cached in this class, so every access
 * performs a fresh lookup.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class AnalysisConfig
    {
        private const string GroupName = "AppLogic";
        private const string SectionName = "Analysis";

        /// <summary>
        /// Key names looked up in the Analysis section; each property pairs exactly one of these
        /// keys with one DEFAULT_ constant below.
        /// </summary>
        private class SettingName
        {
            public const string FullQuantAnalysis = "FullQuantAnalysis";
            public const string SemiQuantAnalysis = "SemiQuantAnalysis";
            public const string IsotopeRatioAnalysis = "IsotopeRatioAnalysis";
            public const string IsotopeDilutionAnalysis = "IsotopeDilutionAnalysis";
        }

        /// <summary>
        /// Out of the box only full quant is on; semi quant, isotope ratio and isotope dilution all
        /// default to off.
        /// </summary>
        private const bool DEFAULT_FULLQUANT_ANALYSIS = true;
        private const bool DEFAULT_SEMIQUANT_ANALYSIS = false;
        private const bool DEFAULT_ISOTOPERATIO_ANALYSIS = false;
        private const bool DEFAULT_ISOTOPEDILUTION_ANALYSIS = false;

        /// <summary>
        /// The getter keeps no state, so repeated reads call GetLocalValue again rather than
        /// reusing an earlier answer.
        /// </summary>
        public static bool FullQuantAnalysis
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.FullQuantAnalysis, DEFAULT_FULLQUANT_ANALYSIS);
            }
        }

        public static bool SemiQuantAnalysis
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.SemiQuantAnalysis, DEFAULT_SEMIQUANT_ANALYSIS);
            }
        }

        public static bool IsotopeRatioAnalysis
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.IsotopeRatioAnalysis, DEFAULT_ISOTOPERATIO_ANALYSIS);
            }
        }

        public static bool IsotopeDilutionAnalysis
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.IsotopeDilutionAnalysis, DEFAULT_ISOTOPEDILUTION_ANALYSIS);
            }
        }
    }
}
