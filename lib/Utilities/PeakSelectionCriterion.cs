namespace Agilent.MassMelvavelmetry
{
    /// <summary>
    /// How a peak is chosen among the candidates of a compound. Stored by name in the method and
    /// by number in the quant engine's compound entry, whose area and height codes are 2 and 3.
    /// </summary>
    public enum PeakSelectionCriterion
    {
        ClosestToTargetRT = 0,
        GreatestResponse = 1,
        LargestArea = 2,
        LargestHeight = 3,
        EarliestRT = 4,
        Nearest = 5,
    }
}
