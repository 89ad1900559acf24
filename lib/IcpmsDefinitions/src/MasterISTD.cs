namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the master ISTD XML of a target compound. Each spelling that callers use is
    /// a member of its own, so ToString, Enum.Parse and Enum.GetValues give back every name
    /// unchanged.
    /// </summary>
    public enum MasterISTD
    {
        ISTDCompoundID,
        ISTDMZ,
        Scope,
        CompoundId,
        ISTDScope,
        ISTDScopeBatch,
        ISTDScopeCategory,
        MZ
    }
}
