/*
 * Shows a popup form that lists one element's isotopes with check boxes, so the user can choose
 * which masses are reported for that element. SetDataItems must run before the form is shown: it
 * reads the element row's comma-separated ReportedMass text as integers, fills the list with an
 * "all" row, a separator row and one row per isotope of nonzero mass, then sets the check marks.
 * The ItemChecked handler keeps the "all" row in step with the isotope rows, using a flag so that
 * its own check changes do not re-enter it. When focus leaves the form, or OK is pressed, any
 * change made after load is written back through a grid command as a comma-joined string, or null
 * when nothing is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The only disposable member it creates is the designer components container, which the
    /// Dispose override releases.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "A Dialog Form needs not to be Disposable")]
    internal class SelectReportMassDialog : Form
    {
        #region private class definition
        /// <summary>
        /// Kinds of rows the list can hold; each ListViewItem's Tag is an Item that records its
        /// kind.
        /// </summary>
        private enum ItemType
        {
            /// <summary>
            /// Select all isotopes
            /// </summary>
            All = 0,
            /// <summary>
            /// A separater bar line
            /// </summary>
            Separator = 1,
            /// <summary>
            /// No isotope is selected
            /// </summary>
            None = 2,
            /// <summary>
            /// An isotope item
            /// </summary>
            Isotope = 3,
        }

        /// <summary>
        /// Wraps a row kind and, for isotope rows, the isotope. Key becomes the ListViewItem Name
        /// so rows can be found again with Items.Find, and ToString gives the visible text.
        /// </summary>
        private class Item
        {
            private ItemType m_type;
            private Isotope m_isotope;
            internal Item(ItemType type)
            {
                m_type = type;
            }

            internal Item(Isotope isotope)
            {
                m_type = ItemType.Isotope;
                m_isotope = isotope;
            }

            internal ItemType Type
            {
                get { return m_type; }
            }

            internal Isotope Isotope
            {
                get { return m_isotope; }
            }

            /// <summary>
            /// Isotope rows are keyed by their mass in decimal (mass 63 gives "63"). The
            /// angle-bracket keys of the All and None rows cannot match a numeric mass.
            /// </summary>
            internal string Key
            {
                get
                {
                    switch (m_type)
                    {
                        case ItemType.All:
                            {
                                return "<All>";
                            }
                        case ItemType.Isotope:
                            {
                                return m_isotope.Mass.ToString();
                            }
                        case ItemType.Separator:
                            {
                                return string.Empty;
                            }
                        case ItemType.None:
                            {
                                return "<None>";
                            }
                        default:
                            {
                                return string.Empty;
                            }
                    }
                }
            }

            [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.Forms.Control.set_Text(System.String)", Justification = "100% Localized")]
            public override string ToString()
            {
                switch (m_type)
                {
                    case ItemType.All:
                        {
                            return Properties.Resources.IsotopeType_All;
                        }
                    case ItemType.Separator:
                        {
                            return string.Empty;
                        }
                    case ItemType.None:
                        {
                            return "None";
                        }
                    case ItemType.Isotope:
                        {                            
                            return Isotope.Mass.ToString();
                        }
                    default:
                        {
                            return string.Empty;
                        }

                }
            }
        }
        #endregion
        private SQBasicParamGridControl m_grid;
        private IcpSQGlobDataSet.ElemParamRow m_elementRow;
        /// <summary>
        /// Masses parsed from the element row when the data is set; read again only while setting
        /// the first check marks.
        /// </summary>
        private List<int> m_currentRMList;
        /// <summary>
        /// Screen rectangle of the grid cell that opened the popup; the form is placed just below
        /// it.
        /// </summary>
        private Rectangle m_cellBounds;
        /// <summary>
        /// True when the stored mass count equals the number of listed isotopes, which checks every
        /// row at start.
        /// </summary>
        private bool m_reportAllMass;
        /// <summary>
        /// Guards against re-entry, because setting Checked inside the ItemChecked handler raises
        /// ItemChecked again.
        /// </summary>
        private bool m_updating;
        private int m_isotopeCount;
        /// <summary>
        /// Set at the end of OnLoad, so check marks set during setup before load do not count as
        /// user edits.
        /// </summary>
        private bool m_onceLoad;
        private bool m_valueChanged;
        private IContainer components = null;
        private ListView m_listView;
        private ColumnHeader columnHeader1;

        internal SelectReportMassDialog()        
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: masses are parsed first, rows are built and compared against them,
        /// and only then can rows be found by key and checked.
        /// </summary>
        internal void SetDataItems(SQBasicParamGridControl grid, IcpSQGlobDataSet.ElemParamRow elmRow)
        {
            m_grid = grid;
            m_elementRow = elmRow;
            InitilizeRMList();
            InitListBox();
            InitializeItems();
        }

        /// <summary>
        /// Must be called before the form loads, since OnLoad positions the form from these bounds.
        /// </summary>
        internal void SetCellBounds(Rectangle cellBounds)
        {
            m_cellBounds = cellBounds;
        }

        private void InitilizeRMList()
        {
            m_currentRMList = new List<int>();
            // A null ReportedMass column is treated the same as empty text, which leaves the list
            // empty.
            string strRM = m_elementRow.IsReportedMassNull() ? string.Empty : m_elementRow.ReportedMass;

            if (string.IsNullOrEmpty(strRM))
            {
                return;
            }

            // For example, "63,65" gives [63, 65]. Text that is not an integer makes Convert
            // throw, and the exception passes out of SetDataItems.
            string[] reportedMassArray = strRM.Split(',');
            foreach (string item in reportedMassArray)
            {
                try
                {
                    m_currentRMList.Add(Convert.ToInt32(item));
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
        }

        private void InitListBox()
        {
            Item item = new Item(ItemType.All);
            ListViewItem viewItem = new ListViewItem();
            viewItem.Name = item.Key;
            viewItem.Text = item.ToString();
            viewItem.Tag = item;
            m_listView.Items.Add(viewItem);
            item = new Item(ItemType.Separator);
            viewItem = new ListViewItem();
            viewItem.Name = item.Key;
            viewItem.Tag = item;
            m_listView.Items.Add(viewItem);
            m_isotopeCount = 0;
            // ElementData is indexed by atomic number minus one, so atomic number 1 is at index 0.
            // Isotopes with mass 0 get no row.
            foreach (Isotope isotope in  m_grid.ElementData[m_elementRow.AtomicNumber - 1].Isotopes)
            {
                if (0 != isotope.Mass)
                {
                    item = new Item(isotope);
                    viewItem = new ListViewItem();
                    viewItem.Name = item.Key;
                    viewItem.Text = item.ToString();
                    viewItem.Tag = item;
                    m_listView.Items.Add(viewItem);
                    m_isotopeCount++;
                }
            }

            // Only the counts are compared: two stored masses against two listed isotopes checks
            // every row, whichever masses were stored.
            if (m_currentRMList.Count == m_isotopeCount)
            {
                m_reportAllMass = true;
            }

            // With the header hidden, the single column is stretched to the client width so rows
            // fill the view.
            m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
        }

        private void InitializeItems()
        {
            // A check mark is set only when exactly one row has the key.
            ListViewItem[] itemFound = m_listView.Items.Find(new Item(ItemType.All).Key, false);
            if (1 == itemFound.Length)
            {
                itemFound[0].Checked = m_reportAllMass;
            }

            foreach (Isotope isotope in m_grid.ElementData[m_elementRow.AtomicNumber - 1].Isotopes)
            {
                if (0 != isotope.Mass)
                {
                    itemFound = m_listView.Items.Find(new Item(isotope).Key, false);
                    if (1 == itemFound.Length)
                    {
                        itemFound[0].Checked = m_reportAllMass || m_currentRMList.Contains(isotope.Mass);
                    }
                }
            }
        }

        /// <summary>
        /// The list is owner-drawn. Separator rows get a horizontal line at their vertical middle
        /// (Y 20 and Height 17 give 20 + 8 = 28); all other rows use default drawing.
        /// </summary>
        private void OnListViewDrawItem(object sender, DrawListViewItemEventArgs e)
        {
            Item item = e.Item.Tag as Item;
            if ((null != item) && (ItemType.Separator == item.Type))
            {
                using (Pen p = new Pen(SystemColors.ControlDark))
                {
                    e.Graphics.DrawLine(p, e.Bounds.X, e.Bounds.Y + (e.Bounds.Height >> 1), e.Bounds.Right, e.Bounds.Y + (e.Bounds.Height >> 1));
                }

                return;
            }

            e.DrawDefault = true;
        }

        /// <summary>
        /// Stretches the column again whenever the list is resized.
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

            // The guard and BeginUpdate cover every Checked change below, so the nested
            // ItemChecked events return at once.
            m_updating = true;
            m_listView.BeginUpdate();
            Item item = e.Item.Tag as Item;
            if (null != item)
            {
                if (ItemType.All == item.Type)
                {
                    // Toggling the All row copies its state to every row, the separator included.
                    foreach (ListViewItem viewItem in m_listView.Items)
                    {
                        viewItem.Checked = e.Item.Checked;
                    }
                }
                else if ((ItemType.Isotope == item.Type) || (ItemType.None == item.Type))
                {
                    // The All row ends up checked only if every isotope or None row is checked, so
                    // clearing one isotope clears All.
                    bool check = true;
                    ListViewItem allItem = null;
                    foreach (ListViewItem viewItem in m_listView.Items)
                    {
                        Item listItem = viewItem.Tag as Item;
                        if (null != listItem)
                        {
                            switch (listItem.Type)
                            {
                                case ItemType.All: allItem = viewItem; break;
                                case ItemType.Isotope:
                                case ItemType.None:
                                    {
                                        if (!viewItem.Checked)
                                        {
                                            check = false;
                                        }
                                    }
                                    break;
                            }
                        }
                    }

                    if (null != allItem)
                    {
                        allItem.Checked = check;
                    }
                }
            }

            m_listView.EndUpdate();
            m_updating = false;
            // Changes before load come from setup and are not treated as edits.
            if (m_onceLoad)
            {
                m_valueChanged = true;               
            }
        }

        /// <summary>
        /// Position and size are set before the LostFocus handler is attached and before edits
        /// start being tracked.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitializeLocation();
            InitializeSize();
            m_listView.LostFocus += new EventHandler(OnChildLostFocus);
            m_onceLoad = true;
        }

        /// <summary>
        /// Puts the form's top-left at the cell's bottom-left, then keeps it within that screen's
        /// width. For example, with the screen's right edge at 1920, a width of 105 and a cell left
        /// of 1850, Right would be 1955, so Left becomes 1815.
        /// </summary>
        private void InitializeLocation()
        {
            Location = new Point(m_cellBounds.Left, m_cellBounds.Bottom);
            Screen screen = Screen.FromRectangle(m_cellBounds);
            if (screen != null)
            {
                if (Left < screen.Bounds.Left)
                {
                    Left = screen.Bounds.Left;
                }

                if (Right > screen.Bounds.Right)
                {
                    Left = screen.Bounds.Right - Width;
                }
            }
        }

        private void InitializeSize()
        {
            // 59 pixels fits one isotope row, and each further isotope adds 18; three isotopes
            // give 59 + 36 = 95, at a fixed width of 105.
            int height = 59;
            int extraHeight = (m_isotopeCount <= 1) ? 0 : m_isotopeCount * 18 - 18;
            Size = new Size(105, height + extraHeight);
        }

        /// <summary>
        /// Focus leaving the whole form acts like OK, so edits are committed when the user clicks
        /// elsewhere.
        /// </summary>
        private void OnChildLostFocus(object sender, EventArgs e)
        {
            if (!ContainsFocus)
            {
                OnButtonOkClick(sender, e);
            }
        }

        private void OnButtonOkClick(object sender, EventArgs e)
        {
            // Nothing is written unless the user changed a check mark after load. Masses are
            // collected in list order from checked isotope rows only.
            if (null != m_grid && m_valueChanged)
            {
                List<int> listRM = new List<int>();
                foreach (ListViewItem viewItem in m_listView.Items)
                {
                    Item item = viewItem.Tag as Item;
                    if ((null != item) && (ItemType.Isotope == item.Type) && (viewItem.Checked))
                    {
                        listRM.Add(item.Isotope.Mass);
                    }
                }

                object value = ReportedMassConverter(listRM);
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AppCommandContext presentationContext = m_grid.PresentationState.Context;
                short nInstIndex = m_elementRow.GlobalInfoID;
                // The command targets this element's ReportedMass column, using the row's
                // GlobalInfoID and ElemParamID. The grid receives the text "Null" as the display
                // value when nothing is checked.
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AppCommandBase command = new CmdSetSQGlobElementAttributes(presentationContext, nInstIndex, new short[] { m_elementRow.ElemParamID }, SQGlobDataSet.ElemParam.ReportedMass, value);
                m_grid.ExecuteCmdUtil(command, value == null ? "Null" : value);
            }

            // The dialog closes with OK whether or not anything was written.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes without writing any change.
        /// </summary>
        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Joins masses with commas, so [63, 65] gives "63,65". An empty list gives null, so no
        /// empty string is stored.
        /// </summary>
        private object ReportedMassConverter(List<int> reportedMassList)
        {
            if (reportedMassList.Count == 0)
            {
                return null;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (int mass in reportedMassList)
            {
                if (sb.Length > 0)
                {
                    sb.AppendFormat(",");
                }

                sb.AppendFormat(mass.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Releases the designer container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Sets up a details-view, owner-drawn list with check boxes and no header, and wires the
        /// check, draw and resize handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectReportMassDialog));
            this.m_listView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.SuspendLayout();
            // 
            // m_listView
            // 
            resources.ApplyResources(this.m_listView, "m_listView");
            this.m_listView.CheckBoxes = true;
            this.m_listView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1});
            this.m_listView.HeaderStyle = ColumnHeaderStyle.None;
            this.m_listView.Name = "m_listView";
            this.m_listView.OwnerDraw = true;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = View.Details;
            this.m_listView.ItemChecked += new ItemCheckedEventHandler(this.OnListViewItemChecked);
            this.m_listView.DrawItem += new DrawListViewItemEventHandler(this.OnListViewDrawItem);
            this.m_listView.SizeChanged += new EventHandler(this.OnListSizeChanged);
            // 
            // SelectReportMassDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.m_listView);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "SelectReportMassDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
