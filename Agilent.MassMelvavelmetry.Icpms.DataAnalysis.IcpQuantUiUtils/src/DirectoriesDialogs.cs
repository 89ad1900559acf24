namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Picks sample data folders (*.d).
    /// </summary>
    public class SampleDirectoriesDialog : DirectoriesDialog
    {
        public SampleDirectoriesDialog()
        {
            Extension = UiFileUtilities.SampleFolderExtension;
        }
    }

    /// <summary>
    /// Picks an existing batch folder (*.b).
    /// </summary>
    public class ExistingBatchDirectoriesDialog : DirectoriesDialog
    {
        public ExistingBatchDirectoriesDialog()
        {
            Extension = UiFileUtilities.BatchFolderExtension;
        }
    }

    /// <summary>
    /// Picks a standard data folder.
    /// </summary>
    public class StandardDataDirectoriesDialog : DirectoriesDialog
    {
        public StandardDataDirectoriesDialog()
        {
            Extension = UiFileUtilities.StandardDataExtension;
        }
    }

    /// <summary>
    /// Picks a QC configuration folder (*.QCC).
    /// </summary>
    public class QCConfigDirectoryDialog : DirectoriesDialog
    {
        public QCConfigDirectoryDialog()
        {
            Extension = UiFileUtilities.QCConfigFolderExtension;
        }
    }

    /// <summary>
    /// Picks a calibration folder of a calibration standard method (*.c).
    /// </summary>
    public class CSMethodDirectoriesDialog : DirectoriesDialog
    {
        public CSMethodDirectoriesDialog()
        {
            Extension = UiFileUtilities.CSCalibFolderExtension;
        }
    }
}
