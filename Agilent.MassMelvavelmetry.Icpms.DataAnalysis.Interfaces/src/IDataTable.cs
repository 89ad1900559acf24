/*
 * A named table whose rows are reached by integer index or by a string filter with an optional
 * sort, and returned as IDataRow arrays.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IDataTable
    {
        string Name { get; }
        int Count { get; }
        string[] ColumnNames { get; }
        IDataRow this[int index] { get; }
        IDataRow[] Select( string expression );
        IDataRow[] Select( string expression, string sort );
    }
}
