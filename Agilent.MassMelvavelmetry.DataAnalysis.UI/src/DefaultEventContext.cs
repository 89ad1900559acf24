/*
 * An event context that, when constructed, creates a DefaultEventManipulator bound to itself and
 * calls Push on it, so that manipulator is active from the start.
 */
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    internal class DefaultEventContext : EventContext
    {
        internal DefaultEventContext()
        {
            DefaultEventManipulator defaultEventManipulator = new DefaultEventManipulator(this);
            defaultEventManipulator.Push();
        }
        ~DefaultEventContext()
        { }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
