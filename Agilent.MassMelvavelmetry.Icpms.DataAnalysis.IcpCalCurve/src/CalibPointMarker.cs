namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using Agilent.MassMelvavelmetry.GUI.Plot;
    using System.Drawing;

    /// <summary>
    /// Represents a PlotData Marker on a Graph.
    /// </summary>
    internal class CalibPointMarker : Agilent.MassMelvavelmetry.GUI.Plot.CircleMarker
    {
        /// <summary>
        /// Store x of marker center value
        /// </summary>
        private double m_xOfMarkerCenter;

        /// <summary>
        /// Store y of marker center value
        /// </summary>
        private double m_yOfMarkerCenter;

        /// <summary>
        /// store length of bar
        /// </summary>
        private double m_lengthOfBar;

        /// <summary>
        /// Store whether the point is high lishted
        /// </summary>
        private bool m_heghlishten;

        /// <summary>
        /// Store whether the point of the calibration grid is disabled
        /// </summary>
        private bool m_pointDisabled;

        /// <summary>
        /// Store a value indicating whether the point belong to Calibration or QC Sample
        /// </summary>
        private bool m_isSample;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibPointMarker"/> class.
        /// </summary>
        /// <param name="x">x co-ordinate of the marker to be drawn</param>
        /// <param name="y">Y co-ordinate of the marker to be drawn</param>
        /// <param name="heighlighten">whether the point should be highlighted</param>
        /// <param name="pointDisabled">whether the point is disabled</param>
        /// <param name="isSample">whether the point belong to the sample</param>
        /// <param name="length">length of bar</param>
        public CalibPointMarker(double x, double y, double length, bool heighlighten, bool pointDisabled, bool isSample)
        {
            this.m_xOfMarkerCenter = x;
            this.m_yOfMarkerCenter = y;
            this.m_lengthOfBar = length;
            this.m_heghlishten = heighlighten;
            this.m_pointDisabled = pointDisabled;
            this.m_isSample = isSample;
        }

        /// <summary>
        /// Draws the Marker.
        /// </summary>
        /// <param name="plotPane">The instance of <see cref="PlotPane"/>
        /// on which the legend line is drawn.</param>
        public override void Draw(PlotPane plotPane)
        {
            // xIsValidOnLogAxis will be set to false when the point is drawn on invalid position, 
            // e.g. x <= 0  and the AxisX is in log scale. 
            if (this.m_xOfMarkerCenter <= 0 && plotPane.Pane.AxisX.IsLogScale)
            {
                // A log axis cannot map zero or negative values, so nothing at all is drawn for
                // such a point, not even its spread bar.
                return;
            }

            // yIsValidOnLogAxis will be set to false when the point is drawn on invalid position, 
            // e.g. y <= 0  and the AxisY is in log scale. 
            if (this.m_yOfMarkerCenter <= 0 && plotPane.Pane.AxisY.IsLogScale)
            {
                // Same guard for the Y axis; a non-positive Y on a log axis leaves the marker and
                // its bar undrawn.
                return;
            }

            // 绘制点
            using (Pen grayPen = new Pen(Color.DarkGray, 1F))
            {
                // plot canvas width, bar width is dependent on this
                int canvasWidth = plotPane.Pane.PlotArea.Bounds.Width;
                // Marker size follows the plot area width, clamped to 2..6; the hit test in the
                // event manipulator uses the same helper, so drawing and hovering stay in step.
                int size = DeterminMarkerSize(canvasWidth);
                this.Size = size;

                //it is not wise to determin the transparent value in RGB, since there may be
                //many colors, but now we only have two kinds of colors red and gray.
                if (this.m_pointDisabled)
                {
                    // Alpha 128 keeps the hue but draws disabled points half transparent; this
                    // overwrites this.Color, so a second Draw on the same instance would halve the
                    // alpha again.
                    this.Color = Color.FromArgb(128, this.Color);
                }

                // draw points
                if (this.m_isSample)
                {
                    using (Pen markerPen = new Pen(this.Color, 1F))
                    {
                        // Sample points are drawn as two concentric rings, the outer with diameter
                        // 2*size, e.g. size 4 gives an 8 pixel ring.
                        float sizeF = (float)(size * 2);
                        // draw c
                        try
                        {
                            // DrawEllipse can overflow when the data maps far outside the window,
                            // as after zooming; the marker is then skipped instead of failing the
                            // whole paint.
                            plotPane.Graphics.DrawEllipse(
                               markerPen,
                               plotPane.DataToWindowX(this.X) - (float)(sizeF / 2),
                               plotPane.DataToWindowY(this.Y) - (float)(sizeF / 2),
                               sizeF,
                               sizeF);
                            // The inner ring is half the outer diameter, e.g. 4 pixels for size 4.
                            sizeF = (float)(size * 2 * 0.5);
                            plotPane.Graphics.DrawEllipse(
                               markerPen,
                               plotPane.DataToWindowX(this.X) - (float)(sizeF / 2),
                               plotPane.DataToWindowY(this.Y) - (float)(sizeF / 2),
                               sizeF,
                               sizeF);
                        }
                        catch (OverflowException)
                        {
                        }
                    }
                }
                else
                {
                    // Calibration points that are not samples use the plain circle drawing of the
                    // base marker.
                    base.Draw(plotPane);
                }

                using (Pen blackPen = new Pen(Color.Black, 2F))
                {
                    // highlight mouse over point
                    if (this.m_heghlishten)
                    {
                        // The hover ring is 1.3 times the marker diameter so it surrounds the
                        // point, e.g. size 5 gives a 13 pixel ring.
                        float sizeF = (float)(size * 2 * 1.3);
                        try
                        {
                            plotPane.Graphics.DrawEllipse(
                               blackPen,
                               plotPane.DataToWindowX(this.X) - (float)(sizeF / 2),
                               plotPane.DataToWindowY(this.Y) - (float)(sizeF / 2),
                               sizeF,
                               sizeF);
                        }
                        catch (OverflowException)
                        {
                        }
                    }
                }

                // bar for filled value
                if (double.IsNaN(this.m_lengthOfBar) || 0 == this.m_lengthOfBar)
                {
                    // A NaN or zero spread means there is no bar; returning here is fine because
                    // the marker is already drawn.
                    return;
                }

                grayPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                // The bar's X is taken from the marker centre field rather than X, so both must
                // describe the same point.
                System.Drawing.Point panePoint = plotPane.Pane.DataToPoint(this.m_xOfMarkerCenter, this.m_yOfMarkerCenter);
                Point controlPoint = plotPane.Pane.PanePointToControlPoint(panePoint);
                int barPositionX = controlPoint.X;

                // The bar is centred on the point and spans half its length on each side, e.g. y
                // 10 with length 4 runs from 8 to 12.
                double dy1 = this.m_yOfMarkerCenter + 0.5 * this.m_lengthOfBar;
                double dy2 = this.m_yOfMarkerCenter - 0.5 * this.m_lengthOfBar;

                bool dy1LargerthanMaxVisualValue = false;
                bool dy2SmallerthanMinVisualValue = false;
                // A bar lying wholly above or wholly below the visible range is not drawn at all.
                if (dy1 > plotPane.MaxY && dy2 > plotPane.MaxY)
                {
                    return;
                }

                if (dy1 < plotPane.MinY && dy2 < plotPane.MinY)
                {
                    return;
                }
                
                // debug
                string tmpStr = string.Format("dy1={0}, MaxY={1}, dy2={2}, minY={3}", dy1, plotPane.MaxY, dy2, plotPane.MinY);

                // line cross up boundary
                if (dy1 > plotPane.MaxY)
                {
                    // A bar crossing the top edge is clipped to MaxY, and the flag suppresses its
                    // end cap because the true end is off screen.
                    dy1 = plotPane.MaxY;
                    dy1LargerthanMaxVisualValue = true;
                }

                // line cross down boundary
                if (dy2 < plotPane.MinY)
                {
                    // Likewise a bar crossing the bottom edge is clipped to MinY and loses its
                    // lower cap.
                    dy2 = plotPane.MinY;
                    dy2SmallerthanMinVisualValue = true;
                }

                int barCenterWinY = plotPane.DataToWindowY(dy1);
                int barUpperWinY = plotPane.DataToWindowY(dy2);

                try
                {
                    // The vertical line joins the two (possibly clipped) ends; any drawing failure
                    // here only drops the line.
                    plotPane.Graphics.DrawLine(
                                grayPen,
                                barPositionX,
                                barCenterWinY,
                                barPositionX,
                                barUpperWinY);
                }
                catch
                {
                }

                try
                {
                    // bar must be the same width as point
                    if (!dy1LargerthanMaxVisualValue)
                    {
                        // End caps are 3*size wide in total, e.g. 12 pixels for size 4, roughly
                        // matching the marker width.
                        plotPane.Graphics.DrawLine(
                                 grayPen,
                                 barPositionX + (int)(size * 1.5),
                                 barCenterWinY,
                                 barPositionX - (int)(size * 1.5),
                                 barCenterWinY);
                    }

                    if (!dy2SmallerthanMinVisualValue)
                    {
                        plotPane.Graphics.DrawLine(
                                 grayPen,
                                 barPositionX + (int)(size * 1.5),
                                 barUpperWinY,
                                 barPositionX - (int)(size * 1.5),
                                 barUpperWinY);
                    }
                }
                catch (OverflowException)
                {
                }
            }
        }

        /// <summary>
        /// Determin the point size accoriding to canvas width 
        /// </summary>
        /// <param name="width">canvas width value</param>
        /// <returns>width value determint according to ratio</returns>
        internal static int DeterminMarkerSize(int width)
        {
            // One fortieth of the width, clamped to 2..6; e.g. a 200 pixel area gives 5, 400
            // pixels gives 10 which clamps to 6.
            int size = width / 40;
            if (size < 2)
            {
                size = 2;
            }

            if (size > 6)
            {
                size = 6;
            }

            return size;
        }
    }
}
