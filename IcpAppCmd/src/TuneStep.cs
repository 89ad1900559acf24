namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The six tune steps of an acquisition, numbered 1 to 6 as they are stored.
    /// </summary>
    internal enum TuneStep
    {
        ColMax = 1,
        MotorMax,
        ResMax,
        ForceMax,
        HighE,
        MidE
    }
}
