using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Shared part of the parameters that hold one value with a default: change events, reset to
    /// the default, copy, compare, validation and the XML of the value. The XML holds a Value and a
    /// DefaultValue element after the base class's DisplayName; the limits are written for readers
    /// but come from the owning parameter set when read back.
    /// </summary>
    [Serializable]
    public abstract class ValueParameter<T> : Parameter
    {
        protected T m_value;
        protected T m_defaultValue;

        protected ValueParameter()
        {
        }

        protected ValueParameter(string displayName, T defaultValue)
        {
            m_displayName = displayName;
            m_defaultValue = defaultValue;
            m_value = CloneValue(defaultValue);
        }

        /// <summary>
        /// The value. Setting a different value raises ValueChangedEvent; the limits are checked by
        /// Validate, not here.
        /// </summary>
        public T Value
        {
            get { return m_value; }
            set
            {
                bool changed = !ValuesEqual(m_value, value);
                m_value = value;
                if (changed)
                {
                    RaiseValueChangeEvent();
                }
            }
        }

        public T DefaultValue
        {
            get { return m_defaultValue; }
            set { m_defaultValue = value; }
        }

        protected override object ValueObject
        {
            get { return m_value; }
        }

        protected override object DefaultValueObject
        {
            get { return m_defaultValue; }
        }

        public override string ValueString
        {
            get { return FormatValue(m_value); }
        }

        public override string DefaultValueString
        {
            get { return FormatValue(m_defaultValue); }
        }

        public override void SetToDefault()
        {
            Value = CloneValue(m_defaultValue);
        }

        /// <summary>
        /// Checks the value against the limits, sets IsValid (raising ValidationSetEvent) and the
        /// validation message, which is empty when the value is valid.
        /// </summary>
        public override bool Validate()
        {
            string message;
            bool ok = CheckValue(m_value, out message);
            ValidationMessage = ok ? string.Empty : message;
            IsValid = ok;
            return ok;
        }

        /// <summary>Same descriptive fields (see the base class) and the same value.</summary>
        public override bool Equals(IParameter other)
        {
            ValueParameter<T> p = other as ValueParameter<T>;
            return p != null && base.Equals(other) && ValuesEqual(m_value, p.m_value);
        }

        public override void CopyFrom(IParameter source)
        {
            base.CopyFrom(source);
            ValueParameter<T> p = source as ValueParameter<T>;
            if (p != null)
            {
                m_value = CloneValue(p.m_value);
                m_defaultValue = CloneValue(p.m_defaultValue);
            }
        }

        protected virtual bool CheckValue(T value, out string message)
        {
            message = string.Empty;
            return true;
        }

        /// <summary>The message for a value outside the limits.</summary>
        protected string LimitMessage()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0} must be {1}.",
                string.IsNullOrEmpty(m_displayName) ? m_usageKey : m_displayName, LimitString(true));
        }

        protected virtual string FormatValue(T value)
        {
            return string.Format(CultureInfo.CurrentCulture, m_recommendedFormat ?? "{0}", value);
        }

        protected virtual bool ValuesEqual(T a, T b)
        {
            return EqualityComparer<T>.Default.Equals(a, b);
        }

        /// <summary>A copy of a value that the copy's owner may change (reference values are cloned).</summary>
        protected virtual T CloneValue(T value)
        {
            return value;
        }

        protected override void WriteSubClassXml(XmlWriter writer)
        {
            writer.WriteStartElement("Value");
            WriteValueXml(writer, m_value);
            writer.WriteEndElement();
            writer.WriteStartElement("DefaultValue");
            WriteValueXml(writer, m_defaultValue);
            writer.WriteEndElement();
            WriteLimitsXml(writer);
        }

        /// <summary>Reads Value and DefaultValue; the reader is on the Parameter element.</summary>
        protected override void ReadSubClassXml(XmlReader reader)
        {
            if (reader.IsEmptyElement)
            {
                return;
            }
            int depth = reader.Depth;
            reader.Read();
            while (!reader.EOF && !(reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth))
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Read();
                }
                else if (reader.LocalName == "Value")
                {
                    m_value = ReadValueXml(reader);
                }
                else if (reader.LocalName == "DefaultValue")
                {
                    m_defaultValue = ReadValueXml(reader);
                }
                else
                {
                    reader.Skip();
                }
            }
        }

        protected virtual void WriteLimitsXml(XmlWriter writer)
        {
        }

        /// <summary>Writes the content of the Value or DefaultValue element.</summary>
        protected virtual void WriteValueXml(XmlWriter writer, T value)
        {
            writer.WriteString(ValueToText(value));
        }

        /// <summary>Reads the Value or DefaultValue element the reader is on, leaving the reader after it.</summary>
        protected virtual T ReadValueXml(XmlReader reader)
        {
            return TextToValue(reader.ReadElementContentAsString());
        }

        protected virtual string ValueToText(T value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        protected virtual T TextToValue(string text)
        {
            return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Limit checks and limit text shared by the numeric parameters.</summary>
    internal static class LimitCheck
    {
        internal static bool Within<T>(T value, T minimum, LimitType minimumType, T maximum, LimitType maximumType)
            where T : IComparable<T>
        {
            if (minimumType != LimitType.NoLimit)
            {
                int c = value.CompareTo(minimum);
                if (c < 0 || (c == 0 && minimumType == LimitType.Exclusive))
                {
                    return false;
                }
            }
            if (maximumType != LimitType.NoLimit)
            {
                int c = value.CompareTo(maximum);
                if (c > 0 || (c == 0 && maximumType == LimitType.Exclusive))
                {
                    return false;
                }
            }
            return true;
        }

        internal static bool Within(double value, DoubleParameterLimit limit)
        {
            if (double.IsNaN(value))
            {
                return limit.MinimumLimitType == LimitType.NoLimit && limit.MaximumLimitType == LimitType.NoLimit;
            }
            return Within(value, limit.Minimum, limit.MinimumLimitType, limit.Maximum, limit.MaximumLimitType);
        }

        /// <summary>
        /// With the limit type, e.g. "&gt;= 0 and &lt;= 100"; without it, e.g. "0 - 100". An empty
        /// string when there are no limits.
        /// </summary>
        internal static string Describe(object minimum, LimitType minimumType, object maximum, LimitType maximumType, bool withType)
        {
            CultureInfo ci = CultureInfo.CurrentCulture;
            string low = minimumType == LimitType.NoLimit ? null :
                (withType ? (minimumType == LimitType.Inclusive ? ">= " : "> ") : string.Empty) + Convert.ToString(minimum, ci);
            string high = maximumType == LimitType.NoLimit ? null :
                (withType ? (maximumType == LimitType.Inclusive ? "<= " : "< ") : string.Empty) + Convert.ToString(maximum, ci);
            if (low != null && high != null)
            {
                return low + (withType ? " and " : " - ") + high;
            }
            if (withType)
            {
                return low ?? high ?? string.Empty;
            }
            return low != null ? low + " -" : (high != null ? "- " + high : string.Empty);
        }
    }

    /// <summary>A true/false parameter.</summary>
    [Serializable]
    public class BoolParameter : ValueParameter<bool>, IBoolParameter
    {
        public BoolParameter()
        {
        }

        public BoolParameter(string displayName, bool defaultValue)
            : base(displayName, defaultValue)
        {
        }

        public bool Equals(IBoolParameter other)
        {
            return Equals((IParameter)other);
        }

        public new IBoolParameter Clone()
        {
            return (IBoolParameter)MakeClone();
        }

        protected override IParameter MakeClone()
        {
            BoolParameter p = new BoolParameter();
            p.CopyFrom(this);
            return p;
        }

        protected override string ValueToText(bool value)
        {
            return XmlConvert.ToString(value);
        }

        protected override bool TextToValue(string text)
        {
            return XmlConvert.ToBoolean(text);
        }
    }

    /// <summary>A text parameter.</summary>
    [Serializable]
    public class StringParameter : ValueParameter<string>, IStringParameter
    {
        public StringParameter()
        {
        }

        public StringParameter(string displayName, string defaultValue)
            : base(displayName, defaultValue)
        {
        }

        public bool Equals(IStringParameter other)
        {
            return Equals((IParameter)other);
        }

        public new IStringParameter Clone()
        {
            return (IStringParameter)MakeClone();
        }

        protected override IParameter MakeClone()
        {
            StringParameter p = new StringParameter();
            p.CopyFrom(this);
            return p;
        }

        protected override string ValueToText(string value)
        {
            return value ?? string.Empty;
        }

        protected override string TextToValue(string text)
        {
            return text;
        }
    }

    /// <summary>A whole-number parameter with limits.</summary>
    [Serializable]
    public class LongParameter : ValueParameter<long>, ILongParameter
    {
        private LongParameterLimit m_limits = new LongParameterLimit();

        public LongParameter()
        {
        }

        public LongParameter(string displayName, long defaultValue, LongParameterLimit limits)
            : base(displayName, defaultValue)
        {
            SetLimits(limits);
        }

        public LongParameterLimit Limits
        {
            get { return m_limits; }
        }

        public void SetLimits(LongParameterLimit limits)
        {
            m_limits = limits != null ? limits.Clone() : new LongParameterLimit();
            MinimumLimitType = m_limits.MinimumLimitType;
            MaximumLimitType = m_limits.MaximumLimitType;
        }

        public bool IsValueValid(long value)
        {
            return LimitCheck.Within(value, m_limits.Minimum, m_limits.MinimumLimitType, m_limits.Maximum, m_limits.MaximumLimitType);
        }

        public override string LimitString(bool withType)
        {
            return LimitCheck.Describe(m_limits.Minimum, m_limits.MinimumLimitType, m_limits.Maximum, m_limits.MaximumLimitType, withType);
        }

        public bool Equals(ILongParameter other)
        {
            return Equals((IParameter)other);
        }

        public new ILongParameter Clone()
        {
            return (ILongParameter)MakeClone();
        }

        protected override IParameter MakeClone()
        {
            LongParameter p = new LongParameter();
            p.CopyFrom(this);
            return p;
        }

        public override void CopyFrom(IParameter source)
        {
            base.CopyFrom(source);
            LongParameter p = source as LongParameter;
            if (p != null)
            {
                m_limits = p.m_limits.Clone();
            }
        }

        protected override bool CheckValue(long value, out string message)
        {
            message = LimitMessage();
            return IsValueValid(value);
        }

        protected override void WriteLimitsXml(XmlWriter writer)
        {
            m_limits.WriteXml(null, writer);
        }

        /// <summary>A plain number has no unit of its own to convert.</summary>
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            return false;
        }

        public bool UpdatePrecision()
        {
            return false;
        }
    }

    /// <summary>A floating-point parameter with limits.</summary>
    [Serializable]
    public class DoubleParameter : ValueParameter<double>, IDoubleParameter
    {
        private DoubleParameterLimit m_limits = new DoubleParameterLimit();

        public DoubleParameter()
        {
        }

        public DoubleParameter(string displayName, double defaultValue, DoubleParameterLimit limits)
            : base(displayName, defaultValue)
        {
            SetLimits(limits);
        }

        public DoubleParameterLimit Limits
        {
            get { return m_limits; }
        }

        public void SetLimits(DoubleParameterLimit limits)
        {
            m_limits = limits != null ? limits.Clone() : new DoubleParameterLimit();
            MinimumLimitType = m_limits.MinimumLimitType;
            MaximumLimitType = m_limits.MaximumLimitType;
        }

        public bool IsValueValid(double value)
        {
            return LimitCheck.Within(value, m_limits);
        }

        public override string LimitString(bool withType)
        {
            return LimitCheck.Describe(m_limits.Minimum, m_limits.MinimumLimitType, m_limits.Maximum, m_limits.MaximumLimitType, withType);
        }

        public bool Equals(IDoubleParameter other)
        {
            return Equals((IParameter)other);
        }

        public new IDoubleParameter Clone()
        {
            return (IDoubleParameter)MakeClone();
        }

        protected override IParameter MakeClone()
        {
            DoubleParameter p = new DoubleParameter();
            p.CopyFrom(this);
            return p;
        }

        public override void CopyFrom(IParameter source)
        {
            base.CopyFrom(source);
            DoubleParameter p = source as DoubleParameter;
            if (p != null)
            {
                m_limits = p.m_limits.Clone();
            }
        }

        protected override bool CheckValue(double value, out string message)
        {
            message = LimitMessage();
            return IsValueValid(value);
        }

        protected override void WriteLimitsXml(XmlWriter writer)
        {
            m_limits.WriteXml(null, writer);
        }

        protected override string ValueToText(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        protected override double TextToValue(string text)
        {
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>A plain number has no unit of its own to convert.</summary>
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            return false;
        }

        public bool UpdatePrecision()
        {
            return false;
        }
    }

    /// <summary>
    /// A parameter holding one member of an enum. For a [Flags] enum any combination of its
    /// defined bits is a valid value.
    /// </summary>
    [Serializable]
    public class EnumParameter<T> : ValueParameter<T>, IEnumParameter<T> where T : struct
    {
        // The members the value is restricted to, in the order offered; null when any member is allowed.
        private T[] m_valueChoices;

        public EnumParameter()
        {
        }

        public EnumParameter(string displayName, T defaultValue)
            : base(displayName, defaultValue)
        {
        }

        /// <summary>A parameter whose value must be one of valueChoices, offered in that order.</summary>
        public EnumParameter(string displayName, T defaultValue, T[] valueChoices)
            : base(displayName, defaultValue)
        {
            m_valueChoices = valueChoices == null ? null : (T[])valueChoices.Clone();
        }

        /// <summary>True when the value must be one of ValueChoices.</summary>
        public bool RestrictValueToChoices
        {
            get { return m_valueChoices != null; }
        }

        /// <summary>The values offered, in order: the restricted choices, else every value of the enum (an
        /// alias adds no second entry).</summary>
        public T[] ValueChoices
        {
            get { return m_valueChoices != null ? (T[])m_valueChoices.Clone() : ((T[])Enum.GetValues(typeof(T))).Distinct().ToArray(); }
        }

        public Type EnumType
        {
            get { return typeof(T); }
        }

        public bool IsValueValid(object value)
        {
            if (!(value is T))
            {
                return false;
            }
            if (m_valueChoices != null)
            {
                return Array.IndexOf(m_valueChoices, (T)value) >= 0;
            }
            if (Enum.IsDefined(typeof(T), value))
            {
                return true;
            }
            if (!typeof(T).IsDefined(typeof(FlagsAttribute), false))
            {
                return false;
            }
            long allBits = 0;
            foreach (object member in Enum.GetValues(typeof(T)))
            {
                allBits |= Convert.ToInt64(member, CultureInfo.InvariantCulture);
            }
            return (Convert.ToInt64(value, CultureInfo.InvariantCulture) & ~allBits) == 0;
        }

        /// <summary>The display text of the value (ValueString gives its name).</summary>
        public string LocalizedValueString
        {
            get { return BaseUtilities.GetEnumString((Enum)(object)m_value, true); }
        }

        public bool Equals(IEnumParameter<T> other)
        {
            return Equals((IParameter)other);
        }

        public new IEnumParameter<T> Clone()
        {
            return (IEnumParameter<T>)MakeClone();
        }

        protected override IParameter MakeClone()
        {
            EnumParameter<T> p = new EnumParameter<T>();
            p.CopyFrom(this);
            return p;
        }

        public override void CopyFrom(IParameter source)
        {
            base.CopyFrom(source);
            EnumParameter<T> p = source as EnumParameter<T>;
            if (p != null)
            {
                m_valueChoices = p.m_valueChoices == null ? null : (T[])p.m_valueChoices.Clone();
            }
        }

        protected override bool CheckValue(T value, out string message)
        {
            message = string.Format(CultureInfo.CurrentCulture, "{0} has no valid value.",
                string.IsNullOrEmpty(m_displayName) ? m_usageKey : m_displayName);
            return IsValueValid(value);
        }

        protected override string FormatValue(T value)
        {
            return value.ToString();
        }

        protected override string ValueToText(T value)
        {
            return value.ToString();
        }

        protected override T TextToValue(string text)
        {
            return (T)Enum.Parse(typeof(T), text);
        }
    }
}
