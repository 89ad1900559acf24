using System.Collections.Generic;

using Infragistics.Win.UltraWinToolbars;

namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Popup menu state. Changes to the menu's items apply to the popup of the same key in every
    /// manager wrap, so all copies list the same tools; reads use only the wrapped tool.
    /// </summary>
    internal class PopupMenuToolState : ToolState, IPopupMenuToolState
    {
        private ToolbarsManagerBase m_manager;

        internal PopupMenuToolState(ToolbarsManagerBase manager)
        {
            m_manager = manager;
        }

        private PopupMenuTool GetPopupMenuTool()
        {
            return (PopupMenuTool)tool;
        }

        /// <summary>
        /// The popup of this key in each manager wrap that has one.
        /// </summary>
        private IEnumerable<PopupMenuTool> GetPopups()
        {
            string key = tool.Key;
            List<PopupMenuTool> popups = new List<PopupMenuTool>();
            foreach (UltraToolbarsManagerWrap m in m_manager.ManagerWraps) {
                if (m.Tools.Exists(key)) {
                    PopupMenuTool popup = m.Tools[key] as PopupMenuTool;
                    if (popup != null) popups.Add(popup);
                }
            }
            return popups;
        }

        #region IPopupMenuToolState Members
        public void ShowPopupMenu()
        {
            GetPopupMenuTool().ShowPopup();
        }

        public int Count
        {
            get { return GetPopupMenuTool().Tools.Count; }
        }

        public int IndexOf(string id)
        {
            ToolsCollection tools = GetPopupMenuTool().Tools;
            for (int i = 0; i < tools.Count; i++) {
                if (tools[i].Key == id) return i;
            }
            return -1;
        }

        public IToolState this[int index]
        {
            get { return m_manager.CreateToolState(GetPopupMenuTool().Tools[index]); }
        }

        public IToolState this[string id]
        {
            get {
                int index = IndexOf(id);
                return (index < 0) ? null : this[index];
            }
        }

        public void Clear()
        {
            foreach (PopupMenuTool popup in GetPopups()) {
                popup.Tools.Clear();
            }
        }

        public void Add(ToolDefinitionBase def)
        {
            // The shared tool is registered on the managers first; then each popup gets its own
            // instance of it.
            def.AddTo(m_manager);
            foreach (PopupMenuTool popup in GetPopups()) {
                def.AddTo(popup.Tools);
            }
        }

        public void Add(ToolDefinitionBase def, IToolHandler toolHandler)
        {
            Add(def);
            if (toolHandler != null && !m_manager.ContainsToolHandler(def.Id)) {
                m_manager.RegisterToolHandler(def.Id, toolHandler);
            }
        }

        public void Remove(string id)
        {
            foreach (PopupMenuTool popup in GetPopups()) {
                if (popup.Tools.Exists(id)) {
                    popup.Tools.Remove(popup.Tools[id]);
                }
            }
        }

        public void RemoveAt(int index)
        {
            foreach (PopupMenuTool popup in GetPopups()) {
                popup.Tools.RemoveAt(index);
            }
        }

        public void BeforeToolDropdown(IToolBeforeDropdownHandler handler, bool register)
        {
            ToolbarsManagerBase.ToolMethod tm = new ToolbarsManagerBase.ToolMethod(handler.Dropdown);
            if (register) {
                m_manager.AddToolEventHandler(this.Id, ToolbarsManagerBase.EvtKeyBeforeToolDropdown, tm);
            }
            else {
                m_manager.RemoveToolEventHandler(this.Id, ToolbarsManagerBase.EvtKeyBeforeToolDropdown, tm);
            }
        }

        /// <summary>
        /// The item at index starts a new group, so a separator shows above it.
        /// </summary>
        public void InsertSeparator(int index)
        {
            foreach (PopupMenuTool popup in GetPopups()) {
                ToolBase item = popup.Tools[index];
                if (item.InstanceProps != null) item.InstanceProps.IsFirstInGroup = true;
            }
        }

        public void Insert(string id, int index)
        {
            foreach (PopupMenuTool popup in GetPopups()) {
                UltraToolbarsManager m = popup.ToolbarsManager;
                if (m != null && m.Tools.Exists(id)) {
                    popup.Tools.InsertTool(index, id);
                }
            }
        }

        public void Add(string id)
        {
            foreach (PopupMenuTool popup in GetPopups()) {
                UltraToolbarsManager m = popup.ToolbarsManager;
                if (m != null && m.Tools.Exists(id)) {
                    popup.Tools.AddTool(id);
                }
            }
        }
        #endregion // IPopupMenuToolState Members
    }
}
