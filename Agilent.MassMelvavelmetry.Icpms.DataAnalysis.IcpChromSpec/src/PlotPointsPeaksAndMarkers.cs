/*
 * Holds the data behind chromatogram and stability plots and two markers that draw on a PlotPane.
 * PointD carries an X,Y coordinate plus optional identifiers and a response value. PlotXYData
 * wraps its own list of these points together with line style settings. OnePeakData stores one
 * integrated peak's baseline ends, plot index range, colors, label, area and height, and PeaksData
 * keeps a list of them, adding through AddPeak and reading one field of one peak through its
 * indexed getters. TextMarker and ICPCircleMarker convert data coordinates to window pixels
 * through the pane each time Draw runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// X,Y座標データをいれる
    /// </summary>
    internal struct PointD
    {
        /// <summary>
        /// Because PointD is a value type, a point stored in a list is changed by reading it out,
        /// changing the copy and writing it back; changing a property on the indexer result does
        /// not compile.
        /// </summary>
        private double m_X;
        private double m_Y;
        private short m_batchID;/* 追加2007/2/23;17:00*/
        private short m_sampleID;/* added 2007/4/5 for QC stability graph */
        private short m_compoundID;/* added 2007/4/5 for ISTD stability graph */
        private string m_dataFileName;/* added 2007/4/5 for ISTD stability graph */
        private string m_sampleName;/* added 2007/4/5 for ISTD stability graph */
        private int m_tuneStep; /* for stability graph */
        private double m_mass;/* 追加2007/3/15;20:05*//* for stability graph */
        private string m_analyteName;/* 追加2007/3/15;20:05*//* for stability graph */
        private double m_targetResponce;

        /// <summary>
        /// Every field except X and Y gets a "not set" sentinel: short.MinValue for the IDs,
        /// int.MinValue for tune step and mass, empty strings, and NaN for the response. A PointD
        /// made with default(PointD) or new PointD() skips this constructor and holds zeros and
        /// null strings instead.
        /// </summary>
        public PointD(double x, double y) 
        {
            m_X = x;
            m_Y = y;
            m_batchID = short.MinValue;/* 追加2007/2/23;17:00*/
            m_sampleID = short.MinValue; /* added 2007/4/5 for QC stability graph */
            m_compoundID = short.MinValue;/* added 2007/4/5 for ISTD stability graph */
            m_dataFileName = String.Empty;/* added 2007/4/5 for ISTD stability graph */
            m_sampleName = String.Empty;/* added 2007/4/5 for ISTD stability graph */
            m_tuneStep = int.MinValue; /* for stability graph */
            // The int sentinel converts to the double -2147483648.0, so callers test mass against
            // that value rather than against zero.
            m_mass = int.MinValue;/* 追加2007/3/15;20:05*/
            m_analyteName = String.Empty;/* 追加2007/3/15;20:05*/
            m_targetResponce = Double.NaN;
        }

        public double X
        {
            get { return m_X; }
            set { m_X = value; }
        }

        public double Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }

        public short BatchID
        { 
            get { return m_batchID; }
            set { m_batchID = value; }
        }


        /* added 2007/4/5 for QC stability graph */ 
        public short SampleID
        {
            get { return m_sampleID; }
            set { m_sampleID = value; }
        }

        /* added 2007/4/5 for ISTD stability graph */ 
        public short CompoundID
        {
            get { return m_compoundID; }
            set { m_compoundID = value; }
        }

        /* added 2007/4/5 for ISTD stability graph */ 
        public string DataFileName
        {
            get { return m_dataFileName; }
            set { m_dataFileName = value; }
        }

        /* added 2007/4/5 for ISTD stability graph */ 
        public string SampleName
        {
            get { return m_sampleName; }
            set { m_sampleName = value; }
        }

        /* added for if no ISTD stability graph */ 
        public int TuneStep
        {
            get { return m_tuneStep; }
            set { m_tuneStep = value; }
        }

        /* added for if no ISTD stability graph */ 
        public double Mass
        {
            get {return m_mass;}
            set {m_mass = value;}
        }


        /* added for if no ISTD stability graph */ 
        public string AnalyteName
        {
            get { return m_analyteName; }
            set { m_analyteName = value; }
        }

        /// <summary>
        /// Reads and writes the same field that the two-argument constructor sets to NaN, so NaN
        /// here means no response has been assigned.
        /// </summary>
        public double AverageRawCountOrCPS
        {
            get { return m_targetResponce; }
            set { m_targetResponce = value; }
        }
    }

