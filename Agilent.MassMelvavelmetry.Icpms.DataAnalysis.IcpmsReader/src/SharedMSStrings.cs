namespace Agilent.MassMelvavelmetry
{
	/// <summary>
	/// 	<para>Summary description for MSString.</para>
	/// </summary>
	public sealed class SharedMSStrings
	{
		/// <summary>
		/// 	<para>Constructor . </para>
		/// </summary>
		private SharedMSStrings() {}		// class is static class only

		/// <summary>
		///     AcqDataDirectory Name
		/// </summary>
		public const string AcqData_Dir = "AcqData";

		/// <summary>
		///     Default AcqMethod and DaMethod Sub Directory for AcqDatafile
		/// </summary>
		public const string Result_Dir = "Results";

		/// <summary>
		///     Default Reprocessing Sub Directory for DataAnalysisFile
		/// </summary>
		public const string Reprocessing_Dir = "Reprocessing";


		/// <summary>
		///     Default AcqMethod Sub Directory for AcqMethodFile
		/// </summary>
		public const string MethodAcq_Dir = "MethodAcq";


		/// <summary>
		///     Default DaMethod Sub Directory for DaMethodFile
		/// </summary>
		public const string MethodDA_Dir = "MethodDA";



		/// <summary>
		///     Default AcqMethod Sub Directory for AcqDatafile
		/// </summary>
		public const string AcqMethod_Dir = "AcqMethod";	// used in *.m in acqdatafile


		/// <summary>
		///     Default DaMethod Sub Directory for AcqDatafile
		/// </summary>
		public const string DAMethod_Dir = "DaMethod";		// used in *.m in acqdatafile


		/// <summary>
		///     MSScan binary file name
		/// </summary>
		public const string MSScan_BinaryFileName = "MSScan.bin";


		/// <summary>
		///     MSScan schema file name
		/// </summary>
		public const string MSScan_SchemaFileName = "MSScan.xsd";


		/// <summary>
		///     MSProfile data file name
		/// </summary>
		public const string MSProfile_DataFileName = "MSProfile.bin";


		/// <summary>
		///     MSPeak data file name
		/// </summary>
		public const string MSPeak_DataFileName = "MSPeak.bin";


		/// <summary>
		///     MS calibration file name
		/// </summary>
		public const string MSCalibration_FileName = "MSMassCal.bin";


		/// <summary>
		///     Default MSCalibration xml file name
		/// </summary>
		public const string DefaultCalib_FileName = "DefaultMassCal.xml";


		/// <summary>
		///     Default MSCalibration xml schema file name
		/// </summary>
		public const string DefaultCalib_SchemaFileName = "DefaultMassCal.xsd";


		/// <summary>
		///     MS time segments file name
		/// </summary>
		public const string MSTimeSegments_FileName = "MSTS.xml";


		/// <summary>
		///     MS time segments schema file name
		/// </summary>
		public const string MSTimeSegments_SchemaFileName = "MSTS.xsd";


		/// <summary>
		///     MS Actual data file name, schema file anem
		/// </summary>
		public const string MSActualsDefinition_SchemaFileName = "MSActualDefs.xsd";
		/// <summary>
		/// Schema and data file names share a base name and differ only by extension (.xsd and
		/// .xml).
		/// </summary>
		public const string MSActualsDefinition_FileName = "MSActualDefs.xml";
		/// <summary>
		/// The periodic and scan actuals are separate binary files, matching
		/// FileType_PeriodicActuals and FileType_ScanActuals.
		/// </summary>
		public const string MSPeriodicActuals_FileName = "MSPeriodicActuals.bin";
		public const string MSScanActuals_FileName = "MSScanActuals.bin";


		/// <summary>
		///     Method definition file
		/// </summary>
		public const string MethodParamDefinition_SchemaFileName = "MethodParamDef.xsd";
		public const string MethodParamDefinition_FileName = "MethodParamDef.xml";


		/// <summary>
		///     Method parameter change file name
		/// </summary>
		public const string MethodParamChange_FileName = "MethodParamChange.bin";



		/// <summary>
		/// These name pairs follow the same pattern of an .xsd schema beside the data file it
		/// describes.
		/// </summary>
		public const string Devices_SchemaFileName = "Devices.xsd";
		public const string Devices_FileName = "Devices.xml";
		public const string MSScan_XSpecific_SchemaFileName = "MSScan_XSpecific.xsd";
		public const string MSScan_XSpecific_FileName = "MSScan_XSpecific.bin";
		public const string MSTS_XSpecific_SchemaFileName = "MSTS_XSpecific.xsd";
		public const string MSTS_XSpecific_FileName = "MSTS_XSpecific.xml";
		public const string Method_LogName = "Method.log";
		public const string Worklist_FileName = "Worklist.xml";

		/// <summary>
		///     Contents schema file name
		/// </summary>
		public const string Contents_SchemaFileName = "Contents.xsd";


		/// <summary>
		///     Contents file name
		/// </summary>
		public const string Contents_FileName = "Contents.xml";


		/// <summary>
		/// Unlike the other names, this one is lower case with an underscore; on a case-insensitive
		/// file system this only matters for display or comparison code.
		/// </summary>
		public const string DeviceConfig_FileName = "device_config.xml";


		/// <summary>
		///     Calibration mass list schema file name
		/// </summary>
		public const string Calibration_Masslist_SchemaFileName = "qtof_calibration_mass_list.xsd";


		/// <summary>
		///     QTOF Default Calibration Mass List File Name
		/// </summary>
		public const string QTOF_Default_Calibration_Masslist_FileName = "qtof_default_calibration_mass_list.xml";


		/// <summary>
		///     Acqusition directory name
		/// </summary>
		public const string Acquisition_DirName = "Acquisition";


		/// <summary>
		///     Method sub Directory for Qualitative Analysis
		/// </summary>
		public const string Qual_Dir = "Qual";


		/// <summary>
		///     Method sub Directory for Quant Analysis
		/// </summary>
		public const string Quant_Dir = "Quant";


		/// <summary>
		///     Report Templates directory name
		/// </summary>
		public const string ReportTemplates_DirName = "Report Templates";


		/// <summary>
		///     Report Output directory name
		/// </summary>
		public const string ReportOutput_DirName = "Report Output";


		/// <summary>
		///     Method sub Directory for MetID
		/// </summary>
		public const string MetID_Dir = "MetID";


		/// <summary>
		///     Paper size used in Dispatcher
		/// </summary>
		public const string Letter_Paper_Size = "Letter";


		/// <summary>
		///     Paper size used in Dispatcher
		/// </summary>
		public const string A4_Paper_Size = "A4";


		/// <summary>
		///     Method directory name
		/// </summary>
		public const string Methods_Dir = "Methods";


		//------------------------------------------------------------------
		// REGISTRY STRING NAME constants..
		//------------------------------------------------------------------
		public const string CustomerHome_RegKeyName = "CustomerHome";
		/// <summary>
		/// The doubled backslashes are C# escapes, so the key path holds single backslashes. It is
		/// a subkey path, with no hive prefix.
		/// </summary>
		public const string CustomerHome_Location = "SOFTWARE\\Agilent\\ZenveDex";

		/// <summary>
		/// Value name read under InstallHome_Location, paired with the location below.
		/// </summary>
		public const string InstallHome_RegKeyName = "Home";
		/// <summary>
		/// This path is one level below CustomerHome_Location; the two must stay consistent if
		/// either is moved.
		/// </summary>
		public const string InstallHome_Location = "SOFTWARE\\Agilent\\ZenveDex\\Workstation";
		/// <summary>
		/// A relative path with no leading separator, so it can be combined with an install folder.
		/// </summary>
		public const string QTOF_MassLists_InstallLocation = "Tune\\QTOF\\MassLists";


		//------------------------------------------------------------------
		// FILE EXTENSION constants..
		//------------------------------------------------------------------
		public const string ChromDirectory_FileExtn = ".cd";
		/// <summary>
		/// Each extension includes the leading dot, so it is appended directly to a base name
		/// without adding a separator.
		/// </summary>
		public const string Chromatogram_FileExtn = ".cg";
		public const string SpecDirectory_FileExtn = ".sd";
		public const string Spectrum_FileExtn = ".sp";
		public const string MetlinDB_FileExtn = ".mtl";
	}
}
