/*
 * Contract for a control that edits parameter sets: it keeps a current and an original set,
 * validates the current one, compares the two, and resets or restores defaults.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IParamControl
    {
        event ParamControlPartialDataEventHandler PartialDataChangeEvent;
        IParameterSet CurrentParameterSet { get; set; }
        IParameterSet OriginalParameterSet { get; set; }
        PSetReferences[] ParameterSets { get; set; }
        string ErrorMessage { get; }
        bool ShowErrorProviderIcons { get; set; }
        bool AreParameterSetsEqual();
        bool IsCurrentSetValid();
        void Reset();
        void Default();
        void ForceValidation();
    }
}
