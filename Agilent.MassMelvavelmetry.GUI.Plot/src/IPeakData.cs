/*
 * Supplies the peaks of each series by series and peak index: a position for each peak, plus an
 * optional label, marker and fill.
 */
namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    public interface IPeakData
    {
        bool DisplayLabel(int series, int peak, ref string label, ref System.Drawing.Color color);
        bool DisplayMarker(int series, int peak, ref Marker marker);
        /// <summary>
        /// Fill also gives the peak's plot-index range, both baseline ends as x and y, and the
        /// baseline and fill colors.
        /// </summary>
        bool Fill(int series, int peak, ref int startPlotIndex, ref int endPlotIndex, ref double startBaselineX, ref double startBaselineY, ref double endBaselineX, ref double endBaselineY, ref System.Drawing.Color baselineColor, ref System.Drawing.Color fillColor);
        void GetPeak(int series, int peak, out double x, out double y);
        int GetPeakCount(int series);
    }
}
