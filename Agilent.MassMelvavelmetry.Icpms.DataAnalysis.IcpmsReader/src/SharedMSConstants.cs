using System;

namespace Agilent.MassMelvavelmetry
{

    /// <summary>
	/// 	<para>Summary description for MSConstants.</para>
	/// </summary>
	class SharedMSConstants
	{
		/// <summary>
		/// 	<para>Constructor . </para>
		/// </summary>
		private SharedMSConstants() {}		// class is static class only

		#region Compression
		/// <summary>
		///     Compression not used.
		/// </summary>
		public const int Compression_None = 0;

		/// <summary>
		///     Data compressed by data range.
		/// </summary>
		public const int Compression_DataRange = (0x01);	// 1

		/// <summary>
		///     Data compressed by threshold.
		/// </summary>
		public const int Compression_Threshold = (0x01 << 1);	// 2

		/// <summary>
		///     Data compressed by the 'wiff method'.
		/// </summary>
		public const int Compression_Wiff = (0x01 << 2);	// 4

		/// <summary>
		///     Data compressed by setting LSBs to zero.
		/// </summary>
		public const int Compression_PackedFloat = (0x01 << 3);	// 8

		/// <summary>
		///     Data compressed by line projection (LPC).
		/// </summary>
		public const int Compression_LPC = (0x01 << 4); // 16

		/// <summary>
		///     Data compressed by no X values, X TOF data
		/// </summary>
		public const int Compression_TOF_None = (0x01 << 5);	// 32

		/// <summary>
		///     Data compressed by more stringent min and max ranges.
		/// </summary>
		public const int Compression_OneDataRange = (0x01 << 6);	// 64

		/// <summary>
		///     Data compressed by Inflate (zip) compression.
		/// </summary>
		public const int Compression_DeflateStream = (0x01 << 7);	// 128

		/// <summary>
		///     Data compressed by GZip compression.
		/// </summary>
		public const int Compression_GZipStream = (0x01 << 8);	// 256

		#endregion Compression

		//---------------------------------------------------------------
		#region DataUnit

		/// <summary>
		///     Unspecified data unit.
		/// </summary>
		public const int DataUnit_Unspecified = 0;

		/// <summary>
		///     Mixed data units (do not use).
		/// </summary>
		public const int DataUnit_Mixed = 1;

		/// <summary>
		///     The values have absorbance units.
		/// </summary>
		public const int DataUnit_AbsorbanceUnits = 11;

		/// <summary>
		///     The values have abundance units.
		/// </summary>
		public const int DataUnit_Abundance = 12;

		/// <summary>
		///     The values have counts units.
		/// </summary>
		public const int DataUnit_Counts = 16;

		/// <summary>
		///     The values have Dalton units.
		/// </summary>
		public const int DataUnit_Daltons = 9;

		/// <summary>
		///     The values have microseconds units.
		/// </summary>
		public const int DataUnit_Microseconds = 6;

		/// <summary>
		///     The values have microvolts units.
		/// </summary>
		public const int DataUnit_Microvolts = 15;

		/// <summary>
		///     The values have millidaltons units.
		/// </summary>
		public const int DataUnit_MilliDaltons = 17;

		/// <summary>
		///     The values have milliseconds units.
		/// </summary>
		public const int DataUnit_Milliseconds = 5;

		/// <summary>
		///     The values have millivolts units.
		/// </summary>
		public const int DataUnit_Millivolts = 14;

		/// <summary>
		///     The values have minutes units.
		/// </summary>
		public const int DataUnit_Minutes = 3;

		/// <summary>
		///     The values have nanometers units.
		/// </summary>
		public const int DataUnit_Nanometers = 8;

		/// <summary>
		///     The values have nanoseconds units.
		/// </summary>
		public const int DataUnit_Nanoseconds = 7;

		/// <summary>
		///     The values have parts per million units.
		/// </summary>
		public const int DataUnit_PartsPerMillion = 18;

		/// <summary>
		///     The values have scan numbers.
		/// </summary>
		public const int DataUnit_ScanNumber = 2;

		/// <summary>
		///     The values have seconds units.
		/// </summary>
		public const int DataUnit_Seconds = 4;

		/// <summary>
		///     The values have Thomson units.
		/// </summary>
		public const int DataUnit_Thompsons = 10;

