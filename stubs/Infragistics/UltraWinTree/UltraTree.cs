// Stand-in for Infragistics.Win.UltraWinTree.UltraTree: a scrollable, owner-drawn WinForms tree of keyed nodes with
// expansion indicators, optional check boxes, left/right images and per-node appearances; it raises BeforeSelect,
// BeforeCheck, AfterActivate, AfterExpand/Collapse and MouseEnter/LeaveElement, and handles mouse and arrow keys.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>A tree of nodes.</summary>
    public class UltraTree : UserControl, ISupportInitialize
    {
        private const int Indent = 19, ImageSize = 16, CheckSize = 13, IndicatorSize = 9;
        private const int WM_PAINT = 0xF;

        private readonly TreeNodesCollection m_nodes;
        private readonly TreeOverride m_override;
        private readonly TreeEventManager m_eventManager = new TreeEventManager();
        private readonly TreeUIElement m_element;
        private readonly Appearance m_appearance = new Appearance();
        private readonly Dictionary<UltraTreeNode, NodeSelectableAreaUIElement> m_rowElements = new Dictionary<UltraTreeNode, NodeSelectableAreaUIElement>();
        private UltraTreeNode m_activeNode;
        private UltraTreeNode m_selectedNode;
        private UIElement m_hotElement;
        private List<UltraTreeNode> m_visibleNodes;
        private int m_updateCount;
        private bool m_inPaint;

        public UltraTree()
        {
            m_nodes = new TreeNodesCollection(this);
            m_override = new TreeOverride(this);
            m_element = new TreeUIElement(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable, true);
            AutoScroll = true;
            BackColor = SystemColors.Window;
            ExpansionIndicatorColor = SystemColors.ControlDark;
        }

        public TreeNodesCollection Nodes { get { return m_nodes; } }
        public TreeOverride Override { get { return m_override; } }
        public TreeEventManager EventManager { get { return m_eventManager; } }
        public Appearance Appearance { get { return m_appearance; } }
        public Color ExpansionIndicatorColor { get; set; }
        public ScrollBounds ScrollBounds { get; set; }

        private int RowHeight { get { return Math.Max(ImageSize, Font.Height) + 3; } }

        /// <summary>The node with the focus frame; setting it raises AfterActivate.</summary>
        public UltraTreeNode ActiveNode
        {
            get { return m_activeNode; }
            set
            {
                if (m_activeNode == value) return;
                m_activeNode = value;
                InvalidateNodes();
                if (value != null && m_eventManager.AllEventsEnabled) OnAfterActivate(new NodeEventArgs(value));
            }
        }

        /// <summary>The first node shown at the top of the visible area, or null.</summary>
        public UltraTreeNode TopNode
        {
            get
            {
                List<UltraTreeNode> visible = VisibleNodes;
                int index = -AutoScrollPosition.Y / RowHeight;
                return index >= 0 && index < visible.Count ? visible[index] : null;
            }
        }

        public event EventHandler<NodeEventArgs> AfterActivate;
        public event EventHandler<NodeEventArgs> AfterExpand;
        public event EventHandler<NodeEventArgs> AfterCollapse;
        public event EventHandler<BeforeCheckEventArgs> BeforeCheck;
        public event EventHandler<BeforeSelectEventArgs> BeforeSelect;
        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;

        protected virtual void OnAfterActivate(NodeEventArgs e) { if (AfterActivate != null) AfterActivate(this, e); }
        protected virtual void OnAfterExpand(NodeEventArgs e) { if (AfterExpand != null) AfterExpand(this, e); }
        protected virtual void OnAfterCollapse(NodeEventArgs e) { if (AfterCollapse != null) AfterCollapse(this, e); }
        protected virtual void OnBeforeCheck(BeforeCheckEventArgs e) { if (BeforeCheck != null) BeforeCheck(this, e); }
        protected virtual void OnBeforeSelect(BeforeSelectEventArgs e) { if (BeforeSelect != null) BeforeSelect(this, e); }
        protected virtual void OnMouseEnterElement(UIElementEventArgs e) { if (MouseEnterElement != null) MouseEnterElement(this, e); }
        protected virtual void OnMouseLeaveElement(UIElementEventArgs e) { if (MouseLeaveElement != null) MouseLeaveElement(this, e); }

        /// <summary>The node of <paramref name="key"/> anywhere in the tree, or null.</summary>
        public UltraTreeNode GetNodeByKey(string key)
        {
            return key == null ? null : Find(m_nodes, key);
        }

        private static UltraTreeNode Find(TreeNodesCollection nodes, string key)
        {
            foreach (UltraTreeNode node in nodes)
            {
                if (node.Key == key) return node;
                UltraTreeNode found = Find(node.Nodes, key);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The number of root nodes, or of all nodes when <paramref name="includeSubNodes"/>.</summary>
        public int GetNodeCount(bool includeSubNodes)
        {
            return includeSubNodes ? Count(m_nodes) : m_nodes.Count;
        }

        private static int Count(TreeNodesCollection nodes)
        {
            int count = nodes.Count;
            foreach (UltraTreeNode node in nodes) count += Count(node.Nodes);
            return count;
        }

        /// <summary>The node whose row is under <paramref name="point"/> (client coordinates), or null.</summary>
        public UltraTreeNode GetNodeFromPoint(Point point)
        {
            int index = (point.Y - AutoScrollPosition.Y) / RowHeight;
            List<UltraTreeNode> visible = VisibleNodes;
            return point.Y >= 0 && index >= 0 && index < visible.Count ? visible[index] : null;
        }

        public void BeginUpdate() { m_updateCount++; }

        public void EndUpdate()
        {
            if (m_updateCount > 0) m_updateCount--;
            if (m_updateCount == 0) OnNodesChanged();
        }

        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        /// <summary>The nodes shown (all ancestors expanded), top to bottom.</summary>
        internal List<UltraTreeNode> VisibleNodes
        {
            get
            {
                if (m_visibleNodes == null)
                {
                    m_visibleNodes = new List<UltraTreeNode>();
                    AddVisible(m_nodes, m_visibleNodes);
                }
                return m_visibleNodes;
            }
        }

        private static void AddVisible(TreeNodesCollection nodes, List<UltraTreeNode> list)
        {
            foreach (UltraTreeNode node in nodes)
            {
                list.Add(node);
                if (node.Expanded) AddVisible(node.Nodes, list);
            }
        }

        internal void OnNodesChanged()
        {
            m_visibleNodes = null;
            if (m_updateCount == 0)
            {
                UpdateScrollSize();
                InvalidateNodes();
            }
        }

        internal void OnNodeRemoved(UltraTreeNode node)
        {
            if (Contains(node, m_activeNode)) m_activeNode = null;
            if (Contains(node, m_selectedNode)) m_selectedNode = null;
            foreach (UltraTreeNode shown in new List<UltraTreeNode>(m_rowElements.Keys))
            {
                if (Contains(node, shown)) { m_rowElements[shown].Rect = Rectangle.Empty; m_rowElements.Remove(shown); }
            }
            OnNodesChanged();
        }

        private static bool Contains(UltraTreeNode root, UltraTreeNode node)
        {
            for (; node != null; node = node.Parent)
            {
                if (node == root) return true;
            }
            return false;
        }

        internal void OnNodeExpandedChanged(UltraTreeNode node)
        {
            OnNodesChanged();
            if (!m_eventManager.AllEventsEnabled) return;
            if (node.Expanded) OnAfterExpand(new NodeEventArgs(node));
            else OnAfterCollapse(new NodeEventArgs(node));
        }

        /// <summary>Asks BeforeCheck; false when a handler cancelled.</summary>
        internal bool RaiseBeforeCheck(UltraTreeNode node, CheckState newValue)
        {
            if (!m_eventManager.AllEventsEnabled) return true;
            BeforeCheckEventArgs e = new BeforeCheckEventArgs(node, newValue);
            OnBeforeCheck(e);
            return !e.Cancel;
        }

        /// <summary>Repaints (not while painting: nodes updated from a paint handler are drawn by that paint).</summary>
        internal void InvalidateNodes()
        {
            if (!m_inPaint && m_updateCount == 0) Invalidate();
        }

        private void UpdateScrollSize()
        {
            int rows = VisibleNodes.Count;
            if (ScrollBounds == ScrollBounds.ScrollToLastItem && rows * RowHeight > ClientSize.Height) rows += Math.Max(0, ClientSize.Height / RowHeight - 1);
            Size size = new Size(0, rows * RowHeight);
            if (AutoScrollMinSize != size) AutoScrollMinSize = size;
        }

        internal bool IsRowInView(UltraTreeNode node)
        {
            int index = VisibleNodes.IndexOf(node);
            if (index < 0) return false;
            int top = index * RowHeight + AutoScrollPosition.Y;
            return top >= 0 && top + RowHeight <= ClientSize.Height;
        }

        internal void ScrollToNode(UltraTreeNode node, bool includeChildren)
        {
            m_visibleNodes = null;
            UpdateScrollSize();
            int index = VisibleNodes.IndexOf(node);
            if (index < 0) return;
            int rows = 1;
            if (includeChildren && node.Expanded)
            {
                int last = index;
                while (last + 1 < VisibleNodes.Count && Contains(node, VisibleNodes[last + 1])) last++;
                rows = last - index + 1;
            }
            int offset = -AutoScrollPosition.Y;
            int top = index * RowHeight, bottom = (index + rows) * RowHeight;
            if (bottom > offset + ClientSize.Height) offset = bottom - ClientSize.Height;
            if (top < offset) offset = top;
            AutoScrollPosition = new Point(0, Math.Max(0, offset));
            Invalidate();
        }

        private NodeStyle ResolveNodeStyle(UltraTreeNode node)
        {
            NodeStyle style = node.Override.NodeStyle != NodeStyle.Default ? node.Override.NodeStyle : m_override.NodeStyle;
            return style == NodeStyle.Default ? NodeStyle.Standard : style;
        }

        private enum RowPart { None, Indicator, CheckBox, Selectable }

        /// <summary>The rectangles of a shown node's row: indicator, check box and selectable area.</summary>
        private void GetRowParts(UltraTreeNode node, int index, out Rectangle row, out Rectangle indicator, out Rectangle check, out Rectangle selectable, Graphics g)
        {
            int h = RowHeight;
            row = new Rectangle(0, index * h + AutoScrollPosition.Y, ClientSize.Width, h);
            int x = 4 + node.Level * Indent;
            indicator = new Rectangle(x + (Indent - IndicatorSize) / 2 - 4, row.Top + (h - IndicatorSize) / 2, IndicatorSize, IndicatorSize);
            x += Indent - 4;
            check = Rectangle.Empty;
            if (ResolveNodeStyle(node) == NodeStyle.CheckBox)
            {
                check = new Rectangle(x, row.Top + (h - CheckSize) / 2, CheckSize, CheckSize);
                x += CheckSize + 3;
            }
            int width = node.LeftImages.Count * (ImageSize + 2) + node.RightImages.Count * (ImageSize + 2) + 4;
            Font font = NodeFont(node, null);
            width += TextRenderer.MeasureText(g, node.Text, font ?? Font, Size.Empty, TextFormatFlags.NoPrefix).Width;
            if (font != null) font.Dispose();
            selectable = new Rectangle(x, row.Top, width, h);
        }

        private RowPart HitTestRow(Point point, out UltraTreeNode node)
        {
            node = GetNodeFromPoint(point);
            if (node == null) return RowPart.None;
            using (Graphics g = CreateGraphics())
            {
                Rectangle row, indicator, check, selectable;
                GetRowParts(node, VisibleNodes.IndexOf(node), out row, out indicator, out check, out selectable, g);
                if (node.Nodes.Count > 0 && Rectangle.Inflate(indicator, 3, 3).Contains(point)) return RowPart.Indicator;
                if (!check.IsEmpty && check.Contains(point)) return RowPart.CheckBox;
                if (point.X >= selectable.Left) return RowPart.Selectable;
            }
            return RowPart.None;
        }

        private Font NodeFont(UltraTreeNode node, AppearanceData data)
        {
            if (data == null) data = ResolveAppearance(node);
            Font font = data.FontData.CreateFont(Font);
            return font == Font ? null : font;
        }

        private AppearanceData ResolveAppearance(UltraTreeNode node)
        {
            AppearanceData data = new AppearanceData();
            data.MergeFrom(node.Override.NodeAppearanceIfSet);
            data.MergeFrom(m_override.NodeAppearanceIfSet);
            data.MergeFrom(m_appearance);
            return data;
        }

        /// <summary>Activates and selects (unless BeforeSelect cancels) <paramref name="node"/>.</summary>
        private void SelectNode(UltraTreeNode node)
        {
            ActiveNode = node;
            if (m_eventManager.AllEventsEnabled)
            {
                BeforeSelectEventArgs e = new BeforeSelectEventArgs(new[] { node });
                OnBeforeSelect(e);
                if (e.Cancel) return;
            }
            m_selectedNode = node;
            InvalidateNodes();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Focused) Focus();
            if (e.Button != MouseButtons.Left) return;
            UltraTreeNode node;
            switch (HitTestRow(e.Location, out node))
            {
                case RowPart.Indicator:
                    node.Expanded = !node.Expanded;
                    break;
                case RowPart.CheckBox:
                    node.CheckedState = node.CheckedState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                    break;
                case RowPart.Selectable:
                    SelectNode(node);
                    break;
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            UltraTreeNode node;
            if (e.Button == MouseButtons.Left && HitTestRow(e.Location, out node) == RowPart.Selectable && node.Nodes.Count > 0)
                node.Expanded = !node.Expanded;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            List<UltraTreeNode> visible = VisibleNodes;
            UltraTreeNode node = m_activeNode;
            int index = node != null ? visible.IndexOf(node) : -1;
            switch (e.KeyCode)
            {
                case Keys.Down:
                    if (index + 1 < visible.Count) SelectNode(visible[index + 1]);
                    break;
                case Keys.Up:
                    if (index > 0) SelectNode(visible[index - 1]);
                    break;
                case Keys.Right:
                    if (node != null && node.Nodes.Count > 0) node.Expanded = true;
                    break;
                case Keys.Left:
                    if (node != null && node.Expanded) node.Expanded = false;
                    else if (node != null && node.Parent != null) SelectNode(node.Parent);
                    break;
                case Keys.Space:
                    if (node != null && ResolveNodeStyle(node) == NodeStyle.CheckBox)
                        node.CheckedState = node.CheckedState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                    break;
                default:
                    return;
            }
            if (m_activeNode != null) ScrollToNode(m_activeNode, false);
            e.Handled = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            UltraTreeNode node;
            UIElement element = null;
            if (HitTestRow(e.Location, out node) == RowPart.Selectable)
            {
                NodeSelectableAreaUIElement area;
                if (m_rowElements.TryGetValue(node, out area)) element = area;
            }
            SetHotElement(element);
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
            if (element != null) OnMouseEnterElement(new UIElementEventArgs(element));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollSize();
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

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Node changes made by paint handlers from here on are drawn by this paint.
            m_inPaint = true;
            base.OnPaintBackground(e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT) m_inPaint = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            m_inPaint = true;
            try
            {
                DrawNodes(e.Graphics, e.ClipRectangle);
                base.OnPaint(e);
            }
            finally
            {
                m_inPaint = false;
            }
        }

        private void DrawNodes(Graphics g, Rectangle clip)
        {
            List<UltraTreeNode> visible = VisibleNodes;
            // Each shown node keeps its element; the elements of nodes no longer shown are dropped now and then.
            if (m_element.ChildElements.Count > 2 * visible.Count + 50)
            {
                m_element.ClearChildElements();
                m_rowElements.Clear();
                m_hotElement = null;
            }
            m_element.Rect = ClientRectangle;
            foreach (NodeSelectableAreaUIElement area in m_rowElements.Values) area.Rect = Rectangle.Empty;
            for (int i = 0; i < visible.Count; i++)
            {
                UltraTreeNode node = visible[i];
                Rectangle row, indicator, check, selectable;
                GetRowParts(node, i, out row, out indicator, out check, out selectable, g);
                NodeSelectableAreaUIElement element;
                if (!m_rowElements.TryGetValue(node, out element)) m_rowElements[node] = element = new NodeSelectableAreaUIElement(m_element, node);
                element.Rect = selectable;
                if (!row.IntersectsWith(clip)) continue;

                if (node.Nodes.Count > 0)
                {
                    using (Pen pen = new Pen(ExpansionIndicatorColor))
                    {
                        g.DrawRectangle(pen, indicator.X, indicator.Y, indicator.Width - 1, indicator.Height - 1);
                        int mid = indicator.Top + indicator.Height / 2;
                        g.DrawLine(pen, indicator.Left + 2, mid, indicator.Right - 3, mid);
                        if (!node.Expanded) g.DrawLine(pen, indicator.Left + indicator.Width / 2, indicator.Top + 2, indicator.Left + indicator.Width / 2, indicator.Bottom - 3);
                    }
                }
                if (!check.IsEmpty)
                {
                    ButtonState state = node.CheckedState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
                    if (node.CheckedState == CheckState.Indeterminate) ControlPaint.DrawMixedCheckBox(g, check, ButtonState.Checked);
                    else ControlPaint.DrawCheckBox(g, check, state | ButtonState.Flat);
                }

                AppearanceData data = ResolveAppearance(node);
                Rectangle text = selectable;
                int x = selectable.Left + 1;
                foreach (Image image in node.LeftImages)
                {
                    if (image != null) g.DrawImage(image, new Rectangle(x, row.Top + (row.Height - ImageSize) / 2, ImageSize, ImageSize));
                    x += ImageSize + 2;
                }
                Font font = NodeFont(node, data);
                Size textSize = TextRenderer.MeasureText(g, node.Text, font ?? Font, Size.Empty, TextFormatFlags.NoPrefix);
                Rectangle textRect = new Rectangle(x, row.Top, textSize.Width + 2, row.Height);
                bool selected = node == m_selectedNode;
                Color back = selected ? SystemColors.Highlight : data.BackColor;
                Color fore = selected ? SystemColors.HighlightText : !data.ForeColor.IsEmpty ? data.ForeColor : ForeColor;
                if (!back.IsEmpty && back != BackColor)
                    using (Brush brush = new SolidBrush(back)) g.FillRectangle(brush, textRect);
                TextRenderer.DrawText(g, node.Text, font ?? Font, textRect, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.Left);
                if (node == m_activeNode && Focused) ControlPaint.DrawFocusRectangle(g, textRect);
                if (font != null) font.Dispose();
                x = textRect.Right + 2;
                foreach (Image image in node.RightImages)
                {
                    if (image != null) g.DrawImage(image, new Rectangle(x, row.Top + (row.Height - ImageSize) / 2, ImageSize, ImageSize));
                    x += ImageSize + 2;
                }
            }
        }
    }
}
