/*
 * Checks the isotope-ratio (IR) parts of a quantitation method and returns every problem found as
 * an error-level MethodValidationMessage. ValidateMethod is the entry point. It does nothing for
 * the general-information task or when the static IcpMethodValidator.isBatchDataSet flag is set.
 * Otherwise it takes the batch row keyed (-1, -1) and passes it to ValidateSample. ValidateSample
 * sends each compound that uses IR to ValidateCompoundRow, which in turn sends each of that
 * compound's denominators to ValidateDenominatorRow. Every level appends its child's messages to
 * its own list, so the messages come back in row order.
 */
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class IcpIRMethodValidator
    {
        /// <summary>
        /// A denominator MZ of -1 is exempt from the abundance-required check and is labelled with
        /// Resources.IR_Denominator_Total in duplicate messages.
        /// </summary>
        private const double IR_MASS_FOR_TOTALL = -1;  // TOTALL data has specical mass

        /// <summary>
        /// Validates the IR part of the totall method, returns MethodValidationMessages for errors.
        /// </summary>
        public static MethodValidationMessage[] ValidateMethod(QuantitationDataSet dataSet, AnalysisMode mode,MethodEditTaskMode task)
        {
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();

            // The general-information task never shows IR settings, so an empty array is returned
            // before any row lookup.
            if (task == MethodEditTaskMode.GeneralInformation)
            {
                return messages.ToArray();
            }

            if (!IcpMethodValidator.isBatchDataSet)
            {
                // The QuantitationDataSet will contain IR Mass Bias parameters even in
                // IDA Screening Method data sets, as GetMethod will ask the analysis
                // command to give it the IR configuration and the IDA analysis command
                // always internally runs in ICP-MS mode. So we have to
                // limit validation to only the ICP-MS method.

                QuantitationDataSet.BatchRow sampleRow = dataSet.Batch.FindByBatchIDSampleID(-1, -1);
                SampleRowId sampleRowId = new SampleRowId(sampleRow.BatchID, sampleRow.SampleID);

                // A mode other than the standard (spectrum) one is reported once against the batch,
                // and the compound checks still run, but ValidateCompoundRow returns nothing then.
                if (mode != AnalysisMode.Spectrum)
                {
                    // The row id is null because the message points at the batch-level
                    // interference-correction column, not at a compound; it is routed to the
                    // method-type task.
                    messages.Add(new MethodValidationMessage(null, dataSet.Batch.InterferenceCorFileNameColumn, Resources.Msg_IR_NotSupported, ValidationMessageType.Error, MethodEditTaskMode.MethodType));
                }
                
                messages.AddRange(ValidateSample(dataSet, sampleRow,mode));
            }

            return messages.ToArray();
        }

        /// <summary>
        /// Walks the target compounds linked to the given batch row through the data set relation.
        /// A compound whose IRUsedFlag is null counts as not using IR and is skipped.
        /// </summary>
        internal static List<MethodValidationMessage> ValidateSample(QuantitationDataSet dataSet, QuantitationDataSet.BatchRow sampleRow, AnalysisMode mode)
        {
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();

            QuantitationDataSet.TargetCompoundRow[] compoundRows = sampleRow.GetTargetCompoundRows();
            foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows)
            {
                // IR mass bias can only be used for std analysis
                if (!compoundRow.IsIRUsedFlagNull() && compoundRow.IRUsedFlag)
                {
                    messages.AddRange(ValidateCompoundRow(dataSet, compoundRow, mode));
                }
            }

            return messages;
        }

        /// <summary>
        /// Checks one IR compound against the rest of the data set using DataTable.Select filters
        /// built from its key. Any mode other than Spectrum returns an empty list without checking
        /// anything.
        /// </summary>
        internal static List<MethodValidationMessage> ValidateCompoundRow(QuantitationDataSet dataSet, QuantitationDataSet.TargetCompoundRow compoundRow, AnalysisMode mode)
        {
            string filter;
            QuantitationDataSet.TargetCompoundRow[] compoundRows;
            QuantitationDataSet.IRDenominatorRow[] denominatorRows;

            TargetCompoundRowId rowid = new TargetCompoundRowId(compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);

            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();
            if (mode == AnalysisMode.Spectrum)
            {
                bool allDenominatorsAreTotal;

                // validate MZ field
                if (!compoundRow.IsMZNull() && !compoundRow.IsTuneStepNull() && !compoundRow.IsIRElementNameNull())
                {
                    // This runs only when MZ, TuneStep and IRElementName are all set. The result
                    // always includes this row, so a count above 1 means another IR compound
                    // shares the mass and tune step. For example, two IR compounds at MZ 63 in
                    // tune step 1 each get the identical-numerators error.
                    filter = string.Format("BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3} AND IRUsedFlag=true", compoundRow.BatchID, compoundRow.SampleID, compoundRow.MZ, compoundRow.TuneStep);
                    compoundRows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select(filter);
                    if (compoundRows.Length > 1)
                    {
                        messages.Add(new MethodValidationMessage(rowid, dataSet.TargetCompound.MZColumn, Resources.Msg_IR_IdenticalNumerators, ValidationMessageType.Error, MethodEditTaskMode.CompoundInformation));
                    }
                }

                // The filter is restricted to this compound's own key, so this works as a null
                // test on MZ inside the Select expression: ISNULL maps a null MZ to -999. A stored
                // MZ of exactly -999 would also match.
                filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2} AND ISNULL(MZ,-999)=-999 AND IRUsedFlag=true", compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);
                compoundRows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select(filter);
                if (compoundRows.Length > 0)
                {
                    // parent MZ is NULL, this will be serious if used all denominators are total
                    messages.Add(new MethodValidationMessage(rowid, dataSet.TargetCompound.MZColumn, Resources.Msg_IR_MZNull, ValidationMessageType.Error, MethodEditTaskMode.CompoundInformation));
                }

                // This is the same ISNULL technique, applied to the compound's IRAbundance.
                filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2} AND ISNULL(IRAbundance,-999)=-999 AND IRUsedFlag=true", compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);
                compoundRows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select(filter);
                if (compoundRows.Length > 0)
                {
                    // parent abundance is null, it's serious that used all denominators are total
                    messages.Add(new MethodValidationMessage(rowid, dataSet.TargetCompound.IRAbundanceColumn, Resources.Msg_IR_AbundanceNull, ValidationMessageType.Error, MethodEditTaskMode.CompoundInformation));
                }

                filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}", compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);
                denominatorRows = (QuantitationDataSet.IRDenominatorRow[])dataSet.IRDenominator.Select(filter);
                // The flag starts true and is cleared by any denominator with a non-null MZ, -1
                // included. Only null-MZ denominators keep it set.
                allDenominatorsAreTotal = true;
                // With no denominators the flag stays true, so an empty compound gets two
                // messages: this one and the all-total error below.
                if (denominatorRows.Length == 0)
                {
                    messages.Add(new MethodValidationMessage(rowid, dataSet.TargetCompound.TuneStepColumn, Resources.Msg_IR_NoDenominators, ValidationMessageType.Error, MethodEditTaskMode.CompoundInformation));
                }
                else
                {
                    foreach (QuantitationDataSet.IRDenominatorRow irdRow in denominatorRows)
                    {
                        if (!irdRow.IsMZNull())
                        {
                            allDenominatorsAreTotal = false;
                        }
                    }
                }

                if (allDenominatorsAreTotal)
                {
                    // only issue error here since sum abundance has been validated in IR validation. 
                    messages.Add(new MethodValidationMessage(rowid, dataSet.TargetCompound.TuneStepColumn, Resources.Msg_IR_AllDenominatorMZNull, ValidationMessageType.Error, MethodEditTaskMode.CompoundInformation));
                }

                // Each denominator is also checked on its own. When there are none, this loop adds
                // nothing.
                foreach (QuantitationDataSet.IRDenominatorRow denomRow in denominatorRows)
                {
                    messages.AddRange(ValidateDenominatorRow(dataSet, denomRow, mode));
                }
            }

            return messages;
        }
        
        /// <summary>
        /// Applies four independent checks to one denominator row, so a single row can yield
        /// several messages, all on the compound-information task.
        /// </summary>
        internal static List<MethodValidationMessage> ValidateDenominatorRow(QuantitationDataSet dataSet, QuantitationDataSet.IRDenominatorRow irdRow, AnalysisMode mode)
        {
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();
            IRDenominatorRowId rowid = new IRDenominatorRowId(irdRow.BatchID, irdRow.SampleID, irdRow.CompoundID, irdRow.DenominatorID);

            if (irdRow.IsMZNull() && !irdRow.IsAbundanceNull())
            {
                // only Total type can have NULL MZ, if there's abundance given, it's an error in the part.
                messages.Add(new MethodValidationMessage(rowid, dataSet.IRDenominator.MZColumn, Resources.Msg_IR_DenominatorMZNull, ValidationMessageType.Error, MethodEditTaskMode.CompoundInformation));
            }

            // non total type denominator doesn't give abundance
            if (!irdRow.IsMZNull() && irdRow.MZ != IR_MASS_FOR_TOTALL && irdRow.IsAbundanceNull())
            {
                messages.Add(new MethodValidationMessage(rowid, dataSet.IRDenominator.AbundanceColumn, Resources.Msg_IR_DenominatorAbuNull, ValidationMessageType.Error, MethodEditTaskMode.CompoundInformation));
            }

            // TargetCompoundRowParent is the compound that owns this denominator, so a ratio of a
            // mass to itself is reported. For example, a compound at MZ 63 with a denominator at
            // MZ 63 gets this error.
            if (!irdRow.IsMZNull() && !irdRow.TargetCompoundRowParent.IsMZNull() && irdRow.MZ == irdRow.TargetCompoundRowParent.MZ)
            {
                messages.Add(new MethodValidationMessage(rowid, dataSet.IRDenominator.MZColumn, Resources.Msg_IR_SameMZ, ValidationMessageType.Error, MethodEditTaskMode.CompoundInformation));
            }

            if (!irdRow.IsMZNull())
            {
                // MZ should be unique
                string filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2} AND MZ={3}", irdRow.BatchID, irdRow.SampleID, irdRow.CompoundID, irdRow.MZ);
                QuantitationDataSet.IRDenominatorRow[] denominatorRows = (QuantitationDataSet.IRDenominatorRow[])dataSet.IRDenominator.Select(filter);
                // Every duplicate row reaches this point on its own call. Two denominators at MZ
                // 65 under one compound therefore produce two messages, one for each row.
                if (denominatorRows.Length > 1)
                {
                    string mz = string.Empty;
                    // -1 is shown as the total label in the message text rather than as a number.
                    if (irdRow.MZ == IR_MASS_FOR_TOTALL)
                    {
                        mz = Resources.IR_Denominator_Total;
                    }
                    else
                    {
                        mz = irdRow.MZ.ToString();
                    }
                    messages.Add(new MethodValidationMessage(rowid, dataSet.IRDenominator.MZColumn, string.Format(Resources.Msg_IR_DenominatorMZDuplicate, mz), ValidationMessageType.Error, MethodEditTaskMode.CompoundInformation));
                }
            }

            return messages;
        }
    }
}