		/// <summary>
		///     The values have Volts units.
		/// </summary>
		public const int DataUnit_Volts = 13;


        // The following are used by non-MS data...

        public const int DataUnit_AbsorptionUnits = 20;
        public const int DataUnit_AbundanceUnits = 21;
        public const int DataUnit_CountsPerSecond = 22;
        public const int DataUnit_Centigrade = 23;
        public const int DataUnit_Liter = 24;	
        public const int DataUnit_MicroLiter = 25;
        public const int DataUnit_MilliAbsorbanceUnits = 26;
        public const int DataUnit_MilliLiter = 27;
        public const int DataUnit_MilliThompsons = 28;
        public const int DataUnit_NanoLiter = 29;
        public const int DataUnit_NoUnits = 30;
        public const int DataUnit_Percent = 31;
        public const int DataUnit_ResponseUnits = 32;
        public const int DataUnit_Unit = 33;
        public const int DataUnit_UnitCharge = 34;
        public const int DataUnit_VoltageUnits = 35;

		#endregion DataUnit

		//------------------------------------------------------------------
		#region DataValueType
		/// <summary>
		///     Unspecified data value type.
		/// </summary>
		public const int DataValueType_Unspecified = 0;

		/// <summary>
		///     Mixed data value types (do not use).
		/// </summary>
		public const int DataValueType_Mixed = 1;

		/// <summary>
		///     The values are acquisition times.
		/// </summary>
		public const int DataValueType_AcqTime = 2;

		/// <summary>
		///     The values are scan numbers.
		/// </summary>
		public const int DataValueType_ScanNumber = 3;

		/// <summary>
		///     The values are wavelengths.
		/// </summary>
		public const int DataValueType_Wavelength = 4;

		/// <summary>
		///     The values are mass-to-charges.
		/// </summary>
		public const int DataValueType_MassToCharge = 5;

		/// <summary>
		///     The values are masses.
		/// </summary>
		public const int DataValueType_Mass = 6;

		/// <summary>
		///     The values are flight times.
		/// </summary>
		public const int DataValueType_FlightTime = 7;

		/// <summary>
		///     The values are responses.
		/// </summary>
		public const int DataValueType_Response = 8;

		/// <summary>
		///     The values are optical emissions.
		/// </summary>
		public const int DataValueType_OpticalEmission = 9;

		/// <summary>
		///     The values are optical absorptions.
		/// </summary>
		public const int DataValueType_OpticalAbsorption = 10;

		/// <summary>
		///     The values are refractive indexes.
		/// </summary>
		public const int DataValueType_RefractiveIndex = 11;

		/// <summary>
		///     The values are conductivities.
		/// </summary>
		public const int DataValueType_Conductivity = 12;

		/// <summary>
		///     The values are currents.
		/// </summary>
		public const int DataValueType_Current = 13;

		/// <summary>
		///     The values are voltages.
		/// </summary>
		public const int DataValueType_Voltage = 14;

		/// <summary>
		///     The values are ion abundance.
		/// </summary>
		public const int DataValueType_IonAbundance = 15;

		/// <summary>
		///     The values are accumulation times.
		/// </summary>
		public const int DataValueType_AccumulationTime = 19;

		/// <summary>
		///     The values are acquisition time difference.
		/// </summary>
		public const int DataValueType_AcqTimeDifference = 20;

		/// <summary>
		///     The values are acquisition time resolution.
		/// </summary>
		public const int DataValueType_AcqTimeResolution = 21;

		/// <summary>
		///     The values are double bond equivalent values.
		/// </summary>
		public const int DataValueType_DoubleBondEquivalent = 22;

		/// <summary>
		///     The values are coefficients.
		/// </summary>
		public const int DataValueType_CorrelationCoefficient = 23;

		/// <summary>
		///     The values are deconvoluted masses.
		/// </summary>
		public const int DataValueType_DeconvolutedMass = 24;

		/// <summary>
		///     The values are mass differences.
		/// </summary>
		public const int DataValueType_MassDifference = 25;

		/// <summary>
		///     The values are score values.
		/// </summary>
		public const int DataValueType_MatchScore = 26;

		/// <summary>
		///     The values are maximum merge height values.
		/// </summary>
		public const int DataValueType_MaxMergeHeight = 27;

		/// <summary>
		/// 	The values are M/Z difference.
		/// </summary>
		public const int DataValueType_MzDifference = 28;

