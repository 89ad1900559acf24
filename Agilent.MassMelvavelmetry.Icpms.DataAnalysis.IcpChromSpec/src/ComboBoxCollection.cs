/*
 * Keeps a grid of drop-down lists, one per plot pane, from which the user picks a scale value for
 * that pane. Each box is placed over its pane's title area, starts hidden on the "---" entry, and
 * carries its row and column packed into its Tag. When the user picks anything but "---", the text
 * is parsed as a number and passed with the row and column to the single handler set through
 * SetHandlerForSelectedValueChanged, and clicking a box selects its pane. SetDimension must follow
 * a change in the pane grid's shape, and LayoutComboBoxPositions a change in pane size or first
 * visible row or column, since positions are computed from those.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class ComboBoxCollection
    {
        /// <summary>
        /// Receives the parsed value and the row and column of the box that changed.
        /// </summary>
        public delegate void SelectedValueChangedDelegation(double value, int row, int column);

        const int RowIndex = 0;
        const int ColumnIndex = 1;
        const int ComboBoxHeight = 20;
        const int ComboBoxWidth = 70;
        const int OffsetFromPaneBorder = 8;

        IcpChromSpecControl m_plot;
        /// <summary>
        /// Indexed [row, column] like the pane grid; only SetDimension changes its size.
        /// </summary>
        ComboBox[,] m_comboBoxes;

        SelectedValueChangedDelegation m_selectedValueChangedDelegator;

        /// <summary>
        /// Starts with one hidden box for pane [0,0], added to the plot's controls so it draws over
        /// the chart.
        /// </summary>
        public ComboBoxCollection(IcpChromSpecControl plotControl)
        {
            m_plot = plotControl;

            m_comboBoxes = new ComboBox[1,1];
            m_comboBoxes[0, 0] = CreateListControl(0, 0);
            m_plot.Controls.Add(m_comboBoxes[0, 0]);
        }

        public ComboBox GetComboBox(int row, int column)
        {
            return m_comboBoxes[row, column];
        }

        public int GetSelecgtedIndex(int row, int column)
        {
            return m_comboBoxes[row, column].SelectedIndex;
        }

        /// <summary>
        /// Index 0 is always the "---" placeholder, so a box still on it gives null, meaning no
        /// choice; otherwise the unparsed text such as "1.0E4" is returned. Bounds are checked
        /// against the plot's pane counts.
        /// </summary>
        public string SelectedValueAtRowColumn(int row, int column)
        {
            if (row < 0 || RowCount <= row)
                throw new IndexOutOfRangeException("The row is out of range.");
            if (column < 0 || ColumnCount <= column)
                throw new IndexOutOfRangeException("The column is out of range.");

            if (m_comboBoxes[row, column].SelectedIndex == 0)
                return null;
            return m_comboBoxes[row, column].Text;

        }

        public void SetSelectionToDefaultAtRowColumn(int row, int column)
        {
            if (row < 0 || RowCount <= row)
                throw new IndexOutOfRangeException("The row is out of range.");
            if (column < 0 || ColumnCount <= column)
                throw new IndexOutOfRangeException("The column is out of range.");
            // Selecting index 0 raises SelectedValueChanged, but HandleSelectedValueChanged
            // ignores index 0, so a reset never reaches the registered handler.
            m_comboBoxes[row, column].SelectedIndex = 0;
        }

        /// <summary>
        /// Only one handler is kept: a later call replaces the earlier one, and null stops
        /// notifications.
        /// </summary>
        public void SetHandlerForSelectedValueChanged(SelectedValueChangedDelegation handler)
        {
            m_selectedValueChangedDelegator = handler;
        }

        /// <summary>
        /// Prepending "---" keeps index 0 as the placeholder, e.g. {"100","1.0E4"} becomes
        /// {"---","100","1.0E4"}. Every box gets the same list and is reset to the placeholder,
        /// dropping earlier choices.
        /// </summary>
        public void SetScaleValueList(string[] maxValueList)
        {
            string[] itemList = new string[ maxValueList.Length + 1 ];
            itemList[0] = "---";
            Array.ConstrainedCopy(maxValueList, 0, itemList, 1, maxValueList.Length);

            foreach (ComboBox listControl in m_comboBoxes)
            {
                // Suspends redrawing while the items are replaced.
                listControl.BeginUpdate();
                listControl.Items.Clear();
                listControl.Items.AddRange(itemList);
                listControl.SelectedIndex = 0;
                listControl.EndUpdate();
            }
        }

        public void MakeComboBoxUnvisible()
        {
            foreach (ComboBox listControl in m_comboBoxes)
            {
                listControl.Visible = false;
            }
        }

        public void MakeComboBoxVisible()
        {
            foreach (ComboBox listControl in m_comboBoxes)
            {
                listControl.Visible = true;
            }
        }

        /// <summary>
        /// Loops over the plot's pane counts rather than the array size, so the array must already
        /// match the pane grid through SetDimension.
        /// </summary>
        public void LayoutComboBoxPositions()
        {
            for( int i = 0; i < RowCount; i++ )
            {
                for (int j = 0; j < ColumnCount; j++)
                {
                    if (m_comboBoxes[i, j] != null)
                        m_comboBoxes[i, j].Location = GetControlLocation(i, j);
                }
            }
        }

        /// <summary>
        /// Old boxes are removed from the plot's controls before the array is replaced, so none
        /// stay drawn. New boxes are hidden and hold the built-in default list, not one set through
        /// SetScaleValueList, and panes for every new row and column must already exist for their
        /// placement.
        /// </summary>
        internal void SetDimension(int rowCount, int columnCount)
        {
            for (int i = 0; i < m_comboBoxes.GetLength(0); i++)
            {
                for (int j = 0; j < m_comboBoxes.GetLength(1); j++)
                {
                    m_plot.Controls.Remove(m_comboBoxes[i, j]);
                }
            }

            m_comboBoxes = new ComboBox[rowCount, columnCount];
            for (int i = 0; i < rowCount; i++)
            {
                for (int j = 0; j < columnCount; j++)
                {
                    m_comboBoxes[i, j] = CreateListControl(i, j);
                    m_plot.Controls.Add(m_comboBoxes[i, j]);
                }
            }
        }

        int RowCount
        {
            get
            {
                return m_plot.Panes.RowCount;
            }
        }

        int ColumnCount
        {
            get
            {
                return m_plot.Panes.ColumnCount;
            }
        }

        /// <summary>
        /// With 3 columns, row 1 and column 2 give 1*3+2 = 5.
        /// </summary>
        int RowColumnToTag(int row, int column)
        {
            return m_comboBoxes.GetLength(1)*row + column;
        }

        /// <summary>
        /// With 3 columns, tag 5 gives row 5/3 = 1 and column 5%3 = 2. Decoding uses the current
        /// array width, which matches every tag because SetDimension recreates all boxes.
        /// </summary>
        void TagToRowColumn(int tag, out int row, out int column)
        {
            row = tag / m_comboBoxes.GetLength(1);
            column = tag % m_comboBoxes.GetLength(1);
        }

        ComboBox CreateListControl(int row, int column)
        {
            ComboBox listControl = new ComboBox();
            // Both handlers read the Tag set below to find the box's pane.
            listControl.SelectedValueChanged += new System.EventHandler(this.HandleSelectedValueChanged);
            listControl.Click += new System.EventHandler(this.HandleClick);
            listControl.Tag = RowColumnToTag(row, column);
            listControl.Height = ComboBoxHeight;
            listControl.Width = ComboBoxWidth;
            // DropDownList allows only listed entries, so the text is always "---" or a number
            // string.
            listControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;


            // Entries after "---" parse with the invariant culture, e.g. "2.0E4" becomes 20000.
            string[] itemList = {"---", "20", "50", "100", "200",	"500", 
                                    "1000", "2000",	"5000",	"1.0E4", "2.0E4", "5.0E4",
									"1.0E5", "2.0E5", "5.0E5", "1.0E6", "2.0E6", "5.0E6",
									"1.0E7", "2.0E7", "5.0E7", "1.0E8", "2.0E8", "5.0E8", 
									"1.0E9", "2.0E9", "5.0E9", "1.0E10"};
            listControl.Items.AddRange(itemList);
            listControl.SelectedIndex = 0;

            listControl.Location = this.GetControlLocation(row, column);
            listControl.Visible = false;
            return listControl;
        }

        /// <summary>
        /// Each pane is assumed to have this pane's width and height. With width 300, column 2 and
        /// FirstVisibleColumn 1, x = 300*(2-1)+8 = 308; with Title.Extent 40, yOffset = 40-20-8 =
        /// 12, so the box's bottom sits 8 pixels above the extent.
        /// </summary>
        Point GetControlLocation(int row, int column)
        {
            int paneWidth = m_plot.Panes[row, column].Width;
            int paneHeight = m_plot.Panes[row, column].Height;

            int x = paneWidth * (column - m_plot.FirstVisibleColumn);
            int y = paneHeight * (row - m_plot.FirstVisibleRow);

            int xOffset = OffsetFromPaneBorder;
            int yOffset = m_plot.Panes[row, column].Title.Extent - ComboBoxHeight - OffsetFromPaneBorder;

            return new Point(x + xOffset, y + yOffset);
        }

        private void HandleSelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox listControl = sender as ComboBox;
            if (listControl == null)
                return;

            // Placeholder selections, including programmatic resets, are not reported.
            if (listControl.SelectedIndex == 0)
                return;

            if (m_selectedValueChangedDelegator == null)
                return;


            int row, column;
            TagToRowColumn(Convert.ToInt32(listControl.Tag), out row, out column);

            // Invariant culture keeps "1.0E4" parsing as 10000 whatever the user's decimal
            // separator is.
            m_selectedValueChangedDelegator.Invoke(Convert.ToDouble(listControl.Text, CultureInfo.InvariantCulture), row, column);
        }

        private void ChangeScale(ComboBox listControl, int index)
        {
            if (m_selectedValueChangedDelegator == null)
                return;

            if (listControl == null)
                return;

            listControl.SelectedValueChanged -= new System.EventHandler(this.HandleSelectedValueChanged);
            listControl.SelectedIndex = index;
            if (index != 0)
            {
                int row, column;
                TagToRowColumn(Convert.ToInt32(listControl.Tag), out row, out column);

                m_selectedValueChangedDelegator.Invoke(Convert.ToDouble(listControl.Text), row, column);
            }
            listControl.SelectedValueChanged += new System.EventHandler(this.HandleSelectedValueChanged);
        }

        /// <summary>
        /// Clicking a box marks its pane as selected.
        /// </summary>
        private void HandleClick(object sender, EventArgs e)
        {
            ComboBox listControl = sender as ComboBox;

            int row, column;
            TagToRowColumn(Convert.ToInt32(listControl.Tag), out row, out column);

            m_plot.Panes[row, column].Selected = true;
        }
    }
}
