/*
 * Builds the chromatogram panes of a plot control. DrawChromatogram picks one or more
 * chromatograms for a pane by pane type and data set kind, converts them to the analysis mode's
 * time unit, and gathers their points and peaks into a PlotData. It then sets the pane's title and
 * axis limits. Axis limits are remembered per pane ID in m_paneDictionary, which decides between
 * autoscaling and restoring stored limits on each redraw; InterLockScaleInfo and
 * InterLockAutoScaleInfo copy those settings across the linked panes 1, 2 and 11. Two methods push
 * and pop event manipulators on the shared event context to switch interaction modes, and
 * CaluculateDataForElementTemplate scales each element template's isotope pattern to the first
 * spectrum shown in a pane.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Data;
using System.IO;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal partial class IcpChromSpecControl : PlotControl
    {
        #region IChromatogram
        /// <summary>
        /// Fills a pane from dataNesessaryToPlotList; combined pane types are drawn in two passes
        /// into one PlotData. target, qualifier and compoundName collect the masses and name used
        /// for the title and the selected ion, and they stay 0 or empty when nothing supplies them.
        /// </summary>
        public void DrawChromatogram(Pane pane, int paneID, List<DataNecessaryToPlot> dataNesessaryToPlotList, int mass, PaneType paneType)
        {
            double target, qualifier;
            target = 0;
            qualifier = 0;
            string compoundName = string.Empty;

            // Set the X-axis and Y-axis title.
            pane.AxisX.Title.Alignment = System.Drawing.StringAlignment.Center;

            pane.AxisY.Title.Alignment = System.Drawing.StringAlignment.Center; // The title along the y axis is centered.
            pane.AxisY.TickLabelFormat = "SeparateExponentFormat";
            // Reserves room for the Y axis labels: five title font heights plus 8, so a font 12
            // high gives an extent of 68.
            pane.AxisY.Extent = pane.AxisY.Title.Font.Height * 5 + 8;
            pane.AxisY.Title.Text = ResICPChromSpec.Count;
			DataUnit chromXValueUnit;
            // Time chart mode uses seconds and its own axis title; every other mode uses minutes.
            // The same unit drives the data fetch, the unit conversion and the PlotData X kind
            // below, so these must stay in step.
            if (m_chromSpec.m_analysisMode == AnalysisMode.Timechart)
			{
				chromXValueUnit = DataUnit.Second;
				pane.AxisX.Title.Text = ResICPChromSpec.TimeChartAxisXTitle;
			}
			else
			{
			    chromXValueUnit = DataUnit.Minute;
				pane.AxisX.Title.Text = ResICPChromSpec.ChromatoAxisXTitle;
			}

            // The axis titles are set before these early returns, so a pane with no batch or no
            // data still shows them, while its PlotData and limits are left untouched.
            if (!m_dataNavigator.PresentationState.HasBatch) return;
            if (dataNesessaryToPlotList.Count < 1) return;
            PlotData plotData = new PlotData(pane);
            plotData.Control = this;

            // These extents are shared by every trace and every pass of this pane, so a combined
            // pane fits all its traces into one range.
            double axisY_minValue = 0;
            double axisY_maxValue = 0;
            double axisX_minValue = 0;
            double axisX_maxValue = 0;
            bool extentsUnset = true;

            if (m_chromSpec.m_analysisMode == AnalysisMode.Timechart)
                plotData.KindOfXData = KindOfXData.Seconds;
            else
                plotData.KindOfXData = KindOfXData.Minutes;

            // Dropping the stored properties of a method editor EIC pane makes the limit handling
            // near the end treat it as new, so it is autoscaled on every redraw instead of keeping
            // earlier limits.
            if ((paneType == PaneType.MethodEditorEIC) && m_paneDictionary.ContainsKey(paneID))
            {
                m_paneDictionary.Remove(paneID);
            }
            
            int count;
            PaneType tmpType = paneType;

            // Combined pane types take two passes over the same list, one per trace. tmpType keeps
            // the requested type for the PlotData and the title, while paneType is rewritten for
            // each pass.
            if (tmpType == PaneType.TargetAndQualifier || tmpType == PaneType.IstdAndQualifier)
                count = 2;
            else
                count = 1;

            for (int j = 0; j < count; j++)
            {   
                // Example: TargetAndQualifier draws the Target trace on pass 0 and the Qualifier
                // trace on pass 1, both into the same PlotData and the same axis extents.
                if (tmpType == PaneType.TargetAndQualifier)
                {
                    if (j == 0) paneType = PaneType.Target;
                    if (j == 1) paneType = PaneType.Qualifier;
                }
                else if (tmpType == PaneType.IstdAndQualifier)
                {
                    if (j == 0) paneType = PaneType.ISTD;
                    if (j == 1) paneType = PaneType.ISTDQualifier;
                }

                int index = 0;
                // Seeds the target mass from the first entry's Mass; the branches below may
                // replace it with a compound row's MZ or with the mass argument.
                if (j == 0) target = dataNesessaryToPlotList[0].Mass;

                foreach (DataNecessaryToPlot dataNecessaryToPlot in dataNesessaryToPlotList)
                {
                    // The list ends at the first entry with an empty path; entries after it are
                    // not drawn.
                    if (dataNecessaryToPlot.DataFullPathName == "") break;

                    IChromatogram chrom = null;

                    // Target, Qualifier, ISTD and ISTDQualifier traces are built only from the
                    // first entry. For later entries none of these branches matches and the last
                    // branch excludes these types, so chrom stays null and nothing more is drawn.
                    if (index == 0 && paneType == PaneType.Target)
                    {
                        // Batch data comes through the data navigator's current compound. A failed
                        // lookup leaves the trace out instead of failing the whole draw, and the
                        // mass and name still come from the current compound row.
                        if (m_chromSpec.m_currentDataSetType == DataSetType.BatchDataSet)
                        {
                            try
                            {
                                chrom = m_dataNavigator.GetCompoundChromatogram();
                            }
                            catch (ApplicationException)
                            {
                                chrom = null;
                            }

                            if (!(m_dataNavigator.CurrentCompoundRow.IsMZNull()))
                                target = m_dataNavigator.CurrentCompoundRow.MZ;

                            if (!(m_dataNavigator.CurrentCompoundRow.IsCompoundNameNull()))
                                compoundName = m_dataNavigator.CurrentCompoundRow.CompoundName;
                        }
                        else if (m_chromSpec.m_currentDataSetType == DataSetType.IntegStdDataSet)
                        {
                            // Integration standard and method data sets fetch the chromatogram by
                            // the current compound ID, then read MZ and name from the
                            // TargetCompound row that matches the current batch, sample and
                            // compound.
                            if ((m_methodSetupSession.IntegStdChromObj != null) && (!m_chromSpec.m_currentCompundNull))
                            {
                                try
                                {
                                    chrom = m_methodSetupSession.IntegStdChromObj.GetTargetCompoundChromatogram(m_chromSpec.m_currentCompundID);
                                }
                                catch (ApplicationException)
                                {
                                    chrom = null;
                                }
                                string filterExpression = string.Format("{0}={1} AND {2}={3} AND {4}={5}",
                                    Batch.BatchID, m_chromSpec.m_currentBatchID, Batch.SampleID, m_chromSpec.m_currentSampleID, TargetCompound.CompoundID, m_chromSpec.m_currentCompundID);

                                QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = 
                                    (QuantitationDataSet.TargetCompoundRow[])m_chromSpec.m_currentDataSet.TargetCompound.Select(filterExpression);
                            
                                if (!(targetCompoundRows[0].IsMZNull()))
                                    target = targetCompoundRows[0].MZ;

                                if (!(targetCompoundRows[0].IsCompoundNameNull()))
                                    compoundName = targetCompoundRows[0].CompoundName;
                            }
                        }
                        else if ((m_chromSpec.m_currentDataSetType == DataSetType.MethodDataSet) 
							&& (m_methodSetupSession.MethodDataSetChromObj != null) && (!m_chromSpec.m_currentCompundNull))
                        {
                            try
                            {
                                chrom = m_methodSetupSession.MethodDataSetChromObj.GetTargetCompoundChromatogram(m_chromSpec.m_currentCompundID);
                            }
                            catch (ApplicationException)
                            {
                                chrom = null;
                            }
                            string filterExpression = string.Format("{0}={1} AND {2}={3} AND {4}={5}",
                                Batch.BatchID, m_chromSpec.m_currentBatchID, Batch.SampleID, m_chromSpec.m_currentSampleID, TargetCompound.CompoundID, m_chromSpec.m_currentCompundID);
                            
                            QuantitationDataSet.TargetCompoundRow[] targetCompoundRowsArray = (QuantitationDataSet.TargetCompoundRow[])m_chromSpec.m_currentDataSet.TargetCompound.Select(filterExpression);
                            
                            // An empty selection keeps the earlier target mass and compound name.
                            if (targetCompoundRowsArray.Length != 0)
                            {
                                if (!(targetCompoundRowsArray[0].IsMZNull()))
                                    target = targetCompoundRowsArray[0].MZ;

                                if (!(targetCompoundRowsArray[0].IsCompoundNameNull()))
                                    compoundName = targetCompoundRowsArray[0].CompoundName;
                            }
                        }
                    }
                    else if ((index == 0) && (paneType == PaneType.Qualifier))
                    {
                        // The qualifier trace is fetched only when qualifier row 0 exists for the
                        // current compound. A missing row or a lookup error leaves chrom null and
                        // qualifier at its earlier value.
                        QuantitationDataSet.TargetQualifierRow targetQualifierRowObj = null;
                        try
                        {
                            targetQualifierRowObj = m_chromSpec.m_currentDataSet.GetTargetQualifierRow(m_chromSpec.m_currentBatchID, m_chromSpec.m_currentSampleID, m_chromSpec.m_currentCompundID, 0);
                        }
                        catch(ApplicationException)
                        {
                            targetQualifierRowObj = null;
                        }

                        if (targetQualifierRowObj == null)
                        {
                            chrom = null;
                        }
                        else
                        {
                            if (m_chromSpec.m_currentDataSetType == DataSetType.BatchDataSet)
                            {
                                try
                                {
                                    // Batch mode asks the navigator for qualifier 0 of its own
                                    // current compound ID rather than m_currentCompundID.
                                    chrom = m_dataNavigator.GetTargetQualifierChromatogram(m_dataNavigator.CompoundId, 0);
                                }
                                catch(ApplicationException)
                                {
                                    chrom = null;
                                }
                            }
                            else if (m_chromSpec.m_currentDataSetType == DataSetType.IntegStdDataSet)
                            {
                                //should not happen
                            }
                            else if (m_chromSpec.m_currentDataSetType == DataSetType.MethodDataSet)
                            {
                                try
                                {
                                    chrom = m_methodSetupSession.MethodDataSetChromObj.GetTargetQualifierChromatogram(m_chromSpec.m_currentCompundID, 0);
                                }
                                catch(ApplicationException)
                                {
                                    chrom = null;
                                }
                            }

                            if (!targetQualifierRowObj.IsMZNull())
                                qualifier = targetQualifierRowObj.MZ;
                        }
                    }
                    else if ((index == 0) && (paneType == PaneType.ISTD))
                    {
                        // ISTD traces are drawn only when m_hasISTD is set. The target mass then
                        // comes from the row of m_currentISTDCompoundID, so the title shows that
                        // compound's mass.
                        if (m_chromSpec.m_hasISTD)
                        {
                            if (m_chromSpec.m_currentDataSetType == DataSetType.BatchDataSet)
                            {
                                try
                                {
                                    chrom = m_dataNavigator.GetIstdCompoundChromatogram();
                                }
                                catch(ApplicationException)
                                {
                                    chrom = null;
                                }
                            }
                            else if (m_chromSpec.m_currentDataSetType == DataSetType.IntegStdDataSet)
                            {
                                //should not happen
                            }
                            else if (m_chromSpec.m_currentDataSetType == DataSetType.MethodDataSet)
                            {
                                try
                                {
                                    chrom = m_methodSetupSession.MethodDataSetChromObj.GetIstdCompoundChromatogram(m_chromSpec.m_currentCompundID);
                                }
                                catch(ApplicationException)
                                {
                                    chrom = null;
                                }
                            }

                            string filterExpression = string.Format("{0}={1} AND {2}={3} AND {4}={5}",
                                Batch.BatchID, m_chromSpec.m_currentBatchID, Batch.SampleID, m_chromSpec.m_currentSampleID, TargetCompound.CompoundID, m_chromSpec.m_currentISTDCompoundID);

                            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (QuantitationDataSet.TargetCompoundRow[])m_chromSpec.m_currentDataSet.TargetCompound.Select(filterExpression);
                            
                            if (!(targetCompoundRows[0].IsMZNull()))
                                target = targetCompoundRows[0].MZ;
                        }
                    }
                    else if ((index == 0) && (paneType == PaneType.ISTDQualifier))
                    {
                        QuantitationDataSet.TargetQualifierRow targetQualifierRowObj = null;
                        try
                        {
                            // Without m_hasISTD the qualifier row stays null, so no trace is drawn
                            // and qualifier keeps its earlier value.
                            if (m_chromSpec.m_hasISTD)
                                targetQualifierRowObj = m_chromSpec.m_currentDataSet.GetTargetQualifierRow(m_chromSpec.m_currentBatchID, m_chromSpec.m_currentSampleID, 
                                    m_chromSpec.m_currentISTDCompoundID, 0);
                            else
                                targetQualifierRowObj = null;
                        }
                        catch(ApplicationException)
                        {
                            targetQualifierRowObj = null;
                        }

                        if (targetQualifierRowObj == null)
                        {
                            chrom = null;
                        }
                        else
                        {
                            if (m_chromSpec.m_currentDataSetType == DataSetType.BatchDataSet)
                            {
                                try
                                {
                                    // The batch path looks up the qualifier by the navigator's
                                    // current ISTD row compound ID, while the method data set path
                                    // passes the current compound ID.
                                    chrom = m_dataNavigator.GetTargetQualifierChromatogram(m_dataNavigator.CurrentIstdRow.CompoundID, 0);
                                }
                                catch(ApplicationException)
                                {
                                    chrom = null;
                                }
                            }
                            else if (m_chromSpec.m_currentDataSetType == DataSetType.IntegStdDataSet)
                            {
                                //should not happen
                            }
                            else if (m_chromSpec.m_currentDataSetType == DataSetType.MethodDataSet)
                            {
                                try
                                {
                                    chrom = m_methodSetupSession.MethodDataSetChromObj.GetIstdQualifierChromatogram(m_chromSpec.m_currentCompundID, 0);
                                }
                                catch(ApplicationException)
                                {
                                    chrom = null;
                                }
                            }

                            if (!targetQualifierRowObj.IsMZNull())
                                qualifier = targetQualifierRowObj.MZ;
                        }
                    }
                    else if ((paneType == PaneType.TIC))
                    {
                        // In multi-mass mode the TIC does not vary by entry, so it is drawn once,
                        // from the first entry. In current or multi-sample mode each entry's file
                        // adds its own TIC. If no radio button is checked, chrom stays null.
                        if (m_chromSpec.m_changeChartForm.m_rbMultiMass.Checked)
                        {
                            if (index == 0)
                            {
                                string targetFullPathName = dataNecessaryToPlot.DataFullPathName;
                                chrom = m_dataNavigator.GetOverlaidTIC(targetFullPathName, chromXValueUnit);
                            }
                            else
                                chrom = null;
                        }
                        else if (m_chromSpec.m_changeChartForm.m_rbCurrent.Checked || m_chromSpec.m_changeChartForm.m_rbMultiSample.Checked)
                        {
                            string targetFullPathName = dataNecessaryToPlot.DataFullPathName;
                            chrom = m_dataNavigator.GetOverlaidTIC(targetFullPathName, chromXValueUnit);
                        }
                    }
                    else if ((paneType == PaneType.FullTimeRangeEIC))
                    {
                        // Multi-mass mode uses each entry's own mass and skips entries whose mass
                        // is 0. Current and multi-sample modes use the mass argument for every
                        // file and make it the target mass shown in the title.
                        if (m_chromSpec.m_changeChartForm.m_rbMultiMass.Checked)
                        {
                            string targetFullPathName = dataNecessaryToPlot.DataFullPathName;
                            int tmpMass = dataNecessaryToPlot.Mass;
                            if (tmpMass != 0)
                                chrom = m_dataNavigator.GetOverlaidEIC(targetFullPathName, chromXValueUnit, tmpMass);
                            else
                                chrom = null;
                        }
                        else if (m_chromSpec.m_changeChartForm.m_rbCurrent.Checked || m_chromSpec.m_changeChartForm.m_rbMultiSample.Checked)
                        {
                            string targetFullPathName = dataNecessaryToPlot.DataFullPathName;
                            if (mass != 0)
                                chrom = m_dataNavigator.GetOverlaidEIC(targetFullPathName, chromXValueUnit, mass);
                            else
                                chrom = null;
                            target = mass;
                        }
                        else
                            chrom = null;
                    }
                    else if ((paneType != PaneType.Target) && (paneType != PaneType.Qualifier) && (paneType != PaneType.ISTD) && (paneType != PaneType.ISTDQualifier))
                    {
                        string targetFullPathName = dataNecessaryToPlot.DataFullPathName;
                        chrom = m_dataNavigator.GetOverlaidEIC(targetFullPathName, chromXValueUnit, mass);
                        target = mass;
                    }

                    if (chrom != null)
                    {
                        // Converts the chromatogram to the X unit chosen above, passing the
                        // chromatogram itself as the converter, so its X values are read in the
                        // same unit as the axis title and KindOfXData.
                        PSetUnits pset = new PSetUnits();
                        pset.ChromXValueUnitType = chromXValueUnit;
                        IUnitsConverter convert = chrom;
                        chrom.ConvertUnits(pset, convert);
                    }

                    if (chrom != null)
                    {
                        List<PointD> pointList = new List<PointD>();
                        PointD point = new PointD();

                        // Copies the points while tracking the running X and Y extents across all
                        // chromatograms of this pane. extentsUnset makes the first point of the
                        // first non-empty chromatogram seed all four limits, so the starting zeros
                        // do not count.
                        int count1 = chrom.Count;
                        for (int i = 0; i < count1; i++)
                        {
                            point.X = chrom.XYStore.GetX(i);
                            point.Y = chrom.XYStore.GetY(i);

                            if (i == 0)
                                if (extentsUnset)
                                {
                                    axisY_minValue = point.Y;
                                    axisY_maxValue = point.Y;
                                    axisX_minValue = point.X;
                                    axisX_maxValue = point.X;
                                    extentsUnset = false;
                                }

                            if (point.Y < axisY_minValue)
                                axisY_minValue = point.Y;
                            if (point.Y > axisY_maxValue)
                                axisY_maxValue = point.Y;
                            if (point.X < axisX_minValue)
                                axisX_minValue = point.X;
                            if (point.X > axisX_maxValue)
                                axisX_maxValue = point.X;

                            pointList.Add(point);
                        }

                        // Qualifier traces are drawn in fixed blue; all other traces take the
                        // entry's PlotColor.
                        if (paneType == PaneType.Qualifier || paneType == PaneType.ISTDQualifier)
                        {
                            plotData.AddPlotXYDataList(pointList, PlotModes.Line, Color.Blue, DashStyle.Solid, 0);
                        }
                        else
                        {
                            plotData.AddPlotXYDataList(pointList, PlotModes.Line, dataNecessaryToPlot.PlotColor, DashStyle.Solid, 0);
                        }

                        // Peaks are added only while a current compound is set. Target, ISTD and
                        // method editor EIC panes mark peaks on each trace drawn, full-range EICs
                        // only on the first entry's trace, and qualifier traces use the qualifier
                        // peak preparation.
                        if (paneType == PaneType.Target || paneType == PaneType.ISTD || paneType == PaneType.MethodEditorEIC)
                        {
                            if (!m_chromSpec.m_currentCompundNull)
                            {
                                if ((chrom != null) && (chrom.Count != 0))
                                {
                                    PeaksData peaksData = PreparePeaksData(chromXValueUnit, chrom, pointList, count1, paneType);
                                    plotData.AddPeaksDataList(peaksData);
                                }
                            }
                        }
                        else if (paneType == PaneType.FullTimeRangeEIC)
                        {
                            if (index == 0)
                            {
                                if (!m_chromSpec.m_currentCompundNull)
                                {
                                    if ((chrom != null) && (chrom.Count != 0))
                                    {
                                        PeaksData peaksData = PreparePeaksData(chromXValueUnit, chrom, pointList, count1, paneType);
                                        plotData.AddPeaksDataList(peaksData);
                                    }
                                }
                            }
                        }
                        else if (paneType == PaneType.Qualifier || paneType == PaneType.ISTDQualifier)
                        {
                            if (!m_chromSpec.m_currentCompundNull)
                            {
                                if ((chrom != null) && (chrom.Count != 0))
                                {
                                    PeaksData peaksData = PrepareQualifierPeaksData(chromXValueUnit, chrom, pointList, count1, paneType);
                                    plotData.AddPeaksDataList(peaksData);
                                }
                            }
                        }

                        // Keeps the chromatogram object in the PlotData beside its copied points.
                        plotData.AddIChromatogramToIChromatogramList(chrom);
                    }

                    index++;
                }
            }
            // The PlotData carries the requested combined type rather than the last pass's type,
            // along with the first entry's path and the masses and name gathered above.
            plotData.PaneID = paneID;
            plotData.FullPathName = dataNesessaryToPlotList[0].DataFullPathName;
            plotData.TuneStep = 1;
            plotData.PaneType = tmpType;
            plotData.TargetMZ = target;
            plotData.QualifierMZ = qualifier;
            plotData.CompoundName = compoundName;
            // The masses are truncated to int here, so a target of 56.9 becomes selected ion 56.
            SetSelectedIonForChromPane(tmpType, plotData, (int)target, (int)qualifier);

            pane.PlotData = plotData;

            // Peak filling and labels are switched on for the chromatogram pane types listed here;
            // any other type keeps the pane's existing peak settings.
            if (tmpType == PaneType.Target || tmpType == PaneType.FullTimeRangeEIC || 
                tmpType == PaneType.ISTD || tmpType == PaneType.MethodEditorEIC ||
                tmpType == PaneType.TargetAndQualifier || tmpType == PaneType.IstdAndQualifier ||
                tmpType == PaneType.Qualifier || tmpType == PaneType.ISTDQualifier || tmpType == PaneType.TIC)
            {
                pane.PeakData = plotData;
                pane.FillPeaks = true;
                pane.PeakLabels.Visible = true;
                pane.PeakLabels.Mode = default(PeakLabelMode);
            }
            string filename = string.Empty;
            if (dataNesessaryToPlotList.Count > 0 && (!string.IsNullOrEmpty(dataNesessaryToPlotList[0].DataFullPathName)))
            {
                // The title shows only the file name of the first entry's path, or nothing when
                // that path is empty.
                filename = Path.GetFileName(dataNesessaryToPlotList[0].DataFullPathName);
            }
            double sumQualifierArea = GetAreaSumQualiferMZ();
            SetChromatoPaneTitle(pane, target, qualifier, compoundName, tmpType, filename, sumQualifierArea);
            // Extra peaks are added only to full-range EIC and TIC panes, after the PlotData and
            // title are set on the pane.
            if (tmpType == PaneType.FullTimeRangeEIC || tmpType == PaneType.TIC)
            {
                this.AddExtraPeaks(pane);
            }

            double btm;
            try
            {
                // Pads the Y range by a tenth on each side: Y from 100 to 1100 gives a margin of
                // 100 and limits of 0 to 1200. With no points drawn, all four extents stay 0.
                btm = ((axisY_maxValue - axisY_minValue) / 10);
            }
            catch
            {
                btm = 0;
            }

            axisY_maxValue += btm;
            axisY_minValue -= btm;

            // On the first draw of a pane ID, the data limits become both the stored defaults and
            // the stored current limits, and the pane starts in autoscale mode.
            if (!m_paneDictionary.ContainsKey(paneID))
            {
                PaneProperties pp = new PaneProperties();

                // A flat range would give a zero-width axis, so it is widened by 10: X min and max
                // both at 5 give an axis from 5 to 15.
                if (axisX_minValue == axisX_maxValue)
                    axisX_maxValue = axisX_minValue + 10;
                if (axisY_minValue == axisY_maxValue)
                    axisY_maxValue = axisY_minValue + 10;

                pane.AxisX.MinValue = axisX_minValue;
                pane.AxisX.MaxValue = axisX_maxValue;
                pane.AxisY.MinValue = axisY_minValue;
                pane.AxisY.MaxValue = axisY_maxValue;

                pp.m_MinXdefault = axisX_minValue;
                pp.m_MaxXdefault = axisX_maxValue;
                pp.m_MinYdefault = axisY_minValue;
                pp.m_MaxYdefault = axisY_maxValue;

                pp.m_MinX = axisX_minValue;
                pp.m_MinY = axisY_minValue;
                pp.m_MaxX = axisX_maxValue;
                pp.m_MaxY = axisY_maxValue;

                pp.m_AutoScale = true;
                m_paneDictionary.Add(paneID, pp);
            }
            else
            {
                // On redraw, an autoscaled pane takes fresh limits and defaults from the data. A
                // pane in manual scale restores its stored limits and combo box selection, such as
                // the values copied by InterLockScaleInfo.
                PaneProperties pp = m_paneDictionary[paneID];
                if (pp.m_AutoScale)
                {
                    if (axisX_minValue == axisX_maxValue)
                        axisX_maxValue = axisX_minValue + 10;
                    if (axisY_minValue == axisY_maxValue)
                        axisY_maxValue = axisY_minValue + 10;
                    
                    pane.AxisX.MinValue = axisX_minValue;
                    pane.AxisX.MaxValue = axisX_maxValue;
                    pane.AxisY.MinValue = axisY_minValue;
                    pane.AxisY.MaxValue = axisY_maxValue;
                    
                    pp.m_MinXdefault = axisX_minValue;
                    pp.m_MaxXdefault = axisX_maxValue;
                    pp.m_MinYdefault = axisY_minValue;
                    pp.m_MaxYdefault = axisY_maxValue;
                }
                else
                {
                    pane.AxisX.MinValue = pp.m_MinX;
                    pane.AxisY.MinValue = pp.m_MinY;
                    pane.AxisX.MaxValue = pp.m_MaxX;
                    pane.AxisY.MaxValue = pp.m_MaxY;
                    
                    ComboBox tmpCombo = ComboBoxes.GetComboBox(pane.Row, pane.Column);
                    tmpCombo.SelectedIndex = pp.m_comboboxIndex;
                }
            }

            // Tick intervals are set from the pane only after its final limits are in place.
            pane.AxisX.MajorTickInterval = CalcurateAxisXMajorTickInterval(pane);
            pane.AxisY.MajorTickInterval = CalcurateAxisYMajorTickInterval(pane);
        }

        /// <summary>
        /// Maps the pane type to the ion marked as selected: -2 for a TIC, the target mass for
        /// FullTimeRangeEIC, Target and TargetAndQualifier, and the qualifier mass for Qualifier.
        /// Every other type gets -1, including ISTD, ISTDQualifier and IstdAndQualifier. A null
        /// PlotData is ignored.
        /// </summary>
        private void SetSelectedIonForChromPane(PaneType paneType, PlotData plotData, int massOfTarget, int massOfQualifier)
        {
            if (plotData == null) return;
            if (paneType == PaneType.TIC)
            {
                plotData.SelectedIon = -2; //TIC
            }
            else if (paneType == PaneType.FullTimeRangeEIC)
            {
                plotData.SelectedIon = massOfTarget;
            }
            else if (paneType == PaneType.Target)
            {
                plotData.SelectedIon = massOfTarget;
            }
            else if (paneType == PaneType.Qualifier)
            {
                plotData.SelectedIon = massOfQualifier;
            }
            else if (paneType == PaneType.TargetAndQualifier)
            {
                plotData.SelectedIon = massOfTarget;
            }
            else
            {
                plotData.SelectedIon = -1;
            }
        }

        public double RtForSpectrum
        {
            get { return m_rtForSpectrum; }
            set { m_rtForSpectrum = value; }
        }
        #endregion

        #region EventManipulator

        /// <summary>
        /// True pushes a new manual integration manipulator onto the shared event context and
        /// repaints. False pops whatever is on top, so a false call has to follow a true one with
        /// no other manipulator pushed in between.
        /// </summary>
        public void SetManualIntegrationMode(bool value)
        {
            if (value == true)
            {
                ManualIntegrationEventManipulator mEM =
                    new ManualIntegrationEventManipulator(m_eventContext, new ManualIntegration(m_chromSpec), this, m_chromSpec.m_analysisMode);
                mEM.Push();
                base.Invalidate();
            }
            else
            {
                m_eventContext.Pop(m_eventContext.Top);
                base.Invalidate();
            }
        }

        /// <summary>
        /// The manipulator is created before the check but pushed only when one of this type is not
        /// already on top, so repeated true calls do not stack copies. False pops only when the top
        /// is of this type, leaving other manipulators alone. Neither path repaints, unlike
        /// SetManualIntegrationMode.
        /// </summary>
        public void SetTimeChartAnalyteListEventManipulator(bool value)
        {
            if (value == true)
            {
                TimeChartAnalyteListEventManipulator mEM =
                    new TimeChartAnalyteListEventManipulator(m_eventContext, this, m_dataNavigator.PresentationState);
                if (m_eventContext.Top is TimeChartAnalyteListEventManipulator) return;
                mEM.Push();
            }
            else
            {
                if (m_eventContext.Top is TimeChartAnalyteListEventManipulator)
                    m_eventContext.Pop(m_eventContext.Top);
            }
        }
        #endregion

        /// <summary>
        /// Pane IDs 1, 2 and 11 form a linked group. The stored limits and combo box index of the
        /// pane in pd are copied to the other two, which switch to manual scale so their next
        /// DrawChromatogram restores these limits. Panes outside the group are ignored. The source
        /// pane must already be in m_paneDictionary, because the dictionary indexer throws on a
        /// missing key; missing partner entries are created.
        /// </summary>
        internal void InterLockScaleInfo(PlotData pd)
        {
            if (pd == null) return;

            int paneID = pd.PaneID;

            int pID;
            int pqID;
            // Example: a pd from pane 2 copies its settings to panes 1 and 11.
            if (paneID == 1)
            {
                pID = 2;
                pqID = 11;
            }
            else if (paneID == 2)
            {
                pID = 1;
                pqID = 11;
            }
            else if (paneID == 11)
            {
                pID = 1;
                pqID = 2;
            }
            else
            {
                return;
            }

            PaneProperties ppTarget = m_paneDictionary[paneID];
            PaneProperties pp;

            if (m_paneDictionary.ContainsKey(pID))
            {
                pp = m_paneDictionary[pID];
            }
            else
            {
                pp = new PaneProperties();
                m_paneDictionary.Add(pID, pp);
            }
            pp.m_MaxX = ppTarget.m_MaxX;
            pp.m_MinX = ppTarget.m_MinX;
            pp.m_MaxY = ppTarget.m_MaxY;
            pp.m_MinY = ppTarget.m_MinY;
            pp.m_comboboxIndex = ppTarget.m_comboboxIndex;
            pp.m_AutoScale = false;

            PaneProperties ppq;

            if (m_paneDictionary.ContainsKey(pqID))
            {
                ppq = m_paneDictionary[pqID];
            }
            else
            {
                ppq = new PaneProperties();
                m_paneDictionary.Add(pqID, ppq);
            }
            ppq.m_MaxX = ppTarget.m_MaxX;
            ppq.m_MinX = ppTarget.m_MinX;
            ppq.m_MaxY = ppTarget.m_MaxY;
            ppq.m_MinY = ppTarget.m_MinY;
            ppq.m_comboboxIndex = ppTarget.m_comboboxIndex;
            ppq.m_AutoScale = false;
        }

        /// <summary>
        /// Sets the same autoscale flag on panes 1, 2 and 11 no matter which pane pd came from; pd
        /// is only checked for null. Missing entries are created with default properties, so a
        /// later DrawChromatogram takes its existing-pane path for those IDs.
        /// </summary>
        internal void InterLockAutoScaleInfo(PlotData pd, bool autoScale)
        {
            if (pd == null) return;

            int paneID = 1;

            int pID = 2;
            int pqID = 11;

            PaneProperties ppTarget;

            if (m_paneDictionary.ContainsKey(paneID))
            {
                ppTarget = m_paneDictionary[paneID];
            }
            else
            {
                ppTarget = new PaneProperties();
                m_paneDictionary.Add(paneID, ppTarget);
            }
            ppTarget.m_AutoScale = autoScale;

            PaneProperties pp;

            if (m_paneDictionary.ContainsKey(pID))
            {
                pp = m_paneDictionary[pID];
            }
            else
            {
                pp = new PaneProperties();
                m_paneDictionary.Add(pID, pp);
            }
            pp.m_AutoScale = autoScale;

            PaneProperties ppq;

            if (m_paneDictionary.ContainsKey(pqID))
            {
                ppq = m_paneDictionary[pqID];
            }
            else
            {
                ppq = new PaneProperties();
                m_paneDictionary.Add(pqID, ppq);
            }
            ppq.m_AutoScale = autoScale;
        }

        /// <summary>
        /// Recomputes each element template's expected isotope heights from the first spectrum in
        /// the pane's PlotData, then replaces the template dictionary with the results. Nothing
        /// changes when there are no templates or no spectrum.
        /// </summary>
        internal void CaluculateDataForElementTemplate(Pane pane)
        {
            Dictionary<string, ElementTemplateData> elementDataDictinary = m_elementTemplate.ElementDataDictionary;
            if (elementDataDictinary.Count == 0) return;

            PlotData plotData = (PlotData)pane.PlotData;
            if (plotData.ISpectrumList.Count == 0) return;

            ISpectrum spec = plotData.ISpectrumList[0];

            int count = elementDataDictinary.Count;
            ElementTemplateData[] elementTemplateData = new ElementTemplateData[count];
            int i = 0;
            foreach (KeyValuePair<string, ElementTemplateData> kvp in elementDataDictinary)
            {
                // Each element holds 10 isotope slots. The loops below read 10 entries of the
                // template's Mass and RelativeAbundance arrays, so both must hold at least that
                // many.
                int[] tmpmass = new int[10];
                float[] tmprelativeAbundance = new float[10];
                double[] height = new double[10];

                int baseMassIndex = -1;
                double baseMassIntensity = 0;
                
                elementTemplateData[i].BaseMass = kvp.Value.BaseMass;
                int tmpBaseMass = kvp.Value.BaseMass;
                elementTemplateData[i].Color = kvp.Value.Color;
                elementTemplateData[i].Mass = kvp.Value.Mass;
                tmpmass = kvp.Value.Mass;
                elementTemplateData[i].RelativeAbundance = kvp.Value.RelativeAbundance;
                tmprelativeAbundance = kvp.Value.RelativeAbundance;
                elementTemplateData[i].Symbol = kvp.Value.Symbol;

                int j;
                // The base intensity is the Y of a spectrum point whose X equals the integer base
                // mass exactly. If several points match, the last one wins; if none matches, the
                // intensity stays 0.
                for (j = 0; j < spec.Count; j++)
                {
                    if (spec.XYStore.GetX(j) == tmpBaseMass)
                    {
                        baseMassIntensity = spec.XYStore.GetY(j);
                    }
                }

                // Finds the slot that holds the base mass; if the base mass appears more than
                // once, the last matching slot wins.
                for (j = 0; j < 10; j++)
                {
                    if (tmpmass[j] == tmpBaseMass)
                        baseMassIndex = j;
                }

                // Without a base mass slot or a nonzero base intensity, every height is set to -1.
                if (baseMassIndex == -1 || baseMassIntensity == 0)
                {
                    for (j = 0; j < 10; j++)
                    {
                        height[j] = -1;
                    }
                }
                else
                {
                    // Scales the abundances so the base isotope matches the measured intensity: an
                    // intensity of 5000 at a relative abundance of 100 gives a factor of 50, so an
                    // isotope at 20 gets a height of 1000. Slots with mass 0 keep a height of 0.
                    double factor = baseMassIntensity / tmprelativeAbundance[baseMassIndex];
                    for (j = 0; j < 10; j++)
                    {
                        if (tmpmass[j] != 0)
                            height[j] = factor * tmprelativeAbundance[j];
                    }
                }

                elementTemplateData[i].Height = height;
                i++;
            }

            // The dictionary is cleared only after the loop above has finished enumerating it. The
            // collected entries are then added back in the order they were enumerated.
            m_elementTemplate.ClearElementTamplateDataDictionary();

            for (int j = 0; j < count; j++)
            {
                m_elementTemplate.AddElementTemplateDataToDictionary(elementTemplateData[j]);
            }
        }

    }
}
