namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the master curve fit XML of a target compound. Each spelling that callers
    /// use is a member of its own, so ToString, Enum.Parse and Enum.GetValues give back every name
    /// unchanged.
    /// </summary>
    public enum MasterCurveFitFactor
    {
        CurveFit,
        CurveFitOrigin,
        CurveFitWeight,
        Origin,
        Weight,
        CurveFitType,
        CurveFitWeighting,
        Scope
    }
}
