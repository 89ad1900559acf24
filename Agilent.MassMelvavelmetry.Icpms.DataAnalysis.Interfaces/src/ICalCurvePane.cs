/*
 * Calibration-curve plot pane that inherits export and auto-scale from IPlotControlPane and adds
 * axis scale flags, display toggles, a mode and an info-table grid.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface ICalCurvePane : IPlotControlPane
    {
        ICalCurveInfoTable CalCurveInfoTable { get; }
        bool CalibrationPointExists( short sampleId );
        bool IsLogScaleX { get; set; }
        bool IsLogScaleY { get; set; }
        bool TwelveDisplayMode { get; set; }
        bool ShowCalibrationTable { get; set; }
        bool ApplyRjctToAllSamples { get; set; }
        bool CalCurveGridVisible { get; }
        /// <summary>
        /// Get-only, unlike the neighbouring display flags, so callers can read it but not assign
        /// it.
        /// </summary>
        bool IsISTDCompound { get; }
        bool CurveFitInfo { get; set; }
        CalCurveMode CalCurveMode { get; set; }
        void PrintCalibrationInfo();
    }
}