/// <summary>
///  PointD構造体かICPMS generic point data クラス
/// </summary>
internal class PlotXYData
{
    #region private members
    /// <summary>
    /// The point list is owned by this object and is filled either empty or by copying the caller's
    /// list.
    /// </summary>
    private List<PointD> m_xyData;
    private PlotModes m_plotMode;
    private Color m_color;
    private DashStyle m_dashStyle;
    private int m_width;
    private bool m_isDataForElementTemplate;
    #endregion

    // member functions
    #region public members
    public PlotXYData()
    {
        // The plot mode, color, dash style and width keep their zero defaults here (Color.Empty,
        // DashStyle.Solid, width 0), so this form suits only data that is filled and styled
        // elsewhere.
        m_xyData = new List<PointD>();
        m_isDataForElementTemplate = false;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="xyDataList">list of PointD struct</param>
    /// <param name="mode">plot mode</param>
    /// <param name="color">graph line color</param>
    /// <param name="dashStyle">graph line style</param>
    /// <param name="width">graph line width</param>
    public PlotXYData(List<PointD> xyDataList, PlotModes mode, Color color,
                      DashStyle dashStyle, int width, bool isDataForElementTemplate)
    {
        // The points are copied into a new list, so later adds or removes on the caller's list do
        // not reach this object; a null list throws at the foreach.
        m_xyData = new List<PointD>();
        foreach (PointD point in xyDataList)
        {
            m_xyData.Add(point);
        }
        m_plotMode = mode;
        m_color = color;
        m_dashStyle = dashStyle;
        m_width = width;
        m_isDataForElementTemplate = isDataForElementTemplate;
    }

    /// <summary>
    /// Number of plot point
    /// </summary>
    public int Count
    {
        get { return m_xyData.Count; }
    }

    /// <summary>
    /// X value of plot point
    /// </summary>
    /// <param name="index">Plot point indexk</param>
    /// <returns>X value[minute]</returns>
    public double X(int index)
    {
        // The index must be in 0..Count-1, otherwise the list indexer throws
        // ArgumentOutOfRangeException; Y(index) has the same rule.
        return m_xyData[index].X;
    }

    /// <summary>
    /// Ｙ value of plot point
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public double Y(int index)
    {
        return m_xyData[index].Y;
    }

    /// <summary>
    /// plot mode (point or line)
    /// </summary>
    public PlotModes PlotMode
    {
        get { return m_plotMode; }
    }

    /// <summary>
    /// plot  color
    /// </summary>
    public Color Color
    {
        get { return m_color; }
    }

    /// <summary>
    /// plot  dash style
    /// </summary>
    public DashStyle DashStyle
    {
        get { return m_dashStyle; }
    }

    /// <summary>
    /// plot  line width
    /// </summary>
    public int Width
    {
        get { return m_width; }
    }

    /// <summary>
    /// plote element template data or not
    /// </summary>
    public bool IsDataForElementTemplate
    {
        get { return m_isDataForElementTemplate; }
        set { m_isDataForElementTemplate = value; }
    }

    /// <summary>
    /// List of PointD struct
    /// </summary>
    public List<PointD> XYData
    {
        // This returns the internal list itself rather than a copy, so callers that add or remove
        // points change this object's data, unlike the constructor, which copies.
        get { return this.m_xyData; }
    }
    #endregion

   
}//end class PlotXYData

    /// <summary>
    /// Holds one peak; the start and end plot indexes are positions in the plotted point list, and
    /// the baseline points give the two ends of the line drawn under the peak.
    /// </summary>
    internal struct OnePeakData
    {
        private PointD m_peakTopXY;
        private Color m_baselineColor;
        private Color m_peakFillColor;
        private PointD m_startBaseline;
        private PointD m_endBaseline;
        private int m_startPlotIndex;
        private int m_endPlotIndex;
        private string m_peakLabel;
        private Color m_labelColor;
        private double m_area;
        private double m_height;
        private bool m_manaualIntegratrion;

