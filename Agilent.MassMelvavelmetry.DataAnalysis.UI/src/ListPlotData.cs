/*
 * Plot data for a single list-mode pane, bound to one item by ItemID and to its row by an index
 * into the visible list of DAPlotDataItems. The id stays fixed and lets UpdateListPanes decide
 * whether to keep the pane. SetIndex rewrites the index when rows move, and item lookups read the
 * visible list at that index.
 */
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    internal class ListPlotData : DataItemPlotDataBase
    {
        private int m_itemId;
        private int m_itemIndex;

        internal ListPlotData(DAPlotDataItems map, int itemId, int itemIndex) 
            : base(map)
        {
            m_itemId = itemId;
            m_itemIndex = itemIndex;
        }

        internal int ItemID
        {
            get { return m_itemId; }
        }

        internal override DAPlotDataItem GetHighlightItem()
        {
            return DataItem;
        }

        internal DAPlotDataItem DataItem
        {
            get { return DataItemPaneMap.GetVisibleItem(m_itemIndex); }
        }

        internal void SetIndex(int index)
        {
            m_itemIndex = index;
        }

        internal override DAPlotDataItem GetDataItem(int series)
        {
            return DataItemPaneMap.GetVisibleItem(m_itemIndex);
        }

        /// <summary>
        /// An index outside the visible list, such as after items were removed, reports no series.
        /// </summary>
        public override int GetSeriesCount()
        {
            if ((0 > m_itemIndex) || (m_itemIndex >= DataItemPaneMap.VisibleItemCount))
            {
                return 0;
            }
            return 1;
        }
    }
}
