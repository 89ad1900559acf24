/*
 * Gives adjusted ranges per item id, lists the item ids, and tells whether the adjustment is an
 * undo.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IAdjustedExctrationRanges
    {
        RangeCollection GetAdjustedRanges(int itemId);
        int[] GetItemIds();
        bool HasAdjustedRanges(int itemId);
        bool IsUndoAdjustment { get;}
    }
}
