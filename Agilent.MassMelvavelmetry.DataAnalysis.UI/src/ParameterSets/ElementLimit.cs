using System;
using System.Globalization;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The smallest and largest number of atoms of one element a generated formula may hold. A new
    /// limit allows 0 to 10 atoms.
    /// </summary>
    [Serializable]
    public class ElementLimit : IElementLimit
    {
        private string m_element = string.Empty;
        private long m_minimumNumber;
        private long m_maximumNumber = 10;

        public ElementLimit()
        {
        }

        public ElementLimit(string element, long minimumNumber, long maximumNumber)
        {
            m_element = element;
            m_minimumNumber = minimumNumber;
            m_maximumNumber = maximumNumber;
        }

        public string Element
        {
            get { return m_element; }
            set { m_element = value; }
        }

        public long MinimumNumber
        {
            get { return m_minimumNumber; }
            set { m_minimumNumber = value; }
        }

        public long MaximumNumber
        {
            get { return m_maximumNumber; }
            set { m_maximumNumber = value; }
        }

        /// <summary>An element is named and 0 &lt;= minimum &lt;= maximum.</summary>
        public bool IsValid()
        {
            return !string.IsNullOrEmpty(m_element) && m_element.Trim().Length > 0
                && m_minimumNumber >= 0 && m_minimumNumber <= m_maximumNumber;
        }

        public IElementLimit Clone()
        {
            return new ElementLimit(m_element, m_minimumNumber, m_maximumNumber);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public bool Equals(IElementLimit other)
        {
            return other != null && other.Element == m_element
                && other.MinimumNumber == m_minimumNumber && other.MaximumNumber == m_maximumNumber;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0} {1}-{2}", m_element, m_minimumNumber, m_maximumNumber);
        }
    }

    /// <summary>The element limits of formula generation as a parameter.</summary>
    [Serializable]
    public class ElementLimitListParameter : CoreListParameter<IElementLimit>
    {
        public ElementLimitListParameter()
        {
        }

        public ElementLimitListParameter(string displayName, ICoreList<IElementLimit> defaultValue)
            : base(displayName, defaultValue)
        {
        }

        protected override IParameter MakeClone()
        {
            ElementLimitListParameter p = new ElementLimitListParameter();
            p.CopyFrom(this);
            return p;
        }

        protected override IElementLimit CloneItem(IElementLimit item)
        {
            return item.Clone();
        }

        protected override bool ItemsEqual(IElementLimit a, IElementLimit b)
        {
            return a.Equals(b);
        }

        protected override bool IsItemValid(IElementLimit item)
        {
            return item.IsValid();
        }

        protected override void WriteItemAttributes(XmlWriter writer, IElementLimit item)
        {
            writer.WriteAttributeString("Element", item.Element);
            writer.WriteAttributeString("Minimum", XmlConvert.ToString(item.MinimumNumber));
            writer.WriteAttributeString("Maximum", XmlConvert.ToString(item.MaximumNumber));
        }

        protected override IElementLimit ReadItemAttributes(XmlReader reader)
        {
            return new ElementLimit(reader.GetAttribute("Element"),
                XmlConvert.ToInt64(reader.GetAttribute("Minimum")), XmlConvert.ToInt64(reader.GetAttribute("Maximum")));
        }
    }
}
