/*
 * Wraps one Infragistics grid row so callers can read the row's band key and its cell values by
 * column key. Because the type derives from MarshalByRefObject, those callers can sit in another
 * application domain.
 */
using System;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// GridRow
    /// </summary>
    public sealed class GridRow : MarshalByRefObject, IGridRow {

        private UltraGridRow m_row;

        internal GridRow(UltraGridRow row) {
            m_row = row;
        }

        string IGridRow.BandName {
            get { return m_row.Band.Key; }
        }

        /// <summary>
        /// Finds the column by key in the row's own band, then reads that row's cell for it, so the
        /// key must name a column of that band.
        /// </summary>
        object IGridRow.this[string columnName] {
            get {
                UltraGridBand band = m_row.Band;
                UltraGridColumn column = band.Columns[columnName];
                return m_row.GetCellValue(column);
            }
        }

    }

}
