/*
 * MS peak from a deconvoluted ion set, with mass, calculated mass and a read-only mass difference.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IDeconvolutedIonSetMsPeak : IMsPeak
    {
        double CalculatedMass { get; set; }

        double Mass { get; set; }

        double MassDifference { get; }
    }
}
