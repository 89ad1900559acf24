using System.Text;
using System.IO;
using System.Xml;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Xml writer for sqglobal file.
    /// </summary>
    class SQGlobWriter : XmlTextWriter 
    {
        /// <summary>
        /// Sqglobal info object.
        /// </summary>
        SQGlobDataSetWrapper m_sqGlob;
        /// <summary>
        /// Constructor of SQGlobWriter
        /// </summary>
        /// <param name="xmlFullPath">Path of SQGlobal xml</param>
        /// <param name="encoDing">Encoding of the file</param>
        /// <param name="sqGlob">Sqglobal info object</param>
        internal SQGlobWriter(string xmlFullPath, Encoding encoDing, SQGlobDataSetWrapper sqGlob):base(xmlFullPath,encoDing)
        {
            m_sqGlob = sqGlob;
        }

        public override void WriteStartElement(string prefix, string localName, string ns)
        {            
            base.WriteStartElement(prefix, localName, ns);
            // Attributes are written right after the root start tag, before any content, which is
            // the only point where XML allows them.
            if ("IcpSQGlobDataSet" == localName)
            {
               m_sqGlob.SQGlobAttributes.WriteXml(this);
            }
        }

    }
}
