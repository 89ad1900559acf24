using System.Xml;

namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>
	/// Reads text from the component configuration XML.
	/// </summary>
	internal static class XmlUtilCore
	{
		/// <summary>
		/// The text of the first child element of that name, or null when there is none.
		/// </summary>
		internal static string GetElementText(XmlNode parent, string name)
		{
			XmlElement element = parent[name];
			return element == null ? null : element.InnerText;
		}

		/// <summary>
		/// The value of the attribute, or null when the node has no such attribute.
		/// </summary>
		internal static string GetAttributeText(XmlNode node, string name)
		{
			XmlAttribute attribute = node.Attributes[name];
			return attribute == null ? null : attribute.Value;
		}
	}
}
