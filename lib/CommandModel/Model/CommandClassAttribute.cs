using System;

namespace Agilent.MassMelvavelmetry.CommandModel.Model
{
    /// <summary>
    /// Names a command class for the command log and for scripts: a logged command is written as a
    /// call of this name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class CommandClassAttribute : Attribute
    {
        private readonly string m_name;

        public CommandClassAttribute(string name)
        {
            m_name = name;
        }

        public string Name
        {
            get { return m_name; }
        }
    }
}
