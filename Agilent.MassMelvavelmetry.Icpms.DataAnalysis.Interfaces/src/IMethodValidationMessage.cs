/*
 * One validation finding: three severity flags, the table and column names, the message text, and
 * the row id as a short array.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IMethodValidationMessage
    {
        bool IsError { get; }
        bool IsWarning { get; }
        bool IsInfo { get; }
        short[] RowId { get; }
        string TableName { get; }
        string ColumnName { get; }
        string Message { get; }
    }
}
