using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// MS scan types as bit flags (SharedMSConstants.MSScanType_*). Spellings callers use for the same
    /// scan type are aliases.
    /// </summary>
    [Flags]
    [DisplayTextResourceAssembly(BaseCommonResources.BaseName)]
    public enum MSScanType
    {
        [DisplayTextResource("MSScanType_Unspecified")] Unspecified = 0,
        [DisplayTextResource("MSScanType_Unspecified")] Unassigned = 0,
        [DisplayTextResource("MSScanType_Scan")] Scan = 1 << 0,
        [DisplayTextResource("MSScanType_Scan")] FullSpectrum = 1 << 0,
        [DisplayTextResource("MSScanType_Scan")] Normal = 1 << 0,
        [DisplayTextResource("MSScanType_Scan")] SingleQuad = 1 << 0,
        [DisplayTextResource("MSScanType_SelectedIon")] SelectedIon = 1 << 1,
        [DisplayTextResource("MSScanType_SelectedIon")] SIM = 1 << 1,
        [DisplayTextResource("MSScanType_SelectedIon")] SelectedIonMonitoring = 1 << 1,
        [DisplayTextResource("MSScanType_HighResolutionScan")] HighResolutionScan = 1 << 2,
        [DisplayTextResource("MSScanType_TotalIon")] TotalIon = 1 << 3,
        [DisplayTextResource("MSScanType_MultipleReaction")] MultipleReaction = 1 << 8,
        [DisplayTextResource("MSScanType_MultipleReaction")] MRM = 1 << 8,
        [DisplayTextResource("MSScanType_MultipleReaction")] MSMRM = 1 << 8,
        [DisplayTextResource("MSScanType_ProductIon")] ProductIon = 1 << 9,
        [DisplayTextResource("MSScanType_ProductIon")] ProductMassScan = 1 << 9,
        [DisplayTextResource("MSScanType_ProductIon")] MSProductIon = 1 << 9,
        [DisplayTextResource("MSScanType_ProductIon")] Tandem = 1 << 9,
        [DisplayTextResource("MSScanType_PrecursorIon")] PrecursorIon = 1 << 10,
        [DisplayTextResource("MSScanType_PrecursorIon")] PrecursorMassScan = 1 << 10,
        [DisplayTextResource("MSScanType_PrecursorIon")] MSPrecursorIon = 1 << 10,
        [DisplayTextResource("MSScanType_PrecursorIon")] PrecursorIonScan = 1 << 10,
        [DisplayTextResource("MSScanType_NeutralLoss")] NeutralLoss = 1 << 11,
        [DisplayTextResource("MSScanType_NeutralLoss")] NeutralLossMassScan = 1 << 11,
        [DisplayTextResource("MSScanType_NeutralLoss")] NeutralLossScan = 1 << 11,
        [DisplayTextResource("MSScanType_NeutralLoss")] NL_Parent = 1 << 11,
        [DisplayTextResource("MSScanType_NeutralGain")] NeutralGain = 1 << 12,
        [DisplayTextResource("MSScanType_NeutralGain")] NeutralGainScan = 1 << 12,
        [DisplayTextResource("MSScanType_NeutralGain")] NL_Children = 1 << 12,
        [DisplayTextResource("MSScanType_TofMrm")] TofMrm = 1 << 13,
        [DisplayTextResource("MSScanType_All")] All = Scan | SelectedIon | HighResolutionScan | TotalIon |
            MultipleReaction | ProductIon | PrecursorIon | NeutralLoss | NeutralGain,
        [DisplayTextResource("MSScanType_All")] AllIons = All,
        [DisplayTextResource("MSScanType_AllMS")] AllMS = Scan | SelectedIon | HighResolutionScan | TotalIon,
        [DisplayTextResource("MSScanType_AllMSN")] AllMSN = MultipleReaction | ProductIon | PrecursorIon | NeutralLoss | NeutralGain | TofMrm,
    }

    /// <summary>MS level (SharedMSConstants.MSLevel_*).</summary>
    [DisplayTextResourceAssembly(BaseCommonResources.BaseName)]
    public enum MSLevel
    {
        [DisplayTextResource("MSLevel_All")] All = 0,
        [DisplayTextResource("MSLevel_All")] Any = 0,
        [DisplayTextResource("MSLevel_MS")] MS = 1,
        [DisplayTextResource("MSLevel_MS")] MSOnly = 1,
        [DisplayTextResource("MSLevel_MSMS")] MSMS = 2,
        // Spelling IcpQuantUtils uses for a scan type of no known level: no level given, as All.
        [DisplayTextResource("MSLevel_All")] Unspecified = 0,
    }

    /// <summary>Ion polarity (SharedMSConstants.IonPolarity_*); Mixed also stands for "any polarity".</summary>
    [DisplayTextResourceAssembly(BaseCommonResources.BaseName)]
    public enum IonPolarity
    {
        [DisplayTextResource("IonPolarity_Positive")] Positive = 0,
        [DisplayTextResource("IonPolarity_Positive")] IonPolarityPositive = 0,
        [DisplayTextResource("IonPolarity_Negative")] Negative = 1,
        [DisplayTextResource("IonPolarity_Unassigned")] Unassigned = 2,
        [DisplayTextResource("IonPolarity_Unassigned")] Undefined = 2,
        [DisplayTextResource("IonPolarity_Mixed")] Mixed = 3,
        [DisplayTextResource("IonPolarity_Mixed")] Any = 3,
        [DisplayTextResource("IonPolarity_Mixed")] Both = 3,
        [DisplayTextResource("IonPolarity_Mixed")] Either = 3,
        [DisplayTextResource("IonPolarity_Mixed")] None = 3,
    }

    /// <summary>Ionization modes as bit flags (SharedMSConstants.IonizationMode_*); Any is no mode chosen.</summary>
    [Flags]
    [DisplayTextResourceAssembly(BaseCommonResources.BaseName)]
    public enum IonizationMode
    {
        [DisplayTextResource("IonizationMode_Unspecified")] Unspecified = 0,
        [DisplayTextResource("IonizationMode_Unspecified")] Any = 0,
        [DisplayTextResource("IonizationMode_Mixed")] Mixed = 1,
        [DisplayTextResource("IonizationMode_EI")] EI = 1 << 1,
        [DisplayTextResource("IonizationMode_CI")] CI = 1 << 2,
        [DisplayTextResource("IonizationMode_Maldi")] Maldi = 1 << 3,
        [DisplayTextResource("IonizationMode_Appi")] Appi = 1 << 4,
        [DisplayTextResource("IonizationMode_Apci")] Apci = 1 << 5,
        [DisplayTextResource("IonizationMode_Esi")] Esi = 1 << 6,
        [DisplayTextResource("IonizationMode_NanoEsi")] NanoEsi = 1 << 7,
        [DisplayTextResource("IonizationMode_MSChip")] MSChip = 1 << 9,
        [DisplayTextResource("IonizationMode_ICP")] ICP = 1 << 10,
    }

    /// <summary>
    /// Chromatogram types (SharedMSConstants.ChromType_*); UV-detector kinds the files do not number start at 13.
    /// </summary>
    [DisplayTextResourceAssembly(BaseCommonResources.BaseName)]
    public enum ChromType
    {
        [DisplayTextResource("ChromType_Unspecified")] Unspecified = 0,
        [DisplayTextResource("ChromType_Unspecified")] None = 0,
        [DisplayTextResource("ChromType_Signal")] Signal = 1,
        [DisplayTextResource("ChromType_Signal")] UvSignal = 1,
        [DisplayTextResource("ChromType_Signal")] ecCategoryUV = 1,
        [DisplayTextResource("ChromType_Signal")] DAD = 1,
        [DisplayTextResource("ChromType_InstrumentParameter")] InstrumentParameter = 2,
        [DisplayTextResource("ChromType_InstrumentParameter")] InstrumentCurve = 2,
        [DisplayTextResource("ChromType_TotalWavelength")] TotalWavelength = 3,
        [DisplayTextResource("ChromType_TotalWavelength")] TotalWavelengthChromatogram = 3,
        [DisplayTextResource("ChromType_TotalWavelength")] UvTICFAll = 3,
        [DisplayTextResource("ChromType_ExtractedWavelength")] ExtractedWavelength = 4,
        [DisplayTextResource("ChromType_TotalIon")] TotalIon = 5,
        [DisplayTextResource("ChromType_TotalIon")] TIC = 5,
        [DisplayTextResource("ChromType_TotalIon")] TotalIonCurrentChromatogram = 5,
        [DisplayTextResource("ChromType_BasePeak")] BasePeak = 6,
        [DisplayTextResource("ChromType_BasePeak")] BasePeakChromatogram = 6,
        [DisplayTextResource("ChromType_ExtractedIon")] ExtractedIon = 7,
        [DisplayTextResource("ChromType_ExtractedIon")] ExtractedIons = 7,
        [DisplayTextResource("ChromType_ExtractedIon")] ExtractedIonChromatogram = 7,
        [DisplayTextResource("ChromType_ExtractedIon")] EIC = 7,
        [DisplayTextResource("ChromType_ExtractedIon")] TIC_EIC = 7,
        [DisplayTextResource("ChromType_ExtractedCompound")] ExtractedCompound = 8,
        [DisplayTextResource("ChromType_NeutralLoss")] NeutralLoss = 9,
        [DisplayTextResource("ChromType_MultipleReactionMode")] MultipleReactionMode = 10,
        [DisplayTextResource("ChromType_SelectedIonMonitoring")] SelectedIonMonitoring = 11,
        [DisplayTextResource("ChromType_TotalCompound")] TotalCompound = 12,
        [DisplayTextResource("ChromType_MWD")] MWD = 13,
        [DisplayTextResource("ChromType_FLD")] FLD = 14,
        [DisplayTextResource("ChromType_UvSpectra")] UvSpectra = 15,
        [DisplayTextResource("ChromType_UvMultiWavelength")] UvMultiWavelength = 16,
        [DisplayTextResource("ChromType_UvMultiWavelength")] UvMulSignal = 16,
        [DisplayTextResource("ChromType_UvRatio")] UvRatio = 17,
        [DisplayTextResource("ChromType_UvNavigateChrom")] UvNavigateChrom = 18,
        [DisplayTextResource("ChromType_UvTICFCombined")] UvTICFCombined = 19,
        [DisplayTextResource("ChromType_UvWvlMaxAbs")] UvWvlMaxAbs = 20,
        [DisplayTextResource("ChromType_MassSpectrum")] MassSpectrum = 21,
    }

    /// <summary>Spectrum types.</summary>
    [DisplayTextResourceAssembly(BaseCommonResources.BaseName)]
    public enum SpecType
    {
        [DisplayTextResource("SpecType_Unspecified")] Unspecified = 0,
        [DisplayTextResource("SpecType_MassSpectrum")] MassSpectrum = 1,
        [DisplayTextResource("SpecType_MassSpectrum")] AnyMSSpectrum = 1,
        [DisplayTextResource("SpecType_TofSpectrum")] TofSpectrum = 2,
        [DisplayTextResource("SpecType_Absorbance")] Absorbance = 3,
        [DisplayTextResource("SpecType_ProductIon")] ProductIon = 4,
        [DisplayTextResource("SpecType_ProductIon")] Product = 4,
    }

    /// <summary>How MS spectra are stored in the file (SharedMSConstants.MSStorageMode_*).</summary>
    [DisplayTextResourceAssembly(BaseCommonResources.BaseName)]
    public enum MSStorageMode
    {
        [DisplayTextResource("MSStorageMode_Unspecified")] Unspecified = 0,
        [DisplayTextResource("MSStorageMode_Mixed")] Mixed = 1,
        [DisplayTextResource("MSStorageMode_Profile")] ProfileSpectrum = 2,
        [DisplayTextResource("MSStorageMode_Profile")] Profile = 2,
        [DisplayTextResource("MSStorageMode_Profile")] ProfileOnly = 2,
        [DisplayTextResource("MSStorageMode_Centroid")] PeakDetectedSpectrum = 3,
        [DisplayTextResource("MSStorageMode_Centroid")] Centroid = 3,
        [DisplayTextResource("MSStorageMode_Centroid")] PeakOnly = 3,
    }

    /// <summary>Which stored MS form a reader should return.</summary>
    [DisplayTextResourceAssembly(BaseCommonResources.BaseName)]
    public enum DesiredMSStorageType
    {
        [DisplayTextResource("DesiredMSStorageType_Any")] Any = 0,
        [DisplayTextResource("DesiredMSStorageType_Any")] Automatic = 0,
        [DisplayTextResource("DesiredMSStorageType_Profile")] Profile = 1,
        [DisplayTextResource("DesiredMSStorageType_Profile")] MSStorageProfile = 1,
        [DisplayTextResource("DesiredMSStorageType_Peak")] Peak = 2,
        [DisplayTextResource("DesiredMSStorageType_ProfileLevelDataOnly")] ProfileLevelDataOnly = 3,
        [DisplayTextResource("DesiredMSStorageType_PeakLevelDataOnly")] PeakLevelDataOnly = 4,
    }

    /// <summary>Ion detector mode of an ICP-MS peak (SharedMSConstants.IonDetectorMode_*).</summary>
    public enum IonDetectorMode
    {
        Unspecified = 0,
        Pulse = 1,
        PulseCountingMode = 1,
        CEM = 1,
        Analog = 2,
        AnalogMode = 2,
        Faraday = 2,
        Mixed = 3,
        Auto = 3,
        DualDetector = 3,
        HiResMode = 4,
        Error = 240,
    }

    /// <summary>Kind of a measurement (data) file.</summary>
    public enum MeasurementType
    {
        Error = -1,
        Unknown = 0,
        PrimaryData = 1,
        SampleData = 1,
        TuneStepData = 2,
        Spectrum = 3,
        ICPQQQ_Scan = 4,
        MRM = 5,
        RatioTscanMsms = 6,
    }

    /// <summary>Value data types of stored points (SharedMSConstants.DataFileValueDataType_*).</summary>
    public enum DataFileValueDataType
    {
        Unspecified = 0,
        Byte = 1,
        Int16 = 2,
        Int32 = 3,
        Int = 3,
        Integer = 3,
        Int64 = 4,
        Float32 = 5,
        Float = 5,
        Float64 = 6,
        Double = 6,
    }

    /// <summary>Kinds of stored data (SharedMSConstants.StoredDataType_*).</summary>
    [Flags]
    public enum StoredDataType
    {
        Unspecified = 0,
        Chromatograms = 1,
        UvSignalChrom = 1,
        InstrumentCurves = 2,
        Profile = 2,
        Spectra = 4,
        Spectrum = 4,
        UvDiodeArray = 4,
        MassSpectra = 8,
        All = 15,
    }

    /// <summary>How the x values of a data set are sampled (SharedMSConstants.XSamplingType_*).</summary>
    [Flags]
    public enum XSamplingType
    {
        Unspecified = 0,
        ecpNone = 0,
        Stepped = 1,
        Uniform = 1,
        XIncremental = 1,
        StandardMS = 1,
        SparseStepped = 2,
        StandardMSBinary = 2,
        Discontinuous = 4,
        MRM = 4,
        Irregular = 8,
        ecpIrregular = 8,
        NonUniform = 8,
        StandardMSWithAverageMzPoints = 8,
        Continuous = 16,
        BoundedRegions = 32,
    }

    /// <summary>Device types (SharedMSConstants.DeviceType_*).</summary>
    public enum DeviceType
    {
        Unknown = 0,
        Mixed = 1,
        Quadrupole = 2,
        IonTrap = 3,
        TimeOfFlight = 4,
        TandemQuadrupole = 5,
        QuadrupoleTimeOfFlight = 6,
        FlameIonizationDetector = 10,
        ThermalConductivityDetector = 11,
        RefractiveIndexDetector = 12,
        MultiWavelengthDetector = 13,
        DiodeArrayDetector = 14,
        VariableWavelengthDetector = 15,
        AnalogDigitalConverter = 16,
        ElectronCaptureDetector = 17,
        ALS = 20,
        WellPlateSampler = 21,
        MicroWellPlateSampler = 22,
        CTC = 23,
        IsocraticPump = 30,
        BinaryPump = 31,
        QuaternaryPump = 32,
        CapillaryPump = 33,
        NanoPump = 34,
        ThermostattedColumnCompartment = 40,
        ChipCube = 41,
        CANValves = 42,
    }

    /// <summary>Stage of a long operation reported through progress events.</summary>
    public enum ProgressStage
    {
        Unspecified = 0,
        Preprocess = 1,
        ePreProcessingStage = 1,
        Process = 2,
        eProcessingStage = 2,
        Postprocess = 3,
        ePostProcessingStage = 3,
        Loading = 4,
    }

    /// <summary>How the uncertainty of an x value is expressed.</summary>
    public enum UncertaintyType
    {
        Point = 0,
    }

    /// <summary>Kind of message shown to the user.</summary>
    public enum UserMessageType
    {
        Error = 0,
        UserError = 0,
        Warning = 1,
        UserWarning = 1,
        WarningOk = 2,
        Other = 3,
    }
}
