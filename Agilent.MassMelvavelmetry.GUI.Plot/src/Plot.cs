using System;
using System.Drawing;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.GUI;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	#region Triangle, Rectangle, and XRange markers

	/// <summary>
	/// An upword pointing triangle marker.
	/// </summary>
	public class TriangleMarker : FillableMarker
	{
		/// <summary> Draws the triangle containing the X,Y point within its outline. </summary>
		/// <param name="plotPane">A plot pane instance.</param>
		/// <exception cref="ArgumentNullException">If plotPane is null.</exception>
		public override void Draw (PlotPane plotPane)
		{
			if ( plotPane == null )
			{
				throw new ArgumentNullException ( "plotPane" );
			}

			// Origin of center of rectangle in screen coord.
			int x = plotPane.DataToWindowX ( this.X );
			// Points of a secondary series are placed against the Y2 axis.
			int y =	plotPane.CurrentSeriesIsSecondaryY ?
				plotPane.DataToWindowY2 ( this.Y ) :
				plotPane.DataToWindowY ( this.Y );
			// The pane tests below pad by size, so a marker whose centre is just outside but whose
			// edge reaches inside is still drawn.
			int size = this.Size;

			// If marker is left of the pane, stop
			if ( x + size < plotPane.AreaLeft ) return;

			// If marker is right of the pane, stop
			if ( x - size > ( plotPane.AreaLeft + plotPane.AreaWidth ) ) return;

			// If marker is above the pane, stop
			if ( y + size < plotPane.AreaTop) return;

			// If marker is below the pane, stop
			if ( y - size > ( plotPane.AreaTop + plotPane.AreaHeight ) ) return;

			// Apex above the point and base below it, because window Y grows downward; the
			// triangle is 2*size wide and tall. For size 5 at (50, 40) the corners are (50,35),
			// (45,45) and (55,45).
			Point[] points = new Point[]
				{
					new Point(x, y-size),
					new Point(x-size, y+size),
					new Point(x+size, y+size)
				};

			// Fill triangle in marker color
			Color fill = this.Color;

			// A zero size or transparent fill skips filling. Color.Equals also compares the
			// color's name, so only Color.Transparent itself skips, not every color with zero
			// alpha.
			if ( !fill.Equals ( Color.Transparent ) && ( size > 0 ) )
				using ( Brush brush = new SolidBrush ( fill ) )
				{
					plotPane.Graphics.FillPolygon ( brush, points );
				}
				
			// Draw triangle outline
			if ( ! this.LineColor.Equals ( Color.Transparent ) )
			using ( Pen pen = new Pen ( this.LineColor, this.LineWidth ) )
			{
				// Unlike the rectangle marker, the outline is drawn even when size is zero.
				plotPane.Graphics.DrawPolygon ( pen, points );
			}
		}
	}

	/// <summary>
	/// A Rectangle marker.  Includes its outline, always.
	/// </summary>
	public class RectangleMarker : FillableMarker
	{
		/// <summary> Draws the rectangle containing the X,Y point within its outline. </summary>
		/// <param name="plotPane">A plot pane instance</param>
		/// <exception cref="ArgumentNullException">If plotPane is null.</exception>
		public override void Draw (PlotPane plotPane)
		{
			if ( plotPane == null )
			{
				throw new ArgumentNullException ("plotPane");
			}

			// Origin of center of rectangle in screen coord.
			int x = plotPane.DataToWindowX ( this.X );
			int y =	plotPane.CurrentSeriesIsSecondaryY ?
				plotPane.DataToWindowY2 ( this.Y ) :
				plotPane.DataToWindowY ( this.Y );
			int size = this.Size;

			// If marker is left of the pane, stop
			if ( x + size < plotPane.AreaLeft ) return;

			// If marker is right of the pane, stop
			if ( x - size > ( plotPane.AreaLeft + plotPane.AreaWidth ) ) return;

			// If marker is above the pane, stop
			if ( y + size < plotPane.AreaTop) return;

			// If marker is below the pane, stop
			if ( y - size > ( plotPane.AreaTop + plotPane.AreaHeight ) ) return;

			Color fill = this.Color;
			if ( !fill.Equals ( Color.Transparent ) && ( size > 0 ) )
				using ( Brush brush = new SolidBrush ( fill ) )
				{
					// Square of side 2*size centred on the point; size 4 at (20, 30) covers 16 to
					// 24 across and 26 to 34 down.
					plotPane.Graphics.FillRectangle (
						brush, x - size, y - size, size * 2, size * 2 );
				}
			
			// Draw rectangle outline
			if ( !LineColor.Equals ( Color.Transparent ) && ( size > 0 ) )
				using ( Pen pen = new Pen ( this.LineColor, this.LineWidth ) )
				{
					plotPane.Graphics.DrawRectangle (
						pen, x - size, y - size, size * 2, size * 2);
				}
		}
	}

	/// <summary>
	/// A vertical range delineation marker with boundary lines that does <b>not</b> obscure the plot data.
	/// The boundary lines can be obscured by plot data (since they are drawn before drawing plot data).
	/// </summary>
	public class XRangeMarker : FillableMarker
	{
		private double m_width;

		/// <summary> The width of the range. </summary>
		/// <value>The range width.</value>
		public double Width
		{
			get
			{
				return this.m_width;
			}
			set
			{
				this.m_width = value;
			}
		}

		/// <summary> Draws the vertical range delineation. </summary>
		/// <param name="plotPane">A plot pane instance</param>
		/// <exception cref="ArgumentNullException">If plotPane is null.</exception>
		public override void Draw (
			PlotPane plotPane )
		{
			if ( plotPane == null )
			{
				throw new ArgumentNullException ("plotPane");
			}

			int left = plotPane.DataToWindowX ( this.X );
			// Width is in data units, so the right edge goes through the same X transform as the
			// left.
			int right = plotPane.DataToWindowX ( this.X + this.m_width );

			// If marker is left of pane, stop
			if ( right < plotPane.AreaLeft )
				return;

			// If marker is right of pane, stop
			if ( left > ( plotPane.AreaLeft + plotPane.AreaWidth ) )
				return;

			// Draw background rectangle
			int height  = plotPane.Pane.PlotArea.Bounds.Height;
			// Only the horizontal extent was tested; the band always starts at AreaTop and spans
			// the plot area's full height.
			Rectangle rect = new Rectangle (
				left, (int) plotPane.AreaTop, right - left, height);
			Color fill = this.Color;
			if ( !fill.Equals ( Color.Transparent ) )
				using ( Brush brush = new SolidBrush ( fill ) )
				{
					plotPane.Graphics.FillRectangle ( brush, rect );
				}
			
			// Draw left bracket
			if ( !LineColor.Equals ( Color.Transparent ) )
				using ( Pen pen = new Pen ( this.LineColor, this.LineWidth ) )
				{
					// Both boundary lines share one pen and depend only on the line color; the
					// fill is decided separately.
					plotPane.Graphics.DrawLine (
						pen, left, (int) plotPane.AreaTop,
						left, (int) (plotPane.AreaTop + height) );
				
					// Right bracket
					plotPane.Graphics.DrawLine (
						pen, right, (int) plotPane.AreaTop,
						right, (int) (plotPane.AreaTop + height) );
				}
		}
	}
	#endregion

	/// <summary>
	/// A marker that delineates the baseline regions of a peak, optionally drawing range boxes,
	/// tick marks at the start and end points, and the traced data within the regions in bold.
	/// </summary>
	public class PeakBaseRegionsMarker : Marker
	{
		private IPlotData m_plotData;

		private int m_series;

		private bool m_displayBoxes;

		private bool m_boldTrace;

		private double? m_base1Start;

		private double? m_base1End;

		private double? m_base2Start;

		private double? m_base2End;

		private double m_baselineOffset;

		private double m_baselineStandardDiviation;

		private bool m_traceDirty;

		private int m_traceStart1;

		private int m_traceEnd1;

		private int m_traceStart2;

		private int m_traceEnd2;

		private float m_boldTraceWidth = 2;

		private bool m_displayTickMarks;

		private double m_startX;

		private double m_startY;

		private double m_endX;

		private double m_endY;

		private Color m_tickMarkColor = Color.Empty;

		/// <summary> The plot data.</summary>
		/// <value> The plot data.</value>
		public IPlotData PlotData
		{
			get
			{
				return this.m_plotData;
			}
			set
			{
				this.m_plotData = value;
				// Marks the cached trace indices stale; they are rebuilt on the next bold draw.
				this.m_traceDirty = true;
			}
		}

		/// <summary> The series. </summary>
		/// <value> The series.</value>
		public int Series
		{
			get
			{
				return this.m_series;
			}
			set
			{
				this.m_series = value;
				this.m_traceDirty = true;
			}
		}

		/// <summary> The Base 1 start. </summary>
		/// <value> The Base 1 start.</value>
		public double? Base1Start
		{
			get
			{
				return this.m_base1Start;
			}
			set
			{
				this.m_base1Start = value;
				this.m_traceDirty = true;
			}
		}

		/// <summary> The Base 1 end. </summary>
		/// <value> The Base 1 end.</value>
		public double? Base1End
		{
			get
			{
				return this.m_base1End;
			}
			set
			{
				this.m_base1End = value;
				this.m_traceDirty = true;
			}
		}

		/// <summary> The Base 2 start. </summary>
		/// <value> The Base 2 start.</value>
		public double? Base2Start
		{
			get
			{
				return this.m_base2Start;
			}
			set
			{
				this.m_base2Start = value;
				this.m_traceDirty = true;
			}
		}

		/// <summary> The Base 2 end. </summary>
		/// <value> The Base 2 end.</value>
		public double? Base2End
		{
			get
			{
				return this.m_base2End;
			}
			set
			{
				this.m_base2End = value;
				this.m_traceDirty = true;
			}
		}

		/// <summary>
		/// The offset of the baseline (the mean of all the points in the baseline).
		/// </summary>
		public double BaselineOffset
		{
			get
			{
				return this.m_baselineOffset;
			}
			set
			{
				this.m_baselineOffset = value;
			}
		}

		/// <summary>
		/// The Standard Diviation of the baseline (the standard deviation of all the points in the baseline).
		/// </summary>
		public double BaselineStandardDiviation
		{
			get
			{
				return this.m_baselineStandardDiviation;
			}
			set
			{
				this.m_baselineStandardDiviation = value;
			}
		}

		/// <summary> Whether the range boxes should be displayed. </summary>
		/// <value> A Boolean indicating if the range boxes should be displayed.</value>
		public bool DisplayBoxes
		{
			get
			{
				return this.m_displayBoxes;
			}
			set
			{
				this.m_displayBoxes = value;
			}
		}

		/// <summary> Whether the data within the range should be displayed in a heavier weight. </summary>
		/// <value> A Boolean indicating if the data within the range should be displayed bolder.</value>
		public bool BoldTrace
		{
			get
			{
				return this.m_boldTrace;
			}
			set
			{
				this.m_boldTrace = value;
			}
		}

		/// <summary> The Trace width when the trace is bolded. </summary>
		/// <value> The Trace width when the trace is bolded.</value>
		public float BoldTraceWidth
		{
			get
			{
				return this.m_boldTraceWidth;
			}
			set
			{
				this.m_boldTraceWidth = value;
			}
		}

		/// <summary> A value indicating whether tick marks under delineation point should be display.</summary>
		/// <value> A value indicating whether tick marks under delineation point should be display.</value>
		public bool DisplayTickMarks
		{
			get
			{
				return this.m_displayTickMarks;
			}
			set
			{
				this.m_displayTickMarks = value;
			}
		}

		/// <summary> The start X value. </summary>
		/// <value> The start X value.</value>
		public double StartX
		{
			get
			{
				return this.m_startX;
			}
			set
			{
				this.m_startX = value;
			}
		}

		/// <summary> The start Y value. </summary>
		/// <value> The start Y value.</value>
		public double StartY
		{
			get
			{
				return this.m_startY;
			}
			set
			{
				this.m_startY = value;
			}
		}

		/// <summary> The end X value. </summary>
		/// <value> The end X value.</value>
		public double EndX
		{
			get
			{
				return this.m_endX;
			}
			set
			{
				this.m_endX = value;
			}
		}

		/// <summary> The end Y value. </summary>
		/// <value> The end Y value.</value>
		public double EndY
		{
			get
			{
				return this.m_endY;
			}
			set
			{
				this.m_endY = value;
			}
		}
		/// <summary> The minimum X value.</summary>
		/// <value> The minimum X to be plotted.</value>
		public override double MinX
		{
			get
			{
				double xmin = base.MinX;

				// With boxes shown, Base1Start replaces the base minimum outright rather than
				// being compared with it.
				if ( this.m_displayBoxes
					&& this.m_base1Start != null )
					xmin = (double)this.m_base1Start;

				// Tick marks only widen the range: StartX is taken only when it lies left of the
				// current minimum.
				if ( this.m_displayTickMarks
					&& ( this.m_startX < xmin ) )
					xmin = this.m_startX;

				return xmin;
			}
		}

		/// <summary> The maximum X value.</summary>
		/// <value> The maximum X to be plotted.</value>
		public override double MaxX
		{
			get
			{
				double xmax = base.MaxX;

				// Mirrors MinX: Base2End replaces the base maximum, and EndX only widens it.
				if ( m_displayBoxes
					&& m_base2End != null )
					xmax = (double)m_base2End;

				if ( m_displayTickMarks
					&& ( m_endX > xmax ) )
					xmax = m_endX;

				return xmax;
			}
		}

		/// <summary> The tick mark color. </summary>
		/// <value> The tick mark color.</value>
		public Color TickMarkColor
		{
			get
			{
				return this.m_tickMarkColor;
			}
			set
			{
				this.m_tickMarkColor = value;
			}
		}

		/// <summary> Draws the specified plot pane.</summary>
		/// <param name="plotPane"> The plot pane.</param>
		public override void Draw (PlotPane plotPane)
		{
			// Boxes, tick marks and bold trace are drawn in this order, each over the previous.
			if ( this.m_displayBoxes )
			{
				this.DrawBoxes ( plotPane );
			}

			if ( this.m_displayTickMarks )
			{
				this.DrawTickMarks ( plotPane );
			}

			if ( this.m_boldTrace )
			{
				this.DrawBoldTrace ( plotPane );
			}
		}

		private void DrawTickMarks ( PlotPane plotPane )
		{
			Color tickColor = this.m_tickMarkColor;
			// An unset tick color falls back to the marker color.
			if ( tickColor == Color.Empty )
				tickColor = this.Color;

			using ( Pen pen = new Pen ( tickColor ) )
			{
				int x =	plotPane.DataToWindowX ( this.m_startX );
				int y = plotPane.CurrentSeriesIsSecondaryY
					? plotPane.DataToWindowY2 ( this.m_startY )
					: plotPane.DataToWindowY ( this.m_startY );

				// A six-pixel tick rising from the start point; window rows grow downward, so y -
				// 6 lies above the point.
				plotPane.Graphics.DrawLine ( pen, x, y, x, y - 6 );

				x =	plotPane.DataToWindowX ( this.m_endX );
				y = plotPane.CurrentSeriesIsSecondaryY
					? plotPane.DataToWindowY2 ( this.m_endY )
					: plotPane.DataToWindowY ( this.m_endY );

				plotPane.Graphics.DrawLine ( pen, x, y, x, y - 6 );
			}
		}

		private void DrawBoxes ( PlotPane plotPane )
		{
			using ( Pen pen = new Pen ( this.Color ) )
			{
				// The box spans the baseline offset plus and minus one standard deviation; with
				// offset 100 and deviation 5 it covers 95 to 105. Here top is the row of the lower
				// value.
				int top = plotPane.CurrentSeriesIsSecondaryY
					? plotPane.DataToWindowY2 ( this.m_baselineOffset - this.m_baselineStandardDiviation )
					: plotPane.DataToWindowY ( this.m_baselineOffset - this.m_baselineStandardDiviation );

				int bottom = plotPane.CurrentSeriesIsSecondaryY
					? plotPane.DataToWindowY2 ( this.m_baselineOffset + this.m_baselineStandardDiviation )
					: plotPane.DataToWindowY ( this.m_baselineOffset + this.m_baselineStandardDiviation );

				// A box is drawn only when both bounds are set and start is strictly less than
				// end; an empty or reversed region draws nothing.
				if ( ( this.m_base1Start != null )
					&& ( this.m_base1End != null )
					&& ( (double)this.m_base1Start < (double)m_base1End ) )
				{
					int left = plotPane.DataToWindowX ( (double)this.m_base1Start );

					int right = plotPane.DataToWindowX ( (double)this.m_base1End );

					// The rectangle starts at the row of offset plus deviation and is top - bottom
					// pixels tall; this is positive when larger Y values map to smaller window
					// rows.
					plotPane.Graphics.DrawRectangle ( pen, left, bottom, right - left, top - bottom );
				}

				if ( ( this.m_base2Start != null )
					&& ( this.m_base2End != null )
					&& ( (double)this.m_base2Start < (double)m_base2End ) )
				{
					int left = plotPane.DataToWindowX ( (double)this.m_base2Start );

					int right = plotPane.DataToWindowX ( (double)this.m_base2End );

					plotPane.Graphics.DrawRectangle ( pen, left, bottom, right - left, top - bottom );
				}
			}
		}

		/// <summary>
		/// Rebuilds the four cached trace indices only after PlotData, Series or a base bound has
		/// changed; BaselineOffset and the display settings leave the cache alone because they do
		/// not move the indices.
		/// </summary>
		private void CheckTraceDirty ()
		{
			if ( this.m_traceDirty )
			{
				// Every index starts at -1, meaning no region; it stays -1 when the data is null,
				// the series is out of range, the series has fewer than two points, or the
				// matching bound is null or not above zero.
				this.m_traceStart1 = -1;
				this.m_traceEnd1 = -1;
				this.m_traceStart2 = -1;
				this.m_traceEnd2 = -1;

				if ( ( this.m_plotData != null )
					&& ( 0 <= this.m_series )
					&& ( this.m_series < this.m_plotData.GetSeriesCount () ) )
				{
					int count = this.m_plotData.GetPointCount ( this.m_series );

					// At least two points are needed, since the bold trace joins each point to the
					// next one.
					if ( 1 < count )
					{
						if ( ( this.m_base1Start != null )
							&& ( 0.0 < (double)this.m_base1Start ) )
						{
							// Looks up the point index for the bound across the full range 0 to
							// count-1 of the series.
							this.m_traceStart1 = PlotRange.FindIndex (
								this.m_plotData, this.m_series, 0, count - 1, (double)m_base1Start );
						}

						if ( ( this.m_base1End != null )
							&& ( 0.0 < (double)this.m_base1End ) )
						{
							this.m_traceEnd1 = PlotRange.FindIndex (
								this.m_plotData, this.m_series, 0, count - 1, (double)m_base1End );
						}

						if ( ( this.m_base2Start != null )
							&& ( 0.0 < (double)this.m_base2Start ) )
						{
							this.m_traceStart2 = PlotRange.FindIndex (
								this.m_plotData, this.m_series, 0, count - 1, (double)m_base2Start );
						}

						if ( ( m_base2End != null )
							&& ( 0.0 < (double)m_base2End ) )
						{
							this.m_traceEnd2 = PlotRange.FindIndex (
								this.m_plotData, this.m_series, 0, count - 1, (double)m_base2End );
						}
					}
				}

				this.m_traceDirty = false;
			}
		}

		private void DrawBoldTrace ( PlotPane plotPane )
		{
			this.CheckTraceDirty ();

			// Both starts are checked before the pen is created, so nothing is allocated when
			// neither region was found.
			if ( ( 0 <= this.m_traceStart1 ) || ( 0 <= this.m_traceStart2 ) ) 
			{
				using ( Pen pen = new Pen ( this.Color, this.m_boldTraceWidth ) )
				{
					// Draw bold starting at base 1 plus 1, handling end points specially.
					if ( 0 <= this.m_traceStart1 )
					{
						// Draws the segments from index to index+1, so the last segment ends
						// exactly on m_traceEnd1; start 3 and end 6 give the segments 3-4, 4-5 and
						// 5-6. When the end index is -1 or not past the start, nothing is drawn.
						for ( int index = this.m_traceStart1; index <= ( this.m_traceEnd1 - 1 ); index++ )
						{
							double x;
							double y;
							this.m_plotData.GetPoint ( this.m_series, index, out x, out y );
							int left = plotPane.DataToWindowX ( x );
							int top = plotPane.CurrentSeriesIsSecondaryY
								? plotPane.DataToWindowY2 ( y )
								: plotPane.DataToWindowY ( y );

							this.m_plotData.GetPoint ( this.m_series, index + 1, out x, out y );
							int right = plotPane.DataToWindowX ( x );
							int bottom = plotPane.CurrentSeriesIsSecondaryY
								? plotPane.DataToWindowY2 ( y )
								: plotPane.DataToWindowY ( y );

							plotPane.Graphics.DrawLine ( pen, left, top, right, bottom );
						}
					}
					
					if ( 0 <= this.m_traceStart2 )
					{
						// Same segment walk for the second region, ending on m_traceEnd2.
						for ( int index = this.m_traceStart2; index <= ( this.m_traceEnd2 - 1 ); index++ )
						{
							double x;
							double y;
							this.m_plotData.GetPoint ( this.m_series, index, out x, out y );
							int left = plotPane.DataToWindowX ( x );
							int top = plotPane.CurrentSeriesIsSecondaryY
								? plotPane.DataToWindowY2 ( y )
								: plotPane.DataToWindowY ( y );

							this.m_plotData.GetPoint ( this.m_series, index + 1, out x, out y );
							int right = plotPane.DataToWindowX ( x );
							int bottom = plotPane.CurrentSeriesIsSecondaryY
								? plotPane.DataToWindowY2 ( y )
								: plotPane.DataToWindowY ( y );

							plotPane.Graphics.DrawLine ( pen, left, top, right, bottom );
						}
					}
				}
			}
		}
	}
}
