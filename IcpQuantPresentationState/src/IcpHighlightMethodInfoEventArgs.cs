using System;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Highlight Method Info event
    /// </summary>
    public class IcpHighlightMethodInfoEventArgs : EventArgs
    {
        /// <summary>
        /// Same row, table and column fields as HighlightMethodInfoEventArgs, plus the method edit
        /// task mode, so the receiver can switch task and highlight the cell from one event.
        /// </summary>
        private RowIdBase m_rowId;
        private string    m_tableName;
        private string    m_columnName;
        private MethodEditTaskMode m_task;

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="rowId">Row id</param>
        /// <param name="tableName">Table name</param>
        /// <param name="columnName">Colum name</param>
        /// <param name="task">Method edit task mode</param>
        public IcpHighlightMethodInfoEventArgs(RowIdBase rowId, string tableName,
                                               string columnName, MethodEditTaskMode task)
        {
            // No argument is checked; the task mode is stored as passed, so an undefined enum
            // value reaches handlers unchanged.
            m_rowId = rowId;
            m_tableName = tableName;
            m_columnName = columnName;
            m_task = task;
        }

        /// <summary>
        /// Row ID for the row to highlight
        /// </summary>
        public RowIdBase RowId
        {
            get { return m_rowId; }
        }

        /// <summary>
        /// Table name for the row to highlight
        /// </summary>
        public string TableName
        {
            get { return m_tableName; }
        }

        /// <summary>
        /// Column name for the cell to highlight
        /// </summary>
        public string ColumnName
        {
            get { return m_columnName; }
        }

        /// <summary>
        /// Method edit task mode
        /// </summary>
        public MethodEditTaskMode MethodEditTaskMode
        {
            get { return m_task; }
        }
    }
}
