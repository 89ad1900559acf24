// This is the top-level file that defines global enumerations, constants, and strings in C#.
namespace Agilent.MassMelvavelmetry
{
	using System;
	
	#region Consants

	// This constant struct is expected to be deprecated.
    /// <summary>
    /// Defines a C#-derived structure for all of the <c>CDataProperties</c> constants.  This enables
    /// us to include higher-level C# code that checks whether a type is a constant of a given
    /// family.
    /// </summary>
	internal class SharedMSConstants
	{
		// NOTE: In order to pass instrument validation (Schema based validation for 2D),
		// SFP is required to have the following constants in the DATAFILE.XSD file as comments.
		// ************ DATAUNITS ********************
		// <!-- DataUnit_Unspecified = 0 ->
		// <!-- DataUnit_Mixed = 1 ->
		// <!-- DataUnit_ScanNumber = 2 ->
		// <!-- DataUnit_Minutes = 3 ->
		// <!-- DataUnit_Seconds = 4 ->
		// <!-- DataUnit_Milliseconds = 5 ->
		// <!-- DataUnit_Microseconds = 6 ->
		// <!-- DataUnit_Nanoseconds = 7 ->
		// <!-- DataUnit_Nanometers = 8 ->
		// <!-- DataUnit_Daltons = 9 ->
		// <!-- DataUnit_Thompsons = 10 ->
		// <!-- DataUnit_AbsorbanceUnits = 11 ->
		// <!-- DataUnit_Abundance = 12 ->
		// <!-- DataUnit_Volts = 13 ->
		// <!-- DataUnit_Millivolts = 14 ->
		// <!-- DataUnit_Microvolts = 15 ->
		// <!-- DataUnit_Counts = 16 ->

		// ****** DATAVALUETYPE **********************
		// <!-- DataValueType_Unspecified = 0 ->
		// <!-- DataValueType_Mixed = 1 ->
		// <!-- DataValueType_AcqTime = 2 ->
		// <!-- DataValueType_ScanNumber = 3 ->
		// <!-- DataValueType_Wavelength = 4 ->
		// <!-- DataValueType_MassToCharge = 5 ->
		// <!-- DataValueType_Mass = 6 ->
		// <!-- DataValueType_FlightTime = 7 ->
		// <!-- DataValueType_Response = 8 ->
		// <!-- DataValueType_OpticalEmission = 9 ->
		// <!-- DataValueType_OpticalAbsorption = 10 ->
		// <!-- DataValueType_RefractiveIndex = 11 ->
		// <!-- DataValueType_Conductivity = 12 ->
		// <!-- DataValueType_Current = 13 ->
		// <!-- DataValueType_Voltage = 14 ->
		// <!-- DataValueType_IonAbundance = 15 ->

		// *************DEVICE TYPE  *****************
		// <!-- DeviceType_Unknown = 0 -->
		// <!-- DeviceType_Mixed = 1 -->
		// <!-- DeviceType_Quadrupole = 2 -->
		// <!-- DeviceType_IonTrap = 3 -->
		// <!-- DeviceType_TimeOfFlight = 4 -->
		// <!-- DeviceType_TandemQuadrupole = 5 -->

		// <!-- DeviceType_FlameIonizationDetector = 10 -->
		// <!-- DeviceType_ThermalConductivityDetector = 11 -->
		// <!-- DeviceType_RefractiveIndexDetector = 12 -->
		// <!-- DeviceType_MultiWavelengthDetector = 13 -->
		// <!-- DeviceType_DiodeArrayDetector = 14 -->
		// <!-- DeviceType_VariableWavelengthDetector = 15 -->
		// <!-- DeviceType_AnalogDigitalConverter = 16 -->

		// <!-- DeviceType_ALS = 20 -->
		// <!-- DeviceType_WellPlateSampler = 21 -->
		// <!-- DeviceType_MicroWellPlateSampler = 22 -->
		// <!-- DeviceType_CTC = 23 -->

		// <!-- DeviceType_IsocraticPump = 30 -->
		// <!-- DeviceType_BinaryPump = 31 -->
		// <!-- DeviceType_QuaternaryPump = 32 -->
		// <!-- DeviceType_CapillaryPump = 33 -->
		// <!-- DeviceType_NanoPump = 34 -->

		// <!-- DeviceType_ThermostattedColumnCompartment = 40 -->
		// <!-- DeviceType_ChipCube = 41 -->
		// <!-- DeviceType_CANValves = 42 -->


		// *****************FILE TYPE ***********************
		// <!-- FileType_MSScanSchema = 256 -->
		// <!-- FileType_MSScanBinary = 257 -->
		// <!-- FileType_MSProfileBinary = 258 -->
		// <!-- FileType_MSPeakBinary = 259 -->
		// <!-- FileType_MSMassCalBinary = 260 -->
		// <!-- FileType_MSDefaultMassCal = 261 -->
		// <!-- FileType_MSTimeSegment = 262 -->
		// <!-- FileType_Contents, = 263 -->
		// <!-- FileType_ScanActuals = 264 -->
		// <!-- FileType_PeriodicActuals = 265 -->
		// <!-- FileType_MethodParamChange = 272 -->
		// <!-- FileType_MSUserCalIndex = 273 -->
		// <!-- FileType_MSUserCal = 274 -->
		// <!-- FileType_ChromDirectoryBinary = 512 -->
		// <!-- FileType_ChromatogramBinary = 513 -->
		// <!-- FileType_SpecDirectoryBinary = 514 -->
		// <!-- FileType_SpectrumBinary = 515 -->

