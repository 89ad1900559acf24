using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// One drawing pass over the plot area of a pane: series, peak fills, markers and peak
	/// labels. Window coordinates are those of Graphics (the control's, or the page being
	/// printed); the Area* values give the plot area in them.
	/// </summary>
	public class PlotPane
	{
		private const int PointMarkSize = 2;

		private Pane m_pane;
		private Graphics m_graphics;
		private Rectangle m_area;
		private bool m_currentSeriesIsSecondaryY;

		internal PlotPane(Pane pane, Graphics g, Rectangle area)
		{
			m_pane = pane;
			m_graphics = g;
			m_area = area;
		}

		public Pane Pane
		{
			get { return m_pane; }
		}

		public Graphics Graphics
		{
			get { return m_graphics; }
		}

		public float AreaLeft
		{
			get { return m_area.Left; }
		}

		public float AreaTop
		{
			get { return m_area.Top; }
		}

		public float AreaWidth
		{
			get { return m_area.Width; }
		}

		public float AreaHeight
		{
			get { return m_area.Height; }
		}

		public double MinX
		{
			get { return m_pane.AxisX.MinValue; }
		}

		public double MaxX
		{
			get { return m_pane.AxisX.MaxValue; }
		}

		public double MinY
		{
			get { return m_pane.AxisY.MinValue; }
		}

		public double MaxY
		{
			get { return m_pane.AxisY.MaxValue; }
		}

		/// <summary>
		/// True while the series being drawn (and its peak markers) belongs to the Y2 axis.
		/// </summary>
		public bool CurrentSeriesIsSecondaryY
		{
			get { return m_currentSeriesIsSecondaryY; }
		}

		public int DataToWindowX(double x)
		{
			return m_pane.AxisX.DataToCoordinate(x) + m_pane.Location.X;
		}

		public int DataToWindowY(double y)
		{
			return m_pane.AxisY.DataToCoordinate(y) + m_pane.Location.Y;
		}

		public int DataToWindowY2(double y)
		{
			return m_pane.AxisY2.DataToCoordinate(y) + m_pane.Location.Y;
		}

		/// <summary>
		/// Draws, clipped to the plot area: range markers, peak fills, the series, peak markers,
		/// other markers, then the peak labels on top.
		/// </summary>
		internal void Draw()
		{
			if (0 >= m_area.Width || 0 >= m_area.Height)
				return;

			Region existing = m_graphics.Clip;
			using (Region clip = new Region(m_area))
			{
				if (existing != null) clip.Intersect(existing);
				m_graphics.Clip = clip;
				try
				{
					// Range markers go under the data, so data can cover their boundary lines.
					DrawMarkerData(true);
					DrawPeakFills();
					DrawSeries();
					DrawPeakMarkers();
					DrawMarkerData(false);
					DrawPeakLabels();
				}
				finally
				{
					m_graphics.Clip = existing;
					m_currentSeriesIsSecondaryY = false;
				}
			}
		}

		private void SelectSeries(int series)
		{
			IPlotDataAxisAssoc assoc = m_pane.PlotData as IPlotDataAxisAssoc;
			m_currentSeriesIsSecondaryY = assoc != null && assoc.IsSecondaryY(series);
		}

		private int SeriesToWindowY(double y)
		{
			return m_currentSeriesIsSecondaryY ? DataToWindowY2(y) : DataToWindowY(y);
		}

		private void DrawSeries()
		{
			IPlotData data = m_pane.PlotData;
			if (data == null)
				return;

			int seriesCount = data.GetSeriesCount();
			for (int series = 0; series < seriesCount; series++)
			{
				if (!data.DisplaySeries(series))
					continue;
				int count = data.GetPointCount(series);
				if (0 >= count)
					continue;

				SelectSeries(series);

				PlotModes mode;
				Color color;
				DashStyle style;
				int width;
				data.GetSeriesLineStyle(series, out mode, out color, out style, out width);

				// Only the points inside the X range, and one on each side so lines leave the area.
				int first = 0;
				int last = count - 1;
				if (1 < count)
				{
					first = Math.Max(0, PlotRange.FindIndex(data, series, 0, count - 1, Math.Min(MinX, MaxX)) - 1);
					last = Math.Min(count - 1, PlotRange.FindIndex(data, series, 0, count - 1, Math.Max(MinX, MaxX)) + 1);
				}

				Point[] points = new Point[last - first + 1];
				for (int i = first; i <= last; i++)
				{
					double x, y;
					data.GetPoint(series, i, out x, out y);
					points[i - first] = new Point(DataToWindowX(x), SeriesToWindowY(y));
				}

				using (Pen pen = new Pen(color, Math.Max(1, width)))
				{
					pen.DashStyle = style;

					if (0 != (mode & (PlotModes.Connected | PlotModes.Line)) && 1 < points.Length)
					{
						m_graphics.DrawLines(pen, points);
					}

					if (PlotModes.Spectrum == (mode & PlotModes.Spectrum))
					{
						// Sticks rise from zero, or from the bottom of the area when zero is below it.
						int zero = SeriesToWindowY(0);
						int bottom = m_area.Bottom;
						if (zero > bottom) zero = bottom;
						foreach (Point p in points)
							m_graphics.DrawLine(pen, p.X, zero, p.X, p.Y);
					}

					if (PlotModes.Point == (mode & PlotModes.Point))
					{
						using (Brush brush = new SolidBrush(color))
						{
							foreach (Point p in points)
								m_graphics.FillRectangle(brush, p.X - PointMarkSize, p.Y - PointMarkSize, PointMarkSize * 2, PointMarkSize * 2);
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills each peak between its data points and its baseline, then draws the baseline.
		/// </summary>
		private void DrawPeakFills()
		{
			IPlotData data = m_pane.PlotData;
			IPeakData peaks = m_pane.PeakData;
			if (!m_pane.FillPeaks || data == null || peaks == null)
				return;

			int seriesCount = data.GetSeriesCount();
			for (int series = 0; series < seriesCount; series++)
			{
				if (!data.DisplaySeries(series))
					continue;
				SelectSeries(series);

				int count = data.GetPointCount(series);
				int peakCount = peaks.GetPeakCount(series);
				for (int peak = 0; peak < peakCount; peak++)
				{
					int start = 0, end = 0;
					double startX = 0, startY = 0, endX = 0, endY = 0;
					Color baselineColor = Color.Transparent;
					Color fillColor = Color.Transparent;
					if (!peaks.Fill(series, peak, ref start, ref end, ref startX, ref startY, ref endX, ref endY, ref baselineColor, ref fillColor))
						continue;

					start = Math.Max(0, start);
					end = Math.Min(count - 1, end);
					if (end < start)
						continue;

					Point[] outline = new Point[end - start + 3];
					for (int i = start; i <= end; i++)
					{
						double x, y;
						data.GetPoint(series, i, out x, out y);
						outline[i - start] = new Point(DataToWindowX(x), SeriesToWindowY(y));
					}
					Point baselineEnd = new Point(DataToWindowX(endX), SeriesToWindowY(endY));
					Point baselineStart = new Point(DataToWindowX(startX), SeriesToWindowY(startY));
					outline[outline.Length - 2] = baselineEnd;
					outline[outline.Length - 1] = baselineStart;

					if (!fillColor.Equals(Color.Transparent) && 0 != fillColor.A)
					{
						using (Brush brush = new SolidBrush(fillColor))
							m_graphics.FillPolygon(brush, outline);
					}
					if (!baselineColor.Equals(Color.Transparent) && 0 != baselineColor.A)
					{
						using (Pen pen = new Pen(baselineColor))
							m_graphics.DrawLine(pen, baselineStart, baselineEnd);
					}
				}
			}
		}

		private void DrawPeakMarkers()
		{
			IPlotData data = m_pane.PlotData;
			IPeakData peaks = m_pane.PeakData;
			if (!m_pane.DrawPeakMarkers || data == null || peaks == null)
				return;

			int seriesCount = data.GetSeriesCount();
			for (int series = 0; series < seriesCount; series++)
			{
				if (!data.DisplaySeries(series))
					continue;
				SelectSeries(series);

				int peakCount = peaks.GetPeakCount(series);
				for (int peak = 0; peak < peakCount; peak++)
				{
					Marker marker = null;
					if (!peaks.DisplayMarker(series, peak, ref marker) || marker == null)
						continue;
					double x, y;
					peaks.GetPeak(series, peak, out x, out y);
					marker.X = x;
					marker.Y = y;
					marker.Draw(this);
				}
			}
			m_currentSeriesIsSecondaryY = false;
		}

		/// <summary>
		/// Draws the markers of the pane's marker data: the range markers only, or all others.
		/// </summary>
		private void DrawMarkerData(bool rangeMarkers)
		{
			IMarkerData markers = m_pane.MarkerData;
			if (!m_pane.DrawMarkers || markers == null)
				return;

			m_currentSeriesIsSecondaryY = false;
			int count = markers.GetCount();
			for (int i = 0; i < count; i++)
			{
				if (!markers.DisplayMarker(i))
					continue;
				double x = 0, y = 0;
				Marker marker = null;
				markers.GetMarker(i, ref x, ref y, ref marker);
				if (marker == null || rangeMarkers != (marker is XRangeMarker))
					continue;
				marker.X = x;
				marker.Y = y;
				marker.Draw(this);
			}
		}

		/// <summary>
		/// Labels each peak the peak data asks to label, through the pane's label mode; a custom
		/// drawer, when set, draws instead.
		/// </summary>
		private void DrawPeakLabels()
		{
			PeakLabels labels = m_pane.InternalGetPeakLabels();
			if (labels == null || !labels.Visible)
				return;

			if (labels.CustomDraw != null)
			{
				labels.CustomDraw.Draw(m_pane, m_graphics);
				return;
			}

			IPlotData data = m_pane.PlotData;
			IPeakData peaks = m_pane.PeakData;
			PeakLabels.DrawPeakLabels draw = labels.GetDrawPeakLabels();
			if (data == null || peaks == null || draw == null)
				return;

			int seriesCount = data.GetSeriesCount();
			for (int series = 0; series < seriesCount; series++)
			{
				if (!data.DisplaySeries(series))
					continue;

				int peakCount = peaks.GetPeakCount(series);
				for (int peak = 0; peak < peakCount; peak++)
				{
					string text = null;
					Color color = m_pane.PlotControl.ForeColor;
					if (!peaks.DisplayLabel(series, peak, ref text, ref color) || string.IsNullOrEmpty(text))
						continue;
					double x, y;
					peaks.GetPeak(series, peak, out x, out y);
					draw(this, x, y, text, color, false);
				}
			}
			draw(this, 0, 0, null, Color.Empty, true);
		}
	}
}
