using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis.DAPlotResources;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.EventManipulating.Model;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    #region DAPlotShiftEventManipulator
    /// <summary>
    /// This object is used by DefaultEventManipulator to Shift the axis.
    /// </summary>
    public class DAPlotShiftEventManipulator : ShiftEventManipulator
    {
        #region Constructor(s)
        /// <summary>
        /// constructor for Shift event manipulator
        /// </summary>
        /// <param name="context">Context the sequence manipulator manipulates on.</param>
        /// <param name="axis">The axis to shift</param>
        /// <param name="startPoint">The location where the mouse button was pressed.</param>
        public DAPlotShiftEventManipulator(IEventContext context, Axis axis, Point startPoint) : base(context, axis, startPoint)
        {
        }
        #endregion // Constructor(s)

        #region Methods
        /// <summary>
        /// Called when OnEnd() happens
        /// Sets the Zoomed bit on, so that the programatic changes to axis scale does not
        /// cause it to reset.
        /// </summary>
        public override void OnEnd()
        {
            // Set the zoomed bit to on, so that shifting the axis will not reset it
            // until the next autoscale command issued.
            base.OnEnd();
            // The zoomed flag is set after the base finishes so later programmatic scale changes
            // keep the user's shifted view until an autoscale; a null axis passes a null control.
            DAPlotEventManipulatorBase.SetZoomed(this.Axis !=null ? this.Axis.PlotControl as UIUpdateDisplayPlotControlBase: null, this.Axis, true);
            return;
        }
        #endregion // Methods
    }
    #endregion // DAPlotShiftEventManipulator

    #region DAPlotStretchEventManipulator
    /// <summary>
    /// This object is used by DefaultEventManipulator to Stretch the axis.
    /// </summary>
    public class DAPlotStretchEventManipulator : StretchEventManipulator
    {
        #region Data
        private int m_anchor;
        private double m_min; // the full extent.
        private double m_max;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// constructor for Stretch event manipulator
        /// </summary>
        /// <param name="context">Context the sequence manipulator manipulates on.</param>
        /// <param name="axis">The axis to stretch</param>
        /// <param name="startPoint">The location where the mouse button was pressed.</param>
        public DAPlotStretchEventManipulator(IEventContext context, Axis axis, Point startPoint)
        : base(context, axis, startPoint)
        {
            m_anchor = startPoint.X;
            // Full extent is (m_min, m_max)
            m_min = this.Axis.MinValue;
            m_max = this.Axis.MaxValue;
        }
        #endregion // Constructor(s)

        #region Methods
        /// <override/>
        public override void OnMouseMove(Object sender, MouseEventArgs e)
        {
            Control control = sender as Control;
            if (control.Capture == true)
            {
                // Only a linear horizontal axis gets the custom stretch; vertical or log axes use
                // the base behaviour.
                if ((this.Axis.IsHorizontal )&& (this.Axis.IsLogScale== false))
                {
                    // CoreUI plot pane bounds differ from MSD plot pane bounds.
                    // Use local coordinates instead, translated relative to PlotPane area.
                    int xMin = 0;
                    int xMax = this.Axis.Bounds.Width;
                    int mousePosition = this.Axis.ControlCoordinateToPaneCoordinate(e.X);
                    int anchor = this.Axis.ControlCoordinateToPaneCoordinate(this.StartPoint.X);
                    // m_anchor holds the previous mouse X, so each move stretches by the step
                    // since the last move, not since the press; the press point only fixes the
                    // split ratio.
                    int oldAnchor = this.Axis.ControlCoordinateToPaneCoordinate(m_anchor);
                    // Update anchor
                    m_anchor = e.X;

                    if (xMin < xMax)
                    {
                        // calculate new min and max
                        double scale = (m_max - m_min) / (xMax - xMin) * (mousePosition - oldAnchor);
                        // The drag distance is tripled so the axis stretches faster than the mouse
                        // moves; with a 0..100 extent over 500 pixels and a 10 pixel move, scale =
                        // 0.2 * 10 * 3 = 6 data units.
                        scale *= (3.0);
                        int headDistance = System.Math.Abs(anchor - xMin);
                        int tailDistance = System.Math.Abs(xMax - anchor);
                        // The shrink is split by where the drag started: with the start 100 pixels
                        // from the left of a 500 pixel axis and scale 6, the min rises by 1.2 and
                        // the max falls by 4.8, so the point under the start stays roughly fixed.
                        double newMin = m_min + scale * headDistance / (headDistance + tailDistance);
                        double newMax = m_max - scale * tailDistance / (headDistance + tailDistance);

                        // Quick fix to prevent log messages when zooming and the newMin is 0.00000xx
                        PlotRange lim = this.Axis.PlotControl.GetPreferredXRangeLimit(0, 0);
                        // Clamping to the preferred lower limit keeps the span, so the whole
                        // window slides right instead of shrinking; only the lower bound is
                        // checked, the max may end up past the data.
                        if (lim.Min > newMin)
                        {
                            // We want to maintain the span of the range so
                            // we adjust the new max as well
                            double range = newMax - newMin;
                            newMin = lim.Min;
                            newMax = newMin + range;
                        }
                        // have end point with length > 0
                        if (newMin < newMax)
                        {
                            this.Axis.MinValue = (newMin);
                            this.Axis.MaxValue = (newMax);
                            // The new limits become the reference extent for the next mouse move,
                            // so stretching is cumulative.
                            m_min = (newMin);
                            m_max = (newMax);
                            control.Update();
                            // The base OnMouseMove is skipped on this path, so Dragging must be
                            // set here or OnMouseUp would treat the drag as a click.
                            this.Dragging = true; // not calling the base class so we have to make sure this is set.
                            return;
                        }
                   }
                }
            }
            // Sorry, nothing to do
            base.OnMouseMove(sender,e);
        }
        /// <summary>
        /// Called when OnEnd() happens
        /// Sets the Zoomed bit on, so that the programatic changes to axis scale does not
        /// cause it to reset.
        /// </summary>
        public override void OnEnd()
        {
            // Set the zoomed bit to on, so that stretching the axis will not reset it
            // until the next autoscale command issued.
            base.OnEnd();
            // Same as for shift: marks the axis zoomed so the stretched view survives programmatic
            // rescaling.
            DAPlotEventManipulatorBase.SetZoomed(this.Axis != null ? this.Axis.PlotControl as UIUpdateDisplayPlotControlBase : null, this.Axis, true);
            return;
        }

        #endregion // Methods
    }
    #endregion // DAPlotStretchEventManipulator

    #region DefaultEventManipulator
    /// <summary>
    /// Base class for plot manipulators that perform default click & drag actions (box zoom, axis stretch and shift).
    /// </summary>
    public class DefaultEventManipulator : DefaultEventManipulatorBase
    {
        private const string CatBase = "DefaultEventManipulator";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;

        private bool m_doubleClick;
        private System.Windows.Forms.Cursor m_cursor;

        /// <summary>
        /// public constructor
        /// </summary>
        /// <param name="context"></param>
        public DefaultEventManipulator(IEventContext context)
            : base(context)
        {
            // A press must move this many pixels before it counts as a drag rather than a click.
            DragSize = 6;
        }
        /// <override/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != m_cursor)
                {
                    m_cursor.Dispose();
                    m_cursor = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called when mouse button is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnMouseDown", CatEnter);
            try
            {
                base.OnMouseDown(sender, e);
                Keys modKeys = Control.ModifierKeys;

                if ((sender is UIUpdateDisplayPlotControlBase) == false)
                {
                    return;
                }
                UIUpdateDisplayPlotControlBase control = (UIUpdateDisplayPlotControlBase)sender;
                Pane pane = control.PaneFromPoint(new Point(e.X, e.Y));
                if (null == pane)
                {
                    return;
                }

                // If the click is within a MarkerData of type DAPlotTimeDataLeaf,
                // then if the point is not already in a selected range, we should
                // clear the range and select no data item.
                if (System.Windows.Forms.MouseButtons.Left == e.Button &&
                    pane.MarkerData is DataItemPlotDataBase)
                {
                    Point paneP = pane.ControlPointToPanePoint(new Point(e.X, e.Y));
                    double dataX = ((Axis)pane.AxisX).CoordinateToData(paneP.X);
                    DataItemPlotDataBase mdLeaf = (DataItemPlotDataBase)pane.MarkerData;
                    DAPlotDataItem nLookup = mdLeaf.GetHighlightItem(); // will be null if nothing highlighted
                    // A press outside every selected X range clears the ranges unless Ctrl or
                    // Shift is held, so those keys extend the selection; a press inside a range
                    // keeps it.
                    if (false == mdLeaf.Selections.Overlaps(dataX, dataX))
                    {
                        // When ctrl or shift key is pressed, we do not clear
                        if ((modKeys & Keys.Control) == 0 &&
                            (modKeys & Keys.Shift) == 0)
                        {
                            mdLeaf.Selections.Clear();
                            pane.Invalidate();
                        }
                    }
                }
            }
            finally
            {
                // Reset the Double Click attribute
                m_doubleClick = false;
                Trace.WriteLineIf(ts.TraceInfo, "Finish - OnMouseDown", CatFinish);
            }
        }

        /// <summary>
        /// Called when the mouse button is released
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnMouseUp", CatEnter);
            try
            {
                // The base OnMouseUp resets Dragging, so it is read before the base call.
                bool thisWasADragAction = this.Dragging;
                //Base code will set dragging to false, so save this now
                // If this isn't a double click event, and if this isn't a dragging event,
                // then we should simulate a single click.
                if (false == m_doubleClick && false == thisWasADragAction)
                {
                    UIUpdateDisplayPlotControlBase control = sender as UIUpdateDisplayPlotControlBase;
                    if (null != control)
                    {
                        // Select the pane
                        DAPlotEventManipulatorBase.SelectPanes(control, e, false);

                        // Now determine if the hit test was in that pane
                        HitTestInfo hti = control.HitTest(new Point(e.X, e.Y));
                        if (null != hti && HitTestType.PlotArea == hti.Type)
                        {
                            OnClickPlotArea(control, hti, e);
                        }
                    }
                }

                // The base runs after the click handling so the saved drag state still matches
                // what the click logic used.
                base.OnMouseUp(sender, e);
            }
            finally
            {
                // Reset the Double Click attribute
                m_doubleClick = false;
                Trace.WriteLineIf(ts.TraceInfo, "Finish - OnMouseUp", CatFinish);
            }

        }

        /// <summary>
        /// Clears all selection in all panes.
        /// </summary>
        /// <param name="control"></param>
        internal static void ClearAllSelections(PlotControl control)
        {
            DataItemPlotDataBase dl;
            foreach (Pane p in control.Panes)
            {
                if (null != p)
                {
                    dl = p.PlotData as DataItemPlotDataBase;
                    if (null != dl)
                    {
                        dl.Selections.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Fires an extract event built from the marker data's selected ranges; it returns silently
        /// unless the point is in a pane's plot area with marker and plot data that has visible
        /// items.
        /// </summary>
        internal static void SendDoubleClickExtractDefaultEvent(UIUpdateDisplayPlotControlBase control,
            Point location, bool forceSelectRange)
        {
            HitTestInfo hti = control.HitTest(location);
            if (null == hti)
            {
                return;
            }
            // The hit test must include a pane
            if (null == hti.Pane)
            {
                return;
            }
            // The hit test must have been in the plot area
            if (HitTestType.PlotArea != hti.Type)
            {
                return;
            }
            DataItemPlotDataBase mdLeaf = hti.Pane.MarkerData as DataItemPlotDataBase;
            DataItemPlotDataBase plotLeaf = hti.Pane.PlotData as DataItemPlotDataBase;
            if (null == mdLeaf)
            {
                return;
            }
            if (null == plotLeaf)
            {
                return;
            }
            // The plot leaf must have some visible data items
            if (0 == plotLeaf.DataItemPaneMap.VisibleItemCount)
            {
                return;
            }

            Point paneP = hti.Pane.ControlPointToPanePoint(location);
            double dataX, dataY;
            hti.Pane.PointToData(paneP, out dataX, out dataY);

            DAPlotDataItem nLookup = plotLeaf.GetHighlightItem();
            // With nothing highlighted, the point need not lie in a selected range and the ranges
            // are sent with no units.
            if (nLookup != null)
            {
                // If we requested to forcibly select a range on double click, then clear
                // all selections and add this point as a valid extraction range.
                if (forceSelectRange)
                {
                    mdLeaf.Selections.Clear();
                    mdLeaf.Selections.Add(new RangeSelection(dataX, dataX, Color.DarkGray, Color.FromArgb(32, Color.Black)));
                }

                // The data point must occur within a selected range.
                // Note: no longer require the point be within the highlighted item's range
                // because the we sometimes delay the lookup response for efficiency.
                if (false == mdLeaf.Selections.Overlaps(dataX, dataX))
                {
                    return;
                }
            }

            // Construct the data ranges based on the selections
            RangeCollection ranges = new RangeCollection();
            IRange r;
            foreach (RangeSelection sel in mdLeaf.Selections)
            {
                r = new MinMaxRange(sel.Min, sel.Max);
                if (null != nLookup)
                {
                    r.DataUnit = nLookup.UnitX;
                    r.DataValueType = nLookup.ValueTypeX;
                    // The collection takes its unit and value type from the highlighted item once,
                    // when the first range is added.
                    if (0 == ranges.Count)
                    {
                        ranges.DataUnit = nLookup.UnitX;
                        ranges.DataValueType = nLookup.ValueTypeX;
                    }
                }
                ranges.Add(r);
            }
            // No event is fired when there are no selections.
            if (0 < ranges.Count)
            {
                // Build the event args and send
                UIGraphicsExtractDefaultEventArgs eArgs = new UIGraphicsExtractDefaultEventArgs(ranges,
                    ((null != nLookup) ? nLookup.IDataItem : null));
                control.FireExtractDefaultEvent(eArgs);
            }
        }

        /// <summary>
        /// Called when the mouse button is pressed twice in a short succession.
        /// Upon a left double click, a default extract event is fired.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnDoubleClick(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnDoubleClick", CatEnter);
            try
            {
                base.OnDoubleClick(sender, e);

                // Set before extraction so the following mouse-up skips its single-click handling.
                this.m_doubleClick = true;
                // A double click should extract the chromatogram or spectrum unless
                // another manipulator is in effect.
                if (System.Windows.Forms.MouseButtons.Left == this.LastButton &&
                    (0x20000 & (int)Control.ModifierKeys) == 0)
                {
                    UIUpdateDisplayPlotControlBase control = sender as UIUpdateDisplayPlotControlBase;
                    if (null == control)
                    {
                        return;
                    }
                    SendDoubleClickExtractDefaultEvent(control, this.LastPoint, false);
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - OnDoubleClick", CatFinish);
            }
        }

        /// <summary>
        /// Overrides the base to pass box zoom or select range, depending on the modifier keys
        /// </summary>
        protected override void OnDragPlotArea(PlotControl control, Point startPoint, HitTestInfo hti,
            MouseEventArgs e)
        {
            Keys modKeys = Control.ModifierKeys;

            // If we're not using a modifier key, call the base as usual
            if (System.Windows.Forms.MouseButtons.Right == e.Button &&
                0 == (0x10000 & (int)modKeys) &&
                0 == (0x20000 & (int)modKeys))
            {
                base.OnDragPlotArea(control, startPoint, hti, e); // this may replace this manipulator
            }
            // If we're no longer on top, don't do lookup logic!
            if (object.ReferenceEquals(this, this.EventContext.Top) == false)
            {
                return;
            }


            if ((control is UIUpdateDisplayPlotControlBase) == false)
            {
                return;
            }
            UIUpdateDisplayPlotControlBase uigrControl = (UIUpdateDisplayPlotControlBase)control;

            // If there is a modifier key, then we do lookup stuff.
            if (System.Windows.Forms.MouseButtons.Left == e.Button)
            {
                // If lookup is disallowed, don't do lookup stuff.
                if (0 != (0x10000 & (int)modKeys))
                {
                    return;
                }

                // Select the pane     
                System.Windows.Forms.MouseEventArgs offsetArg = new System.Windows.Forms.MouseEventArgs(e.Button, e.Clicks, startPoint.X, startPoint.Y, e.Delta);
                DAPlotEventManipulatorBase.SelectPanes(uigrControl, offsetArg, true);
                // If we were not pressing the Control key, reset the ranges already selected
                if (0 == (0x20000 & (int)modKeys))
                {
                    if (null != hti && null != hti.Pane)
                    {
                        DataItemPlotDataBase DA_TD_LEAF = hti.Pane.MarkerData as DataItemPlotDataBase;
                        if (null != DA_TD_LEAF)
                        {
                            DA_TD_LEAF.Selections.Clear();
                        }
                    }
                }

                // We allow extension of a single pane only  
                // Example - When the user holds the shift key before starting a range drag, 
                // then if there are any selected ranges, any new ranges that are in the
                // spanned X range, but on a different pane, are closed.
                if (null != hti && null != hti.Pane &&
                    null != hti.Pane.MarkerData)
                {
                    // Push -> PassOnDrag -> OnMouseUp(ends eventMaipulation) -> Pop
                    PlotEventManipulatorBase manip = new XRangeSelectEventManipulator(EventContext);
                    manip.Push();// Pops the manipulator beneath default manip and pushes XRange manip
                    // The new manipulator never saw the mouse press, so the drag start is fed to
                    // it directly.
                    manip.OnDragStart(control, startPoint, e); // We must fake a down event
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="control"></param>
        /// <param name="startPoint"></param>
        /// <param name="hitTestInfo"></param>
        /// <param name="e"></param>
        protected override void OnDragTitle(PlotControl control, Point startPoint, HitTestInfo hitTestInfo,
            MouseEventArgs e)
        {
            if (null == hitTestInfo || null == hitTestInfo.Pane)
            {
                return;
            }
            // A right drag on a pane title is treated as a box zoom in the plot area; other title
            // drags are ignored.
            if (
                 // Right-drag in title area: do box zoom
                 (System.Windows.Forms.MouseButtons.Right == e.Button && HitTestType.TopTitle == hitTestInfo.Type)
                 )
            {
                OnDragPlotArea(control, startPoint, hitTestInfo, e);
            }
        }

        /// <summary>
        /// Sends information pertaining to a click in the pane area back to the GUI control.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="hti"></param>
        /// <param name="e"></param>
        protected virtual void OnClickPlotArea(PlotControl control, HitTestInfo hti, MouseEventArgs e)
        {
            if (System.Windows.Forms.MouseButtons.Left == e.Button)
            {
                Point dragPoint = new Point(e.X, e.Y);
                Pane p = control.PaneFromPoint(dragPoint);
                if (null == p)
                {
                    return;
                }
                bool clickIsOnRange = false;
                // Click is on selected range if we did not click in a way that changed the selections
                if (p.MarkerData is DataItemPlotDataBase)
                {
                    DataItemPlotDataBase mdLeaf = p.MarkerData as DataItemPlotDataBase;
                    DAPlotDataItem nLookup = mdLeaf.GetHighlightItem(); // will be null if nothing highlighted
                    Point paneP = p.ControlPointToPanePoint(dragPoint);
                    double dataX = ((Axis)p.AxisX).CoordinateToData(paneP.X);
                    // The flag is set when the click falls outside every selected range, despite
                    // its name; the range manipulator is then started.
                    if (false == mdLeaf.Selections.Overlaps(dataX, dataX))
                    {
                        clickIsOnRange = true;
                    }
                }
                else
                {
                    // We want range select manip when there are ranges and no marker data.
                    clickIsOnRange = true;
                }

                // We never performs range selection when this button is pressed with 
                // some modifier key.
                if (0x20000 == (0x20000 & (int)Control.ModifierKeys))
                {
                    // Control-click - clear selections           
                    if (p.MarkerData is DataItemPlotDataBase)
                    {
                        ((DataItemPlotDataBase)p.MarkerData).Selections.Clear();
                    }
                    clickIsOnRange = false;
                    if (p.PlotData is DataItemPlotDataBase)
                    {
                        clickIsOnRange = ((DataItemPlotDataBase)p.PlotData).HasHighlightedItem();
                    }
                }
                else
                {
                    // Shift click never starts range selection.
                    if (0x10000 == (0x10000 & (int)Control.ModifierKeys))
                    {
                        // Shift-click - do nothing
                        clickIsOnRange = false;
                    }
                }
                // This will be sent from the MarkerData leaf, so just launch the range select manipulator.
                if (clickIsOnRange)
                {
                    PlotEventManipulatorBase manip = new XRangeSelectEventManipulator(this.EventContext);
                    manip.Push();

                    // Push may not leave the new manipulator on top, so each step checks before
                    // forwarding events.
                    if (Object.ReferenceEquals(manip, this.EventContext.Top))
                    {
                        manip.OnDragStart(control, dragPoint, e);
                    }

                    // A click adds no range, so the manipulator is ended at once to pop itself
                    // instead of staying on the stack.
                    if (Object.ReferenceEquals(manip, this.EventContext.Top))
                    {
                        // nothing actually inserted in the manip. Simulate a mouse up
                        // so that the manipulator removed itself again.
                        manip.OnDragEnd(control, e);
                    }
                }
            }
        }


        public override void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            base.OnKeyDown(sender, e);
            UIUpdateDisplayPlotControlBase uigrcontrol = sender as UIUpdateDisplayPlotControlBase;
            if (null == uigrcontrol)
            {
                return;
            }
            // Delete only raises an event; removing the highlighted item is left to the event's
            // handlers.
            if (Keys.Delete == e.KeyCode)
            {
                // remove the currently highlighted set of data.
                // control must let app know that display item has been deleted
                // by firing an event.
                uigrcontrol.FireDeleteEvent(System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Override for BoxZoomManipulator that we can use to zoom
        /// </summary>
        /// <returns></returns>
        protected override BoxZoomEventManipulator CreateBoxZoomEventManipulator()
        {
            return new DAPlotBoxZoomEventManipulator(this.EventContext);
        }

        /// <summary>
        /// Override for ShiftManipulator
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="startPoint"></param>
        /// <returns></returns>
        protected override EventManipulator CreateShiftEventManipulator(Axis axis, Point startPoint)
        {
            return new DAPlotShiftEventManipulator(this.EventContext, axis, startPoint);
        }

        /// <summary>
        /// Override for stretchManipulator
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="startPoint"></param>
        /// <returns></returns>
        protected override EventManipulator CreateStretchEventManipulator(Axis axis, Point startPoint)
        {
            return new DAPlotStretchEventManipulator(this.EventContext, axis, startPoint);
        }

        private System.Windows.Forms.Cursor Cursor
        {
            get
            {
                // The cursor is created once from the resource and kept until Dispose; the stream
                // can close after the Cursor constructor reads it.
                if (null == m_cursor)
                {
                    Stream istream;
                    using (istream = new MemoryStream(DAPlotResources.DAPlotResources.SELECTRANGE))
                    {
                        m_cursor = new Cursor(istream);
                    }
                }
                return m_cursor;
            }
        }

        /// <summary>
        /// set the cursor shape, including for range select
        /// </summary>
        protected override void SetControlCursor(PlotControl control, HitTestInfo hitTestInfo)
        {
            // The plot area always shows the range-select cursor; other regions use the base
            // cursor.
            if (null != hitTestInfo &&
                HitTestType.PlotArea == hitTestInfo.Type)
            {
                // can't find any predefined cursor for range selection, assuming that we want one soon,
                // we got on ourselves.
                 control.Cursor = Cursor; 
                return;
            }

            base.SetControlCursor(control, hitTestInfo);

        }
    }
    #endregion // DefaultEventManipulator

    #region SelectPeakEventManipulator
    /// <summary>
    /// This manipulator performs peak selection.
    /// </summary>
    public class SelectPeakEventManipulator : DAPlotEventManipulatorBase
    {
        // Trace strings
        private const string CatBase = "SelectPeakEventManipulator";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        private System.Windows.Forms.Cursor m_cursor;
        private bool m_doubleClick;

        /// <summary>
        /// public constructor
        /// </summary>
        /// <param name="context"></param>
        public SelectPeakEventManipulator(IEventContext context) : base(context)
        {
        }

        /// <override/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != m_cursor)
                {
                    m_cursor.Dispose();
                    m_cursor = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Overrides the base
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(sender, e);
            if (System.Windows.Forms.MouseButtons.Left == e.Button)
            {
                PlotControl control = sender as PlotControl;
                if (null != control)
                {
                    // A left press clears ranges in every pane before peak selection starts.
                    DefaultEventManipulator.ClearAllSelections(control);
                }
            }
        }

        /// <summary>
        /// Overrides the base. Selects all peaks in the range of the drag start to end.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnMouseUp", CatEnter);

            // Saved before the base call, which resets Dragging.
            bool thisWasADragAction = this.Dragging;
            //Base code will set dragging to false, so save this now
            Keys modKeys = Control.ModifierKeys;

            base.OnMouseUp(sender, e);


            try
            {
                UIUpdateDisplayPlotControlBase uiControl =
                    sender as UIUpdateDisplayPlotControlBase;
                if (null == uiControl)
                {
                    return;
                }
                if (false == this.m_doubleClick)
                {
                    if (MouseButtons.Left == e.Button)
                    {
                        bool attemptSelection = false;
                        Point startPoint = Point.Empty;
                        // A drag selects over the rubber band's span; a drag with no peak band
                        // makes no selection.
                        if (thisWasADragAction)
                        {
                            // If drag action, we should do peak selection in the start/stop range of the peak select rubberband.
                            PeakSelectRubberBand peakRubber = this.RubberBand as PeakSelectRubberBand;
                            if (null != peakRubber)
                            {
                                startPoint = peakRubber.StartPoint;
                                attemptSelection = true;
                            }
                        }
                        else
                        {
                            // If not control-key being pressed then select the peaks under the mouse click.
                            // Only do this if a LEFT MOUSE CLICK!
                            if (0 == (0x20000 & (int)modKeys))
                            {
                                startPoint = e.Location;
                                attemptSelection = true;
                            }
                        }
                        if (attemptSelection)
                        {
                            HitTestInfo hti = uiControl.HitTest(startPoint);
                            if (null != hti &&
                                HitTestType.PlotArea == hti.Type &&
                                null != hti.Pane)
                            {
                                // The modifiers are read again now, not the ones saved before the
                                // base call.
                                SelectPeaks(hti.Pane, startPoint, e.Location,
                                    !(0 == (0x20000 & (int)Control.ModifierKeys)), // controlkey
                                    !(0 == (0x10000 & (int)Control.ModifierKeys))); // shiftkey
                            }
                        }
                    }
                }
                // If the rubber band was in play, remove it now.
                if (null != this.RubberBand)
                {
                    // Cleared after the base OnMouseUp, which finishes with the band first.
                    this.RubberBand = null; // must happen after OnMouseUp()
                }
            }
            finally
            {
                m_doubleClick = false;
                Trace.WriteLineIf(ts.TraceInfo, "Finish - OnMouseUp", CatFinish);
            }
        }


        /// <summary>
        /// Overrides the base to use SelectPeakRubberBand
        /// </summary>
        protected override void OnDragPlotArea(PlotControl control, Point startPoint, HitTestInfo hitTestInfo,
            MouseEventArgs e)
        {
            Keys modKeys = Control.ModifierKeys;

            // First call the base
            base.OnDragPlotArea(control, startPoint, hitTestInfo, e);

            // If the shift key is pressed, then don't add a peak select rubber band
            if (0 != (0x10000 & (int)modKeys))
            {
                return;
            }

            if (MouseButtons.Left == e.Button && null != hitTestInfo.Pane)
            {
                System.Windows.Forms.MouseEventArgs offsetArg = new System.Windows.Forms.MouseEventArgs(e.Button, e.Clicks, startPoint.X, startPoint.Y, e.Delta);
                UIUpdateDisplayPlotControlBase uigrControl = (UIUpdateDisplayPlotControlBase)control;
                System.Windows.Forms.MouseEventArgs lp_e = offsetArg;
                // Clear out all the ranges in all the all panes.
                DAPlotEventManipulatorBase.SelectPanes(uigrControl, lp_e, (0 == (0x20000 & (int)modKeys)) ? true : false);
                DataItemPlotDataBase plotLeaf = hitTestInfo.Pane.PlotData as DataItemPlotDataBase;
                if (null == plotLeaf)
                {
                    return;
                }
                // A peak band is only shown when the pane has a highlighted item whose peaks can
                // be chosen.
                if (false == plotLeaf.HasHighlightedItem())
                {
                    return;
                }
                Rectangle actualPlotArea = hitTestInfo.Pane.PlotArea.Bounds;
                // The plot area bounds are converted to control coordinates because the band draws
                // on the control.
                actualPlotArea.Location = hitTestInfo.Pane.PanePointToControlPoint(actualPlotArea.Location);
                this.RubberBand = new
                    PeakSelectRubberBand(startPoint, actualPlotArea);
            }
        }

        /// <summary>
        /// Called when mouse button is double clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnMouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnMouseDoubleClick", CatEnter);
            try
            {
                base.OnMouseDoubleClick(sender, e);

                this.m_doubleClick = true;
                // A double click should extract the chromatogram or spectrum unless
                // another manipulator is in effect.
                if (System.Windows.Forms.MouseButtons.Left == e.Button &&
                    (0x20000 & (int)Control.ModifierKeys) == 0)
                {
                    UIUpdateDisplayPlotControlBase control = sender as UIUpdateDisplayPlotControlBase;

                    if (null != control)
                    {
                        // First find out if whether the location is on the selected peak or not.
                        if (IsOnPeak(control, e.Location))
                        {
                            Trace.WriteLineIf(ts.TraceVerbose, "Double click was on a peak. Send ExtractDefaultEventArgs with null", CatVerbose);
                            // Send null to extact all highlighted peaks
                            UIGraphicsExtractDefaultEventArgs args = new UIGraphicsExtractDefaultEventArgs(null, null);
                            control.FireExtractDefaultEvent(args);
                        }
                        else
                        {
                            Trace.WriteLineIf(ts.TraceVerbose, "Double click was NOT on a peak. Send ExtractDefaultEventArgs with the clicked location", CatVerbose);
                            // send the event with the dragged location.
                            DefaultEventManipulator.SendDoubleClickExtractDefaultEvent(control, e.Location,
                                true);
                        }
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - OnMouseDoubleClick", CatFinish);
            }
        }

        /// <summary>
        /// Utility to determine if the location is on a peak.
        /// </summary>
        /// <returns></returns>
        internal static bool IsOnPeak(PlotControl control, Point location)
        {
            if (null == control)
            {
                return false;
            }
            HitTestInfo hti = control.HitTest(location);
            if (null == hti)
            {
                return false;
            }
            if (HitTestType.PlotArea != hti.Type)
            {
                return false;
            }

            Pane pane = hti.Pane;
            if (null == pane)
            {
                return false;
            }

            DataItemPlotDataBase plotLeaf = pane.PlotData as DataItemPlotDataBase;
            if (null == plotLeaf)
            {
                return false;
            }
            DAPlotDataItem hlitem = plotLeaf.GetHighlightItem();
            if (null == hlitem)
            {
                return false;
            }
            IPeakList iPeakList = hlitem.IPeakList;
            if (null == iPeakList)
            {
                return false;
            }
            double p_x, p_y;
            pane.PointToData(pane.ControlPointToPanePoint(location), out p_x, out p_y);

            // Find the list of peaks intersected by the selection rectangle
            for (int idx = iPeakList.Count, idxPk = 0; idxPk < idx; ++idxPk)
            {
                IPeak pk = iPeakList[idxPk];
                IResultAttributes attrs = (IResultAttributes)pk;
                double startPoint = (double)attrs.Value(ResultAttribute.StartX);
                double endPoint = (double)attrs.Value(ResultAttribute.EndX);
                // Only X is compared; the click height does not matter.
                if (startPoint <= p_x && p_x <= endPoint)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Utility to select the peaks with in the start point to end point
        /// </summary>
        internal static void SelectPeaks(Pane pane, Point startPoint, Point endPoint,
            bool controlKey, bool shiftKey)
        {
            //If the shift key is pressed then we should not change the state of the peaks
            //under the rubberband rectangle - since user might be interested in multiple
            //selections.
            if (shiftKey)
            {
                return;
            }

            DataItemPlotDataBase plotLeaf = pane.PlotData as DataItemPlotDataBase;
            if (null == plotLeaf)
            {
                return;
            }

            DAPlotDataItem hlitem = plotLeaf.GetHighlightItem();
            if (null == hlitem)
            {
                return;
            }
            IPeakList iPeakList = hlitem.IPeakList;
            if (null == iPeakList)
            {
                return;
            }
            Point s1Point = pane.ControlPointToPanePoint(startPoint);
            Point e1Point = pane.ControlPointToPanePoint(endPoint);

            // Ordered so a right-to-left drag gives the same range; Y is ignored.
            int startP = Math.Min(s1Point.X, e1Point.X);
            int endP = Math.Max(s1Point.X, e1Point.X);
            double startp, endp, p_y;
            pane.PointToData(new Point(startP, 0), out startp, out p_y);
            pane.PointToData(new Point(endP, 0), out endp, out p_y);

            List<ItemStateChange> stateInfo = new List<ItemStateChange>();
            // Find the list of peaks intersected by the selection rectangle
            for (int idx = iPeakList.Count, idxPk = 0; idxPk < idx; ++idxPk)
            {
                IPeak pk = iPeakList[idxPk];
                IResultAttributes attrs = (IResultAttributes)pk;
                double startPoint1 = (double)attrs.Value(ResultAttribute.StartX);
                double endPoint1 = (double)attrs.Value(ResultAttribute.EndX);
                // A peak is inside when it overlaps the dragged X range at all, not only when
                // fully inside it.
                if (startPoint1 > endp ||
                    endPoint1 < startp)
                {
                    // With Control, highlighted peaks outside the range are re-sent as
                    // highlighted; without it they are turned off. Unhighlighted peaks outside
                    // produce no change.
                    if (controlKey)
                    {
                        // State of this peak is unchanged, but should not be modified
                        if (pk.Highlighted == true)
                        {
                            ItemStateChange change = new ItemStateChange();
                            change.itemId = pk.ID;
                            change.newState = true;
                            stateInfo.Add(change);
                        }
                    }
                    else
                    {
                        if (pk.Highlighted)
                        {
                            // Deselect the peak outside the selection point
                            ItemStateChange change = new ItemStateChange();
                            change.itemId = pk.ID;
                            change.newState = false;
                            stateInfo.Add(change);
                        }
                    }
                }
                else
                {
                    //toggle the state between ui and selected state, toggling is done by plot adapter.
                    ItemStateChange change = new ItemStateChange();
                    // Both branches set the peak highlighted; the adapter receiving the event does
                    // any toggling.
                    if (controlKey)
                    {
                        change.itemId = pk.ID;
                        change.newState = true;
                    }
                    else
                    {
                        change.itemId = pk.ID;
                        change.newState = true;
                    }
                    stateInfo.Add(change);

                }
            }
            // Only fire if non-zero length
            if (0 < stateInfo.Count)
            {
                UIUpdateDisplayPlotControlBase ctrl = pane.PlotControl as UIUpdateDisplayPlotControlBase;
                if (null != ctrl)
                {
                    ctrl.FireHighlightPeaksEvent(new UIDisplayHighlightPeaksEventArgs(hlitem.ItemID, stateInfo.ToArray()));
                }
            }
        }

        private System.Windows.Forms.Cursor Cursor
        {
            get
            {
                if (null == m_cursor)
                {
                    Stream istream;
                    using (istream = new MemoryStream(DAPlotResources.DAPlotResources.SELECTPEAKS))
                    {
                        m_cursor = new Cursor(istream);
                    }
                }
                return m_cursor;
            }
        }

        /// <summary>
        /// set the cursor shape, including for range select
        /// </summary>
        protected override void SetControlCursor(PlotControl control, HitTestInfo hitTestInfo)
        {
            if (null != hitTestInfo &&
                HitTestType.PlotArea == hitTestInfo.Type)
            {
                // can't find any predefined cursor for range selection, assuming that we want one soon,
                // we got on ourselves.
                control.Cursor = Cursor;
                return;
            }

            base.SetControlCursor(control, hitTestInfo);

        }

        /// <summary>
        /// Peak Select Rubber Band
        /// </summary>
        internal class PeakSelectRubberBand : RubberBand
        {
            private System.Drawing.Point m_startPoint;
            private System.Drawing.Rectangle m_rect;

            internal PeakSelectRubberBand(System.Drawing.Point startPoint, System.Drawing.Rectangle rect)
            {
                m_startPoint = startPoint;
                m_rect = rect;
            }

            internal Point StartPoint
            {
                get { return m_startPoint; }
            }

            /// <summary>
            /// Override the draw code 
            /// </summary>
            /// <param name="ctrl"></param>
            /// <param name="pt"></param>
            protected override void Draw(Control ctrl, Point pt)
            {
                // Make sure the start and end points are in bounds.
                int startP = m_startPoint.X;
                int endP = pt.X;
                if (startP < m_rect.Left)
                {
                    startP = m_rect.Left;
                }
                if (startP > m_rect.Right)
                {
                    startP = m_rect.Right;
                }
                if (endP < m_rect.Left)
                {
                    endP = m_rect.Left;
                }
                if (endP > m_rect.Right)
                {
                    endP = m_rect.Right;
                }

                // Inverted lines erase themselves when drawn a second time at the same place.
                using (Graphics g = ctrl.CreateGraphics())
                {
                 GraphicsHelper.DrawLineInvert(g, startP,m_rect.Top, startP, m_rect.Bottom, Color.White);
                 GraphicsHelper.DrawLineInvert(g, endP,m_rect.Top, endP, m_rect.Bottom, Color.White);
                 GraphicsHelper.DrawLineInvert(g, startP, m_rect.Top + m_rect.Height / 2, endP, m_rect.Top + m_rect.Height / 2, Color.White);
                }
            }
        }
    }
    #endregion //SelectPeakEventManipulator

}
