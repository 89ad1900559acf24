using System;
using System.IO;
using System.Globalization;
using System.Xml;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This class reads an acquisition method and its MRM scan element parameters.
    /// </summary>
    public class AcquisitionMethodReader : IDisposable
    {
        #region Public events and methods

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="acqMethod">acquisition method object</param>
        public AcquisitionMethodReader( AcquisitionMethod acqMethod )
        {
            // The reader fills this object through AddTimeSegment. Dispose only drops the
            // reference; it neither clears nor disposes the object.
            this.acqMethod = acqMethod;
        }

        /// <summary>
        /// Read the acquisition method and provide method parameters to below strongly typed properties
        /// </summary>
        /// <param name="acqSampleDirPath">Directory path to acquired sample</param>
        public void ReadFromSample( String acqSampleDirPath )
        {
            // Find path to AcquisitionMethodxxx.xml
            String acqMethodPath = AcquisitionMethod.GetAcquisitionMethodFilePath(acqSampleDirPath);
            
            // Read the whole acquisition method file
            acqMethod.ReadFromFile( acqMethodPath );

            // Get the document element/node
            XmlNode documentNode = acqMethod.XmlDataDoc.DocumentElement;

            // Select all time segments
            XmlNodeList timeSegNodes = documentNode.SelectNodes( "descendant::timeSegments/timeSegment" );

            // Segments are handled in document order, and each end time comes from the next
            // segment's start. If a later segment starts no later than an earlier one, SetEndTime
            // ignores it and the earlier end stays at Double.MaxValue.
            TimeSegment previousTimeSegment = null;
            foreach ( XmlNode timeSegmentNode in timeSegNodes )
            {
                // Read time segment
                int timeSegmentIndex = int.Parse(
                    GetElementText(timeSegmentNode, "index"), CultureInfo.InvariantCulture
                );

                // This uses the ScanElement parser. A missing startTime makes Double.Parse throw
                // ArgumentNullException rather than the ApplicationException that GetElementText
                // below would raise.
                double timeSegmentStartTime = ScanElement.ParseElementAsDouble(
                    timeSegmentNode, "startTime"
                );

                TimeSegment timeSegment = new TimeSegment(
                    timeSegmentIndex, timeSegmentStartTime
                );
                
                // Read scan elements
                ReadScanElements( timeSegmentNode, timeSegment );

                // Update previous time segment's end time, and remember current predecessor
                if ( previousTimeSegment != null )
                {
                    // Chaining happens before the isDataSaved check, so an unsaved segment still
                    // closes its saved predecessor. Example: starts 0, 5 and 12 give ends 5, 12
                    // and Double.MaxValue.
                    previousTimeSegment.SetEndTime( timeSegment.StartTime );
                }
                previousTimeSegment = timeSegment;

                // Go to next time segment if we don't want to save this time segment to QkAcqData
                XmlNode isDataSavedNode = timeSegmentNode.SelectSingleNode("isDataSaved");
                // Case-sensitive comparison. A missing element or any other text, such as "True",
                // leaves the segment out of the method.
                if ( isDataSavedNode != null && isDataSavedNode.InnerText == "true" )
                {
                    acqMethod.AddTimeSegment( timeSegment );
                }
            }

            // Maintain last time segment's end time to max
            if (previousTimeSegment != null)
            {
                // This is already the constructor default; the call keeps the last segment
                // open-ended.
                previousTimeSegment.SetEndTime( Double.MaxValue );
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Read acquisition method scan elements.
        /// Notice: LC injection page and peak profile simulator's MRM optimization updates
        /// compound parameters dynamically on a per run basis. This code does not take into
        /// account of that. They reflect what configured in Comopund DB method during
        /// LC injection page.
        /// </summary>
        /// <param name="timeSegmentNode">the scan elements' parent time segment</param>
        /// <param name="timeSegment">time segment data structure</param>
        private static void ReadScanElements( XmlNode timeSegmentNode, TimeSegment timeSegment )
        {
            XmlNodeList scanSegmentNodes = timeSegmentNode.SelectNodes("scanSegments/scanSegment");

            // Go through all scan segments. Each of scan segments could contain multiple scan elements
            foreach ( XmlNode scanSegmentNode in scanSegmentNodes )
            {
                // The scan type is read once per scan segment and applies to every scan element in
                // it.
                XmlNodeList scanElementNodes = scanSegmentNode.SelectNodes("scanElements/scanElement");

                // This is the scan type of all scan elements this time
                string scanTypeStr = GetElementText( scanSegmentNode, "scanType" );

                // Read scan elements
                foreach ( XmlNode scanElementNode in scanElementNodes )
                {
                    // Unrecognised scan types fall through every branch and are skipped without
                    // error. The MS1 and MS2 variants share a class and differ only in the flag
                    // that picks the ms1 or ms2 m/z elements.
                    if ( "MRM" == scanTypeStr )
                    {
                        timeSegment.AddScanElement( new MRMScanElement( scanElementNode ) );
                    }
                    else if ( "NeutralLoss" == scanTypeStr )
                    {
                        timeSegment.AddScanElement( new NeutralLossScanElement( scanElementNode ) );
                    }
                    else if ( "NeutralGain" == scanTypeStr )
                    {
                        timeSegment.AddScanElement( new NeutralGainScanElement( scanElementNode ) );
                    }
                    else if ( "PrecursorIon" == scanTypeStr )
                    {
                        timeSegment.AddScanElement( new PrecursorIonScanElement( scanElementNode ) );
                    }
                    else if ( "ProductIon" == scanTypeStr )
                    {
                        timeSegment.AddScanElement( new ProductIonScanElement( scanElementNode ) );
                    }
                    else if ( "MS1SIM" == scanTypeStr )
                    {
                        timeSegment.AddScanElement( new SIMScanElement( scanElementNode, true ) );
                    }
                    else if ( "MS2SIM" == scanTypeStr )
                    {
                        timeSegment.AddScanElement( new SIMScanElement( scanElementNode, false ) );
                    }
                    else if ( "MS1Scan" == scanTypeStr )
                    {
                        timeSegment.AddScanElement( new SingleQuadScanElement( scanElementNode, true ) );
                    }
                    else if ( "MS2Scan" == scanTypeStr )
                    {
                        timeSegment.AddScanElement( new SingleQuadScanElement( scanElementNode, false ) );
                    }
                }
            }
        }

        /// <summary>
        /// A convenient function that gets text of an element.
        /// Throws if the requested elemnet is not found.
        /// </summary>
        /// <param name="parentNode">elementName's parent node</param>
        /// <param name="elementName">element to read</param>
        /// <returns>text value of the element</returns>
        private static String GetElementText( XmlNode parentNode, String elementName )
        {
            // Find the requested element node
            XmlNode elementNode = parentNode.SelectSingleNode( elementName );

            // Test and get its text
            if ( elementNode == null )
                throw new ApplicationException( String.Format( CultureInfo.CurrentUICulture, Resources.ErrMsg_AcqMethodNodeNotFound, parentNode.BaseURI, elementName, parentNode.Name ) );

            // Unlike ScanElement.GetElementText, a missing element throws here instead of
            // returning null.
            return elementNode.InnerText;
        }

        #endregion

        #region Private and protected data

        private const String CatBase = "AcquisitionMethodReader";
        private const String CatError = "[ERROR] " + CatBase;
        private const String CatVerbose = "[VERBOSE] " + CatBase;

        private AcquisitionMethod acqMethod;
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Destructor
        /// </summary>
        ~AcquisitionMethodReader()
        {
            // The finalizer passes false, so no managed field is touched on the finalizer thread.
            Dispose( false );
        }

        /// <summary>
        /// Dispose all resources
        /// </summary>
        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// Only releases the reference to the acquisition method; no unmanaged resource is held.
        /// </summary>
        private void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( this.acqMethod != null )
                {
                    this.acqMethod = null;
                }
            }
        }

        #endregion
    }
}
