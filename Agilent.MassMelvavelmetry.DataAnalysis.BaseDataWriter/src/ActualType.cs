using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How an actual is recorded: periodically in time, or once with every scan
    /// (SharedMSConstants.ActualType_PeriodicActuals / ActualType_ScanActuals).
    /// </summary>
    public enum ActualType
    {
        Timed = 0,
        Fixed = 1,
    }

    /// <summary>
    /// How an actual is shown (SharedMSConstants.DisplayEffect_*).
    /// </summary>
    public enum DisplayEffectType
    {
        Normal = 0,
        Hidden = 1,
        Bold = 2,
    }
}
