using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The optional fields of the scan records of a data file, read from the scan schema file
    /// beside the scan file. Each schema element named after a ScanRecordField is one optional
    /// field, in document order; the other elements describe the required fields.
    /// </summary>
    internal class ScanRecordSchema : IDisposable
    {
        public const string SCHEMA_FILE = "AcqData/MSScan.xsd";

        List<ScanRecordField> fields;

        internal ScanRecordSchema(string dataDirectory)
        {
            string schemaFile = Path.Combine(dataDirectory, SCHEMA_FILE);
            if (!File.Exists(schemaFile))
            {
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture, Resources.Msg_RecordSchemaNotFound, schemaFile));
            }

            fields = new List<ScanRecordField>();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(schemaFile);
            foreach (XmlElement element in doc.GetElementsByTagName("element", "http://www.w3.org/2001/XMLSchema"))
            {
                string name = element.GetAttribute("name");
                if (name.Length > 0 && Enum.IsDefined(typeof(ScanRecordField), name))
                {
                    fields.Add((ScanRecordField)Enum.Parse(typeof(ScanRecordField), name));
                }
            }
        }

        internal List<ScanRecordField> Fields
        {
            get { return fields; }
        }

        internal bool HasCycleNumber
        {
            get { return fields.Contains(ScanRecordField.CycleNumber); }
        }

        public void Dispose()
        {
            fields.Clear();
        }
    }
}
