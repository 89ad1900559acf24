/*
 * Adjusts contained times to a delay given as a device delay set or as one value.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IDelayTimeContainer
    {
        bool AdjustToDelay(IPSetDeviceDelayInfo delayTimes);

        bool AdjustToDelay(double newDelay);
    }
}
