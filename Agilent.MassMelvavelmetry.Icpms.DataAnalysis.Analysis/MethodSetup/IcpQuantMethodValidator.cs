/*
 * Checks an ICP-MS quantitation method, held as rows of a QuantitationDataSet, against rules that
 * depend on the analysis mode and on which method-edit tasks are enabled. ValidateMethod drives
 * the run: batch-wide globals first, then the batch-wide method row, then every sample's used
 * compounds with their calibration levels and qualifiers. Structural problems are thrown as
 * ApplicationCommandException and end the run at once. Softer problems are gathered as
 * MethodValidationMessage entries and returned together. The batch-wide check fills static fields
 * that the later compound and calibration checks read, so it has to run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using System.Data;
using System.Globalization;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Every member is static. The four static fields keep their values between calls and are only
    /// rewritten when the InstrumentalCalibration task is enabled; each place that reads them sits
    /// behind that same task check.
    /// </summary>
    internal class IcpQuantMethodValidator
    {
        /// <summary>
        /// Serves as both BatchID and SampleID of the single sample row used when the data set is
        /// not a batch. It is also the one negative level concentration that ValidateCalibrationRow
        /// treats differently.
        /// </summary>
        internal const short BKG_Level=-1;
        /// <summary>
        /// Set by CheckBatchWideMethodRowException from the batch-wide row's CalibrationMethod
        /// text. ValidateCompoundRow and ValidateCalibrationRow branch on it.
        /// </summary>
        static CalibrationMethod calibMethod;
        /// <summary>
        /// True when the CalibDisplayConfig item SeparateISCalibrationForEachAnalyte is false. When
        /// set, every ISTD compound must use one constant level concentration.
        /// </summary>
        static bool fixISTD;
        /// <summary>
        /// Parsed from CalibDisplayConfig along with fixISTD. None of the checks here read it.
        /// </summary>
        static bool weightingDisplay;
        /// <summary>
        /// Parsed from CalibDisplayConfig along with fixISTD. None of the checks here read it.
        /// </summary>
        static bool visDisplay;
        
        #region InstanceBaseMethods
        /// <summary>
        /// Returns every soft message found. Any thrown ApplicationCommandException ends the run,
        /// and the messages gathered so far are lost. IcpMethodValidator.isBatchDataSet must match
        /// the real type of dataSet, or the cast below throws.
        /// </summary>
        public static MethodValidationMessage[] ValidateMethod(QuantitationDataSet dataSet, QuantitationDataSet.BatchRow batchWideMethodRow, AnalysisMode mode)
        {
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();

            if (IcpMethodValidator.isBatchDataSet)
            {
                // The returned list replaces the empty one created above, so globals messages
                // always come first in the result.
                messages = ValidateBatchGlobals((BatchDataSet)dataSet, mode);
            }
            else
            {
                messages = ValidateBatchGlobals((MethodDataSet)dataSet, mode);
            }

           
            // Must run before ValidateSample. It loads calibMethod and fixISTD, which the
            // per-compound and per-calibration checks depend on.
            CheckBatchWideMethodRowException(dataSet, batchWideMethodRow, mode);
            messages.AddRange(ValidateBatchWideMethodRow(dataSet, batchWideMethodRow, mode));

            // A batch data set gets every sample of the active batch validated. A method data set
            // has only the one row keyed by BKG_Level.
            if (IcpMethodValidator.isBatchDataSet)
            {
                // Every Batch row sharing the active batch's BatchID is treated as one sample, so
                // each sample's compounds are checked separately.
                QuantitationDataSet.BatchRow[] sampleRows = (QuantitationDataSet.BatchRow[])dataSet.Batch.Select("BatchID=" + Analysis.BatchAnalysisContext.GetActiveBatch().BatchID);
                foreach (QuantitationDataSet.BatchRow sampleRow in sampleRows)
                {
                    messages.AddRange(ValidateSample(dataSet, sampleRow, mode));
                }
            }
            else
            {
                // Both keys are -1 here. If no such row exists, the lookup result is handed
                // straight to ValidateSample.
                QuantitationDataSet.BatchRow sampleRow = dataSet.Batch.FindByBatchIDSampleID(BKG_Level, BKG_Level);
                messages.AddRange(ValidateSample(dataSet, sampleRow,mode));
            }
         
            return messages.ToArray();
        }
        #endregion

        #region CallbackMethods
        /// <summary>
        /// Only compounds whose FQUsedFlag is true are checked. For each one, the hard check runs
        /// before the soft checks, so the soft checks can assume the fields it guards are present
        /// and well formed.
        /// </summary>
        internal static List<MethodValidationMessage> ValidateSample(QuantitationDataSet dataSet, QuantitationDataSet.BatchRow sampleRow, AnalysisMode mode)
        {
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();

            QuantitationDataSet.TargetCompoundRow[] compoundRows = sampleRow.GetTargetCompoundRows();
            foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows)
            {
                // Unused compounds are skipped whole, including their calibration and qualifier
                // rows.
                if (compoundRow.FQUsedFlag)
                {
                    CheckCompoundRowException(dataSet, compoundRow, mode);
                    messages.AddRange(ValidateCompoundRow(dataSet, compoundRow, mode));
                    // ValidateCompoundRowOutlier repeats this task check internally, so calling it
                    // anyway would add nothing.
                    if (IcpMethodValidator.TaskEnabled(MethodEditTaskMode.OutlierResult))
                    {
                        messages.AddRange(ValidateCompoundRowOutlier(dataSet, compoundRow, mode));
                    }

                    
                    // Calibration levels are checked one by one. The constant-concentration rule
                    // for ISTD rows was already applied in CheckCompoundRowException.
                    QuantitationDataSet.CalibrationRow[] calibRows = compoundRow.GetCalibrationRows();
                    foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
                    {
                        messages.AddRange(ValidateCalibrationRow(dataSet, calibRow, mode));
                    }

                    QuantitationDataSet.TargetQualifierRow[] qualifierRows = compoundRow.GetTargetQualifierRows();
                    
                    foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in qualifierRows)
                    {
                        // The hard check runs first, so ValidateQualifierRow can read
                        // MethodRelativeResponse without testing it for null.
                        CheckQualifierRowException(dataSet, qualifierRow, mode);
                        messages.AddRange(ValidateQualifierRow(dataSet, qualifierRow, mode));
                    }
                }
            }
            return messages;
        }

        /// <summary>
        /// Throws on the first structural fault it finds in a compound row and returns normally
        /// otherwise. Each exception message ends with a line from
        /// IcpMethodValidator.CaeateRowIDStr that identifies the row.
        /// </summary>
        internal static void CheckCompoundRowException(QuantitationDataSet dataSet, QuantitationDataSet.TargetCompoundRow compoundRow, AnalysisMode mode)
        {

            bool bISTDFound = false;

            // In chromatogram mode, RetentionTimeWindowUnits must be the exact name of an
            // RTRecognitionWindowUnits member. Enum.Parse also throws on null.
            if (IcpMethodValidator.TaskEnabled(MethodEditTaskMode.IdentificationFeatures) && mode == AnalysisMode.Chromatogram)
            {
                try
                {
                    Enum.Parse(typeof(RTRecognitionWindowUnits), compoundRow.RetentionTimeWindowUnits);
                }
                catch (Exception ex)
                {
                    throw new ApplicationCommandException(ExceptionMessages.ErrMsg_InvalidRTTimeWindowUnit + "\r\n" + IcpMethodValidator.CaeateRowIDStr(compoundRow), ex);
                }
            }


            // All remaining checks, including the fixISTD rule, apply only while the
            // InstrumentalCalibration task is enabled.
            if (IcpMethodValidator.TaskEnabled(MethodEditTaskMode.InstrumentalCalibration))
            {
                
                // Both flags are read without null guards further down, so their null cases are
                // turned into explicit errors here.
                if (compoundRow.IsISTDFlagNull())
                {
                    throw new ApplicationCommandException(ExceptionMessages.ErrMsg_ISTDFlagNull + "\r\n" + IcpMethodValidator.CaeateRowIDStr(compoundRow));
                }


                if (compoundRow.IsFQUsedFlagNull())
                {
                    throw new ApplicationCommandException(ExceptionMessages.ErrMsg_FQUsedFlagNull + "\r\n" + IcpMethodValidator.CaeateRowIDStr(compoundRow));
                }
           
                // For a used row with a CompoundType, that type must equal "ISTD" exactly when
                // ISTDFlag is true. For example, type "ISTD" with ISTDFlag false throws, and so
                // does another type with ISTDFlag true.
                if (compoundRow.FQUsedFlag)
                {
                    if (!compoundRow.IsCompoundTypeNull())
                    {
                        if ((compoundRow.CompoundType == CompoundType.ISTD.ToString() && !compoundRow.ISTDFlag)
                        || (compoundRow.CompoundType != CompoundType.ISTD.ToString() && compoundRow.ISTDFlag))
                        {
                            throw new ApplicationCommandException(ExceptionMessages.ErrMsg_ISTDFlagInconsistent + "\r\n" + IcpMethodValidator.CaeateRowIDStr(compoundRow));
                        }
                    }
                }

                // Only used analyte rows (non-ISTD) need a valid internal-standard reference and
                // curve-fit settings.
                if (!compoundRow.ISTDFlag && compoundRow.FQUsedFlag)
                {
                    // A null or empty ISTDMZ means no internal standard, so the reference checks
                    // are skipped.
                    if (!compoundRow.IsISTDMZNull() && compoundRow.ISTDMZ != "")
                    {
                        // The literal "VIS" is refused in chromatogram mode. In the other modes it
                        // skips the ISTDCompoundID lookup, and ValidateCompoundRow checks it
                        // instead.
                        if (mode == AnalysisMode.Chromatogram && compoundRow.ISTDMZ == "VIS")
                        {
                            throw new ApplicationCommandException(ExceptionMessages.ErrMsg_CannotUseVIS + "\r\n" + IcpMethodValidator.CaeateRowIDStr(compoundRow));
                        }
                        if (compoundRow.ISTDMZ != "VIS")
                        {
                            if (compoundRow.IsISTDCompoundIDNull())
                            {
                                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_ISTDCompoundIDNull + "\r\n" + IcpMethodValidator.CaeateRowIDStr(compoundRow));
                            }
                            // find target compound.
                            bISTDFound = false;
                            // The referenced compound is looked up in the same batch and sample.
                            // It counts only if it exists and its ISTDFlag is non-null and true. A
                            // missing row, a null flag or a false flag all lead to the throw
                            // below.
                            QuantitationDataSet.TargetCompoundRow istdCompoundRow = dataSet.GetCompoundRow(compoundRow.BatchID, compoundRow.SampleID, compoundRow.ISTDCompoundID);
                            if (istdCompoundRow != null)
                            {
                                if (!istdCompoundRow.IsISTDFlagNull())
                                {
                                    if (istdCompoundRow.ISTDFlag)
                                    {
                                        bISTDFound = true;
                                    }
                                }
                            }
                            if (!bISTDFound)
                            {
                                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_ISTDFlagInconsistent + "\r\n" + IcpMethodValidator.CaeateRowIDStr(compoundRow));
                            }
                        }
                    }

                    // All three curve-fit fields must be non-null before their text is parsed into
                    // enums below.
                    if (compoundRow.IsCurveFitNull())
                    {
                        throw new ApplicationCommandException(ExceptionMessages.ErrMsg_CurveFitNull + "\r\n" + IcpMethodValidator.CaeateRowIDStr(compoundRow));
                    }
                    if (compoundRow.IsCurveFitOriginNull())
                    {
                        throw new ApplicationCommandException(ExceptionMessages.ErrMsg_CurveFitOriginNull + "\r\n" + IcpMethodValidator.CaeateRowIDStr(compoundRow));
                    }
                    if (compoundRow.IsCurveFitWeightNull())
                    {
                        throw new ApplicationCommandException(ExceptionMessages.ErrMsg_CurveFitWeightNull + "\r\n" + IcpMethodValidator.CaeateRowIDStr(compoundRow));
                    }

                    // Each value must name an existing member of its enum. The parsed results are
                    // not kept; the step only rejects unknown text, and ValidateCompoundRow later
                    // compares the raw strings against member names.
                    try
                    {
                        IcpCurveFitType curveFitType = (IcpCurveFitType)Enum.Parse(typeof(IcpCurveFitType), compoundRow.CurveFit);
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationCommandException(ExceptionMessages.ErrMsg_CurveFitInvalid + compoundRow.CurveFit + "\r\n" + IcpMethodValidator.CaeateRowIDStr(compoundRow), ex);
                    }
                    try
                    {
                        IcpCurveFitOrigin curveFitOrigin = (IcpCurveFitOrigin)Enum.Parse(typeof(IcpCurveFitOrigin), compoundRow.CurveFitOrigin);
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationCommandException(ExceptionMessages.ErrMsg_CurveFitOriginInvalid + compoundRow.CurveFitOrigin + "\r\n" + IcpMethodValidator.CaeateRowIDStr(compoundRow), ex);
                    }
                    try
                    {
                        IcpCurveFitWeighting curveFitWeighting = (IcpCurveFitWeighting)Enum.Parse(typeof(IcpCurveFitWeighting), compoundRow.CurveFitWeight);
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationCommandException(ExceptionMessages.ErrMsg_CurveFitWeightInvalid + compoundRow.CurveFitWeight + "\r\n" + IcpMethodValidator.CaeateRowIDStr(compoundRow), ex);
                    }
                }
                // When fixISTD is on, every non-null level concentration of an ISTD compound must
                // be equal. For example, levels 5, 5, 5 pass, while 5, 5, 8 throws when it reaches
                // 8.
                if (compoundRow.ISTDFlag && fixISTD)
                {
                    // -1.00 marks that no level has been seen yet. The first non-null level
                    // replaces it and becomes the reference value.
                    double contVal = -1.00;
                    QuantitationDataSet.CalibrationRow[] calibRows = compoundRow.GetCalibrationRows();
                    foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
                    {
                        if (!calibRow.IsLevelConcentrationNull())
                        {
                            if (contVal == -1.00)
                            {
                                contVal = calibRow.LevelConcentration;
                            }
                            else if (contVal != calibRow.LevelConcentration)
                            {
                                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_IstdConcNotConstant + compoundRow.CurveFitWeight + "\r\n" + IcpMethodValidator.CaeateRowIDStr(compoundRow));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns error messages for one used compound, with each message tied to the column at
        /// fault. The row is compared against other used rows of the same batch and sample, and
        /// against the batch-wide calibMethod.
        /// </summary>
        internal static List<MethodValidationMessage> ValidateCompoundRow(QuantitationDataSet dataSet, QuantitationDataSet.TargetCompoundRow compoundRow, AnalysisMode mode)
        {
            TargetCompoundRowId rowId = new TargetCompoundRowId(compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();
            string sel = "";
            // The row itself matches each query below, so more than one hit means another used row
            // is a duplicate. Each duplicate gets its own message when its own turn comes.
            if (IcpMethodValidator.TaskEnabled(MethodEditTaskMode.MassSpec))
            {
                if (mode == AnalysisMode.Spectrum)
                {
                    // In spectrum mode, two used rows clash when they share both TuneStep and MZ.
                    sel = string.Format("BatchID={0} AND SampleID={1} AND TuneStep={2} AND MZ={3} AND FQUsedFlag=true", compoundRow.BatchID, compoundRow.SampleID,compoundRow.TuneStep,compoundRow.MZ);
                    QuantitationDataSet.TargetCompoundRow[] rows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select(sel);
                    if (rows.Length > 1)
                    {
                        messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.MZColumn, Resources.Msg_SpectrumModeIdenticalAnalyte, ValidationMessageType.Error, MethodEditTaskMode.MassSpec));
                    }
                }
                // In time-chart mode, a shared MZ alone is a clash.
                if (mode == AnalysisMode.Timechart)
                {
                    sel = string.Format("BatchID={0} AND SampleID={1} AND MZ={2} AND FQUsedFlag=true", compoundRow.BatchID, compoundRow.SampleID, compoundRow.MZ);
                    QuantitationDataSet.TargetCompoundRow[] rows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select(sel);
                    if (rows.Length > 1)
                    {
                        messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.MZColumn, Resources.Msg_TimechartModeIdenticalAnalyte, ValidationMessageType.Error, MethodEditTaskMode.MassSpec));
                    }
                }
                // In chromatogram mode, a clash needs the same MZ and the same compound name.
                if (mode == AnalysisMode.Chromatogram)
                {
                    if (compoundRow.IsCompoundNameNull())
                    {
                        // ISNULL maps a null name to '', so null and empty names are treated as
                        // the same name.
                        sel = string.Format("BatchID={0} AND SampleID={1} AND MZ={2} AND ISNULL(CompoundName,'')='' AND FQUsedFlag=true", compoundRow.BatchID, compoundRow.SampleID, compoundRow.MZ);
                    }
                    else
                    {
                        // Single quotes are doubled because the name sits inside a quoted literal
                        // of the DataTable filter expression.
                        sel = string.Format("BatchID={0} AND SampleID={1} AND MZ={2} AND CompoundName='{3}' AND FQUsedFlag=true", compoundRow.BatchID, compoundRow.SampleID, compoundRow.MZ, compoundRow.CompoundName.Replace("'", "''"));
                    }
                    QuantitationDataSet.TargetCompoundRow[] rows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select(sel);
                    if (rows.Length > 1)
                    {
                        messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.MZColumn, Resources.Msg_ChromatogramModeIdenticalAnalyte, ValidationMessageType.Error, MethodEditTaskMode.MassSpec));
                    }
                }
            }
            if (IcpMethodValidator.TaskEnabled(MethodEditTaskMode.IdentificationFeatures) && mode == AnalysisMode.Chromatogram)
            {
   
                // The message shows "null" when the value is missing and the actual number when it
                // is negative. Zero is accepted as a retention time.
                bool isInvalid = true;
                string val = "null";
                if (!compoundRow.IsMethodRetentionTimeNull())
                {
                    if (compoundRow.MethodRetentionTime >= 0)
                    {
                        isInvalid = false;
                    }
                    else
                    {
                        double v = compoundRow.MethodRetentionTime;
                        val = v.ToString();
                    }
                }
                if (isInvalid)
                {
                    messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.MethodRetentionTimeColumn, string.Format(Resources.Msg_RetentionTimeInvalid, val), ValidationMessageType.Error, MethodEditTaskMode.IdentificationFeatures));
                }
                
                // Unlike the retention time, the window must be strictly positive, so 0 is
                // reported.
                isInvalid = true;
                val = "null";
                if (!compoundRow.IsRetentionTimeWindowNull())
                {
                    if (compoundRow.RetentionTimeWindow > 0)
                    {
                        isInvalid = false;
                    }
                    else
                    {
                        val = compoundRow.RetentionTimeWindow.ToString();
                    }
                }
                if (isInvalid)
                {
                    messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.RetentionTimeWindowColumn, string.Format(Resources.Msg_RetentionTimeWindowInvalid, val), ValidationMessageType.Error, MethodEditTaskMode.IdentificationFeatures));
                }
            }
            if (IcpMethodValidator.TaskEnabled(MethodEditTaskMode.InstrumentalCalibration))
            {
                // A "VIS" internal standard needs at least one used row in the same sample that
                // has both ISTDFlag and VISFlag set.
                if (!compoundRow.IsISTDMZNull())
                {
                    if (compoundRow.ISTDMZ == "VIS")
                    {
                        sel = string.Format("BatchID={0} AND SampleID={1} AND ISTDFlag=true AND VISFlag=true AND FQUsedFlag=true",
                                            compoundRow.BatchID, compoundRow.SampleID);
                        QuantitationDataSet.TargetCompoundRow[] ISTDRows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select(sel);
                        if (ISTDRows.Length == 0)
                        {
                            messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.ISTDMZColumn, Resources.Msg_NoVisElement, ValidationMessageType.Error, MethodEditTaskMode.InstrumentalCalibration));
                        }
                    }
                }
                // For analytes, MinimumConcentrationToReport is text. It must be either a number
                // of at least 0, parsed with NumberStyles.Any in the current culture, or the name
                // of a MinConc member. A null value is reported with an empty value text.
                if (!compoundRow.ISTDFlag)
                {
                    bool isInvalid = true;
                    double mincVal;
                    string val = "";
                    if (!compoundRow.IsMinimumConcentrationToReportNull())
                    {
                        val = compoundRow.MinimumConcentrationToReport;
                        // For example, "0.01" passes and "-0.5" fails. Text that is not a number
                        // falls through to the enum name check.
                        if (Double.TryParse(compoundRow.MinimumConcentrationToReport, NumberStyles.Any, null, out mincVal))
                        {
                            if (mincVal >= 0)
                            {
                                isInvalid = false;
                            }
                        }
                        else
                        {
                            // Enum.Parse throws ArgumentException for any text, including an empty
                            // string, that names no MinConc member, and that marks the value
                            // invalid.
                            isInvalid = false;
                            try
                            {
                                Enum.Parse(typeof(MinConc), val);
                            }
                            catch (ArgumentException)
                            {
                                isInvalid = true;
                            }
                        }
                    }
                    if (isInvalid)
                    {
                        messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.MinimumConcentrationToReportColumn, string.Format(Resources.Msg_MinimumConcInvalid, val), ValidationMessageType.Error, MethodEditTaskMode.InstrumentalCalibration));
                    }
                }

                if (!compoundRow.ISTDFlag)
                {
                    // Under StandardAddition calibration, a quadratic fit is rejected and so is
                    // forcing the curve through zero. Under the other methods, a quadratic fit
                    // cannot use a blank-only origin, and 1/SD² weighting is allowed only in
                    // spectrum mode.
                    if (calibMethod == CalibrationMethod.StandardAddition)
                    {
                        if (compoundRow.CurveFit == IcpCurveFitType.fitQuadratic.ToString())
                        {
                            messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.CurveFitColumn, Resources.Msg_FitQuadraticWithStdAdd, ValidationMessageType.Error, MethodEditTaskMode.InstrumentalCalibration));
                        }
                        if (compoundRow.CurveFitOrigin == IcpCurveFitOrigin.originForce.ToString())
                        {
                            messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.CurveFitOriginColumn, Resources.Msg_OriginForceWithStdAdd, ValidationMessageType.Error, MethodEditTaskMode.InstrumentalCalibration));
                        }
                    }
                    else
                    {
                        if (compoundRow.CurveFit == IcpCurveFitType.fitQuadratic.ToString() && compoundRow.CurveFitOrigin == IcpCurveFitOrigin.originBlankOffset.ToString())
                        {
                            messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.CurveFitOriginColumn, Resources.Msg_OriginBlankWithQuadratic, ValidationMessageType.Error, MethodEditTaskMode.InstrumentalCalibration));
                        }
                        // Outside the standard-addition branch, 1/SD² weighting is reported in
                        // both Timechart and Chromatogram modes.
                        if (compoundRow.CurveFitWeight == IcpCurveFitWeighting.weightOneOverSDSquared.ToString() && mode != AnalysisMode.Spectrum)
                        {
                            messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.CurveFitWeightColumn, Resources.Msg_WeightSDWithTimeresolved, ValidationMessageType.Error, MethodEditTaskMode.InstrumentalCalibration));
                        }
                    }
                }
            }
            return messages;
        }

        /// <summary>
        /// Checks the optional outlier limits of a compound. A null limit is never reported.
        /// Messages here use the constructor without a ValidationMessageType argument.
        /// </summary>
        internal static List<MethodValidationMessage> ValidateCompoundRowOutlier(QuantitationDataSet dataSet, QuantitationDataSet.TargetCompoundRow compoundRow, AnalysisMode mode)
        {

            double tmpVal = 0;
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();
            TargetCompoundRowId rowId = new TargetCompoundRowId(compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);

            if (IcpMethodValidator.TaskEnabled(MethodEditTaskMode.OutlierResult))
            {
                // A correlation limit must lie in [0, 1]. For example, 1.2 and -0.1 are reported,
                // and 0 and 1 pass.
                if (!compoundRow.IsMinimumCurveFitRNull())
                {
                    if (compoundRow.MinimumCurveFitR < 0.00 || compoundRow.MinimumCurveFitR > 1)
                    {
                        messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.MinimumCurveFitRColumn, Resources.Msg_CurveFitMinimumRInvalid, MethodEditTaskMode.OutlierResult)); 
                    }
                }
                // The stability bounds are only checked for being negative. A minimum above the
                // maximum is not compared here.
                if (!compoundRow.IsMinimumCalStabilityCheckNull())
                {
                    if (compoundRow.MinimumCalStabilityCheck <0.00)
                    {
                        messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.MinimumCalStabilityCheckColumn, Resources.Msg_MinimumCalStabilityCheckInvalid, MethodEditTaskMode.OutlierResult)); 
                    }
                }
                if (!compoundRow.IsMaximumCalStabilityCheckNull())
                {
                    if (compoundRow.MaximumCalStabilityCheck < 0.00 )
                    {
                        messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.MaximumCalStabilityCheckColumn, Resources.Msg_MaximumCalStabilityCheckInvalid, MethodEditTaskMode.OutlierResult));
                    }
                }
                // The level is stored as text and must parse as a number of at least 1. For
                // example, "0.5" and "abc" are reported, and "2" passes.
                if (!compoundRow.IsCalStabilityCheckLevelNull())
                {
                    if (!Double.TryParse(compoundRow.CalStabilityCheckLevel, NumberStyles.Any, null, out tmpVal) || tmpVal < 1)
                    {
                        messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.CalStabilityCheckLevelColumn, Resources.Msg_CalStabilityCheckLevelInvalid, MethodEditTaskMode.OutlierResult));
                    }
                }
                if (!compoundRow.IsMaximumCountRSDNull())
                {
                    if (compoundRow.MaximumCountRSD < 0.00)
                    {
                        messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.MaximumCountRSDColumn, Resources.Msg_MaximumCountRSDInvalid, MethodEditTaskMode.OutlierResult));
                    }
                }
                if (!compoundRow.IsMaximumISTDRecoveryPercentNull())
                {
                    if (compoundRow.MaximumISTDRecoveryPercent < 0.00)
                    {
                        messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.MaximumISTDRecoveryPercentColumn, Resources.Msg_MaximumISTDRecoveryPercentInvalid, MethodEditTaskMode.OutlierResult));
                    }
                }
                if (!compoundRow.IsMaximumISTDRecoveryPercentNull())
                {
                    if (compoundRow.MaximumISTDRecoveryPercent < 0.00)
                    {
                        messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.MaximumISTDRecoveryPercentColumn, Resources.Msg_MaximumISTDRecoveryPercentInvalid, MethodEditTaskMode.OutlierResult));
                    }
                }

                // The R² limit is checked only in chromatogram mode, using the same [0, 1] range
                // as the R limit.
                if (mode == AnalysisMode.Chromatogram && !compoundRow.IsCurveFitMinimumR2Null())
                {
                    if (compoundRow.CurveFitMinimumR2 < 0.00 ||compoundRow.CurveFitMinimumR2 > 1)
                    {
                        messages.Add(new MethodValidationMessage(rowId, dataSet.TargetCompound.CurveFitMinimumR2Column, Resources.Msg_CurveFitMinimumR2Invalid, MethodEditTaskMode.OutlierResult));
                    }
                }
            }
            return messages;
        }


        /// <summary>
        /// Qualifiers with a null or non-positive MZ are ignored, by this check and by
        /// ValidateQualifierRow alike.
        /// </summary>
        internal static void CheckQualifierRowException(QuantitationDataSet dataSet, QuantitationDataSet.TargetQualifierRow qualifierRow, AnalysisMode mode)
        {
            if (qualifierRow.IsMZNull() || qualifierRow.MZ <= 0.0)
                return;

            if (IcpMethodValidator.TaskEnabled(MethodEditTaskMode.InstrumentalCalibration) && mode == AnalysisMode.Chromatogram)
            {
                // This exception carries no row identifier, unlike the compound-level ones.
                if (qualifierRow.IsMethodRelativeResponseNull())
                {
                    throw new ApplicationCommandException(ExceptionMessages.ErrMsg_RelativeResponseNull);
                }
            }
        }
        

        /// <summary>
        /// Returns at most one message. It flags a relative response of zero or less for active
        /// qualifiers in chromatogram mode.
        /// </summary>
        internal static List<MethodValidationMessage> ValidateQualifierRow(QuantitationDataSet dataSet, QuantitationDataSet.TargetQualifierRow qualifierRow, AnalysisMode mode)
        {
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();
            if (qualifierRow.IsMZNull() || qualifierRow.MZ <= 0.0)
            {
                return messages;
            }
            TargetQualifierRowId rowId = new TargetQualifierRowId(qualifierRow.BatchID, qualifierRow.SampleID, qualifierRow.CompoundID, qualifierRow.QualifierID);
            if (IcpMethodValidator.TaskEnabled(MethodEditTaskMode.InstrumentalCalibration) && mode == AnalysisMode.Chromatogram)
            {
                if (qualifierRow.MethodRelativeResponse <= 0)
                {
                    messages.Add(new MethodValidationMessage(rowId, dataSet.TargetQualifier.MethodRelativeResponseColumn, string.Format(Resources.Msg_RelativeResponseInvalid, qualifierRow.MethodRelativeResponse), MethodEditTaskMode.InstrumentalCalibration));
                }
            }
            return messages;
        }

        /// <summary>
        /// Returns at most one message for a calibration level. The value -1 (BKG_Level) is
        /// rejected only under External calibration; every other negative level is rejected under
        /// any method. For example, -1 with StandardAddition passes, -1 with External reports the
        /// background message, and -2 reports the negative-level message.
        /// </summary>
        internal static List<MethodValidationMessage> ValidateCalibrationRow(QuantitationDataSet dataSet, QuantitationDataSet.CalibrationRow calibRow, AnalysisMode mode)
        {

            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();
            CalibrationRowId rowId = new CalibrationRowId(calibRow.BatchID, calibRow.SampleID, calibRow.CompoundID, calibRow.LevelID);

            if (IcpMethodValidator.TaskEnabled(MethodEditTaskMode.InstrumentalCalibration))
            {
                if (!calibRow.IsLevelConcentrationNull())
                {
                    if (calibMethod == CalibrationMethod.External && calibRow.LevelConcentration == BKG_Level)
                    {
                        messages.Add(new MethodValidationMessage(rowId, dataSet.Calibration.LevelConcentrationColumn, Resources.Msg_BkgConcWithExternalCalib, MethodEditTaskMode.InstrumentalCalibration));
                    }
                    else if (calibRow.LevelConcentration < 0 && calibRow.LevelConcentration != BKG_Level)
                    {
                        messages.Add(new MethodValidationMessage(rowId, dataSet.Calibration.LevelConcentrationColumn, Resources.Msg_LevelConcentrationNegative, MethodEditTaskMode.InstrumentalCalibration));
                    }
                }
            }
            return messages;
        }

        /// <summary>
        /// Loads the batch-wide settings that later checks depend on. If the display config cannot
        /// be parsed, or the calibration method names no CalibrationMethod member, it throws, and
        /// the static fields may be left only partly updated.
        /// </summary>
        internal static void CheckBatchWideMethodRowException(QuantitationDataSet dataSet, QuantitationDataSet.BatchRow batchWideMethodRow, AnalysisMode mode)
        {
            if (IcpMethodValidator.TaskEnabled(MethodEditTaskMode.InstrumentalCalibration))
            {
                try
                {
                    // The static fields are passed by reference, so a successful parse overwrites
                    // all three of them.
                    GetCalibDisplayConfig(batchWideMethodRow.CalibDisplayConfig, ref fixISTD, ref weightingDisplay, ref visDisplay);
                }
                catch (Exception ex)
                {
                    throw new ApplicationCommandException(ExceptionMessages.ErrMsg_CalibDisplayConfigNotValid + "\r\n" + IcpMethodValidator.CaeateRowIDStr(batchWideMethodRow), ex);
                }
                try
                {
                    calibMethod = (CalibrationMethod)Enum.Parse(typeof(CalibrationMethod), batchWideMethodRow.CalibrationMethod);
                }
                catch (Exception ex)
                {
                    throw new ApplicationCommandException(ExceptionMessages.ErrMsg_CalibrationMethodInvalid + "\r\n" + IcpMethodValidator.CaeateRowIDStr(batchWideMethodRow), ex);
                }
            }
        }

        internal static List<MethodValidationMessage> ValidateBatchWideMethodRow(QuantitationDataSet dataSet, QuantitationDataSet.BatchRow batchWideMethodRow, AnalysisMode mode)
        {
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();
            
            return messages;
        }

        /// <summary>
        /// For a batch data set, the globals are read from the data set's extended properties into
        /// a fresh BatchAttributes.
        /// </summary>
        internal static List<MethodValidationMessage> ValidateBatchGlobals(BatchDataSet batchDataSet, AnalysisMode mode)
        {
            BatchAttributes batchGlobals = new BatchAttributes();

            batchGlobals.LoadFromExtendedProperties(batchDataSet);
            return ValidateBatchGlobalsImpl(batchDataSet, batchGlobals, mode);
        }

        /// <summary>
        /// For a method data set, its own BatchAttributes object is validated directly.
        /// </summary>
        internal static List<MethodValidationMessage> ValidateBatchGlobals(MethodDataSet methodDataSet, AnalysisMode mode)
        {
            return ValidateBatchGlobalsImpl(methodDataSet, methodDataSet.BatchAttributes, mode);
        }

        /// <summary>
        /// Messages here belong to no single row. They use a null row id and are attached to the
        /// BatchID column.
        /// </summary>
        private static List<MethodValidationMessage> ValidateBatchGlobalsImpl(QuantitationDataSet dataSet, BatchAttributes batchGlobals, AnalysisMode mode)
        {
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();
            // In chromatogram mode with the RTWindows task, all three retention-time windows must
            // be strictly positive. Each failing window adds its own message showing the value.
            if (mode == AnalysisMode.Chromatogram && IcpMethodValidator.TaskEnabled(MethodEditTaskMode.RTWindows))
            {
                if (batchGlobals.NonReferenceWindow <= 0)
                {
                    messages.Add(new MethodValidationMessage(null, dataSet.Batch.BatchIDColumn, string.Format(Resources.Msg_NonReferenceRTWindowInvalid, batchGlobals.NonReferenceWindow), ValidationMessageType.Error, MethodEditTaskMode.RTWindows));
                }
                if (batchGlobals.ReferenceWindow <= 0)
                {
                    messages.Add(new MethodValidationMessage(null, dataSet.Batch.BatchIDColumn, string.Format(Resources.Msg_ReferenceRTWindowInvalid, batchGlobals.ReferenceWindow), ValidationMessageType.Error, MethodEditTaskMode.RTWindows));
                }
                if (batchGlobals.CorrelationWindow <= 0)
                {
                    messages.Add(new MethodValidationMessage(null, dataSet.Batch.BatchIDColumn, string.Format(Resources.Msg_CorrelationRTWindowInvalid, batchGlobals.CorrelationWindow), ValidationMessageType.Error, MethodEditTaskMode.RTWindows));
                }
            }
            return messages;
        }


        /// <summary>
        /// Throws if a key is missing from the parsed items, or if a value is not "true" or "false"
        /// (case-insensitive), for bool.Parse to accept. CheckBatchWideMethodRowException wraps
        /// either failure.
        /// </summary>
        internal static void GetCalibDisplayConfig(string calibDisplayConfig, ref bool fixISTD, ref bool weightingDisplay, ref bool visDisplay)
        {

            Dictionary<string, string> configDict = XmlUtil.ParseXMLMethodItem(calibDisplayConfig);
            // The stored flag is inverted. Separate IS calibration per analyte set to "false"
            // turns fixISTD on.
            fixISTD = !bool.Parse(configDict[CalibDisplayConfigXmlItems.SeparateISCalibrationForEachAnalyte.ToString()]);
            weightingDisplay = bool.Parse(configDict[CalibDisplayConfigXmlItems.WeightingType.ToString()]);
            visDisplay = bool.Parse(configDict[CalibDisplayConfigXmlItems.IncludeVisibleAxis.ToString()]);
        }

        #endregion  
    }
}
