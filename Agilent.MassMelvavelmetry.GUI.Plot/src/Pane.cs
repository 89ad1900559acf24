/*
 * Represents one pane of a plot control: it owns a title, X and Y axes, a Y2 axis created on first
 * use, and a plot area, and it lays them out from its own size. UpdateSize computes each part's
 * rectangle relative to the pane in a fixed order. The X and Y2 axes read the plot area's bounds,
 * so the plot area must be laid out first. For linked panes, UpdateLinkedSize then resizes the
 * plot area and axes from the control's shared linked axes. Paint and DrawTo shift those relative
 * rectangles by the pane's position and draw the background, title, axes, data and border.
 * Property setters store their value and repaint only the pane's area on the owning control.
 */
using System;
using System.Drawing ;

using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.GUI.Plot.Events;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	public sealed class Pane : IDisposable
	{

		/// <summary>
		/// The owning control. It supplies invalidation, selection, border colours and linked-axis
		/// collections, and Dispose sets it to null.
		/// </summary>
		private PlotControl m_plotControl;

		/// <summary>
		/// Row and column stay -1 until SetIndices gives the pane its place in the grid. Dispose
		/// sets them back to -1.
		/// </summary>
		private int m_row = -1;
		private int m_column = -1;

		private Color m_backColor = SystemColors.Window;

		/// <summary>
		/// Top-left corner in control coordinates. Paint and _DrawTo overwrite it on every draw, so
		/// it holds the last drawing position.
		/// </summary>
		private Point m_location ;

		/// <summary>
		/// Every layout method moves parts in by this width on the left and top, and by this width
		/// plus one pixel on the right and bottom.
		/// </summary>
		private int m_borderWidth = 1;

		private PaneTitle m_title ;

		private PaneAxis m_axisX ;
		private PaneAxis m_axisY ;
		/// <summary>
		/// Only the AxisY2 getter creates this axis. Layout, hit testing and drawing check it for
		/// null, so a pane that never read AxisY2 reserves no space for it.
		/// </summary>
		private PaneAxis m_axisY2; // lazy

		private PlotArea m_plotArea ;

		private IPlotData m_plotData;
		private IPeakData m_peakData;
		private IMarkerData m_markerData;

		private PeakLabels m_peakLabels;

		private bool m_drawMarkers = false;
		private bool m_drawPeakMarkers  = false;

		private bool m_fillPeaks  = false;
		private bool m_linked  = false;

		private bool m_selected = false;

		/// <summary>
		/// Only UpdateSize changes this size. The starting 10x10 is replaced at the first layout.
		/// </summary>
		private Size m_size;

		/// <summary>
		/// Creates the title, axes and plot area before any size is set. The Y2 axis and peak
		/// labels are left null until first read.
		/// </summary>
		internal Pane(PlotControl plotControl)
		{
            
			m_plotControl = plotControl;

			m_location = new Point();

			m_title = new PaneTitle(this);

			m_axisX = new PaneAxis(this, AxisType.X);
			m_axisY = new PaneAxis(this, AxisType.Y);

			m_plotArea = new PlotArea(this);

			m_size = new Size(10,10);

			// showing x and y axes by default
			m_axisX.Visible = true;
			m_axisY.Visible = true;
            
		}

		~Pane()
		{
			// Does nothing in practice, because all the work in Dispose(bool) sits under the
			// disposing branch.
			Dispose(false);
		}

		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes the axes and drops every reference. The Y2 axis is disposed only if it was ever
		/// created.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposing) 
			{
				m_plotControl = null;

				m_title = null;

				if (m_axisX != null)
				{
					m_axisX.Dispose();
					m_axisX = null;
				}
				if (m_axisY != null)
				{
					m_axisY.Dispose();
					m_axisY = null;
				}
				if (m_axisY2 != null)
				{
					m_axisY2.Dispose();
					m_axisY2 = null;
				}

				m_plotArea = null;
    	
				m_plotData = null;
				m_peakData = null;
				m_markerData = null;
				m_peakLabels = null;

				m_row = -1;
				m_column = -1;

			}
		}

		public int Row
		{
			get
			{
				return m_row;
			}
		}

		public int Column
		{
			get
			{
				return m_column;
			}
		}

		/// <summary>
		/// Browsable(false) keeps the data sources out of the designer's property grid.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public IPlotData PlotData 
		{
			get
			{
				return m_plotData;
			}
			set
			{
				m_plotData = value;
				// Repaints only this pane's rectangle on the control, not the whole control.
				Invalidate();
			}
		}

		[System.ComponentModel.Browsable(false)]
		public IPeakData PeakData 
		{
			get
			{
				return m_peakData;
			}
			set
			{
				m_peakData = value;
				Invalidate();
			}
		}

		[System.ComponentModel.Browsable(false)]
		public IMarkerData MarkerData
		{
			get
			{
				return m_markerData;
			}
			set
			{
				m_markerData = value;
				Invalidate();
			}
		}

		[System.ComponentModel.Browsable(false)]
		public PlotControl PlotControl 
		{
			get
			{
				return m_plotControl;
			}
		}

		public Color BackColor 
		{
			get 
			{
				return m_backColor;
			}
			set
			{
				m_backColor = value;
				Invalidate();
			}
		}

		public PaneTitle Title 
		{
			get 
			{
				return m_title;
			}
		}
		
		public PaneAxis AxisX
		{
			get 
			{
				return m_axisX;
			}
		}

		public PaneAxis AxisY
		{
			get 
			{
				return m_axisY;
			}
		}

		public PaneAxis AxisY2
		{
			get 
			{
				// The first read creates the axis, and from then on every layout pass includes it.
				// Merely reading this property therefore takes part in layout.
				if (m_axisY2 == null)
					m_axisY2 = new PaneAxis(this, AxisType.Y2); 

				return m_axisY2;
			}
		}
		
		public PlotArea PlotArea 
		{
			get 
			{
				return m_plotArea;
			}
		}

		public Point Location
		{
			get 
			{
				return m_location;
			}
		}

		public int Width
		{
			get
			{
				return m_size.Width;
			}
		}

		public int Height
		{
			get
			{
				return m_size.Height;
			}
		}

		/// <summary>
		/// Built from the last drawing position and the current size. Invalidate uses it to choose
		/// the area to repaint.
		/// </summary>
		public Rectangle Bounds
		{
            
			get 
			{
				return new Rectangle(m_location, m_size);
			}
		}

		[System.ComponentModel.DefaultValue(false)]
		public bool DrawPeakMarkers
		{
			get 
			{
				return m_drawPeakMarkers;
			}
			set
			{
				m_drawPeakMarkers = value;
				Invalidate();
			}
		}

		[System.ComponentModel.DefaultValue(false)]
		public bool FillPeaks
		{
			get 
			{
				return m_fillPeaks;
			}
			set
			{
				m_fillPeaks = value;
				Invalidate();
			}
		}

		public PeakLabels PeakLabels 
		{
			get
			{
				// Created on first read. InternalGetPeakLabels returns the field without creating
				// it, so internal callers can get null.
				if (m_peakLabels == null) 
					m_peakLabels = new PeakLabels(this);

				return m_peakLabels;
			}
		}

		[System.ComponentModel.DefaultValue(false)]
		public bool DrawMarkers
		{
			get 
			{
				return m_drawMarkers;
			}
			set
			{
				m_drawMarkers = value;
				Invalidate();
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		public bool Selected
		{
			get {
				return m_selected;
			}
			// The setter does not store the flag. It forwards to the control's SelectPane, and
			// m_selected changes only through InternalSelect.
			set
			{
				m_plotControl.SelectPane(this, value, true);
			}
		}
 
		[System.ComponentModel.DefaultValue(false)]
		public bool Linked
		{
			get 
			{
				return m_linked;
			}
			set 
			{
				m_linked = value;
				// Linking changes how the pane is divided, so the control recomputes pane sizes
				// before the repaint.
				m_plotControl.UpdatePaneSize();
				Invalidate();
			}
		}

		public int BorderWidth
		{
			get 
			{
				return m_borderWidth;
			}
			set 
			{
				m_borderWidth = value;
				// A border change alters the layout, so pane sizes are recomputed through the
				// control and the whole control is repainted, not only this pane.
				PlotControl.UpdatePaneSize();
				PlotControl.Invalidate();
			}
		}

		public void Invalidate()
		{
			Rectangle regionR = this.Bounds;
			m_plotControl.Invalidate(regionR);
		}

		/// <summary>
		/// Parts are tested in order: plot area, title, X axis, Y axis, then Y2 axis, and the first
		/// match wins. Hidden parts are skipped, and so is a Y2 axis that was never created. An
		/// axis title is reported only when the point is also inside that axis's bounds.
		/// </summary>
		public HitTestType HitTest(Point p)
		{
			Rectangle r;

			// NOTE:
			//	hit test the PlotArea
			//
			r = m_plotArea.Bounds;
			if (r.Contains(p)) 
			{
				return HitTestType.PlotArea;
			}

			// NOTE:
			//	hit test the Title
			//
			if (m_title.Visible)
			{
				r = m_title.Bounds;
				if (r.Contains(p))
				{
					return HitTestType.TopTitle;
				}
			}

			// NOTE:
			//	hit test the XAxis and XAxisTitle
			//
			if (m_axisX.Visible) 
			{
				r = m_axisX.Bounds;
				if (r.Contains(p))
				{
					// XAxis Title?
					if (m_axisX.Title.Visible)
					{
						r = m_axisX.Title.Bounds;
						if (r.Contains(p))
						{
							return HitTestType.XAxisTitle;
						}
					}

					return HitTestType.XAxis;
				}
			}

			// NOTE:
			//	hit test the YAxis and YAxisTitle
			//
			if (m_axisY.Visible)
			{
				r = m_axisY.Bounds;
				if (r.Contains(p))
				{
					// YAxis Title?
					if (m_axisY.Title.Visible)
					{
						r = m_axisY.Title.Bounds;
						if (r.Contains(p))
						{
							return HitTestType.YAxisTitle;
						}
					}
					
					return HitTestType.YAxis;
				}
			}

			// NOTE:
			//	hit test the Y2Axis and Y2AxisTitle
			//
			if (m_axisY2 != null && m_axisY2.Visible)
			{
				r = m_axisY2.Bounds;
				if (r.Contains(p))
				{
					if (m_axisY2.Title.Visible)
					{
						if (m_axisY2.Title.Bounds.Contains(p))
						{
							return HitTestType.Y2AxisTitle;
						}
					}

					return HitTestType.Y2Axis;
				}
			}
    

			return HitTestType.None;
		}

		/// <summary>
		/// Subtracts the pane's position. For example, with Location (100,50), control point
		/// (130,70) becomes (30,20). PanePointToControlPoint does the reverse.
		/// </summary>
		public Point ControlPointToPanePoint(Point p)
		{
			p.X -= m_location.X;
			p.Y -= m_location.Y;

			return p;
		}

		public Point PanePointToControlPoint(Point p)
		{
			p.X += m_location.X;
			p.Y += m_location.Y;

			return p;
		}

		/// <summary>
		/// Converts through the X and primary Y axes only. The Y2 axis is never used here.
		/// </summary>
		public Point DataToPoint(double x, double y)
		{
			return new Point(m_axisX.DataToCoordinate(x), m_axisY.DataToCoordinate(y));
		}

		public void PointToData(Point point, out double x, out double y)
		{
			x = m_axisX.CoordinateToData(point.X);
			y = m_axisY.CoordinateToData(point.Y);
		}

		public void Paint(
			Graphics g, 
			int left, 
			int top, 
			int width, 
			int height,
			Rectangle clipRectangle)
		{
			// The position is recorded before the visibility test, so Bounds and Invalidate stay
			// correct even when drawing is skipped.
			m_location.X = left;
			m_location.Y = top;

			// Skips drawing only when the pane lies wholly outside the clip. A pane that touches a
			// clip edge is still drawn. The layout used is the one from the last UpdateSize, not
			// one derived from width and height.
			if (left > clipRectangle.Right ||
				left + width < clipRectangle.Left ||
				top > clipRectangle.Bottom ||
				top + height < clipRectangle.Top )
			{
				return;
			} 

			Draw(g, left, top, width, height);
		
		}

		private void Draw(
			Graphics g, 
			int left, 
			int top, 
			int width, 
			int height
			)
		{
			Rectangle paneBounds = new Rectangle(left, top, width, height);
			// The area inside the border, handed to the axes as their clip. For example, left 0,
			// width 100 and border 1 give x 1 and width 97.
			Rectangle paneClipRectangle = new Rectangle(
				left + m_borderWidth,
				top + m_borderWidth,
				width - m_borderWidth * 2 - 1,
				height - m_borderWidth * 2 - 1
				);

			// background fill
			using (Brush backBrush = new SolidBrush(BackColor))
			{
				g.FillRectangle(backBrush, paneBounds);
			};

			Rectangle innerBounds;
			Rectangle outerBounds;

			innerBounds = m_plotArea.InnerBounds;
			innerBounds.Offset(left, top);
			outerBounds = innerBounds;
			// The plot area extended downward by its bottom margin. Each axis receives it as the
			// outer plot region.
			outerBounds.Height += m_plotArea.BottomMargin;

    
			// plot area background
			using (Brush plotAreaBackBrush = new SolidBrush(m_plotArea.BackColor))
			{
				g.FillRectangle(plotAreaBackBrush, innerBounds);
			}

			if (m_title.Visible)
			{
				innerBounds = m_title.Bounds;
				innerBounds.Offset(left, top);
				m_title.Draw(g, innerBounds, paneBounds);
			}


			innerBounds = m_axisX.Bounds;
			innerBounds.Offset(left, top);
			m_axisX.Draw(g, innerBounds, paneClipRectangle, outerBounds);

			innerBounds = m_axisY.Bounds;
			innerBounds.Offset(left, top);
			m_axisY.Draw(g, innerBounds, paneClipRectangle,  outerBounds);

			// NOTE:
			//	y2 axis is lazily-created
			if (m_axisY2 != null && m_axisY2.Visible)
			{
				innerBounds = m_axisY2.Bounds;
				innerBounds.Offset(left, top);
				m_axisY2.Draw(g, innerBounds, paneClipRectangle, outerBounds); 
			}

			innerBounds = m_plotArea.InnerBounds;
			innerBounds.Offset(left, top);
			// Data is drawn after the backgrounds and axes, so it paints over them where they
			// overlap.
			PlotPane pp = new PlotPane(this, g, innerBounds);
			pp.Draw();

			// plot area border
			Color borderColor = m_selected ? 
				m_plotControl.SelectedPaneBorderColor : 
				m_plotControl.PaneBorderColor;
			using (Pen borderPen = new Pen(borderColor, (float) m_borderWidth))
			{
				// A GDI+ pen is centred on the line by default, so the half-width offset keeps the
				// stroke inside the pane. For example, a border of 3 gives offset 1 and a
				// rectangle width of width-3.
				int offset = m_borderWidth/2;
				g.DrawRectangle(
					borderPen,
					left + offset,
					top + offset,
					width - m_borderWidth,
					height - m_borderWidth);
			}

			// Raised last, so handlers draw on top of everything the pane drew.
			m_plotControl.FireDrawPane(this, left, top, width, height, g);
		}

		public void DrawTo(Graphics g, int left, int top, int width, int height)
		{
			// Defaults: linked axes are drawn and the background is painted.
			DrawTo(g, left, top, width, height, false, true);
		}
		/// <summary>
		/// Draws at any position and size, then restores the screen layout. It re-runs UpdateSize
		/// with the saved size, then UpdateLinkedSize, then puts back the saved location.
		/// </summary>
		public void DrawTo(Graphics g, int left, int top, int width, int height, bool ignoreLinkedAxes, bool paintBackground)
		{
			Point savePoint = m_location;
			Size saveSize = m_size ;

			_DrawTo(g, left, top, width, height, ignoreLinkedAxes, paintBackground);

			UpdateSize(saveSize.Width, saveSize.Height);
			UpdateLinkedSize();

			m_location = savePoint;
		}

		private void _DrawTo(Graphics g, int left, int top, int width, int height, bool ignoreLinkedAxes, bool paintBackground)
		{
			UpdateSize(width, height);

			m_location.X = left;
			m_location.Y = top;

			int xx = left;
			int yy = top;
			int ww = width;
			int hh = height;


			// The control's background colour, not the pane's, fills the full rectangle. This
			// happens only when linked axes are honoured and paintBackground is true.
			if (!ignoreLinkedAxes) 
			{
				// NOTE:
				//	paint the background if necessary
				//
				if (paintBackground) 
				{
					using (Brush backBrush = new SolidBrush(PlotControl.BackColor))
					{
						g.FillRectangle(backBrush, left, top, width, height);
					}
				}
				
			}
            

			// adjust for linked or non-linked panes
			//
			if (!ignoreLinkedAxes && Linked)
			{
				LinkedAxisCollection axesX = m_plotControl.InternalLinkedAxesX;
				LinkedAxisCollection axesY = m_plotControl.InternalLinkedAxesY;
				LinkedAxisCollection axesY2 = m_plotControl.InternalLinkedAxesY2;

				if (axesX != null && axesX.Visible)
				{
					hh -= axesX.OuterExtent;
				} 

				// Y Axes
				//
				if (axesY != null && axesY.Visible)
				{
					xx += axesY.OuterExtent;
					ww -= axesY.OuterExtent;
				}
				if (axesY2 != null && axesY2.Visible) 
				{
					ww -= axesY2.OuterExtent;
				}
			} 

			// Lays the pane out again for the reduced size before the linked axes and contents are
			// drawn.
			UpdateSize(ww, hh);
			UpdateLinkedSize();

			// draw the linked axes
			if (!ignoreLinkedAxes && Linked)
			{
				LinkedAxisCollection axesX = m_plotControl.InternalLinkedAxesX;
				LinkedAxisCollection axesY = m_plotControl.InternalLinkedAxesY;
				LinkedAxisCollection axesY2 = m_plotControl.InternalLinkedAxesY2;

				if (axesY != null && axesY.Visible)
				{
					// Each Y axis belongs to the pane's row and fills the left strip at the
					// reduced height. The X axis belongs to its column and sits just below the
					// reduced area.
					LinkedAxis yAxis = axesY.GetLinkedAxis(Row);
					yAxis.Draw(g, new Rectangle(left, top, axesY.OuterExtent, hh) );
				}

				if (axesY2 != null && axesY2.Visible) 
				{
					LinkedAxis y2Axis = axesY2.GetLinkedAxis(Row);
					y2Axis.Draw(g, new Rectangle(xx + ww, top, axesY2.OuterExtent, hh) );
				}

				if (axesX != null && axesX.Visible)
				{
					LinkedAxis xAxis = axesX.GetLinkedAxis(Column);
					xAxis.Draw(g, new Rectangle(xx, top + hh, ww, axesX.OuterExtent) ); 
				}
			}

			// draw the pane and its contents
			Draw(g, xx, yy, ww, hh);
		}

		public void EnsureVisible()
		{
			// Asks the control to scroll this pane's row and column into view, using the indices
			// set by SetIndices.
			m_plotControl.EnsureRowVisible(m_row);
			m_plotControl.EnsureColumnVisible(m_column);
		}

		internal void SetIndices(int row, int column)
		{
			m_row = row;
			m_column = column;
		}

		internal void InternalSelect(bool selected)
		{
			// Acts only on a real change, so repeated calls with the same value fire no extra
			// selection events or repaints.
			if (m_selected != selected) 
			{
				m_selected = selected;
				m_plotControl.FirePaneSelectionChange(new PaneEventArgs(this));
				Invalidate();
			}
		}

		internal PeakLabels InternalGetPeakLabels()
		{
			return m_peakLabels ;
		}


		/// <summary>
		/// The body is empty, so calling it has no effect.
		/// </summary>
		[Obsolete("Obsolete. Please do not use.")]
		public void SetDirty()
		{
		}

		/// <summary>
		/// Only for linked panes. The plot area's horizontal extent comes from its column's linked
		/// X axis and its vertical extent from its row's linked Y axis. When a collection is
		/// missing or hidden, the same formulas as UpdatePlotAreaBounds apply.
		/// </summary>
		internal void UpdateLinkedSize()
		{
			if (! m_linked) 
			{
				return;
			}

			int xx, yy, ww, hh;

            LinkedAxisCollection linkedAxesX = m_plotControl.InternalLinkedAxesX;
			LinkedAxis xAxis;
			Rectangle r;
			if (linkedAxesX != null && linkedAxesX.Visible)
			{
				xAxis = linkedAxesX[m_column];
				r = xAxis.Bounds;
				// The origin is zeroed before CalcInnerBounds, so xx is measured from zero rather
				// than from the axis's position.
				r.X = 0;
				r = xAxis.CalcInnerBounds(r);
				xx = r.Left; // inner 
				ww = r.Width; // inner
			}
			else 
			{
				xx = m_borderWidth;
				if (m_axisY.Visible)
				{
					xx += m_axisY.OuterExtent;
					xx++;
				}

				ww = m_size.Width - m_borderWidth - xx - 1;
				if (m_axisY2 != null && m_axisY2.Visible)
				{
					ww -= m_axisY2.OuterExtent;
					ww--;
				}
				if (ww < 0) 
				{
					ww = 0;
				}
			}

            LinkedAxisCollection linkedAxesY = m_plotControl.InternalLinkedAxesY;
			LinkedAxis yAxis;
			if (linkedAxesY != null && linkedAxesY.Visible)
			{
				yAxis = linkedAxesY[m_row];
				r = yAxis.Bounds;
				r.Y = 0;
				r = yAxis.CalcInnerBounds(r);
				yy = r.Top; // inner
				hh = r.Height; // inner
			}
			else 
			{
				yy = m_borderWidth;
				if (m_title.Visible)
				{
					yy += m_title.OuterExtent;
					yy++;
				}

				hh = m_size.Height - m_borderWidth - yy - 1;
				if (m_axisX.Visible)
				{
					hh -= m_axisX.OuterExtent;
					hh--;
				}
				if (hh < 0) 
				{
					hh = 0;
				}
			}

			// After the plot area is placed, the X axis is stretched to match it horizontally and
			// the Y and Y2 axes vertically. Each axis keeps its other dimension.
			m_plotArea.UpdateBounds(xx, yy, ww, hh);
			
			r = m_axisX.Bounds;
			m_axisX.UpdateBounds(xx, r.Top, ww, r.Height);

			r = m_axisY.Bounds;
			m_axisY.UpdateBounds(r.Left, yy, r.Width, hh);

			if (m_axisY2 != null)
			{
				r = m_axisY2.Bounds;
				m_axisY2.UpdateBounds(r.Left, yy, r.Width, hh);
			}
		}

		/// <summary>
		/// The order matters: UpdateXAxisBounds and UpdateY2AxisBounds read the plot area bounds
		/// set by UpdatePlotAreaBounds.
		/// </summary>
		internal void UpdateSize(int width, int height)
		{
			m_size.Width = width;
			m_size.Height = height;

			UpdateTitleBounds();
			UpdateYAxisBounds();
			UpdatePlotAreaBounds();
			UpdateXAxisBounds();
			UpdateY2AxisBounds();
		}

		private void UpdateTitleBounds()
		{
			int xx = m_borderWidth;
			int yy = m_borderWidth;

			// For example, width 200, border 1 and no Y2 axis give ww = 200-1-1-1 = 197. A hidden
			// title gets zero height.
			int ww = m_size.Width - m_borderWidth - xx - 1;
			if (m_axisY2 != null && m_axisY2.Visible)
			{
				ww -= m_axisY2.OuterExtent;
				ww--;
			}
			if (ww < 0) 
			{
				ww = 0;
			}

			m_title.UpdateBounds(xx, yy, ww, m_title.Visible ? m_title.OuterExtent : 0);
		}

		private void UpdateYAxisBounds()
		{
			int xx = m_borderWidth;

			int yy = m_borderWidth;
			if (m_title.Visible)
			{
				yy += m_title.OuterExtent;
				yy++;
			}

			// For example, height 300, border 1, title 20 and X axis 30 give yy = 22 and hh =
			// 300-1-22-1-31 = 245, before the bottom margin is subtracted. A hidden axis gets zero
			// width.
			int hh = m_size.Height - m_borderWidth - yy - 1;
			if (m_axisX.Visible)
			{
				hh -= m_axisX.OuterExtent;
				hh--;
			}

			hh -= m_plotArea.BottomMargin;

			if (hh < 0) 
			{
				hh = 0;
			}

			m_axisY.UpdateBounds(xx, yy, m_axisY.Visible ?  m_axisY.OuterExtent : 0, hh);
		}

		private void UpdatePlotAreaBounds()
		{
			int xx = m_borderWidth;
			// Each visible neighbour uses its extent plus one separating pixel. Both sizes are
			// clamped at zero so small panes never produce negative rectangles.
			if (m_axisY.Visible)
			{
				xx += m_axisY.OuterExtent;
				xx++;
			}

			int yy = m_borderWidth;
			if (m_title.Visible)
			{
				yy += m_title.OuterExtent;
				yy++;
			}

			int ww = m_size.Width - m_borderWidth - xx - 1;
			if (m_axisY2 != null && m_axisY2.Visible)
			{
				ww -= m_axisY2.OuterExtent;
				ww--;
			}

			if (ww < 0) 
			{
				ww = 0;
			}

			int hh = m_size.Height - m_borderWidth - yy - 1;
			if (m_axisX.Visible)
			{
				hh -= m_axisX.OuterExtent;
				hh--;
			}
			if (hh < 0) 
			{
				hh = 0;
			}

			m_plotArea.UpdateBounds(xx, yy, ww, hh);
		}

		private void UpdateXAxisBounds()
		{
			int xx = m_borderWidth;
			if (m_axisY.Visible)
			{
				xx += m_axisY.OuterExtent;
				xx++;
			}

			// The axis is anchored to the bottom edge, but it moves down if the plot area reaches
			// lower. This is why it must run after the plot area layout.
			int yy = m_size.Height - m_borderWidth - m_axisX.OuterExtent - 1;
			if (m_plotArea.InnerBounds.Bottom > yy) 
			{
				yy = m_plotArea.InnerBounds.Bottom;
			}

			int ww = m_size.Width - m_borderWidth - xx - 1;
			if (m_axisY2 != null && m_axisY2.Visible)
			{
				ww -= m_axisY2.OuterExtent;
				ww--;
			}
			if (ww < 0) 
			{
				ww = 0;
			}

			m_axisX.UpdateBounds(xx, yy, ww, m_axisX.Visible ? m_axisX.OuterExtent : 0);
		}

		private void UpdateY2AxisBounds()
		{
			if (m_axisY2 != null)
			{
				// The axis is anchored to the right edge, but it moves right if the plot area
				// extends further. Its height follows the same rule as the Y axis, including the
				// bottom margin.
				int xx = m_size.Width - m_borderWidth - m_axisY2.OuterExtent - 1;
				if (m_plotArea.InnerBounds.Right > xx) 
				{
					xx = m_plotArea.InnerBounds.Right;
				}

				int yy = m_borderWidth;
				if (m_title.Visible)
				{
					yy += m_title.OuterExtent;
					yy++;
				}

				int hh = m_size.Height - m_borderWidth - yy - 1;
				if (m_axisX.Visible)
				{
					hh -= m_axisX.OuterExtent;
					hh--;
				}

				hh -= m_plotArea.BottomMargin;
	
				if (hh < 0) 
				{
					hh = 0;
				}

				m_axisY2.UpdateBounds(xx, yy, m_axisY2.Visible ? m_axisY2.OuterExtent : 0, hh);
			}
		}

	}

}
