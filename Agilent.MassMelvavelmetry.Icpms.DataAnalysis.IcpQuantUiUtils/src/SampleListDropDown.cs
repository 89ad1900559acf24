using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// To display the sample list for user selection
    /// </summary>
    public class SampleListDropDown : Form
    {
        #region string constants
        // To avoid multiple initialization of Categories
        private const string CatBase = "SampleListDropDown";
        private const string CatEnter = "[Enter] SampleListDropDown";
        private const string CatFinish = "[Finish] SampleListDropDown";
        private const string CatError = "[Error] SampleListDropDown";
        #endregion

        // The maximum number of sample for the sample list.
        private const int Max_Samples = 8;
        private const int Margin_Height = 3;
        private const int Margin_Width = 5;
        // the grid in QC config screen.
        private WorktableControlBase m_grid;
        // Sample General Type  string dictionary
        private Dictionary<string, string> m_generalSampleDict;
        // Sample QC Type  string dictionary
        private Dictionary<string, string> m_qcSampleDict;
        // As though the drop down is only for showing sample list for the selected
        // cell of sample column, cellBounds represents the location of the cell.
        private Rectangle m_cellBounds;
        // The total of sample count
        private int m_sampleCount;
        // The maximum string width of sample strings
        private int m_sampleStrWidth;
        // The maximum string height of sample strings
        private int m_sampleStrHeight;

        private IContainer components;
        private ListView m_listView;
        private System.Windows.Forms.ColumnHeader columnHeader1;

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SampleListDropDown"/> class.
        /// </summary>
        /// <param name="grid">The worktable grid control base.</param>
        /// <param name="valueList">The value list of the grid cell.</param>
        /// <param name="cellBounds">The cell bounds.</param>
        public SampleListDropDown(WorktableControlBase grid, ValueList valueList, Rectangle cellBounds)
        {
            // Checked before InitializeComponent, so a null list never creates the window's
            // controls.
            if (valueList == null)
            {
                throw new ArgumentException("valueList is null");
            }

            // Must run before InitilizeSampleList, which measures text with m_listView.
            InitializeComponent();

            m_grid = grid;
            m_cellBounds = cellBounds;

            InitilizeSampleList(valueList);
            InitListBox();
        }
        #endregion

        #region public properties
        /// <summary>
        /// Gets the selected value.
        /// </summary>
        /// <value>The selected value.</value>
        public string SelectedValue
        {
            get
            {
                String selected = String.Empty;

                // Empty unless the form closed with OK and exactly one item is selected. The
                // separator's key is empty, so choosing it also yields an empty string.
                if (DialogResult == DialogResult.OK && m_listView.SelectedItems != null  && 1 == m_listView.SelectedItems.Count)
                {
                    Item item = m_listView.SelectedItems[0].Tag as Item;
                    if (item != null)
                    {
                        selected = item.Key;
                    }
                }

                return selected;
            }
        }
        #endregion

        #region private helpers

        private void InitilizeSampleList(ValueList valueList)
        {
            // Initilize sample of general type dictionary
            m_generalSampleDict = new Dictionary<string, string>();
            // Every SampleType value is listed, whatever the value list holds.
            foreach (SampleType sampleType in Enum.GetValues(typeof(SampleType)))
            {
                m_generalSampleDict.Add(sampleType.ToString(), sampleType.LocalizeEnumString());
                EstimateStrLength(sampleType.LocalizeEnumString());
            }
            // Initilize sample of QC type dictionary
            m_qcSampleDict = new Dictionary<string, string>();
            foreach (ValueListItem valueItem in valueList.ValueListItems)
            {
                // Entries that match a general type are skipped, so no type appears twice. A
                // duplicate among the remaining data values makes Add throw.
                if (m_generalSampleDict.ContainsKey(valueItem.DataValue.ToString()))
                {
                    continue;
                }

                m_qcSampleDict.Add(valueItem.DataValue.ToString(), valueItem.DisplayText);
                EstimateStrLength(valueItem.DisplayText);
            }
            
            m_sampleCount = m_generalSampleDict.Count + m_qcSampleDict.Count;
        }

        /// <summary>
        /// Keeps the widest text width seen so far. Height is taken once from the first string,
        /// because every row uses the same font.
        /// </summary>
        private void EstimateStrLength(string valueStr)
        {
            using (Graphics graphics = m_listView.CreateGraphics())
            {
                // Estimate the width of string.
                int strWidth;
                SizeF stringSize = graphics.MeasureString(valueStr, m_listView.Font);
                strWidth = (int)stringSize.Width;
                if(m_sampleStrWidth < strWidth)
                {
                    m_sampleStrWidth = strWidth;
                }

                // Estimate the height of string.
                if (m_sampleStrHeight == 0)
                {
                    m_sampleStrHeight = (int)graphics.MeasureString(valueStr, m_listView.Font).Height;
                }
            }
        }

        private void InitListBox()
        {
            Item item = null;
            ListViewItem listItem = null;

            try
            {
                m_listView.BeginUpdate();
                // General sample
                foreach (string dataValue in m_generalSampleDict.Keys)
                {
                    item = new Item(ItemType.General, dataValue, m_generalSampleDict[dataValue]);
                    listItem = new ListViewItem();
                    listItem.Name = item.Key;
                    listItem.Text = item.ToString();
                    listItem.Tag = item;
                    m_listView.Items.Add(listItem);
                }
                // QC sample
                if (m_qcSampleDict.Count > 0)
                {
                    // Separator
                    item = new Item(ItemType.Separator);
                    listItem = new ListViewItem();
                    listItem.Name = item.Key;
                    listItem.Tag = item;
                    m_listView.Items.Add(listItem);
                    foreach (String dataValue in m_qcSampleDict.Keys)
                    {
                        item = new Item(ItemType.QC, dataValue, m_qcSampleDict[dataValue]);
                        listItem = new ListViewItem();
                        listItem.Name = item.Key;
                        listItem.Text = item.ToString();
                        listItem.Tag = item;
                        m_listView.Items.Add(listItem);
                    }
                }
            }
            finally
            {
                m_listView.EndUpdate();
            }

            // To make the column fulfill entire list view bounds.
            m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
        }

        /// <summary>
        /// The popup opens below the cell and is pushed back inside the cell's monitor
        /// horizontally.
        /// </summary>
        private void InitializeLocation()
        {
            // Initialize the location of the form as though its the selected cell's bounds.
            Location = new Point(m_cellBounds.Left, m_cellBounds.Bottom);

            // Ensure the drop down to be completely within the bound of the current monitor
            Screen screen = Screen.FromRectangle(m_cellBounds);
            if (screen != null)
            {
                // Whenever current monitor is the left of primary monitor, the drop down
                // be moved to its left end.
                if (Left < screen.Bounds.Left)
                {
                    Left = screen.Bounds.Left;
                }

                // Whenever current monitor is the right of primary monitor, the drop down
                // be moved to its right end.
                if (Right > screen.Bounds.Right)
                {
                    Left = screen.Bounds.Right - Width;
                }

                // Make the drop down be moved up to be completely within the bound of the current
                // monitor if necessary.
                // 35:Approximately the height of task bar
                if (Bottom > screen.Bounds.Bottom - 35)
                {
                    Top = screen.Bounds.Bottom - 35 - Height;
                }
            }
        }

        /// <summary>
        /// Height fits at most Max_Samples rows, and the scroll bar handles the rest. For example,
        /// 12 samples of height 15 give 8*15=120, plus 3 for the margin. The separator row is not
        /// counted.
        /// </summary>
        private void InitializeSize()
        {
            // 1. Initialize height
            int height = m_sampleCount < Max_Samples ? m_sampleStrHeight * m_sampleCount
                : m_sampleCount >= Max_Samples ? m_sampleStrHeight * Max_Samples : 0;

            // 2. Initialize width
            m_listView.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            // 3. Final setting
            Size = new Size(m_listView.Columns[0].Width + ScrollBarWidth + Margin_Width, height + Margin_Height);
        }

        /// <summary>
        /// Read once for the whole type, so a later change to the system setting is not picked up.
        /// </summary>
        private static int ScrollBarWidth = SystemInformation.VerticalScrollBarWidth;

        private void OnListViewDrawItem(object sender, DrawListViewItemEventArgs e)
        {
            Item item = e.Item.Tag as Item;
            // Put a seperator line between general samples and qc samples.
            if (item != null && item.Type == ItemType.Separator)
            {
                using (Pen pen = new Pen(SystemColors.ControlDark))
                {
                    e.Graphics.DrawLine(pen, e.Bounds.X, e.Bounds.Y + e.Bounds.Height / 2, e.Bounds.Right, e.Bounds.Y + e.Bounds.Height / 2);
                }
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// Hiding the list during the resize avoids repainting the column twice.
        /// </summary>
        private void OnListSizeChanged(object sender, EventArgs e)
        {
            m_listView.Visible = false;
            m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
            m_listView.Visible = true;
        }
        #endregion

        #region override for ComboDropDownList
        /// <summary>
        /// Size and location are set here rather than in the constructor, because column
        /// auto-resizing needs the list's handle to exist.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitializeSize();

            InitializeLocation();

            // Focus moving to a window outside this form closes the popup as cancelled.
            m_listView.LostFocus += new EventHandler(this.OnChildLostFocus);
        }

        private void OnChildLostFocus(object sender, EventArgs e)
        {
            if (!ContainsFocus)
            {
                OnButtonCancelClick(sender, e);
            }
        }
        #endregion

        #region UIHandler
        private void OnButtonOkClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The item under the pointer is selected as it moves, so it is highlighted like a combo
        /// drop-down.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            ListView list = (ListView)sender;
            ListViewItem item = list.GetItemAt(e.X, e.Y);
            if (item == null)
                return;

            m_listView.SelectedItems.Clear();
            item.Selected = true;
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ListView list = (ListView)sender;
                ListViewItem item = list.GetItemAt(e.X, e.Y);
                // A left click on any item, including the separator, closes the popup with OK.
                if (item != null)
                {
                    OnButtonOkClick(sender, EventArgs.Empty);
                }
            }
        }

        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SampleListDropDown));
            m_listView = new ListView();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            SuspendLayout();
            // 
            // m_listView
            // 
            m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1 });
            resources.ApplyResources(m_listView, "m_listView");
            m_listView.FullRowSelect = true;
            m_listView.HeaderStyle = ColumnHeaderStyle.None;
            m_listView.Name = "m_listView";
            m_listView.OwnerDraw = true;
            m_listView.UseCompatibleStateImageBehavior = false;
            m_listView.View = View.Details;
            m_listView.DrawItem += new DrawListViewItemEventHandler(this.OnListViewDrawItem);
            m_listView.SizeChanged += new EventHandler(this.OnListSizeChanged);
            m_listView.MouseUp += new MouseEventHandler(this.OnMouseUp);
            m_listView.MouseMove += new MouseEventHandler(this.OnMouseMove);
            // 
            // SampleListDropDown
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            ControlBox = false;
            Controls.Add(m_listView);
            FormBorderStyle = FormBorderStyle.None;
            Name = "SampleListDropDown";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            ResumeLayout(false);
        }
        #endregion

        #region private helper classes
        private class Item
        {
            private ItemType m_type;
            private string m_dataValue;
            private string m_displayValue;

            internal Item(ItemType type) : this(type, string.Empty, string.Empty)
            {
            }

            internal Item(ItemType type, string dataValue, string displayValue)
            {
                m_type = type;
                m_dataValue = dataValue;
                m_displayValue = displayValue;
            }

            internal ItemType Type
            {
                get { return m_type; }
            }

            internal string Key
            {
                get { return m_dataValue; }
            }

            public override string ToString()
            {
                return m_displayValue;
            }
        }

        private enum ItemType
        {
            General = 0,
            QC = 1,
            Separator = 2,
        }
        #endregion
    }
}
