using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The optional fields of the scan records of a data file, read from the scan schema file
    /// beside the scan file (MSScanLayout.ReadScanRecordFields).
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
            fields = MSScanLayout.ReadScanRecordFields(schemaFile);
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
