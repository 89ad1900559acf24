using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Units of a data value. The numbers are those of the data files (SharedMSConstants.DataUnit_*);
    /// units the files do not name start at 100. Callers spell several units more than one way; each
    /// spelling is an alias with the same value.
    /// </summary>
    [DisplayTextResourceAssembly(BaseCommonResources.BaseName)]
    public enum DataUnit
    {
        [DisplayTextResource("DataUnit_Unspecified")] Unspecified = 0,
        [DisplayTextResource("DataUnit_Unspecified")] Unknown = 0,
        [DisplayTextResource("DataUnit_Unspecified")] DU_UNKNOWN = 0,
        [DisplayTextResource("DataUnit_Unspecified")] eisDataUnited = 0,

        [DisplayTextResource("DataUnit_ScanNumber")] ScanNumber = 2,
        [DisplayTextResource("DataUnit_ScanNumber")] ScanNo = 2,

        [DisplayTextResource("DataUnit_Minutes")] Minutes = 3,
        [DisplayTextResource("DataUnit_Minutes")] Minute = 3,
        [DisplayTextResource("DataUnit_Minutes")] DU_MINUTES = 3,
        [DisplayTextResource("DataUnit_Minutes")] MinutesTime = 3,
        [DisplayTextResource("DataUnit_Minutes")] eisXAxisMinutes = 3,
        [DisplayTextResource("DataUnit_Minutes")] Retention_time = 3,
        [DisplayTextResource("DataUnit_Minutes")] delayedTimeChromatogram = 3,
        [DisplayTextResource("DataUnit_Minutes")] MassChromatographic = 3,

        [DisplayTextResource("DataUnit_Seconds")] Seconds = 4,
        [DisplayTextResource("DataUnit_Seconds")] Second = 4,
        [DisplayTextResource("DataUnit_Seconds")] DU_SECONDS = 4,

        [DisplayTextResource("DataUnit_Microseconds")] Microseconds = 6,
        [DisplayTextResource("DataUnit_Microseconds")] DU_MICROSECONDS = 6,

        [DisplayTextResource("DataUnit_Daltons")] Daltons = 9,
        [DisplayTextResource("DataUnit_Daltons")] Mass = 9,
        [DisplayTextResource("DataUnit_Daltons")] DU_MASS_UNITS = 9,
        [DisplayTextResource("DataUnit_Daltons")] InCurrentMassUnits = 9,
        [DisplayTextResource("DataUnit_Daltons")] MassToCharge = 9,

        [DisplayTextResource("DataUnit_Thompsons")] Thompsons = 10,
        [DisplayTextResource("DataUnit_Thompsons")] Mz = 10,
        [DisplayTextResource("DataUnit_Thompsons")] MZ = 10,
        [DisplayTextResource("DataUnit_Thompsons")] MassToChargeRatio = 10,
        [DisplayTextResource("DataUnit_Thompsons")] DU_MASS_CHARGE_UNITS = 10,
        [DisplayTextResource("DataUnit_Thompsons")] eisDataMZ = 10,

        [DisplayTextResource("DataUnit_Abundance")] Abundance = 12,
        [DisplayTextResource("DataUnit_Abundance")] AbsoluteAbundance = 12,
        [DisplayTextResource("DataUnit_Abundance")] eisYAxisAbundance = 12,
        [DisplayTextResource("DataUnit_Abundance")] Intensity = 12,

        [DisplayTextResource("DataUnit_Volts")] Volts = 13,
        [DisplayTextResource("DataUnit_Volts")] DU_VOLTS = 13,

        [DisplayTextResource("DataUnit_Millivolts")] Millivolts = 14,
        [DisplayTextResource("DataUnit_Millivolts")] DU_MILLIVOLT = 14,

        [DisplayTextResource("DataUnit_Counts")] Counts = 16,
        [DisplayTextResource("DataUnit_Counts")] Count = 16,
        [DisplayTextResource("DataUnit_Counts")] DU_COUNT_UNITS = 16,
        [DisplayTextResource("DataUnit_Counts")] TIC = 16,

        [DisplayTextResource("DataUnit_PartsPerMillion")] PartsPerMillion = 18,
        [DisplayTextResource("DataUnit_PartsPerMillion")] DU_PPM = 18,

        [DisplayTextResource("DataUnit_CountsPerSecond")] CountsPerSecond = 22,
        [DisplayTextResource("DataUnit_CountsPerSecond")] Cps = 22,
        [DisplayTextResource("DataUnit_CountsPerSecond")] DU_CPS = 22,
        [DisplayTextResource("DataUnit_CountsPerSecond")] CpsecPerMeasuredMikrogramPerL = 22,

        [DisplayTextResource("DataUnit_Centigrade")] Centigrade = 23,
        [DisplayTextResource("DataUnit_Centigrade")] DU_DEGREES_C = 23,

        [DisplayTextResource("DataUnit_NoUnits")] NoUnits = 30,
        [DisplayTextResource("DataUnit_NoUnits")] DU_UNITLESS = 30,

        [DisplayTextResource("DataUnit_Percent")] Percent = 31,
        [DisplayTextResource("DataUnit_Percent")] DU_PERCENT = 31,

        [DisplayTextResource("DataUnit_PercentFullScale")] DU_PERCENT_FULL_SCALE = 100,
        [DisplayTextResource("DataUnit_Relative")] DU_RELATIVE = 101,
        [DisplayTextResource("DataUnit_PercentOfMax")] DU_PERCENT_MAX = 102,
        [DisplayTextResource("DataUnit_Fraction")] DU_FRACTION = 103,
        [DisplayTextResource("DataUnit_MassResolution")] DU_MASS_RESOLUTION = 104,
        [DisplayTextResource("DataUnit_Integer")] DU_INTEGER = 105,
        [DisplayTextResource("DataUnit_Cycle")] Cycle = 106,
    }

    /// <summary>
    /// The kind of quantity a value is (time, m/z, abundance ...). File numbers (SharedMSConstants.DataValueType_*)
    /// where the files name the kind; kinds they do not name start at 100. Spellings callers use for the same
    /// kind are aliases.
    /// </summary>
    public enum DataValueType
    {
        Unspecified = 0,
        None = 0,
        Unknown = 0,
        Undefined = 0,
        DVT_UNKNOWN = 0,
        nil = 0,
        vtOther = 0,

        AcqTime = 2,
        RetentionTime = 2,
        DVT_RETENTION_TIME = 2,
        DVT_LC_TIME = 2,
        XAxisTimeBasedDataAcqChromatogram = 2,
        SampledYAxis = 2,
        Point = 2,
        Digits = 2,

        ScanNumber = 3,

        MassToCharge = 5,
        MassToChargeRatio = 5,
        DVT_MASS_CHARGE = 5,
        XAxisMSSpectrum = 5,
        X_MS = 5,

        Mass = 6,
        DVT_MASS = 6,
        X_MS_Mass = 6,

        FlightTime = 7,
        TOFFlightTime = 7,
        DVT_TIME = 7,

        Voltage = 14,
        DVT_HV = 14,

        IonAbundance = 15,
        YAxisGeneralAbundance = 15,
        YAxis = 15,
        Counts = 15,
        DVT_COUNT = 15,

        MzResolution = 29,
        DVT_MASS_RESOLUTION = 29,

        PeakArea = 30,
        Area = 30,

        /// <summary>A plain number, x axis of unspecified kind.</summary>
        XAxis = AcqTime,
        ValueType_XValue = 100,
        /// <summary>A plain floating-point number.</summary>
        Double = 101,
        DoubleType = 101,
        DoubleCheckedType = 101,
        vtDouble = MassToCharge,
        vtFloat = AcqTime,
        DVT_TIC = 102,
        DVT_ABUNDANCE_FLAG = 103,
        DVT_RELATIVE_ABUNDANCE = 104,
        DVT_RELATIVE_ABUNDANCE_ERROR = 105,
        DVT_WEIGHTED_MASS_ACCURACY = 106,
        DVT_ADDUCT_ERROR = 107,
        DVT_ADDUCT_MASS = 108,
        DVT_ATOM_COMPOSITION = 109,
        DVT_ATOM_COMPOSITION_ERROR = 110,
        DVT_ATOM_MASS_COMPOSITION = 111,
        DVT_ATOM_MASS_COMPOSITION_ERROR = 112,
        DVT_CHEMICAL_FORMULA = 113,
        DVT_CHEMICAL_FORMULA_ERROR = 114,
        DVT_INTEGER = 115,
        DVT_ION_ENERGY = 116,
        DVT_PERCENT_FULL_SCALE = 117,
        DVT_SPECTRUM_TYPE = 118,
        DVT_SPECTRUM_SUBTYPE = 119,
        DVT_TEMPERATURE = 120,
        IMFInverseReducedMass = 121,
        /// <summary>A text (name, enumerated value shown as text).</summary>
        String = 200,
        AbbreviatedName = 200,
        ValueName = 200,
        DisplayValue = 200,
        EnumeratedValue = 200,
        Enumerated = 200,
        Big = 200,
        eStringNoSpace = 200,
    }

    /// <summary>
    /// How a value is shown: a fixed count of digits after the decimal point, or exponential.
    /// (SharedMSConstants.DisplayPrecisionType_*)
    /// </summary>
    public enum DisplayPrecisionType
    {
        DigitsAfterDecimal = 0,
        DP_FFormatPrecision = 0,
        Decimals = 0,
        Absolute = 0,
        Exponential = 1,
        DP_ESFormatPrecision = 1,
    }
}
