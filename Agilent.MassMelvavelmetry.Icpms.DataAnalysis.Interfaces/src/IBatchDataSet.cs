/*
 * Read-only access to six tables of a batch, each exposed through the same IDataTable contract, so
 * one reader can handle any of them.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IBatchDataSet
    {
        IDataTable BatchTable { get; }
        IDataTable TargetCompoundTable { get; }
        IDataTable CalibrationTable { get; }
        IDataTable TargetQualifierTable { get; }
        IDataTable PeakTable { get; }
        IDataTable PeakQualifierTable { get; }
    }
}
