/*
 * Bound table view that exposes its data item and shows peak headers.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IUIBoundTableDisplay
    {
        IDataItem DataItem { get; }
        void ShowPeakHeaders();
    }
}
