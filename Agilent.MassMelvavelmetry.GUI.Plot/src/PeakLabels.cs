/*
 * Holds the peak-label settings of a plot pane and, for each paint pass, builds a drawing callback
 * that matches the chosen mode. Setting Visible, Font, Mode, CustomDraw or ModeParameter to a new
 * value invalidates the owning pane so the labels repaint. GetDrawPeakLabels returns a delegate
 * bound to a newly created drawer object. The caller invokes it once per peak with fNotifyEnd
 * false, then once with fNotifyEnd true. The All drawer paints each label as it arrives. The
 * NonOverlap and HighestPeaks drawers buffer LabelInfo records and only choose and paint labels on
 * the end call, after which each drawer drops its font and list.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid show these settings as an expandable node
    /// under the owning object.
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class PeakLabels
    {
        /// <summary>
        /// Category string handed to the trace call when GetDrawPeakLabels meets a mode it has no
        /// case for.
        /// </summary>
        private const string CatError = "[ERROR] PaekLabels";

        /// <summary>
        /// Owning pane; it is invalidated when a setting changes, and its PlotControl supplies the
        /// fallback font.
        /// </summary>
        private Pane m_pane;
        private bool m_visible;
        private PeakLabelMode m_mode;
        /// <summary>
        /// Read only when the mode is HighestPeaks, as the number of tallest labels to draw; 5
        /// until assigned.
        /// </summary>
        private int m_modeParameter = 5;
        /// <summary>
        /// Null until assigned; the Font getter then falls back to the control's font.
        /// </summary>
        private Font m_font;
        private ICustomDrawPeakLabels m_customDraw;
        private bool m_vertical = false;

        internal PeakLabels(Pane pane)
        {
            m_pane = pane;
        }

        public bool Visible
        {
            get
            {
                return m_visible;
            }
            set
            {
                // Only a real change repaints; assigning the current value does nothing.
                if (m_visible != value)
                {
                    m_visible = value;
                    m_pane.Invalidate();
                }
            }
        }

        public Font Font
        {
            get
            {
                if (m_font != null)
                {
                    return m_font;
                }

                // With no font of its own set, the labels follow the control's current font.
                return m_pane.PlotControl.Font;
            }
            set
            {
                // Compared by reference, so a different Font object with the same face and size
                // still triggers a repaint.
                if (!Object.ReferenceEquals(m_font, value))
                {
                    m_font = value;
                    m_pane.Invalidate();
                }
            }
        }

        public PeakLabelMode Mode
        {
            get
            {
                return m_mode;
            }
            set
            {
                if (m_mode != value)
                {
                    m_mode = value;
                    m_pane.Invalidate();
                }
            }
        }

        public ICustomDrawPeakLabels CustomDraw
        {
            get
            {
                return m_customDraw;
            }
            set
            {
                if (!Object.ReferenceEquals(m_customDraw, value))
                {
                    m_customDraw = value;
                    m_pane.Invalidate();
                }
            }
        }

        //
        // Mode-specific parameter
        // (PeakLabelMode.HighestPeaks)
        //   Number of highest peaks
        //
        public int ModeParameter
        {
            get
            {
                return m_modeParameter;
            }
            // A value of zero makes the HighestPeaks drawer ignore every call, so no labels appear
            // in that mode.
            set
            {
                if (m_modeParameter != value)
                {
                    m_modeParameter = value;
                    m_pane.Invalidate();
                }
            }
        }

        public bool Vertical
        {
            get
            {
                return m_vertical;
            }
            // Unlike the other setters, this one does not invalidate the pane; the new orientation
            // takes effect the next time GetDrawPeakLabels builds a drawer.
            set
            {
                m_vertical = value;
            }
        }

        /// <summary>
        /// Returns null when labels are hidden or the mode is unknown, so callers must check before
        /// invoking. The returned delegate carries per-pass state in its drawer object. After the
        /// call with fNotifyEnd true, the drawer has released its font and list, so a fresh
        /// delegate is needed for the next pass.
        /// </summary>
        internal DrawPeakLabels GetDrawPeakLabels()
        {
            if (!m_visible)
            {
                return null;
            }

            switch (m_mode)
            {
                case PeakLabelMode.All:
                {
                    // The font is resolved here, so a later font change affects only drawers built
                    // after it.
                    DrawAll drawAll = new DrawAll(this.Font, m_vertical);
                    return new DrawPeakLabels(drawAll.Draw);
                }
                case PeakLabelMode.NonOverlap:
                {
                    DrawNonOverlap drawNonOverlap = new DrawNonOverlap(this.Font, m_vertical);
                    return new DrawPeakLabels(drawNonOverlap.Draw);
                }
                case PeakLabelMode.HighestPeaks:
                {
                    DrawHighestPeaks drawHighestPeaks = new DrawHighestPeaks(this.Font, m_modeParameter, m_vertical);
                    return new DrawPeakLabels(drawHighestPeaks.Draw);
                }
                default:
                {
                    // Unknown modes only produce a trace line and no drawer, so nothing is
                    // labelled.
                    Trace.WriteLineIf(ts.TraceError,
                            "Unknown PeakLabelMode - " + m_mode,
                            CatError);
                    return null;
                }
            }
        }

        // Delegate for the function getting peak labels
        //
        internal delegate void DrawPeakLabels(
                PlotPane plotPane,
                double x, double y, string text, Color color, bool fNotifyEnd);

        //
        // Sub-class for mode "All"
        //
        private class DrawAll
        {
            private Font m_font;
            /// <summary>
            /// Starts as Color.Empty, so the first label's colour creates a brush. If that first
            /// colour is Color.Empty itself, no brush is made and the guard below skips the label.
            /// </summary>
            private Color m_lastColor = Color.Empty;
            private StringFormat m_stringFormat;
            private Brush m_brush;
            private bool m_vertical;

            internal DrawAll(Font font, bool vertical)
            {
                m_font = font;
                m_vertical = vertical;
                m_stringFormat = PeakLabels.CreateStringFormat(m_vertical);
            }

            /// <summary>
            /// Paints each label immediately at its peak, with no overlap checks. The end call only
            /// frees the brush and string format.
            /// </summary>
            internal void Draw(
                    PlotPane plotPane,
                    double x, double y, string text, Color color, bool fNotifyEnd)
            {
                if (fNotifyEnd)
                {
                    m_font = null;
                    if (m_stringFormat != null)
                    {
                        m_stringFormat.Dispose();
                    }
                    m_stringFormat = null;
                    if (m_brush != null)
                    {
                        m_brush.Dispose();
                    }
                    m_brush = null;

                    return;
                }

                // The brush is rebuilt only when the colour changes, so a run of labels in one
                // colour shares a single SolidBrush.
                if (!m_lastColor.Equals(color))
                {
                    if (m_brush != null)
                    {
                        m_brush.Dispose();
                    }
                    m_brush = new SolidBrush(color);

                    m_lastColor = color;
                }

                if (m_brush == null)
                {
                    return;
                }

                // The data point is converted to window pixels, and the text is measured in
                // unrotated form: Width is its length and Height its line height.
                int windowX = plotPane.DataToWindowX(x);
                int windowY = plotPane.DataToWindowY(y);
                SizeF size = plotPane.Graphics.MeasureString(text, m_font);

                // In vertical mode the text's length runs along the y axis, so size.Width is the
                // vertical extent used for clamping.
                if (m_vertical)
                {
                    // A peak below the plot area is pulled up to its bottom edge.
                    if (windowY > plotPane.AreaTop + plotPane.AreaHeight)
                    {
                        windowY = (int)(plotPane.AreaTop + plotPane.AreaHeight);
                    }
                    // The label is pushed down until its top sits at AreaTop. For example, with
                    // AreaTop 10 and a 30-pixel-long label at windowY 25, 25 - 30 < 10, so windowY
                    // becomes 40.
                    if (windowY - size.Width < plotPane.AreaTop)
                    {
                        windowY = (int)(plotPane.AreaTop + size.Width);
                    }
                    // The rectangle is size.Height wide and size.Width tall, centred on windowX,
                    // with its bottom edge at windowY.
                    GraphicsHelper.DrawStringBottomUp(
                            plotPane.Graphics,
                            text, m_font, m_brush,
                            new RectangleF(windowX - size.Height / 2f, windowY - size.Width,
                                           size.Height, size.Width),
                            m_stringFormat);
                }
                else
                {
                    if (windowY > plotPane.AreaTop + plotPane.AreaHeight)
                    {
                        windowY = (int)(plotPane.AreaTop + plotPane.AreaHeight);
                    }
                    // Same clamp using the line height. For example, with AreaTop 10, height 14
                    // and windowY 5, windowY becomes 24.
                    if (windowY - size.Height < plotPane.AreaTop)
                    {
                        windowY = (int)(plotPane.AreaTop + size.Height);
                    }
                    // With Center alignment and Far line alignment, (windowX, windowY) is the
                    // bottom centre of the text, so the label sits just above the peak.
                    plotPane.Graphics.DrawString(text, m_font, m_brush,
                            windowX, windowY, m_stringFormat);
                }
            }
        }

        // Common for mode "NonOverlap" and "HighestPeaks"
        //
        private class LabelInfo
        {
            /// <summary>
            /// Data coordinates drive sorting and the which-is-taller tests; x and y are the
            /// clamped window anchor at the label's bottom centre.
            /// </summary>
            public double dataX;
            public double dataY;
            public int x;
            public int y;
            public string text;
            public Color color;
            /// <summary>
            /// Screen footprint of the label, with width and height already swapped for vertical
            /// text by CreateLabelInfo.
            /// </summary>
            public SizeF size;
            /// <summary>
            /// Starts true; the overlap passes clear it to hide the label.
            /// </summary>
            public bool draw;
        }

        //
        // Sub-class for mode "NonOverlap"
        //
        private class DrawNonOverlap
        {
            private Font m_font;
            private bool m_vertical;

            /// <summary>
            /// Filled by the per-peak calls and processed only on the end call.
            /// </summary>
            private List<LabelInfo> m_infoList;

            internal DrawNonOverlap(Font font, bool vertical)
            {
                m_infoList = new List<LabelInfo>();
                m_font = font;
                m_vertical = vertical;
            }

            /// <summary>
            /// Works in three passes. First, sorted by data X, it hides labels that cross the
            /// area's side edges or have a taller peak anchored inside their own span. Next, sorted
            /// tallest first, it hides labels whose box overlaps one already kept above them. Last,
            /// it paints whatever survives.
            /// </summary>
            private void Draw(PlotPane plotPane)
            {
                // Sort label info with X
                //
                m_infoList.Sort(XCompare);
                int numPeakLabels = m_infoList.Count;

                for (int i = 0; i < numPeakLabels; ++i)
                {
                    LabelInfo infoI = m_infoList[i];

                    // Check whether there are overlap with left and right labels
                    //
                    if (infoI.x - (infoI.size.Width / 2f) < plotPane.AreaLeft)
                    {
                        infoI.draw = false;
                        continue;       // Need not check overlap
                    }
                    if (infoI.x + (infoI.size.Width / 2f) > plotPane.AreaLeft + plotPane.AreaWidth)
                    {
                        infoI.draw = false;
                        continue;       // Need not check overlap
                    }
                    // The scan walks left through neighbours and stops at the first one whose span
                    // ends before this label's span begins. The break relies on window x
                    // increasing with data X.
                    for (int s = i - 1; s >= 0; --s)
                    {
                        LabelInfo infoS = m_infoList[s];
                        if (infoS.x + (infoS.size.Width / 2f)
                            <= infoI.x - (infoI.size.Width / 2f))
                        {
                            break;
                        }
                        // A neighbour with a larger data Y whose anchor falls inside this label's
                        // span hides this label. The neighbour's own draw flag is not checked, so
                        // a taller label hidden at the edge still suppresses lower ones.
                        if (infoS.dataY > infoI.dataY
                            && infoS.x >= infoI.x - (infoI.size.Width / 2f))
                        {
                            infoI.draw = false;
                            break;
                        }
                    }
                    if (infoI.draw)
                    {
                        // Mirror of the left scan, walking right until a neighbour's span starts
                        // past this label's span.
                        for (int l = i + 1; l < numPeakLabels; ++l)
                        {
                            LabelInfo infoL = m_infoList[l];
                            if (infoL.x - (infoL.size.Width / 2f)
                                >= infoI.x + (infoI.size.Width / 2f))
                            {
                                break;
                            }
                            if (infoL.dataY > infoI.dataY
                                && infoL.x <= infoI.x + (infoI.size.Width / 2f))
                            {
                                infoI.draw = false;
                                break;
                            }
                        }
                    }
                }

                // Sort label info with Y and X
                //
                m_infoList.Sort(DrawYXCompare);

                // After the DrawYXCompare sort, hidden labels come first and drawable ones follow
                // tallest first. Each label is therefore tested only against taller labels that
                // are still kept.
                for (int i = 0; i < numPeakLabels; ++i)
                {
                    LabelInfo infoI = m_infoList[i];
                    if (!infoI.draw)
                    {
                        continue;
                    }

                    // To check square overlap with larger Y and close X
                    //
                    for (int above = i - 1; above >= 0; --above)
                    {
                        LabelInfo infoAS = m_infoList[above];
                        if (!infoAS.draw)
                        {
                            continue;
                        }
                        // Once a taller label's anchor is more than this label's height above it,
                        // no earlier entry can overlap vertically.
                        if (infoAS.y < infoI.y - infoI.size.Height)
                        {
                            // Sorted by Y, so need not check more. 
                            break;
                        }
                        // If the horizontal spans do not touch, the taller label does not block
                        // this one; keep looking.
                        if (infoAS.x + (infoAS.size.Width / 2f)
                            < infoI.x - (infoI.size.Width / 2f)
                            || infoAS.x - (infoAS.size.Width / 2f)
                            > infoI.x + (infoI.size.Width / 2f))
                        {
                            continue;
                        }
                        // Overlapping a kept taller label hides this one. The greedy order keeps
                        // the tallest peak of any overlapping group.
                        infoI.draw = false;
                        break;
                    }
                }

                // Draw labels
                //
                Color pitch = Color.Transparent;
                // As in DrawAll, one brush is reused while consecutive labels share a colour and
                // is replaced when the colour changes.
                Brush pitchBrush = null;

                StringFormat stringFormat = PeakLabels.CreateStringFormat(m_vertical);
                for (int i = 0; i < numPeakLabels; ++i)
                {
                    LabelInfo info = m_infoList[i];
                    if (!info.draw)
                    {
                        continue;
                    }

                    if (!info.color.Equals(pitch))
                    {
                        if (pitchBrush != null)
                        {
                            pitchBrush.Dispose();
                        }
                        pitchBrush = new SolidBrush(info.color);
                        pitch = info.color;
                    }

                    // info.size is already the rotated footprint, so the rectangle is centred on x
                    // with its bottom at y.
                    if (m_vertical)
                    {
                        GraphicsHelper.DrawStringBottomUp(plotPane.Graphics,
                                info.text, m_font, pitchBrush,
                                new RectangleF(info.x - (info.size.Width / 2f),
                                               info.y - info.size.Height,
                                               info.size.Width, info.size.Height),
                                stringFormat);
                    }
                    else
                    {
                        plotPane.Graphics.DrawString(info.text, m_font, pitchBrush,
                                info.x, info.y, stringFormat);
                    }
                }
                // The string format and last brush are created per pass and disposed here.
                stringFormat.Dispose();
                if (pitchBrush != null)
                {
                    pitchBrush.Dispose();
                }
            }

            /// <summary>
            /// Calls with fNotifyEnd false only record the label; all placement decisions wait for
            /// the end call, when every label is known.
            /// </summary>
            internal void Draw(
                    PlotPane plotPane,
                    double x, double y, string text, Color color, bool fNotifyEnd)
            {
                if (fNotifyEnd)
                {
                    // The buffered labels are processed before the list is cleared and dropped.
                    Draw(plotPane);
                    m_font = null;
                    if (m_infoList != null)
                    {
                        m_infoList.Clear();
                    }
                    m_infoList = null;

                    return;
                }

                m_infoList.Add(PeakLabels.CreateLabelInfo(plotPane, x, y, text, color, m_font, m_vertical));
            }
        }

        //
        // Sub-class for mode "HighestPeaks"
        //
        private class DrawHighestPeaks
        {
            private Font m_font;
            /// <summary>
            /// Count of tallest labels to draw; zero turns the drawer into a no-op.
            /// </summary>
            private int m_numPeaks;
            private bool m_vertical;

            private List<LabelInfo> m_infoList;

            internal DrawHighestPeaks(Font font, int numPeaks, bool vertical)
            {
                m_font = font;
                m_numPeaks = numPeaks;
                m_vertical = vertical;

                m_infoList = new List<LabelInfo>();
            }

            /// <summary>
            /// Draws labels in descending data Y with no overlap checks. It takes the first
            /// m_numPeaks labels plus any further labels tied with the last one taken.
            /// </summary>
            private void Draw(PlotPane plotPane)
            {
                // With no labels recorded, nothing is sorted or allocated.
                if (m_infoList.Count == 0)
                {
                    return;
                }

                // Sort label info with Y
                //
                m_infoList.Sort(YCompare);

                // After sorting by YCompare, index 0 holds the largest data Y.
                Color pitch = Color.Empty;
                Brush pitchBrush = null;

                StringFormat stringFormat = PeakLabels.CreateStringFormat(m_vertical);
                // Stops at m_numPeaks or at the list's end, whichever comes first.
                for (int i = 0; i < m_numPeaks && i < m_infoList.Count; ++i)
                {
                    LabelInfo info = m_infoList[i];

                    if (!info.color.Equals(pitch))
                    {
                        if (pitchBrush != null)
                        {
                            pitchBrush.Dispose();
                        }
                        pitchBrush = new SolidBrush(info.color);
                        pitch = info.color;
                    }

                    if (m_vertical)
                    {
                        GraphicsHelper.DrawStringBottomUp(plotPane.Graphics,
                                info.text, m_font, pitchBrush,
                                new RectangleF(info.x - (info.size.Width / 2f),
                                               info.y - info.size.Height,
                                               info.size.Width, info.size.Height),
                                stringFormat);
                    }
                    else
                    {
                        plotPane.Graphics.DrawString(info.text, m_font, pitchBrush,
                                info.x, info.y, stringFormat);
                    }
                }

                // Ties at the cutoff are all drawn. For example, with m_numPeaks 3 and data Y
                // values 90, 80, 50, 50, 50, 20, the first loop draws 90, 80 and 50, this loop
                // adds the other two 50s, and it stops at 20. When m_numPeaks is at least the
                // count, this loop does not run.
                for (int i = m_numPeaks; i < m_infoList.Count; ++i)
                {
                    LabelInfo info = m_infoList[i];
                    if (info.dataY < m_infoList[m_numPeaks - 1].dataY)
                    {
                        break;
                    }

                    if (!info.color.Equals(pitch))
                    {
                        if (pitchBrush != null)
                        {
                            pitchBrush.Dispose();
                        }
                        pitchBrush = new SolidBrush(info.color);
                        pitch = info.color;
                    }

                    if (m_vertical)
                    {
                        GraphicsHelper.DrawStringBottomUp(plotPane.Graphics,
                                info.text, m_font, pitchBrush,
                                new RectangleF(info.x - (info.size.Width / 2f),
                                               info.y - info.size.Height,
                                               info.size.Width, info.size.Height),
                                stringFormat);
                    }
                    else
                    {
                        plotPane.Graphics.DrawString(info.text, m_font, pitchBrush,
                                info.x, info.y, stringFormat);
                    }
                }
                if (pitchBrush != null)
                {
                    pitchBrush.Dispose();
                }
                stringFormat.Dispose();
            }

            internal void Draw(
                    PlotPane plotPane,
                    double x, double y, string text, Color color, bool fNotifyEnd)
            {
                // This check comes before the end handling, so with a count of zero even the end
                // call leaves the list untouched.
                if (m_numPeaks == 0)
                {
                    return;
                }

                if (fNotifyEnd)
                {
                    Draw(plotPane);
                    m_font = null;
                    if (m_infoList != null)
                    {
                        m_infoList.Clear();
                    }
                    m_infoList = null;

                    return;
                }

                // Each peak is converted and measured immediately, while the pane's Graphics and
                // scaling are those of this pass.
                m_infoList.Add(PeakLabels.CreateLabelInfo(plotPane, x, y, text, color, m_font, m_vertical));
            }
        }

        //
        // Common functions
        //
        private static StringFormat CreateStringFormat(bool vertical)
        {
            // Builds the format shared by all modes; the caller owns it and must dispose it.
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            // Horizontal text uses Far, so the anchor point is the text's bottom edge. Vertical
            // text is drawn into a rectangle and is centred within it.
            stringFormat.LineAlignment =
                    (vertical ? StringAlignment.Center : StringAlignment.Far);
            // Labels stay on one line and may extend past their layout box instead of being cut
            // off.
            stringFormat.FormatFlags =
                    StringFormatFlags.NoWrap | StringFormatFlags.NoClip;

            return stringFormat;
        }

        /// <summary>
        /// Converts one peak to window pixels and measures its text. It stores the on-screen
        /// footprint and clamps the anchor so the label lies vertically within the plot area,
        /// matching DrawAll's rules.
        /// </summary>
        private static LabelInfo CreateLabelInfo(
                PlotPane plotPane,
                double x, double y, string text, Color color, Font font,
                bool vertical)
        {
            LabelInfo info = new LabelInfo();

            info.dataX = x;
            info.dataY = y;
            info.x = plotPane.DataToWindowX(x);
            info.y = plotPane.DataToWindowY(y);
            info.text = text;
            info.color = color;
            info.draw = true;

            SizeF size = plotPane.Graphics.MeasureString(text, font);

            // Rotated text occupies its line height horizontally and its length vertically, so the
            // measured width and height swap roles.
            if (vertical)
            {
                info.size.Height = size.Width;
                info.size.Width = size.Height;
                // Same clamping as DrawAll. A peak below the area moves to its bottom, and a label
                // reaching above AreaTop is moved down by its vertical extent.
                if (info.y > plotPane.AreaTop + plotPane.AreaHeight)
                {
                    info.y = (int)(plotPane.AreaTop + plotPane.AreaHeight);
                }
                if (info.y - size.Width < plotPane.AreaTop)
                {
                    info.y = (int)(plotPane.AreaTop + size.Width);
                }
            }
            else
            {
                info.size = size;
                if (info.y > plotPane.AreaTop + plotPane.AreaHeight)
                {
                    info.y = (int)(plotPane.AreaTop + plotPane.AreaHeight);
                }
                if (info.y - size.Height < plotPane.AreaTop)
                {
                    info.y = (int)(plotPane.AreaTop + size.Height);
                }
            }

            return info;
        }

        /// <summary>
        /// Ascending data X orders labels left to right for the neighbour scans.
        /// </summary>
        private static int XCompare(LabelInfo a, LabelInfo b)
        {
            return a.dataX.CompareTo(b.dataX);
        }

        private static int DrawYXCompare(LabelInfo a, LabelInfo b)
        {
            // In ascending order this places hidden labels first, then drawable ones tallest
            // first, with ties taken left to right. The second NonOverlap pass relies on that
            // layout.
            int r = a.draw.CompareTo(b.draw);        // true > false
            if (r == 0)
            {
                r = b.dataY.CompareTo(a.dataY);      // large Y > small Y
            }
            if (r == 0)
            {
                r = a.dataX.CompareTo(b.dataX);      // small X > large X
            }
            return r;
        }

        private static int YCompare(LabelInfo a, LabelInfo b)
        {
            // Reversed operands give descending data Y, tallest first.
            return b.dataY.CompareTo(a.dataY);       // large Y > small Y
        }
    }
}
