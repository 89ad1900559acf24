/*
 * Builds the ordered set of application commands that carry out one edit of a calibration
 * attribute. First the master data is cleared, or set from the old value. Then the new value is
 * applied to the samples that share the calibration, and a recalibration follows. A quantitation
 * command is added last when it is needed. The commands are returned in the order they are added.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
    using Agilent.MassMelvavelmetry.DataAnalysis;

    public class CalCommandsCreater
    {
        private CalCommandsCreater()
        {
        }

        /// <summary>
        /// Forwards to the internal overload with isISTD set to false. The quantitation command is
        /// then left out only when the navigator's current sample is in the calibration category.
        /// </summary>
        public static AppCommandBase[] CreateCalCommands(DataNavigator dataNavigator, short batchID, short sampleID, short compoundID, short levelID, short calibrationID,
            string columnName, object newValue, object oldValue, bool applyAll, bool specifyProcessOrder, bool isRjctEdit, bool onPlotCtrl)
        {
            return CreateCalCommands(dataNavigator, batchID, sampleID, compoundID, levelID, calibrationID, columnName, newValue,
                                     oldValue, applyAll, specifyProcessOrder, isRjctEdit, onPlotCtrl, false);
        }

        internal static AppCommandBase[] CreateCalCommands(DataNavigator dataNavigator, short batchID, short sampleID, short compoundID, short levelID, short calibrationID,
            string columnName, object newValue, object oldValue, bool applyAll, bool specifyProcessOrder, bool isRjctEdit, bool onPlotCtrl, bool isISTD)
        {
            List<AppCommandBase> commands = new List<AppCommandBase>();
            short[] sampleIDs;
            if (applyAll)
            {
                // With applyAll, the sample set comes from GetSampleIDsWithSameCal(-1). The master
                // data is removed for all of those samples, and the new value is set with the
                // edited sample as the source and the trailing flag set to true.
                sampleIDs = dataNavigator.GetSampleIDsWithSameCal(-1);
                commands.Add(new CmdIcpRemoveMasterData(dataNavigator.PresentationState.Context, batchID, sampleIDs, compoundID, levelID, columnName));
                commands.Add(new CmdIcpSetCalibrationAttributes(dataNavigator.PresentationState.Context, batchID, new short[] { sampleID }, sampleIDs,
                    compoundID, levelID, new NameValue[] { new NameValue(columnName, newValue) }, true));
            }
            else
            {
                List<short> calibIDs = new List<short>();
                // This call returns the sample IDs and also fills calibIDs with calibration IDs.
                sampleIDs = dataNavigator.GetSampleIDsWithSameCal(calibrationID, calibIDs);
                List<short> contributedSampleIds = new List<short>();
                // Each collected calibration ID is mapped to its sample. Negative lookups are
                // skipped and repeats are collapsed, so two calibrations that both map to sample 5
                // add 5 only once. If every lookup is negative, the list stays empty.
                if (calibIDs.Count != 0 && (!isRjctEdit))
                {
                    foreach (short id in calibIDs)
                    {
                        short sID = dataNavigator.FindSampleIdOfCalibration(batchID, compoundID, id);
                        if (sID >= 0 && (!contributedSampleIds.Contains(sID)))
                        {
                            contributedSampleIds.Add(sID);
                        }
                    }
                }
                else
                {
                    // This path is used when no calibration IDs were collected or the edit is a
                    // reject edit, and the edited sample is then the only contributor.
                    contributedSampleIds.Add(sampleID);
                }

                // The old value is recorded as the master attribute for the contributing samples
                // before the command that applies the new value across sampleIDs.
                commands.Add(new CmdIcpSetMasterAttribute(dataNavigator.PresentationState.Context, batchID, contributedSampleIds.ToArray(),
                                                             compoundID, levelID, new NameValue[] { new NameValue(columnName, oldValue) }));

                commands.Add(new CmdIcpSetCalibrationAttributes(dataNavigator.PresentationState.Context, batchID, contributedSampleIds.ToArray(), sampleIDs,
                      compoundID, levelID, new NameValue[] { new NameValue(columnName, newValue) }));
            }

            // Both branches add the calibrate command for the same sampleIDs, after the attribute
            // commands.
            commands.Add(new CmdIcpCalibrate(dataNavigator.PresentationState.Context, batchID, sampleIDs, compoundID, specifyProcessOrder));
            //if the contributed sample is calib sample, q command will reproce istd and calib samples, so don't create one.
            if ((!isISTD) && (!dataNavigator.IsCalibCategorySample(dataNavigator.SampleId)))
            {
                // This command takes the navigator's current batch, sample and compound rather
                // than the method's parameters.
                commands.Add(new CmdIcpQuantitate(dataNavigator.PresentationState.Context, dataNavigator.BatchId, dataNavigator.SampleId, dataNavigator.CompoundId));
            }

            return commands.ToArray();
        }

        //istd refericed compound
        private static short[] EvaluateReferedISTDCompounds(DataNavigator dataNavigaotr, short istdCompoundId)
        {
            // Gathers the distinct IDs of compounds in the navigator's batch that have a non-empty
            // ISTDMZ and whose ISTDCompoundID equals istdCompoundId. The result is an empty array
            // when no row matches.
            List<short> compoundIDs = new List<short>();
            QuantitationDataSet.TargetCompoundRow[] rows = (QuantitationDataSet.TargetCompoundRow[])
                dataNavigaotr.PresentationState.Context.BatchDataSet.TargetCompound.Select(
                "BatchID="+dataNavigaotr.BatchId);
            if (rows == null)
                return compoundIDs.ToArray();
            foreach (QuantitationDataSet.TargetCompoundRow row in rows)
            {
                if (!row.IsISTDMZNull() && !string.IsNullOrEmpty(row.ISTDMZ) &&
                    !row.IsISTDCompoundIDNull() && row.ISTDCompoundID == istdCompoundId &&
                    !compoundIDs.Contains(row.CompoundID))
                {
                    compoundIDs.Add(row.CompoundID);
                }
            }
            return compoundIDs.ToArray();
        }
    }
}
