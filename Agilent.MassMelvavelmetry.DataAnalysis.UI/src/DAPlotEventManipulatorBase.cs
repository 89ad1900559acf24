/*
 * Mouse handling shared by the data-analysis plot manipulators, plus static helpers for
 * highlighting and zoom state. A mouse-up without a drag and not part of a double-click becomes a
 * highlight change through SelectPanes. Depending on the button and modifier keys, SelectPanes
 * fires a single-item highlight, toggles the pane, or selects a range of rows. The control's
 * LastClickedPane and ShiftSelectAnchorPane carry state from one click to the next for Shift range
 * selection. SetZoomed pushes an axis's current range into the plot data of every pane that axis
 * controls.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Agilent.MassMelvavelmetry.EventManipulating.Model;
    using Agilent.MassMelvavelmetry.GUI.Plot;

    /// <summary/>
    public class DAPlotEventManipulatorBase : PlotEventManipulatorBase
    {
        /// <summary>
        /// Set by a double-click and cleared on the next mouse-down or mouse-up, so the mouse-up
        /// that ends a double-click does not also change the highlight.
        /// </summary>
        private bool m_doubleClick;

        /// <summary/>
        protected DAPlotEventManipulatorBase(IEventContext context)
            : base(context)
        {
        }

        /// <override/>
        public override void OnDoubleClick(object sender, EventArgs e)
        {
            // In Windows Forms, DoubleClick is raised after the second MouseDown and before its
            // MouseUp, so the flag is set exactly for that MouseUp.
            base.OnDoubleClick(sender, e);
            m_doubleClick = true;
        }

        /// <override/>
        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(sender, e);
            m_doubleClick = false;
        }

        /// <override/>
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Dragging is read before the base handler runs, because the base mouse-up may end the
            // drag and reset the property.
            bool isDragging = this.Dragging;
            UIUpdateDisplayPlotControlBase control = sender as UIUpdateDisplayPlotControlBase;
            if (control != null)
            {
                if (!isDragging)
                {
                    if (!m_doubleClick)
                    {
                        SelectPanes(control, e, false);
                    }
                }
            }

            // The flag is cleared before the base call so the next click starts fresh, even if the
            // base handler throws.
            m_doubleClick = false;
            base.OnMouseUp(sender, e);
        }

        /// <override/>
        protected override void OnDragPlotArea(PlotControl control, Point startPoint, HitTestInfo hitTestInfo, MouseEventArgs e)
        {
            // Plot-area drags reach the base behaviour, such as box zoom, only with the right
            // button and neither Ctrl nor Shift held. All other drags are ignored here.
            if (System.Windows.Forms.MouseButtons.Right != e.Button)
            {
                return;
            }

            if ((System.Windows.Forms.Keys.Control & Control.ModifierKeys) != 0)
            {
                return;
            }

            if ((System.Windows.Forms.Keys.Shift & Control.ModifierKeys) != 0)
            {
                return;
            }

            base.OnDragPlotArea(control, startPoint, hitTestInfo, e);
        }

        /// <override/>
        protected override Agilent.MassMelvavelmetry.GUI.Plot.BoxZoomEventManipulator
        CreateBoxZoomEventManipulator()
        {
            // The factory overrides below make the base create data-analysis versions of the zoom,
            // shift and stretch manipulators, all sharing this event context.
            return new DAPlotBoxZoomEventManipulator(this.EventContext);
        }

        /// <override/>
        protected override Agilent.MassMelvavelmetry.EventManipulating.EventManipulator
        CreateShiftEventManipulator(Axis axis, Point startPoint)
        {
            return new DAPlotShiftEventManipulator(this.EventContext, axis, startPoint);
        }

        /// <override/>
        protected override Agilent.MassMelvavelmetry.EventManipulating.EventManipulator
        CreateStretchEventManipulator(Axis axis, Point startPoint)
        {
            return new DAPlotStretchEventManipulator(this.EventContext, axis, startPoint);
        }

        #region Highlight
        /// <summary/>
        internal static void SelectPanes(UIUpdateDisplayPlotControlBase control, MouseEventArgs e, bool dragging)
        {
            // Clicks are handled only over a pane whose plot data is a DataItemPlotDataBase.
            // Clicks in empty space or on other panes change nothing, not even LastClickedPane.
            if (null != control)
            {
                Pane pane = control.PaneFromPoint(new Point(e.X, e.Y));
                if (null != pane)
                {
                    DataItemPlotDataBase plotData = pane.PlotData as DataItemPlotDataBase;
                    if (plotData != null)
                    {
                        // Records whether this click was a Shift range selection, so the range
                        // anchor is kept for the next Shift click and cleared otherwise.
                        bool shiftKeyPressed = false;
                        if (System.Windows.Forms.MouseButtons.Left == e.Button)
                        {
                            Keys keys = Control.ModifierKeys;
                            if (0 != (keys & Keys.Control))
                            {
                                if (dragging)
                                {
                                    // A Ctrl drag only adds a highlight, and only on a non-overlay
                                    // pane with nothing highlighted yet. It never removes one.
                                    if (!(plotData is OverlayPlotData) && !plotData.HasHighlightedItem())
                                    {
                                        DAPlotDataItem item = plotData.GetHighlightItem();
                                        if (item != null)
                                        {
                                            ItemStateChange change;
                                            change.itemId = item.ItemID;
                                            change.newState = true;
                                            control.FireChangeHighlightManyEvent(new UIUpdateHighlightManyEventArgs(new ItemStateChange[] { change }));
                                        }
                                    }
                                }
                                else
                                {
                                    // case 2. toggle the selected panes (hold down the control key)
                                    if (!(plotData is OverlayPlotData))
                                    {
                                        ToggleSelect(control, pane);
                                    }
                                }
                            }
                            else if (0 != (keys & Keys.Shift))
                            {
                                // case 3 - select a range of chromatograms when holding down shift key.
                                if (!(plotData is OverlayPlotData))
                                {
                                    SelectPaneRange(control, pane);
                                    shiftKeyPressed = true;
                                }
                            }
                            else
                            {
                                // case 1 - none or only one chromatogram is selected
                                DAPlotDataItem selectedItem = null;
                                // Looks for an item in the pane that is already highlighted. The
                                // first one found is taken as the selection.
                                int n = plotData.GetSeriesCount();
                                for (int i = 0; i < n; ++i)
                                {
                                    DAPlotDataItem item = plotData.GetDataItem(i);
                                    if (item != null
                                        && item.IPlotPreferences.Highlighted)
                                    {
                                        selectedItem = item;
                                        break;
                                    }
                                }

                                // An overlay pane as a whole is selected only when none of its
                                // items is highlighted. If one is highlighted, the click selects
                                // nothing, which keeps the item-level selection.
                                if (plotData is OverlayPlotData)
                                {
                                    if (null == selectedItem)
                                    {
                                        // If this is an OverlayPlotData, only
                                        // allow to select the item when none of its sub
                                        // data items is selected.
                                        // In other word, only select this OverlayPlotData when
                                        // there is no sub data item selected.
                                        selectedItem = plotData.GetHighlightItem();
                                    }
                                    else
                                    {
                                        selectedItem = null;
                                    }
                                }
                                else
                                {
                                    if (null == selectedItem)
                                    {
                                        selectedItem = plotData.GetHighlightItem();
                                    }
                                }

                                // A plain left click fires a single-item highlight event, unlike
                                // the Ctrl and Shift paths, which fire the many-item event.
                                if (selectedItem != null)
                                {
                                    control.FireChangeHighlightEvent(new UIUpdateHighlightEventArgs(selectedItem.ItemID));
                                }
                            }
                        }
                        else if (System.Windows.Forms.MouseButtons.Right == e.Button)
                        {
                            if (dragging)
                            {
                                // A right-button drag returns before LastClickedPane is updated,
                                // so the anchor used for the next Shift click is left alone.
                                return;
                            }

                            Keys keys = Control.ModifierKeys;
                            if (0 == (keys & Keys.Control) && 0 == (keys & Keys.Shift))
                            {
                                // Do nothing when the selected pane is highlighted.
                                if (plotData.HasHighlightedItem())
                                {
                                    return;
                                }

                                DAPlotDataItem item = plotData.GetHighlightItem();
                                if (item != null)
                                {
                                    control.FireChangeHighlightEvent(new UIUpdateHighlightEventArgs(item.ItemID));
                                }
                            }
                        }

                        // Remembered as the fallback anchor for the next Shift click.
                        control.LastClickedPane = pane;
                        if (!shiftKeyPressed)
                        {
                            control.ShiftSelectAnchorPane = null;
                        }
                    }
                }
            }
        }

        private static void SelectPaneRange(UIUpdateDisplayPlotControlBase control, Pane pane)
        {
            // Range selection works only in list mode, where each visible item has its own row.
            if (PaneMode.List != control.PaneMode)
            {
                return;
            }

            // The stored anchor is preferred. It is used only if its row and column still lie
            // inside the current pane grid, which guards against anchors left over after the grid
            // shrinks.
            Pane anchor = null;
            Pane temp = control.ShiftSelectAnchorPane;
            if (null != temp
                && 0 <= temp.Row && temp.Row < control.Panes.RowCount
                && 0 <= temp.Column && temp.Column < control.Panes.ColumnCount)
            {
                anchor = temp;
            }

            // With no valid stored anchor, the last clicked pane becomes the anchor and is stored,
            // so later Shift clicks extend from the same starting row.
            if (null == anchor)
            {
                temp = control.LastClickedPane;
                if (null != temp
                    && 0 <= temp.Row && temp.Row < control.Panes.RowCount
                    && 0 <= temp.Column && temp.Column < control.Panes.ColumnCount)
                {
                    anchor = temp;
                    control.ShiftSelectAnchorPane = anchor;
                }
            }

            if (null != anchor)
            {
                // The visible item index is compared directly against the row range, so row n
                // stands for visible item n. For example, an anchor at row 2 and a click at row 5
                // highlight items 2 to 5 and clear all others.
                int rmin = Math.Min(anchor.Row, pane.Row);
                int rmax = Math.Max(anchor.Row, pane.Row);
                List<ItemStateChange> changes = new List<ItemStateChange>();
                for (int index = 0; index < control.DataItems.VisibleItemCount; ++index)
                {
                    DAPlotDataItem item2 = control.DataItems.GetVisibleItem(index);
                    bool shouldBeHighlighted = (rmin <= index) && (index <= rmax);
                    // Only items whose state differs are sent, so clicking the same range again
                    // fires no event.
                    if (shouldBeHighlighted != item2.IPlotPreferences.Highlighted)
                    {
                        ItemStateChange change;
                        change.itemId = item2.ItemID;
                        change.newState = shouldBeHighlighted;
                        changes.Add(change);
                    }
                }

                if (0 < changes.Count)
                {
                    control.FireChangeHighlightManyEvent(new UIUpdateHighlightManyEventArgs(changes.ToArray()));
                }
            }
            else
            {
                // With no usable anchor, only the clicked pane's own item is highlighted.
                ListPlotData listPlotData = pane.PlotData as ListPlotData;
                if (listPlotData != null)
                {
                    control.FireChangeHighlightEvent(new UIUpdateHighlightEventArgs(listPlotData.ItemID));
                }
            }
        }
        #endregion Highlight

        #region ZoomEvent Highlight
        /// <summary>
        /// Null control or axis returns quickly. The axis's current MinValue and MaxValue, together
        /// with the zoomed flag, are copied into the plot data of each pane the axis governs.
        /// </summary>
        internal static void SetZoomed(UIUpdateDisplayPlotControlBase control, Axis axis, bool zoomed)
        {
            if (null == control)
            {
                return;
            }

            if (null == axis)
            {
                return;
            }

            if (axis.IsHorizontal)
            {
                // A linked X axis is located by reference in LinkedAxesX. Its position is taken as
                // a column number, and every pane in that column is updated.
                if (axis is LinkedAxis)
                {
                    int idx = -1;
                    for (int i = 0; i < control.LinkedAxesX.Count; ++i)
                    {
                        if (object.ReferenceEquals(axis, control.LinkedAxesX[i]))
                        {
                            idx = i;
                            break;
                        }
                    }

                    // If the axis is not found, idx stays -1 and this check skips the update.
                    if (0 <= idx && idx < control.Panes.ColumnCount)
                    {
                        for (int row = 0; row < control.Panes.RowCount; ++row)
                        {
                            Pane pane = control.Panes[row, idx];
                            if (null != pane)
                            {
                                DataItemPlotDataBase data = pane.PlotData as DataItemPlotDataBase;
                                if (null != data)
                                {
                                    data.SetXZoomed(zoomed, axis.MinValue, axis.MaxValue, true);
                                }
                            }
                        }
                    }
                }
                else if (axis is PaneAxis)
                {
                    // A pane's own X axis still updates the whole column it sits in, not just its
                    // own pane.
                    Pane pane = ((PaneAxis)axis).Pane;
                    int col = pane.Column;
                    if (0 <= col && col < control.Panes.ColumnCount)
                    {
                        for (int row = 0; row < control.Panes.RowCount; ++row)
                        {
                            pane = control.Panes[row, col];
                            if (null != pane)
                            {
                                DataItemPlotDataBase data = pane.PlotData as DataItemPlotDataBase;
                                if (null != data)
                                {
                                    data.SetXZoomed(zoomed, axis.MinValue, axis.MaxValue, true);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A linked Y axis is treated the same way, with its position in LinkedAxesY taken
                // as a row number.
                if (axis is LinkedAxis)
                {
                    int idx = -1;
                    for (int i = 0; i < control.LinkedAxesY.Count; ++i)
                    {
                        if (object.ReferenceEquals(axis, control.LinkedAxesY[i]))
                        {
                            idx = i;
                            break;
                        }
                    }

                    if (0 <= idx && idx < control.Panes.RowCount)
                    {
                        for (int col = 0; col < control.Panes.ColumnCount; ++col)
                        {
                            Pane pane = control.Panes[idx, col];
                            if (null != pane)
                            {
                                DataItemPlotDataBase data = pane.PlotData as DataItemPlotDataBase;
                                if (null != data)
                                {
                                    data.SetYZoomed(zoomed, axis.MinValue, axis.MaxValue, true);
                                }
                            }
                        }
                    }
                }
                else if (axis is PaneAxis)
                {
                    // A pane's own Y axis updates only that pane, unlike the X case above, which
                    // covers the whole column.
                    Pane pane = ((PaneAxis)axis).Pane;
                    if (null != pane)
                    {
                        DataItemPlotDataBase data = pane.PlotData as DataItemPlotDataBase;
                        if (null != data)
                        {
                            data.SetYZoomed(zoomed, axis.MinValue, axis.MaxValue, true);
                        }
                    }
                }
            }
        }
        #endregion ZoomEvent Highlight

        /// <summary/>
        internal static void ToggleSelect(UIUpdateDisplayPlotControlBase control, Pane pane)
        {
            // Works as a toggle over the pane's highlight. If anything in the pane is highlighted,
            // all highlighted items are cleared. Otherwise the pane's highlight item is
            // highlighted. The changes are sent as one many-item event.
            DataItemPlotDataBase dataPlotData = pane.PlotData as DataItemPlotDataBase;
            if (dataPlotData == null)
            {
                return;
            }

            bool selected = dataPlotData.HasHighlightedItem();
            List<ItemStateChange> changes = new List<ItemStateChange>();
            if (selected)
            {
                int n = dataPlotData.GetSeriesCount();
                for (int i = 0; i < n; ++i)
                {
                    DAPlotDataItem item = dataPlotData.GetDataItem(i);
                    if (item != null
                        && item.IPlotPreferences.Highlighted)
                    {
                        ItemStateChange change;
                        change.itemId = item.ItemID;
                        change.newState = false;
                        changes.Add(change);
                    }
                }
            }
            else
            {
                // When nothing is highlighted and the pane has no highlight item, the list stays
                // empty.
                DAPlotDataItem item = dataPlotData.GetHighlightItem();
                if (item != null)
                {
                    ItemStateChange change;
                    change.itemId = item.ItemID;
                    change.newState = true;
                    changes.Add(change);
                }
            }

            // An empty change list fires no event.
            if (0 < changes.Count)
            {
                control.FireChangeHighlightManyEvent(new UIUpdateHighlightManyEventArgs(changes.ToArray()));
            }
        }
    }
}
