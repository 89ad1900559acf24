namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// How an exported or printed plot is fitted: zoomed or fitted to a page. Page is another
    /// spelling of FitToPage. Nothing iterates this enum.
    /// </summary>
    public enum PrintPlotFitType
    {
        Zoom,
        FitToPage,
        Page = FitToPage
    }
}
