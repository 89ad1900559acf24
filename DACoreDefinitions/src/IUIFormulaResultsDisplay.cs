/*
 * Formula results view that raises an event when the selected formula changes and exposes
 * highlighted mass data as ints.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IUIFormulaResultsDisplay
	{
        event UIFormulaSelectedChangedEventHandler ChangeSelectedFormulaEvent;
        int[] HighlightedMassData { get; }
    }
}
