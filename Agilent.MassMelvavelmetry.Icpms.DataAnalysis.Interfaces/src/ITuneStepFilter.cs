/*
 * Read-only tune-step filter holding the filter type and int step that
 * IMethodTablePane.SetTuneStepFilter takes.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface ITuneStepFilter
    {
        TuneStepFilterType FilterType { get; }
        int TuneStep { get; }
    }
}
