/*
 * Compound finding output: per-compound results, overall chromatograms, group raw spectra and the
 * highest group number used.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IFindCpdResults
    {
        ICoreList<ICpdResult> CpdResultList { get; set; }
        ICoreList<IChromatogram> OverallChromatograms { get; set; }
        ICoreList<IFXData> GrpRawSpectra { get; set; }
        int MaxUsedGroupNumber  { get; set;}
    }
}
