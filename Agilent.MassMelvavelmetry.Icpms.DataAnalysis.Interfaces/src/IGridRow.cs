/*
 * A grid row tagged with its band name, whose values are read by column name as object.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IGridRow
    {
        string BandName { get; }
        object this[string columnName] { get; }
    }
}
