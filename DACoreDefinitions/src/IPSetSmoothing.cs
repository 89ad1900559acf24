namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Smoothing of data.
    /// </summary>
    public interface IPSetSmoothing : IParameterSet
    {
    }
}
