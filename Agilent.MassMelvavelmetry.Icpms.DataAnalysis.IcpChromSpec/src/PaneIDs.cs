namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The pane ids of the stability graphs in the chromatogram/spectrum pane's pane dictionary
    /// (ChromSpec removes 0x33 and 0x34 when it leaves the stability modes).
    /// </summary>
    internal enum PaneID
    {
        IsStbilityGraph = 0x33,
        QcStabilityGraph = 0x34
    }

    /// <summary>
    /// Pane ids of chromatogram plots: the combined target-and-qualifier pane is drawn with id 11.
    /// </summary>
    internal enum PlotType
    {
        CombinedChromatogram = 11
    }
}
