/*
 * Turns a mouse drag on a chromatogram pane into a manual peak integration. StartIntegration
 * hit-tests the press point and stores the series index, the anchor data point and an optional
 * vertical point in fields. GetRubberBandPoints is then called during the drag and builds the
 * outline to draw from those fields plus the current mouse point. EndIntegration checks the
 * release point, orders the two ends by x and runs the integration command that fits the pane kind
 * and analysis mode. ValidatePoints maps a mouse point onto the series, and FindNearestIndex does
 * a binary search for the nearest plotted sample. StartIntegration must run before the other two,
 * because they read the state it stores.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.GUI;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal class ManualIntegration : IManualIntegration
	{
        #region Static Variable

		/// <summary>
		/// Half-width in pixels of the square around a point in which the mouse counts as hitting
		/// it; a mouse at (100,50) hits a point drawn at (103,46), since 3 and 4 are both within 4.
		/// </summary>
		internal static readonly int TrapSize = 4;

		/// <summary>
		/// An (x, y) pair in data units; Empty is the zero point that local results start from
		/// before ValidatePoints fills them.
		/// </summary>
		private struct DataPoint
		{
			internal double x, y;
			private static DataPoint _empty;

			static DataPoint()
			{
				_empty = new DataPoint();
				_empty.x = 0d;
				_empty.y = 0d;
			}

			internal static DataPoint Empty
			{
				get { return _empty; }
			}
		}
		#endregion

		#region Member Variables

		int m_seriesIndex = -1;	//series index for which the peak regionn to be manually integrated
		int m_peakIndex = -1;	//peak index for which the peak regionn to be manually integrated
		ManualIntegrationType m_type;
		/// <summary>
		/// Press position in control coordinates, recorded by StartIntegration.
		/// </summary>
		Point	m_startPoint = new Point(-1, -1);
		/// <summary>
		/// Anchor data point fixed at the press; it is the first baseline end in EndIntegration and
		/// an early vertex of the rubber band.
		/// </summary>
		DataPoint m_anotherDataPoint;
		/// <summary>
		/// True when the press did not land on a sample, so the band also needs the segment from
		/// the anchor down to the trace sample stored in m_verticalDataPoint.
		/// </summary>
		bool m_needsVerticalPoint = false;
		DataPoint m_verticalDataPoint;
		AnalysisMode m_analysisMode;
		internal Point m_currPoint;

		private ChromSpec m_chromSpec;
        #endregion

        #region Constructor
        /// <summary>
        /// The analysis mode is read once here; EndIntegration uses this stored value to decide
        /// whether to build the time-chart command.
        /// </summary>
        public ManualIntegration(ChromSpec chromSpec)
		{
			m_chromSpec = chromSpec;
			m_analysisMode = chromSpec.m_analysisMode;
		}

		#endregion

		#region Helper Functions

		/// <summary>
		/// Do HitTest from the point indicated.
		/// </summary>
		/// <param name="point"></param>
		/// <param name="series"></param>
		/// <returns>the peak region is found in the point scope</returns>
		internal static ManualIntegrationType HitTest(Pane pane, Point point, out int series, out int peakIndex,
			out double startX, out double startY, out double endX, out double endY)
		{
			series = peakIndex = -1;
			startX = startY = endX = endY = 0;
			bool hitTestFlag = false;
			// PlotArea bounds and DataToPoint work in pane coordinates, so the control point is
			// converted before any comparison.
			point = pane.ControlPointToPanePoint(point);
			if (!pane.PlotArea.Bounds.Contains(point))
				return ManualIntegrationType.None;

			//check if the target pane has TIC or peak data. 
			PlotData plotData = pane.PlotData as DataAnalysis.PlotData;
			if (plotData == null)
				return ManualIntegrationType.None;

			// TIC and full-range EIC panes always start a new peak on series 0, except when their
			// x axis is in seconds, which disables manual integration.
			if (plotData.PaneType == PaneType.FullTimeRangeEIC || plotData.PaneType == PaneType.TIC)
			{
				if (plotData.KindOfXData == KindOfXData.Seconds)
					return ManualIntegrationType.None;
				series = 0;
				return ManualIntegrationType.NewPeak; //for TIC and FullTimeRangeEIC, it is always manual
			}
			else if (plotData.PaneType == PaneType.Target ||
				plotData.PaneType == PaneType.Qualifier)
			{
				//find the area or peak start/end
				for (int series_ = plotData.PeakSeiesCount - 1; 0 <= series_; series_--)
				{
					// Series are scanned from last to first, so a later series wins when two
					// overlap at the mouse.
					PeaksData peaksData = plotData[series_];
					if (peaksData != null)
					{
						// Any non-null series counts as a hit; without one the method returns None
						// instead of NewPeak.
						hitTestFlag = true;
						series = series_;
						for (int peakIndex_ = peaksData.PeakCount - 1; 0 <= peakIndex_; peakIndex_--)
						{
                            QuantitationDataSet.PeakRow peakRow = plotData.GetPeakRow(peakIndex_);
                            // Only peaks with all four integration and baseline values are tested;
                            // the end point is checked before the start point, so when both lie
                            // within the trap the end wins.
                            if (peakRow != null && !peakRow.IsIntegrationStartTimeNull() &&
                                !peakRow.IsBaselineStartNull() &&
                                !peakRow.IsIntegrationEndTimeNull() &&
                                !peakRow.IsBaselineEndNull())
                            {
                                startX = peakRow.IntegrationStartTime;
                                startY = peakRow.BaselineStart;
                                endX = peakRow.IntegrationEndTime;
                                endY = peakRow.BaselineEnd;
                                Point p = pane.DataToPoint(endX, endY);
                                if (TrapSize >= Math.Abs(p.X - point.X) &&
                                    TrapSize >= Math.Abs(p.Y - point.Y))
                                {
                                    series = series_;
                                    return ManualIntegrationType.EndPoint;
                                }
                                p = pane.DataToPoint(startX, startY);
                                if (TrapSize >= Math.Abs(p.X - point.X) &&
                                    TrapSize >= Math.Abs(p.Y - point.Y))
                                {
                                    series = series_;
                                    return ManualIntegrationType.StartPoint;
                                }
                            }

						}
					}

				}
				if (!hitTestFlag)
				{
					return ManualIntegrationType.None;
				}
			}
			else
			{
				return ManualIntegrationType.None;
			}
			// Reached inside the plot area away from any peak end; peakIndex is still -1 here, and
			// in a target pane the start and end outputs hold the values of the last complete peak
			// examined.
			return ManualIntegrationType.NewPeak;
		}

		/// <summary>
		/// Binary search that assumes the series' x values ascend between indices s and e, halving
		/// until s and e are adjacent and then taking the closer one, with ties going to e; for x
		/// values 0,1,2,3 and x=1.4 it narrows 0..3 to 1..3, then 1..2, and returns 1.
		/// </summary>
		internal static int FindNearestIndex(IPlotData plotdata, int series, double x, int s, int e)
		{
			double dummy;
			if (1 >= e - s)
			{
				double x1, x2;
				plotdata.GetPoint(series, s, out x1, out dummy);
				plotdata.GetPoint(series, e, out x2, out dummy);

				if (Math.Abs(x1 - x) < Math.Abs(x2 - x))
					return s;
				else
					return e;
			}

			int pos = (s + e)/2;
			double midx;
			plotdata.GetPoint(series, pos, out midx, out dummy);
			if (midx == x)
				return pos;
			if (midx > x)
				return FindNearestIndex(plotdata, series, x, s, pos);
			else
				return FindNearestIndex(plotdata, series, x, pos, e);
		}

		/// <summary>
		/// Get one more point which is at a position of vertical line of the nearest point and y of x on another peak data.
		/// </summary>
		/// <param name="plotData"></param>
		/// <param name="seriesIndex"></param>
		/// <param name="nearestPointIndex">nearest point index</param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns>another point is found or not</returns>
		private static bool GetVerticalPoint(IPlotData plotData, int seriesIndex, int nearestPointIndex, double x, out double y)
		{
			// Linear interpolation between the nearest sample and its neighbour on the side of x;
			// with samples (2,10) and (3,20) and x=2.4 it gives y = 10 + 0.4*10/1 = 14. It returns
			// false when x equals the sample's x or the neighbour would be past either end of the
			// series.
			y = 0;
			int count = plotData.GetPointCount(seriesIndex);
			double x1, y1, x2, y2;

			plotData.GetPoint(seriesIndex, nearestPointIndex, out x1, out y1);
			if (x > x1)
			{
				if (nearestPointIndex < count - 1)
				{
					plotData.GetPoint(seriesIndex, nearestPointIndex + 1, out x2, out y2);
					y = y1 + (((x - x1) * (y2 - y1)) / (x2 - x1));
					return true;
				}
			}
			else if (x < x1)
			{
				if (0 < nearestPointIndex)
				{
					plotData.GetPoint(seriesIndex, nearestPointIndex - 1, out x2, out y2);
					y = y1 + (((x - x1) * (y2 - y1)) / (x2 - x1));
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Maps a mouse point to a baseline point on the series: gridDataPoint gets the point the
		/// band reaches, verticalDataPoint gets the trace point below or above it, and
		/// needsVerticalLine says whether that second point is used.
		/// </summary>
		private static bool ValidatePoints(Pane pane, int seriesIndex, int peakIndex, Point mousePoint, bool gridding,
			ref bool needsVerticalLine, ref DataPoint gridDataPoint, ref DataPoint verticalDataPoint)
		{
			IPlotData plotData = pane.PlotData;
			if (plotData == null)
				return false;
			if (0 > seriesIndex || seriesIndex >= plotData.GetSeriesCount())
				return false;

			int count = plotData.GetPointCount(seriesIndex); 
			if (count == 0)
				return false;

			// The mouse point arrives in control coordinates and must lie inside the plot area.
			Point p = pane.ControlPointToPanePoint(mousePoint);
			if (!pane.PlotArea.Bounds.Contains(p))
				return false;

			double x, y;
			pane.PointToData(p, out x, out y);
			int nearestIndex = FindNearestIndex(plotData, seriesIndex, x, 0, count - 1);
			if (0 > nearestIndex)
				return false;

			double x0, y0;
			plotData.GetPoint(seriesIndex, nearestIndex, out x0, out y0);
			Point p0 = pane.DataToPoint(x0, y0);

			if (gridding)
			{
				// With Ctrl released, a mouse within the trap of the nearest sample snaps exactly
				// onto it, with no vertical segment.
				if (TrapSize >= Math.Abs(p0.X - p.X) &&
					TrapSize >= Math.Abs(p0.Y - p.Y))
				{
					gridDataPoint.x = x0;
					gridDataPoint.y = y0;
					needsVerticalLine = false;
					return true;
				}
				// Otherwise the point keeps the mouse height but moves to the sample's x, and the
				// sample itself becomes the vertical point, so the baseline end floats above or
				// below the trace.
				verticalDataPoint.x = x0;
				verticalDataPoint.y = y0;

				gridDataPoint.x = x0;
				gridDataPoint.y = y;
				needsVerticalLine = true;

				return true;
			}

			//gridding is false
			double xt, yt;

			// With Ctrl held, x must lie between the first and last sample's x, which assumes the
			// samples are in ascending order.
			plotData.GetPoint(seriesIndex, count - 1, out xt, out yt);
			if (xt < x)
				return false;
			plotData.GetPoint(seriesIndex, 0, out xt, out yt);
			if (xt > x)
				return false;

			// The mouse x matches a sample exactly, so a vertical segment is needed only if the
			// mouse height differs from the sample's.
			if (x0 == x)
			{
				if (y0 == y)
				{
					gridDataPoint.x = x;
					gridDataPoint.y = y;
					needsVerticalLine = false;
				}
				else
				{
					gridDataPoint.x = x;
					gridDataPoint.y = y;
					needsVerticalLine = true;
					verticalDataPoint.x = x0;
					verticalDataPoint.y = y0;
				}

				return true;
			}
			else
			{
				// Between samples, the trace height at the mouse x is interpolated to place the
				// vertical point.
				if (GetVerticalPoint(plotData, seriesIndex, nearestIndex, x, out yt))
				{
					gridDataPoint.x = x;
					gridDataPoint.y = y;

					verticalDataPoint.x = x;
					verticalDataPoint.y = yt;
					needsVerticalLine = true;
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Peak points and baseline points Correction

		/// <summary>
		/// Parses the XML parameter string into name/value pairs and returns the correction point
		/// count, or 0 when the string is null or the item is absent; a non-numeric value makes
		/// Convert.ToInt32 throw.
		/// </summary>
		internal int GetCorrectionPointsNum(string IntegrationParameters)
		{
			int correctPoints = 0;

            if (IntegrationParameters != null)
            {
                Dictionary<string, string> MethodParaItemsCollection = XmlUtil.ParseXMLMethodItem(IntegrationParameters);
                if (MethodParaItemsCollection.ContainsKey(TimechartIntegParamXmlItems.CorrectionPointsNum.ToString()))
                    correctPoints = Convert.ToInt32(MethodParaItemsCollection[TimechartIntegParamXmlItems.CorrectionPointsNum.ToString()]);
                else
                    correctPoints = 0;
            }
            else
                correctPoints = 0;
				
			return correctPoints;
		}

		#endregion

		#region IManualIntegration Members

		ManualIntegrationType IManualIntegration.HitTest(Pane pane, Point point)
		{
			if (pane == null) { return ManualIntegrationType.None; }

			IcpChromSpecControl icpChromSpecControl = pane.PlotControl as IcpChromSpecControl;
			// No drag can start while a command is still running in the presentation context.
			if (icpChromSpecControl.DataNavigator.PresentationState.Context.IsCommandRunning)
				return ManualIntegrationType.None;

			int dummy;
			double startX, startY, endX, endY;
			return HitTest(pane, point, out dummy, out dummy, out startX, out startY,
				out endX, out endY);
		}

		void IManualIntegration.StartIntegration(Pane pane, Point startPoint, Keys modifierKeys)
		{
			double startX, startY, endX, endY;
			// HitTest fills m_seriesIndex and the peak end values; its returned type is then
			// replaced, so only those out values are kept.
			m_type = HitTest(pane, startPoint, out m_seriesIndex, out m_peakIndex, out startX, out startY,
				out endX, out endY);
				
			//normal manual: start from the plot data point that is near mouse.
			m_type = ManualIntegrationType.NewPeak;

			m_startPoint = startPoint;

			// 0x20000 is the Keys.Control bit, so gridding is on while Ctrl is not held.
			bool gridding = 0x20000 != ((int)modifierKeys&0x20000);	//no ctrl key

			switch (m_type)
			{
					
				case ManualIntegrationType.None:
					break;
				case ManualIntegrationType.NewPeak:

					// If the press cannot be mapped onto the trace, the anchor falls back to
					// HitTest's startX/startY, which are zero on TIC and full-range EIC panes.
					if (!ValidatePoints(pane, m_seriesIndex, m_peakIndex, startPoint, gridding, ref m_needsVerticalPoint, ref m_anotherDataPoint, ref m_verticalDataPoint))
					{
						m_needsVerticalPoint = false;
						m_anotherDataPoint.x = startX;
						m_anotherDataPoint.y = startY;
						
						break;
					}
					break;
					
				// In these cases the anchor is the opposite end of the existing peak, so dragging
				// one end keeps the other fixed.
				case ManualIntegrationType.StartPoint:
					m_anotherDataPoint.x = endX;
					m_anotherDataPoint.y = endY;
					break;
					
				case ManualIntegrationType.EndPoint:
					m_anotherDataPoint.x = startX;
					m_anotherDataPoint.y = startY;

					break;
			}

			
		}

		/// <summary>
		/// Ends the drag: the baseline runs from the point where the drag started to the point on
		/// the trace nearest the release, and the peak between them is integrated through the
		/// command of the pane's kind (time chart, target or qualifier).
		/// </summary>
		void IManualIntegration.EndIntegration(Pane pane, Point startPoint, Point point, Keys modifierKeys)
		{
			if (m_type == ManualIntegrationType.None)
				return;
			bool gridding = 0x20000 != ((int)modifierKeys&0x20000);	//no ctrl key
			bool needsVerticalPoint = false;
			DataPoint endDataPoint = DataPoint.Empty;
			DataPoint verticalDataPoint = DataPoint.Empty;
			// The release is validated with the same rules as the press; only the resulting end
			// point is used, and any vertical point is dropped.
			if (!ValidatePoints(pane, m_seriesIndex, m_peakIndex, point, gridding, ref needsVerticalPoint, ref endDataPoint, ref verticalDataPoint))
				return;
			DataPoint start = m_anotherDataPoint;
			DataPoint end = endDataPoint;
			// Ends are ordered by x so commands always get start before end; a press at x=5.2 and
			// a release at 3.1 give start 3.1 and end 5.2.
			if (end.x < start.x)
			{
				DataPoint swap = start;
				start = end;
				end = swap;
			}
			// A zero-width range produces no command.
			if (start.x == end.x)
				return;

			PlotData plotData = pane.PlotData as PlotData;
			if (plotData == null)
				return;
			short batchId = m_chromSpec.m_currentBatchID;
			short sampleId = m_chromSpec.m_currentSampleID;
			short compoundId = m_chromSpec.m_currentCompundID;
			bool qualifier = false;
			// The pane kind selects the compound and the qualifier flag; internal-standard panes
			// switch compoundId to the compound's ISTD, and any other kind ends the method.
			switch (plotData.PaneType)
			{
				case PaneType.FullTimeRangeEIC:
				case PaneType.Target:
				case PaneType.TIC:
					break;
				case PaneType.Qualifier:
					qualifier = true;
					break;
				case PaneType.ISTD:
				case PaneType.ISTDQualifier:
					QuantitationDataSet.TargetCompoundRow row =
						m_chromSpec.m_currentDataSet.GetCompoundRow(batchId, sampleId, compoundId);
					if (row == null || row.IsISTDCompoundIDNull())
						return;
					compoundId = row.ISTDCompoundID;
					qualifier = plotData.PaneType == PaneType.ISTDQualifier;
					break;
				default:
					return;
			}

			PresentationState presentationState = ((IcpChromSpecControl)pane.PlotControl).DataNavigator.PresentationState;
			IcpAppCommandBase command;
			// Time-chart mode takes precedence over the qualifier flag; only the x range and the
			// correction point count from the stored parameters are passed, with the count left at
			// 0 when there is no row or no parameters.
			if (m_analysisMode == AnalysisMode.Timechart)
			{
				QuantitationDataSet.TargetCompoundRow row =
					m_chromSpec.m_currentDataSet.GetCompoundRow(batchId, sampleId, compoundId);
				double startTime = 0, endTime = 0;
				int correctionPoints = 0;
				if (row != null && !row.IsIntegrationParametersNull())
					TimeChartInteg.GetIntegParameters(row.IntegrationParameters, ref startTime, ref endTime, ref correctionPoints);
				command = new CmdManuallyIntegrateTimechart(presentationState.Context, batchId, sampleId, compoundId,
					start.x, end.x, correctionPoints);
			}
			else if (qualifier)
			{
				command = new CmdIcpManuallyIntegrateQualifierPeak(presentationState.Context, batchId, sampleId, compoundId, 0,
					start.x, start.y, end.x, end.y);
			}
			else
			{
				command = new CmdIcpManuallyIntegratePeak(presentationState.Context, batchId, sampleId, compoundId,
					start.x, start.y, end.x, end.y, false);
			}
			// The command runs through the presentation state, and the pane is then redrawn to
			// show the new integration.
			presentationState.ExecuteCommand(command);
			m_chromSpec.updatePane();
		}

		/// <summary>
		/// Builds the rubber band in the order: press-side vertical point (if any), anchor, current
		/// point, current-side vertical point (if any), so the outline can drop to the trace at
		/// either end. It returns null when m_type is None or validation fails;
		/// ChromatoManualIntegrationRubberBand.Draw then marks the band invalid and MoveTo shows
		/// the No cursor.
		/// </summary>
		System.Drawing.Point[] IManualIntegration.GetRubberBandPoints(Pane pane, Point startPoint, Point point, Keys modifierKeys)
		{
			bool gridding = 0x20000 != ((int)modifierKeys&0x20000);	//no ctrl key

			ManualIntegration.DataPoint gridDataPoint = ManualIntegration.DataPoint.Empty;
			ManualIntegration.DataPoint anotherDataPoint = ManualIntegration.DataPoint.Empty;
			bool needsVerticalPoint = false;
			ManualIntegration.DataPoint[] dataPoints = null;

			switch (m_type)
			{
				case ManualIntegrationType.NewPeak:

					if (ValidatePoints(pane, m_seriesIndex, m_peakIndex, point, gridding, ref needsVerticalPoint, ref gridDataPoint, ref anotherDataPoint))
					{
						if (needsVerticalPoint)
						{
							if (m_needsVerticalPoint)
								dataPoints = new ManualIntegration.DataPoint[] 
									{m_verticalDataPoint, m_anotherDataPoint, gridDataPoint, anotherDataPoint};
							else
								dataPoints = new ManualIntegration.DataPoint[] 
									{m_anotherDataPoint, gridDataPoint, anotherDataPoint};
						}
						else
						{
							if (m_needsVerticalPoint)
								dataPoints = new ManualIntegration.DataPoint[] {m_verticalDataPoint, m_anotherDataPoint, gridDataPoint};
							else
								dataPoints = new ManualIntegration.DataPoint[] {m_anotherDataPoint, gridDataPoint};
						}
					}					
					break;

				case ManualIntegrationType.StartPoint://hit on start point
				case ManualIntegrationType.EndPoint:	//hit on end point
					
					if (ValidatePoints(pane, m_seriesIndex, m_peakIndex, point, gridding, ref needsVerticalPoint, ref gridDataPoint, ref anotherDataPoint))
					{
						if (needsVerticalPoint)
						{
							dataPoints = new ManualIntegration.DataPoint[] {m_anotherDataPoint, gridDataPoint, anotherDataPoint};
						}
						else
						{
							dataPoints = new ManualIntegration.DataPoint[] {m_anotherDataPoint, gridDataPoint};
						}
					}					
					break;

			}
			if (dataPoints == null)
				return null;

			// Each data point goes from data to pane to control coordinates, the space the rubber
			// band draws in.
			System.Drawing.Point[] rtnPoints = new System.Drawing.Point[dataPoints.Length];
			
			for (int i = 0; i < dataPoints.Length; i ++)
			{
                rtnPoints[i] = pane.PanePointToControlPoint(
                    pane.DataToPoint(dataPoints[i].x, dataPoints[i].y));
			}

			return rtnPoints;
		}

		#endregion

	}
}
