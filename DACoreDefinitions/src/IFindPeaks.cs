namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// An object that finds peaks.
    /// </summary>
    public interface IFindPeaks
    {
        /// <summary>
        /// The peak list is always an out parameter and is assigned by the call.
        /// </summary>
        void FindPeaks
        (
            IFXData data,
            IFindPeaksParameters parameters,
            out IPeakList peakList
        );

        /// <summary>
        /// Does the current algorithm supply methods to add and remove peaks manually?
        /// </summary>
        bool SupportsManualPeakFinding { get; }

        /// <summary>
        /// Add one peak manually.
        /// </summary>
        /// <param name="data">
        /// The chromatogram you want to add the peak to.</param>
        /// <param name="parameters">
        /// Any data you need to help position and size the peak, e.g., a mouse location on the chromatogram
        /// </param>
        IPeak ManualPeak
            (
            IFXData data,
            IFindPeaksParameters parameters,
            ref IPeakList peakList
            );
    }
}