		/// <summary>
		///     The values are mass or M/z resolution.
		/// </summary>
		public const int DataValueType_MzResolution = 29;

		/// <summary>
		///     The values are peak areas.
		/// </summary>
		public const int DataValueType_PeakArea = 30;

		/// <summary>
		///     The values are peak area ratios.
		/// </summary>
		public const int DataValueType_PeakAreaRatio = 31;

		/// <summary>
		///     The values are peak heights.
		/// </summary>
		public const int DataValueType_PeakHeight = 32;

		/// <summary>
		///     The values are peak height ratios.
		/// </summary>
		public const int DataValueType_PeakHeightRatio = 33;

		/// <summary>
		///     The values are peak symmetries.
		/// </summary>
		public const int DataValueType_PeakSymmetry = 34;

		/// <summary>
		///     The values are peak volumes.
		/// </summary>
		public const int DataValueType_PeakVolume = 35;

		/// <summary>
		///     The values are peak volume ratios.
		/// </summary>
		public const int DataValueType_PeakVolumeRatio = 36;

		/// <summary>
		///     The values are physical volumes.
		/// </summary>
		public const int DataValueType_PhysicalVolume = 37;

		/// <summary>
		///     The values are relative difference values.
		/// </summary>
		public const int DataValueType_RelativeDifference = 38;

		/// <summary>
		///     The values are signal to noise ratios.
		/// </summary>
		public const int DataValueType_SignalToNoise = 39;

		#endregion DataValueType

		//------------------------------------------------------------------
		#region DeviceType
		/// <summary>
		///     Unknown device.
		/// </summary>
		public const int DeviceType_Unknown = 0;

		/// <summary>
		///     Do not use.
		/// </summary>
		public const int DeviceType_Mixed = 1;

		/// <summary>
		///     Quadrupole MSD LC
		/// </summary>
		public const int DeviceType_Quadrupole = 2;

		/// <summary>
		///     Ion trap LCMSD
		/// </summary>
		public const int DeviceType_IonTrap = 3;

		/// <summary>
		///     Time-of-flight LCD
		/// </summary>
		public const int DeviceType_TimeOfFlight = 4;

		/// <summary>
		///     Triple-quadrupole MSD LC
		/// </summary>
		public const int DeviceType_TandemQuadrupole = 5;

		/// <summary>
		///     Quadrupole time-of-flight LCMSD
		/// </summary>
		public const int DeviceType_QuadrupoleTimeOfFlight = 6;


		/// <summary>
		///     Flame ionization detector
		/// </summary>
		public const int DeviceType_FlameIonizationDetector = 10;


		/// <summary>
		///     Thermal conductivity detector
		/// </summary>
		public const int DeviceType_ThermalConductivityDetector = 11;


		/// <summary>
		///     Refractive index detector
		/// </summary>
		public const int DeviceType_RefractiveIndexDetector = 12;


		/// <summary>
		///     Multi-wavelength detector
		/// </summary>
		public const int DeviceType_MultiWavelengthDetector = 13;


		/// <summary>
		///     Diode array detector
		/// </summary>
		public const int DeviceType_DiodeArrayDetector = 14;


		/// <summary>
		///     Variable wavelength detector
		/// </summary>
		public const int DeviceType_VariableWavelengthDetector = 15;


		/// <summary>
		///     Analog-digital converter
		/// </summary>
		public const int DeviceType_AnalogDigitalConverter = 16;

		/// <summary>
		///     Electron capture detector
		/// </summary>
		public const int DeviceType_ElectronCaptureDetector = 17;


		/// <summary>
		///     Autosampler (ALS)
		/// </summary>
		public const int DeviceType_ALS = 20;


		/// <summary>
		///     Well plate sampler (WPS)
		/// </summary>
		public const int DeviceType_WellPlateSampler = 21;


		/// <summary>
		///     Micro-well plate sampler (MWPS)
		/// </summary>
		public const int DeviceType_MicroWellPlateSampler = 22;


		/// <summary>
		///     CTC autosampler
		/// </summary>
		public const int DeviceType_CTC = 23;


		/// <summary>
		///     Iso-cratic pump
		/// </summary>
		public const int DeviceType_IsocraticPump = 30;


		/// <summary>
		///     Binary pump
		/// </summary>
		public const int DeviceType_BinaryPump = 31;


