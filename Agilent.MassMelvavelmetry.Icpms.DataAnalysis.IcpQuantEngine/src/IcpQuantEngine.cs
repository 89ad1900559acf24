/*
 * Turns calibration-standard responses into fitted calibration curves, and inverts each curve to
 * convert replicate peak responses into concentrations, averages and standard deviations stored on
 * the dataset's element, peak and batch rows. A caller first runs PrepQuantitateBatch or
 * PrepQuantitateSample, which recompute the ISTD coefficients, rebuild the list of enabled FQB
 * samples and clear the stale cached blank values. Quantitate is then called once per element row:
 * it collects usable calibration levels in two passes, fits them into the shared m_curveFit, and
 * CalculatePeak then reads that same fit to convert every accepted peak. FQB samples store their
 * concentrations in m_fqBlkData under their own SampleID, and later samples look up their latest
 * FQB and subtract its value, so an FQB must be quantitated before the samples that use it.
 * GetCalibCalculatedConc offers the same fit on its own, returning the back-calculated
 * concentration of each calibration level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Holds state for one batch: the dataset, the last fitted curve, the ISTD calculator, the FQB
    /// list and the cache of FQB concentrations. Methods share this state, so calls for different
    /// elements must not overlap.
    /// </summary>
    public class IcpQuantEngine
    {
        /// <summary>
        /// 定数(桁数)
        /// </summary>
        private const int NumDecimals = 2;
        /// <summary>
        /// 定数（未使用）
        /// </summary>
        private const double Unused = Double.MaxValue;
        /// <summary>
        /// 定数（無効）
        /// </summary>
        private const double Invalid = Double.MaxValue;
        /// <summary>
        /// 定数（バックグラウンド濃度）
        /// </summary>
        private const double BkgConc = -1.0D;
        /// <summary>
        /// 定数（最終ブランクが見つからなかったとき）
        /// </summary>
        private const short QBlkNotFound = -2;
        /// <summary>
        /// クエリ用string(サンプルID)
        /// (BatchID,SampleID)
        /// </summary>
        private const string SampleQuery = "BatchID={0} AND SampleID={1}";
        /// <summary>
        /// クエリ用string()
        /// </summary>
        private const string ElementQuery = "BatchID={0} AND SampleID={1} AND CompoundID={2}";
        /// <summary>
        /// クエリ用string()
        /// </summary>
        private const string CalibQuery = "BatchID={0} AND CalibrationID={1} AND CompoundID={2}";
        /// <summary>
        /// (QuantData)
        /// </summary>
        private QuantitationDataSet m_quant;
        /// <summary>
        /// Written by Quantitate through CallCurveFit and read by CalculatePeak.
        /// GetCalibCalculatedConc also overwrites it when its caller passes no fit object. Whatever
        /// it holds after one call is still there when the next call starts.
        /// </summary>
        private IcpCurveFit m_curveFit;
        /// <summary>
        /// (IstdCalc)
        /// </summary>
        private IcpIstdCalc m_istdCalc;
        /// <summary>
        /// Batch whose sample rows are looked up in GetSampleRow calls and in the FQB list query.
        /// </summary>
        private short m_batchID;
        /// <summary>
        /// Cache from an FQB SampleID to a dictionary keyed by "TuneStep_mz" text. Every key is
        /// added and looked up as a boxed short, and a Hashtable would not match the same number
        /// boxed as an int, so callers must keep the short type.
        /// </summary>
        private Hashtable m_fqBlkData;
        /// <summary>
        /// Boxed FqBlkData entries, one for each enabled FQB sample, rebuilt by UpdateFQBlkList and
        /// scanned by the two ordering lookups.
        /// </summary>
        private ArrayList m_fqBlkDateList;

        /// <summary>
        /// Its IsSpecificOrder and CanSpecificOrder flags decide whether GetLatestFQBlk orders FQBs
        /// by processing order or by acquisition time.
        /// </summary>
        private IcpCalibTools m_Calib;
        /// <summary>
        /// Passed to IcpBatchUtilities.IsCalibCaregorySample to decide whether a sample type
        /// belongs to the calibration category.
        /// </summary>
        private QCDataSetWrapper m_qcWrapper;

        /// <summary>
        /// Enum names as text, because the batch row stores the calibration method as a string.
        /// Quantitate compares sampleRows[0].CalibrationMethod with ExtCal.
        /// </summary>
        string ExtCal = CalibrationMethod.External.ToString();
        string StdAdd = CalibrationMethod.StandardAddition.ToString();

        /// <summary>
        /// A class and not a struct, so Quantitate can change Conc, NumFqBlk and dataFileName
        /// through the dictionary indexer and the change stays in the cached entry.
        /// </summary>
        private class FqBlkConcStruct
        {
            /// <summary>
            /// AverageConcentration of the last FQB quantitated for this key. A later sample
            /// divides it by NumFqBlk.
            /// </summary>
            public double Conc;
            /// <summary>
            /// Number of times an FQB result was stored under this key. Quantitate subtracts a
            /// blank only when it is above 0.
            /// </summary>
            public int NumFqBlk;

            /// <summary>
            /// Data file names of the FQB samples joined with commas, copied to the sample's
            /// FQBlankDataFileName when the blank is subtracted. Null until the first file name is
            /// stored.
            /// </summary>
            public string dataFileName;
        }

        /// <summary>
        /// Carries the inputs and running sums for one call of CalculatePeak. Quantitate creates
        /// it, CalculatePeak fills the sums, and Quantitate then reads them back to form averages
        /// and SDs.
        /// </summary>
        private class CalulatedPeakData
        {
            /// <summary>
            /// These three flags are fixed at construction and are exposed read-only.
            /// </summary>
            bool m_timeChart;
            bool m_istdCorr;
            bool m_calPointExist;
            /// <summary>
            /// Supplies MZ, TuneStep, SampleID and the curve-fit settings, which are read from the
            /// row on every access rather than copied.
            /// </summary>
            private QuantitationDataSet.TargetCompoundRow m_elemRow;

            /// <summary>
            /// ISTD value for the peak being processed. CalculatePeak resets it to 0 at the start
            /// of every peak.
            /// </summary>
            private double m_istdValue;
            private string m_detectorMode;
            /// <summary>
            /// Sum and sum of squares of the concentrations of the peaks that got a valid
            /// concentration. Together with m_concRepetition they give the mean and the SD.
            /// </summary>
            private double m_concSum;
            private double m_concSqrSum;
            /// <summary>
            /// Sum and sum of squares of the responses used for the fit: the ISTD ratio with
            /// correction, the rounded raw value without it.
            /// </summary>
            private double m_calYSum;
            private double m_calYSqrSum;
            /// <summary>
            /// Same sums over the rounded raw CPS or counts, whether or not ISTD correction is
            /// used.
            /// </summary>
            private double m_rawCalYSum;
            private double m_rawCalYSqrSum;
            private double m_istdSum;
            /// <summary>
            /// Counts every accepted peak, and is the divisor for the response averages.
            /// </summary>
            private int m_repetition;
            /// <summary>
            /// Once set by any peak, it stays true for the rest of the call, because Initialize
            /// runs only in the constructor.
            /// </summary>
            private bool m_istdCorrFail;
            /// <summary>
            /// Counts only the peaks whose concentration was valid, and is the divisor for ConcSum.
            /// </summary>
            private int m_concRepetition;

            internal CalulatedPeakData(QuantitationDataSet.TargetCompoundRow elemRow
                , bool timeChart, bool istdCorr, bool calPointExist)
            {
                m_elemRow = elemRow;
                
                m_timeChart = timeChart;
                m_istdCorr = istdCorr;
                m_calPointExist = calPointExist;
                // All sums and counters start at zero, so one instance serves exactly one
                // accumulation pass.
                Initialize();
            }

            private void Initialize()
            {
			    m_detectorMode = "";
                m_istdValue = 0.0;
                m_concSum = 0.0;
                m_concSqrSum = 0.0;
                m_calYSum = 0.0;
                m_calYSqrSum = 0.0;
                m_rawCalYSum = 0.0;
                m_rawCalYSqrSum = 0.0;
                m_istdSum = 0.0;
                m_repetition = 0;
                m_istdCorrFail = false;
                m_concRepetition = 0;
            }

            // properties
            internal int MZ
            {
                get
                { 
                    // The cast truncates toward zero, so an m/z stored with a fraction such as
                    // 74.9 becomes 74. The ISTD lookup receives this integer.
                    return (int)m_elemRow.MZ; 
                }
            }
            internal int TuneStep
            {
                get
                { 
                    return m_elemRow.TuneStep; 
                }
            }
            internal short SampleID
            {
                get
                { 
                    return m_elemRow.SampleID; 
                }
            }
            internal IcpCurveFitType CurveFitType
            {
                get
                { 
                    // Enum.Parse runs on each read and throws ArgumentException when the row holds
                    // a name the enum lacks.
                    return (IcpCurveFitType)Enum.Parse(typeof(IcpCurveFitType), m_elemRow.CurveFit); 
                }
            }
            internal IcpCurveFitOrigin CurveFitOrigin
            {
                get
                { 
                    return (IcpCurveFitOrigin)Enum.Parse(typeof(IcpCurveFitOrigin), m_elemRow.CurveFitOrigin); 
                }
            }
            internal bool TimeChart
            {
                get { return m_timeChart; }
            }
            internal bool IstdCorr
            {
                get { return m_istdCorr; }
            }
            internal bool CalPointExist
            {
                get { return m_calPointExist; }
            }

            internal double IstdValue
            {
                get { return m_istdValue; }
                set { m_istdValue = value; }
            }
            internal string DetectorMode
            {
                get { return m_detectorMode; }
                set { m_detectorMode = value; }
            }
            internal double ConcSum
            {
                get { return m_concSum; }
                set { m_concSum = value; }
            }
            internal double ConcSqrSum
            {
                get { return m_concSqrSum; }
                set { m_concSqrSum = value; }
            }
            internal double CalYSum
            {
                get { return m_calYSum; }
                set { m_calYSum = value; }
            }
            internal double CalYSqrSum
            {
                get { return m_calYSqrSum; }
                set { m_calYSqrSum = value; }
            }
            internal double RawCalYSum
            {
                get { return m_rawCalYSum; }
                set { m_rawCalYSum = value; }
            }
            internal double RawCalYSqrSum
            {
                get { return m_rawCalYSqrSum; }
                set { m_rawCalYSqrSum = value; }
            }
            internal double IstdSum
            {
                get { return m_istdSum; }
                set { m_istdSum = value; }
            }
            internal int Repetition
            {
                get { return m_repetition; }
                set { m_repetition = value; }
            }
            internal bool IstdCorrFail
            {
                get { return m_istdCorrFail; }
                set { m_istdCorrFail = value; }
            }
            internal int ConcRepetition
            {
                get { return m_concRepetition; }
                set { m_concRepetition = value; }
            }
        }

        /// <summary>
        /// Stored boxed in an ArrayList, so every foreach over m_fqBlkDateList works on an unboxed
        /// copy, and changing that copy would not change the list.
        /// </summary>
        private struct FqBlkData
        {
            public short SampleId;
            public DateTime AcqDateTime;

            public short CalibrationID;

            /// <summary>
            /// -1 when the batch row's ProcessOrder is null, as set in UpdateFQBlkList.
            /// </summary>
            internal int ProcessOrder;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="quant"></param>
        /// <param name="batchID"></param>
        /// <param name="qcWrapper"></param>
        public IcpQuantEngine(QuantitationDataSet quant, short batchID, QCDataSetWrapper qcWrapper)
        {
            // The ISTD calculator and the calibration tools are built over the same dataset and
            // batch ID as the engine, so all three see the same rows.
            m_quant = quant;
            m_curveFit = new IcpCurveFit();
            m_istdCalc = new IcpIstdCalc(quant, batchID);
            m_Calib = new IcpCalibTools(quant, batchID, qcWrapper);
            m_fqBlkData = new Hashtable();
            m_fqBlkDateList = new ArrayList();
            m_batchID = batchID;
            m_qcWrapper = qcWrapper;
        }

        /// <summary>
        /// Exposes the shared IcpCalibTools, which GetLatestFQBlk reads for its ordering flags.
        /// </summary>
        public IcpCalibTools Calib
        {
            get { return m_Calib; }
        }
        
        /// <summary>
        /// Quantitation前にバッチ全体に対して行う処理を実行
        /// </summary>
        public void PrepQuantitateBatch()
        {
            //すべてのサンプルで補正係数を計算しなおす
            //Quant前に毎回計算しなおす（必ず計算する必要がある）
            m_istdCalc.RemoveVisCoefficientForAllSamples();
            // The old coefficients are removed before they are recalculated.
            m_istdCalc.CalculateVisCoefficientForAllSamples();

            // FQBlkリストを最新のものに更新する
            UpdateFQBlkList();
            
            // 古いキャッシュを削除
            m_fqBlkData.Clear();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sampleID"></param>
        /// <param name="average"></param>
        public void PrepQuantitateSample(short sampleID, bool average)
        {
            //指定したサンプルで補正係数を計算
            m_istdCalc.CalculateVisCoefficient(sampleID);

            // FQBlkリストを最新のものに更新する
            UpdateFQBlkList();

            // When averaging, the whole FQB cache is dropped. Otherwise only the entry for this
            // sample's latest FQB is dropped, so that it is recomputed.
            if (average)
            {
                // 古いキャッシュを削除
                m_fqBlkData.Clear();
		    }
		    else
		    {
			    // Only the cache entry of the FQB this sample would use is dropped. Blank values
			    // cached for other FQBs stay valid.
			    short lastFQBlk = GetLatestFQBlk(sampleID);
			    // A negative value is QBlkNotFound (-2), which means either a calibration-category
			    // sample or no earlier FQB, so there is no entry to remove.
			    if (lastFQBlk >= 0)
			    {
				    // Hashtable.Remove on an absent key does nothing, so the ContainsKey check
				    // only makes the intent explicit.
				    if (m_fqBlkData.ContainsKey(lastFQBlk))
					    m_fqBlkData.Remove(lastFQBlk);
			    }
		    }
        }

        /// <summary>
        /// バッチ単位で指定した成分の計算濃度を得る。ユーザー定義のレベルで検量線を作った
        /// 場合などに使用する。
        /// </summary>
        /// <param name="elemRow"></param>
        /// <param name="level_Conc"></param>
	    public void GetCalibCalculatedConc(QuantitationDataSet.TargetCompoundRow elemRow,
			                               Dictionary<short, double> level_Conc)
	    {
		    // A null fit object makes the full overload use and overwrite the engine's shared
		    // m_curveFit. Calibration ID -1 takes the calibration rows from the element's own
		    // sample.
		    IcpCurveFit curveFit = null;
            bool weightPossible = false;
		    // Passing isChromato as false means levels routed to the blank arrays under
		    // originBlankOffset get no entry in level_Conc.
		    GetCalibCalculatedConc(elemRow, -1, level_Conc, ref curveFit, false, ref weightPossible);
	    }

        /// <summary>
        /// 指定CalibrationIDでの計算濃度
        /// </summary>
        /// <param name="elemRow"></param>
        /// <param name="level_Conc"></param>
        /// <param name="isChromato"></param>
        public void GetCalibCalculatedConc(QuantitationDataSet.TargetCompoundRow elemRow, short calibrationId,
			                               Dictionary<short, double> level_Conc, ref IcpCurveFit curveFit,
			                               bool isChromato, ref bool weightPossible)
        {
			// The three parses come before level_Conc is cleared, so an unknown curve-fit name
			// throws and leaves the caller's dictionary as it was.
			IcpCurveFitType ct = (IcpCurveFitType)Enum.Parse(typeof(IcpCurveFitType), elemRow.CurveFit);
			IcpCurveFitWeighting cw = (IcpCurveFitWeighting)Enum.Parse(typeof(IcpCurveFitWeighting), elemRow.CurveFitWeight);
			IcpCurveFitOrigin co = (IcpCurveFitOrigin)Enum.Parse(typeof(IcpCurveFitOrigin), elemRow.CurveFitOrigin);
            // The empty initial value of BlankYArray is replaced, because GetCalibPoints assigns
            // every out array.
            double[] x, y, SD, BlankYArray = new double[0];
            short[] blankLevelArray, levelId;
	        int count = 0;

            // When the caller passes no fit object, the engine's shared m_curveFit is used and
            // overwritten.
            if (curveFit == null)
            {
				// Through the ref parameter, the caller's variable also ends up pointing at
				// m_curveFit.
				curveFit = m_curveFit;
            }
            
            // Reset first, so an early return (no points, or an unsolved fit) reports false.
            weightPossible = false;
		    // On every early return, the dictionary is left empty rather than holding results from
		    // an earlier call.
		    level_Conc.Clear();
		    // The x and y arrays hold only the fit levels, with the background mean already
		    // removed from y. Blank-offset levels come back separately in BlankYArray.
		    GetCalibPoints(elemRow, calibrationId, out x, out y, out SD, out BlankYArray,
				    out blankLevelArray, ref count, out levelId, isChromato);
		    // With no usable level, no fit is attempted and the shared fit object keeps its
		    // previous state.
		    if (count > 0)
		    {
			    try
			    {
				    // CallCurveFit may switch the weighting to equal and report that through
				    // weightPossible, which is returned to the caller.
				    CallCurveFit(ref curveFit, x, y, SD, BlankYArray, ct, co, cw, ref weightPossible);
				    // An unsolved fit leaves level_Conc empty, and the caller can tell this case
				    // apart from a fit with no points only through curveFit.IsSolved.
				    if (curveFit.IsSolved != true)
				    {
					    return;
				    }

				    if (isChromato)
				    {
					    // Blank levels are added to the result first. A level ID present in both
					    // arrays would make Dictionary.Add throw, and the catch below would end
					    // the loop.
					    for (int i = 0; i < blankLevelArray.Length; i++)
					    {
						    level_Conc.Add(blankLevelArray[i],
								    curveFit.EvaluateInverseFitFunction(BlankYArray[i], ct, co,
										    curveFit.A,
										    curveFit.IsDefinedB() ? curveFit.B : 0,
										    curveFit.IsDefinedC() ? curveFit.C : 0));
					    }
				    }

				    // Each fit level is inverted at its own background-corrected response.
				    // Coefficients B and C are passed as 0 when the fit type does not define them.
				    for (int i = 0; i < count; i++)
				    {
					    level_Conc.Add(levelId[i],
							    curveFit.EvaluateInverseFitFunction(y[i], ct, co,
									    curveFit.A,
									    curveFit.IsDefinedB() ? curveFit.B : 0,
									    curveFit.IsDefinedC() ? curveFit.C : 0));
				    }
			    }
			    catch (Exception e)
			    {
				    // Any exception ends the filling. Entries added before it stay in level_Conc.
				    Trace.WriteLineIf(ts.TraceError, "CurveFit failed: " + e.Message);
			    }
		    }
        }

        /// <summary>
        /// 計算や本処理のためデータ取得
        /// </summary>
        /// <param name="elemRow"></param>
        /// <param name="calibrationId"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="SD"></param>
		private void GetCalibPoints(QuantitationDataSet.TargetCompoundRow elemRow
				, short calibrationId, out double[] x, out double[] y, out double[] SD
				, out double[] blankYArray, out short[] blankLevelArray, ref int count, out short[] levelId
			, bool isChromato)
        {
            // Collects the points for a fit from calibration rows: x is concentration, y is
            // response, SD is the absolute SD. Blank-offset levels go to separate arrays, and
            // background rows (concentration -1) are averaged and subtracted from every y.
            QuantitationDataSet.CalibrationRow[] calibRows;
			// Holds the response of the current row whatever kind of level it is, not only blank
			// responses.
			double BlankLevelResponse, BlankLevelResponseSum = Double.MaxValue;
	        string query; int blankCount = 0;
	        int i;
	        bool useIstd = false, timeChart = false;
			List<double> _x = new List<double>();
            List<double> _y = new List<double>();
            List<double> _SD = new List<double>();
			List<short> _id = new List<short>();
            List<double> _blankYArray = new List<double>();
			List<short> _blankLevelArray = new List<short>();

	        BlankLevelResponseSum = Double.MaxValue;
            count = 0;

			// Passed on to IsValidCalibRow together with useIstd.
			timeChart = IsTimeChart(elemRow.SampleID);

	        // A negative calibrationId means the calibration rows are taken from the element's own
	        // sample and compound.
	        if (calibrationId > -1)
	        {
		        // With an explicit calibration ID, the rows are found by that ID and the compound,
		        // so any sample sharing the calibration can be used.
		        query = String.Format(CalibQuery, elemRow.BatchID, calibrationId, elemRow.CompoundID);
	        }
	        else
	        {
		        query = String.Format(ElementQuery,
				        elemRow.BatchID, elemRow.SampleID, elemRow.CompoundID);
	        }
            // Rows come back in whatever order DataTable.Select returns them. levelId keeps each
            // point paired with its level.
            calibRows = (QuantitationDataSet.CalibrationRow[])m_quant.Calibration.Select(query);

            // An empty ISTD m/z means no internal standard: the raw LevelResponse is fitted
            // instead of LevelResponseFactor.
            if (elemRow.ISTDMZ == "")
            {
                useIstd = false;
            }
            else
            {
                useIstd = true;
            }

            // These parses run only for the exception they throw on an unknown name. Their results
            // are discarded.
            Enum.Parse(typeof(IcpCurveFitType), elemRow.CurveFit);
            Enum.Parse(typeof(IcpCurveFitWeighting), elemRow.CurveFitWeight);
            // Only the origin setting is used below, to route blank-offset levels.
            IcpCurveFitOrigin co =
                (IcpCurveFitOrigin)Enum.Parse(typeof(IcpCurveFitOrigin), elemRow.CurveFitOrigin);
			foreach (QuantitationDataSet.CalibrationRow row in calibRows)
			{
				// Rows with a null concentration or a disabled level are skipped before any
				// response is read.
				if (!this.IsValidCalibRow(row, useIstd, timeChart))
				{
					continue;
				}

				// The ISTD-corrected response factor is used when an ISTD is set. A row whose
				// chosen response is null is skipped.
				if (useIstd)
				{
					if (isChromato)
					{
                        // For chromatographic data, an infinite response factor or a null
                        // concentration also removes the row.
                        if (row.IsLevelResponseFactorNull() || row.IsLevelConcentrationNull() || row.LevelResponseFactor == Double.PositiveInfinity || row.LevelResponseFactor == Double.NegativeInfinity)
						    continue;
						// Only the chromatographic path removes infinite factors and null
						// concentrations here. The other path relies on IsValidCalibRow for the
						// concentration.
						BlankLevelResponse = row.LevelResponseFactor;
					}
					else
					{
                        if (row.IsLevelResponseFactorNull())
                            continue;
						BlankLevelResponse = row.LevelResponseFactor;
					}
				}
				else
				{
                    if (row.IsLevelResponseNull())
                        continue;
					// Without an ISTD, the raw level response is used.
					BlankLevelResponse = row.LevelResponse;
				}

				// Add for exception chart
				if (co == IcpCurveFitOrigin.originBlankOffset)
				{
					// With originBlankOffset, zero-concentration rows and rows displayed as
					// Blank go to the blank arrays, not to the fit points. The continue keeps them
					// out of x and y.
					if (row.LevelConcentration == 0.0 ||
							(!row.IsLevelNameForDisplayNull() && row.LevelNameForDisplay == SpecialLevelName.Blank.ToString()))
					{
						_blankYArray.Add(BlankLevelResponse);
						_blankLevelArray.Add(row.LevelID);
						continue;
					}
				}

                // -1 is the same value as BkgConc and marks a background row. Such rows feed only
                // the background mean and never become fit points.
                if (row.LevelConcentration == -1)
                { // バックグラウンド
                    // Double.MaxValue marks "no background row yet", so the first background
                    // response replaces the marker instead of being added to it.
                    if (BlankLevelResponseSum == Double.MaxValue)
                    {
                        BlankLevelResponseSum = BlankLevelResponse;
                    }
                    else
                    {
                        BlankLevelResponseSum += BlankLevelResponse;
                    }
                    // Counts the background rows, and is the divisor of the mean subtracted below.
                    blankCount++;
				}
				else
				{
					// A row displayed as Blank always counts as concentration 0, whatever
					// LevelConcentration holds.
					_x.Add(!row.IsLevelNameForDisplayNull() && row.LevelNameForDisplay == SpecialLevelName.Blank.ToString()
							? 0.0 : row.LevelConcentration);
					// The response is stored raw here. The background mean is removed after the
					// loop, once all background rows are known.
					_y.Add(BlankLevelResponse);
					_id.Add(row.LevelID);
					// A null RSD gives an SD of 0 for that point.
					if (!row.IsLevelRSDNull())
					{
						// LevelRSD is a percentage, so it is turned into an absolute SD. Example:
						// an RSD of 2 on a response of 500 gives an SD of 10.
						_SD.Add(row.LevelRSD / 100 * BlankLevelResponse);
					}
					else
					{
						_SD.Add(0);
					}
					// count always equals the lengths of x, y, SD and levelId.
					count++;
				}
            }

			// The lists are turned into arrays before the background subtraction, so the
			// subtraction below works on the returned arrays.
			levelId = _id.ToArray();
			x = _x.ToArray();
			y = _y.ToArray();
            SD = _SD.ToArray();

            blankYArray = _blankYArray.ToArray();
            blankLevelArray = _blankLevelArray.ToArray();

			// Entered only if at least one background row was seen, so blankCount is at least 1
			// and the division is defined.
			if (BlankLevelResponseSum != Double.MaxValue)
			{
                for (i = 0; i < _y.Count; i++)
                {
                    // Every fitted response has the mean of the LevelConcentration == -1 rows
                    // removed. Example: background rows 10 and 14 give a mean of 12, so a level
                    // read at 112 is fitted as 100. If no background row passed, the sum stays at
                    // Double.MaxValue and nothing is subtracted.
                    y[i] -= BlankLevelResponseSum / blankCount;
                }
                // Blank-offset responses get the same background correction as the fit points, so
                // both are on the same scale.
                for (i = 0; i < blankYArray.Length; i++)
                {
                    blankYArray[i] -= BlankLevelResponseSum / blankCount;
                }
            }
        }

        /// <summary>
        /// 定量本処理
        /// </summary>
        /// <param name="ElemRow"></param>
        /// <param name="average"></param>
        public void Quantitate(QuantitationDataSet.TargetCompoundRow ElemRow, bool average)
        {
            // Quantitates one element of one sample: it builds the fit from the sample's
            // calibration set, converts each replicate peak, and writes averages, SDs, fit
            // coefficients, detection limit and the FQB blank subtraction to ElemRow and its batch
            // row.
            bool istdCorr = false;
            bool phdMode = false;
            string detectorMode;
            int levelCount = 0;
            string query;
            QuantitationDataSet.CalibrationRow[] multipleCalibRows;
            QuantitationDataSet.BatchRow[] sampleRows;
            QuantitationDataSet.PeakRow[] peakRows;
            double startCalY, concSum = 0.0, concSqrSum = 0.0, calYSum = 0.0, CalYSqrSum = 0.0;
            double rawCalYSum = 0.0, rawCalYSqrSum = 0.0;
            double BlankCalYSum = 0.0, BlankRSDSum = 0.0;
            double istdSum = 0.0;
            double startRSDSum = 0;
            bool timeChart = false;
            Dictionary<string, FqBlkConcStruct> hashFqBlkConc;
            bool istdCorrFail = false;
            int count = 0;
            int concCount = 0;
            int startCalibBlankCount = 0;
            int blankLevelY_count = 0;
            short latestFQBlk;
            string calTargetMz;
            List<string> fileNameArray = new List<string>();
            List<double> blankLevelArray = new List<double>();

            bool calPointExist = false;

            IcpCurveFitType ct;
            IcpCurveFitWeighting cw;
            IcpCurveFitOrigin co;

            // A PHD detector mode makes the method null AverageConcentration at the end, whatever
            // it computed.
            if (ElemRow.IsDetectorModeNull() == false && 
                ElemRow.DetectorMode == DetectorMode.PHD.ToString())
            {
				phdMode = true;
            }

            // Decides whether the raw value of a peak is TargetResponse (time-resolved) or CPS,
            // and how that value is rounded.
            timeChart = IsTimeChart(ElemRow.SampleID);

            query = String.Format(SampleQuery, ElemRow.BatchID, ElemRow.SampleID);
            // sampleRows[0] is read without a length check, so a batch row must exist for the
            // element's sample.
            sampleRows = (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(query);
            // An FQB sample records its own blank concentration under its own SampleID. Other
            // samples look up the latest FQB before them, or use -1 when averaging.
            bool calType = (sampleRows[0].SampleType == SampleType.FQBlk.ToString());
            latestFQBlk = (calType)
                ? ElemRow.SampleID : (average) ? (short)(-1) : GetLatestFQBlk(ElemRow.SampleID);
            // When the cache has no entry for the key, an FQB sample starts a new dictionary. Any
            // other sample gets null, and no blank is subtracted from it.
            if (m_fqBlkData.ContainsKey(latestFQBlk))
            {
                hashFqBlkConc = (Dictionary<string, FqBlkConcStruct>)m_fqBlkData[latestFQBlk];
            }
            else if (calType)
            {
                hashFqBlkConc = new Dictionary<string, FqBlkConcStruct>();
            }
            else
            {
                hashFqBlkConc = null;
            }

            // Calibration rows are selected by the sample's CalibrationID, so every sample on that
            // calibration is fitted from the same standards.
            query = String.Format(CalibQuery, ElemRow.BatchID, sampleRows[0].CalibrationID, ElemRow.CompoundID);
            multipleCalibRows = (QuantitationDataSet.CalibrationRow[])m_quant.Calibration.Select(query);

            // An empty ISTD m/z turns ISTD correction off. GetCalY then reads LevelResponse, and
            // peaks use their raw values.
            if (ElemRow.ISTDMZ == "")
            {
                istdCorr = false;
            }
            else
            {
                istdCorr = true;
            }
			// Parsed once here. An unknown name throws before any ElemRow field is cleared.
			ct = (IcpCurveFitType)Enum.Parse(typeof(IcpCurveFitType), ElemRow.CurveFit);
            cw = (IcpCurveFitWeighting)Enum.Parse(typeof(IcpCurveFitWeighting), ElemRow.CurveFitWeight);
            co = (IcpCurveFitOrigin)Enum.Parse(typeof(IcpCurveFitOrigin), ElemRow.CurveFitOrigin);

            // With no background row, startCalY stays 0 and nothing is subtracted from the
            // calibration responses.
            startCalY = 0;
            // Double.MaxValue marks "no background seen". It is tested again before the
            // standard-addition detection limit is computed.
            startRSDSum = Double.MaxValue;
            BlankCalYSum = Double.MaxValue;
            BlankRSDSum = Double.MaxValue;
            // The cache key combines the tune step and the integer m/z, for example "2_75". The
            // same isotope in different tune steps therefore keeps separate blanks.
            calTargetMz = string.Format("{0}_{1}", ElemRow.TuneStep, (int)ElemRow.MZ);
            // The first pass sums the background rows and counts the fit levels, so the arrays of
            // the second pass can be sized exactly.
            foreach (QuantitationDataSet.CalibrationRow calibRow in multipleCalibRows)
            {
                // A row counts only if its concentration is set, it is enabled, and it has a
                // usable response of the kind istdCorr selects.
                if (IsValidCalibRow(calibRow, istdCorr, timeChart) && GetCalY(calibRow, istdCorr) != Double.MaxValue)
                {
                    // Under originBlankOffset, zero-concentration and Blank-named rows are left
                    // out here, because the second pass sends them to the blank array and not to
                    // x.
                    if (co != IcpCurveFitOrigin.originBlankOffset
                        || (calibRow.LevelConcentration != 0.0
                        && (calibRow.IsLevelNameForDisplayNull() || calibRow.LevelNameForDisplay != SpecialLevelName.Blank.ToString())))
                    {
                        if (calibRow.LevelConcentration == -1)
                        { // バックグラウンド
                            if (startCalibBlankCount == 0)
                            {
                                // The first background row replaces the 0 start values, and later
                                // rows are added to them.
                                startCalY = GetCalY(calibRow, istdCorr);
                                // RSD is a percentage turned into an absolute SD. Example: RSD 5
                                // on a response of 200 gives 10.
                                startRSDSum = calibRow.IsLevelRSDNull() ? 0 : (double)(calibRow.LevelRSD * startCalY / 100);
                            }
                            else
                            {
                                startRSDSum += calibRow.IsLevelRSDNull() ? 0 : (double)(calibRow.LevelRSD * GetCalY(calibRow, istdCorr) / 100);
                                startCalY += GetCalY(calibRow, istdCorr);
                            }
                            // Also decides whether the mean below is needed.
                            startCalibBlankCount++;
                        }
                        else
                        {
                            // Under weightOneOverSDSquared, levelCount counts only levels whose LevelEnable
                            // is set and not null. The second pass must select the same rows, or x
                            // and y are sized wrongly.
                            if (cw == IcpCurveFitWeighting.weightOneOverSDSquared)
                            {
                                if (calibRow.IsLevelEnableNull() == false && calibRow.LevelEnable)
                                {
                                    levelCount++;
                                }
                            }
                            else
                            {
                                levelCount++;
                            }
                        }
                    }
                }
            }
            if (startCalibBlankCount > 1)
            {
                // The background responses are averaged only after all rows are summed. With one
                // background row, the sum is already the mean.
                startCalY = startCalY / startCalibBlankCount;
                startRSDSum = startRSDSum / startCalibBlankCount;
            }

            // The three summary fields are cleared before any branch runs, so a branch that does
            // not set them leaves them null.
            ElemRow.SetAverageConcentrationNull();
            ElemRow.SetCalculatedConcentrationSDNull();
            ElemRow.SetCPSSDNull();
            // With no usable level, no fit runs, and m_curveFit keeps whatever state an earlier
            // element left. calPointExist = false stops that state from being used.
            if ( levelCount > 0 )
            {
                double[] x = new double[levelCount];
                double[] y = new double[levelCount];
                double[] SD = new double[levelCount];

                // The second pass reuses levelCount as the write index into x, y and SD, which
                // were sized by the first pass.
                levelCount = 0;
                // The filter is the same as in the first pass, so levelCount cannot go past the
                // array sizes.
                foreach (QuantitationDataSet.CalibrationRow calibRow in multipleCalibRows)
                {
                    if (IsValidCalibRow(calibRow, istdCorr, timeChart) && GetCalY(calibRow, istdCorr) != Double.MaxValue)
                    {

                        // Zero-concentration and Blank-named rows are counted for the blank SD
                        // under every origin setting. Unless the origin is originBlankOffset, they
                        // also become ordinary fit points with x = 0.
                        if (calibRow.LevelConcentration == 0.0 ||
                            (!calibRow.IsLevelNameForDisplayNull() && calibRow.LevelNameForDisplay == SpecialLevelName.Blank.ToString()))
                        {
                            blankLevelY_count++;
                            if (blankLevelY_count == 1)
                            {
                                BlankRSDSum = calibRow.IsLevelRSDNull() ? 0 : (double)(calibRow.LevelRSD * GetCalY(calibRow, istdCorr) / 100);
                            }
                            else
                            {
                                BlankRSDSum += calibRow.IsLevelRSDNull() ? 0 : (double)(calibRow.LevelRSD * GetCalY(calibRow, istdCorr) / 100);
                            }
                            // The file names of the blank levels are kept to check later whether
                            // the sample being quantitated is itself the blank standard.
                            if (!calibRow.IsCalibrationSTDPathNameNull())
                            {
                                fileNameArray.Add(calibRow.CalibrationSTDPathName);
                            }
                        }

                        if (co == IcpCurveFitOrigin.originBlankOffset)
                        {
                            if (calibRow.LevelConcentration == 0.0
                                || (!calibRow.IsLevelNameForDisplayNull() && calibRow.LevelNameForDisplay == SpecialLevelName.Blank.ToString()))
                            {
                                // The first blank row replaces the MaxValue marker, and later rows
                                // are added to it.
                                if (blankLevelY_count == 1)
                                {
                                    BlankCalYSum = GetCalY(calibRow, istdCorr);
                                }
                                else
                                {
                                    BlankCalYSum += GetCalY(calibRow, istdCorr);
                                }
                                // Each blank-level response goes into the blank array with the
                                // background mean removed.
                                blankLevelArray.Add(GetCalY(calibRow, istdCorr) - startCalY);
                                // The background is subtracted once for each blank row, so after
                                // the division by blankLevelY_count the mean blank is
                                // background-corrected. Example: blanks 20 and 22 with a
                                // background of 2 give (18+20)/2 = 19.
                                BlankCalYSum -= startCalY;
                                continue;
                            }
                        }

                        // Background rows were already averaged into startCalY, so the second pass
                        // skips them.
                        if (calibRow.LevelConcentration != -1)
                        { // バックグラウンド以外
                            if (!calibRow.IsLevelNameForDisplayNull() && calibRow.LevelNameForDisplay == SpecialLevelName.Blank.ToString())
                            {
                                // A level named Blank is fitted at x = 0 whatever
                                // LevelConcentration holds, as in GetCalibPoints.
                                x[levelCount] = 0.0;
                            }
                            else
                            {
                                x[levelCount] = calibRow.LevelConcentration;
                            }
                            // The SD comes from the response before the background is subtracted.
                            // Only y is shifted by startCalY.
                            SD[levelCount] = calibRow.IsLevelRSDNull() ? 0 : (double)(calibRow.LevelRSD * GetCalY(calibRow, istdCorr) / 100);
                            y[levelCount] = GetCalY(calibRow, istdCorr);
                            // Example: a level read at 150 with a background mean of 12 is fitted
                            // at 138.
                            y[levelCount] -= startCalY;
                            levelCount++;
                        }
                    }
                }

                // exception chart
                if (BlankRSDSum != Double.MaxValue)
                {
                    // The blank SDs are averaged over every blank row. This value is the input to
                    // CalculateDL for external calibration.
                    BlankRSDSum = BlankRSDSum / blankLevelY_count;
                }
                if (BlankCalYSum != Double.MaxValue)
                {
                    BlankCalYSum = BlankCalYSum / blankLevelY_count;
                }

                // The fit is stored in m_curveFit. CalculatePeak reads m_curveFit next, so this
                // call must come before the peaks are processed.
                CallCurveFit(ref m_curveFit, x, y, SD, blankLevelArray.ToArray(), ct, co, cw);
                // Records that the fit ran on at least one level, even if it did not solve. The
                // results also require m_curveFit.IsSolved.
                calPointExist = true;
            }
            else
            {
                // calPointExist stays false when no usable level exists. CalculatePeak then leaves
                // the concentrations of all peaks null.
                calPointExist = false;
                // The fit is not rerun, so the messages and checks below depend on calPointExist.
                Trace.WriteLineIf(ts.TraceError, String.Format("No data point in calib  SamileID={0} CompoundID={1}", ElemRow.SampleID, ElemRow.CompoundID));
            }

            // The peaks are the replicate readings of this element in this sample.
            query = String.Format(ElementQuery,
                ElemRow.BatchID, ElemRow.SampleID, ElemRow.CompoundID);
            peakRows = (QuantitationDataSet.PeakRow[])m_quant.Peak.Select(query);

            {
                // Rejected peaks add nothing to the sums. A zero ISTD on any accepted peak sets
                // IstdCorrFail for the whole element.
                CalulatedPeakData cpd = new CalulatedPeakData(ElemRow, timeChart, istdCorr, calPointExist);
                CalculatePeak(peakRows, cpd);
                // The accumulated sums are copied into locals, and the averages and sample
                // variances below are formed from them.
                concSum = cpd.ConcSum;
                concSqrSum = cpd.ConcSqrSum;
                calYSum = cpd.CalYSum;
                CalYSqrSum = cpd.CalYSqrSum;
                rawCalYSum = cpd.RawCalYSum;
                rawCalYSqrSum = cpd.RawCalYSqrSum;
                istdSum = cpd.IstdSum;
                detectorMode = cpd.DetectorMode;
                count = cpd.Repetition;
                istdCorrFail = cpd.IstdCorrFail;
                concCount = cpd.ConcRepetition;
                // External calibration and every sample that is not a calibration-category sample
                // take this branch. The other branch handles standard addition.
                if (sampleRows[0].CalibrationMethod == ExtCal || !IcpBatchUtilities.IsCalibCaregorySample(sampleRows[0].SampleType, m_qcWrapper))
                {
                    // Cleared first, so it stays null when no accepted peak exists or the ISTD
                    // correction failed.
                    ElemRow.SetAverageTargetResponseNull();

                    // An empty mode means no accepted peak, and the existing DetectorMode is kept.
                    if (detectorMode.Length > 0)
                    {
                        ElemRow.DetectorMode = detectorMode;
                    }

                    // The mean is taken over concCount, the peaks with a valid concentration, not
                    // over every accepted peak. Example: concentrations 1.0 and 1.2 give 1.1.
                    if (m_curveFit.IsSolved && calPointExist && concCount > 0)
                    {
                        ElemRow.AverageConcentration = concSum / concCount;
                    }
                    else
                    {
                        ElemRow.SetAverageConcentrationNull();
                    }

                    // A failed ISTD correction leaves the average response null, even when some
                    // peaks had a valid ratio.
                    if (!istdCorrFail)
                    {
                        if (count > 0)
                        {
                            {
                                // The raw average always uses the rounded raw values. The target
                                // average uses the fitted response, which is the ratio when ISTD
                                // is on.
                                ElemRow.AverageRawCountOrCPS = rawCalYSum / count;
                                ElemRow.AverageTargetResponse = calYSum / count;
                                // Only raw responses are rounded again for the report. ISTD ratios
                                // are kept at full precision.
                                if (istdCorr == false)
                                {
                                    if (timeChart)
                                        ElemRow.AverageTargetResponse = Math.Round(ElemRow.AverageTargetResponse, 0);
                                    else
                                        ElemRow.AverageTargetResponse = Math.Round(ElemRow.AverageTargetResponse, NumDecimals);
                                }
                                // When ISTD correction was applied, an ISTD sum of zero means no
                                // ISTD value was found, so the average response is cleared.
                                if (istdCorr && istdSum == 0)
                                {
                                    ElemRow.SetAverageTargetResponseNull();
                                }
                            }
                        }
                        else
                        {
                            // No accepted peak: both averages are null.
                            ElemRow.SetAverageTargetResponseNull();
                            ElemRow.SetAverageRawCountOrCPSNull();
                        }
                    }
                    else
                    {
                        ElemRow.SetAverageTargetResponseNull();
                    }

                    if (!istdCorrFail)
                    {
                        if (count > 1)
                        {
                            {
                                double variance;

                                // This is the sample variance from running sums: (Σy² −
                                // (Σy)²/n)/(n−1). Rounding can make it slightly negative, so a
                                // negative result is set to 0. Example: for 2, 4 and 6 it gives
                                // (56 − 48)/2 = 4.
                                variance = (CalYSqrSum - calYSum * calYSum / count) / (count - 1);
                                if (variance < 0)
                                {
                                    ElemRow.TargetResponseSD = 0;
                                }
                                else
                                {
                                    ElemRow.TargetResponseSD = Math.Sqrt(variance);
                                }

                                // The same formula applied to the raw values gives the CPS SD.
                                variance = (rawCalYSqrSum - rawCalYSum * rawCalYSum / count) / (count - 1);
                                if (variance < 0)
                                {
                                    ElemRow.CPSSD = 0;
                                }
                                else
                                {
                                    ElemRow.CPSSD = Math.Sqrt(variance);
                                }

                            }
                        }
                        else
                        {
                            // With one replicate there is no spread, so all three SDs are 0 rather
                            // than null.
                            ElemRow.TargetResponseSD = 0;
                            ElemRow.CalculatedConcentrationSD = 0;
                            ElemRow.CPSSD = 0;
                        }

                        // With count above 1 but at most one valid concentration, the
                        // concentration SD stays null from its earlier clearing.
                        if (concCount > 1)
                        {
                            if (m_curveFit.IsSolved && calPointExist)
                            {
                                // Example: concentrations 1, 2 and 3 give sums 6 and 14, so the SD
                                // is √((14 − 12)/2) = 1.
                                ElemRow.CalculatedConcentrationSD
                                    = Math.Sqrt((concSqrSum - concSum * concSum / concCount) / (concCount - 1));

                                if (!ElemRow.IsMultiplierNull())
                                {
                                    // Only the SD is scaled by the multiplier in this method.
                                    // AverageConcentration is stored unscaled.
                                    ElemRow.CalculatedConcentrationSD *= ElemRow.Multiplier;
                                }
                            }
                            else
                            {
                                ElemRow.SetCalculatedConcentrationSDNull();
                            }
                        }
                    }
                    else
                    {
                        // ISTD failure nulls the concentration SD.
                        ElemRow.SetCalculatedConcentrationSDNull();
                    }

                    // add for exception chart
                    if (fileNameArray.Count == 1 && co == IcpCurveFitOrigin.originBlankOffset
                        && fileNameArray[0] == sampleRows[0].DataFileName)
                    {
                        ElemRow.AverageConcentration = 0;
                    }

                    // The fit details and the FQB handling need a solved fit, at least one
                    // calibration point, a working ISTD correction and a non-null average
                    // concentration.
                    if (m_curveFit.IsSolved)
                    {
                        if (calPointExist == true)
                        {
                            if (!istdCorrFail)
                            {
                                if (!ElemRow.IsAverageConcentrationNull())
                                {
                                    // AverageConcentration - QCBlkConcentration
                                    if (calType)
                                    {
                                        if (!hashFqBlkConc.ContainsKey(calTargetMz))
                                        {
                                            // A new entry for this tune step and m/z starts with
                                            // Conc 0, NumFqBlk 0 and no file name.
                                            hashFqBlkConc.Add(calTargetMz, new FqBlkConcStruct());
                                        }
                                        // The latest FQB concentration overwrites Conc, but
                                        // NumFqBlk keeps counting. The later division
                                        // Conc/NumFqBlk therefore assumes only one update per key.
                                        hashFqBlkConc[calTargetMz].Conc = ElemRow.AverageConcentration;
                                        hashFqBlkConc[calTargetMz].NumFqBlk++;
                                        // Each store adds the FQB's data file name. Example: two
                                        // stores of files a and b give "a,b".
                                        if (!sampleRows[0].IsDataFileNameNull())
                                        {
                                            if (hashFqBlkConc[calTargetMz].dataFileName == null)
                                                hashFqBlkConc[calTargetMz].dataFileName = sampleRows[0].DataFileName;
                                            else
                                                hashFqBlkConc[calTargetMz].dataFileName += "," + sampleRows[0].DataFileName;
                                        }
                                        
                                        // Cached under the FQB's SampleID so that later samples,
                                        // through GetLatestFQBlk, find this blank.
                                        if (m_fqBlkData.ContainsKey(latestFQBlk))
                                        {
                                            m_fqBlkData[latestFQBlk] = hashFqBlkConc;
                                        }
                                        else
                                        {
                                            m_fqBlkData.Add(latestFQBlk, hashFqBlkConc);
                                        }
                                        // The FQB sample carries no blank value or blank file name
                                        // of its own.
                                        if (!ElemRow.IsFQBlankConcentrationNull())
                                        {
                                            ElemRow.SetFQBlankConcentrationNull();
                                        }

                                        if (!sampleRows[0].IsFQBlankDataFileNameNull())
                                        {
                                            sampleRows[0].SetFQBlankDataFileNameNull();
                                        }
                                    }
                                    else
                                    {
                                        // Subtraction needs a cached blank for the same tune step
                                        // and m/z key. Otherwise any blank value stored earlier is
                                        // cleared.
                                        if (hashFqBlkConc != null
                                            && hashFqBlkConc.ContainsKey(calTargetMz)
                                            && hashFqBlkConc[calTargetMz].NumFqBlk > 0)
                                        {
                                            // Calibration-category samples never have the blank
                                            // subtracted.
                                            if (!IcpBatchUtilities.IsCalibCaregorySample(sampleRows[0].SampleType, m_qcWrapper))
                                            {
                                                // The blank value is subtracted, and the blank value
                                                // and its data file names are recorded on the
                                                // sample.
                                                double fqBlkConc
                                                    = hashFqBlkConc[calTargetMz].Conc
                                                    / hashFqBlkConc[calTargetMz].NumFqBlk;
                                                // Example: an average of 5.0 and a cached Conc of
                                                // 0.3 with NumFqBlk 1 leave 4.7, and 0.3 is stored
                                                // as FQBlankConcentration.
                                                ElemRow.AverageConcentration -= fqBlkConc;
                                                ElemRow.FQBlankConcentration = fqBlkConc;

                                                if (hashFqBlkConc[calTargetMz].dataFileName != null)
                                                    sampleRows[0].FQBlankDataFileName
                                                        = hashFqBlkConc[calTargetMz].dataFileName;
                                                else
                                                    sampleRows[0].SetFQBlankDataFileNameNull();
                                            }
                                        }
                                        else
                                        {
                                            // No blank is available, so any blank value from an
                                            // earlier run is removed from both rows.
                                            if (!ElemRow.IsFQBlankConcentrationNull())
                                            {
                                                ElemRow.SetFQBlankConcentrationNull();
                                            }

                                            if (!sampleRows[0].IsFQBlankDataFileNameNull())
                                            {
                                                sampleRows[0].SetFQBlankDataFileNameNull();
                                            }
                                        }
                                    }
                                    
                                    // Reading R may throw for some fits. The exception is taken to
                                    // mean no R, and the field is nulled.
                                    try
                                    {
                                        ElemRow.CurveFitR = m_curveFit.R;
                                    }
                                    catch
                                    {
                                        ElemRow.SetCurveFitRNull();
                                    }
                                    ElemRow.CurveFitFormula = m_curveFit.Equation;
                                    // The BEC is copied as the fit computed it. Only external
                                    // calibration stores it, and standard addition sets it to
                                    // null.
                                    ElemRow.CurveFitBEC = m_curveFit.BEC;
                                    // BlankRSDSum keeps its MaxValue marker when no blank level
                                    // was seen in the second pass.
                                    if (BlankRSDSum != Double.MaxValue)
                                    {
                                        // The detection limit comes from the mean blank SD. With
                                        // no blank rows it is null.
                                        ElemRow.LimitOfDetection = m_curveFit.CalculateDL(BlankRSDSum);
                                    }
                                    else
                                    {
                                        ElemRow.SetLimitOfDetectionNull();
                                    }
                                    // Cleared first, so a coefficient that is undefined or NaN for
                                    // this fit type stays null and does not keep an old value.
                                    ElemRow.SetCurveFitANull();
                                    ElemRow.SetCurveFitBNull();
                                    ElemRow.SetCurveFitCNull();
                                    try
                                    {
                                        if (double.IsNaN(m_curveFit.A) == false)
                                        {
                                            ElemRow.CurveFitA = m_curveFit.A;
                                        }
                                    }
                                    catch
                                    {
                                        Trace.WriteLineIf(ts.TraceInfo, "Curve fit A is not obtained");
                                    }
                                    // B and C are read only when the fit type defines them.
                                    if (m_curveFit.IsDefinedB() == true)
                                    {
                                        if (double.IsNaN(m_curveFit.B) == false)
                                        {
                                            ElemRow.CurveFitB = m_curveFit.B;
                                        }
                                    }
                                    if (m_curveFit.IsDefinedC() == true)
                                    {
                                        if (double.IsNaN(m_curveFit.C) == false)
                                        {
                                            ElemRow.CurveFitC = m_curveFit.C;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    ElemRow.SetISTDRecoveryPercentNull(); //ISTD Recovery %

                    if (m_curveFit.IsSolved != true)
                    {
                        Trace.WriteLineIf(ts.TraceInfo, String.Format("Calibration did not solved  SamileID={0} CompoundID={1}", ElemRow.SampleID, ElemRow.CompoundID));
                    }
                    else
                    {
                        Trace.WriteLineIf(ts.TraceInfo, String.Format("Quantitated  SampleID={0} CompoundID={1}", ElemRow.SampleID, ElemRow.CompoundID));
                    }
                }
                else
                {
					// The same values are read again from cpd. The standard-addition path then
					// uses count, not concCount, as its divisor.
					detectorMode = cpd.DetectorMode;
					concSum = cpd.ConcSum;
                    count = cpd.Repetition;
					calYSum = cpd.CalYSum;
					CalYSqrSum = cpd.CalYSqrSum;
					rawCalYSum = cpd.RawCalYSum;
					rawCalYSqrSum = cpd.RawCalYSqrSum;
					istdCorrFail = cpd.IstdCorrFail;

                    // The standard-addition path computes the response averages the same way but
                    // has no ISTD-sum check.
                    if (!istdCorrFail)
                    {
                        if (count > 0)
                        {
                            {
                                ElemRow.AverageRawCountOrCPS = rawCalYSum / count;
                                ElemRow.AverageTargetResponse = calYSum / count;
                                if (istdCorr == false)
                                {
                                    if (timeChart)
                                        ElemRow.AverageTargetResponse = Math.Round(ElemRow.AverageTargetResponse, 0);
                                    else
                                        ElemRow.AverageTargetResponse = Math.Round(ElemRow.AverageTargetResponse, NumDecimals);
                                }
                            }
                        }
                        else
                        {
                            ElemRow.SetAverageTargetResponseNull();
                            ElemRow.SetAverageRawCountOrCPSNull();
                        }
                    }
                    else
                    {
                        ElemRow.SetAverageTargetResponseNull();
                    }

                    if (!istdCorrFail)
                    {
                        if (count > 1)
                        {
                            {
                                // Sample variance from the running sums, with a negative rounding
                                // result set to 0.
                                double variance = (CalYSqrSum - calYSum * calYSum / count) / (count - 1);
                                if (variance < 0)
                                {
                                    ElemRow.TargetResponseSD = 0;
                                }
                                else
                                    ElemRow.TargetResponseSD = Math.Sqrt(variance);

                                variance = (rawCalYSqrSum - rawCalYSum * rawCalYSum / count) / (count - 1);
                                if (variance < 0)
                                {
                                    ElemRow.CPSSD = 0;
                                }
                                else
                                    ElemRow.CPSSD = Math.Sqrt(variance);
                            }
                        }
                        else
                        {
                            ElemRow.TargetResponseSD = 0;
                            ElemRow.CPSSD = 0;
                        }
                    }

                    // Standard addition never subtracts an FQB blank, so any recorded blank file
                    // name is cleared.
                    if (!sampleRows[0].IsFQBlankDataFileNameNull())
                    {
                        sampleRows[0].SetFQBlankDataFileNameNull();
                    }

                    if (detectorMode.Length > 0)
                    {
                        ElemRow.DetectorMode = detectorMode;
                    }

                    // SpikeConc is the mean of the valid per-peak concentrations, divided by all
                    // accepted peaks.
                    if (m_curveFit.IsSolved && calPointExist && count > 0)
                    {
                        ElemRow.SpikeConc = concSum / count;
                    }
                    else
                    {
                        ElemRow.SetSpikeConcNull();
                    }

                    if (m_curveFit.IsSolved && calPointExist)
                    {
                        // Standard addition: the concentration is the negative of the x-intercept,
                        // which is the inverse fit evaluated at response 0.
                        double conc = -m_curveFit.EvaluateInverseFitFunction(
                                            0.0, ct, co, m_curveFit.A,
                                            m_curveFit.IsDefinedB() ? m_curveFit.B : 0,
                                            m_curveFit.IsDefinedC() ? m_curveFit.C : 0);
                        // Double.MaxValue or Double.MinValue from the inverse fit means no
                        // solution. AverageConcentration then keeps its earlier value.
                        if (conc != Double.MaxValue && conc != Double.MinValue)
                        {
                            ElemRow.AverageConcentration = conc;
                        }
                        try
                        {
                            ElemRow.CurveFitR = m_curveFit.R;
                        }
                        catch
                        {
                            ElemRow.SetCurveFitRNull();
                        }
                        // The suffix marks that the reported equation excludes the background mean
                        // taken from the responses before the fit.
                        ElemRow.CurveFitFormula = m_curveFit.Equation + " + bkg";
                        // Standard addition reports no BEC.
                        ElemRow.SetCurveFitBECNull();
                        if (startRSDSum != Double.MaxValue)
                        {
                            // The detection limit uses the mean background SD, because standard
                            // addition has no blank level.
                            ElemRow.LimitOfDetection = m_curveFit.CalculateDL(startRSDSum);
                        }
                        else
                        {
                            ElemRow.SetLimitOfDetectionNull();
                        }
                        ElemRow.SetCurveFitANull();
                        ElemRow.SetCurveFitBNull();
                        ElemRow.SetCurveFitCNull();
                        try
                        {
                            if (double.IsNaN(m_curveFit.A) == false)
                            {
                                ElemRow.CurveFitA = m_curveFit.A;
                            }
                        }
                        catch
                        {
                            Trace.WriteLineIf(ts.TraceInfo, "Curve fit A is not obtained");
                        }
                        if (m_curveFit.IsDefinedB() == true)
                        {
                            if (double.IsNaN(m_curveFit.B) == false)
                            {
                                ElemRow.CurveFitB = m_curveFit.B;
                            }
                        }
                        if (m_curveFit.IsDefinedC() == true)
                        {
                            if (double.IsNaN(m_curveFit.C) == false)
                            {
                                ElemRow.CurveFitC = m_curveFit.C;
                            }
                        }

						Trace.WriteLineIf(ts.TraceInfo, String.Format("Quantitated(StdAdd)  SamileID={0} CompoundID={1}", ElemRow.SampleID, ElemRow.CompoundID));
					}
					else
					{
						// An unsolved or pointless fit leaves no sample concentration.
						ElemRow.SetAverageConcentrationNull();
						Trace.WriteLineIf(ts.TraceInfo, String.Format("Calibration did not solved  SamileID={0} CompoundID={1}", ElemRow.SampleID, ElemRow.CompoundID));
					}
				}

				// Add for exception chart
				if (phdMode)
				{
					ElemRow.SetAverageConcentrationNull();
					if( ! timeChart )
					{
						ElemRow.SetCalculatedConcentrationSDNull();
						ElemRow.SetCPSSDNull();
					}

				}
            }
        }

        /// <summary>
        /// Accumulates replicate sums over the peaks that are not rejected. It writes each peak's
        /// ratio and concentration, and the detector mode is merged across the peaks.
        /// </summary>
        private void CalculatePeak(QuantitationDataSet.PeakRow[] peakRows, CalulatedPeakData cpd)
        {
            // Built up by MergeDetMode over the accepted peaks. It stays empty when every peak is
            // rejected.
            string detectorMode = "";

            foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
            {
                // Reset for each peak, so that a rejected peak does not carry over an ISTD value.
                cpd.IstdValue = 0;
                // Rejected peaks keep whatever ratio and concentration they already had, and are
                // not counted.
                if (!peakRow.Reject)
                {
                    MergeDetMode(peakRow, ref detectorMode);

                    if (cpd.IstdCorr)
                    {
                        // A ratio already stored on the peak is reused. Only peaks without one get
                        // a fresh ISTD lookup.
                        if (peakRow.IsResponseRatioNull())
                        {
                            // The peak number used for the ISTD lookup is PeakID + 1. A zero ISTD
                            // sets IstdCorrFail, and the caller then nulls the responses.
                            cpd.IstdValue = m_istdCalc.GetIstdFromAnalyteMass(cpd.MZ, cpd.TuneStep
                                , cpd.SampleID, peakRow.PeakID + 1);
                            if (cpd.IstdValue != 0)
                            {
                                // Example: CPS 1000 with an ISTD value of 500 gives a ratio of 2.
                                // Time-resolved data divide TargetResponse instead.
                                peakRow.ResponseRatio = cpd.TimeChart ? peakRow.TargetResponse / cpd.IstdValue
										: peakRow.CPS / cpd.IstdValue;
                            }
                            else
                            {
                                // The null ratio makes localCalY NaN below, so this peak is
                                // replaced by the running mean in the sums.
                                peakRow.SetResponseRatioNull();
                                cpd.IstdCorrFail = true;
                            }
                        }
                        else
						{
							// An existing ratio is reused, and the ISTD value is found again by
							// dividing the raw response by that ratio.
							cpd.IstdValue = cpd.TimeChart ? 1 / (peakRow.ResponseRatio / peakRow.TargetResponse)
												: 1 / (peakRow.ResponseRatio / peakRow.CPS);
                        }
                    }

                    if (!peakRow.Reject)
                    {
                        double localCalY;
                        if (cpd.IstdCorr == true)
                        {
                            // The ISTD ratio is used without rounding. A null ratio becomes NaN,
                            // which later gives a null concentration.
                            localCalY = peakRow.IsResponseRatioNull() ? Double.NaN : peakRow.ResponseRatio;
                        }
                        else
                        {
                            if (cpd.TimeChart)
                            {
                                localCalY = peakRow.TargetResponse;
                                // Time-resolved responses are rounded to whole counts, and CPS
                                // values to NumDecimals places. The same rounding is applied to
                                // the reported average.
                                localCalY = Math.Round(localCalY, 0);
                            }
                            else
                            {
                                localCalY = peakRow.CPS;
                                // CPS is rounded to NumDecimals (2) places before it is fitted or
                                // summed. Example: 123.456 becomes 123.46.
                                localCalY = Math.Round(localCalY, NumDecimals);
                            }
                        }
						// The raw value is always the rounded raw response and never the ratio, so
						// AverageRawCountOrCPS stays in raw units under ISTD correction.
						double localRawCountOrCPS;
						if (cpd.TimeChart)
						{
							localRawCountOrCPS = peakRow.TargetResponse;
							localRawCountOrCPS = Math.Round(localRawCountOrCPS, 0);
						}
						else
						{
							localRawCountOrCPS = peakRow.CPS;
							localRawCountOrCPS = Math.Round(localRawCountOrCPS, NumDecimals);
						}
                        // Without a solved fit and calibration points, every accepted peak gets a
                        // null concentration.
                        if (m_curveFit.IsSolved && cpd.CalPointExist)
                        {
                            // The inversion uses the raw or ratio value as it stands. Background
                            // was subtracted only from the calibration y, not from the peak
                            // responses.
                            double conc = m_curveFit.EvaluateInverseFitFunction(localCalY, cpd.CurveFitType,
											cpd.CurveFitOrigin, m_curveFit.A,
	                                        m_curveFit.IsDefinedB() ? m_curveFit.B : 0,
	                                        m_curveFit.IsDefinedC() ? m_curveFit.C : 0);
                            // MaxValue or MinValue means no inverse solution, and a NaN response
                            // also gives a NaN result. All three store null.
                            if (conc != Double.MaxValue && conc != Double.MinValue && Double.IsNaN(conc) == false)
                            {
                                peakRow.CalculatedConcentration = conc;
                            }
                            else
                            {
                                peakRow.SetCalculatedConcentrationNull();
                            }
                        }
                        else
                        {
                            peakRow.SetCalculatedConcentrationNull();
                        }

                        if (Double.IsNaN(localCalY))
                        {
							// A NaN response is replaced by the running mean of the earlier
							// replicates, or by 0 for the first one, so the sums stay finite.
							if (cpd.Repetition > 0)
                            {
								// Example: earlier replicates 10 and 12 give 11 for a NaN third
								// one.
								localCalY = cpd.CalYSum / cpd.Repetition;
                            }
                            else
                            {
                                localCalY = 0.0;
                            }
                        }
						// Both sums use the replaced value, so Repetition and the sums stay
						// consistent.
						cpd.CalYSum += localCalY;
						cpd.CalYSqrSum += localCalY * localCalY;
						cpd.RawCalYSum += localRawCountOrCPS;
						cpd.RawCalYSqrSum += localRawCountOrCPS * localRawCountOrCPS;
						if (cpd.IstdCorr == true)
                        {
                            // Same replacement for the ISTD value: the mean of the earlier ISTD
                            // values, or 0 for the first peak.
                            if (Double.IsNaN(cpd.IstdValue))
                            {
								if (cpd.Repetition > 0)
                                {
									cpd.IstdValue = cpd.IstdSum / cpd.Repetition;
                                }
                                else
                                {
                                    cpd.IstdValue = 0.0;
                                }
                            }
							// IstdSum is only compared with zero by the caller, to decide whether
							// an ISTD value was ever found.
							cpd.IstdSum += cpd.IstdValue;
                        }

						// Only peaks with a valid concentration count toward ConcRepetition.
						// Repetition counts every accepted peak, so the two counts can differ.
						if (m_curveFit.IsSolved && cpd.CalPointExist && !peakRow.IsCalculatedConcentrationNull())
						{
							cpd.ConcSum += peakRow.CalculatedConcentration;
							cpd.ConcSqrSum += peakRow.CalculatedConcentration * peakRow.CalculatedConcentration;
							cpd.ConcRepetition = cpd.ConcRepetition + 1;
						}
						// Incremented last, so the running means above divide by the count of
						// earlier replicates only.
						cpd.Repetition = cpd.Repetition + 1;
                    }
                }
            }
		    // Written once after the loop, so cpd.DetectorMode reflects every accepted peak.
		    cpd.DetectorMode = detectorMode;
        }

        /// <summary>
        /// IS列からQCBlkに再利用できる情報を取り出して、CmpdRowに格納する
        /// </summary>
        /// <param name="ElemRow"></param>
        /// <param name="average"></param>
        public void FillIstdElemRow(QuantitationDataSet.TargetCompoundRow ElemRow, bool average)
        {
            // Summarises an element that serves as an internal standard: it averages the rounded
            // raw peak values and clears every calibration-derived field, because no curve is
            // fitted for it.
            string query;
            bool timeChart;
            QuantitationDataSet.BatchRow[] sampleRow;
            Dictionary<int, Hashtable> hashFqBlk = new Dictionary<int, Hashtable>();
            query = String.Format(SampleQuery, ElemRow.BatchID, ElemRow.SampleID);

            sampleRow = (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(query);

            // Chooses TargetResponse rounded to whole counts, or CPS rounded to NumDecimals
            // places, as in CalculatePeak.
            timeChart = IsTimeChart(ElemRow.SampleID);

            double response;
            double sum;
            double sqrSum;
            int count;
            query = String.Format(ElementQuery,
                ElemRow.BatchID, ElemRow.SampleID, ElemRow.CompoundID);

            QuantitationDataSet.CalibrationRow[] calibRows;
            calibRows = (QuantitationDataSet.CalibrationRow[])m_quant.Calibration.Select(query);

            sum = 0;
            sqrSum = 0;
            count = 0;
            query = String.Format(ElementQuery,
                ElemRow.BatchID, ElemRow.SampleID, ElemRow.CompoundID);
            QuantitationDataSet.PeakRow[] peakRows;
            // The replicates of this element in this sample. Rejected peaks are skipped below.
            peakRows = (QuantitationDataSet.PeakRow[])m_quant.Peak.Select(query);

            string detectorMode ="";
            foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
            {
                response = 0;
                if (!peakRow.Reject)
                {
                    // The mode is merged over the accepted peaks, as in CalculatePeak.
                    MergeDetMode(peakRow, ref detectorMode);

                    if (timeChart == true)
                    {
                        response = peakRow.TargetResponse;
                        response = Math.Round(response, 0);
                    }
                    else
                    {
                        response = peakRow.CPS;
                        response = Math.Round(response, NumDecimals);
                    }
                    // Clearing the concentration of every accepted peak keeps old values off an
                    // element that has no calibration.
                    peakRow.SetCalculatedConcentrationNull();

                    // Sum and sum of squares give the mean and the sample variance after the loop.
                    sum += response;
                    sqrSum += (response * response);
                    count += 1;
                }
            }

            if (detectorMode.Length > 0)
            {
                ElemRow.DetectorMode = detectorMode;
            }

            // Clears every field that only a calibration would fill.
            ElemRow.SetAverageConcentrationNull();
            ElemRow.SetCalculatedConcentrationSDNull();
            ElemRow.SetISTDRecoveryPercentNull(); //ISTD Recovery %
            ElemRow.SetCurveFitANull();
            ElemRow.SetCurveFitBNull();
            ElemRow.SetCurveFitCNull();
            ElemRow.SetCurveFitFormulaNull();
            ElemRow.SetCurveFitRNull();
            ElemRow.SetLimitOfDetectionNull();
            ElemRow.SetCurveFitBECNull();

            if (count > 0)
            {
                // An ISTD element has no calibration. Its raw CPS or counts are stored as both the
                // raw and the target averages.
                ElemRow.AverageRawCountOrCPS = sum / count;
                ElemRow.AverageTargetResponse = sum / count;
                // Example: values 4 and 6 give √((52 − 50)/1) ≈ 1.41 for both SDs.
                if (count > 1)
                {
                    // The same sample variance from running sums, with no guard against a negative
                    // value.
                    ElemRow.CPSSD = Math.Sqrt((sqrSum - sum * sum / count) / (count - 1));
                    ElemRow.TargetResponseSD = Math.Sqrt((sqrSum - sum * sum / count) / (count - 1));
                }
                else
                {
                    // With one replicate only CPSSD is set to 0, and TargetResponseSD keeps its
                    // earlier value.
                    ElemRow.CPSSD = 0;
                }
            }
            else
            {
                // No accepted peak: the target average and CPSSD are null, and
                // AverageRawCountOrCPS keeps its earlier value.
                ElemRow.SetAverageTargetResponseNull();
                ElemRow.SetCPSSDNull();
            }
        }

		/// <summary>
		/// 指定サンプルに対応する最新のFQBlkのSampleIDを得る
		/// </summary>
		/// <param name="sampleID"></param>
		public short GetLatestFQBlk(short sampleID)
		{
            // QBlkNotFound (-2) is returned for calibration-category samples and whenever no
            // earlier FQB exists.
            short latestFQBlk = QBlkNotFound; // -2:not found
            try
            {
                // Reads the sample's own batch row, whose type and time or order are compared with
                // the FQB list.
                QuantitationDataSet.BatchRow batchRow
                    = m_quant.GetSampleRow(m_batchID, sampleID);
                // The early return happens inside the try, so the finally block still logs -2.
                if (IcpBatchUtilities.IsCalibCaregorySample(batchRow.SampleType, m_qcWrapper))
                {
                    return QBlkNotFound;
                }
                // Processing order is used only when it is both requested and possible. Otherwise
                // the FQB is found by acquisition time.
                if (Calib.IsSpecificOrder && Calib.CanSpecificOrder)
                {
                    // Both lookups scan m_fqBlkDateList, so PrepQuantitateBatch or
                    // PrepQuantitateSample must have refreshed it first.
                    latestFQBlk = _GetSpecificOrdered(batchRow);
                }
                else
                {
                    latestFQBlk = _GetDateTimeOrdered(batchRow);
                }
                // The result may be the sample itself when it is an FQB, because an equal time
                // with an equal SampleID is not skipped.
                return latestFQBlk;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, string.Format("Latest FQBlk for SampleID={0} is {1}.", sampleID, latestFQBlk));
            }
        }

        /// <summary>
        /// F.Q-Blkの情報を取得日時からとる
        /// </summary>
        /// <param name="batchRow"></param>
        /// <returns></returns>
        private short _GetDateTimeOrdered(QuantitationDataSet.BatchRow batchRow)
        {
            // Finds the FQB acquired at or before the sample. Example: a sample at time 10 with ID
            // 7, and FQBs (9, ID 2), (10, ID 5) and (10, ID 9), picks ID 5.
            short latestFQBlk = QBlkNotFound; // -2:not found
            // The search starts at the earliest possible time, so the first candidate always
            // replaces the start values unless its time equals MinValue.
            DateTime latestFQBlkDateTime = System.DateTime.MinValue;

            // The list is not sorted. The newest time and then the highest ID are kept as the loop
            // goes.
            foreach (FqBlkData data in m_fqBlkDateList)
            {
                // An FQB acquired at the same time counts as earlier only if its SampleID is not
                // greater than the sample's. FQBs acquired later are skipped.
                if (batchRow.AcqDateTime == data.AcqDateTime)
                {
                    if (batchRow.SampleID < data.SampleId)
                    {
                        continue;
                    }
                }
                else if (batchRow.AcqDateTime.CompareTo(data.AcqDateTime) < 0)
                {
                    continue;
                }

                // Among the candidates, the newest time wins. A tie on time goes to the higher
                // SampleID.
                if (latestFQBlkDateTime.CompareTo(data.AcqDateTime) == 0)
                {
                    if (latestFQBlk < data.SampleId)
                    {
                        latestFQBlkDateTime = data.AcqDateTime;
                        latestFQBlk = data.SampleId;
                    }
                }
                else if (latestFQBlkDateTime.CompareTo(data.AcqDateTime) < 0)
                {
                    latestFQBlkDateTime = data.AcqDateTime;
                    latestFQBlk = data.SampleId;
                }
            }
            return latestFQBlk;
        }

        /// <summary>
        /// 処理順から取得
        /// </summary>
        /// <param name="batchRow"></param>
        /// <returns></returns>
        private short _GetSpecificOrdered( QuantitationDataSet.BatchRow batchRow )
        {
            // Finds the FQB processed at or before the sample. Example: a sample at order 8 with
            // ID 4, and FQBs at orders 3 (ID 1), 8 (ID 6) and 9 (ID 7), picks ID 1.
            int processOrder = batchRow.ProcessOrder;
            short specificFQBlkID = QBlkNotFound; // -2:not found
            // Starts at -1, the value of a null order. An FQB with no order therefore ties with
            // the start value and is taken through the SampleID comparison.
            int specificLatestFQBlkProcessOrder = -1;

            foreach (FqBlkData data in m_fqBlkDateList)
            {
                // This has the same rules as _GetDateTimeOrdered, with ProcessOrder in place of
                // the time. An FQB with a null order carries -1 and sorts first.
                if (processOrder == data.ProcessOrder)
                {
                    if (batchRow.SampleID < data.SampleId)
                    {
                        continue;
                    }
                }
                else if (processOrder < data.ProcessOrder)
                {
                    continue;
                }

                if( specificLatestFQBlkProcessOrder == data.ProcessOrder )
                {
                    if (specificFQBlkID < data.SampleId)
                    {
                        specificLatestFQBlkProcessOrder = data.ProcessOrder;
                        specificFQBlkID = data.SampleId;
                    }
                }
                else if (specificLatestFQBlkProcessOrder < data.ProcessOrder)
                {
                    specificLatestFQBlkProcessOrder = data.ProcessOrder;
                    specificFQBlkID = data.SampleId;
                }
            }
            return specificFQBlkID;
        }
        /// <summary>
        /// 時分割か？
        /// </summary>
        /// <param name="sampleID"></param>
        /// <returns></returns>
        private bool IsTimeChart(short sampleID)
        {
            // Looked up by the engine's batch ID, not by a row's own BatchID.
            QuantitationDataSet.BatchRow aRow = m_quant.GetSampleRow(m_batchID, sampleID);
            // Compares the stored mode string with the enum name.
            return aRow.DataModeOfSample == DataModeOfSample.TimeResolved.ToString();
        }

		private bool IsValidCalibRow(QuantitationDataSet.CalibrationRow CalibRow, bool useIstd, bool timeChart)
		{
            // A null concentration cannot place a level on the x axis, so the row is rejected.
            // useIstd and timeChart do not affect the result.
            if (CalibRow.IsLevelConcentrationNull() == true)
			{
				return false;
			}
            // A disabled level is left out of the fit in every path that uses this check.
            if (CalibRow.LevelEnable == false)
            {
                return false;
            }
			return true;
		}

		/// <summary>
		/// FQBlk時刻リスト更新
		/// </summary>
		private void UpdateFQBlkList()
        {
            // Only FQB rows that are not disabled are listed. A null Disabled value counts as
            // disabled.
            string query = string.Format("BatchID={0} AND SampleType='{1}'", m_batchID, SampleType.FQBlk);
            // SampleType is matched as quoted text against the enum name FQBlk.
            QuantitationDataSet.BatchRow[] batch = (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(query);
            // The list is rebuilt from scratch on every call, so FQBs that were disabled or
            // removed since the last call drop out.
            m_fqBlkDateList.Clear();
            foreach (QuantitationDataSet.BatchRow batchRow in batch)
            {
                if (batchRow.IsDisabledNull() || batchRow.Disabled )
                {   //無効なものは含めない
                    continue;
                }

                // Acquisition time, ID, calibration ID and order are copied, which is all the two
                // ordering lookups need.
                FqBlkData data = new FqBlkData();
                data.AcqDateTime = batchRow.AcqDateTime;
                data.SampleId = batchRow.SampleID;
                data.CalibrationID = batchRow.CalibrationID;
                data.ProcessOrder = (batchRow.IsProcessOrderNull()) ? -1 : batchRow.ProcessOrder;

                m_fqBlkDateList.Add(data);
            }
        }

		/// <summary>
		/// CurveFit関数を呼び出す
		/// </summary>
		private void CallCurveFit(ref IcpCurveFit curveFit, double[] x, double[] y, double[] SD, double[] BlankYArray, IcpCurveFitType ct,
								  IcpCurveFitOrigin co, IcpCurveFitWeighting cw)
		{
			// For callers that do not need to know whether the weighting was used. The flag is
			// discarded.
			bool dummy = false;
			CallCurveFit(ref curveFit, x, y, SD, BlankYArray, ct, co, cw, ref dummy);
		}
		
		/// <summary>
		/// CurveFit関数を呼び出す
		/// </summary>
		private void CallCurveFit(ref IcpCurveFit curveFit, double[] x, double[] y, double[] SD, double[] BlankYArray, IcpCurveFitType ct,
								  IcpCurveFitOrigin co, IcpCurveFitWeighting cw, ref bool weightingPossible)
		{
			// Weighting falls back to weightEqual when the data cannot support it. The caller is
			// told through weightingPossible.
			weightingPossible = true;
			// 1/SD² weighting is checked against the SD values. Other weightings are checked
			// against x and y.
			if (cw == IcpCurveFitWeighting.weightOneOverSDSquared)
			{
				if (curveFit.IsWeightingPossible(SD, ct, cw, co) == false)
				{
					cw = IcpCurveFitWeighting.weightEqual;
					weightingPossible = false;
				}
			}
			else
			{
				if (curveFit.IsWeightingPossible(x, y, ct, cw, co) == false)
				{
					cw = IcpCurveFitWeighting.weightEqual;
					weightingPossible = false;
				}
			}

			// The Fit overload is chosen from the origin setting, the presence of blank responses
			// and the weighting that remains after the check above.
			try
			{
				// The blank-aware Fit overloads are used only when blank responses exist.
				// Otherwise originBlankOffset is passed as an ordinary origin.
				if (co == IcpCurveFitOrigin.originBlankOffset && BlankYArray != null && BlankYArray.Length > 0)
				{
					if (cw == IcpCurveFitWeighting.weightOneOverSDSquared)
					{
						// The blank-aware overloads take no origin argument, because the blank
						// responses determine the offset.
						curveFit.Fit(x, y, SD, BlankYArray, ct);
					}
					else
					{
						curveFit.Fit(x, y, BlankYArray, ct, cw);
					}
				}
				else
				{
					if (cw == IcpCurveFitWeighting.weightOneOverSDSquared)
					{
						curveFit.Fit(x, y, SD, ct, co);
					}
					else
					{
						curveFit.Fit(x, y, ct, cw, co);
					}
				}
			}
			catch (System.ArgumentException err)
			{
				// Only ArgumentException is caught. The fit is then left unsolved, and callers see
				// that through IsSolved. Other exceptions reach the caller.
				Trace.WriteLineIf(ts.TraceError, "CurveFit Failed: " + err.Message);
			}
		}

        /// <summary>
        /// Folds the detector mode of one more peak into the running mode text.
        /// </summary>
        private void MergeDetMode(QuantitationDataSet.PeakRow nextPeak, ref string detModeStr)
        {
            // PHD takes precedence over every other mode. Two different modes that are not PHD
            // merge to HEMode.
            if (detModeStr == "")
            {
                // The first peak sets the mode. Example: A then A stays A, A then B gives HEMode,
                // and a later PHD peak changes any mode to PHD.
                detModeStr = nextPeak.DetectorMode;
                return;
            }

            // assert( detModeStr != "" )
            if (detModeStr == DetectorMode.PHD.ToString())
            {
                // Once PHD is set, no later peak can change it.
                return;
            }
            else if (nextPeak.DetectorMode == DetectorMode.PHD.ToString())
            {
                detModeStr = nextPeak.DetectorMode;
            }
            else if (detModeStr != nextPeak.DetectorMode)
            {
                detModeStr = DetectorMode.HEMode.ToString();
            }
        }

		/// <summary>
		/// Curve Fitに使用するレスポンス値を算出する。
		/// IStd corrected or notに依存している箇所
		/// </summary>
		/// <param name="calibRow"> レベル別のQ値</param>
		/// <param name="istdCorr">からQ値を算出する場合はtrue</param>
		/// <returns></returns>
		private double GetCalY(QuantitationDataSet.CalibrationRow calibRow, bool istdCorr)
		{
			// The istdCorr flag selects the ISTD response factor or the raw level response. A null
			// or NaN value of the selected column gives the invalid marker, with no fallback to
			// the other column.
			if (istdCorr)
			{
				if( ! calibRow.IsLevelResponseFactorNull()
						&& !Double.IsNaN(calibRow.LevelResponseFactor))
				{
					return calibRow.LevelResponseFactor;
				}
			}
			else
			{
				if (!calibRow.IsLevelResponseNull()
						&& !Double.IsNaN(calibRow.LevelResponse))
				{
					return calibRow.LevelResponse;
				}
			}
			// Double.MaxValue means there is no usable response. Callers compare against it to
			// skip the row.
			return Double.MaxValue;	// invalid
		}
	}
}
