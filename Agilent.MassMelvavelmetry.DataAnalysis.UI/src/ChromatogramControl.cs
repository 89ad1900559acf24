using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Since some properties for PlotControl are different, we define a class derived from PlotControl to handle
    /// the needs.  We cannot modify PlotControl, then it will be generic and re-usable
    /// </summary>
    public class ChromatogramControl : DAPlotControl
    {
        #region Constructors
        /// <summary>
        /// Adds nothing yet; it gives chromatogram views their own type on top of DAPlotControl.
        /// </summary>
        public ChromatogramControl()
        {
        }
        #endregion
    }
}
