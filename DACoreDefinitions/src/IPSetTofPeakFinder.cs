namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Peak finding in TOF spectra.
    /// </summary>
    public interface IPSetTofPeakFinder : IParameterSet
    {
    }
}