        public OnePeakData(PointD peakTopXY, Color baselineColor, Color peakFillColor,
                           PointD startBaseline, PointD endBaseline,
                           int startPlotIndex, int endPlotIndex,
                           string peakLabel, Color labelColor,double area,double height,bool manualInteg)
        {
            m_peakTopXY = peakTopXY;
            m_baselineColor = baselineColor;
            m_peakFillColor = peakFillColor;
            m_startBaseline = startBaseline;
            m_endBaseline = endBaseline;
            m_startPlotIndex = startPlotIndex;
            m_endPlotIndex = endPlotIndex;
            m_peakLabel = peakLabel;
            m_labelColor = labelColor;
            m_area = area;
            m_height = height;
            m_manaualIntegratrion = manualInteg;
        }
        /// <summary>
        /// Ｇet,set label color of analyte peak
        /// </summary>
        public Color LabelColor
        {
            get { return m_labelColor; }
            set { m_labelColor = value; }
        }

        /// <summary>
        /// Ｇet,set label string of analyte peak
        /// </summary>
        public string PeakLabel
        {
            get { return m_peakLabel; }
            set { m_peakLabel = value; }
        }

        /// <summary>
        /// Ｇet,set analyte peak end index of plotdata
        /// </summary>
        public int EndPlotIndex
        {
            get { return m_endPlotIndex; }
            set { m_endPlotIndex = value; }
        }

        /// <summary>
        /// Ｇet,set analyte peak start index of plotdata
        /// </summary>
        public int StartPlotIndex
        {
            get { return m_startPlotIndex; }
            set { m_startPlotIndex = value; }
        }

        /// <summary>
        /// Ｇet,set base line end ponit coordinate of analyte peak
        /// </summary>
        internal PointD EndBaseline
        {
            get { return m_endBaseline; }
            set { m_endBaseline = value; }
        }

        /// <summary>
        /// Ｇet,set base line start ponit coordinate of analyte peak
        /// </summary>
        internal PointD StartBaseline
        {
            get { return m_startBaseline; }
            set { m_startBaseline = value; }
        }

        /// <summary>
        /// Ｇet,set fill color of analyte peak
        /// </summary>
        public Color PeakFillColor
        {
            get { return m_peakFillColor; }
            set { m_peakFillColor = value; }
        }

        /// <summary>
        /// Ｇet,set base line color of analyte peak
        /// </summary>
        public Color BaselineColor
        {
            get { return m_baselineColor; }
            set { m_baselineColor = value; }
        }

        /// <summary>
        /// Ｇet,set peak top coordinate (x.y) of analyte peak
        /// </summary>
        internal PointD PeakTopXY
        {
            get { return m_peakTopXY; }
            set { m_peakTopXY = value; }
        }

        /// <summary>
        /// Ｇet,set analyte peak area
        /// </summary>
        internal Double Area
        {
            get { return m_area; }
            set { m_area = value; }
        }

        /// <summary>
        /// Ｇet,set analyte peak height
        /// </summary>
        internal Double Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        /// <summary>
        /// get set manual integration flag
        /// </summary>
        internal Boolean ManuallIntegration
        {
            get { return m_manaualIntegratrion; }
            set { m_manaualIntegratrion = value; }
        }
    }

 /// <summary>
 /// analyte peak datamanager class 2007/02/22
 /// </summary>
internal class PeaksData
{
    /// <summary>
    /// The peak argument of every getter below is a position in this list, which the second AddPeak
    /// reorders by peak top X.
    /// </summary>
    private List<OnePeakData> m_peakList;

    /// <summary>
    /// Both sums start as NaN so that "not computed" differs from a real total of zero until a
    /// caller assigns them.
    /// </summary>
    public PeaksData()
    {
        m_peakList = new List<OnePeakData>();
        this.SumTargetResponse = Double.NaN;
        this.SumQualifierResponse = Double.NaN;
    }

