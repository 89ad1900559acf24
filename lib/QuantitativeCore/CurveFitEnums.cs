namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Calibration curve model. The callers spell the models several ways; each spelling is an
    /// alias with the same value, and Enum.Parse reads any of them back.
    /// </summary>
    public enum CurveFitType
    {
        fitLinear,
        fitQuadratic,
        fitPower,
        fitFirstOrderLog,
        fitSecondOrderLog,
        fitAverageOfResponseFactors,

        linearCurveFit = fitLinear,
        Linear = fitLinear,
        quadraticCurveFit = fitQuadratic,
        powerCurveFit = fitPower,
        force1stOrderCurveFit = fitFirstOrderLog,
        force2ndOrderCurveFit = fitSecondOrderLog,
        avgResponseFactors = fitAverageOfResponseFactors,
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

        notAlways = originIgnore,
        always = originForce,
        blankCurveFit = originBlankOffset,
        BlankResponseOffset = originBlankOffset,
        UserDefinedOffset = originBlankOffset,
        Blank = originBlankOffset,
        include = originInclude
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
        weightLog,

        None = weightEqual,
        weightOverX = weightOneOverX,
        weightOverY = weightOneOverY,
        estSD2 = weightOneOverSDSquared,
        weightOverX2 = weightOneOverXSquared,
        weightOverY2 = weightOneOverYSquared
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
        IncompleteCalibrationData,

        success = Success,
        Ok = Success,
        CurveFitOk = Success,
        notEnoughData = NotEnoughDataPoints,
        CurveFitNotConverged = NotConverged,
        ResponseOutOfRange = ResponseOutOfCalRange,
        ErrOverRange = ResponseOutOfCalRange,
        Unsolved = notCalculated
    }
}
