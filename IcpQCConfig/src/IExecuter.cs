namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Defines method which should be implemented by baseline collection executer
    /// </summary>
    public interface IExecuter
    {
        /// <summary>
        /// Executes the command specified with the parameter.
        /// </summary>
        object Execute();

        object[] GetParameters();
    }
}
