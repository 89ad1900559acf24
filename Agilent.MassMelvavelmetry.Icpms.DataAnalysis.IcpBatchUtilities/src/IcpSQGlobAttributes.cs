using System.Globalization;
using System.Xml;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Batch attributes for SQGlobal.xml file.
    /// </summary>
    public class IcpSQGlobAttributes
    {
        /// <summary>
        /// Sqglobal data version,that each time save file it will plus 1.
        /// </summary>
        public const string BatchAttrDataVersion = "DataVersion";
        /// <summary>
        /// Do a mark to data version.
        /// </summary>
        private int m_dataVersion=-1;

        /// <summary>
        /// Constructure of IcpSQGlobAttributes
        /// </summary>
        internal IcpSQGlobAttributes()
        {
            
        }

        /// <summary>
        /// Data version property. 
        /// </summary>
        public int DataVersion
        {
            get { return m_dataVersion; }
            set { m_dataVersion = value; }
        }

        /// <summary>
        /// Read Specified Xml attibutes.
        /// </summary>
        /// <param name="reader">The XmlReader object.</param>
        internal void ReadXml(XmlReader reader)
        {

            // Assumes the element has at least one attribute; the do-while reads the first before
            // testing for more.
            reader.MoveToFirstAttribute();
            do
            {
                switch (reader.Name)
                {
                    case BatchAttrDataVersion:
                        // Parsed with the invariant culture to match how WriteXml formats the
                        // value; other attributes are ignored.
                        this.m_dataVersion = int.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;
                                       
                   
                }
                

            } while (reader.MoveToNextAttribute());
        }

        /// <summary>
        /// Write specified attibutes .
        /// </summary>
        /// <param name="writer">The XmlReader object.</param>
        internal void WriteXml(XmlTextWriter writer)
        {
            // Writes one more than the loaded value, so a file loaded at version 3 is saved as 4.
            writer.WriteAttributeString(BatchAttrDataVersion, (DataVersion + 1).ToString(CultureInfo.InvariantCulture));

        }
    }
}
