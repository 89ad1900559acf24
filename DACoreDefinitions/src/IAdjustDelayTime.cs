/*
 * Lets an object move its times from an old delay to a new delay.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IAdjustDelayTime
    {
        void AdjustDelayTime(double oldDelay, double newDelay);
    }
}
