/*
 * Implements one axis of a linked axis collection, standing for a single column (horizontal) or
 * row (vertical) of the pane grid. It reads visibility, extent, orientation and title settings
 * through its collection and keeps its own line, tick and label styling. Each style setter stores
 * the value and calls Invalidate, which repaints the whole plot control. Range changes go to the
 * collection when LinkAll is set; otherwise they go through InternalMinValue/InternalMaxValue,
 * which copy the value into every linked pane axis of the same column or row. Draw records the
 * axis position and UpdateSize records its size, and HitTest and the coordinate conversions rely
 * on both.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	public class LinkedAxis : Axis
	{
		/// <summary>
		/// Owning collection; most properties read through it, so after Dispose clears it the axis
		/// can no longer be used.
		/// </summary>
		LinkedAxisCollection	m_collection;
		/// <summary>
		/// Grid column for a horizontal axis and grid row for a vertical one, as the pane loops
		/// below index it.
		/// </summary>
		int						m_index;
		/// <summary>
		/// Transparent means unset, and the Color getter then falls back to the plot control's
		/// ForeColor.
		/// </summary>
		Color					m_color;
		int						m_lineThickness;
		DashStyle				m_dashStyle;
		bool					m_majorTickVisible = true;
		bool					m_minorTickVisible;
		bool					m_majorTickLabelVisible = true;
		bool					m_minorTickLabelVisible;
		Font					m_tickLabelFont;
		/// <summary>
		/// Transparent means unset here too, and TickLabelColor then falls back to the control's
		/// ForeColor.
		/// </summary>
		Color					m_tickLabelColor = Color.Transparent;
		StringAlignment			m_tickLabelHorizontalAlignment = StringAlignment.Center;
		StringAlignment			m_tickLabelVerticalAlignment = StringAlignment.Center;
		string					m_tickLabelFormat;
		double	                m_minValue;
		/// <summary>
		/// The range starts at 0 to 100 until a setter or AutoScale changes it.
		/// </summary>
		double	                m_maxValue = 100;
		/// <summary>
		/// X and Y come from Draw and Width and Height from UpdateSize, so the rectangle is only
		/// complete once both have run.
		/// </summary>
		Rectangle				m_bounds;
		LinkedAxisTitle			m_title;
		bool					m_logScale;

		internal LinkedAxis(LinkedAxisCollection collection, int index)
		{
			m_color = Color.Transparent;
			m_dashStyle = DashStyle.Solid;

			m_collection = collection;
			m_index = index;
			m_title = new LinkedAxisTitle(this);

			bool isHorizontal = m_collection.IsHorizontal;
			bool isSecondary = m_collection.IsSecondary;

			// Horizontal labels default to fixed point with two decimals and vertical ones to
			// exponent form, e.g. 1234.5 shows as 1234.50 or 1.23E+003.
			m_tickLabelFormat = isHorizontal ? "F2" : "E2";
			if (isHorizontal)
			{
				m_tickLabelHorizontalAlignment = StringAlignment.Center;
				m_tickLabelVerticalAlignment = StringAlignment.Near;
				return;
			}

			// vertical axis
			m_tickLabelVerticalAlignment = StringAlignment.Center;
			if (isSecondary)
			{
				m_tickLabelHorizontalAlignment = StringAlignment.Near;
				return;
			}
			m_tickLabelHorizontalAlignment = StringAlignment.Far;
		}

		/// <summary>
		/// Only references are dropped; the tick label font object itself is not disposed here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_collection = null;
				m_tickLabelFont = null;
			}

			base.Dispose (disposing);
		}

		public override bool IsHorizontal
		{
			get 
			{ 
				return m_collection.IsHorizontal;
			}
		}

		/// <summary>
		/// Visibility is stored on the collection, so every axis of that collection reads the same
		/// value.
		/// </summary>
		public override bool Visible
		{
			get 
			{ 
				return m_collection.Visible;
			}
			set
			{ 
				m_collection.Visible = value;
			}
		}

		public override Color Color
		{
			get 
			{ 
				if (!m_color.Equals(Color.Transparent))
				{
					return m_color;
				}

				return m_collection.PlotControl.ForeColor;
			}
			set
			{ 
				m_color = value;
				Invalidate();
			}
		}

		public override int LineThickness
		{
			get 
			{ 
				return m_lineThickness;
			}
			set
			{ 
				m_lineThickness = value;
				Invalidate();
			}
		}

		public override DashStyle DashStyle
		{
			get 
			{ 
				return m_dashStyle;
			}
			set
			{ 
				m_dashStyle = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Extent is stored on the collection, so one axis changing it changes it for all.
		/// </summary>
		public override int Extent
		{ 
			get
			{ 
				return m_collection.Extent;
			}
			set
			{ 
				m_collection.Extent = value;
			}
		}

		internal override int OuterExtent
		{
			get 
			{ 
				return m_collection.OuterExtent;
			}
		}

		public override TitleBase Title
		{
			get 
			{ 
				return m_title;
			}
		}

		public override bool MajorTickVisible
		{
			get 
			{ 
				return m_majorTickVisible;
			}
			set
			{ 
				m_majorTickVisible = value;
				Invalidate();
			}
		}

		public override bool MinorTickVisible
		{
			get 
			{ 
				return m_minorTickVisible;
			}
			set
			{ 
				m_minorTickVisible = value;
				Invalidate();
			}
		}

		public override bool MajorTickLabelVisible
		{
			get 
			{ 
				return m_majorTickLabelVisible;
			}
			set
			{ 
				m_majorTickLabelVisible = value;
				Invalidate();
			}
		}

		public override bool MinorTickLabelVisible
		{
			get 
			{ 
				return m_minorTickLabelVisible;
			}
			set
			{ 
				m_minorTickLabelVisible = value;
				Invalidate();
			}
		}

		public override Font TickLabelFont
		{
			get 
			{ 
				// An unset font falls back to the plot control's Font.
				if (m_tickLabelFont != null)
				{
					return m_tickLabelFont;
				}
				return m_collection.PlotControl.Font;
			}
			set
			{ 
				m_tickLabelFont = value;
				Invalidate();
			}
		}

		public override string TickLabelFormat
		{
			get 
			{ 
				return m_tickLabelFormat;
			}
			set
			{ 
				m_tickLabelFormat = value;
				Invalidate();
			}
		}

		public override Color TickLabelColor
		{ 
			get
			{
				if (!m_tickLabelColor.Equals(Color.Transparent))
				{
					return m_tickLabelColor;
				}
				return m_collection.PlotControl.ForeColor;
			}
			set
			{ 
				m_tickLabelColor = value;
				Invalidate();
			}
		}

		public override StringAlignment TickLabelHorizontalAlignment
		{
			get
			{ 
				return m_tickLabelHorizontalAlignment;
			}
			set
			{ 
				m_tickLabelHorizontalAlignment = value;
				Invalidate();
			}
		}

		public override StringAlignment TickLabelVerticalAlignment
		{
			get
			{ 
				return m_tickLabelVerticalAlignment;
			}
			set
			{ 
				m_tickLabelVerticalAlignment = value;
				Invalidate();
			}
		}

		public int Index
		{
			get	{ return m_index; }
		}

		public override double MinValue
		{
			get	
			{ 
				return m_minValue;
			}
			set 
			{
				// With LinkAll the collection applies the value; otherwise only this axis and the
				// linked panes of its column or row change.
				if (m_collection.LinkAll)
				{
					m_collection.SetMinValue(value);
					return;
				}

				this.InternalMinValue = value;
			}
		}

		public override double MaxValue
		{
			get 
			{ 
				return m_maxValue;
			}
			set
			{
				if (m_collection.LinkAll)
				{
					m_collection.SetMaxValue(value);
					return;
				}
				this.InternalMaxValue = value;
			}
		}

		public override bool IsLogScale
		{
			get 
			{ 
				return m_logScale;
			}
			set 
			{
				// Repaints only when the value actually changes.
				if (m_logScale != value)
				{
					m_logScale = value;
					Invalidate();
				}
			}
		}

		public override PlotControl PlotControl
		{
			get 
			{ 
				return m_collection.PlotControl;
			}
		}

		public override PlotRange PreferredRangeLimit
		{
			get
			{ 
				return m_collection.GetPreferredRangeLimit(m_index);
			}
		}

		public override bool IsSecondary
		{
			get 
			{ 
				return m_collection.IsSecondary;
			}
		}

		/// <summary>
		/// Converts along the axis direction only, e.g. with m_bounds.Left 40 a horizontal control
		/// x of 100 becomes pane x 60; PaneCoordinateToControlCoordinate adds the offset back.
		/// </summary>
		public override int ControlCoordinateToPaneCoordinate(int c)
		{
			if (this.IsHorizontal)
			{
				return c - m_bounds.Left;
			}

			return c - m_bounds.Top;
		}

		public override int PaneCoordinateToControlCoordinate(int c)
		{
			if (this.IsHorizontal)
			{
				return c + m_bounds.Left;
			}

			return c + m_bounds.Top;
		}

		public override void AutoScale()
		{
			this.ParentCollection.PlotControl.AutoScaleAxis(this);
		}

		public override Rectangle Bounds 
		{ 
			get 
			{ 
				return m_bounds;
			}
		}
		
		internal LinkedAxisCollection ParentCollection
		{
			get 
			{
				return m_collection;
			}
		}
		
		/// <summary>
		/// Stores the value, then writes it into AxisX of every linked pane in column m_index
		/// (horizontal) or AxisY of every linked pane in row m_index (vertical); empty cells and
		/// unlinked panes keep their own range.
		/// </summary>
		internal double InternalMinValue
		{
			get
			{ 
				return m_minValue;
			}
			set
			{
				m_minValue = value;

				// Sync overlapping linked axes
				PaneCollection panes = m_collection.PlotControl.Panes;

				if (this.IsHorizontal)
				{

					int rows = panes.RowCount;
					for (int ii = 0; ii < rows; ii++)
					{
						Pane pane = panes[ii, m_index];
						if (pane != null && pane.Linked)
						{
							pane.AxisX.InternalMinValue = value;
						}
					}
				}
				else // vertical
				{
					int cols = panes.ColumnCount;
					for (int ii = 0; ii < cols; ii++)
					{
						Pane pane = panes[m_index, ii];
						if (pane != null && pane.Linked)
						{
							pane.AxisY.InternalMinValue = value;
						}
					}
				}

				// One repaint after the loop covers this axis and all the synced pane axes.
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Mirrors InternalMinValue for the upper end of the range.
		/// </summary>
		internal double InternalMaxValue
		{
			get
			{ 
				return m_maxValue;
			}
			set
			{
				m_maxValue = value;

				// Sync overlapping linked axes
				PaneCollection panes = m_collection.PlotControl.Panes;

				if (this.IsHorizontal)
				{
					int rows = panes.RowCount;
					for (int ii = 0; ii < rows; ii++)
					{
						Pane pane = panes[ii, m_index];
						if (pane != null && pane.Linked)
						{
							pane.AxisX.InternalMaxValue = value;
						}
					}
				}
				else // vertical
				{
					int cols = panes.ColumnCount;
					for (int ii = 0; ii < cols; ii++)
					{
						Pane pane = panes[m_index, ii];
						if (pane != null && pane.Linked)
						{
							pane.AxisY.InternalMaxValue = value;
						}
					}
				}

				this.Invalidate();
			}
		}

		/// <summary>
		/// Repaints the whole plot control rather than only the axis area.
		/// </summary>
		internal override void Invalidate()
		{
			m_collection.PlotControl.Invalidate();
		}

		/// <summary>
		/// Finds the span common to all pane axes in this column or row: the largest inner left and
		/// smallest inner right of their X axes, or the largest inner top and smallest inner bottom
		/// of their Y or Y2 axes. For example, inner lefts 10 and 14 with rights 200 and 190 give
		/// left 14 and width 176. Empty cells are skipped, and the result is offset by bounds.
		/// </summary>
		internal override Rectangle CalcInnerBounds(Rectangle bounds)
		{
			PlotControl pc = m_collection.PlotControl;
			PaneCollection panes = pc.Panes;

			if (this.IsHorizontal)
			{
				int rows = panes.RowCount;

				int left = 0;
				int right = bounds.Right;
				for (int ii = 0; ii < rows; ii++)
				{
					Pane pane = panes[ii, this.m_index];
					if (pane == null)
					{
						continue;
					}

					Axis axis = pane.AxisX;

					Rectangle r = axis.CalcInnerBounds(axis.Bounds);

					if (r.Left > left)
					{
						left = r.Left;
					}

					if (r.Right < right)
					{
						right = r.Right;
					}

				}

				return new Rectangle(bounds.Left + left,
					bounds.Top,
					right - left,
					bounds.Height);
			}

			int columns = panes.ColumnCount;

			int bottom = bounds.Height;
			int top = 0;
			for (int ii = 0; ii < columns; ii++)
			{
				Pane pane = panes[m_index, ii];
				if (pane == null)
				{
					continue;
				}

				Axis axis = 
					this.IsSecondary ? pane.AxisY2 : pane.AxisY;

				Rectangle r = axis.CalcInnerBounds(axis.Bounds);

				if (bottom > r.Bottom)
				{
					bottom = r.Bottom;
				}

				if (top < r.Top)
				{
					top = r.Top;
				}
			}

			return new Rectangle(bounds.Left,
				bounds.Top + top,
				bounds.Width,
				bottom - top);
		}

		public override double CoordinateToData(int c)
		{
			return base.CoordinateToData(c);
		}

		/// <summary>
		/// A call from this axis's own DrawAxis uses it directly; any other caller gets intervals
		/// from a temporary DrawAxis built on this axis, so the result depends on this axis and not
		/// on the caller's.
		/// </summary>
		internal override void GetIntervals(Graphics g, DrawAxis drawAxis, 
			out double majorInterval, out double minorInterval)
		{
			if (object.ReferenceEquals(drawAxis.Axis, this))
			{
				drawAxis.DetermineTickIntervals(g, 
					out majorInterval, out minorInterval);
                return;
			}

			DrawAxis horizAxis = new DrawAxis(this);

			horizAxis.DetermineTickIntervals(g, 
				out majorInterval, out minorInterval);
			horizAxis.Dispose();
		}

		/// <summary>
		/// Only the size is set here; Draw sets the position.
		/// </summary>
		internal void UpdateSize(int width, int height)
		{
			m_bounds.Width = width;
			m_bounds.Height = height;
		}

		internal void Draw(Graphics g, Rectangle rect)
		{
			// This is important because other code calls this method to determine
			// the bounds of this axis
			m_bounds.X = rect.X;
			m_bounds.Y = rect.Y;

			// width or height can be negative
			if (0 >= rect.Width || 0 >= rect.Height)
			{
				return;
			}

			int extent;

			if (null != m_title)
			{
				if (this.IsHorizontal)
				{
					// The tick area takes the top Extent pixels and the title gets the rest,
					// clamped at zero; e.g. height 50 with Extent 30 leaves a 20-pixel title
					// strip.
					extent = rect.Height - this.Extent;
					extent = (0 > extent) ? 0 : extent;

					m_title.Draw(g, new Rectangle(
						rect.Left, 
						rect.Top + this.Extent, 
						rect.Width, extent), rect);
				}
				else
				{
					// The secondary title takes the rightmost TitleExtent pixels; the primary
					// title takes everything left of the Extent-wide tick area.
					if (this.IsSecondary)
					{
						m_title.Draw(g, new Rectangle(
							rect.Right - m_collection.TitleExtent, 
							rect.Top,
							m_collection.TitleExtent, rect.Height), rect);
					}
					else
					{
						m_title.Draw(g, new Rectangle(rect.Left, rect.Top,
							rect.Width - this.Extent, rect.Height), rect);
					}
				}
			}

			Rectangle tickLabelClipRect = rect;
			// On a vertical axis, add a buffer to avoid clipping labels
			// on the highest precision scaling.
			if (!this.IsHorizontal)
			{
				tickLabelClipRect.Height += 
					m_collection.PlotControl.Font.Height;
				tickLabelClipRect.Width += 1;
			}

			// DRAW TICK MARKS AND TICK LABELS
			DrawAxis drawYAxis = new DrawAxis(this);

			drawYAxis.Draw(g, rect, tickLabelClipRect, Rectangle.Empty);
				
			drawYAxis.Dispose();
		}

		/// <summary>
		/// Uses m_bounds from the last Draw, with inclusive edges, so a point exactly at Top +
		/// Extent matches the axis before the title. Horizontal hits report Column = m_index and
		/// Row = -1, and vertical hits report Row = m_index and Column = -1. On the secondary axis
		/// only the leftmost Extent pixels are tested, and no title hit is reported.
		/// </summary>
		internal HitTestInfo HitTest(Point point)
		{
			if (this.IsHorizontal)
			{
				// need to check %age of area on whether it is a title or axis
				if (m_bounds.Left <= point.X
					&& point.X <= m_bounds.Right)
				{
					if (m_bounds.Top <= point.Y
						&& point.Y <= m_bounds.Top + this.Extent)
					{

						HitTestInfo hInfo = new HitTestInfo();

						hInfo.Type = HitTestType.LinkedXAxis;
						hInfo.Column = m_index;
						hInfo.Row = -1;

						return hInfo;
					}
					else if (m_bounds.Top + this.Extent <= point.Y
						&& point.Y <= m_bounds.Bottom)
					{

						HitTestInfo hInfo = new HitTestInfo();

						hInfo.Type = HitTestType.LinkedXAxisTitle;
						hInfo.Column = m_index;
						hInfo.Row = -1;

						return hInfo;
					}
				}
				// A point outside the axis span returns null.
				return null;

			}

			if (m_bounds.Top <= point.Y
				&& point.Y <= m_bounds.Bottom)
			{
				if (this.IsSecondary)
				{
					// between the left of rect and extent includes the tick labels
					if (m_bounds.Left <= point.X
						&& point.X <= m_bounds.Left + Extent)
					{

						HitTestInfo hInfo = new HitTestInfo();

						hInfo.Type = HitTestType.LinkedY2Axis;
						hInfo.Row = m_index;
						hInfo.Column = -1;

						return hInfo;
					}
				}
				else
				{
					// between the right of rect and extent includes the tick labels
					if (m_bounds.Right - this.Extent <= point.X
						&& point.X <= m_bounds.Right)
					{

						HitTestInfo hInfo = new HitTestInfo();

						hInfo.Type = HitTestType.LinkedYAxis;
						hInfo.Row = m_index;
						hInfo.Column = -1;

						return hInfo;
					}
					else if (m_bounds.Left <= point.X
						&& point.X <= m_bounds.Right - this.Extent)
					{

						HitTestInfo hInfo = new HitTestInfo();

						hInfo.Type = HitTestType.LinkedYAxisTitle;
						hInfo.Row = m_index;
						hInfo.Column = -1;

						return hInfo;
					}
				}
			}

			return null;
		}
	}
}
