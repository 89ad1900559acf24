using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.CommandModel
{
    /// <summary>
    /// Receives each command the command context has executed.
    /// </summary>
    public interface ILogListener
    {
        void Log(ICommand command);
    }

    /// <summary>
    /// Writes one executed command to the log.
    /// </summary>
    public interface ILogFormatter
    {
        void Format(System.IO.TextWriter writer, ICommand command);
    }
}
