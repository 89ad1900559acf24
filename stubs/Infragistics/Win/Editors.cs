// Stand-in for the Infragistics.Win embeddable editors: the editor a stand-in control (the grid) uses to show and
// edit a value, the owner that supplies the value, and the exit-edit-mode event of the editor controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>Supplies an embedded editor with the value (and font) of the thing it shows, found by context.</summary>
    public abstract class EmbeddableEditorOwnerBase
    {
        /// <summary>The value shown for <paramref name="ownerContext"/> (for a grid: the cell's value).</summary>
        public abstract object GetValue(object ownerContext);

        internal virtual Font GetFont(object ownerContext) { return null; }
    }

    /// <summary>Shows a value as text and edits it through a WinForms editing control.</summary>
    public class EmbeddableEditorBase
    {
        internal EmbeddableEditorBase() { }

        /// <summary>The control editing the value while in edit mode, set by the owning control.</summary>
        internal Control EditingControl { get; set; }

        /// <summary>Text shown for <paramref name="value"/>.</summary>
        public virtual string DataValueToText(object value, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            IEditorTextProvider provider = owner as IEditorTextProvider;
            if (provider != null) return provider.GetText(value, ownerContext) ?? string.Empty;
            if (value == null || value == DBNull.Value) return string.Empty;
            return value.ToString();
        }

        public bool IsInEditMode { get { return EditingControl != null && !EditingControl.IsDisposed; } }

        /// <summary>The value being edited (the editing control's text).</summary>
        public object Value
        {
            get { return IsInEditMode ? EditingControl.Text : null; }
            set
            {
                if (!IsInEditMode) throw new InvalidOperationException("The editor is not in edit mode.");
                EditingControl.Text = value == null ? string.Empty : value.ToString();
            }
        }

        public int TextLength { get { return IsInEditMode ? EditingControl.Text.Length : 0; } }

        public int SelectionStart
        {
            get
            {
                TextBoxBase tb = EditingControl as TextBoxBase;
                if (tb != null) return tb.SelectionStart;
                ComboBox cb = EditingControl as ComboBox;
                return cb != null ? cb.SelectionStart : 0;
            }
            set
            {
                TextBoxBase tb = EditingControl as TextBoxBase;
                if (tb != null) { tb.SelectionStart = value; return; }
                ComboBox cb = EditingControl as ComboBox;
                if (cb != null) cb.SelectionStart = value;
            }
        }
    }

    /// <summary>Gives an editor the text its owner shows for a value (formats, value list texts).</summary>
    internal interface IEditorTextProvider
    {
        string GetText(object value, object ownerContext);
    }

    /// <summary>An editor with a drop-down list; its text part is edited through <see cref="TextBox"/>.</summary>
    public class EditorWithCombo : EmbeddableEditorBase
    {
        private readonly TextBox m_textBox = new TextBox();
        private bool m_syncing;

        internal EditorWithCombo()
        {
            // The text box stands for the text part of the combo: what is typed into it goes to the combo.
            m_textBox.TextChanged += delegate
            {
                if (m_syncing || !IsInEditMode) return;
                m_syncing = true;
                EditingControl.Text = m_textBox.Text;
                m_syncing = false;
            };
        }

        /// <summary>The text part of the combo.</summary>
        public TextBox TextBox
        {
            get
            {
                if (IsInEditMode && !m_syncing)
                {
                    m_syncing = true;
                    m_textBox.Text = EditingControl.Text;
                    m_syncing = false;
                }
                return m_textBox;
            }
        }
    }

    /// <summary>Arguments of an editor control leaving edit mode; Cancel keeps it in edit mode.</summary>
    public class BeforeExitEditModeEventArgs : CancelEventArgs
    {
        public BeforeExitEditModeEventArgs(bool forceExit, bool applyChanges)
        {
            ForceExit = forceExit;
            ApplyChanges = applyChanges;
        }

        public bool ForceExit { get; private set; }
        public bool ApplyChanges { get; set; }
    }

    public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);

    /// <summary>Arguments of a property change of a component, with the chain of changes that caused it.</summary>
    public class PropertyChangedEventArgs : EventArgs
    {
        public PropertyChangedEventArgs(Infragistics.Shared.PropChangeInfo changeInfo) { ChangeInfo = changeInfo; }
        public Infragistics.Shared.PropChangeInfo ChangeInfo { get; private set; }
    }
}
