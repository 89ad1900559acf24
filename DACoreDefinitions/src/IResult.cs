namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Marks an object as the result of an algorithm (peak list, noise result, search results ...).
    /// </summary>
    public interface IResult
    {
    }
}
