using System;
using System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Manage the valuelists.
    /// </summary>
    public class ValueListSet : IDisposable
    {
        private Dictionary<ItemKey, ItemValue> m_valueLists;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueListSet"/> class.
        /// </summary>
        public ValueListSet()
        {
            ObjectTrack.Created(this);

            m_valueLists = new Dictionary<ItemKey, ItemValue>();
            // A single reusable key serves the lookups so that no key is allocated on each call.
            // This makes lookups unsafe to run concurrently.
            m_key = new ItemKey(string.Empty, string.Empty);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="ValueListSet"/> class.
        /// </summary>
        ~ValueListSet()
        {
            ObjectTrack.Finalized(this);
            Dispose(false);
        }

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by this <see cref="ValueListSet"/>.
        /// </summary>
        public void Dispose()
        {
            ObjectTrack.Disposed(this);
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"> <c>true</c> to release both managed and unmanaged resources, <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The finalizer only records the event. Value lists are released only by an explicit
            // Dispose.
            if (disposing && m_valueLists != null)
            {
                foreach (ItemValue value in m_valueLists.Values)
                {
                    value.Dispose();
                }

                m_valueLists.Clear();
                m_valueLists = null;
            }
        }

        /// <summary>
        /// Determines whether the specified table and column is contained.
        /// </summary>
        /// <param name="table">The table name.</param>
        /// <param name="column">The column name.</param>
        /// <returns>
        /// 	<c>true</c> if the specified table and columns contained; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(string table, string column)
        {
            m_key.Table = table;
            m_key.Column = column;

            return m_valueLists.ContainsKey(m_key);
        }

        /// <summary>
        /// Gets the value list.
        /// </summary>
        /// <param name="table">The table name.</param>
        /// <param name="column">The column name.</param>
        /// <returns>The value list.</returns>
        public ValueList GetValueList(string table, string column)
        {
            m_key.Table = table;
            m_key.Column = column;

            // Throws KeyNotFoundException when the pair was never added; check with Contains
            // first.
            return m_valueLists[m_key].ValueList;
        }

        /// <summary>
        /// Gets the column style.
        /// </summary>
        /// <param name="table">The table name.</param>
        /// <param name="column">The column name.</param>
        /// <returns>The column style.</returns>
        public ColumnStyle GetColumnStyle(string table, string column)
        {
            m_key.Table = table;
            m_key.Column = column;

            return m_valueLists[m_key].ColumnStyle;
        }

        /// <summary>
        /// Sets the column style.
        /// </summary>
        /// <param name="table">The name of the table.</param>
        /// <param name="column">The name of the column.</param>
        /// <param name="style">The column style.</param>
        public void SetColumnStyle(string table, string column, ColumnStyle style)
        {
            m_key.Table = table;
            m_key.Column = column;

            m_valueLists[m_key].ColumnStyle = style;
        }

        /// <summary>
        /// Sets the column style.
        /// </summary>
        /// <param name="table">The name of the table.</param>
        /// <param name="column">The name of the column.</param>
        /// <param name="style">The column style.</param>
        /// <param name="sortStyle">The value list sort style.</param>
        public void SetColumnStyle(string table, string column, ColumnStyle style, ValueListSortStyle sortStyle)
        {
            m_key.Table = table;
            m_key.Column = column;
            m_valueLists[m_key].ColumnStyle = style;
            m_valueLists[m_key].ValueList.SortStyle = sortStyle;
        }

        /// <summary>
        /// Adds the specified table and column.
        /// </summary>
        /// <param name="table">The table name.</param>
        /// <param name="column">The column name.</param>
        /// <param name="valueList">The valuelist.</param>
        public void Add(string table, string column, ValueList valueList)
        {
            ItemKey key = new ItemKey(table, column);

            // Only debug builds check for duplicates. In release builds the indexer silently
            // replaces the earlier entry and does not dispose it.
            System.Diagnostics.Debug.Assert(!m_valueLists.ContainsKey(key));

            m_valueLists[key] = new ItemValue(valueList);
        }

        /// <summary>
        /// Adds the specified table and column.
        /// </summary>
        /// <param name="table">The table name.</param>
        /// <param name="column">The column name.</param>
        /// <param name="valueList">The valuelist.</param>
        /// <param name="style">The column style.</param>
        public void Add(string table, string column, ValueList valueList, ColumnStyle style)
        {
            ItemKey key = new ItemKey(table, column);

            System.Diagnostics.Debug.Assert(!m_valueLists.ContainsKey(key));

            m_valueLists[key] = new ItemValue(valueList, style); 
        }
        #region private helper classes
        /// <summary>
        /// Lookups use Equals and GetHashCode; CompareTo orders keys by table first, then column.
        /// Null names throw in all three.
        /// </summary>
        private class ItemKey : IComparable<ItemKey>
        {
            private string m_table;
            private string m_column;

            internal ItemKey(string table, string column)
            {
                m_table = table;
                m_column = column;
            }

            internal string Table
            {
                get { return m_table; }
                set { m_table = value; }
            }

            internal string Column
            {
                get { return m_column; }
                set { m_column = value; }
            }

            #region IComparable<ItemKey> Members
            int IComparable<ItemKey>.CompareTo(ItemKey item)
            {
                int ret = this.m_table.CompareTo(item.m_table);

                if (ret == 0)
                {
                    ret = this.m_column.CompareTo(item.m_column);
                }

                return ret;
            }
            #endregion

            public override int GetHashCode()
            {
                // Mixes the two hashes. Keys that are equal always hash the same, so this is
                // consistent with Equals.
                return this.m_table.GetHashCode() << 16 | this.m_column.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                if(!(obj is ItemKey))
                {
                    return false;
                }

                ItemKey key = (ItemKey)obj;
                return this.m_table == key.m_table && this.m_column == key.m_column;
            }
        }

        private class ItemValue
        {
            private ValueList m_valueList;
            private ColumnStyle m_style;

            internal ItemValue(ValueList valueList) : this(valueList, ColumnStyle.Default)
            {
            }

            internal ItemValue(ValueList valueList, ColumnStyle style)
            {
                ObjectTrack.Created(this);

                m_valueList = valueList;
                m_style = style;
            }

            /// <summary>
            /// Finalizes an instance of the <see cref="ItemValue"/> class.
            /// </summary>
            ~ItemValue()
            {
                ObjectTrack.Finalized(this);
            }

            /// <summary>
            /// Releases all resources used by this <see cref="ItemValue"/>.
            /// </summary>
            internal void Dispose()
            {
                ObjectTrack.Disposed(this);

                // Guards against a value list that is missing or was already disposed elsewhere.
                // The reference is cleared so a repeated call does nothing.
                if (m_valueList != null)
                {
                    if (!m_valueList.Disposed)
                    {
                        m_valueList.Dispose();
                    }

                    m_valueList = null;
                }

                GC.SuppressFinalize(this);
            }

            internal ValueList ValueList
            {
                get { return m_valueList; }
            }

            internal ColumnStyle ColumnStyle
            {
                get { return m_style; }
                set { m_style = value; }
            }
        }
        #endregion

        private ItemKey m_key;
    }
}
