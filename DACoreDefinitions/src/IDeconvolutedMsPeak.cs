/*
 * Deconvoluted MS peak that adds a width and an integer fit score.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IDeconvolutedMsPeak : IMsPeak
    {
        double Width { get; set; }
        int FitScore{ get; set; }
    }
}
