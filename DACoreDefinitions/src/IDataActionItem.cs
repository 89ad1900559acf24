/*
 * Action item that pairs a data item with a data action.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IDataActionItem : IActionItem
    {
        IDataItem DataItem { get;}

        DataAction Action { get; }
    }
}
