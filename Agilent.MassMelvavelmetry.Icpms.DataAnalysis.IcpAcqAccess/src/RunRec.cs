namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// The runfile constants
	/// </summary>
	public class RunFileConstants
	{
		/// <summary>
		/// The num spRange
		/// </summary>
		public const int HEADERREC_NUM_SPRANGE		= 3;
		/// <summary>
		/// The num chRange
		/// </summary>
		public const int HEADERREC_NUM_CHRANGE		= 2;
		/// <summary>
		/// The num UserDefined
		/// </summary>
		public const int LIBREC_NUM_USER_DEFINED	= 10;
		/// <summary>
		/// The num eventRec
		/// </summary>
		public const int EVENTREC_NUM				= 10;
		/// <summary>
		/// The tune path
		/// </summary>
		public const int EVENTREC_LEN_TUNEPATH		= 120;
		/// <summary>
		/// The the tune file
		/// </summary>
		public const int EVENTREC_LEN_TUNEFILE		= 20;
		/// <summary>
		/// The len param
		/// </summary>
		public const int EVENTREC_LEN_PARAM			= 10;
		/// <summary>
		/// The len comment
		/// </summary>
		public const int GROUPREC_LEN_COMMENT		= 100;
		/// <summary>
		/// The len peakPattern
		/// </summary>
		public const int GROUPREC_LEN_PEAKPATTERN	= 20;
		/// <summary>
		/// The Default ISO file len
		/// </summary>
		public const int GROUPREC_LEN_DEFISOFILE	= 256;
		/// <summary>
		/// the len name
		/// </summary>
		public const int ELEMREC_LEN_NAME			= 10;
		/// <summary>
		/// The extRec num
		/// </summary>
		public const int PLOTREC_NUM_EXTREC			= 6;
	}

	/// <summary>
	/// The run header rec.
	/// </summary>
	public class RunHeaderRec
	{
		/// <summary>
		/// The acquire mode.
		/// </summary>
		public int			acqMode;
		/// <summary>
		/// The one program time.
		/// </summary>
		public float		oneProgTime;
		/// <summary>
		/// The number of repeats.
		/// </summary>
		public int			numRepeat;
		/// <summary>
		/// The total acquire time.
		/// </summary>
		public float		totalAcqTime;
		/// <summary>
		/// The lib record offset.
		/// </summary>
		public int			libRecOffset;
		/// <summary>
		/// The number of events.
		/// </summary>
		public int			numEvents;
		/// <summary>
		/// The event rec offset.
		/// </summary>
		public int			eventRecOffset;
		/// <summary>
		/// The Peripheral pump was on when data collected.
		/// </summary>
		public int			periPumpOn;
		/// <summary>
		/// The Electron Trap bias was on when data was collected.
		/// </summary>
		public int			etvOn;
		/// <summary>
		/// The fields below are read from the file but carry no explicit documentation.
		/// </summary>
		public int			asOn;

		public int			esOn;

		/// <summary>
		/// The specRange.
		/// </summary>
		public double[]		spRange;
		public int			spCpsFlag;
		public int			spLogFlag;
		/// <summary>
		/// The chRange.
		/// </summary>
		public double[]		chRange;
		public int[]		chCpsFlag;
        public int[]		chLogFlag;
		/// <summary>
		/// The set elemental.
		/// </summary>
		public int			setElem;
        /// <summary>
        /// These fields are not read from the file and keep their default value of 0.
        /// </summary>
        public int          reserved1;
        public int          reserved2;
        public int          reserved3;
    }

	/// <summary>
    /// The RunLibRec
	/// </summary>
	public class RunLibRec
	{
        /// <summary>
        /// The isotopes.
        /// </summary>
        public int isotopes;
        /// <summary>
        /// The oxides.
        /// </summary>
        public int oxides;
        /// <summary>
        /// The Double charged.
        /// </summary>
		public int doublyCharged;
		/// <summary>
		/// The dimers.
		/// </summary>
		public int dimers;
		public int argonite;
		public int H2O;
		public int HNO3;
		public int HCl;
		public int H2SO4;
		public int HF;
		public int[] user;
	}

	/// <summary>
	/// The RunEventRec
	/// </summary>
	public class RunEventRec
	{
		/// <summary>
		/// the tune startTime.
		/// </summary>
		public float startTime;
		/// <summary>
		/// the group number
		/// </summary>
		public int numGroup;
		/// <summary>
		/// the tune path.
		/// </summary>
		public string tunePath;
		/// <summary>
		/// the tune file
		/// </summary>
		public string tuneFile;
		/// <summary>
		/// the tune type
		/// </summary>
		public int eventType;
		/// <summary>
		/// the param1
		/// </summary>
		public string param1;
		/// <summary>
		/// the param2
		/// </summary>
		public string param2;
		/// <summary>
		/// the param3
		/// </summary>
		public string param3;
	}

	/// <summary>
	/// the RunGroupRec
	/// </summary>
	public class RunGroupRec
	{
		/// <summary>
		/// Defines the acquisition mode for the group (TRA, Time program, Spectrum).
		/// </summary>
		public int acqMode;
		/// <summary>
		/// a comment string.
		/// </summary>
		public string comment;
		/// <summary>
		/// the number of elements in the Acquire Timing table.
		/// </summary>
		public int numElem;
		/// <summary>
		/// the elem rec offset.
		/// </summary>
		public int elemRecOffset;
		/// <summary>
		/// the peak pattern. 
		/// </summary>
		public char[] peakPattern;
		/// <summary>
		/// the number of datapoints per transient.
		/// </summary>
		public int pointNo;
		/// <summary>
		/// the timeset.
		/// </summary>
		public int timeset;
		/// <summary>
		/// the dwell time.
		/// </summary>
		public float dwellTime;
		/// <summary>
		/// the number of transients (datapoints) per replicate. Note that although the ICP-MS
		/// software labels the parameter as "# scans"  in the method tables. it is not the number
		/// of transients.
		/// </summary>
		public int numScan;
		/// <summary>
		/// the integration time.
		/// </summary>
		public float integTime;
		/// <summary>
		/// the total integration time.
		/// </summary>
		public float totalIntegTime;
		/// <summary>
		/// the scan time.
		/// </summary>
		public float scanTime;
		/// <summary>
		/// the spectrum time.
		/// </summary>
		public float specTime;
		/// <summary>
		/// the number of spectrums.
		/// </summary>
		public int numSpec;
		/// <summary>
		/// the acquisition time. 
		/// </summary>
		public float acqTime;
		/// <summary>
		/// the number of plot records.
		/// </summary>
		public int numPlotRec;
		/// <summary>
		/// the plot rec offset.
		/// </summary>
		public int plotRecOffset;
		/// <summary>
		/// the default ISO file.
		/// </summary>
		public string defIsoFile;
	}

	/// <summary>
	/// the RunElemRec
	/// </summary>
	public class RunElemRec
	{
		/// <summary>
		/// the mass.
		/// </summary>
		public int mass;
		/// <summary>
		/// the element name, e.g. 159Tb.
		/// </summary>
		public string name;
		/// <summary>
		/// the dwell time.
		/// </summary>
		public float dwellTime;
		/// <summary>
		/// the integartion time
		/// </summary>
		public float integTime;
		/// <summary>
		/// the detectorMode.
		/// </summary>
		public int detMode;

		/// <summary>
		/// Not set by the reader; it stays 0.
		/// </summary>
		public int tunestep;
	}

	/// <summary>
	/// the RunPlotRec
	/// </summary>
	public class RunPlotRec
	{
		/// <summary>
		/// the plot number.
		/// </summary>
		public int numPlot;
		/// <summary>
		/// the plotOn
		/// </summary>
		public int plotOn;
		/// <summary>
		/// the plotType
		/// </summary>
		public int plotType;
		/// <summary>
		/// the extract number
		/// </summary>
		public int numExtract;
		/// <summary>
		/// the time window
		/// </summary>
		public int timeWin;
		/// <summary>
		/// the RunExtRec array
		/// </summary>
		public RunExtRec[] extRec;
	}

	/// <summary>
	/// the RunETxRec
	/// </summary>
	public class RunExtRec
	{
		/// <summary>
		/// the mass
		/// </summary>
		public int mass;
		/// <summary>
		/// the color
		/// </summary>
		public int color;
	}
}
