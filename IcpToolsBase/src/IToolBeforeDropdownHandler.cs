namespace Agilent.MassMelvavelmetry.Icpms
{
    using Infragistics.Win.UltraWinToolbars;

    /// <summary>
    /// Handler object to call for ToolDropdown event.
    /// This class acts as a wrapper for each UI.
    /// </summary>
    public interface IToolBeforeDropdownHandler
    {
        /// <summary>
        /// uiState is passed through unchanged from the caller registering the handler.
        /// </summary>
        void Dropdown(IToolState tool, object uiState);
    }
}
