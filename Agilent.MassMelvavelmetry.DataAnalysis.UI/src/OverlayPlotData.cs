/*
 * Serves one overlay plot's series to the plotting code and puts a chosen "top" data item into the
 * last visible series slot. The top item is tracked as a pair: its visible index and its item ID.
 * GetDataItem swaps that index with the last slot, and TopData and GetHighlightItem expose the
 * item. UpdateLastVisibleSeries, SetTopSeries, NextTopSeries and PrevTopSeries move the pair, and
 * ClearLastVisibleSeries resets it to -1. Peak labels and markers are kept to the last slot.
 */
using System.Drawing;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// IPlotData implementation for overlay plot.
    /// </summary>
    internal class OverlayPlotData : DataItemPlotDataBase
    {
        /// <summary>
        /// Visible index of the top item, or -1 when none is chosen. Any value outside
        /// 0..VisibleItemCount-1 makes the swap and TopData behave as if no item were chosen.
        /// </summary>
        int m_topItemIndex;
        /// <summary>
        /// Item ID recorded together with m_topItemIndex, so UpdateLastVisibleSeries can tell
        /// whether that index still names the same item after the visible list changes.
        /// </summary>
        int m_topItemId;

        internal OverlayPlotData(DAPlotDataItems map)
            : base(map)
        {
            this.m_topItemIndex = -1;
            this.m_topItemId = -1;
        }

        /// <summary>
        /// Swaps the top item with the last visible slot, and every other series maps straight
        /// through the base. Example: with 4 visible items and top index 1, series 1 returns
        /// visible item 3 and series 3 returns visible item 1.
        /// </summary>
        internal override DAPlotDataItem GetDataItem(int series)
        {
            if ((0 <= this.m_topItemIndex) && (this.m_topItemIndex < this.DataItemPaneMap.VisibleItemCount))
            {
                if (series == this.m_topItemIndex)
                {
                    return this.DataItemPaneMap.GetVisibleItem(this.DataItemPaneMap.VisibleItemCount - 1);
                }
                else if (series == this.DataItemPaneMap.VisibleItemCount - 1)
                {
                    return this.DataItemPaneMap.GetVisibleItem(this.m_topItemIndex);
                }
            }
            return base.GetDataItem(series);
        }

        internal override DAPlotDataItem GetHighlightItem()
        {
            return this.TopData;
        }

        internal int TopItemIndex
        {
            get { return this.m_topItemIndex; }
        }

        internal DAPlotDataItem TopData
        {
            get
            {
                if ((0 > this.m_topItemIndex) || (this.m_topItemIndex >= this.DataItemPaneMap.VisibleItemCount))
                {
                    return null;
                }
                else
                {
                    return this.DataItemPaneMap.GetVisibleItem(this.m_topItemIndex);
                }
            }
        }

        internal void ClearLastVisibleSeries()
        {
            this.m_topItemIndex = -1;
            this.m_topItemId = -1;
        }

        /// <summary>
        /// Chooses the top item in three steps. The highlighted item with the highest visible index
        /// wins; failing that, the current choice is kept if its index still holds the same ID;
        /// otherwise the last visible item is taken.
        /// </summary>
        internal void UpdateLastVisibleSeries()
        {
            DAPlotDataItems map = this.DataItemPaneMap;
            for (int series = map.VisibleItemCount - 1; 0 <= series; series--)
            {
                if (map.GetVisibleItem(series).IPlotPreferences.Highlighted)
                {
                    this.m_topItemIndex = series;
                    this.m_topItemId = map.GetVisibleItem(series).ItemID;
                    return;
                }
            }

            if ((0 <= this.m_topItemIndex) && (this.m_topItemIndex < map.VisibleItemCount))
            {
                if (map.GetVisibleItem(this.m_topItemIndex).ItemID == this.m_topItemId)
                {
                    return; // No change
                }
            }

            // With no visible items this leaves index -1 and ID 0.
            this.m_topItemIndex = map.VisibleItemCount - 1;
            this.m_topItemId = (0 <= this.m_topItemIndex ? map.GetVisibleItem(this.m_topItemIndex).ItemID : 0);
        }

        internal bool SetTopSeries(int itemId)
        {
            DAPlotDataItems map = this.DataItemPaneMap;
            for (int series = 0; series < map.VisibleItemCount; series++)
            {
                if (itemId == map.GetVisibleItem(series).ItemID)
                {
                    this.m_topItemIndex = series;
                    this.m_topItemId = itemId;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Steps the top item forward and wraps to 0 after the last. Example: count 3 and index 2
        /// gives 0, and index -1 also gives 0. A single item at index 0 returns false and nothing
        /// changes.
        /// </summary>
        internal bool NextTopSeries()
        {
            DAPlotDataItems map = this.DataItemPaneMap;
            if (this.m_topItemIndex + 1 < map.VisibleItemCount)
            {
                this.m_topItemIndex++;
                this.m_topItemId = map.GetVisibleItem(this.m_topItemIndex).ItemID;
                return true;
            }
            else if (0 < this.m_topItemIndex)
            {
                this.m_topItemIndex = 0;
                this.m_topItemId = map.GetVisibleItem(this.m_topItemIndex).ItemID;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Steps backward and wraps to the last item. Example: count 3 and index 0 gives 2, and
        /// index -1 also gives 2. With no visible items it returns false.
        /// </summary>
        internal bool PrevTopSeries()
        {
            if (0 <= this.m_topItemIndex - 1)
            {
                this.m_topItemIndex--;
                this.m_topItemId = this.DataItemPaneMap.GetVisibleItem(this.m_topItemIndex).ItemID;
                return true;
            }
            else if (this.m_topItemIndex < this.DataItemPaneMap.VisibleItemCount-1)
            {
                this.m_topItemIndex = this.DataItemPaneMap.VisibleItemCount - 1;
                this.m_topItemId = this.DataItemPaneMap.GetVisibleItem(this.m_topItemIndex).ItemID;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Peak labels go only to the last slot, which holds the top item when one is set, unless
        /// the control asks for labels on every series.
        /// </summary>
        public override bool DisplayLabel(int series, int index, ref string text, ref Color color)
        {
            if (this.DataItemPaneMap.Control.ShowPeakLabelsForAllSeries
                || (series == this.DataItemPaneMap.VisibleItemCount - 1)) // Bottom series
            {
                return base.DisplayLabel(series, index, ref text, ref color);
            }
            else
            {
                return false;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "double", Justification = "baseline coordinates are not an issue here")]
        public override bool Fill(int series, int index, ref int startIndex, ref int endIndex, ref double startBaselineX, ref double startBaselineY, ref double endBaselineX, ref double endBaselineY, ref Color lineColor, ref Color fillColor)
        {
            bool fill = base.Fill(series, index, ref startIndex, ref endIndex, ref startBaselineX, ref startBaselineY, ref endBaselineX, ref endBaselineY, ref lineColor, ref fillColor);
            return fill;
        }

        public override bool DisplayMarker(int series, int index, ref Marker marker)
        {
            // Only the last slot gets markers, matching the label rule above.
            if (series != this.DataItemPaneMap.VisibleItemCount - 1) // Non-bottom series
            {
                return false;
            }
            else
            {
                bool result = base.DisplayMarker(series, index, ref marker);
                if (result)
                {
                    // The marker takes the line color of the item actually shown in this slot,
                    // resolved through GetDataItem so the top-item swap is respected.
                    marker.Color = this.GetLineColor(this.GetDataItem(series));
                }
                return result;
            }
        }
    }
}
