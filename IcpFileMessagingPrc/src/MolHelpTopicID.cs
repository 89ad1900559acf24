namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc
{
    /// <summary>
    /// Help topics of the file messaging program.
    /// </summary>
    internal enum MolHelpTopicID
    {
        ApplicationsMessageBoxChildWindows_Messaging_FileMessagingWindow = HelpIds.HIDD_TASK_QUEUE_VIEWER
    }
}
