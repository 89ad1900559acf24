namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Unit of a retention-time window: a time span (Absolute is the same choice) or a percentage.
    /// </summary>
    public enum RTRecognitionWindowUnits
    {
        Minutes,
        Percent,

        Absolute = Minutes
    }

    /// <summary>
    /// Peak integrator a compound is integrated with.
    /// </summary>
    public enum IntegratorType
    {
        General,
        CommsRoutine,
        MethodFast,
        RapidStockNumberSoftware
    }

    /// <summary>
    /// Role of a compound in the method: a target analyte or an internal (isotope) standard.
    /// </summary>
    public enum CompoundType
    {
        Target,
        ISTD,

        TargetCompound = Target,
        Analyte = Target,
        IsotopeStandard = ISTD,
        Internal_Standard = ISTD
    }

    /// <summary>
    /// Kind of a calibration row. StandardCurve (CAL, Substance) is a standard level; CompoundLevel
    /// (CC) and Class (QC) name the calibration chosen per compound level or per class.
    /// </summary>
    public enum CalibrationType
    {
        StandardCurve,
        RatioToIntStd,
        Range,
        CompoundLevel,
        Class,
        Unknown,

        CAL = StandardCurve,
        Substance = StandardCurve,
        CC = CompoundLevel,
        QC = Class
    }

    /// <summary>
    /// Unit of an m/z delta.
    /// </summary>
    public enum MZDeltaUnits
    {
        mDa
    }
}
