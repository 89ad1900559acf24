using System.Windows.Forms;
using System.Collections;
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Compares list view items by the text of a column.
    /// </summary>
    public class ListViewItemComparer: IComparer
    {
        /// <summary>
        /// Enumeration for compare type.
        /// </summary>
        public enum ComparerType
        {
            /// <summary>
            /// Use string comparer to sort.
            /// </summary>
            String = 0,

            /// <summary>
            /// Use int comparer to sort.
            /// </summary>
            Integer = 1,

            /// <summary>
            /// Use date time comparer to sort.
            /// </summary>
            DateTime = 2,
        }

        // Column attributes
        int m_columnIndex;
        SortOrder m_order;
        ListViewItemComparer.ComparerType m_type;
        /// <summary>
        /// Per-column types, indexed by column. When set, they override Mode in Compare.
        /// </summary>
        ListViewItemComparer.ComparerType[] m_columnModes;

        /// <summary>
        /// Initaiates a new instance of the ListViewItemComparer.
        /// </summary>
        /// <param name="columnIndex">The index of the column.</param>
        /// <param name="sortOrder">The sort order.</param>
        /// <param name="compareType">Type of the compare.</param>
        public ListViewItemComparer(int columnIndex, SortOrder sortOrder, ComparerType compareType)
        {
            m_columnIndex = columnIndex;
            m_order = sortOrder;
            m_type = compareType;
        }

        /// <summary>
        /// Initaiates a new instance of the ListViewItemComparer.
        /// </summary>
        public ListViewItemComparer()
        {
            m_columnIndex = 0;
            m_order = SortOrder.Ascending;
            m_type = ComparerType.String;
        }

        /// <summary>
        /// Gets or sets the column for sorting.
        /// </summary>
        public int Column
        {
            get { return m_columnIndex; }

            // Setting the same column again flips the order. None stays None.
            set
            {
                // If click again, the order will be turn over.
                if (m_columnIndex == value)
                {
                    if (m_order == SortOrder.Ascending)
                    {
                        m_order = SortOrder.Descending;
                    }
                    else if (m_order == SortOrder.Descending)
                    {
                        m_order = SortOrder.Ascending;
                    }
                }
                m_columnIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the sorting order.
        /// </summary>
        public SortOrder Order
        {
            get { return m_order; }
            set { m_order = value; }
        }

        /// <summary>
        /// Gets or sets the comparer type.
        /// </summary>
        public ListViewItemComparer.ComparerType Mode
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Sets the column modes.
        /// </summary>
        public ListViewItemComparer.ComparerType[] ColumnModes
        {
            set { m_columnModes = value; }
        }
       
        /// <summary>
        /// Compares the specified x.
        /// </summary>
        /// <param name="x">The X (object to compare with y).</param>
        /// <param name="y">The Y (object to compare with x).</param>
        /// <returns></returns>
        public int Compare(Object x, Object y)
        {
            int compareResult = 0;                               
            
            ListViewItem itemX = (ListViewItem)x;
            ListViewItem itemY = (ListViewItem)y;

            ListViewItemComparer.ComparerType type = m_type;
            if (null != m_columnModes && m_columnModes.Length > m_columnIndex)
            {
                type = m_columnModes[m_columnIndex];
            }

            switch (type)
            {                   
                case ListViewItemComparer.ComparerType.String:
                    compareResult = String.Compare(itemX.SubItems[m_columnIndex].Text, itemY.SubItems[m_columnIndex].Text);
                    break;
                case ListViewItemComparer.ComparerType.Integer:
                    // Parse throws on non-integer text. Subtraction can overflow for values far
                    // apart, such as int.MaxValue and -1, and flip the sign.
                    compareResult = int.Parse(itemX.SubItems[m_columnIndex].Text) - int.Parse(itemY.SubItems[m_columnIndex].Text);
                    break;
                case ListViewItemComparer.ComparerType.DateTime:
                    // Parsed with the current culture, so the text must be in that culture's
                    // format.
                    compareResult = DateTime.Compare(DateTime.Parse(itemX.SubItems[m_columnIndex].Text), DateTime.Parse(itemY.SubItems[m_columnIndex].Text));
                    break;
            }

            if (m_order == SortOrder.Descending)
            {
                compareResult = -compareResult;
            }
            else if (m_order == SortOrder.None)
            {
                // None makes every pair equal, leaving the order to the sort algorithm.
                compareResult = 0;
            }

            return compareResult;
        }
    }
}
