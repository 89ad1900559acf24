using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Writes the report DataSet (ICPMSReportDataSet) as indented UTF-8 XML, report.results.xml.
    /// The report attributes that were set go on the root element, named through the map as the
    /// schema (ICPMSReport.results.xsd) declares them, in the same order.
    /// </summary>
    public class IcpReportDataSetWriter : XmlTextWriter
    {
        private readonly DataSetTransferMap m_map;
        private readonly IcpReportAttributes m_attributes = new IcpReportAttributes();
        private bool m_rootWritten;

        public IcpReportDataSetWriter(Stream stream, DataSetTransferMap map)
            : base(stream, Encoding.UTF8)
        {
            m_map = map;
            this.Formatting = Formatting.Indented;
        }

        public IcpReportAttributes IcpReportAttributes
        {
            get { return m_attributes; }
        }

        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            base.WriteStartElement(prefix, localName, ns);
            if (!m_rootWritten)
            {
                m_rootWritten = true;
                SortedDictionary<string, string> attributes = new SortedDictionary<string, string>(StringComparer.CurrentCulture);
                foreach (KeyValuePair<string, object> pair in m_attributes.SetValues)
                {
                    attributes[m_map.GetAttributeLocalizedName(pair.Key)] = ToText(pair.Value);
                }
                foreach (KeyValuePair<string, string> pair in attributes)
                {
                    WriteAttributeString(pair.Key, pair.Value);
                }
            }
        }

        private static string ToText(object value)
        {
            if (value is DateTime)
            {
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            }
            if (value is double)
            {
                return XmlConvert.ToString((double)value);
            }
            if (value is bool)
            {
                return XmlConvert.ToString((bool)value);
            }
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
