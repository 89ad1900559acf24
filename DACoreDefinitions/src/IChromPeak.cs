/*
 * Chromatographic peak with start, end and baseline coordinates, area, width, type flags, base
 * peak m/z, and read-only percentages and signal-to-noise.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IChromPeak : IPeak, ICloneable
    {
        /// <summary>
        /// Read-only width in minutes, separate from the settable Width member.
        /// </summary>
        double WidthInMinutes { get; }
        /// <summary>
        /// Moves the peak from an old delay to a new one, taking the same two values as
        /// IAdjustDelayTime.AdjustDelayTime.
        /// </summary>
        void AdjustPeakDelay(double oldDelay, double newDelay);
        double Area { get; set; }
        double AreaPercent { get; }
        double AreaSumPercent { get; }
        double BasePeakMz { get; set; }
        string BaselineType { get; }
        double EndBaselineY { get; set; }
        double EndX { get; set; }
        double EndY { get; set; }
        double HeightPercent { get; }
        double NormalizedHeightPct { get; }
        PeakFlags PeakType { get; set; }
        double SignalToNoise { get; }
        double StartBaselineY { get; set; }
        double StartX { get; set; }
        double StartY { get; set; }
        double Width { get; set; }
    }
}
