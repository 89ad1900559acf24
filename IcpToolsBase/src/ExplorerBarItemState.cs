/*
 * Adapts one explorer bar item to the same state members the toolbar tools expose, so callers can
 * enable, check, recolor, retitle, show or hide it and add a separator after it. The item must be
 * assigned through the write-only Item property first, since every member reads it. Most
 * appearance setters repaint by invalidating the item's or the whole bar's UI element, and only
 * when those elements exist. The Executing flag comes from ToolStateBase.
 */
using System;
using System.Drawing;

using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Shared;

namespace Agilent.MassMelvavelmetry.Icpms {
    public class ExplorerBarItemState : ToolStateBase, ICheckToolState {
        private UltraExplorerBarItem m_item;

        public UltraExplorerBarItem Item {
            set { m_item = value; }
        }

        #region IToolState Members
        public string Id {
            get { return m_item.Key; }
        }

        /// <summary>
        /// Reads true only for an explicit True; Default and False both read as false.
        /// </summary>
        public bool Enabled {
            get {
                return m_item.Settings.Enabled == Infragistics.Win.DefaultableBoolean.True;
            }
            set {
                m_item.Settings.Enabled = value ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
            }
        }

        public bool Checked {
            get {
                return m_item.Checked;
            }
            set {
                // All explorer bar events are switched off for the change and turned back on in
                // finally, even if setting throws.
                m_item.ExplorerBar.EventManager.SetEnabled(UltraExplorerBarEventGroups.AllEvents, false);
                try {
                    m_item.Checked = value;
                }
                finally {
                    m_item.ExplorerBar.EventManager.SetEnabled(UltraExplorerBarEventGroups.AllEvents, true);
                }                
            }
        }

        public Color TextColor {
            get {
                return m_item.Settings.AppearancesSmall.Appearance.ForeColor;
            }
            set {
                m_item.Settings.AppearancesSmall.Appearance.ForeColor = value;
                if (m_item.ExplorerBar != null && m_item.ExplorerBar.UIElement != null && m_item.UIElement != null) {
                    // The guard tests the panel's element and the item's own, which may still be
                    // null.
                    m_item.UIElement.Invalidate();
                }
            }
        }

        public bool TextBold {
            get {
                return m_item.Settings.AppearancesSmall.Appearance.FontData.Bold == Infragistics.Win.DefaultableBoolean.True;
            }
            set {
                // Clearing bold writes Default rather than False, so the font falls back to the
                // inherited setting.
                m_item.Settings.AppearancesSmall.Appearance.FontData.Bold = value ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.Default;
                if (m_item.ExplorerBar != null && m_item.ExplorerBar.UIElement != null) {
                    m_item.ExplorerBar.UIElement.Invalidate();
                }
            }
        }
        public string Text {
            get {
                return m_item.Text;
            }
            set {
                m_item.Text = value;
                if (m_item.ExplorerBar != null && m_item.ExplorerBar.UIElement != null && m_item.UIElement != null) {
                    m_item.UIElement.Invalidate();
                }
            }
        }

        public System.Drawing.Rectangle Bounds {
            get {
                // Needs the item's UI element, so it works only after the item has been laid out.
                // The rectangle is converted from bar coordinates to screen coordinates.
                System.Drawing.Rectangle rect = m_item.UIElement.Rect;
                return m_item.ParentCollection.ExplorerBar.RectangleToScreen(rect);
            }
        }

        public object Image {
            get {
                return m_item.Settings.AppearancesLarge.Appearance.Image;
            }
            set {
                // The setter writes the small appearance image and left-aligns the large one,
                // while the getter reads the large appearance image.
                m_item.Settings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.True;
                m_item.Settings.AppearancesSmall.Appearance.Image = value;
                m_item.Settings.AppearancesLarge.Appearance.ImageHAlign = Infragistics.Win.HAlign.Left;
                if (m_item.ExplorerBar != null && m_item.ExplorerBar.UIElement != null && m_item.UIElement != null) {
                    m_item.UIElement.Invalidate();
                }
            }
        }

        public System.Drawing.Color BackColor {
            get {
                return m_item.Settings.AppearancesSmall.Appearance.BackColor;
            }
            set {
                m_item.Settings.AppearancesSmall.Appearance.BackColor = value;
                if (m_item.ExplorerBar != null && m_item.ExplorerBar.UIElement != null) {
                    if (m_item.UIElement != null) {
                        m_item.UIElement.Invalidate();
                    }
                }
            }
        }

        public bool Visible {
            get {
                return m_item.Visible;
            }
            set {
                m_item.Visible = value;
                // Repaints the whole bar element rather than only the item's element.
                if (m_item.ExplorerBar != null && m_item.ExplorerBar.UIElement != null) {
                    m_item.ExplorerBar.UIElement.Invalidate();
                }
            }
        }

        public bool AddSeparator
		{
			get 
			{
                // True when the next item in the same group is a separator. Example: an item at
                // index 2 in a group of 4 checks index 3 (4 >= 4). In a group of 3, 3 >= 4 fails
                // and the getter returns false.
                int idx = m_item.Index + 1;
                if (m_item.Group.Items.Count >= (idx+1)) {
                    UltraExplorerBarItem after = m_item.Group.Items[idx];
                    if (after.Settings.Style == ItemStyle.Separator) {
                        return true;
                    }
                }
                return false;
			}
			set 
			{
                // Setting true inserts a new separator directly after the item each time, so
                // setting it twice leaves two. Setting false removes only a separator that sits
                // directly after the item.
                if (value) {
                    UltraExplorerBarItem sep = new UltraExplorerBarItem();
                    sep.Settings.Style = ItemStyle.Separator;
                    m_item.Group.Items.Insert(m_item.Index+1, sep);
                }
                else {
                    int idx = m_item.Index + 1;
                    if (m_item.Group.Items.Count >= (idx+1)) {
                        UltraExplorerBarItem after = m_item.Group.Items[idx];
                        if (after.Settings.Style == ItemStyle.Separator) {
                            m_item.Group.Items.RemoveAt(idx);
                        }
                    }
                }
                if (m_item.ExplorerBar != null && m_item.ExplorerBar.UIElement != null) {
                    m_item.ExplorerBar.UIElement.Invalidate();
                }
			}
		}

        public string TooltipText
        {
            get {
                return m_item.ToolTipText;
            }
            set {
                m_item.ToolTipText = value;
            }
        }

        public Image SmallImage
        {
            get {
                return m_item.Settings.AppearancesSmall.Appearance.Image as Image;
            }
            set {
                // Images are compared by reference, so assigning the same image object again
                // causes no repaint.
                if ((object)value != m_item.Settings.AppearancesSmall.Appearance.Image) {
                    m_item.Settings.AppearancesSmall.Appearance.Image = value;
                    if (m_item.ExplorerBar != null && m_item.ExplorerBar.UIElement != null && m_item.UIElement != null) {
                        m_item.UIElement.Invalidate();
                    }
                }
            }
        }
        #endregion // IToolState Members
    }
}
