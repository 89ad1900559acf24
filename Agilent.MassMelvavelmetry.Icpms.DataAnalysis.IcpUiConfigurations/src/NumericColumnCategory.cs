/*
 * Declares twenty-nine named enumeration members, none given an explicit value.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public enum NumericColumnCategory
    {
        /// <summary>
        /// Values follow declaration order, from 0 here to 28 for ISTDRatio, so inserting or
        /// reordering members changes the integer of every member after that point.
        /// </summary>
        Mass,
        Time,
        RSDRatio,
        R2,
        SignalToNoise,
        Concentration,
        Volume,
        Response,
        AreaHeight,
        Factor,
        GeneralAmount,
        Instrument,
        Counter,
        QualifierRange,
        Full,
        Unknown,
        Correlation,
        WindowFilter,
        SD,
        Dilution,
        BEC,
        CalOutlier,
        QCCriteria,
        WeightOrValume,
        IRAbundance,
        CpsOrCount,
        IsotopeRatio,
        MBCC,
        ISTDRatio
    }
}
