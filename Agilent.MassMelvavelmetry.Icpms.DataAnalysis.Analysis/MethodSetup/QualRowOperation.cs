namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// What applying a method did to the qualifier row of a target compound.
    /// </summary>
    internal enum QualRowOperation
    {
        None,
        NoChange,
        Added,
        Changed,
        Deleted
    }
}