    /// <summary>
    /// Each getter reads a copy of the stored struct at that position; an index outside
    /// 0..PeakCount-1 throws ArgumentOutOfRangeException.
    /// </summary>
    public String PeakLabel(int peak)
    {
        return m_peakList[peak].PeakLabel;
    }

    public double PeakTopX(int peak)
    {
        return m_peakList[peak].PeakTopXY.X;
    }

    public double PeakTopY(int peak)
    {
        return m_peakList[peak].PeakTopXY.Y;
    }

    public Color LabelColor(int peak)
    {
        return m_peakList[peak].LabelColor;
    }

    public Color BaselineColor(int peak)
    {
        return m_peakList[peak].BaselineColor;
    }

    public Color PeakFillColor(int peak)
    {
        return m_peakList[peak].PeakFillColor;
    }

    public double StartBaselineX(int peak)
    {
        return m_peakList[peak].StartBaseline.X;
    }

    public double StartBaseLineY(int peak)
    {
        return m_peakList[peak].StartBaseline.Y;
    }

    public double EndBaselineX(int peak)
    {
        return m_peakList[peak].EndBaseline.X;
    }

    public double EndBaselineY(int peak)
    {
        return m_peakList[peak].EndBaseline.Y;
    }

    public int StartPlotIndex(int peak)
    {
        return m_peakList[peak].StartPlotIndex;
    }

    public int EndPlotIndex(int peak)
    {
        return m_peakList[peak].EndPlotIndex;
    }

    public Double Area(int peak)
    {
        return m_peakList[peak].Area;
    }

    public Double Height(int peak)
    {
        return m_peakList[peak].Height;
    }

    public bool ManuallyIntegrated(int peak)
    {
        return m_peakList[peak].ManuallIntegration;
    }

    /// <summary>
    /// 記録されているピークの個数
    /// </summary>
    public int PeakCount
    {
        get {return  m_peakList.Count ;}
    }

    /// <summary>
    /// Public fields that no method here reads or changes after the constructor; callers own their
    /// values.
    /// </summary>
    public double SumTargetResponse;

    public double SumQualifierResponse;

    /// <summary>
    /// This overload stores NaN for area and height and false for manual integration, and appends
    /// without sorting, so peaks keep insertion order until the other overload is called.
    /// </summary>
    public void AddPeak(PointD peakTopXY, Color baselineColor, Color peakFillColor,
                        PointD startBaseline, PointD endBaseline,
                        int startPlotIndex, int endPlotIndex,
                        string peakLabel, Color labelColor)
    {
        OnePeakData onePeak = new OnePeakData(peakTopXY, baselineColor,
                                              peakFillColor,startBaseline, endBaseline,
                                              startPlotIndex, endPlotIndex, 
                                              peakLabel, labelColor,Double.NaN,Double.NaN,false);

        m_peakList.Add(onePeak);
    }


    public void AddPeak(PointD peakTopXY, Color baselineColor, Color peakFillColor,
                        PointD startBaseline, PointD endBaseline,
                        int startPlotIndex, int endPlotIndex,
                        string peakLabel, Color labelColor,
                        double area,double height,bool manualIntegration)
    {
        // Area, height and the manual flag are stored as given; nothing checks that the start
        // index is below the end index.
        OnePeakData onePeak = new OnePeakData(peakTopXY, baselineColor,
                                              peakFillColor, startBaseline, endBaseline, 
                                              startPlotIndex, endPlotIndex, peakLabel, labelColor,
                                              area,height,manualIntegration);

        m_peakList.Add(onePeak);

        // After every add through this overload, the whole list, including peaks added earlier by
        // the other overload, is sorted by peak top X in ascending order. Peaks added at X 2.5,
        // 1.0 and 3.0 end up at positions 0, 1 and 2 as 1.0, 2.5 and 3.0, so a position obtained
        // before an add can point at a different peak afterward.
        m_peakList.Sort(
            delegate(OnePeakData opd1, OnePeakData opd2)
            {
                double x1, x2, diff;

                x1 = opd1.PeakTopXY.X;
                x2 = opd2.PeakTopXY.X;

                // The sign of the difference decides the order: x1 = 2.5 and x2 = 1.0 give 1.5,
                // which returns 1, so the first peak sorts after the second.
                diff = x1 - x2;

                if (diff == 0.0)
                {
                    return 0;
                }
                else if (diff > 0.0)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            );

    }

    /// <summary>
    /// Removing a peak shifts every later peak down one position, so positions held by callers past
    /// this one become off by one.
    /// </summary>
    public void RemovePrak(int peak)
    {
        m_peakList.RemoveAt(peak);
    }   
}

/// <summary>
/// Draws a text string anchored at a data coordinate, centered horizontally on X with the text's
/// bottom edge at Y, and kept inside the pane's plot area vertically.
/// </summary>
internal class TextMarker : Marker
{

