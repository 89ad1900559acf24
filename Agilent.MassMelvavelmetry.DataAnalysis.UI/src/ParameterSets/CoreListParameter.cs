using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// A parameter holding a list of items. The list the parameter gives out is its own, so items
    /// edited in place change the parameter; copies and clones get copies of every item. Two such
    /// parameters are equal when their items are equal in order, and the value is valid when every
    /// item is. In XML each item is an Item element whose attributes hold its fields.
    /// </summary>
    [Serializable]
    public abstract class CoreListParameter<T> : ValueParameter<ICoreList<T>> where T : class
    {
        protected CoreListParameter()
        {
        }

        protected CoreListParameter(string displayName, ICoreList<T> defaultValue)
            : base(displayName, defaultValue)
        {
        }

        protected abstract T CloneItem(T item);

        protected abstract bool ItemsEqual(T a, T b);

        protected abstract bool IsItemValid(T item);

        protected abstract void WriteItemAttributes(XmlWriter writer, T item);

        /// <summary>The item whose fields are the attributes of the Item element the reader is on.</summary>
        protected abstract T ReadItemAttributes(XmlReader reader);

        protected override ICoreList<T> CloneValue(ICoreList<T> value)
        {
            if (value == null)
            {
                return null;
            }
            CoreList<T> copy = new CoreList<T>();
            foreach (T item in value)
            {
                copy.Add(item == null ? null : CloneItem(item));
            }
            return copy;
        }

        protected override bool ValuesEqual(ICoreList<T> a, ICoreList<T> b)
        {
            if (a == null || b == null)
            {
                return a == b;
            }
            if (a.Count != b.Count)
            {
                return false;
            }
            for (int i = 0; i < a.Count; i++)
            {
                if (!(a[i] == null ? b[i] == null : b[i] != null && ItemsEqual(a[i], b[i])))
                {
                    return false;
                }
            }
            return true;
        }

        protected override bool CheckValue(ICoreList<T> value, out string message)
        {
            message = string.Format(CultureInfo.CurrentCulture, "{0} holds an entry that is not valid.",
                string.IsNullOrEmpty(m_displayName) ? m_usageKey : m_displayName);
            if (value != null)
            {
                foreach (T item in value)
                {
                    if (item == null || !IsItemValid(item))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        protected override string FormatValue(ICoreList<T> value)
        {
            StringBuilder sb = new StringBuilder();
            if (value != null)
            {
                foreach (T item in value)
                {
                    sb.Append(sb.Length == 0 ? string.Empty : ", ").Append(item);
                }
            }
            return sb.ToString();
        }

        protected override void WriteValueXml(XmlWriter writer, ICoreList<T> value)
        {
            if (value != null)
            {
                foreach (T item in value)
                {
                    writer.WriteStartElement("Item");
                    WriteItemAttributes(writer, item);
                    writer.WriteEndElement();
                }
            }
        }

        protected override ICoreList<T> ReadValueXml(XmlReader reader)
        {
            CoreList<T> list = new CoreList<T>();
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return list;
            }
            int depth = reader.Depth;
            reader.Read();
            while (!reader.EOF && !(reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth))
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    list.Add(ReadItemAttributes(reader));
                    reader.Skip();
                }
                else
                {
                    reader.Read();
                }
            }
            reader.Read();
            return list;
        }
    }
}
