// Stand-in for the window of the native CoreDialogs.dll directories dialog (Dialogs.ShowOpenDirectoriesDialog):
// lists the folders of the current folder, where those with the dialog's extension (for example
// "Run1.b") are the choices and the others are opened by a double click. The folder name box
// takes one name, or several joined by ';' when multiple selection is allowed; a name without
// the extension gets it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CoreDialogs
{
    internal sealed class DirectoriesForm : Form
    {
        private readonly string m_extension;
        private readonly bool m_multiSelect;
        private readonly bool m_mustExist;
        private readonly TextBox m_lookIn = new TextBox();
        private readonly Button m_up = new Button();
        private readonly ListView m_list = new ListView();
        private readonly Label m_nameLabel = new Label();
        private readonly TextBox m_name = new TextBox();
        private readonly Label m_typeLabel = new Label();
        private readonly ComboBox m_type = new ComboBox();
        private readonly Button m_ok = new Button();
        private readonly Button m_cancel = new Button();
        private string m_folder;
        private string[] m_directories = new string[0];

        internal DirectoriesForm(string extension, bool multiSelect, bool mustExist)
        {
            m_extension = string.IsNullOrEmpty(extension) ? null : extension.TrimStart('.');
            m_multiSelect = multiSelect;
            m_mustExist = mustExist;

            Text = "Select Folder";
            ClientSize = new Size(520, 360);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;

            Label lookInLabel = new Label();
            lookInLabel.Text = "Look in:";
            lookInLabel.SetBounds(8, 12, 70, 20);
            m_lookIn.Name = "lookIn";
            m_lookIn.SetBounds(80, 9, 350, 22);
            m_lookIn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_lookIn.KeyDown += OnLookInKeyDown;
            m_up.Text = "Up";
            m_up.SetBounds(438, 8, 74, 24);
            m_up.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_up.Click += OnUpClick;

            m_list.Name = "folders";
            m_list.View = View.List;
            m_list.MultiSelect = multiSelect;
            m_list.HideSelection = false;
            m_list.SetBounds(8, 40, 504, 230);
            m_list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_list.SelectedIndexChanged += OnListSelectionChanged;
            m_list.ItemActivate += OnListItemActivate;

            m_nameLabel.SetBounds(8, 284, 110, 20);
            m_nameLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_name.Name = "folderName";
            m_name.SetBounds(120, 281, 310, 22);
            m_name.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_typeLabel.SetBounds(8, 318, 110, 20);
            m_typeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_type.DropDownStyle = ComboBoxStyle.DropDownList;
            m_type.SetBounds(120, 315, 310, 22);
            m_type.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            m_ok.Name = "ok";
            m_ok.Text = "OK";
            m_ok.SetBounds(438, 280, 74, 24);
            m_ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_ok.Click += OnOkClick;
            m_cancel.Text = "Cancel";
            m_cancel.DialogResult = DialogResult.Cancel;
            m_cancel.SetBounds(438, 314, 74, 24);
            m_cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.AddRange(new Control[] { lookInLabel, m_lookIn, m_up, m_list, m_nameLabel, m_name,
                m_typeLabel, m_type, m_ok, m_cancel });
            AcceptButton = m_ok;
            CancelButton = m_cancel;
            ActiveControl = m_name;
            SetLabels(null, null, null);
        }

        /// <summary>Full paths of the chosen folders, once the dialog is closed with OK.</summary>
        internal string[] Directories
        {
            get { return m_directories; }
        }

        /// <summary>
        /// The label texts, and the type list's text: the filter's first part, up to its first
        /// separator.
        /// </summary>
        internal void SetLabels(string nameLabel, string typeLabel, string filter)
        {
            m_nameLabel.Text = string.IsNullOrEmpty(nameLabel) ? "Folder name:" : nameLabel;
            m_typeLabel.Text = string.IsNullOrEmpty(typeLabel) ? "Folders of type:" : typeLabel;
            string type = filter == null ? null : filter.Split('\0', '|')[0];
            if (string.IsNullOrEmpty(type))
            {
                type = null == m_extension ? "Folders" : "*." + m_extension;
            }
            m_type.Items.Clear();
            m_type.Items.Add(type);
            m_type.SelectedIndex = 0;
        }

        /// <summary>Lists the folders of the given folder; a missing one gives the current folder.</summary>
        internal void Navigate(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                folder = Environment.CurrentDirectory;
            }
            m_folder = Path.GetFullPath(folder);
            m_lookIn.Text = m_folder;
            m_list.BeginUpdate();
            m_list.Items.Clear();
            string[] folders = Directory.GetDirectories(m_folder);
            Array.Sort(folders, StringComparer.OrdinalIgnoreCase);
            foreach (string path in folders)
            {
                ListViewItem item = new ListViewItem(Path.GetFileName(path));
                item.Tag = path;
                m_list.Items.Add(item);
            }
            m_list.EndUpdate();
        }

        private bool IsChoice(string path)
        {
            return null == m_extension ||
                string.Equals(Path.GetExtension(path), "." + m_extension, StringComparison.OrdinalIgnoreCase);
        }

        private void OnLookInKeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Enter == e.KeyCode && Directory.Exists(m_lookIn.Text))
            {
                Navigate(m_lookIn.Text);
                e.Handled = true;
            }
        }

        private void OnUpClick(object sender, EventArgs e)
        {
            DirectoryInfo parent = Directory.GetParent(m_folder);
            if (null != parent)
            {
                Navigate(parent.FullName);
            }
        }

        private void OnListSelectionChanged(object sender, EventArgs e)
        {
            List<string> names = new List<string>();
            foreach (ListViewItem item in m_list.SelectedItems)
            {
                if (IsChoice((string)item.Tag))
                {
                    names.Add(item.Text);
                }
            }
            if (0 < names.Count)
            {
                m_name.Text = string.Join(";", names.ToArray());
            }
        }

        /// <summary>A double click opens a folder that is not a choice and takes one that is.</summary>
        private void OnListItemActivate(object sender, EventArgs e)
        {
            if (1 != m_list.SelectedItems.Count)
            {
                return;
            }
            string path = (string)m_list.SelectedItems[0].Tag;
            if (null != m_extension && IsChoice(path))
            {
                m_name.Text = m_list.SelectedItems[0].Text;
                OnOkClick(sender, e);
            }
            else
            {
                m_name.Text = string.Empty;
                Navigate(path);
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            List<string> names = new List<string>();
            foreach (string name in m_multiSelect ? m_name.Text.Split(';') : new string[] { m_name.Text })
            {
                if (0 < name.Trim().Length)
                {
                    names.Add(name.Trim());
                }
            }
            if (0 == names.Count)
            {
                // A dialog without an extension takes the folder it shows.
                if (null == m_extension)
                {
                    Close(new string[] { m_folder });
                }
                return;
            }
            List<string> chosen = new List<string>();
            foreach (string name in names)
            {
                string path = Path.GetFullPath(Path.Combine(m_folder, name));
                if (1 == names.Count && Directory.Exists(path) && !IsChoice(path))
                {
                    m_name.Text = string.Empty;
                    Navigate(path);
                    return;
                }
                if (!IsChoice(path))
                {
                    path += "." + m_extension;
                }
                if (m_mustExist && !Directory.Exists(path))
                {
                    MessageBox.Show(this, path + Environment.NewLine + "The folder does not exist.", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                chosen.Add(path);
            }
            Close(chosen.ToArray());
        }

        private void Close(string[] directories)
        {
            m_directories = directories;
            DialogResult = DialogResult.OK;
        }
    }
}
