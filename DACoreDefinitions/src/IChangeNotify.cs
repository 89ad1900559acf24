namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Marks an object that tells listeners when it changes.
    /// </summary>
    public interface IChangeNotify
    {
    }
}
