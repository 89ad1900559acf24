namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the worklist custom action XML of a batch row. Each spelling that callers
    /// use is a member of its own, so ToString, Enum.Parse and Enum.GetValues give back every name
    /// unchanged.
    /// </summary>
    public enum CustomActionXmlItems
    {
        Enabled,
        Action,
        Enable,
        Path,
        ScriptFile
    }
}
