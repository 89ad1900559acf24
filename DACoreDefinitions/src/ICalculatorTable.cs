namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Calculator data table interface.
    /// </summary>
    public interface ICalculatorTable
    {
        /// <summary>
        /// Shows the given results. The context menu event lets the host supply menu items.
        /// </summary>
        void Display(ICalculatorResults results);

        event UIUpdateContextMenuEventHandler ShowContextMenuEvent;
    }
}
