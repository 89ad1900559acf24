/*
 * Handles mouse interaction on time-chart plots so that a left drag across a full-time-range EIC
 * pane sets the current compound's integration window. OnDragStart records the pane and start
 * point and installs a TimeChartAnalyteListRubberBand that shades the dragged span. OnDragEnd
 * converts both ends to data X values, orders them, and writes them as start and end times through
 * ChangeTimechartParameters, re-integrating only after the second write. Each write rebuilds the
 * compound's whole integration-parameter XML and keeps the other parameters' stored values.
 * Commands run through IcpChromSpecUtils.ExecuteCommand, so command failures are shown to the user
 * rather than thrown.
 */
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.EventManipulating.Model;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class TimeChartAnalyteListEventManipulator : IcpChromSpecDefaultEventManipulator
    {

        #region Cursor
        /// <summary>
        /// Win32 call that returns a zero handle when the cursor file cannot be loaded; PickCursor
        /// tests for that zero to fall back to the embedded resource.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern System.IntPtr LoadCursorFromFile(string fileName);
        #endregion

        #region Constructors
        public TimeChartAnalyteListEventManipulator(EventContext eventContext, IcpChromSpecControl plot, PresentationState state)
            : base(eventContext, plot)
        {
            m_eventContext = eventContext;

            m_plot = plot;
            m_state = state;
            // Taken from the plot so that ChangeTimechartParameters later reads the current data
            // set, batch, sample and compound from it.
            m_chromSpec = plot.m_chromSpec;
        }
        #endregion

        #region Fields

        EventContext m_eventContext;
        PresentationState m_state;
        IcpChromSpecControl m_plot;
        ChromSpec m_chromSpec;

        /// <summary>
        /// Drag start in control coordinates; OnDragEnd converts it with m_pane, so both values
        /// must come from the same drag.
        /// </summary>
        Point m_startPoint;
        Pane m_pane;

        Cursor m_pickPeakCursor;

        #endregion


        #region Interface definition

        internal Cursor PickCursor
        {
            get
            {
                // Loaded once and then cached. The relative file path is tried first, and the
                // embedded PickPeak bytes are used only when that load returns a zero handle.
                if (m_pickPeakCursor == null)
                {
                    IntPtr ptr = LoadCursorFromFile("cur/pick_peak_32.cur");
                    if (ptr != IntPtr.Zero)
                    {
                        m_pickPeakCursor = new Cursor(ptr);
                    }
                    else
                    {
                        using (MemoryStream memStream = new MemoryStream(ResICPChromSpec.PickPeak))
                        {
                            m_pickPeakCursor = new Cursor(memStream);
                        }
                    }
                }
                return m_pickPeakCursor;
            }
        }
        #endregion

        #region HitTesting
        /// <summary>
        /// Sets the cursor under the specified position.
        /// </summary>
        /// <param name="control"> Plot control instance.</param>
        /// <param name="hitTestInfo">Hit test information under the specified position.</param>
        protected override void SetControlCursor(PlotControl control, HitTestInfo hitTestInfo)
        {
            // A missing hit result, pane or plot data each resets to the default arrow instead of
            // deferring to the base class.
            if (hitTestInfo == null)
            {
                control.Cursor = Cursors.Default;
                return;
            }
            Pane pane = hitTestInfo.Pane;

            if (pane == null)
            {
                control.Cursor = Cursors.Default;
                return;
            }

            PlotData data = (PlotData)pane.PlotData;

            if (data == null)
            {
                control.Cursor = Cursors.Default;
                return;
            }

            // The pick cursor appears only over the plot area of a full-time-range EIC pane, which
            // matches where OnDragStart begins a rubber band; every other hit goes to the base
            // class.
            if (hitTestInfo.Type == HitTestType.PlotArea)
            {
                if (data.PaneType == PaneType.FullTimeRangeEIC)
                {
                    control.Cursor = PickCursor;
                    return;
                }
            }
            base.SetControlCursor(control, hitTestInfo);
        }

        #endregion

        #region On drag
        public override void OnDragStart(PlotControl control, Point startPoint, System.Windows.Forms.MouseEventArgs e)
        {

            Pane _pane = control.PaneFromPoint(startPoint);
            if (_pane == null) return;
            // Stored before the plot-data and area checks, so it names the pane under the latest
            // drag start even when the drag is passed on to the base.
            m_pane = _pane;

            PlotData data = (PlotData)_pane.PlotData;
            if (data == null) return;

            // Despite its name this holds pane coordinates, the same space InnerBounds is
            // expressed in.
            Point _controlPoint = _pane.ControlPointToPanePoint(startPoint);
            if (_pane.PlotArea.InnerBounds.Contains(_controlPoint))
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if (data.PaneType == PaneType.FullTimeRangeEIC)
                    {
                        // Returning without calling the base leaves this drag to the rubber band
                        // alone; OnDragEnd recognises it by RubberBand being non-null.
                        m_startPoint = startPoint;
                        base.RubberBand = new TimeChartAnalyteListRubberBand(_pane, startPoint, Cursors.Default);
                        return;
                    }
                }
            }

            base.OnDragStart(control, startPoint, e);
        }


        public override void OnDragEnd(PlotControl control, MouseEventArgs e)
        {
            if (base.RubberBand != null)
            {
                // The band is released whether or not the drop point turns out to be inside the
                // plot area.
                base.RubberBand = null;
                // A drag released outside the inner plot area is dropped without changing the
                // method. As in OnDragStart, the point is converted to pane coordinates first.
                if (m_pane.PlotArea.InnerBounds.Contains(m_pane.ControlPointToPanePoint(e.Location)))
                {
                    Point _startPanePoint = m_pane.ControlPointToPanePoint(m_startPoint);
                    Point _endPanePoint = m_pane.ControlPointToPanePoint(e.Location);
                    double _stratDataX, _stratDataY, _endDataX, _endDataY;
                    m_pane.PointToData(_startPanePoint, out _stratDataX, out _stratDataY);
                    m_pane.PointToData(_endPanePoint, out _endDataX, out _endDataY);
                    // A right-to-left drag gives a start later than the end. For example, a start
                    // of 5.2 and an end of 3.1 are swapped, so the window becomes 3.1 to 5.2.
                    if (_stratDataX > _endDataX)
                    {
                        double tmp = _stratDataX;
                        _stratDataX = _endDataX;
                        _endDataX = tmp;
                    }
                    // The start time is written without integrating and the end time with it, so
                    // integration runs once after both are stored; it is skipped only when the
                    // end-time write is refused for permission.
                    ChangeTimechartParameters(Schema.Peak.IntegrationStartTime, _stratDataX, false);
                    ChangeTimechartParameters(Schema.Peak.IntegrationEndTime, _endDataX, true);
                    m_chromSpec.updatePane();
                }

            }
            base.OnDragEnd(control, e);
        }
        #endregion

        #region private methods
        /// <summary>
        /// Change timechart parameters.
        /// </summary>
        /// <param name="schemaNode">the set of parameters should be changed </param>
        /// <param name="value">value</param>
        /// <param name="isIntegrate">True: need to do integrate True: choose the command to change and also integration False: just only change parameters </param>
        private void ChangeTimechartParameters(string schemaNode, object value, bool isIntegrate)
        {
            // DBNull becomes null, which Convert.ToString later renders as an empty string in the
            // XML.
            if (value is DBNull)
            {
                value = null;
            }
            QuantitationDataSet _qz = m_chromSpec.m_currentDataSet;
            // Selects the target-compound row for the chart's current batch, sample and compound;
            // the values are inserted into the filter expression as they are, without quoting.
            string _filter = "{0}={1} AND {2}={3} AND {4}={5}";
            string _filterValue = string.Format(_filter, Batch.BatchID, m_chromSpec.m_currentBatchID,
                Batch.SampleID, m_chromSpec.m_currentSampleID, TargetCompound.CompoundID, m_chromSpec.m_currentCompundID);
            QuantitationDataSet.TargetCompoundRow[] _rows = (QuantitationDataSet.TargetCompoundRow[])_qz.TargetCompound.Select(_filterValue);

            // Nothing is changed when no row matches; with several matches only the first is used.
            if (_rows.Length == 0) return;
            QuantitationDataSet.TargetCompoundRow _row = _rows[0];

            if (_row == null) return;

            // The schema node string must equal a TimechartIntegParamXmlItems member name,
            // otherwise Enum.Parse throws ArgumentException.
            TimechartIntegParamXmlItems schemaNodeValue =
                (TimechartIntegParamXmlItems)Enum.Parse(typeof(TimechartIntegParamXmlItems), schemaNode);

            AppCommandBase cmd =
                CreateTimechartParamCommand
                (schemaNodeValue,
                value,
                _row.CompoundID, _row
                );
            // The result is the command's own value, the permission exception, or null after
            // another command failure; only the permission case is checked below.
            object commandResult = IcpChromSpecUtils.ExecuteCommand(m_state, cmd);


            if (isIntegrate && !(commandResult is CommandPermissionException))
            {
                // Re-integrates the same compound through the same error-reporting wrapper; its
                // result is not examined.
                CmdIntegrateIntegStandardDataForMethodDataSet execCmd = new CmdIntegrateIntegStandardDataForMethodDataSet(m_state.Context, _row.CompoundID);
                IcpChromSpecUtils.ExecuteCommand(m_state, execCmd);
            }
        }

        /// <summary>
        /// Creates the sets of timechart parameters.
        /// </summary>
        /// <param name="integItem">The item that should be changed.</param>
        /// <param name="newValue">new value.</param>
        /// <param name="compoundId">compound ID string.</param>
        /// <param name="targetRow">Data row of target compound.</param>
        /// <returns>App command</returns>
        private AppCommandBase CreateTimechartParamCommand(
                TimechartIntegParamXmlItems integItem,
                object newValue,
                short compoundId,
                QuantitationDataSet.TargetCompoundRow targetRow
            )
        {
            // Invariant culture keeps a point as the decimal separator, so 3.1 is stored as "3.1"
            // whatever the user's locale.
            string label = Convert.ToString(integItem);
            string value = Convert.ToString(newValue, System.Globalization.CultureInfo.InvariantCulture);

            Dictionary<string, string> integ = new Dictionary<string, string>();

            // Every enum member gets an entry, so the XML written back is complete. The edited
            // item takes the new value, and each other item keeps its stored value, or an empty
            // string if it has none.
            foreach (TimechartIntegParamXmlItems item in Enum.GetValues(typeof(TimechartIntegParamXmlItems)))
            {
                if (integItem == item)
                {
                    integ.Add(label, value);
                    continue;
                }
                //Returns an empty value if not specified.
                integ.Add(item.ToString(), GetTimechartIntegParamXMLData(item, targetRow));
            }
            {
                string intXML = XmlUtil.BuildXMLMethodItem(integ);

                // The rebuilt XML replaces the compound's whole IntegrationParameters attribute;
                // the command is only built here and is run by the caller.
                CmdSetMethodTargetCompoundAttribute cmd = new CmdSetMethodTargetCompoundAttribute(
                                                                m_state.Context,
                                                                compoundId,
                                                                Schema.TargetCompound.IntegrationParameters,
                                                                intXML);
                return cmd;
            }
        }

        /// <summary>
        /// Gets the timechart Integration Paramater XML data
        /// </summary>
        internal string GetTimechartIntegParamXMLData(TimechartIntegParamXmlItems integItem, QuantitationDataSet.TargetCompoundRow targetCompoundRow)
        {
            // A null or DBNull cell converts to an empty string and is treated as having no stored
            // parameters.
            string intXML = Convert.ToString(targetCompoundRow[Schema.TargetCompound.IntegrationParameters]);

            if (string.IsNullOrEmpty(intXML))
            {
                return string.Empty;
            }

            Dictionary<string, string> integration = XmlUtil.ParseXMLMethodItem(intXML);

            string label = Convert.ToString(integItem);
            // A missing key comes back as empty, and CreateTimechartParamCommand writes it back as
            // an empty entry.
            string value = integration.ContainsKey(label) ? integration[label] : string.Empty;

            return value;
        }
        #endregion
    }

    /// <summary>
    /// Rubber band that shades the horizontal span between the drag start and the pointer, across
    /// the full height of the pane's inner plot area and clipped to that area.
    /// </summary>
    public class TimeChartAnalyteListRubberBand : RubberBand
    {
        public static int alpha = 255;
        public static int red = 126;
        public static int green = 126;
        public static int blue = 126;

        private Pane m_pane;
        private Point m_startPoint;
        private Cursor m_cursor;
        private bool m_valid;
        private Keys m_modifierKeys;


        public TimeChartAnalyteListRubberBand(Pane pane, Point startPoint, Cursor defaultCursor)
        {
            m_pane = pane;
            m_cursor = defaultCursor;
            m_startPoint = startPoint;
        }

        #region Draw Timechart rubber band


        public override void MoveTo(Control ctrl, Point position)
        {
            if (ctrl == null)
            {
                throw new ArgumentNullException("ctrl");
            }

            // Redraws only when the pointer moved or the modifier keys changed. The old band is
            // erased before the new one is drawn, and the position and control are stored only
            // afterwards, so on the first call Draw still sees no control.
            if (!position.Equals(LastPoint) || m_modifierKeys != Control.ModifierKeys)
            {
                m_valid = true;
                Erase();
                Draw(ctrl, position);
                m_lastPoint = position;
                m_control = ctrl;
                ctrl.Cursor = m_valid ? m_cursor : Cursors.No;
            }
        }

        protected override void Draw(Control ctrl, Point point)
        {
            // Control is still null on the first draw, so the modifier keys held when the drag
            // began are captured only once, here.
            if (this.Control == null)
            {
                m_modifierKeys = Control.ModifierKeys;
            }

            Point[] _points = new Point[] { m_startPoint, point };

            // Always valid in this band, so MoveTo always shows the supplied cursor and never
            // Cursors.No.
            m_valid = true;

            using (Graphics g = ctrl.CreateGraphics())
            {
                // InnerBounds is in pane coordinates, so its location is moved to control
                // coordinates before it becomes the clip; intersecting with any existing clip
                // keeps drawing inside both.
                Rectangle _bounds = m_pane.PlotArea.InnerBounds;
                _bounds.Location = m_pane.PanePointToControlPoint(_bounds.Location);
                Region _clipRegion = new Region(_bounds);
                Region _originalClip = g.Clip;
                if (_originalClip != null)
                {
                    _clipRegion.Intersect(_originalClip);
                }
                g.Clip = _clipRegion;

                int _top = _bounds.Top;
                int _bottom = _bounds.Bottom;

                // Fills from the start X to the pointer X over the full plot height; the Y of both
                // points is ignored, so the band marks only a time range.
                GraphicsHelper.FillRectangleInvert(g, _points[0].X, _top, _points[1].X, _bottom, Color.FromArgb(32, 16, 16));

                // The original clip is restored and the temporary region disposed before the
                // Graphics object is released by the using block.
                g.Clip = _originalClip;
                _clipRegion.Dispose();
            }
        }
        #endregion
    }
}
