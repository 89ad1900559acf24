namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Dialogs
{
    /// <summary>
    /// The animation that AnimationProgressDialog shows; None shows no animation.
    /// </summary>
    public enum AnimationType
    {
        None,
        FileCopy,
        FindFile,
        FindFolder,
        FindComputer
    }
}
