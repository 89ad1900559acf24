using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.GUI.Plot;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The manual integration rubber band class
    /// </summary>
    internal class ChromatoManualIntegrationRubberBand : RubberBand
    {
        /// <summary>
        /// Snap mode is fixed for the lifetime of the band; when true, the drag point is replaced
        /// by the nearest plotted point before the guide is built.
        /// </summary>
        bool m_followPeakShape;
        IManualIntegration m_manualIntegration;
        Pane m_pane;
        Point m_startPoint;
        private Cursor m_cursor;
        private bool m_valid = false;
        private Keys m_modifierKeys;
        private ManualIntegrationEventManipulator m_manualIntegrationEventManipulator;

        /// <summary>
        /// Initialize an instance of ChromatoManualIntegrationRubberBand class
        /// </summary>
        /// <param name="manualIntegration">The manual integration parameter</param>
        /// <param name="pane">The pane that rubber band is created at</param>
        /// <param name="startPoint">The start point of the rubber band in control coordinate</param>
        /// <param name="defaultCursor">The cursor shown while the rubber band is valid</param>
        /// <param name="followPeakShape">Whether the rubber band snaps to the nearest plotted point</param>
        public ChromatoManualIntegrationRubberBand(IManualIntegration manualIntegration, Pane pane, Point startPoint, Cursor defaultCursor, bool followPeakShape, ManualIntegrationEventManipulator miem)
        {
            m_followPeakShape = followPeakShape;

            m_manualIntegration = manualIntegration;
            m_pane = pane;
            m_startPoint = startPoint;
            m_cursor = defaultCursor;
            m_manualIntegrationEventManipulator = miem;
        }

        /// <summary>
        /// Move the RubberBand to the specified control
        /// </summary>
        /// <param name="ctrl">The specified control</param>
        /// <param name="position">The target position</param>
        public override void MoveTo(Control ctrl, Point position)
        {
            if (ctrl == null)
            {
                throw new ArgumentNullException("ctrl");
            }
            // Redraw only when the pointer moved or the modifier keys changed since the last draw,
            // so holding still does not flicker the inverted line.
            if (!position.Equals(LastPoint) || m_modifierKeys != Control.ModifierKeys)
            {
                m_valid = true;
                // Erase must run before Draw: the guide is drawn by inverting pixels, so the old
                // line has to be inverted back before a new one goes down.
                Erase();
                Draw(ctrl, position);
                m_lastPoint = position;
                m_control = ctrl;
                // Draw sets m_valid to false when the axes are missing or no guide points exist,
                // which shows the No cursor instead of the default.
                ctrl.Cursor = (m_valid) ? m_cursor : Cursors.No;
            }
        }

        /// <summary>
        /// Draw the RubberBand's line to the specified control
        /// </summary>
        /// <param name="ctrl">The control to draw on</param>
        /// <param name="point">The current point in control coordinate</param>
        protected override void Draw(Control ctrl, Point point)
        {
            if (m_pane.AxisX == null || m_pane.AxisY == null)
            {
                m_valid = false;
                return;
            }
            // Modifier keys are read only on the first draw, before any control is stored, so the
            // Ctrl state from the press holds for the whole drag.
            if (Control == null)
                m_modifierKeys = Control.ModifierKeys;
            Point[] points;
            if (!m_followPeakShape)
            {
                points = m_manualIntegration.GetRubberBandPoints(m_pane, m_startPoint, point, m_modifierKeys);
            }
            else
            {
                // follow peak shape
                Point paneP = m_pane.ControlPointToPanePoint(point);
                double X, Y;
                // Convert control to pane to data coordinates so the nearest-point search runs in
                // data units along X.
                m_pane.PointToData(paneP, out X, out Y);	// convert to data point

                // find the nearest point to the given data point
                double nearestDataX, nearestDataY;
                PlotData pd = (PlotData)m_pane.PlotData;
                pd.GetNearestPoint(X, out nearestDataX, out nearestDataY);

                // convert back to data-> pane -> control coordinates
                Point nearestPoint = m_pane.DataToPoint(nearestDataX, nearestDataY);
                // The snapped point goes back through data to pane to control, because
                // GetRubberBandPoints expects control coordinates.
                Point nearestControlPoint = m_pane.PanePointToControlPoint(nearestPoint);

                points = m_manualIntegration.GetRubberBandPoints(m_pane, m_startPoint, nearestControlPoint, m_modifierKeys);
            }
            if (points == null)
            {
                m_valid = false;
                return;
            }
            m_valid = true;

            using (Graphics g = ctrl.CreateGraphics())
            {
                Rectangle plotArea = m_pane.PlotArea.InnerBounds;
                // InnerBounds is in pane coordinates; only its location is moved to control
                // coordinates, since size is the same in both.
                plotArea.Location = m_pane.PanePointToControlPoint(plotArea.Location);

                Region clipRegion = new Region(plotArea);
                Region savedClip = g.Clip;

                if (savedClip != null)
                {
                    // Intersect with any existing clip so the guide never paints outside the plot
                    // area or an outer clip.
                    clipRegion.Intersect(savedClip);
                }

                g.Clip = clipRegion;

                // Draws segments between consecutive points; fewer than two points draws nothing.
                for (int i = 1; i < points.Length; ++i)
                {
                    GraphicsHelper.DrawLineInvert(g, points[i - 1].X, points[i - 1].Y, points[i].X, points[i].Y, Color.White);
                }

                // Restore the clip before the region is disposed.
                g.Clip = savedClip;
                clipRegion.Dispose();
            }
        }

    }//End Class ChromatoManualIntegrationRubberBand

}
