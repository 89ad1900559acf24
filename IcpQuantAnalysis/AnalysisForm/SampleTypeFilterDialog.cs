/*
 * Shows a checkbox list used to pick which sample types a Worktable displays. The entries are an
 * "<All>" entry, a separator drawn as a line, one entry per QC sample type passed in, and an
 * "<Unassigned>" entry. InitializeItems must be called first: it builds the entries and sets their
 * check state from the worktable. Checking or unchecking "<All>" copies that state to every entry,
 * and changing any single entry recomputes "<All>". OK writes every state back to the worktable
 * and refreshes its filter. When focus leaves the whole form, the dialog cancels and closes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class SampleTypeFilterDialog : Form
    {
        /// <summary>
        /// Stays null until InitializeItems runs; OK then only closes the dialog.
        /// </summary>
        private Worktable m_worktable;
        private ControlHelpMap m_help;
        /// <summary>
        /// Set while the check handler changes other items, so the ItemChecked events those changes
        /// raise return at once instead of recursing.
        /// </summary>
        private bool m_updating = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.ListView m_listView;
        private System.Windows.Forms.ColumnHeader columnHeader1;

        public SampleTypeFilterDialog()
        {
            InitializeComponent();
            m_help = new ControlHelpMap(this, 25128);
        }

        /// <summary>
        /// Kinds of list entry; only All, SampleType and Unassigned carry a state that OK writes
        /// back.
        /// </summary>
        private enum ItemType
        {
            All = 0,
            Separator = 1,
            Unassigned = 2,
            SampleType = 3,
        }

        /// <summary>
        /// Stored in each ListViewItem's Tag. Key becomes the item's Name for Items.Find lookups,
        /// and ToString gives the displayed text.
        /// </summary>
        private class Item
        {
            ItemType m_type;
            string m_sampleType;
            string m_display;

            internal Item(ItemType type)
            {
                m_type = type;
            }

            internal Item(SampleType sampleType)
            {
                m_type = ItemType.SampleType;
                m_sampleType = sampleType.ToString();
                m_display = EnumUtils.LocalizeEnumString(sampleType);
            }

            /// <summary>
            /// The display text is the localized enum name when the string matches a SampleType
            /// member; otherwise it is the string itself.
            /// </summary>
            internal Item(string sampleType)
            {
                m_type = ItemType.SampleType;
                m_sampleType = sampleType;
                m_display = GetDisplaySampleType(sampleType);
            }

            internal ItemType Type
            {
                get
                {
                    return m_type;
                }
            }

            internal string SampleType
            {
                get
                {
                    return m_sampleType;
                }
            }

            /// <summary>
            /// All and Unassigned use fixed marker keys, a sample type uses its own string, and the
            /// separator gets an empty key.
            /// </summary>
            internal string Key
            {
                get
                {
                    switch (m_type)
                    {
                        case ItemType.All:
                            return "<All>";
                        case ItemType.SampleType:
                            return m_sampleType.ToString();
                        case ItemType.Separator:
                            return string.Empty;
                        case ItemType.Unassigned:
                            return "<Unassigned>";
                        default:
                            return string.Empty;
                    }
                }
            }

            /// <summary>
            /// All and Unassigned show resource strings, a sample type shows its display text, and
            /// the separator shows nothing.
            /// </summary>
            public override string ToString()
            {
                switch (m_type)
                {
                    case ItemType.All:
                        return Properties.Resources.SampleTypeItem_All;
                    case ItemType.Separator:
                        return string.Empty;
                    case ItemType.Unassigned:
                        return Properties.Resources.SampleTypeItem_Unassigned;
                    case ItemType.SampleType:
                        return m_display;
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Compares the string with each SampleType name; a value matching none, e.g. a custom
            /// QC type, is returned unchanged.
            /// </summary>
            private string GetDisplaySampleType(string sampleType)
            {
                foreach (SampleType type in Enum.GetValues(typeof(SampleType)))
                {
                    if (type.ToString() == sampleType)
                    {
                        return EnumUtils.LocalizeEnumString(type);
                    }
                }

                return sampleType;
            }
        }


        /// <summary>
        /// Items are added in this fixed order: All, separator, the given types in list order, then
        /// Unassigned. The separator gets no Text because it is drawn as a line.
        /// </summary>
        private void InitListBox(List<string> qcSampleTypes)
        {
            Item item;
            ListViewItem listItem;

            item = new Item(ItemType.All);
            listItem = new ListViewItem();
            listItem.Name = item.Key;
            listItem.Text = item.ToString();
            listItem.Tag = item;
            m_listView.Items.Add(listItem);

            item = new Item(ItemType.Separator);
            listItem = new ListViewItem();
            listItem.Name = item.Key;
            listItem.Tag = item;
            m_listView.Items.Add(listItem);

            foreach (string type in qcSampleTypes)
            {
                item = new Item(type);
                listItem = new ListViewItem();
                listItem.Name = item.Key;
                listItem.Text = item.ToString();
                listItem.Tag = item;
                m_listView.Items.Add(listItem);
            }

            item = new Item(ItemType.Unassigned);
            listItem = new ListViewItem();
            listItem.Name = item.Key;
            listItem.Text = item.ToString();
            listItem.Tag = item;
            m_listView.Items.Add(listItem);

            // The header is hidden, so the single column is sized to fill the client width.
            m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
        }

        public void InitializeItems(Worktable worktable, List<string> qcSampleTypes)
        {
            m_worktable = worktable;

            InitListBox(qcSampleTypes);

            // Found by key. The check is set only when exactly one item matches, so a type listed
            // twice is left unchecked here.
            ListViewItem[] allItems = m_listView.Items.Find(new Item(ItemType.All).Key, false);
            if (allItems.Length == 1)
            {
                allItems[0].Checked = worktable.DisplayAllSampleTypes;
            }

            foreach (string sampleType in qcSampleTypes)
            {
                ListViewItem[] items = m_listView.Items.Find(new Item(sampleType).Key, false);
                if (items.Length == 1)
                {
                    // Checked when everything is displayed or when the worktable displays this
                    // type.
                    items[0].Checked = (worktable.DisplayAllSampleTypes) || (worktable.GetDisplaySampleType(sampleType.ToString()));
                }
            }

            ListViewItem[] unassigned = m_listView.Items.Find(new Item(ItemType.Unassigned).Key, false);
            if (unassigned.Length == 1)
            {
                // A null sample type stands for unassigned samples, here and in the OK handler.
                unassigned[0].Checked = (worktable.DisplayAllSampleTypes) || (worktable.GetDisplaySampleType(null));
            }
        }

        /// <summary>
        /// The list is owner drawn: only the separator is painted here, and every other item uses
        /// the default drawing.
        /// </summary>
        private void OnListViewDrawItem(object sender, DrawListViewItemEventArgs e)
        {
            Item item = e.Item.Tag as Item;

            if ((item != null) && (ItemType.Separator == item.Type))
            {
                using (Pen strokeTmp = new Pen(SystemColors.ControlDark))
                {
                    // The line runs across the middle of the row: for bounds with Y 40 and height
                    // 16 it is drawn at y 48.
                    e.Graphics.DrawLine(strokeTmp, e.Bounds.X, e.Bounds.Y + e.Bounds.Height / 2, e.Bounds.Right, e.Bounds.Y + e.Bounds.Height / 2);
                }
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// Keeps the single column as wide as the list after a resize.
        /// </summary>
        private void OnListSizeChanged(object sender, EventArgs e)
        {
            m_listView.Visible = false;
            m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
            m_listView.Visible = true;
        }

        private void OnListViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (m_updating)
            {
                return;
            }

            m_updating = true;

            m_listView.BeginUpdate();

            Item item = e.Item.Tag as Item;
            if (item != null)
            {
                // The separator is also toggled, but no handler reads its state.
                if (ItemType.All == item.Type)
                {
                    // Either "check" or "uncheck" all the items

                    foreach (ListViewItem listItem in m_listView.Items)
                    {
                        listItem.Checked = e.Item.Checked;
                    }
                }
                else if ((ItemType.SampleType == item.Type) || (ItemType.Unassigned == item.Type))
                {
                    // Update the status of the "<All>" item when any of the sample types is changed

                    bool allChecked = true;
                    // "<All>" ends up checked only if every sample type and Unassigned are
                    // checked: with three types and one unchecked, it becomes unchecked.
                    ListViewItem listItemAll = null;
                    foreach (ListViewItem listItem in m_listView.Items)
                    {
                        Item tmp = listItem.Tag as Item;
                        if (tmp != null)
                        {
                            switch (tmp.Type)
                            {
                                case ItemType.All:
                                    listItemAll = listItem;
                                    break;

                                case ItemType.SampleType:
                                case ItemType.Unassigned:
                                    if (!listItem.Checked)
                                    {
                                        allChecked = false;
                                    }
                                    break;
                            }
                        }
                    }

                    if (listItemAll != null)
                    {
                        listItemAll.Checked = allChecked;
                    }
                }
            }

            // Repainting stays suspended between BeginUpdate and here, so the changes made above
            // appear at once.
            m_listView.EndUpdate();

            m_updating = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // close the dialog when the focus leaves the list and the buttons.
            m_listView.LostFocus += new EventHandler(OnChildLostFocus);
            m_buttonOk.LostFocus += new EventHandler(OnChildLostFocus);
            m_buttonCancel.LostFocus += new EventHandler(OnChildLostFocus);
        }

        /// <summary>
        /// ContainsFocus stays true while focus moves among the list and buttons, so the dialog
        /// closes only when focus goes outside the form.
        /// </summary>
        private void OnChildLostFocus(object sender, EventArgs e)
        {
            if (!ContainsFocus)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Writes each entry's state to the worktable, with the All flag and per-type flags set
        /// independently, and refreshes the worktable's sample type filter once after all of them
        /// are set.
        /// </summary>
        private void OnButtonOkClick(object sender, EventArgs e)
        {
            if (m_worktable != null)
            {
                foreach (ListViewItem listItem in m_listView.Items)
                {
                    Item item = listItem.Tag as Item;
                    if (item != null)
                    {
                        switch (item.Type)
                        {
                            case ItemType.All:
                                m_worktable.DisplayAllSampleTypes = listItem.Checked;
                                break;

                            case ItemType.SampleType:
                                m_worktable.SetDisplaySampleType(item.SampleType.ToString(), listItem.Checked);
                                break;

                            case ItemType.Unassigned:
                                m_worktable.SetDisplaySampleType(null, listItem.Checked);
                                break;
                        }
                    }
                }

                m_worktable.RefreshSampleTypeFilter();
            }

            this.DialogResult = DialogResult.OK;
            if (m_worktable != null)
            {
                // Called after DialogResult is already OK, just before the form closes.
                m_worktable.SampleFilterApplied();
            }

            this.Close();
        }

        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Frees the designer components and the help map created in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing && (m_help != null))
            {
                m_help.Dispose();
                m_help = null;
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SampleTypeFilterDialog));
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_listView = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.SuspendLayout();
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.Click += new System.EventHandler(this.OnButtonOkClick);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
            // 
            // m_listView
            // 
            resources.ApplyResources(this.m_listView, "m_listView");
            this.m_listView.CheckBoxes = true;
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.m_listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_listView.Name = "m_listView";
            this.m_listView.OwnerDraw = true;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnListViewItemChecked);
            this.m_listView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.OnListViewDrawItem);
            this.m_listView.SizeChanged += new System.EventHandler(this.OnListSizeChanged);
            // 
            // SampleTypeFilterDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.m_buttonOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_listView);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "SampleTypeFilterDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
