/*
 * Declares callbacks to set a step maximum, advance one step and set a message.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IReportGraphicsProgress
    {
        void SetMaxSteps(int maximum);
        void Step();
        void SetMessage(string message);
    }
}
