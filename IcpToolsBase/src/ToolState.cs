/*
 * Wraps a toolbars manager tool behind the shared tool state members. Enabled, caption, colors,
 * bold text, visibility, tooltip and small image are read and written through its shared
 * properties, and the separator through its instance properties. The tool is set through the
 * write-only Tool property and must be assigned before use. CheckToolState builds on the same
 * field. Most appearance setters compare against the current value first and repaint the owning
 * toolbar only on a real change and only when the toolbar has a UI element.
 */
using System.Drawing;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;

using Infragistics.Shared;

namespace Agilent.MassMelvavelmetry.Icpms {
    internal class ToolState : ToolStateBase, IToolState {
        /// <summary>
        /// Protected so CheckToolState can cast it to a state button.
        /// </summary>
        protected ToolBase tool;

        internal ToolBase Tool
        {
            set { tool = value; }
        }

        #region IToolState Members

        public string Id
        {
            get { return tool.Key; }
        }

        public bool Enabled {
            get {
                return tool.SharedProps.Enabled;
            }
            set {
                tool.SharedProps.Enabled = value;
            }
        }

        public Color TextColor {
            get {
                return tool.SharedProps.AppearancesSmall.Appearance.ForeColor;
            }
            set {
                if (value != tool.SharedProps.AppearancesSmall.Appearance.ForeColor) {
                    tool.SharedProps.AppearancesSmall.Appearance.ForeColor = value;
                    if (tool.OwningToolbar != null && tool.OwningToolbar.UIElement != null) {
                        tool.OwningToolbar.UIElement.Invalidate();
                    }
                }
            }
        }

        public bool TextBold
        {
            get {
                return tool.SharedProps.AppearancesSmall.Appearance.FontData.Bold == DefaultableBoolean.True;
            }
            set {
                // Off maps to Default, not False. Example: a tool whose bold is False, set to
                // false, still differs from Default and is rewritten to Default, with a repaint.
                DefaultableBoolean b = value ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.Default;
                if (b != tool.SharedProps.AppearancesSmall.Appearance.FontData.Bold) {
                    tool.SharedProps.AppearancesSmall.Appearance.FontData.Bold = b;
                    if (tool.OwningToolbar != null && tool.OwningToolbar.UIElement != null) {
                        tool.OwningToolbar.UIElement.Invalidate();
                    }
                }
            }
        }

        public string Text {
            get {
                return tool.SharedProps.Caption;
            }
            set {
                // Caption and tooltip are written without a change check; only the caption
                // repaints.
                tool.SharedProps.Caption = value;
                if (tool.OwningToolbar != null && tool.OwningToolbar.UIElement != null) {
                    tool.OwningToolbar.UIElement.Invalidate();
                }
            }
        }

        public Rectangle Bounds {
            get {
                // Taken straight from the tool, with no coordinate conversion here.
                return tool.Bounds;
            }
        }

        public Color BackColor {
            get {
                return tool.SharedProps.AppearancesSmall.Appearance.BackColor;
            }
            set {
                if (value != tool.SharedProps.AppearancesSmall.Appearance.BackColor) {
                    tool.SharedProps.AppearancesSmall.Appearance.BackColor = value;
                    if (tool.OwningToolbar != null && tool.OwningToolbar.UIElement != null) {
                        tool.OwningToolbar.UIElement.Invalidate();
                    }
                }
            }
        }

        public bool Visible {
            get {
                return tool.SharedProps.Visible;
            }
            set {
                bool b = value;
                if (b != tool.SharedProps.Visible) {
                    tool.SharedProps.Visible = b;
                    if (tool.OwningToolbar != null && tool.OwningToolbar.UIElement != null) {
                        tool.OwningToolbar.UIElement.Invalidate();
                    }
                }
            }
        }

        public bool AddSeparator
        {
            get {
                // The separator is the tool's IsFirstInGroup flag. A tool without instance
                // properties reads true, but the setter leaves such a tool unchanged.
                return (tool.InstanceProps == null) ? true : tool.InstanceProps.IsFirstInGroup;
            }
            set {
                bool b = value;
                if (tool.InstanceProps != null && b != tool.InstanceProps.IsFirstInGroup) {
                    tool.InstanceProps.IsFirstInGroup = b;
                    if (tool.OwningToolbar != null && tool.OwningToolbar.UIElement != null) {
                        tool.OwningToolbar.UIElement.Invalidate();
                    }
                }
            }
        }

        public string TooltipText
        {
            get {
                return tool.SharedProps.ToolTipText;
            }
            set {
                tool.SharedProps.ToolTipText = value;
            }
        }

        public Image SmallImage
        {
            get {
                return tool.SharedProps.AppearancesSmall.Appearance.Image as Image;
            }
            set {
                // Images are compared by reference; reassigning the same image object causes no
                // repaint.
                if (tool.SharedProps.AppearancesSmall.Appearance.Image != (object)value) {
                    tool.SharedProps.AppearancesSmall.Appearance.Image = value;
                    if (tool.OwningToolbar != null && tool.OwningToolbar.UIElement != null) {
                        tool.OwningToolbar.UIElement.Invalidate();
                    }
                }
            }
        }
        #endregion // IToolState Members

    }
}
