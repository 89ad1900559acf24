/*
 * Extends the default event context so each push or pop of an event manipulator also raises
 * ManipulatorStart or ManipulatorEnd carrying that manipulator, and the base push or pop finishes
 * before any handler runs.
 */
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.EventManipulating.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    internal sealed class DAUIUpdateDefaultEventContext : DefaultEventContext
    {
        internal event DAUIUpdateEventManipulatorEventHandler ManipulatorStart;
        internal event DAUIUpdateEventManipulatorEventHandler ManipulatorEnd;

        public override void Push(IEventManipulator em)
        {
            // The base call comes first, so ManipulatorStart handlers see the context with em
            // already pushed, and an exception here means no event is raised.
            base.Push(em);

            OnManipulatorStart(new DAUIUpdateEventManipulatorEventArgs(em));
        }

        public override void Pop(IEventManipulator em)
        {
            base.Pop(em);

            OnManipulatorEnd(new DAUIUpdateEventManipulatorEventArgs(em));
        }

        private void OnManipulatorStart(DAUIUpdateEventManipulatorEventArgs e)
        {
            // With no subscribers, nothing is raised.
            if (ManipulatorStart != null)
            {
                ManipulatorStart(this, e);
            }
        }

        private void OnManipulatorEnd(DAUIUpdateEventManipulatorEventArgs e)
        {
            if (ManipulatorEnd != null)
            {
                ManipulatorEnd(this, e);
            }
        }
    }
}