		// ******************IONIZATION MODE *******************
		// <!-- IonizationMode_Unspecified = 0 -->
		// <!-- IonizationMode_Mixed = 1 -->
		// <!-- IonizationMode_EI = 2 -->
		// <!-- IonizationMode_CI = 4 -->
		// <!-- IonizationMode_Maldi  = 8 -->
		// <!-- IonizationMode_Appi = 16 -->
		// <!-- IonizationMode_Apci = 32 -->
		// <!-- IonizationMode_Esi = 64 -->
		// <!-- IonizationMode_NanoEsi = 128 -->
		// <!-- IonizationMode_MSChip = 512 -->
		// <!-- IonizationMode_ICP = 1024 -->

		// ******************ION POLARITY **********************
		// <!-- IonPolarity_Positive = 0 -->
		// <!-- IonPolarity_Negative = 1 -->
		// <!-- IonPolarity_Unassigned  = 2 -->
		// <!-- IonPolarity_Mixed = 3 -->

		// **********************MS SCAN TYPE ********************
		// <!-- MSScanType_Scan = 1 -->
		// <!-- MSScanType_SelectedIon = 2 -->
		// <!-- MSScanType_HighResolutionScan = 4 -->
		// <!-- MSScanType_TotalIon = 8 -->
		// <!-- MSScanType_MultipleReaction = 256 -->
		// <!-- MSScanType_ProductIon = 512 -->
		// <!-- MSScanType_PrecursorIon = 1024 -->
		// <!-- MSScanType_NeutralLoss = 2048 -->
		// <!-- MSScanType_NeutralGain = 4096 -->
		// <!-- MSScanType_Unspecified = 0 -->
		// <!-- MSScanType_All = 7951 -->
		// <!-- MSScanType_AllMS = 15  -->
		// <!-- MSScanType_AllMSN = 7936 -->

		// ******************MS STORAGE MODE *********************
		// <!-- MSStorageMode_Unspecified = 0 -->
		// <!-- MSStorageMode_Mixed = 1 -->
		// <!-- MSStorageMode_ProfileSpectrum = 2 -->
		// <!-- MSStorageMode_PeakDetectedSpectrum = 3 -->

		// ******************POINT VALUE STORAGE SCHEMA ***********
		// <!-- PointValueStorageScheme_Unspecified = 0 -->
		// <!-- PointValueStorageScheme_Mixed = 1 -->
		// <!-- PointValueStorageScheme_Series = 2 -->
		// <!-- PointValueStorageScheme_StartAndDelta = 3 -->

		// ************ TOF CALIBRATION FORMULA **************
		// <!-- TofCalibrationFormula_Unspecified = 0 -->
		// <!-- TofCalibrationFormula_Mixed = 1 -->
		// <!-- TofCalibrationFormula_Traditional = 2 -->
		// <!-- TofCalibrationFormula_FourTerm = 3 -->
		// <!-- TofCalibrationFormula_Polynomial = 4 -->

		// *************** TOF CALIBRATION TECHNIQUE **************
		// <!-- TofCalibrationTechnique_Unspecified = 0 -->
		// <!-- TofCalibrationTechnique_Mixed = 1 -->
		// <!-- TofCalibrationTechnique_ExternalReference = 2 -->
		// <!-- TofCalibrationTechnique_InternalReference = 3 -->

		// ******************** X SAMPLING TYPE *********************
		// <!-- XSamplingType_Unspecified = 0 -->
		// <!-- XSamplingType_Stepped = 1 -->
		// <!-- XSamplingType_SparseStepped = 2 -->
		// <!-- XSamplingType_Discontinuous = 4 -->
		// <!-- XSamplingType_Irregular = 8 -->
		// <!-- XSamplingType_Continuous = 16 -->
		// <!-- XSamplingType_BoundedRegions = 32 -->

		// ************ ACQ STATUS ******************************
		// <!-- AcqStatus_Init = 0 -->
		// <!-- AcqStatus_Start = 1 -->
		// <!-- AcqStatus_End = 2 -->
		// <!-- AcqStatus_Stop = 3 -->

		// ************ MS LEVEL **********************************
		// <!-- MSLevel_All = 0 -->
		// <!-- MSLevel_MS = 1 -->
		// <!-- MSLevel_MSMS = 2 -->

		// ******************* DATAFILE VALUE DATA TYPE ***********
		// <!-- DataFileValueDataType_Unspecified = 0 -->
		// <!-- DataFileValueDataType_Byte = 1 -->
		// <!-- DataFileValueDataType_Int16 = 2 -->
		// <!-- DataFileValueDataType_Int32 = 3 -->
		// <!-- DataFileValueDataType_Int64 = 4 -->
		// <!-- DataFileValueDataType_Float32 = 5 -->
		// <!-- DataFileValueDataType_Float64 = 6 -->

		// ********************* DisplayPrecisionType **************
		// <!-- DisplayPrecisionType_DigitsAfterDecimal = 0 -->
		// <!-- DisplayPrecisionType_Exponential = 1 -->

		// ********************* ActualType **************
		// <!-- ActualType_PeriodicActuals = 0 -->
		// <!-- ActualType_ScanActuals = 1 -->

		// ********************* DisplayEffect **************
		// <!-- DisplayEffect_Normal= 0 -->
		// <!-- DisplayEffect_Hidden= 1 -->
		// <!-- DisplayEffect_Bold = 2 -->

		// ********************* StoredDataType **************
		// <!-- StoredDataType_Unspecified = 0 -->
		// <!-- StoredDataType_Chromatograms = 1 -->
		// <!-- StoredDataType_InstrumentCurves = 2 -->
		// <!-- StoredDataType_Spectra = 4 -->
		// <!-- StoredDataType_MassSpectra = 8 -->
		// <!-- StoredDataType_All = 15 -->

		#region Compression

		// Datafile point storage scheme constants (determines how to interpret compression of point value info).

		/// <summary>Compression_None = 0</summary>
        public const int Compression_None = 0;

        /// <summary>Compression_DataRange = 1 <para/> Pro Quant Only</summary>
        public const int Compression_DataRange = 1;

        /// <summary>Compression_Threshold = 2 <para/> Pro Quant Only</summary>
        public const int Compression_Threshold = 2;

