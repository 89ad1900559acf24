using System;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    /// <summary>
    /// Represents an axis of a plot.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))] 
    public abstract class Axis : IDisposable
    {
        /// <summary>
        /// Key used to access the format that inserts the superscript.
        /// </summary>
        public const string SeparateExponentFormat = "SeparateExponentFormat";
        //
        // data members
        //
        private AxisMarker m_marker;
        private int m_exponentLabelOffset;
        private double m_majorTickInterval;
        private double? m_maxClipValue;


        //
        // public properties
        //

        /// <summary>
        /// Gets whether or not the axis is the horizontal axis.
        /// </summary>
        public abstract bool IsHorizontal { get; }

        /// <summary>
        /// Axis.Visible property indicates whether the axis can be displayed.
        /// </summary>
        [DefaultValue(true)]
        public abstract bool Visible { get; set; }

        /// <summary>
        /// Gets or sets the color for this <see cref="Axis"/>.
        /// </summary>
        public abstract Color Color { get; set; }

        /// <summary>
        /// Gets or sets the thickness for this <see cref="Axis"/>
        /// </summary>
        [DefaultValue(0)]
        public abstract int LineThickness { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DashStyle"/> for this <see cref="Axis"/>
        /// </summary>
        [DefaultValue(DashStyle.Solid)]
        public abstract DashStyle DashStyle { get; set; }

        /// <summary>
        /// Specifies the width (Horizontal) or Height(Vertical) of the <see cref="Axis"/>.
        /// </summary>
        /// <remarks>
        /// The Extent property specifies a fixed space for the Title, TickLabels, and TickCaptions. 
        /// See the remarks in the parent class (PlotControl).
        /// </remarks>
        public abstract int Extent { get; set; }

        /// <summary>
        /// Gets the <see cref="TitleBase"> for this axis</see>
        /// </summary>
        public abstract TitleBase Title { get; }

        /// <summary>
        /// Gets the outer bounds
        /// </summary>
        internal abstract int OuterExtent { get; }

        /// <summary>
        /// Controls whether major tick marks are drawn.
        /// </summary>
        [DefaultValue(true)]
        public abstract bool MajorTickVisible { get; set; }

        /// <summary>
        /// Controls whether minor tick marks are drawn.
        /// </summary>
        [DefaultValue(false)]
        public abstract bool MinorTickVisible { get; set; }

        /// <summary>
        /// Controls whether major tick labels are drawn.
        /// </summary>
        [DefaultValue(true)]
        public abstract bool MajorTickLabelVisible { get; set; }

        /// <summary>
        /// Controls whether minor tick labels are drawn.
        /// </summary>
        [DefaultValue(false)]
        public abstract bool MinorTickLabelVisible { get; set; }

        /// <summary>
        /// Determines the font for the text drawn at each tick mark.
        /// </summary>
        public abstract Font TickLabelFont { get; set; }

        /// <summary>
        /// Determines the color for the text drawn at each tick mark.
        /// </summary>
        public abstract Color TickLabelColor { get; set; }

        /// <summary>
        /// Determines the horizontal alignment of the tick labels, relative to the tick position.
        /// </summary>
        public abstract StringAlignment TickLabelHorizontalAlignment { get; set; }

        /// <summary>
        /// Determines the vertical alignment of the tick labels, relative to the tick position.
        /// </summary>
        public abstract StringAlignment TickLabelVerticalAlignment { get; set; }

        /// <summary>
        /// Determines the string format used for tick labels.
        /// </summary>
        public abstract string TickLabelFormat { get; set; }

        /// <summary>
        /// Specifies the minimum value currently shown on this axis, in data units.
        /// </summary>
        public abstract double MinValue { get; set; }

        /// <summary>
        /// Specifies the maximum value currently shown on this axis, in data units.
        /// </summary>
        public abstract double MaxValue { get; set; }

        /// <summary>
        /// Specifies whether this axis is a secondary axis.
        /// </summary>
        public abstract bool IsSecondary { get; }

        /// <summary>
        /// Sets or gets whether this axis is a log scale or a linear scale.
        /// </summary>
        [DefaultValue(false)]
        public abstract bool IsLogScale { get; set; }

        /// <summary>
        /// A rectangle specifying the bounds of this axis, in control coordinates.
        /// </summary>
        public abstract Rectangle Bounds { get; }

        /// <summary>
        /// Gets the preferred range limit for this axis.
        /// </summary>
        public abstract PlotRange PreferredRangeLimit { get; }

        /// <summary>
        /// Gets the plot control that owns this axis.
        /// </summary>
        public abstract PlotControl PlotControl { get; }

        /// <summary>
        /// Gets a <see cref="Marker"/> instance for this Axis.
        /// </summary>
        public AxisMarker Marker
        {
            get {
                // The marker is created on first read and kept, so every later read returns the
                // same instance for this axis.
                if (m_marker == null)
                {
                    m_marker = new AxisMarker(this);
                }
                return m_marker;
            }
        }

        internal abstract void Invalidate();


        /// <summary>
        /// A point specifying the start (minimum) value for this axis, in control coordinates.
        /// For horizontal axes, this is usually (left, bottom in the interior of the axis).
        /// For vertical axes, this is usually (right, bottom) in the interior of the axis.
        /// </summary>
        public Point StartPoint
        {
            get {
                // Recomputed from Bounds on every read, so the point follows any change of layout
                // without being cached.
                Rectangle innerBounds = CalcInnerBounds(Bounds);
                return GetStartPoint(innerBounds);
            }
        }

        /// <summary>
        /// A point specifying the end (maximum) value for this axis, in control coordinates.
        /// For horizontal axes, this is usually (right, top in the interior of the axis).
        /// For vertical axes, this is usually (right, top) in the interior of the axis.
        /// </summary>
        public Point EndPoint
        {
            get {
                Rectangle innerBounds = CalcInnerBounds(Bounds);
                return GetEndPoint(innerBounds);
            }
        }

        /// <summary>
        /// Specifies that the major and minor ticks must be clipped to the axis rectangle.
        /// </summary>
        [Browsable(false)]
        [Obsolete("Please do not use.")]
        public bool Clip
        {
            // Always reports true, and the setter discards its value, so tick clipping cannot be
            // switched off through this property.
            get {
                return true;
            }
            set {
                //this is an obsolete API... do not use.
            }
        }

        /// <summary>
        /// Gets the ability to move the tick label in the y direction
        /// that contains the superscript if there is one
        /// </summary>
        public int ExponentLabelOffset
        {
            get { return m_exponentLabelOffset; }
            set { m_exponentLabelOffset = value; }
        }

        /// <summary>
        /// Gets or sets the spacing of the major ticks.
        /// Setting this to 0 results in algorithmically determined Ticks.
        /// </summary>
        [DefaultValue(0.0)]
        public double MajorTickInterval
        {
            get { return m_majorTickInterval; }
            // Zero selects automatic tick spacing. Every assignment calls Invalidate, even when
            // the value is unchanged.
            set { m_majorTickInterval = value; Invalidate(); }
        }

        /// <summary>
        /// Gets or sets the cutoff value to clip data onto the axis when
        /// the data exceeds the axis boundaries.
        /// </summary>
        public double? MaxClipValue
        {
            get { return m_maxClipValue; }
            // Every assignment, including null, calls Invalidate.
            set { m_maxClipValue = value; Invalidate(); }
        }
        //
        // Construction / Destruction / Dispose
        //
        internal Axis()
        {
        }

        /// <summary>
        /// Finalizer for the <see cref="Axis"/> class.
        /// </summary>
        ~Axis()
        {
            // Called with false from the finalizer, so overrides must not touch other managed
            // objects on this path.
            Dispose(false);
        }
        /// <summary>
        /// Releases resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Resources are already released, so the finalizer need not run.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Releases resources. Override this to write code that runs when the parent Dispose() is called.
        /// </summary>
        /// <param name="disposing">Indicates whether the compiler-generated Dispose() code has called this function.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The base class holds nothing to release; overrides put managed cleanup in this
            // branch.
            if (disposing)
            {
            }
        }

        internal abstract void GetIntervals(Graphics g, DrawAxis axis, out double majorInterval, out double minorInterval);
        internal abstract Rectangle CalcInnerBounds(Rectangle bounds);

        /// <summary>
        /// Returns the corresponding pane coordinate for a given control coordinate.
        /// </summary>
        /// <param name="c">The control coordinate to convert to pane coordinates.</param>
        /// <returns>The pane coordinate corresponding to the specified control coordinate.</returns>
        public abstract int ControlCoordinateToPaneCoordinate(int c);

        /// <summary>
        /// Converts from Pane Coordinates to control coordinates.
        /// </summary>
        /// <param name="c">The input pane coordinate.</param>
        /// <returns>The output control coordinate.</returns>
        public abstract int PaneCoordinateToControlCoordinate(int c);

        /// <summary>
        /// Automatically scales this axis.
        /// </summary>
        public abstract void AutoScale();

        /// <summary>
        /// Converts from Data to control coordinate, for this axis.
        /// </summary>
        public virtual int DataToCoordinate(double d)
        {
            Rectangle innerBounds = CalcInnerBounds(Bounds);
            double min = MinValue;
            double max = MaxValue;
            Point startPoint = GetStartPoint(innerBounds);
            Point endPoint = GetEndPoint(innerBounds);
            
            // On a log scale d, MinValue and MaxValue must all be positive, because Math.Log gives
            // NaN for negatives and -Infinity for zero. On any scale MaxValue must differ from
            // MinValue, since that difference is the divisor.
            bool log = IsLogScale;
            double result;
            if (IsHorizontal)
            {
                if (log)
                {
                    // Interpolates in log10 space. With start.X 100, end.X 400, min 1, max 1000
                    // and d 10: 100 + (1 - 0) * 300 / 3 = 200.
                    result = startPoint.X + ( (Math.Log(d, 10) - Math.Log(min, 10)) * (endPoint.X - startPoint.X)) / (Math.Log(max, 10) - Math.Log(min, 10));
                }else
                {
                    // With start.X 100, end.X 500, min 0, max 10 and d 2.5: 100 + 400 * 2.5 / 10 =
                    // 200.
                    result = startPoint.X + ((endPoint.X - startPoint.X) * (d - min)) / (max - min);
                }
            }else
            {
                // Screen Y grows downward while data grows upward, so the offset is subtracted
                // from the bottom start point.
                if (log)
                {
                    result = startPoint.Y - ((Math.Log(d, 10) - Math.Log(min, 10)) * (startPoint.Y - endPoint.Y)) / (Math.Log(max, 10) - Math.Log(min, 10));
                }else
                {
                    // With start.Y 300, end.Y 100, min 0, max 100 and d 25: 300 - 200 * 25 / 100 =
                    // 250.
                    result = startPoint.Y - ((startPoint.Y - endPoint.Y) * (d - min)) / (max - min);
                }
            }
            // Rounds to the nearest pixel rather than truncating, so values halfway between pixels
            // do not all shift toward the start.
            return (int)Math.Round(result);
        }

        /// <summary>
        /// Converts from control coordinate to Data, for this axis.
        /// </summary>
        public virtual double CoordinateToData(int c)
        {
            // The inverse of DataToCoordinate, with the same bounds and start and end points, so a
            // round trip differs only by the pixel rounding.
            Rectangle innerBounds = CalcInnerBounds(Bounds);
            double min = MinValue;
            double max = MaxValue;
            Point startPoint = GetStartPoint(innerBounds);
            Point endPoint = GetEndPoint(innerBounds);

            bool log = IsLogScale;
            if (IsHorizontal)
            {
                if (log)
                {
                    //have to convert both extremes back to log scales, then perform the conversion as usual.
                    double result = ((c - startPoint.X) * (Math.Log(max, 10) - Math.Log(MinValue, 10))) / (endPoint.X - startPoint.X) + Math.Log(min, 10);
                    // Raises 10 to the interpolated exponent to get back to data units. With
                    // start.X 100, end.X 400, min 1, max 1000 and c 200 the exponent is 1, giving
                    // 10.
                    return Math.Pow(10, result);
                }else
                {
                    // With start.X 100, end.X 500, min 0, max 10 and c 200: 100 * 10 / 400 + 0 =
                    // 2.5.
                    return (c - startPoint.X) * (max - min) / (endPoint.X - startPoint.X) + min;
                }
            }else
            {
                if (log)
                {
                    //have to convert both extremes back to log scales, then perform the conversion as usual.
                    double result = ( ((startPoint.Y - c) * (Math.Log(max, 10) - Math.Log(min, 10))) / (startPoint.Y - endPoint.Y)) + Math.Log(min, 10);
                    return Math.Pow(10, result);
                }else
                {
                    // With start.Y 300, end.Y 100, min 0, max 100 and c 250: 50 * 100 / 200 + 0 =
                    // 25.
                    return ((startPoint.Y - c) * (max - min) / (startPoint.Y - endPoint.Y)) + min;
                }
            }
        }

        /// <summary>
        /// Called for each major tick when drawing the axis. The default implementation returns Data.ToString() but with
        /// rounding to eliminate spurious numerical errors, and formatting according to the TickLabelFormat property.
        /// Derived implementations can override this behavior to perform more complex label rendering.
        /// </summary>
        /// <param name="data">Tick value, in data coordinates.</param>
        /// <returns>string representation for this tick mark.</returns>
        public virtual string TickString(double data)
        {
            // Rounding to 12 decimals removes floating-point residue from tick arithmetic, so
            // 0.30000000000000004 prints as 0.3.
            data = Math.Round(data, 12); 
            // Formats with the UI culture, not the thread's formatting culture.
            return data.ToString(TickLabelFormat, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Called for each major tick when drawing a log axis in exponent format
        /// </summary>
        /// <returns>string representation for this tick mark.</returns>
        public virtual string ExponentTickString(double y, double log, string rootFormat)
        {
            
            // Divides out the power of ten so only the mantissa is printed. With y 2500 and log 3
            // it gives 2.5.
            double c = y / Math.Pow(10, log);
            
            // The same 12-decimal rounding as TickString hides residue left by Math.Pow.
            c = Math.Round(c, 12);
            return c.ToString(rootFormat, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Returns the start point in control coordinates for drawing the axis, given a parent bounding rectangle.
        /// </summary>
        /// <param name="innerBounds">Bounds of the entire plot area. For example the <see cref="PlotControl.Bounds"/> property.</param>
        /// <returns>A start point in control coordinates indicating where to draw this portion of the axis.</returns>
        internal Point GetStartPoint(Rectangle innerBounds)
        {
            if (IsHorizontal)
            {
                // For a horizontal axis only the X of the start and end points is used by the
                // conversions; both points share the top edge.
                return new Point(innerBounds.Left, innerBounds.Top);
            }
            // A secondary vertical axis lies along the left edge of the inner bounds and a primary
            // one along the right. Both run from bottom (minimum) to top (maximum).
            if (IsSecondary)
            {
                return new Point(innerBounds.Left, innerBounds.Bottom);
            }
            return new Point(innerBounds.Right, innerBounds.Bottom);
        }

        /// <summary>
        /// Returns the end point in control coordinates for drawing the axis, given a parent bounding rectangle.
        /// </summary>
        /// <param name="innerBounds">Bounds of the entire plot area. For example the <see cref="PlotControl.Bounds"/> property.</param>
        /// <returns>An end point in control coordinates indicating where to draw this portion of the axis.</returns>
        internal Point GetEndPoint(Rectangle innerBounds)
        {
            if (IsHorizontal)
            {
                return new Point(innerBounds.Right, innerBounds.Top);
            }
            if (IsSecondary)
            {
                return new Point(innerBounds.Left, innerBounds.Top);
            }
            return new Point(innerBounds.Right, innerBounds.Top);
        }
    }
}