		/// <summary>
		///     Quaternary pump
		/// </summary>
		public const int DeviceType_QuaternaryPump = 32;


		/// <summary>
		///     Capillary pump (CapLC)
		/// </summary>
		public const int DeviceType_CapillaryPump = 33;


		/// <summary>
		///     Nano-capillary pump (NanoLC)
		/// </summary>
		public const int DeviceType_NanoPump = 34;


		/// <summary>
		///     Thermostatted column compartment
		/// </summary>
		public const int DeviceType_ThermostattedColumnCompartment = 40;


		/// <summary>
		///     Nano flow ChipCUBE device
		/// </summary>
		public const int DeviceType_ChipCube = 41;


		/// <summary>
		///     Valves on CAN bus
		/// </summary>
		public const int DeviceType_CANValves = 42;

		#endregion DeviceType

		//------------------------------------------------------------------
		#region FileType
		/// <summary>
		///     MS scan schema file.
		/// </summary>
		public const int FileType_MSScanSchema = 0x100;	//256

		/// <summary>
		///     MS scan binary file.
		/// </summary>
		public const int FileType_MSScanBinary = 0x101; // 257


		/// <summary>
		///     MS profile peak binary file.
		/// </summary>
		public const int FileType_MSProfileBinary = 0x102;	//258


		/// <summary>
		///     MS centroided peak binary file.
		/// </summary>
		public const int FileType_MSPeakBinary = 0x103; // 259


		/// <summary>
		///     MS calibration binary file.
		/// </summary>
		public const int FileType_MSMassCalBinary = 0x104; // 260


		/// <summary>
		///     Default MS calibraiton file.
		/// </summary>
		public const int FileType_MSDefaultMassCal = 0x105; // 261


		/// <summary>
		///     MS time segment function file.
		/// </summary>
		public const int FileType_MSTimeSegment = 0x106; // 262


		/// <summary>
		///     Contents.xml file.
		/// </summary>
		public const int FileType_Contents = 0x107; // 263


		/// <summary>
		///     Scan actual binary file.
		/// </summary>
		public const int FileType_ScanActuals = 0x108; // 264


		/// <summary>
		///     Periodic actual binary file.
		/// </summary>
		public const int FileType_PeriodicActuals = 0x109; // 265


		/// <summary>
		///     Method parameter change file.
		/// </summary>
		public const int FileType_MethodParamChange = 0x110; // 272

		/// <summary>
		/// 	MS user cal index (Index.xml) file.
		/// </summary>
		public const int FileType_MSUserCalIndex = 0x111; // 273

		/// <summary>
		/// 	MS user cal file.
		/// </summary>
		public const int FileType_MSUserCal = 0x112;	// 274

		/// <summary>
		/// 	MS scan extension file.
		/// </summary>
		public const int FileType_MSScan_XSpecific = 0x113;	// 275

		/// <summary>
		///     Chromatogram directory
		/// </summary>
		public const int FileType_ChromDirectoryBinary = 0x200; // 512


		/// <summary>
		///     Chromatogram data
		/// </summary>
		public const int FileType_ChromatogramBinary = 0x201; // 513


		/// <summary>
		///     Spectra directory
		/// </summary>
		public const int FileType_SpecDirectoryBinary = 0x202; // 514


		/// <summary>
		///     Spectra data
		/// </summary>
		public const int FileType_SpectrumBinary = 0x203; // 515
		#endregion FileType


		//-------------------------------------------------------------------
		#region IonizationMode

		/// <summary>
		/// 	Ionization mode is unspecified.
		/// </summary>
		public const int IonizationMode_Unspecified = 0;

		/// <summary>
		/// 	Mixed (use your eyes).
		/// </summary>
		public const int IonizationMode_Mixed = 1;

		/// <summary>
		/// 	EI ionization mode.
		/// </summary>
		public const int IonizationMode_EI = (0x01 << 1);		// 2

		/// <summary>
		/// 	CI ionization mode.
		/// </summary>
		public const int IonizationMode_CI = (0x01 << 2);		// 4

		/// <summary>
		/// 	Maldi ionization mode.
		/// </summary>
		public const int IonizationMode_Maldi = (0x01 << 3);	// 8

		/// <summary>
		/// 	Appi ionization mode.
		/// </summary>
		public const int IonizationMode_Appi = (0x01 << 4);		// 16

