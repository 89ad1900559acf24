/*
 * Top-level search result that holds hit lists, finds them by id, and clears highlights or sets a
 * hit as highlighted or best.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface ICpdDbSearchResults : ICoreList<ICpdDbSearchHitList>,
        IConsistency, IChangeNotify, ICalculatorResults
    {
        void ClearHighlights();

        ICpdDbSearchResults Clone();

        ICpdDbSearchHitList GetById(int id);

        bool SetAsHighlighted(int hitId);

        bool SetAsBest(int hitId);
    }
}
