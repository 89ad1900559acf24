namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// What a batch file dialog is opened for.
    /// </summary>
    public enum BatchFileDialogMode
    {
        Open
    }
}
