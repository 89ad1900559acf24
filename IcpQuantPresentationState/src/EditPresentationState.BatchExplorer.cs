using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Event args for event HighlightMethodInfoEventHandler.
    /// </summary>
    public class HighlightMethodInfoEventArgs : EventArgs
    {
        /// <summary>
        /// Fields are set only in the constructor and exposed through getters alone, so a handler
        /// cannot alter what other subscribers of the same event see.
        /// </summary>
        private RowIdBase m_rowId;
        private string    m_tableName;
        private string    m_columnName;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="rowId">the row id</param>
        /// <param name="tableName">the table name</param>
        /// <param name="columnName">the column name</param>
        public HighlightMethodInfoEventArgs(RowIdBase rowId, string tableName,
                                            string columnName)
        {
            // Values are stored as given with no null or empty check; a handler must cope with a
            // null row id, table name or column name.
            m_rowId = rowId;
            m_tableName = tableName;
            m_columnName = columnName;
        }

        /// <summary>
        /// The row id.
        /// </summary>
        public RowIdBase RowId
        {
            get { return m_rowId; }
        }

        /// <summary>
        /// The table name
        /// </summary>
        public string TableName
        {
            get { return m_tableName; }
        }

        /// <summary>
        /// The column name.
        /// </summary>
        public string ColumnName
        {
            get { return m_columnName; }
        }
    }
}
