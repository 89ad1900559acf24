/*
 * Add-in contract whose start and stop calls both receive the application's IUiState.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IAddin
    {
        void Initialize( IUiState state );
        void Uninitialize( IUiState state );
    }
}
