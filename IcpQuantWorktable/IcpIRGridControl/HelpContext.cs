namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl
{
    /// <summary>
    /// Help topics of the isotope ratio auto review dialog.
    /// </summary>
    internal enum HelpContext
    {
        AutoReviewDialogSamples = HelpIds.HIDD_AUTO_REVIEW_SAMPLES,
        AutoReviewDialogCompounds = HelpIds.HIDD_AUTO_REVIEW_ELEMENTS
    }
}
