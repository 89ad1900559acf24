namespace Agilent.MassMelvavelmetry.Acquisition
{
    using System;
    using System.Xml;
    using System.IO;
    using System.IO.Compression;
    using System.Reflection;
    using System.Diagnostics;
    using System.Collections.Generic;

    /// <summary>
    ///Manages the Devices.xml file
    /// </summary>
    public class DevicesManager
    {
        /// <summary>The current file version</summary>
        private const int m_CurFileVersion = 1;
        /// <summary>
        /// Kept for element lookups by name, but the shown code passes the XPath text
        /// "//Devices//Device" directly rather than using this constant.
        /// </summary>
        private const string DeviceConst = "Device";

        /// <summary>
        ///Acquisition data path needs to be given
        /// </summary>
        private string m_AcqDataPath;

        /// <summary>
        ///The devices.xml
        /// </summary>
        private string m_DevicesFileName = null;

        /// <summary> Settings for validating the XML
        /// </summary>
        private XmlReaderSettings m_xmlReaderSettings = null;

        /// <summary> XmlNode corresponding with ExampleDevice element</summary>
        private XmlNode m_ExampleDeviceNode = null;

        /// <summary>
        /// Count of devices already in Devices.xml plus those added in this session. AddDevice
        /// pre-increments it, so with three devices on file the next new device gets ID 4.
        /// </summary>
        private int m_DevicesCount;

        /// <summary>
        /// Set when AddDevice changes the in-memory list, so that Write saves the file only if
        /// something changed. It stays set after a save; nothing shown clears it.
        /// </summary>
        private bool m_bIsDirty;

        /// <summary>
        /// Folder holding the schema and the devices_example.xml template. Init fills it before any
        /// file is read, because both the template copy and the reader settings build their paths
        /// from it.
        /// </summary>
        private string m_SchemasDefaultDir;

        /// <summary>
        /// Changed this to a dictionary so that the devices can be quickly looked up if needed.
        /// </summary>
        private Dictionary<string, DeviceInfo> m_AddedDevices;

        /// <summary>
        ///Constructor
        /// </summary>
        public DevicesManager()
        {
            // The key is the device name with the ordinal number appended, so "DAD" with ordinal 1
            // becomes "DAD1".
            m_AddedDevices = new Dictionary<string, DeviceInfo>();
            
        }

        /// <summary>
        /// Close the opened xml file if there is any.
        /// </summary>
        public void Close()
        {
            // After Close the dictionary is null, so AddDevice, GetDeviceID and Write will throw
            // until Init is called again. Init recreates the dictionary.
            if (m_AddedDevices != null)
            {
                m_AddedDevices.Clear();
                m_AddedDevices = null;
            }
            m_DevicesFileName = null;
            m_DevicesCount = 0;
        }

        /// <summary>
        ///Open the Devices.xml and build up data structures to corresponding node
        /// </summary>
        /// <param name="acqDataPath"></param>
        public void Init(string acqDataPath)
        {
            try
            {
                Trace.WriteLine("LCDW:InsideInit");

                // A null path is rejected here; an empty path is not checked.
                if (acqDataPath == null)
                {
                    Trace.WriteLine("LCDW:NullDataPath");
                    throw new System.InvalidOperationException("Acquisition Data Path is null");
                }
                else
                {
                    m_AcqDataPath = acqDataPath;
                }
                // The schema folder comes from a COM utility when it is registered. If creating
                // the object or the call fails, the folder holding this assembly is used instead.
                try
                {
                    AGTPICSYSSERVICESLib.Utility utObj = null;
                    utObj = new AGTPICSYSSERVICESLib.UtilityClass();
                    m_SchemasDefaultDir = utObj.GetSchemasDefaultFolder();
                    utObj = null;
                }
                catch (Exception)
                {
                    m_SchemasDefaultDir = System.IO.Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
                }

                Trace.WriteLine("LCDW:InsideInit" + m_SchemasDefaultDir);

                if (null == m_AddedDevices)
                {
                    m_AddedDevices = new Dictionary<string, DeviceInfo>();
                }

                // This must run after m_SchemasDefaultDir is set, because opening the file may
                // copy the template and load the schema from that folder.
                ReadDevicesInformation();

            }
            catch (System.Exception)
            {
                
                throw;
            }
        
        }


        /// <summary>
        ///Opens Devices.xml and fills private member devices structure
        /// </summary>
        private void ReadDevicesInformation()
        {
            try
            {
                // m_DevicesFileName is set only after a successful open, so a second Init on the
                // same instance is refused.
                if (null == m_DevicesFileName)
                {
                    OpenDevicesXmlFile();
                }
                else
                {
                    throw new System.InvalidOperationException("Need to call Close function before reading data ");
                }

            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
            }
        }



        /// <summary>
        /// Adds a device, or merges its StoredDataType bits into the existing entry with the same
        /// name and ordinal. Model, serial number, type and delay from a repeat call are ignored.
        /// </summary>
        public void AddDevice(string Name,string ModelNumber, int OrdinalNumber,
		    string SerialNumber, int Type, int StoredDataType, double Delay)
        {
            // Plain concatenation can make different pairs collide: "A" with 11 and "A1" with 1
            // both give "A11".
            string lookUpString = Name + OrdinalNumber.ToString();

            if (false == m_AddedDevices.ContainsKey(lookUpString))
            {
                DeviceInfo deviceInfo = null;
                deviceInfo = new DeviceInfo(++m_DevicesCount, Name, ModelNumber, OrdinalNumber, SerialNumber, Type,
                    StoredDataType, Delay);

                m_AddedDevices.Add(lookUpString, deviceInfo);
                m_bIsDirty = true;
            }
            else
            {
                DeviceInfo deviceInfo = null;
                m_AddedDevices.TryGetValue(lookUpString, out deviceInfo);
                // The early return happens only when every bit of the new mask is already stored.
                // For example, old 1 and new 3 reach the OR below and become 3.
                if (StoredDataType == (deviceInfo.StoredDataType & StoredDataType))
                {
                    Debug.Print("Stored Data Type is the same");
                    // The dirty flag is left as it is, so earlier unsaved changes are still written.
                    return;
                }
                // Bitwise OR merges the data kinds. For example, 1 | 4 = 5 means chromatograms and
                // spectra.
                deviceInfo.StoredDataType |= StoredDataType;
                m_bIsDirty = true;
            }


        }

        /// <summary>
        /// Live devices information does not get written on device or method-unload/close.
        /// SOftware has to call this function to dump all the writtenInfomration.
        /// THis caching is done because this function is called each time by many
        /// plugins and hence should be cached for better performance.
        /// </summary>
        public void Write()
        {
            // The file name is null if Init never succeeded, so the flag guards only against
            // rewriting unchanged data, not against an unopened file.
            if (m_bIsDirty)
            {
                WriteDevicesXMLFile(m_DevicesFileName);
            }
        }

        /// <summary>
        /// Finds the device in the added devices list and gives its device ID.
        /// If the device has not been added, the next free device ID is given.
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="OrdinalNumber"></param>
        /// <returns></returns>
        public int GetDeviceID(string Name, int OrdinalNumber)
        {
            // The key must be built exactly as in AddDevice, name followed by ordinal, or lookups
            // will miss.
            string lookUpString = Name + OrdinalNumber.ToString();

            if (m_AddedDevices.ContainsKey(lookUpString))
            {
                DeviceInfo deviceInfo = null;
                m_AddedDevices.TryGetValue(lookUpString, out deviceInfo);
                return deviceInfo.DeviceID;
            }
            // This predicts the ID the next AddDevice would assign. Nothing is reserved, so two
            // calls before adding return the same number.
            return m_DevicesCount + 1;


        }


        /// <summary>
        ///Schema validation event handler
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">validationEventArgs</param>
        private void DevicesXMLValidationHandler(object sender, System.Xml.Schema.ValidationEventArgs args)
        {
            // Throwing from the handler stops the read at the first schema error. The exception
            // travels out of XmlReader into ReadDevicesXMLFile.
            string exceptionMessage = m_DevicesFileName + " is not valid \n" +
                                      args.Message;
            throw new System.InvalidOperationException(exceptionMessage);
        }

        /// <summary>
        /// Check if the XML is opened.
        /// </summary>
        private void ValidateFileOpen()
        {
            if (null == m_DevicesFileName)
            {
                throw new System.InvalidOperationException("Need to call Read function before accessing data ");
            }
        }


        

        /// <summary>
        /// Open the XML file( may be a validation is required on the XML length)
        /// </summary>
        private void OpenDevicesXmlFile()
        {
            Trace.WriteLine("LCDW::OpenDevicesXmlFile");
            // The file always sits directly under the acquisition path as Devices.xml, with a
            // backslash separator.
            string devicesFileName = m_AcqDataPath + "\\" +
                                    SharedMSStrings.Devices_FileName;
            Trace.WriteLine("LCDW::DevicesFileName = " + devicesFileName);
            try
            {



                // This can only match after an open succeeded. ReadDevicesInformation refuses to
                // reopen in that case, so it never runs from there.
                if (m_DevicesFileName != null && m_DevicesFileName != devicesFileName)
                {
                    Close();
                }


                // The settings must exist before ReadDevicesXMLFile, which throws if they are
                // null. They are built once and reused.
                SetXmlReaderSettings();

                try
                {
                    // A new acquisition gets a copy of the template with its sample Device
                    // elements stripped. The first removed Device is kept as a pattern for new
                    // entries.
                    if (!File.Exists(devicesFileName))
                    {
                        Trace.WriteLine("LCDW::DevicexXML does not exist");
                        // File.Copy throws if the template is missing. The outer catch then calls
                        // Close and rethrows.
                        File.Copy(m_SchemasDefaultDir + "\\" + "devices_example.xml", devicesFileName);

                        XmlDocument devicesDoc = new XmlDocument();
                        // A null resolver stops Load from fetching external DTDs or entities.
                        devicesDoc.XmlResolver = null;
                        devicesDoc.Load(devicesFileName);

                        //Get the example device node to use in WriteDevicesXMLFile function

                        m_ExampleDeviceNode = devicesDoc.SelectSingleNode("//Devices//Device");

                        // Remember to set the count of the devices to 0
                        m_DevicesCount = 0;

                        // This result is overwritten on the next line, so removal uses the
                        // document root as the parent.
                        XmlNode devicesNode = devicesDoc.SelectSingleNode("//Devices");
                        
                        devicesNode = devicesDoc.DocumentElement;

                        


                        // SelectNodes returns a list that does not change as nodes are removed, so
                        // the count fixed here stays valid.
                        XmlNodeList devicesNodes = devicesDoc.SelectNodes("//Devices//Device");

                        XmlNode devNode = null;
                        int devicesNodesCount = devicesNodes.Count;

                        for (int i = 0; i < devicesNodesCount; i++)
				        {
                            devNode = devicesNodes[i];
                            // RemoveChild on the root throws if a Device element is nested
                            // anywhere other than directly under the root.
                            devicesNode.RemoveChild(devNode);
				        }


                        devicesDoc.Save(devicesFileName);
                    }
                    else
                    {
                        // For an existing file the pattern node still comes from the template, not
                        // from the file, so new entries always follow the template's child layout.
                        if(null == m_ExampleDeviceNode)
                        {
                            XmlDocument devicesDoc = new XmlDocument();
                            devicesDoc.XmlResolver = null;
                            devicesDoc.Load(m_SchemasDefaultDir + "\\" + "devices_example.xml"); 
                            //Get the example device node to use in WriteDevicesXMLFile function
                            m_ExampleDeviceNode = devicesDoc.SelectSingleNode("//Devices//Device");

                            
                        }

                    }

                }

                catch (Exception e)
                {
                    Trace.WriteLine("LCDW::In Catch: " + e.ToString()); 
                    throw;
                }

                // The device count is added to what is already in m_DevicesCount. It is reset to 0
                // only in the template branch.
                ReadDevicesXMLFile(devicesFileName);

                // This is set last, so a failed open leaves the instance looking unopened.
                m_DevicesFileName = devicesFileName;

            }
            catch (System.Exception e)
            {
                Trace.WriteLine("LCDW::In Outer Catch: " + e.ToString()); 
            
                // Any failure clears the device list. Later calls then hit a null dictionary.
                Close();

                throw;
            }

        }


        /// <summary>
        /// Prepare the XML validation settings with schema validation enabled.
        /// </summary>
        private void SetXmlReaderSettings()
        {
            if (null == m_xmlReaderSettings)
            {
                m_xmlReaderSettings = new XmlReaderSettings();

                // Fragment conformance lets the reader accept content without a single root.
                // Validation against Devices.xsd still applies.
                m_xmlReaderSettings.ConformanceLevel = ConformanceLevel.Fragment;
                m_xmlReaderSettings.IgnoreWhitespace = true;
                m_xmlReaderSettings.IgnoreComments = true;

                string schemaFile = m_SchemasDefaultDir + "\\" + SharedMSStrings.Devices_SchemaFileName;

                Trace.WriteLine("LCDW::SchemaFile = " + schemaFile);
                // Set Schema Validation
                m_xmlReaderSettings.Schemas.Add(null, schemaFile);
                // Schema validation with the handler below turns every error and warning into an
                // exception.
                m_xmlReaderSettings.ValidationType = ValidationType.Schema;
                m_xmlReaderSettings.ValidationEventHandler +=
                    new System.Xml.Schema.ValidationEventHandler(DevicesXMLValidationHandler);
            }

        }


        /// <summary>
        /// Reads the devices XML file, checks its file version and counts the devices in it.
        /// </summary>
        /// <param name="devicesFileName">XML file name.</param>
        private void ReadDevicesXMLFile(string devicesFileName)
        {
            // This method needs SetXmlReaderSettings to have run and a file name to be set.
            if (null == devicesFileName || null == m_xmlReaderSettings)
            {

                throw new System.InvalidOperationException("ReadDevicesXMLFile");
            }

            XmlReader reader = null;


            try
            {
                reader = XmlReader.Create(devicesFileName, m_xmlReaderSettings);
                Trace.WriteLine("LCDW:: DeviceReader Created successfully"); 

                System.Xml.XPath.XPathDocument doc = new System.Xml.XPath.XPathDocument(reader);
                System.Xml.XPath.XPathNavigator nav = doc.CreateNavigator();

                System.Xml.XPath.XPathNavigator fileVersionNode = nav.SelectSingleNode("//Version");

                // A missing Version element is accepted. A present one must equal m_CurFileVersion
                // (1) or reading fails.
                if (fileVersionNode != null)
                {
                    // ValueAsInt throws a FormatException if the text is not an integer.
                    int fileVersion = fileVersionNode.ValueAsInt;

                    if (m_CurFileVersion != fileVersion)
                    {
                        throw new System.IO.InvalidDataException("Given fileVersion is " + fileVersion +
                                                                 ". Expected fileVersion is " +
                                                                 m_CurFileVersion);
                    }

                }




                // Read Devices
                System.Xml.XPath.XPathNodeIterator deviceNodes = nav.Select("//Devices//Device");
                // Every Device element adds one, so after a template copy with all Device elements
                // removed the count stays at 0.
                while (deviceNodes.MoveNext())
                {
                    m_DevicesCount += 1;
                }


            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

                if (reader != null)
                {
                    // The reader is closed even when validation throws, so the file is not left
                    // locked.
                    reader.Close();
                }

            }
        }


        /// <summary>
        /// Writes information gathered into the devices.xml file.
        /// The function checks for duplicates before writing.
        /// </summary>
        /// <param name="devicesFileName"></param>
        private void WriteDevicesXMLFile(string devicesFileName)
        {
            // Rewrites the whole file. Existing entries are matched by Name and ordinal, as the
            // in-memory list is keyed.
            try
            {
                XmlDocument devicesDoc = new XmlDocument();
                devicesDoc.XmlResolver = null;

                // The file is reloaded on every write, so edits made to the file since the last
                // save are kept.
                devicesDoc.Load(devicesFileName);

                XmlNode devicesNode = devicesDoc.SelectSingleNode("//Devices");

                XmlNode rootNode = devicesDoc.DocumentElement;

                XmlNode existingDeviceNode = devicesDoc.SelectSingleNode("//Devices//Device");

                Dictionary<string, DeviceInfo>.Enumerator enumerator;
                enumerator = new Dictionary<string, DeviceInfo>.Enumerator();
                enumerator = m_AddedDevices.GetEnumerator();


                DeviceInfo deviceInfo = null;
                while (enumerator.MoveNext())
                {
                    deviceInfo = enumerator.Current.Value;

                    XmlNode existingDevNode = null;

                    string deviceName = deviceInfo.Name ?? string.Empty;
                    // The first Device with a matching Name and ordinal wins. An entry without an
                    // ordinal element is matched by Name only.
                    string ordinalText = deviceInfo.OrdinalNumber.ToString();
                    foreach (XmlNode deviceNode in rootNode.SelectNodes("//Devices//Device"))
                    {
                        XmlNode nameNode = deviceNode.SelectSingleNode("Name");
                        XmlNode ordinalNode = deviceNode.SelectSingleNode(DevicesConstants.OrdinalNumber);
                        if (null != nameNode && nameNode.InnerText == deviceName &&
                            (null == ordinalNode || ordinalNode.InnerText == ordinalText))
                        {
                            existingDevNode = deviceNode;
                            break;
                        }
                    }


                    if (null != existingDevNode)
                    {
                        int existingStoredDataType;

                        // This assumes the StoredDataType element exists and has a text child
                        // holding an integer. If not, it throws a NullReferenceException or a
                        // FormatException.
                        existingStoredDataType = Convert.ToInt32(existingDevNode.SelectSingleNode("StoredDataType").FirstChild.Value);

                        int newStoredDataType;

                        // The OR only adds bits; a data kind already in the file is never removed.
                        // For example, a file with 2 and a device with 1 give 3.
                        newStoredDataType = deviceInfo.StoredDataType | existingStoredDataType;

                        existingDevNode.SelectSingleNode("StoredDataType").FirstChild.Value = newStoredDataType.ToString();

                    }

                    else
                    {
                        // The node must be imported because m_ExampleDeviceNode belongs to the
                        // template document. Appending it directly would throw.
                        XmlNode newDevNode = devicesDoc.ImportNode(m_ExampleDeviceNode, true);
                        XmlNodeList childList = newDevNode.ChildNodes;

                        // Since the deviceID attribute is removed, but we have to write this new device, we need to set as follows:
                        newDevNode.Attributes.Item(0).Value = deviceInfo.DeviceID.ToString();

                        // Every child of the template Device must be one of the names below, or
                        // the write fails. DisplayName in DevicesConstants has no case here.
                        foreach (XmlNode childNode in childList)
                        {
                            switch (childNode.Name)
                            {
                                case DevicesConstants.DeviceID:
                                    {
                                        // Fields other than SerialNumber assume the template
                                        // element already holds a text child. An empty element
                                        // would throw here.
                                        childNode.FirstChild.Value = deviceInfo.DeviceID.ToString();
                                        break;
                                    }
                                case DevicesConstants.DeviceName:
                                    {
                                        childNode.FirstChild.Value = deviceInfo.Name;
                                        break;
                                    }

                                case DevicesConstants.ModelNumber:
                                    {
                                        childNode.FirstChild.Value = deviceInfo.ModelNumber;
                                        break;
                                    }

                                case DevicesConstants.OrdinalNumber:
                                    {
                                        childNode.FirstChild.Value = deviceInfo.OrdinalNumber.ToString();
                                        break;
                                    }

                                case DevicesConstants.SerialNumber:
                                    {
                                        // An empty SerialNumber element has no text child to
                                        // overwrite, so one is created.
                                        if (null == childNode.FirstChild)
                                        {
                                            childNode.AppendChild(devicesDoc.CreateTextNode(deviceInfo.SerialNumber));
                                        }
                                        else
                                        {
                                            childNode.FirstChild.Value = deviceInfo.SerialNumber;
                                        }
                                        break;
                                    }

                                case DevicesConstants.DeviceType:
                                    {
                                        childNode.FirstChild.Value = deviceInfo.Type.ToString();
                                        break;
                                    }

                                case DevicesConstants.StoredDataType:
                                    {
                                        childNode.FirstChild.Value = deviceInfo.StoredDataType.ToString();
                                        break;
                                    }

                                case DevicesConstants.Delay:
                                    {
                                        // ToString uses the invariant culture, so the decimal
                                        // separator does not depend on machine settings.
                                        childNode.FirstChild.Value = deviceInfo.Delay.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                        break;
                                    }
                                default:
                                    throw new System.IO.InvalidDataException("Invalid element " + childNode.Name +
                                                                             " in devices.xml file");

                            }

                        }




                        // New devices go under the first Devices element found anywhere, not
                        // necessarily the root.
                        devicesNode.AppendChild(newDevNode);
                    }
                    
                    
                                                                

                }


                
                // Save replaces the file whole. A failure part way can leave it incomplete.
                devicesDoc.Save(devicesFileName);


            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }

        }


    }
}