    private string m_text;

    /// <summary>
    /// Draw overwrites this with the pane title font every time, so a font assigned through the
    /// Font property is replaced before it is used.
    /// </summary>
    private Font m_font;       

    private bool m_vertical;                

    /// <summary>
    /// The text is drawn with this solid black brush; the constructors create it and nothing here
    /// changes it.
    /// </summary>
    private Brush m_brush;                  
    
    private StringFormat m_stringFormat;

    private double m_x;

    private double m_y;

    
    /// <summary>
    /// This form leaves the position at 0,0, and X and Y are read-only, so the marker always sits
    /// at the data origin.
    /// </summary>
    public TextMarker()
    {
        m_text = String.Empty;
        m_vertical = false;
        m_brush = new SolidBrush(Color.Black);
        m_stringFormat = CreateStringFormat(m_vertical);
    }

    /// <summary>
    /// The text starts empty, so Text must be set before Draw shows anything.
    /// </summary>
    public TextMarker(double x, double y)
    {
        m_text = String.Empty;
        m_vertical = false;
        m_brush = new SolidBrush(Color.Black);
        m_stringFormat = CreateStringFormat(m_vertical);
        m_x = x;
        m_y = y;
    }

    public Font Font
    {
        get { return m_font; }
        set { m_font = value; }
    }

    /// <summary>
    /// Text
    /// </summary>
    public  string Text
    {
        get { return m_text;}
        set { m_text = value; }
    }


    /// <summary>
    /// marker表示の実処理
    /// </summary>
    /// <param name="plotPane">PlotPane object</param>
    public override void Draw(PlotPane plotPane)
    {
        m_font = plotPane.Pane.Title.Font;
        // The measured size is in pixels and is used below to keep the whole string within the top
        // of the plot area.
        SizeF stringSize = plotPane.Graphics.MeasureString(m_text, m_font);
        /* 内部の実数値をウィンドウ座標に変換し描画 */
        int pixelX = plotPane.DataToWindowX(m_x);
        int pixelY = plotPane.DataToWindowY(m_y);

        if (m_vertical == true)
        {
            if (pixelY > plotPane.AreaTop + plotPane.AreaHeight)
            {
                pixelY = (int)(plotPane.AreaTop + plotPane.AreaHeight);
            }
            if (pixelY - stringSize.Width < plotPane.AreaTop)
            {
                pixelY = (int)(plotPane.AreaTop + stringSize.Width);
                return;
            }
        }
        else
        {
            // Window Y grows downward, so a pixel Y larger than the area's bottom edge means the
            // point is below the plot; it is pinned to that edge.
            if (pixelY > plotPane.AreaTop + plotPane.AreaHeight)
            {
                pixelY = (int)(plotPane.AreaTop + plotPane.AreaHeight);
            }
            // Because the string's bottom sits at pixelY, its top is pixelY minus the text height.
            // With AreaTop 20, text height 14 and pixelY 25, the top would be 11, above the area,
            // so pixelY moves to 34 and the text spans 20 to 34.
            if (pixelY - stringSize.Height < plotPane.AreaTop)
            {
                pixelY = (int)(plotPane.AreaTop + stringSize.Height);
            }
            // The string is drawn at the pixel point with the format from CreateStringFormat,
            // which sets the anchoring described above.
            plotPane.Graphics.DrawString(m_text, m_font, m_brush, pixelX, pixelY, m_stringFormat);
        }

    }

