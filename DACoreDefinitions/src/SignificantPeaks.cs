namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Enumeration define the significant ions that when accessed by 
    /// Compound peak results the given result is returned.
    /// </summary>
    public enum SignificantPeaks
    {
        /// <summary>
        /// The values are distinct single bits, but the enum has no Flags attribute, so combined
        /// values print as numbers rather than names.
        /// </summary>
        Unspecified = 0x0000,
        SpecialOnly = 0x0001,
        PreferSpecial = 0x0002,
        All = 0x0004
    }
}
