using System.Drawing;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Summary description for DAPlotDrawUtil.
    /// </summary>
    internal sealed class DAPlotDrawUtil
    {
        /// <summary>
        /// Half-size in pixels of circle and polygon markers, so a marker spans 2 * MarkerSize = 8
        /// px.
        /// </summary>
        private const int MarkerSize = 4;
        /// <summary>
        /// Symbols that are not centered are lifted MarkerSize + MarkerMargin = 6 px, so they sit
        /// above their data point.
        /// </summary>
        private const int MarkerMargin = 2;

        /// <summary>
        /// Initializes a new instance of the DAPlotDrawUtil class.
        /// </summary>
        private DAPlotDrawUtil() {}

        /// <summary>
        /// Draws a plot symbol.
        /// </summary>
        /// <param name="graphics">The graphics with which to draw.</param>
        /// <param name="pane">The pane on which the annotation is to be drawn.</param>
        /// <param name="paneRect">The pane rect (in graphics coordinates) in which to draw the symbol.</param>
        /// <param name="symbol">The internal plot symbol.</param>
        internal static void DrawSymbol(Graphics graphics, Pane pane, Rectangle paneRect, IPlotSymbol symbol, INormalizationInfo ni)
        {
            // The caller's clip is saved here and restored in finally, so clipping to the plot
            // area does not carry over to later drawing, even when a draw call throws.
            Region oldClip = graphics.Clip;
            Region clip = null;
            try
            {
                double x = symbol.XCoordinate;
                // With normalization on, y is mapped the same way as the plotted data: (Y -
                // YOffset) * ScaleFactor, e.g. Y 150, offset 50, factor 0.5 gives 50. With no
                // normalization info, or mode None, the raw Y is used.
                double y = ((null != ni) && (NormalizationModes.None != ni.NormalizationMode))
                    ? (symbol.YCoordinate - ni.YOffset) * ni.ScaleFactor : symbol.YCoordinate;
                Rectangle plotArea = pane.PlotArea.Bounds;
                plotArea.Location = pane.PanePointToControlPoint(plotArea.Location);
                // The clip reaches one pixel past the bottom margin, so markers at the baseline
                // can show below the plot area.
                plotArea.Height += pane.PlotArea.BottomMargin + 1;
                clip = new Region(plotArea);
                // Intersecting keeps drawing inside any region the caller had already limited it
                // to.
                clip.Intersect(oldClip);
                graphics.Clip = clip;
                // Symbol kinds not listed draw nothing.
                switch (symbol.Symbol)
                {
                    case AnnotationSymbol.Circle:
                        DrawCircle(graphics, pane, paneRect, symbol, x, y);
                        break;
                    case AnnotationSymbol.Rectangle:
                        // Height is a span, not a position, so it is only scaled and the offset is
                        // not subtracted.
                        DrawRectangle(
                            graphics,
                            pane,
                            paneRect,
                            symbol,
                            x,
                            y,
                            ((null != ni) && (NormalizationModes.None != ni.NormalizationMode))
                              ? symbol.Height * ni.ScaleFactor : symbol.Height);
                        break;
                    case AnnotationSymbol.Diamond:
                    case AnnotationSymbol.TriangleUp:
                    case AnnotationSymbol.TriangleDown:
                        DrawPolygon(graphics, pane, paneRect, symbol, x, y);
                        break;
                }
            }
            finally
            {
                graphics.Clip = oldClip;
                clip.Dispose();
            }
        }

        /// <summary>
        /// Draws a circle symbol.
        /// </summary>
        /// <param name="graphics">The graphics with which to draw.</param>
        /// <param name="pane">The pane on which the annotation is to be drawn.</param>
        /// <param name="paneRect">The pane rect (in graphics coordinates) in which to draw the symbol.</param>
        /// <param name="symbol">The internal plot symbol.</param>
        private static void DrawCircle(Graphics graphics, Pane pane, Rectangle paneRect, IPlotSymbol symbol, double dx, double dy)
        {
            // Axis coordinates are shifted by the pane rect origin to get graphics coordinates.
            int x = ((Axis)pane.AxisX).DataToCoordinate(dx) + paneRect.Left;
            int y = ((Axis)pane.AxisY).DataToCoordinate(dy) + paneRect.Top;
            Rectangle plotArea = pane.PlotArea.Bounds;
            plotArea.Location = pane.PanePointToControlPoint(plotArea.Location);
            // The marker is skipped only when it lies wholly left or right of the plot area; a
            // partly outside marker is drawn and cut by the clip.
            if (plotArea.Right < (x - MarkerSize))
            {
                return;
            }
            if (plotArea.Left > (x + MarkerSize))
            {
                return;
            }
            int top = plotArea.Top;
            int bottom = plotArea.Bottom;
            Rectangle rect = new Rectangle(x - MarkerSize, y - MarkerSize, 2 * MarkerSize, 2 * MarkerSize);
            if (!symbol.SymbolCentered)
            {
                rect.Y -= (MarkerSize + MarkerMargin);
            }
            // Without KeepVisibleY the box is not clamped and may be clipped away. When the area
            // is shorter than the box, the bottom clamp is applied last.
            if (symbol.KeepVisibleY)
            {
                if (rect.Top < top)
                {
                    rect.Y = top;
                }
                if (rect.Bottom > bottom)
                {
                    rect.Y = bottom - rect.Height;
                }
            }
            if (symbol.SymbolFillled)
            {
                using (Brush brush = new SolidBrush(symbol.Color))
                {
                    graphics.FillEllipse(brush, rect);
                }
            }
            else
            {
                using (Pen pen = new Pen(symbol.Color))
                {
                    graphics.DrawEllipse(pen, rect);
                }
            }
        }

        /// <summary>
        /// Draws a polygon symbol.
        /// </summary>
        /// <param name="graphics">The graphics with which to draw.</param>
        /// <param name="pane">The pane on which the annotation is to be drawn.</param>
        /// <param name="paneRect">The pane rect (in graphics coordinates) in which to draw the symbol.</param>
        /// <param name="symbol">The internal plot symbol.</param>
        private static void DrawPolygon(Graphics graphics, Pane pane, Rectangle paneRect, IPlotSymbol symbol, double dx, double dy)
        {
            int x = ((Axis)pane.AxisX).DataToCoordinate(dx) + paneRect.Left;
            int y = ((Axis)pane.AxisY).DataToCoordinate(dy) + paneRect.Top;
            Rectangle plotArea = pane.PlotArea.Bounds;
            plotArea.Location = pane.PanePointToControlPoint(plotArea.Location);
            if (plotArea.Right < (x - MarkerSize))
            {
                return;
            }
            if (plotArea.Left > (x + MarkerSize))
            {
                return;
            }
            int top = plotArea.Top;
            int bottom = plotArea.Bottom;
            if (!symbol.SymbolCentered)
            {
                y -= (MarkerSize + MarkerMargin);
            }
            // Unlike circles, polygons are always clamped so their centre stays at least
            // MarkerSize inside the plot area.
            if (y < (top + MarkerSize))
            {
                y = top + MarkerSize;
            }
            if (y > (bottom - MarkerSize))
            {
                y = bottom - MarkerSize;
            }
            Point[] points = null;
            switch (symbol.Symbol)
            {
                case AnnotationSymbol.Diamond:
                    points = new Point[4];
                    points[0] = new Point(x - MarkerSize, y);
                    points[1] = new Point(x, y - MarkerSize);
                    points[2] = new Point(x + MarkerSize, y);
                    points[3] = new Point(x, y + MarkerSize);
                    break;
                case AnnotationSymbol.TriangleDown:
                    points = new Point[3];
                    points[0] = new Point(x - MarkerSize, y - MarkerSize);
                    points[1] = new Point(x + MarkerSize, y - MarkerSize);
                    points[2] = new Point(x, y + MarkerSize);
                    break;
                case AnnotationSymbol.TriangleUp:
                    points = new Point[3];
                    points[0] = new Point(x - MarkerSize, y + MarkerSize);
                    points[1] = new Point(x, y - MarkerSize);
                    points[2] = new Point(x + MarkerSize, y + MarkerSize);
                    break;
            }
            // Symbol kinds without a shape here leave points null and draw nothing.
            if (null == points)
            {
                return;
            }
            if (symbol.SymbolFillled)
            {
                using (Brush brush = new SolidBrush(symbol.Color))
                {
                    graphics.FillPolygon(brush, points);
                }
            }
            else
            {
                using (Pen pen = new Pen(symbol.Color))
                {
                    graphics.DrawPolygon(pen, points);
                }
            }
        }

        /// <summary>
        /// Draws a rectangle symbol.
        /// </summary>
        /// <param name="graphics">The graphics with which to draw.</param>
        /// <param name="pane">The pane on which the annotation is to be drawn.</param>
        /// <param name="paneRect">The pane rect (in graphics coordinates) in which to draw the symbol.</param>
        /// <param name="symbol">The internal plot symbol.</param>
        private static void DrawRectangle(Graphics graphics, Pane pane, Rectangle paneRect, IPlotSymbol symbol, double x, double y, double height)
        {
            // The rectangle is centred on (x, y) in data units. Screen y grows downward, so ey,
            // from the higher data value, is normally the top edge and sy - ey the pixel height.
            int sx = ((Axis)pane.AxisX).DataToCoordinate(x - symbol.Width / 2) + paneRect.Left;
            int ex = ((Axis)pane.AxisX).DataToCoordinate(x + symbol.Width / 2) + paneRect.Left;
            int sy = ((Axis)pane.AxisY).DataToCoordinate(y - height / 2) + paneRect.Top;
            int ey = ((Axis)pane.AxisY).DataToCoordinate(y + height / 2) + paneRect.Top;
            // When the width maps to a single pixel column, a vertical line is drawn instead of a
            // zero-width rectangle.
            if (sx == ex)   // just draw a line
            {
                using (Pen pen = new Pen(symbol.Color))
                {
                    graphics.DrawLine(pen, sx, ey, ex, sy);
                }
            }
            else if (symbol.SymbolFillled)
            {
                using (Brush brush = new SolidBrush(symbol.Color))
                {
                    graphics.FillRectangle(brush, sx, ey, ex - sx, sy - ey);
                }
            }
            else
            {
                using (Pen pen = new Pen(symbol.Color))
                {
                    graphics.DrawRectangle(pen, sx, ey, ex - sx, sy - ey);
                }
            }
        }
    }
}
