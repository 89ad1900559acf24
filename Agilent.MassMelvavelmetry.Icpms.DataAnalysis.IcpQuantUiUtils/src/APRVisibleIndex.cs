namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Header rows of the area percent report sheet. The values are the 1-based worksheet row
    /// numbers, consecutive from BatchFolder to Signal.
    /// </summary>
    internal enum APRHeaderInfoRowVisibleIndex
    {
        BatchFolder = 1,
        DataFile,
        AcqDateTime,
        SampleName,
        Comment,
        VialNumber,
        Operator,
        Dilution,
        Method,
        Signal
    }

    /// <summary>
    /// Peak columns of the area percent report sheet. The values are the 1-based worksheet column
    /// numbers.
    /// </summary>
    internal enum APRPeakColVisibleIndex
    {
        PeakNum = 1,
        RT,
        Height,
        Area,
        PercentOfTotalArea
    }
}