    /// <summary>
    /// X position
    /// </summary>
    public double X
    {
        get { return m_x; }
    }

    /// <summary>
    /// Y position
    /// </summary>
    public double Y
    {
        get { return m_y; }
    }

    /// <summary>
    /// 描画開始位置の決定
    /// </summary>
    /// <param name="vertical">flog for vertical text</param>
    /// <returns>StringFormat object</returns>
    private static StringFormat CreateStringFormat(bool vertical)
    {
        // Center alignment centers the text on X; for horizontal text LineAlignment Far places its
        // bottom on Y, and for vertical text Center places its middle there. NoWrap keeps the
        // label on one line and NoClip allows drawing beyond the layout point.
        StringFormat stringFormat = new StringFormat();
        stringFormat.Alignment = StringAlignment.Center;
        stringFormat.LineAlignment = vertical ? StringAlignment.Center : StringAlignment.Far;
        stringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
        return stringFormat;
    }
}

/// <summary>
/// Extends the library circle marker with a drawing state that chooses between the base drawing, a
/// filled red dot, or a filled black dot.
/// </summary>
internal class ICPCircleMarker : CircleMarker
{

    /// <summary>
    /// Normal is zero and is the field's default, so a new marker draws like the base class until
    /// MarkerState is changed.
    /// </summary>
    internal enum ICPCircleMarkerState
    {
        Normal = 0,
        RedCircle,
        DoubleCircle,
    }

    private ICPCircleMarkerState m_markerState;


    public ICPCircleMarker()
        : base()
    {
    }

    public ICPCircleMarkerState MarkerState
    {
        get { return m_markerState; }
        set { m_markerState = value; }
    }

    /// <summary>
    /// marker表示の実処理
    /// </summary>
    /// <param name="plotPane">PlotPane object</param>
    public override void Draw(PlotPane plotPane)
    {
        Graphics g = plotPane.Graphics;

        switch (m_markerState)
        {
            case ICPCircleMarkerState.Normal:
                // Normal hands drawing to the base class, with its own range checks and style.
                base.Draw(plotPane);
                break;

            case ICPCircleMarkerState.RedCircle:
                // The red dot is drawn only when the point lies strictly inside the pane's data
                // ranges; a point exactly on a minimum or maximum is not drawn.
                if (base.X > plotPane.MinX && base.X < plotPane.MaxX && base.Y > plotPane.MinY && base.Y < plotPane.MaxY)
                {
                    /* 内部の実数値をウィンドウ座標に変換し描画 */
                    int pixelX = plotPane.DataToWindowX(base.X);
                    int pixelY = plotPane.DataToWindowY(base.Y);
                    // The dot is 6 pixels across and is offset by 6 / 2 = 3 pixels in each
                    // direction so its center lands on the data point.
                    int mT_Length = 6;  /* 円の大きさ */

                    // The empty catch means an OverflowException during the fill leaves this
                    // marker undrawn and Draw returns normally instead of throwing.
                    try
                    {
                    g.FillEllipse(Brushes.Red, pixelX - mT_Length / 2,
                                                               pixelY - mT_Length / 2,
                                                               mT_Length,
                                                              mT_Length);
                    }
                    catch (OverflowException)
                    {
                    }

                }//end if				
                break;

            // This state fills one black 6-pixel dot centered on the point, without the data range
            // test that the red state uses.
            case ICPCircleMarkerState.DoubleCircle:
                /* 内部の実数値をウィンドウ座標に変換し描画 */
                int pixelX1 = plotPane.DataToWindowX(base.X);
                int pixelY1 = plotPane.DataToWindowY(base.Y);
                int mT_Length1 = 6;  /* 円の大きさ */



                // As in the red state, an OverflowException from the fill is caught and the marker
                // is skipped.
                try
                {
                g.FillEllipse(Brushes.Black, pixelX1 - mT_Length1 / 2,
                                                               pixelY1 - mT_Length1 / 2,
                                                               mT_Length1,
                                                              mT_Length1);
                }
                catch(OverflowException)
                {
                }

    
                break;

            // Any value outside the three named states draws nothing.
            default:
                break;
        }
    }
}
}
