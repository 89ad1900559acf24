namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How lines (and table text) are drawn.
    /// </summary>
    public interface IPSetLineDefinitions : IParameterSet
    {
    }
}