		/// <summary>
		/// 	Apci ionization mode.
		/// </summary>
		public const int IonizationMode_Apci = (0x01 << 5);		// 32

		/// <summary>
		/// 	Esi ionization mode.
		/// </summary>
		public const int IonizationMode_Esi = (0x01 << 6);		// 64
		/// <summary>
		/// 	NanoEsi ionization mode.
		/// </summary>
		public const int IonizationMode_NanoEsi = (0x01 << 7);	// 128

		/// <summary>
		/// 	ChipCube ionization mode.
		/// </summary>
		public const int IonizationMode_MSChip = (0x01 << 9);	// 512

		/// <summary>
		/// 	ICP-MS ionization mode.
		/// </summary>
		public const int IonizationMode_ICP = (0x01 << 10); // 1024
		#endregion IonizationMode


		//-------------------------------------------------------------------
		#region IonPolarity

		/// <summary>
		/// 	Positive ion polarity.
		/// </summary>
		public const int IonPolarity_Positive = 0;

		/// <summary>
		/// 	Negative ion polarity.
		/// </summary>
		public const int IonPolarity_Negative = 1;

		/// <summary>
		/// 	Polarity is not assigned.
		/// </summary>
		public const int IonPolarity_Unassigned = 2;

		/// <summary>
		/// 	Mixed (don't use).
		/// </summary>
		public const int IonPolarity_Mixed = 3;

		#endregion IonPolarity

		//-------------------------------------------------------------------
		#region MSScanType

		/// <summary>
		///     Full scan
		/// </summary>
		public const int MSScanType_Scan = (1 << 0);


		/// <summary>
		///     Selected ion monitoring (SIM)
		/// </summary>
		public const int MSScanType_SelectedIon = (1 << 1);


		/// <summary>
		///     Hi-res narrow window scan
		/// </summary>
		public const int MSScanType_HighResolutionScan = (1 << 2);


		/// <summary>
		///     Total ion (or base peak) scan
		/// </summary>
		public const int MSScanType_TotalIon = (1 << 3);

		/// <summary>
		///     Multiple reaction monitoring
		/// </summary>
		public const int MSScanType_MultipleReaction = (1 << 8);


		/// <summary>
		///     Product ion scan
		/// </summary>
		public const int MSScanType_ProductIon = (1 << 9);


		/// <summary>
		///     Precursor ion scan
		/// </summary>
		public const int MSScanType_PrecursorIon = (1 << 10);


		/// <summary>
		///     Neutral loss scan
		/// </summary>
		public const int MSScanType_NeutralLoss = (1 << 11);


		/// <summary>
		///     Neutral gain scan
		/// </summary>
		public const int MSScanType_NeutralGain = (1 << 12);


		/// <summary>
		///     Unspecified MS scan type
		/// </summary>
		public const int MSScanType_Unspecified = 0;


		/// <summary>
		/// 	Bitwise "OR" of all MS scan types
		/// </summary>
		public const int MSScanType_All = (MSScanType_Scan |
			MSScanType_SelectedIon | MSScanType_HighResolutionScan | MSScanType_TotalIon |
			MSScanType_MultipleReaction | MSScanType_ProductIon |
			MSScanType_PrecursorIon | MSScanType_NeutralLoss | MSScanType_NeutralGain);	// 7951


		/// <summary>
		///     Bitwise "OR" of all MS types
		/// </summary>
		public const int MSScanType_AllMS = (MSScanType_Scan | MSScanType_SelectedIon | MSScanType_HighResolutionScan | MSScanType_TotalIon);


		/// <summary>
		///     Bitwise "OR" of all MSN scan types
		/// </summary>
		public const int MSScanType_AllMSN = (MSScanType_MultipleReaction | MSScanType_ProductIon | MSScanType_PrecursorIon | MSScanType_NeutralLoss |
			MSScanType_NeutralGain);	// 7936

		#endregion MSScanType

		//-------------------------------------------------------------------
		#region MSStorageMode

		/// <summary>
		/// 	Storage mode is unknown.
		/// </summary>
		public const int MSStorageMode_Unspecified = 0;

		/// <summary>
		/// 	Mixed (not specified).
		/// </summary>
		public const int MSStorageMode_Mixed = 1;