        /// <summary>Compression_Wiff = 4 <para/> Pro Quant Only</summary>
        public const int Compression_Wiff = 4;

        /// <summary>Compression_PackedFloat = 8</summary>
        public const int Compression_PackedFloat = 8;
   
        //Compression 	Description
        //1	Value range recorded in the Header
        //2	Y-axis value Threshold obsolete
        //4	Obsolete, Only for .wif Files
        //8  PackedFloat
        //16  LPC
        //32  TOF_None

        /// <summary>LPC Compression</summary>
        public const int Compression_LPC = 16;

        /// <summary>Time-of-Flight, no compression - data stored in a uint32 (No mass offset!)
        /// This is to be used in any new file format to handle the occasional zero-sum spectrum
        /// </summary>
        public const int Compression_TOF_None = 32;

		#endregion
	    #region DataUnit

		// Datafile response unit constants ( measured physical unit - nanometer, mass, etc.)

		/// <summary>DataUnit_Unspecified = 0</summary>
        public const int DataUnit_Unspecified = 0;

        /// <summary>DataUnit_Mixed = 1</summary>
        public const int DataUnit_Mixed = 1;

        /// <summary>DataUnit_ScanNumber = 2</summary>
        public const int DataUnit_ScanNumber = 2;

        /// <summary>DataUnit_Minutes = 3</summary>
        public const int DataUnit_Minutes = 3;

        /// <summary>DataUnit_Seconds = 4</summary>
        public const int DataUnit_Seconds = 4;

        /// <summary>DataUnit_Milliseconds = 5</summary>
        public const int DataUnit_Milliseconds = 5;

        /// <summary>DataUnit_Microseconds = 6</summary>
        public const int DataUnit_Microseconds = 6;

        /// <summary>DataUnit_Nanoseconds = 7</summary>
        public const int DataUnit_Nanoseconds = 7;

        /// <summary>DataUnit_Nanometers = 8</summary>
        public const int DataUnit_Nanometers = 8;

        /// <summary>DataUnit_Daltons = 9</summary>
        public const int DataUnit_Daltons = 9;

        /// <summary>DataUnit_Thompsons = 10</summary>
        public const int DataUnit_Thompsons = 10;

        /// <summary>DataUnit_AbsorbanceUnits = 11</summary>
        public const int DataUnit_AbsorbanceUnits = 11;

        /// <summary>DataUnit_Abundance = 12</summary>
        public const int DataUnit_Abundance = 12;

        /// <summary>DataUnit_Volts = 13</summary>
        public const int DataUnit_Volts = 13;

        /// <summary>DataUnit_Millivolts = 14</summary>
        public const int DataUnit_Millivolts = 14;

        /// <summary>DataUnit_Microvolts = 15</summary>
        public const int DataUnit_Microvolts = 15;

        /// <summary>DataUnit_Counts = 16</summary>
        public const int DataUnit_Counts = 16;
        #endregion
	    #region DataValueType

		// Datafile response data constants (response variable such as wavelength, acquisition time, etc.).
		// These describe the physical variable whose value changes across the x-axis; that is, the y-axis.
		// Atomic DataValueTypes like Time, etc. are also used for the axis variable.

		/// <summary>DataValueType_Unspecified = 0</summary>
        public const int DataValueType_Unspecified = 0;

        /// <summary>DataValueType_Mixed = 1</summary>
        public const int DataValueType_Mixed = 1;

        /// <summary>DataValueType_AcqTime = 2</summary>
        public const int DataValueType_AcqTime = 2;

        /// <summary>DataValueType_ScanNumber = 3</summary>
        public const int DataValueType_ScanNumber = 3;

        /// <summary>DataValueType_Wavelength = 4</summary>
        public const int DataValueType_Wavelength = 4;

        /// <summary>DataValueType_MassToCharge = 5</summary>
        public const int DataValueType_MassToCharge = 5;

        /// <summary>DataValueType_Mass = 6</summary>
        public const int DataValueType_Mass = 6;

        /// <summary>DataValueType_FlightTime = 7</summary>
        public const int DataValueType_FlightTime = 7;

        /// <summary>DataValueType_Response = 8</summary>
        public const int DataValueType_Response = 8;

        /// <summary>DataValueType_OpticalEmission = 9</summary>
        public const int DataValueType_OpticalEmission = 9;

        /// <summary>DataValueType_OpticalAbsorption = 10</summary>
        public const int DataValueType_OpticalAbsorption = 10;

        /// <summary>DataValueType_RefractiveIndex = 11</summary>
        public const int DataValueType_RefractiveIndex = 11;

        /// <summary>DataValueType_Conductivity = 12</summary>
        public const int DataValueType_Conductivity = 12;

        /// <summary>DataValueType_Current = 13</summary>
        public const int DataValueType_Current = 13;

        /// <summary>DataValueType_Voltage = 14</summary>
        public const int DataValueType_Voltage = 14;

        /// <summary>DataValueType_IonAbundance = 15</summary>
        public const int DataValueType_IonAbundance = 15;
		#endregion
	    #region DeviceType

		// Datafile source device constants (LC Pump Device, Mass Melvavelmeter, Photodiode Array, etc.).

		/// <summary>DeviceType_Unknown = 0</summary>
        public const int DeviceType_Unknown = 0;

        /// <summary>DeviceType_Mixed = 1</summary>
        public const int DeviceType_Mixed = 1;

        /// <summary>DeviceType_Quadrupole = 2</summary>
        public const int DeviceType_Quadrupole = 2;

        /// <summary>DeviceType_IonTrap = 3</summary>
        public const int DeviceType_IonTrap = 3;

        /// <summary>DeviceType_TimeOfFlight = 4</summary>
        public const int DeviceType_TimeOfFlight = 4;

