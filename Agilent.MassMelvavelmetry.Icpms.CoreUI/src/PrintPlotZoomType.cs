namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// How the print graphics dialog scales a plot; each value matches one PGD_ zoom flag.
    /// </summary>
    public enum PrintPlotZoomType
    {
        AdjustTo,
        FitTo,
        FitToSheet,
        FitToSheetWidth
    }
}
