namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the master calibration parameter XML of a calibration level. Each spelling
    /// that callers use is a member of its own, so ToString, Enum.Parse and Enum.GetValues give
    /// back every name unchanged.
    /// </summary>
    public enum MasterCalParam
    {
        LevelConcentration,
        BatchMaster,
        Conc,
        Concentration,
        Enabled,
        LevelConc,
        LevelEnable,
        Rejection
    }
}
