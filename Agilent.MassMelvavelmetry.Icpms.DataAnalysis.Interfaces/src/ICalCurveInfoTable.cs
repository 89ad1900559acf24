/*
 * A grid that adds two read-only visibility flags to IGrid's column and export members.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface ICalCurveInfoTable : IGrid
    {
        bool Visible { get; }
        bool SampleInfoTableVisible { get; }
    }
}
