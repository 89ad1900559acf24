/*
 * Defines markers placed on a PlotPane in data coordinates. Each Draw maps X and Y to window
 * pixels, using the secondary Y mapping when the pane's current series is on the secondary axis.
 * It skips markers outside the plot area, then paints with a new pen or brush that it disposes
 * afterwards. A Transparent colour means that part is not painted.
 */
using System;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	public abstract class Marker
	{
		private int			m_size;
		private Color		m_color;
		private double		m_x;    // X-coordinate in data coordinates
		private double		m_y;    // Y-coordinate in data coordinates

		//
		// Methods:
		//

		public abstract void Draw(PlotPane plotPane);

		protected Marker()
		{
			// Starting Transparent means Draw paints no fill or line until a colour is set.
			m_color = Color.Transparent;
		}

		//
		// Properties:
		//

		public int Size
		{
			get			{ return m_size; }
			set			{ m_size = value; }
		}

		public Color Color
		{
			get			{ return m_color; }
			set			{ m_color = value; }
		}

		/// <summary>
		/// A point marker spans no width, so both MinX and MaxX return X; subclasses can override
		/// them.
		/// </summary>
		public virtual double MinX
		{
			get			{ return m_x; }
		}
		
		public virtual double MaxX
		{
			get		{ return m_x; }
		}

		public double X
		{
			get			{ return m_x; }
			set			{ m_x = value; }
		}

		public double Y
		{
			get			{ return m_y; }
			set			{ m_y = value; }
		}
	}

	public class VerticalLineMarker : Marker
	{
		// The Y of the bottom end of the line; the top end is Y.
		private double	m_startY;

		public VerticalLineMarker()
		{
		}

		public double StartY
		{
			get			{ return m_startY; }
			set			{ m_startY = value; }
		}

		/// <summary>
		/// Only the x position is checked against the plot area, so the line's ends are not limited
		/// in y. Size is used as the pen width.
		/// </summary>
		public override void Draw(PlotPane plotPane)
		{
			if (plotPane == null)
			{
				throw new ArgumentNullException("plotPane");
			}

			int windowX = plotPane.DataToWindowX(X);
			int windowY1 = (plotPane.CurrentSeriesIsSecondaryY) 
				? plotPane.DataToWindowY2(m_startY)
				: plotPane.DataToWindowY(m_startY);

			int windowY2 = (plotPane.CurrentSeriesIsSecondaryY) 
				? plotPane.DataToWindowY2(this.Y)
				: plotPane.DataToWindowY(this.Y);

			if (windowX < plotPane.AreaLeft)
			{
				return;
			}

			if (windowX > plotPane.AreaLeft + plotPane.AreaWidth)
			{
				return;
			}

			if (Color.Equals(Color.Transparent))
			{
				return;
			}

			Pen pen = new Pen(this.Color, (float)this.Size);
			plotPane.Graphics.DrawLine(pen, windowX, windowY1, windowX, windowY2);
			pen.Dispose();
		}
	}

    public abstract class FillableMarker : Marker
    {
        private Color m_lineColor = Color.Transparent;
        private int m_lineWidth = 1;

        protected FillableMarker()
        {
        }

        public Color LineColor
        {
            get { return m_lineColor; }
            set { m_lineColor = value; }
        }

        public int LineWidth
        {
            get { return m_lineWidth; }
            set { m_lineWidth = value; }
        }
    }

	/// <summary>
	/// Size is the radius: at pixel (100, 50) with Size 4 the circle fills the 8x8 square from (96,
	/// 46). It is skipped only when that whole square lies past an edge of the plot area, so partly
	/// visible circles still draw.
	/// </summary>
	public class CircleMarker : FillableMarker
	{
		public override void Draw(PlotPane plotPane)
		{
			if (plotPane == null)
			{
				throw new ArgumentNullException("plotPane");
			}

			int windowX = plotPane.DataToWindowX(X);
			int windowY = (plotPane.CurrentSeriesIsSecondaryY) 
				? plotPane.DataToWindowY2(Y)
				: plotPane.DataToWindowY(Y);

			// Make sure the circle is within the plot area.
			if (windowX + this.Size < plotPane.AreaLeft)
			{
				return;
			}

			if (windowX - this.Size > plotPane.AreaLeft + plotPane.AreaWidth)
			{
				return;
			}

			if (windowY + this.Size < plotPane.AreaTop)
			{
				return;
			}

			if (windowY - this.Size > plotPane.AreaTop + plotPane.AreaHeight)
			{
				return;
			}

			int size = this.Size;

			Color color = this.Color;

			// The fill needs a non-transparent colour and a positive size, while the outline draws
			// whenever LineColor is set, even with size 0.
			if (!color.Equals(Color.Transparent) && 0 < size)
			{
				Brush brush = new SolidBrush(color);

				plotPane.Graphics.FillEllipse(brush, 
					windowX - size, windowY - size, size * 2, size * 2);
				
				brush.Dispose();
			}

			if (!this.LineColor.Equals(Color.Transparent))
			{
				Pen pen = new Pen(this.LineColor, (float)this.LineWidth);

				plotPane.Graphics.DrawEllipse(pen, 
					windowX - size, windowY - size, size * 2, size * 2);

				pen.Dispose();
			}
		}
	}
}
