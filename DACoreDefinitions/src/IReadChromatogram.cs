/*
 * Reads chromatograms from an extraction parameter set, optionally also excluding masses given by
 * a second set.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IReadChromatogram
	{
        IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet);
        IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet, IPSetExcludeMass excludeParamSet);
    }
}
