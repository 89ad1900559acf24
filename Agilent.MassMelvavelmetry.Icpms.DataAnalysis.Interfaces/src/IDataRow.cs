/*
 * A row read by column name; values come back as object, so callers must cast them.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IDataRow
    {
        bool IsNull( string column );
        object this[string column] { get; }
    }
}
