/*
 * Carries the manipulator being pushed or popped to ManipulatorStart and ManipulatorEnd handlers;
 * the reference is set once at construction and exposed read-only.
 */
using System;
using Agilent.MassMelvavelmetry.EventManipulating.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    internal sealed class DAUIUpdateEventManipulatorEventArgs : EventArgs
    {
        private IEventManipulator manipulator;

        internal DAUIUpdateEventManipulatorEventArgs(IEventManipulator em)
        {
            this.manipulator = em;
        }

        internal IEventManipulator EventManipulator
        {
            get { return this.manipulator; }
        }
    }
}
