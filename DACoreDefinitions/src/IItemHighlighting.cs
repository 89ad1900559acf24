#region Using directives

using System;
using System.Collections.Generic;

#endregion


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface to set item highlighting for list-like analysis resuts (i.e. feature result, compound result).
  /// </summary>
  public interface IItemHighlighting
  {
    /// <summary>
    /// Returns a list with ids of all items where highlighting is set to 'input on'.
    /// </summary>
    /// <returns>Returns the list with the item Ids (1..nb items).</returns>
    List<Int32> GetHighLightedItems();

    /// <summary>
    /// Set highlighting of all items to the given state.
    /// </summary>
    /// <param name="bHighLighted">True - highlight on; False - highlight off</param>
    void SetAllItems(bool bHighLighted);

    /// <summary>
    /// Returns True if any item is highlighted, otherwise returns False.
    /// </summary>
    bool IsAnyItemHighLighted();

    /// <summary>
    /// Make only the given items highlighted (i.e. rest of the items non-highlighted).
    /// </summary>
    void HighlightOnlyItems(List<Int32> itemIDs);

    /// <summary>
    /// Set highlighting on only the given items, don't touch highlighting on the rest of the items.
    /// </summary>
    void SetHighlightOfItems(List<Int32> itemIDs, Boolean bHighlighted);
  }
}
