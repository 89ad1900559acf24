using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// A parameter holding one range. An empty range (the usual default) means "no filter" and is
    /// always valid; otherwise the start must lie in the First limits and the end in the Second.
    /// </summary>
    [Serializable]
    public class RangeParameter : ValueParameter<IRange>, IRangeParameter
    {
        private RangeParameterLimit m_limits = new RangeParameterLimit();

        public RangeParameter()
        {
            m_conversionSupport = ConversionSupport.UnitsAndPrecision;
        }

        public RangeParameter(string displayName, IRange defaultValue)
            : base(displayName, defaultValue)
        {
            m_conversionSupport = ConversionSupport.UnitsAndPrecision;
        }

        public RangeParameterLimit Limits
        {
            get { return m_limits; }
        }

        public void SetLimits(RangeParameterLimit limits)
        {
            m_limits = limits != null ? limits.Clone() : new RangeParameterLimit();
        }

        public bool IsValueValid(IRange value, bool checkOrder)
        {
            if (value == null || value.IsEmpty())
            {
                return true;
            }
            if (checkOrder && value.Start > value.End)
            {
                return false;
            }
            return LimitCheck.Within(value.Start, m_limits.First) && LimitCheck.Within(value.End, m_limits.Second);
        }

        /// <summary>The start of the range as a parameter with the First limits.</summary>
        public IDoubleParameter First
        {
            get { return new DoubleParameter(m_displayName, IsEmpty(m_value) ? 0.0 : m_value.Start, m_limits.First); }
        }

        /// <summary>The end of the range as a parameter with the Second limits.</summary>
        public IDoubleParameter Second
        {
            get { return new DoubleParameter(m_displayName, IsEmpty(m_value) ? 0.0 : m_value.End, m_limits.Second); }
        }

        public override string LimitString(bool withType)
        {
            string first = First.LimitString(withType);
            string second = Second.LimitString(withType);
            return first == second ? first : first + "; " + second;
        }

        public bool Equals(IRangeParameter other)
        {
            return Equals((IParameter)other);
        }

        public new IRangeParameter Clone()
        {
            return (IRangeParameter)MakeClone();
        }

        protected override IParameter MakeClone()
        {
            RangeParameter p = new RangeParameter();
            p.CopyFrom(this);
            return p;
        }

        public override void CopyFrom(IParameter source)
        {
            base.CopyFrom(source);
            RangeParameter p = source as RangeParameter;
            if (p != null)
            {
                m_limits = p.m_limits.Clone();
            }
        }

        protected override bool CheckValue(IRange value, out string message)
        {
            message = LimitMessage();
            return IsValueValid(value, true);
        }

        protected override IRange CloneValue(IRange value)
        {
            return value == null ? null : value.Clone();
        }

        protected override string FormatValue(IRange value)
        {
            int count;
            return value == null ? string.Empty : value.ValueString(false, out count);
        }

        protected override void WriteValueXml(XmlWriter writer, IRange value)
        {
            if (value != null)
            {
                value.WriteXml(writer);
            }
        }

        protected override IRange ReadValueXml(XmlReader reader)
        {
            IRange range = null;
            RangeXml.ReadChildren(reader, delegate(XmlReader r) { range = RangeXml.ReadRange(r); });
            return range;
        }

        /// <summary>
        /// Moves the range to the unit the units set chooses for its value type, converting its
        /// values; false when the unit stays as it is.
        /// </summary>
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            if (m_value == null || m_value.DataValueType == DataValueType.Unspecified)
            {
                return false;
            }
            DataUnit newUnit = units.GetUnits(m_value.DataValueType);
            if (newUnit == DataUnit.Unspecified || newUnit == m_value.DataUnit)
            {
                return false;
            }
            if (!m_value.IsEmpty())
            {
                converter.Convert(m_value.DataUnit, newUnit, m_value);
            }
            m_value.DataUnit = newUnit;
            return true;
        }

        /// <summary>Takes the display precision of the range's value type and unit from PrecisionLibrary.</summary>
        public bool UpdatePrecision()
        {
            if (m_value == null)
            {
                return false;
            }
            IPrecisionInfo info = PrecisionLibrary.GetPrecision(m_value.DataValueType, m_value.DataUnit);
            if (info == null)
            {
                return false;
            }
            m_value.PrecisionType = info.PrecisionType;
            m_value.PrecisionDigits = info.Digits;
            return true;
        }

        private static bool IsEmpty(IRange range)
        {
            return range == null || range.IsEmpty();
        }
    }

    /// <summary>
    /// A parameter holding a collection of ranges. Each range must lie in the Overall limits and
    /// span a width within the Width limits; an empty collection is valid.
    /// </summary>
    [Serializable]
    public class RangeCollectionParameter : ValueParameter<RangeCollection>, IRangeCollectionParameter
    {
        private RangeCollectionParameterLimit m_limits = new RangeCollectionParameterLimit();

        public RangeCollectionParameter()
        {
            m_conversionSupport = ConversionSupport.UnitsAndPrecision;
        }

        public RangeCollectionParameter(string displayName, RangeCollection defaultValue)
            : base(displayName, defaultValue)
        {
            m_conversionSupport = ConversionSupport.UnitsAndPrecision;
        }

        public RangeCollectionParameterLimit Limits
        {
            get { return m_limits; }
        }

        public void SetLimits(RangeCollectionParameterLimit limits)
        {
            m_limits = limits != null ? limits.Clone() : new RangeCollectionParameterLimit();
        }

        public bool IsValueValid(IRange value, bool checkOrder)
        {
            if (value == null || value.IsEmpty())
            {
                return true;
            }
            if (checkOrder && value.Start > value.End)
            {
                return false;
            }
            return LimitCheck.Within(value.Start, m_limits.Overall) && LimitCheck.Within(value.End, m_limits.Overall) &&
                   LimitCheck.Within(Math.Abs(value.End - value.Start), m_limits.Width);
        }

        public bool IsCollectionValid(RangeCollection value, bool checkOrder)
        {
            if (value != null)
            {
                foreach (IRange range in value)
                {
                    if (!IsValueValid(range, checkOrder))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>The ranges as text, at most maxValues numbers (0: all).</summary>
        public string ValueString(int maxValues, bool withUnits)
        {
            return m_value == null ? string.Empty : m_value.ValueString(maxValues, withUnits);
        }

        public override string ExtendedValueString
        {
            get { return m_value == null ? string.Empty : m_value.ExtendedValueString(0, false); }
        }

        public override string LimitString(bool withType)
        {
            return LimitCheck.Describe(m_limits.Overall.Minimum, m_limits.Overall.MinimumLimitType,
                                       m_limits.Overall.Maximum, m_limits.Overall.MaximumLimitType, withType);
        }

        public bool Equals(IRangeCollectionParameter other)
        {
            return Equals((IParameter)other);
        }

        public new IRangeCollectionParameter Clone()
        {
            return (IRangeCollectionParameter)MakeClone();
        }

        protected override IParameter MakeClone()
        {
            RangeCollectionParameter p = new RangeCollectionParameter();
            p.CopyFrom(this);
            return p;
        }

        public override void CopyFrom(IParameter source)
        {
            base.CopyFrom(source);
            RangeCollectionParameter p = source as RangeCollectionParameter;
            if (p != null)
            {
                m_limits = p.m_limits.Clone();
            }
        }

        protected override bool CheckValue(RangeCollection value, out string message)
        {
            message = LimitMessage();
            return IsCollectionValid(value, true);
        }

        protected override RangeCollection CloneValue(RangeCollection value)
        {
            return value == null ? null : value.Clone();
        }

        protected override string FormatValue(RangeCollection value)
        {
            return value == null ? string.Empty : value.ValueString(0, false);
        }

        /// <summary>
        /// The collection's own XML keeps only its unit, so its value type and precision go on the
        /// Value element as attributes.
        /// </summary>
        protected override void WriteValueXml(XmlWriter writer, RangeCollection value)
        {
            if (value != null)
            {
                writer.WriteAttributeString("dataValueType", value.DataValueType.ToString());
                writer.WriteAttributeString("precisionType", value.PrecisionType.ToString());
                writer.WriteAttributeString("precisionDigits", value.PrecisionDigits.ToString(CultureInfo.InvariantCulture));
                value.WriteXml(writer);
            }
        }

        protected override RangeCollection ReadValueXml(XmlReader reader)
        {
            string dvType = reader.GetAttribute("dataValueType");
            string precisionType = reader.GetAttribute("precisionType");
            string digits = reader.GetAttribute("precisionDigits");
            RangeCollection collection = null;
            RangeXml.ReadChildren(reader, delegate(XmlReader r)
            {
                DataUnit unit = DataUnit.Unspecified;
                List<IRange> ranges = new List<IRange>();
                RangeXml.ReadChildren(r, delegate(XmlReader item)
                {
                    if (item.LocalName == "DataUnit")
                    {
                        unit = RangeXml.ParseEnum<DataUnit>(item.ReadElementContentAsString());
                    }
                    else
                    {
                        IRange range = RangeXml.ReadRange(item);
                        if (range != null)
                        {
                            ranges.Add(range);
                        }
                    }
                });
                collection = new RangeCollection();
                collection.InitializeUnitsAndPrecision(unit,
                    dvType == null ? DataValueType.Unspecified : RangeXml.ParseEnum<DataValueType>(dvType),
                    precisionType == null ? DisplayPrecisionType.DP_FFormatPrecision : RangeXml.ParseEnum<DisplayPrecisionType>(precisionType),
                    digits == null ? 0 : long.Parse(digits, CultureInfo.InvariantCulture));
                foreach (IRange range in ranges)
                {
                    collection.Add(range);
                }
            });
            return collection;
        }

        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            return m_value != null && m_value.ConvertUnits(units, converter);
        }

        public bool UpdatePrecision()
        {
            return m_value != null && m_value.UpdatePrecision();
        }
    }

    /// <summary>Reads back the range XML that RangeBase.WriteXml and RangeCollection.WriteXml write.</summary>
    internal static class RangeXml
    {
        internal delegate void ChildReader(XmlReader reader);

        /// <summary>
        /// Calls readChild for each child element of the element the reader is on; readChild must
        /// consume the child. Leaves the reader after the element.
        /// </summary>
        internal static void ReadChildren(XmlReader reader, ChildReader readChild)
        {
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }
            int depth = reader.Depth;
            reader.Read();
            while (!reader.EOF && !(reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth))
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    readChild(reader);
                }
                else
                {
                    reader.Read();
                }
            }
            reader.Read();
        }

        /// <summary>The text of the simple child elements of the element the reader is on, by name.</summary>
        internal static Dictionary<string, string> ReadValues(XmlReader reader)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            ReadChildren(reader, delegate(XmlReader r) { values[r.LocalName] = r.ReadElementContentAsString(); });
            return values;
        }

        /// <summary>Reads the range element the reader is on; null for an unknown kind of range.</summary>
        internal static IRange ReadRange(XmlReader reader)
        {
            string kind = reader.LocalName;
            Dictionary<string, string> v = ReadValues(reader);
            RangeBase range;
            switch (kind)
            {
                case "MinMaxRange":
                    MinMaxRange minMax = new MinMaxRange();
                    if (v.ContainsKey("Min"))
                    {
                        minMax.Min = Number(v["Min"]);
                        minMax.Max = Number(v["Max"]);
                    }
                    range = minMax;
                    break;
                case "CenterWidthRange":
                    CenterWidthRange centerWidth = new CenterWidthRange();
                    if (v.ContainsKey("Center"))
                    {
                        centerWidth.Center = Number(v["Center"]);
                        centerWidth.Width = Number(v["Width"]);
                    }
                    range = centerWidth;
                    break;
                case "CenterWidthPpmRange":
                    CenterWidthPpmRange centerPpm = new CenterWidthPpmRange();
                    if (v.ContainsKey("Center"))
                    {
                        centerPpm.Center = Number(v["Center"]);
                        centerPpm.WidthPpm = Number(v["WidthPpm"]);
                    }
                    range = centerPpm;
                    break;
                case "AsymmetricRange":
                    AsymmetricRange asymmetric = new AsymmetricRange();
                    if (v.ContainsKey("Center"))
                    {
                        asymmetric.Center = Number(v["Center"]);
                        asymmetric.LowSpan = Number(v["LowSpan"]);
                        asymmetric.HighSpan = Number(v["HighSpan"]);
                    }
                    range = asymmetric;
                    break;
                default:
                    return null;
            }
            range.DataUnit = ParseEnum<DataUnit>(v["DataUnit"]);
            range.DataValueType = ParseEnum<DataValueType>(v["DataValueType"]);
            range.PrecisionType = ParseEnum<DisplayPrecisionType>(v["PrecisionType"]);
            range.PrecisionDigits = long.Parse(v["PrecisionDigits"], CultureInfo.InvariantCulture);
            return range;
        }

        internal static T ParseEnum<T>(string text)
        {
            return (T)Enum.Parse(typeof(T), text);
        }

        private static double Number(string text)
        {
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
