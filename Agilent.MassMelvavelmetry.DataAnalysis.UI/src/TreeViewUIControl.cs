/*
 * Shows data items as a checkbox tree under a drop-down for choosing the organization mode, and
 * keeps the tree in step with changes pushed through IUIUpdateDisplay. AddItem creates a node,
 * stores a StateOfNode in its Tag with the item and an ItemAdded action, and marks it dirty.
 * UpdateItem queues further actions on that state. UpdateNodeOnEvent later replays the queued
 * actions onto the node's colors, check box, text and icons; Resume runs it for the visible nodes
 * after Pause has suspended painting with BeginUpdate. Anchor icons for one chromatogram node and
 * one spectrum node are drawn on the right of the highest collapsed ancestor, so they stay
 * visible. Handlers added to the public events are handed on to the tree wrapper, which raises
 * them for user actions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Agilent.MassMelvavelmetry.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Implements IUIUpdateDisplay for pushing item changes into the tree and IUIViewDisplay for
    /// organization mode, subtree expansion and anchor modes, and declares its own public Dispose
    /// alongside the one inherited from the base control.
    /// </summary>
    public class TreeViewUIControl : UserControl, IUIUpdateDisplay, IUIViewDisplay, IDisposable
    {

        #region fields

        /// <summary>
        /// Every trace call in the class is gated on this switch's Verbose level, so tracing costs
        /// only the level check unless the "TreeView" switch is configured.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("TreeView", "TreeViewUIControl debugging");
        /// <summary>
        /// Holds every node of the tree; nodes and their StateOfNode objects are looked up through
        /// it by item ID or by key.
        /// </summary>
        private UltraTreeWrapper m_UltraTreeWrapper;
        /// <summary>
        /// Set once by Dispose; the interface entry points read it through Disposed and throw
        /// ObjectDisposedException once it is true.
        /// </summary>
        private bool m_Disposed = false;
        /// <summary>
        /// Only the most recently created node state; each node keeps its own state in its Tag, so
        /// this field is overwritten on every AddItem.
        /// </summary>
        private StateOfNode m_State;
        /// <summary>
        /// Records the node made active when a highlight arrived from outside this control.
        /// </summary>
        private UltraTreeNode m_LastActiveNode;

        /// <summary>
        /// Loaded on first use by GetAnchorIcon, then the same bitmap is reused for every anchor
        /// icon.
        /// </summary>
        private Bitmap m_AnchorBitmap;

        /// <summary>
        /// The node currently carrying the chromatogram anchor icon; it can be a collapsed ancestor
        /// of the anchored node rather than that node itself, and is null when no icon is shown.
        /// </summary>
        internal UltraTreeNode m_ChromAnchorNodeIconDrawn;
        /// <summary>
        /// The node of the chromatogram item whose plot preferences say it is anchored.
        /// </summary>
        internal UltraTreeNode m_ChromAnchorNode;
        /// <summary>
        /// Set in AddItem together with m_ChromAnchorNode when an anchored chromatogram is added.
        /// </summary>
        internal UltraTreeNode m_ChromNodeTobeAnchored;

        /// <summary>
        /// Spectrum counterparts of the three chromatogram anchor fields, with the same meanings.
        /// </summary>
        internal UltraTreeNode m_SpecNodeTobeAnchored;
        internal UltraTreeNode m_SpecAnchorNodeIconDrawn;
        internal UltraTreeNode m_SpecAnchorNode;

        /// <summary>
        /// Backing delegates for the public events; each add or remove accessor passes the combined
        /// delegate on to the wrapper.
        /// </summary>
        private event UIUpdateHighlightEventHandler m_ChangeHighlightEvent;
        private event UIUpdateHighlightManyEventHandler m_ChangeHighlightManyEvent;
        private event UIUpdateMarkEventHandler m_ChangeMarkEvent;
        private event UIUpdateDeleteEventHandler m_DeleteEvent;
        private event UIUpdateContextMenuEventHandler m_ShowContextMenuEvent;
        /// <summary>
        /// Current organization mode, kept equal to the combo box selection: index 0 is TimeBased,
        /// index 1 is AnalysisCentric.
        /// </summary>
        private DataView m_OrganizationMode;

        private ComboBox m_ComboBoxOrganizationMode;

        /// <summary>
        /// Recolored chromatogram icons keyed by the item's primary color, so each color's bitmap
        /// is built once and then shared by every node of that color.
        /// </summary>
        private Dictionary<Color, Bitmap> m_ChromTable;

        /// <summary>
        /// Same cache for spectrum icons.
        /// </summary>
        private Dictionary<Color, Bitmap> m_SpecTable;

        /// <summary>
        /// Check mark status keyed by item ID as a string, for items added or updated since the
        /// last Pause; only the first status per key is kept. Pause clears it and Resume walks its
        /// keys to collapse unchecked subtrees.
        /// </summary>
        private Dictionary<string, CheckMarkStatus> m_TreeViewState;

        /// <summary>
        /// Anchor icons are drawn only while the mode flag for the item's type is true;
        /// ForceAnchorOnItem erases instead when it is false.
        /// </summary>
        internal bool m_AnchoredChromMode;
        internal bool m_AnchoredSpecMode;

        #endregion

        /// <summary>
        /// Set by Pause and cleared by the first AddItem after it, so only the first node added in
        /// a pause cycle is recorded.
        /// </summary>
        private bool m_FlagPauseCalled = false;
        /// <summary>
        /// The first node added after Pause; Resume scrolls it into view if it is off screen.
        /// </summary>
        internal UltraTreeNode m_FirstAddedNodeAfterPause;
        internal bool m_OnPaintCalledFromResume = false;
        /// <summary>
        /// Tells Resume that m_FirstAddedNodeAfterPause was set during this pause cycle; Resume
        /// clears it after scrolling.
        /// </summary>
        private bool m_AddCalled = false;
        /// <summary>
        /// Init builds the child controls; ResizeRedraw makes the whole control repaint when its
        /// size changes.
        /// </summary>
        public TreeViewUIControl()
        {
            Init();
            this.ResizeRedraw = true;
        }

        #region Public Methods

        #region dispose

        /// <summary>
        /// Checked by the interface methods before they touch the tree.
        /// </summary>
        protected bool Disposed
        {
            get { return m_Disposed; }
        }

        /// <summary>
        /// Exposes the inner tree so tests can inspect the nodes directly.
        /// </summary>
        public UltraTreeWrapper TreeObjectForTesting
        {
            get { return m_UltraTreeWrapper; }
        }
        /// <summary>
        /// The lock on this instance serializes concurrent calls so Cleanup runs at most once;
        /// later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (!m_Disposed)
                {
                    Cleanup();

                    //remember that this has been disposed
                    m_Disposed = true;

                    //remove this object from the finalize queue
                    GC.SuppressFinalize(this);
                }
            }
        }

        /// <summary>
        /// Disposes the tree wrapper, drops every event subscriber and the icon caches, then
        /// disposes the base control; overrides add their own cleanup here.
        /// </summary>
        protected virtual void Cleanup()
        {
            m_UltraTreeWrapper.Dispose();

            m_ChangeHighlightEvent = null;
            m_ChangeMarkEvent = null;
            m_DeleteEvent = null;
            m_ChangeHighlightManyEvent = null;
            m_ShowContextMenuEvent = null;

            m_ChromTable = null;
            m_SpecTable = null;
            base.Dispose();
        }
        ~TreeViewUIControl()
        {
            // Managed UI objects may already be finalized and belong to the UI thread, so
            // nothing is released from the finalizer thread.
        }

        /// <summary>
        /// Sets only the control's name.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "TreeViewUIControl";
        }

        #endregion

        #region Init

        /// <summary>
        /// This method initializes the treeview control
        /// </summary>
        public void Init()
        {
            // The tree is created first, docked to fill the control and given a reference back to
            // it through SetInstance.
            Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Initializing the component", Tm.Start);
            m_UltraTreeWrapper = new UltraTreeWrapper();
            m_UltraTreeWrapper.Parent = this;
            m_UltraTreeWrapper.SetInstance(this);
            m_AnchorBitmap = null;
            // Every node starts in check box style; ChangeCheckMark later switches nodes with a
            // partial status to Standard, which shows no check box.
            m_UltraTreeWrapper.Override.NodeStyle = NodeStyle.CheckBox;
            m_UltraTreeWrapper.Dock = DockStyle.Fill;
            m_UltraTreeWrapper.ExpansionIndicatorColor = Color.Black;
            m_UltraTreeWrapper.ScrollBounds = ScrollBounds.ScrollToLastItem;

            // A drop-down list style lets the user pick only the listed modes, with no free text.
            m_ComboBoxOrganizationMode = new ComboBox();
            m_ComboBoxOrganizationMode.DropDownStyle = ComboBoxStyle.DropDownList;
            m_ComboBoxOrganizationMode.Parent = this;
            m_ComboBoxOrganizationMode.Dock = DockStyle.Top;
            // Item 0 is TimeBased and item 1 is AnalysisCentric; the selection handler relies on
            // this index order.
            m_ComboBoxOrganizationMode.Items.Add((BaseUtilities.GetEnumString(DataView.TimeBased, true)));
            m_ComboBoxOrganizationMode.Items.Add((BaseUtilities.GetEnumString(DataView.AnalysisCentric, true)));
            // The selection and the field are set before the handler is attached, so setting up
            // the combo box raises no OrganizationChangedEvent.
            m_ComboBoxOrganizationMode.SelectedIndex = 0;
            m_OrganizationMode = DataView.TimeBased;
            m_ComboBoxOrganizationMode.SelectedIndexChanged +=
                new EventHandler(m_ComboBoxOrganizationMode_SelectedIndexChanged);
            // Event delegates start empty and the icon caches and check mark record start as new,
            // empty dictionaries.
            m_ChangeHighlightEvent = null;
            m_ChangeMarkEvent = null;
            m_DeleteEvent = null;
            m_ChangeHighlightManyEvent = null;
            m_ShowContextMenuEvent = null;
            m_ChromTable = new Dictionary<Color, Bitmap>();
            m_SpecTable = new Dictionary<Color, Bitmap>();
            m_TreeViewState = new Dictionary<string, CheckMarkStatus>();
            Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Initializing the component", Tm.Finish);

        }

        /// <summary>
        /// The wrapper's CalledFromInterface flag is raised only while the checked state is
        /// written, marking the change as made through this control's interface; if the assignment
        /// throws, the finally blocks of the interface methods clear the flag again.
        /// </summary>
        private void SetMarkState(ref UltraTreeNode treeNode, bool bMarkState)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Function SetMarkState", Tm.Start);
            m_UltraTreeWrapper.CalledFromInterface = true;

            if (bMarkState)
            {
                treeNode.CheckedState = CheckState.Checked;
            }
            else
            {
                treeNode.CheckedState = CheckState.Unchecked;
            }
            m_UltraTreeWrapper.CalledFromInterface = false;
            Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Function SetMarkState", Tm.Finish);
        }

        /// <summary>
        /// set the left images of the nodes depending on the item type
        /// </summary>
        private void SetLeftImageForNode(IDataItem dataItem, ref UltraTreeNode treeNode)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::SetLeftImageForNode", Tm.Start);
                // Clearing first keeps repeated calls, such as the EnableIntegration and
                // DisableIntegration updates, from stacking several icons on one node.
                treeNode.LeftImages.Clear();
                IDisplayPreferences dp = dataItem.DisplayPreferences;
                ResourceManager resViewManager = new ResourceManager("Agilent.MassMelvavelmetry.DataAnalysis.treeresource", this.GetType().Assembly);
                // Spectrum and chromatogram items get a recolored copy of their base icon; data
                // files with application or method settings get a fixed icon; any other item gets
                // no left image.
                if (dataItem.ItemType == ItemType.Spectrum)
                {
                    Bitmap newbit;
                    // On a cache miss the base icon is copied and every pixel that is not opaque
                    // pure white is painted with the primary color; a red item thus gets a red
                    // icon on white, and the next red spectrum reuses the same cached bitmap.
                    if (!(m_SpecTable.ContainsKey(dp.PrimaryColor)))
                    {
                        Bitmap oldbit = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.spectrumSimplified;
                        newbit = new Bitmap(oldbit);
                        for (int i = 0; i < oldbit.Height; i += 1)
                        {
                            for (int j = 0; j < oldbit.Width; j += 1)
                            {
                                // Colors compare by ARGB here, so only opaque white (alpha 255) is
                                // kept; a transparent pixel counts as non-white and is painted
                                // too.
                                if (newbit.GetPixel(i, j) != Color.FromArgb(255, 255, 255))
                                {
                                    newbit.SetPixel(i, j, dp.PrimaryColor);
                                }
                            }
                        }
                        m_SpecTable.Add(dp.PrimaryColor, newbit);
                    }
                    else
                    {
                        newbit = m_SpecTable[dp.PrimaryColor];
                    }
                    treeNode.LeftImages.Add(newbit);
                }
                else if (dataItem.ItemType == ItemType.Chromatogram)
                {
                    Bitmap newbit;
                    // Same recoloring as for spectra, using the chromatogram base icon and its own
                    // cache.
                    if (!(m_ChromTable.ContainsKey(dp.PrimaryColor)))
                    {
                        Bitmap oldbit = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.chromatogramSimplified;
                        newbit = new Bitmap(oldbit);
                        for (int i = 0; i < oldbit.Height; i += 1)
                        {
                            for (int j = 0; j < oldbit.Width; j += 1)
                            {
                                if (newbit.GetPixel(i, j) != Color.FromArgb(255, 255, 255))
                                {
                                    newbit.SetPixel(i, j, dp.PrimaryColor);
                                }
                            }
                        }
                        m_ChromTable.Add(dp.PrimaryColor, newbit);
                    }
                    else
                    {
                        newbit = m_ChromTable[dp.PrimaryColor];
                    }

                    treeNode.LeftImages.Add(newbit);
                }
                // These checks run even after a spectrum or chromatogram image was added, but a
                // data file item matches neither of the earlier branches, so it gets only this
                // icon.
                if (dataItem.ItemType == ItemType.DataFile && dataItem.ItemGroup == ItemGroup.ApplicationSettings)
                {
                    treeNode.LeftImages.Add(Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.appsettingNode);
                }
                else if (dataItem.ItemType == ItemType.DataFile && dataItem.ItemGroup == ItemGroup.MethodSettings)
                {
                    treeNode.LeftImages.Add(Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.methodNode);
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Function SetMarkState", Tm.Finish);
            }
        }

        #endregion

        #region anchored

        /// <summary>
        /// Magenta is made transparent once, when the bitmap is first loaded; every anchored node
        /// then shares this one bitmap.
        /// </summary>
        private Bitmap GetAnchorIcon()
        {
            if (m_AnchorBitmap == null)
            {
                m_AnchorBitmap = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.Anchor;
                m_AnchorBitmap.MakeTransparent(Color.Magenta);
            }
            return m_AnchorBitmap;
        }

        /// <summary>
        /// Always clears the given node's right images, then draws the anchor only when both
        /// showAnchoredFlag and mode are true, returning that node through anchoredNode, otherwise
        /// null. Callers pass their icon-drawn field as anchoredNode, so the field always names the
        /// node carrying the icon; with showAnchoredFlag false the call simply erases the icon and
        /// nulls the field. A null node clears nothing and yields null.
        /// </summary>
        internal void ForceAnchorOnItem(UltraTreeNode treeNode, bool showAnchoredFlag, bool mode, out UltraTreeNode anchoredNode)
        {
            if (treeNode == null)
            {
                anchoredNode = null;
                return;
            }
            treeNode.RightImages.Clear();
            if (showAnchoredFlag)
            {
                if (mode)
                {
                    treeNode.RightImages.Add(GetAnchorIcon());
                    anchoredNode = treeNode;
                    return;
                }
            }
            anchoredNode = null;
        }

        /// <summary>
        /// Records the item's node as the anchor of its type and draws the icon on its highest
        /// collapsed ancestor, or on the node itself when all its ancestors are expanded.
        /// </summary>
        private void ProcessAnchoredTrue(IDataItem dataItem, UltraTreeNode treeNode)
        {
            UltraTreeNode tmpNode = null;
            if (dataItem.ItemType == ItemType.Chromatogram)
            {
                m_ChromAnchorNode = treeNode;
                tmpNode = HighestCollapsedParentNode(m_ChromAnchorNode, null);

                if (tmpNode != null)
                {
                    ForceAnchorOnItem(tmpNode, true, m_AnchoredChromMode, out m_ChromAnchorNodeIconDrawn);
                }
            }
            else if (dataItem.ItemType == ItemType.Spectrum)
            {
                m_SpecAnchorNode = treeNode;
                tmpNode = HighestCollapsedParentNode(m_SpecAnchorNode, null);

                if (tmpNode != null)
                {
                    // When the spectrum's collapsed ancestor already carries the chromatogram
                    // icon, the spectrum icon is not drawn there, so clearing that node would not
                    // remove the chromatogram anchor; the spectrum's icon-drawn field keeps its
                    // old value.
                    if (tmpNode != m_ChromAnchorNodeIconDrawn)
                    {
                        ForceAnchorOnItem(tmpNode, true, m_AnchoredSpecMode, out m_SpecAnchorNodeIconDrawn);
                    }
                }
            }
        }

        /// <summary>
        /// Called for ItemAdded while applying queued actions; the node's own right images are
        /// cleared first, so nothing is drawn at all unless one of the anchor modes is on.
        /// </summary>
        private void ShowAnchorOnItemWhenAdded(IDataItem dataItem, UltraTreeNode treeNode)
        {
            //remove all anchors when added

            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::ShowAnchorOnItem", Tm.Start);
                treeNode.RightImages.Clear();
                if (m_AnchoredChromMode || m_AnchoredSpecMode)
                {
                    IPlotPreferences plotData = dataItem.DisplayPreferences as IPlotPreferences;
                    if (plotData != null)
                    {
                        if (plotData.Anchored)
                        {
                            ProcessAnchoredTrue(dataItem, treeNode);
                        }
                        else //!anchored
                        {
                            // A node that is not itself anchored may still be the collapsed
                            // ancestor carrying an icon; since its right images were just cleared,
                            // the icon is redrawn on it. If the mode for that type is off, the
                            // icon stays erased and the field becomes null.
                            if (treeNode == m_ChromAnchorNodeIconDrawn)
                            {
                                ForceAnchorOnItem(treeNode, true, m_AnchoredChromMode, out m_ChromAnchorNodeIconDrawn);
                            }
                            else if (treeNode == m_SpecAnchorNodeIconDrawn)
                            {
                                ForceAnchorOnItem(treeNode, true, m_AnchoredSpecMode, out m_SpecAnchorNodeIconDrawn);
                            }
                        }
                    }
                    else
                    {
                        if (treeNode == m_ChromAnchorNodeIconDrawn)
                        {
                            ForceAnchorOnItem(treeNode, true, m_AnchoredChromMode, out m_ChromAnchorNodeIconDrawn);
                        }
                        else if (treeNode == m_SpecAnchorNodeIconDrawn)
                        {
                            ForceAnchorOnItem(treeNode, true, m_AnchoredSpecMode, out m_SpecAnchorNodeIconDrawn);
                        }
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::ShowAnchorOnItem", Tm.Finish);
            }
        }

        /// <summary>
        /// Called directly from UpdateItem when the anchored flag changes, not through the queued
        /// actions, so the icon moves at once.
        /// </summary>
        private void ShowAnchorOnItemWhenUpdated(IDataItem dataItem, UltraTreeNode treeNode)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::ShowAnchorOnItem", Tm.Start);
                treeNode.RightImages.Clear();
                if (m_AnchoredChromMode || m_AnchoredSpecMode)
                {
                    IPlotPreferences plotData = dataItem.DisplayPreferences as IPlotPreferences;
                    if (plotData != null)
                    {
                        if (plotData.Anchored)
                        {
                            ProcessAnchoredTrue(dataItem, treeNode);
                        }
                        else // if not anchored
                        {
                            // Un-anchoring forgets the anchor node of the item's type and erases
                            // the icon from whichever node carries it for that type.
                            if (dataItem.ItemType == ItemType.Chromatogram)
                            {
                                m_ChromAnchorNode = null;
                                ForceAnchorOnItem(m_ChromAnchorNodeIconDrawn, false, m_AnchoredChromMode, out m_ChromAnchorNodeIconDrawn);
                            }
                            else if (dataItem.ItemType == ItemType.Spectrum)
                            {
                                m_SpecAnchorNode = null;
                                ForceAnchorOnItem(m_SpecAnchorNodeIconDrawn, false, m_AnchoredSpecMode, out m_SpecAnchorNodeIconDrawn);
                            }
                        }
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::ShowAnchorOnItem", Tm.Finish);
            }
        }

        #endregion

        #region UpdateNodeOnEvent

        /// <summary>
        /// Replays the node's queued actions in list order, but only while the dirty flag is set;
        /// the flag is then cleared so the same state is not replayed again until another add or
        /// update marks it dirty. A node without state is left untouched.
        /// </summary>
        public void UpdateNodeOnEvent(UltraTreeNode treeNode)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Function UpdateNodeOnEvent", Tm.Start);
                StateOfNode stateOfNode = m_UltraTreeWrapper.GetStateOfNode(treeNode.Key);
                if (stateOfNode != null)
                {
                    if (stateOfNode.DirtyFlag)
                    {
                        for (int i = 0; i < stateOfNode.Actions.Count; i++)
                        {
                            UpdateState(stateOfNode.DataItem, stateOfNode.Actions[i], ref treeNode, stateOfNode.InitiatedHereFlag);
                        }
                        stateOfNode.DirtyFlag = false;
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Function UpdateNodeOnEvent", Tm.Finish);
            }

        }

        #endregion

        #region private update methods

        /// <summary>
        /// Applies highlight and exhibit to the node's colors: highlighted nodes use the system
        /// highlight colors, non-exhibited ones gray text, and plain exhibited ones black text on
        /// the tree's back color.
        /// </summary>
        private void ChangeHighlightExhibit(UltraTreeNode treeNode, IDataItem dataItem)
        {
            IDisplayPreferences dp = dataItem.DisplayPreferences;
            if (dp.Highlighted)
            {
                treeNode.Override.NodeAppearance.BackColor = SystemColors.Highlight;
                treeNode.Override.NodeAppearance.ForeColor = SystemColors.HighlightText;
                if (!dp.Exhibit)
                {
                    treeNode.Override.NodeAppearance.ForeColor = SystemColors.GrayText;
                }
                // Walks up while each parent is also highlighted, ending at the top of the
                // highlighted chain: for A > B > C with B and C highlighted and A not, the walk
                // ends at B. Each ancestor's Tag must hold a StateOfNode, which AddItem sets.
                UltraTreeNode rootNode = treeNode;

                while (rootNode.Parent != null)
                {
                    StateOfNode rootState = (StateOfNode)rootNode.Parent.Tag;
                    if (rootState.DataItem.DisplayPreferences.Highlighted)
                        rootNode = rootNode.Parent;
                    else
                        break;
                }

                StateOfNode stateOfNode = m_UltraTreeWrapper.GetStateOfNode(treeNode.Key);
                // The active node is moved only when the highlight came from elsewhere; a
                // highlight made in this tree leaves the user's own active node alone.
                if (!stateOfNode.InitiatedHereFlag)
                {
                    m_UltraTreeWrapper.ActiveNode = rootNode;
                    m_LastActiveNode = m_UltraTreeWrapper.ActiveNode;
                    m_UltraTreeWrapper.SetActiveNode(m_LastActiveNode);
                }
            }
            else
            {
                treeNode.Override.NodeAppearance.BackColor = m_UltraTreeWrapper.Appearance.BackColor;
                if (dp.Exhibit)
                {
                    treeNode.Override.NodeAppearance.ForeColor = Color.Black;

                }
                else
                {
                    treeNode.Override.NodeAppearance.ForeColor = SystemColors.GrayText;
                }
            }
        }

        /// <summary>
        /// A partial status switches the node to Standard style, which shows no check box; any
        /// other status restores the check box style. The checked state is written only when it
        /// differs from the node's current state.
        /// </summary>
        private void ChangeCheckMark(UltraTreeNode treeNode, IDataItem dataItem)
        {
            IDisplayPreferences dp = dataItem.DisplayPreferences;
            if (dp.CheckMarkStatus != CheckMarkStatus.Partial)
            {
                treeNode.Override.NodeStyle = NodeStyle.CheckBox;
            }
            if ((dp.CheckMarkStatus == CheckMarkStatus.Checked) && (treeNode.CheckedState != CheckState.Checked))
            {
                SetMarkState(ref treeNode, true);
            }
            else if ((dp.CheckMarkStatus == CheckMarkStatus.Unchecked) && (treeNode.CheckedState != CheckState.Unchecked))
            {
                SetMarkState(ref treeNode, false);
            }
            else if (dp.CheckMarkStatus == CheckMarkStatus.Partial)
            {
                treeNode.Override.NodeStyle = NodeStyle.Standard;
            }
        }

        /// <summary>
        /// Maps one queued action onto the node. ItemAdded sets everything in order: colors, check
        /// mark, text, left icon, then anchor icon. Several actions change nothing in the tree.
        /// </summary>
        private void UpdateState(IDataItem dataItem, DataAction action, ref UltraTreeNode treeNode, bool initiatedHere)
        {

            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Function UpdateState", Tm.Start);

                switch (action)
                {
                    case DataAction.ItemAdded:
                        ChangeHighlightExhibit(treeNode, dataItem);
                        ChangeCheckMark(treeNode, dataItem);
                        treeNode.Text = dataItem.DisplayPreferences.Description;
                        SetLeftImageForNode(dataItem, ref treeNode);
                        ShowAnchorOnItemWhenAdded(dataItem, treeNode);
                        break;
                    case DataAction.ChangedHighlight:
                        ChangeHighlightExhibit(treeNode, dataItem);
                        break;
                    case DataAction.ChangedExhibit:
                        ChangeHighlightExhibit(treeNode, dataItem);
                        break;
                    case DataAction.ChangedCheckMark:
                        ChangeCheckMark(treeNode, dataItem);
                        break;
                    case DataAction.EnableBackgroundSubtraction:
                        treeNode.Text = dataItem.DisplayPreferences.Description;
                        break;
                    case DataAction.DisableBackgroundSubtraction:
                        treeNode.Text = dataItem.DisplayPreferences.Description;
                        break;
                    case DataAction.EnableIntegration:
                        SetLeftImageForNode(dataItem, ref treeNode);
                        break;
                    case DataAction.DisableIntegration:
                        SetLeftImageForNode(dataItem, ref treeNode);
                        break;
                    case DataAction.ExpandSubTree:
                        break;
                    case DataAction.MetaDataReceived:
                        break;
                    case DataAction.ChangedColor:
                        break;
                    case DataAction.SetupBasedOnEIC:
                        break;
                    default:
                        break;
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Function UpdateState", Tm.Finish);
            }

        }

        /// <summary>
        /// Depth-first search of the node's descendants, not the node itself, returning true at the
        /// first highlighted one; a node without children yields false.
        /// </summary>
        private bool HasHighlightedNodes(UltraTreeNode parentNode)
        {
            for (int i = 0; i < parentNode.Nodes.Count; i++)
            {
                StateOfNode stateOfNode = m_UltraTreeWrapper.GetStateOfNode(parentNode.Nodes[i].Key);
                if (stateOfNode.DataItem.DisplayPreferences.Highlighted)
                {
                    return true;
                }
                else
                {
                    if (HasHighlightedNodes(parentNode.Nodes[i]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Changes nothing itself: returns true only when no descendant is highlighted or
        /// exhibited, so a leaf yields true; Resume collapses the node when it does.
        /// </summary>
        private bool CollapseNodeAndSubTree(UltraTreeNode parentNode)
        {
            for (int i = 0; i < parentNode.Nodes.Count; i++)
            {
                StateOfNode stateOfNode = m_UltraTreeWrapper.GetStateOfNode(parentNode.Nodes[i].Key);
                if (stateOfNode.DataItem.DisplayPreferences.Highlighted)
                {
                    return false;
                }
                else if (stateOfNode.DataItem.DisplayPreferences.Exhibit)
                {
                    return false;
                }
                else
                {
                    if (!CollapseNodeAndSubTree(parentNode.Nodes[i]))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private void SetDirtyFlag(IDataItem dataItem, bool dirtyFlag, bool initiatedHereFlag)
        {
            // The node's state is looked up by the item ID written as a decimal string, the same
            // form of key used by m_TreeViewState; the node must already be in the tree.
            string nodeKey = Convert.ToString(dataItem.ItemID, 10);
            StateOfNode stateOfNode = m_UltraTreeWrapper.GetStateOfNode(nodeKey);
            stateOfNode.DirtyFlag = dirtyFlag;
            stateOfNode.InitiatedHereFlag = initiatedHereFlag;
        }

        /// <summary>
        /// For a highlighted item, scrolls the top of its highlighted chain of ancestors into view;
        /// the same upward walk as in ChangeHighlightExhibit.
        /// </summary>
        private void UpdateExpansion(UltraTreeNode changedNode, IDataItem dataItem)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Function UpdateExpansion", Tm.Start);
                if (dataItem.DisplayPreferences.Highlighted)
                {
                    UltraTreeNode currentNode = changedNode;
                    while (currentNode.Parent != null)
                    {
                        StateOfNode currentState = (StateOfNode)currentNode.Parent.Tag;
                        if (currentState.DataItem.DisplayPreferences.Highlighted)
                            currentNode = currentNode.Parent;
                        else
                            break;
                    }

                    if (!currentNode.IsInView)
                    {
                        currentNode.BringIntoView();
                    }
                }
                // The stored item is replaced with the incoming one, so later replays of queued
                // actions read the newest display preferences.
                StateOfNode stateOfNode = m_UltraTreeWrapper.GetStateOfNode(changedNode.Key);
                stateOfNode.DataItem = dataItem;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::Function UpdateExpansion", Tm.Finish);
            }
        }
        #endregion

        #endregion

        #region IUIUpdateDisplay Members

        /// <summary>
        /// A ParentID of 0 puts the node at the root; any other parent must already be in the tree,
        /// so items must arrive parents first. Nothing is drawn here: the node only gets its state
        /// with a queued ItemAdded action and a dirty flag, applied later by UpdateNodeOnEvent.
        /// </summary>
        void IUIUpdateDisplay.AddItem(IDataItem dataItem, bool initiatedHere)
        {

            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IUIUpdateDisplay.AddItem", Tm.Caught);
                if (Disposed)
                {
                    throw new ObjectDisposedException("TreeViewUIControl", "Object is already disposed");
                }

                IDisplayPreferences dp = dataItem.DisplayPreferences;
                UltraTreeNode treeNode;
                if (dataItem.ParentID == 0)
                {
                    treeNode = m_UltraTreeWrapper.AddNodeToTree(dataItem, m_UltraTreeWrapper.Nodes, dataItem.DisplayPreferences.Description);
                }
                else
                {
                    UltraTreeNode parentTreeNode = m_UltraTreeWrapper.GetNodeByItemID(dataItem.ParentID);
                    treeNode = m_UltraTreeWrapper.AddNodeToTree(dataItem, parentTreeNode.Nodes, dataItem.DisplayPreferences.Description);
                }


                // Anchored items are only recorded here; the icon is drawn when ItemAdded is
                // replayed or when Reorder finishes.
                IPlotPreferences plotData = dataItem.DisplayPreferences as IPlotPreferences;
                if (plotData != null)
                {
                    if (plotData.Anchored)
                    {
                        if (dataItem.ItemType == ItemType.Chromatogram)
                        {
                            m_ChromAnchorNode = treeNode;
                            m_ChromNodeTobeAnchored = treeNode;
                        }
                        else if (dataItem.ItemType == ItemType.Spectrum)
                        {
                            m_SpecAnchorNode = treeNode;
                            m_SpecNodeTobeAnchored = treeNode;
                        }
                    }
                }

                // The Tag is set before SetDirtyFlag and UpdateExpansion, which both look up this
                // state by the node's key.
                m_State = new StateOfNode();
                m_State.DataItem = dataItem;
                m_State.AddItemActionToList(DataAction.ItemAdded);
                treeNode.Tag = m_State;
                if (!m_TreeViewState.ContainsKey(dataItem.ItemID.ToString()))
                {
                    m_TreeViewState.Add(dataItem.ItemID.ToString(), dataItem.DisplayPreferences.CheckMarkStatus);
                }
                SetDirtyFlag(dataItem, true, initiatedHere);
                UpdateExpansion(treeNode, dataItem);
                // Only the first add after a Pause is recorded, because the pause flag is cleared
                // right away.
                if (m_FlagPauseCalled == true)
                {
                    m_FirstAddedNodeAfterPause = treeNode;
                    m_FlagPauseCalled = false;
                    m_AddCalled = true;
                }

            }
            finally
            {
                // Whatever happened, the wrapper's interface flag is lowered on the way out, as in
                // every interface method here.
                m_UltraTreeWrapper.CalledFromInterface = false;
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IUIUpdateDisplay.AddItem", Tm.Finish);
            }

        }

        /// <summary>
        /// Unknown items are only traced. For a known item the state is marked dirty and the action
        /// queued for replay, except for ChangedAnchoredFlag, which moves the anchor icon at once
        /// and is not queued.
        /// </summary>
        void IUIUpdateDisplay.UpdateItem(IDataActionItem dataActionItem, bool initiatedHere)
        {

            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IUIUpdateDisplay.UpdateItem", Tm.Start);
                IDataItem dataItem = dataActionItem.DataItem;
                if (Disposed)
                {
                    throw new ObjectDisposedException("TreeViewUIControl", "Object is already disposed");
                }
                UltraTreeNode treeNode = m_UltraTreeWrapper.GetNodeByItemID(dataItem.ItemID);
                if (treeNode != null)
                {
                    SetDirtyFlag(dataItem, true, initiatedHere);
                    UltraTreeNode changedNode = m_UltraTreeWrapper.GetNodeByItemID(dataItem.ItemID);
                    // A highlight change scrolls the node into view now, before the queued colors
                    // are applied.
                    if (dataActionItem.Action == DataAction.ChangedHighlight)
                    {
                        UpdateExpansion(changedNode, dataItem);
                    }
                    StateOfNode stateOfNode = m_UltraTreeWrapper.GetStateOfNode(changedNode.Key);
                    if (dataActionItem.Action != DataAction.ChangedAnchoredFlag)
                    {
                        stateOfNode.AddItemActionToList(dataActionItem.Action);
                    }
                    else
                    {
                        ShowAnchorOnItemWhenUpdated(dataItem, treeNode);
                    }
                    if (!m_TreeViewState.ContainsKey(dataItem.ItemID.ToString()))
                    {
                        m_TreeViewState.Add(dataItem.ItemID.ToString(), dataItem.DisplayPreferences.CheckMarkStatus);
                    }
                }
                else
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IUIUpdateDisplay.UpdateItem: Data item not present - "
                        + dataItem.ItemID.ToString());
                }
            }
            finally
            {
                m_UltraTreeWrapper.CalledFromInterface = false;
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IUIUpdateDisplay.UpdateItem", Tm.Finish);
            }

        }

        void IUIUpdateDisplay.ChangeHighlight(IDataItem dataItem, bool initiatedHere)
        {
            throw new NotSupportedException();
        }

        void IUIUpdateDisplay.ChangeDisplayState(IDataItem dataItem, bool initiatedHere)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes the node from its parent's collection, or from the root collection for a
        /// top-level node, then clears the active node even when the item was not found. A
        /// NullReferenceException while deleting is only traced.
        /// </summary>
        void IUIUpdateDisplay.DeleteItem(IDataItem dataItem)
        {

            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IUIUpdateDisplay.DeleteItem", Tm.Start);
                if (Disposed)
                {
                    throw new ObjectDisposedException("TreeViewUIControl", "Object is already disposed");
                }

                UltraTreeNode treeNode = m_UltraTreeWrapper.GetNodeByItemID(dataItem.ItemID);
                if (treeNode != null)
                {
                    if (treeNode.Parent != null)
                    {
                        treeNode.Parent.Nodes.RemoveAt(treeNode.Index);
                    }
                    else
                    {
                        m_UltraTreeWrapper.Nodes.RemoveAt(treeNode.Index);
                    }
                }
                else
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IUIUpdateDisplay.DeleteItem : Data item not present - " + dataItem.ItemID.ToString());
                }
                m_UltraTreeWrapper.SetActiveNode(null);
            }
            catch (NullReferenceException e)
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView:: " + e.Message, Tm.Caught);
                m_UltraTreeWrapper.CalledFromInterface = false;
            }
            finally
            {
                m_UltraTreeWrapper.CalledFromInterface = false;
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IUIUpdateDisplay.DeleteItem", Tm.Finish);
            }

        }

        /// <summary>
        /// Clears the check mark record so Resume sees only items touched during this pause, and
        /// suspends painting; each Pause must be matched by a Resume, which calls EndUpdate.
        /// </summary>
        void IUIUpdateDisplay.Pause()
        {

            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IUIUpdateDisplay.Pause", Tm.Start);

                m_TreeViewState.Clear();
                m_UltraTreeWrapper.BeginUpdate();
                m_FlagPauseCalled = true;

            }
            finally
            {
                m_UltraTreeWrapper.CalledFromInterface = false;
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IUIUpdateDisplay.Pause", Tm.Finish);
            }

        }

        /// <summary>
        /// Order matters: queued actions are replayed for visible nodes only, unchecked subtrees
        /// are collapsed, painting resumes with EndUpdate, and only then is the first node added
        /// during the pause scrolled into view. Nodes that are not visible stay dirty with their
        /// actions still queued.
        /// </summary>
        void IUIUpdateDisplay.Resume()
        {

            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IUIUpdateDisplay.Resume", Tm.Start);
                List<UltraTreeNode> arrayofNodes = m_UltraTreeWrapper.GetVisibleNodes();

                for (int i = 0; i < arrayofNodes.Count; i++)
                {
                    UpdateNodeOnEvent(arrayofNodes[i]);
                }

                // The stored status is not used; the item's current status decides. For example,
                // an unchecked item whose two children are neither highlighted nor exhibited is
                // collapsed with its whole subtree, but stays open if one child is exhibited.
                foreach (KeyValuePair<string, CheckMarkStatus> kvp in m_TreeViewState)
                {
                    UltraTreeNode changedNode = m_UltraTreeWrapper.GetNodeByKey(kvp.Key);
                    if (changedNode != null)
                    {
                        StateOfNode stateOfNode = m_UltraTreeWrapper.GetStateOfNode(changedNode.Key);
                        CheckMarkStatus cMarkStatus = stateOfNode.DataItem.DisplayPreferences.CheckMarkStatus;
                        if (cMarkStatus == CheckMarkStatus.Unchecked)
                        {
                            if (CollapseNodeAndSubTree(changedNode))
                            {
                                changedNode.CollapseAll();
                            }
                        }
                    }
                }
                m_UltraTreeWrapper.EndUpdate();
                if (m_AddCalled == true)
                {
                    if (!m_FirstAddedNodeAfterPause.IsInView)
                    {
                        m_FirstAddedNodeAfterPause.BringIntoView();
                    }
                    m_AddCalled = false;
                }
            }
            finally
            {
                m_UltraTreeWrapper.CalledFromInterface = false;
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IUIUpdateDisplay.Resume", Tm.Finish);
            }

        }

        /// <summary>
        /// Clears only the nodes; the anchor fields, icon caches and check mark record keep their
        /// values.
        /// </summary>
        void IUIUpdateDisplay.Reset()
        {

            try
            {
                m_UltraTreeWrapper.Nodes.Clear();
            }
            finally
            {
                m_UltraTreeWrapper.CalledFromInterface = false;
            }
        }

        /// <summary>
        /// Counts nodes through the wrapper; any node at all counts as data.
        /// </summary>
        bool IUIUpdateDisplay.HasData()
        {
            try
            {
                return m_UltraTreeWrapper.GetNodeCount(true) > 0;
            }
            finally
            {
                m_UltraTreeWrapper.CalledFromInterface = false;
            }

        }

        /// <summary>
        /// Checks each root node, then its descendants through HasHighlightedNodes, returning true
        /// at the first highlighted one.
        /// </summary>
        bool IUIUpdateDisplay.HasHighlightedData()
        {

            try
            {
                for (int i = 0; i < m_UltraTreeWrapper.Nodes.Count; i++)
                {
                    StateOfNode stateOfNode = m_UltraTreeWrapper.GetStateOfNode(m_UltraTreeWrapper.Nodes[i].Key);
                    if (stateOfNode.DataItem.DisplayPreferences.Highlighted)
                    {
                        return true;

                    }
                    else
                    {
                        if (HasHighlightedNodes(m_UltraTreeWrapper.Nodes[i]))
                        {
                            return true;
                        }
                    }
                }
                return false;

            }
            finally
            {
                m_UltraTreeWrapper.CalledFromInterface = false;
            }
        }

        /// <summary>
        /// The tree view supplies no title.
        /// </summary>
        string IUIUpdateDisplay.GetTitle()
        {
            return null;
        }

        /// <summary>
        /// Rebuilds the tree from the array in the given order, so parents must come before their
        /// children; every item is added with initiatedHere false.
        /// </summary>
        void IUIUpdateDisplay.Reorder(IDataItem[] items)
        {
            IUIUpdateDisplay dataView = this;
            dataView.Reset();
            for (int i = 0; i < items.Length; i++)
            {
                dataView.AddItem(items[i], false);
            }

            // AddItem records anchored nodes but draws no icons, so after rebuilding, each anchor
            // icon is drawn on the anchored node's highest collapsed ancestor; with no anchored
            // node of a type, that type gets no icon.
            UltraTreeNode node = HighestCollapsedParentNode(m_ChromAnchorNode, null);
            if (node != null)
            {
                ForceAnchorOnItem(node, true, m_AnchoredChromMode, out m_ChromAnchorNodeIconDrawn);
            }

            UltraTreeNode node1 = HighestCollapsedParentNode(m_SpecAnchorNode, null);
            if (node1 != null)
            {
                ForceAnchorOnItem(node1, true, m_AnchoredSpecMode, out m_SpecAnchorNodeIconDrawn);
            }
        }

        /// <summary>
        /// Walks from node up to TopMostNode, which is not examined, or to the root, remembering
        /// the highest collapsed ancestor met; with none, node itself is returned. For Root
        /// (collapsed) &gt; A (expanded) &gt; B (collapsed) &gt; leaf, starting at leaf gives Root;
        /// with TopMostNode A it gives B. Only a null node yields null.
        /// </summary>
        internal UltraTreeNode HighestCollapsedParentNode(UltraTreeNode node, UltraTreeNode TopMostNode)
        {
            if (node == null)
                return null;

            UltraTreeNode prevNode;
            UltraTreeNode prevprevNode = null;

            prevprevNode = node;

            while (node != TopMostNode && node != null)
            {
                prevNode = node.Parent;
                if (prevNode != null && prevNode.Expanded == false)
                {
                    prevprevNode = prevNode;
                }
                node = prevNode;
            }
            return prevprevNode;
        }

        /// <summary>
        /// Event that gets fired when the Highlight checkbox is clicked or unclicked
        /// </summary>
        public event UIUpdateHighlightEventHandler ChangeHighlightEvent
        {
            // Each add or remove hands the whole combined delegate to the wrapper, so the wrapper
            // always holds the current list of handlers, or null after the last one is removed.
            add
            {
                m_ChangeHighlightEvent += value;
                m_UltraTreeWrapper.SetHighlightEvent(m_ChangeHighlightEvent);
            }
            remove
            {
                m_ChangeHighlightEvent -= value;
                m_UltraTreeWrapper.SetHighlightEvent(m_ChangeHighlightEvent);
            }
        }

        /// <summary>
        /// Event that gets fired when the Highlight checkbox in tree is clicked or unclicked
        /// </summary>
        public event UIUpdateHighlightManyEventHandler ChangeHighlightManyEvent
        {
            // Same forwarding as ChangeHighlightEvent, for the many-node highlight delegate.
            add
            {
                m_ChangeHighlightManyEvent += value;
                m_UltraTreeWrapper.SetHighlightManyEvent(m_ChangeHighlightManyEvent);
            }
            remove
            {
                m_ChangeHighlightManyEvent -= value;
                m_UltraTreeWrapper.SetHighlightManyEvent(m_ChangeHighlightManyEvent);
            }
        }

        /// <summary>
        /// Event that gets fired when the checkbox corresponding to show is checked or unchecked
        /// </summary>
        public event UIUpdateMarkEventHandler ChangeMarkEvent
        {
            // Same forwarding, for the check box used to show items.
            add
            {
                m_ChangeMarkEvent += value;
                m_UltraTreeWrapper.SetMarkEvent(m_ChangeMarkEvent);

            }
            remove
            {
                m_ChangeMarkEvent -= value;
                m_UltraTreeWrapper.SetMarkEvent(m_ChangeMarkEvent);

            }
        }

        /// <summary>
        ///  Event that gets fired when the Delete key is pressed on the control
        /// </summary>
        public event UIUpdateDeleteEventHandler DeleteEvent
        {
            // Same forwarding, for the Delete key.
            add
            {
                m_DeleteEvent += value;
                m_UltraTreeWrapper.SetDeleteEvent(m_DeleteEvent);
            }
            remove
            {
                m_DeleteEvent -= value;
                m_UltraTreeWrapper.SetDeleteEvent(m_DeleteEvent);
            }
        }

        public event UIUpdateContextMenuEventHandler ShowContextMenuEvent
        {
            // Same forwarding, for context menu requests.
            add
            {
                m_ShowContextMenuEvent += value;
                m_UltraTreeWrapper.SetShowContextMenuEvent(m_ShowContextMenuEvent);
            }
            remove
            {
                m_ShowContextMenuEvent -= value;
                m_UltraTreeWrapper.SetShowContextMenuEvent(m_ShowContextMenuEvent);
            }
        }

        public event UIUpdateHighlightPeaksEventHandler HighlightPeaksEvent;
        #endregion

        #region IUIViewDisplay Members

        /// <summary>
        /// Tree events are switched off while the subtree expands, so expanding raises no tree
        /// events, and are switched back on afterwards. ExpandAllType.Always expands every
        /// descendant; an unknown item does nothing.
        /// </summary>
        void IUIViewDisplay.ExpandAllSubnodes(IDataItem dataItem)
        {

            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IUIViewDisplay.ExpandAllSubnodes", Tm.Start);
                if (Disposed)
                {
                    throw new ObjectDisposedException("TreeViewUIControl", "Object is already disposed");
                }
                UltraTreeNode treeNode = m_UltraTreeWrapper.GetNodeByItemID(dataItem.ItemID);
                if (treeNode != null)
                {
                    m_UltraTreeWrapper.EventManager.AllEventsEnabled = false;
                    treeNode.ExpandAll(ExpandAllType.Always);
                    m_UltraTreeWrapper.EventManager.AllEventsEnabled = true;

                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "TreeView::IUIViewDisplay.ExpandAllSubnodes", Tm.Finish);
            }

        }

        DataView IUIViewDisplay.OrganizationMode
        {
            get
            {
                return m_OrganizationMode;
            }
            // The field is set before the combo box selection, so the SelectedIndexChanged handler
            // finds the mode unchanged and raises no OrganizationChangedEvent for a change made
            // through this property.
            set
            {
                m_OrganizationMode = value;
                m_ComboBoxOrganizationMode.SelectedItem = BaseUtilities.GetEnumString(value, true);
            }
        }

        bool IUIViewDisplay.AnchoredChromatogramMode
        {
            get
            {
                return m_AnchoredChromMode;
            }

            // Both anchor mode setters always erase the current icon of their type, because the
            // show flag passed is false; after enabling, the icon returns only on a later add,
            // anchor update or Reorder.
            set
            {
                m_AnchoredChromMode = value;
                ForceAnchorOnItem(m_ChromAnchorNodeIconDrawn, false, m_AnchoredChromMode, out m_ChromAnchorNodeIconDrawn);
            }
        }

        bool IUIViewDisplay.AnchoredSpectrumMode
        {
            get
            {
                return m_AnchoredSpecMode;
            }

            set
            {
                m_AnchoredSpecMode = value;
                ForceAnchorOnItem(m_SpecAnchorNodeIconDrawn, false, m_AnchoredSpecMode, out m_SpecAnchorNodeIconDrawn);
            }
        }

        /// <summary>
        /// Raised only from the combo box handler, when the user's choice actually changes the
        /// mode.
        /// </summary>
        public event UIViewOrganizationChangedEventHandler OrganizationChangedEvent;
        #endregion

        #region internal functions
        /// <summary>
        /// Maps the combo box index to a mode; any other index, such as -1 for no selection, leaves
        /// the mode as it was. The event is fired synchronously, and only when the mode really
        /// changed.
        /// </summary>
        private void m_ComboBoxOrganizationMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataView originalOrganizationMode = m_OrganizationMode;
            int selectedIndex = m_ComboBoxOrganizationMode.SelectedIndex;
            UIViewOrganizationChangedEventArgs uiViewOrgChangeEventArgs;
            switch (selectedIndex)
            {
                case 0:
                        m_OrganizationMode = DataView.TimeBased;
                        break;
                case 1:
                        m_OrganizationMode = DataView.AnalysisCentric;
                        break;
            }

            if (m_OrganizationMode != originalOrganizationMode)
            {
                uiViewOrgChangeEventArgs = new UIViewOrganizationChangedEventArgs(m_OrganizationMode);
                EventHelper.FireEventSynchronously(OrganizationChangedEvent,
                    new object[] { this, uiViewOrgChangeEventArgs });
            }

        }
        #endregion

    }
}
