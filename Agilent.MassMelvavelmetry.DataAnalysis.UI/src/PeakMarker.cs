/*
 * Builds and draws the markings for one peak on a plot pane from three reusable parts: a
 * base-region marker for start/end ticks and baseline boxes, a highlight marker with an apex
 * triangle, dashed box and bold trace, and square handles for manual integration. Init must run
 * before Draw, MinX and MaxX. It re-evaluates control settings, plot preferences, supported result
 * attributes and the peak's own values, then sets one visible flag per part. Y values pass through
 * the normalization as (y - YOffset) * ScaleFactor when a mode is set. Draw and the extent
 * properties look only at parts whose flag is set.
 */
using System;
using System.Drawing;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Represents the UI highlight around a peak on the DAPlotControl UI.
    /// </summary>
    internal class PeakMarker : Marker
    {
        // Total highlight marker size from one side to another in pixels
        // (currently they are square, so it is height and width)
        internal const int PeakHighlightMarkerSize = 8;

        /// <summary>
        /// Half the side of each manual integration handle in pixels; each handle is a square 6
        /// pixels wide centred on its point.
        /// </summary>
        internal const int ManualIntegrationHandleSize = 3;

        /// <summary>
        /// Each part has its own visible flag, set by Init. The region and highlight markers are
        /// created once in the constructor and reused for every Init call.
        /// </summary>
        private PeakBaseRegionsMarker m_peakRegion = null;
        private bool m_peakRegionVisible;
        private PeakHighlightMarker m_peakHighlight = null;
        private bool m_peakHighlightVisible;
        /// <summary>
        /// Created only when Init first needs manual integration handles; m_manualIntegration tells
        /// whether it holds current values.
        /// </summary>
        private ManualIntegrationPeakMarker m_peakManualIntegration = null;
        private bool m_manualIntegration;

        internal PeakMarker()
        {
            this.m_peakRegion = new PeakBaseRegionsMarker();
            this.m_peakHighlight = new PeakHighlightMarker();
        }

        /// <summary>
        /// Widens the base extent to the leftmost point of every visible part, so the reported
        /// extent covers all drawn markings. Example: base 5.0, region MinX 4.8 and highlight
        /// StartX 4.9 give 4.8.
        /// </summary>
        public override double MinX
        {
            get
            {
                double min = base.MinX;
                if (m_peakRegionVisible)
                {
                    double peakRegionMinX = m_peakRegion.MinX;

                    if (min > peakRegionMinX)
                        min = peakRegionMinX;
                }
                if (m_peakHighlightVisible)
                {
                    double minX = this.m_peakHighlight.StartX;
                    if (min > minX)
                        min = minX;
                }
                if (this.m_manualIntegration)
                {
                    double minX = this.m_peakManualIntegration.StartX;
                    if (min > minX)
                        min = minX;
                }
                return min;
            }
        }

        /// <summary>
        /// Mirror of MinX: takes the largest right edge among the base and the visible parts.
        /// </summary>
        public override double MaxX
        {
            get
            {
                double max = base.MaxX;
                if (m_peakRegionVisible)
                {
                    double peakRegionMaxX = m_peakRegion.MaxX;

                    if (max < peakRegionMaxX)
                        max = peakRegionMaxX;
                }
                if (m_peakHighlightVisible)
                {
                    double maxX = this.m_peakHighlight.EndX;
                    if (max < maxX)
                        max = maxX;
                }
                if (this.m_manualIntegration)
                {
                    double maxX = this.m_peakManualIntegration.EndX;
                    if (max < maxX)
                        max = maxX;
                }
                return max;
            }
        }

        /// <summary>
        /// True when at least one part will be drawn; false before Init or when every part was
        /// ruled out.
        /// </summary>
        internal bool Visible
        {
            get
            {
                return m_peakRegionVisible || m_peakHighlightVisible || this.m_manualIntegration;
            }
        }

        ///<summary>
        /// Initializes this PeakMarker
        ///</summary>
        ///<param name="control">The control this marker is being drawn for.</param>
        ///<param name="prefs">Preferences of the result that this PeakMarker belongs to.</param>
        ///<param name="linedef">Current LineDefinition of the result that this PeakMarker belongs to.</param>
        ///<param name="attributes">Result attributes</param>
        ///<param name="peaklist">IPeakList containing this IPeak.</param>
        ///<param name="peak">The IPeak that this PeakMarker will be drawn for.</param>
        ///<param name="ni">INormalizationInfo.</param>
        ///<param name="plotData">plotData that contains data of this result.</param>
        ///<param name="series">result index to plotData series.</param>
        internal void Init(UIUpdateDisplayPlotControlBase control, IPlotPreferences prefs,
            ILineDefinition linedef, IResultAttributeDefinitions attributes, IPeakList peaklist, IPeak peak, INormalizationInfo ni,
            IPlotData plotData, int series, bool manualIntegration)
        {
            // Each helper clears its own visible flag first, so a reused PeakMarker never keeps a
            // part left over from a previous peak.
            InitPeakRegion(control, prefs, linedef, attributes, peaklist, peak, ni, plotData, series);
            InitPeakHighlight(control, prefs, linedef, attributes, peak, ni, plotData, series);
            // Handles appear only for a highlighted peak in manual integration mode whose result
            // type supports all four start/end attributes. Otherwise the flag is cleared and an
            // existing handle marker is simply not drawn.
            if (manualIntegration
                && peak.Highlighted
                && attributes.IsSupported(ResultAttribute.StartX)
                && attributes.IsSupported(ResultAttribute.StartY)
                && attributes.IsSupported(ResultAttribute.EndX)
                && attributes.IsSupported(ResultAttribute.EndY)
                )
            {
                if (this.m_peakManualIntegration == null)
                {
                    this.m_peakManualIntegration = new ManualIntegrationPeakMarker();
                }

                this.m_manualIntegration = true;

                // The values are unboxed with a (double) cast, so each of these attributes must
                // hold a boxed double.
                IResultAttributes resultAttributes = peak as IResultAttributes;
                this.m_peakManualIntegration.StartX = (double)(resultAttributes.Value(ResultAttribute.StartX));
                this.m_peakManualIntegration.EndX = (double)(resultAttributes.Value(ResultAttribute.EndX));

                double StartY = (double)(resultAttributes.Value(ResultAttribute.StartY));
                double EndY = (double)(resultAttributes.Value(ResultAttribute.EndY));

                // Normalization example: StartY 150 with YOffset 50 and ScaleFactor 2 becomes 200.
                // A null ni or mode None leaves the values as stored.
                if (null != ni && ni.NormalizationMode != NormalizationModes.None)
                {
                    this.m_peakManualIntegration.StartY = (StartY - ni.YOffset) * ni.ScaleFactor;
                    this.m_peakManualIntegration.EndY = (EndY - ni.YOffset) * ni.ScaleFactor;
                }
                else
                {
                    this.m_peakManualIntegration.StartY = StartY;
                    this.m_peakManualIntegration.EndY = EndY;
                }

            }
            else
            {
                this.m_manualIntegration = false;
            }

        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Convert.ToInt32(System.Object)", Justification = "value is converted to string and stored in prefs datastore")]
        void InitPeakRegion(UIUpdateDisplayPlotControlBase control, IPlotPreferences prefs,
            ILineDefinition linedef, IResultAttributeDefinitions attributes, IPeakList peaklist, IPeak peak, INormalizationInfo ni,
            IPlotData plotData, int series)
        {
            // Initialize peak region
            m_peakRegionVisible = false;
            // The region stays hidden when the control disables both base regions and start/end
            // ticks, or when the preferences ask for neither. Past these checks, ticks and boxes
            // are decided separately.
            if (!control.DrawBaseRegions && !control.DrawBaselineStartEnd)
                return; // Peak base region not visible (user preference)

            if (!prefs.IdentifyBaselineCalcPoints && !prefs.IdentifyPeakStartEnd)
                return; // Peak base region not visible (user preference)

            // The region marker keeps the plot data and series it draws against, plus the tick
            // color taken from the control.
            this.m_peakRegion.PlotData = plotData;
            this.m_peakRegion.Series = series;
            this.m_peakRegion.TickMarkColor = control.PeakStartEndTickMarkColor;

            IResultAttributes peakAttributes = peak as IResultAttributes;
            // A peak that does not expose result attributes throws InvalidCastException here, with
            // the region flag already cleared.
            if (null == peakAttributes)
            {
                throw new InvalidCastException("Error casting peak to IResultAttributes.");
            }

            // Set up base region tick marks
            if (control.DrawBaselineStartEnd
                && prefs.IdentifyPeakStartEnd
                && attributes.IsSupported(ResultAttribute.StartX)
                && attributes.IsSupported(ResultAttribute.StartY)
                && attributes.IsSupported(ResultAttribute.EndX)
                && attributes.IsSupported(ResultAttribute.EndY))
            {
                // Tick marks need both the control switch and the preference, plus all four
                // start/end attributes. These values are read without a HasValue check.
                this.m_peakRegion.DisplayTickMarks = true;

                this.m_peakRegion.StartX = (double)(peakAttributes.Value(ResultAttribute.StartX));
                this.m_peakRegion.EndX = (double)(peakAttributes.Value(ResultAttribute.EndX));
                double StartY = (double)(peakAttributes.Value(ResultAttribute.StartY));
                double EndY = (double)(peakAttributes.Value(ResultAttribute.EndY));

                if (null != ni && ni.NormalizationMode != NormalizationModes.None)
                {
                    this.m_peakRegion.StartY = (StartY - ni.YOffset) * ni.ScaleFactor;
                    this.m_peakRegion.EndY = (EndY - ni.YOffset) * ni.ScaleFactor;
                }
                else
                {
                    this.m_peakRegion.StartY = StartY;
                    this.m_peakRegion.EndY = EndY;
                }
            }
            else
            {
                this.m_peakRegion.DisplayTickMarks = false;
            }

            // Set up base region boxes
            if (control.DrawBaseRegions
                && prefs.IdentifyBaselineCalcPoints
                && attributes.IsSupported(ResultAttribute.Base1Start)
                && attributes.IsSupported(ResultAttribute.Base1End)
                && attributes.IsSupported(ResultAttribute.Base2Start)
                && attributes.IsSupported(ResultAttribute.Base2End))
            {
                // Boxes need the control switch, the preference and all four base-range
                // attributes.
                this.m_peakRegion.DisplayBoxes = true;
                this.m_peakRegion.BoldTrace = true;

                // Is "Start" and/or "End" selected from the "Identify baseline calc points" options
                bool inSet = false;
                if (inSet && (null != prefs.BoldXRegions) && (0 < prefs.BoldXRegions.Count))
                {
                    this.m_peakRegion.BoldTrace = false;
                }
                else
                {
                    // Base range bounds the peak has no value for default to 0.
                    double base1Start = 0, base1End = 0, base2Start = 0, base2End = 0;
                    if (peakAttributes.HasValue(ResultAttribute.Base1Start))
                    {
                        base1Start = (double)(peakAttributes.Value(ResultAttribute.Base1Start));
                    }
                    if (peakAttributes.HasValue(ResultAttribute.Base1End))
                    {
                        base1End = (double)(peakAttributes.Value(ResultAttribute.Base1End));
                    }
                    if (peakAttributes.HasValue(ResultAttribute.Base2Start))
                    {
                        base2Start = (double)(peakAttributes.Value(ResultAttribute.Base2Start));
                    }
                    if (peakAttributes.HasValue(ResultAttribute.Base2End))
                    {
                        base2End = (double)(peakAttributes.Value(ResultAttribute.Base2End));
                    }

                    this.m_peakRegion.Base1Start = base1Start;
                    this.m_peakRegion.Base1End = base1End;
                    this.m_peakRegion.Base2Start = base2Start;
                    this.m_peakRegion.Base2End = base2End;

                    // The bold trace is one pixel wider than the line weight, or 2 when the weight
                    // is 0 or less. Example: weight 3 gives 4.
                    this.m_peakRegion.BoldTraceWidth = (0 < linedef.Weight) ? ((float)(linedef.Weight)) + 1 : 2;
                }

                // Get the baseline offset and baseline standard deviation from
                // the peak attributes
                IResultAttributes peakListAttributes = peaklist as IResultAttributes;
                // The peak list must also expose result attributes, or InvalidCastException is
                // thrown.
                if (null == peakListAttributes)
                {
                    throw new InvalidCastException("Error casting peaklist to IResultAttributes.");
                }

                double BaselineOffset = 0;
                double BaselineStandardDeviation = 0;
                if (peakAttributes.HasValue(ResultAttribute.BaselineOffset))
                {
                    BaselineOffset = (double)(peakAttributes.Value(ResultAttribute.BaselineOffset));
                }
                if (peakAttributes.HasValue(ResultAttribute.BaselineStdDev))
                {
                    BaselineStandardDeviation = (double)(peakAttributes.Value(ResultAttribute.BaselineStdDev));
                }

                // The offset is a Y level, so it is shifted and scaled. The standard deviation is
                // a spread, which a shift does not change, so it is only scaled. Example: offset
                // 60 and deviation 4 with YOffset 50 and ScaleFactor 2 give 20 and 8.
                if (null != ni && ni.NormalizationMode != NormalizationModes.None)
                {
                    this.m_peakRegion.BaselineOffset = (BaselineOffset - ni.YOffset) * ni.ScaleFactor;
                    this.m_peakRegion.BaselineStandardDiviation = BaselineStandardDeviation * ni.ScaleFactor;
                }
                else
                {
                    this.m_peakRegion.BaselineOffset = BaselineOffset;
                    this.m_peakRegion.BaselineStandardDiviation = BaselineStandardDeviation;
                }
            }
            else
            {
                this.m_peakRegion.DisplayBoxes = false;
            }

            // set our color according to the peak status
            // only if supported
            if (control.FillPeaksWithTrafficLightColors && attributes.IsSupported(ResultAttribute.PeakStatus))
            {
                // Traffic-light colors apply only when the control asks for them and the result
                // type supports a peak status. A status outside the three listed, or no status
                // value, leaves the color the marker already had.
                if (peakAttributes.HasValue(ResultAttribute.PeakStatus))
                {
                    PeakStatus status = (PeakStatus)(peakAttributes.Value(ResultAttribute.PeakStatus));
                    switch (status)
                    {
                        case PeakStatus.Accepted:
                            this.m_peakRegion.Color = Color.Green;
                            break;

                        case PeakStatus.Inspect:
                            this.m_peakRegion.Color = Color.Yellow;
                            break;

                        case PeakStatus.Rejected:
                            this.m_peakRegion.Color = Color.Red;
                            break;
                    }
                }
            }
            else
            {
                // Without traffic-light colors the region uses the series line color.
                this.m_peakRegion.Color = linedef.Color;
            }

            // When bit 1 of the control's LinePreference is clear, the chosen color is converted
            // to grayscale, traffic-light colors included.
            if (0 == (1 & (int)control.LinePreference))
            {
                this.m_peakRegion.Color = DataItemPlotDataBase.Grayscale(this.m_peakRegion.Color);
            }

            // The region counts as visible once setup gets here, even if neither ticks nor boxes
            // were enabled above.
            this.m_peakRegionVisible = true;
        }

        void InitPeakHighlight(UIUpdateDisplayPlotControlBase control, IPlotPreferences prefs,
            ILineDefinition linedef, IResultAttributeDefinitions attributes, IPeak peak, INormalizationInfo ni,
            IPlotData plotData, int series)
        {
            // Initialize peak highlight
            this.m_peakHighlightVisible = false;
            // The apex highlight needs the Highlight mouse tool, the control's highlight switch
            // and a highlighted peak; any failure leaves it hidden.
            if (MouseTool.Highlight != control.MouseTool)
            {
                return;
            }
            if (!control.DrawHighlightedPeakMarker)
            {
                return; // Highlight not enabled (user preference)
            }
            if (!peak.Highlighted)
            {
                return; // No highlight on this peak (by definition)
            }

            // The apex position comes from peak.CenterX and peak.MaxY, and the box ends come from
            // the start and end attributes.
            if (attributes.IsSupported(ResultAttribute.StartX)
                && attributes.IsSupported(ResultAttribute.StartY)
                && attributes.IsSupported(ResultAttribute.EndX)
                && attributes.IsSupported(ResultAttribute.EndY)
                && attributes.IsSupported(ResultAttribute.RetentionTime)
                && attributes.IsSupported(ResultAttribute.Area)
                )
            {
                this.m_peakHighlightVisible = true;

                // PeakHighlightAnnotations is read as bit flags: bit 2 turns on the dashed box,
                // bit 1 the apex triangle, and bit 4, tested below, the bold trace.
                this.m_peakHighlight.DrawBox = (0 != (2 & (int)prefs.PeakHighlightAnnotations));
                this.m_peakHighlight.DrawTriangle = (0 != (1 & (int)prefs.PeakHighlightAnnotations));
                this.m_peakHighlight.Color = prefs.PeakHighlightColor;

                IResultAttributes peakAttributes = peak as IResultAttributes;

                this.m_peakHighlight.StartX = (double)(peakAttributes.Value(ResultAttribute.StartX));
                this.m_peakHighlight.EndX = (double)(peakAttributes.Value(ResultAttribute.EndX));
                double StartY = (double)(peakAttributes.Value(ResultAttribute.StartY));
                double EndY = (double)(peakAttributes.Value(ResultAttribute.EndY));

                // X values stay in data units; only Y values are normalized, including the apex
                // height taken from peak.MaxY.
                this.m_peakHighlight.CenterX = peak.CenterX;
                if (null != ni && ni.NormalizationMode != NormalizationModes.None)
                {
                    this.m_peakHighlight.CenterY = (peak.MaxY - ni.YOffset) * ni.ScaleFactor;
                    this.m_peakHighlight.StartY = (StartY - ni.YOffset) * ni.ScaleFactor;
                    this.m_peakHighlight.EndY = (EndY - ni.YOffset) * ni.ScaleFactor;
                }
                else
                {
                    this.m_peakHighlight.CenterY = peak.MaxY;
                    this.m_peakHighlight.StartY = StartY;
                    this.m_peakHighlight.EndY = EndY;
                }

                this.m_peakHighlight.Size = PeakMarker.PeakHighlightMarkerSize;

                // A bold trace is set up only when the preferences hold no bold X regions, bit 4
                // of the annotations is set and the peak's indices are valid. Otherwise any
                // earlier bold setting is switched off.
                bool inSet = (null != prefs) && (null != prefs.BoldXRegions) && (0 < prefs.BoldXRegions.Count);
                if (!inSet && (4 == (4 & (int)prefs.PeakHighlightAnnotations)) && peak.ValidIndices)
                {
                    // The trace color follows the same LinePreference grayscale rule as the region
                    // color.
                    Color color = (0 == (1 & (int)control.LinePreference))
                        ? DataItemPlotDataBase.Grayscale(linedef.Color)
                        : linedef.Color;

                    this.m_peakHighlight.SetBoldPlot(color, plotData, series, peak.StartIndex, peak.EndIndex);
                }
                else
                {
                    this.m_peakHighlight.DontBoldPlot();
                }
            }
        }

        /// <summary>
        /// Draws this PeakMarker on given PlotPane.
        /// </summary>
        /// <param name="plotPane">PlotPane to which this Marker is drawn.</param>
        public override void Draw(PlotPane plotPane)
        {
            // Parts draw in a fixed order, region, then highlight, then manual integration
            // handles, so later parts paint over earlier ones.
            if (this.m_peakRegionVisible)
            {
                this.m_peakRegion.Draw(plotPane);
            }
            if (this.m_peakHighlightVisible)
            {
                this.m_peakHighlight.Draw(plotPane);
            }
            if (this.m_manualIntegration)
            {
                this.m_peakManualIntegration.Draw(plotPane);
            }
        }
    }

    /// <summary>
    /// PeakHighlightMarker class represents tick-mark like highlighter on a peak apex.
    /// </summary>
    internal class PeakHighlightMarker : Marker
    {
        /// <summary>
        /// Start, end and apex positions in data units; Draw converts them to window pixels through
        /// the pane.
        /// </summary>
        double m_startX;
        double m_startY;
        double m_endX;
        double m_endY;
        double m_centerX;
        double m_centerY;
        bool m_drawTriangle;
        bool m_drawBox;

        /// <summary>
        /// Bold-trace state, set together by SetBoldPlot. DontBoldPlot only clears m_boldPlot and
        /// leaves the other fields as they were.
        /// </summary>
        Color m_plotColor;
        IPlotData m_plotData;
        int m_plotSeries;
        int m_startIndex;
        int m_endIndex;
        bool m_boldPlot;

        internal double StartX
        {
            get { return this.m_startX; }
            set { this.m_startX = value; }
        }

        internal double StartY
        {
            get { return this.m_startY; }
            set { this.m_startY = value; }
        }

        internal double EndX
        {
            get { return this.m_endX; }
            set { this.m_endX = value; }
        }

        internal double EndY
        {
            get { return this.m_endY; }
            set { this.m_endY = value; }
        }

        internal double CenterX
        {
            get { return this.m_centerX; }
            set { this.m_centerX = value; }
        }

        internal double CenterY
        {
            get { return this.m_centerY; }
            set { this.m_centerY = value; }
        }

        internal bool DrawTriangle
        {
            get { return this.m_drawTriangle; }
            set { this.m_drawTriangle = value; }
        }

        internal bool DrawBox
        {
            get { return this.m_drawBox; }
            set { this.m_drawBox = value; }
        }

        /// <summary>
        /// startIndex and endIndex are inclusive point indices into plotData's series.
        /// </summary>
        internal void SetBoldPlot(Color plotColor, IPlotData plotData, int series, int startIndex, int endIndex)
        {
            this.m_plotColor = plotColor;
            this.m_plotData = plotData;
            this.m_plotSeries = series;
            this.m_startIndex = startIndex;
            this.m_endIndex = endIndex;
            this.m_boldPlot = true;
        }

        internal void DontBoldPlot()
        {
            this.m_boldPlot = false;
        }

        /// <summary>
        /// Draws this PeakHighlightMarker on given PlotPane.
        /// </summary>
        /// <param name="plotPane">PlotPane to which this Marker is drawn.</param>
        public override void Draw(PlotPane plotPane)
        {
            // compute (and save) the area we'll be drawing into
            System.Drawing.Rectangle plotAreaRect = plotPane.Pane.Bounds;
            // The first pass clips to the whole pane bounds, not just the plot area, because the
            // triangle and the box top are drawn above AreaTop.
            System.Drawing.Region plotArea = new System.Drawing.Region(plotAreaRect);

            // save off the graphics clip bounds for later
            System.Drawing.Region saveClip = plotPane.Graphics.Clip;

            // restrict drawing the time-markers to the plot area
            plotPane.Graphics.Clip = plotArea;

            // compute the apex of the time marker
            // use the center x-value and the top of the plot area
            int x = plotPane.DataToWindowX(this.m_centerX);
            // The triangle apex sits on the top edge of the plot area, directly above CenterX.
            int y = (int)plotPane.AreaTop;

            // draw the leading tick marks if enabled
            if (this.m_drawTriangle)
            {
                // The triangle points down at the apex. With Size 8 and apex (100, 40), the other
                // corners are (96, 32) and (104, 32). It is filled, then outlined in the same
                // color.
                Point[] triangle = new Point[3];
                triangle[0] = new Point(x, y);
                triangle[1] = new Point(x - (this.Size / 2), y - this.Size);
                triangle[2] = new Point(x + (this.Size / 2), y - this.Size);

                using (Brush brush = new SolidBrush(this.Color))
                    plotPane.Graphics.FillPolygon(brush, triangle);

                using (Pen pen = new Pen(this.Color))
                    plotPane.Graphics.DrawPolygon(pen, triangle);
            }

            // draw the box around the peak if enabled
            if (this.m_drawBox)
            {
                int startX = plotPane.DataToWindowX(this.m_startX);
                int startY = plotPane.DataToWindowY(this.m_startY);

                int endX = plotPane.DataToWindowX(this.m_endX);
                int endY = plotPane.DataToWindowY(this.m_endY);

                // Open dashed path: up from the peak start point to Size pixels above the plot
                // area, across, then down to the peak end point.
                Point[] line = new Point[4];
                line[0] = new Point(startX, startY);
                line[1] = new Point(startX, y - this.Size);
                line[2] = new Point(endX, y - this.Size);
                line[3] = new Point(endX, endY);

                using (Pen pen = new Pen(this.Color))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    pen.DashPattern = new float[] { 4, 4 };
                    plotPane.Graphics.DrawLines(pen, line);
                }
            }

            // reset the plot drawing area to its original clip
            plotPane.Graphics.Clip = saveClip;
            // The original clip is restored and the pane region disposed before the bold pass,
            // which needs a different clip.
            plotArea.Dispose();

            // The bold trace is clipped to the plot area itself, and the saved clip is put back
            // afterwards.
            if (this.m_boldPlot)
            {
                //Draw bold plotline that this peak belongs to.
                plotArea = new Region(plotPane.Pane.PlotArea.Bounds);
                plotPane.Graphics.Clip = plotArea;

                using (Pen boldLinePen = new Pen(this.m_plotColor, 2))
                {
                    // One window point is built for each data point from startIndex to endIndex
                    // inclusive. Example: indices 10 to 14 give 5 points, drawn as a 2-pixel line.
                    Point[] boldLine = new Point[this.m_endIndex - this.m_startIndex + 1];
                    for (int i = this.m_startIndex; i <= this.m_endIndex; i++)
                    {
                        double x1, y1;
                        m_plotData.GetPoint(this.m_plotSeries, i, out x1, out y1);
                        boldLine[i - this.m_startIndex].X = plotPane.DataToWindowX(x1);
                        boldLine[i - this.m_startIndex].Y = plotPane.DataToWindowY(y1);
                    }
                    plotPane.Graphics.DrawLines(boldLinePen, boldLine);
                }

                plotPane.Graphics.Clip = saveClip;
                plotArea.Dispose();
            }
        }
    }


    /// <summary>
    /// ManualIntegrationPeakMarker class represents manual integration markers on a peak baseline truncation.
    /// </summary>
    internal class ManualIntegrationPeakMarker
    {
        /// <summary>
        /// Start and end points in data units, with Y already normalized by PeakMarker.Init.
        /// </summary>
        double m_startX;
        double m_startY;
        double m_endX;
        double m_endY;

        internal double StartX
        {
            get { return this.m_startX; }
            set { this.m_startX = value; }
        }

        internal double StartY
        {
            get { return this.m_startY; }
            set { this.m_startY = value; }
        }

        internal double EndX
        {
            get { return this.m_endX; }
            set { this.m_endX = value; }
        }

        internal double EndY
        {
            get { return this.m_endY; }
            set { this.m_endY = value; }
        }

        /// <summary>
        /// Draws a filled square handle at each end point in the control's foreground color.
        /// Example: point (200, 150) with handle size 3 gives a 6 by 6 square from (197, 147).
        /// </summary>
        internal void Draw(PlotPane plot)
        {
            using (Brush brush = new SolidBrush(plot.Pane.PlotControl.ForeColor))
            {
                int x = plot.DataToWindowX(this.m_startX);
                int y = plot.DataToWindowY(this.m_startY);
                plot.Graphics.FillRectangle(brush, x - PeakMarker.ManualIntegrationHandleSize, y - PeakMarker.ManualIntegrationHandleSize,
                    2 * PeakMarker.ManualIntegrationHandleSize, 2 * PeakMarker.ManualIntegrationHandleSize);

                x = plot.DataToWindowX(this.m_endX);
                y = plot.DataToWindowY(this.m_endY);
                plot.Graphics.FillRectangle(brush, x - PeakMarker.ManualIntegrationHandleSize, y - PeakMarker.ManualIntegrationHandleSize,
                    2 * PeakMarker.ManualIntegrationHandleSize, 2 * PeakMarker.ManualIntegrationHandleSize);
            }
        }
    }
}
