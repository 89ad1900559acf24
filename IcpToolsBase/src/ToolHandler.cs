/*
 * Type-based tool handler keyed by a tool id, which is read from and written to the XML "id"
 * attribute.
 */
namespace Agilent.MassMelvavelmetry.Icpms
{
    using System.Xml.Serialization;

    public class ToolHandler : TypeToolHandler
    {
        [XmlAttribute("id")]
        public string Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        private string m_id;

        public ToolHandler()
        {
        }
    }
}
