namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the worklist custom action XML of a batch row: whether the action runs
    /// and the path of its script file. The worklist grid rebuilds the XML from Enum.GetValues, so
    /// each element has exactly one member.
    /// </summary>
    public enum CustomActionXmlItems
    {
        Enabled,
        Path
    }
}
