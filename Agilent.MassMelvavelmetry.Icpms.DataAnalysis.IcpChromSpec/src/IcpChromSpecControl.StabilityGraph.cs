/*
 * Builds, scales and paints the stability graphs of the ICP quant plot control, along with two
 * small point-list helpers and a switch for element-template editing. DrawStabilityGraph picks a
 * pane ID from m_chromSpec.PaneMode and fills a fresh PlotData through CreateStabilityPlotData.
 * That method reads one reference TargetCompound row per compound, then one row per sample row
 * from m_sgSettingForm, turns each into a Y value for the chosen Y-axis type, and adds a marker
 * whose state comes from GetMarkerState plus one joined line per compound. AdjustAxisRange then
 * sizes the axes from that data and from the limit values, and keeps per-pane ranges in
 * m_paneDictionary. The paint helpers draw limit lines, a legend of the selected compounds and
 * vertical labels under the X axis.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.GUI.Plot.Events;
using static Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ICPCircleMarker;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// ICP Quant用の折線グラフコントロールクラス
    /// </summary>
    internal partial class IcpChromSpecControl : PlotControl
    {
        /// <summary>
        /// PointDリストに新たなPointDを追加する
        /// </summary>
        /// <param name="ptDList"></param>
        /// <param name="newPtD"></param>
        /// <param name="dataPointsPerMass">一m/z当たりのデータポイント数 (詳しくは本クラスのm_chromSpec.DataPointsPerMassを参照)</param>
        private void AddPointToPoitDList(List<PointD> ptDList, PointD newPtD, int dataPointsPerMass)
        {
            // With one data point per mass, each point becomes two points 0.025 either side of its
            // X at the same Y, so a lone value shows as a short flat segment instead of a dot; for
            // example X=56, Y=100 adds (55.975, 100) and (56.025, 100). Any other density appends
            // the point unchanged.
            if (dataPointsPerMass == 1)
            {
                double newX = newPtD.X;
                double newY = newPtD.Y;
                PointD ptD_1 = new PointD(newX - 0.025, newY);  //m/z:単位質量幅分の縦線を描くため
                PointD ptD_2 = new PointD(newX + 0.025, newY);
                ptDList.Add(ptD_1);
                ptDList.Add(ptD_2);
            }
            else
            {
                ptDList.Add(newPtD);
            }
        }

        /// <summary>
        /// ユーザーの要求により、CreatePeaksDataForLineDisplayメソッドでは、
        /// ChromSpec用に生成されたPointDリストから、PeaksData型を生成する
        /// </summary>
        /// <param name="ptDList"></param>
        /// <param name="dataPointsNum">一ラインデータを構成するデータポイント数</param>
        /// <returns></returns>
        private PeaksData CreatePeaksDataForLineDisplay(List<PointD> ptDList, int dataPointsNum, Color color)
        {
            // An empty list gives null rather than an empty PeaksData, so callers must check for
            // null before using the result.
            if (ptDList.Count == 0)
                return null;

            PeaksData peaksData = new PeaksData();

            PointD maxPtD = new PointD(0, 0);
            PointD startPtD = new PointD();
            PointD endPtD = new PointD();
            // Integer division picks the middle sample of one line as the apex; for example
            // dataPointsNum 7 gives index 3 and dataPointsNum 6 gives index 3 too.
            int index_CtrM = dataPointsNum / 2;   // y最大値をとるポイント 

            // The list can be shorter than dataPointsNum, so this guard keeps ptDList[index_CtrM]
            // in range and returns null when the middle index does not exist.
            if (ptDList.Count <= index_CtrM)
                return null;

            // The peak's start and end sit on the baseline (Y = 0) at the first and last X of the
            // list, so the filled area spans the whole list even though the apex comes from the
            // middle index.
            startPtD.X = ptDList[0].X;
            endPtD.X = ptDList[ptDList.Count - 1].X;
            startPtD.Y = 0;
            endPtD.Y = 0;

            maxPtD.X = ptDList[index_CtrM].X;
            maxPtD.Y = ptDList[index_CtrM].Y;

            // Adds exactly one peak; its fill is the line colour at alpha 64 of 255, and its index
            // range is 0 to dataPointsNum - 1 with an empty label in black.
            peaksData.AddPeak(maxPtD, color, Color.FromArgb(64, color), startPtD, endPtD, 0, dataPointsNum - 1, "", Color.Black);

            return peaksData;
        }

        /// <param name="elementTemplate"></param>
        public void SetElementTemplate(ElementTemplate elementTemplate)
        {
            // The stored template is only read when the mode is switched on, so it must be set
            // before SetElementTemplateMode(true) for the manipulator to receive it.
            m_elementTemplate = elementTemplate;
        }
        /// <param name="value"></param>
        public void SetElementTemplateMode(bool value)
        {
            // Turning the mode on pushes a new manipulator onto m_eventContext; turning it off
            // pops whatever is on top, so an off call is expected to follow an on call with
            // nothing else pushed in between.
            if(value)
            {
                ElementTemplateManipulator etManipulator = new ElementTemplateManipulator(m_eventContext,
                    m_chromSpec, this, m_chromSpec.Handle, m_chromSpec.m_selectedColorForElementTamplate, m_elementTemplate);
                etManipulator.Push();
                // Repaints the control so the change of input mode shows at once.
                Invalidate();
            }
            else
            {
                m_eventContext.Pop(m_eventContext.Top);
                Invalidate();
            }
        }
        /// <param name="pane"></param>
        /// <param name="pd"></param>
        /// <param name="paneID"></param>
        void AdjustAxisRange(Pane pane, PlotData pd, int paneID)
        {
            // The Y range starts at 0 to 150 and every later step only widens it, so data or
            // limits smaller than this range never shrink the axis.
            double max_Y = 150d;
            double min_Y = 0;

            // Every point of every series is scanned, so the Y range covers all compounds drawn in
            // the pane, not just one.
            int maxCount = pd.GetSeriesCount();
            if (maxCount > 0)
            {
                for (int i = 0; i < maxCount; ++i)
                {
                    double y;
                    for (int j = 0; j < pd.GetPointCount(i); ++j)
                    {
                        double x;
                        pd.GetPoint(i, j, out x, out y);
                        if (y > max_Y)
                            max_Y = y;
                        if (y < min_Y)
                            min_Y = y;
                    }
                    if (max_Y == min_Y)
                    {
                        max_Y += max_Y;
                        min_Y -= min_Y;
                    }
                }
            }

            // With the QC check on, each of the four QC limits of every limit line widens the
            // range on whichever side it falls outside; NaN limits are skipped. Each limit is
            // tested against both ends, so a limit below zero lowers the minimum even if it is
            // named an upper limit.
            if (m_dataNavigator.PresentationState.QCCheckOn)
            {
                foreach (QCCriteriaLimitLine item in m_QCCriticalLineList)
                {
                    if (!Double.IsNaN(item.UpperLimit1QC))
                    {
                        if (max_Y < item.UpperLimit1QC)
                            max_Y = item.UpperLimit1QC;

                    }
                    if (!Double.IsNaN(item.UpperLimit1QC))
                    {
                        if (min_Y > item.UpperLimit1QC)
                            min_Y = item.UpperLimit1QC;
                    }
                    if (!Double.IsNaN(item.LowerLimit1QC))
                    {
                        if (min_Y > item.LowerLimit1QC)
                            min_Y = item.LowerLimit1QC;
                    }
                    if (!Double.IsNaN(item.LowerLimit1QC))
                    {
                        if (max_Y < item.LowerLimit1QC)
                            max_Y = item.LowerLimit1QC;
                    }
                    if (!Double.IsNaN(item.UpperLimit2QC))
                    {
                        if (max_Y < item.UpperLimit2QC)
                            max_Y = item.UpperLimit2QC;

                    }
                    if (!Double.IsNaN(item.UpperLimit2QC))
                    {
                        if (min_Y > item.UpperLimit2QC)
                            min_Y = item.UpperLimit2QC;
                    }
                    if (!Double.IsNaN(item.LowerLimit2QC))
                    {
                        if (min_Y > item.LowerLimit2QC)
                            min_Y = item.LowerLimit2QC;
                    }
                    if (!Double.IsNaN(item.LowerLimit2QC))
                    {
                        if (max_Y < item.LowerLimit2QC)
                            max_Y = item.LowerLimit2QC;
                    }
                }
            }
            else
            {
                // Without the QC check the two single limits widen the range the same way; a NaN
                // limit compares false on every test and so leaves the range unchanged.
                if (max_Y < m_upperLimit)
                    max_Y = m_upperLimit;
                if (min_Y > m_upperLimit)
                    min_Y = m_upperLimit;
                if (min_Y > m_lowerLimit)
                    min_Y = m_lowerLimit;
                if (max_Y < m_lowerLimit)
                    max_Y = m_lowerLimit;
            }

            if (max_Y == double.MinValue || min_Y == double.MaxValue)
            {
                max_Y = 10d;
                min_Y = 0d;
            }
            else
            {
                // Only the top gets headroom of one tenth of the span; for example a range of 0 to
                // 150 becomes 0 to 165, while the bottom stays at the lowest value.
                double yrange = max_Y - min_Y;
                double upper_range = yrange / 10d;
                max_Y += upper_range;
            }

            //X軸の設定
            int datawidth = 0;
            // The X span is the number of sample rows offered by the setting form, since each
            // sample's index becomes its X value; a null or empty array falls back to 10 slots.
            if (m_sgSettingForm.GetSampleRowForStabilityGraph() != null)
            {
                datawidth = m_sgSettingForm.GetSampleRowForStabilityGraph().Length;
            }

            if (datawidth == 0)
            {
                datawidth = 10;
            }

            pane.AxisX.MinValue = 0;
            // A single sample would give a zero-width axis from 0 to 0, so it is stretched to 0 to
            // 1; otherwise the axis runs from 0 to n - 1, matching the sample indexes.
            if (datawidth == 1)
            {
                pane.AxisX.MaxValue = 1;
            }
            else
            {
                pane.AxisX.MaxValue = (datawidth - 1);
            }
            // The X range must already be set here, because converting a point 3 pixels right of
            // the origin back to data units depends on it; optimalX is then about 3 pixels' worth
            // of X, for example 0.2 units when 3 pixels span 0.2.
            Point newptF = pane.DataToPoint(0, 0);
            newptF.X += 3;
            double optimalX, optimalY;
            pane.PointToData(newptF, out optimalX, out optimalY);

            PaneProperties paneProp;

            // A pane seen for the first time, or one still in auto-scale, takes the computed range
            // padded by optimalX on both X ends; for example 10 samples with optimalX 0.2 give an
            // X axis from -0.2 to 9.2.
            if (!m_paneDictionary.ContainsKey(paneID) || m_paneDictionary[paneID].m_AutoScale)
            {
                pane.AxisX.MinValue = 0 - optimalX;
                pane.AxisX.MaxValue += optimalX;
                pane.AxisY.MaxValue = max_Y;
                pane.AxisY.MinValue = min_Y;

                //AutoScaleで更新したとき
                if (!m_paneDictionary.ContainsKey(paneID))
                {
                    // On first sight the computed range is saved both as the default and as the
                    // current range, with auto-scale on, so later calls for this pane ID find an
                    // entry.
                    paneProp = new PaneProperties();
                    paneProp.m_MaxXdefault = pane.AxisX.MaxValue;
                    paneProp.m_MaxYdefault = pane.AxisY.MaxValue;
                    paneProp.m_MinXdefault = pane.AxisX.MinValue;
                    paneProp.m_MinYdefault = pane.AxisY.MinValue;
                    paneProp.m_MaxX = pane.AxisX.MaxValue;
                    paneProp.m_MaxY = pane.AxisY.MaxValue;
                    paneProp.m_MinX = pane.AxisX.MinValue;
                    paneProp.m_MinY = pane.AxisY.MinValue;
                    paneProp.m_AutoScale = true;
                    m_paneDictionary.Add(paneID, paneProp);
                }
            }
            else
            {
                // Once a pane has left auto-scale, its saved range replaces the computed one, so
                // new data outside that range stays out of view until auto-scale is turned back
                // on.
                paneProp = m_paneDictionary[paneID];
                pane.AxisX.MinValue = paneProp.m_MinX;
                pane.AxisX.MaxValue = paneProp.m_MaxX;
                pane.AxisY.MaxValue = paneProp.m_MaxY;
                pane.AxisY.MinValue = paneProp.m_MinY;

            }
        }
        /// <summary>
        /// ISTD Stability Graph か QC Sample Stability Graph を作成する
        /// </summary>
        /// <param name="yAxisType"></param>
        /// <param name="sampleType"></param>
        /// <param name="batchID"></param>
        /// <param name="compoundIDs"></param>
        /// <param name="colorIndexes"></param>
        /// <param name="refSampleID"></param>
        /// <param name="paneID"></param>
        /// <param name="pd"></param>
        void CreateStabilityPlotData(StabilityGraphSettingForm.YAXisType yAxisType, string sampleType,
            short batchID, short[] compoundIDs, int[] colorIndexes, short refSampleID, int paneID, PlotData pd)
        {
            // Tags the data with the pane it belongs to before any series are added.
            pd.PaneID = paneID;
            string filterClause_Batch;
            string filterClause_Sample;
            int i = 0;
            // compoundIDs and colorIndexes are parallel arrays, so colorIndexes needs at least as
            // many entries as compoundIDs.
            foreach (short compoundID in compoundIDs)
            {
                int colorIndex = colorIndexes[i];
                Color newColor = SelectColorForPlot(colorIndex);
                // The counter moves on before any continue below, so skipped compounds do not
                // shift the colours of the ones after them.
                i++;

                // DataTable.Select filter for the reference sample's row of this compound; the
                // compound is drawn only when exactly one such row exists.
                filterClause_Batch = String.Format("{0}={1} AND {2}={3} AND {4}={5}", Schema.Batch.BatchID, batchID, Schema.Batch.SampleID, refSampleID, Schema.TargetCompound.CompoundID, compoundID);
                QuantitationDataSet.TargetCompoundRow[] targetCompoundRowArray_Batch = (QuantitationDataSet.TargetCompoundRow[])m_chromSpec.m_currentDataSet.TargetCompound.Select(filterClause_Batch);

                if (targetCompoundRowArray_Batch != null && targetCompoundRowArray_Batch.Length == 1)
                {
                    double ref_avg = 0;
                    double refDilution = 0;
                    double ref_avg_qcValue = 0;

                    // In ISTD mode the reference average is the average response divided by the
                    // ISTD concentration, with a default divisor of 1; for example 20000 / 2 gives
                    // 10000. In other modes ref_avg stays 0.
                    if (m_chromSpec.PaneMode == PaneMode.ISTDStability)
                    {
                        refDilution = 1;
                        if (!targetCompoundRowArray_Batch[0].IsISTDConcentrationNull())
                        {
                            refDilution = targetCompoundRowArray_Batch[0].ISTDConcentration;
                        }

                        if (!targetCompoundRowArray_Batch[0].IsAverageTargetResponseNull())
                        {
                            ref_avg = targetCompoundRowArray_Batch[0].AverageTargetResponse / refDilution;
                        }
                    }

                    // The reference QC main-criteria value becomes the divisor for the
                    // QCMainCriteriaModified axis.
                    if (!targetCompoundRowArray_Batch[0].IsQCMainCriteriaMeasuredValueNull())
                    {
                        ref_avg_qcValue = targetCompoundRowArray_Batch[0].QCMainCriteriaMeasuredValue;
                    }

                    double ref_Stability = 0;
                    // sampleType is matched against the enum names QC1, QC2 and QC3; any other
                    // string leaves ref_Stability at 0.
                    if (sampleType == SampleType.QC1.ToString())
                    {
                        if (!targetCompoundRowArray_Batch[0].IsQC1StabilityPercentNull())
                        {
                            ref_Stability = targetCompoundRowArray_Batch[0].QC1StabilityPercent;
                        }
                    }
                    else if (sampleType == SampleType.QC2.ToString())
                    {
                        if (!targetCompoundRowArray_Batch[0].IsQC2StabilityPercentNull())
                        {
                            ref_Stability = targetCompoundRowArray_Batch[0].QC2StabilityPercent;
                        }
                    }
                    else if (sampleType == SampleType.QC3.ToString())
                    {
                        if (!targetCompoundRowArray_Batch[0].IsQC3StabilityPercentNull())
                        {
                            ref_Stability = targetCompoundRowArray_Batch[0].QC3StabilityPercent;
                        }
                    }

                    // Skips the compound when the divisor needed by the chosen Y-axis type is 0:
                    // ref_avg for calculated ISTD, ref_Stability for calculated QC, and
                    // ref_avg_qcValue for the modified main criteria. This also covers the case
                    // where the column was null.
                    if (((yAxisType == StabilityGraphSettingForm.YAXisType.DoCalcuration) && (m_chromSpec.PaneMode == PaneMode.ISTDStability) && ref_avg == 0)
                         || ((yAxisType == StabilityGraphSettingForm.YAXisType.DoCalcuration) && (m_chromSpec.PaneMode == PaneMode.QCSampleStablity) && ref_Stability == 0)
                         || ((yAxisType == StabilityGraphSettingForm.YAXisType.QCMainCriteriaModified) && ref_avg_qcValue == 0))
                        continue;

                    // The order of these rows fixes X: the j-th row is plotted at X = j, whether
                    // or not earlier rows produced a point.
                    QuantitationDataSet.BatchRow[] sampleRowArrayForSG = m_sgSettingForm.GetSampleRowForStabilityGraph();
                    if (sampleRowArrayForSG != null && sampleRowArrayForSG.Length > 0)
                    {
                        List<PointD> ptDList = new List<PointD>();
                        PointD ptD = new PointD();
                        for (short j = 0; j < sampleRowArrayForSG.Length; ++j)
                        {
                            short sampleId = sampleRowArrayForSG[j].SampleID;

                            //ISTDの場合、CompoundIDが同じで、かつ、ISTD行がIsPlotしない場合は点をプロットの対象外とする
                            bool istdFlag = true;
                            // The result does not depend on j: if this compound's ISTD row is
                            // marked as not plotted, every sample is skipped, so the compound gets
                            // no markers and no line.
                            foreach (var item in m_sgSettingForm.SelectedISTDRow)
                            {
                                if ((item.compoundRow.CompoundID == compoundID) && (!item.IsPlot))
                                {
                                    istdFlag = false;
                                    break;
                                }
                            }
                            if (!istdFlag)
                                continue;

                            // Looks up this sample's row for the compound; a missing or duplicate
                            // row skips the sample, leaving a gap in X that the line then joins
                            // across.
                            filterClause_Sample = String.Format("{0}={1} AND {2}={3} AND {4}={5}", Schema.Batch.BatchID, batchID, Schema.Batch.SampleID, sampleId, Schema.TargetCompound.CompoundID, compoundID);
                            QuantitationDataSet.TargetCompoundRow[] targetCompoundRowArray_Sample = (QuantitationDataSet.TargetCompoundRow[])m_chromSpec.m_currentDataSet.TargetCompound.Select(filterClause_Sample);

                            if (targetCompoundRowArray_Sample == null || targetCompoundRowArray_Sample.Length != 1)
                                continue;

                            QuantitationDataSet.TargetCompoundRow targetCompoundRow = targetCompoundRowArray_Sample[0];

                            // Identifying columns go onto the point only when they are not null.
                            ptD.BatchID = batchID;
                            ptD.SampleID = sampleId;
                            ptD.CompoundID = compoundID;
                            if (!targetCompoundRow.IsCompoundNameNull())
                            {
                                ptD.AnalyteName = targetCompoundRow.CompoundName;
                            }
                            if (!sampleRowArrayForSG[j].IsDataFileNameNull())
                            {
                                ptD.DataFileName = sampleRowArrayForSG[j].DataFileName;
                            }
                            if (!sampleRowArrayForSG[j].IsSampleNameNull())
                            {
                                ptD.SampleName = sampleRowArrayForSG[j].SampleName;
                            }
                            if (!targetCompoundRow.IsTuneStepNull())
                            {
                                ptD.TuneStep = targetCompoundRow.TuneStep;
                            }
                            if (!targetCompoundRow.IsAverageRawCountOrCPSNull())
                            {
                                ptD.AverageRawCountOrCPS = targetCompoundRow.AverageRawCountOrCPS;
                            }
                            if (!targetCompoundRow.IsMZNull())
                            {
                                ptD.Mass = targetCompoundRow.MZ;
                            }

                            // Calculated axis. ISTD: (response / ISTD concentration) / ref_avg *
                            // 100; for example 9000 / 1 against 10000 gives 90. QC: the sample's
                            // stability percent divided by the reference's, times 100; for example
                            // 95 against 100 gives 95.
                            if (yAxisType == StabilityGraphSettingForm.YAXisType.DoCalcuration)
                            {
                                double val_Response = double.NaN;
                                double val_Stabilty_Response = double.NaN;
                                if (m_chromSpec.PaneMode == PaneMode.ISTDStability)  //ISTD
                                {
                                    double dilution = 1;
                                    if (!targetCompoundRow.IsISTDConcentrationNull())
                                    {
                                        dilution = targetCompoundRow.ISTDConcentration;
                                    }

                                    if (!targetCompoundRow.IsAverageTargetResponseNull())
                                    {
                                        val_Response = targetCompoundRow.AverageTargetResponse / dilution;
                                        val_Stabilty_Response = ((val_Response / ref_avg) * 100);
                                    }
                                }
                                else if (m_chromSpec.PaneMode == PaneMode.QCSampleStablity)   //QC
                                {
                                    if (sampleType == SampleType.QC1.ToString())
                                    {
                                        if (!targetCompoundRow.IsQC1StabilityPercentNull())
                                        {
                                            val_Response = targetCompoundRow.QC1StabilityPercent;
                                        }
                                    }
                                    else if (sampleType == SampleType.QC2.ToString())
                                    {
                                        if (!targetCompoundRow.IsQC2StabilityPercentNull())
                                        {
                                            val_Response = targetCompoundRow.QC2StabilityPercent;
                                        }
                                    }
                                    else if (sampleType == SampleType.QC3.ToString())
                                    {
                                        if (!targetCompoundRow.IsQC3StabilityPercentNull())
                                        {
                                            val_Response = targetCompoundRow.QC3StabilityPercent;
                                        }
                                    }
                                    val_Stabilty_Response = ((val_Response / ref_Stability) * 100);
                                }

                                // A null source column leaves NaN here, so that sample gets
                                // neither a marker nor a line vertex.
                                if (double.IsNaN(val_Stabilty_Response) || double.IsInfinity(val_Stabilty_Response))
                                    continue;

                                // X is the sample's index in the row array, so gaps from skipped
                                // samples keep later points in their own slots.
                                ptD.X = j;
                                ptD.Y = val_Stabilty_Response;

                                ptDList.Add(ptD);
                                // The marker state is judged on the same Y that is plotted.
                                ICPCircleMarkerState markerState = GetMarkerState(ref ptD, targetCompoundRow, yAxisType);
                                pd.AddStabilityMarker(ptD.X, ptD.Y, newColor, markerState);
                            }
                            else if (yAxisType == StabilityGraphSettingForm.YAXisType.OutlierCriteria)
                            {
                                // Outlier axis plots the stored percent as is, without
                                // normalising: ISTD recovery in ISTD mode, or the matching QC
                                // stability percent in QC mode.
                                double val_ISTD_Outlier = double.NaN;
                                if (m_chromSpec.PaneMode == PaneMode.ISTDStability)  //ISTD OutlierGraph
                                {
                                    if (!targetCompoundRow.IsISTDRecoveryPercentNull())
                                    {
                                        val_ISTD_Outlier = targetCompoundRow.ISTDRecoveryPercent;
                                    }
                                }
                                else if (m_chromSpec.PaneMode == PaneMode.QCSampleStablity)  //QC OutlierGraph
                                {
                                    if (sampleType == SampleType.QC1.ToString())
                                    {
                                        if (!targetCompoundRow.IsQC1StabilityPercentNull())
                                        {
                                            val_ISTD_Outlier = targetCompoundRow.QC1StabilityPercent;
                                        }
                                    }
                                    else if (sampleType == SampleType.QC2.ToString())
                                    {
                                        if (!targetCompoundRow.IsQC2StabilityPercentNull())
                                        {
                                            val_ISTD_Outlier = targetCompoundRow.QC2StabilityPercent;
                                        }
                                    }
                                    else if (sampleType == SampleType.QC3.ToString())
                                    {
                                        if (!targetCompoundRow.IsQC3StabilityPercentNull())
                                        {
                                            val_ISTD_Outlier = targetCompoundRow.QC3StabilityPercent;
                                        }
                                    }
                                }

                                if (double.IsNaN(val_ISTD_Outlier) || double.IsInfinity(val_ISTD_Outlier))
                                {
                                    continue;
                                }

                                ptD.X = j;
                                ptD.Y = val_ISTD_Outlier;

                                ptDList.Add(ptD);
                                ICPCircleMarkerState markerState = GetMarkerState(ref ptD, targetCompoundRow, yAxisType);
                                pd.AddStabilityMarker(ptD.X, ptD.Y, newColor, markerState);
                            }
                            else if (yAxisType == StabilityGraphSettingForm.YAXisType.QCMainCriteria)
                            {
                                // Main-criteria axis plots the raw measured value; rows without it
                                // are skipped.
                                if (targetCompoundRow.IsQCMainCriteriaMeasuredValueNull())
                                    continue;

                                double val_QC_Main = targetCompoundRow.QCMainCriteriaMeasuredValue;

                                if (double.IsNaN(val_QC_Main) || double.IsInfinity(val_QC_Main))
                                {
                                    continue;
                                }

                                ptD.X = j;
                                ptD.Y = val_QC_Main;

                                ptDList.Add(ptD);
                                ICPCircleMarkerState markerState = GetMarkerState(ref ptD, targetCompoundRow, yAxisType);
                                pd.AddStabilityMarker(ptD.X, ptD.Y, newColor, markerState);
                            }
                            else if (yAxisType == StabilityGraphSettingForm.YAXisType.QCMainCriteriaModified)
                            {
                                if (targetCompoundRow.IsQCMainCriteriaMeasuredValueNull())
                                    continue;

                                double val_QC_Main = targetCompoundRow.QCMainCriteriaMeasuredValue;

                                if (double.IsNaN(val_QC_Main) || double.IsInfinity(val_QC_Main))
                                {
                                    continue;
                                }

                                // The modified axis shows the measured value as a percent of the
                                // reference value; for example 4.5 against 5 gives 90.
                                double val_QC_Main_Per = ((val_QC_Main / ref_avg_qcValue) * 100);

                                if (double.IsNaN(val_QC_Main_Per) || double.IsInfinity(val_QC_Main_Per))
                                {
                                    continue;
                                }

                                ptD.X = j;
                                ptD.Y = val_QC_Main_Per;
                                ptDList.Add(ptD);
                                ICPCircleMarkerState markerState = GetMarkerState(ref ptD, targetCompoundRow, yAxisType);
                                pd.AddStabilityMarker(ptD.X, ptD.Y, newColor, markerState);
                            }
                        }

                        // The joined line is added only when at least one point survived, while
                        // the markers were already added one by one inside the loop.
                        if (ptDList.Count > 0)
                        {
                            var joinedColor = newColor;
                            pd.AddPlotXYDataList(ptDList, PlotModes.Line, joinedColor, DashStyle.Solid, 1);
                        }
                    }
                }
            }
            // Only the two stability pane IDs set PaneType; any other ID, such as the
            // Int32.MinValue fallback from DrawStabilityGraph, leaves it unchanged.
            if (paneID == (int)PaneID.IsStbilityGraph)
            {
                pd.PaneType = PaneType.ISTDStabilityGraph;
            }
            else if (paneID == (int)PaneID.QcStabilityGraph)
            {
                pd.PaneType = PaneType.QCSampleStabilityGraph;
            }
        }

        /// <summary>
        /// ColorRangeおよびマーカーの選択状態に基づいて、ICPCircleMarkerState型を返す
        /// </summary>
        /// <param name="ptD"></param>
        /// <param name="targetCompound"></param>
        /// <param name="yAxisType"></param>
        /// <returns></returns>
        ICPCircleMarkerState GetMarkerState(ref PointD ptD, QuantitationDataSet.TargetCompoundRow targetCompound, StabilityGraphSettingForm.YAXisType yAxisType)
        {
            ICPCircleMarkerState markerState;
            // Main-criteria bounds are expected value times error-limit factor, and each is
            // computed only when both of its columns are present; for example expected 10 times
            // factor 1.1 gives 11.
            if (yAxisType == StabilityGraphSettingForm.YAXisType.QCMainCriteria)
            {
                double max = double.NaN;
                double min = double.NaN;
                double upperest = double.NaN;
                double lowerest = double.NaN;
                double mid1Upper = double.NaN;
                double mid1Lower = double.NaN;

                //取得
                if (!targetCompound.IsQCMainCriteriaLowerError1LimitNull()
                    && !targetCompound.IsQCMainCriteriaLowerExpectedValueNull())
                    lowerest = targetCompound.QCMainCriteriaLowerExpectedValue * targetCompound.QCMainCriteriaLowerError1Limit;
                if (!targetCompound.IsQCMainCriteriaUpperError1LimitNull()
                    && !targetCompound.IsQCMainCriteriaUpperExpectedValueNull())
                    upperest = targetCompound.QCMainCriteriaUpperExpectedValue * targetCompound.QCMainCriteriaUpperError1Limit;

                if (!targetCompound.IsQCMainCriteriaLowerError2LimitNull()
                    && !targetCompound.IsQCMainCriteriaLowerExpectedValueNull())
                    mid1Lower = targetCompound.QCMainCriteriaLowerExpectedValue * targetCompound.QCMainCriteriaLowerError2Limit;
                if (!targetCompound.IsQCMainCriteriaUpperError2LimitNull()
                    && !targetCompound.IsQCMainCriteriaUpperExpectedValueNull())
                    mid1Upper = targetCompound.QCMainCriteriaUpperExpectedValue * targetCompound.QCMainCriteriaUpperError2Limit;

                //入れ替え
                if (m_chromSpec.PaneMode == PaneMode.ISTDStability)
                {
                    max = upperest;
                    min = lowerest;
                }
                else if (m_chromSpec.PaneMode == PaneMode.QCSampleStablity)
                {
                    max = upperest;
                    min = lowerest;
                    if (!double.IsNaN(upperest) && !double.IsNaN(mid1Upper))
                    {
                        if (mid1Upper > upperest)
                            max = mid1Upper;
                    }
                    if (!double.IsNaN(lowerest) && !double.IsNaN(mid1Lower))
                    {
                        if (mid1Lower < lowerest)
                            min = mid1Lower;
                    }
                }

                // These tests are strict, so a value exactly on a bound is red; a missing bound is
                // ignored, and with no bounds at all the point is Normal.
                if (!double.IsNaN(max) && !double.IsNaN(min))
                {
                    if ((max > ptD.Y) && (ptD.Y > min))
                        markerState = ICPCircleMarkerState.Normal;
                    else
                        markerState = ICPCircleMarkerState.RedCircle;

                }
                else if (!double.IsNaN(max) && double.IsNaN(min))
                {
                    if (max > ptD.Y)
                        markerState = ICPCircleMarkerState.Normal;
                    else
                        markerState = ICPCircleMarkerState.RedCircle;
                }
                else if (double.IsNaN(max) && !double.IsNaN(min))
                {
                    if (ptD.Y > min)
                        markerState = ICPCircleMarkerState.Normal;
                    else
                        markerState = ICPCircleMarkerState.RedCircle;
                }
                else
                {
                    markerState = ICPCircleMarkerState.Normal;
                }

            }
            else if (yAxisType == StabilityGraphSettingForm.YAXisType.DoCalcuration ||
                yAxisType == StabilityGraphSettingForm.YAXisType.OutlierCriteria ||
                yAxisType == StabilityGraphSettingForm.YAXisType.QCMainCriteriaModified)
            {
                //OC1or2 / Stability
                if (!double.IsNaN(m_upperLimit) && !double.IsNaN(m_lowerLimit))
                {
                    if ((ptD.Y <= m_upperLimit) && (ptD.Y >= m_lowerLimit))
                        markerState = ICPCircleMarkerState.Normal;
                    else
                        markerState = ICPCircleMarkerState.RedCircle;
                }
                else if (!double.IsNaN(m_upperLimit) && double.IsNaN(m_lowerLimit))
                {
                    if (ptD.Y <= m_upperLimit)
                        markerState = ICPCircleMarkerState.Normal;
                    else
                        markerState = ICPCircleMarkerState.RedCircle;
                }
                else if (double.IsNaN(m_upperLimit) && !double.IsNaN(m_lowerLimit))
                {
                    if (ptD.Y >= m_lowerLimit)
                        markerState = ICPCircleMarkerState.Normal;
                    else
                        markerState = ICPCircleMarkerState.RedCircle;
                }
                else
                {
                    markerState = ICPCircleMarkerState.Normal;
                }
            }
            else
            {
                // Unrecognised axis types never get a red circle.
                markerState = ICPCircleMarkerState.Normal;
            }

            //Project内のデータ・ナビゲーターのバッチID、サンプルIDと引数の
            //SampleRowのバッチID・サンプルIDが等しければ丸二重
            if (m_dataNavigator.BatchId == targetCompound.BatchID && m_dataNavigator.SampleId == targetCompound.SampleID)
            {
                markerState = ICPCircleMarkerState.DoubleCircle;
            }
           
            return markerState;
        }

        /// <summary>
        /// 文字列を表示する
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="pane"></param>
        /// <param name="strings"></param>
        internal void DisplayStringsOnAxis(Graphics graphics, Pane pane, string[] strings)
        {
            // A null array draws nothing; otherwise strings[i] is the label for X = i.
            if (strings == null)
                return;

            Font font = pane.Title.Font;
            // Labels are drawn vertically, so their spacing along X must be at least 1.2 times the
            // font height.
            int heightMin = (int)(font.Height * 1.2);

            StringFormat stringFormat = new StringFormat(StringFormatFlags.DirectionVertical);

            double minval = pane.AxisX.MinValue;
            double maxval = pane.AxisX.MaxValue;

            double minYval = pane.AxisY.MinValue;
            double maxYval = pane.AxisY.MaxValue;

            int defaultStartX = pane.Bounds.Right;
            int defaultStartY = pane.Bounds.Bottom;

            // Only whole-number X positions inside the visible range get labels.
            int minval1 = (int)Math.Ceiling(minval);
            int maxval1 = (int)Math.Floor(maxval);

            Point minPt = pane.DataToPoint(minval1, minYval);
            Point maxPt = pane.DataToPoint(maxval1, minYval);

            // The pixels per X unit give the label step; for example 600 pixels over 0 to 30 is 20
            // per unit, and with heightMin 18 the step is ceil(0.9) = 1. At 10 pixels per unit the
            // step becomes 2.
            double dataUnitDistance = (double)(maxPt.X - minPt.X) / (maxval1 - minval1);
            long unitnum = (long)Math.Ceiling(heightMin / dataUnitDistance);
            // When the step works out to 0 or less, it is set so large that only the first visible
            // label is drawn.
            if (unitnum <= 0)
            {
                unitnum = Int64.MaxValue;
            }

            // Drawing starts at the first visible whole number, clamped to 0, and stops once past
            // the last visible whole number or the end of the array.
            if (strings.Length >= minval1)
            {
                if (minval1 < 0)
                {
                    minval1 = 0;
                }
                for (long i = minval1; i < strings.Length; i += unitnum)
                {
                    if (i > maxval1)
                        break;
                    if (i < minval1)
                        break;

                    Point startPoint = new Point(defaultStartX, defaultStartY);

                    Point pt = pane.DataToPoint(i, minYval);
                    pt.Y += 3;
                    Point panePt = pane.PanePointToControlPoint(startPoint);
                    Point endPt = pane.PanePointToControlPoint(pt);

                    // The box is centred on the tick, runs from 3 pixels below the axis down to
                    // the bottom of the pane, and is heightMin wide.
                    RectangleF titleRect = new RectangleF(endPt.X - heightMin / 2, endPt.Y, heightMin, panePt.Y - endPt.Y);
                        
                    // A failure while drawing one label is swallowed so the remaining labels are
                    // still drawn.
                    try
                    {
                        graphics.DrawString(strings[i], font, Brushes.Black, titleRect, stringFormat);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Legendを表示する
        /// </summary>
        /// <param name="e"></param>
        private void DrawGraphLegends(DrawPaneEventArgs e)
        {
            Pane pane = e.Pane;

            // The legend is drawn in the secondary Y axis's area, so it is skipped when legends
            // are turned off or that axis is missing.
            if (!m_chromSpec.m_sgIsDisplayLegends || pane == null || pane.AxisY2 == null) return;

            Graphics graphics = e.Graphics;
            Font font = pane.Title.Font;
            int height = font.Height;
            Rectangle rectAxis = pane.AxisY2.Bounds;

            int topOfAxis = rectAxis.Top + pane.Bounds.Top;

            for (int i = 0; i < m_chromSpec.m_sgCompoundList.Count; ++i)
            {
                StabilityGraphSettingForm.CompoundRowWithColorIndex selectedCompoundInfo = m_chromSpec.m_sgCompoundList[i];

                // Each entry sits one font height plus 3 pixels below the previous one; for
                // example a height of 15 gives rows at offsets 0, 18 and 36.
                int startingHeight = topOfAxis + (height + 3) * i;

                // Because each row is lower than the last, once one row would run past the bottom
                // of the axis area, every later row is skipped too.
                if (startingHeight >= pane.Bounds.Top + rectAxis.Bottom - height)
                    continue;   //グラフ表示領域の下端に到達したらそれ以上
                                //は文字を描かない
                try
                {
                    var compoundRow = selectedCompoundInfo.compoundRow;

                    // The text is built from the m/z, the name and the tune step in brackets, each
                    // only when present, so a row with none of them shows an empty string.
                    string text = string.Empty;
                    if (!compoundRow.IsMZNull())
                    {
                        text = compoundRow.MZ.ToString();
                    }
                    if (!compoundRow.IsCompoundNameNull())
                    {
                        text += " " + compoundRow.CompoundName;
                    }
                    if (!compoundRow.IsTuneStepNull())
                    {
                        text += " [" + compoundRow.TuneStep.ToString() + "]";
                    }

                    StringFormat stringFormat = new StringFormat(StringFormatFlags.DirectionVertical);
                    // The colour square starts 5 pixels in and is one font height wide, so
                    // starting the text at height + 7 leaves a 2-pixel gap after it.
                    int tzero = height + 7;

                    RectangleF titleRect = new RectangleF(pane.Bounds.Left + rectAxis.Left + tzero, startingHeight, rectAxis.Width - tzero, height);
                    var idx = selectedCompoundInfo.ColorIndex;
                    var textBrush = Brushes.Black;
                    var colorForRect = SelectColorForPlot(idx);

                    // Compounds turned off for plotting are still listed, with grey text and a
                    // square at alpha 64.
                    if (selectedCompoundInfo.IsPlot)
                    {
                        textBrush = Brushes.Black;
                        colorForRect = SelectColorForPlot(idx);
                    }
                    else
                    {
                        textBrush = Brushes.DarkGray;
                        var color = SelectColorForPlot(idx);
                        colorForRect = Color.FromArgb(64, color);
                    }

                    // An OverflowException from drawing is swallowed so the colour square and the
                    // later entries still draw.
                    try
                    {
                        graphics.DrawString(text, font, textBrush, titleRect);
                    }
                    catch (OverflowException)
                    {
                    }

                    var colorBrush = new SolidBrush(colorForRect);
                    Rectangle rect = new Rectangle(pane.Bounds.Left + rectAxis.Left + 5, startingHeight,
                        height, height);
                    try
                    {
                        graphics.FillRectangle(colorBrush, rect);
                    }
                    catch (OverflowException)
                    {
                    }

                }

                catch (System.Data.RowNotInTableException)
                {
                }
            }
        }

        /// <summary>
        /// グラフへ水平線を描く
        /// </summary>
        /// <param name="e"></param>
        private void DrawLimitLines(DrawPaneEventArgs e)
        {
            // Mirrors GetMarkerState: the main-criteria axis draws the per-line QC limits, and
            // nothing is drawn when that list is empty; every other axis draws the two single
            // limits.
            if (m_chromSpec.m_sgYAxisType == StabilityGraphSettingForm.YAXisType.QCMainCriteria)
            {
                if (m_QCCriticalLineList.Count != 0)
                {
                    DrawQCCriteriaLines(e.Graphics, e.Pane, m_QCCriticalLineList);
                }
            }
            else
            {
                DrawCriteriaLines(e.Graphics, e.Pane, m_upperLimit, m_lowerLimit);
            }
        }

        /// <summary>
        /// Stability Graphを描画する
        /// </summary>
        /// <param name="batchID"></param>
        /// <param name="compoundIDs"></param>
        /// <param name="colorIndexes"></param>
        /// <param name="refSampleID"></param>
        internal void DrawStabilityGraph(
            short batchID, short[] compoundIDs, int[] colorIndexes, short refSampleID,
            StabilityGraphSettingForm.YAXisType yAxisType, string sampleType)
        {
            // Only the first pane is used, and it gets a fresh PlotData on each call, so data from
            // earlier calls is replaced.
            Pane pane = Panes[0, 0];
            PlotData pd = new PlotData(pane);
            int paneid;
            // The pane ID doubles as the key into m_paneDictionary, so each mode keeps its own
            // saved axis range.
            if (m_chromSpec.PaneMode == PaneMode.ISTDStability)
            {
                paneid = (int)PaneID.IsStbilityGraph;
            }
            else if (m_chromSpec.PaneMode == PaneMode.QCSampleStablity)
            {
                paneid = (int)PaneID.QcStabilityGraph;
            }
            else
            {
                paneid = Int32.MinValue;
            }
            CreateStabilityPlotData(yAxisType, sampleType, batchID, compoundIDs, colorIndexes, refSampleID, paneid, pd);
            // The same data serves as both the series and the markers, so the markers added in
            // CreateStabilityPlotData are drawn.
            pane.PlotData = pd;
            pane.MarkerData = pd;
            pane.DrawMarkers = true;

            // The axes are sized after the data is built because AdjustAxisRange scans pd; tick
            // labels are spaced last, after the final range is known.
            AdjustAxisRange(pane, pd, paneid);
            AdjustTickLabelInterval(pane);
        }
    }
}
