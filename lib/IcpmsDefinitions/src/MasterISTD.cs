namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the master ISTD XML of a target compound: the master values of the
    /// ISTDCompoundID, ISTDMZ and ISTDScope columns, each element named as its column, and the
    /// batch and category scope markers. Restoring the master method iterates Enum.GetValues, so
    /// each element has exactly one member.
    /// </summary>
    public enum MasterISTD
    {
        ISTDCompoundID,
        ISTDMZ,
        ISTDScope,
        ISTDScopeBatch,
        ISTDScopeCategory
    }
}
