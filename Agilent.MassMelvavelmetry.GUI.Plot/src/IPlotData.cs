/*
 * Supplies indexed series of x, y points, with whether each series is shown and how it is drawn.
 */
namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    public interface IPlotData
    {
        bool DisplaySeries(int series);
        int GetPointCount(int series);
        void GetPoint(int series, int pointIndex, out double x, out double y);
        /// <summary>
        /// mode is a PlotModes flag set, so one series may combine modes such as Line and Point.
        /// </summary>
        void GetSeriesLineStyle(int series, out PlotModes mode, out System.Drawing.Color color, out System.Drawing.Drawing2D.DashStyle style, out int width);
        int GetSeriesCount();
    }
}
