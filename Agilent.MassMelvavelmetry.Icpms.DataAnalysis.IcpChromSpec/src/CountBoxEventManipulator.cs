/*
 * Shows the x and y values of the nearest plotted data point in a tooltip as the mouse moves over
 * a plot. Each move first runs the base handling, then skips repeat positions, hit-tests the
 * control and continues only for a plot-area pane holding PlotData with chromatogram or spectrum
 * data. The mouse point is turned into a pane point and then a data x, from which the nearest data
 * point is looked up. Unit labels come from the data's x and y kinds, and values appear only when
 * the nearest point lies within 5 pixels horizontally of the mouse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.GUI.Plot;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// a class to convert mouse manupulations to functions to tool tip display
    /// </summary>
    internal class CountBoxEventManipulator : IcpChromSpecDefaultEventManipulator
    {
        /// <summary>
        /// A single tooltip is bound to the control once; each move only replaces its text.
        /// </summary>
        private ToolTip m_tooltip;     // tool tip
        private PlotControl m_ctrl;
        private string m_message;
        private Cursor m_countDisplayCursor;
        private System.Drawing.Point m_currorPosition;

        /// <summary>
        /// A constructor
        /// </summary>
        /// <param name="context">event context</param>
        /// <param name="ctrl">plot control</param>
        public CountBoxEventManipulator(EventContext context, IcpChromSpecControl ctrl)
            : base(context, ctrl)
        {
            m_ctrl = ctrl;
            m_message = "";
            m_tooltip = new ToolTip();
            m_tooltip.SetToolTip(m_ctrl, m_message);
            // Delays are in milliseconds: half a second before showing or reshowing, and the tip
            // stays visible up to 60 seconds.
            m_tooltip.InitialDelay = 500;
            m_tooltip.ReshowDelay = 500;
            m_tooltip.AutoPopDelay = 60000;
            // Starts at (0,0), so a first move landing exactly on the control origin is treated as
            // a repeat and ignored.
            m_currorPosition = new System.Drawing.Point(0, 0);
        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
           
            // Runs before every early return below, so base handling happens even when the tooltip
            // is left unchanged.
            base.OnMouseMove(sender, e);

            //if same position, return
            if (m_currorPosition == e.Location)
            {
                return;
            }
            // Stored before the hit test, so a later move to the same point is skipped even if
            // this one returned early.
            m_currorPosition = e.Location;

            //Obtain the hit test information
            HitTestInfo info = m_ctrl.HitTest(e.Location);
            if (info == null)
            {
                return;
            }

            if (info.Type == HitTestType.PlotArea)
            {
                Pane pane = info.Pane;
                PlotData data = pane.PlotData as PlotData;
                if (data == null)
                {
                    return;
                }
                // The pane-relative point is used both to get the data x and for the pixel
                // distance test further down.
                System.Drawing.Point mousePointInPane = pane.ControlPointToPanePoint(e.Location);
                double x, y;
                pane.PointToData(mousePointInPane, out x, out y);

                if (data.IChromatogram == null && data.ISpectrumList == null)
                {
                    return;
                }
                if (data.IChromatogram.Count == 0 && data.ISpectrumList.Count == 0)
                {
                    return;
                }

                double xData, yData;
                // Only x is passed, so the nearest point is chosen along the x axis, not by
                // two-dimensional distance.
                bool result = data.GetNearestPoint(x, out xData, out yData);
                System.Drawing.Point nearestPoint = pane.DataToPoint(xData, yData);
                if (!result)
                {
                    return;
                }

                StringBuilder builder = new StringBuilder();
                string xUnit = string.Empty;
                string yUnit = string.Empty;
                if (data.KindOfXData == KindOfXData.Mass)
                {
                    xUnit = ResICPChromSpec.MOverZ;
                }
                else if (data.KindOfXData == KindOfXData.Minutes)
                {
                    xUnit = ResICPChromSpec.ChromatoAxisXTitle;
                }
                else if (data.KindOfXData == KindOfXData.Seconds)
                {
                    xUnit = ResICPChromSpec.TimeChartAxisXTitle;
                }
                else
                {
                    xUnit = "Unknown X Unit";
                }
                if (data.KindOfYData == KindOfYData.Count)
                {
                    yUnit = ResICPChromSpec.Count;
                }
                else if (data.KindOfYData == KindOfYData.CPS)
                {
                    yUnit = ResICPChromSpec.CPS;
                }
                else
                {
                    yUnit = "Unknown Y Unit";
                }

                // Example: nearest point drawn at pane x=102 with the mouse at x=105 gives 3,
                // below 5, so values are shown; with the mouse at x=108 the gap is 6 and dashes
                // are shown. Vertical distance is not checked.
                if (Math.Abs(nearestPoint.X - mousePointInPane.X) < 5)
                {
                    builder.AppendLine(xUnit + " : " + xData.ToString(UIConfiguration.SignificantNumber));
                    builder.AppendLine(yUnit + " : " + yData.ToString(UIConfiguration.CpsOrCountFormat));
                }
                else
                {
                    builder.AppendLine(xUnit + " : ---");
                    builder.AppendLine(yUnit + " : ---");
                }

                m_message = builder.ToString();
                m_tooltip.SetToolTip(m_ctrl, m_message);
            }
        }
    }//end of class
}
