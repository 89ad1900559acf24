namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Help topics of the semi quant table dialogs.
    /// </summary>
    internal enum IcpmsHelpMap
    {
        SemiQ_SetupAdvanced_AddDialog = HelpIds.HIDD_ELEMENTS
    }
}
