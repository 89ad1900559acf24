namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Picks an acquisition method folder (*.m) to load the analyte list from.
    /// </summary>
    public class AcquiredMethodDirectoriesDialog : DirectoriesDialog
    {
        public AcquiredMethodDirectoriesDialog()
        {
            Extension = UiFileUtilities.MethodFolderExtension;
        }
    }
}
