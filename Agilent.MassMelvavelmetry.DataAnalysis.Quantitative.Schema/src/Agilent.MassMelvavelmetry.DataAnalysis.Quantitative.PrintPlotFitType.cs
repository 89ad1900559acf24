namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Printing fit type
    /// </summary>
    public enum PrintPlotFitType
    {
        Zoom,
        FitToPage
    }
}
