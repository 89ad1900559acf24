namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Fixed texts used in code-analysis suppressions.
    /// </summary>
    internal static class UiResources
    {
        internal const string JustificationNotAffectSecuritySinceItIsStringBuilder = "The object is a StringBuilder and holds no resource that needs disposing.";
    }
}
