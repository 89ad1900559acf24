/*
 * Assigns charge states to a peak list under charge state assignment parameters.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IAssignChargeStates
    {
        void AssignChargeStates(IPSetChargeStateAssignment parameters, IPeakList peakList );
    }
}
