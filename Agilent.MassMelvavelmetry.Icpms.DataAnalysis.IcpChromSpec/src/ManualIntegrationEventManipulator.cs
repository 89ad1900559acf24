using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.EventManipulating.Model;
using Agilent.MassMelvavelmetry.GUI.Plot;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// ICP version of manual integration. It adds clicking to delete extra peaks, an optional
    /// marker that follows the peak shape, and a box zoom on right drag.
    /// </summary>
    class ManualIntegrationEventManipulator : Agilent.MassMelvavelmetry.GUI.Plot.ManualIntegrationEventManipulator
    {
        /// <summary>
        /// The CAT error
        /// </summary>
        const string CatError = "[ERROR] ManualIntegrationEventManipulator";

        /// <summary>
        /// The m_plot
        /// </summary>
        IcpChromSpecControl m_plot;
        /// <summary>
        /// The m_pick peak cursor
        /// </summary>
        Cursor m_pickPeakCursor;
        /// <summary>
        /// The m_delete manual integration
        /// </summary>
        Cursor m_deleteManualIntegration;

        /// <summary>
        /// The m_manual integ cursor
        /// </summary>
        Cursor m_manualIntegCursor;


        /// <summary>
        /// The m_analysis mode
        /// </summary>
        AnalysisMode m_analysisMode;
        /// <summary>
        /// The m_manual integration
        /// </summary>
        IManualIntegration m_manualIntegration;
        /// <summary>
        /// The m_event context
        /// </summary>
        EventContext m_eventContext;

        #region Cursor
        /// <summary>
        /// Loads the cursor from file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>System.IntPtr.</returns>
        [DllImport("user32.dll")]
        private static extern System.IntPtr LoadCursorFromFile(string fileName);

        #endregion


        /// <summary>
        /// The m_prev point
        /// </summary>
        internal Point m_prevPoint;
        /// <summary>
        /// The m_curr point
        /// </summary>
        internal Point m_currPoint;

        /// <summary>
        /// The m_tmp curr point
        /// </summary>
        internal Point m_tmpCurrPoint;


        /// <summary>
        /// The m_is drag
        /// </summary>
        internal bool m_isDrag;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManualIntegrationEventManipulator"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="manualIntegration">The manual integration.</param>
        /// <param name="control">The control.</param>
        /// <param name="analysisMode">The analysis mode.</param>
        internal ManualIntegrationEventManipulator(EventContext context, IManualIntegration manualIntegration,
                                  IcpChromSpecControl control, AnalysisMode analysisMode)
            : base(context, manualIntegration)
        {

            // m_isDrag starts false, so clicks can delete peaks until the first drag starts.
            m_eventContext = context;
            m_plot = control;
            m_manualIntegration = manualIntegration;
            m_analysisMode = analysisMode;

            m_prevPoint = new Point();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the pick cursor is disposed here; the delete and manual integration cursors are
            // not released.
            if (disposing)
            {
                if (null != m_pickPeakCursor)
                {
                    m_pickPeakCursor.Dispose();
                    m_pickPeakCursor = null;
                }

            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called when [mouse up].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        public override void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            HitTestInfo _info = m_plot.HitTest(e.Location);

            // Peak deletion and middle-click autoscale happen only on a plot-area hit with a pane.
            if ((_info != null) && (HitTestType.PlotArea == _info.Type) && (_info.Pane != null))
            {
                Pane _pane = _info.Pane;
                PlotData _data = (PlotData)_pane.PlotData;

                //Right click menu zoom out event by mouse center button.
                if ((_data) != null && (MouseButtons.Middle == e.Button))
                {
                    m_plot.AutoScale = true;
                }


                if (_data != null)
                {
                    if (_data.PaneType == PaneType.FullTimeRangeEIC || _data.PaneType == PaneType.TIC)
                    {

                        // A left button release that ended a drag must not delete a peak, so this
                        // relies on m_isDrag still being set. OnDragEnd clears it, so the order of
                        // the two events matters.
                        if (e.Button == System.Windows.Forms.MouseButtons.Left && !m_isDrag)
                        {
                            int _targetIndex = CheckCursorOnAnotherPeak(_pane, e.Location);

                            if (_targetIndex >= 0)
                            {

                                m_plot.DeleteSpecifiedPeak(_pane, _targetIndex);
                                m_plot.m_chromSpec.updatePane();
                            }
                        }
                    }
                }
            }



            ((ManualIntegration)m_manualIntegration).m_currPoint = m_tmpCurrPoint;


            base.OnMouseUp(sender, e);
        }


        public override void OnStart()
        {
            base.OnStart();
        }

        public override void OnEnd()
        {
            base.OnEnd();

        }

        /// <summary>
        /// ドラッグが開始されたときのイベントをハンドルする
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="e">The mouse event args.</param>
        public override void OnDragStart(PlotControl control, Point startPoint, MouseEventArgs e)
        {
            // Set before any other work so SetControlCursor and OnMouseUp treat the gesture as a
            // drag.
            m_isDrag = true; //drag start
            int _row;
            int _col;

            control.PaneIndexFromPoint(startPoint, out _row, out _col);
            // A drag that starts outside every pane is left to the base class.
            Pane _pane = control.PaneFromPoint(startPoint);
            if (_pane == null)
            {
                base.OnDragStart(control, startPoint, e);
                return;
            }
            Rectangle _rectAxisX = _pane.AxisX.Bounds;
            int _heightAxisX = _rectAxisX.Height;

            int _widthAxisY = _pane.AxisY.Bounds.Width;
            Rectangle _rectPlotArea = _pane.PlotArea.Bounds;



            ///plotAreaの左上の点
            Point _plotLeftUpPoint = new Point(_rectPlotArea.X - _widthAxisY, _rectPlotArea.Y);
            ///plotAreaの右下の点
            Point _plotRightBottomPoint = new Point(_rectPlotArea.Width + _widthAxisY, _rectPlotArea.Height + _heightAxisX);
            ///plotAreaの左上の絶対座標点
            Point _plotLeftUpAbs = _pane.PanePointToControlPoint(_plotLeftUpPoint);
            ///plotAreaの右下の絶対座標点
            Point _plotRightBttomAbs = _pane.PanePointToControlPoint(_plotRightBottomPoint);
            ///plotAreaの絶対座標位置
            Rectangle _rectControlArea = new Rectangle(_plotLeftUpAbs.X, _plotLeftUpAbs.Y, _plotRightBttomAbs.X, _plotRightBttomAbs.Y);

            ///plotAreaの左
            int _left = _rectPlotArea.Left;
            ///plotAreaの下
            int _bottom = _rectPlotArea.Bottom;
            // The bottom-left corner of the plot area, in control coordinates, is passed to the
            // zoom manipulator as its drag start point.
            Point _x = _pane.PanePointToControlPoint(new Point(_left, _bottom));


            HitTestInfo _info = control.HitTest(startPoint);

            // A right drag inside the area with no hit item starts a box zoom, pushed as the
            // active manipulator, and does not go to the base class.
            if (_rectControlArea.Contains(startPoint) == true && _info == null)
            {
                if (MouseButtons.Right == e.Button)
                {
                    // Clearly see the selected area when zooming on the Chromatogram

                    //See IcpChromSpecBoxZoomEventManipulator.OnDraging

                    IcpChromSpecBoxZoomEventManipulator _Mipu = new IcpChromSpecBoxZoomEventManipulator(m_eventContext, _pane);
                    if (_Mipu != null)
                    {
                        _Mipu.Push();
                        _Mipu.OnDragStart(control, _x, e);
                    }
                    return;
                }

            }
            else
            {
                // When following the peak shape, a left drag starts from the snapped point
                // recorded at mouse down instead of the raw cursor point.
                if (m_plot.m_chromSpec.FollowPeakShape)
                {
                    if (MouseButtons.Left == e.Button)
                    {
                        base.OnDragStart(control, m_currPoint, e);
                        return;
                    }
                }
                base.OnDragStart(control, startPoint, e);
            }
        }

        /// <summary>
        /// Called [handle drag end event when drag end].
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="e">The mouse event args.</param>
        public override void OnDragEnd(PlotControl control, MouseEventArgs e)
        {
            // Resets the marker so the next mouse move does not invert-erase the old position.
            m_prevPoint = new Point();
            m_isDrag = false;
            base.OnDragEnd(control, e);
        }

        /// <summary>
        /// Called [mouse down].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        public override void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Captures the snapped point before the base class may start a drag that uses it.
            m_currPoint = m_tmpCurrPoint;
            base.OnMouseDown(sender, e);
        }

        /// <summary>
        /// Called [mouse move].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        public override void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // With follow peak shape on, every mouse move redraws the marker on the nearest data
            // point.
            if (m_plot.m_chromSpec.FollowPeakShape)
            {
                DrawSmallArrowOnChromato(e.X, e.Y);
            }

            base.OnMouseMove(sender, e);


        }

        /// <summary>
        /// Sets the cursor under the specified position.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="point">The point.</param>
        protected override void SetControlCursor(PlotControl control, Point point)
        {
            Pane _pane = control.PaneFromPoint(point);

            // Hovering over an extra peak shows the delete cursor, except while dragging;
            // otherwise the cursor depends on the manual integration hit test.
            int _targetIndex = CheckCursorOnAnotherPeak(_pane, point);
            if (_targetIndex >= 0 && !m_isDrag)
            {
                control.Cursor = DeleteManualIntegrationCursor;
                return;
            }

            ManualIntegrationType mi = m_manualIntegration.HitTest(_pane, point);
            if (mi == ManualIntegrationType.None)
            {
                base.SetControlCursor(control, point);
            }
            else
            {
                control.Cursor = this.ManualIntegration;
            }
        }



        /// <summary>
        /// Checks whether the cursor is over another peak.
        /// </summary>
        /// <param name="pane">The pane.</param>
        /// <param name="point">Point of mouse position.</param>
        /// <returns>Index of the peak under the point, or -1.</returns>
        private int CheckCursorOnAnotherPeak(Pane pane, Point point)
        {
            if (pane != null)
            {
                // Assumes the pane belongs to an IcpChromSpecControl, because extra peaks are
                // stored there.
                IcpChromSpecControl _icpChromSpec = (IcpChromSpecControl)pane.PlotControl;
                if (pane.PlotData != null)
                {
                    PlotData _data = (PlotData)pane.PlotData;
                    if (_data.PaneType == PaneType.FullTimeRangeEIC || _data.PaneType == PaneType.TIC)
                    {
                        //Convert point into Pane.PlateArea
                        Point _point = pane.ControlPointToPanePoint(point);

                        //Specify the graph lateral axis and into the Y axis.
                        double _dataX;
                        double _dataY;
                        pane.PointToData(_point, out _dataX, out _dataY);



                        // Extra peaks are keyed by file path, tune step, ion and pane type, so the
                        // key must match exactly the one used when they were stored.
                        CommentDictionaryKey _key = new CommentDictionaryKey(
                        _data.FullPathName, _data.TuneStep, _data.SelectedIon, _data.PaneType);


                        if (_icpChromSpec.m_additionalPeaks.ContainsKey(_key))
                        {
                            // If you are on the right area of the peak scene, get the Index

                            PeaksData _peaksData = _icpChromSpec.m_additionalPeaks[_key];
                            for (int i = 0; i < _peaksData.PeakCount; i++)
                            {
                                double _startX = _peaksData.StartBaselineX(i);
                                double _endX = _peaksData.EndBaselineX(i);

                                if (_dataX > _startX && _dataX < _endX)
                                {

                                    return i;
                                }
                            }
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Gets the delete manual integration cursor.
        /// </summary>
        /// <value>The delete manual integration cursor.</value>
        internal Cursor DeleteManualIntegrationCursor
        {
            get
            {
                if (m_deleteManualIntegration == null)
                {
                    IntPtr ptr = LoadCursorFromFile("cur/delete_manual_integration_32.cur");
                    if (ptr != IntPtr.Zero)
                    {
                        m_deleteManualIntegration = new Cursor(ptr);
                    }
                    else
                    {
                        using (MemoryStream memStream = new MemoryStream(ResICPChromSpec.ProhibitManualIntegration))
                        {
                            m_deleteManualIntegration = new Cursor(memStream);
                        }
                    }
                }
                return m_deleteManualIntegration;
            }
        }


        /// <summary>
        /// Gets the manual integration cursor.
        /// </summary>
        /// <value>The manual integration cursor.</value>
        internal Cursor ManualIntegration
        {
            get
            {
                if (m_manualIntegCursor == null)
                {
                    IntPtr ptr = LoadCursorFromFile("cur/manual_integration_32.cur");
                    if (ptr != IntPtr.Zero)
                    {
                        m_manualIntegCursor = new Cursor(ptr);
                    }
                    else
                    {
                        using (MemoryStream memStream = new MemoryStream(ResICPChromSpec.MANUALINTEGRATION))
                        {
                            m_manualIntegCursor = new Cursor(memStream);
                        }
                    }
                }
                return m_manualIntegCursor;
            }
        }

        //Call from ManualIntegration Methond!!!
        protected override RubberBand CreateRubberBand(Pane pane, Point startPoint, ManualIntegrationType type)
        {
            // Time charts get a full-height band; other modes get the chromatogram rubber band,
            // which also receives the follow-peak-shape setting.
            if (AnalysisMode.Timechart == m_analysisMode)
            {
                return new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.TimeChartManualIntegrationRubberBand(
                                m_manualIntegration, pane, startPoint, this.DefaultCursor);
            }

            else
            {
                return new ChromatoManualIntegrationRubberBand(m_manualIntegration,
                                    pane, startPoint, this.DefaultCursor, m_plot.m_chromSpec.FollowPeakShape, this);
            }
        }



        #region Private Method

        /// <summary>
        /// Draws a 10-pixel vertical marker above the data point nearest the cursor X, using
        /// inverting lines so that drawing it again erases it.
        /// </summary>
        private void DrawSmallArrowOnChromato(int x, int y)
        {
            Point _point = new Point(x, y);
            Pane _pane = m_plot.PaneFromPoint(_point);

            if (_pane != null)
            {
                if (_pane.PlotData != null)
                {
                    PlotData _data = (PlotData)_pane.PlotData;
                    if (_data.PaneType == PaneType.Target || _data.PaneType == PaneType.Qualifier || _data.PaneType == PaneType.FullTimeRangeEIC || _data.PaneType == PaneType.TIC)
                    {
                        // The point is the area for drawing
                        if (_pane.Bounds.Contains(_point))
                        {
                            //The point revises the point of the Points to see the cursol
                            Point _panePoint = _pane.ControlPointToPanePoint(_point);

                            // Converts the point in the ion abundance
                            double _dataX;
                            double _dataY;
                            _pane.PointToData(_panePoint, out _dataX, out _dataY);

                            // Acquire the nearest data point
                            double _xValue;
                            double _yValue;
                            // Snaps to the nearest data point, so the marker sits on the trace
                            // rather than at the cursor.
                            _data.GetNearestPoint(_dataX, out _xValue, out _yValue);

                            // Acquire the value rightly where relative to the figure peak
                            Point _tmpPoint = _pane.DataToPoint(_xValue, _yValue);

                            // The point revising the point plots a grip mark
                            Point _currPoint = _pane.PanePointToControlPoint(_tmpPoint);
                            Point _targetPoint = new Point(_currPoint.X, _currPoint.Y - 10);

                            Graphics g = m_plot.CreateGraphics();
                            try
                            {
                                Rectangle _bounds = _pane.PlotArea.InnerBounds;
                                _bounds.Location = _pane.PanePointToControlPoint(_bounds.Location);
                                Region _clipRegion = new Region(_bounds);
                                Region _originalClip = g.Clip;
                                if (_originalClip != null)
                                {
                                    _clipRegion.Intersect(_originalClip);
                                }
                                g.Clip = _clipRegion;

                                // Redraws only when the snapped point moves. The first inverted
                                // line erases the old marker; on the first move m_prevPoint is
                                // (0,0), and that line is clipped away unless the plot area covers
                                // (0,0).
                                if (m_prevPoint != _currPoint)
                                {
                                    Point prevTarget = new Point(m_prevPoint.X, m_prevPoint.Y - 10);

                                    GraphicsHelper.DrawLineInvert(g, m_prevPoint.X, m_prevPoint.Y, prevTarget.X, prevTarget.Y, Color.White);
                                    GraphicsHelper.DrawLineInvert(g, _currPoint.X, _currPoint.Y, _targetPoint.X, _targetPoint.Y, Color.White);

                                    // The snapped point is kept so mouse down and mouse up can use
                                    // it as the drag anchor.
                                    m_tmpCurrPoint = _currPoint;
                                    m_prevPoint = _currPoint;

                                }
                                g.Clip = _originalClip;
                                _clipRegion.Dispose();
                            }
                            finally
                            {
                                if (g != null)
                                {
                                    g.Dispose();
                                }
                            }
                        }
                    }
                }

            }


        }
        #endregion




    }

    /// <summary>
    /// Time-chart manual integration band: full-height lines at both ends, a centre line with
    /// arrowheads, and an inverted fill.
    /// </summary>
    public class TimeChartManualIntegrationRubberBand : RubberBand
    {
        /// <summary>
        /// The m_manual integration
        /// </summary>
        private IManualIntegration m_manualIntegration;
        /// <summary>
        /// The m_pane
        /// </summary>
        private Pane m_pane;
        /// <summary>
        /// The m_start point
        /// </summary>
        private Point m_startPoint;
        /// <summary>
        /// The m_cursor
        /// </summary>
        private Cursor m_cursor;
        /// <summary>
        /// The m_valid
        /// </summary>
        private bool m_valid;
        /// <summary>
        /// The m_modifier keys
        /// </summary>
        private Keys m_modifierKeys;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeChartManualIntegrationRubberBand"/> class.
        /// </summary>
        /// <param name="manualIntegration">The manual integration.</param>
        /// <param name="pane">The pane.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="defaultCursor">The default cursor.</param>
        public TimeChartManualIntegrationRubberBand(IManualIntegration manualIntegration, Pane pane, Point startPoint, Cursor defaultCursor)
        {

            m_manualIntegration = manualIntegration;
            m_pane = pane;
            m_cursor = defaultCursor;
            m_startPoint = startPoint;
        }


        /// <summary>
        /// Moves to.
        /// </summary>
        /// <param name="ctrl">The CTRL.</param>
        /// <param name="position">The position.</param>
        public override void MoveTo(Control ctrl, Point position)
        {
            if (ctrl == null)
            {
                throw new ArgumentNullException("ctrl");
            }

            // Changing the modifier keys redraws the band even if the mouse has not moved.
            if (!position.Equals(LastPoint) || m_modifierKeys != Control.ModifierKeys)
            {
                m_valid = true;
                Erase();
                Draw(ctrl, position);
                {
                    m_lastPoint = position;
                    m_control = ctrl;
                    ctrl.Cursor = m_valid ? m_cursor : Cursors.No;
                }
            }
        }

        /// <summary>
        /// Draws the specified ctrl.
        /// </summary>
        /// <param name="ctrl">The CTRL.</param>
        /// <param name="point">The point.</param>
        protected override void Draw(Control ctrl, Point point)
        {
            if (this.Control == null)
            {
                // this is called when first drawn
                m_modifierKeys = Control.ModifierKeys;
            }

            // The manual integration returns null when the position is not valid; the band is then
            // not drawn, and the cursor becomes Cursors.No.
            Point[] _points = m_manualIntegration.GetRubberBandPoints(m_pane, m_startPoint, point, m_modifierKeys);
            if (_points == null)
            {
                m_valid = false;
                return;
            }

            m_valid = true;

            using (Graphics g = ctrl.CreateGraphics())
            {
                Rectangle _bounds = m_pane.PlotArea.InnerBounds;
                _bounds.Location = m_pane.PanePointToControlPoint(_bounds.Location);
                Region _clipRegion = new Region(_bounds);
                Region _originalClip = g.Clip;
                if (_originalClip != null)
                {
                    _clipRegion.Intersect(_originalClip);
                }
                g.Clip = _clipRegion;

                int _lastIndex = _points.Length - 1;
                int _top = _bounds.Top;
                int _bottom = _bounds.Bottom;
                // The vertical midpoint of the inner plot area, where the arrow line is drawn; for
                // example, top 20 and bottom 220 give 120.
                int _center = (_top + _bottom) / 2;

                GraphicsHelper.DrawLineInvert(g, _points[0].X, _top, _points[0].X, _bottom, Color.White);
                GraphicsHelper.DrawLineInvert(g, _points[_lastIndex].X, _top, _points[_lastIndex].X, _bottom, Color.White);
                GraphicsHelper.DrawLineInvert(g, _points[0].X, _center, _points[_lastIndex].X, _center, Color.White);


                // Arrowheads point outward, with 10-pixel diagonals at each end.
                GraphicsHelper.DrawLineInvert(g, _points[0].X, _center, _points[0].X + 10, _center + 10, Color.White);
                GraphicsHelper.DrawLineInvert(g, _points[0].X, _center, _points[0].X + 10, _center - 10, Color.White);
                GraphicsHelper.DrawLineInvert(g, _points[_lastIndex].X, _center, _points[_lastIndex].X - 10, _center - 10, Color.White);
                GraphicsHelper.DrawLineInvert(g, _points[_lastIndex].X, _center, _points[_lastIndex].X - 10, _center + 10, Color.White);


                GraphicsHelper.FillRectangleInvert(g, _points[0].X, _top, _points[_lastIndex].X, _bottom, Color.FromArgb(32, 16, 16));

                g.Clip = _originalClip;
                _clipRegion.Dispose();
            }
        }
    }
}
