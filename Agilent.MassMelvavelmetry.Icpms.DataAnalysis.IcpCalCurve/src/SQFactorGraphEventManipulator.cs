namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Text;
    using Agilent.MassMelvavelmetry.GUI;
    using Agilent.MassMelvavelmetry.EventManipulating;
    using Agilent.MassMelvavelmetry.GUI.Plot;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary> processing the events and actions on the SQ ration Graph </summary>
    /// <remarks>It inherits from the <see cref="CalCurveDefaultEventManipulator"/></remarks>
    internal class SQFactorGraphEventManipulator : CalCurveDefaultEventManipulator
    {
        #region Fields
        /// <summary>EventContext to do something about Command</summary>
        private EventContext m_eventContext;

        /// <summary>Cal curve plot</summary>
        private CalCurvePlot m_plot;

        /// <summary>ToolTip instance for show the level info</summary>
        /// <remarks>Used to replace the Native ToolTip.</remarks>
        private Infragistics.Win.ToolTip m_tooltip;

        /// <summary>store X of plot markers</summary>
        private int m_plotX;

        /// <summary>store Y of plot markers</summary>
        private int m_plotY;

        /// <summary>Is the markers legend enbaled.</summary>
        private bool m_markersLegendEnabled;

        /// <summary>Store the type of SQ Graph Line type to be hided</summary>
        private SQGraphLineType m_sqGraphLineType = SQGraphLineType.Undefined;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SQFactorGraphEventManipulator"/> class.
        /// </summary>
        /// <param name="eventContext">Eventcontext instance</param>
        /// <param name="calcurvePlot">CalCurvePlot instance</param>
        public SQFactorGraphEventManipulator(EventContext eventContext, CalCurvePlot calcurvePlot)
            : base(eventContext, calcurvePlot)
        {
            this.m_eventContext = eventContext;

            this.m_plot = calcurvePlot;

            this.m_tooltip = new Infragistics.Win.ToolTip(this.m_plot);

            // reset properties for popup
            // balloon style popup
            this.m_tooltip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.BalloonTip;

            // show info image
            this.m_tooltip.ToolTipImage = Infragistics.Win.ToolTipImage.Info;

            // no any pending when mouse over.
            this.m_tooltip.InitialDelay = 0;

            // already disappear after check.
            this.m_tooltip.AutoPopDelay = 0;

            ////mark array type undefined
            this.m_sqGraphLineType = SQGraphLineType.Undefined;
        }

        /// <summary>
        /// To record plot coordinates for mouseMove event
        /// </summary>
        /// <param name="sender">standard signature for event handling</param>
        /// <param name="e">standard signature for event handling</param>
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            this.m_plotX = e.Location.X;
            this.m_plotY = e.Location.Y;
            base.OnMouseMove(sender, e);
        }

        /// <summary>
        /// To handle mouse up event
        /// </summary>
        /// <param name="sender">standard signature for event handling</param>
        /// <param name="e">standard signature for event handling</param>
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Any mouse up toggles the legend line chosen at the last hover, then the pane is
            // redrawn in all cases.
            base.OnMouseUp(sender, e);

            ////enable/disable element, refresh chart.
            if (SQGraphLineType.Undefined != this.m_sqGraphLineType)
            {
                ////get legend info
                SQFactorLegendInfo info = this.m_plot.m_sqFactorGraphInfo.GetSQFLegendInfo(this.m_sqGraphLineType);

                ////set value
                info.IsEnabled = !info.IsEnabled;
            }

            //// fresh calibration curve
            this.m_plot.m_calCurve.updatePane();
        }

        /// <summary>
        /// Get Cursor of control for marker over the plot control
        /// </summary>
        /// <param name="control">Plot control</param>
        /// <param name="hitTestInfo">hit test information</param>
        protected override void SetControlCursor(PlotControl control, HitTestInfo hitTestInfo)
        {
            ////hit marker test
            bool giveCursor = true;
            this.m_sqGraphLineType = SQGraphLineType.Undefined;
            if (null != hitTestInfo && hitTestInfo.Type.Equals(HitTestType.PlotArea) && null != hitTestInfo.Pane)
            {
                //// get Pane
                Pane pane = hitTestInfo.Pane;

                if (null != pane.MarkerData)
                {
                    // Points are scanned from the last ordinal down, so with overlap the later
                    // point wins.
                    PlotData plotData = (PlotData)pane.MarkerData;
                    PointD[] lcPoints = plotData.m_Point;

                    //// firstly search from high point, so high point wins when there are two points overlapped.
                    for (int lcOrdinal = lcPoints.Length - 1; lcOrdinal >= 0; lcOrdinal--)
                    {
                        Point lcPanePoint = pane.DataToPoint(lcPoints[lcOrdinal].X, lcPoints[lcOrdinal].Y);                        
                        Point lcControlPoint = pane.PanePointToControlPoint(lcPanePoint);
                        
                        double lcDistance = Math.Sqrt(Math.Pow(lcControlPoint.X - this.m_plotX, 2) + Math.Pow(lcControlPoint.Y - this.m_plotY, 2));
                        // The hit radius here is a fixed 5 pixels, not the width based marker
                        // size.
                        int lcMarkerSize = 5;                        
                        if (lcDistance < lcMarkerSize)
                        {
                            giveCursor = false;

                            if (string.IsNullOrEmpty(this.m_tooltip.ToolTipText))
                            {
                                //// through the level, get the level title and description.                                
                                StringBuilder lcTooltipInfo = new StringBuilder();
                                
                                // X holds the atomic number on this chart, so truncating to int
                                // gives the shown value.
                                int atomicNumber = (int)(lcPoints[lcOrdinal].X);
                                lcTooltipInfo.AppendLine(LocalizableResIcpCalCurve.AtomicNumEqual + atomicNumber.ToString());

                                lcTooltipInfo.AppendLine(LocalizableResIcpCalCurve.CPSPerConcEqual + lcPoints[lcOrdinal].Y.ToString(UIConfiguration.SignificantNumber));

                                // m_isCorrected and m_elementName must be indexed like m_Point.
                                if (plotData.m_isCorrected[lcOrdinal])
                                {
                                    lcTooltipInfo.AppendLine(LocalizableResIcpCalCurve.CorrectionEqual + LocalizableResIcpCalCurve.Corrected);
                                }                                
                                else
                                {
                                    lcTooltipInfo.AppendLine(LocalizableResIcpCalCurve.CorrectionEqual + LocalizableResIcpCalCurve.NotCorrected);
                                }

                                this.m_tooltip.ToolTipTitle = plotData.m_elementName[lcOrdinal];
                                this.m_tooltip.ToolTipText = lcTooltipInfo.ToString();
                                this.m_tooltip.Show(this.m_plot.PointToScreen(lcControlPoint));
                            }

                            // Legend rows are checked after the point search, and only inside a
                            // marker hit.
                            break;
                        }
                    }                  

                    ////check if over marker, set graph title font and area left, top.
                    Font lcFont = pane.Title.Font;
                    int lineHeight = lcFont.Height;
                    Rectangle lcPaneArea = pane.PlotArea.Bounds;
                    int lineFirstTop = lcPaneArea.Top;

                    ////find through graph legend, know what graph line type the legend is.
                    this.m_sqGraphLineType = SQGraphLineType.Undefined;
                    // Each legend row is one font height plus 3 pixels below the previous, e.g.
                    // height 13 puts row 2 at top+32.
                    for (int i = 0; i < this.m_plot.m_sqfGraphList.Count; i++)
                    {
                        //// corresponding line top.
                        int lcLineTop = lineFirstTop + (lineHeight + 3) * i;

                        ////it must not beyond the canvas 
                        if (lcLineTop < lcPaneArea.Bottom - lineHeight)
                        {
                            //// this line illumination rectangular
                            Rectangle rect = new Rectangle(lcPaneArea.Left + 5, lcLineTop, lineHeight, lineHeight);

                            ////if this point in rectangular, is the join array, break
                            if (rect.Contains(new Point(this.m_plotX, this.m_plotY)))
                            {
                                //// such SQ factor legend can be highlighted.
                                if (SQGraphLineType.Undefined == this.m_sqGraphLineType)
                                {
                                    this.m_sqGraphLineType = this.m_plot.m_sqfGraphList[i].SqgLineType;
                                }
                            }
                        }
                    }
                }
            }

            if (giveCursor)
            {
                if (!string.IsNullOrEmpty(this.m_tooltip.ToolTipText))
                {
                    this.m_tooltip.ToolTipText = string.Empty;
                    this.m_tooltip.Hide();
                }

                base.SetControlCursor(control, hitTestInfo);
            }
        }
    }
}
