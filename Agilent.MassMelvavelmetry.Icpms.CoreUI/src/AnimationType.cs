namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// The animation that the native animation progress dialog plays; it goes to the dialog as the
    /// animationType field of ANIMATIONPROGRESSDIALOG.
    /// </summary>
    public enum AnimationType
    {
        Default,
        AVI,
        ICP,
        FindData,
        CirclesInFilm,
        Deluxe,
        StackPad,
        Page
    }
}
