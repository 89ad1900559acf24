/*
 * Builds a run-type definition file from a list of SampleRuntypeItem objects and looks up run
 * types by number, with every file access going through the IcpIniFile profile-string wrappers.
 * The caller creates each SampleRuntypeItem in order and passes the same three counters by
 * reference, so QC types receive consecutive numbers per group. SampleRuntypeItem turns a type
 * name, or for other names its category, into a Key that decides the item's TypeNo and Category.
 * CreateRuntypeIni collects the names and then writes fixed sections, one section per sample type,
 * a numbered Runtype list and the remaining fixed sections. Reading goes the other way: the
 * Runtype keys give type names, and each name is the section that holds its TypeNo. The only state
 * RuntypeIni keeps is the file path.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Reads and writes the run-type definition file. Sample sections are keyed by sample type
    /// name, and the Runtype section maps TypeN keys to those names.
    /// </summary>
    public class RuntypeIni
    {
        /// <summary>
        /// Name added to the Runtype list in WriteRuntypeSec so that the Keyword section also gets
        /// a TypeN entry; it has the same text as SectionName.Keyword.
        /// </summary>
        private const string RuntypeKeyWord = "Keyword";
        private const string RuntypeAnalysis = "Analysis";

        #region Secition and Key Names
        /// <summary>
        /// Bracketed section names used in the file; sample sections are absent here because each
        /// one is named by its item's SampleType.
        /// </summary>
        private class SectionName
        {
            internal const string ERRORACTION = "ERRORACTION";
            internal const string Block = "Block";
            internal const string RunType = "Runtype";
            internal const string Keywords = "Keywords";
            internal const string Periodic = "Periodic";
            internal const string Keyword = "Keyword";
            internal const string Analysis = "Analysis";
        }

        /// <summary>
        /// Key names within sections; the ones containing {0} go through string.Format with a
        /// 1-based index, for example BlockN with 3 gives Block3.
        /// </summary>
        private class KeyName
        {
            internal const string ErrorN = "Error{0}";
            internal const string BlockN = "Block{0}";
            internal const string TypeNo = "TypeNo";
            internal const string Category = "Category";
            internal const string Error = "Error";
            internal const string Count = "Count";
            internal const string ExactMass = "ExactMass";
            internal const string Suffix = "Suffix";
            internal const string RefSmplID = "RefSmplID";
            internal const string PrepBlankSmplID = "PrepBlankSmplID";

            internal const string TypeN = "Type{0}";

            internal const string Keywords = "Keywords";
            internal const string Runtypes = "Runtypes";
        }
        #endregion

        /// <summary>
        /// Passed unchanged to every profile call; the Windows profile functions look for a name
        /// without a directory in the Windows directory, so a full path keeps reads and writes on
        /// the intended file.
        /// </summary>
        private string m_iniFileName;

        /// <summary>
        /// Stores only the path and does not open or check the file, so a missing file shows up
        /// later as default values on reads, or as a new file on the first write.
        /// </summary>
        public RuntypeIni(string iniFile)
        {
            m_iniFileName = iniFile;
        }

        public string GetRuntypeName(int index)
        {
            // Concatenation gives the same text as KeyName.TypeN, so index 3 reads key Type3.
            string strKeyNo = "Type" + index.ToString();
            return GetRuntypeName(strKeyNo);
        }

        /// <summary>
        /// Reads one value from the Runtype section with an empty default, so a missing key,
        /// section or file gives an empty string rather than an error.
        /// </summary>
        public string GetRuntypeName(string keystr)
        {
            string strValue = IcpIniFile.GetPrivateProfileString(SectionName.RunType,
                                                 keystr,
                                                 "",
                                                 m_iniFileName);

            return strValue;
        }

        /// <summary>
        /// Reads TypeNo from the section named by the type name itself, matching how WriteSampleSec
        /// lays out sample sections; a missing section or key gives the default 0, and "Keyword"
        /// gives the 6 that WriteKeywordSec writes.
        /// </summary>
        public uint GetRuntypeNumber(string typename)
        {
            // A negative TypeNo stored in the file comes back as a large unsigned number, not as a
            // negative.
            uint iValue = IcpIniFile.GetPrivateProfileInt(typename,
                                                       KeyName.TypeNo,
                                                       0,
                                                       m_iniFileName);

            return iValue;
        }

        /// <summary>
        /// Uses the 1024-byte key list buffer, so the array always ends with an empty entry, and a
        /// long Runtype section is cut off, possibly partway through a key name.
        /// </summary>
        public string[] GetRuntypeKeyList()
        {
            string[] ss = IcpIniFile.GetPrivateProfileKeyList(SectionName.RunType,
                                                            "",
                                                            m_iniFileName);

            return ss;
        }

        /// <summary>
        /// Returns the first run type whose TypeNo equals the measured number, or an empty string
        /// when none matches. The trailing empty key from the key list reads an empty name, and a
        /// missing section gives TypeNo 0, so a measured number of 0 can match that entry.
        /// </summary>
        public string GetRuntypeNameMatched(int measuredNumber)
        {
            // Each key then costs two more file reads, one for the name and one for its TypeNo.
            string[] ss = GetRuntypeKeyList();

            string typename = "";

            // Keys are visited in file order, so when two names share a TypeNo, the one listed
            // first is returned.
            foreach (string key in ss)
            {
                string runtypeName = GetRuntypeName(key);
                uint runtypeNumber = GetRuntypeNumber(runtypeName);
                // Comparing int with uint widens both to long, so a measured number of -1 compares
                // as -1 against a wrapped 4294967295 and does not match.
                if (measuredNumber == runtypeNumber)
                {
                    typename = runtypeName;
                    break;
                }
            }

            return typename;
        }

        /// <summary>
        /// Writes all sections into the existing file one key at a time. Keys that are not
        /// rewritten keep their old values, so sections are merged rather than replaced.
        /// </summary>
        public void CreateRuntypeIni(List<SampleRuntypeItem> items)
        {
            // Collects sample type names for the Runtype section; WriteRuntypeSec later adds
            // Keyword to this same list and sorts it.
            List<string> list = new List<string>();

            StringBuilder sb = new StringBuilder();

            foreach (SampleRuntypeItem item in items)
            {
                // Duplicate names are kept, so a repeated type gets two TypeN entries, while
                // WriteSampleSec writes only one section for it.
                list.Add(item.SampleType);
                // Builds a comma-separated list of the sample types in input order, for the
                // Periodic section.
                if (sb.Length > 0)
                    sb.AppendFormat(",");

                // AppendFormat treats the type name as a format string, so a name containing a
                // brace throws a FormatException.
                sb.AppendFormat(item.SampleType);
            }

            // A section that does not exist yet is added when it is first written, so on a new
            // file the sections appear in this call order.
            WriteERRORACTIONSec();

            WriteBlockSec();

            // Must run before WriteRuntypeSec, because that method adds the Keyword entry to the
            // shared list.
            WriteSampleSec(items);

            WriteRuntypeSec(list);

            WriteKeywordsSec();

            // sb was built before WriteRuntypeSec sorted list, which is why Periodic keeps the
            // input order while Runtype is sorted.
            WritePeriodicSec(sb.ToString());

            // Gives the Keyword name, which the Runtype list now contains, its own section, so
            // GetRuntypeNumber finds a TypeNo for it.
            WriteKeywordSec();

            // Analysis is not added to the Runtype list, so GetRuntypeNameMatched can return it
            // only when an item is also named Analysis.
            WriteAnalysisSec();
        }

        /// <summary>
        /// Writes Error1 to Error12. Each value repeats its index before the action name, for
        /// example Error3 = "3,Blk(Abort)-NextSmpl".
        /// </summary>
        private void WriteERRORACTIONSec()
        {
            // The index runs from 1 to 12 and each value has a case, so the default branch is not
            // taken; Error keys above 12 in an existing file keep their values.
            for (int i = 1; i <= 12; i++)
            {
                switch (i)
                {
                    // The value is the index followed by the action name, for example Error1 =
                    // "1,NextSmpl".
                    case 1:
                        IcpIniFile.WritePrivateProfileString(SectionName.ERRORACTION,
                                                                string.Format(KeyName.ErrorN, i),
                                                                string.Format("{0},NextSmpl", i),
                                                                m_iniFileName);
                        break;
                    case 2:
                        IcpIniFile.WritePrivateProfileString(SectionName.ERRORACTION,
                                                                string.Format(KeyName.ErrorN, i),
                                                                string.Format("{0},Abort", i),
                                                                m_iniFileName);
                        break;
                    case 3:
                        IcpIniFile.WritePrivateProfileString(SectionName.ERRORACTION,
                                                                string.Format(KeyName.ErrorN, i),
                                                                string.Format("{0},Blk(Abort)-NextSmpl", i),
                                                                m_iniFileName);
                        break;
                    case 4:
                        IcpIniFile.WritePrivateProfileString(SectionName.ERRORACTION,
                                                                string.Format(KeyName.ErrorN, i),
                                                                string.Format("{0},Blk(Count)-NextSmpl", i),
                                                                m_iniFileName);
                        break;
                    case 5:
                        IcpIniFile.WritePrivateProfileString(SectionName.ERRORACTION,
                                                                string.Format(KeyName.ErrorN, i),
                                                                string.Format("{0},Blk(Abort)-SameSmpl", i),
                                                                m_iniFileName);
                        break;
                    case 6:
                        IcpIniFile.WritePrivateProfileString(SectionName.ERRORACTION,
                                                                string.Format(KeyName.ErrorN, i),
                                                                string.Format("{0},Blk(Count)-SameSmpl", i),
                                                                m_iniFileName);
                        break;
                    case 7:
                        IcpIniFile.WritePrivateProfileString(SectionName.ERRORACTION,
                                                                string.Format(KeyName.ErrorN, i),
                                                                string.Format("{0},Cal-SameSmpl", i),
                                                                m_iniFileName);
                        break;
                    case 8:
                        IcpIniFile.WritePrivateProfileString(SectionName.ERRORACTION,
                                                                string.Format(KeyName.ErrorN, i),
                                                                string.Format("{0},Cal-AllSmpls", i),
                                                                m_iniFileName);
                        break;
                    case 9:
                        IcpIniFile.WritePrivateProfileString(SectionName.ERRORACTION,
                                                                string.Format(KeyName.ErrorN, i),
                                                                string.Format("{0},Next Lot", i),
                                                                m_iniFileName);
                        break;
                    case 10:
                        IcpIniFile.WritePrivateProfileString(SectionName.ERRORACTION,
                                                                string.Format(KeyName.ErrorN, i),
                                                                string.Format("{0},Run User Macro", i),
                                                                m_iniFileName);
                        break;
                    case 11:
                        IcpIniFile.WritePrivateProfileString(SectionName.ERRORACTION,
                                                                string.Format(KeyName.ErrorN, i),
                                                                string.Format("{0},SameSmpl", i),
                                                                m_iniFileName);
                        break;
                    case 12:
                        IcpIniFile.WritePrivateProfileString(SectionName.ERRORACTION,
                                                                string.Format(KeyName.ErrorN, i),
                                                                string.Format("{0},Reslope-NextSmpl", i),
                                                                m_iniFileName);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes Block1 to Block7 with fixed three-part values, giving the section shown in the
        /// block comment; any higher Block keys already in the file stay.
        /// </summary>
        private void WriteBlockSec()
        {
            /*
[Block]
Block1 = TUNE,TUNBEG,TUNEND
Block2 = SMPL,SMPLBEG,SMPLEND
Block3 = TERM,TERMBEG,TERMEND
Block4 = CCV,CCVBEG,CCVEND
Block5 = ICS,ICSBEG,ICSEND
Block6 = LRS,LRSBEG,LRSEND
Block7 = USER,USRBEG,USREND
*/
            for (int i = 1; i <= 7; i++)
            {
                switch (i)
                {
                    case 1:
                        IcpIniFile.WritePrivateProfileString(SectionName.Block,
                                                                string.Format(KeyName.BlockN, i),
                                                                "TUNE,TUNBEG,TUNEND",
                                                                m_iniFileName);
                        break;
                    case 2:
                        IcpIniFile.WritePrivateProfileString(SectionName.Block,
                                                                string.Format(KeyName.BlockN, i),
                                                                "SMPL,SMPLBEG,SMPLEND",
                                                                m_iniFileName);
                        break;
                    case 3:
                        IcpIniFile.WritePrivateProfileString(SectionName.Block,
                                                                string.Format(KeyName.BlockN, i),
                                                                "TERM,TERMBEG,TERMEND",
                                                                m_iniFileName);
                        break;
                    case 4:
                        IcpIniFile.WritePrivateProfileString(SectionName.Block,
                                                                string.Format(KeyName.BlockN, i),
                                                                "CCV,CCVBEG,CCVEND",
                                                                m_iniFileName);
                        break;
                    case 5:
                        IcpIniFile.WritePrivateProfileString(SectionName.Block,
                                                                string.Format(KeyName.BlockN, i),
                                                                "ICS,ICSBEG,ICSEND",
                                                                m_iniFileName);
                        break;
                    case 6:
                        IcpIniFile.WritePrivateProfileString(SectionName.Block,
                                                                string.Format(KeyName.BlockN, i),
                                                                "LRS,LRSBEG,LRSEND",
                                                                m_iniFileName);
                        break;
                    case 7:
                        IcpIniFile.WritePrivateProfileString(SectionName.Block,
                                                                string.Format(KeyName.BlockN, i),
                                                                "USER,USRBEG,USREND",
                                                                m_iniFileName);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes one section per sample type. Two items with the same SampleType write into the
        /// same section, so the later item overwrites the earlier one's keys.
        /// </summary>
        private void WriteSampleSec(List<SampleRuntypeItem> items)
        {
            // Items are written in list order, and each reference lookup scans the whole list, so
            // the number of comparisons grows with the square of the item count.
            foreach (SampleRuntypeItem item in items)
            {
                // The constructor already ran the Key switch, so TypeNo and Category do not throw
                // here for an item that was constructed.
                IcpIniFile.WritePrivateProfileString(item.SampleType,
                                                KeyName.TypeNo,
                                                item.TypeNo.ToString(),
                                                m_iniFileName);

                // Error and ExactMass are constant 0, so every sample section gets Error=0 and
                // ExactMass=0.
                IcpIniFile.WritePrivateProfileString(item.SampleType,
                                                KeyName.Error,
                                                item.Error.ToString(),
                                                m_iniFileName);

                IcpIniFile.WritePrivateProfileString(item.SampleType,
                                                KeyName.Category,
                                                item.Category.ToString(),
                                                m_iniFileName);

                // Count is 1 when the item was built with countAsSample true, and 0 otherwise.
                IcpIniFile.WritePrivateProfileString(item.SampleType,
                                                KeyName.Count,
                                                item.Count.ToString(),
                                                m_iniFileName);

                IcpIniFile.WritePrivateProfileString(item.SampleType,
                                                KeyName.ExactMass,
                                                item.ExactMass.ToString(),
                                                m_iniFileName);

                // A null value passed to WritePrivateProfileString deletes the key, so a null
                // suffix removes any Suffix entry already in the section.
                IcpIniFile.WritePrivateProfileString(item.SampleType,
                                                KeyName.Suffix,
                                                item.Suffix,
                                                m_iniFileName);

                // The reference is stored as the referenced item's TypeNo, not as its QC sample
                // ID. The first item with a matching ID wins.
                if (item.HasRefSmpl)
                {
                    bool found = false;
                    string refsmplStr = string.Empty;

                    // The search includes the item itself, so an item whose reference ID equals
                    // its own QC sample ID stores its own TypeNo.
                    foreach (SampleRuntypeItem refItem in items)
                    {
                        if (refItem.QCSampleID == item.ReferenceSamplID)
                        {
                            refsmplStr = refItem.TypeNo.ToString();
                            found = true;

                            break;
                        }
                    }

                    // Throwing here leaves the sections already written in place, so the file can
                    // end up partly updated.
                    if (!found)
                        throw new ApplicationException("NOT found Reference Sample");

                    // An item without a reference writes nothing here, so a RefSmplID already in
                    // its section keeps its value.
                    IcpIniFile.WritePrivateProfileString(item.SampleType,
                        KeyName.RefSmplID,
                        refsmplStr,
                        m_iniFileName);

                }

                // Same lookup as for the reference sample, but matched against PrepBlankSampleID
                // and with its own error message.
                if (item.HasPrepSmpl)
                {
                    bool found = false;
                    string prepStr = string.Empty;
                    foreach (SampleRuntypeItem prepItem in items)
                    {
                        if (prepItem.QCSampleID == item.PrepBlankSampleID)
                        {
                            prepStr = prepItem.TypeNo.ToString();
                            found = true;

                            break;
                        }
                    }

                    if (!found)
                        throw new ApplicationException("NOT found Prep Blank Sample");

                    // As with RefSmplID, a PrepBlankSmplID already in the section stays when the
                    // item has no prep blank.
                    IcpIniFile.WritePrivateProfileString(item.SampleType,
                        KeyName.PrepBlankSmplID,
                        prepStr,
                        m_iniFileName);

                }
            }
        }

        /// <summary>
        /// Adds the Keyword entry and sorts the list, which mutates the caller's list. The ordinal
        /// sort means Type numbers follow alphabetical order, not input order.
        /// </summary>
        private void WriteRuntypeSec(List<string> sampleTypes)
        {
            // If an item is also named Keyword, the name appears twice in the list and gets two
            // TypeN keys.
            sampleTypes.Add(RuntypeKeyWord);
            // The default string comparer is culture-sensitive, so the case and accents of names
            // are ordered by the current culture's rules rather than by character code.
            sampleTypes.Sort();
            // Numbering starts at 1, for example with sorted types CalBlk, Keyword and Sample the
            // keys are Type1=CalBlk, Type2=Keyword and Type3=Sample.
            int n = 1;
            // TypeN keys above the new count keep their earlier values, and GetRuntypeKeyList
            // still returns them, so a shorter list than before leaves extra trailing entries.
            foreach (string type in sampleTypes)
            {
                IcpIniFile.WritePrivateProfileString(SectionName.RunType,
                                                    string.Format(KeyName.TypeN, n),
                                                    type,
                                                    m_iniFileName);

                n++;
            }
        }

        /// <summary>
        /// Writes one fixed key, giving the line shown in the block comment; it is the same on
        /// every call.
        /// </summary>
        private void WriteKeywordsSec()
        {
            /*
[Keywords]
Keywords = Command,OverWrit,Pause,LotSep,StdToExt,StandBy,ChngTune,InitFQD,Sound,QCTune
*/

            IcpIniFile.WritePrivateProfileString(SectionName.Keywords,
                                                KeyName.Keywords,
                                                "Command,OverWrit,Pause,LotSep,StdToExt,StandBy,ChngTune,InitFQD,Sound,QCTune",
                                                m_iniFileName);
        }

        /// <summary>
        /// Writes the types in input order, without the Keyword entry.
        /// </summary>
        private void WritePeriodicSec(string sampletypes)
        {
            /*
[Periodic]
Runtypes = FQBlk,CalBlk,CalStd,BlkVrfy,Sample,QC1,QC2,QC3
*/
            IcpIniFile.WritePrivateProfileString(SectionName.Periodic,
                                                KeyName.Runtypes,
                                                sampletypes,
                                                m_iniFileName);
        }

        /// <summary>
        /// Both keys get the fixed value 6, so GetRuntypeNumber("Keyword") returns 6, and
        /// GetRuntypeNameMatched(6) returns Keyword unless an earlier Runtype entry also has TypeNo
        /// 6.
        /// </summary>
        private void WriteKeywordSec()
        {
            /*
[Keyword]
TypeNo = 6
Category = 6
*/

            IcpIniFile.WritePrivateProfileString(SectionName.Keyword,
                KeyName.TypeNo,
                "6",
                m_iniFileName);

            IcpIniFile.WritePrivateProfileString(SectionName.Keyword,
                KeyName.Category,
                "6",
                m_iniFileName);
        }

        /// <summary>
        /// Writes the same two keys as WriteKeywordSec, with the fixed value 2 for both.
        /// </summary>
        private void WriteAnalysisSec()
        {
            /*
[Analysis]
TypeNo = 2
Category = 2
*/

            IcpIniFile.WritePrivateProfileString(SectionName.Analysis,
                KeyName.TypeNo,
                "2",
                m_iniFileName);

            IcpIniFile.WritePrivateProfileString(SectionName.Analysis,
                KeyName.Category,
                "2",
                m_iniFileName);
        }
    }

    /// <summary>
    /// Describes one run type. QC types take their TypeNo from running counters that the caller
    /// shares across items through ref parameters.
    /// </summary>
    public class SampleRuntypeItem
    {
        /// <summary>
        /// Used as the section name and as a Runtype entry, and read first by Key; known names
        /// ignore the category.
        /// </summary>
        private string m_sampleType;
        /// <summary>
        /// Read only when the sample type is not one of the known names; it then picks the QC group
        /// and the counter.
        /// </summary>
        private string m_category;
        private bool m_countAsSample;
        private string m_suffix;

        /// <summary>
        /// Counter values captured at construction; TypeNo reads only the one that matches the
        /// item's group from Key.
        /// </summary>
        private int m_smlNum;
        private int m_calNum;
        private int m_blNum;

        /// <summary>
        /// Other items match this ID against their reference or prep blank IDs in WriteSampleSec.
        /// </summary>
        private short m_qcSampleID;

        /// <summary>
        /// QC sample ID of the reference item, or -1 when none is set; the prep blank field below
        /// follows the same rule.
        /// </summary>
        private short m_refSampleID;

        private short m_prepSampleID;

        /// <summary>
        /// Records the counters before incrementing them, so this item gets the pre-increment
        /// value. Example: smlNum 201 gives this item TypeNo 201, and the caller's counter becomes
        /// 202. Unknown types throw from the Key getter.
        /// </summary>
        public SampleRuntypeItem(short qcSampleID,
                                 string sampleType,
                                 string category,
                                 bool countAsSample,
                                 string suffix,
                                 ref int smlNum,
                                 ref int calNum,
                                 ref int blNum)
        {
            m_sampleType = sampleType;
            m_category = category;
            m_countAsSample = countAsSample;
            m_suffix = suffix;

            m_qcSampleID = qcSampleID;
            // -1 marks the absence of a reference or prep blank; HasRefSmpl and HasPrepSmpl test
            // for a value of at least 0.
            m_refSampleID = -1;
            m_prepSampleID = -1;

            m_smlNum = smlNum;
            m_calNum = calNum;
            m_blNum = blNum;

            // Runs the Key switch, so an unknown category throws here, after the fields are set
            // but before the caller's counters change.
            AddNumber(ref smlNum, ref calNum, ref blNum);
        }

        /// <summary>
        /// Any value of 0 or more makes HasRefSmpl true, and a negative value clears the reference
        /// again.
        /// </summary>
        public void SetReferenceSample(short refSmplID)
        {
            m_refSampleID = refSmplID;
        }

        /// <summary>
        /// Works like SetReferenceSample, but for HasPrepSmpl and PrepBlankSampleID.
        /// </summary>
        public void SetPrepBlankSample(short prepBlankID)
        {
            m_prepSampleID = prepBlankID;
        }

        private void AddNumber(ref int smlNum, ref int calNum, ref int blNum)
        {
            // Only QC categories advance a counter. Predefined types leave every counter
            // unchanged.
            switch (this.Key)
            {
                // The five sample-like QC categories share one counter, so a Spike item created
                // after a Duplicate item gets the next number in the same sequence.
                case "QCCategory_Sample":
                case "QCCategory_CalibCheck":
                case "QCCategory_Spike":
                case "QCCategory_Duplicate":
                case "QCCategory_Dilution":
                    smlNum += 1;
                    break;
                // Calibration QC items have their own counter, separate from the sample and blank
                // counters.
                case "QCCategory_Calib":
                    calNum += 1;
                    break;
                case "QCCategory_Blank":
                    blNum += 1;
                    break;
                case "FQBlk":
                case "SQBlk":
                case "DilIS":
                case "DilStd":
                case "DriftChk":
                case "Bkgnd":
                case "SQISTD":
                case "IsoStd":
                case "CalBlk":
                case "CalStd":
                case "Sample":
                case "SQStd":
                case "BlkVrfy":
                case "QC1":
                case "QC2":
                case "QC3":
                    break;
                default:
                    throw new Exception("Unknown type: " + this.Key);
            }
        }

        /// <summary>
        /// Used both as the section name and as an entry in the Runtype and Periodic lists.
        /// </summary>
        internal string SampleType
        {
            get { return m_sampleType; }
        }

        /// <summary>
        /// Predefined types have fixed numbers. QC types return the counter value captured at
        /// construction for their category group.
        /// </summary>
        internal int TypeNo
        {
            get
            {
                switch (this.Key)
                {
                    case "FQBlk":
                        return 4;
                    case "SQBlk":
                        return 400;
                    case "DilIS":
                        return 460;
                    case "DilStd":
                        return 461;
                    case "DriftChk":
                        return 470;
                    case "Bkgnd":
                        return 481;
                    case "SQStd":
                        return 482;
                    case "SQISTD":
                        return 483;
                    case "IsoStd":
                        return 484;
                    case "CalBlk":
                        return 301;
                    case "CalStd":
                        return 302;
                    case "Sample":
                        return 101;
                    case "BlkVrfy":
                        return 401;
                    case "QC1":
                        return 102;
                    case "QC2":
                        return 103;
                    case "QC3":
                        return 104;
                    // Example: with smlNum starting at 201, a first Spike item returns 201 and a
                    // later Dilution item returns 202, because both captured the shared counter.
                    case "QCCategory_Sample":
                    case "QCCategory_CalibCheck":
                    case "QCCategory_Spike":
                    case "QCCategory_Duplicate":
                    case "QCCategory_Dilution":
                        return m_smlNum;
                    case "QCCategory_Calib":
                        return m_calNum;
                    case "QCCategory_Blank":
                        return m_blNum;
                    default:
                        throw new Exception("Unknown type: " + this.Key);
                }
            }
        }

        /// <summary>
        /// Constant 0, written as the Error key of every sample section.
        /// </summary>
        internal int Error
        {
            get { return 0; }
        }

        /// <summary>
        /// Category number per Key; QC keys reuse the numbers of predefined types, for example
        /// QCCategory_Calib returns 3 like CalBlk and CalStd.
        /// </summary>
        internal int Category
        {
            get
            {
                switch (this.Key)
                {
                    case "FQBlk":
                        return 9;
                    case "SQBlk":
                        return 10;
                    case "DilIS":
                        return 11;
                    case "DilStd":
                        return 12;
                    case "DriftChk":
                        return 13;
                    case "Bkgnd":
                        return 14;
                    case "SQStd":
                        return 15;
                    case "SQISTD":
                        return 16;
                    case "IsoStd":
                        return 17;
                    case "CalBlk":
                        return 3;
                    case "CalStd":
                        return 3;
                    case "Sample":
                        return 1;
                    case "BlkVrfy":
                        return 4;
                    case "QC1":
                        return 1;
                    case "QC2":
                        return 1;
                    case "QC3":
                        return 1;

                    case "QCCategory_Sample":
                        return 1;
                    case "QCCategory_CalibCheck":
                        return 1;
                    case "QCCategory_Spike":
                        return 1;
                    case "QCCategory_Duplicate":
                        return 1;
                    case "QCCategory_Dilution":
                        return 1;
                    case "QCCategory_Calib":
                        return 3;
                    case "QCCategory_Blank":
                        return 4;

                    default:
                        throw new Exception("Unknown type: " + this.Key);
                }
            }
        }

        internal int Count
        {
            get { return m_countAsSample ? 1 : 0; }
        }

        internal int ExactMass
        {
            get { return 0; }
        }

        internal string Suffix
        {
            get { return m_suffix; }
        }

        /// <summary>
        /// True for any ID of 0 or more, so an ID of 0 counts as a set reference.
        /// </summary>
        internal bool HasRefSmpl
        {
            get { return (m_refSampleID >= 0); }
        }

        internal bool HasPrepSmpl
        {
            get { return (m_prepSampleID >= 0); }
        }

        internal short QCSampleID
        {
            get { return m_qcSampleID; }
        }

        internal short ReferenceSamplID
        {
            get { return m_refSampleID; }
        }

        internal short PrepBlankSampleID
        {
            get { return m_prepSampleID; }
        }

        /// <summary>
        /// Known names map to themselves. Any other name is treated as a QC type and routed by its
        /// category, and an unknown category throws.
        /// </summary>
        private string Key
        {
            get
            {
                // Matching is case-sensitive, so "sample" is not taken as the predefined Sample
                // and is routed by its category instead.
                switch (m_sampleType)
                {
                    case "FQBlk":
                    case "SQBlk":
                    case "DilIS":
                    case "DilStd":
                    case "DriftChk":
                    case "Bkgnd":
                    case "SQISTD":
                    case "IsoStd":
                    case "CalBlk":
                    case "CalStd":
                    case "Sample":
                    case "SQStd":
                    case "BlkVrfy":
                    case "QC1":
                    case "QC2":
                    case "QC3":
                        return m_sampleType;

                    default:
                        // The category is also matched case-sensitively, and a null category
                        // reaches the default branch and throws.
                        switch (m_category)
                        {
                            case "Sample":
                                return "QCCategory_Sample";

                            case "CalibCheck":
                                return "QCCategory_CalibCheck";

                            case "Spike":
                                return "QCCategory_Spike";

                            case "Duplicate":
                                return "QCCategory_Duplicate";

                            case "Dilution":
                                return "QCCategory_Dilution";

                            case "Calib":
                                return "QCCategory_Calib";

                            case "Blank":
                                return "QCCategory_Blank";

                            default:
                                throw new Exception("Unknown category: " + m_category);
                        }
                }
            }
        }
    }
}
