using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The result attributes a kind of peak carries. Names come from the display texts of
    /// ResultAttribute; every supported attribute may label a peak and fill a table column.
    /// </summary>
    internal class PeakAttributeDefinitions : IResultAttributeDefinitions
    {
        private readonly List<ResultAttribute> m_Supported;

        internal PeakAttributeDefinitions(params ResultAttribute[] supported)
        {
            m_Supported = new List<ResultAttribute>(supported);
        }

        public IResultAttributeDefinitions NextLevel
        {
            get { return null; }
        }

        public List<ResultAttribute> SupportedAttributes
        {
            get { return m_Supported; }
        }

        public bool IsSupported(ResultAttribute attribute)
        {
            return m_Supported.Contains(attribute);
        }

        public Type Type(ResultAttribute attribute)
        {
            switch (attribute)
            {
                case ResultAttribute.PeakNumber:
                case ResultAttribute.ChargeState:
                    return typeof(int);
                default:
                    return typeof(double);
            }
        }

        public DataValueType DataValueType(ResultAttribute attribute)
        {
            switch (attribute)
            {
                case ResultAttribute.RetentionTime:
                case ResultAttribute.StartX:
                case ResultAttribute.EndX:
                    return DataAnalysis.DataValueType.RetentionTime;
                case ResultAttribute.Mz:
                    return DataAnalysis.DataValueType.MassToCharge;
                case ResultAttribute.Mass:
                    return DataAnalysis.DataValueType.Mass;
                default:
                    return DataAnalysis.DataValueType.Unspecified;
            }
        }

        public string DisplayName(ResultAttribute attribute, StringCasing casing)
        {
            return BaseUtilities.GetEnumString(attribute, DataAnalysis.DataValueType.EnumeratedValue, StringType.Normal, casing, true);
        }

        public string AbbreviatedName(ResultAttribute attribute)
        {
            return BaseUtilities.GetEnumString(attribute, DataAnalysis.DataValueType.EnumeratedValue, StringType.Symbol, StringCasing.AsDefined, true);
        }

        public string Description(ResultAttribute attribute)
        {
            return DisplayName(attribute, StringCasing.AsDefined);
        }

        /// <summary>
        /// The supported attribute whose display name matches, ignoring case; None if there is none.
        /// </summary>
        public ResultAttribute AttributeFromDisplayName(string name)
        {
            foreach (ResultAttribute attribute in m_Supported)
            {
                if (string.Equals(DisplayName(attribute, StringCasing.AsDefined), name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return attribute;
                }
            }
            return ResultAttribute.None;
        }

        public bool SuitableForObjectLabel(ResultAttribute attribute)
        {
            return IsSupported(attribute);
        }

        public bool SuitableForTable(ResultAttribute attribute)
        {
            return IsSupported(attribute);
        }

        public object Clone()
        {
            return new PeakAttributeDefinitions(m_Supported.ToArray());
        }
    }

    /// <summary>
    /// Attributes of a peak in a mass spectrum.
    /// </summary>
    public static class MsPeak
    {
        private static readonly IResultAttributeDefinitions s_PeakAttributeDefs = new PeakAttributeDefinitions(
            ResultAttribute.None, ResultAttribute.Mz, ResultAttribute.Mass, ResultAttribute.Height, ResultAttribute.HeightPercent,
            ResultAttribute.Area, ResultAttribute.ChargeState, ResultAttribute.Resolution, ResultAttribute.SignalToNoise,
            ResultAttribute.IonSpecies, ResultAttribute.PeakNumber);

        public static IResultAttributeDefinitions PeakAttributeDefs
        {
            get { return s_PeakAttributeDefs; }
        }
    }
}
