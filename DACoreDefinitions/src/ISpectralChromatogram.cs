/*
 * Chromatogram with a spectral description, a flag telling whether X values are time, and typed
 * Clone.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface ISpectralChromatogram : IChromatogram
    {
        ISpectralChromDescription Description { get; }
        bool XValuesAreTime { get; set; }

        new ISpectralChromatogram Clone();
    }
}
