/*
 * Converts text and integers into this module's enums, and maps scan types between the local
 * ScanType and the shared MSScanType and MSLevel. Each text parser tries Enum.Parse and, on any
 * exception, keeps a preset fallback and writes a warning trace line under the CatWarning
 * category. The mapping methods are plain switches with fallbacks of their own. The blank-sample
 * checks take a sample type, as a name or a value, and return true only for the three blank
 * members.
 */
using System;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using DataAnalysis = global::Agilent.MassMelvavelmetry.DataAnalysis;

    public static class Enums
    {
        private const string CatBase = "Enums";
        private const string CatInfo = "[INFO] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatWarning = "[WARNING] " + CatBase;

        /// <summary>
        /// Enum.Parse here is case-sensitive and throws for null, empty or unknown names, so
        /// Ms1Scan parses but ms1scan falls back to MRM. A numeric string such as 3 is accepted as
        /// the underlying value without a warning.
        /// </summary>
        public static ScanType ParseScanType(string str)
        {
            ScanType scanType = ScanType.MRM;
            try
            {
                scanType = (ScanType)Enum.Parse(typeof(ScanType), str);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Unknown ScanType = " + str + ", defaulting to " + scanType.ToString(), CatWarning);
            }
            return scanType;
        }

        /// <summary>
        /// The split compares underlying enum values, so which switch handles a member depends on
        /// MSScanType's declared numbers. A member not matched in its branch, such as Unspecified,
        /// falls through to MRM.
        /// </summary>
        public static ScanType ToScanType(DataAnalysis.MSScanType msScanType)
        {
            DataAnalysis.MSScanType type = msScanType;
            if (type <= DataAnalysis.MSScanType.ProductIon)
            {
                switch (type)
                {
                    // Scan and SIM come back as the MS1 members, so
                    // ToScanType(ToMSScanType(Ms2Scan)) yields Ms1Scan, not Ms2Scan.
                    case DataAnalysis.MSScanType.Scan:
                        return ScanType.Ms1Scan;
                    case DataAnalysis.MSScanType.SIM:
                        return ScanType.Ms1SIM;
                    case DataAnalysis.MSScanType.MRM:
                        return ScanType.MRM;
                    case DataAnalysis.MSScanType.ProductIon:
                        return ScanType.ProductIon;
                }
            }
            else
            {
                switch (type)
                {

                    case DataAnalysis.MSScanType.PrecursorIon:
                        return ScanType.PrecursorIon;
                    case DataAnalysis.MSScanType.NeutralLoss:
                        return ScanType.NeutralLoss;
                    case DataAnalysis.MSScanType.NeutralGain:
                        return ScanType.NeutralGain;
                }
            }
            return ScanType.MRM;
        }

        public static DataAnalysis.MSScanType ToMSScanType(ScanType scanType)
        {
            ScanType type = scanType;
            // The MS1 and MS2 members of each pair map to the same MSScanType, so the level is
            // lost here; ToMSLevel does not preserve it either, since it reports MS for both.
            switch (type)
            {
                case ScanType.Ms1Scan:
                case ScanType.Ms2Scan:
                    return DataAnalysis.MSScanType.Scan;
                case ScanType.Ms1SIM:
                case ScanType.Ms2SIM:
                    return DataAnalysis.MSScanType.SIM;
                case ScanType.MRM:
                    return DataAnalysis.MSScanType.MRM;
                case ScanType.ProductIon:
                    return DataAnalysis.MSScanType.ProductIon;
                case ScanType.PrecursorIon:
                    return DataAnalysis.MSScanType.PrecursorIon;
                case ScanType.NeutralLoss:
                    return DataAnalysis.MSScanType.NeutralLoss;
                case ScanType.NeutralGain:
                    return DataAnalysis.MSScanType.NeutralGain;
                // Reached by any ScanType not named above, including values outside the declared
                // members.
                default:
                    return DataAnalysis.MSScanType.Unspecified;
            }
        }

        public static DataAnalysis.MSLevel ToMSLevel(ScanType scanType)
        {
            ScanType type = scanType;
            // All four scan and SIM members, the MS2 ones included, give MS; the other five named
            // members give MSMS.
            switch (type)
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
                    return DataAnalysis.MSLevel.Unspecified;
            }
        }

        /// <summary>
        /// Follows the same pattern as ParseScanType with Relative as the fallback, so a null
        /// string or a mismatched case such as relative returns Relative.
        /// </summary>
        public static UncertaintyMode ParseUncertaintyMode(string str)
        {
            UncertaintyMode sMode = UncertaintyMode.Relative;
            try
            {
                sMode = (UncertaintyMode)Enum.Parse(typeof(UncertaintyMode), str);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Unknown UncertaintyMode = " + str + ", defaulting to " + sMode.ToString(), CatWarning);
            }
            return sMode;
        }

        /// <summary>
        /// The cast keeps the int unchanged, so callers receive the raw value even when it names no
        /// declared member.
        /// </summary>
        public static UncertaintyMode ParseUncertaintyMode(int intValue)
        {
            UncertaintyMode retValue = UncertaintyMode.Relative;
            try
            {
                retValue = (UncertaintyMode)intValue;
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Unknown UncertaintyMode value = " + intValue + ", defaulting to " + retValue.ToString(), CatWarning);
            }
            return retValue;
        }

        /// <summary>
        /// Forwards with Percent as the fallback, the same text OutlierConfig uses by default for
        /// RetentionTimeWindowUnits.
        /// </summary>
        public static RTRecognitionWindowUnits ParseRTRecognitionWindowUnits(string str)
        {
            return ParseRTRecognitionWindowUnits(str, RTRecognitionWindowUnits.Percent);
        }

        /// <summary>
        /// The caller's defaultValue is returned for null, empty or unknown names, and it is the
        /// value named in the warning.
        /// </summary>
        public static RTRecognitionWindowUnits ParseRTRecognitionWindowUnits(string str, RTRecognitionWindowUnits defaultValue)
        {
            RTRecognitionWindowUnits units = defaultValue;
            try
            {
                units = (RTRecognitionWindowUnits)Enum.Parse(typeof(RTRecognitionWindowUnits), str);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Unknown RTRecognitionWindowUnits = " + str + ", defaulting to " + units.ToString(), CatWarning);
            }
            return units;
        }

        /// <summary>
        /// Forwards with Percent as the fallback.
        /// </summary>
        public static RTRecognitionWindowUnits ParseRTRecognitionWindowUnits(int intValue)
        {
            return ParseRTRecognitionWindowUnits(intValue, RTRecognitionWindowUnits.Percent);
        }

        public static RTRecognitionWindowUnits ParseRTRecognitionWindowUnits(int intValue, RTRecognitionWindowUnits defaultValue)
        {
            RTRecognitionWindowUnits retValue = defaultValue;
            try
            {
                retValue = (RTRecognitionWindowUnits)intValue;
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Unknown RTRecognitionWindowUnits value = " + intValue + ", defaulting to " + retValue.ToString(), CatWarning);

            }
            return retValue;
        }

        /// <summary>
        /// GreatestResponse is also QuantitationConfig's default text, so an unset setting and an
        /// unparseable one lead to the same criterion.
        /// </summary>
        public static PeakSelectionCriterion ParsePeakSelectionCriterion(string str)
        {
            PeakSelectionCriterion retValue = PeakSelectionCriterion.GreatestResponse;
            try
            {
                retValue = (PeakSelectionCriterion)Enum.Parse(typeof(PeakSelectionCriterion), str);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Unknown PeakSelectionCriterion value = " + str + ", defaulting to " + retValue.ToString(), CatWarning);
            }

            return retValue;
        }

        /// <summary>
        /// Unknown or null text falls back to ISTD from the shared NoiseType enum.
        /// </summary>
        public static DataAnalysis.NoiseType ParseNoiseType(string str)
        {
            DataAnalysis.NoiseType retValue = DataAnalysis.NoiseType.ISTD;
            try
            {
                retValue = (DataAnalysis.NoiseType)Enum.Parse(typeof(DataAnalysis.NoiseType), str);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Unknown NoiseType value = " + str + ", defaulting to " + retValue.ToString(), CatWarning);
            }

            return retValue;
        }

        /// <summary>
        /// A name that does not parse as a SampleType, including null or a case mismatch such as
        /// calblk, gives false instead of an exception.
        /// </summary>
        public static bool IsBlankSample(string sampleTypeName)
        {
            try
            {
                SampleType sampleType = (SampleType)Enum.Parse(typeof(SampleType), sampleTypeName);
                return IsBlankSample(sampleType);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Only CalBlk, FQBlk and SQBlk count as blank; every other member gives false.
        /// </summary>
        public static bool IsBlankSample(SampleType sampleType)
        {
            return SampleType.CalBlk == sampleType || SampleType.FQBlk == sampleType || SampleType.SQBlk == sampleType;
        }

    }
}
