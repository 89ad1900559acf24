/*
 * Reads an XML customization document and applies its remove and insert entries either to popup
 * menus of a toolbars manager or, when an explorer bar is given, to that bar's groups. The static
 * Evaluate overloads deserialize the stream into CustomTools, whose instance Evaluate walks the
 * elements in document order and hands each matching one to its own Evaluate. Entries are filtered
 * by instrument. Because entries run in order, an insert can name an earlier inserted tool as its
 * anchor.
 */
using System.IO;
using System.Xml.Serialization;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win;

namespace Agilent.MassMelvavelmetry.Icpms {
    public class CustomTools {
        /// <summary>
        /// May be null, in which case Evaluate returns without doing anything.
        /// </summary>
        private CustomToolElementBase[] m_elements;

        /// <summary>
        /// Passing null for the explorer bar makes every element act on the manager's popup menus.
        /// </summary>
        public static void Evaluate(Stream stream, ToolbarsManagerBase manager, string instrument) {
            XmlSerializer xs = new XmlSerializer(typeof(CustomTools));
            CustomTools ct = (CustomTools)xs.Deserialize(stream);
            ct.Evaluate(manager, instrument, null);
        }

        public static void Evaluate(Stream stream, ToolbarsManagerBase manager, string instrument, UltraExplorerBar explorerBar) {
            XmlSerializer xs = new XmlSerializer(typeof(CustomTools));
            CustomTools ct = (CustomTools)xs.Deserialize(stream);
            ct.Evaluate(manager, instrument, explorerBar);
        }

        /// <summary>
        /// Each remove child becomes a RemoveTool and each insert child an InsertTool, kept in the
        /// order they appear.
        /// </summary>
        [XmlElement("remove", typeof(RemoveTool))]
        [XmlElement("insert", typeof(InsertTool))]
        public CustomToolElementBase[] Elements {
            get {
                return m_elements;
            }
            set {
                m_elements = value;
            }
        }

        public void Evaluate(ToolbarsManagerBase manager, string instrument, UltraExplorerBar explorerBar) {
            if (null == m_elements)
                return;

            for (int i = 0; i < m_elements.Length; i++) {
                CustomToolElementBase cteb = m_elements[i];
                // Example: with instrument empty, an element with no instrument attribute runs and
                // one with instrument "X" is skipped. With instrument "X", only "X" elements run,
                // so unscoped elements are skipped then.
                if (string.IsNullOrEmpty(instrument)) {
                    if (string.IsNullOrEmpty(cteb.Instrument)) {
                        cteb.Evaluate(manager, explorerBar);
                    }
                }
                else if (instrument == cteb.Instrument) {
                    cteb.Evaluate(manager, explorerBar);
                }
            }
        }
    }

    /// <summary>
    /// Id is the key of the tool or explorer bar item to act on, and Instrument scopes the entry.
    /// </summary>
    public abstract class CustomToolElementBase {
        private string m_instrument;
        private string m_id;

        internal abstract void Evaluate(ToolbarsManagerBase manager, UltraExplorerBar explorerBar);

        [XmlAttribute("instrument")]
        public string Instrument {
            get {
                return m_instrument;
            }
            set {
                m_instrument = value;
            }
        }
        [XmlAttribute("id")]
        public string Id {
            get {
                return m_id;
            }
            set {
                m_id = value;
            }
        }
    }

    public class RemoveTool : CustomToolElementBase {
		private string m_parent;
        [XmlAttribute("parent")]
        public string Parent {
            get {
                return m_parent;
            }
            set {
                m_parent = value;
            }
        }

