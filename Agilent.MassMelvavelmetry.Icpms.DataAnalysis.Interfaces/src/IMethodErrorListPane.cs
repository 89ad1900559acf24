/*
 * A pane that runs method validation and an analyte-list check that returns bool.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IMethodErrorListPane : IPane
    {
        void ValidateMethod( bool alwaysShowPane );
        bool ValidateAnalyteListChecker( bool askUser, MethodEditTaskMode task );
    }
}
