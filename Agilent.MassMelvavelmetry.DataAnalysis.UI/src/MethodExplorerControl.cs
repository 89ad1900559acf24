/*
 * Mirrors a tree of method settings items into an explorer bar held in a wrapper control that
 * fills this user control. The display layer drives it through the IUIUpdateDisplay members: an
 * item of type Display in the MethodSettings group becomes the method name and title; Method items
 * whose parent is that name become groups, and other Method items become entries inside the group
 * keyed by their parent ID. The private UpdateState, ChangeHighlight, UpdateExpansion and
 * ChangeValidationState overloads turn each data action into text, checked state, expansion and
 * status icons. Highlight and context menu subscribers are handed on to the wrapper, and the
 * active entry is held back while the control is hidden.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.GUI;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinExplorerBar;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public partial class MethodExplorerControl : UserControl, IUIUpdateDisplay
    {
        /// <summary>
        /// Child control that holds every group and entry; Init creates it, and all later methods
        /// assume it is non-null.
        /// </summary>
        private UltraExplorerWrapper m_UltraExplorerWrapper;
        /// <summary>
        /// Entry to make active once the control becomes visible again; ChangeHighlight sets it,
        /// and DeleteItem clears it after any Method deletion.
        /// </summary>
        private UltraExplorerBarItem m_LastActiveItem;
        /// <summary>
        /// Backing delegates for the public custom events; every change to them is passed on again
        /// to the wrapper.
        /// </summary>
        private event UIUpdateHighlightEventHandler m_ChangeHighlightEvent;
        private event UIUpdateContextMenuEventHandler m_ShowContextMenuEvent;
        /// <summary>
        /// The method name item; AddItem needs it set before any Method item arrives, because it
        /// compares each parent ID against this item's ID.
        /// </summary>
        private IDataItem m_MethodNameItem;


        /// <summary>
        /// Trace output for this class is written only when this switch's level includes Info.
        /// </summary>
        private static readonly TraceSwitch ts = new TraceSwitch("MethodExplorerControl", "MethodExplorerControl debugging");

        /// <summary>
        /// The designer step runs first, then Init builds the wrapper that the rest of the class
        /// works on.
        /// </summary>
        public MethodExplorerControl()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Gives tests direct access to the wrapper so they can inspect the groups and entries that
        /// were built.
        /// </summary>
        public UltraExplorerWrapper ExplorerObjectForTesting
        {
            get
            {
                return m_UltraExplorerWrapper;
            }
        }

        /// <summary>
        /// The try/finally writes the finish trace even when the setup throws.
        /// </summary>
        private void Init()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                //create an instance of the explorer wrapper and pass the instance of the wrapper to the explorer control
                m_UltraExplorerWrapper = new UltraExplorerWrapper();
                // Setting Parent adds the wrapper to this control's Controls, and the Fill dock
                // sizes it to the whole control.
                m_UltraExplorerWrapper.Parent = this;
                // Hands the wrapper a reference back to this control.
                m_UltraExplorerWrapper.SetInstance(this);
                m_UltraExplorerWrapper.Dock = DockStyle.Fill;

                // No subscribers at first; the event accessors below fill these and forward them.
                m_ChangeHighlightEvent = null;
                m_ShowContextMenuEvent = null;

                // This handler restores the active entry deferred by ChangeHighlight while the
                // control was hidden.
                this.VisibleChanged += new EventHandler(MethodExplorerControl_VisibleChanged);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Only the change to visible does anything; m_LastActiveItem may be null, for instance
        /// after a deletion, and is then passed to ActiveItem as is.
        /// </summary>
        void MethodExplorerControl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                m_UltraExplorerWrapper.ActiveItem = m_LastActiveItem;
            }
        }

        //this function updates the expansion of the display based on whether or not this 
        //item has been selected, as well as update the display info if the item has been made invalid
        private void UpdateExpansion(IDisplayPreferences displayPref, ref UltraExplorerBarItem item, bool validationStateChange)
        {
            // The first two branches handle highlight changes; the final check handles validation
            // changes.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // A highlighted entry opens its group and is scrolled into view, but not when the
                // call comes from a validation change, so a status change does not move the view.
                if (displayPref.Highlighted)
                {
                    if (!validationStateChange)
                    {
                        item.Group.Expanded = true;
                        if (!item.IsInView)
                        {
                            //this call only blindly scrolls to the top item in the group and span its subitems as much as possible.
                            item.EnsureItemInView(true);
                        }
                    }
                }
                else
                { //if we are unhighlighted and the checked item is not in our group we collapse
                    // An unhighlighted entry collapses its group only when the wrapper's checked
                    // entry lies elsewhere, so a group that still holds the checked entry stays
                    // open.
                    if (!item.Group.Items.Contains(m_UltraExplorerWrapper.CheckedItem))
                    {
                        item.Group.Expanded = false;
                    }
                }
                //update the header in the case which the item has become invalid and we are in a condition that the group is collapsed to not hide the fact
                //that changes have been made.
                if (validationStateChange && !item.Group.Expanded)
                {
                    // A collapsed group hides its entries' status icons, so the header icon and
                    // tooltip are refreshed to show them.
                    m_UltraExplorerWrapper.DisplayIconOnGroup(item.Group);
                    m_UltraExplorerWrapper.DisplayToolTipOnGroup(item.Group);
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        //this function swaps highlights in the explorer bar based on the highlight state of item passed in.
        private void ChangeHighlight(IDisplayPreferences displayPref, ref UltraExplorerBarItem item, bool initiatedHere)
        {
            // An unhighlighted item leaves the checked and active entries unchanged; only
            // highlighted items move them.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (displayPref.Highlighted)
                {
                    //remove highlight from current active item and apply to new active item
                    m_UltraExplorerWrapper.m_CalledFromInterface = true;
                    // The wrapper's m_CalledFromInterface flag is true only while CheckedItem is
                    // assigned here, so whatever the assignment triggers in the wrapper sees the
                    // flag set.
                    m_UltraExplorerWrapper.CheckedItem = item;
                    m_UltraExplorerWrapper.m_CalledFromInterface = false;

                    //if we are not visible, we will mark the item active for change at the next time when we do become visible.
                    if (!Visible)
                    {
                        // While hidden, ActiveItem itself is not assigned; the item is stored and
                        // MethodExplorerControl_VisibleChanged applies it when the control is
                        // shown.
                        m_LastActiveItem = item;
                        m_UltraExplorerWrapper.SetActiveItem(m_LastActiveItem);
                    }
                    //if highlighting done in the UI, we already have the correct active item, so don't do anything.
                    //if the highlight was passed in from somewhere else in the arch, we need to swap the active item to get
                    //the view in sync.
                    if (!initiatedHere)
                    {
                        // When the highlight came from elsewhere and the control is visible, the
                        // view's active entry is moved at once to match.
                        if (Visible)
                        {
                            m_UltraExplorerWrapper.ActiveItem = item;
                            // The value is read back from the wrapper rather than taken from item,
                            // so m_LastActiveItem holds whatever the wrapper actually made active.
                            m_LastActiveItem = m_UltraExplorerWrapper.ActiveItem;
                            m_UltraExplorerWrapper.SetActiveItem(m_LastActiveItem);
                        }
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        //this function updates the item's state icon based on its validation status
        private void ChangeValidationState(IDisplayPreferences displayPref, ref UltraExplorerBarItem item)
        {
            // Sets the small image on the entry to match its validation status; a status other
            // than the three tested here leaves the image as it was.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Turning off the default image makes the entry show the status image set below,
                // aligned to the right of the text.
                item.Settings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
                item.Settings.AppearancesSmall.Appearance.ImageHAlign = Infragistics.Win.HAlign.Right;
                if (displayPref.ValidationStatus == ValidationStatus.Invalid)
                {
                    //invalid, so we need the error icon.
                    Icon errorIco = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.erroricon;
                    // The error icon is converted to a bitmap because the appearance takes an
                    // image.
                    item.Settings.AppearancesSmall.Appearance.Image = errorIco.ToBitmap();
                    UltraExplorerBarGroup g = item.Group;
                    // When the group is collapsed its entries cannot be seen, so the header gets
                    // the status icon and tooltip instead.
                    if (!g.Expanded)
                    {
                        m_UltraExplorerWrapper.DisplayIconOnGroup(g);
                        m_UltraExplorerWrapper.DisplayToolTipOnGroup(g);
                    }
                }
                else if (displayPref.ValidationStatus == ValidationStatus.Warning)
                {
                    //warning, so we show the change icon
                    Icon changeIco = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.changeicon;
                    // Warning status uses the change icon, shown the same way as the error icon.
                    item.Settings.AppearancesSmall.Appearance.Image = changeIco.ToBitmap();
                    UltraExplorerBarGroup g = item.Group;
                    if (!g.Expanded)
                    {
                        m_UltraExplorerWrapper.DisplayIconOnGroup(g);
                        m_UltraExplorerWrapper.DisplayToolTipOnGroup(g);
                    }
                }
                else if (displayPref.ValidationStatus == ValidationStatus.Normal)
                {
                    //valid, so we need to get rid of any state indicator icon
                    item.Settings.AppearancesSmall.Appearance.Image = null;
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        //this is our main update routine for the explorer item.  it uses a switch to switch on data action to know what to call.
        private void UpdateState(DataAction action, IDataItem dataItem, ref UltraExplorerBarItem item, bool initiatedHere)
        {
            // Maps one data action to the steps that update an entry; actions not listed are
            // ignored.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                IDisplayPreferences displayPrefs = dataItem.DisplayPreferences;
                // The tag is set on every call, ignored actions included, so the entry always
                // points to the latest data item.
                item.Tag = dataItem; //this is important for identifying the selected item.
                switch (action)
                {
                    case DataAction.ItemAdded:
                        // For an added entry the order is text, then checked state, then
                        // expansion, then status icon, so the expansion step sees the checked
                        // entry that ChangeHighlight has just set.
                        item.Text = displayPrefs.Description;
                        ChangeHighlight(displayPrefs, ref item, initiatedHere);
                        UpdateExpansion(displayPrefs, ref item, false);
                        ChangeValidationState(displayPrefs, ref item);
                        break;
                    case DataAction.ChangedHighlight:
                        ChangeHighlight(displayPrefs, ref item, initiatedHere);
                        UpdateExpansion(displayPrefs, ref item, false);
                        break;
                    // A change to render properties only refreshes the text.
                    case DataAction.ChangeRenderProperties:
                        item.Text = displayPrefs.Description;
                        break;
                    case DataAction.ChangedValidationStatus:
                        // The icon is set before the expansion step; UpdateExpansion is passed
                        // true so it refreshes a collapsed group's header and does not expand or
                        // scroll.
                        ChangeValidationState(displayPrefs, ref item);
                        UpdateExpansion(displayPrefs, ref item, true);
                        break;
                    case DataAction.ItemDeleted:
                    case DataAction.InsertItem:
                    default:
                        break;
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        //this function updates the group header icon based on the validation status
        private void ChangeValidationState(IDisplayPreferences displayPref, ref UltraExplorerBarGroup group)
        {
            // Sets the group header's image from the validation status; a status other than the
            // three tested here leaves the header image unchanged.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                group.Settings.AppearancesSmall.HeaderAppearance.ImageHAlign = Infragistics.Win.HAlign.Right;
                if (displayPref.ValidationStatus == ValidationStatus.Invalid)
                {
                    //set the group state to invalid
                    group.Settings.AppearancesSmall.HeaderAppearance.Image = Resources.error;
                }
                else if (displayPref.ValidationStatus == ValidationStatus.Warning)
                {
                    //set the group state to warning
                    group.Settings.AppearancesSmall.HeaderAppearance.Image = Resources.changeicon;
                }
                else if (displayPref.ValidationStatus == ValidationStatus.Normal)
                {
                    //set the group state to valid
                    group.Settings.AppearancesSmall.HeaderAppearance.Image = null;
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        //this is our update state for a group.
        private void UpdateState(DataAction action, IDataItem dataItem, ref UltraExplorerBarGroup group)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                IDisplayPreferences displayPrefs = dataItem.DisplayPreferences;
                // Groups react only to being added, to description changes and to status changes;
                // a highlight change has no effect on a group.
                switch (action)
                {
                    case DataAction.ItemAdded:
                        group.Text = displayPrefs.Description;
                        ChangeValidationState(displayPrefs, ref group);
                        break;
                    case DataAction.ChangeRenderProperties:
                        group.Text = displayPrefs.Description;
                        break;
                    case DataAction.ChangedValidationStatus:
                        ChangeValidationState(displayPrefs, ref group);
                        break;
                    case DataAction.ItemDeleted:
                    case DataAction.InsertItem:
                    default:
                        break;
                }
                // Unlike the entry version, the tag is set after the switch, on every call.
                group.Tag = dataItem;//this is important for identifying the item.
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        #region IUIUpdateDisplay Members

        //for methods, the item that we need to add is always our children
        void IUIUpdateDisplay.AddItem(IDataItem dataItem, bool initiatedHere)
        {
            // Builds the two-level tree: a method name item only sets the title, and a Method item
            // becomes a group or an entry depending on its parent.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                string description;
                // Only an empty, non-null description is shown as "<Empty>"; a null description is
                // passed on as null.
                if ((dataItem.DisplayPreferences.Description != null) && (dataItem.DisplayPreferences.Description.Length==0))
                {
                    description = "<Empty>";
                }
                else
                {
                    description = dataItem.DisplayPreferences.Description;
                }

                if ((dataItem.ItemType == ItemType.Display) && (dataItem.ItemGroup == ItemGroup.MethodSettings))
                {
                    //this is the method name.
                    m_MethodNameItem = dataItem;
                }
                //method items get added to the explorer bar.
                else if (dataItem.ItemType == ItemType.Method && dataItem.ItemGroup == ItemGroup.MethodSettings)
                {
                    // Items whose parent is the method name become top-level groups.
                    if (dataItem.ParentID == m_MethodNameItem.ItemID)
                    {
                        //we add to the top level groups collection if the parent id is the method.
                        UltraExplorerBarGroup group = m_UltraExplorerWrapper.AddGroupToExplorer(dataItem, m_UltraExplorerWrapper.Groups, description);
                        UpdateState(DataAction.ItemAdded, dataItem, ref group);
                    }
                    else  //it's for a group within a group, we have to find the correct group.
                    {
                        // Groups are looked up by the text form of their item ID, for example
                        // ParentID 7 gives key "7", so a parent group must be added before its
                        // entries.
                        int idx = m_UltraExplorerWrapper.Groups.IndexOf(dataItem.ParentID.ToString());
                        UltraExplorerBarItem item = m_UltraExplorerWrapper.AddItemToExplorer(dataItem, m_UltraExplorerWrapper.Groups[idx].Items, description);
                        UpdateState(DataAction.ItemAdded, dataItem, ref item, initiatedHere);
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Callers get NotSupportedException; highlight changes reach this control through
        /// UpdateItem instead.
        /// </summary>
        void IUIUpdateDisplay.ChangeHighlight(IDataItem dataItem, bool initiatedHere)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Callers get NotSupportedException for display state changes.
        /// </summary>
        void IUIUpdateDisplay.ChangeDisplayState(IDataItem dataItem, bool initiatedHere)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Entries are searched first and groups second, so an ID that matches an entry is never
        /// treated as a group.
        /// </summary>
        void IUIUpdateDisplay.UpdateItem(IDataActionItem dataActionItem, bool initiatedHere)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                IDataItem dataItem = dataActionItem.DataItem;
                // A method name update replaces the stored item, which changes the value GetTitle
                // returns.
                if ((dataItem.ItemType == ItemType.Display) && (dataItem.ItemGroup == ItemGroup.MethodSettings))
                {
                    //this is the method name.
                    m_MethodNameItem = dataItem;
                }
                if (dataItem.ItemType == ItemType.Method && dataItem.ItemGroup == ItemGroup.MethodSettings)
                {
                    UltraExplorerBarItem item = m_UltraExplorerWrapper.GetItemByItemID(dataItem.ItemID);
                    if (item != null)
                    {
                        UpdateState(dataActionItem.Action, dataItem, ref item, initiatedHere);
                    }
                    else
                    {
                        // Group lookup uses the same text-of-ID key as AddItem; if nothing is
                        // found here, the update is dropped.
                        UltraExplorerBarGroup group = m_UltraExplorerWrapper.Groups[dataItem.ItemID.ToString()];
                        if (group != null)
                        {
                            UpdateState(dataActionItem.Action, dataItem, ref group);
                        }
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Removes the entry or group that has the item's ID; non-Method items are ignored.
        /// </summary>
        void IUIUpdateDisplay.DeleteItem(IDataItem dataItem)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (dataItem.ItemType == ItemType.Method && dataItem.ItemGroup == ItemGroup.MethodSettings)
                {
                    UltraExplorerBarItem item = m_UltraExplorerWrapper.GetItemByItemID(dataItem.ItemID);

                    if (item != null)
                    {
                        UltraExplorerBarGroup group = item.Group;
                        // An entry is removed from its own group's Items, found through the entry
                        // itself.
                        group.Items.Remove(item);
                    }
                    else
                    {
                        // Exists is checked before the indexer, so a missing ID is skipped.
                        if (m_UltraExplorerWrapper.Groups.Exists(dataItem.ItemID.ToString()))
                        {
                            UltraExplorerBarGroup group = m_UltraExplorerWrapper.Groups[dataItem.ItemID.ToString()];
                            if (group != null)
                            {
                                m_UltraExplorerWrapper.Groups.Remove(group);
                            }
                        }
                    }
                    // After any Method deletion, even one that matched nothing, the pending and
                    // active entries are cleared so a removed entry is not restored later.
                    m_LastActiveItem = null;
                    m_UltraExplorerWrapper.SetActiveItem(null);
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Starts a batch of display changes; each call should be paired with Resume, which ends
        /// it.
        /// </summary>
        void IUIUpdateDisplay.Pause()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                m_UltraExplorerWrapper.BeginUpdate();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        void IUIUpdateDisplay.Resume()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                m_UltraExplorerWrapper.EndUpdate();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Removes every group and, with them, their entries; the stored method name item is kept,
        /// so GetTitle keeps returning its description.
        /// </summary>
        void IUIUpdateDisplay.Reset()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                m_UltraExplorerWrapper.Groups.Clear();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        bool IUIUpdateDisplay.HasData()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // True when at least one group exists; entries cannot exist without a group.
                if (m_UltraExplorerWrapper.Groups.Count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        bool IUIUpdateDisplay.HasHighlightedData()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Highlighted data means the wrapper has a checked entry.
                if (m_UltraExplorerWrapper.CheckedItem != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        string IUIUpdateDisplay.GetTitle()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Until a method name item has been added or updated, the title is the empty
                // string.
                if (m_MethodNameItem == null)
                {
                    return string.Empty;
                }
                return m_MethodNameItem.DisplayPreferences.Description;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Rebuilds the whole display in the order of the array, so each group's item must come
        /// before the items of its entries.
        /// </summary>
        void IUIUpdateDisplay.Reorder(IDataItem[] items)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                //delete old items
                ((IUIUpdateDisplay)this).Reset();
                foreach (IDataItem it in items)
                {
                    //add in new item at correct location
                    ((IUIUpdateDisplay)this).AddItem(it, false);
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
        #endregion

        #region IUIUpdateDisplay Members
        /// <summary>
        /// Delegates are immutable, so each add or remove makes a new delegate, which is handed to
        /// the wrapper again; after the last handler is removed, the wrapper receives null.
        /// </summary>
        public event UIUpdateHighlightEventHandler ChangeHighlightEvent
        {
            add
            {
                m_ChangeHighlightEvent += value;
                m_UltraExplorerWrapper.SetHighlightEvent(m_ChangeHighlightEvent);
            }
            remove
            {
                m_ChangeHighlightEvent -= value;
                m_UltraExplorerWrapper.SetHighlightEvent(m_ChangeHighlightEvent);
            }
        }

        /// <summary>
        /// Forwarded to the wrapper in the same way as ChangeHighlightEvent.
        /// </summary>
        public event UIUpdateContextMenuEventHandler ShowContextMenuEvent
        {
            add
            {
                m_ShowContextMenuEvent += value;
                m_UltraExplorerWrapper.SetShowContextMenuEvent(m_ShowContextMenuEvent);
            }
            remove
            {
                m_ShowContextMenuEvent -= value;
                m_UltraExplorerWrapper.SetShowContextMenuEvent(m_ShowContextMenuEvent);
            }
        }

        public event UIUpdateHighlightManyEventHandler ChangeHighlightManyEvent;

        public event UIUpdateMarkEventHandler ChangeMarkEvent;

        public event UIUpdateDeleteEventHandler DeleteEvent;

        public event UIUpdateHighlightPeaksEventHandler HighlightPeaksEvent;

        #endregion
    }
}
