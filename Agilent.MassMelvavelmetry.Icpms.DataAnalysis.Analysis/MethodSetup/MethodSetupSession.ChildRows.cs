/*
 * Keeps the per-sample child rows of a quantitation data set (target compounds, calibration,
 * target qualifiers, peaks and IR denominators) in step with batch rows. It can remove those rows,
 * copy them from a source sample to a destination sample, or overwrite matching destination rows
 * column by column. Rows are found with DataTable.Select filters built from BatchID and SampleID,
 * sometimes narrowed by CompoundID or LevelName. Source compound, calibration, qualifier and IR
 * denominator rows are held in m_elemCache, m_calibCache, m_qualCache and m_irdenomCache, which
 * are filled only while null, so one Select against the source serves a run of calls for many
 * destinations. Both the copy and the overwrite paths handle IR denominators last, and the
 * overwrite path then rebuilds the IR replicate tables.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Data;
    using Agilent.MassMelvavelmetry;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

    public partial class MethodSetupSession {
        /// <summary>
        /// Deletes every compound, calibration and qualifier row of one sample, and the sample's
        /// batch row as well when removeSample is true. With removeSample false, only the child
        /// rows go and the batch row stays in place.
        /// </summary>
        private void RemoveSampleAndChildRowImpl(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow sampleRow, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.BatchDataSet targetDataSet, bool removeSample) {
            // The keys are read into locals before the batch row may be removed, so the filters
            // below can still be built from them afterwards.
            var lSampleBatchID = sampleRow.BatchID;
            var lSampleSampleID = sampleRow.SampleID;
            if (removeSample) {
                targetDataSet.Batch.RemoveBatchRow(sampleRow);
            }
            // For BatchID 3 and SampleID 7, the filter reads "BatchID=3 AND SampleID=7". Select
            // returns a snapshot array, so removing rows inside the loops does not disturb the
            // iteration.
            string expr = string.Format("BatchID={0} AND SampleID={1}", lSampleBatchID, lSampleSampleID);
            var targetRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[])targetDataSet.TargetCompound.Select(expr);
            // For each compound, its calibration rows are removed first and then the compound row,
            // so no calibration row of this sample is left keyed to a compound that is gone.
            foreach (var targetRow in targetRows) {
                expr = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}", lSampleBatchID, lSampleSampleID, targetRow.CompoundID);
                var calibRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[])targetDataSet.Calibration.Select(expr);
                foreach (var calibRow in calibRows) {
                    targetDataSet.Calibration.RemoveCalibrationRow(calibRow);
                }
                targetDataSet.TargetCompound.RemoveTargetCompoundRow(targetRow);
            }
            // Qualifier rows are matched by sample alone, so the rows of all compounds of the
            // sample go in one pass.
            expr = string.Format("BatchID={0} AND SampleID={1}", lSampleBatchID, lSampleSampleID);
            var qualRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow[])targetDataSet.TargetQualifier.Select(expr);
            foreach (var qualRow in qualRows) {
                targetDataSet.TargetQualifier.RemoveTargetQualifierRow(qualRow);
            }
        }
        /// <summary>
        /// Removes one compound from every sample of a batch, because the filter has no SampleID
        /// term. For batchId 2 and compoundId 5, "BatchID=2 AND CompoundID=5" matches that compound
        /// in all samples. Qualifiers go first, then calibration rows, then the compound rows, all
        /// using the same filter.
        /// </summary>
        private void RemoveTargetCompoundChildRows(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet targetDataSet, short batchId, short compoundId) {
            string expr = string.Format("BatchID={0} AND CompoundID={1}", batchId, compoundId);
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow[] qualifierRows;
            qualifierRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow[])targetDataSet.TargetQualifier.Select(expr);
            foreach (var qualRow in qualifierRows) {
                targetDataSet.TargetQualifier.RemoveTargetQualifierRow(qualRow);
            }
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[] calibRows;
            calibRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[])targetDataSet.Calibration.Select(expr);
            foreach (var calibRow in calibRows) {
                targetDataSet.Calibration.RemoveCalibrationRow(calibRow);
            }
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[] compoundRows;
            compoundRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[])targetDataSet.TargetCompound.Select(expr);
            foreach (var compoundRow in compoundRows) {
                targetDataSet.TargetCompound.RemoveTargetCompoundRow(compoundRow);
            }
        }
        /// <summary>
        /// Forwards with keepPreviousRows set to false, so the destination sample's existing
        /// compound, calibration and qualifier rows are cleared before the copy.
        /// </summary>
        private void CopyChildRows(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet SourceDataSet, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet DestinationDataSet, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow SourceSample, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow DestinationSample, bool copyCalib, bool copyPeak, QCDataSetWrapper qcWrapper) {
            CopyChildRows(SourceDataSet, DestinationDataSet, SourceSample, DestinationSample, false, copyCalib, copyPeak, qcWrapper);
        }

        /// <summary>
        /// Copies the method-related child rows of SourceSample into DestinationSample, rewriting
        /// BatchID and SampleID to the destination's keys. The order is: clear the old destination
        /// rows unless keepPreviousRows is set, then add compounds, then peaks if copyPeak is set,
        /// calibration if copyCalib is set, qualifiers, and finally IR denominators.
        /// </summary>
        private void CopyChildRows(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet SourceDataSet, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet DestinationDataSet, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow SourceSample, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow DestinationSample,
            bool keepPreviousRows, bool copyCalib, bool copyPeak, QCDataSetWrapper qcWrapper) {
            string expr;
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[] destCompoundRows;
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[] destCalibRows;
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[] updatedCalibRow = null;
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow[] destQualRows;

            // previous Element/IS Compound, Calibration, TargetQualifier rows are removed.
            bool isStandardSample = false;
            // A destination counts as a standard only when it has both a level name and a sample
            // type, and that type falls in the calibration category by the rules of the QC
            // wrapper. Only standards get an expected concentration below.
            if ( !DestinationSample.IsLevelNameNull() && !DestinationSample.IsSampleTypeNull()){
                if (IcpBatchUtilities.IsCalibCaregorySample(DestinationSample.SampleType, qcWrapper))
                   {
                      isStandardSample = true;
                   }
            }
            // Turning constraint checking off lets rows be removed and added in any order without
            // a check failing part way through. Nothing in this method turns it back on.
            DestinationDataSet.EnforceConstraints = false;
            // The removal mirrors RemoveSampleAndChildRowImpl. Calibration rows are taken per
            // compound before each compound row, and the qualifiers then go by sample.
            if ( !keepPreviousRows) {
                expr = string.Format("BatchID={0} AND SampleID={1}", DestinationSample.BatchID, DestinationSample.SampleID);

                destCompoundRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[])DestinationDataSet.TargetCompound.Select(expr);
                foreach (var destCompoundRow in destCompoundRows) {
                    expr = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}", DestinationSample.BatchID, DestinationSample.SampleID, destCompoundRow.CompoundID);

                    destCalibRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[])DestinationDataSet.Calibration.Select(expr);
                    foreach (var destCalibRow in destCalibRows) {
                        DestinationDataSet.Calibration.RemoveCalibrationRow(destCalibRow);
                    }
                    DestinationDataSet.TargetCompound.RemoveTargetCompoundRow(destCompoundRow);
                }
                expr = string.Format("BatchID={0} AND SampleID={1}", DestinationSample.BatchID, DestinationSample.SampleID);
                destQualRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow[])DestinationDataSet.TargetQualifier.Select(expr);
                foreach (var destQualRow in destQualRows) {
                    DestinationDataSet.TargetQualifier.RemoveTargetQualifierRow(destQualRow);
                }
            }

            expr = string.Format("BatchID={0} AND SampleID={1}", 
                                SourceSample.BatchID, 
                                SourceSample.SampleID);
            // The cache is selected only on the first call, while it is null. Later calls reuse
            // the same source rows, whatever SourceSample they pass.
            if (m_elemCache == null) {
                m_elemCache = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[])SourceDataSet.TargetCompound.Select(expr);
            }
            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow origRow in m_elemCache) {
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow newRow = 
                    DestinationDataSet.TargetCompound.NewTargetCompoundRow();
                // Only the columns named in elemMethodItems are copied. Every other column keeps
                // the default of a new row.
                foreach (string colname in elemMethodItems) {
                    newRow[colname] = origRow[colname];
                }
                // The keys are set after the column copy, so any BatchID or SampleID values that
                // elemMethodItems carried over are replaced by the destination's keys.
                newRow.BatchID = DestinationSample.BatchID;
                newRow.SampleID = DestinationSample.SampleID;
                newRow.CompoundID = origRow.CompoundID;
                // The expected concentration is always cleared first. It is filled again only for
                // standards that have a matching calibration level.
                newRow.SetExpectedConcentrationNull();
                if (isStandardSample) {
                    // Quotes in the level name are doubled so they stay inside the filter's string
                    // literal. A level named Std'1 becomes LevelName='Std''1'.
                    expr = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2} AND LevelName='{3}'", newRow.BatchID, newRow.SampleID, newRow.CompoundID, DestinationSample.LevelName.Replace("'", "''"));
                    // The lookup reads the destination calibration rows as they stand at this
                    // point, which is before this method's own calibration copy further down.
                    updatedCalibRow = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[])DestinationDataSet.Calibration.Select(expr);
                    if (updatedCalibRow.Length > 0)
                    {
                        // Only the first matching row is used. If no row matches, or its
                        // LevelConcentration is null, ExpectedConcentration stays null.
                        if ( !updatedCalibRow[0].IsLevelConcentrationNull())
                           newRow.ExpectedConcentration = updatedCalibRow[0].LevelConcentration;
                    }
                }
                DestinationDataSet.TargetCompound.AddTargetCompoundRow(newRow);
            }

            // Peak rows are not cached. They are selected from the source again on every call.
            if (copyPeak) {

                expr = string.Format("BatchID={0} AND SampleID={1}", 
                                    SourceSample.BatchID, 
                                    SourceSample.SampleID);          
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow[] peakRows;       
                peakRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow[])SourceDataSet.Peak.Select(expr);
                foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow origRow in peakRows) {
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow newRow = 
                        DestinationDataSet.Peak.NewPeakRow();
                    // The loop runs over the destination Peak columns and reads each one by name
                    // from the source row, so every destination column needs a same-named column
                    // in the source table.
                    foreach (DataColumn col in newRow.Table.Columns) {
                        newRow[col.ColumnName] = origRow[col.ColumnName];
                    }
                    newRow.BatchID = DestinationSample.BatchID;
                    newRow.SampleID = DestinationSample.SampleID;
                    DestinationDataSet.Peak.AddPeakRow(newRow);
                }
            }
            
            // Calibration rows are copied only through calMethodItems, plus the keys, CompoundID
            // and LevelID, which are set explicitly.
            if (copyCalib) {
                if (m_calibCache == null) {
                    expr = string.Format("BatchID={0} AND SampleID={1}",
                                    SourceSample.BatchID,
                                    SourceSample.SampleID);
                    m_calibCache = 
                        (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[])SourceDataSet.Calibration.Select(expr);
                }
                foreach(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow origRow in m_calibCache){
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow calibRow =
                        DestinationDataSet.Calibration.NewCalibrationRow();
                    foreach (string colname in calMethodItems) {
                        calibRow[colname] = origRow[colname];
                    }
                    calibRow.BatchID = DestinationSample.BatchID;
                    calibRow.SampleID = DestinationSample.SampleID;
                    calibRow.CompoundID = origRow.CompoundID;
                    calibRow.LevelID = origRow.LevelID;
                    // CalibrationID is set to 0 rather than taken from the source row.
                    calibRow.CalibrationID = 0;
                    DestinationDataSet.Calibration.AddCalibrationRow(calibRow);
                }
            }

            expr = string.Format("BatchID={0} AND SampleID={1}", 
                                SourceSample.BatchID, 
                                SourceSample.SampleID);
            // The qualifier cache follows the same fill-once rule as the compound cache.
            if (m_qualCache == null) {
                m_qualCache = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow[])SourceDataSet.TargetQualifier.Select(expr);
            }
            foreach(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow origRow in m_qualCache){
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow qualRow = 
                    DestinationDataSet.TargetQualifier.NewTargetQualifierRow();
                // Unlike compounds and calibration, qualifiers copy every column of the source
                // table. QuantitationMessage is then cleared, so any message stored with the
                // source is not carried across.
                foreach (DataColumn col in origRow.Table.Columns) {
                    qualRow[col.ColumnName] = origRow[col.ColumnName];
                }
                qualRow.SetQuantitationMessageNull();
                qualRow.BatchID = DestinationSample.BatchID;
                qualRow.SampleID = DestinationSample.SampleID;
                qualRow.CompoundID = origRow.CompoundID;
                // QualifierID is set to 0 rather than copied from the source row.
                qualRow.QualifierID = 0;
                DestinationDataSet.TargetQualifier.AddTargetQualifierRow(qualRow);
            }
            // IR denominators are copied last. CopyIRDenominator adds them without removing any
            // destination denominator rows that already exist.
            CopyIRDenominator(SourceDataSet, DestinationDataSet, SourceSample, DestinationSample);

        }
        /// <summary>
        /// Appends the source sample's cached IR denominator rows to the destination sample. Only
        /// rows whose CompoundID can be read are copied, and every other column is taken over
        /// unchanged apart from BatchID and SampleID.
        /// </summary>
        private void CopyIRDenominator(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet SourceDataSet, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet DestinationDataSet, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow SourceSample, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow DestinationSample ) {
            string expr;
            // A destination with SampleID 0 gets no IR denominator rows. The cache is not filled
            // in that case either.
            if (DestinationSample.SampleID == 0)
            {
                return;
            }
            if (m_irdenomCache == null) {
                expr = string.Format("BatchID={0} AND SampleID={1}", 
                                    SourceSample.BatchID, 
                                    SourceSample.SampleID);
                m_irdenomCache = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.IRDenominatorRow[])SourceDataSet.IRDenominator.Select(expr);
            }
            var methodfile = this.context.MethodDataSet;
            var batch = this.context.BatchDataSet;
            bool OKToUpdate ;

            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.IRDenominatorRow origRow in m_irdenomCache) {
                // Rows whose CompoundID cannot be read are skipped without raising an error.
                OKToUpdate = this.VerifyCashedIRDenominatorRow(origRow);
                if (OKToUpdate == true)
                {
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.IRDenominatorRow newRow =
                        (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.IRDenominatorRow)
                    DestinationDataSet.IRDenominator.NewRow();

                    // The loop runs over the destination columns, and the two key columns, matched
                    // by the name constants in IRDenominator, are replaced with the destination's
                    // keys. Every other column is read by name from the source row.
                    foreach (DataColumn col in DestinationDataSet.IRDenominator.Columns) {
                        string cn = col.ColumnName;
                        if (cn == IRDenominator.BatchID) {
                            newRow[cn] = DestinationSample.BatchID;
                        }
                        else if (cn == IRDenominator.SampleID) {
                            newRow[cn] = DestinationSample.SampleID;
                        }
                        else {
                            newRow[cn] = origRow[cn];
                        }
                    }
                    // The row is added through the plain Rows collection instead of a typed Add
                    // method.
                    DestinationDataSet.IRDenominator.Rows.Add(newRow);
                }
               
            }
        }

        /// <summary>
        /// Returns false when reading the typed CompoundID property throws, which a typed DataSet
        /// row does when the column holds DBNull. The catch takes any exception, so any failure to
        /// read the value counts as unusable.
        /// </summary>
        private bool VerifyCashedIRDenominatorRow(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.IRDenominatorRow row){
            try {
                int i = row.CompoundID;
                return true;
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Updates the destination sample's existing compound, calibration and qualifier rows in
        /// place from the cached source rows, writing only the columns whose text differs. When
        /// createNewCalib is set, it appends calibration rows instead. It then replaces the IR
        /// denominators and rebuilds the IR replicate tables. istdChaged is set to true when any
        /// compound's ISTDFlag value is overwritten, and it is never reset to false here.
        /// </summary>
        private void OverwriteChildRows(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet SourceDataSet, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet DestinationDataSet, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow SourceSample, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow DestinationSample, bool createNewCalib, bool copyCalib, ref bool istdChaged, QCDataSetWrapper qcWrapper) {
            string expr;
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[] destCompoundRows;
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[] destCalibRows;
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[] updatedCalibRow = null;
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow[] destQualRows;

            bool isStandardSample = false;
            // The standard-sample test is the same as in CopyChildRows.
            if ( !DestinationSample.IsLevelNameNull() && !DestinationSample.IsSampleTypeNull()){
                if (IcpBatchUtilities.IsCalibCaregorySample(DestinationSample.SampleType, qcWrapper))
                   {
                      isStandardSample = true;
                   }
            }
            // Constraint checking is switched off as in the copy path and is not restored here.
            DestinationDataSet.EnforceConstraints = false;

            // Always overwrite Element/IS Compound
            if (m_elemCache == null) {
                expr = string.Format("BatchID={0} AND SampleID={1}",
                                    SourceSample.BatchID,
                                    SourceSample.SampleID);
                m_elemCache = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[])SourceDataSet.TargetCompound.Select(expr);
            }
            expr = string.Format("BatchID={0} AND SampleID={1}",
                                DestinationSample.BatchID,
                                DestinationSample.SampleID);
            // Destination rows are paired with cached source rows by position (index i). This
            // assumes both selections return the same compounds in the same order, and the cache
            // must hold at least as many rows as the destination.
            destCompoundRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[])DestinationDataSet.TargetCompound.Select(expr);
            for (int i = 0; i < destCompoundRows.Length;i++ ) {
                foreach (string colname in elemMethodItems) {
                    // ISTDMZ is also written when the destination value is null. Because values
                    // are compared as text and DBNull prints as an empty string, a null would
                    // otherwise look equal to a source value that is also empty.
                    if (colname == "ISTDMZ") {
                        // For example, a destination null against a source empty string compares
                        // equal as text. The IsISTDMZNull test still makes the assignment.
                        if ((destCompoundRows[i][colname].ToString() != m_elemCache[i][colname].ToString()) || destCompoundRows[i].IsISTDMZNull()) {
                            destCompoundRows[i][colname] = m_elemCache[i][colname];
                        }
                    }
                    else {
                        // Columns other than ISTDMZ are written only when their text forms differ,
                        // which leaves unchanged rows unmodified.
                        if (destCompoundRows[i][colname].ToString() != m_elemCache[i][colname].ToString()) {
                            destCompoundRows[i][colname] = m_elemCache[i][colname];
                            // A change to ISTDFlag is reported to the caller through the ref flag.
                            if (colname == "ISTDFlag") {
                                    istdChaged = true;
                            }
                        }
                    }
                }
                // As in the copy path, ExpectedConcentration is cleared and then set from the
                // first destination calibration row whose LevelName matches, for standard samples
                // only.
                destCompoundRows[i].SetExpectedConcentrationNull();
                if (isStandardSample)
                {
                    expr = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2} AND LevelName='{3}'", destCompoundRows[i].BatchID, destCompoundRows[i].SampleID, destCompoundRows[i].CompoundID, DestinationSample.LevelName.Replace("'", "''"));
                    updatedCalibRow = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[])DestinationDataSet.Calibration.Select(expr);
                    if (updatedCalibRow.Length > 0)
                    {
                        if (!updatedCalibRow[0].IsLevelConcentrationNull())
                            destCompoundRows[i].ExpectedConcentration = updatedCalibRow[0].LevelConcentration;
                    }
                }
            }

            if ( copyCalib){
                if (m_calibCache == null) {
                    expr = string.Format("BatchID={0} AND SampleID={1}",
                                    SourceSample.BatchID,
                                    SourceSample.SampleID);
                    m_calibCache =
                        (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[])SourceDataSet.Calibration.Select(expr);
                }
                
                // With createNewCalib set, every cached calibration row is appended as a new
                // destination row. No existing destination calibration rows are removed first.
                if (createNewCalib) {
                    //  add all
                    foreach(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow origRow in m_calibCache){
                        Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow calibRow =
                            DestinationDataSet.Calibration.NewCalibrationRow();
                        foreach (string colname in calMethodItems) {
                            calibRow[colname] = origRow[colname];
                        }
                        calibRow.BatchID = DestinationSample.BatchID;
                        calibRow.SampleID = DestinationSample.SampleID;
                        calibRow.CompoundID = origRow.CompoundID;
                        calibRow.LevelID = origRow.LevelID;
                        DestinationDataSet.Calibration.AddCalibrationRow(calibRow);
                    }
                }
                else {
                    // overwrite
                    expr = string.Format("BatchID={0} AND SampleID={1}",
                                    DestinationSample.BatchID,
                                    DestinationSample.SampleID);
                    // The overwrite branch pairs rows by position and loops up to the cache
                    // length. The destination must therefore hold at least as many calibration
                    // rows as the cache, in the same order.
                    destCalibRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[])DestinationDataSet.Calibration.Select(expr);
                    for(int i = 0; i < m_calibCache.Length; i++){
                        foreach (string colname in calMethodItems) {
                            // Values are compared as text, and only differing columns from
                            // calMethodItems are written.
                            if (destCalibRows[i][colname].ToString() != m_calibCache[i][colname].ToString()) {
                                destCalibRows[i][colname] = m_calibCache[i][colname];
                            }
                        }
                    }
                }
            }

            if (m_qualCache == null) {
                expr = string.Format("BatchID={0} AND SampleID={1}",
                                SourceSample.BatchID,
                                SourceSample.SampleID);
                m_qualCache = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow[])SourceDataSet.TargetQualifier.Select(expr);
            }
            expr = string.Format("BatchID={0} AND SampleID={1}", 
                                DestinationSample.BatchID, 
                                DestinationSample.SampleID);
            // Qualifiers are updated only through the columns in qualMethodItems, paired by
            // position up to the length of the qualifier cache, under the same ordering assumption
            // as above.
            destQualRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow[])DestinationDataSet.TargetQualifier.Select(expr);
            for(int i = 0; i < m_qualCache.Length; i++){
                foreach (string colname in qualMethodItems) {
                    if (destQualRows[i][colname].ToString() != m_qualCache[i][colname].ToString()) {
                        destQualRows[i][colname] = m_qualCache[i][colname];
                    }
                }
            }
            // IR denominators are replaced rather than appended, and the replicate tables are
            // rebuilt afterwards from the destination's updated data.
            OverWriteIRDenominator(SourceDataSet, DestinationDataSet, SourceSample, DestinationSample);
            CreateIRReplicateTable(DestinationDataSet, DestinationSample);
        }

        /// <summary>
        /// Replaces the destination sample's IR denominator rows with copies of the cached source
        /// rows, rewriting BatchID and SampleID to the destination's keys.
        /// </summary>
        private void OverWriteIRDenominator(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet SourceDataSet, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet DestinationDataSet, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow SourceSample, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow DestinationSample) {
            string expr;
            if (m_irdenomCache == null) {
                expr = string.Format("BatchID={0} AND SampleID={1}", 
                                    SourceSample.BatchID, 
                                    SourceSample.SampleID);
                m_irdenomCache = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.IRDenominatorRow[])SourceDataSet.IRDenominator.Select(expr);
            }
            var methodfile = this.context.MethodDataSet;
            var batch = this.context.BatchDataSet;
            // Unlike CopyIRDenominator, this method has no SampleID 0 guard and no CompoundID
            // check. Existing destination denominators are removed first, and then rows are
            // appended.
            expr = string.Format("BatchID={0} AND SampleID={1}",
                                DestinationSample.BatchID,
                                DestinationSample.SampleID);
            // The destination rows are selected into an array first, so removing them does not
            // disturb the enumeration.
            var destIRDenomRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.IRDenominatorRow[])DestinationDataSet.IRDenominator.Select(expr);
            foreach (var destIRDenomRow in destIRDenomRows) {
                // Rows.Remove takes each row out of the table immediately, not just marking it
                // deleted, so these rows leave no pending deletions behind.
                DestinationDataSet.IRDenominator.Rows.Remove(destIRDenomRow);
            }
            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.IRDenominatorRow origRow in m_irdenomCache) {
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.IRDenominatorRow newRow =
                        (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.IRDenominatorRow)
                        DestinationDataSet.IRDenominator.NewRow();

                    // The column handling matches CopyIRDenominator. The two key columns get the
                    // destination's values, and every other column is copied by name.
                    foreach (DataColumn col in DestinationDataSet.IRDenominator.Columns)
                    {
                        string cn = col.ColumnName;
                        if (cn == IRDenominator.BatchID)
                        {
                            newRow[cn] = DestinationSample.BatchID;
                        }
                        else if (cn == IRDenominator.SampleID)
                        {
                            newRow[cn] = DestinationSample.SampleID;
                        }
                        else
                        {
                            newRow[cn] = origRow[cn];
                        }
                    }
                    DestinationDataSet.IRDenominator.Rows.Add(newRow);
               
            }
        }
        /// <summary>
        /// Builds the destination sample's IR replicate data by calling the two builders in a fixed
        /// order, CreateIRReplicateTableWithoutTotall first and then
        /// CreateIRReplicateTableForTotall. Being static, it uses no instance state or caches and
        /// can be called without a session.
        /// </summary>
        public static void CreateIRReplicateTable(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet DestinationDataSet, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow DestinationSample) {
            CreateIRReplicateTableWithoutTotall(DestinationDataSet, DestinationSample);
            CreateIRReplicateTableForTotall(DestinationDataSet, DestinationSample);
        }
    }
}
