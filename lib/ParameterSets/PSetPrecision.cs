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
    /// Display precisions chosen per value type and unit. Each is a PrecisionParameter stored under
    /// Key(value type, unit); a pair with no parameter of its own takes the PrecisionLibrary's.
    /// </summary>
    [Serializable]
    public class PSetPrecision : ParameterSet, IPSetPrecision
    {
        private const string KeyPrefix = "Precision";

        public PSetPrecision()
        {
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
            PrecisionParameter p = GetParameter(key) as PrecisionParameter;
            if (p == null)
            {
                p = new PrecisionParameter();
                p.UsageKey = key;
                AddParameter(key, p);
            }
            p.Value = info == null ? null : info.Clone();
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
