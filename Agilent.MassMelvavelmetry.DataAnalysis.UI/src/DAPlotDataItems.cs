/*
 * Keeps the plot control's data items in one sorted list and builds from it the visible
 * (exhibited) subset, then rebuilds the control's pane grid from that subset. Callers add, update,
 * delete or clear items and usually ask for UpdatePanes. That call sorts and filters the items,
 * then lays out panes: one shared pane in overlay mode, or one row per visible item in list mode.
 * It then creates missing panes and reapplies X and Y zoom. Plot data objects such as ListPlotData
 * hold this object and read items back by visible index, so pane row i and m_visibleDataItems[i]
 * must stay aligned after each update.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Internal DAPlotDataItem class.
    /// </summary>
    internal class DAPlotDataItems : IDisposable
    {
        private UIUpdateDisplayPlotControlBase m_control;
        /// <summary>
        /// False until an update runs with at least one item, and reset by Clear. While false,
        /// UpdateItemXZoomRange copies saved X and Y zoom ranges from each visible item's
        /// preferences, and the X axis is rebuilt.
        /// </summary>
        private bool m_initialized;
        /// <summary>
        /// All items, re-sorted by CompareItems on each pane update; AddItem inserts new items at
        /// an ordered position between updates.
        /// </summary>
        private List<DAPlotDataItem> m_dataItems;
        /// <summary>
        /// The items whose preferences have Exhibit set, in the sorted order of m_dataItems; in
        /// list mode index i here is pane row i.
        /// </summary>
        private List<DAPlotDataItem> m_visibleDataItems;
        /// <summary>
        /// Set by AddItem and read by UpdateOverlayPanes to bring that item's series to the top,
        /// then cleared at the end of every pane update.
        /// </summary>
        private int? m_lastAddedItemId;
        
        /// <summary>
        /// Initializes a new instance of the DAPlotDataItem class.
        /// </summary>
        public DAPlotDataItems(UIUpdateDisplayPlotControlBase control)
        {
            m_control = control;
            m_dataItems = new List<DAPlotDataItem>();
            m_visibleDataItems = new List<DAPlotDataItem>();
        }

        /// <summary>
        /// Finalizes an instance of the DAPlotDataItem class.
        /// </summary>
        ~DAPlotDataItems()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Disposes resources allocated in this instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes resources allocated in this instance.
        /// </summary>
        /// <param name="disposing">Indicates whether or not Dispose was called explicitly.</param>
        private void Dispose(bool disposing)
        {
            // Only an explicit Dispose drops the list; after it, members that read m_dataItems
            // throw NullReferenceException. The finalizer path does nothing.
            if (disposing && null != m_dataItems)
            {
                m_dataItems.Clear();
                m_dataItems = null;
            }
        }

        /// <summary>
        /// The data analysis plot control.
        /// </summary>
        internal UIUpdateDisplayPlotControlBase Control
        {
            get { return m_control; }
        }

        internal int ItemCount
        {
            get { return m_dataItems.Count; }
        }

        internal DAPlotDataItem GetItem(int index)
        {
            return m_dataItems[index];
        }

        internal int VisibleItemCount
        {
            get { return m_visibleDataItems.Count; }
        }

        internal DAPlotDataItem GetVisibleItem(int index)
        {
            return m_visibleDataItems[index];
        }

        /// <summary>
        /// Counts items that are both exhibited and anchored, scanning the full list rather than
        /// only m_visibleDataItems.
        /// </summary>
        internal int GetAnchoredRowCount()
        {
            int rowCount = 0;
            for (int i = 0; i < m_dataItems.Count; i++)
            {
                IPlotPreferences ipp = m_dataItems[i].IPlotPreferences;
                if (ipp.Exhibit && ipp.Anchored)
                {
                    rowCount++;
                }
            }
            return rowCount;
        }

        /// <summary>
        /// Binary search over the sorted list for the index at which dataItem is inserted,
        /// comparing with IDataItem.Order; -1 means append. The range is split at mid, which stays
        /// in both halves, until it holds at most two indices. Then the first of start or end whose
        /// item reports Before against dataItem is returned. For five items (0..4): if mid 2
        /// reports After, search 2..4; if mid 3 does not, search 2..3; then item 2 reporting Before
        /// gives 2, else item 3 gives 3, else -1.
        /// </summary>
        private int GetInsertPosition(IDataItem dataItem, int start, int end)
        {
            // An empty list passes end = -1, so the first call returns -1 and AddItem appends.
            if (start > end)
            {
                return -1;
            }
            if ((end - start) <= 1)
            {
                if (ItemOrder.Before == m_dataItems[start].IDataItem.Order(dataItem))
                {
                    return start;
                }
                if (ItemOrder.Before == m_dataItems[end].IDataItem.Order(dataItem))
                {
                    return end;
                }
                return -1;
            }
            int mid = (start + end) / 2;
            if (ItemOrder.After == m_dataItems[mid].IDataItem.Order(dataItem))
            {
                return GetInsertPosition(dataItem, mid, end);
            }
            return GetInsertPosition(dataItem, start, mid);
        }

        /// <summary>
        /// A null item is ignored. The new item is placed in order but the list is not re-sorted;
        /// that full sort runs in PrivateUpdatePanes only when updatePanes is true or on a later
        /// update. The id is remembered for the overlay top series.
        /// </summary>
        internal void AddItem(IDataItem dataItem, bool updatePanes)
        {
            if (null == dataItem)
            {
                return;
            }
            int position = GetInsertPosition(dataItem, 0, m_dataItems.Count - 1);
            if (position < 0)
            {
                m_dataItems.Add(new DAPlotDataItem(m_control, dataItem));
            }
            else
            {
                m_dataItems.Insert(position, new DAPlotDataItem(m_control, dataItem));
            }
            m_lastAddedItemId = dataItem.ItemID;
            if (updatePanes)
            {
                UpdatePanes();
            }
        }

        /// <summary>
        /// Comparison for List.Sort. With AnchorPanes on, anchored items map to 0 and others to 1,
        /// so anchored items sort first; an anchored item against an unanchored one gives 0 - 1 =
        /// -1. Only ties fall back to the items' own Order.
        /// </summary>
        private int CompareItems(DAPlotDataItem item1, DAPlotDataItem item2)
        {
            int compare = 0;
            if (m_control.AnchorPanes)
            {
                int anchored1 = item1.IPlotPreferences.Anchored ? 0 : 1;
                int anchored2 = item2.IPlotPreferences.Anchored ? 0 : 1;
                compare = anchored1 - anchored2;
            }
            if (0 == compare)
            {
                switch (item1.IDataItem.Order(item2.IDataItem))
                {
                    case ItemOrder.Before:
                        compare = 1;    // put item1 later
                        break;
                    case ItemOrder.After:
                        compare = -1;   // put item1 earlier
                        break;
                    default:
                        compare = 0;    // order does not matter
                        break;
                }
            }
            return compare;
        }

        /// <summary>
        /// The new order comes from re-sorting with CompareItems inside UpdatePanes.
        /// </summary>
        internal void Reorder(IDataItem[] dataItems)
        {
            UpdatePanes();
        }

        /// <summary>
        /// Walks the panes and, within each, its series, and calls EnsureVisible on the first pane
        /// whose series item has itemId; found stops both loops. Panes that are null or whose data
        /// is not DataItemPlotDataBase are skipped.
        /// </summary>
        internal void ScrollTo(int itemId)
        {
            bool found = false;
            foreach (Pane pane in m_control.Panes)
            {
                if (found)
                {
                    break;
                }
                if (null == pane)
                {
                    continue;
                }
                DataItemPlotDataBase rowData = pane.PlotData as DataItemPlotDataBase;
                if (null == rowData)
                {
                    continue;
                }
                for (int i = 0; i < rowData.GetSeriesCount(); i++)
                {
                    if (found)
                    {
                        break;
                    }
                    DAPlotDataItem dataItem = rowData.GetDataItem(i);
                    if ((null != dataItem) && (dataItem.ItemID == itemId))
                    {
                        pane.EnsureVisible();
                        found = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Linear search over all items, visible or not; returns null when the id is absent.
        /// </summary>
        internal DAPlotDataItem FindItem(int itemId)
        {
            for (int i = 0; i < m_dataItems.Count; i++)
            {
                if (m_dataItems[i].ItemID == itemId)
                {
                    return m_dataItems[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first pane whose plot data contains the id, or null when none does.
        /// </summary>
        internal Pane FindPane(int itemId)
        {
            foreach (Pane pane in m_control.Panes)
            {
                if (null == pane)
                {
                    continue;
                }
                DataItemPlotDataBase rowData = pane.PlotData as DataItemPlotDataBase;
                if ((null != rowData) && rowData.Contains(itemId))
                {
                    return pane;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the item by ItemID and swaps in the new IDataItem. Updated is set here when
        /// itemUpdated is true and cleared only by the Y zoom updates. DataObjectChanged is true
        /// only for ChromatogramUpdate and false for every other action; in list mode a true value
        /// makes that item's Y axis autoscale instead of keeping its zoom. An id with no match
        /// changes no item, but panes may still update.
        /// </summary>
        internal void UpdateItem(DataAction dataAction, IDataItem dataItem, bool itemUpdated, bool updatePanes)
        {
            if (null != dataItem)
            {
                int itemId = dataItem.ItemID;
                foreach (DAPlotDataItem item in m_dataItems)
                {
                    if (item.ItemID == itemId)
                    {
                        item.IDataItem = dataItem;
                        if (itemUpdated)
                        {
                            item.Updated = true;
                        }
                        item.DataObjectChanged = ((DataAction.ChromatogramUpdate == dataAction) ? true : false);
                        break;
                    }
                }
            }
            if (updatePanes)
            {
                UpdatePanes();
                // In list mode, a highlighted item's pane is scrolled into view after the rebuild,
                // since rows may have moved.
                if ((null != dataItem) && dataItem.DisplayPreferences.Highlighted
                    && (PaneMode.List == m_control.PaneMode))
                {
                    int itemId = dataItem.ItemID;
                    // make sure pane is visible
                    foreach (Pane pane in m_control.Panes)
                    {
                        if (null == pane)
                        {
                            continue;
                        }
                        ListPlotData rowData = pane.PlotData as ListPlotData;
                        if ((null != rowData) && (rowData.ItemID == itemId))
                        {
                            pane.EnsureVisible();
                            break;
                        }
                    }
                }
                m_control.Invalidate();
            }
        }

        /// <summary>
        /// DisplayUpdate sets DataObjectChanged to false and leaves Updated as it is, so a
        /// highlight change keeps the item's Y zoom.
        /// </summary>
        internal void ChangeHighlight(IDataItem dataItem, bool updatePanes)
        {
            UpdateItem(DataAction.DisplayUpdate, dataItem, false, updatePanes);
        }

        /// <summary>
        /// Removes the first item with a matching id. The break is required because removing from
        /// m_dataItems inside its own foreach would throw on the next step. dataItem must not be
        /// null while the list holds items. The visible list is refreshed only by UpdatePanes.
        /// </summary>
        internal void DeleteItem(IDataItem dataItem, bool updatePanes)
        {
            foreach (DAPlotDataItem item in m_dataItems)
            {
                if (item.ItemID == dataItem.ItemID)
                {
                    m_dataItems.Remove(item);
                    break;
                }
            }
            if (updatePanes)
            {
                UpdatePanes();
            }
        }

        /// <summary>
        /// Resetting m_initialized makes the next update re-read zoom ranges from preferences; the
        /// grid drops to zero panes.
        /// </summary>
        internal void Clear()
        {
            m_initialized = false;
            m_dataItems.Clear();
            m_visibleDataItems.Clear();
            m_control.Panes.SetDimension(0, 0);
        }

        /// <summary>
        /// For each overlay pane, recomputes which series is on top and retitles the pane from it.
        /// </summary>
        internal void UpdateTopPlots()
        {
            foreach (Pane pane in m_control.Panes)
            {
                if (null == pane)
                {
                    continue;
                }
                OverlayPlotData plotData = pane.PlotData as OverlayPlotData;
                if (null == plotData)
                {
                    continue;
                }
                plotData.ClearLastVisibleSeries();
                plotData.UpdateLastVisibleSeries();
                m_control.SetPaneTitle(plotData.TopData, pane);
                pane.Invalidate();
            }
        }

        /// <summary>
        /// Updates the panes for all data items.
        /// </summary>
        internal void UpdatePanes()
        {
            // BeginInit and EndInit bracket the rebuild, and the finally makes EndInit run even if
            // the rebuild throws.
            m_control.BeginInit();
            try
            {
                PrivateUpdatePanes();
            }
            finally
            {
                m_control.EndInit();
            }
            m_control.Invalidate();
        }

        /// <summary>
        /// Maps visible item ids to their row indices and finds the lowest and highest rows among
        /// the given ids. The highest row is made visible first and the lowest last, so the topmost
        /// one wins when both do not fit: ids at rows 3 and 12 give EnsureRowVisible(12) and then
        /// (3). Ids that are not visible are ignored, and nothing scrolls if none match. Visible
        /// ItemIDs must be unique, as Dictionary.Add throws on a repeat.
        /// </summary>
        internal void ScrollToHighlightedPane(IEnumerable<int> ids)
        {
            Dictionary<int, int> indices = new Dictionary<int, int>();
            int i;
            for (i = 0; i < m_visibleDataItems.Count; i++)
            {
                indices.Add(m_visibleDataItems[i].ItemID, i);
            }
            int minIndex = -1;
            int maxIndex = -1;
            foreach (int id in ids)
            {
                if (indices.ContainsKey(id))
                {
                    int index = indices[id];
                    if ((0 > minIndex) || (minIndex > index))
                    {
                        minIndex = index;
                    }
                    if ((0 > maxIndex) || (maxIndex < index))
                    {
                        maxIndex = index;
                    }
                }
            }
            if (0 <= maxIndex)
            {
                m_control.EnsureRowVisible(maxIndex);
            }
            if (0 <= minIndex)
            {
                m_control.EnsureRowVisible(minIndex);
            }
        }

        /// <summary>
        /// The order matters. The visible list is rebuilt before panes are laid out, and X zoom is
        /// set before EnsureInitializePanes creates new panes. Y zoom runs last so it acts on panes
        /// that now exist and clears the Updated and DataObjectChanged flags.
        /// </summary>
        private void PrivateUpdatePanes()
        {
            // Sort and set visible indices
            m_dataItems.Sort(CompareItems);
            m_visibleDataItems.Clear();
            for (int i = 0; i < m_dataItems.Count; i++)
            {
                IPlotPreferences ipp = m_dataItems[i].IPlotPreferences;
                if (ipp.Exhibit)
                {
                    m_visibleDataItems.Add(m_dataItems[i]);
                }
            }
            // Update panes
            if (PaneMode.Overlay == m_control.PaneMode)
            {
                UpdateOverlayPanes();
            }
            else
            {
                UpdateListPanes();
            }
            m_control.CheckMaxNumRowsPerPage();
            m_control.SetAxisTitles();
            UpdateItemXZoomRange();
            EnsureInitializePanes();
            UpdateItemYZoomRange();
            // Cleared so that a later update without a new add does not move the top series.
            m_lastAddedItemId = null;
            if (0 < m_dataItems.Count)
            {
                // Mark as initialized, affecting the interpretation of IPlotPreferences zoom ranges
                m_initialized = true;
            }
        }


        /// <summary>
        /// Overlay mode uses a single 1x1 grid with no anchored rows or columns. A pane with no
        /// OverlayPlotData yet gets an empty title; EnsureInitializeOverlayPanes attaches the data
        /// later when any item is visible.
        /// </summary>
        private void UpdateOverlayPanes()
        {
            m_control.AnchorRows = 0;
            m_control.AnchorColumns = 0;
            m_control.Panes.SetDimension(1, 1, true, true);
            Pane pane = m_control.Panes[0,0];
            OverlayPlotData plotData = pane.PlotData as OverlayPlotData;
            m_control.InitPane(pane);
            if (null == plotData)
            {
                pane.Title.Text = string.Empty;
                return;
            }
            plotData.UpdateLastVisibleSeries();
            pane.Selected = plotData.HasHighlightedItem();
            m_control.SetPaneTitle(plotData.TopData, pane);
            // Brings the most recently added item's series to the top.
            if (m_lastAddedItemId.HasValue)
            {
                plotData.SetTopSeries((int)m_lastAddedItemId);
            }
        }

        /// <summary>
        /// Resizes the grid to one column and one row per visible item when its shape differs. A
        /// pane whose ListPlotData still refers to the item now at row i is kept and given its new
        /// index. Any other pane is disposed and its slot set to null, so EnsureInitializeListPanes
        /// rebuilds it for the item now in that row.
        /// </summary>
        private void UpdateListPanes()
        {
            if ((1 != m_control.Panes.ColumnCount)
                || (m_visibleDataItems.Count != m_control.Panes.RowCount))
            {
                m_control.Panes.SetDimension(m_visibleDataItems.Count, 1, true, false);
            }
            for (int i = 0; i < m_visibleDataItems.Count; i++)
            {
                Pane pane = m_control.Panes[i,0];
                if (null == pane)
                {
                    continue;
                }
                DAPlotDataItem dataItem = m_visibleDataItems[i];
                ListPlotData rowData = pane.PlotData as ListPlotData;
                if ((null != rowData) && (rowData.ItemID == dataItem.ItemID))
                {
                    pane.Selected = dataItem.IPlotPreferences.Highlighted;
                    rowData.SetIndex(i);
                    continue;
                }
                pane.Dispose();
                m_control.Panes[i,0] = null;
            }
        }

        /// <summary>
        /// Computes the X span over visible items. An X-zoomed item contributes its zoom range; the
        /// others contribute the control's autoscale range for their data limits. The linked X axis
        /// is set only before initialization or when nothing is zoomed. With no visible items, minX
        /// stays MaxValue and maxX stays MinValue, so the minX &lt; maxX test leaves the axis
        /// alone.
        /// </summary>
        private void UpdateItemXZoomRange()
        {
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            // zoomed starts from the control's own X zoom state, so a control-level zoom also
            // blocks the axis reset.
            bool zoomed = m_control.IsXZoomed;
            for (int i = 0; i < m_visibleDataItems.Count; i++)
            {
                DAPlotDataItem dataItem = m_visibleDataItems[i];
                // Before the first initialization, non-empty saved preference ranges are applied
                // to the item and marked as zoomed.
                if (!m_initialized)
                {
                    IPlotPreferences ipp = dataItem.IPlotPreferences;

                    IRange iRange = ipp.XZoomRange;
                    if ((null != iRange) && !iRange.IsEmpty())
                    {
                        dataItem.SetXZoomRange(iRange.Start, iRange.End, true);
                        dataItem.XZoomed = true;
                    }

                    iRange = ipp.YZoomRange;
                    if ((null != iRange) && !iRange.IsEmpty())
                    {
                        dataItem.SetYZoomRange(iRange.Start, iRange.End, true);
                        dataItem.YZoomed = true;
                    }
                }
                if (dataItem.XZoomed)
                {
                    zoomed = true;
                    if (minX > dataItem.ZoomRangeMinX)
                    {
                        minX = dataItem.ZoomRangeMinX;
                    }
                    if (maxX < dataItem.ZoomRangeMaxX)
                    {
                        maxX = dataItem.ZoomRangeMaxX;
                    }
                }
                else
                {
                    IFXLimits ifxLimits = dataItem.IFXLimits;
                    PlotRange range = m_control.GetAutoScaleRangeX(ifxLimits.XMin, ifxLimits.XMax);
                    if (minX > range.Min)
                    {
                        minX = range.Min;
                    }
                    if (maxX < range.Max)
                    {
                        maxX = range.Max;
                    }
                }
            }
            if (!m_initialized || !zoomed)
            {
                // This keeps user-driven x zoom and updates zoom when data changes.
                if (minX < maxX)
                {
                    ((Axis)m_control.LinkedAxesX[0]).MinValue = minX;
                    ((Axis)m_control.LinkedAxesX[0]).MaxValue = maxX;
                }
            }
        }

        internal void EnsureInitializePanes()
        {
            if (PaneMode.Overlay == m_control.PaneMode)
            {
                EnsureInitializeOverlayPanes();
            }
            else
            {
                EnsureInitializeListPanes();
            }
        }

        /// <summary>
        /// Creates OverlayPlotData for a pane that lacks it, but only when some item is visible;
        /// one object serves as plot, peak and marker data. Only a newly created pane autoscales
        /// its Y axis.
        /// </summary>
        private void EnsureInitializeOverlayPanes()
        {
            foreach (Pane pane in m_control.Panes)
            {
                if (null == pane)
                {
                    continue;
                }
                bool autoscale = false;
                OverlayPlotData plotData = pane.PlotData as OverlayPlotData;
                if ((null == plotData) && (0 < m_visibleDataItems.Count))
                {
                    plotData = new OverlayPlotData(this);
                    pane.PlotData = plotData;
                    pane.PeakData = plotData;
                    pane.MarkerData = plotData;
                    autoscale = true;
                }
                if (null != plotData)
                {
                    plotData.UpdateLastVisibleSeries();
                    pane.Selected = plotData.HasHighlightedItem();
                    m_control.SetPaneTitle(plotData.TopData, pane);
                }
                if (autoscale)
                {
                    pane.AxisY.AutoScale();
                }
            }
        }

        /// <summary>
        /// Creates panes for the rows on the current page. The first AnchorRows rows map to rows 0
        /// upward, and the rest are offset by FirstVisibleRow: AnchorRows 2, FirstVisibleRow 5 and
        /// i 3 give row 8. The loop stops at the first row past the grid. A null slot gets a new
        /// pane whose ListPlotData is bound to the item's id and row, and every page row has its
        /// title refreshed.
        /// </summary>
        private void EnsureInitializeListPanes()
        {
            for (int i = 0; i < m_control.NumRowsPerPage; i++)
            {
                int relativeIndex;
                if (i < m_control.AnchorRows)
                {
                    relativeIndex = i;
                }
                else
                {
                    relativeIndex = m_control.FirstVisibleRow + i;
                }
                if (relativeIndex >= m_control.Panes.RowCount)
                {
                    return;
                }
                DAPlotDataItem dataItem = m_visibleDataItems[relativeIndex];
                Pane pane = m_control.Panes[relativeIndex, 0];
                if (null == pane)
                {
                    pane = m_control.Panes.CreateNew();
                    m_control.Panes[relativeIndex, 0] = pane;
                    ListPlotData plotData = new ListPlotData(this, dataItem.ItemID, relativeIndex);
                    plotData.SetIndex(relativeIndex);
                    pane.PlotData = plotData;
                    pane.PeakData = plotData;
                    pane.MarkerData = plotData;
                    pane.Selected = dataItem.IPlotPreferences.Highlighted;
                    m_control.InitPane(pane);
                    // With linked Y axes, the range is set in UpdateYZoomRangeList instead.
                    if (!m_control.LinkAllAxesY)
                    {
                        pane.AxisY.AutoScale();
                    }
                }
                m_control.SetPaneTitle(dataItem, pane);
            }
        }

        private void UpdateItemYZoomRange()
        {
            if (PaneMode.Overlay == m_control.PaneMode)
            {
                UpdateYZoomRangeOverlay();
            }
            else
            {
                UpdateYZoomRangeList();
            }
        }

        /// <summary>
        /// For each pane, the Y range is the union of the visible items' Y zoom ranges: items
        /// zoomed 0..50 and 20..80 give 0..80. With no zoomed item, min stays above max and the
        /// axis autoscales. The Updated and DataObjectChanged flags are cleared here as well.
        /// </summary>
        private void UpdateYZoomRangeOverlay()
        {
            foreach (Pane pane in m_control.Panes)
            {
                if (null == pane)
                {
                    continue;
                }
                double minYOverall = double.MaxValue;
                double maxYOverall = double.MinValue;
                for (int i = 0; i < m_visibleDataItems.Count; i++)
                {
                    DAPlotDataItem dataItem = m_visibleDataItems[i];
                    if (dataItem.YZoomed)
                    {
                        if (minYOverall > dataItem.ZoomRangeMinY)
                        {
                            minYOverall = dataItem.ZoomRangeMinY;
                        }
                        if (maxYOverall < dataItem.ZoomRangeMaxY)
                        {
                            maxYOverall = dataItem.ZoomRangeMaxY;
                        }
                    }
                    dataItem.Updated = false;
                    dataItem.DataObjectChanged = false;
                }
                if (minYOverall < maxYOverall)
                {
                    // keep zoom
                    // This keeps user-driven y zoom when the plot is updated.
                    pane.AxisY.MinValue = minYOverall;
                    pane.AxisY.MaxValue = maxYOverall;
                }
                else
                {
                    pane.AxisY.AutoScale();
                }
            }
        }

        /// <summary>
        /// Walks the grid rows, relying on RowCount equalling the visible count after
        /// UpdateListPanes. With linked Y axes, it takes the union of mapped Y zoom ranges from
        /// items that are zoomed and unchanged. Otherwise each pane decides alone. Changed data
        /// autoscales, and a Y zoom or an update restores the mapped zoom range. A pane with none
        /// of these and no X zoom autoscales, while one with only an X zoom keeps its axis. The
        /// flags are reset for each row.
        /// </summary>
        private void UpdateYZoomRangeList()
        {
            double? minY = null;
            double? maxY = null;
            for (int i = 0; i < m_control.Panes.RowCount; i++)
            {
                DAPlotDataItem dataItem = m_visibleDataItems[i];
                Pane pane = m_control.Panes[i, 0];
                if (null == pane)
                {
                    continue;
                }
                if (m_control.LinkAllAxesY)
                {
                    if (!dataItem.DataObjectChanged && dataItem.YZoomed)
                    {
                        double tmpMinY = dataItem.ZoomRangeMinY;
                        double tmpMaxY = dataItem.ZoomRangeMaxY;
                        if (tmpMinY < tmpMaxY)
                        {
                            // Adjust to showAdjusted range if needed
                            INormalizationInfo ni = dataItem.INormalizationInfo;
                            // Stored ranges are mapped as (y - YOffset) * ScaleFactor, using 1 and
                            // 0 without normalization info: 100..500 with offset 100 and scale 2
                            // becomes 0..800. A zero or negative scale fails the second min < max
                            // check, so that range is skipped.
                            double scaleFactor = (null != ni) ? ni.ScaleFactor : 1;
                            double yOffset = (null != ni) ? ni.YOffset : 0;
                            tmpMinY = (tmpMinY - yOffset) * scaleFactor;
                            tmpMaxY = (tmpMaxY - yOffset) * scaleFactor;
                            if (tmpMinY < tmpMaxY)
                            {
                                if (null == minY)
                                {
                                    minY = tmpMinY;
                                }
                                else if (minY > tmpMinY)
                                {
                                    minY = tmpMinY;
                                }
                                if (null == maxY)
                                {
                                    maxY = tmpMaxY;
                                }
                                else if (maxY < tmpMaxY)
                                {
                                    maxY = tmpMaxY;
                                }
                            }
                        }
                    }
                }
                else if (dataItem.DataObjectChanged)
                {
                    pane.AxisY.AutoScale();
                }
                else if (dataItem.YZoomed || dataItem.Updated)
                {
                    double tmpMinY = dataItem.ZoomRangeMinY;
                    double tmpMaxY = dataItem.ZoomRangeMaxY;
                    if (tmpMinY < tmpMaxY)
                    {
                        // This keeps user-driven y zoom when the plot is updated.
                        // Adjust to showAdjusted range if needed
                        INormalizationInfo ni = dataItem.INormalizationInfo;
                        double scaleFactor = (null != ni) ? ni.ScaleFactor : 1;
                        double yOffset = (null != ni) ? ni.YOffset : 0;
                        tmpMinY = (tmpMinY - yOffset) * scaleFactor;
                        tmpMaxY = (tmpMaxY - yOffset) * scaleFactor;
                        if (tmpMinY < tmpMaxY)
                        {
                            pane.AxisY.MinValue = tmpMinY;
                            pane.AxisY.MaxValue = tmpMaxY;
                        }
                    }
                    else
                    {
                        pane.AxisY.AutoScale();
                    }
                }
                else if (!dataItem.XZoomed)
                {
                    pane.AxisY.AutoScale();
                }
                dataItem.DataObjectChanged = false;
                dataItem.Updated = false;
            }
            if (m_control.LinkAllAxesY)
            {
                // All Y axes are autoscaled before initialization or when no item gave a range; a
                // valid union then overrides that on the first linked axis.
                if (!m_initialized || (null == maxY) || (null == minY))
                {
                    m_control.Autoscale(PlotAutoscaleMode.Y);
                }
                if ((null != minY) && (null != maxY) && (minY < maxY)
                    && (0 < m_control.LinkedAxesY.Count)
                    && (null != m_control.LinkedAxesY[0]))
                {
                    // keep zoom
                    // This keeps user-driven y zoom when the plot is updated.
                    ((Axis)m_control.LinkedAxesY[0]).MinValue = (double)minY;
                    ((Axis)m_control.LinkedAxesY[0]).MaxValue = (double)maxY;
                }
                m_control.LinkAllAxesY = false;
                m_control.LinkAllAxesY = true;
            }
        }

        /// <summary>
        /// GetRangeX and GetRangeY take the union of data limits over exhibited items that have
        /// limits. They return true only when at least one item contributed and min &lt; max.
        /// </summary>
        private bool GetRangeX(out double minX, out double maxX)
        {
            bool display = false;
            minX = double.MaxValue;
            maxX = double.MinValue;
            for (int i = 0; i < m_dataItems.Count; i++)
            {
                IPlotPreferences ipp = m_dataItems[i].IPlotPreferences;
                if ((null != ipp) && ipp.Exhibit)
                {
                    IFXLimits ifxl = m_dataItems[i].IFXLimits;
                    if (null != ifxl)
                    {
                        display = true;
                        if (minX > ifxl.XMin)
                        {
                            minX = ifxl.XMin;
                        }
                        if (maxX < ifxl.XMax)
                        {
                            maxX = ifxl.XMax;
                        }
                    }
                }
            }
            return (((minX < maxX) && display) ? true : false);
        }

        private bool GetRangeY(out double minY, out double maxY)
        {
            bool display = false;
            minY = double.MaxValue;
            maxY = double.MinValue;
            for (int i = 0; i < m_dataItems.Count; i++)
            {
                IPlotPreferences ipp = m_dataItems[i].IPlotPreferences;
                if ((null != ipp) && ipp.Exhibit)
                {
                    IFXLimits ifxl = m_dataItems[i].IFXLimits;
                    if (null != ifxl)
                    {
                        display = true;
                        if (minY > ifxl.YMin)
                        {
                            minY = ifxl.YMin;
                        }
                        if (maxY < ifxl.YMax)
                        {
                            maxY = ifxl.YMax;
                        }
                    }
                }
            }
            return (((minY < maxY) && display) ? true : false);
        }
    }
}
