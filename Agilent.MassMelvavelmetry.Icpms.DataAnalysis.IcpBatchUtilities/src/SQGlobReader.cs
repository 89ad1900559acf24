using System.IO;
using System.Xml;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Xml Reder for Sqglobal file.
    /// </summary>
    class SQGlobReader : XmlTextReader
    {
        /// <summary>
        /// SQGlobWRapper
        /// </summary>
        SQGlobDataSetWrapper m_sqGlob;
        /// <summary>
        /// Constructor of SQglobalReader
        /// </summary>
        /// <param name="xmlFullPath">Path of SQGlobal xml</param>
        /// <param name="sqGlob">Sqglobal info object</param>
        internal SQGlobReader(string xmlFullPath, SQGlobDataSetWrapper sqGlob):base(xmlFullPath)
        {
            // Disables external entity and DTD resolution while reading the file.
            XmlResolver = null;
            m_sqGlob = sqGlob;
        }

        public override void MoveToAttribute(int i)
        {
            // Hooks the dataset's attribute walk on the root element to capture DataVersion; the
            // reader position is restored by the base call that follows.
            if ("IcpSQGlobDataSet" == LocalName)
            {
                m_sqGlob.SQGlobAttributes.ReadXml(this);
            }           
            base.MoveToAttribute(i);

        }
    }
}
