/*
 * Type-based tool handler that also carries a category string, which is read from and written to
 * the XML "category" attribute.
 */
namespace Agilent.MassMelvavelmetry.Icpms
{
    using System.Xml.Serialization;

    public class CategoryToolHandler : TypeToolHandler
    {
        public CategoryToolHandler()
        {
        }

        public CategoryToolHandler(string category, IToolHandler handler)
            : base(handler)
        {
            m_category = category;
        }

        [XmlAttribute("category")]
        public string Category
        {
            get { return m_category; }
            set { m_category = value; }
        }

        private string m_category;
    }
}
