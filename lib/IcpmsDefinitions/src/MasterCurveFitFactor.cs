namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the master curve fit XML of a target compound: the master values of the
    /// CurveFit, CurveFitOrigin and CurveFitWeight columns, each element named as its column.
    /// Restoring the master method iterates Enum.GetValues, so each element has exactly one member.
    /// </summary>
    public enum MasterCurveFitFactor
    {
        CurveFit,
        CurveFitOrigin,
        CurveFitWeight
    }
}
