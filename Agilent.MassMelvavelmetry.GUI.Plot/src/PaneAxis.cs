using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// The X, Y or secondary Y axis of one pane. Its bounds are in pane coordinates, so
	/// DataToCoordinate and CoordinateToData work in pane coordinates too. Extent is the whole
	/// band: tick marks and labels next to the plot area, the title on the far side.
	/// </summary>
	public class PaneAxis : Axis
	{
		private Pane m_pane;
		private AxisType m_type;
		private bool m_visible;
		private Color m_color = Color.Transparent;
		private int m_lineThickness;
		private DashStyle m_dashStyle = DashStyle.Solid;
		private int m_extent = -1;
		private bool m_majorTickVisible = true;
		private bool m_minorTickVisible;
		private bool m_majorTickLabelVisible = true;
		private bool m_minorTickLabelVisible;
		private Font m_tickLabelFont;
		private Color m_tickLabelColor = Color.Transparent;
		private StringAlignment m_tickLabelHorizontalAlignment;
		private StringAlignment m_tickLabelVerticalAlignment;
		private string m_tickLabelFormat;
		private double m_minValue;
		private double m_maxValue = 100;
		private bool m_logScale;
		private Rectangle m_bounds;
		private PaneAxisTitle m_title;
		private AxisGridlines m_majorGridlines;
		private AxisGridlines m_minorGridlines;

		internal PaneAxis(Pane pane, AxisType type)
		{
			m_pane = pane;
			m_type = type;
			m_title = new PaneAxisTitle(this);
			m_majorGridlines = new AxisGridlines(pane);
			m_minorGridlines = new AxisGridlines(pane);

			// Labels sit away from the plot area: below the X axis, left of Y and right of Y2.
			if (AxisType.X == type)
			{
				m_tickLabelFormat = "F2";
				m_tickLabelHorizontalAlignment = StringAlignment.Center;
				m_tickLabelVerticalAlignment = StringAlignment.Near;
			}
			else
			{
				m_tickLabelFormat = "E2";
				m_tickLabelVerticalAlignment = StringAlignment.Center;
				m_tickLabelHorizontalAlignment = AxisType.Y2 == type ? StringAlignment.Near : StringAlignment.Far;
				m_title.Orientation = TextOrientation.VerticalBottomUp;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_majorGridlines != null) m_majorGridlines.Dispose();
				if (m_minorGridlines != null) m_minorGridlines.Dispose();
				m_majorGridlines = null;
				m_minorGridlines = null;
				m_tickLabelFont = null;
			}
			base.Dispose(disposing);
		}

		public Pane Pane
		{
			get { return m_pane; }
		}

		public override bool IsHorizontal
		{
			get { return AxisType.X == m_type; }
		}

		public override bool IsSecondary
		{
			get { return AxisType.Y2 == m_type; }
		}

		public override bool Visible
		{
			get { return m_visible; }
			set { m_visible = value; Relayout(); }
		}

		/// <summary>
		/// Transparent means unset: the axis then uses the plot control's ForeColor.
		/// </summary>
		public override Color Color
		{
			get { return !m_color.Equals(Color.Transparent) ? m_color : PlotControl.ForeColor; }
			set { m_color = value; Invalidate(); }
		}

		public override int LineThickness
		{
			get { return m_lineThickness; }
			set { m_lineThickness = value; Invalidate(); }
		}

		public override DashStyle DashStyle
		{
			get { return m_dashStyle; }
			set { m_dashStyle = value; Invalidate(); }
		}

		/// <summary>
		/// Until set, two label heights plus 8 pixels for the X axis and 66 pixels for Y axes.
		/// </summary>
		public override int Extent
		{
			get
			{
				if (0 <= m_extent) return m_extent;
				return IsHorizontal ? TickLabelFont.Height * 2 + 8 : 66;
			}
			set { m_extent = value; Relayout(); }
		}

		internal override int OuterExtent
		{
			get { return Extent; }
		}

		public override TitleBase Title
		{
			get { return m_title; }
		}

		public Gridlines MajorGridlines
		{
			get { return m_majorGridlines; }
		}

		public Gridlines MinorGridlines
		{
			get { return m_minorGridlines; }
		}

		public override bool MajorTickVisible
		{
			get { return m_majorTickVisible; }
			set { m_majorTickVisible = value; Invalidate(); }
		}

		public override bool MinorTickVisible
		{
			get { return m_minorTickVisible; }
			set { m_minorTickVisible = value; Invalidate(); }
		}

		public override bool MajorTickLabelVisible
		{
			get { return m_majorTickLabelVisible; }
			set { m_majorTickLabelVisible = value; Invalidate(); }
		}

		public override bool MinorTickLabelVisible
		{
			get { return m_minorTickLabelVisible; }
			set { m_minorTickLabelVisible = value; Invalidate(); }
		}

		/// <summary>
		/// A null font means the plot control's font.
		/// </summary>
		public override Font TickLabelFont
		{
			get { return m_tickLabelFont != null ? m_tickLabelFont : PlotControl.Font; }
			set { m_tickLabelFont = value; Invalidate(); }
		}

		public override Color TickLabelColor
		{
			get { return !m_tickLabelColor.Equals(Color.Transparent) ? m_tickLabelColor : PlotControl.ForeColor; }
			set { m_tickLabelColor = value; Invalidate(); }
		}

		public override StringAlignment TickLabelHorizontalAlignment
		{
			get { return m_tickLabelHorizontalAlignment; }
			set { m_tickLabelHorizontalAlignment = value; Invalidate(); }
		}

		public override StringAlignment TickLabelVerticalAlignment
		{
			get { return m_tickLabelVerticalAlignment; }
			set { m_tickLabelVerticalAlignment = value; Invalidate(); }
		}

		public override string TickLabelFormat
		{
			get { return m_tickLabelFormat; }
			set { m_tickLabelFormat = value; Invalidate(); }
		}

		/// <summary>
		/// On a linked pane the value goes to the linked axis of the pane's column (X) or row
		/// (Y), which passes it on to every linked pane there, this one included.
		/// </summary>
		public override double MinValue
		{
			get { return m_minValue; }
			set
			{
				LinkedAxis linked = GetLinkedAxis();
				if (linked != null)
					linked.MinValue = value;
				else
					InternalMinValue = value;
			}
		}

		public override double MaxValue
		{
			get { return m_maxValue; }
			set
			{
				LinkedAxis linked = GetLinkedAxis();
				if (linked != null)
					linked.MaxValue = value;
				else
					InternalMaxValue = value;
			}
		}

		internal double InternalMinValue
		{
			get { return m_minValue; }
			set { m_minValue = value; Invalidate(); }
		}

		internal double InternalMaxValue
		{
			get { return m_maxValue; }
			set { m_maxValue = value; Invalidate(); }
		}

		public override bool IsLogScale
		{
			get { return m_logScale; }
			set
			{
				if (m_logScale != value)
				{
					m_logScale = value;
					Invalidate();
				}
			}
		}

		public override Rectangle Bounds
		{
			get { return m_bounds; }
		}

		public override PlotRange PreferredRangeLimit
		{
			get
			{
				return IsHorizontal ?
					PlotControl.GetPreferredXRangeLimit(m_pane.Row, m_pane.Column) :
					PlotControl.GetPreferredYRangeLimit(m_pane.Row, m_pane.Column);
			}
		}

		public override PlotControl PlotControl
		{
			get { return m_pane.PlotControl; }
		}

		public override void AutoScale()
		{
			PlotControl.AutoScaleAxis(this);
		}

		/// <summary>
		/// Converts a control coordinate to an offset along this axis from its left (X) or top
		/// (Y) edge.
		/// </summary>
		public override int ControlCoordinateToPaneCoordinate(int c)
		{
			if (IsHorizontal)
				return c - m_pane.Location.X - m_bounds.Left;
			return c - m_pane.Location.Y - m_bounds.Top;
		}

		public override int PaneCoordinateToControlCoordinate(int c)
		{
			if (IsHorizontal)
				return c + m_pane.Location.X + m_bounds.Left;
			return c + m_pane.Location.Y + m_bounds.Top;
		}

		internal override void Invalidate()
		{
			if (m_pane.PlotControl != null)
				m_pane.Invalidate();
		}

		internal override Rectangle CalcInnerBounds(Rectangle bounds)
		{
			return bounds;
		}

		/// <summary>
		/// A linked pane takes the tick spacing of its linked axis, so its grid lines meet the
		/// shared ticks.
		/// </summary>
		internal override void GetIntervals(Graphics g, DrawAxis drawAxis, out double majorInterval, out double minorInterval)
		{
			LinkedAxis linked = GetLinkedAxis();
			if (linked != null)
			{
				linked.GetIntervals(g, drawAxis, out majorInterval, out minorInterval);
				return;
			}

			if (object.ReferenceEquals(drawAxis.Axis, this))
			{
				drawAxis.DetermineTickIntervals(g, out majorInterval, out minorInterval);
				return;
			}

			using (DrawAxis own = new DrawAxis(this))
			{
				own.DetermineTickIntervals(g, out majorInterval, out minorInterval);
			}
		}

		internal void UpdateBounds(int left, int top, int width, int height)
		{
			m_bounds = new Rectangle(left, top, width, height);
		}

		/// <summary>
		/// Draws the title, then the line, ticks, labels and grid lines. bounds is this axis'
		/// rectangle in control coordinates; outerBounds is the plot area the grid lines cross.
		/// </summary>
		internal void Draw(Graphics g, Rectangle bounds, Rectangle clipRect, Rectangle outerBounds)
		{
			if (!m_visible || 0 >= bounds.Width || 0 >= bounds.Height)
				return;

			Rectangle titleBounds = m_title.Bounds;
			titleBounds.Offset(bounds.X - m_bounds.X, bounds.Y - m_bounds.Y);
			m_title.Draw(g, titleBounds, clipRect);

			using (DrawAxis drawAxis = new DrawAxis(this))
			{
				drawAxis.Draw(g, bounds, clipRect, outerBounds);
			}
		}

		/// <summary>
		/// The linked axis this axis follows, or null when the pane is not linked or the linked
		/// axes of that direction are not shown. Y2 follows none.
		/// </summary>
		private LinkedAxis GetLinkedAxis()
		{
			PlotControl control = m_pane.PlotControl;
			if (control == null || !m_pane.Linked)
				return null;

			LinkedAxisCollection axes;
			int index;
			if (AxisType.X == m_type)
			{
				axes = control.InternalLinkedAxesX;
				index = m_pane.Column;
			}
			else if (AxisType.Y == m_type)
			{
				axes = control.InternalLinkedAxesY;
				index = m_pane.Row;
			}
			else
			{
				return null;
			}

			if (axes == null || !axes.Visible || index < 0 || index >= axes.Count)
				return null;
			return axes[index];
		}

		private void Relayout()
		{
			PlotControl control = m_pane.PlotControl;
			if (control == null) return;
			control.UpdatePaneSize();
			control.Invalidate();
		}

		/// <summary>
		/// The title band on the far side of the axis: along the bottom of the X axis, the left
		/// of Y and the right of Y2. It takes one font height when it has text to show.
		/// </summary>
		private class PaneAxisTitle : TitleBase
		{
			private PaneAxis m_axis;
			private bool m_visible = true;
			private Font m_font;
			private Color m_color = SystemColors.WindowText;
			private string m_text;
			private StringAlignment m_alignment = StringAlignment.Center;
			private StringAlignment m_lineAlignment = StringAlignment.Center;
			private StringTrimming m_trimming = StringTrimming.EllipsisCharacter;
			private TextOrientation m_orientation;

			internal PaneAxisTitle(PaneAxis axis)
			{
				m_axis = axis;
			}

			public override bool Visible
			{
				get { return m_visible; }
				set { m_visible = value; m_axis.Invalidate(); }
			}

			public override Font Font
			{
				get { return m_font != null ? m_font : m_axis.PlotControl.Font; }
				set { m_font = value; m_axis.Invalidate(); }
			}

			public override Color Color
			{
				get { return m_color; }
				set { m_color = value; m_axis.Invalidate(); }
			}

			public override string Text
			{
				get { return m_text; }
				set { m_text = value; m_axis.Invalidate(); }
			}

			public override StringAlignment Alignment
			{
				get { return m_alignment; }
				set { m_alignment = value; m_axis.Invalidate(); }
			}

			public override StringAlignment LineAlignment
			{
				get { return m_lineAlignment; }
				set { m_lineAlignment = value; m_axis.Invalidate(); }
			}

			public override StringTrimming Trimming
			{
				get { return m_trimming; }
				set { m_trimming = value; m_axis.Invalidate(); }
			}

			public override TextOrientation Orientation
			{
				get { return m_orientation; }
				set { m_orientation = value; m_axis.Invalidate(); }
			}

			/// <summary>
			/// In pane coordinates, like the axis bounds; empty when there is nothing to show.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					if (!m_visible || string.IsNullOrEmpty(m_text))
						return Rectangle.Empty;

					Rectangle b = m_axis.Bounds;
					int band = Math.Min(Font.Height + 2, m_axis.IsHorizontal ? b.Height : b.Width);
					if (m_axis.IsHorizontal)
						return new Rectangle(b.Left, b.Bottom - band, b.Width, band);
					if (m_axis.IsSecondary)
						return new Rectangle(b.Right - band, b.Top, band, b.Height);
					return new Rectangle(b.Left, b.Top, band, b.Height);
				}
			}
		}
	}
}
