using System;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.CommandModel
{
    /// <summary>
    /// Base of the commands: a command does its work in Do; one that can be undone says so through
    /// Reversible and overrides Undo.
    /// </summary>
    public abstract class CommandBase : ICommand, IDisposable
    {
        public abstract CommandType Type { get; }

        public virtual bool Reversible
        {
            get { return false; }
        }

        public abstract object Do();

        public virtual object Undo()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Unless overridden, redoing a command does it again.
        /// </summary>
        public virtual object Redo()
        {
            return Do();
        }

        public abstract object[] GetParameters();

        public virtual string GetActionString()
        {
            return ToString();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
