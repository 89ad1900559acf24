using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>An X/Y store filled from arrays, and giving its arrays back.</summary>
    public interface IFXArrayStore : IFXStore
    {
        /// <summary>Sets the points; a negative count takes the length of the x array.</summary>
        void SetData(double[] xArray, float[] yArray, int count, IRange measuredXRange);

        /// <summary>Sets evenly spaced points given by the first two x values: x of point i is firstX + i * (secondX - firstX).</summary>
        void SetData(double firstX, double secondX, float[] yArray, IRange measuredXRange);

        double[] GetXArray();
        float[] GetYArray();
    }

    /// <summary>An X/Y store that also holds the ICP-MS values of each point.</summary>
    public interface IIcpFxArrayStore : IFXArrayStore
    {
        void SetData(double[] xArray, float[] yArray, float[] accumulationTimes, float[] standardDeviations,
                     IonDetectorMode[] detectorModes, int count, IRange measuredXRange);
    }

    /// <summary>
    /// The points of a chromatogram or spectrum with their limits; for ICP-MS data each point also
    /// has an accumulation time, a standard deviation and a detector mode.
    /// </summary>
    [Serializable]
    public class FXArrayStore : IIcpFxArrayStore, IIcpFxStore
    {
        private double[] m_x = new double[0];
        private float[] m_y = new float[0];
        private float[] m_accumulationTimes = new float[0];
        private float[] m_standardDeviations = new float[0];
        private IonDetectorMode[] m_detectorModes = new IonDetectorMode[0];
        private FXLimits m_limits = new FXLimits();
        private IDataUnits m_dataUnits = new DataUnits();
        private XSamplingType m_samplingType;
        private double m_xUncertainty;
        private UncertaintyType m_uncertaintyType;
        private float m_defaultYValue;
        private DisplayPrecisionType m_precisionType;
        private long m_precisionDigits;
        private bool m_checkingSuspended;

        public void SetData(double[] xArray, float[] yArray, int count, IRange measuredXRange)
        {
            SetData(xArray, yArray, null, null, null, count, measuredXRange);
        }

        public void SetData(double firstX, double secondX, float[] yArray, IRange measuredXRange)
        {
            double[] x = new double[yArray.Length];
            for (int i = 0; i < x.Length; i++)
            {
                x[i] = firstX + i * (secondX - firstX);
            }
            SetData(x, yArray, null, null, null, x.Length, measuredXRange);
        }

        public void SetData(double[] xArray, float[] yArray, float[] accumulationTimes, float[] standardDeviations,
                            IonDetectorMode[] detectorModes, int count, IRange measuredXRange)
        {
            if (xArray == null || yArray == null)
            {
                throw new ArgumentNullException(xArray == null ? "xArray" : "yArray");
            }
            if (count < 0)
            {
                count = xArray.Length;
            }
            m_x = Take(xArray, count);
            m_y = Take(yArray, count);
            m_accumulationTimes = Take(accumulationTimes, count);
            m_standardDeviations = Take(standardDeviations, count);
            m_detectorModes = Take(detectorModes, count);
            UpdateLimits(measuredXRange);
        }

        private static T[] Take<T>(T[] source, int count)
        {
            if (source == null || source.Length == 0)
            {
                return new T[0];
            }
            T[] copy = new T[Math.Min(count, source.Length)];
            Array.Copy(source, copy, copy.Length);
            return copy;
        }

        /// <summary>Sets count, x/y extremes, the x of the highest point and the measured x range.</summary>
        internal void UpdateLimits(IRange measuredXRange)
        {
            int count = m_x.Length;
            m_limits.Capacity = count;
            m_limits.Count = count;
            double xMin = 0, xMax = 0, yMin = 0, yMax = 0, xAtMaxY = 0;
            for (int i = 0; i < count; i++)
            {
                double x = m_x[i], y = m_y[i];
                if (i == 0 || x < xMin) xMin = x;
                if (i == 0 || x > xMax) xMax = x;
                if (i == 0 || y < yMin) yMin = y;
                if (i == 0 || y > yMax) { yMax = y; xAtMaxY = x; }
            }
            m_limits.XMin = xMin;
            m_limits.XMax = xMax;
            m_limits.YMin = yMin;
            m_limits.YMax = yMax;
            m_limits.XAtMaxY = xAtMaxY;
            if (measuredXRange != null && !measuredXRange.IsEmpty())
            {
                m_limits.MeasuredXMin = measuredXRange.Start;
                m_limits.MeasuredXMax = measuredXRange.End;
            }
            else
            {
                m_limits.MeasuredXMin = xMin;
                m_limits.MeasuredXMax = xMax;
            }
        }

        public double[] GetXArray()
        {
            return (double[])m_x.Clone();
        }

        public float[] GetYArray()
        {
            return (float[])m_y.Clone();
        }

        public double GetX(int index)
        {
            return m_x[index];
        }

        public double GetY(int index)
        {
            return m_y[index];
        }

        public void GetPoint(int index, out double x, out double y)
        {
            x = m_x[index];
            y = m_y[index];
        }

        /// <summary>The accumulation time of a point; 0 when the data has none.</summary>
        public double GetAccumulationTime(int index)
        {
            return index < m_accumulationTimes.Length ? m_accumulationTimes[index] : 0.0;
        }

        public double GetStandardDeviation(int index)
        {
            return index < m_standardDeviations.Length ? m_standardDeviations[index] : 0.0;
        }

        public IonDetectorMode GetDetectorMode(int index)
        {
            return index < m_detectorModes.Length ? m_detectorModes[index] : IonDetectorMode.Unspecified;
        }

        /// <summary>The index of the highest point with x in [xMin, xMax]; -1 if there is none.</summary>
        public int IndexOfMaximumY(double xMin, double xMax)
        {
            int best = -1;
            for (int i = 0; i < m_x.Length; i++)
            {
                if (m_x[i] >= xMin && m_x[i] <= xMax && (best < 0 || m_y[i] > m_y[best]))
                {
                    best = i;
                }
            }
            return best;
        }

        /// <summary>The index of the point nearest x (x ascending), the nearest not above or not below it; -1 if none.</summary>
        public int IndexAtX(double x, ClosestType closeType)
        {
            int count = m_x.Length;
            if (count == 0)
            {
                return -1;
            }
            int index = Array.BinarySearch(m_x, x);
            if (index >= 0)
            {
                return index;
            }
            int above = ~index;
            int below = above - 1;
            switch (closeType)
            {
                case ClosestType.ClosestNotGreater:
                    return below;
                case ClosestType.ClosestNotLess:
                    return above < count ? above : -1;
                default:
                    if (below < 0) return above;
                    if (above >= count) return below;
                    return (x - m_x[below]) <= (m_x[above] - x) ? below : above;
            }
        }

        public int YMinIndex(int minPoint, int maxPoint)
        {
            int best = -1;
            for (int i = Math.Max(0, minPoint); i <= maxPoint && i < m_y.Length; i++)
            {
                if (best < 0 || m_y[i] < m_y[best]) best = i;
            }
            return best;
        }

        public int YMaxIndex(int minPoint, int maxPoint)
        {
            int best = -1;
            for (int i = Math.Max(0, minPoint); i <= maxPoint && i < m_y.Length; i++)
            {
                if (best < 0 || m_y[i] > m_y[best]) best = i;
            }
            return best;
        }

        /// <summary>The x span of the points as one range (empty when there are none).</summary>
        public RangeCollection ContiguousXRanges
        {
            get
            {
                RangeCollection ranges = new RangeCollection();
                if (m_x.Length > 0)
                {
                    ranges.Add(new MinMaxRange(m_limits.XMin, m_limits.XMax));
                }
                return ranges;
            }
        }

        /// <summary>Converts every x value from the store's x unit to newUnit.</summary>
        internal void ConvertX(IUnitsConverter converter, DataUnit oldUnit, DataUnit newUnit)
        {
            converter.Convert(oldUnit, newUnit, m_x);
            UpdateLimits(null);
        }

        /// <summary>Moves every x value by the given offset.</summary>
        internal void ShiftX(double offset)
        {
            for (int i = 0; i < m_x.Length; i++)
            {
                m_x[i] += offset;
            }
            UpdateLimits(null);
        }

        public FXLimits Limits
        {
            get { return m_limits; }
        }

        IFXLimits IFXStore.Limits
        {
            get { return m_limits; }
        }

        IXYLimits IXYStore.Limits
        {
            get { return m_limits; }
        }

        public XSamplingType XSamplingType
        {
            get { return m_samplingType; }
            set { m_samplingType = value; }
        }

        public IDataUnits DataUnits
        {
            get { return m_dataUnits; }
            set { m_dataUnits = value; }
        }

        public IUnitsAndPrecision XUnitsAndPrecision
        {
            get { return new UnitsAndPrecision(m_dataUnits.XValueType, m_dataUnits.XUnit); }
        }

        public IUnitsAndPrecision YUnitsAndPrecision
        {
            get { return new UnitsAndPrecision(m_dataUnits.YValueType, m_dataUnits.YUnit); }
        }

        public DisplayPrecisionType PrecisionType
        {
            get { return m_precisionType; }
            set { m_precisionType = value; }
        }

        public long PrecisionDigits
        {
            get { return m_precisionDigits; }
            set { m_precisionDigits = value; }
        }

        public float DefaultYValue
        {
            get { return m_defaultYValue; }
            set { m_defaultYValue = value; }
        }

        public double XUncertainty
        {
            get { return m_xUncertainty; }
            set { m_xUncertainty = value; }
        }

        public UncertaintyType UncertaintyType
        {
            get { return m_uncertaintyType; }
            set { m_uncertaintyType = value; }
        }

        public bool HasChanged
        {
            get { return false; }
        }

        public bool CheckingSuspended
        {
            get { return m_checkingSuspended; }
            set { m_checkingSuspended = value; }
        }

        public void MakeConsistent()
        {
            UpdateLimits(null);
        }

        /// <summary>The store holds plain numbers; units are converted by the data object that owns it.</summary>
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            return false;
        }

        public bool UpdatePrecision()
        {
            return false;
        }

        public FXArrayStore Clone()
        {
            FXArrayStore copy = (FXArrayStore)MemberwiseClone();
            copy.m_x = (double[])m_x.Clone();
            copy.m_y = (float[])m_y.Clone();
            copy.m_accumulationTimes = (float[])m_accumulationTimes.Clone();
            copy.m_standardDeviations = (float[])m_standardDeviations.Clone();
            copy.m_detectorModes = (IonDetectorMode[])m_detectorModes.Clone();
            copy.m_limits = m_limits.Clone();
            copy.m_dataUnits = m_dataUnits.Clone();
            return copy;
        }

        IFXStore IFXStore.Clone() { return Clone(); }
        IXYStore IXYStore.Clone() { return Clone(); }
        IIcpFxStore IIcpFxStore.Clone() { return Clone(); }
        object ICloneable.Clone() { return Clone(); }
    }

    /// <summary>Point count and extremes of an X/Y store.</summary>
    [Serializable]
    public class FXLimits : IFXLimits
    {
        private int m_count;
        private int m_capacity;
        private double m_xMin, m_xMax, m_yMin, m_yMax, m_xAtMaxY, m_measuredXMin, m_measuredXMax;
        private bool m_checkingSuspended;

        public int Count { get { return m_count; } set { m_count = value; } }
        public int Capacity { get { return m_capacity; } set { m_capacity = value; } }
        public double XMin { get { return m_xMin; } set { m_xMin = value; } }
        public double XMax { get { return m_xMax; } set { m_xMax = value; } }
        public double YMin { get { return m_yMin; } set { m_yMin = value; } }
        public double YMax { get { return m_yMax; } set { m_yMax = value; } }
        public double XAtMaxY { get { return m_xAtMaxY; } set { m_xAtMaxY = value; } }
        public double MeasuredXMin { get { return m_measuredXMin; } set { m_measuredXMin = value; } }
        public double MeasuredXMax { get { return m_measuredXMax; } set { m_measuredXMax = value; } }

        public bool HasChanged { get { return false; } }
        public bool CheckingSuspended { get { return m_checkingSuspended; } set { m_checkingSuspended = value; } }
        public void MakeConsistent() { }

        public FXLimits Clone() { return (FXLimits)MemberwiseClone(); }
        IFXLimits IFXLimits.Clone() { return Clone(); }
        IXYLimits IXYLimits.Clone() { return Clone(); }
        object ICloneable.Clone() { return Clone(); }
    }
}
