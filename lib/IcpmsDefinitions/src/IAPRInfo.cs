namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// One peak of an area percent report.
    /// </summary>
    public interface IAPRInfo
    {
        /// <summary>
        /// The raw peak number; it identifies and orders the peak.
        /// </summary>
        short Key { get; }

        /// <summary>
        /// The peak number as shown in the report.
        /// </summary>
        string PeakNumber { get; }

        double RetentionTime { get; }

        double Height { get; }

        double Area { get; }

        double PercentOfTotalArea { get; }
    }
}
