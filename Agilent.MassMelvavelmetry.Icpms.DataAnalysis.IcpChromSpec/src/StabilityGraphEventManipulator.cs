/*
 * Adds pointer behaviour to a stability graph: a tooltip for the data point under the pointer,
 * click-to-navigate to that point's sample and compound, click toggling of compound rows drawn in
 * the Y2 axis area, and drag resizing of the X and Y2 axis extents. OnMouseMove feeds setToolTip,
 * which records the hovered point's IDs and the m_hit flag that OnMouseUp later consumes.
 * OnDragStart sets two drag flags from narrow bands along the plot area's edges, OnMouseMove
 * applies the extent changes while those flags are set, and OnDragEnd clears them.
 * SetControlCursor shows resize cursors from the same bands and flags.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.GUI.Plot;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class StabilityGraphEventManipulator : IcpChromSpecDefaultEventManipulator
    {
        #region members
        /// <summary>
        /// One tooltip on the plot control, whose text setToolTip replaces.
        /// </summary>
        private ToolTip m_tooltip;
        private ChromSpec m_chromSpec;
        private IcpChromSpecControl m_plot;
        
        /// <summary>
        /// Text of the current tooltip; empty means no point is under the pointer.
        /// </summary>
        private string m_message;
        /// <summary>
        /// IDs of the point found by setToolTip, meaningful only while m_hit is true.
        /// </summary>
        private short m_batchID, m_sampleID, m_compoundID;
        private bool m_hit;

        private EventContext m_eventContext;

        /// <summary>
        /// Set by OnDragStart and cleared by OnDragEnd. Both can be true at once when a drag starts
        /// in the corner where the two bands overlap.
        /// </summary>
        private bool m_dragOnAxisX, m_dragOnAxisY2;
        /// <summary>
        /// Pointer position at drag start, the base for the extent deltas.
        /// </summary>
        private int m_startX, m_startY;
        private Cursor m_cursor;
        private Point m_mouseLocation;
        /// <summary>
        /// Axis extents captured at drag start. Each move computes the new extent from these, so
        /// deltas do not accumulate.
        /// </summary>
        private int m_startXExtent, m_startY2Extent;

        /// <summary>
        /// Last position seen by setToolTip, used to skip repeated events; it starts at the origin.
        /// </summary>
        private Point m_currentCursorPos;

        #endregion

        #region EventManipulator methods

        /// <summary>  
        /// Default constructor.
        /// </summary> 
        /// <param name="context">Event context.</param>
        /// <param name="chromSpec">used to displayIcpChromSpecControl.</param>
        /// <param name="ctrl">IcpChromSpecControl.</param>
        public StabilityGraphEventManipulator(EventContext context, ChromSpec chromSpec, IcpChromSpecControl ctrl)
            : base(context, ctrl)
        {
            m_chromSpec = chromSpec;
            m_plot = ctrl;
            m_message = "";
            m_tooltip = new System.Windows.Forms.ToolTip();
            // The tooltip is registered on the plot with empty text, with 500 ms delays before
            // showing and between reshows.
            m_tooltip.SetToolTip(m_plot, m_message);
            m_tooltip.InitialDelay = 500;
            m_tooltip.ReshowDelay = 500;
            m_hit = false;
            m_eventContext = context;

            m_currentCursorPos=new Point(0,0);
        }
        #endregion

        #region Manipulator Methods

        /// <summary>  
        /// Mouse moving event handler.
        /// </summary> 
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        public override void OnMouseMove(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Pane pane;

            // Without a plot nothing happens, not even the base handler.
            if (m_plot == null)
                return;

            // The tooltip is refreshed on every move, before any drag handling.
            HitTestInfo htinfo = m_plot.HitTest(e.Location);
            if (htinfo != null)
                setToolTip(e, htinfo);

            // Handle drag y
            if (m_plot.Bounds.Contains(e.Location))
            {
                pane = m_plot.PaneFromPoint(e.Location);
                if (pane != null)
                {
                    // Dragging up grows the X axis extent: a start y of 300, an extent of 40 and
                    // the pointer at 290 give 50.
                    if (m_dragOnAxisX)
                    {
                        int deltaY = m_startY - e.Y;
                        pane.AxisX.Extent = m_startXExtent + deltaY;
                    }

                    // Dragging left grows the Y2 extent, which is clamped at zero: a start x of
                    // 500, an extent of 60 and the pointer at 580 give -20, and then 0.
                    if (m_dragOnAxisY2)
                    {
                        int deltaX = m_startX - e.X;
                        int newY2Extent = m_startY2Extent + deltaX;
                        // limit negative y2 extent
                        if (newY2Extent < 0)
                            newY2Extent = 0;
                        pane.AxisY2.Extent = newY2Extent;
                    }
                }
            }
            base.OnMouseMove(sender, e);
        }

        /// <summary>
        /// Gets the mouse up event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Param containing mouse postition and other information</param>
        public override void OnMouseUp(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The base handler runs first. The navigation and row toggling below run for any
            // button, and also after a drag.
            base.OnMouseUp(sender, e);

            CompoundKey key;
            // m_hit reflects the last move that changed position, so a click navigates to the
            // point the tooltip was showing. The compound key is set before the sample is
            // navigated to.
            if (m_hit)
            {
                key = m_plot.DataNavigator.GetFilteredCompoundKeyFrom(m_sampleID, m_compoundID);
                m_plot.DataNavigator.CompoundKey = key;

                m_plot.DataNavigator.NavigateSample(m_sampleID);
            }

            // Compound rows are laid out down the Y2 axis area of the first pane, one title-font
            // line plus 3 pixels apart: with a top of 50 and a font height of 13, row i starts at
            // 50 + 16 i.
            Pane pane = m_plot.Panes[0, 0];

            Font font = pane.Title.Font;
            int textHeight = font.Height;
            Rectangle ar = pane.AxisY2.Bounds;

            int t = ar.Top;
            for (int i = 0; i < m_chromSpec.m_sgCompoundList.Count; i++)
            {
                StabilityGraphSettingForm.CompoundRowWithColorIndex cr = m_chromSpec.m_sgCompoundList[i];
                int top = t + (textHeight + 3) * i;

                // Rows that would run past the bottom of the axis area cannot be clicked. Every
                // later row is skipped too, because row tops only grow.
                if (top >= ar.Bottom - textHeight)
                {
                    continue;
                }

                try
                {
                    // The row rectangle starts 5 pixels in from the axis area's left edge and is
                    // one font height tall, so the 3 pixel gaps between rows do not count as hits.
                    Rectangle rect = new Rectangle(ar.Left + 5, top, ar.Width - 5, textHeight);

                    if (rect.Contains(e.Location))
                    {
                        // The toggled row is written back at the same index, which keeps the
                        // change if the row type is a value type. Then the whole list goes to the
                        // settings form and the pane is redrawn.
                        cr.IsPlot = !cr.IsPlot;
                        m_chromSpec.m_sgCompoundList[i] = cr;
                        m_chromSpec.m_sgSettingForm.SelectedISTDRow = m_chromSpec.m_sgCompoundList;
                        m_chromSpec.updatePane();
                    }
                }
                catch (System.Data.RowNotInTableException e1)
                {
                    // A row that is no longer in its table is skipped, and the remaining rows are
                    // still checked.
                    e1.ToString();
                    continue;
                }
            }
        }

        /// <summary>
        /// Start Drag event
        /// </summary>
        /// <param name="control">plot control</param>
        /// <param name="startPoint">point where mouse starts</param>
        /// <param name="e">mouse button information</param>
        public override void OnDragStart(PlotControl control, Point startPoint, System.Windows.Forms.MouseEventArgs e)
        {
            // No hit at the start point: neither drag is armed and the base handler is not called.
            HitTestInfo hitTestInformation = control.HitTest(startPoint);
            if (hitTestInformation == null)
                return;
            Pane pane = hitTestInformation.Pane;
            // Only the left button arms a drag. The two checks are independent, so a start in the
            // corner arms both.
            if (IsJustAboveXAxis(control, startPoint) && MouseButtons.Left == e.Button)
            {
                // Starting to drag axis x
                m_startY = e.Y;
                m_startXExtent = pane.AxisX.Extent;
                m_dragOnAxisX = true;
            }
            if (IsJustRightSideOfPlotArea(control, startPoint) && MouseButtons.Left == e.Button)
            {
                // Starting to drag axis y2
                m_startX = e.X;
                m_startY2Extent = pane.AxisY2.Extent;
                m_dragOnAxisY2 = true;
            }
            base.OnDragStart(control, startPoint, e);
        }

        /// <summary>
        /// End Drag event
        /// </summary>
        /// <param name="control">plot control</param>
        /// <param name="e">mouse button information</param>
        public override void OnDragEnd(PlotControl control, System.Windows.Forms.MouseEventArgs e)
        {
            // Both flags are cleared on every drag end; without a hit the base handler is skipped.
            HitTestInfo hitTestInformation = control.HitTest(e.Location);
            if (hitTestInformation == null)
            {
                // ensure we have event terminated
                m_dragOnAxisX = false;
                m_dragOnAxisY2 = false;
                return;
            }

            if (m_dragOnAxisX)
            {
                m_dragOnAxisX = false;
            }
            if (m_dragOnAxisY2)
            {
                m_dragOnAxisY2 = false;
            }
            base.OnDragEnd(control, e);
        }

        /// <summary>
        /// Set the cursor
        /// </summary>
        /// <param name="control">plot control</param>
        /// <param name="point">point of cursor</param>
        protected override void SetControlCursor(PlotControl control, Point point)
        {
            // The cursor is reset to the default first, so every early return below leaves either
            // a resize cursor or the default.
            control.Cursor = Cursors.Default;

            HitTestInfo hitTestInfo = control.HitTest(point);
            if (hitTestInfo == null)
                return;

            // && binds tighter than ||, so SizeAll shows in the corner where both bands meet or
            // while both drags run. An active drag keeps its cursor even after the pointer leaves
            // the band.
            if (IsJustAboveXAxis(control, point) && IsJustRightSideOfPlotArea(control, point)
                || (m_dragOnAxisX && m_dragOnAxisY2))
            {
                control.Cursor = Cursors.SizeAll;
                return;
            }

            if (IsJustAboveXAxis(control, point) || m_dragOnAxisX)
            {
                control.Cursor = Cursors.SizeNS;
                return;
            }
            if (IsJustRightSideOfPlotArea(control, point) || m_dragOnAxisY2)
            {
                control.Cursor = Cursors.SizeWE;
                return;
            }

            // The plot area keeps the default arrow; only other areas fall back to the base
            // cursor.
            if (HitTestType.PlotArea == hitTestInfo.Type)
            {
                return;
            }

            base.SetControlCursor(control, point);
        }
        #endregion

        #region private methods

        /// <summary>
        /// This method creates string for tooltip
        /// </summary>
        /// <param name="pd">point</param>
        /// <returns>tooltip string</returns>
        private string CreateToolTipMessage(PointD pd)
        {
            // Builds seven label and value lines. The response uses the response number format,
            // and Y uses the UIConfiguration.SignificantNumber format.
            StringBuilder buf = new StringBuilder();
            buf.AppendLine(ResICPChromSpec.DataFileNamePulsDoubleColon + " " + pd.DataFileName);
            buf.AppendLine(ResICPChromSpec.SampleNamePlusDoubleColon + " " + pd.SampleName);
            buf.AppendLine(ResICPChromSpec.MassPlusDoubleColon + " " + pd.Mass);
            buf.AppendLine(ResICPChromSpec.AnalyteNamePlusDoubleColon + " " + pd.AnalyteName);
            buf.AppendLine(ResICPChromSpec.TuneStepPlusDoubleColon + " " + pd.TuneStep.ToString());
            buf.AppendLine(ResICPChromSpec.CPSorCountPlusDoubleColon + " " + pd.AverageRawCountOrCPS.ToString(NumberFormats.GetResponseFormat()));
            buf.AppendLine(ResICPChromSpec.YValuePlusDoubleColon + " " + pd.Y.ToString(UIConfiguration.SignificantNumber));

            return buf.ToString();
        }


        /// <summary>
        /// Calculate distance between points
        /// </summary>
        /// <param name="pd">poin</param>
        /// <param name="cursorX">mouse x position</param>
        /// <param name="cursorY">mouse y position</param>
        /// <param name="pane">to get plot pane</param>
        /// <returns>distance between points</returns>
        private double CalcurateDistance(PointD pd, int cursorX, int cursorY, Pane pane)
        {
            // Returns the straight-line distance in control pixels after taking the data point
            // from data to pane to control coordinates. A point at (103, 204) and a pointer at
            // (100, 200) are 5 pixels apart.
            Point panePoint = pane.DataToPoint(pd.X, pd.Y);
            Point controlPoint = pane.PanePointToControlPoint(panePoint);

            double Ax_Bx = Math.Pow((double)cursorX - (double)controlPoint.X, 2.0);
            double Ay_By = Math.Pow((double)cursorY - (double)controlPoint.Y, 2.0);

            double ret = Ax_Bx + Ay_By;
            return Math.Sqrt(ret);
        }

        /// <summary>
        /// set tool tip
        /// </summary>
        /// <param name="e">mouse move event args</param>
        /// <param name="hti">mouse hit info related to plot control</param>
        private void setToolTip(MouseEventArgs e, HitTestInfo hti)
        {
            // A repeated move event at the same spot keeps the message and hit flag.
            if (m_currentCursorPos == e.Location)
            {
                return;
            }
            m_currentCursorPos = e.Location;
            // The message and hit flag are cleared before the search, so moving away from all
            // points also clears the navigation target.
            m_message = string.Empty;
            m_hit = false;

            // Outside the plot area only the cleared state remains; the tooltip text is set only
            // at the end of this branch.
            if (hti.Type == HitTestType.PlotArea)
            {
                Pane pane = hti.Pane;
                PlotData pd = (PlotData)pane.PlotData;
                if (pd == null)
                    return;

                int cursorX = e.X;
                int cursorY = e.Y;

                System.Collections.Generic.List<PlotXYData> pdl = pd.PlotXYDataList;

                for (int j = 0; j < pdl.Count; j++)
                {
                    PlotXYData series = pdl[j];
                    System.Collections.Generic.List<PointD> seriesPoints = series.XYData;

                    for (int i = 0; i < seriesPoints.Count; ++i)
                    {
                        PointD dataPoint = seriesPoints[i];
                        // Only points strictly inside the visible axis ranges are considered, so
                        // points on or beyond an axis limit never get a tooltip.
                        if (dataPoint.X < pane.AxisX.MaxValue && dataPoint.X > pane.AxisX.MinValue && dataPoint.Y < pane.AxisY.MaxValue && dataPoint.Y > pane.AxisY.MinValue)
                        {
                            double MOUSE_POINT_RANGE = 3.0;
                            double fLength = CalcurateDistance(dataPoint, cursorX, cursorY, pane);

                            // Needs a point within 3 pixels and no message yet. The first matching
                            // point in series order wins, and later close points are ignored
                            // because a built message is never empty.
                            if (fLength < MOUSE_POINT_RANGE && string.IsNullOrEmpty(m_message))
                            {
                                m_message = CreateToolTipMessage(dataPoint);
                                m_hit = true;

                                m_batchID = dataPoint.BatchID;
                                m_sampleID = dataPoint.SampleID;
                                m_compoundID = dataPoint.CompoundID;
                            }
                        }
                    }
                }
                m_tooltip.SetToolTip(m_plot, m_message);
            }
        }

        /// <summary>
        /// Returns if mouse position is just above the xaxis
        /// </summary>
        /// <param name="control">Plot control</param>
        /// <param name="p">mouse position</param>
        /// <returns>true if just above the xaxis</returns>
        private bool IsJustAboveXAxis(PlotControl control, Point p)
        {
            HitTestInfo hitTestInfo = control.HitTest(p);
            if (hitTestInfo != null)
            {
                Pane pane = hitTestInfo.Pane;
                // The band is 5 pixels tall, directly above the plot area's bottom-left corner in
                // control coordinates, and 5 pixels wider than the plot area. With the bottom at y
                // 400 it covers y 395 to 399, since Rectangle.Contains excludes the bottom edge.
                Rectangle r = pane.PlotArea.Bounds;
                Point pt1 = new Point(r.Left, r.Bottom);
                Point pt2 = pane.PanePointToControlPoint(pt1);
                Rectangle r2 = new Rectangle(pt2.X, pt2.Y - 5, r.Width + 5, 5);
                return r2.Contains(p);
            }
            return false;
        }

        /// <summary>
        /// Returns if mouse position is just right side of plotarea
        /// </summary>
        /// <param name="control">Plot control</param>
        /// <param name="p">mouse position</param>
        /// <returns>true if just right side of plotarea</returns>
        private bool IsJustRightSideOfPlotArea(PlotControl control, Point p)
        {
            HitTestInfo hitTestInfo = control.HitTest(p);
            if (hitTestInfo != null)
            {
                Pane pane = hitTestInfo.Pane;

                // The band starts 1 pixel right of the plot area's right edge, is 4 pixels wide
                // and is as tall as the plot area. With the edge at x 600 it covers x 601 to 604.
                Rectangle r = pane.PlotArea.Bounds;

                Point pt1 = new Point(r.Right, r.Top);
                Point pt2 = pane.PanePointToControlPoint(pt1);
                Rectangle r2 = new Rectangle(pt2.X + 1, pt2.Y, 4, r.Height);
                return r2.Contains(p);
            }
            return false;
        }
        #endregion
    }
}
