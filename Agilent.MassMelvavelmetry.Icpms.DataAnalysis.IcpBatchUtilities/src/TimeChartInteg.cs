/*
 * Integrates one compound's ICP time chart over a time window and writes the result into its peak
 * row and compound row. The three-argument Integrate reads the window and the baseline correction
 * point count from the compound's IntegrationParameters through GetIntegParameters, then hands
 * them to the six-argument overload. That overload makes sure one peak row exists, leaves manually
 * integrated peaks alone, finds the chart indexes inside the window and sums their intensities.
 * When a correction count is set, it first fits a straight baseline with GetBaselineParam and
 * subtracts it. BaseLineInfo carries the line coefficients and the x-positions of the baseline
 * segments from GetBaselineParam to GetBaselineDrawString.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Record base line informaiton when intergal some peak.
    /// </summary>
    class BaseLineInfo
    {
        /// <summary>
        /// a of y=ax+b
        /// </summary>
        internal double BaseA;
        /// <summary>
        /// b of y=ax+b
        /// </summary>
        internal double BaseB;
        /// <summary>
        /// First baseline start position x.
        /// </summary>
        internal double Base1Start;
        /// <summary>
        /// First baseline end position x.
        /// </summary>
        internal double Base1End;
        /// <summary>
        /// second baseline start position x.
        /// </summary>
        internal double Base2Start;
        /// <summary>
        /// sceond baseline end position x.
        /// </summary>
        internal double Base2End;
        /// <summary>
        /// Written as the fifth field of the baseline draw string; GetBaselineParam always resets
        /// it to 0.0.
        /// </summary>
        internal double Offset;

        /// <summary>
        /// All zeros describe a flat zero baseline, so when no correction points are set the draw
        /// string becomes five zeros.
        /// </summary>
        internal BaseLineInfo()
        {
            BaseA = 0.0;
            BaseB = 0.0;
            Base1Start = 0.0;
            Base1End = 0.0;
            Base2Start = 0.0;
            Base2End = 0.0;
            Offset = 0.0;
        }
    }
    /// <summary>
    /// Integral the time chart
    /// </summary>
    public class TimeChartInteg
    {


        #region static function

        
        /// <summary>
        /// Do inteal chart.
        /// </summary>
        /// <param name="compoundRow">Quantitation compound row.</param>
        /// <param name="Ch">Icp chart object.</param>
        /// <param name="integratedDataSet">Integrated data set.</param>
        public static void Integrate(
            QuantitationDataSet.TargetCompoundRow compoundRow,
            IChromatogram Ch,
            BatchDataSet integratedDataSet)
        {

            // Integral without stard and end point.
            double StartTime = 0.0;
            // Start and end both left at 0.0 mean no window, and the overload then takes only the
            // first chart point.
            double EndTime = 0.0;
            int CorrectionPointsNum = 0;

            // Get integral parameters.
            if (!compoundRow.IsIntegrationParametersNull())
            {
                // GetIntegParameters overwrites all three values, falling back to zeros when any
                // of its three keys is missing.
                GetIntegParameters(compoundRow.IntegrationParameters, ref StartTime, ref EndTime, ref CorrectionPointsNum);

            }
            Integrate(compoundRow, Ch, integratedDataSet, StartTime, EndTime, CorrectionPointsNum);

        }

        /// <summary>
        /// Integral the specified data in time chart.
        /// </summary>
        /// <param name="compoundRow">Quantitation compound row.</param>
        /// <param name="Ch">Icp chart object.</param>
        /// <param name="integratedDataSet">Integrated data set.</param>
        public static void Integrate(
            QuantitationDataSet.TargetCompoundRow compoundRow, 
            IChromatogram Ch, 
            BatchDataSet integratedDataSet,
            double StartTime,
            double EndTime,
            int CorrectionPointsNum)
        {
            
            double X;
            double y, Sum = 0.0, PeakMaxH = 0.0;
            int PointsNum = 0, EndIndex = 0, IntegPoints = 0;
            int i;
           
            bool StartFlag = false;

            // TempIndex becomes the first index inside the window and EndIndex the last; both stay
            // 0 when no point qualifies.
            int TempIndex = 0;

            BaseLineInfo BaseInfo = new BaseLineInfo();
            
            PointsNum = Ch.Count;
            IXYStore XY = Ch.XYStore;


            // Peak rows are matched on batch, sample and compound, so each compound's integration
            // result lives in its own peak row.
            string filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}", compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);
            QuantitationDataSet.PeakRow[] peakRows = (QuantitationDataSet.PeakRow[])integratedDataSet.Peak.Select(filter);

            // With no row yet, AddPeak creates one with PeakID 0, and the select is repeated so
            // that peakRows[0] exists below.
            if (peakRows.Length == 0)
            {
                AddPeak(compoundRow, integratedDataSet);
                peakRows = (QuantitationDataSet.PeakRow[])integratedDataSet.Peak.Select(filter);
            }
            // Extra rows are removed except those with PeakID 0, and the survivor's manual flag is
            // cleared so it is recomputed rather than skipped.
            if (peakRows.Length > 1)
            {

                foreach (QuantitationDataSet.PeakRow row in peakRows)
                {
                    if (row.PeakID != 0)
                    {
                        integratedDataSet.Peak.RemovePeakRow(row);
                    }
                }
                peakRows = (QuantitationDataSet.PeakRow[])integratedDataSet.Peak.Select(filter);
                peakRows[0].ManuallyIntegrated = false;
            }
            // A manually integrated peak keeps its stored values; nothing below runs.
            if (peakRows[0].ManuallyIntegrated)
            {
                return;
            }
            // Without a window the response is just the first point's intensity, counted as one
            // point at index 0; an empty chart gives zero results.
            if (StartTime == 0.0 && EndTime == 0.0)  //time range didn't set
            {
                if (PointsNum > 0)
                {
                    PeakMaxH = Sum = XY.GetY(0);
                    TempIndex = 0; EndIndex = 0; IntegPoints = 1;
                }
                else
                {
                    IntegPoints = 0;
                }
            }
            else  //time range has been set.
            {
                for (i = 0; i < PointsNum; i++)
                {

                    X = XY.GetX(i);
                    // X is rounded to three decimals before comparing, so a point like 12.34567 is
                    // tested as 12.346 against the window limits.
                    X = Convert.ToDouble(X.ToString("F3"));
                    // The last index never counts here, so it always reaches the else branch and
                    // closes an open run. Example with X = 0..5 and window [1,3]: TempIndex = 1,
                    // IntegPoints = 3, and i = 4 sets EndIndex = 3.
                    if ((X >= StartTime) && (X <= EndTime) && (i < PointsNum - 1))
                    {
                        if (StartFlag == false)
                        {
                            StartFlag = true;
                            TempIndex = i;
                        }

                        IntegPoints++;
                    }
                    else
                    {
                        if (StartFlag == true)
                        {
                            StartFlag = false;
                            // When the run reaches the final point, that point itself becomes
                            // EndIndex.
                            if (i == (PointsNum - 1))
                            {
                                EndIndex = i;
                            }
                            else
                            {
                                EndIndex = i - 1;
                            }
                        }
                    }
                }    
                if (IntegPoints > 0)
                {
                    if (CorrectionPointsNum > 0)
                    {
                        // The baseline is fitted from points around the window edges and is needed
                        // before the summing loop subtracts it.
                        GetBaselineParam(XY, TempIndex, EndIndex, CorrectionPointsNum, PointsNum, BaseInfo);                    
                    }

                    for (i = TempIndex; i <= EndIndex; i++)
                    {
                        X = XY.GetX(i);
                        y = XY.GetY(i);
                        if (CorrectionPointsNum > 0)
                        {
                            // Each point contributes its height above the fitted line at the same
                            // X, which can be negative when the signal dips below the baseline.
                            Sum += y - (BaseInfo.BaseA * X + BaseInfo.BaseB);
                        }
                        else
                        {
                            Sum += y;
                        }
                        if (PeakMaxH <= y)
                        {
                            PeakMaxH = y;
                        }
                    }                
                }                
            }
            // The same sum is stored as target response, area and the compound's SQCPS.
            if (IntegPoints > 0)
            {                
                peakRows[0].TargetResponse = Sum;
                peakRows[0].Area = Sum;
                compoundRow.SQCPS = Sum;

                // Chart X values are divided by 60 so the times match the Minutes unit set on the
                // compound row below.
                peakRows[0].IntegrationStartTime = XY.GetX(TempIndex) / 60;
                peakRows[0].IntegrationEndTime = XY.GetX(EndIndex) / 60;
                if (CorrectionPointsNum > 0)
                {
                    // Baseline heights are the fitted line evaluated at the first and last
                    // integrated X.
                    peakRows[0].BaselineStart = XY.GetX(TempIndex) * BaseInfo.BaseA + BaseInfo.BaseB;
                    peakRows[0].BaselineEnd = XY.GetX(EndIndex) * BaseInfo.BaseA + BaseInfo.BaseB;
                }
                else
                {
                    peakRows[0].BaselineStart = 0.0;
                    peakRows[0].BaselineEnd = 0.0;
                }
                peakRows[0].BaselineDraw = GetBaselineDrawString(BaseInfo);
                // Retention time is the window midpoint: start 1.0 and end 2.0 give 1.5, with left
                // and right deltas of 0.5 each.
                peakRows[0].RetentionTime = (peakRows[0].IntegrationStartTime + peakRows[0].IntegrationEndTime) / 2;
                compoundRow.RetentionTime = peakRows[0].RetentionTime;
                compoundRow.MethodRetentionTime = peakRows[0].RetentionTime;
                compoundRow.RetentionTimeDeltaUnits = RTRecognitionWindowUnits.Minutes.ToString();
                compoundRow.RightRetentionTimeDelta = peakRows[0].IntegrationEndTime - compoundRow.RetentionTime;
                compoundRow.LeftRetentionTimeDelta = compoundRow.RetentionTime - peakRows[0].IntegrationStartTime;
                
            }
            else
            {
                // With no points, the response and times are zeroed, while baseline fields and the
                // compound's retention values keep what they held.
                peakRows[0].TargetResponse = 0;
                peakRows[0].Area = 0;
                compoundRow.SQCPS = 0;
                peakRows[0].IntegrationStartTime = 0;
                peakRows[0].IntegrationEndTime = 0;
                peakRows[0].RetentionTime = 0;
                
            }
            // The peak is marked as automatically integrated, so later runs will recompute it.
            peakRows[0].ManuallyIntegrated = false;

            // The detector mode is copied only when the compound row has one.
            if (!compoundRow.IsDetectorModeNull())
            {
                peakRows[0].DetectorMode = compoundRow.DetectorMode;
            }
        }

        /// <summary>
        /// Get base line parameter.
        /// </summary>
        /// <param name="XY">Chart xy data.</param>
        /// <param name="IntegStartIndex">Integral start index.</param>
        /// <param name="IntegEndIndex">integral end index.</param>
        /// <param name="CorrectionPointsNum">Correction points number.</param>
        /// <param name="MaxPointNum">Max points number.</param>
        /// <param name="BaseInfo">Base line information.</param>
        internal static void GetBaselineParam(IXYStore XY, int IntegStartIndex, int IntegEndIndex, int CorrectionPointsNum, int MaxPointNum, BaseLineInfo BaseInfo)
        {

            int i;
            int BasePointsNum1 = 0, BasePointsNum2 = 0;
            double BasePointSum1 = 0.0, BasePointSum2 = 0.0;

            // Segment one takes up to CorrectionPointsNum points moving left from the start index,
            // and includes that index.
            BaseInfo.Base1End = XY.GetX(IntegStartIndex);
            i = IntegStartIndex;
            // The walk stops at index 0, so near the chart start fewer points are averaged.
            while (BasePointsNum1 < CorrectionPointsNum && i >= 0)
            {
                BasePointSum1 += XY.GetY(i);
                BaseInfo.Base1Start = XY.GetX(i);
                BasePointsNum1 += 1;
                i -= 1;
            }

            // Segment two takes up to CorrectionPointsNum points moving right from the end index,
            // and includes that index; it stops at MaxPointNum.
            BaseInfo.Base2Start = XY.GetX(IntegEndIndex);
            i = IntegEndIndex;            
            while (BasePointsNum2 < CorrectionPointsNum && i < MaxPointNum)
            {
                BasePointSum2 += XY.GetY(i);
                BaseInfo.Base2End = XY.GetX(i);
                BasePointsNum2 += 1;
                i += 1;
            }

            // These locals are the window edges, not the segment ends stored in BaseInfo; the line
            // is anchored at (window start, average 1) and (window end, average 2).
            double Base1Start = XY.GetX(IntegStartIndex);
            double Base2End = XY.GetX(IntegEndIndex);
            // Both counts are at least one whenever CorrectionPointsNum is positive and the
            // indexes lie in range, which the caller's guard provides.
            double Base1Average = BasePointSum1 / BasePointsNum1;
            double Base2Average = BasePointSum2 / BasePointsNum2;
            // Two-point line: a = (avg1 - avg2)/(x1 - x2), b = (x1*avg2 - x2*avg1)/(x1 - x2). For
            // x1 = 10, avg1 = 100, x2 = 20, avg2 = 200 this gives a = 10, b = 0.
            BaseInfo.BaseA = Base1Average - Base2Average;
            BaseInfo.BaseB = (Base1Start * Base2Average) - (Base2End * Base1Average);
            // A one-point window has equal edges, so the slope is undefined and a flat line at the
            // first average is used instead.
            if ((Base1Start - Base2End) == 0.0)
            {
                BaseInfo.BaseA = 0.0;
                BaseInfo.BaseB = Base1Average;
            }
            else
            {
                BaseInfo.BaseA /= (Base1Start - Base2End);
                BaseInfo.BaseB /= (Base1Start - Base2End);
            }
            BaseInfo.Offset = 0.0;
            
        }

        /// <summary>
        /// Get baseline draw string.
        /// </summary>
        /// <param name="BaseInfo">BaseInfo.</param>
        /// <returns>BaseInfo string.</returns>
        internal static string GetBaselineDrawString(BaseLineInfo BaseInfo)
        {
            // Builds five comma-separated numbers: segment one start and end, segment two start
            // and end, then the offset.
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            // Formatted with the invariant culture, so the decimal separator never collides with
            // the field separator.
            strBuilder.Append(BaseInfo.Base1Start.ToString(CultureInfo.InvariantCulture));
            strBuilder.Append(",");
            strBuilder.Append(BaseInfo.Base1End.ToString(CultureInfo.InvariantCulture));
            strBuilder.Append(",");
            strBuilder.Append(BaseInfo.Base2Start.ToString(CultureInfo.InvariantCulture));
            strBuilder.Append(",");
            strBuilder.Append(BaseInfo.Base2End.ToString(CultureInfo.InvariantCulture));
            strBuilder.Append(",");
            strBuilder.Append(BaseInfo.Offset.ToString(CultureInfo.InvariantCulture));
            return strBuilder.ToString();
        }

        /// <summary>
        /// Each time integrate first compound, so need get parameters from argument.
        /// </summary>
        /// <param name="IntegrationParameters"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="CorrectionPointsNum"></param>
        public static void GetIntegParameters(string IntegrationParameters, ref double StartTime, ref double EndTime, ref int CorrectionPointsNum)
        {
            // A null parameter string yields the no-window defaults.
            if (IntegrationParameters != null)
            {
                Dictionary<string, string> dict = XmlUtil.ParseXMLMethodItem(IntegrationParameters);
                // All three keys must be present; if any one is missing, all three values fall
                // back to zero rather than mixing parsed values and defaults.
                if (dict.ContainsKey(TimechartIntegParamXmlItems.IntegrationStartTime.ToString()) &&
                    dict.ContainsKey(TimechartIntegParamXmlItems.IntegrationEndTime.ToString()) &&
                    dict.ContainsKey(TimechartIntegParamXmlItems.CorrectionPointsNum.ToString()))
                {
                    // Parsed with the invariant culture they are written in, so a method reads the
                    // same under any locale.
                    StartTime = Convert.ToDouble(dict[TimechartIntegParamXmlItems.IntegrationStartTime.ToString()], CultureInfo.InvariantCulture);
                    EndTime = Convert.ToDouble(dict[TimechartIntegParamXmlItems.IntegrationEndTime.ToString()], CultureInfo.InvariantCulture);
                    CorrectionPointsNum = Convert.ToInt32(dict[TimechartIntegParamXmlItems.CorrectionPointsNum.ToString()]);

                }
                else
                {
                    StartTime = 0.0;
                    EndTime = 0.0;
                    CorrectionPointsNum = 0;
                }
            }
            else
            {
                StartTime = 0.0;
                EndTime = 0.0;
                CorrectionPointsNum = 0;
            }
        }

       
        #endregion


        #region Private function


        /// <summary>
        /// Add chart peak in integrate data set.
        /// </summary>
        /// <param name="compoundRow">Compound row.</param>
        /// <param name="integratedDataSet">Integrated data set.</param>
        internal static void AddPeak(QuantitationDataSet.TargetCompoundRow compoundRow, BatchDataSet integratedDataSet)
        {
            // The new row gets PeakID 0, which is the ID that Integrate keeps when it removes
            // duplicate peak rows.
            QuantitationDataSet.PeakRow peakRow = integratedDataSet.Peak.NewPeakRow();
            peakRow.BatchID = compoundRow.BatchID;
            peakRow.SampleID = compoundRow.SampleID;
            peakRow.CompoundID = compoundRow.CompoundID;
            peakRow.PeakID = 0;
            peakRow.Reject = false;
            integratedDataSet.Peak.AddPeakRow(peakRow);
        }

        #endregion  
}

    /// <summary>
    /// Holds one row of per-mass values as public fields with no behaviour of its own; each field
    /// starts at its type's default.
    /// </summary>
    class TRATableRow
    {
        public bool dataExists;
        public int mass;
        public string elemName;
        public double count;
        public double cps;
        public string detMode;
        public int numPointsPerMass;
        public double integTime;
        public double time;
    }
}