        /// <summary>
        /// Without an explorer bar and no parent, the tool is removed from the manager. With a
        /// parent, it is removed only when that parent exists and is a popup menu state. With an
        /// explorer bar and no parent, the item is removed from every group holding it; otherwise
        /// only from the named group.
        /// </summary>
        internal override void Evaluate(ToolbarsManagerBase manager, UltraExplorerBar explorerBar) {
            if (null == explorerBar) {
                if (string.IsNullOrEmpty(this.Parent)) {
                    manager.RemoveTool(this.Id);
                }
                else {
                    if (manager.ContainsTool(this.Parent)) {
                        IPopupMenuToolState pts = manager.GetTool(this.Parent) as IPopupMenuToolState;
                        if (pts != null) {
                            pts.Remove(this.Id);
                        }
                    }
                }
            }
            else {
                if (string.IsNullOrEmpty(this.Parent)) {
                    foreach (UltraExplorerBarGroup group in explorerBar.Groups) {
                        if (group.Items.Exists(this.Id)) {
                            group.Items.Remove(group.Items[this.Id]);
                        }
                    }
                }
                else {
                    if (explorerBar.Groups.Exists(this.Parent)) {
                        UltraExplorerBarGroup group = explorerBar.Groups[this.Parent];
                        if (group.Items.Exists(this.Id)) {
                            group.Items.Remove(group.Items[this.Id]);
                        }
                    }
                }
            }
        }
    }

    public class InsertTool : CustomToolElementBase {
		private string m_parent;
		private string m_after;
		[XmlAttribute("parent")]
        public string Parent {
            get {
                return m_parent;
            }
            set {
                m_parent = value;
            }
        }
        [XmlAttribute("after")]
        public string After {
            get {
                return m_after;
            }
            set {
                m_after = value;
            }
        }

        internal override void Evaluate(ToolbarsManagerBase manager, UltraExplorerBar explorerBar) {
            if (null == explorerBar) {
                if (manager.ContainsTool(this.Parent)) {
                    IPopupMenuToolState pts = manager.GetTool(this.Parent) as IPopupMenuToolState;
                    if (pts != null) {
                        // A missing or unknown anchor gives -1. Both -1 and an anchor found at 0
                        // insert at position 0. Example: an anchor at index 2 inserts the tool at
                        // 3.
                        int idx = string.IsNullOrEmpty(this.After) ? -1 : pts.IndexOf(this.After);
                        if (idx <= 0) {
                            pts.Insert(this.Id, 0);
                        }
                        else {
                            pts.Insert(this.Id, idx+1);
                        }
                    }
                }
            }
            else {
                if (explorerBar.Groups.Exists(this.Parent)) {
                    UltraExplorerBarGroup group = explorerBar.Groups[this.Parent];
                    // Unlike the menu branch, the index passed is the anchor's own position, not
                    // one past it.
                    int idx = string.IsNullOrEmpty(this.After) ? -1 : group.Items.IndexOf(this.After);
                    UltraExplorerBarItem item;
                    if (idx <= 0) {
                        item = group.Items.Insert(0, this.Id);
                    }
                    else {
                        item = group.Items.Insert(idx, this.Id);
                    }
                    // The new item copies the manager's tool with the same key: state-button
                    // style, the caption with '&' removed, the tooltip, and the small image, or
                    // the "*Empty*" list image when the tool has none. Without such a tool, the
                    // item keeps only its key.
                    ToolBase tool = manager.GetRepresentativeTool(this.Id);
                    if (tool != null) {
                        if (tool is StateButtonTool) {
                            item.Settings.Style = ItemStyle.StateButton;
                        }
                        item.Text = tool.SharedProps.Caption.Replace("&", string.Empty);
                        item.ToolTipText = tool.SharedProps.ToolTipText;
                        if (tool.SharedProps.AppearancesSmall.Appearance.Image == null) {
                            item.Settings.AppearancesSmall.Appearance.Image = manager.ImageListSmall.Images["*Empty*"];
                        }
                        else {
                            item.Settings.AppearancesSmall.Appearance.Image = tool.SharedProps.AppearancesSmall.Appearance.Image;
                        }
                    }
                }
            }
        }
    }
}
