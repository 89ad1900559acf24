/*
 * Writes a grid to an Excel file after checking it against size limits. Export first counts
 * visible columns band by band and estimates the exported row count with GetVisibleRowCount,
 * showing a warning and returning false when a limit is exceeded. Only then does it switch the
 * grid into exporting mode and hand it, with the stored file name, to an
 * UltraGridExcelExporterWrapper. The row estimate walks the batch, target compound and peak rows
 * of the bound QuantitationDataSet, matching grid rows to data rows by reference through
 * FindTargetCompoundRow and FindPeakRow.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Infragistics.Win.UltraWinGrid;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
    using System.Diagnostics;

    /// <summary>
    /// Export an Infragistics.Win.UltraWinGrid.UltraGrid to an Excel document.
    /// </summary>
    public class GridExcelExporter : GridExporter
    {
        #region Fields
        /// <summary>
        /// Target file path from the constructor, passed unchanged to the wrapper by Export.
        /// </summary>
        private string m_file;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the GridExcelExporter.
        /// </summary>
        /// <param name="file">
        /// The name of the file to be generated.
        /// </param>
        public GridExcelExporter(string file)
        {
            m_file = file;
        }
        #endregion Constructors

        #region Helpers

        /// <summary>
        /// Get the count of columns which are not hidden.
        /// </summary>
        /// <param name="band">
        /// The certain band.
        /// </param>
        /// <returns>
        /// The count of visible columns.
        /// </returns>
        private int GetVisibleColumnCount(UltraGridBand band)
        {
            // Counts only the band's own columns that are not hidden; Export compares the result
            // with 256 for every band in the layout.
            int visibleColumnCount = 0;
            foreach (UltraGridColumn column in band.Columns)
            {
                if (false == column.Hidden)
                {
                    visibleColumnCount++;
                }
            }

            return visibleColumnCount;
        }

        /// <summary>
        /// Get the count of rows which are not hidden.
        /// </summary>
        /// <param name="grid">
        /// The grid.
        /// </param>
        /// <returns>
        /// The count of visible rows.
        /// </returns>
        private int GetVisibleRowCount(GridControlBase grid)
        {
            // Returns an estimate, not an exact count: it stays zero for a single-band layout or
            // when the expected batch and target compound structure is missing, so the 65536 check
            // in Export then always passes.
            int allowedExportRowCount = 0;
            try
            {
                // for non Tree view
                if (grid.DisplayLayout.ViewStyle == ViewStyle.SingleBand)
                {
                    return allowedExportRowCount;
                }

                int targetCompoundRowCount = 0;
                int peakRowCount = 0;
                int peakRowCountUnderTcr = 0;

                // for tree view
                if (null == grid.Rows || 0 == grid.Rows.Count)
                {
                    return allowedExportRowCount;
                }

                var allTopLevelRow = grid.Rows;
                // With grouping, the first top-level row is a group-by row and the batch rows are
                // taken from its Batch child band; only that first group is examined.
                if (grid.Rows[0] is UltraGridGroupByRow)
                {
                    if (grid.Rows[0].ChildBands.Exists(SchemaConsts.BatchTableName))
                    {
                        allTopLevelRow = grid.Rows[0].ChildBands[SchemaConsts.BatchTableName].Rows;
                    }
                    else
                    {
                        return allowedExportRowCount;
                    }
                }

                if (null == allTopLevelRow || 0 == allTopLevelRow.Count)
                {
                    return allowedExportRowCount;
                }

                // Each batch row that is shown (VisibleIndex not negative) counts once into
                // targetCompoundRowCount.
                foreach (UltraGridRow batchRow in allTopLevelRow)
                {
                    if (batchRow.VisibleIndex >= 0)
                    {
                        targetCompoundRowCount++;
                    }
                }
                // Compound and peak counts come from the first batch row only, and the formula
                // below applies them to every counted batch row.
                var dataRowView = allTopLevelRow[0].ListObject as System.Data.DataRowView;
                var batchDataRow = dataRowView == null ? null : dataRowView.Row as QuantitationDataSet.BatchRow;
                if (null == batchDataRow)
                {
                    return allowedExportRowCount;
                }

                var tcrDataRows = batchDataRow.GetTargetCompoundRows();
                if (null == tcrDataRows || 0 == tcrDataRows.Length)
                {
                    return allowedExportRowCount;
                }
                UltraGridRow someRow = null;
                QuantitationDataSet.TargetCompoundRow someTargetCompoundDataRow = null;

                UltraGridChildBand tcrBand;
                // peakRowCount counts the first batch's target compound rows whose grid row is
                // found and visible; someTargetCompoundDataRow keeps the last visible one, while
                // someRow keeps the grid row found for the last compound checked.
                if (allTopLevelRow[0].ChildBands.Exists(SchemaConsts.RelationFkBatchTargetCompound))
                {
                    tcrBand = allTopLevelRow[0].ChildBands[SchemaConsts.RelationFkBatchTargetCompound];

                    // TargetCompound, PeakRow count under TargetCompound, PeakRow count under PeakRow.
                    foreach (QuantitationDataSet.TargetCompoundRow tcrDataRow in tcrDataRows)
                    {
                        someRow = FindTargetCompoundRow(tcrBand.Rows, tcrDataRow);
                        if ((null != someRow) && someRow.VisibleIndex >= 0)
                        {
                            someTargetCompoundDataRow = tcrDataRow;
                            peakRowCount++;
                        }
                    }
                }

                QuantitationDataSet.PeakRow[] peakDataRows;
                UltraGridChildBand peakBand;
                UltraGridRow peakRow;

                // Peaks are counted for that one compound only, and the formula below uses that
                // count for every compound.
                if (null != someRow && null != someTargetCompoundDataRow)
                {
                    peakDataRows = someTargetCompoundDataRow.GetPeakRowsByFK_TargetCompound_Peak();
                    if (null != peakDataRows && 0 < peakDataRows.Length && null != someRow.ChildBands
                        && someRow.ChildBands.Exists(SchemaConsts.RelationFkTargetCompoundPeak))
                    {
                        // PeakRow.
                        peakBand = someRow.ChildBands[SchemaConsts.RelationFkTargetCompoundPeak];
                        peakRow = null;

                        foreach (QuantitationDataSet.PeakRow peakDataRow in someTargetCompoundDataRow.GetPeakRowsByFK_TargetCompound_Peak())
                        {
                            peakRow = FindPeakRow(peakBand.Rows, peakDataRow);
                            if (peakRow != null && peakRow.VisibleIndex >= 0)
                            {
                                peakRowCountUnderTcr++;
                            }
                        }
                    }
                }

                // Example: 2 visible batch rows, 3 visible compounds and 4 visible peaks give 2 *
                // (3 * (5 + 4) + 5) = 64.
                allowedExportRowCount = targetCompoundRowCount
                    * (peakRowCount * (5 + peakRowCountUnderTcr) + 5);
                // In OutlookGroupBy mode one more row is added per counted batch row, so the
                // example above gives 66.
                if (ViewStyleBand.OutlookGroupBy == grid.DisplayLayout.ViewStyleBand)
                {
                    allowedExportRowCount += targetCompoundRowCount;
                }

                return allowedExportRowCount;
            }
            finally
            {
                // Runs on every exit, so each early return logs zero.
                Trace.WriteLineIf(ts.TraceInfo, "Allowed exported row count:" + allowedExportRowCount.ToString());
            }
        }

        /// <summary>
        /// Find the TargetCompoundRow by the targetcompound datarow.
        /// </summary>
        /// <param name="rows">All targetCompound row collection.</param>
        /// <param name="dataRow">The certain targetCompound datarow.</param>
        /// <returns>Target compound row.</returns>
        private static UltraGridRow FindTargetCompoundRow(RowsCollection rows, QuantitationDataSet.TargetCompoundRow dataRow)
        {
            // Matches by reference to the underlying DataRow, so a row whose list object is not a
            // DataRowView, or whose DataRowView wraps a different DataRow instance, never matches;
            // it is a linear scan and returns null when nothing matches.
            foreach (UltraGridRow row in rows)
            {
                var dataRowView = row.ListObject as System.Data.DataRowView;
                if (null != dataRowView && object.ReferenceEquals(dataRowView.Row, dataRow))
                {
                    return row;
                }
            }

            return null;
        }

        /// <summary>
        /// Find the PeakRow by the peak datarow.
        /// </summary>
        /// <param name="rows">All peak row collection.</param>
        /// <param name="dataRow">The certain peak datarow.</param>
        /// <returns>Peak row.</returns>
        private static UltraGridRow FindPeakRow(RowsCollection rows, QuantitationDataSet.PeakRow dataRow)
        {
            // Same reference match as FindTargetCompoundRow, applied to peak rows.
            foreach (UltraGridRow row in rows)
            {
                var dataRowView = row.ListObject as System.Data.DataRowView;
                if (null != dataRowView && object.ReferenceEquals(dataRowView.Row, dataRow))
                {
                    return row;
                }
            }

            return null;
        }


        #endregion

        #region Implements

        /// <summary>
        /// Generates the file containing the Excel document.
        /// </summary>
        /// <param name="grid">
        /// The grid.
        /// </param>
        /// <returns>
        /// Success or failure.
        /// </returns>
        public override bool Export(GridControlBase grid)
        {
            // Limit the demension of exported excel table.
            foreach (UltraGridBand band in grid.DisplayLayout.Bands)
            {
                // Any single band with more than 256 visible columns stops the export before any
                // file is written; hidden columns are not counted.
                if (256 < this.GetVisibleColumnCount(band))
                {
                    UiUtilities.ShowMessage(
                        grid,
                        Resources.Msg_ExceedsMaxColumnNumber,
                        null,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);

                    return false;
                }
            }

            // The row estimate is computed once for the whole grid, after every band has passed
            // the column check.
            if (65536 < GetVisibleRowCount(grid))
            {
                UiUtilities.ShowMessage(
                    grid,
                    Resources.Msg_ExceedsMaxRowNumber,
                    null,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);

                return false;
            }

            bool runSign = false;
            // Exporting is set on the grid only while the wrapper writes; if the wrapper throws,
            // the exception propagates, the finally block still clears Exporting, and nothing is
            // returned.
            try
            {
                // Enable "Save Value" only while printing or exporting.
                grid.Exporting = true;
                using (var exporter = new UltraGridExcelExporterWrapper())
                {
                    exporter.Export(grid, m_file);
                }

                runSign = true;
            }
            finally
            {
                grid.Exporting = false;
            }

            // True only when the wrapper returned without throwing.
            return runSign;
        }
        #endregion Implements
    } 
}
