using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>A display precision (format type and digits) as a parameter.</summary>
    [Serializable]
    public class PrecisionParameter : ValueParameter<IPrecisionInfo>, IPrecisionParameter
    {
        public PrecisionParameter()
        {
        }

        public bool Equals(IPrecisionParameter other)
        {
            return Equals((IParameter)other);
        }

        public new IPrecisionParameter Clone()
        {
            return (IPrecisionParameter)MakeClone();
        }

        protected override IParameter MakeClone()
        {
            PrecisionParameter p = new PrecisionParameter();
            p.CopyFrom(this);
            return p;
        }

        protected override bool CheckValue(IPrecisionInfo value, out string message)
        {
            message = string.Format(CultureInfo.CurrentCulture, "{0} must have 0 or more digits.", m_usageKey);
            return value == null || value.Digits >= 0;
        }

        protected override IPrecisionInfo CloneValue(IPrecisionInfo value)
        {
            return value == null ? null : value.Clone();
        }

        protected override string FormatValue(IPrecisionInfo value)
        {
            return value == null ? string.Empty : value.Digits.ToString(CultureInfo.CurrentCulture);
        }

        protected override void WriteValueXml(XmlWriter writer, IPrecisionInfo value)
        {
            if (value != null)
            {
                writer.WriteElementString("PrecisionType", value.PrecisionType.ToString());
                writer.WriteElementString("Digits", value.Digits.ToString(CultureInfo.InvariantCulture));
            }
        }

        protected override IPrecisionInfo ReadValueXml(XmlReader reader)
        {
            Dictionary<string, string> v = RangeXml.ReadValues(reader);
            if (!v.ContainsKey("Digits"))
            {
                return null;
            }
            return new PrecisionInfo(RangeXml.ParseEnum<DisplayPrecisionType>(v["PrecisionType"]),
                                     long.Parse(v["Digits"], CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// The digits of one display precision as a whole-number parameter (0 to 20), for the
    /// precisions the display settings edit by digits alone. As an IPrecisionParameter it gives
    /// its format type with the digits, so it stands in a PSetPrecision like any other precision.
    /// </summary>
    [Serializable]
    public class PrecisionDigitsParameter : LongParameter, IPrecisionParameter
    {
        private DisplayPrecisionType m_precisionType;

        public PrecisionDigitsParameter()
        {
        }

        public PrecisionDigitsParameter(string displayName, DisplayPrecisionType precisionType, long digits)
            : base(displayName, digits, ParameterSetValues.Between(0, 20))
        {
            m_precisionType = precisionType;
        }

        public DisplayPrecisionType PrecisionType
        {
            get { return m_precisionType; }
        }

        IPrecisionInfo IPrecisionParameter.Value
        {
            get { return new PrecisionInfo(m_precisionType, Value); }
            set
            {
                if (value != null)
                {
                    m_precisionType = value.PrecisionType;
                    Value = value.Digits;
                }
            }
        }

        IPrecisionInfo IPrecisionParameter.DefaultValue
        {
            get { return new PrecisionInfo(m_precisionType, DefaultValue); }
            set
            {
                if (value != null)
                {
                    DefaultValue = value.Digits;
                }
            }
        }

        public bool Equals(IPrecisionParameter other)
        {
            return Equals((IParameter)other);
        }

        /// <summary>Same digits (see LongParameter) and the same format type.</summary>
        public override bool Equals(IParameter other)
        {
            PrecisionDigitsParameter p = other as PrecisionDigitsParameter;
            return p != null && base.Equals(other) && p.m_precisionType == m_precisionType;
        }

        IPrecisionParameter IPrecisionParameter.Clone()
        {
            return (IPrecisionParameter)MakeClone();
        }

        protected override IParameter MakeClone()
        {
            PrecisionDigitsParameter p = new PrecisionDigitsParameter();
            p.CopyFrom(this);
            return p;
        }

        public override void CopyFrom(IParameter source)
        {
            base.CopyFrom(source);
            PrecisionDigitsParameter p = source as PrecisionDigitsParameter;
            if (p != null)
            {
                m_precisionType = p.m_precisionType;
            }
        }
    }

    /// <summary>
    /// Display precisions chosen per value type and unit. Each is a PrecisionParameter stored under
    /// Key(value type, unit); a pair with no parameter of its own takes the PrecisionLibrary's.
    /// </summary>
    [Serializable]
    public class PSetPrecision : ParameterSet, IPSetPrecision
    {
        private const string KeyPrefix = "Precision";

        // The x-axis precisions the display settings edit by digits: Key(value type, unit) of each.
        public const string KeyXChromScanNumberDigits = "Precision_2_2";
        public const string KeyXChromMinutesDigits = "Precision_2_3";
        public const string KeyXChromSecondsDigits = "Precision_2_4";
        public const string KeyXMsMzDigits = "Precision_5_10";
        private const string KeyXMsMassDigits = "Precision_6_9";

        /// <summary>
        /// The x-axis digits of chromatograms (retention time in scan numbers, minutes, seconds)
        /// and spectra (m/z, mass), starting from the PrecisionLibrary's precisions; every other
        /// pair takes the library's until one is set.
        /// </summary>
        public PSetPrecision()
        {
            AddDigits(KeyXChromScanNumberDigits, "Scan number digits", 0);
            AddDigits(KeyXChromMinutesDigits, "Retention time digits (min)", 2);
            AddDigits(KeyXChromSecondsDigits, "Retention time digits (s)", 1);
            AddDigits(KeyXMsMzDigits, "m/z digits", 4);
            AddDigits(KeyXMsMassDigits, "Mass digits", 4);
        }

        public PSetPrecision(PSetPrecision source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        /// <summary>The usage key of the precision for a value type and unit, e.g. "Precision_5_10".</summary>
        public static string Key(DataValueType dvType, DataUnit units)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}", KeyPrefix, (int)dvType, (int)units);
        }

        public void ParseKey(string key, out DataValueType dvType, out DataUnit units)
        {
            if (!TryParseKey(key, out dvType, out units))
            {
                throw new ArgumentException("Not a precision key: " + key, "key");
            }
        }

        public IPrecisionInfo GetPrecisionInfo(DataValueType dvType, DataUnit units)
        {
            IPrecisionParameter p = GetParameter(Key(dvType, units)) as IPrecisionParameter;
            IPrecisionInfo info = (p != null && p.Value != null) ? p.Value : PrecisionLibrary.GetPrecision(dvType, units);
            return info == null ? null : info.Clone();
        }

        public void SetPrecisionInfo(DataValueType dvType, DataUnit units, IPrecisionInfo info)
        {
            string key = Key(dvType, units);
            IPrecisionParameter p = GetParameter(key) as IPrecisionParameter;
            if (p == null)
            {
                p = new PrecisionParameter();
                p.UsageKey = key;
                AddParameter(key, p);
            }
            p.Value = info == null ? null : info.Clone();
        }

        public long XChromScanNumbersPrecisionDigits
        {
            get { return this.Get<long>(KeyXChromScanNumberDigits); }
            set { this.Set(KeyXChromScanNumberDigits, value); }
        }

        public DisplayPrecisionType XChromScanNumbersPrecisionType
        {
            get { return ((PrecisionDigitsParameter)GetParameter(KeyXChromScanNumberDigits)).PrecisionType; }
        }

        public long XChromMinutesPrecisionDigits
        {
            get { return this.Get<long>(KeyXChromMinutesDigits); }
            set { this.Set(KeyXChromMinutesDigits, value); }
        }

        public DisplayPrecisionType XChromMinutesPrecisionType
        {
            get { return ((PrecisionDigitsParameter)GetParameter(KeyXChromMinutesDigits)).PrecisionType; }
        }

        public long XChromSecondsPrecisionDigits
        {
            get { return this.Get<long>(KeyXChromSecondsDigits); }
            set { this.Set(KeyXChromSecondsDigits, value); }
        }

        public DisplayPrecisionType XChromSecondsPrecisionType
        {
            get { return ((PrecisionDigitsParameter)GetParameter(KeyXChromSecondsDigits)).PrecisionType; }
        }

        public long XMsMzPrecisionDigits
        {
            get { return this.Get<long>(KeyXMsMzDigits); }
            set { this.Set(KeyXMsMzDigits, value); }
        }

        public long XMsMassPrecisionDigits
        {
            get { return this.Get<long>(KeyXMsMassDigits); }
            set { this.Set(KeyXMsMassDigits, value); }
        }

        /// <summary>A digits parameter under key, starting from the library's precision for its pair (else fallbackDigits).</summary>
        private void AddDigits(string key, string displayName, long fallbackDigits)
        {
            DataValueType dvType;
            DataUnit units;
            ParseKey(key, out dvType, out units);
            IPrecisionInfo info = PrecisionLibrary.GetPrecision(dvType, units);
            SetParameter(key, info == null
                ? new PrecisionDigitsParameter(displayName, DisplayPrecisionType.DP_FFormatPrecision, fallbackDigits)
                : new PrecisionDigitsParameter(displayName, info.PrecisionType, info.Digits));
        }

        public new IPSetPrecision Clone()
        {
            return new PSetPrecision(this);
        }

        protected override IParameter MakeClone()
        {
            return new PSetPrecision(this);
        }

        /// <summary>Precisions read from XML are added under their keys.</summary>
        protected override IParameter NewParameterForID(string internalID)
        {
            DataValueType dvType;
            DataUnit units;
            return TryParseKey(internalID, out dvType, out units) ? new PrecisionParameter() : null;
        }

        private static bool TryParseKey(string key, out DataValueType dvType, out DataUnit units)
        {
            dvType = DataValueType.Unspecified;
            units = DataUnit.Unspecified;
            string[] parts = key == null ? new string[0] : key.Split('_');
            int type, unit;
            if (parts.Length != 3 || parts[0] != KeyPrefix ||
                !int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out type) ||
                !int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out unit))
            {
                return false;
            }
            dvType = (DataValueType)type;
            units = (DataUnit)unit;
            return true;
        }
    }
}
