/*
 * Turns quantitation results for the current batch, sample and compound into what a chromatogram
 * pane draws: peak shapes, pane titles and text overlays. PreparePeaksData and
 * PrepareQualifierPeaksData read peak rows, map their times onto chromatogram point indices with
 * FindIndex, pick fill and baseline colors, and return a PeaksData that also carries summed
 * responses. The draw methods take a DrawPaneEventArgs and write titles, expected and actual
 * qualifier ratios, or the summed responses onto the pane. Manually integrated peaks live in
 * m_additionalPeaks under a key built from file path, tune step, selected ion and pane type.
 * AddManualIntegratedPeak and DeleteSpecifiedPeak change that store, and AddExtraPeaks copies it
 * into a pane's first peak series.
 */
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal partial class IcpChromSpecControl : Agilent.MassMelvavelmetry.GUI.Plot.PlotControl
	{
		/// <summary>
		/// Draws a two-part title at the top-left corner of the pane title. The compound and
		/// target-mass part is drawn in black. The qualifier part follows in blue, shifted right by
		/// the measured width of the target text so the two read as one line.
		/// </summary>
		private void DrawTargetAndQualifierPaneTitle(Agilent.MassMelvavelmetry.GUI.Plot.Events.DrawPaneEventArgs e)
		{
			Agilent.MassMelvavelmetry.GUI.Plot.Pane pane = e.Pane;
			System.Drawing.Graphics graphics = e.Graphics;
			System.Drawing.Font font = pane.Title.Font;
			double massOfTarget = ((Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PlotData)pane.PlotData).TargetMZ;
			double massOfQualifier = ((Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PlotData)pane.PlotData).QualifierMZ;
			string compoundName = ((Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PlotData)pane.PlotData).CompoundName;
			string targetTitle = string.Empty;
			string qualifierTitle = string.Empty;
			// A non-NaN m/z from GetAreaSumQualiferMZ is appended to the target mass with a plus
			// sign, so a target of 75 and a sum m/z of 77 show as 75+77. A NaN leaves just 75.
			double areaSumMZ = GetAreaSumQualiferMZ();
			string text = string.Empty;
			if (!double.IsNaN(areaSumMZ))
			{
				text = massOfTarget + "+" + areaSumMZ;
			}
			else
			{
				text = massOfTarget.ToString();
			}
			// A mass of exactly 0 counts as missing here. Each of the four branches puts the NA
			// resource text in place of whichever mass is zero. The qualifier part always starts
			// with a space so it stays apart from the target part.
			if (massOfTarget != 0 && massOfQualifier != 0)
			{
				targetTitle = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.TargetPaneTitleChromatogram, compoundName, text);
				qualifierTitle = ' ' + string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.QualifierPaneTitle, massOfQualifier);
			}
			else if (massOfTarget != 0 && massOfQualifier == 0)
			{
				targetTitle = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.TargetPaneTitleChromatogram, compoundName, text);
				qualifierTitle = ' ' + string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.QualifierPaneTitle, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.NA);
			}
			else if (massOfTarget == 0 && massOfQualifier != 0)
			{
				targetTitle = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.TargetPaneTitleChromatogram, compoundName, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.NA);
				qualifierTitle = ' ' + string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.QualifierPaneTitle, massOfQualifier);
			}
			else
			{
				targetTitle = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.TargetPaneTitleChromatogram, compoundName, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.NA);
				qualifierTitle = ' ' + string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.QualifierPaneTitle, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.NA);
			}
			using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black))
			{
				System.Drawing.Rectangle titleBounds = pane.Title.Bounds;
				System.Drawing.Point titlePoint = pane.PanePointToControlPoint(new System.Drawing.Point(titleBounds.Left, titleBounds.Top));
				graphics.DrawString(targetTitle, Font, brush, titlePoint.X, titlePoint.Y);
			}
			// This width decides where the blue qualifier text begins. It is measured with the
			// pane title font.
			System.Drawing.SizeF targetTitleSize = graphics.MeasureString(targetTitle, font);
			using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Blue))
			{
				System.Drawing.Rectangle titleBounds = pane.Title.Bounds;
				System.Drawing.Point titlePoint = pane.PanePointToControlPoint(new System.Drawing.Point(titleBounds.Left, titleBounds.Top));
				graphics.DrawString(qualifierTitle, Font, brush, titlePoint.X + (int)targetTitleSize.Width, titlePoint.Y);
			}
		}

		/// <summary>
		/// Writes the expected and actual target-to-qualifier ratios at the top-left corner of the
		/// plot area. It runs three DataTable.Select queries against the current data set, each
		/// filtered by the current batch, sample and compound IDs.
		/// </summary>
		private void DrawQualifierInfo(Agilent.MassMelvavelmetry.GUI.Plot.Events.DrawPaneEventArgs e)
		{
			Agilent.MassMelvavelmetry.GUI.Plot.Pane pane = e.Pane;
			System.Drawing.Graphics graphics = e.Graphics;
			short currentBatchID = m_chromSpec.m_currentBatchID;
			short currentSampleID = m_chromSpec.m_currentSampleID;
			short currentCompundID = m_chromSpec.m_currentCompundID;
			// QualifierID 0 goes into both qualifier filters below. The RelativeResponse of the
			// first matching TargetQualifier row becomes the expected ratio.
			short targetPeakQualifierID = 0;
			string expectedRatioFilter = string.Format("{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}", Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetQualifier.BatchID, currentBatchID, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetQualifier.SampleID, currentSampleID, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetQualifier.CompoundID, currentCompundID, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetQualifier.QualifierID, targetPeakQualifierID);
			Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow[] targetQualifierRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow[])m_chromSpec.m_currentDataSet.TargetQualifier.Select(expectedRatioFilter);
			double expectedRatio = double.NaN;
			if (targetQualifierRows.Length > 0 && !targetQualifierRows[0].IsRelativeResponseNull())
			{
				expectedRatio = targetQualifierRows[0].RelativeResponse;
			}
			string compoundFilter = string.Format("{0}={1} AND {2}={3} AND {4}={5}", Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetQualifier.BatchID, currentBatchID, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetQualifier.SampleID, currentSampleID, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetQualifier.CompoundID, currentCompundID);
			Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[])m_chromSpec.m_currentDataSet.TargetCompound.Select(compoundFilter);
			// Stays -1 when no compound row is found or its primary hit is null, and the ratio
			// filter then asks for PeakID -1.
			short primaryHitPeakID = -1;
			if (targetCompoundRows.Length > 0 && !targetCompoundRows[0].IsPrimaryHitPeakIDNull())
			{
				primaryHitPeakID = targetCompoundRows[0].PrimaryHitPeakID;
			}
			// Only the first matching PeakQualifier row is read. Its QualifierResponseRatio is the
			// actual ratio, which stays NaN when the row is missing or the value is null.
			string primaryHitRatioFilter = string.Format("{0}={1} AND {2}={3} AND {4}={5} AND {6}={7} AND {8}={9}", Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetQualifier.BatchID, currentBatchID, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetQualifier.SampleID, currentSampleID, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetQualifier.CompoundID, currentCompundID, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetQualifier.QualifierID, targetPeakQualifierID, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Peak.PeakPeakID, primaryHitPeakID);
			Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakQualifierRow[] peakQualifierRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakQualifierRow[])m_chromSpec.m_currentDataSet.PeakQualifier.Select(primaryHitRatioFilter);
			double targetQualifierResponseRatio = double.NaN;
			if (peakQualifierRows.Length > 0 && !peakQualifierRows[0].IsQualifierResponseRatioNull())
			{
				targetQualifierResponseRatio = peakQualifierRows[0].QualifierResponseRatio;
			}
			// Nothing is drawn without an expected ratio. A missing actual ratio is still printed,
			// as NaN formatted with SignificantNumber.
			if (double.IsNaN(expectedRatio))
			{
				return;
			}
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.AppendLine(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.QualifierExpectedRatio + expectedRatio.ToString(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.UIConfiguration.SignificantNumber));
			stringBuilder.AppendLine(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.QualifierActualRatio + targetQualifierResponseRatio.ToString(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.UIConfiguration.SignificantNumber));
			using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(ForeColor))
			{
				System.Drawing.Rectangle plotAreaBounds = pane.PlotArea.Bounds;
				System.Drawing.Point point = pane.PanePointToControlPoint(new System.Drawing.Point(plotAreaBounds.Left, plotAreaBounds.Top));
				graphics.DrawString(stringBuilder.ToString(), Font, brush, point.X, point.Y);
			}
		}

		/// <summary>
		/// Writes the summed target and qualifier responses at the top-left corner of the plot
		/// area, each only when present. Peak series come from pane.PeakData, while the pane type
		/// comes from pane.PlotData, and it falls back to None when PlotData is null.
		/// </summary>
		private void DrawSumPeaksInfo(Agilent.MassMelvavelmetry.GUI.Plot.Events.DrawPaneEventArgs e)
		{
			System.Drawing.Graphics graphics = e.Graphics;
			Agilent.MassMelvavelmetry.GUI.Plot.Pane pane = e.Pane;
			Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PlotData plotData = (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PlotData)pane.PeakData;
			PlotData panePlotData = (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PlotData)pane.PlotData;
			PaneType paneType = PaneType.None;
			if (panePlotData != null)
			{
				paneType = panePlotData.PaneType;
			}
			double sumTargetResponse = double.NaN;
			double sumQualifierResponse = double.NaN;
			// With several peak series, each of the two sums takes the last non-NaN value found,
			// because later matches overwrite earlier ones. When no series has a sum, both stay
			// NaN and an empty string is drawn.
			if (plotData != null)
			{
				int peakSeiesCount = plotData.PeakSeiesCount;
				for (int i = 0; i < peakSeiesCount; i++)
				{
					if (!double.IsNaN(plotData[i].SumTargetResponse))
					{
						sumTargetResponse = plotData[i].SumTargetResponse;
					}
					if (!double.IsNaN(plotData[i].SumQualifierResponse))
					{
						sumQualifierResponse = plotData[i].SumQualifierResponse;
					}
				}
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
				if (!double.IsNaN(sumTargetResponse))
				{
					stringBuilder.AppendLine(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.SumOfTargetPeak + sumTargetResponse.ToString(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.NumberFormats.GetAreaHeightFormat()));
				}
				if (!double.IsNaN(sumQualifierResponse))
				{
					stringBuilder.AppendLine(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.SumOfQualifierPeak + sumQualifierResponse.ToString(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.NumberFormats.GetAreaHeightFormat()));
				}
				System.Drawing.Rectangle plotAreaBounds = pane.PlotArea.Bounds;
				System.Drawing.Point point = pane.PanePointToControlPoint(new System.Drawing.Point(plotAreaBounds.Left, pane.PlotArea.Bounds.Top));
				int textOffsetY = 0;
				// Target-and-qualifier panes push the text down by two title-font line heights,
				// for example 30 pixels for a 15-pixel font. Other pane types draw it at the
				// corner itself.
				if (paneType == PaneType.TargetAndQualifier)
				{
					textOffsetY = pane.Title.Font.Height * 2;
				}
				graphics.DrawString(stringBuilder.ToString(), pane.Title.Font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), new System.Drawing.PointF(point.X, point.Y + textOffsetY));
			}
		}

		/// <summary>
		/// Builds the PeaksData drawn for a target-side pane from the peak rows that
		/// GetPeakRowsOfCompound returns for paneType. ptDList supplies the plotted Y values, and
		/// iChromatogram.XYStore supplies the X values that FindIndex searches, both over
		/// numberOfPoints points. The current compound row must exist: its primary-hit peak ID
		/// picks the highlighted peak, and its SumPeaksIntegWindow flag turns on summing.
		/// </summary>
		private Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PeaksData PreparePeaksData(Agilent.MassMelvavelmetry.DataAnalysis.DataUnit dataUnit, Agilent.MassMelvavelmetry.DataAnalysis.IChromatogram iChromatogram, System.Collections.Generic.List<PointD> ptDList, int numberOfPoints, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType paneType)
		{
			Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow[] peakRows = null;
			peakRows = GetPeakRowsOfCompound(paneType);
			// Stays -1 when the compound has no primary hit, so then only a row whose PeakID is -1
			// would be treated as the primary peak.
			short targetPeakID = -1;
			Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow targetCompoundRow = m_chromSpec.m_currentDataSet.GetCompoundRow(m_chromSpec.m_currentBatchID, m_chromSpec.m_currentSampleID, m_chromSpec.m_currentCompundID);
			if (!targetCompoundRow.IsPrimaryHitPeakIDNull())
			{
				targetPeakID = targetCompoundRow.PrimaryHitPeakID;
			}
			Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PeaksData result = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PeaksData();
			double sumTargetResponse = double.NaN;
			// m_dataNavigator decides from the batch row's SampleType whether the sample is in a
			// calibration category. Such samples never get summing or the summed-window fill
			// color.
			bool isCalibCategorySample = false;
			if (targetCompoundRow.BatchRowParent != null && !targetCompoundRow.BatchRowParent.IsSampleTypeNull())
			{
				isCalibCategorySample = m_dataNavigator.IsCalibCaregorySample(targetCompoundRow.BatchRowParent.SampleType);
			}
			foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow peakRow in peakRows)
			{
				var peakTop = new PointD(0.0, 0.0);
				PointD startBaseline = default(PointD);
				PointD endBaseline = default(PointD);
				string peakPostionText = string.Empty;
				double targetResponse = double.NaN;
				double height = double.NaN;
				bool manuallyIntegrated = false;
				// A row missing any of the four baseline or integration values ends the whole loop
				// through break. That row and every row after it are left out of the result.
				if (peakRow.IsBaselineStartNull() || peakRow.IsBaselineEndNull() || peakRow.IsIntegrationStartTimeNull() || peakRow.IsIntegrationEndTimeNull())
				{
					break;
				}
				// This is the factor for integration start and end times: 60 in Timechart mode, 1
				// in Chromatogram mode and 0 in any other mode. A Timechart start of 1.5 becomes 90.
				// Retention time is converted by dataUnit instead, below.
				double timeFactor = 0.0;
				if (!(m_chromSpec.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Chromatogram))
				{
					if (m_chromSpec.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Timechart)
					{
						timeFactor = 60.0;
					}
				}
				else
				{
					timeFactor = 1.0;
				}
				// Summing sets the total to 0 on the first row that reaches this point. It then
				// adds only rows whose PeakID is 0 and whose TargetResponse is set, so PeakID-0
				// responses of 120 and 30 give 150. Without summing, the sum stays NaN.
				if (targetCompoundRow.SumPeaksIntegWindow && !isCalibCategorySample)
				{
					if (double.IsNaN(sumTargetResponse))
					{
						sumTargetResponse = 0.0;
					}
					if (!peakRow.IsTargetResponseNull() && peakRow.PeakID == 0)
					{
						sumTargetResponse += peakRow.TargetResponse;
					}
				}
				// A row is skipped, and no peak is added, only when baseline start, baseline end,
				// integration start and integration end are all exactly 0. Any non-zero value
				// among them lets the row through.
				if (!(peakRow.BaselineStart == 0.0 && peakRow.BaselineEnd == 0.0 && peakRow.IntegrationStartTime == 0.0) || peakRow.IntegrationEndTime != 0.0)
				{
					startBaseline.X = peakRow.IntegrationStartTime * timeFactor;
					endBaseline.X = peakRow.IntegrationEndTime * timeFactor;
					startBaseline.Y = peakRow.BaselineStart;
					endBaseline.Y = peakRow.BaselineEnd;
					if (peakRow.IsRetentionTimeNull())
					{
						// A drawable row without a retention time stops the whole preparation with
						// a UIException instead of skipping that one peak.
						throw new UIException("Retention Time is null in Peak Table");
					}
					double retentionTime;
					// Retention times are stored in minutes, and a Seconds chromatogram needs them
					// multiplied by 60, so 2.5 becomes 150. Any unit other than Minutes or Seconds
					// throws.
					if (dataUnit == Agilent.MassMelvavelmetry.DataAnalysis.DataUnit.Minutes)
					{
						retentionTime = peakRow.RetentionTime;
					}
					else
					{
						if (dataUnit != Agilent.MassMelvavelmetry.DataAnalysis.DataUnit.Seconds)
						{
							throw new UIException("Unexpected dataUnit in IcpChromSpecControl");
						}
						retentionTime = peakRow.RetentionTime * 60.0;
					}
					// Indices are searched over 0..numberOfPoints-1. pointCount counts points
					// inclusively, so indices 12..20 give 9.
					int retentionTimeIndex = FindIndex(iChromatogram.XYStore, retentionTime, 0, numberOfPoints - 1);
					int startPlotIndex = FindIndex(iChromatogram.XYStore, startBaseline.X, 0, numberOfPoints - 1);
					int endPlotIndex = FindIndex(iChromatogram.XYStore, endBaseline.X, 0, numberOfPoints - 1);
					int pointCount = endPlotIndex - startPlotIndex + 1;
					peakTop.X = retentionTime;
					// The peak top takes its height from the plotted curve at the retention-time
					// index, not from the row's Height, so it sits on the drawn trace. ptDList is
					// indexed directly, so it must reach that index.
					peakTop.Y = ptDList[retentionTimeIndex].Y;
					// Only FullTimeRangeEIC and Target panes get a label, and only the target
					// label uses pointCount. Every other pane type keeps an empty label.
					if (paneType == PaneType.FullTimeRangeEIC)
					{
						peakPostionText = CreatePeakLabelForFullRangeEIC(peakRow, dataUnit);
					}
					else if (paneType == PaneType.Target)
					{
						peakPostionText = CreatePeakLabelForTargetCompound(peakRow, pointCount, dataUnit);
					}
					System.Drawing.Color alternateFillColor;
					// In Chromatogram mode, the primary hit is colored by its manual-integration flag.
					// Full-range EIC panes and summed-window compounds use the accepted color for
					// every peak, and other peaks get the alternate color. With FillPeaks off,
					// every case becomes transparent.
					if (m_chromSpec.m_analysisMode == AnalysisMode.Chromatogram)
					{
						if (peakRow.PeakID == targetPeakID)
						{
							if (!peakRow.IsManuallyIntegratedNull() && peakRow.ManuallyIntegrated)
							{
								alternateFillColor = (m_chromSpec.FillPeaks ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChromSpecConfiguration.PrimaryPeakManualIntegratedFillColor : System.Drawing.Color.Transparent);
								manuallyIntegrated = true;
							}
							else
							{
								alternateFillColor = (m_chromSpec.FillPeaks ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChromSpecConfiguration.PrimaryPeakAcceptedFillColor : System.Drawing.Color.Transparent);
							}
						}
						else if (paneType == PaneType.FullTimeRangeEIC)
						{
							alternateFillColor = (m_chromSpec.FillPeaks ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChromSpecConfiguration.PrimaryPeakAcceptedFillColor : System.Drawing.Color.Transparent);
						}
						else if (!targetCompoundRow.IsSumPeaksIntegWindowNull() && targetCompoundRow.SumPeaksIntegWindow && !isCalibCategorySample)
						{
							alternateFillColor = (m_chromSpec.FillPeaks ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChromSpecConfiguration.PrimaryPeakAcceptedFillColor : System.Drawing.Color.Transparent);
						}
						else
						{
							alternateFillColor = (m_chromSpec.FillPeaks ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChromSpecConfiguration.AlternatePeakFillColor : System.Drawing.Color.Transparent);
						}
					}
					else if (m_chromSpec.m_analysisMode == AnalysisMode.Timechart)
					{
						// In Timechart mode every peak, not only the primary hit, is colored by
						// its own manual-integration flag.
						if (!peakRow.IsManuallyIntegratedNull() && peakRow.ManuallyIntegrated)
						{
							alternateFillColor = (m_chromSpec.FillPeaks ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChromSpecConfiguration.PrimaryPeakManualIntegratedFillColor : System.Drawing.Color.Transparent);
							manuallyIntegrated = true;
						}
						else
						{
							alternateFillColor = (m_chromSpec.FillPeaks ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChromSpecConfiguration.PrimaryPeakAcceptedFillColor : System.Drawing.Color.Transparent);
						}
					}
					else
					{
						// Outside Chromatogram and Timechart modes the fill is a fixed red at
						// alpha 64.
						alternateFillColor = System.Drawing.Color.FromArgb(64, System.Drawing.Color.Red);
					}
					// TargetResponse and Height stay NaN when null. They are passed to AddPeak as
					// the peak's response and height.
					System.Drawing.Color baselineColor = m_chromSpec.ShowBaselines ? System.Drawing.Color.Red : System.Drawing.Color.Transparent;
					if (!peakRow.IsTargetResponseNull())
					{
						targetResponse = peakRow.TargetResponse;
					}
					if (!peakRow.IsHeightNull())
					{
						height = peakRow.Height;
					}
					result.AddPeak(peakTop, baselineColor, alternateFillColor, startBaseline, endBaseline, startPlotIndex, endPlotIndex, peakPostionText, System.Drawing.Color.Black, targetResponse, height, manuallyIntegrated);
				}
			}
			// The sum is stored once, after the loop, so it covers only the rows reached before
			// any break.
			result.SumTargetResponse = sumTargetResponse;
			return result;
		}

		/// <summary>
		/// Stores a peak integrated by hand for the pane's PeakData, replacing any stored manual
		/// peak whose plot-index range overlaps it. Nothing happens when the pane or its PeakData
		/// is null.
		/// </summary>
		internal void AddManualIntegratedPeak(Agilent.MassMelvavelmetry.GUI.Plot.Pane pane, PointD peakTop, PointD startBaseLine, PointD endBaseLine, int startPlotIndex, int endPlotIndex, double area, double height)
		{
			Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PlotData plotData;
			if (pane == null || pane.PeakData == null)
			{
				return;
			}
			plotData = (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PlotData)pane.PeakData;
			// The same four values rebuild this key in AddExtraPeaks and DeleteSpecifiedPeak. A
			// peak stored here is found again only while file path, tune step, selected ion and
			// pane type all match.
			CommentDictionaryKey key = new CommentDictionaryKey(plotData.FullPathName, plotData.TuneStep, plotData.SelectedIon, plotData.PaneType);
			PeaksData peaksData;
			if (m_additionalPeaks.ContainsKey(key))
			{
				peaksData = m_additionalPeaks[key];
			}
			else
			{
				peaksData = new PeaksData();
			}
			// Manual peaks get a blue fill at alpha 64. Opaque blue is passed into AddPeak's
			// baseline-color slot, and the label text is black.
			System.Drawing.Color peakFillColor = System.Drawing.Color.FromArgb(64, System.Drawing.Color.Blue);
			System.Drawing.Color peakLableColor = System.Drawing.Color.FromArgb(0xFF, System.Drawing.Color.Blue);
			double topX = peakTop.X;
			string peakLabel = CreateLabelForManuallyIntegratedPeak(topX, area, height);
			// Overlapping peaks are removed before the add, so the new peak is never removed by
			// its own range.
			DeleteOverwrappedManuallyIntegratedPeak(peaksData, startPlotIndex, endPlotIndex);
			peaksData.AddPeak(peakTop, peakLableColor, peakFillColor, startBaseLine, endBaseLine, startPlotIndex, endPlotIndex, peakLabel, System.Drawing.Color.Black, area, height, true);
			// Writing back is what stores a PeaksData newly created above. For an existing entry
			// it reassigns the same object.
			m_additionalPeaks[key] = peaksData;
		}

		/// <summary>
		/// Removes every stored peak whose plot-index range intersects newStartIndex..newEndIndex.
		/// Ranges count as overlapping when the new range spans the old end, spans the old start,
		/// or lies inside the old range. With an old range of 10..20, a new 15..25 or 12..18
		/// removes it, while a new 21..30 keeps it.
		/// </summary>
		private void DeleteOverwrappedManuallyIntegratedPeak(PeaksData peaksData, int newStartIndex, int newEndIndex)
		{
			bool anyRemoved;
			// Any removal starts another full pass, so the loop ends only after a pass in which no
			// peak overlaps.
			do
			{
				anyRemoved = false;
				for (int i = 0; i < peaksData.PeakCount; i++)
				{
					int startIndex = peaksData.StartPlotIndex(i);
					int endIndex = peaksData.EndPlotIndex(i);
					bool overlaps = false;
					if (newStartIndex <= endIndex && newEndIndex >= endIndex)
					{
						overlaps = true;
					}
					if (!overlaps)
					{
						if (newStartIndex <= startIndex && newEndIndex >= startIndex)
						{
							overlaps = true;
						}
						else if (startIndex <= newStartIndex && endIndex >= newEndIndex)
						{
							overlaps = true;
						}
					}
					if (overlaps)
					{
						peaksData.RemovePrak(i);
						anyRemoved = true;
					}
				}
			}
			while (anyRemoved);
		}

		/// <summary>
		/// Removes one stored manual peak by its position in the stored PeaksData. It returns
		/// silently for a null pane, a negative or too-large index, null PlotData, or no stored
		/// entry. The key here is built from pane.PlotData, while adding uses pane.PeakData.
		/// </summary>
		internal void DeleteSpecifiedPeak(Agilent.MassMelvavelmetry.GUI.Plot.Pane pane, int index)
		{
			if (pane == null || index < 0)
			{
				return;
			}
			Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PlotData plotData = (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PlotData)pane.PlotData;
			if (plotData == null)
			{
				return;
			}
			CommentDictionaryKey key = new CommentDictionaryKey(plotData.FullPathName, plotData.TuneStep, plotData.SelectedIon, plotData.PaneType);
			if (!m_additionalPeaks.ContainsKey(key))
			{
				return;
			}
			PeaksData peaksData = m_additionalPeaks[key];
			if (index >= peaksData.PeakCount)
			{
				return;
			}
			peaksData.RemovePrak(index);
		}

		/// <summary>
		/// Copies the stored manual peaks for this pane into the first peak series of its PeakData,
		/// each flagged as manually integrated. It does nothing in method-editor mode, for a null
		/// pane or PeakData, or when no entry is stored for the key.
		/// </summary>
		private void AddExtraPeaks(Agilent.MassMelvavelmetry.GUI.Plot.Pane pane)
		{
			if (m_chromSpec.m_methodEditorMode)
			{
				return;
			}
			Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PlotData plotData;
			if (pane == null || pane.PeakData == null)
			{
				return;
			}
			plotData = (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PlotData)pane.PeakData;
			CommentDictionaryKey key = new CommentDictionaryKey(plotData.FullPathName, plotData.TuneStep, plotData.SelectedIon, plotData.PaneType);
			PeaksData peaksData;
			if (m_additionalPeaks.ContainsKey(key))
			{
				peaksData = m_additionalPeaks[key];
			}
			else
			{
				return;
			}
			int peakCount = peaksData.PeakCount;
			for (int i = 0; i < peakCount; i++)
			{
				var peakTop = new PointD(peaksData.PeakTopX(i), peaksData.PeakTopY(i));
				var startBaseline = new PointD(peaksData.StartBaselineX(i), peaksData.StartBaseLineY(i));
				var endBaseline = new PointD(peaksData.EndBaselineX(i), peaksData.EndBaselineY(i));
				System.Drawing.Color peakFillColor = peaksData.PeakFillColor(i);
				int startPlotIndex = peaksData.StartPlotIndex(i);
				int endPlotIndex = peaksData.EndPlotIndex(i);
				// Stored baseline colors show only while ShowBaselines is on; otherwise baselines
				// are transparent.
				System.Drawing.Color baselineColor;
				if (m_chromSpec.ShowBaselines)
				{
					baselineColor = peaksData.BaselineColor(i);
				}
				else
				{
					baselineColor = System.Drawing.Color.Transparent;
				}
				double peakTopX = peaksData.PeakTopX(i);
				double peakArea = peaksData.Area(i);
				double peakHeight = peaksData.Height(i);
				// The label is rebuilt on every call from the stored top X, area and height.
				string peakPostionText = CreateLabelForManuallyIntegratedPeak(peakTopX, peakArea, peakHeight);
				System.Drawing.Color labelColor = peaksData.LabelColor(i);
				// With no peak series yet, an empty PeaksData is added first so that plotData[0]
				// exists to receive the peak.
				if (plotData.PeakSeiesCount == 0)
				{
					PeaksData peaks = new PeaksData();
					plotData.AddPeaksDataList(peaks);
				}
				if (plotData.PeakSeiesCount > 0)
				{
					plotData[0].AddPeak(peakTop, baselineColor, peakFillColor, startBaseline, endBaseline, startPlotIndex, endPlotIndex, peakPostionText, labelColor, peakArea, peakHeight, true);
				}
			}
		}

		/// <summary>
		/// Qualifier counterpart of PreparePeaksData. It reads rows from
		/// GetPeakQualifierRowsOftCompound, sums QualifierResponse into SumQualifierResponse and
		/// labels peaks only on Qualifier panes. Unlike the target version, it uses integration
		/// times as stored with no mode factor, and its fill colors do not depend on analysis mode.
		/// </summary>
		private Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PeaksData PrepareQualifierPeaksData(Agilent.MassMelvavelmetry.DataAnalysis.DataUnit dataUnit, Agilent.MassMelvavelmetry.DataAnalysis.IChromatogram iChromatogram, System.Collections.Generic.List<PointD> ptDList, int numberOfPoints, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType paneType)
		{
			Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakQualifierRow[] peakQualifierRows = null;
			peakQualifierRows = GetPeakQualifierRowsOftCompound(paneType);
			short targetPeakID = -1;
			Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow targetCompoundRow = m_chromSpec.m_currentDataSet.GetCompoundRow(m_chromSpec.m_currentBatchID, m_chromSpec.m_currentSampleID, m_chromSpec.m_currentCompundID);
			if (!targetCompoundRow.IsPrimaryHitPeakIDNull())
			{
				targetPeakID = targetCompoundRow.PrimaryHitPeakID;
			}
			Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PeaksData result = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PeaksData();
			double sumQualifierResponse = double.NaN;
			bool isCalibCategorySample = false;
			if (targetCompoundRow.BatchRowParent != null && !targetCompoundRow.BatchRowParent.IsSampleTypeNull())
			{
				isCalibCategorySample = m_dataNavigator.IsCalibCaregorySample(targetCompoundRow.BatchRowParent.SampleType);
			}
			foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakQualifierRow peakQualifierRow in peakQualifierRows)
			{
				var peakTop = new PointD(0.0, 0.0);
				PointD startBaseline = default(PointD);
				PointD endBaseline = default(PointD);
				string peakPostionText = string.Empty;
				double qualifierResponse = double.NaN;
				double height = double.NaN;
				bool manuallyIntegrated = false;
				if (peakQualifierRow.IsBaselineStartNull() || peakQualifierRow.IsBaselineEndNull() || peakQualifierRow.IsIntegrationStartTimeNull() || peakQualifierRow.IsIntegrationEndTimeNull())
				{
					break;
				}
				// Uses the same summing rule as the target side: the total starts at 0, and only
				// PeakID-0 rows with a QualifierResponse add to it.
				if (targetCompoundRow.SumPeaksIntegWindow && !isCalibCategorySample)
				{
					if (double.IsNaN(sumQualifierResponse))
					{
						sumQualifierResponse = 0.0;
					}
					if (!peakQualifierRow.IsQualifierResponseNull() && peakQualifierRow.PeakID == 0)
					{
						sumQualifierResponse += peakQualifierRow.QualifierResponse;
					}
				}
				if (!(peakQualifierRow.BaselineStart == 0.0 && peakQualifierRow.BaselineEnd == 0.0 && peakQualifierRow.IntegrationStartTime == 0.0) || peakQualifierRow.IntegrationEndTime != 0.0)
				{
					startBaseline.X = peakQualifierRow.IntegrationStartTime;
					endBaseline.X = peakQualifierRow.IntegrationEndTime;
					startBaseline.Y = peakQualifierRow.BaselineStart;
					endBaseline.Y = peakQualifierRow.BaselineEnd;
					if (peakQualifierRow.IsRetentionTimeNull())
					{
						throw new UIException("Retention Time is null in Peak Table");
					}
					double retentionTime;
					if (dataUnit == Agilent.MassMelvavelmetry.DataAnalysis.DataUnit.Minutes)
					{
						retentionTime = peakQualifierRow.RetentionTime;
					}
					else
					{
						if (dataUnit != Agilent.MassMelvavelmetry.DataAnalysis.DataUnit.Seconds)
						{
							throw new UIException("Unexpected dataUnit in IcpChromSpecControl");
						}
						retentionTime = peakQualifierRow.RetentionTime * 60.0;
					}
					// Indices are searched over 0..numberOfPoints-1. The start and end indices
					// come from the unscaled integration times.
					int retentionTimeIndex = FindIndex(iChromatogram.XYStore, retentionTime, 0, numberOfPoints - 1);
					int startPlotIndex = FindIndex(iChromatogram.XYStore, startBaseline.X, 0, numberOfPoints - 1);
					int endPlotIndex = FindIndex(iChromatogram.XYStore, endBaseline.X, 0, numberOfPoints - 1);
					int pointCount = endPlotIndex - startPlotIndex + 1;
					peakTop.X = retentionTime;
					peakTop.Y = ptDList[retentionTimeIndex].Y;
					if (paneType == PaneType.Qualifier)
					{
						peakPostionText = CreatePeakLabelForQualifierCompound(peakQualifierRow, pointCount, dataUnit);
					}
					System.Drawing.Color alternateFillColor;
					// The primary hit is found by matching PeakID against the compound's
					// PrimaryHitPeakID, and the manual-integration color applies only to it.
					// Summed-window compounds outside calibration samples color every other peak
					// with the accepted color, and the rest get the alternate color.
					if (peakQualifierRow.PeakID == targetPeakID)
					{
						if (!peakQualifierRow.IsManuallyIntegratedNull() && peakQualifierRow.ManuallyIntegrated)
						{
							alternateFillColor = (m_chromSpec.FillPeaks ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChromSpecConfiguration.PrimaryPeakManualIntegratedFillColor : System.Drawing.Color.Transparent);
							manuallyIntegrated = true;
						}
						else
						{
							alternateFillColor = (m_chromSpec.FillPeaks ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChromSpecConfiguration.PrimaryPeakAcceptedFillColor : System.Drawing.Color.Transparent);
						}
					}
					else if (!targetCompoundRow.IsSumPeaksIntegWindowNull() && targetCompoundRow.SumPeaksIntegWindow && !isCalibCategorySample)
					{
						alternateFillColor = (m_chromSpec.FillPeaks ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChromSpecConfiguration.PrimaryPeakAcceptedFillColor : System.Drawing.Color.Transparent);
					}
					else
					{
						alternateFillColor = (m_chromSpec.FillPeaks ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChromSpecConfiguration.AlternatePeakFillColor : System.Drawing.Color.Transparent);
					}
					System.Drawing.Color color = (m_chromSpec.ShowBaselines ? System.Drawing.Color.Red : System.Drawing.Color.Transparent);
					if (!peakQualifierRow.IsQualifierResponseNull())
					{
						qualifierResponse = peakQualifierRow.QualifierResponse;
					}
					if (!peakQualifierRow.IsHeightNull())
					{
						height = peakQualifierRow.Height;
					}
					result.AddPeak(peakTop, color, alternateFillColor, startBaseline, endBaseline, startPlotIndex, endPlotIndex, peakPostionText, System.Drawing.Color.Black, qualifierResponse, height, manuallyIntegrated);
				}
			}
			result.SumQualifierResponse = sumQualifierResponse;
			return result;
		}

		/// <summary>
		/// Sets a pane's title text by pane type, using the NA resource text for any mass that is
		/// exactly 0. Target titles are set to black and Qualifier titles to blue, while other
		/// types keep their current color. TargetAndQualifier and any type not listed here leave
		/// the title unchanged.
		/// </summary>
		private static void SetChromatoPaneTitle(Agilent.MassMelvavelmetry.GUI.Plot.Pane pane, double massOfTarget, double massOfQualifier, string compoundName, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType realPaneType, string currentFileName, double areaSumMZ)
		{
			if (realPaneType == PaneType.TargetAndQualifier)
			{
				return;
			}
			if (realPaneType == PaneType.IstdAndQualifier)
			{
				// Chooses between three formats: both masses, target only, or qualifier only. When
				// both masses are zero, the two-mass format gets NA twice.
				if (massOfTarget != 0 && massOfQualifier != 0)
				{
					pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.IstdAndQualifierPaneTitle, massOfTarget, massOfQualifier);
				}
				else if (massOfTarget != 0 && massOfQualifier == 0)
				{
					pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.IstdTargetPaneTitleChromatogram, massOfTarget);
				}
				else if (massOfTarget == 0 && massOfQualifier != 0)
				{
					pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.IstdQualifierPaneTitle, massOfQualifier);
				}
				else
				{
					pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.IstdAndQualifierPaneTitle, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.NA, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.NA);
				}
			}
			else if (realPaneType == PaneType.Target)
			{
				pane.Title.Color = System.Drawing.Color.Black;
				if (massOfTarget != 0)
				{
					string text = string.Empty;
					// Builds the same target text as the two-part title: 75 with a sum m/z of 77
					// reads 75+77, and a NaN sum leaves 75.
					if (!double.IsNaN(areaSumMZ))
					{
						text = massOfTarget + "+" + areaSumMZ;
					}
					else
					{
						text = massOfTarget.ToString();
					}
					pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.TargetPaneTitleChromatogram, compoundName, text);
				}
				else
				{
					pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.TargetPaneTitleChromatogram, compoundName, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.NA);
				}
			}
			else if (realPaneType == PaneType.Qualifier)
			{
				pane.Title.Color = System.Drawing.Color.Blue;
				if (massOfQualifier != 0)
				{
					pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.QualifierPaneTitle, massOfQualifier);
				}
				else
				{
					pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.QualifierPaneTitle, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.NA);
				}
			}
			else if (realPaneType == PaneType.ISTD)
			{
				if (massOfTarget != 0)
				{
					pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.IstdTargetPaneTitleChromatogram, massOfTarget);
				}
				else
				{
					pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.IstdTargetPaneTitleChromatogram, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.NA);
				}
			}
			else if (realPaneType == PaneType.ISTDQualifier)
			{
				if (massOfQualifier != 0)
				{
					pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.IstdQualifierPaneTitle, massOfQualifier);
				}
				else
				{
					pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.IstdQualifierPaneTitle, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.NA);
				}
			}
			else if (realPaneType == PaneType.FullTimeRangeEIC)
			{
				// Full-range EIC titles, like TIC titles, also carry currentFileName.
				if (massOfTarget != 0)
				{
					pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.FullTimeEICPaneTitleChromatogram, massOfTarget, currentFileName);
				}
				else
				{
					pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.FullTimeEICPaneTitleChromatogram, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.NA, currentFileName);
				}
			}
			else if (realPaneType == PaneType.TIC)
			{
				pane.Title.Text = string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ResICPChromSpec.TicPaneTitle2, currentFileName);
			}
		}
	}
}
