namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// How an exported or printed plot is fitted: zoomed or fitted to a page. Each spelling that
    /// callers use is a member of its own, so ToString, Enum.Parse and Enum.GetValues give back
    /// every name unchanged.
    /// </summary>
    public enum PrintPlotFitType
    {
        Zoom,
        Page,
        FitPage,
        FitToPage
    }
}
