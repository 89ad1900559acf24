/*
 * Moves a marker along the highlighted series of a chromatogram display, either following the
 * mouse or stepping one sample at a time with the arrow keys. Mouse down, mouse up and mouse move
 * (move only when Shift is not held) all go through Walk. Walk hit-tests the point, clamps it to
 * the plot area, converts it to a data x and passes it to a WalkSpectraMarker that is created on
 * first use. The marker hooks the plot's DrawPane event to paint a small triangle at the nearest
 * sample, repaints the strips around its old and new positions, and fires an extract event for
 * that single x. The manipulator owns the marker and the cursor and releases both on dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.EventManipulating.Model;

using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.GUI.Plot.Events;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    #region WalkSpectraEventManipulator

    /// <summary>
    /// Walks a marker along the highlighted chromatogram item
    /// </summary>
    public class WalkSpectraEventManipulator : DAPlotEventManipulatorBase
    {
        #region Private fields
        /// <summary>
        /// Created on the first left-button walk and kept until dispose; it holds the current x
        /// that the arrow keys step from.
        /// </summary>
        private WalkSpectraMarker marker;
        /// <summary>
        /// Shown only over the plot area of a chromatogram display; see SetControlCursor.
        /// </summary>
        private Cursor m_cursor;
        private Pane m_pane;
        #endregion
        #region Constructor

        public WalkSpectraEventManipulator(IEventContext context) : base(context)
        {
            // The cursor image is built from resource bytes; the stream is only needed while the
            // Cursor is constructed.
            using(System.IO.MemoryStream stream= new System.IO.MemoryStream(Agilent.MassMelvavelmetry.DataAnalysis.DAPlotResources.DAPlotResources.WALKCHROMATOGRAM))
            {
                m_cursor= new Cursor(stream);
            }
        }
        #endregion
        #region Abstract Interface Implementation
        /// <summary>
        /// Disposing the marker detaches its DrawPane handler from the plot it last drew on.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (marker!=null)
                {
                    marker.Dispose();
                    marker=null;
                }
                if (null != m_cursor)
                {
                    m_cursor.Dispose();
                    m_cursor = null;
                }
            }
            base.Dispose (disposing);
        }
        #endregion
        #region Private Methods
        private void Clear()
        {
            if (null != marker)
            {
                marker.Dispose();
                marker = null;
            }
        }
        #endregion

        #region Implementation of IEventManipulator interface

        /// <summary>
        /// Pane selection runs before the walk, so one click both selects the pane and places the
        /// marker at the clicked x.
        /// </summary>
        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown (sender, e);

            UIUpdateDisplayPlotControlBase control= sender as UIUpdateDisplayPlotControlBase;
            if(null!=control)
            {
                // select the pane
                DAPlotEventManipulatorBase.SelectPanes(control, e, false);
            }

            Walk(sender, e);
        }
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(sender, e);
            // Walking again on release places the marker at the final point of a drag.
            Walk(sender,e);
        }
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove (sender, e);

            // if the shift button is pressed, don't do anything.
            if (0 == ((Int32)Control.ModifierKeys & (Int32)Keys.Shift))
            {
                // Walk ignores events without the left button, so a plain hover never moves the
                // marker.
                Walk(sender, e);
            }
        }

        /// <summary>
        /// Only ChromatogramUIUpdateDisplay senders are handled; a null anywhere along the hit
        /// test, pane, plot data or highlighted item chain ends the walk without moving the marker.
        /// </summary>
        private void Walk(object sender, MouseEventArgs e)
        {
            // when the user presses and drags, move the marker
            ChromatogramUIUpdateDisplay display= sender as ChromatogramUIUpdateDisplay;
            if (null == display)
                return;

            HitTestInfo hitTestInfo = display.HitTest(e.Location);
            if (null == hitTestInfo)
                return;

            m_pane = hitTestInfo.Pane;
            if (null == m_pane)
                return;

            // Only left-button events move the marker, although the earlier checks still run and
            // store m_pane for any button.
            if (MouseButtons.Left == e.Button)
            {
                // convert to XYData coordinates
                DataItemPlotDataBase data= m_pane.PlotData as DataItemPlotDataBase;
                if(null==data)
                    return;

                DAPlotDataItem item = data.GetHighlightItem();
                if (null == item)
                    return;

                // restrict the x coordinate to within the plot area
                Point p= m_pane.ControlPointToPanePoint(new Point(e.X, e.Y));
                Rectangle rect= m_pane.PlotArea.Bounds;
                // Only x is clamped, because only the data x is used. For example, if the plot
                // area spans pane x 40..440, a drag to x 500 is treated as 440.
                if (p.X < rect.Left)
                    p.X = rect.Left;
                if (p.X > rect.Right)
                    p.X = rect.Right;

                double x, y;
                m_pane.PointToData(p, out x, out y);
                if (null == marker)
                {
                    marker = new WalkSpectraMarker();
                }

                // MoveTo receives the display, so the marker moves its drawing hook when a
                // different display is walked.
                marker.MoveTo(display, x, item);
            }
        }

        /// <summary>
        /// Left and Right step the marker by one sample of the first highlighted series that can
        /// move in that direction; nothing happens until a marker exists.
        /// </summary>
        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Top is read before the base handling, and the steps below run only if this
            // manipulator was on top at that point.
            IEventManipulator top = EventContext.Top;
            base.OnKeyDown (sender, e);
            if(!object.ReferenceEquals(this, top))
                return;

            // have the manipulatable arrow keys?
            int dir = 0;
            switch(e.KeyCode)
            {
                case Keys.Left:
                {
                    dir=-1;
                    break;
                }
                case Keys.Right:
                {
                    dir=1;
                    break;
                }
            }
            if(0!=dir)
            {
                if(null!=marker)
                {
                    UIUpdateDisplayPlotControlBase plotControl= sender as UIUpdateDisplayPlotControlBase;
                    if(null==plotControl)
                        return;
                
                    // find a plot control with the highlighted item
                    foreach(Pane pane in plotControl.Panes)
                    {
                        if(null!=pane)
                        {
                            // skip panes that don't have an item
                            DataItemPlotDataBase data= pane.PlotData as DataItemPlotDataBase;
                            if(null!=data && data.HasHighlightedItem())
                            {
                                // walk the items looking for highlighted items
                                for(int i=0;i<data.GetSeriesCount();i++)
                                {
                                    DAPlotDataItem item= data.GetDataItem(i);
                                    if(null!=item)
                                    {
                                        IPlotPreferences preferences= item.IPlotPreferences;
                                        if (null!=preferences && preferences.Highlighted)
                                        {
                                            IFXStore store= item.IFXStore;
                                            if(null!=store)
                                            {
                                                int count = store.Limits.Count;
                                                if(0!=count)
                                                {
                                                    // The step starts from the sample nearest the
                                                    // marker's last x. If that is index 5, Right moves
                                                    // to 6 and Left to 4. Left at index 0 or Right at
                                                    // index count-1 gives an out-of-range index, so this
                                                    // item is skipped and the search continues with
                                                    // later items and panes.
                                                    int index= DAPlotDataItem.FindNearestIndex(store, marker.LastX, 0, count-1);
                                                    index+=dir;
                                                    if(0<=index && index<count)
                                                    {
                                                        // we can move
                                                        double x= store.GetX(index);
                                                        // Returning after the first successful move means
                                                        // only one series drives each key press.
                                                        marker.MoveTo(plotControl, x, item);
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The walk cursor replaces the base cursor only over the plot area of a chromatogram
        /// display; everywhere else the base decides.
        /// </summary>
        protected override void SetControlCursor(PlotControl control, HitTestInfo hitTestInfo)
        {
            if(null!=hitTestInfo && HitTestType.PlotArea==hitTestInfo.Type && control is ChromatogramUIUpdateDisplay)
            {
                control.Cursor= m_cursor;
                return;
            }
            base.SetControlCursor (control, hitTestInfo);
        }
        #endregion
    }
    #endregion

    #region WalkSpectraMarker

    /// <summary>
    /// WalkSpectraMarker constitutes the runtime marker state
    /// </summary>
    internal class WalkSpectraMarker
    {
        #region Private constant members
        /// <summary>
        /// Triangle width and height in pixels, and the basis of the strip width that
        /// InvalidateControl repaints.
        /// </summary>
        private const int Size = 8;
        #endregion
        #region Private fields
        /// <summary>
        /// Plot whose DrawPane event is hooked; null before the first move and after Dispose.
        /// </summary>
        private UIUpdateDisplayPlotControlBase m_plot;
        /// <summary>
        /// Together with m_x, lets MoveTo skip a repeated move to the same item and x.
        /// </summary>
        private int m_lastItemId;
        /// <summary>
        /// The requested data x, not snapped to a sample; drawing snaps it through FindPoint.
        /// </summary>
        private double m_x;
        #endregion
        #region Constructor
        internal WalkSpectraMarker()
        {
        }
        #endregion
        #region Internal Methods
        /// <summary>
        /// Unsubscribing with a newly built delegate works because delegates compare equal when
        /// they share target and method.
        /// </summary>
        internal void Dispose()
        {
            if (null != m_plot)
            {
                m_plot.DrawPane -= new EventHandler<DrawPaneEventArgs>(OnDrawPane);
                m_plot = null;
            }
        }

        internal double LastX
        {
            get { return m_x; }
        }

        /// <summary>
        /// The order of steps matters. First the drawing hook is switched, then the old and new
        /// strips are invalidated before m_x changes. Next the state is stored and Update repaints.
        /// Only after that is the extract event raised, with a range covering just x.
        /// </summary>
        internal void MoveTo(UIUpdateDisplayPlotControlBase plot, double x, DAPlotDataItem item)
        {
            // A repeat of the same item and x returns before any redraw or event, so repeated
            // moves to the same spot raise no extra extract events.
            if (item.ItemID == m_lastItemId && m_x == x)
                return;

            // hook the drawing of the new plot control
            if (!object.ReferenceEquals(plot, m_plot))
            {
                if (null != m_plot)
                {
                    m_plot.DrawPane -= new EventHandler<DrawPaneEventArgs>(OnDrawPane);
                    // The old plot is repainted so its triangle disappears once the handler is
                    // gone.
                    m_plot.Invalidate();
                }
                m_plot = plot;
                if (null != m_plot)
                {
                    m_plot.DrawPane += new EventHandler<DrawPaneEventArgs>(OnDrawPane);
                }
            }
            if (null == m_plot)
                return;

            IFXData data = item.IFXData;
            if (null == data)
                return;

            // build the range to extract
            RangeCollection ranges = new RangeCollection();
            ranges.DataUnit = data.DataUnits.XUnit;
            ranges.DataValueType = data.DataUnits.XValueType;
            // A degenerate range from x to x, in the item's own x unit and value type, requests
            // the data at that single x.
            IRange range = new MinMaxRange(x, x);
            range.DataUnit = data.DataUnits.XUnit;
            range.DataValueType = data.DataUnits.XValueType;
            ranges.Add(range);

            // Invalidating at the old x before storing the new one clears the previous triangle
            // and exposes the area for the new one.
            InvalidateControl(m_x);
            InvalidateControl(x);
            m_x = x;
            m_lastItemId = item.ItemID;
            // Update forces the pending repaint before the extract event is handled.
            m_plot.Update();
            m_plot.FireExtractDefaultEvent(new UIGraphicsExtractDefaultEventArgs(ranges, item.IDataItem));
        }

        /// <summary>
        /// Snaps x to the nearest stored sample and returns that sample's coordinates; returns
        /// false with zeros when the store is empty or the found index lies outside 0..count-1.
        /// </summary>
        internal static bool FindPoint(IFXStore store, double x, out double xx, out double yy)
        {
            xx = yy = 0.0;
            int count = store.Limits.Count;
            if (0 == count)
                return false;

            int index = DAPlotDataItem.FindNearestIndex(store, x, 0, count - 1);
            if (0 > index || index >= count)
                return false;

            xx = store.GetX(index);
            yy = store.GetY(index);
            return true;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Maps x to a pixel using the first visible pane and invalidates a vertical strip the full
        /// client height around it. With x at pixel 100 and Size 8, the strip spans 96 to 104
        /// (width 9), which covers the triangle's base.
        /// </summary>
        private void InvalidateControl(double x)
        {
            if (null == m_plot)
                return;

            int row = m_plot.FirstVisibleRow;
            int column = m_plot.FirstVisibleColumn;
            // Nothing is invalidated when the first visible row or column lies outside the pane
            // grid.
            if (0 <= row && 0 <= column && row < m_plot.Panes.RowCount && column < m_plot.Panes.ColumnCount)
            {
                Pane pane = m_plot.Panes[row, column];
                if (null == pane)
                    return;

                Point p = pane.DataToPoint(x, 0.0);
                p = pane.PanePointToControlPoint(p);
                Rectangle rect = m_plot.ClientRectangle;
                rect.X = p.X - Size / 2;
                rect.Width = Size + 1;
                m_plot.Invalidate(rect);
            }
        }

        /// <summary>
        /// Runs for each pane the plot draws and marks every highlighted series at the sample
        /// nearest m_x.
        /// </summary>
        private void OnDrawPane(object sender, DrawPaneEventArgs e)
        {
            Pane pane = e.Pane;
            DataItemPlotDataBase data = pane.PlotData as DataItemPlotDataBase;
            if (null == data)
                return;

            Graphics g = e.Graphics;
            Rectangle paneRect = e.PaneRectangle;
            using (Pen pen = new Pen(pane.PlotControl.ForeColor))
            {
                // Clipping to the pane rectangle keeps a triangle near an edge from spilling into
                // neighbouring panes; the previous clip is restored in finally.
                Region clip = new Region(e.PaneRectangle);
                Region oldClip = g.Clip;
                g.Clip = clip;
                try
                {
                    for (int i = 0; i < data.GetSeriesCount(); i++)
                    {
                        DAPlotDataItem item = data.GetDataItem(i);
                        if (null == item)
                            return;

                        double xx, yy;
                        if (item.IPlotPreferences.Highlighted && FindPoint(item.IFXStore, m_x, out xx, out yy))
                        {
                            // draw a triangle pointing at the data point
                            Point p = pane.DataToPoint(xx, yy);
                            // DataToPoint gives pane coordinates; adding the pane rectangle's
                            // offset converts them to graphics coordinates.
                            p.X += paneRect.Left;
                            p.Y += paneRect.Top;
                            g.Clip = clip;
                            // The apex sits on the data point and the base lies Size pixels above
                            // it. For a point at (100, 50), the base corners are (96, 42) and
                            // (104, 42).
                            g.DrawLine(pen, p.X, p.Y, p.X - Size / 2, p.Y - Size);
                            g.DrawLine(pen, p.X - Size / 2, p.Y - Size, p.X + Size / 2, p.Y - Size);
                            g.DrawLine(pen, p.X + Size / 2, p.Y - Size, p.X, p.Y);
                        }
                    }
                }
                finally
                {
                    g.Clip = oldClip;
                    clip.Dispose();
                }
            }
        }
        #endregion
    }
    #endregion
}
