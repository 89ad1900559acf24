/*
 * Supplies a graph with two kinds of content: line series held as PlotXYData objects, and
 * per-point markers kept in parallel arrays that share one index. Callers fill the arrays, add
 * series with AddRowData and set PaneType; the data is then read back through the series methods
 * (GetSeriesCount, GetPointCount, GetPoint) and the marker methods (GetCount, GetMarker). Axis
 * ranges are the union of the extents each series caches as points are added, with 0 and 1 used
 * when there is nothing to measure. PaneType decides how markers are built, and on the calibration
 * graph an optional sample point follows the standards as the last marker index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class PlotData : IPlotData, IPlotDataAxisAssoc, IDisposable, IMarkerData
    {
        /// <summary>
        /// Pixel size given to the circle markers of the semi-quant factor graph.
        /// </summary>
        internal const int PointSize = 4;

        internal const int NumCurvePoints = 100;

        internal PaneType m_paneType;

        /// <summary>
        /// One entry per line series, in the order added; the series index used by
        /// GetSeriesLineStyle, GetPointCount and GetPoint is the position in this list.
        /// </summary>
        private List<PlotXYData> m_plotXYDataList;

        private static Color[] m_colors = new Color[]{ Color.Black,
                                           Color.Red,
                                           Color.Green,
                                           Color.Blue,
                                           Color.DarkBlue,
                                           Color.DarkGreen,
                                           Color.DarkRed,
                                           Color.Cyan,
                                           Color.Orange,
                                           Color.Magenta
                                         };

        /// <summary>
        /// Creates only the series list; the per-point arrays stay null and the point count stays
        /// 0, so GetCount reports no standard points.
        /// </summary>
        public PlotData()
        {
            m_plotXYDataList = new List<PlotXYData>();
        }

        //temp place to store data for points
        internal PointD[] m_Point;
        /// <summary>
        /// Level of each point, compared against SelectedLevels to decide highlighting.
        /// </summary>
        internal short[] m_LevelID;
        internal string[] m_elementName;
        internal bool[] m_isCorrected;
        internal PointD m_SamplePoint;
        internal Color[] m_markerColor;
        internal DetectorMode m_SampleDetMode;
        internal bool m_SamplePointExist;
        internal bool m_AbnormalSampleConc;
        /// <summary>
        /// Per-point value handed to CalibPointMarker together with the coordinates.
        /// </summary>
        internal double[] m_sd;
        /// <summary>
        /// Detector mode of each point stored as a name; it is parsed case-sensitively into
        /// DetectorMode when a marker is built, so each entry must match an enum member exactly.
        /// </summary>
        internal String[] m_detectorMode;
        internal bool[] m_pointDisabled;

        /// <summary>
        /// Number of standard points and the length of every per-point array; marker indexes below
        /// it are standards, and the index equal to it is the sample point.
        /// </summary>
        private int m_pointNumber;
        private int m_highlightenedLevel;

        internal short m_batchID;
        internal short m_sampleID;
        internal short m_compoundID;

        /// <summary>
        /// Sizes every per-point array to pointNumber, so all of them can be indexed by the same
        /// marker index; the sample point starts absent at (0, 0) with no detector mode.
        /// </summary>
        public PlotData(int pointNumber, short batchID, short sampleID, short compoundID)
        {
            m_plotXYDataList = new List<PlotXYData>();
            
            m_pointNumber = pointNumber;

            m_Point = new PointD[pointNumber];

            m_LevelID = new short[pointNumber];

            m_elementName = new String[pointNumber];

            m_isCorrected = new bool[pointNumber];
            SelectedLevels = null;

            m_markerColor = new Color[pointNumber];
            m_sd = new double[pointNumber];

            m_detectorMode = new string[pointNumber];

            m_pointDisabled = new bool[pointNumber];

            m_SamplePoint = new PointD(0.0, 0.0);
            m_SamplePointExist = false;
            m_AbnormalSampleConc = false;

            m_SampleDetMode = DetectorMode.NoMode;

            // Starts at -99, which no level reaches through this constructor.
            m_highlightenedLevel = -99;

            m_batchID = batchID;
            m_sampleID = sampleID;
            m_compoundID = compoundID;
        }

        ~PlotData()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes each series and drops the list; afterwards the series methods and the range
        /// methods cannot be used, because they dereference the now-null list.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_plotXYDataList != null)
                {
                    foreach (PlotXYData plotXYData in m_plotXYDataList)
                    {
                        plotXYData.Dispose();
                    }

                    m_plotXYDataList.Clear();
                    m_plotXYDataList = null;
                }
            }
        }

        /// <summary>
        /// Copies the points into a new series, so later changes to the caller's list do not reach
        /// the plot; the series keeps its own min and max as points arrive.
        /// </summary>
        public void AddRowData(List<PointD> data, Color color, DashStyle dashStyle)
        {
            PlotXYData xyData = new PlotXYData(color, dashStyle);

            foreach (PointD point in data)
            {
                xyData.AddPoint(point.X, point.Y);
            }

            m_plotXYDataList.Add(xyData);
        }

        /// <summary>
        /// Takes the smallest MinX and largest MaxX over all series, e.g. series spanning 2..5 and
        /// 1..3 give 1..5. A series added with no points still reports 0 for both, since its
        /// extents are only set in AddPoint.
        /// </summary>
        public void GetXRange(out double minX, out double maxX)
        {
            minX = Double.MaxValue;
            maxX = Double.MinValue;

            foreach (PlotXYData plotXYData in m_plotXYDataList)
            {
                if (minX > plotXYData.MinX)
                {
                    minX = plotXYData.MinX;
                }

                if (maxX < plotXYData.MaxX)
                {
                    maxX = plotXYData.MaxX;
                }
            }

            // No series at all leaves the sentinels untouched, so a default 0..1 range is returned
            // instead of an inverted one.
            if (Double.MaxValue == minX)
            {
                minX = 0;
            }

            if (Double.MinValue == maxX)
            {
                maxX = 1;
            }
        }

        /// <summary>
        /// Same union as GetXRange, applied to Y, with the same 0..1 fallback when there are no
        /// series.
        /// </summary>
        public void GetYRange(out double minY, out double maxY)
        {
            minY = Double.MaxValue;
            maxY = Double.MinValue;

            foreach (PlotXYData plotXYData in m_plotXYDataList)
            {
                if (minY > plotXYData.MinY)
                {
                    minY = plotXYData.MinY;
                }

                if (maxY < plotXYData.MaxY)
                {
                    maxY = plotXYData.MaxY;
                }
            }

            if (Double.MaxValue == minY)
            {
                minY = 0;
            }

            if (Double.MinValue == maxY)
            {
                maxY = 1;
            }
        }

        public bool DisplayMarker(int index)
        {
            return true;
        }

        /// <summary>
        /// The sample point, when present, is counted as one extra marker after the standards, e.g.
        /// 5 standards plus a sample give 6.
        /// </summary>
        public int GetCount()
        {
            if (m_SamplePointExist)
            {
                return m_pointNumber + 1;
            }
            else
                return m_pointNumber;
        }

        /// <summary>
        /// Dispatches on PaneType; any pane other than the calibration or semi-quant factor graph
        /// throws UIException.
        /// </summary>
        public void GetMarker(int index, ref double x, ref double y, ref Marker marker)
        {
            if (PaneType.CalibrationGraph == m_paneType)
            {
                GetMarkerForCalibGraph(index, ref x, ref y, ref marker);
            }
            else if (m_paneType == PaneType.SemiQuantFactorGraph)
            {
                // The semi-quant graph reads only the standards arrays and colours each circle
                // with that point's stored colour.
                x = m_Point[index].X;
                y = m_Point[index].Y;

                marker = new CircleMarker();
                marker.Size = PointSize;
                marker.Color = m_markerColor[index];
            }
            else
            {
                throw new UIException("Unknown pane type");
            }
        }

        /// <summary>
        /// Below m_pointNumber the index is a standard point; otherwise it is the sample point.
        /// </summary>
        private void GetMarkerForCalibGraph(int index, ref double x, ref double y, ref Marker marker)
        {
            if (index < m_pointNumber)
            {
                x = m_Point[index].X;
                y = m_Point[index].Y;

                bool highlighted = false;
                // A null SelectedLevels means nothing is highlighted; otherwise the point is
                // highlighted when its level appears anywhere in the list.
                if (null != SelectedLevels)
                {
                    foreach (short levelid in SelectedLevels)
                    {
                        if (m_LevelID[index] == levelid)
                        {
                            highlighted = true;
                        }
                    }
                }

                bool disabled = m_pointDisabled[index];
                {
                    CalibPointMarker ptMarker = new CalibPointMarker(x, y, m_sd[index], highlighted, disabled, false);
                    // Enum.Parse throws if the stored name is null or is not a DetectorMode
                    // member.
                    DetectorMode detMode = (DetectorMode)Enum.Parse(typeof(DetectorMode), m_detectorMode[index], false);

                    // Colour encodes detector mode: blue for pulse counting, magenta for analog,
                    // green for dual, and black for anything else.
                    if (DetectorMode.PulseCounting == detMode)
                    {
                        ptMarker.Color = Color.Blue;
                    }
                    else if (DetectorMode.Analog == detMode)
                    {
                        ptMarker.Color = Color.Magenta;
                    }
                    else if (DetectorMode.Dual == detMode)
                    {
                        ptMarker.Color = Color.Green;
                    }
                    else
                    {
                        ptMarker.Color = Color.Black;
                    }
                    marker = ptMarker;
                }
            }
            else
            {
                // While the calibration bitmap is being drawn, the sample point is skipped and x,
                // y and marker keep whatever values the caller passed in.
                if (!m_isDrawingCalBitmap)
                {
                    x = m_SamplePoint.X;
                    y = m_SamplePoint.Y;

                    // The sample marker gets NaN in place of a per-point value, is never
                    // highlighted or disabled, and sets the last flag to true, unlike the
                    // standards.
                    CalibPointMarker ptMarker = new CalibPointMarker(x, y, Double.NaN, false, false, true);
                    if (DetectorMode.PulseCounting == m_SampleDetMode)
                    {
                        ptMarker.Color = Color.Blue;
                    }
                    else if (DetectorMode.Analog == m_SampleDetMode)
                    {
                        ptMarker.Color = Color.Magenta;
                    }
                    else if (DetectorMode.Dual == m_SampleDetMode)
                    {
                        ptMarker.Color = Color.Green;
                    }
                    else
                    {
                        ptMarker.Color = Color.Black;
                    }

                    marker = ptMarker;
                }
            }
        }

        public int HighlightenedLevel
        {
            set { m_highlightenedLevel = value;}
            get { return m_highlightenedLevel;}
        }

        internal short[] SelectedLevels
        {
            get
            {
                return m_selectedLevels;
            }
            set 
            {
                m_selectedLevels = value;
            }
        }

        /// <summary>
        /// One-way switch: nothing shown here sets it back, so the sample point stays out of the
        /// markers for the rest of this object's life.
        /// </summary>
        internal void SetDrawingCalBitmap()
        {
            m_isDrawingCalBitmap = true;
        }

        private short[] m_selectedLevels;

        private bool m_isDrawingCalBitmap;

        internal PaneType PaneType
        {
            set { m_paneType = value; }
            get { return m_paneType; }
        }

        #region IPlotDataAxisAssoc Members

        public int GetSeriesCount()
        {
            return m_plotXYDataList.Count;
        }

        public bool DisplaySeries(int series)
        {
            return true;
        }

        /// <summary>
        /// Every series is drawn as a 1-pixel line using the colour and dash style given to
        /// AddRowData.
        /// </summary>
        public void GetSeriesLineStyle(int series, out PlotModes mode, out Color color, out DashStyle style, out int width)
        {
            mode = PlotModes.Line;
            color = m_plotXYDataList[series].Color;
            style = m_plotXYDataList[series].DashStyle;
            width = 1;
        }

        public int GetPointCount(int series)
        {
            return m_plotXYDataList[series].Count;
        }

        public void GetPoint(int series, int pointIndex, out double x, out double y)
        {
            m_plotXYDataList[series].GetPoint(pointIndex, out x, out y);
        }

        #endregion

        #region IPlotDataAxisAssoc Members

        /// <summary>
        /// All series are placed on the primary Y axis.
        /// </summary>
        bool IPlotDataAxisAssoc.IsSecondaryY(int series)
        {
            return false;
        }

        #endregion
    }

    #region PlotXYData
    /// <summary>
    /// Holds the points of one line series together with running X and Y extents, so range queries
    /// need no rescan.
    /// </summary>
    class PlotXYData
    {
        private List<PointD> m_plotDataList;

        private Color m_color;

        private DashStyle m_dashStyle;

        private double m_minX;
        private double m_maxX;
        private double m_minY;
        private double m_maxY;

        /// <summary>
        /// The extents are not set here; they stay 0 until the first AddPoint.
        /// </summary>
        internal PlotXYData(Color color, DashStyle dashStyle)
        {
            m_plotDataList = new List<PointD>();

            m_color = color;
            m_dashStyle = dashStyle;
        }

        ~PlotXYData()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_plotDataList != null)
                {
                    m_plotDataList.Clear();
                    m_plotDataList = null;
                }
            }
        }

        /// <summary>
        /// The first point resets the extents to sentinels so that they replace the default zeros.
        /// For example, points (2, 7) then (5, 3) give X 2..5 and Y 3..7.
        /// </summary>
        internal void AddPoint(double x, double y)
        {
            if (m_plotDataList.Count == 0)
            {
                m_minX = m_minY = Double.MaxValue;
                m_maxX = m_maxY = Double.MinValue;
            }

            PointD ptD = new PointD(x, y);
            m_plotDataList.Add(ptD);

            if (m_minX > ptD.X)
            {
                m_minX = ptD.X;
            }

            if (m_maxX < ptD.X)
            {
                m_maxX = ptD.X;
            }

            if (m_minY > ptD.Y)
            {
                m_minY = ptD.Y;
            }

            if (m_maxY < ptD.Y)
            {
                m_maxY = ptD.Y;
            }

            // A NaN coordinate fails every comparison, so a first point with NaN X leaves the
            // sentinels in place and these checks turn them into a 0..1 range.
            if (Double.MaxValue == m_minX)
            {
                m_minX = 0;
            }

            if (Double.MaxValue == m_minY)
            {
                m_minY = 0;
            }

            if (Double.MinValue == m_maxX)
            {
                m_maxX = 1;
            }

            if (Double.MinValue == m_maxY)
            {
                m_maxY = 1;
            }
        }

        internal Color Color
        {
            get { return m_color; }
        }

        public DashStyle DashStyle
        {
            get { return m_dashStyle; }
        }

        internal double MinX
        {
            get { return m_minX; }
        }

        internal double MaxX
        {
            get { return m_maxX; }
        }

        internal double MinY
        {
            get { return m_minY; }
        }

        internal double MaxY
        {
            get { return m_maxY; }
        }

        internal int Count
        {
            get { return m_plotDataList.Count; }
        }

        /// <summary>
        /// Reads by position in insertion order; an index outside 0..Count-1 throws from the list
        /// indexer.
        /// </summary>
        internal void GetPoint(int index, out double x, out double y)
        {
            PointD pt = m_plotDataList[index];
            x = pt.X;
            y = pt.Y;
        }
    }
    #endregion
}
