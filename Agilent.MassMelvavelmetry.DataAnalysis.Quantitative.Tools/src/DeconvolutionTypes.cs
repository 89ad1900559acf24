/*
 * Defines delegate types for handling deconvolution start and step-completed events with their
 * argument classes.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools
{
    public delegate void DeconvolutionStartingEventHandler(object sender, DeconvolutionStartingEventArgs args);
    public delegate void DeconvolutionStepDoneEventHandler(object sender, DeconvolutionStepDoneEventArgs args);
}
