namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Description of a UV spectrum.
    /// </summary>
    public interface IUVSpecDescription : ISpecDescription
    {
    }
}
