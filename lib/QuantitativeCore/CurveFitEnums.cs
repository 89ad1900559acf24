namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Calibration curve model.
    /// </summary>
    public enum CurveFitType
    {
        fitLinear,
        fitQuadratic,
        fitPower,
        fitFirstOrderLog,
        fitSecondOrderLog,
        fitAverageOfResponseFactors,

        // y = a * x: the response-factor line through zero.
        LinearThroughZero = fitAverageOfResponseFactors
    }

    /// <summary>
    /// How the origin takes part in a calibration fit.
    /// </summary>
    public enum CurveFitOrigin
    {
        originIgnore,
        originForce,
        originBlankOffset,
        originInclude,

        UserDefinedOffset = originBlankOffset
    }

    /// <summary>
    /// Weight given to each calibration point.
    /// </summary>
    public enum CurveFitWeighting
    {
        weightEqual,
        weightOneOverX,
        weightOneOverY,
        weightOneOverSDSquared,
        weightOneOverXSquared,
        weightOneOverYSquared,
        weightLog
    }

    /// <summary>
    /// Outcome of a calibration fit. Success is 0, the value a status starts from.
    /// </summary>
    public enum CurveFitStatus
    {
        Success,
        NotEnoughDataPoints,
        NotConverged,
        Overflow,
        UnknownError,
        ResponseOutOfCalRange,
        illegalData,
        notCalculated,
        IncompleteCalibrationData
    }
}
