namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Help topics of the analyte list dialogs.
    /// </summary>
    internal enum MethodHelpTopic
    {
        IDOpenAcquiredMethodDataDirectoryDia = HelpIds.HIDD_SELECT_METHOD_DATA_FILE_FOR_ANALYTE_LIST,
        IDShiftGlobalRTDlgUI = HelpIds.HIDD_SHIFT_RETENTION_TIMES
    }
}
