using System;
using System.Globalization;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Shared part of the ranges: unit, value type, display precision, the changed flag and the
    /// formatting of the range's numbers in its precision.
    /// </summary>
    [Serializable]
    public abstract class RangeBase : IRange
    {
        private DataUnit m_dataUnit = DataUnit.Unspecified;
        private DataValueType m_dataValueType = DataValueType.Unspecified;
        private DisplayPrecisionType m_precisionType = DisplayPrecisionType.DP_FFormatPrecision;
        private long m_precisionDigits = 2;
        private bool m_empty = true;
        private bool m_hasChanged;

        public abstract double Start { get; }
        public abstract double End { get; }

        /// <summary>The numbers the range shows as text (e.g. min and max, or the center).</summary>
        protected abstract double[] ShownValues();
        protected abstract void WriteValuesXml(XmlWriter writer);
        protected abstract RangeBase NewInstance();
        protected abstract void CopyValuesFrom(RangeBase source);
        protected abstract bool ValuesEqual(RangeBase other);

        /// <summary>Called by subclasses whenever a value is set: the range is no longer empty.</summary>
        protected void ValueSet()
        {
            m_empty = false;
            m_hasChanged = true;
        }

        public DataUnit DataUnit
        {
            get { return m_dataUnit; }
            set { m_dataUnit = value; m_hasChanged = true; }
        }

        public DataValueType DataValueType
        {
            get { return m_dataValueType; }
            set { m_dataValueType = value; m_hasChanged = true; }
        }

        public DisplayPrecisionType PrecisionType
        {
            get { return m_precisionType; }
            set { m_precisionType = value; m_hasChanged = true; }
        }

        public long PrecisionDigits
        {
            get { return m_precisionDigits; }
            set { m_precisionDigits = value; m_hasChanged = true; }
        }

        public void CopyFrom(IUnitsAndPrecision source)
        {
            m_dataUnit = source.DataUnit;
            m_dataValueType = source.DataValueType;
            m_precisionType = source.PrecisionType;
            m_precisionDigits = source.PrecisionDigits;
            m_hasChanged = true;
        }

        public bool Equals(IUnitsAndPrecision other)
        {
            return other != null && m_dataUnit == other.DataUnit && m_dataValueType == other.DataValueType &&
                   m_precisionType == other.PrecisionType && m_precisionDigits == other.PrecisionDigits;
        }

        public bool IsEmpty()
        {
            return m_empty;
        }

        public void SetEmpty()
        {
            m_empty = true;
            m_hasChanged = true;
        }

        public bool HasChanged
        {
            get { return m_hasChanged; }
        }

        public bool CheckingSuspended
        {
            get { return false; }
            set { }
        }

        public void MakeConsistent()
        {
            m_hasChanged = false;
        }

        public IRange Clone()
        {
            RangeBase copy = NewInstance();
            copy.CopyFrom((IUnitsAndPrecision)this);
            copy.CopyValuesFrom(this);
            copy.m_empty = m_empty;
            copy.m_hasChanged = m_hasChanged;
            return copy;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>Same kind of range, same unit and value type, same values (or both empty).</summary>
        public bool Equals(IRange other)
        {
            RangeBase r = other as RangeBase;
            if (r == null || r.GetType() != GetType())
            {
                return false;
            }
            if (r.m_dataUnit != m_dataUnit || r.m_dataValueType != m_dataValueType || r.m_empty != m_empty)
            {
                return false;
            }
            return m_empty || ValuesEqual(r);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IRange);
        }

        public override int GetHashCode()
        {
            return m_empty ? 0 : Start.GetHashCode() ^ End.GetHashCode();
        }

        public string ValueString(bool withUnits, out int numValues)
        {
            return Format(withUnits, false, out numValues);
        }

        public string ExtendedValueString(bool withUnits, out int numValues)
        {
            return Format(withUnits, true, out numValues);
        }

        public override string ToString()
        {
            int n;
            return ValueString(false, out n);
        }

        private string Format(bool withUnits, bool extended, out int numValues)
        {
            numValues = 0;
            if (m_empty)
            {
                return string.Empty;
            }
            double[] values = ShownValues();
            numValues = values.Length;
            string text = FormatValue(values[0], extended);
            for (int i = 1; i < values.Length; i++)
            {
                text += "-" + FormatValue(values[i], extended);
            }
            if (withUnits)
            {
                text += " " + BaseUtilities.GetEnumString(m_dataUnit, m_dataValueType, StringType.Symbol,
                                                          StringCasing.AsDefined, true);
            }
            return text;
        }

        private string FormatValue(double value, bool extended)
        {
            if (!extended)
            {
                return BaseUtilities.FormatDouble(value, m_precisionType, m_precisionDigits);
            }
            string text = BaseUtilities.FormatDouble(value, m_precisionType, m_precisionDigits + 3);
            if (m_precisionType == DisplayPrecisionType.DP_FFormatPrecision)
            {
                // Drop the extra digits that are zeros, keeping at least the normal precision.
                string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                int minLength = BaseUtilities.FormatDouble(value, m_precisionType, m_precisionDigits).Length;
                while (text.Length > minLength && text.EndsWith("0"))
                {
                    text = text.Substring(0, text.Length - 1);
                }
                if (text.EndsWith(sep))
                {
                    text = text.Substring(0, text.Length - sep.Length);
                }
            }
            return text;
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(GetType().Name);
            writer.WriteElementString("DataUnit", m_dataUnit.ToString());
            writer.WriteElementString("DataValueType", m_dataValueType.ToString());
            writer.WriteElementString("PrecisionType", m_precisionType.ToString());
            writer.WriteElementString("PrecisionDigits", m_precisionDigits.ToString(CultureInfo.InvariantCulture));
            if (!m_empty)
            {
                WriteValuesXml(writer);
            }
            writer.WriteEndElement();
        }

        protected static void WriteDouble(XmlWriter writer, string name, double value)
        {
            writer.WriteElementString(name, value.ToString("R", CultureInfo.InvariantCulture));
        }
    }

    /// <summary>A range from Min to Max; shown as "min-max", or one number when both are equal.</summary>
    [Serializable]
    public class MinMaxRange : RangeBase, IMinMaxRange
    {
        private double m_min;
        private double m_max;

        /// <summary>An empty range.</summary>
        public MinMaxRange()
        {
        }

        public MinMaxRange(double min, double max)
        {
            m_min = min;
            m_max = max;
            ValueSet();
        }

        public double Min
        {
            get { return m_min; }
            set { m_min = value; ValueSet(); }
        }

        public double Max
        {
            get { return m_max; }
            set { m_max = value; ValueSet(); }
        }

        public override double Start
        {
            get { return m_min; }
        }

        public override double End
        {
            get { return m_max; }
        }

        protected override double[] ShownValues()
        {
            return m_min == m_max ? new double[] { m_min } : new double[] { m_min, m_max };
        }

        protected override void WriteValuesXml(XmlWriter writer)
        {
            WriteDouble(writer, "Min", m_min);
            WriteDouble(writer, "Max", m_max);
        }

        protected override RangeBase NewInstance()
        {
            return new MinMaxRange();
        }

        protected override void CopyValuesFrom(RangeBase source)
        {
            MinMaxRange r = (MinMaxRange)source;
            m_min = r.m_min;
            m_max = r.m_max;
        }

        protected override bool ValuesEqual(RangeBase other)
        {
            MinMaxRange r = (MinMaxRange)other;
            return m_min == r.m_min && m_max == r.m_max;
        }
    }

    /// <summary>A range of full Width around Center; shown as the center.</summary>
    [Serializable]
    public class CenterWidthRange : RangeBase, ICenterWidthRange
    {
        private double m_center;
        private double m_width;

        public CenterWidthRange()
        {
        }

        public CenterWidthRange(double center, double width)
        {
            m_center = center;
            m_width = width;
            ValueSet();
        }

        public double Center
        {
            get { return m_center; }
            set { m_center = value; ValueSet(); }
        }

        public double Width
        {
            get { return m_width; }
            set { m_width = value; ValueSet(); }
        }

        public override double Start
        {
            get { return m_center - m_width / 2.0; }
        }

        public override double End
        {
            get { return m_center + m_width / 2.0; }
        }

        protected override double[] ShownValues()
        {
            return new double[] { m_center };
        }

        protected override void WriteValuesXml(XmlWriter writer)
        {
            WriteDouble(writer, "Center", m_center);
            WriteDouble(writer, "Width", m_width);
        }

        protected override RangeBase NewInstance()
        {
            return new CenterWidthRange();
        }

        protected override void CopyValuesFrom(RangeBase source)
        {
            CenterWidthRange r = (CenterWidthRange)source;
            m_center = r.m_center;
            m_width = r.m_width;
        }

        protected override bool ValuesEqual(RangeBase other)
        {
            CenterWidthRange r = (CenterWidthRange)other;
            return m_center == r.m_center && m_width == r.m_width;
        }
    }

    /// <summary>A range around Center whose full width is WidthPpm parts per million of the center.</summary>
    [Serializable]
    public class CenterWidthPpmRange : RangeBase, ICenterWidthPpmRange
    {
        private double m_center;
        private double m_widthPpm;

        public CenterWidthPpmRange()
        {
        }

        public CenterWidthPpmRange(double center, double widthPpm)
        {
            m_center = center;
            m_widthPpm = widthPpm;
            ValueSet();
        }

        public double Center
        {
            get { return m_center; }
            set { m_center = value; ValueSet(); }
        }

        public double WidthPpm
        {
            get { return m_widthPpm; }
            set { m_widthPpm = value; ValueSet(); }
        }

        private double HalfWidth
        {
            get { return Math.Abs(m_center) * m_widthPpm / 2.0e6; }
        }

        public override double Start
        {
            get { return m_center - HalfWidth; }
        }

        public override double End
        {
            get { return m_center + HalfWidth; }
        }

        protected override double[] ShownValues()
        {
            return new double[] { m_center };
        }

        protected override void WriteValuesXml(XmlWriter writer)
        {
            WriteDouble(writer, "Center", m_center);
            WriteDouble(writer, "WidthPpm", m_widthPpm);
        }

        protected override RangeBase NewInstance()
        {
            return new CenterWidthPpmRange();
        }

        protected override void CopyValuesFrom(RangeBase source)
        {
            CenterWidthPpmRange r = (CenterWidthPpmRange)source;
            m_center = r.m_center;
            m_widthPpm = r.m_widthPpm;
        }

        protected override bool ValuesEqual(RangeBase other)
        {
            CenterWidthPpmRange r = (CenterWidthPpmRange)other;
            return m_center == r.m_center && m_widthPpm == r.m_widthPpm;
        }
    }

    /// <summary>A range from Center - LowSpan to Center + HighSpan; shown as the center.</summary>
    [Serializable]
    public class AsymmetricRange : RangeBase, IAsymmetricRange
    {
        private double m_center;
        private double m_lowSpan;
        private double m_highSpan;

        public AsymmetricRange()
        {
        }

        public AsymmetricRange(double center, double lowSpan, double highSpan)
        {
            m_center = center;
            m_lowSpan = lowSpan;
            m_highSpan = highSpan;
            ValueSet();
        }

        public double Center
        {
            get { return m_center; }
            set { m_center = value; ValueSet(); }
        }

        public double LowSpan
        {
            get { return m_lowSpan; }
            set { m_lowSpan = value; ValueSet(); }
        }

        public double HighSpan
        {
            get { return m_highSpan; }
            set { m_highSpan = value; ValueSet(); }
        }

        public override double Start
        {
            get { return m_center - m_lowSpan; }
        }

        public override double End
        {
            get { return m_center + m_highSpan; }
        }

        protected override double[] ShownValues()
        {
            return new double[] { m_center };
        }

        protected override void WriteValuesXml(XmlWriter writer)
        {
            WriteDouble(writer, "Center", m_center);
            WriteDouble(writer, "LowSpan", m_lowSpan);
            WriteDouble(writer, "HighSpan", m_highSpan);
        }

        protected override RangeBase NewInstance()
        {
            return new AsymmetricRange();
        }

        protected override void CopyValuesFrom(RangeBase source)
        {
            AsymmetricRange r = (AsymmetricRange)source;
            m_center = r.m_center;
            m_lowSpan = r.m_lowSpan;
            m_highSpan = r.m_highSpan;
        }

        protected override bool ValuesEqual(RangeBase other)
        {
            AsymmetricRange r = (AsymmetricRange)other;
            return m_center == r.m_center && m_lowSpan == r.m_lowSpan && m_highSpan == r.m_highSpan;
        }
    }
}
