using System;
using System.IO;
using IcpAppLogic = Agilent.MassMelvavelmetry.Icpms.AppLogicConfiguration;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    // The quant twins of the ICP configuration classes of the same names: each reads its setting
    // from the AppLogic group of the local configuration, with the constant as fallback.

    /// <summary>Quantitation defaults for new method compounds (AppLogic/Quantitation).</summary>
    public static class QuantitationConfig
    {
        private const string GroupName = "AppLogic";
        private const string SectionName = "Quantitation";

        private static readonly string integratorParameters = IcpAppLogic.GetUserStringFromFile(
            Path.Combine(Path.GetDirectoryName(typeof(QuantitationConfig).Assembly.Location),
                IcpAppLogic.GetLocalValue(GroupName, SectionName, "IntegratorParameterFile", "rtedefault.xml")), null);

        /// <summary>Contents of the integrator parameter file beside this assembly; null when it cannot be read.</summary>
        public static string IntegratorParameters
        {
            get { return integratorParameters; }
        }

        public static string PeakFilterThreshold
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "PeakFilterThreshold", "PeakAreaPctThreshold"); }
        }

        public static double PeakFilterThresholdValue
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "PeakFilterThresholdValue", 5.0); }
        }

        public static int PeakFilterMaxPeakCount
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "PeakFilterMaxPeakCount", (short)100); }
        }

        public static double RetentionTimeWindow
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "RetentionTimeWindow", 2.0); }
        }

        /// <summary>True when PeakAreaOrHeight is "height" (any case); area otherwise.</summary>
        public static bool QuantitateByHeight
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "PeakAreaOrHeight", "Area").ToLowerInvariant() == "height"; }
        }

        public static string UnitOfConcentration
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "UnitOfConcentration", "ng/ml"); }
        }

        public static double Multiplier
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "Multiplier", 1.0); }
        }

        public static string PeakSelectionCriterion
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "PeakSelectionCriterion", "GreatestResponse"); }
        }
    }

    /// <summary>Outlier limits for new method compounds (AppLogic/OutlierSetup).</summary>
    public static class OutlierConfig
    {
        private const string GroupName = "AppLogic";
        private const string SectionName = "OutlierSetup";

        public static double AccuracyMaxPercentDeviation
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "AccuracyMaxPercentDeviation", 20.0); }
        }

        public static double QualifierRatioUncertainty
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "QualifierRatioUncertainty", 20.0); }
        }

        public static string UncertaintyMode
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "UncertaintyMode", "Relative"); }
        }

        public static double RetentionTimeWindow
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "RetentionTimeWindow", 10.0); }
        }

        public static string RetentionTimeWindowUnits
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "RetentionTimeWindowUnits", "Percent"); }
        }

        public static double RelativeRetentionTimeWindow
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "RelativeRetentionTimeWindow", 10.0); }
        }
    }

    /// <summary>Method-setup defaults for new method compounds (AppLogic/MethodSetup).</summary>
    public static class MethodSetupConfig
    {
        private const string GroupName = "AppLogic";
        private const string SectionName = "MethodSetup";

        public static string ScanMode
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "ScanMode", "MRM"); }
        }

        public static double MzExtractionWindowLeft
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "MzExtractionWindowLeft", 0.3); }
        }

        public static double MzExtractionWindowRight
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "MzExtractionWindowRight", 0.7); }
        }

        public static string MzExtractionWindowUnits
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "MzExtractionWindowUnits", "AMU"); }
        }

        public static double TofMzExtractionWindowLeft
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "TofMzExtractionWindowLeft", 20.0); }
        }

        public static double TofMzExtractionWindowRight
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "TofMzExtractionWindowRight", 20.0); }
        }

        public static string TofMzExtractionWindowUnits
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "TofMzExtractionWindowUnits", "ppm"); }
        }

        public static bool TimeReferenceFlag
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "TimeReferenceFlag", false); }
        }

        public static string NoiseAlgorithmType
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "NoiseAlgorithmType", "RMS"); }
        }

        public static double NoiseStandardDeviationMultiplier
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "NoiseStandardDeviationMultiplier", 5.0); }
        }

        public static string LibraryPath
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "LibraryPath", string.Empty); }
        }
    }

    /// <summary>Serial dilution defaults (AppLogic/SerialDilution).</summary>
    public static class SerialDilutionConfig
    {
        private const string GroupName = "AppLogic";
        private const string SectionName = "SerialDilution";

        public static short NumSerialDilutionLevels
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "NumSerialDilutionLevels", (short)6); }
        }

        /// <summary>Never null: an unset prefix is empty.</summary>
        public static string LevelNamePrefix
        {
            get { return IcpAppLogic.GetLocalValue(GroupName, SectionName, "LevelNamePrefix", string.Empty); }
        }
    }

    /// <summary>Application-wide quant switches (AppLogic/Application).</summary>
    public static class AppLogicConfiguration
    {
        /// <summary>True for high mass-accuracy (TOF) instruments, whose extraction windows differ.</summary>
        public static bool HighMassAccuracy
        {
            get { return IcpAppLogic.GetLocalValue("AppLogic", "Application", "HighMassAccuracy", false); }
        }
    }
}
