/*
 * Builds one quantitation batch row from a Batch Table worklist XML file for a single sample, and
 * can also return that sample's type or acquisition time on their own. The constructor only stores
 * the sample name and file path. Each public method reloads the file. LoadSampleInfo first reads
 * the default method paths and custom-attribute IDs from the Params and AttributeInformation
 * sections into instance fields. It then copies the elements of the last SampleInfo node into a
 * new row and uses those fields as fallbacks and lookup keys. Missing or unparsable elements are
 * mostly reported through the "BatchAnalysis" trace switch and left null, DBNull or a default.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Globalization;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Caches the levels of the "BatchAnalysis" trace switch in static fields, so each logging call
	/// reads a bool instead of querying the switch.
	/// </summary>
	internal class ts
    {
	    const string TraceSwitchName = "BatchAnalysis";
	    /// <summary>
	    /// The switch level comes from the application's configuration under this name; it must be
	    /// declared before the cached fields below, because static initializers run in textual
	    /// order and the fields read it.
	    /// </summary>
	    static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, 
	                                                     "BatchAnalysis trace switch");
	    static internal bool TraceError {
		    get {
			    return traceError;
		    }
	    }
	    /// <summary>
	    /// Read once at type initialization, so a later change to the switch level is not reflected
	    /// in these properties.
	    /// </summary>
	    static bool traceError = traceSwitch.TraceError;
	    static internal bool TraceWarning {
		    get {
			    return traceWarning;
		    }
	    }
	    static bool traceWarning = traceSwitch.TraceWarning;
	    static internal bool TraceInfo {
		    get {
			    return traceInfo;
		    }
	    }
	    static bool traceInfo = traceSwitch.TraceInfo;
	    static internal bool TraceVerbose {
		    get {
			    return traceVerbose;
		    }
	    }
	    static bool traceVerbose = traceSwitch.TraceVerbose;
    }

    /// <summary>
    /// Worklist retrieves sample info from the NormalSeqWorklist.xml file
    /// created by the Batch Table. Get custom attributes, Acq + DA method paths, etc.
    /// </summary>
	public class Worklist
	{
        public Worklist(string sampleName, string worklistFile)
        {
            // Trace.Assert only reports through the trace listeners; nothing here throws on a null
            // or empty argument.
            Trace.Assert(sampleName != null && string.Empty != sampleName);
            Trace.Assert(worklistFile != null && string.Empty != worklistFile);
            this.sampleName = sampleName;
            this.worklistFile = worklistFile;
        }

        //
        // worklistFile
        //
        string worklistFile;

        /// <summary>
        /// NormalSeqWorklist.xml.
        /// </summary>
        public string WorklistFile
        {
            get { return worklistFile; }
        }

        //
        // sampleName
        //
        string sampleName;

        /// <summary>
        /// sample name - corresponds to data root folder
        /// assuming sample name cannot be changed in the GUI.
        /// </summary>
        public string SampleName
        {
            get { return sampleName; }
        }

        /// <summary>
        /// Flags are compared as exact strings, so only "-1" counts as true; "1", "True" or any
        /// other text counts as false.
        /// </summary>
        const string YES = "-1";
        const string NO = "0";
        const string COMPLETED = "-1";

        /// <summary>
        /// Extracts sample info from the NormalSeqWorklist.xml file
        /// created by the Batch Table and assigns BatchId and SampleId.
        /// </summary>
        public Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow
            LoadSampleInfo(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.BatchDataSet dataSet,
                           short batchId, short sampleId)
        {
            Trace.Assert(null != dataSet);

            QuantitationDataSet.BatchRow sampleRow = null;
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // while loading.
            doc.XmlResolver = null;
            doc.Load(worklistFile);

            XmlNode root = doc.DocumentElement;
            // Both reads must come before the sample node is processed: the method-path fallbacks
            // and the attribute IDs used by ParseCustomAttributes come from the fields they fill.
            ReadDefaultPaths(root);
            ReadCustomAttributeIDs(root);
            XmlNodeList sampleNodes = root.SelectNodes("WorklistInfo/JobDataList/JobData/SampleInfo");
            if (sampleNodes.Count > 0) {
                //
                // Take one sample only - multiple samples not supported by
                // current ICPQuant GUI.
                //
                XmlNode sampleNode = sampleNodes[sampleNodes.Count-1];
                // NewBatchRow gives a row with the table's schema; this method fills and returns
                // it without adding it to dataSet.Batch.
                sampleRow = dataSet.Batch.NewBatchRow();
                sampleRow.BatchID = batchId;
                sampleRow.SampleID = sampleId;

                string acqMethod = GetElementText(sampleNode, "AcqMethod");
            
                // Start from the worklist default and replace it only when the sample's method
                // includes a directory, e.g. "C:\M\a.m" gives "C:\M", while a bare "a.m" has an
                // empty directory and keeps the default.
                sampleRow.AcqMethodPathName = defaultAcqMethodPath;
                if (acqMethod != null && string.Empty != acqMethod) {
                    string acqMethodPath = Path.GetDirectoryName(acqMethod);
                    if (string.Empty != acqMethodPath) {
                        sampleRow.AcqMethodPathName = acqMethodPath;
                    }
                }

                // When the AcqMethod element is missing, acqMethod is null and so is the file
                // name.
                sampleRow.AcqMethodFileName = Path.GetFileName(acqMethod); /* may include extension */

                sampleRow.BalanceOverride = GetElementText(sampleNode, "BalanceType");
                sampleRow.Barcode = GetElementText(sampleNode, "Barcode");

                string daMethod = GetElementText(sampleNode, "DAMethod");

                sampleRow.DAMethodPathName = defaultDAMethodPath;
                //
                // override default data analysis method path if
                // one has been specified.
                //
                if (daMethod != null && string.Empty != daMethod) {
                    string daMethodPath = Path.GetDirectoryName(daMethod);
                    if (string.Empty != daMethodPath) {
                        sampleRow.DAMethodPathName = daMethodPath;
                    }
                }

                // Same split as for the acquisition method: a bare file name keeps the default DA
                // path.
                sampleRow.DAMethodFileName = Path.GetFileName(daMethod);

                //
                // DataPathName and DataFileName
                //
                // The worklist does NOT store the data path.
                // Data path is parent path of AcqData/<datadirfromdevices.xml>
                // only when workflow is used to acquire data.
                // ChemStation ICP-MS console app assumes that data path is ".\"
                // for Quant tool.
                //
                // The worklist stores the acquisition method path, but NOT the
                // output data path (separate from method path by default in
                // ChemStation ICP-MS console app).
                //
                // The bottom line is that the data path must be stored in the 
                // Quant tool persist format, because user can change it in the tool.
                //
                sampleRow.DataFileName = sampleName; /* may include extension in this case */
                // Fixed relative path; the trim below turns ".\" (length 2, ending in a backslash)
                // into ".".
                sampleRow.DataPathName = ".\\";

                // Any trailing backslash is removed, but a path of length 1 such as "\" is left as
                // is.
                if (sampleRow.DataPathName.Length > 1 && 
                    "\\" == sampleRow.DataPathName.Substring(sampleRow.DataPathName.Length - 1, 1)) {
                    sampleRow.DataPathName = sampleRow.DataPathName.Substring(0, sampleRow.DataPathName.Length - 1);
                }

                // Each worklist element is converted to the column's type; a missing element
                // stores DBNull, while a value that fails to parse leaves the column unchanged.
                ElementToColumn(sampleRow, sampleRow.Table.Columns["Dilution"], sampleNode, "DilutionFactor");
                ElementToColumn(sampleRow, sampleRow.Table.Columns["EquilibrationTime"], sampleNode, "EquilibrationTime");
                ElementToColumn(sampleRow, sampleRow.Table.Columns["InjectorVolume"], sampleNode, "InjectionVolume");
                ElementToColumn(sampleRow, sampleRow.Table.Columns["InjectionsPerPosition"], sampleNode, "InjectionsPerLocation");

                // instrumentType
                sampleRow.InstrumentType = ReadInstrumentType();

                // LevelName stays null when the CalibLevelName element is absent.
                sampleRow.LevelName = null;
                XmlNode levelNode = sampleNode.SelectSingleNode("CalibLevelName");
                if (levelNode != null && levelNode.InnerText != null) {
                    sampleRow.LevelName = levelNode.InnerText;
                }                      
                
                // Locked is assigned only when the element exists; otherwise the row keeps its
                // column default.
                XmlNode lockedNode = sampleNode.SelectSingleNode("SampleLockedRunMode");
                if (lockedNode != null) {
                    sampleRow.Locked = (YES == lockedNode.InnerText);
                }
                
                sampleRow.PlateCode = GetElementText(sampleNode, "PlateCode");
                sampleRow.PlatePosition = GetElementText(sampleNode, "PlatePosition");
                sampleRow.RackCode = GetElementText(sampleNode, "RackCode");
                sampleRow.RackPosition = GetElementText(sampleNode, "RackPosition");
                sampleRow.Comment = GetElementText(sampleNode, "Description");
                // Set before ParseAcqDateTime so that its warning message can name the sample.
                sampleRow.SampleName = GetElementText(sampleNode, "Name");
                sampleRow.SamplePosition = GetElementText(sampleNode, "SamplePosition");
                sampleRow.SampleType = GetElementText(sampleNode, "SampleType");

                // Only an empty SampleType element is replaced; a missing element leaves null,
                // which does not equal "".
                if ("" == sampleRow.SampleType) {
                    // using 'Sample' as default sample type if
                    // none is specified.
                    sampleRow.SampleType = "Sample";
                }

                // The date, the completed flag and the custom attributes are handled by helpers
                // that log on failure instead of throwing.
                ParseAcqDateTime(sampleRow, sampleNode);
                ParseCompletedFlag(sampleRow, sampleNode);
                ParseCustomAttributes(sampleRow, sampleNode);
                sampleRow.Disabled = false; /* true if checkbox disabled in ICPQuant GUI */
            }

            // The operator name is taken from the first Params node, and only when a sample row
            // was built.
            XmlNodeList paramsNodes = root.SelectNodes("WorklistInfo/Params");
            if (paramsNodes.Count > 0 && sampleRow != null) {
                XmlNode paramsNode = paramsNodes[0];
                sampleRow.OperatorName = GetElementText(paramsNode, "OperatorName");
            }

            // Null when the worklist has no SampleInfo node.
            return sampleRow;
        }

        /// <summary>
        /// Returns sample type from the NormalSeqWorklist.xml file
        /// created by the Batch Table.
        /// </summary>
        public string GetSampleType()
        {
            string type = null;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(worklistFile);

            XmlNode root = doc.DocumentElement;
            // Reloads the file on every call, and also refreshes the default-path fields of this
            // instance.
            ReadDefaultPaths(root);
            XmlNodeList sampleNodes = root.SelectNodes("WorklistInfo/JobDataList/JobData/SampleInfo");
            if (sampleNodes.Count > 0)
            {
                //
                // Take one sample only - multiple samples not supported by
                // current ICPQuant GUI.
                //
                XmlNode sampleNode = sampleNodes[sampleNodes.Count - 1];
                // Null when the element is absent; unlike LoadSampleInfo, no "Sample" default is
                // applied.
                type = GetElementText(sampleNode, "SampleType");
            }
            return type;
        }

        /// <summary>
        /// Returns acquisition date and time from the NormalSeqWorklist.xml file
        /// created by the Batch Table.
        /// </summary>
        public System.DateTime GetAcqDateTime()
        {
            System.DateTime ret = new DateTime();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(worklistFile);

            XmlNode root = doc.DocumentElement;
            ReadDefaultPaths(root);
            XmlNodeList sampleNodes = root.SelectNodes("WorklistInfo/JobDataList/JobData/SampleInfo");
            if (sampleNodes.Count > 0)
            {
                //
                // Take one sample only - multiple samples not supported by
                // current ICPQuant GUI.
                //
                XmlNode sampleNode = sampleNodes[sampleNodes.Count - 1];
                // Parse errors from the date text propagate to the caller here, and a missing
                // AcqTime yields DateTime.MinValue.
                ParseAcqDateTime(out ret, sampleNode);
            }
            return ret;
        }

        /// <summary>
        /// Filled by ReadDefaultPaths and null until it runs; a later file without a Params node
        /// leaves the previous values in place.
        /// </summary>
        string defaultAcqMethodPath;
        string defaultDAMethodPath;
        string defaultDataPath;
       
        /// <summary>
        /// Reads the worklist-wide defaults; the data path is nested one level deeper, under
        /// DataFileName/DefaultPath.
        /// </summary>
        void ReadDefaultPaths(XmlNode root)
        {
            XmlNode paramsNode = root.SelectSingleNode("WorklistInfo/Params");
            if (paramsNode != null) {
                //
                // ChemStation default method directories
                // Worklist Source Criteria - Method Selection setting and
                // USE_SHARED_FILES must be AGILENT_DEFAULTS for methods to be resolved
                // correctly for batches.
                //
                defaultAcqMethodPath = GetElementText(paramsNode, "AcqMethodPath");
                defaultDAMethodPath = GetElementText(paramsNode, "DAMethodPath");

                XmlNode dataFileNameNode = paramsNode.SelectSingleNode("DataFileName");
                if (dataFileNameNode != null) {
                    defaultDataPath = GetElementText(dataFileNameNode, "DefaultPath");
                }
            }
        }

        static string GetElementText(XmlNode parentNode, string elementName)
        {
            return GetElementText (parentNode, elementName, false);
        }


        /// <summary>
        /// elementName is used as a relative XPath from parentNode, so it selects the first
        /// matching child; when the element is absent, mustExist chooses between throwing
        /// ApplicationException and a warning trace with a null result.
        /// </summary>
        static string GetElementText(XmlNode parentNode, string elementName, bool mustExist)
        {
            string text = null;
            XmlNode node = parentNode.SelectSingleNode(elementName);
            if (null == node) {
                if (mustExist) {
                    throw new ApplicationException(
                        string.Format (Resources.Msg_InvalidWorklist_ElementNotFound,
                            parentNode.BaseURI, elementName, parentNode.Name));
                }
                else {
                    Trace.WriteLineIf(ts.TraceWarning, "Cannot find element " + elementName + " in worklist " + parentNode.BaseURI);
                }
            }
            else {
                text = node.InnerText;
            }
            return text;
        }        

        /// <summary>
        /// Converts text according to column.DataType: doubles use the invariant culture, so "2.5"
        /// is read as 2.5 in any locale, while ints use the current culture; columns of other types
        /// are not assigned.
        /// </summary>
        static void ElementToColumn(QuantitationDataSet.BatchRow sampleRow,
                                    DataColumn column,
                                    XmlNode parentNode,
                                    string elementName)
        {
            string text = GetElementText(parentNode, elementName);
            if (text != null) {
                try {
                    if (typeof(string) == column.DataType) {
                        sampleRow[column.ColumnName] = text;
                    }
                    else if (typeof(double) == column.DataType) {
                        sampleRow[column.ColumnName] = double.Parse(text, CultureInfo.InvariantCulture);
                    }
                    else if (typeof(int) == column.DataType) {
                        sampleRow[column.ColumnName] = int.Parse(text);
                    }
                }
                catch (Exception) {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse element " + elementName + "='" + text + "' in worklist " + parentNode.BaseURI);
                }
            }
            else {
                sampleRow[column.ColumnName] = System.DBNull.Value;
                Trace.WriteLineIf(ts.TraceWarning, "Element " + elementName + " not found in worklist " + parentNode.BaseURI);
            }
        }

        /// <summary>
        /// Wraps the parser so that a bad AcqTime leaves the row with DateTime.MinValue instead of
        /// throwing.
        /// </summary>
        static void ParseAcqDateTime(QuantitationDataSet.BatchRow sampleRow, XmlNode sampleInfoNode)
        {
            System.DateTime dateTime = new System.DateTime();
            try {
                ParseAcqDateTime(out dateTime, sampleInfoNode);
            }
            catch (Exception e) {
                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse Worklist AcqDateTime for sample " + sampleRow.SampleName + ": " + e.Message);
            }
            sampleRow.AcqDateTime = dateTime;
        }

        /// <summary>
        /// DateTime.Parse uses the current culture, so how the text is read depends on the
        /// machine's regional settings, and unrecognized text throws FormatException.
        /// </summary>
        static void ParseAcqDateTime(out System.DateTime dateTime, XmlNode sampleInfoNode)
        {
            XmlNode acqTimeNode = sampleInfoNode.SelectSingleNode("AcqTime");
            dateTime = new System.DateTime();
            if (acqTimeNode != null && acqTimeNode.InnerText != null) {
		        dateTime = System.DateTime.Parse(acqTimeNode.InnerText); 
            }
            else {            	
                 Trace.WriteLineIf (ts.TraceWarning, "AcqDateTime element not found in Worklist");        	
            }        
        }

        /// <summary>
        /// Completed is assigned only when the element exists; otherwise the row keeps its column
        /// default.
        /// </summary>
        static void ParseCompletedFlag(QuantitationDataSet.BatchRow sampleRow, XmlNode sampleInfoNode)
        {
            XmlNode completedNode = sampleInfoNode.SelectSingleNode("RunCompletedFlag");
            if (completedNode != null && completedNode.InnerText != null) {
                sampleRow.Completed = (COMPLETED == completedNode.InnerText);
            }
            else {
                 Trace.WriteLineIf (ts.TraceWarning, "RunCompletedFlag element not found in Worklist for sample " + sampleRow.SampleName);
            }
        }

        /// <summary>
        /// Reads Devices.xml from the worklist's folder and takes the text between the first
        /// "&lt;Name&gt;" and the following "&lt;/Name&gt;" by plain string search, not XML
        /// parsing.
        /// </summary>
        string ReadInstrumentType()
        {
            string instrumentType = "ICPMS";
            try {
                string devicesXml = Path.Combine (Path.GetDirectoryName(worklistFile), "Devices.xml");
                // FileShare.ReadWrite lets the file be read while another process holds it open
                // for writing.
                StreamReader sr = new StreamReader(new FileStream(devicesXml, System.IO.FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                string xml = sr.ReadToEnd();
                sr.Close();
                string tmp = xml.Substring(xml.IndexOf("<Name>") + "<Name>".Length);
                instrumentType = tmp.Substring(0, tmp.IndexOf("</Name>"));
                return instrumentType;
            }
            catch (Exception e) {
                // Any failure, such as a missing file or a missing closing tag that makes
                // Substring throw, falls back to "ICPMS".
                Trace.WriteLineIf(ts.TraceWarning, "Failed to read instrument type from sample data: " + e.Message);
            }
            return instrumentType;
        }

        /// <summary>
        /// These IDs stay 0 until a matching header is found, and become -1 when that header's
        /// AttributeID does not parse.
        /// </summary>
        int sampleAmountAttrID;
        int totalSampleAmountAttrID;
        int atDilFactorID;

        /// <summary>
        /// Matches exact HeaderName strings; when a header appears more than once, the last node
        /// wins.
        /// </summary>
        void ReadCustomAttributeIDs(XmlNode root)
        {
            XmlNodeList attribsNodes = root.SelectNodes("WorklistInfo/AttributeInformation/Attributes");
            if (attribsNodes.Count > 0) {
                foreach(XmlNode attribsNode in attribsNodes) {
                    string headerName = GetElementText(attribsNode, "HeaderName");

                    if ("Sample Amount" == headerName) {
                        sampleAmountAttrID = ParseAttributeID(attribsNode, headerName, -1);
                    }
                    else if ("Total Sample Amount" == headerName) {
                        totalSampleAmountAttrID = ParseAttributeID(attribsNode, headerName, -1);
                    }
                    else if ("Auto Dilution Factor" == headerName) {
                        atDilFactorID = ParseAttributeID(attribsNode, headerName, -1);
                    }
                }
            }
        }

        /// <summary>
        /// A missing AttributeID gives null, which int.Parse rejects; that exception and any format
        /// error both return defaultValue.
        /// </summary>
        int ParseAttributeID(XmlNode attributeNode, string columnHeader, int defaultValue)
        {
            int id = defaultValue;
            try {
                string idStr = GetElementText (attributeNode, "AttributeID");
                id = int.Parse(idStr);
            }
            catch (Exception e) {
                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse " + columnHeader + " AttributeID: " + e.Message);
            }
            return id;
        }

        /// <summary>
        /// Matches each SampleDataArray entry's AttributeID against the IDs read by
        /// ReadCustomAttributeIDs and stores its DataValue in the matching numeric column.
        /// </summary>
        void ParseCustomAttributes(QuantitationDataSet.BatchRow sampleRow, XmlNode sampleNode)
        {
            string name = "SampleDataArray";
            XmlNodeList dataArrayNodes = sampleNode.SelectNodes(name);
            // -2 differs from the -1 used for unparsable header IDs, so an entry whose ID fails to
            // parse can never match a header whose ID also failed.
            int idParseError = -2;
            foreach(XmlNode dataArrayNode in dataArrayNodes) {
                int attributeID = ParseAttributeID(dataArrayNode, name, idParseError);
                if (idParseError != attributeID) {
                    string dataValue = GetElementText(dataArrayNode, "DataValue");
                    string sampleName = sampleRow.DataFileName;
                    // Empty or missing values are skipped, so the row keeps its prior
                    // SampleAmount, TotalSampleAmount or AutoDilution.
                    if (dataValue != null && string.Empty != dataValue) {
                        // The checks are ordered, so if two headers share an ID, only the first
                        // matching column is set; e.g. an entry with ID 5 and DataValue "0.25"
                        // sets SampleAmount = 0.25 when Sample Amount has ID 5.
                        if (sampleAmountAttrID == attributeID) {
                            try {
                                // Like the standard columns, these use invariant-culture parsing,
                                // so the decimal separator does not follow the regional settings.
                                sampleRow.SampleAmount = double.Parse(dataValue, CultureInfo.InvariantCulture);
                            }
                            catch (Exception e) {
                                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse custom attribute Sample Amount = " + dataValue + " for sample " + sampleName + ": " + e.Message);
                            }
                        }
                        else if (totalSampleAmountAttrID == attributeID) {
                            try {
                                sampleRow.TotalSampleAmount = double.Parse(dataValue, CultureInfo.InvariantCulture);
                            }
                            catch (Exception e) {
                                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse custom attribute Total Sample Amount = " + dataValue + " for sample " + sampleName + ": " + e.Message);
                            }
                        }
                        else if (atDilFactorID == attributeID) {
                            try {
                                sampleRow.AutoDilution = double.Parse(dataValue, CultureInfo.InvariantCulture);
                            }
                            catch (Exception e) {
                                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse custom attribute AutoDilution = " + dataValue + " for sample " + sampleName + ": " + e.Message);
                            }
                        }
                    }
                }
            }
        }
	}
}
