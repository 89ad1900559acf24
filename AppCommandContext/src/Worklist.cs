/*
 * Reads one sample's settings from a worklist XML file into a new Batch row of a BatchDataSet.
 * LoadSampleInfo loads the file and first stores the worklist's default method and data paths and
 * the ids of known custom attributes in instance fields. It then copies elements of the last
 * SampleInfo node into the row, using those fields as fallbacks and lookup keys, and takes
 * instrument name and type from Contents.xml and Devices.xml in the worklist's own directory.
 * Missing or unparsable elements mostly leave a trace warning and a default or untouched column
 * instead of an exception. The row is created with NewBatchRow but not added to the table, so the
 * caller adds it.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Utility class to read catalog data from a sample worklist file
    /// </summary>
    public partial class Worklist
    {
        #region Constuctor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sampleName"></param>
        /// <param name="worklistFile"></param>
        public Worklist(string sampleName, string worklistFile)
        {
            // Both arguments must be non-null and non-empty; the sample name later becomes the
            // row's DataFileName, and the file path is loaded and used to locate Contents.xml and
            // Devices.xml beside it.
            Trace.Assert(null != sampleName && string.Empty != sampleName);
            Trace.Assert(null != worklistFile && string.Empty != worklistFile);

            this.sampleName = sampleName;
            this.worklistFile = worklistFile;
        }
        #endregion const

        #region properties
        /// <summary>
        /// Worklist file property
        /// </summary>
        public string WorklistFile
        {
            get
            {
                return worklistFile;
            }
        }

        /// <summary>
        /// Sample name
        /// </summary>
        public string SampleName
        {
            get
            {
                return sampleName;
            }
        }
        #endregion properties

        #region public methods
        /// <summary>
        /// Read worklist file
        /// </summary>
        /// <param name="dataSet">Quantitation batch data set</param>
        /// <param name="batchId">batch id</param>
        /// <param name="sampleId">sample id</param>
        /// <returns>the Batch row read from the Worklist file</returns>
        public QuantitationDataSet.BatchRow LoadSampleInfo(BatchDataSet dataSet, short batchId, short sampleId)
        {
            Trace.Assert(null != dataSet);
            QuantitationDataSet.BatchRow sampleRow = null;

            XmlDocument xmlDoc = new XmlDocument();
            // Load errors, such as a missing file or malformed XML, are not caught here and reach
            // the caller, unlike the per-element problems below.
            xmlDoc.Load(worklistFile);
            XmlNode root = xmlDoc.DocumentElement;

            // These two calls fill the default path and attribute id fields that the per-sample
            // code below reads, so they must run first.
            ReadDefaultPaths(root);
            ReadCustomAttributeIDs(root);

            // With no SampleInfo under this path nothing is built and null is returned.
            XmlNodeList sampleInfoList = root.SelectNodes("WorklistInfo/JobDataList/JobData/SampleInfo");
            if (sampleInfoList.Count > 0)
            {
                // The sample info which matches sample name will be the last one in XML
                XmlNode sampleInfo = sampleInfoList[sampleInfoList.Count - 1];
                sampleRow = dataSet.Batch.NewBatchRow();
                sampleRow.BatchID = batchId;
                sampleRow.SampleID = sampleId;

                // The method directory starts as the worklist default and is replaced by the
                // element's own directory when it has one: for C:\Methods\a.m the directory
                // becomes C:\Methods and the file name a.m, while a bare a.m keeps the default
                // directory. A missing element gives a null file name.
                string acqMethodPath = GetElementText(sampleInfo, "AcqMethod");
                sampleRow.AcqMethodPathName = defaultAcqMethodPath;
                if (null != acqMethodPath && string.Empty != acqMethodPath)
                {
                    string dir = Path.GetDirectoryName(acqMethodPath);
                    if (string.Empty != dir)
                    {
                        sampleRow.AcqMethodPathName = dir;
                    }
                }
                sampleRow.AcqMethodFileName = Path.GetFileName(acqMethodPath);

                sampleRow.BalanceOverride = GetElementText(sampleInfo, "BalanceType");
                sampleRow.Barcode = GetElementText(sampleInfo, "Barcode");

                // Same directory-and-file split as the acquisition method, with the worklist's
                // default DA method path as fallback.
                string daMethodPath = GetElementText(sampleInfo, "DAMethod");
                sampleRow.DAMethodPathName = defaultDAMethodPath;
                if (null != daMethodPath && string.Empty != daMethodPath)
                {
                    string dir = Path.GetDirectoryName(daMethodPath);
                    if (string.Empty != dir)
                    {
                        sampleRow.DAMethodPathName = dir;
                    }
                }
                sampleRow.DAMethodFileName = Path.GetFileName(daMethodPath);

                // The data file name is the sample name given to the constructor, not an element
                // of the XML.
                sampleRow.DataFileName = sampleName;
                string dataPath = GetElementText(sampleInfo, "DataFileName");
                // Only a rooted path from the element is kept; a relative one such as Data is
                // replaced by the worklist's default data path, as is a missing or empty one.
                if (null == dataPath || string.Empty == dataPath || false == Path.IsPathRooted(dataPath))
                {
                    dataPath = defaultDataPath;
                }
                sampleRow.DataPathName = dataPath;

                // Worklist element names differ from the column names here (DilutionFactor to
                // Dilution, InjectionVolume to InjectorVolume, InjectionsPerLocation to
                // InjectionsPerPosition); each value is converted to its column's type.
                ElementToColumn(sampleRow, sampleRow.Table.Columns["Dilution"], sampleInfo, "DilutionFactor");
                ElementToColumn(sampleRow, sampleRow.Table.Columns["EquilibrationTime"], sampleInfo, "EquilibrationTime");
                ElementToColumn(sampleRow, sampleRow.Table.Columns["InjectorVolume"], sampleInfo, "InjectionVolume");
                ElementToColumn(sampleRow, sampleRow.Table.Columns["InjectionsPerPosition"], sampleInfo, "InjectionsPerLocation");

                // Both values come from files next to the worklist, not from the SampleInfo node.
                sampleRow.InstrumentName = ReadInstrumentName();
                sampleRow.InstrumentType = ReadInstrumentType();

                // LevelName stays null when there is no CalibLevelName element; an empty element
                // gives an empty string, since the InnerText of an empty element is empty, not
                // null.
                sampleRow.LevelName = null;
                XmlNode levelNode = sampleInfo.SelectSingleNode("CalibLevelName");
                if (null != levelNode)
                {
                    if (null != levelNode.InnerText)
                    {
                        sampleRow.LevelName = levelNode.InnerText;
                    }
                }

                XmlNode lockedNode = sampleInfo.SelectSingleNode("SampleLockedRunMode");
                if (null != lockedNode)
                {
                    // Locked is true only for the exact text "-1"; any other text gives false, and
                    // a missing element leaves the column as created.
                    sampleRow.Locked = (YES == lockedNode.InnerText);
                }

                sampleRow.PlateCode = GetElementText(sampleInfo, "PlateCode");

                sampleRow.PlatePosition = GetElementText(sampleInfo, "PlatePosition");

                sampleRow.RackCode = GetElementText(sampleInfo, "RackCode");

                sampleRow.RackPosition = GetElementText(sampleInfo, "RackPosition");

                sampleRow.SampleInformation = GetElementText(sampleInfo, "Description");

                sampleRow.SampleName = GetElementText(sampleInfo, "Name");

                sampleRow.SamplePosition = GetElementText(sampleInfo, "SamplePosition");

                // Unknown or missing type names fall back to Sample, and the column stores the
                // enum name.
                SampleType sampleType = ParseSampleType(GetElementText(sampleInfo, "SampleType"));
                sampleRow.SampleType = sampleType.ToString();

                // These run after SampleName and DataFileName are set because their warnings quote
                // those columns; ParseCustomAttributes also needs the attribute id fields read by
                // ReadCustomAttributeIDs.
                ParseAcqDateTime(sampleRow, sampleInfo);

                ParseCompletedFlag(sampleRow, sampleInfo);

                ParseCustomAttributes(sampleRow, sampleInfo);
            }
            return sampleRow;
        }
        #endregion public methods

        #region static methods
        /// <summary>
        /// Read the default method and data paths of the worklist
        /// </summary>
        /// <param name="root">root node of the worklist</param>
        private void ReadDefaultPaths(XmlNode root)
        {
            // When there is no Params node the default path fields keep what they held before,
            // which is null on a new instance.
            XmlNode paramsNode = root.SelectSingleNode("WorklistInfo/Params");
            if (null != paramsNode)
            {
                defaultAcqMethodPath = GetElementText(paramsNode, "AcqMethodPath");
                defaultDAMethodPath = GetElementText(paramsNode, "DAMethodPath");
                XmlNode dataFileNode = paramsNode.SelectSingleNode("DataFileName");
                if (null != dataFileNode)
                {
                    // The default data path is nested one level deeper, under
                    // Params/DataFileName/DefaultPath.
                    defaultDataPath = GetElementText(dataFileNode, "DefaultPath");
                }
            }
        }

        /// <summary>
        /// Find the inner text of a child XmlNode
        /// </summary>
        /// <param name="parentNode">parent node</param>
        /// <param name="elementName">child name</param>
        /// <returns>inner text of the child node</returns>
        private static string GetElementText(XmlNode parentNode, string elementName)
        {
            // Non-strict lookup: a missing child yields null and a trace warning.
            return GetElementText(parentNode, elementName, false);
        }

        /// <summary>
        /// Find the inner text of a child XmlNode
        /// </summary>
        /// <param name="parentNode">parent node</param>
        /// <param name="elementName">child name</param>
        /// <param name="mustExist">indication whether the existence of the child is a must</param>
        /// <returns>inner text of the child node</returns>
        private static string GetElementText(XmlNode parentNode, string elementName, bool mustExist)
        {
            string text = null;
            // The element name is used as an XPath relative to the parent, and the first matching
            // child is taken.
            XmlNode node = parentNode.SelectSingleNode(elementName);
            if (null == node)
            {
                if (mustExist)
                {
                    // Only in strict mode does a missing element stop the read, with a message
                    // built from the document URI, the element name and the parent's name.
                    throw new ApplicationException(string.Format(ExceptionMessages.InvalidWorklist_ElementNotFound, parentNode.BaseURI, elementName, parentNode.Name));
                }
                Trace.WriteLineIf(ts.TraceWarning, "Cannot find element " + elementName + " in worklist " + parentNode.BaseURI);
            }
            else
            {
                // A present but empty element returns an empty string, so callers that treat empty
                // as absent check for both.
                text = node.InnerText;
            }
            return text;
        }

        /// <summary>
        /// Write an element value to a column
        /// </summary>
        /// <param name="sampleRow">Sample row</param>
        /// <param name="column">column to be written to</param>
        /// <param name="parentNode">parent node of the XML data element</param>
        /// <param name="elementName">element name</param>
        private static void ElementToColumn(QuantitationDataSet.BatchRow sampleRow, DataColumn column, XmlNode parentNode, string elementName)
        {
            string text = GetElementText(parentNode, elementName);
            if (null != text)
            {
                try
                {
                    // Only string, double and int columns are written; a column of any other type
                    // is left unchanged without a warning.
                    if (typeof(string) == column.DataType)
                    {
                        sampleRow[column.ColumnName] = text;
                    }
                    else if (typeof(double) == column.DataType)
                    {
                        // Doubles use the invariant culture, so "1.5" reads as 1.5 whatever the
                        // machine's locale; the int branch uses the current culture.
                        sampleRow[column.ColumnName] = double.Parse(text, CultureInfo.InvariantCulture);
                    }
                    else if (typeof(int) == column.DataType)
                    {
                        sampleRow[column.ColumnName] = int.Parse(text);
                    }
                }
                catch (Exception)
                {
                    // A value that does not parse, including empty text for a numeric column,
                    // leaves the column as it was and only logs a warning.
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse element " + elementName + "='" + text + "' in worklist " + parentNode.BaseURI);
                }
            }
            else
            {
                // A missing element, unlike an unparsable one, clears the column to DBNull.
                sampleRow[column.ColumnName] = DBNull.Value;
                Trace.WriteLineIf(ts.TraceWarning, "Element " + elementName + " not found in worklist " + parentNode.BaseURI);
            }
        }

        /// <summary>
        /// Convert sample type name to SampleType instance
        /// </summary>
        /// <param name="sampleTypeName">sample type name</param>
        /// <returns>SampleType instance</returns>
        private static SampleType ParseSampleType(string sampleTypeName)
        {
            // Matching is exact and case-sensitive against the enum names: "QC" gives QC, while
            // "qc", null or any unknown name gives Sample.
            SampleType sampleType = SampleType.Sample;
            if (SampleType.Sample.ToString() == sampleTypeName)
            {
                sampleType = SampleType.Sample;
            }
            else if (SampleType.Sample.ToString() == sampleTypeName)
            {
                sampleType = SampleType.Sample;
            }
            else if (SampleType.Calibration.ToString() == sampleTypeName)
            {
                sampleType = SampleType.Calibration;
            }
            else if (SampleType.Blank.ToString() == sampleTypeName)
            {
                sampleType = SampleType.Blank;
            }
            else if (SampleType.QC.ToString() == sampleTypeName)
            {
                sampleType = SampleType.QC;
            }
            else if (SampleType.QC.ToString() == sampleTypeName)
            {
                sampleType = SampleType.QC;
            }
            else if (SampleType.StdAddition.ToString() == sampleTypeName)
            {
                sampleType = SampleType.StdAddition;
            }
            else if (SampleType.Calibration.ToString() == sampleTypeName)
            {
                sampleType = SampleType.Calibration;
            }
            else if (SampleType.DoubleBlank.ToString() == sampleTypeName)
            {
                sampleType = SampleType.DoubleBlank;
            }
            else if (SampleType.MatrixBlank.ToString() == sampleTypeName)
            {
                sampleType = SampleType.MatrixBlank;
            }
            return sampleType;
        }

        /// <summary>
        /// Parse the SampleDateTime element in the sample info node
        /// </summary>
        /// <param name="sampleRow">Sample row</param>
        /// <param name="sampleInfoNode">Sample Info node in XML</param>
        private static void ParseAcqDateTime(QuantitationDataSet.BatchRow sampleRow, XmlNode sampleInfoNode)
        {
            XmlNode acqTimeNode = sampleInfoNode.SelectSingleNode("AcqTime");
            if (null != acqTimeNode && null != acqTimeNode.InnerText)
            {
                try
                {
                    // DateTime.Parse uses the current culture; on failure AcqDateTime stays unset
                    // and only a warning is written.
                    sampleRow.AcqDateTime = DateTime.Parse(acqTimeNode.InnerText);
                }
                catch (Exception e)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse Worklist AcqDateTime = " + acqTimeNode.InnerText + " for sample " + sampleRow.SampleName + ": " + e.Message);
                }
            }
            else
            {
                Trace.WriteLineIf(ts.TraceWarning, "AcqDateTime element not found in Worklist for sample " + sampleRow.SampleName);
            }
        }

        /// <summary>
        /// Parse the RunCompletedFlag element in the sample info node
        /// </summary>
        /// <param name="sampleRow">Sample row</param>
        /// <param name="sampleInfoNode">Sample Info node in XML</param>
        private static void ParseCompletedFlag(QuantitationDataSet.BatchRow sampleRow, XmlNode sampleInfoNode)
        {
            XmlNode runCompletedFlagNode = sampleInfoNode.SelectSingleNode("RunCompletedFlag");
            if (null != runCompletedFlagNode && null != runCompletedFlagNode.InnerText)
            {
                // The run counts as completed only when the text is exactly "-1"; a missing
                // element leaves Completed as created.
                sampleRow.Completed = (runCompletedFlagNode.InnerText == COMPLETED);
            }
            else
            {
                Trace.WriteLineIf(ts.TraceWarning, "RunCompletedFlag element not found in Worklist for sample " + sampleRow.SampleName);
            }
        }

        private string ReadInstrumentType()
        {
            // "Unknown" is returned whenever the device file cannot be opened or read.
            string instrumentType = "Unknown";
            try
            {
                string deviceFile = Path.Combine(Path.GetDirectoryName(worklistFile), "Devices.xml");
                // FileShare.ReadWrite lets the file open even while another process has it open
                // for writing.
                StreamReader reader = new StreamReader(new FileStream(deviceFile, System.IO.FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                string content = reader.ReadToEnd();
                reader.Close();
                // Devices.xml is read as plain text rather than parsed as XML; the value is
                // whatever lies between the first <Name> and the next </Name>.
                string instString = content.Substring(content.IndexOf("<Name>") + "<Name>".Length);
                instrumentType = instString.Substring(0, instString.IndexOf("</Name>"));
                // Correct the device type name issue 
                if ("TandemQuadrupole" == instrumentType)
                {
                    // TandemQuadrupole is reported as QQQ; other names pass through unchanged.
                    instrumentType = "QQQ";
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Failed to read instrument type from sample data: " + e.Message);
            }
            return instrumentType;
        }

        private string ReadInstrumentName()
        {
            // Null is returned when Contents.xml cannot be loaded, lacks InstrumentName, or holds
            // it empty.
            string instrument = null;
            try
            {
                string contentFile = Path.Combine(Path.GetDirectoryName(worklistFile), "Contents.xml");
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(contentFile);
                XmlNode root = xmlDoc.DocumentElement;
                instrument = GetElementText(root, "InstrumentName");
                if (string.Empty == instrument)
                {
                    instrument = null;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Failed to read instrument name from sample data: " + e.Message);
            }
            return instrument;
        }

        private void ReadCustomAttributeIDs(XmlNode root)
        {
            // Read sample IDs of custom attributes
            XmlNodeList attrInfoNodes = root.SelectNodes("WorklistInfo/AttributeInformation/Attributes");
            // Each Attributes entry maps a header name, compared with resource strings, to its
            // numeric AttributeID; an id that fails to parse is stored as -1. A header that never
            // appears leaves its field as it was, which is 0 on a new instance.
            if ((null != attrInfoNodes) && (attrInfoNodes.Count > 0))
            {
                string attrHeaderName;

                foreach (XmlNode attrInfoNode in attrInfoNodes)
                {
                    attrHeaderName = GetElementText(attrInfoNode, "HeaderName");
                    if (Properties.Resources.AttrID_SampleAmount == attrHeaderName)
                    {
                        sampleAmountAttrID = ParseAttributeID(attrInfoNode, attrHeaderName, -1);
                        continue;
                    }
                    if (Properties.Resources.AttrID_TotalSampleAmount == attrHeaderName)
                    {
                        totalSampleAmountAttrID = ParseAttributeID(attrInfoNode, attrHeaderName, -1);
                        continue;
                    }
                    if (Properties.Resources.AttrID_UserDefined == attrHeaderName)
                    {
                        userDefinedAttrID = ParseAttributeID(attrInfoNode, attrHeaderName, -1);
                        continue;
                    }
                    if (Properties.Resources.AttrID_SamplingDateTime == attrHeaderName)
                    {
                        samplingDateTimeAttrID = ParseAttributeID(attrInfoNode, attrHeaderName, -1);
                        continue;
                    }
                    if (Properties.Resources.AttrID_ISTDDilution == attrHeaderName)
                    {
                        istdDilutionAttrID = ParseAttributeID(attrInfoNode, attrHeaderName, -1);
                        continue;
                    }
                    if (Properties.Resources.AttrID_ExpectedBarcode == attrHeaderName)
                    {
                        expectedBarcodeAttrID = ParseAttributeID(attrInfoNode, attrHeaderName, -1);
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Read an Attribute ID from an attribute data element with default value supplied
        /// </summary>
        /// <param name="attributeNode">attribute data node</param>
        /// <param name="columnHeader">corresponding column header</param>
        /// <param name="defaultValue">default value if parsing fails</param>
        /// <returns>Attribute ID</returns>
        private int ParseAttributeID(XmlNode attributeNode, string columnHeader, int defaultValue)
        {
            // A missing AttributeID element gives null, which int.Parse rejects, so it ends in the
            // same default as non-numeric text.
            int attributeID = defaultValue;
            try
            {
                string idString = GetElementText(attributeNode, "AttributeID");
                attributeID = int.Parse(idString);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse " + columnHeader + " AttributeID: " + e.Message);
            }
            return attributeID;
        }

        private void ParseCustomAttributes(QuantitationDataSet.BatchRow sampleRow, XmlNode sampleNode)
        {
            const string SampleDataArrayName = "SampleDataArray";
            XmlNodeList sampleAttrValueNodeList = sampleNode.SelectNodes(SampleDataArrayName);
            // -2 differs from the -1 stored for header ids that failed to parse, so a
            // SampleDataArray entry whose id cannot be read is skipped instead of matching such a
            // field.
            int invalidAttrID = -2;

            foreach (XmlNode sampleAttrValueNode in sampleAttrValueNodeList)
            {
                // Sample attribute ID and value are read from XML data 
                int attrID = ParseAttributeID(sampleAttrValueNode, SampleDataArrayName, invalidAttrID);
                if (invalidAttrID != attrID)
                {
                    string valueInString = GetElementText(sampleAttrValueNode, "DataValue");
                    string sampleName = sampleRow.DataFileName;
                    // Empty or missing values are skipped, leaving those columns untouched.
                    if (null != valueInString && string.Empty != valueInString)
                    {
                        // Ids are tried in a fixed order and continue stops at the first match, so
                        // if two attribute fields hold the same id only the earlier column is set.
                        if (sampleAmountAttrID == attrID)
                        {
                            try
                            {
                                // Custom numbers are parsed with the invariant culture, as in
                                // ElementToColumn.
                                sampleRow.SampleAmount = double.Parse(valueInString, CultureInfo.InvariantCulture);
                            }
                            catch (Exception e)
                            {
                                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse custom attribute Sample Amount = " + valueInString + " for sample " + sampleName + ": " + e.Message);
                            }
                            // A parse failure still ends handling of this entry, so the value is
                            // not tried against later ids.
                            continue;
                        }

                        if (totalSampleAmountAttrID == attrID)
                        {
                            try
                            {
                                sampleRow.TotalSampleAmount = double.Parse(valueInString, CultureInfo.InvariantCulture);
                            }
                            catch (Exception e)
                            {
                                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse custom attribute Total Sample Amount = " + valueInString + " for sample " + sampleName + ": " + e.Message);
                            }
                            continue;
                        }

                        if (userDefinedAttrID == attrID)
                        {
                            // User-defined text and the expected barcode are stored as raw text
                            // with no conversion.
                            sampleRow.UserDefined = valueInString;
                            continue;
                        }

                        if (samplingDateTimeAttrID == attrID)
                        {
                            try
                            {
                                // Unlike the numeric attributes, this date is parsed with the
                                // current culture.
                                sampleRow.SamplingDateTime = DateTime.Parse(valueInString);
                            }
                            catch (Exception e)
                            {
                                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse custom attribute SamplingDateTime = " + valueInString + " for sample " + sampleName + ": " + e.Message);
                            }
                            continue;
                        }

                        if (istdDilutionAttrID == attrID)
                        {
                            try
                            {
                                sampleRow.ISTDDilution = double.Parse(valueInString, CultureInfo.InvariantCulture);
                            }
                            catch (Exception e)
                            {
                                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse custom attribute ISTD Dilution = " + valueInString + " for sample " + sampleName + ": " + e.Message);
                            }
                            continue;
                        }

                        if (expectedBarcodeAttrID == attrID)
                        {
                            sampleRow.ExpectedBarcode = valueInString;
                        }
                    }
                }
            }
        }
        #endregion static methods

        #region member fields
        /// <summary>
        /// Worklist flags are compared as text; "-1" is read as yes or completed.
        /// </summary>
        private const string YES = "-1";
        private const string NO = "0";
        private const string COMPLETED = "-1";

        /// <summary>
        /// These fields carry state between calls: the first two are set by the constructor, the
        /// rest by ReadDefaultPaths and ReadCustomAttributeIDs during LoadSampleInfo.
        /// </summary>
        private string worklistFile;
        private string sampleName;
        private string defaultAcqMethodPath;
        private string defaultDAMethodPath;
        private string defaultDataPath;
        private int sampleAmountAttrID;
        private int totalSampleAmountAttrID;
        private int userDefinedAttrID;
        private int samplingDateTimeAttrID;
        private int istdDilutionAttrID;
        private int expectedBarcodeAttrID;
        #endregion member fields
    }
}
