using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Agilent.MassMelvavelmetry
{
    /// <summary>
    /// Reads and writes the small XML items that method and batch columns hold: a root element
    /// with one child element per key, whose text is the value, e.g.
    /// <c>&lt;Items&gt;&lt;CalibCurve&gt;False&lt;/CalibCurve&gt;&lt;/Items&gt;</c>. The "master" columns
    /// hold the same form under a root named after their item-key type. Also reads typed values
    /// from configuration elements.
    /// </summary>
    public static class XmlUtil
    {
        private const string ItemsElementName = "Items";

        /// <summary>
        /// The key/value pairs of an XML item; empty for a null or empty string.
        /// </summary>
        public static Dictionary<string, string> ParseXMLMethodItem(string xml)
        {
            Dictionary<string, string> items = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(xml))
            {
                return items;
            }
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    items[XmlConvert.DecodeName(node.LocalName)] = node.InnerText;
                }
            }
            return items;
        }

        public static string BuildXMLMethodItem(Dictionary<string, string> items)
        {
            return Build(ItemsElementName, items);
        }

        /// <summary>
        /// The value stored under the key, or null when the item or the key is absent.
        /// </summary>
        public static object GetMasterXmlData(string xml, string key)
        {
            string value;
            return ParseXMLMethodItem(xml).TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// The item with the key set to the value; a null or DBNull value removes the key. An item
        /// left without keys is the empty string.
        /// </summary>
        public static string MasterRawDataCreater(string xml, Type masterType, string key, object value)
        {
            Dictionary<string, string> items = ParseXMLMethodItem(xml);
            if (value == null || value is DBNull)
            {
                items.Remove(key);
            }
            else
            {
                items[key] = Convert.ToString(value);
            }
            return items.Count == 0 ? string.Empty : Build(masterType.Name, items);
        }

        /// <summary>
        /// The item without the key; the empty string when no key is left.
        /// </summary>
        public static string RemoveItemFromMasterRawData(string xml, Type masterType, string key)
        {
            return MasterRawDataCreater(xml, masterType, key, null);
        }

        public static double GetElementValueAsDouble(XmlNode root, string name, double defaultValue)
        {
            XmlElement element = root[name];
            return element == null ? defaultValue : double.Parse(element.InnerText, CultureInfo.InvariantCulture);
        }

        public static int GetElementValueAsInt32(XmlNode root, string name, int defaultValue)
        {
            XmlElement element = root[name];
            return element == null ? defaultValue : int.Parse(element.InnerText, CultureInfo.InvariantCulture);
        }

        public static bool GetElementValueAsBoolean(XmlNode root, string name, bool defaultValue)
        {
            XmlElement element = root[name];
            return element == null ? defaultValue : bool.Parse(element.InnerText.Trim());
        }

        private static string Build(string rootName, Dictionary<string, string> items)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (StringWriter text = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (XmlWriter writer = XmlWriter.Create(text, settings))
                {
                    writer.WriteStartElement(rootName);
                    foreach (KeyValuePair<string, string> item in items)
                    {
                        writer.WriteElementString(XmlConvert.EncodeLocalName(item.Key), item.Value);
                    }
                    writer.WriteEndElement();
                }
                return text.ToString();
            }
        }
    }
}
