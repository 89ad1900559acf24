namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The semi-quantitative factor of one element, keyed by its atomic number.
    /// </summary>
    public interface ISQFactorInfo
    {
        int AtomicNumber { get; set; }

        double SemiQFactor { get; set; }
    }
}
