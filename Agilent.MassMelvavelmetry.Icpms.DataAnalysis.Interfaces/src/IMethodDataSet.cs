/*
 * Method data as three IDataTable views: target compounds, qualifiers and calibration.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IMethodDataSet
    {
        IDataTable TargetCompoundTable { get; }
        IDataTable TargetQualifierTable { get; }
        IDataTable CalibrationTable { get; }
    }
}
