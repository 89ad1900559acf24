/*
 * Places a filled triangle at a data value along an axis. Each setter compares the new value with
 * the stored one and calls the owning axis's Invalidate only when it differs, so assigning the
 * same value again causes no repaint. Draw skips values outside the axis range and transparent
 * markers, then maps the value to a coordinate and fills the triangle.
 */
using System;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    /// <summary>
    /// The class contains properties and methods of Axis Markers
    /// </summary>
    public class AxisMarker
    {
        #region Private Data members
        private Axis m_axis;
        private double m_value;
        private bool m_visible;
        private AxisMarkerType m_type;
        private Color m_color;
        /// <summary>
        /// Serves as both the triangle's height and its base width. Each base corner is offset by
        /// m_size / 2 using integer division, so a size of 9 gives offsets of 4 and a base 8 wide.
        /// </summary>
        private int m_size = 8;
        #endregion

        /// <summary>
        /// This axis is the one invalidated by the setters, while Draw measures against the axis
        /// passed to it.
        /// </summary>
        internal AxisMarker(Axis axis)
        {
            m_axis = axis;
        }

        #region Public properties and methods
        /// <summary>
        /// Makes the Axis Marker visible from within the plot pane.
        /// </summary>
        public bool Visible
        {
            set
            {
                if (m_visible != value)
                {
                    m_visible = value;
                    m_axis.Invalidate();
                }
            }
            get
            {
                return m_visible;
            }
        }

        /// <summary>
        /// Controls the type of Axis Marker.
        /// </summary>
        public AxisMarkerType Type
        {
            set
            {
                if (m_type != value)
                {
                    m_type = value;
                    m_axis.Invalidate();
                }
            }
            get
            {
                return m_type;
            }
        }

        /// <summary>
        /// The value at which the marker is apppied on the associated axis.
        /// </summary>
        public double Value
        {
            set
            {
                if (m_value != value)
                {
                    m_value = value;
                    m_axis.Invalidate();
                }
            }
            get
            {
                return m_value;
            }
        }

        /// <summary>
        /// The color used to display the marker.
        /// </summary>
        public Color Color
        {
            set
            {
                if (!m_color.Equals(value))
                {
                    m_color = value;
                    m_axis.Invalidate();
                }
            }
            get
            {
                return m_color;
            }
        }

        /// <summary>
        /// The size of the marker.
        /// </summary>
        public int Size
        {
            set
            {
                if (m_size != value)
                {
                    m_size = value;
                    m_axis.Invalidate();
                }
            }
            get
            {
                return m_size;
            }
        }
        #endregion

        #region drawing
        internal void Draw(Graphics g, Axis axis)
        {
            // The range check is inclusive, so a value equal to MinValue or MaxValue is still
            // drawn.
            if (m_value < axis.MinValue || m_value > axis.MaxValue)
                return;

            // No need to draw invisible things
            if (m_color.Equals(System.Drawing.Color.Transparent))
                return;

            // The tip's position across the axis comes from the start point of the axis's inner
            // bounds, and its position along the axis comes from DataToCoordinate.
            Rectangle rect = axis.Bounds;
            Rectangle innerRect = axis.CalcInnerBounds(rect);
            Point startPoint = axis.GetStartPoint(innerRect);

            int c = axis.DataToCoordinate(m_value);

            using (Brush brush = new SolidBrush(m_color))
            {
                Point [] a = new Point[3];
                if (axis.IsHorizontal)
                {
                    // The tip sits on the start line and the base lies m_size below it; for c =
                    // 100, startPoint.Y = 50 and size 8, the points are (100,50), (96,58) and
                    // (104,58).
                    a[0].X = c;
                    a[0].Y = startPoint.Y;
                    a[1].X = c - m_size / 2;
                    a[1].Y = a[0].Y + m_size;
                    a[2].X = c + m_size / 2;
                    a[2].Y = a[1].Y;
                }
                else
                {
                    // On a vertical axis the base lies m_size to the left instead; for c = 100 and
                    // startPoint.X = 30 the points are (30,100), (22,96) and (22,104).
                    a[0].X = startPoint.X;
                    a[0].Y = c;
                    a[1].X = a[0].X - m_size;
                    a[1].Y = c - m_size / 2;
                    a[2].X = a[1].X;
                    a[2].Y = c + m_size / 2;
                }
                g.FillPolygon(brush, a);
            }
        }
        #endregion
    }
}
