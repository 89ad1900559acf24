namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Element names of the master calibration parameter XML of a calibration level: the master
    /// values of the LevelConcentration and LevelEnable columns, each element named as its column.
    /// Restoring the master method iterates Enum.GetValues, so each element has exactly one member.
    /// </summary>
    public enum MasterCalParam
    {
        LevelConcentration,
        LevelEnable
    }
}
