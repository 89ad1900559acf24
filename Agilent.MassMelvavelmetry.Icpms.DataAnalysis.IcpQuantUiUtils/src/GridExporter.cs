/*
 * Abstract base for exporters that write a quantitation grid out, reporting each instance's
 * creation, disposal and finalization to ObjectTrack. Subclasses implement Export and can call
 * ExceedThresholdRowNumber first, which estimates the exported row count from the grid's bound
 * batch, target-compound and peak rows. Above the threshold it asks the user to confirm, and it
 * returns false only when that prompt is not answered OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public abstract class GridExporter : IDisposable
    {
        #region Constructor
        protected GridExporter()
        {
            ObjectTrack.Created(this);
        }
        #endregion

        #region Finalize
        ~GridExporter()
        {
            this.Dispose(false);
        }
        #endregion

        #region Dispose

        public void Dispose()
        {
            this.Dispose(true);

            // After an explicit Dispose the finalizer is suppressed, so the object is reported as
            // Disposed and never also as Finalized.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposing is true when called from Dispose() and false from the finalizer, which selects
        /// which ObjectTrack event is recorded.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ObjectTrack.Disposed(this);
            }
            else
            {
                ObjectTrack.Finalized(this);
            }
        }

        #endregion

        #region public methods
        public abstract bool Export(GridControlBase grid);
        #endregion

        #region protected methods

        /// <summary>
        /// Returns true whenever nothing can be estimated: a single-band view, no rows, no batch
        /// data, no compounds, or no peaks for the first compound.
        /// </summary>
        protected bool ExceedThresholdRowNumber(GridControlBase grid)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - ExceedThresholdRowNumber", GridExporter.CatEnter);

                if (grid.DisplayLayout.ViewStyle == ViewStyle.SingleBand)
                {
                    return true;
                }
                
                int batchColNum = 0;
                int compoundColNum = 0;
                int peakColNum = 0;

                if ((grid.Rows == null) || (grid.Rows.Count == 0))
                {
                    return true;
                }

                UltraGridRow batchRow = grid.Rows[0];
                batchColNum = grid.Rows.Count;

                RowsCollection batchRows;
                // In group-by mode the top-level row is a group, so the count comes from the batch
                // rows under the first group only.
                if (batchRow is UltraGridGroupByRow) //Group-by mode
                {
                    if (!batchRow.ChildBands.Exists(SchemaConsts.BatchTableName))
                    {
                        return true;
                    }

                    batchRows = batchRow.ChildBands[SchemaConsts.BatchTableName].Rows;
                    if ((batchRows == null) || (batchRows.Count == 0))
                    {
                        return true;
                    }

                    batchRow = batchRows[0];
                    batchColNum = batchRows.Count;
                }
                
                // The estimate rests on the first batch; its row must be bound through a
                // DataRowView to a BatchRow, or no prompt is shown.
                DataRowView batchRowView = batchRow.ListObject as DataRowView;
                QuantitationDataSet.BatchRow batch = batchRowView == null ? null : batchRowView.Row as QuantitationDataSet.BatchRow;
                if (batch == null)
                {
                    return true;
                }

                QuantitationDataSet.TargetCompoundRow[] compoundRows = batch.GetTargetCompoundRows();
                if ((compoundRows == null) || (compoundRows.Length == 0))
                {
                    return true;
                }
                compoundColNum = compoundRows.Length;

                // Only the first compound's peak count is used, and it is applied to every
                // compound.
                QuantitationDataSet.PeakRow[] peakRows = compoundRows[0].GetPeakRowsByFK_TargetCompound_Peak();
                if ((peakRows == null) || (peakRows.Length == 0))
                {
                    return true;
                }
                peakColNum = peakRows.Length;

                // Only a bench of batch rows is exported.
                // So no need to account the blank column between batchs.

                if ((batchColNum * compoundColNum * (1 + peakColNum)) > Threshold)
                {
                    // The estimate is batches × compounds × (1 + peaks). For example, 10 × 30 × (1
                    // + 20) = 6300 is not above the threshold, but 21 peaks gives 6600 and
                    // triggers the prompt.
                    DialogResult confirmResult = UiUtilities.ShowMessage(grid, Icpms.DataAnalysis.Properties.Resources.Msg_ExceedThresholdRowNumber, null,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (confirmResult != DialogResult.OK)
                    {
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - ExceeedThresholdRowNumber", GridExporter.CatFinish);
            }
        }

        #endregion

        #region Private members

        private const string CatBase = "GridExporter";
        private const string CatEnter = "[Enter]" + GridExporter.CatBase;
        private const string CatFinish = "[Finsh]" + GridExporter.CatBase;

        /// <summary>
        /// The estimated row count must exceed this value, not just equal it, before confirmation
        /// is requested.
        /// </summary>
        private const int Threshold = 6300;

        #endregion
    }
}
