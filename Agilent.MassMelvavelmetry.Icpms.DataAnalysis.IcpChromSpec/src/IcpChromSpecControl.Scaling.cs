using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The designer part of the chromatogram/spectrum plot, its scaling (autoscale of the active
    /// pane, tick intervals, the scale lists of the linear and log modes) and the limit lines of
    /// the stability graphs.
    /// </summary>
    internal partial class IcpChromSpecControl : PlotControl
    {
        /// <summary>
        /// The Y maxima offered by the pane scale lists on a linear axis.
        /// </summary>
        private static readonly string[] s_normalModeScales = new string[] {
            "1000", "5000", "10000", "50000", "100000", "500000", "1000000", "5000000",
            "10000000", "50000000", "100000000", "500000000", "1000000000" };

        /// <summary>
        /// The Y maxima offered by the pane scale lists on a log axis: powers of ten.
        /// </summary>
        private static readonly string[] s_logModeScales = new string[] {
            "100", "1000", "10000", "100000", "1000000", "10000000", "100000000", "1000000000", "10000000000" };

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// The autoscale flag stored for the active pane. Setting it stores the flag; setting it on
        /// brings the pane back to its default range.
        /// </summary>
        internal bool AutoScale
        {
            get
            {
                PaneProperties pp = ActivePaneProperties();
                return pp != null && pp.m_AutoScale;
            }
            set
            {
                Pane pane = this.GetSelectedPane() ?? m_activePane;
                if (pane == null)
                    return;
                m_activePane = pane;
                PaneProperties pp = ActivePaneProperties();
                if (pp == null)
                    return;
                pp.m_AutoScale = value;
                if (value)
                {
                    pane.AxisX.MinValue = pp.m_MinXdefault;
                    pane.AxisX.MaxValue = pp.m_MaxXdefault;
                    pane.AxisY.MinValue = pp.m_MinYdefault;
                    pane.AxisY.MaxValue = pp.m_MaxYdefault;
                    pp.m_comboboxIndex = 0;
                }
                AdjustTickLabelInterval(pane);
                Invalidate();
            }
        }

        private PaneProperties ActivePaneProperties()
        {
            if (m_activePane == null)
                return null;
            PlotData plotData = m_activePane.PlotData as PlotData;
            return plotData != null ? GetPaneProperties(plotData.PaneID) : null;
        }

        internal void AdjustTickLabelInterval()
        {
            foreach (Pane pane in this.Panes)
            {
                if (pane != null)
                    AdjustTickLabelInterval(pane);
            }
        }

        /// <summary>
        /// Sets the major tick intervals of both axes of the pane from its range and size; an
        /// interval that cannot be worked out is 0 (the plot's own choice).
        /// </summary>
        internal void AdjustTickLabelInterval(Pane pane)
        {
            if (pane == null)
                return;
            pane.AxisX.MajorTickInterval = CalcurateAxisXMajorTickInterval(pane);
            pane.AxisY.MajorTickInterval = CalcurateAxisYMajorTickInterval(pane);
        }

        internal double CalcurateAxisXMajorTickInterval(Pane pane)
        {
            if (pane.AxisX.IsLogScale)
                return 0;
            string label = pane.AxisX.MaxValue.ToString("0.0");
            SizeF labelSize = m_graphis.MeasureString(label, pane.AxisX.TickLabelFont);
            return NiceTickInterval(pane.AxisX.MinValue, pane.AxisX.MaxValue,
                pane.PlotArea.Bounds.Width, labelSize.Width * 2);
        }

        internal double CalcurateAxisYMajorTickInterval(Pane pane)
        {
            if (pane.AxisY.IsLogScale)
                return 0;
            SizeF labelSize = m_graphis.MeasureString("0", pane.AxisY.TickLabelFont);
            return NiceTickInterval(pane.AxisY.MinValue, pane.AxisY.MaxValue,
                pane.PlotArea.Bounds.Height, labelSize.Height * 2);
        }

        /// <summary>
        /// The span divided into as many ticks as labels of labelExtent pixels fit into extent
        /// pixels (1 to 5), rounded up to 1, 2 or 5 times a power of ten. A span of 150 over 4
        /// ticks gives 50.
        /// </summary>
        private static double NiceTickInterval(double min, double max, int extent, float labelExtent)
        {
            double span = max - min;
            if (double.IsNaN(span) || double.IsInfinity(span) || span <= 0 || labelExtent <= 0)
                return 0;
            int ticks = Math.Max(1, Math.Min(5, (int)(extent / labelExtent)));
            double raw = span / ticks;
            double power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double mantissa = raw / power;
            double nice = mantissa <= 1 ? 1 : mantissa <= 2 ? 2 : mantissa <= 5 ? 5 : 10;
            return nice * power;
        }

        /// <summary>
        /// Fills the pane scale lists with the Y maxima of a log axis.
        /// </summary>
        internal void SetLogModeScales()
        {
            m_comboBoxes.SetScaleValueList(s_logModeScales);
        }

        /// <summary>
        /// Fills the pane scale lists with the Y maxima of a linear axis.
        /// </summary>
        internal void SetNomarlModeScales()
        {
            m_comboBoxes.SetScaleValueList(s_normalModeScales);
        }

        /// <summary>
        /// Draws the QC limits of each compound in the compound's colour: the first pair solid,
        /// the second dashed.
        /// </summary>
        private void DrawQCCriteriaLines(Graphics g, Pane pane, List<QCCriteriaLimitLine> lines)
        {
            foreach (QCCriteriaLimitLine line in lines)
            {
                using (Pen pen = new Pen(SelectColorForPlot(line.ColorIndex)))
                {
                    DrawHorizontalLine(g, pane, line.UpperLimit1QC, pen);
                    DrawHorizontalLine(g, pane, line.LowerLimit1QC, pen);
                    pen.DashStyle = DashStyle.Dash;
                    DrawHorizontalLine(g, pane, line.UpperLimit2QC, pen);
                    DrawHorizontalLine(g, pane, line.LowerLimit2QC, pen);
                }
            }
        }

        /// <summary>
        /// Draws the upper and lower limits of the stability graph as red dashed lines; a NaN
        /// limit is not drawn.
        /// </summary>
        private void DrawCriteriaLines(Graphics g, Pane pane, double upperLimit, double lowerLimit)
        {
            using (Pen pen = new Pen(Color.Red))
            {
                pen.DashStyle = DashStyle.Dash;
                DrawHorizontalLine(g, pane, upperLimit, pen);
                DrawHorizontalLine(g, pane, lowerLimit, pen);
            }
        }

        private static void DrawHorizontalLine(Graphics g, Pane pane, double y, Pen pen)
        {
            if (double.IsNaN(y) || y < pane.AxisY.MinValue || y > pane.AxisY.MaxValue)
                return;
            Rectangle area = pane.PlotArea.Bounds;
            Point left = pane.PanePointToControlPoint(new Point(area.Left, pane.DataToPoint(pane.AxisX.MinValue, y).Y));
            Point right = pane.PanePointToControlPoint(new Point(area.Right, left.Y));
            g.DrawLine(pen, left.X, left.Y, right.X, left.Y);
        }
    }
}
