namespace Agilent.MassMelvavelmetry.CommandModel.Model
{
    /// <summary>
    /// A command that can be executed, undone and redone, and logged through its parameters.
    /// </summary>
    public interface ICommand
    {
        CommandType Type { get; }

        bool Reversible { get; }

        object Do();

        object Undo();

        object Redo();

        /// <summary>
        /// The values of the command's CommandEntry constructor after the context, in order.
        /// </summary>
        object[] GetParameters();

        string GetActionString();
    }
}
