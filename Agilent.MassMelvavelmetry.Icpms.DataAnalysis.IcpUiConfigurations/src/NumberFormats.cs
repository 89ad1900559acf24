/*
 * Maps data column names to .NET numeric format strings, so that each column of quantitative
 * results is displayed with a fixed precision or style. The static constructor fills one shared
 * dictionary by calling AddFormats once per numeric category. Each call picks a format for each
 * column in this order: a format set in UIConfiguration for that column, then one set for the
 * category, then the built-in default constant. Readers use Contains and the GetColumnNumberFormat
 * overloads, while AddFormat registers more columns at run time. All dictionary access in
 * AddFormats, AddFormat, Contains and the one-argument lookup is serialized on one lock object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;


using Schema = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Static-only holder of the column-to-format table; the private constructor means it is never
	/// instantiated.
	/// </summary>
	public class NumberFormats
	{
        private const string CatBase = "NumberFormats";
        private const string CatError = "[ERROR] NumberFormats";

		// default formats
		private const string MassFormat = "F0";
		private const string TimeFormat = "F3";
		private const string RSDRatioFormat = "F1";
		private const string R2Format = "F8";
		private const string SignalToNoiseFormat = "F2";
		/// <summary>
		/// Not const, because the value comes from CommonUtilities. Static field initializers run
		/// before the static constructor body, so this value is already set when the constructor
		/// passes it to AddFormats.
		/// </summary>
		private static string ConcentrationFormat = CommonUtilities.DefaultSignificantFormat;
		private const string VolumeFormat = "F4";
		private const string ResponseFormat = "N2";
		private const string AreaHeightFormat = "F0";
		private const string FactorFormat = "N4";
		private const string GeneralAmountFormat = "G4";
		private const string InstrumentFormat = "F1";
		/// <summary>
		/// "D" applies to integral values only; .NET throws FormatException if it is used on a
		/// floating-point value.
		/// </summary>
		private const string CounterFormat = "D";
		private const string QualifierRangeFormat = "F2";
		/// <summary>
		/// "R" is the round-trip format, so a formatted double parses back to the same value. It is
		/// also returned for any column that has no entry in the table.
		/// </summary>
		private const string FullFormat = "R";
		private const string UnknownFormat = "R";
		private const string CorrelationFormat = "F4";
		private const string WindowFilterFormat = "F2";
		private const string SDFormat = "F4";
		private const string DilutionForamt = "F4";
		private const string BECFormat = "G4";
		private const string CalOutlierFormat = "F1";
		private const string QCCriteriaFormat = "G3";
		private const string WeightOrValumeFormat = "G5";
		private const string DLFormat = "G4";
        private const string AbundanceFormat = "F4";


        /// <summary>
        /// Like ConcentrationFormat, this and the ISTD ratio format are read from CommonUtilities
        /// during type initialization, before the constructor registers the columns that use them.
        /// </summary>
        private static string CprOrCountFormat = CommonUtilities.DefaultCpsOrCountFormat;
		private static string ISTDRatioFormat = CommonUtilities.DefaultISTDRatioFormat;

		/// <summary>
		/// Guards m_formats. Dictionary&lt;TKey,TValue&gt; is not safe for concurrent writers, and
		/// AddFormat can add entries after type initialization.
		/// </summary>
		private static readonly object m_lock;
		/// <summary>
		/// Keys are column names and values are format strings. Each key is stored once; AddFormats
		/// skips a duplicate and AddFormat throws on one.
		/// </summary>
		private static readonly Dictionary<string, string> m_formats;

        /// <summary>
        /// Column lists that belong to three categories whose formats come from CommonUtilities.
        /// They are public so that the Is...FormatColumn helpers and other callers can tell which
        /// columns follow those shared formats.
        /// </summary>
        public static readonly string[]
            ConcFormatColumns, CpsOrCountFormatColumns, ISTDRatioFormatColumns;

        private NumberFormats()
        {            
        }

		/// <summary>
		/// Custom scientific pattern with three decimals and a signed exponent; 0.0123456 renders
		/// as "1.235E-2".
		/// </summary>
		private const string IRFormat = "0.000E+0";
		private const string MBCC = "F5";

		/// <summary>
		/// Builds the table in a fixed order. Because AddFormats keeps the first entry for a
		/// column, a column listed under two categories keeps the format of the earlier call.
		/// </summary>
		static NumberFormats()
		{
            m_lock = new object();

            // Concentration related columns for Icp Ms and Quant de
            ConcFormatColumns = new string[] {
                Schema.TargetCompound.ISTDConcentration,
                Schema.Peak.CalculatedConcentration,
                Schema.Peak.FinalConcentration,
                Schema.Calibration.LevelConcentration,
                "LevelConcentrationWrapper",
                Schema.Calibration.CalculatedConc,
                Schema.TargetCompound.AverageConcentration,
                "FinalAverageConcWrapper",
                "SQFinalResultWrapper",
                Schema.Peak.IDResult,
                Schema.TargetCompound.SpikeConc,
                Schema.TargetCompound.FQBlankConcentration
            };

            // Cps or Count related columns for Icp Ms and Quant de
            CpsOrCountFormatColumns = new string[] {
                Schema.TargetCompound.AverageRawCountOrCPS,
                Schema.TargetCompound.SQCPS,
                SchemaConsts.CalibrationLevelResponse,
                Schema.Peak.CPS,
                Schema.Peak.RawCountOrCPS,
                Schema.Peak.Count,
                Schema.IRDenominator.CPS,
                Schema.IRReplicate.CPS,
                Schema.TargetCompound.SQBkgCPS,
                "SQBkgCPSWrapper"
            };

            // ISTD ratio related columns for Icp Ms and Quant de
            ISTDRatioFormatColumns = new string[] {
                "ISTDRatio",
                Schema.Calibration.LevelResponseFactor
            };

			// Must be created before the AddFormats calls below, which write into it.
			m_formats = new Dictionary<string, string>();

			// Each call sets a column's format from its configured column format, else its
			// configured Mass category format, else "F0".
			AddFormats(NumericColumnCategory.Mass, MassFormat, new string[] {
                                                                          Schema.TargetCompound.AreaCorrectionMZ, 
                                                                          Schema.TargetCompound.MZ,
                                                                          Schema.TargetCompound.SelectedMZ,
                                                                          Schema.TargetCompound.MZScanRangeLow,
                                                                          Schema.TargetCompound.MZScanRangeHigh,
                                                                          Schema.TargetCompound.NeutralLossGain,
			}, m_formats);

            AddFormats(NumericColumnCategory.Time, TimeFormat, new string[] {
					Schema.Batch.Attribute.NonReferenceWindow, 
					Schema.Batch.Attribute.CorrelationWindow,
					Schema.Batch.Attribute.ReferenceWindow,
					Schema.Batch.EquilibrationTime, 
					Schema.TargetCompound.RetentionTime,
					Schema.TargetCompound.MethodRetentionTime, 
					Schema.TargetCompound.LeftRetentionTimeDelta,
					Schema.TargetCompound.RetentionTimeWindow, 
					Schema.TargetCompound.RightRetentionTimeDelta,
					Schema.Peak.BaselineEnd, 
					Schema.Peak.BaselineStart, 
					Schema.Peak.IntegrationStartTime,
					Schema.Peak.IntegrationEndTime, 
					Schema.Peak.RelativeRetentionTime, 
					Schema.Peak.RetentionTimeDifference,
					Schema.Peak.SelectedGroupRetentionTime,
                    Schema.Peak.SelectedTargetRetentionTime
			}, m_formats);

			AddFormats(NumericColumnCategory.RSDRatio, RSDRatioFormat, new string[] {
					Schema.TargetCompound.AccuracyMaximumPercentDeviation,
					Schema.TargetCompound.MatrixSpikeMaximumPercentDeviation,
					Schema.TargetCompound.MatrixSpikePercentRecoveryMaximum,
					Schema.TargetCompound.MatrixSpikePercentRecoveryMinimum,
					Schema.TargetCompound.MaximumPercentResidual,
					Schema.TargetCompound.QCMaximumDeviation,
					Schema.TargetCompound.RelativeResponseFactorMaximumPercentDeviation,
					Schema.TargetCompound.RelativeRetentionTimeMaximumPercentDeviation,
					Schema.TargetCompound.ResponseFactorMaximumPercentDeviation,
					Schema.TargetCompound.SurrogatePercentRecoveryMaximum,
					Schema.TargetCompound.SurrogatePercentRecoveryMinimum,
					Schema.TargetCompound.AverageRelativeRetentionTime,
					Schema.TargetCompound.Multiplier,
					Schema.TargetCompound.NoiseStandardDeviationMultiplier,
					Schema.TargetCompound.QCMaximumPercentRSD,
					Schema.Peak.BaselineStandardDeviation,
					Schema.Peak.MatrixSpikePercentRecovery,
					Schema.Peak.MatrixSpikePercentDeviation,
					Schema.Peak.SurrogatePercentRecovery,
                    Schema.Peak.Accuracy,
                    Schema.Peak.ISTDConcentrationRatio,
                    Schema.Peak.ISTDResponseRatio,
                    Schema.Peak.ResponseRatio,
                    Schema.TargetQualifier.RelativeResponse,
                    Schema.TargetQualifier.MethodRelativeResponse,
                    Schema.TargetQualifier.Uncertainty,
				    Schema.PeakQualifier.QualifierResponseRatio,
				    "ConcentrationRSD",
				    "CPSRSD",
                    Schema.TargetCompound.MaximumCountRSD,
                    Schema.Calibration.LevelRSD,
                    Schema.IRDenominator.RatioRSD
			}, m_formats);

			// IntegrationTime and SQIntegrationTime are grouped here with the curve-fit R values,
			// so they get the Correlation format ("F4" by default) and not the Time format.
			AddFormats(NumericColumnCategory.Correlation, CorrelationFormat, new string[] {
				"CurveFitR",
				Schema.TargetCompound.IntegrationTime,
                Schema.TargetCompound.SQIntegrationTime,
                Schema.TargetCompound.MinimumCurveFitR
			}, m_formats);

			AddFormats(NumericColumnCategory.R2, R2Format, new string[] {
					Schema.TargetCompound.CurveFitMinimumR2,
					Schema.TargetCompound.CurveFitR2
			}, m_formats);

            AddFormats(NumericColumnCategory.SignalToNoise, SignalToNoiseFormat, new string[] {
				Schema.TargetCompound.MinimumSignalToNoiseRatio,
				Schema.Peak.SignalToNoiseRatio
			}, m_formats);

            // Concentration is registered in two calls: this one uses the public ConcFormatColumns
            // list, and the next adds the limit and expected-value columns with the same default.
            AddFormats(NumericColumnCategory.Concentration, ConcentrationFormat, ConcFormatColumns, m_formats);

			AddFormats(NumericColumnCategory.Concentration, ConcentrationFormat, new string[] {
					Schema.TargetCompound.DilutionHighestConcentration,
					Schema.TargetCompound.ExpectedConcentration,
					Schema.TargetCompound.MatrixAConcentrationLimitHigh,
					Schema.TargetCompound.MatrixAConcentrationLimitLow,
					Schema.TargetCompound.MatrixBConcentrationLimitHigh,
					Schema.TargetCompound.MatrixBConcentrationLimitLow,
					Schema.TargetCompound.MatrixSpikeConcentration,
					Schema.TargetCompound.MaximumBlankConcentration,
					Schema.TargetCompound.SurrogateConcentration,
					Schema.TargetCompound.SurrogateConcentrationLimitHigh,
					Schema.TargetCompound.SurrogateConcentrationLimitLow
			}, m_formats);

            // Uses the public list, so IsCpsOrCountFormatColumn answers for exactly the columns
            // registered here.
            AddFormats(NumericColumnCategory.CpsOrCount, CprOrCountFormat, CpsOrCountFormatColumns, m_formats);

            AddFormats(NumericColumnCategory.ISTDRatio, ISTDRatioFormat, ISTDRatioFormatColumns, m_formats);

			AddFormats(NumericColumnCategory.Volume, VolumeFormat, new string[] {
				Schema.Batch.InjectorVolume
			}, m_formats);

			AddFormats(NumericColumnCategory.Response, ResponseFormat, new string[] {
					Schema.TargetCompound.ISTDResponseLimitLow,
					Schema.TargetCompound.ISTDResponseLimitHigh,
					Schema.TargetCompound.ResponseCheckMinimum,
					Schema.Peak.AreaCorrectionResponse, 
					Schema.Peak.TargetResponse,
					Schema.TargetCompound.AverageTargetResponse,
                    Schema.Peak.MassBiasCorrectedCountOrCPS,
                    Schema.TargetCompound.SQResult
			}, m_formats);

			AddFormats(NumericColumnCategory.AreaHeight, AreaHeightFormat, new string[] {
					Schema.Peak.Area,
					Schema.Peak.Height,
					Schema.Peak.Width
				}, m_formats);

			AddFormats(NumericColumnCategory.Factor, FactorFormat, new string[] {
					Schema.TargetCompound.AreaCorrectionFactor,
					Schema.TargetCompound.AverageResponseFactor,
					Schema.TargetCompound.MinimumAverageResponseFactor,
					Schema.Peak.ISTDRelativeResponseFactor,
					Schema.TargetCompound.RxUnlabeledIsotopicDilution,
                    Schema.TargetCompound.RyLabeledIsotopicDilution
			}, m_formats);

            // Isotope ratio columns use the custom scientific pattern IRFormat.
            AddFormats(NumericColumnCategory.IsotopeRatio, IRFormat, new string[] {
					Schema.IRDenominator.Ratio,
					Schema.IRReplicate.Ratio
			}, m_formats);

			AddFormats(NumericColumnCategory.GeneralAmount, GeneralAmountFormat, new string[] {
					Schema.Batch.SampleAmount,
					Schema.Batch.TotalSampleAmount,
					Schema.TargetCompound.CurveFitLimitHigh,
					Schema.TargetCompound.CurveFitLimitLow,
					"LimitOfDetection",
					Schema.TargetCompound.LimitOfQuantitation,
					Schema.TargetCompound.PeakFilterThresholdValue,
					Schema.TargetCompound.SampleAmountLimitHigh,
					Schema.TargetCompound.SampleAmountLimitLow,
					Schema.TargetCompound.SQFactor
			}, m_formats);

			AddFormats(NumericColumnCategory.Instrument, InstrumentFormat, new string[] {
					Schema.TargetCompound.CollisionEnergy,
					Schema.TargetCompound.FragmentorVoltage
			}, m_formats);

			AddFormats(NumericColumnCategory.QualifierRange, QualifierRangeFormat, new string[] {
                                                Schema.TargetQualifier.QualifierRangeMaximum, 
                                                Schema.TargetQualifier.QualifierRangeMinimum 
                                                }, m_formats);

            // Any of these columns that holds a non-integral value needs a configured override,
            // because "D" throws on floating-point values.
            AddFormats(NumericColumnCategory.Counter, CounterFormat, new string[] {
                    Schema.Calibration.LevelAverageCounter,
                    Schema.Batch.SQMinimumCPSToReport,
                    Schema.TargetCompound.SQAtomicNumber,
                    Schema.TargetCompound.IDPartnerMass
            }, m_formats);

            AddFormats(NumericColumnCategory.WindowFilter, WindowFilterFormat, new string[] {
                                                          Schema.TargetCompound.MZExtractionWindowFilterLeft,
                                                          Schema.TargetCompound.MZExtractionWindowFilterRight
                                            }, m_formats);

            AddFormats(NumericColumnCategory.SD, SDFormat, new string[] {
                                                          Schema.TargetCompound.CalculatedConcentrationSD,
                                                          Schema.TargetCompound.CPSSD
                }, m_formats);

            // Four decimals by default; for example a dilution of 2.5 renders as "2.5000".
            AddFormats(NumericColumnCategory.Dilution, DilutionForamt, new string[] {
                                                          Schema.Batch.Dilution,
                                                          "DilutionWrapper",
                                                          Schema.Batch.AutoDilution,
                                                          Schema.Batch.TotalDilution
                }, m_formats);

            AddFormats(NumericColumnCategory.BEC, BECFormat, new string[] {
                                                          "CurveFitBEC"
                }, m_formats);

            AddFormats(NumericColumnCategory.CalOutlier, CalOutlierFormat, new string[] {
                                                          Schema.TargetCompound.MaximumCalStabilityCheck,
                                                          Schema.TargetCompound.MaximumISTDRecoveryPercent,
                                                          Schema.TargetCompound.MinimumCalStabilityCheck,
                                                          Schema.TargetCompound.MinimumISTDRecoveryPercent,
                                                          Schema.TargetCompound.ISTDRecoveryPercent,
                                                          "Stability"
                }, m_formats);

            AddFormats(NumericColumnCategory.QCCriteria, QCCriteriaFormat, new string[] {
                                                          Schema.TargetCompound.QCFilterCriteriaMeasuredValue,
                                                          Schema.TargetCompound.QCFilterCriteriaExpectedValue,
                                                          Schema.TargetCompound.QCFilterCriteriaLowerLimit,
                                                          Schema.TargetCompound.QCFilterCriteriaUpperLimit,
                                                          Schema.TargetCompound.QCMainCriteriaMeasuredValue,
                                                          Schema.TargetCompound.QCMainCriteriaExpectedValue,
                                                          Schema.TargetCompound.QCMainCriteriaLowerError1Limit,
                                                          Schema.TargetCompound.QCMainCriteriaLowerError2Limit,
                                                          Schema.TargetCompound.QCMainCriteriaUpperError1Limit,
                                                          Schema.TargetCompound.QCMainCriteriaUpperError2Limit
                }, m_formats);

            // "G5" keeps at most five significant digits and switches to scientific notation for
            // large or small magnitudes.
            AddFormats(NumericColumnCategory.WeightOrValume, WeightOrValumeFormat, new string[] {
                                                          Schema.TargetCompound.IDSpikeWeightOrVolume,
                                                          Schema.TargetCompound.IDSampleWeightOrVolume
                }, m_formats);

            //for abundance in flags
            AddFormats(NumericColumnCategory.IRAbundance, AbundanceFormat, new string[] {
                                                          Schema.TargetCompound.IRAbundance,
                                                          "Abundance"
                }, m_formats);
            
            // for MBCC in ICP IS Method
            AddFormats(NumericColumnCategory.MBCC, AbundanceFormat, new string[] {
                                                          Schema.IRDenominator.MBCC
                }, m_formats);  

		}

		/// <summary>
		/// Resolves one category format and applies it to a batch of columns, adding only columns
		/// not yet present, so earlier registrations win. Called only from the static constructor,
		/// where the formats argument is m_formats.
		/// </summary>
		private static void AddFormats(NumericColumnCategory category, string defaultFormat, string[] columns, Dictionary<string, string> formats)
		{
            string columnCategoryFormat, columnFormat;
            lock (m_lock)
            {
                // The category lookup happens once per batch. A null result means nothing is
                // configured, so the built-in default is used.
                columnCategoryFormat = UIConfiguration.InternalGetColumnCategoryNumberFormat(category);
                if (columnCategoryFormat == null)
                {
                    columnCategoryFormat = defaultFormat;
                }

                // A column-specific setting overrides the category format for that column only.
                // For example, if Peak.Area had its own configured format, Height and Width would
                // still get the AreaHeight format.
                foreach (string column in columns)
                {
                    columnFormat = UIConfiguration.InternalGetColumnNumberFormat(column);
                    if (columnFormat == null)
                    {
                        columnFormat = columnCategoryFormat;
                    }

                    // Skips columns that are already registered, so repeated lists such as the two
                    // Concentration calls cannot throw.
                    if (!formats.ContainsKey(column))
                    {
                        formats.Add(column, columnFormat);
                    }
                }
            }
		}

        /// <summary>
        /// Case-sensitive key check under the lock; it tells whether a column has a registered
        /// format or would fall back to "R".
        /// </summary>
        public static bool Contains(string column)
        {
            lock (m_lock)
            {
                return m_formats.ContainsKey(column);
            }
        }

		/// <summary>
		/// Registers one column at run time using the same precedence as AddFormats: column
		/// setting, then category setting, then the switch below. Unlike AddFormats, it does not
		/// check for an existing key, so calling it twice for the same column throws
		/// ArgumentException from Dictionary.Add.
		/// </summary>
		public static void AddFormat(string column, NumericColumnCategory category)
		{
			string columnFormat = UIConfiguration.InternalGetColumnNumberFormat(column);
			if (columnFormat == null)
			{
                columnFormat = UIConfiguration.InternalGetColumnCategoryNumberFormat(category);
            }

			// Reached only when UIConfiguration has neither a column nor a category format.
			if (columnFormat == null)
			{
				switch (category)
				{
					case NumericColumnCategory.Mass:
						columnFormat = MassFormat;
						break;
					case NumericColumnCategory.Time:
						columnFormat = TimeFormat;
						break;
					case NumericColumnCategory.RSDRatio:
						columnFormat = RSDRatioFormat;
						break;
					case NumericColumnCategory.R2:
						columnFormat = R2Format;
						break;
					case NumericColumnCategory.SignalToNoise:
						columnFormat = SignalToNoiseFormat;
						break;
					case NumericColumnCategory.Concentration:
						columnFormat = ConcentrationFormat;
						break;
					case NumericColumnCategory.Volume:
						columnFormat = VolumeFormat;
						break;
					case NumericColumnCategory.Response:
						columnFormat = ResponseFormat;
						break;
					case NumericColumnCategory.AreaHeight:
						columnFormat = AreaHeightFormat;
						break;
					case NumericColumnCategory.Factor:
						columnFormat = FactorFormat;
						break;
					case NumericColumnCategory.GeneralAmount:
						columnFormat = GeneralAmountFormat;
						break;
					case NumericColumnCategory.Instrument:
						columnFormat = InstrumentFormat;
						break;
					case NumericColumnCategory.Counter:
						columnFormat = CounterFormat;
						break;
					case NumericColumnCategory.QualifierRange:
						columnFormat = QualifierRangeFormat;
						break;
					case NumericColumnCategory.Full:
						columnFormat = FullFormat;
						break;
					case NumericColumnCategory.Unknown:
						columnFormat = UnknownFormat;
						break;
					case NumericColumnCategory.Correlation:
						columnFormat = CorrelationFormat;
						break;
					case NumericColumnCategory.WindowFilter:
						columnFormat = WindowFilterFormat;
						break;
					case NumericColumnCategory.SD:
						columnFormat = SDFormat;
						break;
                    case NumericColumnCategory.Dilution:
                        columnFormat = DilutionForamt;
						break;
                    case NumericColumnCategory.BEC:
                        columnFormat = BECFormat;
						break;
                    case NumericColumnCategory.CalOutlier:
                        columnFormat = CalOutlierFormat;
						break;
                    case NumericColumnCategory.QCCriteria:
                        columnFormat = QCCriteriaFormat;
						break;
                    case NumericColumnCategory.WeightOrValume:
                        columnFormat = WeightOrValumeFormat;
						break;
					// Categories without their own case, such as IsotopeRatio, ISTDRatio, CpsOrCount,
					// IRAbundance and MBCC, fall back to "R" here even though the static constructor
					// registers them with their own defaults.
					default:
						columnFormat = UnknownFormat;
						break;
				}
			}
			// The configuration lookups above run outside the lock; only the write into the shared
			// table is serialized.
			lock (m_lock)
			{
				m_formats.Add(column, columnFormat);
			}
		}


        /// <summary>
        /// Looks up the category's enum name as if it were a column name, for example the key
        /// "Mass". The result is "R" unless an entry with that exact name was registered.
        /// </summary>
        public static string GetCategoryNumberFomat(InstrumentType instrumentType, NumericColumnCategory cat)
        {
            return GetColumnNumberFormat(instrumentType, cat.ToString());
        }

        /// <summary>
        /// Returns "R" for an unregistered column after writing a trace message under the error
        /// category when tracing is enabled, so an unknown column still formats at full precision
        /// instead of failing.
        /// </summary>
        public static string GetColumnNumberFormat(string column)
        {
            lock (m_lock)
            {
                if (!m_formats.ContainsKey(column))
                {
                    // Concatenation happens before string.Format, so the column name is passed in
                    // as the format pattern itself.
                    if (ts.TraceError)
                        Trace.WriteLine(string.Format("Unknown number format for " + column), CatError);
                    return UnknownFormat;
                }
                return m_formats[column];
            }
        }

        /// <summary>
        /// Lets a format registered under "&lt;InstrumentType&gt;.&lt;column&gt;" override the
        /// plain column format for one instrument type. With Unspecified, or when no prefixed key
        /// exists, it behaves like the one-argument overload, except that it reads the table
        /// without taking m_lock.
        /// </summary>
        public static string GetColumnNumberFormat(InstrumentType instrumentType, string column)
        {
            //if the instrument type is specific, we look for the fomat the instrument is using
            //if it is found, use it, if not, we continue the normal procedure

            if (instrumentType != InstrumentType.Unspecified)
            {
                // Builds the key from the enum member name, a dot and the column name. Only an
                // entry registered under that exact composed string matches.
                StringBuilder colummname = new StringBuilder(instrumentType.ToString());
                colummname.Append(".");
                colummname.Append(column);
                if (m_formats.ContainsKey(colummname.ToString()))
                {
                    return m_formats[colummname.ToString()];
                }
            }

            //we can't find the format that the instrument type is using, so we use the default procedure

            if (!m_formats.ContainsKey(column))
            {
                // Same trace-and-fallback path as the single-argument overload, with "R" returned
                // for unknown columns.
                if(ts.TraceError)
                    Trace.WriteLine(string.Format("Unknown number format for " + column), CatError);
                return UnknownFormat;
            }
            return m_formats[column];
        }
				
		/// <summary>
		/// The following getters return the built-in defaults and ignore any UIConfiguration
		/// overrides, so they can differ from what GetColumnNumberFormat returns for a configured
		/// column.
		/// </summary>
		public static string GetMassFormat()
		{
			return MassFormat;
		}

		public static string GetDilutionFormat()
		{
			return DilutionForamt;
		}
		public static string GetBECFormat()
		{
			return BECFormat;
		}
		public static string GetCalRFormat()
		{
			return CorrelationFormat;
		}

		/// <summary>
		/// DLFormat is reachable only through this getter; no column in the table is registered
		/// with it.
		/// </summary>
		public static string GetDlFormat()
		{
			return DLFormat;	
		}
		/// <summary>
		/// Multipliers share the RSDRatio default "F1", and Schema.TargetCompound.Multiplier is
		/// registered under that category.
		/// </summary>
		public static string GetMultiplierFormat()
		{
			return RSDRatioFormat;
		}
		public static string GetAmountFormat()
		{
			return GeneralAmountFormat;
		}

		public static string GetFactorFormat()
		{
			return FactorFormat;
		}

		public static string GetResponseFormat()
		{
			return ResponseFormat;
		}

		/// <summary>
		/// Returns the CommonUtilities default captured during type initialization, not a
		/// per-column configured value.
		/// </summary>
		public static string GetConcentrationFormat()
		{
			return ConcentrationFormat;
		}

		/// <summary>
		/// Like the concentration getter, this returns the CommonUtilities value read during type
		/// initialization.
		/// </summary>
		public static string GetCprOrCountFormat()
		{
			return CprOrCountFormat;
		}

		public static string GetISTDRatioFormat()
		{
			return ISTDRatioFormat;
		}

        public static string GetStabilityPercentFormat()
        {
            return CalOutlierFormat;
        }

        public static string GetAbundanceFormat()
        {
            return AbundanceFormat;
        }

		public static string GetAreaHeightFormat()
		{
			return AreaHeightFormat;
		}

        /// <summary>
        /// Linear, case-sensitive scan of the public list. A null name returns false unless the
        /// list holds a null entry. The CpsOrCount and ISTDRatio variants below work the same way
        /// on their own lists.
        /// </summary>
        public static bool IsConcFormatColumn(string columnName)
        {
            foreach (var col in ConcFormatColumns)
                if (columnName == col)
                    return true;

            return false;
        }

        public static bool IsCpsOrCountFormatColumn(string columnName)
        {
            foreach (var col in CpsOrCountFormatColumns)
                if (columnName == col)
                    return true;

            return false;
        }

        public static bool IsISTDRatioFormatColumn(string columnName)
        {
            foreach (var col in ISTDRatioFormatColumns)
                if (columnName == col)
                    return true;

            return false;
        }
	}
}
