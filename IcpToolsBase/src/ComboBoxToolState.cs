/*
 * Exposes an Infragistics toolbar combo box through IComboBoxToolState. Each mutating member takes
 * the wrap that owns the wrapped tool, walks every wrap listed by that wrap's Manager, and looks
 * up the tool by key. Where a ComboBoxTool is found, the change is applied with that wrap's events
 * switched off and switched back on afterwards. Reads and RemoveAt go straight to the inherited
 * tool field through GetComboBoxTool. Dropdown handlers are registered through the manager given
 * to the constructor, keyed by this state's Id.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;

namespace Agilent.MassMelvavelmetry.Icpms 
{
    /// <summary>
    /// Drop-down list state. Mutating members apply to every manager wrap that has a tool with the
    /// same key, so all copies stay in step; reads use only the wrapped tool.
    /// </summary>
    internal class ComboBoxToolState : ToolState, IComboBoxToolState 
    {
		/// <summary>
		/// Used only by BeforeToolDropdown to add and remove handlers; the combo box itself is
		/// reached through the inherited tool field.
		/// </summary>
		private ToolbarsManagerBase m_manager;

		internal ComboBoxToolState(ToolbarsManagerBase manager)
		{
			m_manager = manager;
		}

		private ComboBoxTool GetComboBoxTool() 
		{
			// A tool of any other type throws InvalidCastException here; a null tool comes back as
			// null.
			return (ComboBoxTool)tool;
		}

        #region IComboBoxToolState Members
        public void ClearItems() {
            // The owning manager must be an UltraToolbarsManagerWrap; otherwise manager is null
            // and the next line throws.
            UltraToolbarsManagerWrap manager = (tool.ToolbarsManager as UltraToolbarsManagerWrap);
            foreach (UltraToolbarsManagerWrap m in manager.Manager.ManagerWraps) {
                // Wraps with no tool under this key are skipped and their events are never
                // touched.
                if (m.Tools.Exists(tool.Key)) {
                    // Events are muted while items change so handlers see no selection or value
                    // changes from code; they are not restored if the clear throws.
                    m.EventManager.AllEventsEnabled = false;
                    ComboBoxTool cbt = m.Tools[tool.Key] as ComboBoxTool;
                    // A tool without a list or item collection is left as is, but events for its
                    // wrap are still switched off and back on.
                    if ((cbt != null) && (cbt.ValueList != null) && (cbt.ValueList.ValueListItems != null)) {
                        cbt.ValueList.ValueListItems.Clear();
                    }
                    m.EventManager.AllEventsEnabled = true;
                }
            }
        }

        public int ItemCount {
            get {
                // Counts only the wrapped tool's list, not the copies in other wraps.
                return GetComboBoxTool().ValueList.ValueListItems.Count;
            }
        }

        public object GetItemValue(int index) {
            return GetComboBoxTool().ValueList.ValueListItems[index].DataValue;
        }

        public string GetItemDisplayText(int index) {
            return GetComboBoxTool().ValueList.ValueListItems[index].DisplayText;
        }

        public int IndexOf(object value) {
            ValueList vl = GetComboBoxTool().ValueList;
            ValueListItem item = vl.FindByDataValue(value);
            // No item holds the value: returns -1, as IndexOf does.
            if (null == item) {
                return -1;
            }
            // For example, a value held by the third item gives 2.
            return vl.ValueListItems.IndexOf(item);
        }

        public void AddItem(object item, string displayText) {
            UltraToolbarsManagerWrap manager = (tool.ToolbarsManager as UltraToolbarsManagerWrap);
            foreach (UltraToolbarsManagerWrap m in manager.Manager.ManagerWraps) {
                if (m.Tools.Exists(tool.Key)) {
                    m.EventManager.AllEventsEnabled = false;
                    ComboBoxTool cbt = m.Tools[tool.Key] as ComboBoxTool;
                    if (cbt != null) {
                        // The value and its text go to the end of each copy's list, so copies
                        // filled only through this method keep the same order.
                        cbt.ValueList.ValueListItems.Add(item, displayText);
                    }
                    m.EventManager.AllEventsEnabled = true;
                }
            }
        }

        public void Remove(object item) {
            UltraToolbarsManagerWrap manager = (tool.ToolbarsManager as UltraToolbarsManagerWrap);
            foreach (UltraToolbarsManagerWrap m in manager.Manager.ManagerWraps) {
                if (m.Tools.Exists(tool.Key)) {
                    m.EventManager.AllEventsEnabled = false;
                    ComboBoxTool cbt = m.Tools[tool.Key] as ComboBoxTool;
                    if (cbt != null) {
                        // Applied to each copy, so an item removed here disappears from every wrap
                        // that has the tool.
                        cbt.ValueList.ValueListItems.Remove(item);
                    }
                    m.EventManager.AllEventsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Unlike Remove, this changes only the wrapped tool, with events left on, so other copies
        /// keep the item.
        /// </summary>
        public void RemoveAt(int index) {
            GetComboBoxTool().ValueList.ValueListItems.RemoveAt(index);
        }

        public int SelectedIndex {
            get {
                return GetComboBoxTool().SelectedIndex;
            }
            set {
                UltraToolbarsManagerWrap manager = (tool.ToolbarsManager as UltraToolbarsManagerWrap);
                foreach (UltraToolbarsManagerWrap m in manager.Manager.ManagerWraps) {
                    if (m.Tools.Exists(tool.Key)) {
                        m.EventManager.AllEventsEnabled = false;
                        ComboBoxTool cbt = m.Tools[tool.Key] as ComboBoxTool;
                        if (cbt != null) {
                            // An index out of range is passed to the tool as is; no check here.
                            cbt.SelectedIndex = value;
                        }
                        m.EventManager.AllEventsEnabled = true;
                    }
                }
            }
        }

        public object SelectedItem {
            get {
                ComboBoxTool cbt = GetComboBoxTool();
                ValueListItem vli = cbt.SelectedItem as ValueListItem;
                // Returns the selected item's data value rather than the item, and null when
                // nothing is selected.
                return (vli == null) ? null : vli.DataValue;
            }
            set {
                UltraToolbarsManagerWrap manager = (tool.ToolbarsManager as UltraToolbarsManagerWrap);
                foreach (UltraToolbarsManagerWrap m in manager.Manager.ManagerWraps) {
                    if (m.Tools.Exists(tool.Key)) {
                        m.EventManager.AllEventsEnabled = false;
                        ComboBoxTool cbt = m.Tools[tool.Key] as ComboBoxTool;
                        if (cbt != null) {
                            // A value not in the list finds null, which clears the selection.
                            cbt.SelectedItem = cbt.ValueList.FindByDataValue(value);
                        }
                        m.EventManager.AllEventsEnabled = true;
                    }
                }
            }
        }

        public bool IsDroppedDown {
            get {
                ComboBoxTool cbt = GetComboBoxTool();
                IValueList vl = (cbt == null) ? null : cbt.ValueList;
                // A missing list reports closed rather than throwing.
                return (vl == null) ? false : vl.IsDroppedDown;
            }
        }

        public void CloseDropdown() {
            ComboBoxTool cbt = GetComboBoxTool();
            // A null tool and a tool without a list are both treated as having nothing to close.
            IValueList vl = (cbt == null) ? null : cbt.ValueList;
            if (vl != null) {
                // Closes the list if it is open.
                vl.CloseUp();
            }
        }

		public void BeforeToolDropdown(IToolBeforeDropdownHandler handler, bool register) 
		{
			// A new delegate is built on each call, so unregistering passes one made from the same
			// handler's Dropdown method.
			ToolbarsManagerBase.ToolMethod tm = new ToolbarsManagerBase.ToolMethod(handler.Dropdown);
			if (register) {
				// Handlers are filed under this state's Id and the before-dropdown event key, so
				// they apply to this tool only.
				m_manager.AddToolEventHandler(this.Id, ToolbarsManagerBase.EvtKeyBeforeToolDropdown, tm);
			}
			else {
				m_manager.RemoveToolEventHandler(this.Id, ToolbarsManagerBase.EvtKeyBeforeToolDropdown, tm);
			}
		}

        #endregion

        #region IComboBoxToolState Members

        /// <summary>
        /// Resets each copy of the tool under its key, with events muted during the reset.
        /// </summary>
        public void Reset() {
            UltraToolbarsManagerWrap manager = (tool.ToolbarsManager as UltraToolbarsManagerWrap);
            foreach (UltraToolbarsManagerWrap m in manager.Manager.ManagerWraps) {
                if (m.Tools.Exists(tool.Key)) {
                    m.EventManager.AllEventsEnabled = false;
                    ComboBoxTool cbt = m.Tools[tool.Key] as ComboBoxTool;
                    if (cbt != null) {
                        // The tool's own Reset runs once for each copy found.
                        cbt.Reset();
                    }
                    m.EventManager.AllEventsEnabled = true;
                }
            }
        }

        #endregion
    }
}
