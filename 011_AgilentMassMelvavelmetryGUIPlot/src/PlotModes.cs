namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    using System;

    /// <summary>
    /// Flags, so modes combine: Line | Point gives 6. Zero names no mode.
    /// </summary>
    [Flags]
    public enum PlotModes
    {
        Connected = 1,
        Line = 2,
        Point = 4
    }
}