        /// <summary>DeviceType_TandemQuadrupole = 5</summary>
        public const int DeviceType_TandemQuadrupole = 5;

        /// <summary>DeviceType_QuadrupoleTimeOfFlight = 6</summary>
        public const int DeviceType_QuadrupoleTimeOfFlight = 6;

        /// <summary>DeviceType_FlameIonizationDetector = 10</summary>
        public const int DeviceType_FlameIonizationDetector = 10;

        /// <summary>DeviceType_ThermalConductivityDetector = 11</summary>
        public const int DeviceType_ThermalConductivityDetector = 11;

        /// <summary>DeviceType_RefractiveIndexDetector = 12</summary>
        public const int DeviceType_RefractiveIndexDetector = 12;

        /// <summary>DeviceType_MultiWavelengthDetector = 13</summary>
        public const int DeviceType_MultiWavelengthDetector = 13;

        /// <summary>DeviceType_DiodeArrayDetector = 14</summary>
        public const int DeviceType_DiodeArrayDetector = 14;

        /// <summary>DeviceType_VariableWavelengthDetector = 15</summary>
        public const int DeviceType_VariableWavelengthDetector = 15;

        /// <summary>DeviceType_AnalogDigitalConverter = 16</summary>
        public const int DeviceType_AnalogDigitalConverter = 16;

        /// <summary>DeviceType_ALS = 20</summary>
        public const int DeviceType_ALS = 20;

        /// <summary>DeviceType_WellPlateSampler = 21</summary>
        public const int DeviceType_WellPlateSampler = 21;

        /// <summary>DeviceType_MicroWellPlateSampler = 22</summary>
        public const int DeviceType_MicroWellPlateSampler = 22;

        /// <summary>DeviceType_CTC = 23</summary>
        public const int DeviceType_CTC = 23;

        /// <summary>DeviceType_IsocraticPump = 30</summary>
        public const int DeviceType_IsocraticPump = 30;

        /// <summary>DeviceType_BinaryPump = 31</summary>
        public const int DeviceType_BinaryPump = 31;

        /// <summary>DeviceType_QuaternaryPump = 32</summary>
        public const int DeviceType_QuaternaryPump = 32;

        /// <summary>DeviceType_CapillaryPump = 33</summary>
        public const int DeviceType_CapillaryPump = 33;

        /// <summary>DeviceType_NanoPump = 34</summary>
        public const int DeviceType_NanoPump = 34;

        /// <summary>DeviceType_ThermostattedColumnCompartment = 40</summary>
        public const int DeviceType_ThermostattedColumnCompartment = 40;

        /// <summary>DeviceType_ChipCube = 41</summary>
        public const int DeviceType_ChipCube = 41;

        /// <summary>DeviceType_CANValves = 42</summary>
        public const int DeviceType_CANValves = 42;

        #endregion
	    #region FileType

		// Datafile file type constants (MS Profile, MSScan, MSPeak, Chromatogram, Spectrum, etc.).

		/// <summary>FileType_MSScanSchema = 256</summary>
        public const int FileType_MSScanSchema = 256;

        /// <summary>FileType_MSScanBinary = 257</summary>
        public const int FileType_MSScanBinary = 257;

        /// <summary>FileType_MSProfileBinary = 258</summary>
        public const int FileType_MSProfileBinary = 258;

        /// <summary>FileType_MSPeakBinary = 259</summary>
        public const int FileType_MSPeakBinary = 259;

        /// <summary>FileType_MSMassCalBinary = 260</summary>
        public const int FileType_MSMassCalBinary = 260;

        /// <summary>FileType_MSDefaultMassCal = 261</summary>
        public const int FileType_MSDefaultMassCal = 261;

        /// <summary>FileType_MSTimeSegment = 262</summary>
        public const int FileType_MSTimeSegment = 262;

        /// <summary>FileType_Contents = 263</summary>
        public const int FileType_Contents = 263;

        /// <summary>FileType_ScanActuals = 264</summary>
        public const int FileType_ScanActuals = 264;

        /// <summary>FileType_PeriodicActuals = 265</summary>
        public const int FileType_PeriodicActuals = 265;

        /// <summary>FileType_MethodParamChange = 272</summary>
        public const int FileType_MethodParamChange = 272;

        /// <summary>FileType_MSUserCalIndex = 273</summary>
        public const int FileType_MSUserCalIndex = 273;

        /// <summary>FileType_MSUserCal = 274</summary>
        public const int FileType_MSUserCal = 274;

        /// <summary>FileType_ChromDirectoryBinary = 512</summary>
        public const int FileType_ChromDirectoryBinary = 512;

        /// <summary>FileType_ChromatogramBinary = 513</summary>
        public const int FileType_ChromatogramBinary = 513;

        /// <summary>FileType_SpecDirectoryBinary = 514</summary>
        public const int FileType_SpecDirectoryBinary = 514;

        /// <summary>FileType_SpectrumBinary = 515</summary>
        public const int FileType_SpectrumBinary = 515;


		#endregion
	    #region IonizationMode

		// Datafile ionization mode constants (Electron Ionization, ElectroSpray, etc.).

		/// <summary>IonizationMode_Unspecified = 0</summary>
        public const int IonizationMode_Unspecified = 0;

        /// <summary>IonizationMode_Mixed = 1</summary>
        public const int IonizationMode_Mixed = 1;

        /// <summary>IonizationMode_EI = 2</summary>
        public const int IonizationMode_EI = 2;

        /// <summary>IonizationMode_CI = 4</summary>
        public const int IonizationMode_CI = 4;

        /// <summary>IonizationMode_Maldi = 8</summary>
        public const int IonizationMode_Maldi = 8;

        /// <summary>IonizationMode_Appi = 16</summary>
        public const int IonizationMode_Appi = 16;

        /// <summary>IonizationMode_Apci = 32</summary>
        public const int IonizationMode_Apci = 32;

