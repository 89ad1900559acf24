using System;

namespace Agilent.MassMelvavelmetry.CommandModel.Model
{
    /// <summary>
    /// Marks a constructor through which a named command is built again from its logged
    /// parameters: the constructor takes the command context followed by the values that
    /// GetParameters returns, in the same order.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false, Inherited = false)]
    public sealed class CommandEntryAttribute : Attribute
    {
    }
}
