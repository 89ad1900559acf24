// Stand-in for the Infragistics.Shared types the parts name: selectable items (grid headers, rows, cells) and the
// description of a property change passed with a PropertyChanged event.
namespace Infragistics.Shared.Serialization
{
    // The parts import this namespace without using anything from it; this keeps the namespace declared.
    internal static class NamespaceAnchor { }
}

namespace Infragistics.Shared
{
    /// <summary>Something a user can select in a control (a grid header, row or cell).</summary>
    public interface ISelectableItem
    {
    }

    /// <summary>One property change: the object changed, the property's id and the change that caused it.</summary>
    public class PropChangeInfo
    {
        public PropChangeInfo(object source, object propId, PropChangeInfo trigger)
        {
            Source = source;
            PropId = propId;
            Trigger = trigger;
        }

        public object Source { get; private set; }
        public object PropId { get; private set; }
        /// <summary>The change that led to this one; null for the root change.</summary>
        public PropChangeInfo Trigger { get; private set; }
    }
}
