namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Unit of a retention-time window: a time span or a percentage.
    /// </summary>
    public enum RTRecognitionWindowUnits
    {
        Minutes,
        Percent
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
        ISTD
    }

    /// <summary>
    /// Kind of a calibration row. StandardCurve (Substance) is a standard level; CompoundLevel and
    /// Class name the calibration chosen per compound level or per class.
    /// </summary>
    public enum CalibrationType
    {
        StandardCurve,
        RatioToIntStd,
        Range,
        CompoundLevel,
        Class,
        Unknown,

        Substance = StandardCurve
    }

    /// <summary>
    /// Unit of an m/z delta.
    /// </summary>
    public enum MZDeltaUnits
    {
        mDa
    }
}
