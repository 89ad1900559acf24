// Stand-in for Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar: a scrollable, owner-drawn WinForms control
// showing collapsible groups (a header each) of items (buttons, check buttons, separators) with their appearances,
// raising GroupClick, ItemClick, ItemCheckStateChanging, GroupExpanded/Collapsed and MouseEnter/LeaveElement.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>A bar of collapsible groups of items.</summary>
    public class UltraExplorerBar : UserControl, ISupportInitialize
    {
        private const int HeaderHeight = 24, ItemHeight = 22, SeparatorHeight = 9, GroupSpacing = 4, ImageSize = 16;

        private readonly UltraExplorerBarGroupsCollection m_groups;
        private readonly UltraExplorerBarGroupSettings m_groupSettings = new UltraExplorerBarGroupSettings();
        private readonly UltraExplorerBarItemSettings m_itemSettings = new UltraExplorerBarItemSettings();
        private readonly UltraExplorerBarEventManager m_eventManager = new UltraExplorerBarEventManager();
        private readonly ExplorerBarUIElement m_element;
        private readonly System.Windows.Forms.ToolTip m_itemTip = new System.Windows.Forms.ToolTip();
        private UltraExplorerBarItem m_checkedItem, m_activeItem;
        private UIElement m_hotElement;
        private int m_updateCount;

        public UltraExplorerBar()
        {
            m_groups = new UltraExplorerBarGroupsCollection(this);
            m_element = new ExplorerBarUIElement(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }

        public UltraExplorerBarGroupsCollection Groups { get { return m_groups; } }
        public UltraExplorerBarGroupSettings GroupSettings { get { return m_groupSettings; } }
        public UltraExplorerBarItemSettings ItemSettings { get { return m_itemSettings; } }
        public UltraExplorerBarEventManager EventManager { get { return m_eventManager; } }

        /// <summary>The bar's element; invalidating it repaints the bar.</summary>
        public UIElement UIElement
        {
            get
            {
                m_element.Rect = ClientRectangle;
                return m_element;
            }
        }

        public UltraExplorerBarStyle Style { get; set; }
        public UltraExplorerBarViewStyle ViewStyle { get; set; }
        public bool ShowDefaultContextMenu { get; set; }
        public ImageList ImageListSmall { get; set; }
        public ImageList ImageListLarge { get; set; }
        public Color ImageTransparentColor { get; set; }
        public DefaultableBoolean UseLargeGroupHeaderImages { get; set; }

        /// <summary>The item with the focus frame.</summary>
        public UltraExplorerBarItem ActiveItem
        {
            get { return m_activeItem; }
            set { m_activeItem = value; Invalidate(); }
        }

        /// <summary>The bar's checked (selected) item; setting it raises ItemCheckStateChanging, which may refuse it.</summary>
        public UltraExplorerBarItem CheckedItem
        {
            get { return m_checkedItem; }
            set
            {
                if (m_checkedItem == value) return;
                if (value != null && !RaiseItemCheckStateChanging(value)) return;
                m_checkedItem = value;
                Invalidate();
            }
        }

        public event EventHandler<GroupEventArgs> GroupClick;
        public event EventHandler<GroupEventArgs> GroupExpanded;
        public event EventHandler<GroupEventArgs> GroupCollapsed;
        public event EventHandler<ItemEventArgs> ItemClick;
        public event EventHandler<CancelableItemEventArgs> ItemCheckStateChanging;
        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;

        protected virtual void OnGroupClick(GroupEventArgs e) { if (GroupClick != null) GroupClick(this, e); }
        protected virtual void OnGroupExpanded(GroupEventArgs e) { if (GroupExpanded != null) GroupExpanded(this, e); }
        protected virtual void OnGroupCollapsed(GroupEventArgs e) { if (GroupCollapsed != null) GroupCollapsed(this, e); }
        protected virtual void OnItemClick(ItemEventArgs e) { if (ItemClick != null) ItemClick(this, e); }
        protected virtual void OnItemCheckStateChanging(CancelableItemEventArgs e) { if (ItemCheckStateChanging != null) ItemCheckStateChanging(this, e); }
        protected virtual void OnMouseEnterElement(UIElementEventArgs e) { if (MouseEnterElement != null) MouseEnterElement(this, e); }
        protected virtual void OnMouseLeaveElement(UIElementEventArgs e) { if (MouseLeaveElement != null) MouseLeaveElement(this, e); }

        private bool EventsEnabled { get { return m_eventManager.IsEnabled(UltraExplorerBarEventGroups.AllEvents); } }

        /// <summary>Asks ItemCheckStateChanging; false when a handler cancelled.</summary>
        internal bool RaiseItemCheckStateChanging(UltraExplorerBarItem item)
        {
            if (!EventsEnabled) return true;
            CancelableItemEventArgs e = new CancelableItemEventArgs(item);
            OnItemCheckStateChanging(e);
            return !e.Cancel;
        }

        internal void OnGroupExpandedChanged(UltraExplorerBarGroup group)
        {
            Relayout();
            if (!EventsEnabled) return;
            if (group.Expanded) OnGroupExpanded(new GroupEventArgs(group));
            else OnGroupCollapsed(new GroupEventArgs(group));
        }

        /// <summary>The item under <paramref name="point"/> (client coordinates), or null.</summary>
        public UltraExplorerBarItem ItemFromPoint(Point point)
        {
            ItemUIElement element = HitTest(point) as ItemUIElement;
            return element != null ? element.Item : null;
        }

        /// <summary>The item of <paramref name="key"/> in any group, or null.</summary>
        public UltraExplorerBarItem GetItemByKey(string key)
        {
            foreach (UltraExplorerBarGroup group in m_groups)
            {
                if (group.Items.Exists(key)) return group.Items[key];
            }
            return null;
        }

        public void BeginUpdate() { m_updateCount++; }

        public void EndUpdate()
        {
            if (m_updateCount > 0) m_updateCount--;
            if (m_updateCount == 0) Relayout();
        }

        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        /// <summary>Repaints after groups or items changed (unless between BeginUpdate and EndUpdate).</summary>
        internal void Relayout()
        {
            if (m_updateCount == 0) Invalidate();
        }

        internal void ForgetItem(UltraExplorerBarItem item)
        {
            if (m_checkedItem == item) m_checkedItem = null;
            if (m_activeItem == item) m_activeItem = null;
            item.ClearOwnCheck();
            if (item.Element != null) item.Element.Rect = Rectangle.Empty;
            item.Element = null;
        }

        internal ItemStyle ResolveStyle(UltraExplorerBarItem item)
        {
            return item.Settings.Style != ItemStyle.Default ? item.Settings.Style : m_itemSettings.Style;
        }

        private bool IsEnabled(UltraExplorerBarItem item)
        {
            DefaultableBoolean enabled = item.Settings.Enabled != DefaultableBoolean.Default ? item.Settings.Enabled : m_itemSettings.Enabled;
            return enabled != DefaultableBoolean.False;
        }

        private bool IsToolboxStyle
        {
            get { return Style == UltraExplorerBarStyle.Toolbox || Style == UltraExplorerBarStyle.VisualStudio2005Toolbox; }
        }

        /// <summary>Lays the groups and items out top to bottom (client coordinates), giving each its element.</summary>
        internal void LayoutElements()
        {
            // Elements of removed groups and items stay behind as empty children; start afresh when they pile up.
            int live = 0;
            foreach (UltraExplorerBarGroup group in m_groups) live += 1 + group.Items.Count;
            if (m_element.ChildElements.Count > 2 * live + 50)
            {
                m_element.ClearChildElements();
                foreach (UltraExplorerBarGroup group in m_groups)
                {
                    group.Element = null;
                    foreach (UltraExplorerBarItem item in group.Items) item.Element = null;
                }
                m_hotElement = null;
            }
            m_element.Rect = ClientRectangle;
            int width = ClientSize.Width;
            int y = AutoScrollPosition.Y;
            foreach (UltraExplorerBarGroup group in m_groups)
            {
                if (group.Element == null) group.Element = new GroupUIElement(m_element, group);
                group.Element.Rect = new Rectangle(0, y, width, HeaderHeight);
                y += HeaderHeight;
                foreach (UltraExplorerBarItem item in group.Items)
                {
                    Rectangle rect = Rectangle.Empty;
                    if (group.Expanded && item.Visible)
                    {
                        int height = ResolveStyle(item) == ItemStyle.Separator ? SeparatorHeight : ItemHeight;
                        rect = new Rectangle(0, y, width, height);
                        y += height;
                    }
                    if (item.Element == null) item.Element = new ItemUIElement(m_element, item);
                    item.Element.Rect = rect;
                }
                y += GroupSpacing;
            }
            Size minSize = new Size(0, y - AutoScrollPosition.Y);
            if (AutoScrollMinSize != minSize) AutoScrollMinSize = minSize;
        }

        private UIElement HitTest(Point point)
        {
            LayoutElements();
            UIElement element = m_element.ElementFromPoint(point);
            return element == m_element ? null : element;
        }

        internal Rectangle GetGroupBounds(UltraExplorerBarGroup group)
        {
            LayoutElements();
            Rectangle bounds = group.Element.Rect;
            foreach (UltraExplorerBarItem item in group.Items)
            {
                if (!item.Element.Rect.IsEmpty) bounds = Rectangle.Union(bounds, item.Element.Rect);
            }
            return bounds;
        }

        internal Rectangle GetItemBounds(UltraExplorerBarItem item)
        {
            LayoutElements();
            return item.Element.Rect;
        }

        /// <summary>Scrolls so that <paramref name="rect"/> (client coordinates) is shown, its top first.</summary>
        internal void ScrollIntoView(Rectangle rect)
        {
            if (rect.IsEmpty) return;
            int offset = -AutoScrollPosition.Y;
            if (rect.Bottom > ClientSize.Height) offset += rect.Bottom - ClientSize.Height;
            if (rect.Top - (offset + AutoScrollPosition.Y) < 0 || rect.Height > ClientSize.Height) offset = -AutoScrollPosition.Y + rect.Top;
            AutoScrollPosition = new Point(0, Math.Max(0, offset));
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                UIElement element = HitTest(e.Location);
                GroupUIElement groupElement = element as GroupUIElement;
                ItemUIElement itemElement = element as ItemUIElement;
                if (groupElement != null)
                {
                    UltraExplorerBarGroup group = groupElement.Group;
                    group.Expanded = !group.Expanded;
                    if (EventsEnabled) OnGroupClick(new GroupEventArgs(group));
                }
                else if (itemElement != null && IsEnabled(itemElement.Item))
                {
                    ClickItem(itemElement.Item);
                }
            }
            base.OnMouseClick(e);
        }

        private void ClickItem(UltraExplorerBarItem item)
        {
            ItemStyle style = ResolveStyle(item);
            if (style == ItemStyle.Separator) return;
            if (style == ItemStyle.CheckButton || style == ItemStyle.StateButton)
            {
                item.Checked = !item.Checked;
                ActiveItem = item;
                return;
            }
            if (style == ItemStyle.Default && IsToolboxStyle) CheckedItem = item;
            ActiveItem = item;
            if (EventsEnabled) OnItemClick(new ItemEventArgs(item));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SetHotElement(HitTest(e.Location));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHotElement(null);
        }

        private void SetHotElement(UIElement element)
        {
            if (element == m_hotElement) return;
            UIElement old = m_hotElement;
            m_hotElement = element;
            if (old != null) OnMouseLeaveElement(new UIElementEventArgs(old));
            ItemUIElement item = element as ItemUIElement;
            m_itemTip.SetToolTip(this, item != null && !string.IsNullOrEmpty(item.Item.ToolTipText) ? item.Item.ToolTipText : null);
            if (element != null) OnMouseEnterElement(new UIElementEventArgs(element));
            Invalidate();
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            LayoutElements();
            Graphics g = e.Graphics;
            foreach (UltraExplorerBarGroup group in m_groups)
            {
                DrawGroupHeader(g, group);
                if (!group.Expanded) continue;
                foreach (UltraExplorerBarItem item in group.Items)
                {
                    if (!item.Element.Rect.IsEmpty) DrawItem(g, group, item);
                }
            }
            base.OnPaint(e);
        }

        private void DrawGroupHeader(Graphics g, UltraExplorerBarGroup group)
        {
            Rectangle rect = group.Element.Rect;
            AppearanceData data = new AppearanceData();
            data.MergeFrom(group.Settings.AppearancesSmall.HeaderAppearanceIfSet);
            data.MergeFrom(m_groupSettings.AppearancesSmall.HeaderAppearanceIfSet);
            Color back = !data.BackColor.IsEmpty ? data.BackColor : ViewStyle == UltraExplorerBarViewStyle.Office2007 ? Color.FromArgb(227, 239, 255) : SystemColors.Control;
            Color back2 = !data.BackColor2.IsEmpty ? data.BackColor2 : ViewStyle == UltraExplorerBarViewStyle.Office2007 ? Color.FromArgb(199, 216, 237) : ControlPaint.Light(back);
            using (Brush brush = new LinearGradientBrush(rect, back, back2, LinearGradientMode.Vertical)) g.FillRectangle(brush, rect);
            g.DrawLine(SystemPens.ControlDark, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);

            int x = rect.Left + 4;
            DefaultableBoolean indicator = group.Settings.ShowExpansionIndicator != DefaultableBoolean.Default ? group.Settings.ShowExpansionIndicator : m_groupSettings.ShowExpansionIndicator;
            if (indicator != DefaultableBoolean.False)
            {
                Rectangle box = new Rectangle(x, rect.Top + (rect.Height - 9) / 2, 9, 9);
                g.FillRectangle(SystemBrushes.Window, box);
                g.DrawRectangle(SystemPens.ControlDark, box);
                g.DrawLine(SystemPens.ControlText, box.Left + 2, box.Top + 4, box.Right - 2, box.Top + 4);
                if (!group.Expanded) g.DrawLine(SystemPens.ControlText, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
                x += 13;
            }
            Image image = Appearance.ResolveImage(data.Image, ImageListSmall)
                ?? Appearance.ResolveImage(group.Settings.AppearancesLarge.HeaderAppearanceIfSet != null ? group.Settings.AppearancesLarge.HeaderAppearance.Image : null, ImageListLarge);
            if (image != null)
            {
                g.DrawImage(image, new Rectangle(x, rect.Top + (rect.Height - ImageSize) / 2, ImageSize, ImageSize));
                x += ImageSize + 4;
            }
            Font font = data.FontData.CreateFont(Font) ?? Font;
            Color fore = !data.ForeColor.IsEmpty ? data.ForeColor : SystemColors.ControlText;
            TextRenderer.DrawText(g, group.Text, font, new Rectangle(x, rect.Top, rect.Right - x - 2, rect.Height), fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            if (font != Font) font.Dispose();
        }

        private void DrawItem(Graphics g, UltraExplorerBarGroup group, UltraExplorerBarItem item)
        {
            Rectangle rect = item.Element.Rect;
            AppearanceData body = new AppearanceData();
            body.MergeFrom(group.Settings.AppearancesSmall.AppearanceIfSet);
            body.MergeFrom(m_groupSettings.AppearancesSmall.AppearanceIfSet);
            using (Brush brush = new SolidBrush(!body.BackColor.IsEmpty ? body.BackColor : BackColor)) g.FillRectangle(brush, rect);
            if (ResolveStyle(item) == ItemStyle.Separator)
            {
                int y = rect.Top + rect.Height / 2;
                g.DrawLine(SystemPens.ControlDark, rect.Left + 8, y, rect.Right - 8, y);
                return;
            }

            bool large = (group.Settings.Style != GroupStyle.Default ? group.Settings.Style : m_groupSettings.Style) == GroupStyle.LargeImages;
            AppearanceData data = new AppearanceData();
            data.MergeFrom((large ? item.Settings.AppearancesLarge : item.Settings.AppearancesSmall).AppearanceIfSet);
            data.MergeFrom((large ? m_itemSettings.AppearancesLarge : m_itemSettings.AppearancesSmall).AppearanceIfSet);
            Rectangle inner = Rectangle.Inflate(rect, -3, -1);
            if (!data.BackColor.IsEmpty)
                using (Brush brush = new SolidBrush(data.BackColor)) g.FillRectangle(brush, inner);
            bool enabled = IsEnabled(item);
            if (item.Checked || (m_hotElement == item.Element && enabled))
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(item.Checked ? 90 : 40, SystemColors.Highlight))) g.FillRectangle(brush, inner);
                g.DrawRectangle(SystemPens.Highlight, inner.Left, inner.Top, inner.Width - 1, inner.Height - 1);
            }
            if (item == m_activeItem && Focused) ControlPaint.DrawFocusRectangle(g, inner);

            int x = rect.Left + 10;
            Image image = Appearance.ResolveImage(data.Image, large ? ImageListLarge : ImageListSmall);
            if (image != null)
            {
                Rectangle imageRect = new Rectangle(x, rect.Top + (rect.Height - ImageSize) / 2, ImageSize, ImageSize);
                if (enabled) g.DrawImage(image, imageRect);
                else ControlPaint.DrawImageDisabled(g, image, imageRect.X, imageRect.Y, BackColor);
            }
            x += ImageSize + 6;
            Font font = data.FontData.CreateFont(Font) ?? Font;
            Color fore = !enabled ? SystemColors.GrayText : !data.ForeColor.IsEmpty ? data.ForeColor : ForeColor;
            TextRenderer.DrawText(g, item.Text, font, new Rectangle(x, rect.Top, rect.Right - x - 2, rect.Height), fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (font != Font) font.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_itemTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