        /// <summary>IonizationMode_Esi = 64</summary>
        public const int IonizationMode_Esi = 64;

        /// <summary>IonizationMode_NanoEsi = 128</summary>
        public const int IonizationMode_NanoEsi = 128;

        /// <summary>IonizationMode_MSChip = 512</summary>
        public const int IonizationMode_MSChip = 512;

        /// <summary>IonizationMode_ICP = 1024</summary>
        public const int IonizationMode_ICP = 1024;

		#endregion
	    #region IonPolarity

		// Datafile ion polarity mode (positive, negative, etc.).

		/// <summary>IonPolarity_Positive = 0</summary>
        public const int IonPolarity_Positive = 0;

        /// <summary>IonPolarity_Negative = 1</summary>
        public const int IonPolarity_Negative = 1;

        /// <summary>IonPolarity_Unassigned = 2</summary>
        public const int IonPolarity_Unassigned = 2;

        /// <summary>IonPolarity_Mixed = 3</summary>
        public const int IonPolarity_Mixed = 3;

		#endregion
	    #region Scan Type

		// Datafile mass melvavelmetry scan modes (MS, MS/MS, MRM, Precursor, etc.).

		/// <summary>MSScanType_Scan = 1</summary>
        public const int MSScanType_Scan = 1;

        /// <summary>MSScanType_SelectedIon = 2</summary>
        public const int MSScanType_SelectedIon = 2;

        /// <summary>MSScanType_HighResolutionScan = 4</summary>
        public const int MSScanType_HighResolutionScan = 4;

        /// <summary>MSScanType_TotalIon = 8</summary>
        public const int MSScanType_TotalIon = 8;

        /// <summary>MSScanType_MultipleReaction = 256</summary>
        public const int MSScanType_MultipleReaction = 256;

        /// <summary>MSScanType_ProductIon = 512</summary>
        public const int MSScanType_ProductIon = 512;

        /// <summary>MSScanType_PrecursorIon = 1024</summary>
        public const int MSScanType_PrecursorIon = 1024;

        /// <summary>MSScanType_NeutralLoss = 2048</summary>
        public const int MSScanType_NeutralLoss = 2048;

        /// <summary>MSScanType_NeutralGain = 4096</summary>
        public const int MSScanType_NeutralGain = 4096;

        /// <summary>MSScanType_Unspecified = 0</summary>
        public const int MSScanType_Unspecified = 0;

        /// <summary>MSScanType_All = 7951</summary>
        public const int MSScanType_All = MSScanType_Scan | MSScanType_SelectedIon | MSScanType_HighResolutionScan
            | MSScanType_TotalIon | MSScanType_MultipleReaction | MSScanType_ProductIon
            | MSScanType_PrecursorIon | MSScanType_NeutralLoss | MSScanType_NeutralGain;

        /// <summary>MSScanType_AllMS = 15</summary>
        public const int MSScanType_AllMS = MSScanType_Scan | MSScanType_SelectedIon | MSScanType_HighResolutionScan
            | MSScanType_TotalIon;

        /// <summary>MSScanType_AllMSN = 7936</summary>
        public const int MSScanType_AllMSN = MSScanType_MultipleReaction | MSScanType_ProductIon | MSScanType_PrecursorIon
            | MSScanType_NeutralLoss | MSScanType_NeutralGain;

		#endregion
	    #region MSStorageMode

		// Datafile mass melvavelmetry storage modes

		/// <summary>MSStorageMode_Unspecified = 0</summary>
        public const int MSStorageMode_Unspecified = 0;

        /// <summary>MSStorageMode_Mixed = 1</summary>
        public const int MSStorageMode_Mixed = 1;

        /// <summary>MSStorageMode_ProfileSpectrum = 2</summary>
        public const int MSStorageMode_ProfileSpectrum = 2;

        /// <summary>MSStorageMode_PeakDetectedSpectrum = 3</summary>
        public const int MSStorageMode_PeakDetectedSpectrum = 3;

		#endregion
	    #region PointValueStorageScheme

		// Datafile point storage scheme constants (determines how to interpret hasPointValueInfo).

		/// <summary>PointValueStorageScheme_Unspecified = 0</summary>
        public const int PointValueStorageScheme_Unspecified = 0;

        /// <summary>PointValueStorageScheme_Mixed = 1</summary>
        public const int PointValueStorageScheme_Mixed = 1;

        /// <summary>PointValueStorageScheme_Series = 2</summary>
        public const int PointValueStorageScheme_Series = 2;

        /// <summary>PointValueStorageScheme_StartAndDelta = 3</summary>
        public const int PointValueStorageScheme_StartAndDelta = 3;

		#endregion
	    #region Tof Calibration Formula
		
		// Datafile Time-of-Flight mass melvavelmetry calibration formula (4-term, polynomail, etc.)

		/// <summary>TofCalibrationFormula_Unspecified = 0</summary>
        public const int TofCalibrationFormula_Unspecified = 0;

        /// <summary>TofCalibrationFormula_Mixed = 1</summary>
        public const int TofCalibrationFormula_Mixed = 1;

        /// <summary>TofCalibrationFormula_Traditional = 2</summary>
        public const int TofCalibrationFormula_Traditional = 2;

        /// <summary>TofCalibrationFormula_FourTerm = 3</summary>
        public const int TofCalibrationFormula_FourTerm = 3;

        /// <summary>TofCalibrationFormula_Polynomial = 4</summary>
        public const int TofCalibrationFormula_Polynomial = 4;

		#endregion
	    #region Tof Calibration Technique

		// Datafile Time-of-Flight mass melvavelmetry calibration technique (internal reference, external reference, etc.)

		/// <summary>TofCalibrationTechnique_Unspecified = 0</summary>
        public const int TofCalibrationTechnique_Unspecified = 0;

        /// <summary>TofCalibrationTechnique_Mixed = 1</summary>
        public const int TofCalibrationTechnique_Mixed = 1;

