using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Data;
using System.Globalization;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This class represents an AcquisitionMethodxxx.xml file. 
    /// </summary>
    public class AcquisitionMethod
    {
        #region Public constants

        /// <summary>
        /// Acquisition data directory, e.g. "n.d/AcqData"
        /// </summary>
        public const string AcqDataDirName = "AcqData";
        /// <summary>
        /// Acquisition method directory pattern, e.g. "AcqMethod.m"
        /// </summary>
        public const string AcqMethodDirPattern = "*.m";
        /// <summary>
        /// Acquisition method file pattern, e.g. "AcquisitionMethod*.xml"
        /// </summary>
        public const string AcqMethodFilePattern = "*.xml";
        /// <summary>
        /// Acquisition method file only for method with LC, e.g. "n.d/AcqData/AcqMethod.xml"
        /// </summary>
        public const string AcqMethodFileWithLC = "AcqMethod.xml";
        /// <summary>
        /// Acquisition method file schema e.g. "qqqacqmethod.xsd"
        /// </summary>
        public const string AcqMethodSchemaFile = "qqqacqmethod.xsd";
        /// <summary>
        /// Acquisition method with LC file schema e.g. "acqmethod.xsd"
        /// </summary>
        public const string AcqMethodWithLCSchemaFile = "acqmethod.xsd";
        /// <summary>
        /// Acquisition method file name pattern, e.g. "192_1" in AcquisitionMethod192_1.xml
        /// </summary>
        public const string AcqMethodFileNamePattern = "192_1";

        #endregion

        #region Public methods

        /// <summary>
        /// Class constructor
        /// </summary>
        public AcquisitionMethod()
        {
            // Starts empty, so the getters return empty results until a method has been read.
            timeSegments = new List<TimeSegment>();
        }

        /// <summary>
        /// Set the path of acquisition data directory, n.d/AcqData
        /// </summary>
        /// <param name="acqSampleDirPath">path to .d directory</param>
        public void SetAcquisitionPath( string acqSampleDirPath )
        {
            // Any lookup failure is swallowed and the given sample path is kept instead.
            // IsAcquisitionMethodPresent then runs File.Exists on that path, which reports false
            // for a directory.
            try
            {
                acqMethodPath = GetAcquisitionMethodFilePath(acqSampleDirPath);
            }
            catch (Exception)
            {
                acqMethodPath = acqSampleDirPath;
            }
        }

        /// <summary>
        /// Load acquistion method XML document into memory
        /// </summary>
        /// <param name="acqMethodPath">path to acquisition method file in .d directory</param>
        public void ReadFromFile( string acqMethodPath )
        {
            // Clear old content of the acquisition method if any
            timeSegments.Clear();

            // Read the whole acquisition method file into a data set in memory
            try
            {
                // The invariant locale keeps the dataset's value handling the same on every
                // machine. InferSchema builds tables from the elements found in the file itself.
                DataSet ds = new DataSet();
                ds.Locale = CultureInfo.InvariantCulture;
                ds.ReadXml( acqMethodPath, XmlReadMode.InferSchema );

                acqMethodDoc = new XmlDataDocument( ds );
                // The stored path changes only after a successful read. On failure the document
                // and path are left as they were, but the segments were already cleared above.
                this.acqMethodPath = acqMethodPath;
            }
            catch ( Exception ex )
            {
                // Every failure, including a missing file or malformed XML, becomes an
                // ApplicationException carrying the path and the inner message text.
                throw new ApplicationException( string.Format( CultureInfo.CurrentUICulture, Resources.ErrMsg_FailedToReadAcqMethod, acqMethodPath, ex.Message ) );
            }
        }
        /// <summary>
        /// Find the acquisiton method file path giving a specified .d directory path
        /// </summary>
        /// <param name="acqSampleDirPath">acquisition .d directory path</param>
        /// <returns><.d directory path>/AcqData/<method directory>/AcquisitionMethod*.xml</returns>
        public static string GetAcquisitionMethodFilePath( string acqSampleDirPath )
        {
            // Find path to AcqMethod.xml
            string acqDataPath = acqSampleDirPath + @"/" + AcqDataDirName;
            
            if ( !Directory.Exists( acqDataPath ) )
                throw new ApplicationException( Resources.ErrMsg_AcqDataDirNotFound + acqDataPath );

            DirectoryInfo dir = new DirectoryInfo( acqDataPath );
            // Exactly one *.m directory is accepted. Finding none or several are both errors, so
            // the chosen method is never ambiguous.
            DirectoryInfo[] methDirs = dir.GetDirectories( AcqMethodDirPattern );
            if ( methDirs.Length == 0 )
                throw new ApplicationException( Resources.ErrMsg_NoAcqMethodFound + acqDataPath );

            if ( methDirs.Length > 1 )
                throw new ApplicationException( Resources.ErrMsg_MultipleMethodsFound + acqDataPath );

            string acqMethodFilePath = null;
            FileInfo[] xmlFiles = methDirs[0].GetFiles( AcqMethodFilePattern );
            // A single XML file is taken whatever its name.
            if ( xmlFiles.Length == 1 )  // Legacy
                acqMethodFilePath = xmlFiles[0].FullName;
            else if ( xmlFiles.Length > 1 )
            {
                // With several files, the first whose name contains 192_1 wins, in the order
                // GetFiles returns them. If none matches, the path stays null and the throw below
                // fires.
                foreach ( FileInfo xml in xmlFiles )
                    if ( xml.Name.Contains( AcqMethodFileNamePattern ) )
                    {
                        acqMethodFilePath = xml.FullName;
                        break;
                    }
            }

            if ( acqMethodFilePath == null )
                throw new ApplicationException( Resources.ErrMsg_AcqMethodFileNotFound + methDirs[0] );

            return acqMethodFilePath;
        }

        /// <summary>
        /// Find the acquisiton method .XML file path giving a specified .d directory path
        /// </summary>
        /// <param name="acqSampleDirPath">acquisition .d directory path</param>
        /// <returns><.d directory path>/AcqData/AcqMethod.xml</returns>
        public static string GetAcqMethodWithLC_FilePath( string acqSampleDirPath )
        {
            string acqDataPath = acqSampleDirPath + @"/" + AcqDataDirName;

            if ( !Directory.Exists( acqDataPath ) )
                throw new ApplicationException( Resources.ErrMsg_AcqDataDirNotFound + acqDataPath );

            // This file sits directly under AcqData, not inside the *.m directory.
            string acqMethodPath = acqDataPath + @"/" + AcqMethodFileWithLC;

            if( !File.Exists( acqMethodPath ) )
                throw new ApplicationException( Resources.ErrMsg_AcqMethodFileNotFound + acqDataPath );

            return acqMethodPath;
        }

        /// <summary>
        /// Return all of the acquisition method time segments
        /// </summary>
        /// <returns>An array of time segments</returns>
        public ITimeSegment[] GetTimeSegments()
        {
            // Returns a new array, so callers cannot add or remove segments. The segment objects
            // themselves are shared.
            return timeSegments.ToArray();
        }

        /// <summary>
        /// Return a time segment giving time segment index.
        /// </summary>
        /// <param name="timeSegmentIndex">number between 1 to max number of time segment</param>
        /// <returns>A time segment</returns>
        public ITimeSegment GetTimeSegmentByIndex( int timeSegmentIndex )
        {
            // Linear search that returns the first segment with this index, or null. Segments not
            // marked for saving were never added, so their indexes also give null.
            foreach ( TimeSegment timeSegment in timeSegments )
            {
                if ( timeSegment.Index == timeSegmentIndex )
                {
                    return timeSegment;
                }
            }

            return null;
        }

        /// <summary>
        /// Return a list of scans from all time segments that match to the specified scan type.
        /// </summary>
        /// <param name="scanType"></param>
        /// <returns></returns>
        public List<IScanElement> GetScans( MSScanType scanType )
        {
            List<IScanElement> scans = new List<IScanElement>();
            // The result follows segment order, and within a segment the order in which scans were
            // added.
            foreach ( TimeSegment timeSegment in timeSegments )
            {
                scans.AddRange( timeSegment.GetScanElements( scanType ) );
            }

            return scans;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Whether or not an acquisition method was saved with the acquired data.
        /// </summary>
        public bool IsAcquisitionMethodPresent
        {
            get
            {
                // False before any path is set, since File.Exists returns false for null.
                return File.Exists( acqMethodPath );
            }
        }

        /// <summary>
        /// Return XmlDataDocument object created from acquisition method file.
        /// </summary>
        public XmlDataDocument XmlDataDoc
        {
            get
            {
                return acqMethodDoc;
            }
        }

        /// <summary>
        /// Return dataset object created from acquisition method file.
        /// </summary>
        public DataSet DataSet
        {
            get
            {
                // Requires a successful ReadFromFile first; until then acqMethodDoc is null.
                return this.acqMethodDoc.DataSet;
            }
        }

        /// <summary>
        /// Return acquisiton method file path
        /// </summary>
        public string AcqMethodPath
        {
            get
            {
                return acqMethodPath;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Update internal time segment objects
        /// </summary>
        internal void AddTimeSegment( TimeSegment timeSegment )
        {
            timeSegments.Add(timeSegment);
        }

        #endregion

        #region Private data

        /// <summary>
        /// acquisition method dataset
        /// </summary>
        private XmlDataDocument acqMethodDoc;

        /// <summary>
        /// files paths
        /// </summary>
        private List<TimeSegment> timeSegments;
        private string acqMethodPath;
        #endregion
    }
}
