namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Picks the folder that the worklist's Generate Report action writes its reports to.
    /// </summary>
    internal class WorklistGenerateReportDialog : DirectoriesDialog
    {
        internal WorklistGenerateReportDialog()
        {
            DirectoryMustExist = true;
        }
    }
}
