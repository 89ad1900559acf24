namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// How an exported or printed plot is fitted: zoomed or fitted to a page. Page and FitPage are
    /// other spellings of FitToPage. Nothing iterates this enum.
    /// </summary>
    public enum PrintPlotFitType
    {
        Zoom,
        FitToPage,
        Page = FitToPage,
        FitPage = FitToPage
    }
}
