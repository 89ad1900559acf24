using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Summary description for IParamSetBuilder
    /// </summary>
    public interface IParamSetBuilder
    {
        /// <summary>
        /// Extracted-ion chromatogram parameters for the compound's m/z and its area-summed
        /// qualifiers, over the compound's retention time window.
        /// </summary>
        IPSetExtractChrom GetTargetCompoundChromatogramParameters(QuantitationDataSet.TargetCompoundRow compoundRow);

        /// <summary>
        /// Uses the parent compound's retention time window with the qualifier's m/z only.
        /// </summary>
        IPSetExtractChrom GetTargetQualifierChromatogramParameters(QuantitationDataSet.TargetQualifierRow qualifierRow);

        IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(QuantitationDataSet.TargetCompoundRow compoundRow);
        /// <summary>
        /// Replaces the compound-derived time range with the selected peak's start and end, in
        /// minutes.
        /// </summary>
        IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(QuantitationDataSet.TargetCompoundRow compoundRow, IChromPeak selectedPeak);


        /// <summary>
        /// Qualifier spectra use the parent compound's time range, since a spectrum covers every
        /// mass.
        /// </summary>
        IPSetExtractSpectrum GetTargetQualifierSpectrumParameters(QuantitationDataSet.TargetQualifierRow qualifierRow);

        /// <summary>
        /// Provides parameters used for obtaining an extracted ion chromatogram for the given mass
        /// </summary>
        /// <returns>
        /// PSetExtractChrom dictating the mass, retention time range and filters to apply.
        /// </returns>
        IPSetExtractChrom GetChromatogramParameters(int mass, DataUnit rtUnit);
        /// <summary>
        /// Mass window from mass - 0.45 to mass + 0.5 over the given time range, with MS-only, scan
        /// and positive-polarity filters.
        /// </summary>
        IPSetExtractChrom GetChromatogramParameters(int mass, double rtStart, double rtEnd, DataUnit rtUnit, bool inCounts); 

        /// <summary>
        /// Averaged product spectrum over rtRange, not split by cycle.
        /// </summary>
        IPSetExtractSpectrum GetTuneStepSpectrumParameters(IRange rtRange);

        /// <summary>
        /// Provides basic parameters used for obtaining a spectrum
        /// </summary>
        /// <returns>
        /// PSetExtractSpectrum dictating the basic filters to apply to all spectra.
        /// Normal usage is to obtain this PSet, then to modify additional properties
        /// of the PSetExtractSpectrum to meet requirement at hand
        /// </returns>
        IPSetExtractSpectrum GetBasicSpectrumParameters();

        /// <summary>
        /// Provides basic parameters used for obtaining a chromatogram
        /// </summary>
        /// <returns>
        /// PSetExtractChrom dictating the basic filters to apply to all chromatograms.
        /// Normal usage is to obtain this PSet, then to modify additional properties
        /// of the PSetExtractChrom to meet requirement at hand
        /// </returns>
        IPSetExtractChrom GetBasicChromatogramParameters();
    }
}
