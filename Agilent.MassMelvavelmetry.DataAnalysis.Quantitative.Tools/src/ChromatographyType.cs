namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools
{
    /// <summary>
    /// Separation the GC/MS or LC/MS data was acquired with; it chooses the default
    /// deconvolution configuration file.
    /// </summary>
    public enum ChromatographyType
    {
        GasChromatography,
        LiquidChromatography
    }
}
