using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Export an Infragistics.Win.UltraWinGrid.UltraGrid into a File(*.csv, *.txt etc.,).
    /// </summary>
    public class GridTextExporterBase : GridExporter, IUltraGridExporter
    {
        #region Fields

        /// <summary>
        /// Stored for derived exporters; this class never writes it.
        /// </summary>
        private string m_delimiter = string.Empty;
        /// <summary>
        /// Holds the last processed row at each depth, from outermost to innermost. Its count is
        /// the current nesting depth.
        /// </summary>
        private List<UltraGridRow> m_rowStack;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the GridTextExporterBase.
        /// </summary>
        protected GridTextExporterBase()
        {
            m_rowStack = new List<UltraGridRow>();
        }
        #endregion Constructors

        #region Destructors

        /// <summary>
        /// Releases the unmanaged resources used by the GridTextExporterBase and optionally
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources;
        /// false to release only unmanaged resources</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion Destructors

        #region Properties
        
        /// <summary>
        /// Depth of the row hierarchy.
        /// </summary>
        protected int Depth
        {
            get
            {
                return m_rowStack.Count;
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets the delimiter.
        /// </summary>
        /// <param name="delimiter">The delimiter to be used.</param>
        protected void SetDelimiter(string delimiter)
        {
            m_delimiter = delimiter;
        }

        /// <summary>
        /// Exports the grid through this exporter.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <returns>Success or failure.</returns>
        public override bool Export(GridControlBase grid)
        {
            // The export goes ahead only when this check returns true. Otherwise the grid is not
            // touched and false is returned.
            if (!ExceedThresholdRowNumber(grid))
            {
                return false;
            }

            try
            {
                // Exporting stays set for the whole traversal, so cells give their export text.
                // The finally block always clears it.
                grid.Exporting = true;
                grid.Export(this);
                return true;
            }
            finally
            {
                grid.Exporting = false;
            }
        }

        #region Helpers
        /// <summary>
        /// This exporter only supports one band. It is invoked for the first time
        /// at the beginning of the export.
        /// </summary>
        protected virtual void OnBeginDocument()
        {
        }

        /// <summary>
        /// This exporter only supports one band. It is invoked for the last time
        /// at the end of the export.
        /// </summary>
        protected virtual void OnEndDocument()
        {
        }

        /// <summary>
        /// Invoked when a new level (or depth) is encountered.
        /// </summary>
        /// <param name="band">The beginning band.</param>
        protected virtual void OnBeginBand(UltraGridBand band)
        {
        }

        /// <summary>
        /// Invoked when the last item at a given level (or depth) is processed.
        /// </summary>
        /// <param name="band">The ending band.</param>
        protected virtual void OnEndBand(UltraGridBand band)
        {
        }

        /// <summary>
        /// Handles the first data row or data group.
        /// </summary>
        /// <param name="row">The Infragistics.Win.UltraWinGrid.UltraGridRow object to be processed.</param>
        protected virtual void OnRow(UltraGridRow row)
        {
        }

        /// <summary>
        /// Determines whether the current row has a parent or ancestor
        /// which is filter out.
        /// </summary>
        private bool IsFilteredOut(UltraGridRow row)
        {
            // The row itself is checked first, then each ancestor up to the root. A filtered-out
            // ancestor hides the whole subtree.
            for (UltraGridRow parentRow = row; null != parentRow; parentRow = parentRow.ParentRow)
            {
                if (parentRow.IsFilteredOut)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion Helpers

        #endregion Methods

        #region Implements of Infragistics.Win.UltraWinGrid.IUltraGridExporter
        /// <summary>
        /// Called when the entire export is beginning. This is a
        ///  chance to add start tags before exporting any data.
        /// </summary>
        /// <param name="exportLayout">
        /// The UltraGridLayout from which the rows are being exported.
        /// </param>
        /// <param name="rows">
        /// The RowsCollection of rows which are being exported.
        /// </param>
        void IUltraGridExporter.BeginExport(UltraGridLayout exportLayout, RowsCollection rows)
        {
            // Clearing first keeps a previous, aborted export from leaking stack levels into this
            // one.
            m_rowStack.Clear();
            OnBeginDocument();
        }

        /// <summary>
        /// Called when the entire export has finished. 
        /// This is a chance to add close tags at the end of the exported file.
        /// </summary>
        /// <param name="canceled">Indicates whether the export was successful.</param>
        void IUltraGridExporter.EndExport(bool canceled)
        {
            // OnEndBand and OnEndDocument are skipped on cancel, so derived writers get no closing
            // calls. The stack is still cleared either way.
            if (!canceled)
            {                
                // Open bands are closed innermost first, matching the order in which they were
                // opened.
                while (0 < m_rowStack.Count)
                {
                    OnEndBand(m_rowStack[m_rowStack.Count - 1].Band);
                    m_rowStack.RemoveAt(m_rowStack.Count - 1);
                }

                OnEndDocument();
            }
            m_rowStack.Clear();
        }

        /// <summary>
        /// Called when an individual row is being processed.
        /// </summary>
        /// <param name="row">The row being processed.</param>
        /// <param name="processRowParams">
        /// The ProcessRowParams object which has all the params being used to export a row.
        /// </param>
        void IUltraGridExporter.ProcessRow(UltraGridRow row, ProcessRowParams processRowParams)
        {
            // This exporter does not attempt to handle summary rows or filter rows.
            // Setting UltraGridBase.DisplayLayout.Override.AllowRowSummaries = DefaultableBoolean.False
            // and UltraGridBase.DisplayLayout.Override.FilterUIType != FilterUIType.FilterRow
            // should prevent summary rows and filter rows from being exported.
            Debug.Assert(!row.IsFilterRow);
            Debug.Assert(!row.IsSummaryRow);

            // This exporter also ignores group by rows.
            if (row.IsGroupByRow)
            {
                // Group-by rows produce no output and do not change the stack, so their children
                // are handled as if the grouping were absent.
                return;
            }

            // We'll just ignore filtered-out rows.
            if (IsFilteredOut(row))
            {
                return;
            }

            // 1.
            // If this is the first row, then it is the first band
            if (0 == m_rowStack.Count)
            {
                OnBeginBand(row.Band);
                m_rowStack.Add(row);
                OnRow(row);
                return;
            }

            // 2.
            // If we are processing a child of the preceding row,
            // add a level to the stack.
            if (object.ReferenceEquals(row.ParentRow, m_rowStack[m_rowStack.Count - 1]))
            {
                OnBeginBand(row.Band);
                m_rowStack.Add(row);
                OnRow(row);
                return;
            }

            // 3.
            // If we are processing the next row at the same level replace the
            // preceding row after processing it.
            if (object.ReferenceEquals(row.Band, m_rowStack[m_rowStack.Count - 1].Band))
            {
                m_rowStack[m_rowStack.Count - 1] = row;
                OnRow(row);
                return;
            }

            // 4.
            // We are processing a row at the same level as the preceding row,
            // but this time it also has a different parent. Since this exporter
            // only supports one subtree (or one level), we handle this case by
            // remove the old parent row from the stack, and then add a new
            // parent row.
            if (object.ReferenceEquals(row.ParentRow, m_rowStack[m_rowStack.Count - 1].ParentRow))
            {
                OnEndBand(m_rowStack[m_rowStack.Count - 1].Band);
                m_rowStack.RemoveAt(m_rowStack.Count - 1);

                OnBeginBand(row.Band);
                m_rowStack.Add(row);
                OnRow(row);
                return;
            }

            // 5.
            // We are processing a row which has different parent row as preceding
            // rows (may have more than one level of parent row). In this case,
            // the stack is unwound to the row's parent before the row is added.

            // Find the common parents.
            while (0 < m_rowStack.Count && !object.ReferenceEquals(row.ParentRow, m_rowStack[m_rowStack.Count - 1]))
            {
                OnEndBand(m_rowStack[m_rowStack.Count - 1].Band);
                m_rowStack.RemoveAt(m_rowStack.Count - 1);
            }

            OnBeginBand(row.Band);
            m_rowStack.Add(row);
            OnRow(row);                       
        }

        #endregion Implements of Infragistics.Win.UltraWinGrid.IUltraGridExporter
    }
}
