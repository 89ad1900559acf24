namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Result of the print graphics dialog. Zero, the value of a cancelled dialog, has no name.
    /// </summary>
    public enum PrintGraphicsDialogResult
    {
        OK = 1,
        Apply,
        Print
    }
}
