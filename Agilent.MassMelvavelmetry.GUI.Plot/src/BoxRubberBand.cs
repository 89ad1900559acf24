/*
 * Tracks a rectangular drag from a fixed start point, clamping the start point and each moved-to
 * position into an optional region before passing the position to the base rubber band. Drawing
 * orders the start and end coordinates into top-left and bottom-right corners whatever way the
 * drag goes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.EventManipulating;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// Represents a rectangular rubber band, optionally confined to a region.
	/// </summary>
	public class BoxRubberBand :RubberBand
	{
        public BoxRubberBand( Point startPoint ) : this( startPoint, Rectangle.Empty )
        {
        }

		public BoxRubberBand( Point startPoint, Rectangle region )
			: base()
		{
            m_region = region;

            // An empty region means no confinement, so the start point is kept as given.
            if ( m_region.Equals( Rectangle.Empty ) )
            {
                m_startPoint = startPoint;
                return;
            }

            // Each coordinate is clamped into the region, Right and Bottom included; for region
            // (10,10,100,50) a start of (5,70) becomes (10,60).
            m_startPoint.X = Math.Max( startPoint.X, m_region.Left );
            m_startPoint.X = Math.Min( m_startPoint.X, m_region.Right );

            m_startPoint.Y = Math.Max( startPoint.Y, m_region.Top );
            m_startPoint.Y = Math.Min( m_startPoint.Y, m_region.Bottom );
        }

		public Point StartPoint
		{
			get{ return m_startPoint; }
		}

        public Rectangle Region
        {
            get{ return m_region; }
        }

        public override void MoveTo( Control ctrl, Point position )
        {
            // Clamped the same way as the start point, so the box stays inside the region.
            if ( !m_region.Equals( Rectangle.Empty ) )
            {
                position.X = Math.Max( position.X, m_region.Left );
                position.X = Math.Min( position.X, m_region.Right );

                position.Y = Math.Max( position.Y, m_region.Top );
                position.Y = Math.Min( position.Y, m_region.Bottom );
            }

            base.MoveTo( ctrl, position );
        }

		/// <summary>
		/// This method redraws all element of rubber band mark.
		/// </summary>
		/// <param name="ctrl">Control instance to with rubber band linked.</param>
		/// <param name="point">Location of selection box end point.</param>
		protected override void Draw( Control ctrl, Point point )
		{
			using ( Graphics g = ctrl.CreateGraphics() )
			{
                // Min and Max order the corners: start (50,40) and end (20,60) give (20,40) to
                // (50,60).
                GraphicsHelper.DrawRectangleInvert( g, 
                    Math.Min( m_startPoint.X, point.X ), Math.Min( m_startPoint.Y, point.Y ), 
                    Math.Max( m_startPoint.X, point.X ), Math.Max( m_startPoint.Y, point.Y ), 
                    Color.White );
			}
		}

		private Point		m_startPoint;

        private Rectangle   m_region;
	}
}
