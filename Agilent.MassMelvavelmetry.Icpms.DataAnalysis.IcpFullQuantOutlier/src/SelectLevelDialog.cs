/*
 * Shows a borderless pop-up list of the levels reported by the outlier grid, placed just under a
 * grid cell. SetDataItems must be called before the form loads, because OnLoad sizes and places
 * the form from the stored cell bounds and level list. When a row is selected, the grid builds a
 * command that sets the outlier row's Reference column to the chosen level, runs it, and the
 * dialog closes with OK. When focus leaves the form, it closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FQSchema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class SelectLevelDialog : Form
    {
        #region Constant
        private const string CatBase = @"SelectLevelDialog";
        private const string CatEnter = @"[Enter] " + CatBase;
        private const string CatFinish = @"[Finish] " + CatBase;
        private const string CatError = @"[Error] " + CatBase;
        /// <summary>
        /// Caps how many rows the form grows to show; longer lists keep the capped height.
        /// </summary>
        private const int Max_Levels = 20;
        #endregion Constant

        #region Field
        private FQOutlierTableGridControl m_grid;
        private List<string> m_levelList;
        private Rectangle m_cellBounds;
        private FQOutlierDataSet.FQOutlierRow m_outlierRow;
        private IContainer components;
        private ListView m_listView;
        private ColumnHeader columnHeader1;
        #endregion Field

        #region Method

        #region Constructer
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectLevelDialog"/> class.
        /// </summary>
        internal SelectLevelDialog()
        {
            InitializeComponent();
        }
        #endregion Constructer

        /// <summary>
        /// Stores the grid, the cell rectangle and the target row, then fills the list from
        /// grid.GetLevels.
        /// </summary>
        internal void SetDataItems(FQOutlierTableGridControl grid, Rectangle cellBounds, FQOutlierDataSet.FQOutlierRow outlierRow)
        {
            m_grid = grid;
            m_cellBounds = cellBounds;
            m_outlierRow = outlierRow;

            m_levelList = m_grid.GetLevels();

            InitListBox();
            InitializeItems();
        }

        private void InitListBox()
        {
            foreach (string conc in m_levelList)
            {
                // Each level string goes through Convert.ToInt32, so non-numeric text throws
                // FormatException; "05" becomes 5 with key "5".
                Item item = new Item(Convert.ToInt32(conc));
                ListViewItem viewItem = new ListViewItem();
                // The item Name is set to Key so that InitializeItems can find the row with
                // Items.Find.
                viewItem.Name = item.Key;
                viewItem.Text = item.ToString();
                viewItem.Tag = item;
                m_listView.Items.Add(viewItem);
            }

            // Makes the single header-less column fill the list width.
            m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
        }

        private void InitializeItems()
        {
            ListViewItem[] searchedItems;
            foreach (string concLevel in m_levelList)
            {
                // Every searched level comes from m_levelList, so each found row ends up checked;
                // duplicate levels return two rows and are skipped by the length check.
                searchedItems = m_listView.Items.Find(new Item(Convert.ToInt32(concLevel)).Key, false);
                if (1 == searchedItems.Length)
                {
                    searchedItems[0].Checked = m_levelList.Contains(concLevel);
                }
            }
        }

        /// <summary>
        /// Positions the form below the cell, then shifts it to stay within the screen horizontally
        /// and at least 35 pixels above the screen bottom. It relies on Width and Height already
        /// set by InitializeSize.
        /// </summary>
        private void InitializeLocation()
        {
            Location = new Point(m_cellBounds.Left, m_cellBounds.Bottom);
            Screen screen = Screen.FromRectangle(m_cellBounds);
            if (null != screen)
            {
                if (Left < screen.Bounds.Left)
                {
                    Left = screen.Bounds.Left;
                }
                if (Right > screen.Bounds.Right)
                {
                    Left = screen.Bounds.Right - Width;
                }
                if (Bottom > (screen.Bounds.Bottom - 35))
                {
                    Top = screen.Bounds.Bottom - 35 - Height;
                }
            }
        }

        private void InitializeSize()
        {
            // Height is 19 plus 14 per level beyond the first, capped at Max_Levels rows; 5 levels
            // give 19+56=75, 25 levels give 19+266=285, and 0 or 1 level give 19.
            int optionHeight = 19;
            int itemHeight = 0;
            if (m_levelList.Count > 1 && m_levelList.Count < Max_Levels)
            {
                itemHeight = (14 * (m_levelList.Count - 1));
            }
            else if (m_levelList.Count >= Max_Levels)
            {
                itemHeight = (14 * (Max_Levels - 1));
            }

            // Width follows the cell, and setting minimum and maximum to the same size keeps the
            // form from being resized.
            this.Size = new Size(this.m_cellBounds.Width, optionHeight + itemHeight);
            this.MinimumSize = Size;
            this.MaximumSize = Size;
        }

        private void OnListSizeChanged(object sender, EventArgs e)
        {
            m_listView.Visible = false;
            // Keeps the column width equal to the list's client width after every resize.
            m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
            m_listView.Visible = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Size is set before location because the screen clamping reads Right, Bottom, Width
            // and Height.
            InitializeSize();
            InitializeLocation();

            m_listView.LostFocus += new EventHandler(OnChildLostFocus);
        }

        private void OnChildLostFocus(object sender, EventArgs e)
        {
            // ContainsFocus is false only when neither the form nor any child control holds focus.
            if (false == this.ContainsFocus)
            { // No focus for the panel and all child controls
                OnButtonCancelClick(sender, e);
            }
        }


        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Choosing a row acts as confirmation at once; there is no separate OK button in the
        /// layout.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            OnButtonOkClick(sender, e);
        }

        private void OnButtonOkClick(object sender, EventArgs e)
        {
            // When the selection count is not one, for example when the event fires as a row is
            // deselected, no command runs, but the dialog still closes with OK.
            if (null != m_grid && 1 == m_listView.SelectedItems.Count)
            {
                ListViewItem viewItem = m_listView.SelectedItems[0];
                Item item = viewItem.Tag as Item;

                // The command targets the Reference column of the stored outlier row with the
                // selected level value.
                AppCommandBase cmd = m_grid._CreateCommand(m_outlierRow, FQOutlier.Reference, item.Level);
                m_grid.ExecuteCmdUtil(cmd, item.Level);

            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// MultiSelect is false, so at most one row can be selected, which matches the
        /// single-selection check before a command runs.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectLevelDialog));
            this.m_listView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.SuspendLayout();
            // 
            // m_listView
            // 
            this.m_listView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.m_listView, "m_listView");
            this.m_listView.FullRowSelect = true;
            this.m_listView.HeaderStyle = ColumnHeaderStyle.None;
            this.m_listView.MultiSelect = false;
            this.m_listView.Name = "m_listView";
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = View.Details;
            this.m_listView.SelectedIndexChanged += new EventHandler(this.OnSelectedIndexChanged);
            this.m_listView.SizeChanged += new EventHandler(this.OnListSizeChanged);
            // 
            // SelectLevelDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.m_listView);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SelectLevelDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.ResumeLayout(false);
        }
        #endregion Method

        #region Private Class
        /// <summary>
        /// List entry wrapper; this dialog builds only Level entries through the int constructor,
        /// and their display text comes from the grid's level caption converter.
        /// </summary>
        private class Item
        {
            private ItemType m_type;
            private int m_level;
            internal Item(ItemType type)
            {
                m_type = type;
            }

            internal Item(int level)
            {
                m_type = ItemType.Level;
                m_level = level;
            }

            internal ItemType Type
            {
                get { return m_type; }
            }

            internal int Level
            {
                get { return m_level; }
            }

            /// <summary>
            /// Level keys are the plain number text, matching the Name given to each ListViewItem;
            /// the other types use fixed markers or an empty string.
            /// </summary>
            internal string Key
            {
                get
                {
                    switch (m_type)
                    {
                        case ItemType.All: return @"<All>";
                        case ItemType.Level: return m_level.ToString();
                        case ItemType.Separator: return string.Empty;
                        case ItemType.None: return @"<None>";
                        default: return string.Empty;
                    }
                }
            }

            public override string ToString()
            {
                switch (m_type)
                {
                    case ItemType.All: return @"All";
                    case ItemType.Separator: return string.Empty;
                    case ItemType.None: return @"None";
                    case ItemType.Level: return FQOutlierTableGridControl.LevelCaptionConverter(m_level.ToString());
                    default: return string.Empty;
                }
            }
        }

        private enum ItemType
        {
            All,
            Separator,
            None,
            Level,
        }
        #endregion Private Class
    }
}
