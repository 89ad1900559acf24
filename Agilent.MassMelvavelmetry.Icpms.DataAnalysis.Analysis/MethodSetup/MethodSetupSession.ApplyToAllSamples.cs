/*
 * Applies the method's compound, calibration and qualifier structure to the samples of a batch: to
 * every sample of an opened batch when mode is 0, or else to a given set of added sample rows. For
 * mode 0, temporary rows are created, IcpApplyMethodToOneSample applies the method to the
 * temporary sample, FixDataSetSize grows the other samples' rows to match, and OverwriteChildRows
 * copies the temporary sample's child rows onto each later sample before the temporary rows are
 * removed. For other modes, the method dataset's own batch row is the source and CopyChildRows
 * fills the added rows. Both paths clear the session caches, call FillCalibId and, in a finally
 * block, re-enable constraints, stamp the batch attributes and raise the apply-ended event. The
 * two IR helpers rebuild a batch's IR denominator rows from the method and drop IR-used compound
 * rows that the method no longer flags.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;


using QuantitationDataSet = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class MethodSetupSession
    {
        /// <summary>
        /// In mode 0, elemAdded becomes true when the one-sample apply reports added or removed
        /// compounds, added IR compounds or an IR-only addition, or when any overwrite removes an
        /// IR target compound; otherwise it is set false. Other modes leave it untouched.
        /// </summary>
        public void IcpApplyMethodToAllSamplesImpl(
          short batchId, // input
          ref bool elemAdded, // output
          QuantitationDataSet.BatchRow[] addedSampleRow, // input
          int mode) // input, 0 -> for opened batch
        {
          bool isIRTargetCompoundRemoved = false;
          QuantitationDataSet.BatchRow[] tempRows = null;
          QuantitationDataSet.BatchRow[] dts = null;
          QuantitationDataSet.BatchRow[] batches = null;
          QuantitationDataSet.BatchRow[] srcBatches  = null;
          short tempSampleId = 0;
          short[] addedCompounds = null; // type of SampleRow['xxx']
          short[] removedCompounds = null;
          short[] addedIRCompounds = null;
          short maxCalibId = BatchID;
          short originalMaxCalLevel = 0;
          bool noCalib = false; 

          Dictionary<short, QualRowOperation> addedQualRows = new Dictionary<short, QualRowOperation>();

          // Samples whose ID matches this calibration storage sample, or that have calibration
          // data, get their calibration child rows copied along with the rest.
          tempSampleId = GetCalibStorageSample(context.BatchDataSet, batchId);

          if(mode==0)
            srcBatches = (QuantitationDataSet.BatchRow[]) context.BatchDataSet.Batch.Select(SchemaConsts.BatchBatchID + "=" + batchId);
          else
            srcBatches = addedSampleRow;

          // These IDs only feed the event arguments, so listeners learn which samples the apply
          // covers.
          List<SampleRowId> sampleRowIds = new List<SampleRowId>();
          foreach (QuantitationDataSet.BatchRow row in srcBatches)
          {
            sampleRowIds.Add(new SampleRowId(row.BatchID, row.SampleID));
          }

          MethodDataSet.UpdateAllQualifierLimits(); //for icpms method qualifiers min and max should be calc base all samples

          // The same args object is passed to the ended event in the finally block, so both events
          // describe the same sample list.
          ApplyMethodEventArgs args = new ApplyMethodEventArgs(this.context.MethodDataSet, sampleRowIds);
          this.context.OnApplyMethodStarted(args);

          if (mode == 0)
          {
            try
            {
              // Max is taken over the whole Calibration table, not only this batch. When the table
              // is empty, Compute returns DBNull, Convert.ToInt16 throws, and the catch falls back
              // to BatchID, which makes FixDataSetSize set noCalib.
              originalMaxCalLevel = Convert.ToInt16(context.BatchDataSet.Calibration.Compute("Max(LevelID)", null));
            }
            catch
            {
              originalMaxCalLevel = BatchID;
            }

            string filter = string.Format("BatchID={0}", batchId);
            // The first row of the batch is the template for the temporary rows, which stay in
            // place until the finally block removes them.
            tempRows = (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(filter);
            CreateTemporaryRows(tempRows[0]);
          }
          try
          {
            if (mode == 0)
            {
              bool isIROnlyAddedToBatch = false;
                // maxCalibId goes in as BatchID and comes back as the highest calibration level
                // the method needs; addedQualRows collects per-compound qualifier adds and deletes
                // for FixDataSetSize.
                IcpApplyMethodToOneSample(batchId, this.BatchWideMethodRow.AnalysisMode, SampleID, out addedCompounds, out removedCompounds, out addedIRCompounds, ref maxCalibId, ref addedQualRows, ref isIROnlyAddedToBatch); // apply to temp
              if(addedCompounds.Length > 0 || removedCompounds.Length > 0 || addedIRCompounds.Length > 0 || isIROnlyAddedToBatch)
                elemAdded = true;
              else
                elemAdded = false;
              // The structure must grow before the overwrite loop so that each target sample
              // already holds rows for every added compound, level and qualifier.
              FixDataSetSize(batchId, this.BatchWideMethodRow.AnalysisMode, SampleID, addedCompounds, removedCompounds, maxCalibId, addedQualRows, ref noCalib, originalMaxCalLevel); // expand temp rows, for QC, we should add calib level
              batches = (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(string.Format("BatchId={0} AND SampleID={1}", batchId, SampleID));//giving issue for imported batches
              // Only samples with a higher ID than the temporary sample are overwritten;
              // batches[0] above is the temporary sample itself.
              dts = (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(string.Format("BatchId={0} AND SampleID>{1}", batchId, SampleID));
            }
            else
            {
              // In this mode the method dataset's batch row is the copy source and the caller's
              // added rows are the targets.
              batches = (QuantitationDataSet.BatchRow[])context.MethodDataSet.Batch.Select();
              dts = addedSampleRow;
            }

            // reset all caches because underlying data changed
            m_calibCache = null;
            m_elemCache = null;
            m_qualCache = null;
            m_irdenomCache = null;

            foreach (QuantitationDataSet.BatchRow dt in dts)
            {
              if (mode == 0)
              {
                // Samples with calibration data get the calibration flag set to true, so their
                // calibration rows are overwritten as well; other samples pass false.
                if (dt.SampleID == tempSampleId
                  || HasCalib(context.BatchDataSet, dt))
                {
                  OverwriteChildRows(this.context.BatchDataSet, this.context.BatchDataSet, batches[0], dt, noCalib, true , ref isIRTargetCompoundRemoved,MethodQCDataSetWrapper);
                }
                else
                {
                  OverwriteChildRows(this.context.BatchDataSet, this.context.BatchDataSet, batches[0], dt, noCalib, false , ref isIRTargetCompoundRemoved, MethodQCDataSetWrapper);
                }
                // isIRTargetCompoundRemoved is passed by ref to every overwrite call, so one
                // removal in any sample marks elements as added.
                if (elemAdded == false && isIRTargetCompoundRemoved)
                  elemAdded = true;
              }
              else
              {
                if (dt.SampleID == tempSampleId
                  || HasCalib(context.BatchDataSet, dt))
                {
                  CopyChildRows(this.context.MethodDataSet, this.context.BatchDataSet, batches[0], dt,
                    true, true,  false, MethodQCDataSetWrapper);
                }
                else
                {
                  CopyChildRows(this.context.MethodDataSet, this.context.BatchDataSet, batches[0], dt,
                      true, false, false, MethodQCDataSetWrapper);
                }
              }
            }
            // Calibration IDs are filled only after all samples have received their child rows.
            FillCalibId( this.context.BatchDataSet, batchId);
          }
          finally
          {
            if (mode == 0)
            {
              // Runs even when applying throws, so the temporary and extended rows never remain in
              // the batch.
              RemoveTemporaryRows(tempRows[0]);  // remove temp and extended rows
            }

            // Turning constraints back on validates every row of the dataset and throws a
            // ConstraintException if any row breaks a constraint.
            this.context.BatchDataSet.EnforceConstraints = true;

            var batchAttributes = context.BatchDataSet.BatchFiles[batchId].BatchAttributes;
            // Records the apply time and the origin path of the command context's method on the
            // batch's attributes.
            batchAttributes.DAMethodLastAppliedTimeStamp = DateTime.Now;
            batchAttributes.DAMethodPathFileNameOrigin = context.BatchDataSet.CommandContext.MethodDataSet.BatchAttributes.DAMethodPathFileNameOrigin;

            // Raised in the finally block, so every started event is matched by an ended event,
            // even on failure.
            context.OnApplyMethodEnded(args);

          }
        }

        //apply structure changes
        private void FixDataSetSize(
            short batchId, string analysisMode,

            short tempSampleId, short[] addedCompounds, short[] removedCompounds, short maxCalibId,

             Dictionary<short, QualRowOperation> qualRowOperation,
             ref bool noCalib,
            short originalMaxCalLevel
            )
        {
            // noCalib ends up true only when originalMaxCalLevel is not greater than BatchID; the
            // caller passes it on to OverwriteChildRows.
            noCalib = false;
            short calibStorageSampleID = GetCalibStorageSample(this.context.BatchDataSet, batchId);


            QuantitationDataSet.TargetCompoundRow dtElem;
            // Every sample except the temporary one; all structure added below goes to these
            // samples.
            string filter = string.Format("BatchID={0} AND SampleID<>{1}", batchId, tempSampleId);
            string newCalibitter;
            QuantitationDataSet.BatchRow[] srcBatches;
            QuantitationDataSet.TargetQualifierRow[] rows;
            QuantitationDataSet.TargetQualifierRow newQualRow;
            QuantitationDataSet.CalibrationRow[] calibRows, calibrows;
            QuantitationDataSet.CalibrationRow newCalibRow;

         
            srcBatches = (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(filter);

            // Calibration levels above the method's highest level are dropped from all samples of
            // the batch, including the temporary one; with maxCalibId 3, levels 4 and up are
            // removed.
            newCalibitter = string.Format("BatchID={0} AND LevelID>{1}", batchId, maxCalibId);

            // for Calibration & QC Calibration level apply the level structure
            
            calibRows = (QuantitationDataSet.CalibrationRow[])context.BatchDataSet.Calibration.Select(newCalibitter);

            foreach (QuantitationDataSet.CalibrationRow calibrow in calibRows)
            {
                context.BatchDataSet.Calibration.RemoveCalibrationRow(calibrow);
            }

            // this code to cover a case where temp row has higher calle hiber level than others, and need to copy the highest level data to other levels
            if (originalMaxCalLevel > BatchID)
            {
                // Targets the rows at the old highest level in samples after the temporary one, so
                // their data can be extended up to the new highest level.
                newCalibitter = string.Format("BatchID={0} AND LevelID={1} AND SampleID>{2}", batchId, originalMaxCalLevel, tempSampleId); // there will only be one record becuase level id of original temp row exceed number of levels in othe rows
                calibrows = (QuantitationDataSet.CalibrationRow[])context.BatchDataSet.Calibration.Select(newCalibitter);

                // Levels above maxCalibId were already removed, so rows are only added when the
                // old highest level is strictly lower; e.g. old level 2 with maxCalibId 4 adds
                // levels 3 and 4 for each row.
                if (calibrows.Length > 0 && calibrows[0].LevelID < maxCalibId)
                {
                    foreach (QuantitationDataSet.CalibrationRow calibrow in calibrows)
                    {
                        for (short i = (short)(calibrows[0].LevelID + 1); i <= maxCalibId; i++)
                        {
                            newCalibRow = context.BatchDataSet.Calibration.NewCalibrationRow();

                            // Only key columns are set, so the new level rows carry no values of
                            // their own.
                            newCalibRow.BatchID = calibrow.BatchID;
                            newCalibRow.SampleID = calibrow.SampleID;
                            newCalibRow.CompoundID = calibrow.CompoundID;
                            newCalibRow.LevelID = i;

                            context.BatchDataSet.Calibration.AddCalibrationRow(newCalibRow);
                        }

                    }
                }
            }
            else
            {
              // Reached when originalMaxCalLevel equals or is below BatchID, which includes the
              // empty-Calibration fallback; no calibration rows are then added for new compounds.
              noCalib = true;
            }

            // Each added compound gets one TargetCompound row in every non-temporary sample.
            foreach (QuantitationDataSet.BatchRow dt in srcBatches)
            {
                // Compounds
                foreach (short caid in addedCompounds)
                {
                    dtElem = context.BatchDataSet.TargetCompound.NewTargetCompoundRow();

                    dtElem.BatchID = dt.BatchID;
                    dtElem.SampleID = dt.SampleID;
                    dtElem.CompoundID = caid;

                    context.BatchDataSet.TargetCompound.AddTargetCompoundRow(dtElem);
                }
                // Calibration curves for QC samples
                if (noCalib == false)
                {
                    if (dt.SampleID == calibStorageSampleID  || this.HasCalib(this.context.BatchDataSet, dt))
                    {
                        foreach (short caid in addedCompounds)
                        {
                            // Levels run from 0 to maxCalibId inclusive, so maxCalibId 3 adds four
                            // calibration rows per added compound.
                            for (short curveLevel = 0; curveLevel <= maxCalibId; curveLevel++)
                            {
                                newCalibRow = context.BatchDataSet.Calibration.NewCalibrationRow();

                                newCalibRow.BatchID = dt.BatchID;
                                newCalibRow.SampleID = dt.SampleID;
                                newCalibRow.CompoundID = caid;
                                newCalibRow.LevelID = curveLevel;

                                context.BatchDataSet.Calibration.AddCalibrationRow(newCalibRow);
                            }
                        }
                    }
                }
            }

            // Only Deleted and Added operations change rows; any other value is ignored.
            foreach (short caid in qualRowOperation.Keys)
            {
                QualRowOperation operation = qualRowOperation[caid];

                switch (operation)
                {
                    case QualRowOperation.Deleted:
                        // Deleting removes every qualifier row of the compound from all
                        // non-temporary samples.
                        filter = string.Format("BatchID={0} AND SampleID<>{1} AND CompoundID={2}", batchId, tempSampleId, caid);
                        rows = (QuantitationDataSet.TargetQualifierRow[])context.BatchDataSet.TargetQualifier.Select(filter);

                        foreach (QuantitationDataSet.TargetQualifierRow rrow in rows)
                        {
                            context.BatchDataSet.TargetQualifier.RemoveTargetQualifierRow(rrow);
                        }
                        break;
                    case QualRowOperation.Added:
                        foreach (QuantitationDataSet.BatchRow dt in srcBatches)
                        {
                            newQualRow = context.BatchDataSet.TargetQualifier.NewTargetQualifierRow();
                            newQualRow.BatchID = dt.BatchID;
                            newQualRow.SampleID = dt.SampleID;
                            newQualRow.CompoundID = caid;
                            // Adding creates one qualifier row with QualifierID 0 per
                            // non-temporary sample.
                            newQualRow.QualifierID = 0;

                            context.BatchDataSet.TargetQualifier.AddTargetQualifierRow(newQualRow);

                        }
                        break;
                }

            }
        }

        /// <summary>
        /// All IR replicate and IR denominator rows of the batch are removed for every sample, then
        /// each method IR denominator row with a non-null MZ is copied into the temporary sample
        /// only.
        /// </summary>
        private void IcpApplyIRDenominatorTableToOneSample(short batchId, string analysisMode, short tempSampleId, Dictionary<short, short> compoundIdConversionTable )
        {
            MethodDataSet methodDs = context.MethodDataSet;
            BatchDataSet batchDs = context.BatchDataSet;

            string filter = string.Format("BatchID={0}", batchId);
            QuantitationDataSet.IRReplicateRow[] is2Remove = (QuantitationDataSet.IRReplicateRow[])context.BatchDataSet.IRReplicate.Select(filter);
            foreach (QuantitationDataSet.IRReplicateRow dr in is2Remove)
            {
                context.BatchDataSet.IRReplicate.RemoveIRReplicateRow(dr);
            }

            filter = string.Format("BatchID={0}", batchId);
            QuantitationDataSet.IRDenominatorRow[] irSampleRows = (QuantitationDataSet.IRDenominatorRow[])context.BatchDataSet.IRDenominator.Select(filter);
            foreach (QuantitationDataSet.IRDenominatorRow ir in irSampleRows)
            {
                context.BatchDataSet.IRDenominator.RemoveIRDenominatorRow(ir);
            }


            QuantitationDataSet.IRDenominatorRow[] irRows = ((QuantitationDataSet.IRDenominatorRow[])methodDs.IRDenominator.Select()) as QuantitationDataSet.IRDenominatorRow[];

            foreach (QuantitationDataSet.IRDenominatorRow irRow in irRows)
            {
                if (irRow.IsMZNull() == false)
                {
                    QuantitationDataSet.IRDenominatorRow newRow = batchDs.IRDenominator.NewRow() as QuantitationDataSet.IRDenominatorRow;
                    // Columns are copied by the batch table's column names, so each such name must
                    // also exist in the method table or the row indexer throws.
                    foreach (DataColumn col in batchDs.IRDenominator.Columns)
                    {
                        string colName = col.ColumnName;
                        if (colName == Schema.IRDenominator.BatchID)
                        {
                            newRow[colName] = batchId;

                        }
                        else if (colName == Schema.IRDenominator.SampleID)
                        {
                            newRow[colName] = tempSampleId;
                        }
                        
                        else if (colName == Schema.IRDenominator.CompoundID && compoundIdConversionTable.ContainsKey(irRow.CompoundID))
                        {
                            short dbCompoundID = compoundIdConversionTable[irRow.CompoundID];
                            newRow[colName] = dbCompoundID;

                        }
                        else if (colName == Schema.IRDenominator.Ratio || colName == Schema.IRDenominator.RatioRSD)
                        {
                            // Don't want to include it
                        }
                        else
                        {
                            newRow[colName] = irRow[colName];
                        }
                    }
                    batchDs.IRDenominator.Rows.Add(newRow);
                }
            }

        }
            
        /// <summary>
        /// Works in three passes over the batch's TargetCompound rows: it records and clears their
        /// IR-used flags, re-flags the rows the method marks as used, then removes the rows that
        /// lost the flag.
        /// </summary>
        private void RemoveTargetCompoudRowsForIR(short batchId, string analysisMode, short tempSampleId, Dictionary<short, short> compoundIdConversionTable, ref bool IsIRTargetCompoundRemoved)
        {
            string filter = string.Format("BatchID={0}", batchId);
            QuantitationDataSet.TargetCompoundRow[] irs = (QuantitationDataSet.TargetCompoundRow[])context.BatchDataSet.TargetCompound.Select(filter);
            QuantitationDataSet.TargetCompoundRow[] irDenom = (QuantitationDataSet.TargetCompoundRow[])context.MethodDataSet.TargetCompound.Select("IRUsedFlag=true");

            List<short> irCompToDelete = new List<short>();

            foreach (QuantitationDataSet.TargetCompoundRow ir in irs)
            {
                // A compound ID is recorded once, even when several samples carry it; every row's
                // flag is then cleared.
                if (ir.IsIRUsedFlagNull() == false && ir.IRUsedFlag == true)
                {
                    if (irCompToDelete.Contains(ir.CompoundID) == false)
                    { irCompToDelete.Add(ir.CompoundID); } 
                }
                ir.IRUsedFlag = false;
            }

            foreach (QuantitationDataSet.TargetCompoundRow ir in irDenom)
            {
                foreach(QuantitationDataSet.TargetCompoundRow rr in irs)
                {
                    // A method compound flagged as IR-used marks every batch row whose ID is its
                    // converted ID; e.g. method compound 7 mapped to 12 flags all batch rows with
                    // CompoundID 12.
                    if (compoundIdConversionTable.ContainsKey(ir.CompoundID) && rr.CompoundID == compoundIdConversionTable[ir.CompoundID])
                    {
                        rr.IRUsedFlag = true;
                    }

                }

            }

            foreach (QuantitationDataSet.TargetCompoundRow ir in irs)
            {
                // Only compounds that were IR-used before and are no longer flagged are removed;
                // the ref flag is only ever set to true here, never reset.
                if (irCompToDelete.Contains(ir.CompoundID) && ir.IRUsedFlag == false)
                {
                    context.BatchDataSet.TargetCompound.RemoveTargetCompoundRow(ir);
                    IsIRTargetCompoundRemoved = true;
                }
               
            }

        }


    }
}
