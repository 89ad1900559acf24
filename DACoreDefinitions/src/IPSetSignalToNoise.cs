namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How signal to noise is calculated.
    /// </summary>
    public interface IPSetSignalToNoise : IParameterSet
    {
    }
}
