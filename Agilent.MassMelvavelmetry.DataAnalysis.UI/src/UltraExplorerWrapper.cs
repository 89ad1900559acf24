using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis;
using System.Drawing;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// This is a subclass of UltraExplorerBar.  The purpose of the class
	/// is to limits the items that get selected (no params are therfore)
	/// and to insert an additional MouseClick for unchecking an item when
	/// the control key is pressed.
	/// </summary>
	public class UltraExplorerWrapper: UltraExplorerBar
	{
		/// <summary>
		/// This data member keeps track of the last active item.
		/// </summary>
		UltraExplorerBarItem m_LastActiveItem;
        private event UIUpdateHighlightEventHandler m_ChangeHighlightEvent;
        private event UIUpdateContextMenuEventHandler m_ShowContextMenuEvent;
        private MethodExplorerControl m_MethodExplorerControlInst;
        internal bool m_CalledFromInterface;
        private UltraToolTipManager m_ToolTip;
        private static TraceSwitch ts = new TraceSwitch("MethodExplorerControl", "MethodExplorerControl debugging");

		/// <summary>
		/// Default constructor.
		/// </summary>
		public UltraExplorerWrapper()
		{
			// The major architecture to the window:
			//		1. In case the user selects a checkbox, we should only show the parameters
			//				for this checkbox, we don't want to change the active item.
			//		2. Use a different style of expand/collapse
			// 
			this.Style = UltraExplorerBarStyle.VisualStudio2005Toolbox;
			this.ViewStyle = UltraExplorerBarViewStyle.VisualStudio2005;
			// The built-in menu is turned off because context menus are raised through the
			// show-context-menu event from OnMouseClick.
			this.ShowDefaultContextMenu = false;
			this.ItemSettings.AllowDragMove = ItemDragStyle.None;
			this.ItemSettings.AllowDragCopy = ItemDragStyle.None;
			this.GroupSettings.AllowDrag = DefaultableBoolean.False;
			// Dragging and hot tracking are turned off so the order set by AddItemToExplorer and
			// AddGroupToExplorer is the only order the user sees.
			this.ItemSettings.HotTracking = DefaultableBoolean.False;

            //We need this so that we can do draganddrop images
            // and however make sure when we drag and drop that the 
            // image is rendered correctly
            this.ImageTransparentColor = Color.Magenta;

            //create a tooltip for the ultra treeview for validation errors.
            m_ToolTip = new UltraToolTipManager();
            // One tooltip manager serves the whole control. Its text is swapped as the pointer
            // moves between items and groups.
            m_ToolTip.DisplayStyle = ToolTipDisplayStyle.Standard;
		}

        /// <summary>
        /// Gets the explorer bar item by corresponding to the specified itemID
        /// </summary>
        /// <param name="itemID">itemID for which explorer bar is requested</param>
        /// <returns>explorer bar item corresponding to input itemID</returns>
        internal UltraExplorerBarItem GetItemByItemID(Int32 itemID)
        {
            // The key must match the string that AddItemToExplorer and AddGroupToExplorer store
            // for the item.
            string itemIDString = Convert.ToString(itemID);
            UltraExplorerBarItem item = GetItemByKey(itemIDString); ;
            return item;
        }

        /// <summary>
        /// Stores the last active item
        /// </summary>
        /// <param name="lastActiveItem">The item to remember as the last active item</param>
        internal void SetActiveItem(UltraExplorerBarItem lastActiveItem)
        {
            // The item is only stored here. This method does not change the control's active item.
            m_LastActiveItem = lastActiveItem;
        }

        /// <summary>
        /// Method that set instance of the method explorer control
        /// </summary>
        /// <param name="methodExpInst"></param>
        internal void SetInstance(MethodExplorerControl methodExpInst)
        {
            m_MethodExplorerControlInst = methodExpInst;
        }

        /// <summary>
        /// Method that set the change highlight event for the control
        /// </summary>
        /// <param name="changeHighlightEvent"></param>
        internal void SetHighlightEvent(UIUpdateHighlightEventHandler changeHighlightEvent)
        {
            m_ChangeHighlightEvent = changeHighlightEvent;
        }

        /// <summary>
        /// Method that set the show context menu event for the control
        /// </summary>
        /// <param name="showContextMenuEvent"></param>
        internal void SetShowContextMenuEvent(UIUpdateContextMenuEventHandler showContextMenuEvent)
        {
            m_ShowContextMenuEvent = showContextMenuEvent;
        }
        /// <summary>
        /// This method adds the item to the explorer wrapper in the specified order
        /// </summary>
        /// <param name="dataItem">data item to be added to tree</param>
        /// <param name="itemsCollection">Collection of UltraExplorerbar items</param>
        /// <param name="itemText">display name for the item whilst adding to the ultraexporerbar</param>
        /// <returns>item added to the explorer bar</returns>
        internal UltraExplorerBarItem AddItemToExplorer(IDataItem dataItem, UltraExplorerBarItemsCollection itemsCollection, string itemText)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The key is the decimal string of ItemID. GetItemByItemID builds the same string,
                // so the two formats must stay identical.
                String itemIDString = Convert.ToString(dataItem.ItemID);       
                Int32 itemCount = itemsCollection.Count;
                //If number of groups is zero then add the data item to the tree
                if (itemCount == 0)
                {
                    // An empty collection needs no ordering, so the item is simply appended.
                    return (itemsCollection.Add(itemIDString, itemText));
                }
                //find the order of a data item according to initial loaded data item
                //based on which insert the data item at appropriate place
                for (int i = itemCount - 1; i >= 0; i--)
                {
                    IDataItem itemInExplorer = itemsCollection[i].Tag as IDataItem;
                    if (dataItem.Order(itemInExplorer) == ItemOrder.After)
                    {
                        return (itemsCollection.Insert(i + 1, itemIDString, itemText));
                    }
                }
                // No existing item ranks before the new one, so it becomes the first.
                return (itemsCollection.Insert(0, itemIDString, itemText));//add the data item at the beginning
           }
           finally
           {
               Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
           }
        }

        /// <summary>
        /// This method adds the group to the explorer bar at a specified order
        /// </summary>
        /// <param name="dataItem">data item to be added to explorer</param>
        /// <param name="groupsCollection">collection of Ultra explorer bar groups</param>
        /// <param name="itemText">display name for the item while inserting into explorer bar</param>
        /// <returns>group in explorer bar</returns>
        internal UltraExplorerBarGroup AddGroupToExplorer(IDataItem dataItem, UltraExplorerBarGroupsCollection groupsCollection, string itemText)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                String itemIDString = Convert.ToString(dataItem.ItemID);//get item id
                //get the total number of groups in the groups collection
                //if count is equal to zero then add the group to the beginning of the tree
                int groupsCount = groupsCollection.Count;
                if (groupsCount == 0)
                {
                    return (groupsCollection.Add(itemIDString, itemText));
                }
                //find the ordering of the data item to be added and add the data item at appropriate place in the explorer bar
                for (int i = groupsCount - 1; i >= 0; i--)
                {
                    IDataItem itemInExplorer = groupsCollection[i].Tag as IDataItem;
                    if (dataItem.Order(itemInExplorer) == ItemOrder.After)
                    {
                        return (groupsCollection.Insert(i + 1, itemIDString, itemText));
                    }
                }
                //add the data item at the beginning
                return (groupsCollection.Insert(0, itemIDString, itemText));
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

		/// <summary>
		/// Overridden method. When an item check state changes, we want to
		/// show the method parameters for the item who check state changed.
		/// However, we don't want to make it the active item, so if any
		/// modifier key is being pressed and the user clicked the check box,
		/// then the check state change is cancelled.
		/// </summary>
		/// <param name="e">CancelableItemEventArgs</param>
		protected override void OnItemCheckStateChanging(CancelableItemEventArgs e)
		{
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // The flag is set while code changes the check state, so the change goes through
                // untouched: no highlight event is raised and nothing is cancelled. Only changes
                // coming from the user are filtered below.
                if ( !m_CalledFromInterface )
                {
                    // With no modifier key held, the click is passed on as a highlight request.
                    // With any modifier held (Ctrl, Shift or Alt), the else branch cancels the
                    // change, so the check state stays as it was.
                    if ( Control.ModifierKeys == Keys.None )
                    {
                        // now get the correspoing node
                        IDataItem dataItem = e.Item.Tag as IDataItem;
                        int itemID = dataItem.ItemID;

                        UIUpdateHighlightEventArgs highlightEventArg = new UIUpdateHighlightEventArgs(itemID);
                        // The event is fired synchronously, so its handlers finish before the
                        // check state change is applied.
                        EventHelper.FireEventSynchronously(m_ChangeHighlightEvent, m_MethodExplorerControlInst, highlightEventArg);
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
		}

        /// <summary>
        /// Method that is called when the mouse pointer enters a cell element
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnterElement(UIElementEventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Only Error and Changed set a tooltip. For any other status the current text
                // stays until OnMouseLeaveElement clears it.
                if (e.Element is ItemUIElement)
                {
                    //get the mouse pointer's entered item ui element
                    ItemUIElement itemUIElement = e.Element as ItemUIElement;
                    //get the item contained in the ui element
                    IDataItem itemTag = itemUIElement.Item.Tag as IDataItem;
                    if (itemTag.DisplayPreferences.ValidationStatus == ValidationStatus.Invalid)
                    {
                        //Set tooltip for the control
                        UIControlUtilities.SetToolTip(m_ToolTip, this, Agilent.MassMelvavelmetry.DataAnalysis.treeview.treeviewcontrol.treeresource.ErrorTooltip);
                    }
                    else if (itemTag.DisplayPreferences.ValidationStatus == ValidationStatus.Modified)
                    {
                        //Set tooltip for the control
                        UIControlUtilities.SetToolTip(m_ToolTip, this, Agilent.MassMelvavelmetry.DataAnalysis.treeview.treeviewcontrol.treeresource.ChangeTooltip);
                    }
                }

                 if (e.Element is GroupUIElement)
                 {
                    //get the mouse pointer's entered item ui element
                    GroupUIElement groupUIElement = e.Element as GroupUIElement;

                    // A group's tooltip sums up all of its items rather than describing the
                    // group's own data item.
                    DisplayToolTipOnGroup(groupUIElement.Group);
                 }   
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
        /// <summary>
        /// This method goes through the each item in the group and check whether any  
        /// item is in error state or changed state.  This icon is shown on the group
        /// </summary>
        /// <param name="group">ultra explorerbar group</param>
        internal void DisplayToolTipOnGroup(UltraExplorerBarGroup group)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                //Traverse through the items in the group
                bool foundError = false;
                //loop through the items and find status of the validation
                for (int j = 0; j < group.Items.Count; j++)
                {
                    IDataItem item = group.Items[j].Tag as IDataItem;
                    if (item.DisplayPreferences.ValidationStatus == ValidationStatus.Invalid)
                    {
                        foundError = true;
                    }
                }
                //if the item is in error state then set a tooltip on the group
                if (foundError == true)
                {
                    //Set tooltip for the control
                    UIControlUtilities.SetToolTip(m_ToolTip, this, Agilent.MassMelvavelmetry.DataAnalysis.treeview.treeviewcontrol.treeresource.ErrorTooltip);
                }
                else //Traverse through the items in the group
                {
                    // This is reached only when no item is in error. The first Changed item is
                    // enough, so the loop stops there.
                    bool foundChange = false;
                    //loop through the items and find status of the validation
                    for (int j = 0; j < group.Items.Count; j++)
                    {
                        IDataItem item = group.Items[j].Tag as IDataItem;
                        if (item.DisplayPreferences.ValidationStatus == ValidationStatus.Modified)
                        {
                            foundChange = true;

                            //Set tooltip for the control
                            UIControlUtilities.SetToolTip(m_ToolTip, this, Agilent.MassMelvavelmetry.DataAnalysis.treeview.treeviewcontrol.treeresource.ChangeTooltip);
                            break;
                        }
                    }
                    //if the item is in error state then set a tooltip on the group
                    if (foundChange == false)
                    {
                        //Set tooltip for the control
                        UIControlUtilities.SetToolTip(m_ToolTip, this, "");
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Method that is called when the mouse pointer exits a cell element
        /// We use this methods apart from the tooltip for the tree
        /// control to append a different error message to the tree node cell
        /// image drawn for the selected parameter
        /// </summary>
        /// <param name="e">event arguments</param>
        protected override void OnMouseLeaveElement(UIElementEventArgs e)
        {
            //we check if the mouse pointer was on the item ui element
            //or the group ui element of the control and then  
            //reset the tooltip of the control
            if (((e.Element is ItemUIElement) || (e.Element is GroupUIElement)))
            {
                //Set tooltip for the control
                UIControlUtilities.SetToolTip(m_ToolTip, this, "");
            }
        }

		/// <summary>
		/// This method is overridden for further processing when the 
		/// user presses the mouse button and is actually over an 
		/// item in the UltraExplorerBar.
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
		{
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                //First do the highlight, because the context menu will depend on that
                if ((e.Button == MouseButtons.Left) && (Control.ModifierKeys == Keys.None))
                {
                    UltraExplorerBarItem item = ItemFromPoint(e.Location);
                    if (item != null)
                    {
                        //Doing the highlighting will actually recursively post the
                        //OnItemChecked again which in turn launches the parameter canvas.
                        //The whole purpose of this method is to update the highlighting.
                        IDataItem dataItem = item.Tag as IDataItem;
                        int itemID = dataItem.ItemID;
                        
                        UIUpdateHighlightEventArgs highlightEventArg = new UIUpdateHighlightEventArgs(itemID);
                        EventHelper.FireEventSynchronously(m_ChangeHighlightEvent, m_MethodExplorerControlInst, highlightEventArg);
                    }
                }

                // Right clicks never reach base.OnMouseClick. Only other buttons fall through to
                // the else branch.
                if (e.Button == MouseButtons.Right)
                {
                    //We need this check to ensure we do not override the existing
                    //right click behavior with Ctrl,Shift,Ctrl+Shif keys....
                    if ( ( Control.ModifierKeys != Keys.Control ) &&
                          ( Control.ModifierKeys != Keys.Shift ) &&
                          ( Control.ModifierKeys != ( Keys.Control | Keys.Shift ) ) )
                    {
                        UltraExplorerBarItem item = this.ItemFromPoint(e.Location);
                        if ( item != null )
                        {
                            IDataItem dataItem = item.Tag as IDataItem;

                            // An item that is not yet highlighted is highlighted first, so the
                            // menu is raised for the item that was clicked. An already highlighted
                            // item only gets the menu.
                            if ( !dataItem.DisplayPreferences.Highlighted )
                            {
                                UIUpdateHighlightEventArgs highlightEventArg = new UIUpdateHighlightEventArgs(dataItem.ItemID);
                                EventHelper.FireEventSynchronously(m_ChangeHighlightEvent, m_MethodExplorerControlInst, highlightEventArg);

                                UIDisplayContextMenuEventArgs EventArg = new UIDisplayContextMenuEventArgs(ContextMenuLocation.LeftClickOnText, dataItem, null);
                                EventHelper.FireEventSynchronously(m_ShowContextMenuEvent, m_MethodExplorerControlInst, EventArg);
                            }
                            else
                            {
                                UIDisplayContextMenuEventArgs EventArg = new UIDisplayContextMenuEventArgs(ContextMenuLocation.LeftClickOnText, dataItem, null);
                                EventHelper.FireEventSynchronously(m_ShowContextMenuEvent, m_MethodExplorerControlInst, EventArg);
                            }

                        }
                        else
                        {
                            // Right-clicking empty space gives the default menu with no data item.
                            UIDisplayContextMenuEventArgs EventArg = new UIDisplayContextMenuEventArgs(ContextMenuLocation.Unspecified, null, null);
                            EventHelper.FireEventSynchronously(m_ShowContextMenuEvent, m_MethodExplorerControlInst, EventArg);
                        }
                    }
                }
                else
                    base.OnMouseClick(e);
            }
             finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }            
         }

        /// <summary>
        /// This method goes through the each item in the group and check wether any  
        /// item is in error state or changed state.  The method assigns the icon to the group to reflect the error or changed state.
        /// </summary>
        /// <param name="group">ultra explorerbar group</param>
        internal void DisplayIconOnGroup(UltraExplorerBarGroup group)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                //Loop through the items in the group
                bool foundError = false;
                //loop through the items and find the error state of the validation
                for (int j = 0; j < group.Items.Count; j++)
                {
                    IDataItem item = group.Items[j].Tag as IDataItem;
                    if (item.DisplayPreferences.ValidationStatus == ValidationStatus.Invalid)
                    {
                        foundError = true;
                    }
                }
                //if the item is in error state then set a tooltip on the group
                if (foundError == true)
                {
                    //declare a new icon object
                    Icon icon = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.erroricon;
                    group.Settings.AppearancesSmall.HeaderAppearance.Image = icon.ToBitmap();
                }
                else //Loop through the items in the group
                {
                    bool foundChanged = false;
                    //loop through the items and find the changed state
                    Icon icon = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.changeicon;
                    // The change bitmap is built once before the loop, whether or not any item has
                    // changed.
                    Bitmap bmp = icon.ToBitmap();

                    for (int i = 0; i < group.Items.Count; i++)
                    {
                        IDataItem item = group.Items[i].Tag as IDataItem;
                        if (item.DisplayPreferences.ValidationStatus == ValidationStatus.Modified)
                        {
                            foundChanged = true;
                            
                            //if item is in changed state implying there is a change in a
                            //parameter value
                            group.Settings.AppearancesSmall.HeaderAppearance.Image = bmp;
                            break;
                        }
                    }
                    //if error has not been found then set the image to display nothing
                    //this is usefull when after selecting an item which is in error state close it
                    //&The DisplayIconOnGroup is called to reset the tooltip on item groups
                    if (foundChanged == false)
                    {
                        // Setting the image to null clears the icon left by an earlier error or
                        // change once the items are back to normal.
                        group.Settings.AppearancesSmall.HeaderAppearance.Image = null;
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// this method is called when the group collapses
        /// </summary>
        /// <param name="e">GroupEventArgs</param>
        protected override void OnGroupCollapsed(Infragistics.Win.UltraWinExplorerBar.GroupEventArgs e)
        {
            //Call the method that verifies whether any of the item in the group
            //is in error state
            DisplayIconOnGroup(e.Group);
          
            base.OnGroupCollapsed(e);
        }

        /// <summary>
        /// This method is called when the group expands.  This method sets the property to force the 
        /// group to ensure that the expanded item is visible to the user
        /// </summary>
        /// <param name="e">e argument</param>
        protected override void OnGroupExpanded(Infragistics.Win.UltraWinExplorerBar.GroupEventArgs e)
        {
            try
            {
                // EnsureGroupInView scrolls the group into view only when it is actually expanded.
                if (e.Group.Expanded == true)
                {
                    //set the property on ture to ensure that the group is visible
                    //to the user
                    e.Group.EnsureGroupInView();
                }
                //this is way theglitch in the case of a modified item was selected and then the selected item was closed.
                //The glitch is fixed by resetting the item to nothing such that the error icon for the group is not reset 
                e.Group.Settings.AppearancesSmall.HeaderAppearance.Image = null;
                base.OnGroupExpanded(e);
            }
            catch
            {
            }
        }
	}
}
