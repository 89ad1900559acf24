/*
 * Reads a binary ICP-MS data file whose header must carry a fixed identification string, loads its
 * header, ion table and directory table into memory, and then walks its spectrum records one at a
 * time. The constructor sets the order: it reads the header at the start of the file and the ion
 * and directory tables at offsets taken from that header. It then makes a full pass over the
 * spectrum data to build a list of distinct masses and rewinds to the first spectrum, which it
 * reads at once. Each later call to ReadNextSpecRec overwrites the one shared spectrum object.
 * Every read failure closes the reader before the exception is passed on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Xml;

/// <summary>
/// BinaryReader for the IcpmsReader
/// </summary>
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{

  //Class to Read from Compound Signal (.ms) format

  public class IcpmsReader: IDisposable
  {
    #region log categories
		/// <summary>
		/// Prefixes passed as the category of trace output, so each message can be told apart by
		/// severity and source.
		/// </summary>
		private const string CatBase = "IcpmsReader";
		private const string CatError = "[ERROR] " + CatBase;
		private const string CatInfo = "[INFO] " + CatBase;
		private const string CatVerbose = "[VERBOSE] " + CatBase;
    #endregion

    #region const and private fields

    // Expected file head
    private const string CONST_FILE_STR = "ICP-MS DATA 3201";

    // Size in bytes of one directory record in the file
    private const int CONST_DIR_REC_SIZE = 20;

    // Temp storage of ion and directory records
    private CSIonRec[] m_CSIonRec;
    /// <summary>
    /// Holds one entry per spectrum record, sized from the header's record count; the count is
    /// checked against the file length before this array is allocated.
    /// </summary>
    private CSDirRec[] m_CSDirRec;
    /// <summary>
    /// Counts the spectrum records consumed so far; ReadOneSpecRec increments it, and
    /// ReadNextSpecRec compares it with the header's record count to know when to stop.
    /// </summary>
    private int m_indexSpecRec = 0;

    // Binary Reader
    private BinaryReader m_br = null;

    // Data File Name
    private string m_filename;

    // Merged list of all m/z values in the file
    private List<ushort> m_mergedMasses = null;


    #endregion

    //Private Structured file format for .ms file
    private CSHeaderRec m_CSHeaderRec = new CSHeaderRec();
    /////////////////////////////////////////////////////////////////////////////////////
    // Only used to create interface to higher level routine and does not go to the file
    /////////////////////////////////////////////////////////////////////////////////////
    private CSSpecRec m_CSSpecRec = new CSSpecRec();

    #region public properties accessors
 
    /////////////////////////////////////////////////////////////
    // Interface to higher level routines to GET internal private
    // data fields.
    /////////////////////////////////////////////////////////////
    public CSHeaderRec HeaderRec
    {
      get { return m_CSHeaderRec; }
    }

    public CSIonRec[] IonRec
    {
      get { return m_CSIonRec; }
    }

    public CSSpecRec SpecRec
    {
      get { return m_CSSpecRec; }
    }

    public CSDirRec[] DirRec
    {
      get { return m_CSDirRec; }
    }

    public int IndexSpecRec
    {
      get { return m_indexSpecRec; }
    }

    public string FileName
    {
      get { return m_filename; }
    }

    public List<ushort> MergedMassList
    {
      get { return m_mergedMasses; }
    }
    #endregion

  
  //Constructor -------------------------------------------------------------------------
  public IcpmsReader(string csFileName)
    {
    // The file is opened with FileShare.ReadWrite, so another process may keep writing to it while
    // it is read here.
    ts.Enter("IcpmsReader constructor", CatInfo);

    try
    {
      //Try to open the file
      m_filename = csFileName;
      // The stream is owned by the BinaryReader created below; closing that reader also closes
      // this stream.
      FileStream fs = new FileStream(csFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
      Encoding encoding = EncodingUtils.GetDefaultEncoding();
      m_br = new BinaryReader(fs, encoding);
      m_mergedMasses = new List<ushort>();

      //Read the Header Record
      ReadHeaderRec();

      //Read the Ion Record
      m_br.BaseStream.Position = (m_CSHeaderRec.ion_offset - 1) * 2;
      // Header offsets are treated as 1-based counts of 2-byte words, so an offset of 5 becomes
      // byte position (5 - 1) * 2 = 8.
      ReadIonRec();

      //Read the Directory Record
      m_br.BaseStream.Position = (m_CSHeaderRec.dir_offset - 1) * 2;
      // The directory read checks the record count against the bytes left after this position, so
      // the seek must come first.
      ReadDirRec();

      //Position before first specRec
      m_br.BaseStream.Position = (m_CSHeaderRec.data_offset - 1) * 2;

      // Update the mergedmasses List
      UpdateMergedMassList();

      // Next record to read
      m_br.BaseStream.Position = (m_CSHeaderRec.data_offset - 1) * 2;
      // UpdateMergedMassList has already read through every spectrum, so the stream position and
      // the record counter are both reset before normal reading begins.
      m_indexSpecRec = 0;


      // Loads the first spectrum during construction, which leaves the counter at 1; with three
      // records, ReadNextSpecRec then returns true twice and false on the third call.
      ReadOneSpecRec();
      }
    catch ( Exception )
      {
      // Close the file first so as to relinquish the handle of the file
      // And then rethrow the exception associated with opening the file
      Close();
      throw;
      }
    ts.Finish("IcpmsReader constructor", CatInfo);
    }

  #region IDisposable Members

  /// <summary>
  /// Releases resources.
  /// </summary>
  public void Dispose()
    {
    // Once the reader is nulled, a second call to Dispose or Close does nothing, because of the
    // null check under the lock.
    GC.SuppressFinalize( this );
    lock( this )
      {
      if( m_br != null )
      {
        m_br.Close();
        m_br = null;
      }
      }
    }
  #endregion
  
  /// <summary>
  /// Release all memory associated with this file
  /// </summary>
  public void Close()
    {
    Dispose();
    }

  /////////////////////////////////////////
  // Read next spectra from an open .ms file
  /////////////////////////////////////////
  public bool ReadNextSpecRec()
    {
    try
      {
      ts.Enter("ReadNextSpecRec", CatVerbose);
      // The record just read stays in SpecRec when false is returned; nothing is cleared.
      if (m_indexSpecRec < m_CSHeaderRec.num_records)
        {
        ReadOneSpecRec();
        return true;
        }
      else
        {
        return false;
        }
      }
    catch (Exception)
      {
      // Close the file first so as to relinquish the handle of the file
      // And then rethrow the exception associated with opening the file
      Close();
      // After this Close the reader is gone, so a later call fails instead of reading on.
      throw;
      }
    finally
      {
      ts.Finish("ReadNextSpecRec", CatVerbose);
      }
    }

  /// <summary>
  /// Split the model name string to get the model name and serial number
  /// </summary>
  /// <param name="model"></param>
  /// <param name="serial"></param>
  public void SplitModelName(out string model, out string serial)
    {
    // The name is cut at the first null character and then split on spaces, so "ABC 123" gives
    // model "ABC" and serial "123". A single word gives only a model, and three or more words
    // leave both outputs empty.
    var delimiters = new[] {'\0'};
    string[] resultStrings = m_CSHeaderRec.model_name.Split(delimiters);

    if (resultStrings.Length > 0)
      {
      delimiters[0] = ' ';
      resultStrings = resultStrings[0].Split(delimiters);
      }

    switch (resultStrings.Length)
      {
      case 2:
        // Each part is checked by ValidateXmlItemStr, which returns an empty string when the part
        // cannot be read back from an XML document.
        model = ValidateXmlItemStr(resultStrings[0]);
        serial = ValidateXmlItemStr(resultStrings[1]);
        break;
      case 1:
        model = ValidateXmlItemStr(resultStrings[0]);
        serial = "";
        break;
      default:
        model = "";
        serial = "";
        break;
      }
    }

  #region Private Methods of IcpmsReader class
  private void ReadHeaderRec()
    {
    // Each text field is a length byte followed by a fixed-width character area. The stream
    // position is then set from the saved start plus that width, because the characters read can
    // take a different number of bytes than requested under a multibyte encoding.
    long pos = 0;

    m_CSHeaderRec.file_num_str_len = m_br.ReadByte();
    pos = m_br.BaseStream.Position;
    // The stored length byte is not used for this read; the text ends at its first null character
    // instead.
    m_CSHeaderRec.file_num_str = TrimNull(new string(m_br.ReadChars(3)));

    //force position to known constant length
    m_br.BaseStream.Position = pos + 3;

    m_CSHeaderRec.file_str_len = m_br.ReadByte();
    pos = m_br.BaseStream.Position;
    m_CSHeaderRec.file_str = TrimNull(new string(m_br.ReadChars(19)));

    //Check file type using global defined constant
    m_br.BaseStream.Position = pos + 19;
    // The file is rejected unless the identification text, with trailing nulls removed, matches
    // the expected constant exactly.
    if (!m_CSHeaderRec.file_str.Equals(CONST_FILE_STR))
      {
      Trace.WriteLineIf(ts.TraceError, "Invalid data file: " + m_filename, CatError);
      throw new ApplicationException(string.Format(Properties.Resources.InvalidDataFile, m_filename));
      }

    m_CSHeaderRec.data_name_len = m_br.ReadByte();
    pos = m_br.BaseStream.Position;
    m_CSHeaderRec.data_name = TrimNull(new string(m_br.ReadChars(61)));

    //force position to known constant length
    m_br.BaseStream.Position = pos + 61;

    m_CSHeaderRec.misc_info_len = m_br.ReadByte();
    pos = m_br.BaseStream.Position;
    m_CSHeaderRec.misc_info = TrimNull(new string(m_br.ReadChars(61)));

    //force position to known constant length
    m_br.BaseStream.Position = pos + 61;

    m_CSHeaderRec.operator_len = m_br.ReadByte();
    pos = m_br.BaseStream.Position;
    m_CSHeaderRec.operator_name = TrimNull(new string(m_br.ReadChars(29)));

    //force position to known constant length
    m_br.BaseStream.Position = pos + 29;

    m_CSHeaderRec.date_time_len = m_br.ReadByte();
    pos = m_br.BaseStream.Position;
    m_CSHeaderRec.date_time = TrimNull(new string(m_br.ReadChars(29)));

    //force position to known constant length
    m_br.BaseStream.Position = pos + 29;

    m_CSHeaderRec.inst_model_len = m_br.ReadByte();
    pos = m_br.BaseStream.Position;
    m_CSHeaderRec.inst_model = TrimNull(new string(m_br.ReadChars(9)));

    //force position to known constant length
    m_br.BaseStream.Position = pos + 9;

    m_CSHeaderRec.inlet_len = m_br.ReadByte();
    pos = m_br.BaseStream.Position;
    m_CSHeaderRec.inlet = TrimNull(new string(m_br.ReadChars(9)));

    //force position to known constant length
    m_br.BaseStream.Position = pos + 9;

    m_CSHeaderRec.method_file_len = m_br.ReadByte();
    pos = m_br.BaseStream.Position;
    m_CSHeaderRec.method_file = TrimNull(new string(m_br.ReadChars(19)));

    //force position to known constant length
    m_br.BaseStream.Position = pos + 19;

    // From here on the fields are fixed-size binary values read back to back, so their order must
    // match the file layout exactly.
    m_CSHeaderRec.file_type = m_br.ReadInt32();

    m_CSHeaderRec.seq_index = m_br.ReadInt16();
    m_CSHeaderRec.als_bottle = m_br.ReadInt16();
    m_CSHeaderRec.replicate = m_br.ReadInt16();
    m_CSHeaderRec.dir_ent_type = m_br.ReadInt16();
    m_CSHeaderRec.dir_offset = m_br.ReadInt32();
    m_CSHeaderRec.data_offset = m_br.ReadInt32();
    m_CSHeaderRec.run_tbl_offset = m_br.ReadInt32();
    m_CSHeaderRec.norm_offset = m_br.ReadInt32();
    m_CSHeaderRec.extra_records = m_br.ReadInt16();
    m_CSHeaderRec.num_records = m_br.ReadInt32();
    m_CSHeaderRec.start_rtime = m_br.ReadDouble();
    m_CSHeaderRec.end_rtime = m_br.ReadDouble();
    
    // A zero end retention time is treated as a sign that the file was modified, and the file is
    // rejected.
    if (m_CSHeaderRec.end_rtime == 0.0)
    {
      throw new ApplicationException(string.Format(Properties.Resources.ModifiedDataFileErr, FileName));
    }

    m_CSHeaderRec.max_signal = m_br.ReadSingle();
    m_CSHeaderRec.min_signal = m_br.ReadSingle();
    m_CSHeaderRec.num_ions = m_br.ReadInt16();
    m_CSHeaderRec.ion_offset = m_br.ReadInt32();
    m_CSHeaderRec.multiplr = m_br.ReadSingle();
    m_CSHeaderRec.atdilflag = m_br.ReadInt16();
    m_CSHeaderRec.atdilfactor = m_br.ReadSingle();

    m_CSHeaderRec.model_name_len = m_br.ReadByte();
    pos = m_br.BaseStream.Position;
    m_CSHeaderRec.model_name = TrimNull(new string(m_br.ReadChars(33)));

    // The same fixed-width skip as above keeps the dilution fields that follow aligned.
    m_br.BaseStream.Position = pos + 33;
    m_CSHeaderRec.fDil_final_wtvol = m_br.ReadSingle();
    m_CSHeaderRec.fDil_smpl_wtvol = m_br.ReadSingle();
    m_CSHeaderRec.fDil_multiplr = m_br.ReadSingle();
    m_CSHeaderRec.iDil_use_cdf = m_br.ReadInt32();
    }

    //read an ion record
  private void ReadIonRec()
    {
    int i;
    long pos;

    // Each ion entry takes 2 + 1 + 9 + 4 + 2 + 4 + 2 = 24 bytes, with the name forced to its fixed
    // 9-character width.
    m_CSIonRec = new CSIonRec[m_CSHeaderRec.num_ions];
    for (i = 0; i < m_CSHeaderRec.num_ions; i++)
      {
      CSIonRec ir = new CSIonRec();

      ir.mass = m_br.ReadInt16();
      ir.ionname_len = m_br.ReadByte();
      pos = m_br.BaseStream.Position;
      ir.ionname = TrimNull(new string(m_br.ReadChars(9)));

      //Force position at known place.
      m_br.BaseStream.Position = pos + 9;
      ir.abundance = m_br.ReadSingle();
      ir.num_repeat = m_br.ReadInt16();
      ir.SD = m_br.ReadSingle();
      ir.det_mode = m_br.ReadInt16();

      m_CSIonRec.SetValue(ir, i);
      }
    }

  private void ReadOneSpecRec()
    {

    int i;
    // One record is a 24-byte fixed part, then 10 bytes per peak, then a 10-byte extension; with 3
    // peaks that is 24 + 30 + 10 = 64 bytes. Records are read one after another from the current
    // position, not located through the directory offsets.
    m_CSSpecRec.record_words = m_br.ReadInt16();
    m_CSSpecRec.ret_time = m_br.ReadDouble();
    m_CSSpecRec.num_words = m_br.ReadInt16();
    m_CSSpecRec.data_type = m_br.ReadInt16();
    m_CSSpecRec.status_word = m_br.ReadInt16();
    m_CSSpecRec.number_peaks = m_br.ReadInt16();
    m_CSSpecRec.base_peak = m_br.ReadUInt16();
    m_CSSpecRec.base_abund = m_br.ReadSingle();

    // A new peak array replaces the old one on each read, so a caller still holding the previous
    // array keeps the earlier spectrum's peaks.
    m_CSSpecRec.spec_peaklist = new CSSpecPeak[m_CSSpecRec.number_peaks];
    for (i = 0; i < m_CSSpecRec.number_peaks; i++)
      {
      CSSpecPeak peaklist = new CSSpecPeak();
      peaklist.mass = m_br.ReadUInt16();
      peaklist.integ_time = m_br.ReadSingle();
      peaklist.abundance = m_br.ReadSingle();
      m_CSSpecRec.spec_peaklist.SetValue(peaklist, i);
      }

    m_CSSpecRec.spec_ext = new CSSpecExt();
    m_CSSpecRec.spec_ext.num_words_ext = m_br.ReadInt16();
    m_CSSpecRec.spec_ext.data_type_ext = m_br.ReadInt16();
    m_CSSpecRec.spec_ext.status_ext = m_br.ReadInt16();
    m_CSSpecRec.spec_ext.total_ion = m_br.ReadSingle();

    m_indexSpecRec++;
    }

    //read a directory record
  private void ReadDirRec()
    {
    int i;

    // Each directory entry takes CONST_DIR_REC_SIZE bytes (4 + 8 + 4 + 4 = 20), so with 1000 bytes
    // left at most 50 entries are allowed, and a negative count is refused too.
    long remainingBytes = m_br.BaseStream.Length - m_br.BaseStream.Position;
    if (m_CSHeaderRec.num_records < 0 || m_CSHeaderRec.num_records > remainingBytes / CONST_DIR_REC_SIZE)
      {
      Trace.WriteLineIf(ts.TraceError, "Invalid data file: " + m_filename, CatError);
      throw new ApplicationException(string.Format(Properties.Resources.InvalidDataFile, m_filename));
      }

    m_CSDirRec = new CSDirRec[m_CSHeaderRec.num_records];

    for (i = 0; i < m_CSHeaderRec.num_records; i++)
      {
      CSDirRec dr = new CSDirRec();
      dr.offset = m_br.ReadInt32();
      dr.ret_time = m_br.ReadDouble();
      dr.tot_integ = m_br.ReadSingle();
      dr.tot_sig = m_br.ReadSingle();
      m_CSDirRec.SetValue(dr, i);
      }
    }

  //set string with \0 at end of string
  private string TrimNull(string srcString)
    {
    // Keeps only the text before the first null, so "ABC\0xy" becomes "ABC", and text without a
    // null is returned unchanged.
    int nullPos = srcString.IndexOf('\0');

    if (nullPos >= 0)
      return srcString.Substring(0, nullPos);
    else
      return srcString;
    }
  /// <summary>
  /// This method specifically handles merging the list of masses on subsequent read operations
  /// after the last spec record has been read.  READ SPEC RECORD FUNCTION READS WILL CHANGE
  /// THE DATA'S POSITION.  WE CAN DISABLE THE SPEC RECORD READ FROM THIS FUNCTION BUT WE
  /// CAN'T RESET THE POSITION WITH THE FUNCTION AS IT STANDS NOW.
  /// </summary>
  private void UpdateMergedMassList()
    {
    int i;
    // Parses each spectrum with the same layout as ReadOneSpecRec but into a local record, so the
    // shared SpecRec and the record counter are left untouched.
    int index = 0;
    CSSpecRec specRec = new CSSpecRec();

    try
      {
      do
      {

        specRec.record_words = m_br.ReadInt16();
        specRec.ret_time = m_br.ReadDouble();
        specRec.num_words = m_br.ReadInt16();
        specRec.data_type = m_br.ReadInt16();
        specRec.status_word = m_br.ReadInt16();
        specRec.number_peaks = m_br.ReadInt16();
        specRec.base_peak = m_br.ReadUInt16();
        specRec.base_abund = m_br.ReadSingle();

        specRec.spec_peaklist = new CSSpecPeak[specRec.number_peaks];
        //Standard layout
        for ( i = 0; i < specRec.number_peaks; i++) 
          {
          CSSpecPeak peaklist = new CSSpecPeak();
          peaklist.mass = m_br.ReadUInt16();
          peaklist.integ_time = m_br.ReadSingle();
          peaklist.abundance = m_br.ReadSingle();
          specRec.spec_peaklist.SetValue(peaklist, i);
          // Keeps the masses distinct in the order first seen: records with masses {7, 24} and
          // then {24, 59} give [7, 24, 59]. Contains scans the whole list, so the cost grows with
          // the number of distinct masses.
          if ( !m_mergedMasses.Contains(peaklist.mass) )
            {
            m_mergedMasses.Add( peaklist.mass );
            }
          }

        // Extended layout
        specRec.spec_ext = new CSSpecExt();
        specRec.spec_ext.num_words_ext = m_br.ReadInt16();
        specRec.spec_ext.data_type_ext = m_br.ReadInt16();
        specRec.spec_ext.status_ext = m_br.ReadInt16();
        specRec.spec_ext.total_ion = m_br.ReadSingle();
        // The loop ends when the number of records read reaches the header's record count, leaving
        // the stream after the last record; the constructor must seek back afterwards.
        index++;
        } while( index < HeaderRec.num_records );
      }
    catch (Exception)
      {
      // Close the file first so as to relinquish the handle of the file
      // And then rethrow the exception associated with opening the file
      Close();
      throw;
      }
    }

  private string ValidateXmlItemStr(string itemStr)
    {
    // Null or empty input goes straight back as an empty string, without creating a temporary
    // file.
    if (itemStr == null || itemStr == "")
      return "";

    // Using XmlReader loads the whole content, which is needed to completely validate all items
    // such as XML declaration. Because only analysis name is validated here,
    // need to build itemStr into a full XML.
    string tempFile = Path.GetTempFileName();
    var xmlwriter = new XmlTextWriter(tempFile, System.Text.Encoding.UTF8);
    xmlwriter.Formatting = Formatting.None;
    xmlwriter.WriteStartDocument(true);
    xmlwriter.WriteStartElement("Parameters");
    xmlwriter.WriteStartElement("Parameter");
    // The item is written as the text of a Name element, and the writer escapes markup characters
    // in it.
    xmlwriter.WriteElementString("Name", itemStr);
    xmlwriter.WriteEndElement();
    xmlwriter.WriteEndElement();
    xmlwriter.WriteEndDocument();
    xmlwriter.Close();

    XmlReader reader = null;
    try
      {
      reader = XmlReader.Create(tempFile);
      // Loading the whole document into an XPathDocument forces a complete parse of the temporary
      // file.
      var document = new System.Xml.XPath.XPathDocument(reader);
      document.CreateNavigator();
      }
    catch (Exception e)
      {
      // Only XmlException turns into an empty result; any other exception is thrown again.
      if (e is XmlException)
        return "";

      throw e;
      }
    finally
      {
      if (reader != null)
        {
        reader.Close();
        }

      // The temporary file is deleted in every case, whether the item was accepted or rejected.
      if (File.Exists(tempFile))
        {
        File.Delete(tempFile);
        }
      }

    return itemStr;
    }
  #endregion
  }
}
