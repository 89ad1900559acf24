/*
 * Sorts by one result attribute, reverses order, and reports the current sort attribute and
 * direction.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface ISortByAttribute
	{
		void Sort(ResultAttribute attribute);
		void Reverse();
		bool IsSorted { get; }
		ResultAttribute SortAttribute { get; }
		SortDirection SortDirection { get; }
	}
}
