namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    using System;

    /// <summary>
    /// Flags, so modes combine: Line | Point gives 6. Zero names no mode. Line joins the points
    /// (a calibration curve, a chromatogram); Spectrum draws each point as a stick from zero.
    /// </summary>
    [Flags]
    public enum PlotModes
    {
        Connected = 1,
        Line = 2,
        Point = 4,
        Spectrum = 8
    }
}
