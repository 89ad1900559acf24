/*
 * Adapts a collection of plot data items to the plot library's series, peak and marker callbacks,
 * so one plot control can draw several data items. Every callback receives a series index, which
 * GetDataItem maps to a visible DAPlotDataItem, and answers from that item's store, peak list,
 * preferences and normalization info. Y values leaving here are normalized as (y - YOffset) *
 * ScaleFactor, which DAPlotDataItem.SetYZoomRange reverses when zoom limits come back in.
 * Subclasses must supply GetHighlightItem, which decides which item gets time segments,
 * range-selection markers and highlighted peak markers. Line color, weight and dash pattern honor
 * the control's LinePreference bits.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Abstract forward-base class, incomplete IPlotData-supporting logic.
    /// The base-class is used to simplify control development and ensure
    /// consistent data access across several plot control derivatives.
    /// </summary>
    internal abstract class DataItemPlotDataBase : IPlotData, IPeakData, IMarkerData
    {
        private const string CatBase = "DataItemPlotDataBase";
        /// <summary>
        /// Trace category for the verbose lines written when zoom state changes.
        /// </summary>
        private const string CatVerbose = "[VERBOSE] DataItemPlotDataBase";

        /// <summary>
        /// Source of the visible items; set to null by Dispose, so members that use it must not be
        /// called after Dispose.
        /// </summary>
        private DAPlotDataItems m_dataItems;

        /// <summary>
        /// Range selections drawn as x-range markers through IMarkerData; callers fill it through
        /// the Selections property.
        /// </summary>
        private RangeSelectionCollection m_selections;
        /// <summary>
        /// One marker instance of each kind is reused: each DisplayMarker or GetMarker call
        /// reinitializes it and hands back the same object, so a caller must use it before the next
        /// call.
        /// </summary>
        private PeakMarker m_peakMarker;
        private XRangeMarker m_xrangeMarker;

        internal DataItemPlotDataBase(DAPlotDataItems map)
        {
            m_dataItems = map;
            
            m_selections = new RangeSelectionCollection();
            m_peakMarker = new PeakMarker();
            m_xrangeMarker = new XRangeMarker();
        }
        
        /// <summary>
        /// Empty finalizer; Dispose suppresses it, so it only runs for instances that were never
        /// disposed.
        /// </summary>
        ~DataItemPlotDataBase()
        {
        }

        /// <summary>
        /// Drops the reference to the item map so the items can be collected, and removes this
        /// object from the finalization queue.
        /// </summary>
        internal void Dispose()
        {
            m_dataItems = null;
            GC.SuppressFinalize(this);
        }

        internal DAPlotDataItems DataItemPaneMap
        {
            get { return m_dataItems; }
        }

        /// <summary>
        /// Sets only the zoom limits on every visible item, leaving their XZoomed flags unchanged;
        /// use SetXZoomed to change the flags as well.
        /// </summary>
        internal void SetXZoomRange(double min, double max, bool setUnits)
        {
            int count = GetSeriesCount();
            for (int i = 0; i < count; i++)
            {
                DAPlotDataItem item = GetDataItem(i);
                item.SetXZoomRange(min, max, setUnits);
            }
        }
        /// <summary>
        /// Series indexes run from 0 to GetSeriesCount() - 1 and count visible items only; virtual
        /// so a subclass can map series to items another way.
        /// </summary>
        internal virtual DAPlotDataItem GetDataItem(int series)
        {
            return m_dataItems.GetVisibleItem(series);
        }
        /// <summary>
        /// Returns null when the item or its peak list is missing instead of throwing, so peak
        /// callbacks can treat a null peak as "nothing to draw".
        /// </summary>
        internal IPeak GetPeak(int series, int index)
        {
            DAPlotDataItem item = GetDataItem(series);
            IPeakList peaklist = (null == item) ? null : item.IPeakList;
            return (null == peaklist) ? null : peaklist[index];
        }
        /// <summary>
        /// Searches visible items only, so an item that exists but is hidden reports false.
        /// </summary>
        internal bool Contains(int itemId)
        {
            int count = GetSeriesCount();
            for (int i = 0; i < count; i++)
            {
                DAPlotDataItem item = GetDataItem(i);
                if (null != item && item.ItemID == itemId)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Only exhibited items count: a hidden item that is still zoomed does not make the plot
        /// report a zoom.
        /// </summary>
        internal bool IsXZoomed()
        {
            int count = GetSeriesCount();
            for (int i = 0; i < count; i++)
            {
                DAPlotDataItem item = GetDataItem(i);
                if (null != item && item.IPlotPreferences.Exhibit && item.XZoomed )
                {
                    return true;
                }
            }
            return false;
        }
        internal bool IsYZoomed()
        {
            int count = GetSeriesCount();
            for (int i = 0; i < count; i++)
            {
                DAPlotDataItem item = GetDataItem(i);
                if (null != item && item.IPlotPreferences.Exhibit && item.YZoomed)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True when any exhibited item has changed since the last ClearUpdated, meaning its zoom
        /// range must be checked again.
        /// </summary>
        internal bool IsUpdated()
        {
            int count = GetSeriesCount();
            for (int i = 0; i < count; i++)
            {
                DAPlotDataItem item = GetDataItem(i);
                if (null != item && item.IPlotPreferences.Exhibit && item.Updated)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Unlike IsUpdated, clears the flag on every visible item, exhibited or not.
        /// </summary>
        internal void ClearUpdated()
        {
            int count = GetSeriesCount();
            for (int i = 0; i < count; i++)
            {
                DAPlotDataItem item = GetDataItem(i);
                if (null != item)
                {
                    item.Updated = false;
                }
            }
        }
        internal bool HasHighlightedItem()
        {
            int count = GetSeriesCount();
            for (int i = 0; i < count; i++)
            {
                DAPlotDataItem item = GetDataItem(i);
                if (null != item && item.IPlotPreferences.Exhibit && item.IPlotPreferences.Highlighted )
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Unlike SetYZoomed, also records the x zoom state on the control, then copies the flag
        /// and limits to every visible item.
        /// </summary>
        internal void SetXZoomed(bool zoomed, double min, double max, bool setUnits)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "SetXZoomed - " + zoomed, CatVerbose);
            m_dataItems.Control.IsXZoomed = zoomed;
            int count = GetSeriesCount();
            for (int i = 0; i < count; i++)
            {
                DAPlotDataItem item = GetDataItem(i);
                if (null != item)
                {
                    item.XZoomed = zoomed;
                    item.SetXZoomRange(min, max, setUnits);
                }
            }
        }
        /// <summary>
        /// Y limits are passed through each item's SetYZoomRange, which converts them back to raw
        /// units; e.g. a plotted 10 with YOffset 200 and ScaleFactor 0.01 is stored as 10 / 0.01 +
        /// 200 = 1200.
        /// </summary>
        internal void SetYZoomed(bool zoomed, double min, double max, bool setUnits)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "SetYZoomed - " + zoomed, CatVerbose);
            int count = GetSeriesCount();
            for (int i = 0; i < count; i++)
            {
                DAPlotDataItem item = GetDataItem(i);
                if (null != item)
                {
                    item.YZoomed = zoomed;
                    item.SetYZoomRange(min, max, setUnits);
                }
            }
        }

        /// <summary>
        /// Only the highlight item draws time segments, so with no highlight item nothing is drawn.
        /// </summary>
        internal void DrawTimeSegments(Graphics graphics, UIUpdateDisplayPlotControlBase control, Pane pane, Rectangle paneRect)
        {
            DAPlotDataItem item = GetHighlightItem();
            if (null != item)
            {
                item.DrawTimeSegments(graphics, control, pane, paneRect);
            }
        }

        /// <summary>
        /// When the control's Color bit is clear, the line color goes through Grayscale, which
        /// returns black for any input color.
        /// </summary>
        internal Color GetLineColor(DAPlotDataItem item)
        {
            return (0x0 != (LinePreferenceMode.Color & m_dataItems.Control.LinePreference)) ? item.ILineDefinition.Color : Grayscale(item.ILineDefinition.Color);
        }

        internal static Color Grayscale(Color clr)
        {
            return Color.Black;
        }
        /// <summary>
        /// Weight 0.0 is returned when the Thickness bit is clear, giving the thinnest line the
        /// plot draws.
        /// </summary>
        internal double GetLineWeight(DAPlotDataItem item)
        {
            return (0x0 != (LinePreferenceMode.Thickness & m_dataItems.Control.LinePreference)) ? item.ILineDefinition.Weight : 0.0;
        }
        /// <summary>
        /// The item's dash pattern is used only when the Pattern bit is set; otherwise, and for any
        /// unlisted pattern, the line is solid.
        /// </summary>
        internal System.Drawing.Drawing2D.DashStyle GetLineStyle(DAPlotDataItem item)
        {
            if (0x0 != (LinePreferenceMode.Pattern & m_dataItems.Control.LinePreference))
            {
                switch (item.ILineDefinition.Pattern)
                {
                    case LinePattern.Dash: return System.Drawing.Drawing2D.DashStyle.Dash;
                    case LinePattern.DashDot: return System.Drawing.Drawing2D.DashStyle.DashDot;
                    case LinePattern.DashDotDot: return System.Drawing.Drawing2D.DashStyle.DashDotDot;
                    case LinePattern.Dot: return System.Drawing.Drawing2D.DashStyle.Dot;
                    case LinePattern.Solid: return System.Drawing.Drawing2D.DashStyle.Solid;
                    default: return System.Drawing.Drawing2D.DashStyle.Solid;
                }
            }
            return System.Drawing.Drawing2D.DashStyle.Solid;
        }
        internal RangeSelectionCollection Selections
        {
            get { return m_selections; }
        }

        #region IPlotData Members

        /// <summary>
        /// Series count equals the number of visible items, matching the indexing used by
        /// GetDataItem.
        /// </summary>
        public virtual int GetSeriesCount()
        {
            return m_dataItems.VisibleItemCount;
        }
        bool IPlotData.DisplaySeries(int series)
        {
            return GetDataItem(series).IPlotPreferences.Exhibit;
        }
        /// <summary>
        /// Missing preferences or line definition yield a transparent solid line with mode 0
        /// instead of an exception.
        /// </summary>
        void IPlotData.GetSeriesLineStyle(int series, out PlotModes mode, out Color color, out System.Drawing.Drawing2D.DashStyle dashStyle, out int thickness)
        {
            DAPlotDataItem item = GetDataItem(series);
            IPlotPreferences plotPreferences = item.IPlotPreferences;
            ILineDefinition lineDefinition = item.ILineDefinition;

            if (null == plotPreferences || null == lineDefinition)
            {
                mode = 0;
                color = Color.Transparent;
                dashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                thickness = 0;
                return;
            }

            // Steps has no separate plot mode here and is drawn connected like Line; only Point
            // gives PlotModes.Point.
            switch (plotPreferences.DrawingMode)
            {
                case DrawingMode.Line:
                    mode = PlotModes.Connected;
                    break;
                case DrawingMode.Point:
                    mode = PlotModes.Point;
                    break;
                case DrawingMode.Steps:
                    mode = PlotModes.Connected;
                    break;
                default:
                    mode = PlotModes.Connected;
                    break;
            }
            color = this.GetLineColor(item);
            dashStyle = GetLineStyle(item);
            // Math.Round rounds halves to even, so a weight of 1.5 gives 2 and 2.5 also gives 2.
            thickness = (int)Math.Round(this.GetLineWeight(item));
            return;
        }

        int IPlotData.GetPointCount(int series)
        {
            IFXLimits limits = GetDataItem(series).IFXLimits;

            // The point count comes from the item's limits object while the points are read from
            // its XY store, so both must describe the same data.
            return (null == limits) ? 0 : limits.Count;
        }

        void IPlotData.GetPoint(int series, int point, out double x, out double y)
        {
            DAPlotDataItem item = GetDataItem(series);
            IFXStore store = item.IFXStore;
            if (null == store)
            {
                x = 0.0;
                y = 0.0;
            }
            else
            {
                store.GetPoint(point, out x,out y);
            }
            
            // Normalization is applied after the read, turning a raw y of 1200 with YOffset 200
            // and ScaleFactor 0.01 into (1200 - 200) * 0.01 = 10.
            INormalizationInfo normalizationInfo = item.INormalizationInfo;
            if (null != normalizationInfo && NormalizationModes.None != normalizationInfo.NormalizationMode)
                y = (y - normalizationInfo.YOffset) * normalizationInfo.ScaleFactor;
        }

        #endregion

        #region IPeakData Members

        int IPeakData.GetPeakCount(int series)
        {
            IPeakList peaklist = GetDataItem(series).IPeakList;

            return (null == peaklist) ? 0 : peaklist.Count;
        }

        /// <summary>
        /// Peaks are plotted at their center x and maximum y, with y normalized the same way as the
        /// data points so markers sit on the curve.
        /// </summary>
        void IPeakData.GetPeak(int series, int index, out double x, out double y)
        {
            IPeak peak = GetPeak(series, index);
            if (null == peak)
            {
                x = 0.0;
                y = 0.0;
            }
            else
            {
                x = peak.CenterX;
                y = peak.MaxY;
            }

            INormalizationInfo normalizationInfo = GetDataItem(series).INormalizationInfo;
            if (null != normalizationInfo && NormalizationModes.None != normalizationInfo.NormalizationMode)
                y = (y - normalizationInfo.YOffset) * normalizationInfo.ScaleFactor;
        }

        /// <summary>
        /// Returns false only when there is no peak; otherwise the label and the series line color
        /// are returned even if the label is empty.
        /// </summary>
        public virtual bool DisplayLabel(int series, int index, ref string text, ref Color color)
        {
            IPeak peak = GetPeak(series, index);
            if (peak == null)
            {
                return false;
            }

            text = peak.Label;
            color = this.GetLineColor(GetDataItem(series));
            // Horizontal labels get a line break and a space appended when the peak symbols are
            // drawn, so the symbol sits below the text; e.g. label "A" becomes "A" plus a new line
            // and " ".
            if (!String.IsNullOrEmpty(text) && !m_dataItems.Control.VerticalPeakLabels)
            {
                StringBuilder sb = new StringBuilder(peak.Label);

                // __________________________________________________________
                // #1: a new line is inserted after the label only when
                //     peak symbols are displayed.
                //
                // #2: a space ( ' ' ) between Line and Symbol helps in 
                //      fitting text on single-line.
                //       
                // #3: the symbol list must hold at least one symbol.
                var dataItem = GetDataItem(series);
                 // Preferences stay null when there is no data item, which skips the symbol check
                 // and leaves the label unchanged.
                 var plotPreferences = null != dataItem ? dataItem.IPlotPreferences : (IPlotPreferences) null;
                var visibleKeys = m_dataItems.Control.VisibleSymbolKeys;
                bool shouldAddLine = false;
                
                if( null != visibleKeys && null != plotPreferences ) 
                {
                    // Stops at the first visible symbol key whose symbol list holds at least one
                    // symbol; an empty list for every key leaves the label as it is.
                    for (int i = 0; i < visibleKeys.Count; i++)
                    {
                        var symbolList = plotPreferences.GetPlotSymbolList(visibleKeys[i]);
                        if (null != symbolList && 0 < symbolList.Count) // #3
                        {
                            shouldAddLine = true;
                            break;
                        }
                    } //end for
                }


                if (shouldAddLine)
                {
                    sb.AppendLine();            // #1
                    sb.Append(' ');             // #2: space added
                } //end if
                // __________________________________________________________

                text = sb.ToString();
            }
            return true;
        }

        /// <summary>
        /// Returns false, leaving every ref argument untouched, when the peak is missing or the
        /// peak list does not support all four baseline attributes.
        /// </summary>
        public virtual bool Fill(int series, int index, ref int startIndex, ref int endIndex, ref double startBaselineX, ref double startBaselineY, ref double endBaselineX, ref double endBaselineY, ref Color lineColor, ref Color fillColor)
        {
            DAPlotDataItem dataItem = GetDataItem(series);
            IPeak peak = GetPeak(series, index);
            if (peak == null)
            {
                return false;
            }

            IResultAttributeDefinitions peakAttributes = dataItem.IPeakAttributes;
            if(null == peakAttributes)
            {
                return false;
            }

            if (!peakAttributes.IsSupported(ResultAttribute.StartBaselineX)
                        || !peakAttributes.IsSupported(ResultAttribute.StartBaselineY)
                        || !peakAttributes.IsSupported(ResultAttribute.EndBaselineX)
                        || !peakAttributes.IsSupported(ResultAttribute.EndBaselineY))
            {
                return false;
            }

            startIndex = peak.StartIndex;
            endIndex = peak.EndIndex;
            // The baseline values are read as attributes of the peak object itself and cast to
            // double.
            IResultAttributes attributes = peak as IResultAttributes;
            startBaselineX = (double)attributes.Value(ResultAttribute.StartBaselineX);
            startBaselineY = (double)attributes.Value(ResultAttribute.StartBaselineY);
            endBaselineX = (double)attributes.Value(ResultAttribute.EndBaselineX);
            endBaselineY = (double)attributes.Value(ResultAttribute.EndBaselineY);

            IPlotPreferences options = dataItem.IPlotPreferences;
            Color color = this.GetLineColor(dataItem);
            if (options.FillPeaks)
            {
                int alpha;
                // Alpha comes from the fill style: 0 for None, 255 for Solid, 64 for Translucent
                // and 0 for any other style.
                switch (options.PeakFillStyle)
                {
                    case PeakFillStyle.None:
                        alpha = 0;
                        break;
                    case PeakFillStyle.Solid:
                        alpha = 255;
                        break;
                    case PeakFillStyle.Translucent:
                        alpha = 64;
                        break;
                    default:
                        alpha = 0;
                        break;
                }

                // Use the new test criteria - 
                //      ##  In most cases, this FillPeaksWithTrafficLightColors will be set 
                //          to true *only* if the current automation method and quant method
                //          specify the Peak Status.  
                //
                if( m_dataItems.Control.FillPeaksWithTrafficLightColors && peakAttributes.IsSupported(ResultAttribute.PeakStatus))
                {
                    // A status other than Accepted, Inspect or Rejected leaves fillColor as the
                    // caller passed it in.
                    PeakStatus status = (PeakStatus) attributes.Value(ResultAttribute.PeakStatus);
                    switch (status)
                    {
                        case PeakStatus.Accepted:
                            fillColor = Color.FromArgb(alpha, Color.Green);
                            break;
                        case PeakStatus.Inspect:
                            fillColor = Color.FromArgb(alpha, Color.Yellow);
                            break;
                        case PeakStatus.Rejected:
                            fillColor = Color.FromArgb(alpha, Color.Red);
                            break;
                    }
                    // With the Color bit clear the traffic-light color is replaced by Grayscale's
                    // color while keeping the chosen alpha.
                    if (0x0 == (LinePreferenceMode.Color & m_dataItems.Control.LinePreference))
                        fillColor = Color.FromArgb(fillColor.A, DataItemPlotDataBase.Grayscale(fillColor));
                }
                else
                {
                    // Without traffic-light colors the fill uses the series line color at the
                    // chosen alpha, e.g. Translucent gives the line color at alpha 64.
                    fillColor = Color.FromArgb(alpha, color);
                }
            }
            else
            {
                fillColor = Color.Transparent;
            }
            // The baseline is drawn in the line color only when DrawBaseline is set; otherwise it
            // is made transparent.
            if (options.DrawBaseline)
            {
                lineColor = color;
            }
            else
            {
                lineColor = Color.Transparent;
            }

            // Only the baseline y values are normalized, matching the y values of the plotted
            // points; x values and indexes are left in data units.
            INormalizationInfo normalizationInfo = dataItem.INormalizationInfo;
            if (null != normalizationInfo && NormalizationModes.None != normalizationInfo.NormalizationMode)
            {
                startBaselineY = (startBaselineY - normalizationInfo.YOffset) * normalizationInfo.ScaleFactor;
                endBaselineY = (endBaselineY - normalizationInfo.YOffset) * normalizationInfo.ScaleFactor;
            }

            return true;
        }

        public virtual bool DisplayMarker(int series, int index, ref Marker marker)
        {
            DAPlotDataItem dataItem = GetDataItem(series);
            if (dataItem == null)
            {
                return false;
            }
            IPeak peak = GetPeak(series, index);
            if (peak == null)
            {
                return false;
            }

            // A peak marker is highlighted only while the Mark mouse tool is active and this
            // series is the same object that GetHighlightItem returns.
            bool isHighlighted = MouseTool.Mark == m_dataItems.Control.MouseTool && Object.ReferenceEquals(dataItem, GetHighlightItem());
            m_peakMarker.Init(
                m_dataItems.Control, 
                dataItem.IPlotPreferences, 
                dataItem.ILineDefinition, 
                dataItem.IPeakAttributes, 
                dataItem.IPeakList, 
                peak, 
                dataItem.INormalizationInfo, 
                this, 
                series, 
                isHighlighted
                );
            marker = m_peakMarker;
            // The marker is always handed back, but the return value tells the plot whether to
            // draw it.
            return m_peakMarker.Visible;
        }
        #endregion

        #region IMarkerData Members

        /// <summary>
        /// One marker per range selection, each drawn for the highlight item.
        /// </summary>
        int IMarkerData.GetCount()
        {
            return m_selections.Count;
        }
        bool IMarkerData.DisplayMarker(int index)
        {
            return true;
        }
        /// <summary>
        /// An index out of range, or no highlight item, leaves x, y and marker as passed in.
        /// </summary>
        void IMarkerData.GetMarker(int index, ref double x, ref double y, ref Marker marker)
        {
            if (0 <= index && index < m_selections.Count)
            {
                DAPlotDataItem item = GetHighlightItem();
                if (null == item)
                {
                    return; // nothing to highlight
                }
                RangeSelection selection = m_selections[index];
                // The marker starts at the selection minimum with y fixed at 0 and spans the
                // selection width; e.g. Min 2.0 and Max 5.5 give x = 2.0 and Width = 3.5.
                x = selection.Min;
                y = 0.0;
                m_xrangeMarker.Width = (selection.Max - selection.Min);
                m_xrangeMarker.LineColor = selection.LineColor;
                m_xrangeMarker.Color = selection.FillColor;
                marker = m_xrangeMarker;
            }
        }
        #endregion

        /// <summary>
        /// Returns the item that receives time segments, selection markers and highlighted peak
        /// markers, or null when there is none.
        /// </summary>
        internal abstract DAPlotDataItem GetHighlightItem();
    }
}
