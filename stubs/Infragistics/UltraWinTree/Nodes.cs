// Stand-in for the Infragistics.Win.UltraWinTree nodes: keyed tree nodes with child nodes, check state, left/right
// images and per-node appearance/style overrides, plus the tree's enumerations, event arguments and UI elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>Whether a node shows a check box.</summary>
    public enum NodeStyle
    {
        Default = 0,
        Standard,
        CheckBox,
    }

    /// <summary>Which nodes ExpandAll expands.</summary>
    public enum ExpandAllType
    {
        Always = 0,
        OnlyNodesWithChildren,
    }

    /// <summary>How far the tree scrolls.</summary>
    public enum ScrollBounds
    {
        /// <summary>The last node stays at the bottom of the view.</summary>
        ScrollToFill = 0,
        /// <summary>The tree scrolls on until the last node is at the top of the view.</summary>
        ScrollToLastItem,
    }

    /// <summary>Style and appearance settings of the tree or of one node.</summary>
    public class TreeOverride
    {
        private readonly UltraTree m_tree;
        private Appearance m_nodeAppearance;
        private NodeStyle m_nodeStyle;

        internal TreeOverride(UltraTree tree) { m_tree = tree; }

        internal UltraTree Tree { get; set; }

        public NodeStyle NodeStyle
        {
            get { return m_nodeStyle; }
            set { m_nodeStyle = value; Invalidate(); }
        }

        /// <summary>The appearance of the nodes' text; changes show at the next paint.</summary>
        public Appearance NodeAppearance
        {
            get
            {
                if (m_nodeAppearance == null) { m_nodeAppearance = new Appearance(); Invalidate(); }
                return m_nodeAppearance;
            }
        }

        internal Appearance NodeAppearanceIfSet { get { return m_nodeAppearance; } }

        private void Invalidate()
        {
            UltraTree tree = m_tree ?? Tree;
            if (tree != null) tree.InvalidateNodes();
        }
    }

    /// <summary>Images drawn before or after a node's text.</summary>
    internal class NodeImages : Collection<Image>
    {
        private readonly UltraTreeNode m_node;

        internal NodeImages(UltraTreeNode node) { m_node = node; }

        protected override void InsertItem(int index, Image item) { base.InsertItem(index, item); m_node.Invalidate(); }
        protected override void SetItem(int index, Image item) { base.SetItem(index, item); m_node.Invalidate(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); m_node.Invalidate(); }
        protected override void ClearItems() { bool had = Count > 0; base.ClearItems(); if (had) m_node.Invalidate(); }
    }

    /// <summary>A node of the tree.</summary>
    public class UltraTreeNode
    {
        private readonly TreeNodesCollection m_nodes;
        private readonly TreeOverride m_override;
        private readonly NodeImages m_leftImages, m_rightImages;
        private string m_text;
        private bool m_expanded;
        private CheckState m_checkedState;

        public UltraTreeNode(string key, string text)
        {
            Key = key;
            m_text = text;
            m_nodes = new TreeNodesCollection(this);
            m_override = new TreeOverride(null);
            m_leftImages = new NodeImages(this);
            m_rightImages = new NodeImages(this);
        }

        public string Key { get; private set; }
        public object Tag { get; set; }
        public TreeNodesCollection Nodes { get { return m_nodes; } }
        public TreeOverride Override { get { m_override.Tree = Control; return m_override; } }
        public Collection<Image> LeftImages { get { return m_leftImages; } }
        public Collection<Image> RightImages { get { return m_rightImages; } }

        /// <summary>The parent node; null for a root node.</summary>
        public UltraTreeNode Parent { get { return ParentCollection != null ? ParentCollection.ParentNode : null; } }
        internal TreeNodesCollection ParentCollection { get; set; }
        public UltraTree Control { get { return ParentCollection != null ? ParentCollection.Tree : null; } }
        public int Index { get { return ParentCollection != null ? ParentCollection.IndexOf(this) : -1; } }
        internal int Level { get { return Parent == null ? 0 : Parent.Level + 1; } }

        public string Text
        {
            get { return m_text ?? string.Empty; }
            set { m_text = value; Invalidate(); }
        }

        /// <summary>Whether the children are shown; a change raises AfterExpand or AfterCollapse.</summary>
        public bool Expanded
        {
            get { return m_expanded; }
            set
            {
                if (m_expanded == value) return;
                m_expanded = value;
                UltraTree tree = Control;
                if (tree != null) tree.OnNodeExpandedChanged(this);
            }
        }

        /// <summary>The check box state; a change asks BeforeCheck first, which may refuse it.</summary>
        public CheckState CheckedState
        {
            get { return m_checkedState; }
            set
            {
                if (m_checkedState == value) return;
                UltraTree tree = Control;
                if (tree != null && !tree.RaiseBeforeCheck(this, value)) return;
                m_checkedState = value;
                Invalidate();
            }
        }

        /// <summary>The next node shown below this one when scrolling through the tree, or null.</summary>
        public UltraTreeNode NextVisibleNode
        {
            get
            {
                UltraTree tree = Control;
                if (tree == null) return null;
                List<UltraTreeNode> visible = tree.VisibleNodes;
                int index = visible.IndexOf(this);
                return index >= 0 && index + 1 < visible.Count ? visible[index + 1] : null;
            }
        }

        /// <summary>Whether the node's row is inside the tree's visible area.</summary>
        public bool IsInView
        {
            get
            {
                UltraTree tree = Control;
                return tree != null && tree.IsRowInView(this);
            }
        }

        public void BringIntoView() { BringIntoView(false); }

        /// <summary>Scrolls the tree to show the node (and, with <paramref name="includeChildren"/>, as many of its shown children as fit).</summary>
        public void BringIntoView(bool includeChildren)
        {
            UltraTree tree = Control;
            if (tree == null) return;
            for (UltraTreeNode parent = Parent; parent != null; parent = parent.Parent) parent.Expanded = true;
            tree.ScrollToNode(this, includeChildren);
        }

        public void CollapseAll()
        {
            foreach (UltraTreeNode child in m_nodes) child.CollapseAll();
            Expanded = false;
        }

        public void ExpandAll(ExpandAllType type)
        {
            if (type == ExpandAllType.Always || m_nodes.Count > 0) Expanded = true;
            foreach (UltraTreeNode child in m_nodes) child.ExpandAll(type);
        }

        internal void Invalidate()
        {
            UltraTree tree = Control;
            if (tree != null) tree.InvalidateNodes();
        }
    }

    /// <summary>The child nodes of a node, or the root nodes of a tree.</summary>
    public class TreeNodesCollection : IEnumerable
    {
        private readonly List<UltraTreeNode> m_list = new List<UltraTreeNode>();
        private readonly UltraTreeNode m_parentNode;
        private readonly UltraTree m_tree;

        internal TreeNodesCollection(UltraTreeNode parentNode) { m_parentNode = parentNode; }
        internal TreeNodesCollection(UltraTree tree) { m_tree = tree; }

        internal UltraTreeNode ParentNode { get { return m_parentNode; } }
        internal UltraTree Tree { get { return m_tree ?? (m_parentNode != null ? m_parentNode.Control : null); } }

        public int Count { get { return m_list.Count; } }
        public UltraTreeNode this[int index] { get { return m_list[index]; } }
        public int IndexOf(UltraTreeNode node) { return m_list.IndexOf(node); }

        public UltraTreeNode Add(string key, string text) { return Insert(m_list.Count, key, text); }

        public UltraTreeNode Insert(int index, string key, string text)
        {
            UltraTree tree = Tree;
            if (key != null && tree != null && tree.GetNodeByKey(key) != null) throw new ArgumentException("A node with key '" + key + "' already exists.");
            UltraTreeNode node = new UltraTreeNode(key, text);
            m_list.Insert(index, node);
            node.ParentCollection = this;
            if (tree != null) tree.OnNodesChanged();
            return node;
        }

        public void RemoveAt(int index)
        {
            UltraTreeNode node = m_list[index];
            m_list.RemoveAt(index);
            UltraTree tree = Tree;
            node.ParentCollection = null;
            if (tree != null) tree.OnNodeRemoved(node);
        }

        public void Remove(UltraTreeNode node)
        {
            int index = m_list.IndexOf(node);
            if (index >= 0) RemoveAt(index);
        }

        public void Clear()
        {
            while (m_list.Count > 0) RemoveAt(m_list.Count - 1);
        }

        public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }
    }

    /// <summary>An event about one node.</summary>
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; private set; }
    }

    /// <summary>A node's check state is about to change; Cancel keeps it.</summary>
    public class BeforeCheckEventArgs : CancelEventArgs
    {
        public BeforeCheckEventArgs(UltraTreeNode node, CheckState newValue)
        {
            TreeNode = node;
            NewValue = newValue;
        }

        public UltraTreeNode TreeNode { get; private set; }
        public CheckState NewValue { get; private set; }
    }

    /// <summary>The selection is about to change to <see cref="NewSelections"/>; Cancel keeps the old one.</summary>
    public class BeforeSelectEventArgs : CancelEventArgs
    {
        public BeforeSelectEventArgs(IList<UltraTreeNode> newSelections)
        {
            NewSelections = new ReadOnlyCollection<UltraTreeNode>(newSelections);
        }

        public ReadOnlyCollection<UltraTreeNode> NewSelections { get; private set; }
    }

    /// <summary>Turns the tree's events on and off.</summary>
    public class TreeEventManager
    {
        internal TreeEventManager() { AllEventsEnabled = true; }
        public bool AllEventsEnabled { get; set; }
    }

    /// <summary>The whole tree (root element).</summary>
    internal class TreeUIElement : UIElement
    {
        internal TreeUIElement(Control control) : base(control) { }
    }

    /// <summary>The part of a node's row that selects it (images and text).</summary>
    public class NodeSelectableAreaUIElement : UIElement
    {
        internal NodeSelectableAreaUIElement(UIElement parent, UltraTreeNode node) : base(parent) { Node = node; }
        public UltraTreeNode Node { get; private set; }
        protected override object PrimaryContext { get { return Node; } }
    }
}
