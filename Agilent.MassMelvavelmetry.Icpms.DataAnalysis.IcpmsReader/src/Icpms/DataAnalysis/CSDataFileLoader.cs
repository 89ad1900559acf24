using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Summary description for CSHeaderRec.
	/// </summary>
	public class CSHeaderRec
	{
		/// <summary>
		/// Each string field is preceded by a short holding its length, so fields must be read in
		/// declaration order: read the length, then that many characters.
		/// </summary>
		public short  file_num_str_len;
		public string file_num_str;
		public short  file_str_len;
		public string file_str;     
		public short  data_name_len;
		public string data_name;    
		public short  misc_info_len;
		public string misc_info;
		public short  operator_len;
		public string operator_name; 
		public short  date_time_len;
		public string date_time;     
		public short  inst_model_len;
		public string inst_model;
		public short  inlet_len;
		public string inlet;                   
		public short  method_file_len;
		public string method_file;
		/// <summary>
		/// From here the header holds fixed-size numeric fields read after the variable-length
		/// strings, so their positions in the file depend on the string lengths above.
		/// </summary>
		public int    file_type;
		public short  seq_index;
		public short  als_bottle;
		public short  replicate;
		public short  dir_ent_type;
		/// <summary>
		/// The offsets locate the directory, data, run table and normalisation sections within the
		/// same file.
		/// </summary>
		public int    dir_offset;
		public int    data_offset;
		public int    run_tbl_offset;
		public int    norm_offset;
		public short  extra_records;
		/// <summary>
		/// The record count is an int while extra_records is a short, so each must be read with its
		/// own width.
		/// </summary>
		public int    num_records;
		public double start_rtime;
		public double end_rtime;
		public float  max_signal;
		public float  min_signal;
		/// <summary>
		/// num_ions gives how many ion records to read, starting at ion_offset.
		/// </summary>
		public short  num_ions;
		public int    ion_offset;
		public float  multiplr;
		public short  atdilflag;
		public float  atdilfactor;
		/// <summary>
		/// A second length-prefixed string follows the numeric block, read the same way as the
		/// strings above.
		/// </summary>
		public short  model_name_len;
		public string model_name;
		public float  fDil_final_wtvol;//final sample volume,defined by user(ul)
		public float  fDil_smpl_wtvol;//sample volume, defined by user(ul)
		public float  fDil_multiplr;
		/// <summary>
		/// Holds the user's yes or no choice as an int, not a bool, matching its stored width.
		/// </summary>
		public int    iDil_use_cdf;//flag to apply to EXCEL sheet(yes or no),defined by user

		/// <summary>
		/// All fields start at their default values (zero or null) until filled from a file.
		/// </summary>
		public CSHeaderRec() {}

	}

	/// <summary>
	/// One ion entry from the header's ion list; the name is length-prefixed like the header
	/// strings.
	/// </summary>
	public class CSIonRec{
		public short  mass;	      // Nominal Mass
		public short  ionname_len;	  // Ion  Name_len
		public string ionname;		  // Ion  Name
		public float  abundance;		      // Ion  Min Abundance
		/// <summary>
		/// Number of repeats behind the abundance and standard deviation below.
		/// </summary>
		public short  num_repeat;
		public float  SD;         // Standard Deviation
		public short  det_mode;   // Detector mode.

		public CSIonRec() {}
	}
 	
	/// <summary>
	/// One scan record: a fixed header, then number_peaks peak entries, then an extension header.
	/// </summary>
	public class CSSpecRec{
		// scan record components
		public short record_words;		// total N words in scan record
		// fixed spec header
		public double ret_time;			// retention time of scan
		/// <summary>
		/// num_words excludes the extension words, which are counted separately in
		/// CSSpecExt.num_words_ext.
		/// </summary>
		public short  num_words;		// N words that follow not including ext words
		public short  data_type;		// Type of data, Normal (0)
		public short  status_word;		// processing flags 1st bit set if base peak calculated
		/// <summary>
		/// Number of peak entries to read into spec_peaklist; zero leaves an empty scan.
		/// </summary>
		public short  number_peaks;             // Number of non-zero peaks
		/// <summary>
		/// The base peak is unsigned, like CSSpecPeak.mass, so masses above 32767 need no sign
		/// handling.
		/// </summary>
		public ushort base_peak;		// base peak
		public float  base_abund;		// base peak const binary 
		/// <summary>
		/// Null until allocated for number_peaks entries.
		/// </summary>
		public CSSpecPeak[] spec_peaklist;      // spec peaks (mass/abundance pairs(centroided) or numbers(profiled))
		// fixed ext header
		public CSSpecExt spec_ext;              // section type and name depend if spectrum is Centroided or Profiled

		public CSSpecRec() {}
	}

	/// <summary>
	/// One peak entry holding mass, integration time and abundance.
	/// </summary>
	public class CSSpecPeak{
		public ushort mass;
		public float  integ_time;
		public float  abundance;
		
		public CSSpecPeak() {}
	}

	/// <summary>
	/// Extension header that follows the peak list of a scan record.
	/// </summary>
	public class CSSpecExt{
		// ***********Beginning of Peak  type Extended header***************
		public short  num_words_ext;        // total N words in scan extension data
		public short  data_type_ext;        // Type = PEAK.
		public short  status_ext;           // ext line available if 8th bit set
		/// <summary>
		/// Stores the total ion sum so a TIC can be shown without rebuilding it from the peaks.
		/// </summary>
		public float  total_ion;            // total ion sum  (for displaying tic without deconvoluting)
		// ***********Endn of Peak Extended header***************
		
		public CSSpecExt() {}
	}

	/// <summary>
	/// One directory entry: a file offset of a scan record plus its retention time and totals,
	/// allowing a scan to be located without reading the ones before it.
	/// </summary>
	public class CSDirRec{
		public int    offset;
		public double ret_time;
		public float  tot_integ;
		public float  tot_sig;

		public CSDirRec() {}
	}
}
