// Stand-in for Infragistics.Win.UltraWinEditors: the text editor (a WinForms TextBox raising ValueChanged and a
// cancelable BeforeExitEditMode when the user leaves it) and the combo editor (a WinForms ComboBox over the items
// of a value list, raising the selection, drop-down and mouse-element events).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>A text box editor.</summary>
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        private UIElementBorderStyle m_borderStyle;
        private System.Windows.Forms.ToolTip m_overflowTip;

        /// <summary>The border: None, Solid (a line) or 3-D for the others.</summary>
        public new UIElementBorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set
            {
                m_borderStyle = value;
                base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None
                    : value == UIElementBorderStyle.Solid ? System.Windows.Forms.BorderStyle.FixedSingle
                    : System.Windows.Forms.BorderStyle.Fixed3D;
            }
        }

        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        /// <summary>Shows the whole text as a tooltip while it does not fit in the box.</summary>
        public bool ShowOverflowIndicator { get; set; }

        /// <summary>The text changed.</summary>
        public event EventHandler ValueChanged;

        /// <summary>The editor is about to lose the focus; Cancel keeps it.</summary>
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (ValueChanged != null) ValueChanged(this, e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (BeforeExitEditMode != null)
            {
                BeforeExitEditModeEventArgs args = new BeforeExitEditModeEventArgs(false, true);
                BeforeExitEditMode(this, args);
                if (args.Cancel) e.Cancel = true;
            }
            base.OnValidating(e);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            if (!ShowOverflowIndicator || Multiline) return;
            bool overflows = TextRenderer.MeasureText(Text, Font).Width > ClientSize.Width;
            if (m_overflowTip == null) m_overflowTip = new System.Windows.Forms.ToolTip();
            m_overflowTip.SetToolTip(this, overflows ? Text : null);
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_overflowTip != null) m_overflowTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>The whole combo editor (for MouseEnterElement/MouseLeaveElement).</summary>
    internal class ComboEditorUIElement : UIElement
    {
        internal ComboEditorUIElement(Control control) : base(control) { }
    }

    /// <summary>A drop-down list of value list items.</summary>
    public class UltraComboEditor : Control, ISupportInitialize
    {
        private readonly ComboBox m_combo = new ComboBox();
        private readonly ValueList m_valueList = new ValueList();
        private readonly ComboEditorUIElement m_element;
        private bool m_filling;

        public UltraComboEditor()
        {
            m_element = new ComboEditorUIElement(this);
            m_combo.Dock = DockStyle.Fill;
            m_combo.DropDownStyle = ComboBoxStyle.DropDown;
            Controls.Add(m_combo);
            Height = m_combo.PreferredHeight;
            m_valueList.ItemsChanged += delegate { FillItems(); };
            m_combo.SelectionChangeCommitted += delegate(object s, EventArgs e) { if (!m_filling && SelectionChangeCommitted != null) SelectionChangeCommitted(this, e); };
            m_combo.SelectedIndexChanged += delegate { if (!m_filling && m_valueList.SelectedIndex != m_combo.SelectedIndex) m_valueList.SelectedIndex = m_combo.SelectedIndex; };
            m_combo.TextChanged += delegate { if (!m_filling) OnTextChanged(EventArgs.Empty); };
            m_combo.DropDown += delegate { OnComboDropDown(); };
            m_combo.DropDownClosed += delegate(object s, EventArgs e) { m_valueList.DropDownOwner = null; if (AfterCloseUp != null) AfterCloseUp(this, e); };
            m_combo.MouseEnter += delegate
            {
                m_element.Rect = ClientRectangle;
                if (MouseEnterElement != null) MouseEnterElement(this, new UIElementEventArgs(m_element));
            };
            m_combo.MouseLeave += delegate { if (MouseLeaveElement != null) MouseLeaveElement(this, new UIElementEventArgs(m_element)); };
            m_combo.KeyDown += delegate(object s, KeyEventArgs e) { OnKeyDown(e); };
            m_combo.Enter += delegate(object s, EventArgs e) { OnEnter(e); };
            m_combo.Leave += delegate(object s, EventArgs e) { OnLeave(e); };
        }

        /// <summary>The items offered.</summary>
        public ValueListItemsCollection Items { get { return m_valueList.ValueListItems; } }

        public DropDownStyle DropDownStyle
        {
            get { return m_combo.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
            set { m_combo.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public int SelectedIndex
        {
            get { return m_combo.SelectedIndex; }
            set { m_combo.SelectedIndex = value; }
        }

        /// <summary>The selected item, or null.</summary>
        public ValueListItem SelectedItem
        {
            get { return m_combo.SelectedItem as ValueListItem; }
            set { m_combo.SelectedIndex = value != null ? Items.IndexOf(value) : -1; }
        }

        public override string Text
        {
            get { return m_combo.Text; }
            set { m_combo.Text = value; }
        }

        public event EventHandler SelectionChangeCommitted;
        public event EventHandler AfterCloseUp;
        /// <summary>The list is about to drop down; Cancel closes it again.</summary>
        public event CancelEventHandler BeforeDropDown;
        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;

        private void OnComboDropDown()
        {
            m_valueList.DropDownOwner = m_combo;
            if (BeforeDropDown == null) return;
            CancelEventArgs e = new CancelEventArgs();
            BeforeDropDown(this, e);
            if (e.Cancel) BeginInvoke((MethodInvoker)delegate { m_combo.DroppedDown = false; });
        }

        private void FillItems()
        {
            m_filling = true;
            try
            {
                object selected = m_combo.SelectedItem;
                m_combo.BeginUpdate();
                m_combo.Items.Clear();
                foreach (ValueListItem item in Items) m_combo.Items.Add(item);
                m_combo.EndUpdate();
                m_combo.SelectedIndex = selected != null ? m_combo.Items.IndexOf(selected) : -1;
            }
            finally
            {
                m_filling = false;
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            m_combo.Enabled = Enabled;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Height = m_combo.PreferredHeight;
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, m_combo.PreferredHeight, specified);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
