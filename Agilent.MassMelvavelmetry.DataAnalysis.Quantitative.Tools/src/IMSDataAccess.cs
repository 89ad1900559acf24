namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools
{
    /// <summary>
    /// The MS data of one sample as component perception reads it: the file information, the
    /// total ion chromatogram, and spectra and extracted-ion chromatograms over a retention-time
    /// range for one polarity and one m/z of interest (zero for MS data).
    /// </summary>
    public interface IMSDataAccess
    {
        IBDAFileInformation FileInformation { get; }

        string SampleDataPath { get; }

        IChromatogram GetTIC(double rtLow, double rtHigh);

        ISpectrum GetSpectrum(double rtLow, double rtHigh, IonPolarity polarity, double mzOfInterest);

        IChromatogram GetEIC(double mzLow, double mzHigh, double rtLow, double rtHigh, IonPolarity polarity, double mzOfInterest);
    }
}
