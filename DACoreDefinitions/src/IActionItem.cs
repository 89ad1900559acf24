namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Marks an item that can be acted on.
    /// </summary>
    public interface IActionItem
    {
    }
}
