/*
 * Holds a column name and an ascending flag as public mutable fields; by default, the name is null
 * and ascending is false.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public struct SortedTableColumns
    {
        public string columnName;
        public bool ascending;
    }
}
