using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// A chromatographic peak as an integrator reports it: its extent, apex and straight baseline
    /// (x in minutes), height and area above that baseline, and its signal to noise once
    /// calculated. The percentages are taken against the peak list that holds the peak.
    /// </summary>
    [Serializable]
    public class ChromPeak : IChromPeak
    {
        private static readonly ChromPeakAttributeDefinitions s_peakAttributeDefs = new ChromPeakAttributeDefinitions();

        internal IChromPeakList m_owner;
        internal int m_id = -1;
        internal bool m_visible = true;
        private double m_signalToNoise = double.NaN;
        private string m_baselineType = string.Empty;

        /// <summary>The attributes every chromatographic peak has.</summary>
        public static IResultAttributeDefinitions PeakAttributeDefs
        {
            get { return s_peakAttributeDefs; }
        }

        public IResultAttributeDefinitions ResultAttributeDefinitions
        {
            get { return s_peakAttributeDefs; }
        }

        public IUnitsAndPrecision UnitsAndPrecision(DataValueType dataValueType)
        {
            return (m_owner != null) ? m_owner.UnitsAndPrecision(dataValueType) : ChromUnits(dataValueType);
        }

        internal static IUnitsAndPrecision ChromUnits(DataValueType dataValueType)
        {
            return new UnitsAndPrecision(dataValueType, dataValueType == DataValueType.RetentionTime ? DataUnit.Minutes : DataUnit.Counts);
        }

        public DataValueType[] UnitChangeTypes
        {
            get { return new DataValueType[] { DataValueType.RetentionTime }; }
        }

        public IPeakList PeakList { get { return m_owner; } }
        public int ID { get { return m_id; } }
        public bool Visible { get { return m_visible; } }
        public bool Highlighted { get; set; }
        public bool IsSpecial { get; set; }
        public string Label { get; set; }

        /// <summary>The baseline under the apex.</summary>
        public double BaselineAtCenterX
        {
            get
            {
                return (EndX > StartX)
                    ? StartBaselineY + (EndBaselineY - StartBaselineY) * (CenterX - StartX) / (EndX - StartX)
                    : StartBaselineY;
            }
        }

        /// <summary>Supported attributes have values; the signal to noise once it is calculated.</summary>
        public bool HasValue(ResultAttribute attribute)
        {
            return s_peakAttributeDefs.IsSupported(attribute)
                && (attribute != ResultAttribute.SignalToNoise || !double.IsNaN(m_signalToNoise));
        }

        public int StartIndex { get; set; }
        public int EndIndex { get; set; }
        public bool ValidIndices { get; set; }
        public double CenterX { get; set; }
        public double Height { get; set; }
        public double MaxY { get; set; }

        /// <summary>The 1-based position of the peak among the shown peaks of its list; 0 when it has none.</summary>
        public int PeakNumber
        {
            get { return (m_owner == null) ? 0 : m_owner.IndexOf(this) + 1; }
        }

        public double WidthInMinutes { get { return Width; } }

        /// <summary>Moves the peak's x values from the old detector delay to the new one.</summary>
        public void AdjustPeakDelay(double oldDelay, double newDelay)
        {
            double shift = newDelay - oldDelay;
            CenterX += shift;
            StartX += shift;
            EndX += shift;
        }

        public double Area { get; set; }

        /// <summary>The area in percent of the largest area of the list.</summary>
        public double AreaPercent
        {
            get { return Percent(Area, m_owner == null ? 0.0 : m_owner.MaxArea); }
        }

        /// <summary>The area in percent of the area sum of the list.</summary>
        public double AreaSumPercent
        {
            get { return Percent(Area, m_owner == null ? 0.0 : m_owner.AreaSum); }
        }

        public double BasePeakMz { get; set; }

        /// <summary>
        /// How the baseline meets the peak at its start and at its end: B on the baseline, V at a
        /// valley shared with the neighbouring peak, T a tangent skim (e.g. "BV").
        /// </summary>
        public string BaselineType
        {
            get { return m_baselineType; }
            set { m_baselineType = value ?? string.Empty; }
        }

        public double EndBaselineY { get; set; }
        public double EndX { get; set; }
        public double EndY { get; set; }

        /// <summary>The height in percent of the highest peak of the list.</summary>
        public double HeightPercent
        {
            get { return Percent(Height, m_owner == null ? 0.0 : m_owner.MaxHeight); }
        }

        /// <summary>The height in percent of the normalization maximum of the list; the height percent without one.</summary>
        public double NormalizedHeightPct
        {
            get
            {
                INormalizationInfo info = (m_owner == null) ? null : m_owner.NormalizationInfo;
                return (info == null) ? HeightPercent : Percent(Height, info.YMax);
            }
        }

        public PeakFlags PeakType { get; set; }

        /// <summary>Signal over noise as SignalToNoise calculated it; NaN before.</summary>
        public double SignalToNoise
        {
            get { return m_signalToNoise; }
            set { m_signalToNoise = value; }
        }

        public double StartBaselineY { get; set; }
        public double StartX { get; set; }
        public double StartY { get; set; }
        public double Width { get; set; }

        private static double Percent(double value, double whole)
        {
            return (whole == 0.0) ? 0.0 : value / whole * 100.0;
        }

        /// <summary>A copy that belongs to no list.</summary>
        public IPeak Clone()
        {
            ChromPeak copy = (ChromPeak)MemberwiseClone();
            copy.m_owner = null;
            copy.m_id = -1;
            copy.m_visible = true;
            return copy;
        }

        object ICloneable.Clone() { return Clone(); }
    }

    /// <summary>The attributes of a chromatographic peak, with their display names from the enum's resources.</summary>
    [Serializable]
    internal class ChromPeakAttributeDefinitions : IResultAttributeDefinitions
    {
        private static readonly ResultAttribute[] s_supported =
        {
            ResultAttribute.PeakNumber, ResultAttribute.CenterX, ResultAttribute.StartX, ResultAttribute.EndX,
            ResultAttribute.Width, ResultAttribute.StartY, ResultAttribute.EndY, ResultAttribute.StartBaselineY,
            ResultAttribute.EndBaselineY, ResultAttribute.MaxY, ResultAttribute.Height, ResultAttribute.HeightPercent,
            ResultAttribute.Area, ResultAttribute.AreaPercent, ResultAttribute.AreaSumPercent,
            ResultAttribute.SignalToNoise, ResultAttribute.BaselineType, ResultAttribute.PeakType, ResultAttribute.BasePeakMz
        };

        public IResultAttributeDefinitions NextLevel { get { return null; } }

        public List<ResultAttribute> SupportedAttributes
        {
            get { return new List<ResultAttribute>(s_supported); }
        }

        public bool IsSupported(ResultAttribute attribute)
        {
            return Array.IndexOf(s_supported, attribute) >= 0;
        }

        public Type Type(ResultAttribute attribute)
        {
            switch (attribute)
            {
                case ResultAttribute.PeakNumber: return typeof(int);
                case ResultAttribute.BaselineType: return typeof(string);
                case ResultAttribute.PeakType: return typeof(PeakFlags);
                default: return typeof(double);
            }
        }

        public DataValueType DataValueType(ResultAttribute attribute)
        {
            switch (attribute)
            {
                case ResultAttribute.CenterX:
                case ResultAttribute.StartX:
                case ResultAttribute.EndX:
                case ResultAttribute.Width:
                    return DataAnalysis.DataValueType.RetentionTime;
                case ResultAttribute.StartY:
                case ResultAttribute.EndY:
                case ResultAttribute.StartBaselineY:
                case ResultAttribute.EndBaselineY:
                case ResultAttribute.MaxY:
                case ResultAttribute.Height:
                    return DataAnalysis.DataValueType.YAxis;
                case ResultAttribute.Area:
                    return DataAnalysis.DataValueType.Area;
                case ResultAttribute.BaselineType:
                case ResultAttribute.PeakType:
                    return DataAnalysis.DataValueType.String;
                default:
                    return DataAnalysis.DataValueType.Double;
            }
        }

        public string DisplayName(ResultAttribute attribute, StringCasing casing)
        {
            return BaseUtilities.GetEnumString(attribute, DataAnalysis.DataValueType.Unspecified, StringType.Normal, casing, true);
        }

        public string AbbreviatedName(ResultAttribute attribute)
        {
            return BaseUtilities.GetEnumString(attribute, DataAnalysis.DataValueType.Unspecified, StringType.Symbol, StringCasing.AsDefined, true);
        }

        public string Description(ResultAttribute attribute)
        {
            return DisplayName(attribute, StringCasing.AsDefined);
        }

        /// <summary>The supported attribute shown under the name; None when there is none.</summary>
        public ResultAttribute AttributeFromDisplayName(string name)
        {
            foreach (ResultAttribute attribute in s_supported)
            {
                if (DisplayName(attribute, StringCasing.AsDefined) == name)
                {
                    return attribute;
                }
            }
            return ResultAttribute.None;
        }

        public bool SuitableForObjectLabel(ResultAttribute attribute) { return IsSupported(attribute); }
        public bool SuitableForTable(ResultAttribute attribute) { return IsSupported(attribute); }

        public object Clone() { return this; }
    }
}
