/*
 * Reads spectra several ways: from an extraction request, with background spectra subtracted, for
 * peak spectrum extraction from a source chromatogram, by scan IDs, or by row index, the last two
 * optionally with a desired MS storage type.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IReadSpectra
    {
        ISpectrum[] ReadSpectrum(IPSetExtractSpectrum spectrumRequest);
        ISpectrum[] ReadSpectrum(IPSetPeakSpectrumExtraction apseParameters, IPSetExtractSpectrum specRequest, IChromatogram sourceChromatogram, ISpectrum[] backgroundSpectrum, long peakNumber);
        ISpectrum[] ReadSpectrum(SpecType specType, int[] scanIDArray); 
        ISpectrum[] ReadSpectrum(IPSetExtractSpectrum spectrumRequest, ISpectrum[] backgroundSpecArrayToSubtract);
        ISpectrum ReadSpectrum(int rowIndex, bool bMassUnits);

        ISpectrum[] ReadSpectrum(SpecType specType, int[] scanIDArray, DesiredMSStorageType desiredStorageMode);
        ISpectrum ReadSpectrum(int rowIndex, bool bMassUnits, DesiredMSStorageType desiredStorageMode);  
    }
}
