/*
 * Lets the user add or delete element labels on a single-spectrum plot by clicking, and the cursor
 * shows which action a click will take. OnMouseMove records the pointer position. SetControlCursor
 * uses that position to pick the delete cursor when the pointer is over an element symbol marker,
 * the add cursor when it is over an integer X that the spectrum contains, and a refusal cursor
 * otherwise. OnMouseUp then acts on whichever cursor is showing: a delete click asks for OK and
 * removes the label from the element template, and an add click passes the rounded X to
 * LaunchICPINFOEXE. The cursor object is what links the two methods, so each cursor is created
 * once and cached.
 */
using System;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.GUI.Plot;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Works on the pane last hit in the plot area, and hands that pane to the ChromSpec on each
    /// left click.
    /// </summary>
    internal class ElementTemplateManipulator : IcpChromSpecDefaultEventManipulator
    {
        #region members

        private ChromSpec m_chromSpec;
        private IcpChromSpecControl m_plot;
        /// <summary>
        /// Each cursor is created on first use by the properties below. OnMouseUp compares
        /// m_plot.Cursor with these same instances by reference, so they must not be replaced once
        /// created.
        /// </summary>
        private Cursor m_addElementTemplateCursor;
        private Cursor m_canNotAddElementTemplateCursor;
        private Cursor m_deleteElementTemplateCursor;

        private ElementTemplate m_elementTemplate;

        /// <summary>
        /// Pane last found under the pointer in the plot area, refreshed by both SetControlCursor
        /// and OnMouseUp.
        /// </summary>
        private Pane m_paneForElementTemplate;
        /// <summary>
        /// Passed unchanged to LaunchICPINFOEXE.
        /// </summary>
        private IntPtr m_handle;

        private SelectedColorForElementTemplatet m_selectedColorForElementTamplate;

        /// <summary>
        /// Last pointer position in control coordinates, written by OnMouseMove. SetControlCursor
        /// reads it because it receives only hit test information, not a point.
        /// </summary>
        private int m_x, m_y;

        #endregion

        #region AddCompoundEventManipulator methods
        /// <summary>
        /// open cursor file
        /// </summary>
        /// <param name="fileName">cursor file path</param>
        /// <returns>cursor file </returns>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint="LoadCursorFromFile")]
        private static extern IntPtr LoadCursorFromFile(String fileName);


        /// <summary>
        /// Only stores its collaborators; the cursors are built later, on first use.
        /// </summary>
        public ElementTemplateManipulator(EventContext context, ChromSpec chromSpec, IcpChromSpecControl ctrl, IntPtr handle, SelectedColorForElementTemplatet selectedColorForElementTamplate, ElementTemplate elementTemplate)
            : base(context, ctrl)
        {
            m_plot = ctrl;
            m_paneForElementTemplate = null;
            m_handle = handle;
            m_selectedColorForElementTamplate = selectedColorForElementTamplate;
            m_chromSpec = chromSpec;
            m_elementTemplate = elementTemplate;
        }
        #endregion

        #region methods
        /// <summary>
        /// cursor to add element information
        /// </summary>
        internal Cursor AddElementTemplateCursor
        {
            get
            {
                // The cursor file on a relative path is tried first. When that load returns a zero
                // handle, the cursor is built from the embedded resource bytes instead.
                if (m_addElementTemplateCursor == null)
                {
                    IntPtr handle = LoadCursorFromFile("cur/add_element_template_32.cur");
                    if (handle != IntPtr.Zero)
                    {
                        m_addElementTemplateCursor = new Cursor(handle);
                    }
                    else
                    {
                        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(ResICPChromSpec.AddElementTemplate))
                        {
                            m_addElementTemplateCursor = new Cursor(ms);
                        }
                    }
                }

                return m_addElementTemplateCursor;
            }
        }

        /// <summary>
        /// cursor to can't add element information
        /// </summary>
        internal Cursor CanNotElementTemplateCursor
        {
            get
            {
                // Same file-then-resource fallback as AddElementTemplateCursor, cached after the
                // first call.
                if (m_canNotAddElementTemplateCursor == null)
                {
                    IntPtr handle = LoadCursorFromFile("cur/cannot_add_element_template_32.cur");
                    if (handle != IntPtr.Zero)
                    {
                        m_canNotAddElementTemplateCursor = new Cursor(handle);
                    }
                    else
                    {
                        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(ResICPChromSpec.CanNotAddElementTemplate))
                        {
                            m_canNotAddElementTemplateCursor = new Cursor(ms);
                        }
                    }
                }

                return m_canNotAddElementTemplateCursor;
            }
        }

        /// <summary>
        /// cursor to delete existing element information
        /// </summary>
        internal Cursor DeleteElementTemplateCursor
        {
            get
            {
                // Same file-then-resource fallback as AddElementTemplateCursor, cached after the
                // first call.
                if (m_deleteElementTemplateCursor == null)
                {
                    IntPtr handle = LoadCursorFromFile("cur/delete_element_template_32.cur");
                    if (handle != IntPtr.Zero)
                    {
                        m_deleteElementTemplateCursor = new Cursor(handle);
                    }
                    else
                    {
                        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(ResICPChromSpec.DeleteElementTemplate))
                        {
                            m_deleteElementTemplateCursor = new Cursor(ms);
                        }
                    }
                }

                return m_deleteElementTemplateCursor;
            }
        }

        /// <summary>
        /// set cursor code
        /// </summary>
        /// <param name="control">control which is associated with the cursor</param>
        /// <param name="hitTestInfo">cursor hit test information</param>
        protected override void SetControlCursor(PlotControl control, HitTestInfo hitTestInfo)
        {
            // Without hit information the current cursor is left as it is.
            if (hitTestInfo == null)
                return;

            // Inside the plot area every path returns here without reaching the base handler;
            // other areas fall through to the base cursor.
            if (hitTestInfo.Type == HitTestType.PlotArea)
            {
                m_paneForElementTemplate = hitTestInfo.Pane;
                PlotData pd = (PlotData)m_paneForElementTemplate.PlotData;

                // No data on the pane: return with the cursor unchanged.
                if (pd == null)
                    return;

                if (pd.ISpectrumList.Count != 1) // TimeChromatogrom only
                {
                    control.Cursor = Cursors.No;
                    return;
                }

                PlotData markerData = (PlotData)(m_paneForElementTemplate.MarkerData);

                bool deleteElementTemplateCursorOnMarker = false;
                if (markerData != null)
                {
                    // Every marker is tested, and one hit is enough to choose the delete cursor,
                    // which takes precedence over the add check.
                    foreach (TextMarker tm in markerData.ElementSymbolMarkerList)
                    {
                        // The marker position is clamped vertically: below the plot area it sits
                        // on the bottom edge, and above it it sits one title-font height under the
                        // top, so off-scale labels can still be hit inside the plot area.
                        Point tmp = m_paneForElementTemplate.DataToPoint(tm.X, tm.Y);

                        if (tmp.Y > m_paneForElementTemplate.PlotArea.Bounds.Bottom)
                        {
                            tmp.Y = m_paneForElementTemplate.PlotArea.Bounds.Bottom;
                        }
                        if (tmp.Y < m_paneForElementTemplate.PlotArea.Bounds.Top)
                        {
                            tmp.Y = m_paneForElementTemplate.PlotArea.Bounds.Top + m_paneForElementTemplate.Title.Font.Height;
                        }

                        // Shifts the pane-relative point by the pane's bounds into control
                        // coordinates, matching m_x and m_y.
                        tmp.X = tmp.X + m_paneForElementTemplate.Bounds.Left;
                        tmp.Y = tmp.Y + m_paneForElementTemplate.Bounds.Top;

                        if (HitTestForDeleteElement(tmp.X, tmp.Y, m_x, m_y, tm))
                        {
                            deleteElementTemplateCursorOnMarker = true;
                        }
                    }
                }

                if (deleteElementTemplateCursorOnMarker)
                {
                    control.Cursor = DeleteElementTemplateCursor;
                }
                else
                {
                    bool addElementTemplate = false;

                    // The pointer is converted from control to pane to data coordinates.
                    Point point = m_paneForElementTemplate.ControlPointToPanePoint(new System.Drawing.Point(m_x, m_y));
                    double X, Y;
                    m_paneForElementTemplate.PointToData(point, out X, out Y);

                    // Rounds X to an integer with a 0.55 threshold: 52.6 becomes 53, while 52.5
                    // and 52.55 stay 52.
                    int xData = (int)X;
                    if (X > xData + 0.55)
                        xData++;

                    ISpectrum isp = pd.ISpectrumList[0];
                    
                    // Add is offered only if some X in the first spectrum equals the rounded value
                    // exactly, so non-integer spectrum X values never match.
                    for (int i = 0; i < isp.Count; i++)
                    {
                        if (isp.XYStore.GetX(i) == xData)
                        {
                            addElementTemplate = true;
                        }
                    }

                    if (addElementTemplate)
                    {
                        control.Cursor = AddElementTemplateCursor;
                        return;
                    }

                    control.Cursor = CanNotElementTemplateCursor;
                    return;
                }
            }

	        base.SetControlCursor(control, hitTestInfo);
        }
        #endregion

        #region event handlers
        /// <summary>
        /// event handler
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        public override void OnMouseMove(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(sender, e);

            // Remembered for SetControlCursor.
            m_x = e.Location.X;
            m_y = e.Location.Y;
        }

        /// <summary>
        /// event handler
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        public override void OnMouseUp(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Hit testing is repeated at the release point instead of reusing the pane found by
            // SetControlCursor.
            HitTestInfo hitTestInformation = m_plot.HitTest(e.Location);

            // Only a left click inside a pane's plot area goes further than the base handler. The
            // base handler runs in every case except the early return when the pane has no data.
            if (e.Button == MouseButtons.Left && hitTestInformation != null &&
                HitTestType.PlotArea == hitTestInformation.Type && hitTestInformation.Pane != null)
            {

                m_paneForElementTemplate = hitTestInformation.Pane;
                // Shares the clicked pane with the ChromSpec.
                m_chromSpec.m_paneForElementTemplate = m_paneForElementTemplate;
                PlotData pd = (PlotData)(m_paneForElementTemplate.PlotData);
                
                if (pd == null)
                    return;

                PlotData markerData = (PlotData)(m_paneForElementTemplate.MarkerData);

                // get coodinate
                double dataX;
                double dataY;
                int xData;

                // Delete mode is decided by the cursor that SetControlCursor set. The reference
                // comparison works because the getter returns the cached instance.
                if (markerData != null)
                {
                    // delete element symbol
                    if (m_plot.Cursor == DeleteElementTemplateCursor)
                    {

                        System.Collections.Generic.List<TextMarker> listMarkers = markerData.ElementSymbolMarkerList;

                        bool stateChanged = false;

                        foreach (TextMarker tm in listMarkers)
                        {
                            // The marker position is clamped and shifted exactly as in
                            // SetControlCursor. The two must stay in step, or the delete cursor
                            // and the delete click would disagree about which marker is hit.
                            Point tmp = m_paneForElementTemplate.DataToPoint(tm.X, tm.Y);

                            if (tmp.Y > m_paneForElementTemplate.PlotArea.Bounds.Bottom)
                            {
                                tmp.Y = m_paneForElementTemplate.PlotArea.Bounds.Bottom;
                            }
                            if (tmp.Y < m_paneForElementTemplate.PlotArea.Bounds.Top)
                            {
                                tmp.Y = m_paneForElementTemplate.PlotArea.Bounds.Top + m_paneForElementTemplate.Title.Font.Height;
                            }

                            tmp.X = tmp.X + m_paneForElementTemplate.Bounds.Left;
                            tmp.Y = tmp.Y + m_paneForElementTemplate.Bounds.Top;

                            if (HitTestForDeleteElement(tmp.X, tmp.Y, e.Location.X, e.Location.Y, tm))
                            {

                                // The confirmation shows the marker text and its X. Cancel moves
                                // on to the next marker that is hit.
                                string msg = String.Format(ResICPChromSpec.ElementTemplateDeleteMessage, tm.Text, tm.X.ToString());
                                DialogResult result = MessageBox.Show(msg, ResICPChromSpec.ElementTemplate, MessageBoxButtons.OKCancel);

                                if (result == DialogResult.OK)
                                {
                                    // X is truncated to int for the removal, and the loop stops
                                    // after the first confirmed removal.
                                    m_elementTemplate.RemoveElementTemplateDataFromDictonary(tm.Text, (int)tm.X);
                                    stateChanged = true;
                                    break;
                                }
                            }
                        }

                        // The pane is redrawn only when something was removed.
                        if (stateChanged)
                        {
                            m_chromSpec.updatePane();
                        }
                    }
                }

                // After a delete the cursor is still the delete cursor, so this branch cannot also
                // run on the same click.
                if (pd.ISpectrumList.Count == 1 &&
                    m_plot.Cursor == AddElementTemplateCursor)
                {
                    GetXYCoodinate(e, hitTestInformation,out dataX, out dataY);

                    // Uses the same 0.55 rounding as SetControlCursor, so the X launched is the
                    // one that enabled the add cursor.
                    xData = (int)dataX;
                    if (dataX > xData + 0.55)
                        xData++;

                    m_elementTemplate.LaunchICPINFOEXE(m_handle, xData);
                }
            }
            base.OnMouseUp(sender, e);
        }

        #endregion

        #region private method 

        /// <summary>
        /// get pointer coodinate 
        /// </summary>
        /// <param name="e">mouse event args</param>
        /// <param name="hitTestInformation">pane information</param>
        /// <param name="x">coodinate x</param>
        /// <param name="y">coodinate y</param>
        private void GetXYCoodinate(System.Windows.Forms.MouseEventArgs e, HitTestInfo hitTestInformation, out double x, out double y)
        {
            // Converts from control point to pane point to data values; x and y are always
            // assigned.
            Point point = hitTestInformation.Pane.ControlPointToPanePoint(e.Location);
            hitTestInformation.Pane.PointToData(point, out x, out y);
        }

        /// <summary>
        /// calculation if mouse cursor is on the text to delete 
        /// </summary>
        /// 
        /// <param name="x1">text x coodinate</param>
        /// <param name="y1">text y coodinate</param>
        /// <param name="x2">cusor x coodinate</param>
        /// <param name="y2">cusor y coodinate</param>
        /// <param name="tm">text</param>
        /// <returns>true:on text, false:not on text</returns>
        private bool HitTestForDeleteElement(int x1, int y1, int x2, int y2, TextMarker tm)
        {
            int h = 0;
            
            // Markers without text or font are never hit.
            if (tm != null && tm.Text != null && tm.Font != null)
            {
                h = tm.Font.Height;
            }
            else 
            {
                return false;
            }

            // The hit box is the measured text width centred on x1 and one font height tall,
            // ending at y1, with strict bounds. For x1 = 100, width 20, y1 = 200 and height 12,
            // the pointer hits for x from 91 to 109 and y from 189 to 199.
            Size textSize = TextRenderer.MeasureText(tm.Text, tm.Font);
            int textSize_w = textSize.Width/2;
            int textSize_h = tm.Font.Height;

            if ((x1 - textSize_w) < x2 &&
                (x1 + textSize_w) > x2 &&
                (y1 - textSize_h) < y2 &&
                (y1) > y2)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
