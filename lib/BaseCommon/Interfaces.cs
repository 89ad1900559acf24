using System;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>A value's type, unit and display precision.</summary>
    public interface IUnitsAndPrecision
    {
        DataUnit DataUnit { get; set; }
        DataValueType DataValueType { get; set; }
        DisplayPrecisionType PrecisionType { get; set; }
        long PrecisionDigits { get; set; }
        void CopyFrom(IUnitsAndPrecision source);
        bool Equals(IUnitsAndPrecision other);
    }

    /// <summary>An object that records whether it changed since it was last made consistent.</summary>
    public interface IConsistency
    {
        bool HasChanged { get; }
        bool CheckingSuspended { get; set; }
        void MakeConsistent();
    }

    /// <summary>A range of values with unit and precision, shown as text in that precision.</summary>
    public interface IRange : IUnitsAndPrecision, IConsistency, ICloneable
    {
        /// <summary>Lower bound.</summary>
        double Start { get; }
        /// <summary>Upper bound.</summary>
        double End { get; }
        bool IsEmpty();
        void SetEmpty();
        new IRange Clone();
        bool Equals(IRange other);
        /// <summary>The range as text in its precision; numValues receives how many numbers it shows.</summary>
        string ValueString(bool withUnits, out int numValues);
        /// <summary>As <see cref="ValueString"/>, with up to three more digits where the value has them.</summary>
        string ExtendedValueString(bool withUnits, out int numValues);
        void WriteXml(XmlWriter writer);
    }

    /// <summary>A range given by its two ends.</summary>
    public interface IMinMaxRange : IRange
    {
        double Min { get; set; }
        double Max { get; set; }
    }

    /// <summary>A range given by its center and full width.</summary>
    public interface ICenterWidthRange : IRange
    {
        double Center { get; set; }
        double Width { get; set; }
    }

    /// <summary>A range given by its center and full width in parts per million of the center.</summary>
    public interface ICenterWidthPpmRange : IRange
    {
        double Center { get; set; }
        double WidthPpm { get; set; }
    }

    /// <summary>A range given by its center and the spans below and above it.</summary>
    public interface IAsymmetricRange : IRange
    {
        double Center { get; set; }
        double LowSpan { get; set; }
        double HighSpan { get; set; }
    }

    /// <summary>Lets a long operation be cancelled from another thread.</summary>
    [Serializable]
    public class CancelIndicator
    {
        private volatile bool m_cancel;

        public bool Cancel
        {
            get { return m_cancel; }
            set { m_cancel = value; }
        }
    }
}