        /// <summary>TofCalibrationTechnique_ExternalReference = 2</summary>
        public const int TofCalibrationTechnique_ExternalReference = 2;

        /// <summary>TofCalibrationTechnique_InternalReference = 3</summary>
        public const int TofCalibrationTechnique_InternalReference = 3;

		#endregion
	    #region x->y Sampling Type

		// Datafile x-value sampling type.

		/// <summary>XSamplingType_Unspecified = 0</summary>
        public const int XSamplingType_Unspecified = 0;

        /// <summary>XSamplingType_Stepped = 1</summary>
        public const int XSamplingType_Stepped = 1;

        /// <summary>XSamplingType_SparseStepped = 2</summary>
        public const int XSamplingType_SparseStepped = 2;

        /// <summary>XSamplingType_Discontinuous = 4</summary>
        public const int XSamplingType_Discontinuous = 4;

        /// <summary>XSamplingType_Irregular = 8</summary>
        public const int XSamplingType_Irregular = 8;

        /// <summary>XSamplingType_Continuous = 16</summary>
        public const int XSamplingType_Continuous = 16;

        /// <summary>XSamplingType_BoundedRegions = 32</summary>
        public const int XSamplingType_BoundedRegions = 32;

		#endregion
	    #region AcqStatus

		// Datafile AcqStatus constants.

		/// <summary>AcqStatus_Init = 0</summary>
        public const int AcqStatus_Init = 0;

        /// <summary>AcqStatus_Start = 1</summary>
        public const int AcqStatus_Start = 1;

        /// <summary>AcqStatus_End = 2</summary>
        public const int AcqStatus_End = 2;

        /// <summary>AcqStatus_Stop = 3</summary>
        public const int AcqStatus_Stop = 3;

		#endregion
	    #region MSLevel

		// Datafile MS->MS/MS level constants.

		/// <summary>MSLevel_All = 0</summary>
        public const int MSLevel_All = 0;

        /// <summary>MSLevel_MS = 1</summary>
        public const int MSLevel_MS = 1;

        /// <summary>MSLevel_MSMS = 2</summary>
        public const int MSLevel_MSMS = 2;

		#endregion
	    #region DataFileValueDateType

		// Datafile value data type constants.

		/// <summary>DataFileValueDataType_Unspecified = 0</summary>
        public const int DataFileValueDataType_Unspecified = 0;

        /// <summary>DataFileValueDataType_Byte = 1</summary>
        public const int DataFileValueDataType_Byte = 1;

        /// <summary>DataFileValueDataType_Int16 = 2</summary>
        public const int DataFileValueDataType_Int16 = 2;

        /// <summary>DataFileValueDataType_Int32 = 3</summary>
        public const int DataFileValueDataType_Int32 = 3;

        /// <summary>DataFileValueDataType_Int64 = 4</summary>
        public const int DataFileValueDataType_Int64 = 4;

        /// <summary>DataFileValueDataType_Float32 = 5</summary>
        public const int DataFileValueDataType_Float32 = 5;

        /// <summary>DataFileValueDataType_Float64 = 6</summary>
        public const int DataFileValueDataType_Float64 = 6;

		#endregion
	    #region DisplayPrecisonType

		// Datafile value display precision constants.

		/// <summary>DisplayPrecisionType_DigitsAfterDecimal = 0</summary>
        public const int DisplayPrecisionType_DigitsAfterDecimal = 0;

        /// <summary>DisplayPrecisionType_Exponential = 1</summary>
        public const int DisplayPrecisionType_Exponential = 1;

		#endregion
	    #region ActualType

		// Actual type constants.

		/// <summary>ActualType_PeriodicActuals = 0</summary>
        public const int ActualType_PeriodicActuals = 0;

        /// <summary>ActualType_ScanActuals = 1</summary>
        public const int ActualType_ScanActuals = 1;

		#endregion
	    #region DisplayEffect

		// Display Effect constants.

		/// <summary>DisplayEffect_Normal= 0</summary>
        public const int DisplayEffect_Normal  = 0;

        /// <summary>DisplayEffect_Hidden = 1</summary>
        public const int DisplayEffect_Hidden = 1;

        /// <summary>DisplayEffect_Bold = 2</summary>
        public const int DisplayEffect_Bold = 2;
		#endregion
	    #region StoredDataType

		// StoredDataType constants.

		/// <summary>StoredDataType_Unspecified = 0</summary>
        public const int StoredDataType_Unspecified = 0;

        /// <summary>StoredDataType_Chromatograms = 1</summary>
        public const int StoredDataType_Chromatograms = 1;

        /// <summary>StoredDataType_InstrumentCurves = 2</summary>
        public const int StoredDataType_InstrumentCurves = 2;

        /// <summary>StoredDataType_Spectra = 4</summary>
        public const int StoredDataType_Spectra = 4;

        /// <summary>StoredDataType_MassSpectra = 8</summary>
        public const int StoredDataType_MassSpectra = 8;

        /// <summary>StoredDataType_All = 15</summary>
        public const int StoredDataType_All = 15;

		#endregion

		#region ChromType

		// Data Chrom types

		/// <summary>ChromType_Unspecified = 0</summary>
        public const int ChromType_Unspecified = 0;

        /// <summary>ChromType_Signal = 1</summary>
        public const int ChromType_Signal = 1;

        /// <summary>ChromType_InstrumentParameter = 2</summary>
        public const int ChromType_InstrumentParameter = 2;

        /// <summary>ChromType_TotalWavelength = 3</summary>
        public const int ChromType_TotalWavelength = 3;

        /// <summary>ChromType_ExtractedWavelength = 4</summary>
        public const int ChromType_ExtractedWavelength = 4;

        /// <summary>ChromType_TotalIon = 5</summary>
        public const int ChromType_TotalIon = 5;

