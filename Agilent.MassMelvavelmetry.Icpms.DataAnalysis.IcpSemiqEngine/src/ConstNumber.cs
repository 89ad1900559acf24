namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Size of the per-element tables: atomic numbers 1 to 103.
    /// </summary>
    internal static class ConstNumber
    {
        internal const int MaxAtomicNumber = 103;
    }

    /// <summary>
    /// First entry of the per-element tables.
    /// </summary>
    internal static class TableConst
    {
        internal const int H_AtomicNumber = 1;
    }
}
