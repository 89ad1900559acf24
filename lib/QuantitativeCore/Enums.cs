using System;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    using DataAnalysis = global::Agilent.MassMelvavelmetry.DataAnalysis;

    /// <summary>
    /// Converts between text and the quant enums. Every parse falls back to a fixed default and
    /// writes a trace warning instead of throwing. (The quant twin of the ICP class.)
    /// </summary>
    public static class Enums
    {
        private const string CatWarning = "[WARNING] Enums";

        /// <summary>A null, empty or unknown name yields MRM.</summary>
        public static ScanType ParseScanType(string str)
        {
            return Parse(str, ScanType.MRM);
        }

        /// <summary>Any MS scan type not listed, including Unspecified, maps to MRM.</summary>
        public static ScanType ToScanType(DataAnalysis.MSScanType msScanType)
        {
            switch (msScanType)
            {
                case DataAnalysis.MSScanType.Scan:
                    return ScanType.Ms1Scan;
                case DataAnalysis.MSScanType.SIM:
                    return ScanType.Ms1SIM;
                case DataAnalysis.MSScanType.ProductIon:
                    return ScanType.ProductIon;
                case DataAnalysis.MSScanType.PrecursorIon:
                    return ScanType.PrecursorIon;
                case DataAnalysis.MSScanType.NeutralLoss:
                    return ScanType.NeutralLoss;
                case DataAnalysis.MSScanType.NeutralGain:
                    return ScanType.NeutralGain;
                default:
                    return ScanType.MRM;
            }
        }

        public static DataAnalysis.MSLevel ToMSLevel(ScanType scanType)
        {
            switch (scanType)
            {
                case ScanType.Ms1Scan:
                case ScanType.Ms1SIM:
                case ScanType.Ms2Scan:
                case ScanType.Ms2SIM:
                    return DataAnalysis.MSLevel.MS;
                case ScanType.MRM:
                case ScanType.ProductIon:
                case ScanType.PrecursorIon:
                case ScanType.NeutralLoss:
                case ScanType.NeutralGain:
                    return DataAnalysis.MSLevel.MSMS;
                default:
                    return DataAnalysis.MSLevel.All;
            }
        }

        public static UncertaintyMode ParseUncertaintyMode(string str)
        {
            return Parse(str, UncertaintyMode.Relative);
        }

        /// <summary>A null or unknown name yields GreatestResponse.</summary>
        public static PeakSelectionCriterion ParsePeakSelectionCriterion(string str)
        {
            return Parse(str, PeakSelectionCriterion.GreatestResponse);
        }

        /// <summary>A null or unknown name yields PeakToPeak.</summary>
        public static DataAnalysis.NoiseType ParseNoiseType(string str)
        {
            return Parse(str, DataAnalysis.NoiseType.PeakToPeak);
        }

        /// <summary>
        /// True for the Calibration, QC and CC sample types; names that do not parse count as
        /// none of them.
        /// </summary>
        public static bool IsCalibrationOrQCOrCCSample(string sampleTypeName)
        {
            SampleType sampleType;
            if (!TryParse(sampleTypeName, out sampleType))
            {
                return false;
            }
            return SampleType.Calibration == sampleType || SampleType.QC == sampleType || SampleType.CC == sampleType;
        }

        private static T Parse<T>(string str, T defaultValue) where T : struct
        {
            T value;
            if (TryParse(str, out value))
            {
                return value;
            }
            Trace.WriteLine("Unknown " + typeof(T).Name + " = " + str + ", defaulting to " + defaultValue, CatWarning);
            return defaultValue;
        }

        private static bool TryParse<T>(string str, out T value) where T : struct
        {
            value = default(T);
            if (str == null || !Enum.IsDefined(typeof(T), str))
            {
                return false;
            }
            value = (T)Enum.Parse(typeof(T), str);
            return true;
        }
    }
}
