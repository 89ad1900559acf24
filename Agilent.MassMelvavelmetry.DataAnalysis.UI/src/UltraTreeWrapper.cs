/*
 * Extends the UltraTree control so that user input becomes events sent to handlers stored through
 * the Set...Event methods, with the TreeViewUIControl passed to SetInstance as the sender. Each
 * node key is the decimal string of an item ID, and each node's Tag holds a StateOfNode that most
 * handlers read and dereference directly. Selection is always cancelled in OnBeforeSelect. Plain,
 * Ctrl and Shift clicks instead fire highlight requests worked out from each item's current
 * Highlighted value. For Shift clicks, the whole tree is flattened depth first into an array, and
 * the range from the anchor node (m_FirstNodeForShift) to the clicked node is highlighted. Expand,
 * collapse and paint reach into the stored control for anchor state and node updates, so
 * SetInstance has to be called before those events occur.
 */
using System;
using System.Diagnostics;
using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Agilent.MassMelvavelmetry.DataAnalysis.treeview.treeviewcontrol;
using System.Collections.Generic;



namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class UltraTreeWrapper : UltraTree
    {
        /// <summary>
        /// While false, user check-box changes are cancelled and turned into mark events. While
        /// true, checks proceed through the base control, so programmatic check changes set this
        /// flag around their calls.
        /// </summary>
        bool m_CalledFromInterface;
        int m_NodeIndex;
        /// <summary>
        /// Depth-first snapshot of every node, rebuilt on each Shift click. m_NodeIndex is the fill
        /// position while it is built and m_NodeCount is its length.
        /// </summary>
        UltraTreeNode[] m_TreeNodes;
        int m_NodeCount;
        int m_ShiftEventItemIndex;
        /// <summary>
        /// Scratch buffer for a Shift click, sized to the node count. m_ShiftEventItemIndex counts
        /// the entries actually filled.
        /// </summary>
        ItemStateChange[] m_ShiftEventArgsItems;
        /// <summary>
        /// Start of a Shift range. Plain and Ctrl clicks set it to the tree's ActiveNode,
        /// SetActiveNode sets it directly, and a Shift click sets it only when it is null.
        /// </summary>
        UltraTreeNode m_FirstNodeForShift = null;
        UltraTreeNode m_SecondNodeForShift = null;
        System.Windows.Forms.ToolTip m_ToolTip;
        TreeViewUIControl m_TreeViewUIControlInst;
        /// <summary>
        /// True while OnPaint is updating nodes, so a paint that arrives during those updates does
        /// nothing.
        /// </summary>
        bool m_OnPaintFlag = false;
        /// <summary>
        /// Fallback start for a Shift range when m_FirstNodeForShift is still null.
        /// </summary>
        UltraTreeNode m_LastActiveNode = null;
        
        /// <summary>
        /// The trace lines in this class are written only when this switch is configured at Verbose
        /// level.
        /// </summary>
        static TraceSwitch ts = new TraceSwitch("TreeView", "TreeViewUIControl debugging");
        
        private event UIUpdateHighlightEventHandler m_ChangeHighlightEvent;
        private event UIUpdateHighlightManyEventHandler m_ChangeHighlightManyEvent;
        private event UIUpdateMarkEventHandler m_ChangeMarkEvent;
        private event UIUpdateDeleteEventHandler m_DeleteEvent;
        private event UIUpdateContextMenuEventHandler m_ShowContextMenuEvent;

        public UltraTreeWrapper()
            : base()
        {
            // In constructor of base class Control, this property was set to false.
            // Need to set this to true to show tool tip.
            m_ToolTip = new System.Windows.Forms.ToolTip();
            m_ToolTip.ShowAlways = true;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // UltraTreeWrapper
            // 
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        public bool CalledFromInterface
        {
            get
            {
                return m_CalledFromInterface;
            }
            set
            {
                m_CalledFromInterface = value;
            }
        }

        /// <summary>
        /// Finds the node by key and casts its Tag to StateOfNode. It returns null when no node has
        /// the key. Callers dereference the result without a check, so every node they reach needs
        /// a StateOfNode in its Tag.
        /// </summary>
        internal StateOfNode GetStateOfNode(string key)
        {
            UltraTreeNode node;
            node = base.GetNodeByKey(key);
            if (null != node)
            {
                StateOfNode stateOfNode = (StateOfNode)node.Tag;

                return stateOfNode;
            }
            return null;
        }

        /// <summary>
        /// Scrolls an expanded node into view and does nothing for a collapsed one. Any exception
        /// from scrolling is swallowed so expand handling can go on.
        /// </summary>
        void MoveSubTreeToView(UltraTreeNode node)
        {
            try
            {
                if (node.Expanded)
                {
                    node.BringIntoView(true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keys are base-10 text of the item ID, for example 42 gives "42". This returns null when
        /// no node has that key.
        /// </summary>
        internal UltraTreeNode GetNodeByItemID(int itemID)
        {
            string key;
            UltraTreeNode node;
            key = Convert.ToString(itemID, 10);
            node = base.GetNodeByKey(key);
            return node;
        }

        /// <summary>
        /// Appends a node at the end of the given collection, keyed by the item ID in the same
        /// decimal form that GetNodeByItemID looks up.
        /// </summary>
        internal UltraTreeNode AddNodeUsingItemID(TreeNodesCollection treeNodesCollection, int itemID, string nodeText)
        {
            string key;
            UltraTreeNode node;
            key = Convert.ToString(itemID, 10);
            node = treeNodesCollection.Add(key, nodeText);
            return node;
        }

        /// <summary>
        /// Places a new node among its siblings by dependency order. It scans the siblings from
        /// last to first and inserts just after the first one found (the lowest in the list) that
        /// the new item's Order reports FirstDependsOnSecond against. For siblings A, B, C where
        /// the new item depends only on A, the scan rejects C and B, accepts A at index 0, and
        /// inserts at index 1. If no sibling matches, the node goes to the front.
        /// </summary>
        internal UltraTreeNode AddNodeToTree(IDataItem dataItem, TreeNodesCollection treeNodesCollection, string nodeText)
        {
            string key;
            UltraTreeNode node;
            int length;
            key = Convert.ToString(dataItem.ItemID, 10);
            length = treeNodesCollection.Count;
            // if the tree has no node,then add the node as the tree's first child node
            if (0 == length)
            {
                node = treeNodesCollection.Add(key, nodeText);
                return node;
            }

            // travel the tree from bottom to top
            for (int i = length - 1; i >= 0; i--)
            {
                StateOfNode stateNode;
                // Every existing sibling must carry a StateOfNode, or the DataItem access below
                // throws.
                stateNode = this.GetStateOfNode(treeNodesCollection[i].Key);
                if (ItemOrder.FirstDependsOnSecond == dataItem.Order(stateNode.DataItem))
                {
                    node = treeNodesCollection.Insert((i + 1), key, nodeText);
                    return node;
                }
            }
            // else,add the node as the tree's first child node
            node = treeNodesCollection.Insert(0, key, nodeText);
            return node;
        }

        /// <summary>
        /// Each of these setters assigns the event rather than adding to it, so only the handler
        /// passed last is kept.
        /// </summary>
        internal void SetHighlightEvent(UIUpdateHighlightEventHandler changeHighlightEvent)
        {
            m_ChangeHighlightEvent = changeHighlightEvent;
        }
        internal void SetHighlightManyEvent(UIUpdateHighlightManyEventHandler changeHighlightManyEvent)
        {
            m_ChangeHighlightManyEvent = changeHighlightManyEvent;
        }
        internal void SetMarkEvent(UIUpdateMarkEventHandler changeMarkEvent)
        {
            m_ChangeMarkEvent = changeMarkEvent;
        }
        internal void SetDeleteEvent(UIUpdateDeleteEventHandler deleteEvent)
        {
            m_DeleteEvent = deleteEvent;
        }
        internal void SetShowContextMenuEvent(UIUpdateContextMenuEventHandler showContextMenuEvent)
        {
            m_ShowContextMenuEvent = showContextMenuEvent;
        }

        /// <summary>
        /// The control stored here is the sender for every event fired, and it supplies the anchor
        /// fields and node updates used by expand, collapse and paint.
        /// </summary>
        internal void SetInstance(TreeViewUIControl treeViewInst)
        {
            m_TreeViewUIControlInst = treeViewInst;
        }

        /// <summary>
        /// Also resets the Shift range start, so the next Shift click measures its range from this
        /// node.
        /// </summary>
        internal void SetActiveNode(UltraTreeNode lastActiveNode)
        {
            m_LastActiveNode = lastActiveNode;
            m_FirstNodeForShift = m_LastActiveNode;
        }

        /// <summary>
        /// Uses only the first entry of NewSelections and parses its key back to the item ID. A key
        /// that is not decimal text makes Convert.ToInt32 throw.
        /// </summary>
        private void RaiseChangeHighlightEvent(BeforeSelectEventArgs args)
        {
            string key;
            int itemID;
            UIUpdateHighlightEventArgs updateHighlightArgs;
            key = args.NewSelections[0].Key;
            itemID = Convert.ToInt32(key, 10);
            updateHighlightArgs = new UIUpdateHighlightEventArgs(itemID);
            Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Before firing change highlight event ElementID: " + itemID);
            EventHelper.FireEventSynchronously(m_ChangeHighlightEvent, new object[] { m_TreeViewUIControlInst, updateHighlightArgs });
        }

        /// <summary>
        /// Builds a one-entry change list that flips the clicked item's highlight. An item that is
        /// highlighted gets false, and one that is not gets true.
        /// </summary>
        private void RaiseEventForCtrlClick(BeforeSelectEventArgs args)
        {
            ItemStateChange[] itemStateChange;
            UIUpdateHighlightManyEventArgs UpdateHighlightManyArgs;
            string key;
            bool booleanFlag;
            StateOfNode stateOfNode;
            itemStateChange = new ItemStateChange[1];

            key = args.NewSelections[0].Key;
            itemStateChange[0].itemId = Convert.ToInt32(key, 10);

            stateOfNode = GetStateOfNode(args.NewSelections[0].Key);
            if (true == stateOfNode.DataItem.DisplayPreferences.Highlighted)
            {
                booleanFlag = false;
            }
            else
            {
                booleanFlag = true;
            }

            itemStateChange[0].newState = booleanFlag;
            UpdateHighlightManyArgs = new UIUpdateHighlightManyEventArgs(itemStateChange);
            Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Before firing change many highlights event for Ctrl Click");
            EventHelper.FireEventSynchronously(m_ChangeHighlightManyEvent, new object[] { m_TreeViewUIControlInst, UpdateHighlightManyArgs });
        }

        /// <summary>
        /// Pre-order recursion: each child is stored before its own descendants, then the next
        /// child follows.
        /// </summary>
        private void GetNodesOfParent(UltraTreeNode parentNode)
        {
            for (int i = 0; i < parentNode.Nodes.Count; i++)
            {
                m_TreeNodes[m_NodeIndex] = parentNode.Nodes[i];
                m_NodeIndex++;
                GetNodesOfParent(parentNode.Nodes[i]);
            }
        }
        /// <summary>
        /// Fills the array with roots in order, each followed by all of its descendants, whether
        /// expanded or not. For roots A (children A1, A2) and B, the array is [A, A1, A2, B]. The
        /// array is sized by GetNodeCount(true), and the walk fills exactly that many slots only
        /// when the two counts agree.
        /// </summary>
        private void StoreNodesInArray()
        {
            m_NodeCount = this.GetNodeCount(true);
            m_TreeNodes = new UltraTreeNode[m_NodeCount];
            m_NodeIndex = 0;

            for (int i = 0; i < base.Nodes.Count; i++)
            {
                m_TreeNodes[m_NodeIndex] = base.Nodes[i];
                m_NodeIndex++;
                GetNodesOfParent(base.Nodes[i]);
            }
        }
        /// <summary>
        /// Linear search by reference. When the node is absent, including when it is null, the
        /// result equals m_NodeCount, which callers treat as "not found".
        /// </summary>
        private int GetIndexOfNodeInArray(UltraTreeNode node)
        {
            int i = 0;
            for (; i < m_NodeCount; i++)
            {
                if (m_TreeNodes[i] == node)
                {
                    return i;
                }
            }
            return i;
        }
        /// <summary>
        /// Visits indices firstIndex through secondIndex inclusive. An entry is appended only for
        /// nodes whose highlight differs from the target state, so the list carries changes only.
        /// </summary>
        private void MakeAscendListForShiftEventArgs(int firstIndex, int secondIndex, bool newHighlightState)
        {
            for (int i = firstIndex; i <= secondIndex; i++)
            {
                string key;
                StateOfNode stateOfNode;
                key = m_TreeNodes[i].Key;
                stateOfNode = GetStateOfNode(key);
                if (stateOfNode.DataItem.DisplayPreferences.Highlighted != newHighlightState)
                {
                    m_ShiftEventArgsItems[m_ShiftEventItemIndex].itemId = Convert.ToInt32(key, 10);
                    m_ShiftEventArgsItems[m_ShiftEventItemIndex].newState = newHighlightState;
                    m_ShiftEventItemIndex++;
                }
            }
        }
        private void MakeDescendListForShiftEventArgs(int firstIndex, int secondIndex, bool newHighlightState)
        {
            for (int i = secondIndex; i >= firstIndex; i--)
            {
                string key;
                StateOfNode stateOfNode;
                key = m_TreeNodes[i].Key;
                stateOfNode = GetStateOfNode(key);
                if (stateOfNode.DataItem.DisplayPreferences.Highlighted != newHighlightState)
                {
                    m_ShiftEventArgsItems[m_ShiftEventItemIndex].itemId = Convert.ToInt32(key, 10);
                    m_ShiftEventArgsItems[m_ShiftEventItemIndex].newState = newHighlightState;
                    m_ShiftEventItemIndex++;
                }
            }
        }
        /// <summary>
        /// Asks for everything between the anchor and the clicked node, inclusive in depth-first
        /// order, to be highlighted, and for every other node to be unhighlighted. Only real
        /// changes are sent. With [A, A1, A2, B], anchor A1 (index 1) and a click on B (index 3), A
        /// is turned off if it is highlighted, and A1, A2 and B are turned on where they are not.
        /// The args parameter is not read; the range ends come from the two Shift fields.
        /// </summary>
        private void ProcessForShiftClick(BeforeSelectEventArgs args)
        {
            int firstNodeIndex, secondNodeIndex;
            UIUpdateHighlightManyEventArgs updateHighlightManyEventArgs;

            UltraTreeNode firstNode = m_FirstNodeForShift;
            UltraTreeNode secondNode = m_SecondNodeForShift;

            StoreNodesInArray();
            firstNodeIndex = GetIndexOfNodeInArray(firstNode);
            secondNodeIndex = GetIndexOfNodeInArray(secondNode);
            // If the anchor is no longer in the tree, the range shrinks to the clicked node alone.
            if (firstNodeIndex >= m_NodeCount)
            {
                firstNodeIndex = secondNodeIndex;
            }

            // The three calls together visit each index once, so the node count bounds the number
            // of entries.
            m_ShiftEventArgsItems = new ItemStateChange[m_NodeCount];

            ItemStateChange[] tempItemList;

            if (firstNodeIndex <= secondNodeIndex)
            {
                m_ShiftEventItemIndex = 0;
                if (firstNodeIndex > 0)
                {
                    MakeAscendListForShiftEventArgs(0, firstNodeIndex - 1, false);
                }
                MakeAscendListForShiftEventArgs(firstNodeIndex, secondNodeIndex, true);
                if (secondNodeIndex < (m_NodeCount - 1))
                {
                    MakeAscendListForShiftEventArgs(secondNodeIndex + 1, m_NodeCount - 1, false);
                }
                // Copies only the filled entries, so the event receives an exactly sized array.
                tempItemList = new ItemStateChange[m_ShiftEventItemIndex];
                for (int i = 0; i < m_ShiftEventItemIndex; i++)
                {
                    tempItemList[i] = m_ShiftEventArgsItems[i];
                }
            }
            else
            {
                // When the anchor lies below the clicked node, the range ends are swapped, so the
                // list stays in top-to-bottom order.
                m_ShiftEventItemIndex = 0;
                if (secondNodeIndex > 0)
                {
                    MakeAscendListForShiftEventArgs(0, secondNodeIndex - 1, false);
                }
                MakeAscendListForShiftEventArgs(secondNodeIndex, firstNodeIndex, true);
                if (firstNodeIndex < (m_NodeCount - 1))
                {
                    MakeAscendListForShiftEventArgs(firstNodeIndex + 1, m_NodeCount - 1, false);
                }
                tempItemList = new ItemStateChange[m_ShiftEventItemIndex];
                for (int i = 0; i < m_ShiftEventItemIndex; i++)
                {
                    tempItemList[i] = m_ShiftEventArgsItems[i];
                }
            }

            updateHighlightManyEventArgs = new UIUpdateHighlightManyEventArgs(tempItemList);
            Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Before firing change many highlights event for Shift Click");
            EventHelper.FireEventSynchronously(m_ChangeHighlightManyEvent, new object[] { m_TreeViewUIControlInst, updateHighlightManyEventArgs });

        }

        /// <summary>
        /// Depth-first search for the first descendant whose DisplayPreferences is IPlotPreferences
        /// with Anchored set. Each child is tested before its own subtree, and then the search
        /// moves to the next child. On any exception it returns false with a null anchorNode.
        /// </summary>
        internal bool IsDescendentAnchored(UltraTreeNode parentNode,out UltraTreeNode anchorNode)
        {
            bool bFlag = false;
            anchorNode = null;
            int i = 0;
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IsDescendentAnchored", Tm.Start);
                bool childFlag = false;
                for (i = 0; i < parentNode.Nodes.Count; i++)
                {
                    StateOfNode stateOfNode = GetStateOfNode(parentNode.Nodes[i].Key);
                    if (stateOfNode.DataItem.DisplayPreferences is IPlotPreferences)
                    {
                        bFlag = (stateOfNode.DataItem.DisplayPreferences as IPlotPreferences).Anchored;
                    }
                    if (bFlag)
                    {
                        anchorNode = parentNode.Nodes[i];
                        return true;
                    }
                    // A failed recursive call sets anchorNode back to null, so only a successful
                    // branch leaves it set.
                    childFlag = IsDescendentAnchored(parentNode.Nodes[i],out anchorNode);
                    if (childFlag)
                        return true;
                }
                anchorNode = null;
                return false;
            }
            catch
            {
                anchorNode = null;
                return false;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IsDescendentAnchored", Tm.Finish);
            }
        }

        /// <summary>
        /// Selection never happens here. The exact modifier state chooses which highlight request
        /// to fire, and Shift+Ctrl behaves exactly like Shift.
        /// </summary>
        protected override void OnBeforeSelect(BeforeSelectEventArgs args)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::OnBeforeSelect", Tm.Start);
                // Cancell the on select event which may raised when the tree had lost focus
                // the reason is why the tree doesn't hide the highlight when lost focus
                // so when control get focus again ,have highlight on the active node
                args.Cancel = true;
                // Modifiers are compared for exact equality, so combinations that include Alt
                // match none of the branches, and no event fires.
                if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
                {
                    // With no range start yet, the last active node is used, and failing that the
                    // first root node.
                    if (null == m_FirstNodeForShift)
                    {
                        if (null != m_LastActiveNode)
                        {
                            m_FirstNodeForShift = m_LastActiveNode;
                        }
                        else
                        {
                            m_FirstNodeForShift = base.Nodes[0];
                        }
                    }
                    m_SecondNodeForShift = args.NewSelections[0];
                    ProcessForShiftClick(args);
                }
                else if (Control.ModifierKeys == Keys.Shift)
                {
                    if (null == m_FirstNodeForShift)
                    {
                        if (null != m_LastActiveNode)
                        {
                            m_FirstNodeForShift = m_LastActiveNode;
                        }
                        else
                        {
                            m_FirstNodeForShift = base.Nodes[0];
                        }
                    }
                    m_SecondNodeForShift = args.NewSelections[0];
                    ProcessForShiftClick(args);
                }
                else if (Control.ModifierKeys == Keys.Control)
                {
                    // Ctrl and plain clicks move the Shift range start to the tree's current
                    // ActiveNode before the event is fired.
                    m_FirstNodeForShift = base.ActiveNode;
                    RaiseEventForCtrlClick(args);
                }
                else if (Keys.None == Control.ModifierKeys)
                {
                    m_FirstNodeForShift = base.ActiveNode;
                    RaiseChangeHighlightEvent(args);
                }

                // The base method runs with Cancel already set to true.
                base.OnBeforeSelect(args);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::OnBeforeSelect", Tm.Finish);
            }
        }

        /// <summary>
        /// User check clicks are cancelled and reported as a mark request for the node's item ID.
        /// The check box changes only when CalledFromInterface is true.
        /// </summary>
        protected override void OnBeforeCheck(BeforeCheckEventArgs args)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::OnBeforeCheck", Tm.Start);
                if (false == CalledFromInterface)
                {
                    args.Cancel = true;
                    string key;
                    int itemID;
                    UIUpdateMarkEventArgs updateMarkEventArgs;
                    key = args.TreeNode.Key;
                    itemID = Convert.ToInt32(key, 10);
                    updateMarkEventArgs = new UIUpdateMarkEventArgs(itemID);
                    Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Before firing change mark eventElementID:" + itemID);
                    EventHelper.FireEventSynchronously(m_ChangeMarkEvent, new object[] { m_TreeViewUIControlInst, updateMarkEventArgs });
                }

                base.OnBeforeCheck(args);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::OnBeforeCheck", Tm.Finish);
            }
        }

        /// <summary>
        /// Delete fires the delete event and is not passed to the base control. Every other key is
        /// handled by the base control. Modifiers are not checked, so Shift+Delete also fires the
        /// event.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs args)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::OnKeyDown " + args.KeyCode.ToString(), Tm.Start);
                if (Keys.Delete == args.KeyCode)
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Before firing delete event");
                    EventHelper.FireEventSynchronously(m_DeleteEvent, new object[] { m_TreeViewUIControlInst, EventArgs.Empty });
                }
                else
                {
                    base.OnKeyDown(args);
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::OnKeyDown", Tm.Finish);
            }
        }

        /// <summary>
        /// Shows the error tooltip for Invalid items and the change tooltip for Modified ones. For
        /// any other status the tooltip is left as it was. The tooltip is set on the whole tree,
        /// not on the node.
        /// </summary>
        protected override void OnMouseEnterElement(UIElementEventArgs e)
        {
            if (e.Element is NodeSelectableAreaUIElement)
            {
                NodeSelectableAreaUIElement nodeSelectableElement =
                    e.Element as NodeSelectableAreaUIElement;
                StateOfNode stateOfNode = GetStateOfNode(nodeSelectableElement.Node.Key);
                if (ValidationStatus.Invalid == stateOfNode.DataItem.DisplayPreferences.ValidationStatus)
                {
                    m_ToolTip.SetToolTip(this, treeresource.ErrorTooltip);
                    m_ToolTip.Active = true;
                }
                else if (ValidationStatus.Modified == stateOfNode.DataItem.DisplayPreferences.ValidationStatus)
                {
                    m_ToolTip.SetToolTip(this, treeresource.ChangeTooltip);
                    m_ToolTip.Active = true;
                }
            }
        }

        /// <summary>
        /// Leaving a node's selectable area turns the tooltip off, whichever text it held.
        /// </summary>
        protected override void OnMouseLeaveElement(UIElementEventArgs e)
        {
            if (e.Element is NodeSelectableAreaUIElement)
            {
                m_ToolTip.Active = false;
            }
        }

        protected override void OnAfterActivate(NodeEventArgs args)
        {
            if (null != this)
            {
                // When the focus was lost and the view of this node
                // was scrolled, the highlight rect of the node will not
                // be moved. This is a bug.
                //
                // Use Invalidate to refresh the view so that the 
                // highlight rect will appear in the correct place.
                this.Invalidate();
            }
        }

        /// <summary>
        /// A right click without Ctrl or Shift opens a context menu. On a node that is not
        /// highlighted, the node first becomes active, the Shift range restarts there, and a
        /// single-highlight request is fired. On a node that is already highlighted, only the menu
        /// is requested. On empty space a Background menu with no item is requested. Right clicks
        /// with Ctrl or Shift do nothing, and other buttons go to the base control.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs args)
        {

            if (args.Button == MouseButtons.Right)
            {
                if ((Control.ModifierKeys != Keys.Control) && (Control.ModifierKeys != Keys.Shift) && (Control.ModifierKeys != (Keys.Control | Keys.Shift)))
                {//must be right side menu
                    UltraTreeNode clickedNode;
                    clickedNode = base.GetNodeFromPoint(args.Location);

                    if (clickedNode != null)
                    {
                        StateOfNode clickedStateOfNode;
                        clickedStateOfNode = GetStateOfNode(clickedNode.Key);

                        // Leaving a highlighted node's state alone keeps any multi-item highlight
                        // in place for the menu.
                        if (!clickedStateOfNode.DataItem.DisplayPreferences.Highlighted)
                        {
                            //Set the clickedNode as active node
                            base.ActiveNode = clickedNode;
                            SetActiveNode(clickedNode);
                            UIUpdateHighlightEventArgs updateHighlightEventArgs;
                            updateHighlightEventArgs = new UIUpdateHighlightEventArgs(clickedStateOfNode.DataItem.ItemID);
                            EventHelper.FireEventSynchronously(m_ChangeHighlightEvent, new object[] { m_TreeViewUIControlInst, updateHighlightEventArgs });
                            UIDisplayContextMenuEventArgs displayContextMenuEventArgs;
                            displayContextMenuEventArgs = new UIDisplayContextMenuEventArgs(ContextMenuLocation.Node, clickedStateOfNode.DataItem, null);
                            EventHelper.FireEventSynchronously(m_ShowContextMenuEvent, new object[] { m_TreeViewUIControlInst, displayContextMenuEventArgs });
                        }
                        else
                        {
                            UIDisplayContextMenuEventArgs displayContextMenuEventArgs;
                            displayContextMenuEventArgs = new UIDisplayContextMenuEventArgs(ContextMenuLocation.Node, clickedStateOfNode.DataItem, null);
                            EventHelper.FireEventSynchronously(m_ShowContextMenuEvent, new object[] { m_TreeViewUIControlInst, displayContextMenuEventArgs });

                        }
                    }
                    else
                    {
                        UIDisplayContextMenuEventArgs displayContextMenuEventArgs;
                        displayContextMenuEventArgs = new UIDisplayContextMenuEventArgs(ContextMenuLocation.Background, null, null);
                        EventHelper.FireEventSynchronously(m_ShowContextMenuEvent, new object[] { m_TreeViewUIControlInst, displayContextMenuEventArgs });
                    }
                }
            }
            else
            {
                base.OnMouseClick(args);
            }
        }

        /// <summary>
        /// For the spec anchor and then the chrom anchor, when its mode is on and
        /// HighestCollapsedParentNode returns a node, ForceAnchorOnItem is called with false on the
        /// node whose icon is currently drawn and with true on the returned node. The out node then
        /// becomes the new drawn node. Any exception is traced and swallowed, which also skips
        /// MoveSubTreeToView and the base call.
        /// </summary>
        protected override void OnAfterExpand(NodeEventArgs args)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::OnAfterExpand", Tm.Start);
                UltraTreeNode expandedNode = args.TreeNode;
                UltraTreeNode anchorNode;
                UltraTreeNode tempAnchorNodeIconDrawned;
                UltraTreeNode anchoredChildInCollrapsedParent = m_TreeViewUIControlInst.HighestCollapsedParentNode(m_TreeViewUIControlInst.m_ChromAnchorNode, expandedNode);
                UltraTreeNode anchoredChildInCollrapsedParentSpec = m_TreeViewUIControlInst.HighestCollapsedParentNode(m_TreeViewUIControlInst.m_SpecAnchorNode, expandedNode);
                if (m_TreeViewUIControlInst.m_AnchoredSpecMode && (anchoredChildInCollrapsedParentSpec != null))
                {
                    m_TreeViewUIControlInst.ForceAnchorOnItem(m_TreeViewUIControlInst.m_SpecAnchorNodeIconDrawn, false, m_TreeViewUIControlInst.m_AnchoredSpecMode,out anchorNode);
                    m_TreeViewUIControlInst.ForceAnchorOnItem(anchoredChildInCollrapsedParentSpec, true, m_TreeViewUIControlInst.m_AnchoredSpecMode,out anchorNode);
                    m_TreeViewUIControlInst.m_SpecAnchorNodeIconDrawn = anchorNode;
                }
                if (m_TreeViewUIControlInst.m_AnchoredChromMode && (anchoredChildInCollrapsedParent != null))
                {
                    m_TreeViewUIControlInst.ForceAnchorOnItem(m_TreeViewUIControlInst.m_ChromAnchorNodeIconDrawn, false, m_TreeViewUIControlInst.m_AnchoredChromMode,out tempAnchorNodeIconDrawned);
                    m_TreeViewUIControlInst.ForceAnchorOnItem(anchoredChildInCollrapsedParent, true, m_TreeViewUIControlInst.m_AnchoredChromMode,out tempAnchorNodeIconDrawned);
                    m_TreeViewUIControlInst.m_ChromAnchorNodeIconDrawn = tempAnchorNodeIconDrawned;
                }
                MoveSubTreeToView(expandedNode);
                base.OnAfterExpand(args);
            }
            catch
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::OnAfterExpand", Tm.Caught);
            }
        }

        /// <summary>
        /// Applies the same anchor icon reassignment as OnAfterExpand, spec first and then chrom,
        /// but does not scroll. Exceptions are traced and swallowed, which skips the base call.
        /// </summary>
        protected override void OnAfterCollapse(NodeEventArgs args)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::OnAfterCollapse", Tm.Start);
                UltraTreeNode ExpandedNode = args.TreeNode;
                UltraTreeNode anchoredChildInCollrapsedParent = m_TreeViewUIControlInst.HighestCollapsedParentNode(m_TreeViewUIControlInst.m_ChromAnchorNode, ExpandedNode);
                UltraTreeNode anchoredChildInCollrapsedParentforSpec = m_TreeViewUIControlInst.HighestCollapsedParentNode(m_TreeViewUIControlInst.m_SpecAnchorNode, ExpandedNode);
                UltraTreeNode tempAnchorNodeIconDrawned;
                if (m_TreeViewUIControlInst.m_AnchoredSpecMode && (anchoredChildInCollrapsedParentforSpec != null))
                {
                    m_TreeViewUIControlInst.ForceAnchorOnItem(m_TreeViewUIControlInst.m_SpecAnchorNodeIconDrawn, false, m_TreeViewUIControlInst.m_AnchoredSpecMode,out tempAnchorNodeIconDrawned);
                    m_TreeViewUIControlInst.ForceAnchorOnItem(anchoredChildInCollrapsedParentforSpec, true, m_TreeViewUIControlInst.m_AnchoredSpecMode,out tempAnchorNodeIconDrawned);
                    m_TreeViewUIControlInst.m_SpecAnchorNodeIconDrawn = tempAnchorNodeIconDrawned;
                }
                if (m_TreeViewUIControlInst.m_AnchoredChromMode && (anchoredChildInCollrapsedParent != null))
                {
                    m_TreeViewUIControlInst.ForceAnchorOnItem(m_TreeViewUIControlInst.m_ChromAnchorNodeIconDrawn, false, m_TreeViewUIControlInst.m_AnchoredChromMode,out tempAnchorNodeIconDrawned);
                    m_TreeViewUIControlInst.ForceAnchorOnItem(anchoredChildInCollrapsedParent, true, m_TreeViewUIControlInst.m_AnchoredChromMode,out tempAnchorNodeIconDrawned);
                    m_TreeViewUIControlInst.m_ChromAnchorNodeIconDrawn = tempAnchorNodeIconDrawned;
                }
                base.OnAfterCollapse(args);
            }
            catch
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::OnAfterCollapse", Tm.Caught);
            }
        }

        /// <summary>
        /// Collects the nodes to refresh. It starts from TopNode and follows NextVisibleNode while
        /// the next node is in view, then adds up to three nodes below the view, then adds the
        /// control's pending chrom and spec anchor nodes if they are not already listed. With ten
        /// nodes in view, the list holds at most thirteen plus two anchor nodes. An empty tree
        /// yields an empty list.
        /// </summary>
        public List<UltraTreeNode> GetVisibleNodes()
        {
            List<UltraTreeNode> nodeList = new List<UltraTreeNode>();
            try
            {
                UltraTreeNode topNode = base.TopNode;
                //The first node may be null when the tree is empty.
                if (topNode != null)
                {
                    nodeList.Add(topNode);
                    UltraTreeNode nextNode = topNode;
                    // IsInView stops the walk at the first visible node that is scrolled out of
                    // view.
                    while (nextNode.NextVisibleNode != null && nextNode.NextVisibleNode.IsInView == true)
                    {
                        nodeList.Add(nextNode.NextVisibleNode);
                        nextNode = nextNode.NextVisibleNode;
                    }
                    //Add the next three nodes
                    for (int i = 0; i < 3; i++)
                    {
                        if (nextNode != null && nextNode.NextVisibleNode != null)
                        {
                            nodeList.Add(nextNode.NextVisibleNode);
                            nextNode = nextNode.NextVisibleNode;
                        }
                    }
                    // The anchor nodes are added even when they are off screen, so they are
                    // refreshed on every paint.
                    if (m_TreeViewUIControlInst.m_ChromNodeTobeAnchored != null && !nodeList.Contains(m_TreeViewUIControlInst.m_ChromNodeTobeAnchored))
                    {
                        nodeList.Add(m_TreeViewUIControlInst.m_ChromNodeTobeAnchored);
                    }
                    if (m_TreeViewUIControlInst.m_SpecNodeTobeAnchored != null && !nodeList.Contains(m_TreeViewUIControlInst.m_SpecNodeTobeAnchored))
                    {
                        nodeList.Add(m_TreeViewUIControlInst.m_SpecNodeTobeAnchored);
                    }
                }
            }
            catch (NullReferenceException)
            {
                // Exception happens is in this method, tree view is empty or some other reasons
                // For tree view is empty,just catch it.
            }
            // After a NullReferenceException, the nodes gathered so far are still returned.
            return nodeList;
        }
        /// <summary>
        /// When not already updating, this turns off the tree's events, asks the control to update
        /// each gathered node from the last to the first, then restores events and paints. While
        /// m_OnPaintFlag is true, a call paints nothing at all.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::OnPaint", Tm.Start);
                if (m_OnPaintFlag == false)
                {
                    // The tree's events are suppressed while nodes are updated, so changes made by
                    // UpdateNodeOnEvent do not raise them.
                    this.EventManager.AllEventsEnabled = false;

                    List<UltraTreeNode> nodeList = GetVisibleNodes();

                    try
                    {
                        for (int i = nodeList.Count - 1; i >= 0; i--)
                        {
                            // The flag is set before each update, so a paint raised during
                            // UpdateNodeOnEvent returns without updating or painting.
                            m_OnPaintFlag = true;
                            m_TreeViewUIControlInst.UpdateNodeOnEvent(nodeList[i]);
                        }
                    }
                    finally
                    {
                        // Events and the flag are always restored, even when a node update throws.
                        this.EventManager.AllEventsEnabled = true;
                        m_OnPaintFlag = false;
                    }
                    // base.OnPaint runs only if the update loop finished without throwing.
                    base.OnPaint(pe);
                }
            }

            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::OnPaint", Tm.Finish);
            }
        }
    }//end class
}
