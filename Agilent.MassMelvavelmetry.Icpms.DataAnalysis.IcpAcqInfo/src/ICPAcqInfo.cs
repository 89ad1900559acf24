/*
 * Loads the extra acquisition data kept as side files inside an ICP-MS data folder and exposes it
 * through read-only properties. The constructor stores the folder path and then runs
 * ReadLevelInfo, ReadTuneFiles and ReadIstdConc once each. Those methods fill fields that the
 * properties return directly, so callers receive the instance's own lists and dictionaries. Level
 * and method path come from INI-style keys in lvlinfo.icp. Custom and ISTD concentrations and
 * tune-step records come from binary files, read with BinaryReader as little-endian Int32 and
 * Single values plus fixed-width character fields cut at the first null.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region Level Info File

    /// <summary>
    /// Header shared by data.std and custconc.icp: a 32-byte tag followed by a 4-byte count, so
    /// entries begin at byte 36. In data.std a negative count carries an ISTD level instead of an
    /// entry count.
    /// </summary>
    public class ISTDFILEHDR
    {
	    public string	    szTAG;
	    public long	    lNum;
    }

    /// <summary>
    /// One 34-byte entry following that header: Int32 tune step, Int32 mass, 12-byte element name,
    /// Single concentration, 10-byte unit.
    /// </summary>
    public class ISTDFILEENTRY
    {
	    public long	    lTuneStep;
	    public long	    lMass;
	    public string	    szElement;
	    public float	    fConc;
	    public string	    szUnit;
    }

    /// <summary>
    /// Header of mtinfo.icp or acqinfo.icp: a 32-byte tag and four Int32 values, 48 bytes in all;
    /// StepOffset is the absolute byte position of the first step record.
    /// </summary>
    public class TnstHeaderRec
    {
	    public string   Tag;
	    public long    MassOffset;
	    public long    StepOffset;
	    public long    NumStep;
	    public long    Reserved2;		// Offset to additional parameters
    }

    public class TnstMassRec
    {
	    public long    [] NumStep;
    }

    /// <summary>
    /// One 572-byte tune-step record: three 4-byte values, a 260-byte path, a 260-byte file name,
    /// 32 bytes of date text and two Int32 values.
    /// </summary>
    public class TnstStepRec
    {
	    public long    NumGroup;
	    public long    UsedFlag;
	    public float    StabTime;
	    public string   TunePath;
	    public string   TuneFile;
        public string   TuneDate;       // format: yyyy-mm-dd hh:mm:ss
        public long    Reserved1;
	    public long    Reserved2;		// Offset to additional parameters
    }


    /// <summary>
    /// The switch levels are read once, when the class is first used, so changing the switch
    /// afterwards does not change what the properties return.
    /// </summary>
    internal class TraceSettings
    {
        private const string TraceSwitchName = "QuantMethodSetup";
        private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, TraceSwitchName + " trace switch");
        private static bool traceError = traceSwitch.TraceError;
        private static bool traceWarning = traceSwitch.TraceWarning;
        private static bool traceInfo = traceSwitch.TraceInfo;
        private static bool traceVerbose = traceSwitch.TraceVerbose;

        internal static bool TraceError { get { return traceError; } }
        internal static bool TraceWarning { get { return traceWarning; } }
        internal static bool TraceInfo { get { return traceInfo; } }
        internal static bool TraceVerbose { get { return traceVerbose; } }
    }

    /// <summary>
    /// Concentration entry handed to callers, built from an ISTDFILEENTRY; the unit text is not
    /// carried over and the value is widened through FToD.
    /// </summary>
    public class CustomConc
    {
        public Int32    TuneStep;
        public Int32    Mass;
        public string   ElementName;
        public double   CuntomConc;
    }
    /// <summary>
    /// Exposes the additional acquisition info (levels, concentrations, tune files) of an ICP-MS data file
    /// </summary>

    public class IcpDataAdditionalInfoAccess
    {
        private const string CatBase = "IcpAcqAccess";
        private const string CatError = "[ERROR] IcpAcqAccess";
        private const string CatInfo = "[INFO] IcpAcqAccess";
        private const string CatVerbose = "[VERBOSE] IcpAcqAccess";

        private const string Sect_LevelInfo = "LevelInfo";
        private const string Sect_MethInfo = "MethInfo";

        private const string Key_TuneStep = "Step";
        private const string Key_Mass = "Mass";
        private const string Key_CustomConc = "CustomConc";
        private const string Key_Level = "Level";
        private const string Key_Name = "Name";
        private const string Key_MethPath = "MethPath";


        // filename to read
        private const string LevelInfoFile = "lvlinfo.icp";
        private const string MTAcqInfoFile = "mtinfo.icp";
        private const string NonMTAcqInfoFile = "acqinfo.icp";
        private const string IstdInfoFile = "data.std";
        private const string CustConcInfoFile = "custconc.icp";

        private const string TNSTEP_TAG = "ICP-MS Tune Step Info";
        private const string TAG_ISTD_LIST = "ISTD LIST";

        /// <summary>
        /// Level from data.std: the negated header count when that count is negative, 1 when
        /// data.std is absent, -1 when the file holds an entry list.
        /// </summary>
        int m_istdConcLevel;
        /// <summary>
        /// Calibration level from lvlinfo.icp, 0 when the Level key yields an empty string.
        /// </summary>
        int m_calLevel;
        /// <summary>
        /// True when the ISTD concentration comes from a level rather than from the entries in
        /// m_istdConc.
        /// </summary>
        bool m_useIstdConcInLenel;
        string m_dataFile;
        List<CustomConc> m_customConc;
        List<CustomConc> m_istdConc;
        /// <summary>
        /// Keyed by 1-based tune step number; only steps whose UsedFlag is nonzero get an entry,
        /// and the three tune dictionaries share the same keys.
        /// </summary>
        Dictionary<int, string> m_tunePath;
        Dictionary<int, string> m_tuneFile;
        Dictionary<int, DateTime> m_tuneDateTime;
        string m_methPath;

        #region Public Interface

        /// <summary>
        /// dataFile is a folder path that each reader combines with a side-file name, so it must be
        /// assigned before the three reads run. Exceptions from a read, such as a short file, an
        /// unparsable level or date, or a text field without a null, propagate out of the
        /// constructor.
        /// </summary>
        public IcpDataAdditionalInfoAccess(string dataFile)
        {
            Trace.WriteLineIf(TraceSettings.TraceInfo, "Enter constructor");

            m_calLevel = 0;
            m_dataFile = null;
            m_methPath = null;
            m_customConc = new List<CustomConc>();
            m_istdConc = new List<CustomConc>();
            m_tunePath = new Dictionary<int, string>();
            m_tuneFile = new Dictionary<int, string>();
            m_tuneDateTime = new Dictionary<int, DateTime>();
            
            m_dataFile = dataFile;
            ReadLevelInfo();
            ReadTuneFiles();
            ReadIstdConc();

            Trace.WriteLineIf(TraceSettings.TraceInfo, "Exit constructor");
        }

        public string DataFile
        {
            get { return m_dataFile; }
        }

        public bool UseIstdConcInLenel
        {
            get { return m_useIstdConcInLenel; }
        }

        public int IstdConcLevel
        {
            get { return m_istdConcLevel; }
        }

        public int CalLevel
        {
            get { return m_calLevel; }
        }

        /// <summary>
        /// Returns the internal list itself, so changes a caller makes are seen by this instance
        /// and by later callers.
        /// </summary>
        public List<CustomConc> CustomConc
        {
            get { return m_customConc; }
        }
        public List<CustomConc> IstdConc
        {
            get { return m_istdConc; }
        }
        public Dictionary<int, string> TunePath
        {
            get { return m_tunePath; }
        }
        public Dictionary<int, string> TuneFile
        {
            get { return m_tuneFile; }
        }
        public Dictionary<int, DateTime> TuneDate
        {
            get { return m_tuneDateTime; }
        }
        public string MethPath 
        {
            get { return m_methPath; }
        }
        #endregion // Public Interface

        /// <summary>
        /// Reads lvlinfo.icp first and then custconc.icp; the two reads are independent, and a
        /// missing custconc.icp leaves m_customConc empty.
        /// </summary>
        private void ReadLevelInfo()
        {
            Trace.WriteLineIf(TraceSettings.TraceInfo, "Enter ReadLevelInfo");

            string ifile = Path.Combine(m_dataFile, LevelInfoFile);
            // The empty-string default marks a missing Level key; a non-numeric value makes
            // Convert.ToInt32 throw FormatException.
            string lvlStr = IcpIniFile.GetPrivateProfileString(Sect_LevelInfo, Key_Level, "", ifile);
            if (lvlStr == "")
                m_calLevel=0; // Multi-Meth dataset.
            else 
                m_calLevel = Convert.ToInt32(lvlStr);

            m_methPath = IcpIniFile.GetPrivateProfileString(Sect_MethInfo, Key_MethPath, "", ifile);

            // Processing custconc.icp file
            string iFile = Path.Combine(m_dataFile, CustConcInfoFile);
            if (File.Exists(iFile))
            {
                using (FileStream fs = new FileStream(iFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // read header
                        ISTDFILEHDR isHdrRec = ReadIstdInfoHeader(br);
                        // A count of zero or less reads no entries, leaving m_customConc empty.
                        if (isHdrRec.lNum > 0)
                        {
                            // read mass/element entries
                            ISTDFILEENTRY isRec;
                            long pos;
                            for (int i = 0; i < (int)isHdrRec.lNum; i++)
                            {
                                isRec = new ISTDFILEENTRY();
                                isRec.lTuneStep = br.ReadInt32();
                                isRec.lMass = br.ReadInt32();
                                // ReadChars counts decoded characters, not bytes, so the position
                                // is saved and reset to exactly 12 bytes past the field start,
                                // which keeps the following Single aligned.
                                pos = br.BaseStream.Position;
                                isRec.szElement = TrimNull(new string(br.ReadChars(12)));
                                br.BaseStream.Position = pos + 12;
                                isRec.fConc = br.ReadSingle();
                                pos = br.BaseStream.Position;
                                isRec.szUnit = TrimNull(new string(br.ReadChars(10)));
                                br.BaseStream.Position = pos + 10;

                                CustomConc cc = new CustomConc();
                                cc.Mass = (int)isRec.lMass;
                                cc.TuneStep = (int)isRec.lTuneStep;
                                cc.ElementName = isRec.szElement;
                                cc.CuntomConc = FToD(isRec.fConc);
                                m_customConc.Add(cc);
                            }
                        }
                    }
                }
            }
            Trace.WriteLineIf(TraceSettings.TraceInfo, "Exit ReadLevelInfo");
        }

        private void ReadTuneFiles()
        {
            long pos;
            bool mtFlag = false;
            string path = null;

            Trace.WriteLineIf(TraceSettings.TraceInfo, "Enter ReadTuneFiles");

            // mtinfo.icp takes precedence and acqinfo.icp is used only when it is missing; with
            // neither file all three tune dictionaries stay empty.
            path = Path.Combine(m_dataFile, MTAcqInfoFile);
            if (File.Exists(path))
                mtFlag = true;
            else
            {
                path = Path.Combine(m_dataFile, NonMTAcqInfoFile);
                if (File.Exists(path))
                    mtFlag = false;
                else {
                    Trace.WriteLineIf(TraceSettings.TraceInfo, "Exit ReadTuneFiles");
                    return;
                }
            }
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (BinaryReader br = new BinaryReader(fs))
                {
                    TnstHeaderRec hdr = ReadAcqInfoHeader(br);

                    // Processing Tune Step info in the acqinfo.icp file
                    br.BaseStream.Seek(hdr.StepOffset, SeekOrigin.Begin);
                    if (hdr != null)
                    {
                        int numToRead;
                        // An mtinfo.icp file is read as six step records whatever NumStep says,
                        // while acqinfo.icp uses the header's NumStep.
                        if (mtFlag)
                            numToRead = 6;
                        else
                            numToRead = (int)hdr.NumStep;

                        for (int i = 0; i < numToRead; i++)
                        {
                            TnstStepRec step = new TnstStepRec();
                            step.NumGroup = br.ReadInt32();
                            step.UsedFlag = br.ReadInt32();
                            step.StabTime = br.ReadSingle();
                            pos = br.BaseStream.Position;
                            step.TunePath = TrimNull(new string(br.ReadChars(260)));
                            br.BaseStream.Position = pos + 260;
                            pos = br.BaseStream.Position;
                            step.TuneFile = TrimNull(new string(br.ReadChars(260)));
                            br.BaseStream.Position = pos + 260;
                            pos = br.BaseStream.Position;
                            step.TuneDate = TrimNull(new string(br.ReadChars(32)));
                            br.BaseStream.Position = pos + 32;
                            step.Reserved1 = br.ReadInt32();
                            step.Reserved2 = br.ReadInt32();
                            if (step.UsedFlag != 0)
                            {
                                // Keys are i + 1, so the third record read becomes step 3 even
                                // when earlier records are unused and skipped.
                                m_tunePath.Add(i + 1, step.TunePath);
                                m_tuneFile.Add(i + 1, step.TuneFile);
                                // An empty date maps to DateTime.MinValue; non-empty text is
                                // parsed by Convert.ToDateTime with the current culture and throws
                                // FormatException if it cannot be parsed.
                                if (step.TuneDate.Length > 0)
                                    m_tuneDateTime.Add(i + 1, Convert.ToDateTime(step.TuneDate));
                                else
                                    m_tuneDateTime.Add(i + 1, DateTime.MinValue);
                            }
                        }
                    }
                }
            }
            Trace.WriteLineIf(TraceSettings.TraceInfo, "Exit ReadTuneFiles");
        }
        /// <summary>
        /// Fills either the ISTD level or the per-mass ISTD list from data.std, never both.
        /// </summary>
        private void ReadIstdConc()
        {
            // Processing data.std file
            Trace.WriteLineIf(TraceSettings.TraceInfo, "Enter ReadIstdConc");
            long pos;

            string iFile = Path.Combine(m_dataFile, IstdInfoFile);
            // Without data.std the defaults are level 1 with level-based ISTD concentration, and
            // m_istdConc stays empty.
            if (!File.Exists(iFile))
            {
                m_istdConcLevel = 1;
                m_useIstdConcInLenel = true;
                Trace.WriteLineIf(TraceSettings.TraceInfo, "Exit ReadIstdConc");
                return;
            }

            using (FileStream fs = new FileStream(iFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (BinaryReader br = new BinaryReader(fs))
                {
                    // read header
                    ISTDFILEHDR isHdrRec = ReadIstdInfoHeader(br);
                    // A negative count encodes a level instead of entries: for example lNum = -2
                    // gives m_istdConcLevel 2, and no entries are read.
                    if (isHdrRec.lNum < 0)
                    {
                        m_useIstdConcInLenel = true;
                        m_istdConcLevel = (int)(-isHdrRec.lNum);
                    }
                    else
                    {
                        // A count of zero or more means per-mass entries: the level becomes -1 and
                        // lNum entries follow the 36-byte header, so a count of 0 leaves the list
                        // empty.
                        m_useIstdConcInLenel = false;
                        m_istdConcLevel = -1;

                        // read mass/element entries
                        ISTDFILEENTRY isRec;
                        for (int i = 0; i < (int)isHdrRec.lNum; i++)
                        {
                            isRec = new ISTDFILEENTRY();
                            isRec.lTuneStep = br.ReadInt32();
                            isRec.lMass = br.ReadInt32();
                            pos = br.BaseStream.Position;
                            isRec.szElement = TrimNull(new string(br.ReadChars(12)));
                            br.BaseStream.Position = pos + 12;
                            isRec.fConc = br.ReadSingle();
                            pos = br.BaseStream.Position;
                            isRec.szUnit = TrimNull(new string(br.ReadChars(10)));
                            br.BaseStream.Position = pos + 10;

                            CustomConc cc = new CustomConc();
                            cc.Mass = (int)isRec.lMass;
                            cc.TuneStep = (int)isRec.lTuneStep;
                            cc.ElementName = isRec.szElement;
                            cc.CuntomConc = FToD(isRec.fConc);
                            m_istdConc.Add(cc);
                        }
                    }
                }
            }
            Trace.WriteLineIf(TraceSettings.TraceInfo, "Exit ReadIstdConc");
        }
        private TnstHeaderRec ReadAcqInfoHeader(BinaryReader br)
        {
            long pos;
            TnstHeaderRec hdr = new TnstHeaderRec();

            // Seeks to the start itself, so it works from any stream position; on return the
            // stream sits at byte 48.
            br.BaseStream.Seek(0, SeekOrigin.Begin);
            pos = br.BaseStream.Position;
            hdr.Tag = TrimNull(new string(br.ReadChars(32)));
            br.BaseStream.Position = pos + 32;

            hdr.MassOffset = br.ReadInt32();
            hdr.StepOffset = br.ReadInt32();
            hdr.NumStep = br.ReadInt32();
            hdr.Reserved2 = br.ReadInt32();

            return hdr;

        }
        private ISTDFILEHDR ReadIstdInfoHeader(BinaryReader br)
        {
            long pos;
            ISTDFILEHDR hdr = new ISTDFILEHDR();

            // Always starts at byte 0; on return the stream is at byte 36, where the first entry
            // begins, so callers read entries straight after this call.
            br.BaseStream.Seek(0, SeekOrigin.Begin);
            pos = br.BaseStream.Position;
            hdr.szTAG= TrimNull(new string(br.ReadChars(32)));
            br.BaseStream.Position = pos + 32;

            hdr.lNum = br.ReadInt32();

            return hdr;

        }

        /// <summary>
        /// Cuts at the first null character. The field must contain one, because IndexOf returns -1
        /// otherwise and Substring then throws ArgumentOutOfRangeException; a field of all nulls
        /// yields an empty string.
        /// </summary>
        private string TrimNull(string srcString)
        {
            return srcString.Substring(0, srcString.IndexOf('\0'));
        }   
        /// <summary>
        /// Rounds to seven significant digits by going through scientific text. For example 0.1f is
        /// held as about 0.100000001490116, formats as 1.000000E-001 and converts back to 0.1,
        /// whereas a plain cast would keep the float's binary error. Both steps use the current
        /// culture, so the decimal separator matches.
        /// </summary>
        private double FToD(float f)
        {
            string s = f.ToString("E");
            return Convert.ToDouble(s);
        }
    }

    #endregion // Level Info File

}