        /// <summary>ChromType_BasePeak = 6</summary>
        public const int ChromType_BasePeak = 6;

        /// <summary>ChromType_ExtractedIon = 7</summary>
        public const int ChromType_ExtractedIon = 7;

        /// <summary>ChromType_ExtractedCompound = 8</summary>
        public const int ChromType_ExtractedCompound = 8;

        /// <summary>ChromType_NeutralLoss = 9</summary>
        public const int ChromType_NeutralLoss = 9;

        /// <summary>ChromType_MultipleReactionMode = 10</summary>
        public const int ChromType_MultipleReactionMode = 10;

		#endregion

		#region FragmentationMode

		// Data Fragmentation Mode

		/// <summary>FragmentationMode_Unspecified = 0</summary>
        public const int FragmentationMode_Unspecified = 0;

        /// <summary>FragmentationMode_CID = 1</summary>
        public const int FragmentationMode_CID = 1;

        /// <summary>FragmentationMode_ETD = 2</summary>
        public const int FragmentationMode_ETD = 2;

		#endregion

        private SharedMSConstants()
        {
        }
    }
	
	#endregion

	#region Strings

	/// <summary>
    /// Defines a C#-derived structure for all of the <c>CDataProperties</c> non-numeric
	/// constants (file names, directory names) that are consistent across all
	/// instrument types. This enables us to include higher-level C# code that
	/// constructs the name/path for files/directories.
    /// </summary>
	public sealed class SharedMSStrings
	{
		// NOTE: Default values are required for C# constants

		// ********** NATIVE DIRECTORY CONSTANTS ********
		// <!-- AcqData_Dir = "AcqData" -->
		// <!-- Result_Dir = "Results" -->
		// <!-- MethodAcq_Dir = "MethodAcq" -->
		// <!-- MethodDA_Dir = "MethodDA" -->
		// <!-- AcqMethod_Dir = "AcqMethod" -->
		// <!-- DAMethod_Dir = "DaMethod" -->

		// *********** MS Files constants ***************
		// <!-- MSScan_BinaryFileName = "MSScan.bin" -->
		// <!-- MSScan_SchemaFileName = "MSScan.xsd" -->
		// <!-- MSProfile_DataFileName = "MSProfile.bin" -->
		// <!-- MSPeak_DataFileName = "MSPeak.bin" -->
		// <!-- MSCalibration_FileName = "MSMassCal.bin" -->
		// <!-- DefaultCalib_FileName = "DefaultMassCal.xml" -->
		// <!-- DefaultCalib_SchemaFileName = "DefaultMassCal.xsd" -->
		// <!-- MSTimeSegments_FileName = "MSTS.xml" -->
		// <!-- MSTimeSegments_SchemaFileName = "MSTS.xsd" -->
		// <!-- MSActualsDefinition_SchemaFileName = "MSActualDefs.xsd" -->
		// <!-- MSActualsDefinition_FileName = "MSActualDefs.xml" -->
		// <!-- MSPeriodicActuals_FileName = "MSPeriodicActuals.bin" -->
		// <!-- MSScanActuals_FileName = "MSScanActuals.bin" -->

		// <!-- MethodParamDefinition_SchemaFileName = "MethodParamDef.xsd" -->
		// <!-- MethodParamDefinition_FileName = "MethodParamDef.xml" -->
		// <!-- MethodParamChange_FileName = "MethodParamChange.bin" -->

		// <!-- Devices_SchemaFileName = "Devices.xsd" -->
		// <!-- Devices_FileName = "Devices.xml" -->

		// <!-- Method_LogName = "Method.log" -->

		// <!-- Worklist_FileName = "Worklist.xml" -->

		// <!-- Contents_SchemaFileName = "Contents.xsd" -->
		// <!-- Contents_FileName = "Contents.xml" -->

        /// <summary>The directory <c>AcqData</c> is the parent directory for data files
        /// written during an acquisition.<para/>
        /// Value = <c>"AcqData"</c></summary>
        public const string AcqData_Dir = "AcqData";

        /// <summary>The directory <c>Results</c> is the default search path for method
        /// configuration for SFP report, GLP, Data Browser, and Contents.xml files.  It
        /// is also for the the parent directory for data files written during an
        /// acquisition.<para/>
        /// Value = <c>"Results"</c></summary>
        public const string Result_Dir = "Results";

        /// <summary>The directory <c>MethodAcq</c> is the search path for the user defined
        /// acquisition method.  It also contains a copy of the acqucistion method at
        /// the time of acquisition.<para/>
        /// Value = <c>"MethodAcq"</c></summary>
        public const string MethodAcq_Dir = "MethodAcq";

        /// <summary>The directory <c>MethodDA</c> is the search path for the user defined
        /// data analysis method, if one exists.<para/>
        /// Value = <c>"MethodDA"</c></summary>
        public const string MethodDA_Dir = "MethodDA";

        /// <summary>Name of the method directory in the acquisition data path.<para/>
        /// Value = <c>"AcqMethod"</c></summary>
        public const string AcqMethod_Dir = "AcqMethod";

        /// <summary>Name of the method directory in the data analysis data path.<para/>
        /// Value = <c>"DaMethod"</c></summary>
        public const string DAMethod_Dir = "DaMethod";

        /// <summary>The <c>MSScan.bin</c> file is where all of the scan information is to be written.<para/>
        /// Value = <c>"MSScan.bin"</c></summary>
        public const string MSScan_BinaryFileName = "MSScan.bin";

        /// <summary>The <c>MSScan.xsd</c> file is the schema file for the <b>MSScanInfo.xml</b> file.<para/>
        /// Value = <c>"MSScan.xsd"</c></summary>
        public const string MSScan_SchemaFileName = "MSScan.xsd";

        /// <summary>The <c>MSProfile.bin</c> file is where all of the profile spectrum
        /// binary data is to be written.<para/>
        /// Value = <c>"MSProfile.bin"</c></summary>
        public const string MSProfile_DataFileName = "MSProfile.bin";

