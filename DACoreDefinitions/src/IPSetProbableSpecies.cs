namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Ion species expected when searching compounds.
    /// </summary>
    public interface IPSetProbableSpecies : IParameterSet
    {
    }
}
