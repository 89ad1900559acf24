/*
 * Gives scripts the batch and method data sets and the IUiState, using the same types that
 * IUiState exposes.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Script
{
    public interface IScriptInterface
    {
        IBatchDataSet BatchDataSet { get; }
        IMethodDataSet MethodDataSet { get; }
        IUiState UIState { get; }
    }
}
