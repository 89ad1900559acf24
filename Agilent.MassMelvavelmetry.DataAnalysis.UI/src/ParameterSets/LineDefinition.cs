using System;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>How a plot line is drawn: its colour, weight and pattern.</summary>
    [Serializable]
    public class LineDefinition : ILineDefinition
    {
        private Color m_color = Color.Black;
        private double m_weight;
        private LinePattern m_pattern = LinePattern.Solid;

        /// <summary>A thin solid black line.</summary>
        public LineDefinition()
        {
        }

        public LineDefinition(Color color, double weight, LinePattern pattern)
        {
            m_color = color;
            m_weight = weight;
            m_pattern = pattern;
        }

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        public double Weight
        {
            get { return m_weight; }
            set { m_weight = value; }
        }

        public LinePattern Pattern
        {
            get { return m_pattern; }
            set { m_pattern = value; }
        }

        public ILineDefinition Clone()
        {
            return new LineDefinition(m_color, m_weight, m_pattern);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>Same colour (by ARGB value), weight and pattern.</summary>
        public bool Equals(ILineDefinition other)
        {
            return other != null && other.Color.ToArgb() == m_color.ToArgb()
                && other.Weight == m_weight && other.Pattern == m_pattern;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0} {1} {2}", m_color.Name, m_weight, m_pattern);
        }
    }

    /// <summary>
    /// One line definition as a parameter. The definition it gives out is its own, so changes made
    /// to it change the parameter; copies get their own definition.
    /// </summary>
    [Serializable]
    public class LineDefinitionParameter : ValueParameter<ILineDefinition>
    {
        public LineDefinitionParameter()
        {
        }

        public LineDefinitionParameter(string displayName, ILineDefinition defaultValue)
            : base(displayName, defaultValue)
        {
        }

        protected override IParameter MakeClone()
        {
            LineDefinitionParameter p = new LineDefinitionParameter();
            p.CopyFrom(this);
            return p;
        }

        protected override ILineDefinition CloneValue(ILineDefinition value)
        {
            return value == null ? null : value.Clone();
        }

        protected override bool ValuesEqual(ILineDefinition a, ILineDefinition b)
        {
            return a == null ? b == null : a.Equals(b);
        }

        /// <summary>A definition is valid when it has a weight of 0 or more.</summary>
        protected override bool CheckValue(ILineDefinition value, out string message)
        {
            message = string.Format(CultureInfo.CurrentCulture, "{0} must have a line weight of 0 or more.",
                string.IsNullOrEmpty(m_displayName) ? m_usageKey : m_displayName);
            return value != null && value.Weight >= 0.0;
        }

        protected override void WriteValueXml(XmlWriter writer, ILineDefinition value)
        {
            if (value != null)
            {
                writer.WriteAttributeString("Color", XmlConvert.ToString(value.Color.ToArgb()));
                writer.WriteAttributeString("Weight", XmlConvert.ToString(value.Weight));
                writer.WriteAttributeString("Pattern", value.Pattern.ToString());
            }
        }

        protected override ILineDefinition ReadValueXml(XmlReader reader)
        {
            string color = reader.GetAttribute("Color");
            ILineDefinition value = color == null ? null : new LineDefinition(Color.FromArgb(XmlConvert.ToInt32(color)),
                XmlConvert.ToDouble(reader.GetAttribute("Weight")),
                (LinePattern)Enum.Parse(typeof(LinePattern), reader.GetAttribute("Pattern")));
            reader.Skip();
            return value;
        }
    }

    /// <summary>A colour as a parameter, kept in XML by its ARGB value.</summary>
    [Serializable]
    public class ColorParameter : ValueParameter<Color>
    {
        public ColorParameter()
        {
        }

        public ColorParameter(string displayName, Color defaultValue)
            : base(displayName, defaultValue)
        {
        }

        protected override IParameter MakeClone()
        {
            ColorParameter p = new ColorParameter();
            p.CopyFrom(this);
            return p;
        }

        protected override bool ValuesEqual(Color a, Color b)
        {
            return a.ToArgb() == b.ToArgb();
        }

        protected override string FormatValue(Color value)
        {
            return value.Name;
        }

        protected override string ValueToText(Color value)
        {
            return XmlConvert.ToString(value.ToArgb());
        }

        protected override Color TextToValue(string text)
        {
            return Color.FromArgb(XmlConvert.ToInt32(text));
        }
    }
}
