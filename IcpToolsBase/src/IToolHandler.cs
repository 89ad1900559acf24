namespace Agilent.MassMelvavelmetry.Icpms
{
    using Infragistics.Win.UltraWinToolbars;
    using System.Windows.Forms;

    /// <summary>
    /// This object is responsible to set state(s) of tools and do action 
    /// when the tool is clicked.
    /// </summary>
    public interface IToolHandler
    {
        /// <summary>
        /// Called to refresh a tool's enabled, checked or text state before it is shown.
        /// </summary>
        void SetState(IToolState toolState, object uiState);
        /// <summary>
        /// Called when the tool is clicked; uiState is the same object given to SetState.
        /// </summary>
        void Execute(IToolState toolState, object uiState);
    }
}
