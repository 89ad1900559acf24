namespace Agilent.MassMelvavelmetry.CommandModel.Model
{
    /// <summary>
    /// Kind of a command, as each command reports it through ICommand.Type. Every spelling the
    /// commands use is a member.
    /// </summary>
    public enum CommandType
    {
        Normal,
        Command,
        SimpleCommand,
        Data,
        Modification,
        ContentChanging,
        Quantization,
        QuantMethod,
        Setup,
        InformationModelUpdate,
        OneWay,
        /// <summary>
        /// A command that runs asynchronously.
        /// </summary>
        async,
    }
}
