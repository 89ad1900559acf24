namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How spectra are taken from chromatogram peaks: background subtraction and TOF saturation.
    /// </summary>
    public interface IPSetPeakSpectrumExtraction : IParameterSet
    {
        BackgroundSourceType MsBackgroundSource { get; set; }

        BackgroundSourceType MsMsBackgroundSource { get; set; }

        BackgroundSourceType UVBackgroundSource { get; set; }

        /// <summary>Take the scan at the peak apex only.</summary>
        bool UseApexScan { get; set; }

        double PeakHeightThreshold { get; set; }

        bool UseTofSaturationFilter { get; set; }

        double TofSaturationThreshold { get; set; }

        bool UseTofSaturationMzRange { get; set; }

        RangeCollection TofSaturationMzRanges { get; set; }
    }
}