		/// <summary>
		/// 	Profile spectrum.
		/// </summary>
		public const int MSStorageMode_ProfileSpectrum = 2;

		/// <summary>
		/// 	Peak detected spectrum.
		/// </summary>
		public const int MSStorageMode_PeakDetectedSpectrum = 3;

		#endregion MSStorageMode

		//------------------------------------------------------------------
		#region PointValueStorageScheme

		/// <summary>
		///     Unspecified value storage scheme.
		/// </summary>
		public const int PointValueStorageScheme_Unspecified = 0;
		/// <summary>
		///     Mixed value storage scheme (do not use).
		/// </summary>
		public const int PointValueStorageScheme_Mixed = 1;
		/// <summary>
		///     Value series.
		/// </summary>
		public const int PointValueStorageScheme_Series = 2;
		/// <summary>
		///     Start and interval.
		/// </summary>
		public const int PointValueStorageScheme_StartAndDelta = 3;

		#endregion PointValueStorageScheme

		//------------------------------------------------------------------
		#region TofCalibrationFormula

		/// <summary>
		///     Unspecified calibration formula.
		/// </summary>
		public const int TofCalibrationFormula_Unspecified = 0;
		/// <summary>
		///     Mixed calibration formuals (do not use).
		/// </summary>
		public const int TofCalibrationFormula_Mixed = 1;
		/// <summary>
		///     Traditional calibration function.
		/// </summary>
		public const int TofCalibrationFormula_Traditional = 2;
		/// <summary>
		///     Four-term calibration function.
		/// </summary>
		public const int TofCalibrationFormula_FourTerm = 3;
		/// <summary>
		///     Polynomial calibration function.
		/// </summary>
		public const int TofCalibrationFormula_Polynomial = 4;

		#endregion TofCalibrationFormula

		//------------------------------------------------------------------
		#region TofCalibrationTechnique

		/// <summary>
		///     Unspecified calibration technique.
		/// </summary>
		public const int TofCalibrationTechnique_Unspecified = 0;
		/// <summary>
		///     Mixed calibration techniques (do not use).
		/// </summary>
		public const int TofCalibrationTechnique_Mixed = 1;
		/// <summary>
		///     Calibrated with reference from infusion.
		/// </summary>
		public const int TofCalibrationTechnique_ExternalReference = 2;
		/// <summary>
		///     Calibrated with internal reference masses.
		/// </summary>
		public const int TofCalibrationTechnique_InternalReference = 3;

		#endregion TofCalibrationTechnique

		//----------------------------------------------------------------
		#region XSamplingType

		/// <summary>
		///     Unspecified sampling type.
		/// </summary>
		public const int XSamplingType_Unspecified = 0;

		/// <summary>
		///     Stepped sampling.
		/// </summary>
		public const int XSamplingType_Stepped = 1;

		/// <summary>
		///     Sparse stepped sampling.
		/// </summary>
		public const int XSamplingType_SparseStepped = 2;

		/// <summary>
		///     Discontinuous sampling.
		/// </summary>
		public const int XSamplingType_Discontinuous = 4;

		/// <summary>
		///     Irregular sampling.
		/// </summary>
		public const int XSamplingType_Irregular = 8;

		/// <summary>
		///     Continuous sampling.
		/// </summary>
		public const int XSamplingType_Continuous = 16;

		/// <summary>
		///     Values are bounded by regions.
		/// </summary>
		public const int XSamplingType_BoundedRegions = 32;


		#endregion XSamplingType

        //------------------------------------------------------------------
        #region Other...

        /// <summary>
        ///     Init status
        /// </summary>
        public const int AcqStatus_Init = 0;


        /// <summary>
        ///     Start status
        /// </summary>
        public const int AcqStatus_Start = 1;


        /// <summary>
        ///     End status
        /// </summary>
        public const int AcqStatus_End = 2;


        /// <summary>
        ///     Stop status
        /// </summary>
        public const int AcqStatus_Stop = 3;


        /// <summary>
        /// 	LC.Chem MS levels...
        /// </summary>
        public const int MSLevel_All = 0;
        /// <summary>
        /// MSLevel_All is 0 rather than MS | MSMS (3), so it cannot be found by masking; compare
        /// against it directly.
        /// </summary>
        public const int MSLevel_MS = 1;
        public const int MSLevel_MSMS = 2;


