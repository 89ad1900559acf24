namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Create instances of the IPSetExtract interface based on selected criteria and
    /// known contributing data.
    /// </summary>
    public interface IFilterPropagator
    {
        /// <summary>
        /// Create the extract parameter set.
        /// </summary>
        IPSetExtractSpectrum CreateSpectrumRequest(
            DesiredMSStorageType desiredStorageType,
            IChromatogram[] sourceChromatograms,
            RangeCollection retentionTimeRanges);

        /// <summary>
        /// Single-chromatogram form of the request above, without explicit time ranges.
        /// </summary>
        IPSetExtractSpectrum CreateSpectrumRequest(
            DesiredMSStorageType desiredStorageType,
            IChromatogram sourceChromatogram);

        /// <summary>
        /// Builds a new request from an existing one and the source spectra.
        /// </summary>
        IPSetExtractChrom CreateChromatogramRequest(
            IPSetExtractChrom psetExtractChrom,
            ISpectrum[] sourceSpectra);

        /// <summary>
        /// Builds a chromatogram request from a type and mass ranges.
        /// </summary>
        IPSetExtractChrom CreateChromatogramRequest(
            ChromType chromatogramType,
            RangeCollection includeMassRanges,
            ISpectrum[] sourceSpectra);

        /// <summary>
        /// Builds a request for a signal at a wavelength range.
        /// </summary>
        IPSetExtractChrom CreateChromatogramRequest(
            IRange signalWavelength,
            ISpectrum[] sourceSpectra);
    }
}
