/*
 * Shows and tracks a mouse drag that sets a new peak threshold on one chromatogram pane. While it
 * is active, it hooks the control's DrawPane event and paints a blue arrow and a dotted horizontal
 * line at the starting threshold value. A left-button press inside that pane creates a private
 * rubber band. The band draws an inverted horizontal line under the cursor and converts the cursor
 * position to a Y-axis data value. On left-button release, that value is sent out through
 * FireAdjustPeakThresholdEvent. After any mouse-up, the manipulator pops itself off the event
 * context.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    using System;
    using System.Diagnostics;
    using Agilent.MassMelvavelmetry.EventManipulating.Model;
    using Agilent.MassMelvavelmetry.GUI.Plot;
    using Agilent.MassMelvavelmetry.GUI.Plot.Events;
    using Agilent.MassMelvavelmetry.EventManipulating;

    /// <summary>
    /// Class to manipulate the adjust peak threshold event, caused by dragging mouse
    /// with left button pressed down on the plot area of a chromatogram (BPC) plot control.
    /// </summary>
    internal class AdjustPeakThresholdEventManipulator : DAPlotEventManipulatorBase
    {
        #region Constants
        /// <summary>
        /// Category strings passed to every trace call, so enter and finish messages can be told
        /// apart in the trace output.
        /// </summary>
        private const string CatBase = "AdjustPeakThresholdEventManipulator";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        #endregion Constants

        #region Fields
        /// <summary>
        /// The control whose DrawPane event this instance subscribes to. It is set to null in
        /// Dispose, which also marks the handler as removed.
        /// </summary>
        private UIUpdateDisplayPlotControlBase m_control;
        /// <summary>
        /// The only pane this manipulator reacts to. Drawing and mouse-down both compare against it
        /// by reference, not by equality.
        /// </summary>
        private Pane m_pane;
        private int m_itemId;
        /// <summary>
        /// Threshold value in Y data units where the marker is drawn. Nothing in this class changes
        /// it, so the marker stays at the starting value during the drag.
        /// </summary>
        private double m_startValue;
        #endregion Fields

        #region Constructor
        public AdjustPeakThresholdEventManipulator(
            UIUpdateDisplayPlotControlBase control,
            IEventContext context,
            Pane pane,
            int itemId,
            double startValue)
            : base(context)
        {
            // The handler is attached here and removed in Dispose, so each instance has to be
            // disposed or it stays attached to the control.
            Trace.WriteLineIf(ts.TraceInfo, "Enter - Constructor", CatEnter);
            m_control = control;
            m_pane = pane;
            m_itemId = itemId;
            m_startValue = startValue;

            m_control.DrawPane += new EventHandler<DrawPaneEventArgs>(OnDrawPane);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - Constructor", CatFinish);
        }
        #endregion Constructor
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - Dispose", CatEnter);
            if (disposing && m_control != null)
            {
                // Removing a newly created delegate works because delegates that wrap the same
                // target and method compare equal, so this detaches the handler added in the
                // constructor.
                m_control.DrawPane -= new EventHandler<DrawPaneEventArgs>(OnDrawPane);
                m_control = null;
            }

            // The base dispose runs whether or not the handler was detached, so a second Dispose
            // call only skips the unsubscribe.
            base.Dispose(disposing);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - Dispose", CatFinish);
        }
        #endregion Dispose
        #region Drawing
        private void OnDrawPane(object sender, DrawPaneEventArgs e)
        {
            // DrawPane is raised for every pane of the control, so panes other than the one being
            // adjusted are ignored.
            if (!object.ReferenceEquals(m_pane, e.Pane))
            {
                return;
            }

            // The data value is converted to a coordinate relative to the pane and rounded to
            // whole pixels. Adding PaneRectangle.Top below turns it into a control coordinate.
            double yCoordinate = e.Pane.AxisY.DataToCoordinate(m_startValue);
            int y = (int)Math.Round(yCoordinate);
            // A negative x puts the arrow tip 2 pixels left of the pane's left edge, with the
            // arrow body extending 8 more pixels to the left.
            int x = -2;
            using (System.Drawing.Region oldClip = e.Graphics.Clip)
            {
                System.Drawing.Rectangle clipBounds = e.Pane.PlotArea.Bounds;
                // PlotArea.Bounds is relative to the pane, so it is shifted by the pane's location
                // to get a clip rectangle in control coordinates.
                clipBounds.Offset(e.PaneRectangle.Location);
                using (System.Drawing.Region newClip =
                    new System.Drawing.Region(clipBounds))
                {
                    try
                    {
                        int y2 = y;
                        // Only the arrow's Y is clamped to the plot area, so the arrow stays
                        // visible when the threshold is off-scale. For example, y = -15 with Top =
                        // 5 draws the arrow at 5, while the dotted line is still placed at -15 and
                        // removed by the clip.
                        if (y2 < e.Pane.PlotArea.Bounds.Top)
                        {
                            y2 = e.Pane.PlotArea.Bounds.Top;
                        }
                        else if (y2 > e.Pane.PlotArea.Bounds.Bottom)
                        {
                            y2 = e.Pane.PlotArea.Bounds.Bottom;
                        }

                        // The arrow is filled before the clip is narrowed, because it lies left of
                        // the plot area and would otherwise be clipped away.
                        e.Graphics.FillPolygon(System.Drawing.Brushes.Blue,
                            new System.Drawing.Point[] {
                            new System.Drawing.Point(e.PaneRectangle.Left + x, e.PaneRectangle.Top + y2),
                            new System.Drawing.Point(e.PaneRectangle.Left + x - 8, e.PaneRectangle.Top + y2 - 4),
                            new System.Drawing.Point(e.PaneRectangle.Left + x - 8, e.PaneRectangle.Top + y2 + 4),
                        });
                        // From here on, drawing is limited to the plot area, so the dotted line
                        // spanning the whole pane width shows only inside it.
                        e.Graphics.Clip = newClip;
                        using (System.Drawing.Pen dashPen = new System.Drawing.Pen(m_control.ForeColor))
                        {
                            dashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                            // A dash pattern of 3 on and 3 off, in pen-width units, gives the
                            // dotted threshold line.
                            dashPen.DashPattern = new float[] { 3, 3 };
                            e.Graphics.DrawLine(dashPen,
                                e.PaneRectangle.Left, e.PaneRectangle.Top + y,
                                e.PaneRectangle.Right, e.PaneRectangle.Top + y);
                        }
                    }
                    finally
                    {
                        // The previous clip is restored in the finally block, so a failure while
                        // drawing cannot leave the shared Graphics clipped for other panes'
                        // handlers.
                        e.Graphics.Clip = oldClip;
                    }
                }
            }
        }
        #endregion Drawing
        #region Overrides
        /// <summary>
        /// Each state change repaints the control, so the threshold marker is drawn or removed as
        /// this manipulator becomes active or inactive.
        /// </summary>
        public override void OnStart()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnStart", CatEnter);
            base.OnStart();
            m_control.Invalidate();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnStart", CatFinish);
        }

        public override void OnSuspend()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnSuspend", CatEnter);
            base.OnSuspend();
            m_control.Invalidate();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnSuspend", CatFinish);
        }

        public override void OnResume()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnResume", CatEnter);
            base.OnResume();
            m_control.Invalidate();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnResume", CatFinish);
        }

        public override void OnEnd()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnEnd", CatEnter);
            base.OnEnd();
            m_control.Invalidate();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnEnd", CatFinish);
        }

        public override void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnMouseDown", CatEnter);
            try
            {
                base.OnMouseDown(sender, e);
                // A band is created only for a left press that lands in this manipulator's own
                // pane and only when no band exists yet. A press elsewhere leaves RubberBand null,
                // so the following mouse-up fires nothing.
                if (null == this.RubberBand && System.Windows.Forms.MouseButtons.Left == e.Button)
                {
                    HitTestInfo hitInfo = m_control.HitTest(e.Location);
                    if (hitInfo != null)
                    {
                        if (object.ReferenceEquals(m_pane, hitInfo.Pane))
                        {
                            this.RubberBand = new _RubberBand();
                        }
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - OnMouseDown", CatFinish);
            }
        }

        public override void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(sender, e);
            if (System.Windows.Forms.MouseButtons.Left == e.Button)
            {
                // The cast filters out rubber bands of other types, so only a drag started by
                // OnMouseDown here can adjust the threshold.
                _RubberBand rubberBand = this.RubberBand as _RubberBand;
                if (rubberBand != null)
                {
                    double value;
                    Pane pane;
                    // The value comes from the release point, not from the drag start. A release
                    // outside any plot area makes GetValue return false, and nothing is fired.
                    if (rubberBand.GetValue(sender as System.Windows.Forms.Control, e.Location, out value, out pane))
                    {
                        DataItemPlotDataBase plotData = pane.PlotData as DataItemPlotDataBase;
                        // The event is fired only when the released-on pane has a highlight item
                        // and the sender is the display control. Otherwise the drag ends without
                        // effect.
                        DAPlotDataItem item = plotData != null ? plotData.GetHighlightItem() : null;
                        UIUpdateDisplayPlotControlBase control = sender as UIUpdateDisplayPlotControlBase;
                        if (control != null && item != null)
                        {
                            control.FireAdjustPeakThresholdEvent(new UIGraphicsAdjustPeakThresholdEventArgs(true, value));
                        }
                    }
                }
            }

            // Pop runs on every mouse-up, including right-button and failed releases, so any
            // release ends this manipulator's time on the stack.
            this.Pop();
        }
        #endregion Overrides

        /// <summary>
        /// Rubber band that follows the cursor with a horizontal line and maps cursor positions to
        /// Y data values for the pane under them.
        /// </summary>
        class _RubberBand : RubberBand
        {
            internal _RubberBand()
            {
            }

            protected override void Draw(System.Windows.Forms.Control ctrl, System.Drawing.Point point)
            {
                double value;
                Pane pane;
                // Nothing is drawn when the point is not over a plot area.
                bool validValue = this.GetValue(ctrl, point, out value, out pane);
                if (!validValue)
                {
                    return;
                }

                using (System.Drawing.Graphics g = ctrl.CreateGraphics())
                {
                    // The line starts at the plot area's left edge, converted from pane to control
                    // coordinates, and spans its width at the cursor's Y.
                    int sx = pane.PanePointToControlPoint(pane.PlotArea.Bounds.Location).X;
                    int sy = point.Y;
                    int ex = sx + pane.PlotArea.Bounds.Width;
                    int ey = sy;
                    GraphicsHelper.DrawLineInvert(g, sx, sy, ex, ey, System.Drawing.Color.White);
                }
            }

            /// <summary>
            /// Given a screen point in a control, return the value in the plot axis Y of the pane containing the point.
            /// and the pane containing this point.
            /// </summary>
            /// <param name="ctrl">the control containing the point</param>
            /// <param name="point">screen point in the control</param>
            /// <param name="value">out, the value of the axis Y in the pane at the screen point</param>
            /// <param name="pane">out, the pane containing the give screen point</param>
            /// <returns>true if the value is valid, otherwise false</returns>
            internal bool GetValue(System.Windows.Forms.Control ctrl, System.Drawing.Point point, out double value, out Pane pane)
            {
                // The outputs are set first because C# requires out parameters to be assigned on
                // every return path. Callers receive 0.0 and null when the result is false.
                value = 0.0;
                pane = null;
                PlotControl plotControl = ctrl as PlotControl;
                if (plotControl == null)
                {
                    return false;
                }

                HitTestInfo hitInfo = plotControl.HitTest(point);
                if (hitInfo == null)
                {
                    return false;
                }

                // Hits on axes, margins or anything other than the plot area are rejected, so a
                // threshold can only be picked from inside a plot area.
                if (HitTestType.PlotArea != hitInfo.Type)
                {
                    return false;
                }

                if (hitInfo.Pane == null)
                {
                    return false;
                }

                // The point is converted from control to pane coordinates before PointToData. Only
                // the Y result is kept, and the X result is discarded.
                System.Drawing.Point paneLocation = hitInfo.Pane.ControlPointToPanePoint(point);
                double x_temp;
                double value_temp;
                hitInfo.Pane.PointToData(paneLocation, out x_temp, out value_temp);
                value = value_temp;
                pane = hitInfo.Pane;
                return true;
            }
        }
    }
}
