/*
 * An MS peak that also carries a resolution and a width.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IProfileMsPeak : IMsPeak
    {
        double Resolution { get; set; }
        double Width { get; set; }
    }
}
