namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	using System;
	using System.Diagnostics;
	/// <summary>
	/// Switches used by chromspec
	/// </summary>
	internal class ts
	{
		/// <summary>
		/// All members are static; an instance carries no state.
		/// </summary>
		public ts()
		{}

		/// <summary>
		/// This name is the key TraceSwitch looks up in the application configuration's switch
		/// settings, so renaming it silently resets the level to the default (Off).
		/// </summary>
		private const string TraceSwitchName = "IcpChromSpec";
		private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpChromSpec trace switch");

		/// <summary>
		/// Each property returns the cached flag, so checking it before building a trace message
		/// costs no switch lookup.
		/// </summary>
		internal static bool TraceError
		{
			get{return traceError;}
		}
		internal static bool TraceWarning
		{
			get{return traceWarning;}
		}
		internal static bool TraceInfo
		{
			get{return traceInfo;}
		}
		internal static bool TraceVerbose
		{
			get{return traceVerbose;}
		}
		/// <summary>
		/// Static initializers run in textual order, so traceSwitch must stay declared above these
		/// four fields or they would read a null switch. The levels are read once at type
		/// initialization; later changes to traceSwitch.Level are not seen by these properties.
		/// </summary>
		private static bool traceError = traceSwitch.TraceError;
		private static bool traceWarning = traceSwitch.TraceWarning;
		private static bool traceInfo = traceSwitch.TraceInfo;
		private static bool traceVerbose = traceSwitch.TraceVerbose;
	}
/*==================================================================================================================================*/
	/// <summary>
	/// Data set type to show
	/// </summary>
	internal enum DataSetType
	{
		/// <summary>
		/// Batch
		/// </summary>
		BatchDataSet = 0,
		/// <summary>
		/// IntegStd
		/// </summary>
		IntegStdDataSet = 1,
		/// <summary>
		/// MethodDataSet
		/// </summary>
		MethodDataSet = 2,
	}
/*==================================================================================================================================*/
	/// <summary>
	/// What kind of data to plot on the x axis
	/// </summary>
	internal enum KindOfXData{
		/// <summary>
		/// mass
		/// </summary>
		Mass = 0,
		/// <summary>
		/// seconds
		/// </summary>
		Seconds = 1,
		/// <summary>
		/// minutes
		/// </summary>
		Minutes = 2};
/*==================================================================================================================================*/
	/// <summary>
	/// What kind of data to plot on the y axis
	/// </summary>
	internal enum KindOfYData{
		/// <summary>
		/// count
		/// </summary>
		Count = 0,
		/// <summary>
		/// CPS
		/// </summary>
		CPS = 1};
/*==================================================================================================================================*/
	/// <summary>
	/// The different pane types for a spectra plot
	/// </summary>
	internal enum PaneType
	{
		/// <summary>
		/// Target Spectrum plot
		/// </summary>
		Target = 0,
		/// <summary>
		/// ISTD Spectrum plot
		/// </summary>
		ISTD = 1,
		/// <summary>
		/// Qualifier Spectrum plot
		/// </summary>
		Qualifier = 2,
		/// <summary>
		/// ISTD Qualifier Spectrum plot
		/// </summary>
		ISTDQualifier = 3,
		/// <summary>
		/// Target spectrum plot,
		/// </summary>
		TargetSpectrum = 4,
		/// <summary>
		/// ISTD spectrum plot,
		/// </summary>
		ISTDSpectrum = 5,
		/// <summary>
		/// TIC plot
		/// </summary>
		TIC = 6,
		/// <summary>
		/// none
		/// </summary>
		None = 7,
		/// <summary>
		/// spectrum mode chromatogram
		/// </summary>
		SpectrumModePain = 8,
		/// <summary>
		/// spectrum at specified RT chromatogram
		/// </summary>
		SpectrumAtSpecifiedRT = 9,
		/// <summary>
		/// Method Editor TIC
		/// </summary>
		MethodEditorTIC = 10,
		/// <summary>
		/// Method Editor EIC
		/// </summary>
		MethodEditorEIC = 11,
		/// <summary>
		/// Full Time Range EIC
		/// </summary>
		FullTimeRangeEIC = 12,
		/// <summary>
		/// Target and qualifier plot
		/// </summary>
		TargetAndQualifier = 13,
		/// <summary>
		/// ISTD and qualifier
		/// </summary>
		IstdAndQualifier = 14,
		/// <summary>
		/// ISTD stablity graph
		/// </summary>
		ISTDStabilityGraph = 15,
		/// <summary>
		/// QCSample stablity graph
		/// </summary>
		QCSampleStabilityGraph = 16
	};
/*==================================================================================================================================*/
	/// <summary>
	/// type of peak labels
	/// </summary>
	internal enum PeakLabelType
	{
		/// <summary>Analyte Name</summary>
		AnalyteName = 0,
		/// <summary>Retention Time</summary>
		RetantionTime = 1,
		/// <summary>Responce</summary>
		Responce = 2,
		/// <summary>Scan Number</summary>
		ScanNumber = 3,
		/// <summary>Height</summary>
		Height
	};
/*==================================================================================================================================*/
	/// <summary>
	/// How to draw a spectrum profile
	/// </summary>
	internal enum SpectrumProfileDrawMode
	{
		/// <summary>
		/// OutLineOnly
		/// </summary>
		OutLineOnly = 0,
		/// <summary>
		/// SpectrumPlusOutLine
		/// </summary>
		SpectrumPlusOutLine = 1
	};
/*==================================================================================================================================*/
public unsafe struct TEMPLATE			   //Libary file template structure
{
	    /// <summary>
	    /// Fixed buffers make the record a blittable, fixed-size block, which requires compiling
	    /// with unsafe code enabled. Symbol holds up to 10 UTF-16 chars (20 bytes); a shorter
	    /// symbol leaves trailing zero chars.
	    /// </summary>
	    public fixed char Symbol[10];                         //Keep symbol between 1-3 letter element symbology C###
		/// <summary>
		/// Mass and Abundance are read as parallel arrays: entry i of Abundance belongs to entry i
		/// of Mass, with at most 10 isotopes per template.
		/// </summary>
		public fixed int Mass[10];
		public fixed float Abundance[10];
	    /// <summary>
	    /// With sequential layout the record is 20 + 40 + 40 + 4 = 104 bytes. The 20-byte Symbol is
	    /// already 4-byte aligned, so no padding is added. Reordering or resizing any field changes
	    /// this size and the offsets of every later field.
	    /// </summary>
	    public int BaseMass;                          //Save spot for base mass
}
}
