using System;
using System.Drawing;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.DataAnalysis;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// A class that hold information pertaining to a single data item as it relates to a plot.
    /// </summary>
    internal class DAPlotDataItem
    {
        private UIUpdateDisplayPlotControlBase m_control;
        private int m_itemID;
        private IDataItem m_dataitem;
        private DataUnit m_unitX;
        private DataValueType m_valueTypeX;
        private DataUnit m_unitY;
        private DataValueType m_valueTypeY;
        private bool m_xzoomed = false; // flag used for LimitView - the plot is currently zoomed
        private bool m_yzoomed = false; // flag used for LimitView - the plot is currently zoomed
        private bool m_updated = false; // flag used for LimitView - the data object is updated since last LimitView (and must be checked for zoom range)
        private bool m_dataObjectChanged = false;
        /// <summary>
        /// The X and Y limits start at opposite extremes so that no range is in effect until a
        /// Set…ZoomRange call. Setting DataObjectChanged to true resets them to 0.0 instead.
        /// </summary>
        private double m_minX = Double.MaxValue;
        private double m_maxX = Double.MinValue;
        private double m_minY = Double.MaxValue;
        private double m_maxY = Double.MinValue;

        /// <summary>
        /// A constructor.
        /// </summary>
        public DAPlotDataItem(UIUpdateDisplayPlotControlBase control, IDataItem dataitem)
        {
            // The ID is captured once here. Assigning IDataItem later does not change ItemID.
            m_itemID = dataitem.ItemID;
            m_control = control;
            SetDataItem(dataitem);
        }
        private void SetDataItem(IDataItem dataitem)
        {
            m_dataitem = dataitem;
            // DataObj must be an IFXData. Any other type gives null here, and the DataUnits read
            // below then throws.
            IFXData dataobj = dataitem.DataObj as IFXData;
            m_unitX = dataobj.DataUnits.XUnit;
            m_valueTypeX = dataobj.DataUnits.XValueType;
            m_unitY = dataobj.DataUnits.YUnit;
            m_valueTypeY = dataobj.DataUnits.YValueType;
        }
        public int ItemID { get { return m_itemID; } }
        public IDataItem IDataItem { get { return m_dataitem; } set { SetDataItem(value); } }
        public IFXData IFXData { get { return m_dataitem.DataObj as IFXData; } }
        public IFXLimits IFXLimits { get { return IFXData.Limits; } }
        public IFXStore IFXStore { get { return IFXData.XYStore; } }
        public IPlotPreferences IPlotPreferences
        {
            get
            {
                // Choose which Plot Preferences to return...
                IPlotPreferences plotPreferences = null;

                // Try to retrieve an override for the plot preferences, if an override
                // override key specifies such....

                /// OverridePlotPreferenceKey - 
                ///    When an instance of a single plot control is used to present information for
                ///    one or more different data item views - metabolite ID summary view for example,
                ///    the appropriate PlotPreferences for the currently displayed item are overridden
                ///    and stored in the data object....
                ///    
                ///    This value if non-null, specifies which override to retrieve from the data
                ///    object when paint(s) are encountered and the plot preference(s) is requested.
                ///    
                string overridePlotPerferencesKey = m_control.OverridePlotPreferencesKey;

                // An override is used only when the key is non-empty and present in the item's
                // override map. A missing key, or a stored value that is not an IPlotPreferences,
                // falls back to DisplayPreferences.
                if (    false == string.IsNullOrEmpty(overridePlotPerferencesKey)
                    &&  null  != m_dataitem.DisplayPreferencesOverrides 
                    && m_dataitem.DisplayPreferencesOverrides.ContainsKey(overridePlotPerferencesKey) 
                   )
                {
                    plotPreferences 
                        = m_dataitem.DisplayPreferencesOverrides[overridePlotPerferencesKey] as IPlotPreferences;
                }
                
                // If we have no overrides to return, then return the default preferences....
                if( null == plotPreferences )
                {
                    plotPreferences = m_dataitem.DisplayPreferences as IPlotPreferences;
                }
                
                // Return the final result...
                return plotPreferences;
            }
        }

        public IPeakList IPeakList { get { return IFXData.PeakList; } }
        public IResultAttributeDefinitions IPeakAttributes { get { if (null == IPeakList) return null; return IPeakList.PeakAttributeDefinitions; } }
        public INormalizationInfo INormalizationInfo { get { return IFXData.NormalizationInfo; } }
        public ILineDefinition ILineDefinition { get { return IPlotPreferences.LineDefinition; } }
        public bool XZoomed { get { return m_xzoomed; } set { m_xzoomed = value; } }
        public bool YZoomed { get { return m_yzoomed; } set { m_yzoomed = value; } }
        public bool Updated { get { return m_updated; } set { m_updated = value; } }
        public bool DataObjectChanged
        {
            get
            {
                return m_dataObjectChanged;
            }
            set
            {
                m_dataObjectChanged = value;
                // Only setting the flag to true clears the zoom state and ranges. Setting it to
                // false leaves them untouched.
                if (m_dataObjectChanged)
                {
                    m_xzoomed = false;
                    m_yzoomed = false;
                    m_minX = 0.0;
                    m_maxX = 0.0;
                    m_minY = 0.0;
                    m_maxY = 0.0;
                }
            }
        }

        /// <summary>
        /// A function to set the x zoom range.
        /// </summary>
        /// <param name="minX">The minimum x value.</param>
        /// <param name="maxX">The maximum x value.</param>
        /// <param name="setUnits">A flag to indicate whether the units should be reset.</param>
        public void SetXZoomRange(double minX, double maxX, bool setUnits)
        {
            IFXData dataobj = IFXData;
            
            if( true == setUnits )
            {
                m_unitX       = (DataUnit)( dataobj != null ? (int)dataobj.DataUnits.XUnit : (int)DataUnit.Unknown );
                m_valueTypeX  = ( dataobj != null ? dataobj.DataUnits.XValueType : DataValueType.Unknown );
            }
            
            m_minX = minX;
            m_maxX = maxX;
        }
        /// <summary>
        /// A function to set the y zoom range.
        /// </summary>
        /// <param name="minY">The minimum y value.</param>
        /// <param name="maxY">The maximum y value.</param>
        /// <param name="setUnits">A flag to indicate whether the units should be reset.</param>
        public void SetYZoomRange(double minY, double maxY, bool setUnits)
        {
            IFXData dataobj = IFXData;
            if (setUnits)
            {
                m_unitY = (DataUnit)(dataobj != null ? (int)dataobj.DataUnits.YUnit : (int)DataUnit.Unknown);
                m_valueTypeY = (dataobj != null ? dataobj.DataUnits.YValueType : DataValueType.Unknown);
            }
            INormalizationInfo info = INormalizationInfo;
            // The incoming range is in displayed (normalized) units, and this stores it in raw
            // units. It inverts the display mapping y' = (y - YOffset) * ScaleFactor. With
            // ScaleFactor 2 and YOffset 10, a displayed 40 is stored as 40 / 2 + 10 = 30. With no
            // info or a zero scale, the value is stored as given.
            m_minY = (info != null && 0.0 != info.ScaleFactor) ? minY / info.ScaleFactor + info.YOffset : minY;
            m_maxY = (info != null && 0.0 != info.ScaleFactor) ? maxY / info.ScaleFactor + info.YOffset : maxY;
        }
        /// <summary>
        /// A function to set both the x and y zoom range.
        /// </summary>
        /// <param name="minX">The minimum x value.</param>
        /// <param name="maxX">The maximum x value.</param>
        /// <param name="minY">The minimum y value.</param>
        /// <param name="maxY">The maximum y value.</param>
        /// <param name="setUnits">A flag to indicate whether the units should be reset.</param>
        public void SetZoomRange(double minX, double maxX, double minY, double maxY, bool setUnits)
        {
            IFXData dataobj = IFXData;
            if (setUnits)
            {
                m_unitX = (DataUnit)(null != dataobj ? (int)dataobj.DataUnits.XUnit : (int)DataUnit.Unknown);
                m_valueTypeX = (null != dataobj ? dataobj.DataUnits.XValueType : DataValueType.Unknown);
                m_unitY = (DataUnit)(null != dataobj ? (int)dataobj.DataUnits.YUnit : (int)DataUnit.Unknown);
                m_valueTypeY = (null != dataobj ? dataobj.DataUnits.YValueType : DataValueType.Unknown);
            }
            INormalizationInfo info = INormalizationInfo;
            // X is never normalized, so it is stored as passed.
            m_minX = minX;
            m_maxX = maxX;
            m_minY = (info != null && 0.0 != info.ScaleFactor) ? minY / info.ScaleFactor + info.YOffset : minY;
            m_maxY = (info != null && 0.0 != info.ScaleFactor) ? maxY / info.ScaleFactor + info.YOffset : maxY;
        }

        // Expose private data members as read-only properties...
        public DataUnit UnitX { get { return m_unitX; } }
        public DataValueType ValueTypeX { get { return m_valueTypeX; } }
        public double ZoomRangeMinX { get { return m_minX; } }
        public double ZoomRangeMaxX { get { return m_maxX; } }
        public DataUnit UnitY { get { return m_unitY; } }
        public DataValueType ValueTypeY { get { return m_valueTypeY; } }
        public double ZoomRangeMinY { get { return m_minY; } }
        public double ZoomRangeMaxY { get { return m_maxY; } }

        /// <summary>
        /// A function to draw the timesegment annotations.
        /// </summary>
        /// <param name="graphics">The graphics object.</param>
        /// <param name="control">The UIUpdateDisplayPlotControlBase used.</param>
        /// <param name="pane">The pane.</param>
        /// <param name="paneRect">The pane rectangle.</param>
        internal void DrawTimeSegments(Graphics graphics, UIUpdateDisplayPlotControlBase control, Pane pane, Rectangle paneRect)
        {
            // Only chromatograms carry time segments. Any other data object draws nothing.
            if (!(this.IFXData is IMSChromatogram)) {
                return; // oops!
            }
            IMSChromatogram dataobj = (IMSChromatogram)this.IFXData;

            if (null == dataobj.TimeSegments) {
                return; // no segments for this chromatogram
            }

            IPlotPreferences preferences = IPlotPreferences;

            if (TimeSegmentAnnotations.None == preferences.TimeSegmentAnnotations) {
                return; // they want it not shown
            }

            // The caller's clip is saved here and restored in the finally block, so clipping to
            // the plot area cannot leak into later drawing.
            Region originalClip = graphics.Clip;

            // PlotArea bounds are relative to the pane. Adding the pane rectangle's origin moves
            // them into the graphics' coordinates.
            Rectangle rect = pane.PlotArea.Bounds;
            rect.X += paneRect.Left;
            rect.Y += paneRect.Top;
            Region paneClip = new Region(rect);

            Pen pen = new Pen(preferences.TimeSegmentAnnotationColor);

            Brush brush = null;
            StringFormat stringFormatLeft = null;
            StringFormat stringFormatRight = null;
            // A brush and string formats exist only in Number mode. A null brush later means lines
            // only, with no labels.
            if (TimeSegmentAnnotations.Number == preferences.TimeSegmentAnnotations)
            {
                brush = new SolidBrush(preferences.TimeSegmentAnnotationColor);
                stringFormatLeft = new StringFormat();
                stringFormatLeft.Alignment = StringAlignment.Near;
                stringFormatLeft.LineAlignment = StringAlignment.Near;
                stringFormatRight = new StringFormat();
                stringFormatRight.Alignment = StringAlignment.Far;
                stringFormatRight.LineAlignment = StringAlignment.Near;
            }

            graphics.Clip = paneClip;
            try
            {
                // Boundary lines run from the bottom of the pane up to the top of the plot area.
                int ylot = paneRect.Bottom;
                int yhi = paneRect.Top + pane.PlotArea.Bounds.Top;

                IRange prevSegment = null;

                int j = 0;
                // Each segment gets a line at its start. In Number mode it also gets its 1-based
                // index twice: left-aligned at the start and right-aligned at the end.
                foreach (IRange segment in dataobj.TimeSegments)
                {
                    double x = pane.AxisX.DataToCoordinate(segment.Start);
                    int xs = paneRect.Left + (int)Math.Round(x);

                    // The C. API version would return immediately if the Start value was invalid
                    // Cant' do that here, because we have to remember the various stuff
                    // but we have to try/catch to handle three potential doub->int conversion errors
                    try
                    {
                        // An OverflowException while drawing abandons all remaining drawing. The
                        // finally block still restores the clip and disposes resources.
                        graphics.DrawLine(pen, xs, ylot, xs, yhi);
                    }
                    catch (OverflowException) { return; }

                    if (null != brush)
                    {
                        try
                        {
                            graphics.DrawString((j + 1).ToString(), pane.PlotControl.Font, brush, (float) xs, (float) yhi, stringFormatLeft );
                        }
                        catch ( OverflowException ) { return; }
 
                        x = pane.AxisX.DataToCoordinate(segment.End);
                        xs = paneRect.Left + (int)Math.Round(x);

                        try
                        {
                            graphics.DrawString((j + 1).ToString(), pane.PlotControl.Font, brush, (float)xs, (float)yhi, stringFormatRight);
                        }
                        catch (OverflowException) { return; }
                 
                    }
                    prevSegment = segment;
                    j++;
                }
                // Only the last segment's end gets its own line. Every earlier end is marked by
                // the start line of the segment after it.
                if( null != prevSegment )
                {
                    double x = pane.AxisX.DataToCoordinate(prevSegment.End);
                    int xs = paneRect.Left + (int)Math.Round(x);
                    
                    try
                    {
                        graphics.DrawLine(pen, xs, ylot, xs, yhi);
                    }
                    catch (OverflowException) { return; }
                }

                //
                // Draw bold X Regions - since we draw them with different colors in FxWB2
                // I don't see any reason why we should keep the old behavior of drawing 
                // with same colors albeit different weights.
                //
                RangeCollection boldXRegions = preferences.BoldXRegions;
                IFXStore store = IFXStore;
                INormalizationInfo normalization = INormalizationInfo;

                // With no store, total is 0 and the bold-region block below is skipped.
                int total = (null != store) ? store.Limits.Count : 0;
                if( null != store && null != boldXRegions && 0 < boldXRegions.Count )
                {
                    // Bold regions are drawn one unit thicker than the curve. They are drawn in
                    // the line colour, or in the Grayscale result when the colour bit of
                    // LinePreference is off.
                    using( Pen drawingPen = new Pen(
                                    ( 0x0 == (LinePreferenceMode.Color & control.LinePreference) ) 
                                        ? DataItemPlotDataBase.Grayscale(preferences.LineDefinition.Color)
                                        : preferences.LineDefinition.Color, 
                                    (float)(preferences.LineDefinition.Weight + 1)) )
                    {
                        foreach( IRange range in boldXRegions )
                        {
                            // Obtain x-axis and y-axis coordinates for this rectangle...
                            int iStartIndex = FindNearestIndex(store, range.Start, 0, total - 1);
                            int iEndIndex   = FindNearestIndex(store, range.End,   0, total - 1);

                            // Adjust the start/end points if we overdraw against our range...
                            if( 0 <= iStartIndex && store.GetX(iStartIndex) < range.Start && iStartIndex < (total - 1) )
                                iStartIndex++;
                            if( 0 <= iEndIndex && store.GetX(iEndIndex) > range.End && iEndIndex > 0)
                                iEndIndex--;


                            // NOTE: iStartIndex == iEndIndex then we draw nothing since: IRange( A, A )
                            //       is a degenerate range of no use.
                            //       Since we fitted the points to the range it could also
                            //       mean that all points it contained within the range.
                            if( 0<=iStartIndex && 0 <= iEndIndex && iStartIndex < iEndIndex )
                            {
                                Point[] points  = new Point[ 1 + ( iEndIndex - iStartIndex ) ];
                                for( int i = iStartIndex; i <= iEndIndex; i++ )
                                {
                                    double unnormalizedX,unnormalizedY;
                                    store.GetPoint( i, out unnormalizedX, out unnormalizedY );

                                    // This is the same normalization GetPoint applies, so the bold
                                    // overlay lies exactly on the plotted curve.
                                    if( null != normalization && NormalizationModes.None != normalization.NormalizationMode )
                                        unnormalizedY = ( unnormalizedY - normalization.YOffset ) * normalization.ScaleFactor;

                                    
                                    Point toPoint   = pane.DataToPoint(unnormalizedX, unnormalizedY);
                                    toPoint.X      += paneRect.Left;
                                    toPoint.Y      += paneRect.Top;

                                    points[i-iStartIndex] = toPoint;
                                } //end for

                                try
                                {
                                    graphics.DrawLines(drawingPen, points );
                                }
                                catch (OverflowException) { return; }
                            }//endif
                        }//end foreach
                    }// end using
                }// endif
            }
            finally
            {
                graphics.Clip = originalClip;
                pen.Dispose();
                paneClip.Dispose();
                if (null != brush)
                {
                    brush.Dispose();
                }
                if (null != stringFormatLeft)
                {
                    stringFormatLeft.Dispose();
                }
                if (null != stringFormatRight)
                {
                    stringFormatRight.Dispose();
                }
            }
        }

        /// <summary>
        /// This is a recursive binary search for the index whose X is closest to x, within [s, e]
        /// of an ascending store. It requires s &lt;= e. For X values {0, 1, 2, 3} and x = 2.4, it
        /// narrows [0,3] to [1,3] to [2,3] and returns 2, since 0.4 &lt;= 0.6.
        /// </summary>
        internal static int FindNearestIndex(IFXStore store, double x, int s, int e)
        {
            if (1 >= (e - s))
            {
                double d1 = store.GetX(s);
                double d2 = store.GetX(e);
                // On an equal distance, the lower index wins.
                return ((Math.Abs(d1-x) <= Math.Abs(d2-x))) ? s : e;
            }
            int m = (s + e) / 2;
            double dm = store.GetX(m);
            if( dm < x)
                return FindNearestIndex(store, x, m, e);
            else if( dm> x )
                return FindNearestIndex(store, x, s, m);
            else 
                return m;

        }
    }
}