        /// <summary>Name of the data file for the peak detected mass spectra.<para/>
        /// Value = <c>"MSPeak.bin"</c></summary>
        public const string MSPeak_DataFileName = "MSPeak.bin";

        /// <summary>Name of the current user defined mass calibration file (MS.QuadCals).<para/>
        /// Value = <c>"MSMassCal.bin"</c></summary>
        public const string MSCalibration_FileName = "MSMassCal.bin";

        /// <summary>Name of the factory default mass calibration file (MS.FactoryQuadCals).<para/>
        /// Value = <c>"DefaultMassCal.xml"</c></summary>
        public const string DefaultCalib_FileName = "DefaultMassCal.xml";

        /// <summary>Schema file name of the factory default mass calibration file (MS.FactoryQuadCals).<para/>
        /// Value = <c>"DefaultMassCal.xsd"</c></summary>
        public const string DefaultCalib_SchemaFileName = "DefaultMassCal.xsd";

        /// <summary>Name of file that contains the mass spec time program.<para/>
        /// Value = <c>"MSTS.xml"</c></summary>
        public const string MSTimeSegments_FileName = "MSTS.xml";

        /// <summary>Name of file that contains the mass spec time program schema validation.<para/>
        /// Value = <c>"MSTS.xsd"</c></summary>
        public const string MSTimeSegments_SchemaFileName = "MSTS.xsd";

        /// <summary>The <c>MSActualDefs.xsd</c> file is the schema file for the <b>MSActualDefs.xml</b> file.<para/>
        /// Value = <c>"MSActualDefs.xsd"</c></summary>
        public const string MSActualsDefinition_SchemaFileName = "MSActualDefs.xsd";

        /// <summary>The <c>MSActualDefs.xml</c> is an XML file that defines the
        /// acquisition status parameter groups and instrument multi-parameters.<para/>
        /// Value = <c>"MSActualDefs.xml"</c></summary>
        public const string MSActualsDefinition_FileName = "MSActualDefs.xml";

        /// <summary>Name of data file for periodic actuals for data file format version 1.<para/>
        /// Value = <c>"MSPeriodicActuals.bin"</c></summary>
        public const string MSPeriodicActuals_FileName = "MSPeriodicActuals.bin";

        /// <summary>Name of data file for scan acutals data.<para/>
        /// Value = <c>"MSScanActuals.bin"</c></summary>
        public const string MSScanActuals_FileName = "MSScanActuals.bin";

        /// <summary>The <c>MethodParamDef.xsd</c> is a schema file for the <b>MethodParamDef.xml</b> file.<para/>
        /// Value = <c>"MethodParamDef.xsd"</c></summary>
        public const string MethodParamDefinition_SchemaFileName = "MethodParamDef.xsd";

        /// <summary>Name of file with parameter name and value pair defintion for method stamp.<para/>
        /// Value = <c>"MethodParamDef.xml"</c></summary>
        public const string MethodParamDefinition_FileName = "MethodParamDef.xml";

        /// <summary>Name of file containing info about method param changes<para/>
        /// Value = <c>"MethodParamChange.bin"</c></summary>
        public const string MethodParamChange_FileName = "MethodParamChange.bin";

        /// <summary>The <c>Devices.xsd</c> is a schema file for the <b>Devices.xml</b> file.<para/>
        /// Value = <c>"Devices.xsd"</c></summary>
        public const string Devices_SchemaFileName = "Devices.xsd";

        /// <summary>Name of file containing device and model number info for instrument configuration<para/>
        /// Value = <c>"Devices.xml"</c></summary>
        public const string Devices_FileName = "Devices.xml";

        /// <summary>File containing the method generation activity log.<para/>
        /// Value = <c>"Method.log"</c></summary>
        public const string Method_LogName = "Method.log";

        /// <summary>Name of worklist file located with method.<para/>
        /// Value = <c>"Worklist.xml"</c></summary>
        public const string Worklist_FileName = "Worklist.xml";

        /// <summary>The <c>Contents.xsd</c> is the schema file for the <b>Contents.xml</b> file.<para/>
        /// Value = <c>"Contents.xsd"</c></summary>
        public const string Contents_SchemaFileName = "Contents.xsd";

        /// <summary>Name of data contents file in acq folder<para/>
        /// Value = <c>"Contents.xml"</c></summary>
        public const string Contents_FileName = "Contents.xml";

        /// <summary>Name of the device configuration file. <para/>
        /// Value = <c>"device_config.xml"</c></summary>
        public const string DeviceConfig_FileName = "device_config.xml";

        /// <summary>Name of qual data save subfolder.<para/> Value = <c>"Qual"</c></summary>
        public const string Qual_Dir = "Qual";

        /// <summary>Name of quant data save subfolder. <para/> Value = <c>"Quant"</c></summary>
        public const string Quant_Dir = "Quant";

        /// <summary>Name of metID data save subfolder. <para/> Value = "MetID"</summary>
        public const string MetID_Dir = "MetID";
       
        /// <summary>Extension for chrom directory binary file<para/>
        /// Value = ".cd"</summary>
        public const string ChromDirectory_FileExtn = ".cd";

        /// <summary>Extension for chromatogram binary file<para/> 
        /// Value = <c>".cg"</c></summary>
        public const string Chromatogram_FileExtn = ".cg";

        /// <summary>Extension for spectrum directory binary file<para/>
        /// Value = ".sd"</summary>
        public const string SpecDirectory_FileExtn = ".sd";

        /// <summary>Extension for spectrum binary file<para/>
        /// Value = <c>".sp"</c></summary>
        public const string Spectrum_FileExtn = ".sp";

        /// <summary>
        /// The private constructor stops instances; the class only holds string constants.
        /// </summary>
        private SharedMSStrings()
        {
        }

	}

	#endregion
}
