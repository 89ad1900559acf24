using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// Draws one axis into a given rectangle: axis line, major and minor ticks, tick labels, the
	/// axis marker and, for a pane axis, the grid lines across the plot area. Tick values are
	/// placed from that rectangle, so the same code serves pane axes (pane coordinates) and linked
	/// axes (control coordinates).
	/// </summary>
	internal class DrawAxis : IDisposable
	{
		private const int MajorTickLength = 5;
		private const int MinorTickLength = 3;
		private const int MaxTicks = 1000;

		private Axis m_axis;

		internal DrawAxis(Axis axis)
		{
			m_axis = axis;
		}

		public void Dispose()
		{
			m_axis = null;
		}

		internal Axis Axis
		{
			get { return m_axis; }
		}

		/// <summary>
		/// The axis' own MajorTickInterval when set; otherwise a 1, 2 or 5 times a power of ten
		/// step that leaves room for the labels along the axis. A log axis ticks each decade.
		/// </summary>
		internal void DetermineTickIntervals(Graphics g, out double majorInterval, out double minorInterval)
		{
			majorInterval = 0;
			minorInterval = 0;

			double min = m_axis.MinValue;
			double max = m_axis.MaxValue;
			if (m_axis.IsLogScale)
			{
				majorInterval = 1;
				return;
			}

			if (0 < m_axis.MajorTickInterval)
			{
				majorInterval = m_axis.MajorTickInterval;
				minorInterval = majorInterval / 5;
				return;
			}

			double span = Math.Abs(max - min);
			if (!(0 < span) || double.IsInfinity(span))
				return;

			Rectangle inner = m_axis.CalcInnerBounds(m_axis.Bounds);
			int length = m_axis.IsHorizontal ? inner.Width : inner.Height;
			if (0 >= length)
				length = 1;

			int exponent = CommonExponent(min, max);
			SizeF a = Measure(g, LabelText(min, exponent));
			SizeF b = Measure(g, LabelText(max, exponent));
			float per = m_axis.IsHorizontal ? Math.Max(a.Width, b.Width) + 10 : Math.Max(a.Height, b.Height) * 2;
			int ticks = Math.Max(1, (int)(length / Math.Max(1f, per)));

			double raw = span / ticks;
			double power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
			double mantissa = raw / power;
			double nice = mantissa <= 1 ? 1 : mantissa <= 2 ? 2 : mantissa <= 5 ? 5 : 10;
			majorInterval = nice * power;
			minorInterval = majorInterval / (2 == nice ? 4 : 5);
		}

		/// <summary>
		/// bounds is the axis rectangle on the Graphics; clipRect limits the ticks and labels;
		/// outerBounds, when not empty, is the plot area the grid lines of a pane axis cross.
		/// </summary>
		internal void Draw(Graphics g, Rectangle bounds, Rectangle clipRect, Rectangle outerBounds)
		{
			double min = m_axis.MinValue;
			double max = m_axis.MaxValue;
			if (!(min < max) && !(min > max))
				return;

			bool log = m_axis.IsLogScale && 0 < min && 0 < max;
			Rectangle inner = m_axis.CalcInnerBounds(bounds);
			Point start = m_axis.GetStartPoint(inner);
			Point end = m_axis.GetEndPoint(inner);

			double majorInterval, minorInterval;
			m_axis.GetIntervals(g, this, out majorInterval, out minorInterval);

			List<double> majors = log ? LogTicks(min, max, false) : LinearTicks(min, max, majorInterval, 0);
			List<double> minors = log ? LogTicks(min, max, true) : LinearTicks(min, max, minorInterval, majorInterval);

			PaneAxis paneAxis = m_axis as PaneAxis;
			if (paneAxis != null && !outerBounds.IsEmpty)
			{
				DrawGridlines(g, paneAxis.MinorGridlines, minors, start, end, outerBounds, min, max, log);
				DrawGridlines(g, paneAxis.MajorGridlines, majors, start, end, outerBounds, min, max, log);
			}

			Region existing = g.Clip;
			using (Region clip = new Region(clipRect))
			{
				if (existing != null) clip.Intersect(existing);
				g.Clip = clip;
				try
				{
					using (Pen pen = new Pen(m_axis.Color, Math.Max(1, m_axis.LineThickness)))
					{
						pen.DashStyle = m_axis.DashStyle;
						g.DrawLine(pen, start, end);
					}

					int exponent = log ? 0 : CommonExponent(min, max);
					DrawTicks(g, minors, MinorTickLength, m_axis.MinorTickVisible, m_axis.MinorTickLabelVisible, start, end, min, max, log, exponent);
					DrawTicks(g, majors, MajorTickLength, m_axis.MajorTickVisible, m_axis.MajorTickLabelVisible, start, end, min, max, log, exponent);

					// The common power of ten of SeparateExponentFormat labels is shown once, at the
					// maximum end of the axis.
					if (IsSeparateExponent && !log && 0 != exponent && m_axis.MajorTickLabelVisible && 0 < majors.Count)
					{
						PointF anchor = LabelAnchor(end, MajorTickLength);
						// Past the labels: below those of an X axis, above the top label of a Y axis.
						anchor.Y += m_axis.IsHorizontal ? m_axis.TickLabelFont.Height : -m_axis.TickLabelFont.Height;
						anchor.Y += m_axis.ExponentLabelOffset;
						DrawPower(g, "\u00d710", exponent, anchor);
					}
				}
				finally
				{
					g.Clip = existing;
				}
			}

			if (m_axis.Marker.Visible)
			{
				// The marker places itself from the axis' own bounds; shift it onto this rectangle.
				Matrix saved = g.Transform;
				g.TranslateTransform(bounds.X - m_axis.Bounds.X, bounds.Y - m_axis.Bounds.Y);
				m_axis.Marker.Draw(g, m_axis);
				g.Transform = saved;
			}
		}

		private bool IsSeparateExponent
		{
			get { return Axis.SeparateExponentFormat == m_axis.TickLabelFormat; }
		}

		private void DrawTicks(Graphics g, List<double> values, int length, bool ticksVisible, bool labelsVisible,
			Point start, Point end, double min, double max, bool log, int exponent)
		{
			if (!ticksVisible && !labelsVisible)
				return;

			using (Pen pen = new Pen(m_axis.Color))
			using (Brush brush = new SolidBrush(m_axis.TickLabelColor))
			using (StringFormat sf = new StringFormat())
			{
				sf.Alignment = m_axis.TickLabelHorizontalAlignment;
				sf.LineAlignment = m_axis.TickLabelVerticalAlignment;
				sf.FormatFlags = StringFormatFlags.NoWrap;

				foreach (double value in values)
				{
					int c = Map(value, start, end, min, max, log);
					Point p = m_axis.IsHorizontal ? new Point(c, start.Y) : new Point(start.X, c);

					if (ticksVisible)
					{
						if (m_axis.IsHorizontal)
							g.DrawLine(pen, p.X, p.Y, p.X, p.Y + length);
						else if (m_axis.IsSecondary)
							g.DrawLine(pen, p.X, p.Y, p.X + length, p.Y);
						else
							g.DrawLine(pen, p.X, p.Y, p.X - length, p.Y);
					}

					if (labelsVisible)
					{
						PointF anchor = LabelAnchor(p, length);
						if (log && IsSeparateExponent)
							DrawPower(g, "10", (int)Math.Round(Math.Log10(value)), anchor);
						else
							g.DrawString(LabelText(value, exponent), m_axis.TickLabelFont, brush, anchor, sf);
					}
				}
			}
		}

		private void DrawGridlines(Graphics g, Gridlines gridlines, List<double> values,
			Point start, Point end, Rectangle area, double min, double max, bool log)
		{
			if (gridlines == null || !gridlines.Visible || 0 == values.Count)
				return;

			using (Pen pen = new Pen(gridlines.Color, Math.Max(1, gridlines.Thickness)))
			{
				pen.DashStyle = gridlines.DashStyle;
				foreach (double value in values)
				{
					int c = Map(value, start, end, min, max, log);
					if (m_axis.IsHorizontal)
					{
						if (area.Left <= c && c <= area.Right)
							g.DrawLine(pen, c, area.Top, c, area.Bottom);
					}
					else if (area.Top <= c && c <= area.Bottom)
					{
						g.DrawLine(pen, area.Left, c, area.Right, c);
					}
				}
			}
		}

		/// <summary>
		/// Labels start just past the tick: below an X axis, left of Y, right of Y2.
		/// </summary>
		private PointF LabelAnchor(Point p, int tickLength)
		{
			if (m_axis.IsHorizontal)
				return new PointF(p.X, p.Y + tickLength + 1);
			if (m_axis.IsSecondary)
				return new PointF(p.X + tickLength + 2, p.Y);
			return new PointF(p.X - tickLength - 2, p.Y);
		}

		/// <summary>
		/// Draws a base text with a raised, smaller exponent (for example 10 with 3 above it),
		/// aligned on the anchor like a tick label.
		/// </summary>
		private void DrawPower(Graphics g, string baseText, int exponent, PointF anchor)
		{
			Font font = m_axis.TickLabelFont;
			string exponentText = exponent.ToString(CultureInfo.CurrentUICulture);
			using (Font small = new Font(font.FontFamily, font.Size * 0.7f, font.Style, font.Unit))
			using (Brush brush = new SolidBrush(m_axis.TickLabelColor))
			using (StringFormat sf = new StringFormat(StringFormat.GenericTypographic))
			{
				SizeF baseSize = g.MeasureString(baseText, font, PointF.Empty, sf);
				SizeF expSize = g.MeasureString(exponentText, small, PointF.Empty, sf);
				float width = baseSize.Width + expSize.Width;

				float left = anchor.X;
				if (StringAlignment.Center == m_axis.TickLabelHorizontalAlignment) left -= width / 2;
				else if (StringAlignment.Far == m_axis.TickLabelHorizontalAlignment) left -= width;

				float top = anchor.Y;
				if (StringAlignment.Center == m_axis.TickLabelVerticalAlignment) top -= baseSize.Height / 2;
				else if (StringAlignment.Far == m_axis.TickLabelVerticalAlignment) top -= baseSize.Height;

				g.DrawString(baseText, font, brush, left, top, sf);
				g.DrawString(exponentText, small, brush, left + baseSize.Width, top - baseSize.Height / 3, sf);
			}
		}

		private string LabelText(double value, int exponent)
		{
			if (IsSeparateExponent)
				return m_axis.ExponentTickString(value, exponent, "0.###");
			return m_axis.TickString(value);
		}

		private SizeF Measure(Graphics g, string text)
		{
			Font font = m_axis.TickLabelFont;
			if (g != null)
				return g.MeasureString(text, font);
			return new SizeF(font.Size * text.Length * 0.6f, font.Height);
		}

		/// <summary>
		/// The power of ten of the larger end of the range, used by SeparateExponentFormat labels
		/// (0 for other formats).
		/// </summary>
		private int CommonExponent(double min, double max)
		{
			if (!IsSeparateExponent)
				return 0;
			double largest = Math.Max(Math.Abs(min), Math.Abs(max));
			if (!(0 < largest) || double.IsInfinity(largest))
				return 0;
			return (int)Math.Floor(Math.Log10(largest));
		}

		/// <summary>
		/// The same mapping as Axis.DataToCoordinate, but onto the given start and end points.
		/// </summary>
		private int Map(double value, Point start, Point end, double min, double max, bool log)
		{
			double t = log ?
				(Math.Log10(value) - Math.Log10(min)) / (Math.Log10(max) - Math.Log10(min)) :
				(value - min) / (max - min);
			if (m_axis.IsHorizontal)
				return (int)Math.Round(start.X + t * (end.X - start.X));
			return (int)Math.Round(start.Y - t * (start.Y - end.Y));
		}

		/// <summary>
		/// Multiples of interval inside [min, max], leaving out multiples of skip (the major
		/// ticks, when listing minor ones).
		/// </summary>
		private static List<double> LinearTicks(double min, double max, double interval, double skip)
		{
			List<double> list = new List<double>();
			if (!(0 < interval))
				return list;

			double low = Math.Min(min, max);
			double high = Math.Max(min, max);
			if ((high - low) / interval > MaxTicks)
				return list;

			double epsilon = interval * 1e-9;
			for (long k = (long)Math.Ceiling((low - epsilon) / interval); ; k++)
			{
				double value = k * interval;
				if (value > high + epsilon)
					break;
				if (0 < skip)
				{
					double ratio = value / skip;
					if (Math.Abs(ratio - Math.Round(ratio)) < 1e-6)
						continue;
				}
				list.Add(value);
			}
			return list;
		}

		/// <summary>
		/// Decades inside [min, max], or the 2..9 steps between them for the minor ticks.
		/// </summary>
		private static List<double> LogTicks(double min, double max, bool minor)
		{
			List<double> list = new List<double>();
			double low = Math.Min(min, max);
			double high = Math.Max(min, max);
			int first = (int)Math.Floor(Math.Log10(low));
			int last = (int)Math.Floor(Math.Log10(high));
			if (last - first > MaxTicks)
				return list;

			for (int k = first; k <= last; k++)
			{
				double decade = Math.Pow(10, k);
				for (int j = minor ? 2 : 1; j <= (minor ? 9 : 1); j++)
				{
					double value = j * decade;
					if (low * (1 - 1e-9) <= value && value <= high * (1 + 1e-9))
						list.Add(value);
				}
			}
			return list;
		}
	}
}