        /// <summary>
        /// 	Data file value data types
        /// </summary>
        public const int DataFileValueDataType_Unspecified = 0;
        /// <summary>
        /// These codes name the element type of stored values; a reader has to map each code to its
        /// byte width, for example Int32 to 4 bytes and Float64 to 8.
        /// </summary>
        public const int DataFileValueDataType_Byte = 1;
        public const int DataFileValueDataType_Int16 = 2;
        public const int DataFileValueDataType_Int32 = 3;
        public const int DataFileValueDataType_Int64 = 4;
        public const int DataFileValueDataType_Float32 = 5;
        public const int DataFileValueDataType_Float64 = 6;


        /// <summary>
        /// 	Enumerations of Actuals...
        /// </summary>
        public const int DisplayPrecisionType_DigitsAfterDecimal = 0;
        public const int DisplayPrecisionType_Exponential = 1;

        public const int ActualType_PeriodicActuals = 0;
        public const int ActualType_ScanActuals = 1;

        public const int DisplayEffect_Normal = 0;
        public const int DisplayEffect_Hidden = 1;
        public const int DisplayEffect_Bold = 2;


        /// <summary>
        /// 	Stored data types for LC 1200/6400
        /// </summary>
        public const int StoredDataType_Unspecified = 0;
        /// <summary>
        /// The stored data types are single bits (1, 2, 4, 8), so several can be combined in one
        /// value and tested with a bitwise AND.
        /// </summary>
        public const int StoredDataType_Chromatograms = 1;
        public const int StoredDataType_InstrumentCurves = 2;
        public const int StoredDataType_Spectra = 4;
        public const int StoredDataType_MassSpectra = 8;
        /// <summary>
        /// Equals Chromatograms | InstrumentCurves | Spectra | MassSpectra (1 + 2 + 4 + 8 = 15), so
        /// it must be updated if another bit flag is added above.
        /// </summary>
        public const int StoredDataType_All = 15;


        /// <summary>
        /// 	Chrom types for LC 1200/6400
        /// </summary>
        public const int ChromType_Unspecified = 0;
        /// <summary>
        /// Chrom types are plain sequential codes, not bit flags, so a value holds exactly one of
        /// them and they must not be ORed together.
        /// </summary>
        public const int ChromType_Signal = 1;
        public const int ChromType_InstrumentParameter = 2;
        public const int ChromType_TotalWavelength = 3;
        public const int ChromType_ExtractedWavelength = 4;
        public const int ChromType_TotalIon = 5;
        public const int ChromType_BasePeak = 6;
        public const int ChromType_ExtractedIon = 7;
        public const int ChromType_ExtractedCompound = 8;
        public const int ChromType_NeutralLoss = 9;
        public const int ChromType_MultipleReactionMode = 10;
        public const int ChromType_SelectedIonMonitoring = 11;
        public const int ChromType_TotalCompound = 12;


        /// <summary>
        /// 	Fragmentation modes
        /// </summary>
        public const int FragmentationMode_Unspecified = 0;
        public const int FragmentationMode_CID = 1;
        public const int FragmentationMode_ETD = 2;


        /// <summary>
        /// 	Detector modes
        /// </summary>
        public const int IonDetectorMode_Unspecified = 0;
        public const int IonDetectorMode_Pulse = 1;
        public const int IonDetectorMode_Analog = 2;
        /// <summary>
        /// The error code is 240 (0xF0), well apart from the small sequential detector mode codes 0
        /// to 2.
        /// </summary>
        public const int IonDetectorMode_Error = 240;


        /// <summary>
        /// 	Device modes
        /// </summary>
        public const int MeasurementType_Unknown = 0;
        public const int MeasurementType_Infusion = 1;
        public const int MeasurementType_Chromatographic = 2;


        /// <summary>
        /// 	Separation techniques
        /// </summary>
        public const int SeparationTechnique_Unspecified = 0;
        public const int SeparationTechnique_None = 1;
        public const int SeparationTechnique_GC = 2;
        public const int SeparationTechnique_LC = 3;
        public const int SeparationTechnique_CE = 4;


        //------------------------------------------------------------------
        public const int IRMStatus_Success = 0;
        public const int IRMStatus_SomeIonsMissed = 1;
        public const int IRMStatus_AllIonsMissed = 2;

        #endregion Other...
	}
}
