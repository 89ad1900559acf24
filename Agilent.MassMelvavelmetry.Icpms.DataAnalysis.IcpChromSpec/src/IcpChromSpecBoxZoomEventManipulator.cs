using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.EventManipulating;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary> 
    /// Event manipulator to do the zoom feature of chrom spec old one.
    /// </summary> 
    internal class IcpChromSpecBoxZoomEventManipulator : PlotEventManipulatorBase
    {
        /// <summary>
        /// Contructor.
        /// </summary>
        /// <param name="eventContext">Event context.</param>
        /// <param name="pane">Plot pane.</param>
        public IcpChromSpecBoxZoomEventManipulator(EventContext eventContext, Pane pane)
            : base(eventContext)
        {
            m_pane = pane;
        }

        #region IDisposable Members

        /// <summary>  
        /// Release resource.
        /// </summary> 
        /// <param name="disposing">True to release both managed and unmanaged resources; 
        /// false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (null != m_cursor)
                    {
                        m_cursor.Dispose();
                        m_cursor = null;
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        /// <summary>  
        /// Mouse moving event handler.
        /// </summary> 
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        public override void OnMouseMove(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(sender, e);
            return;
        }

        /// <summary>  
        /// Gets current pane, maybe null.
        /// </summary> 
        protected Pane Pane
        {
            get { return m_pane; }
        }
        /// <summary>  
        /// Event handler for begin of mouse drag.
        /// </summary> 
        /// <param name="control">Plot control.</param>
        /// <param name="startPoint">Current mouse starting point.</param>
        public override void OnDragStart(PlotControl control, Point startPoint, System.Windows.Forms.MouseEventArgs e)
        {
            Dragging = true;

            // Setup rubber band with current mouse position.
            Rectangle area = m_pane.PlotArea.InnerBounds;
            // The rubber band is limited to the inner plot area converted to control coordinates.
            Point topLeft = m_pane.PanePointToControlPoint(new Point(area.Left, area.Top));
            Point bottomRight = m_pane.PanePointToControlPoint(new Point(area.Right, area.Bottom));
            // A positive bottom margin extends the band below the plot area so a drag can start or
            // end over the X axis region.
            if (0 < m_pane.PlotArea.BottomMargin)
            {
                bottomRight.Y += m_pane.PlotArea.BottomMargin;
            }

            RubberBand = new BoxRubberBand(startPoint,
                                           new Rectangle(topLeft.X, topLeft.Y,
                                                       bottomRight.X - topLeft.X,
                                                       bottomRight.Y - topLeft.Y));

        }

        /// <summary>  
        /// Event handler for end of mouse drag.
        /// </summary> 
        /// <param name="control">Plot control.</param>
        /// <param name="e">Event argument.</param>
        public override void OnDragEnd(PlotControl control, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnDragEnd(control, e);
            // The rubber band is read after the base call; if it is null or there is no pane, no
            // zoom happens but the manipulator is still popped.
            BoxRubberBand bold = (BoxRubberBand)RubberBand;
            if (bold != null && m_pane != null)
            {
                Point startPoint = m_pane.ControlPointToPanePoint(bold.StartPoint);
                double startX = m_pane.AxisX.CoordinateToData(startPoint.X);
                double startY = m_pane.AxisY.CoordinateToData(startPoint.Y);
                Point lastPoint = m_pane.ControlPointToPanePoint(bold.LastPoint);
                double lastX = m_pane.AxisX.CoordinateToData(lastPoint.X);
                double lastY = m_pane.AxisY.CoordinateToData(lastPoint.Y);

                double minX = Math.Min(startX, lastX);
                double maxX = Math.Max(startX, lastX);
                double minY = Math.Min(startY, lastY);
                double maxY = Math.Max(startY, lastY);
                // The view state is captured before any axis changes so that a single history
                // entry can undo both axes.
                ZoomInfo before = new ZoomInfo(m_pane.PlotControl);
                bool zoomed = false;
                // A drag with no width on an axis leaves that axis unchanged; a pure vertical line
                // zooms only Y.
                if (minX < maxX)
                {
                    // Selecting exactly the current range is not counted as a zoom and adds no
                    // history.
                    if (minX != m_pane.AxisX.MinValue
                        || maxX != m_pane.AxisX.MaxValue)
                    {
                        zoomed = true;

                        // zoom in range limite
                        if (maxX - minX < 0.001)
                        {
                            double middle = (minX + maxX) / 2;
                            minX = middle - 0.0005;
                            maxX = middle + 0.0005;
                        }

                        DoZoom(m_pane.AxisX, minX, maxX);
                    }
                }
                if (minY < maxY)
                {
                    if (minY != m_pane.AxisY.MinValue
                        || maxY != m_pane.AxisY.MaxValue)
                    {
                        // zoom in range limite
                        if (maxY - minY < 0.001)
                        {
                            double middle = (minY + maxY) / 2;
                            minY = middle - 0.0005;
                            maxY = middle + 0.0005;
                        }

                        zoomed = true;
                        DoZoom(m_pane.AxisY, minY, maxY);
                    }
                }

                if (zoomed)
                {
                    // History is pushed only when an axis changed; otherwise the snapshot is
                    // disposed to release it.
                    m_pane.PlotControl.ZoomHistory.Push(before);
                }
                else
                {
                    before.Dispose();
                }

            }
            // Pop ends this manipulator after one box zoom in every case.
            Pop();
        }

        /// <summary>  
        /// Zoom in the axis by given range.
        /// </summary> 
        /// <param name="axis">Axis to zoom in.</param>
        /// <param name="min">Start point of the given range.</param>
        /// <param name="max">End point of the given range.</param>
        protected virtual void DoZoom(Axis axis, double min, double max)
        {
            if (null == m_pane)
            {
                return;
            }

            // check for range limite
            if (axis.IsHorizontal)
            {
                // Clamping happens after the 0.001 widening, so a small range at a limit can end
                // up narrower than 0.001.
                PlotRange prang = m_pane.PlotControl.GetPreferredXRangeLimit(m_pane.Row, m_pane.Column);
                if (min < prang.Min)
                {
                    min = prang.Min;
                }
                if (max > prang.Max)
                {
                    max = prang.Max;
                }
            }
            else
            {
                PlotRange prang = m_pane.PlotControl.GetPreferredYRangeLimit(m_pane.Row, m_pane.Column);
                if (min < prang.Min)
                {
                    min = prang.Min;
                }
                if (max > prang.Max)
                {
                    max = prang.Max;
                }
            }

            // MinValue is set before MaxValue; the axis is assumed to accept that order for the
            // clamped values.
            axis.MinValue = (double)min;
            axis.MaxValue = (double)max;
        }

        /// <summary>  
        /// Sets current cursor.
        /// </summary> 
        /// <param name="control">Plot control.</param>
        /// <param name="hitTestInfo">Hit test information.</param>
        protected override void SetControlCursor(PlotControl control, HitTestInfo hitTestInfo)
        {
            if (null == m_cursor)
            {
                using (System.IO.MemoryStream stream = 
                    new System.IO.MemoryStream(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.ZOOM))
                {
                    // The cursor is built once from the embedded resource and released in Dispose.
                    m_cursor = new Cursor(stream);
                }
            }
            control.Cursor = m_cursor;
        }

        #region members
        // pane for zoom
        private Pane m_pane;

        // zoom cursor
        private Cursor m_cursor;

        #endregion
    }
}
