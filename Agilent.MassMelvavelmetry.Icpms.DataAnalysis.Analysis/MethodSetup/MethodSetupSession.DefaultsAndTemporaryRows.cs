/*
 * Builds default name/value sets for new target compound rows and batch rows, and manages a
 * temporary copy of a sample inside the batch dataset. GetTargetCompoundDefault and
 * GetBatchRowDefault return flat arrays of column names paired with literal, enum-name or
 * configuration values, and several of those values are small XML documents built through XmlUtil.
 * CreateTemporaryRows copies a source sample's batch, target compound, calibration, qualifier and
 * IR denominator rows under a second SampleID. ResetCustomParameter relies on that copy: it
 * applies the method to it, writes the stored master values back into its rows, imports the result
 * into the method dataset and then removes the copy in a finally block. Each CreateTemporaryRows
 * overload pairs with the RemoveTemporaryRows overload that looks up the same sample ID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Principal;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Microsoft;
using Microsoft.Win32;
using System.Xml;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class MethodSetupSession
    {
        /// <summary>
        /// Returns one entry per target compound column, in the order they are added. Values mix
        /// integers, booleans and strings, so MinimumConcentrationToReport is the string "0" while
        /// RetentionTime is the integer 0. Enum defaults are stored by name through ToString, and
        /// the rest come from MethodSetupConfig, OutlierConfig and IcpCurveFit. It is an instance
        /// method because the integration parameters depend on batchWideMethodRow.
        /// </summary>
        public NameValue[] GetTargetCompoundDefault()
        {
            List<NameValue> targetCompoundDefaultlist = new List<NameValue>();
            targetCompoundDefaultlist.Add(new NameValue("AccuracyMaximumPercentDeviation", 20));
            targetCompoundDefaultlist.Add(new NameValue("CompoundType", CompoundType.Target.ToString()));
            targetCompoundDefaultlist.Add(new NameValue("CurveFit", IcpCurveFit.GetDefaultCurveFitType().ToString()));
            targetCompoundDefaultlist.Add(new NameValue("CurveFitOrigin", IcpCurveFit.GetDefaultFitOriginType().ToString()));
            targetCompoundDefaultlist.Add(new NameValue("CurveFitWeight", IcpCurveFit.GetDefaultFitWeightType().ToString()));
            targetCompoundDefaultlist.Add(new NameValue("ConcentrationUnits", MethodSetupConfig.ConcentrationUnits));
            targetCompoundDefaultlist.Add(new NameValue("CountRSDThresholdValue", OutlierConfig.CountRSDThresholdValue));
            targetCompoundDefaultlist.Add(new NameValue("FQUsedFlag", false));
            targetCompoundDefaultlist.Add(new NameValue("ISTDFlag", false));
            targetCompoundDefaultlist.Add(new NameValue("ISTDMZ", ""));
            targetCompoundDefaultlist.Add(new NameValue("MZ", 2));
            targetCompoundDefaultlist.Add(new NameValue("TuneStep", 1));
            targetCompoundDefaultlist.Add(new NameValue("Integrator", IntegratorType.General.ToString()));
            // The analysis mode is read only when the batch-wide method row exists and its
            // AnalysisMode is set. Otherwise null is passed, which matches neither branch in
            // GetDefaultIntegParameters, so IntegrationParameters defaults to null. A Spectrum
            // mode yields null the same way.
            targetCompoundDefaultlist.Add(new NameValue("IntegrationParameters", GetDefaultIntegParameters(batchWideMethodRow == null || batchWideMethodRow.IsAnalysisModeNull() ? null : batchWideMethodRow.AnalysisMode)));
            targetCompoundDefaultlist.Add(new NameValue("LeftRetentionTimeDelta",
                                                        MethodSetupConfig.LeftRetentionTimeDelta));
            targetCompoundDefaultlist.Add(new NameValue("MethodRetentionTime", 0));
            targetCompoundDefaultlist.Add(new NameValue("MinimumConcentrationToReport", "0"));
            targetCompoundDefaultlist.Add(new NameValue("MinimumCurveFitR", OutlierConfig.MinimumCurveFitR));
            targetCompoundDefaultlist.Add(new NameValue("MinimumISTDRecoveryPercent", OutlierConfig.MinimumISTDRecoveryPercent));
            // The calibration stability limits default to the fixed literals 90 and 110, unlike
            // the blank and ISTD recovery limits, which come from OutlierConfig.
            targetCompoundDefaultlist.Add(new NameValue("MinimumCalStabilityCheck", 90));
            targetCompoundDefaultlist.Add(new NameValue("MaximumBlankConcCheck", OutlierConfig.MaximumBlankConcCheck));
            targetCompoundDefaultlist.Add(new NameValue("MaximumISTDRecoveryPercent", OutlierConfig.MaximumISTDRecoveryPercent));
            targetCompoundDefaultlist.Add(new NameValue("MaximumCalStabilityCheck", 110));
            targetCompoundDefaultlist.Add(new NameValue("MaximumCountRSD", OutlierConfig.MaximumCountRSD));
            targetCompoundDefaultlist.Add(new NameValue("MZExtractionWindowUnits", MethodSetupConfig.MZExtractionWindowUnits));
            targetCompoundDefaultlist.Add(new NameValue("NoiseAlgorithmType", MethodSetupConfig.NoiseAlgorithmType));
            targetCompoundDefaultlist.Add(new NameValue("NoiseStandardDeviationMultiplier", 5));
            targetCompoundDefaultlist.Add(new NameValue("PeakSelectionCriterion", PeakSelectionCriterion.Nearest.ToString()));
            targetCompoundDefaultlist.Add(new NameValue("QualifierFlag", false));
            targetCompoundDefaultlist.Add(new NameValue("QuantitateByHeight", false));
            targetCompoundDefaultlist.Add(new NameValue("RetentionTime", 0));
            targetCompoundDefaultlist.Add(new NameValue("RetentionTimeWindow", 10));
            targetCompoundDefaultlist.Add(new NameValue("RetentionTimeDeltaUnits", MethodSetupConfig.RetentionTimeDeltaUnits));
            targetCompoundDefaultlist.Add(new NameValue("RetentionTimeWindowUnits", RTRecognitionWindowUnits.Seconds.ToString()));
            targetCompoundDefaultlist.Add(new NameValue("RightRetentionTimeDelta", MethodSetupConfig.RightRetentionTimeDelta));
            targetCompoundDefaultlist.Add(new NameValue("SelectedMZ", 2));
            targetCompoundDefaultlist.Add(new NameValue("SignalType", MethodSetupConfig.SignalType));
            targetCompoundDefaultlist.Add(
                new NameValue("Smoothing", Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SmoothingType.None.ToString()));
            targetCompoundDefaultlist.Add(new NameValue("SmoothingFunctionWidth", 15));
            targetCompoundDefaultlist.Add(new NameValue("SmoothingGaussianWidth", 5));
            targetCompoundDefaultlist.Add(new NameValue("SQResultUnit", SQConcentrationUnits.MatchInternalStandard.ToString()));
            targetCompoundDefaultlist.Add(new NameValue("SQISTDFlag", false));
            targetCompoundDefaultlist.Add(new NameValue("SumPeaksIntegWindow", false));
            targetCompoundDefaultlist.Add(new NameValue("Transition", MethodSetupConfig.Transition));
            targetCompoundDefaultlist.Add(new NameValue("ThresholdNumberOfPeaks", 100));
            targetCompoundDefaultlist.Add(new NameValue("UncertaintyRelativeOrAbsolute", UncertaintyMode.Relative.ToString()));
            targetCompoundDefaultlist.Add(new NameValue("VISFlag", false));

            return targetCompoundDefaultlist.ToArray();
        }

        /// <summary>
        /// Default values for a batch row. The analysis mode depends on the row's DataModeOfSample:
        /// null gives the Spectrum data and analysis modes, Spectrum gives the Spectrum analysis
        /// mode, and any other value gives Timechart.
        /// </summary>
        public static NameValue[] GetBatchRowDefault(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow row)
        {
            List<NameValue> batchRowDefaultlist = new List<NameValue>();

            // A DataModeOfSample entry is added only when the row's value is null. When the row
            // already has one, that value is left out of the defaults and only decides
            // AnalysisMode. The comparison is an ordinal, case-sensitive match against the enum
            // name, so a stored value that differs only in case falls to Timechart.
            if (row.IsDataModeOfSampleNull())
            {
                batchRowDefaultlist.Add(new NameValue("DataModeOfSample", DataModeOfSample.Spectrum.ToString()));
                batchRowDefaultlist.Add(new NameValue("AnalysisMode", AnalysisMode.Spectrum.ToString()));
            }
            else if (row.DataModeOfSample == DataModeOfSample.Spectrum.ToString())
            {
                batchRowDefaultlist.Add(new NameValue("AnalysisMode", AnalysisMode.Spectrum.ToString()));
            }
            else
            {
                batchRowDefaultlist.Add(new NameValue("AnalysisMode", AnalysisMode.Timechart.ToString()));
            }

            batchRowDefaultlist.Add(new NameValue("SampleName", ""));

            // One dictionary is reused for all four XML-valued entries. Each BuildXMLMethodItem
            // call turns the current key/value pairs into the stored string, so the dictionary
            // must hold exactly one group at a time.
            Dictionary<string, string> itemDictionary = new Dictionary<string, string>();
            // false.ToString() yields "False", so each calibration display flag is stored as the
            // text "False", not as a boolean.
            itemDictionary.Add(CalibDisplayConfigXmlItems.SeparateISCalibrationForEachAnalyte.ToString(), false.ToString());
            itemDictionary.Add(CalibDisplayConfigXmlItems.WeightingType.ToString(), false.ToString());
            itemDictionary.Add(CalibDisplayConfigXmlItems.IncludeVisibleAxis.ToString(), false.ToString());
            batchRowDefaultlist.Add(new NameValue("CalibDisplayConfig", XmlUtil.BuildXMLMethodItem(itemDictionary)));

            batchRowDefaultlist.Add(new NameValue("CalibrationExecutionOrder", CalibrationExecutionOrder.ByLevel.ToString()));
            batchRowDefaultlist.Add(new NameValue("CalibrationMethod", CalibrationMethod.External.ToString()));
            batchRowDefaultlist.Add(new NameValue("CalibrationTitle", FormConfig.StdCalibTitle));
            batchRowDefaultlist.Add(new NameValue("BkgndSubtractionMode", BkgndSubtractionMode.Point.ToString()));
            batchRowDefaultlist.Add(new NameValue("Disabled", false));

            // Clearing before each group keeps earlier keys out of the next XML value. It also
            // avoids the ArgumentException that Dictionary.Add throws on a repeated key.
            itemDictionary.Clear();
            // Each analysis type follows AnalysisConfig, except the QC check, which always
            // starts disabled.
            itemDictionary.Add(EnabledAnalysisMethodsXmlItems.FullQuantAnalysis.ToString(), AnalysisConfig.FullQuantAnalysis.ToString());
            itemDictionary.Add(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis.ToString(), AnalysisConfig.SemiQuantAnalysis.ToString());
            itemDictionary.Add(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis.ToString(), AnalysisConfig.IsotopeRatioAnalysis.ToString());
            itemDictionary.Add(EnabledAnalysisMethodsXmlItems.IsotopeDilutionAnalysis.ToString(), AnalysisConfig.IsotopeDilutionAnalysis.ToString());
            itemDictionary.Add(EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant.ToString(), false.ToString());
            batchRowDefaultlist.Add(new NameValue("EnabledAnalysisMethods", XmlUtil.BuildXMLMethodItem(itemDictionary)));

            // ExecuteAnalysisFlag and IntegrationParamApplyToAllFlag are the only boolean defaults
            // in this list that start true.
            batchRowDefaultlist.Add(new NameValue("ExecuteAnalysisFlag", true));
            batchRowDefaultlist.Add(new NameValue("FixISTDRefDataFile", false));
            batchRowDefaultlist.Add(new NameValue("IntegrationParamApplyToAllFlag", true));
            batchRowDefaultlist.Add(new NameValue("InterferenceCorFileName", InterferenceCorrection.None.ToString()));

            itemDictionary.Clear();
            // Every report template key is present with an empty string value, so the XML holds
            // all four slots even though none names a file.
            itemDictionary.Add(ReportTemplateXmlItems.QuantReport.ToString(), "");
            itemDictionary.Add(ReportTemplateXmlItems.CalCurveReport.ToString(), "");
            itemDictionary.Add(ReportTemplateXmlItems.QCReport.ToString(), "");
            itemDictionary.Add(ReportTemplateXmlItems.QuantPDFReport.ToString(), "");
            batchRowDefaultlist.Add(new NameValue("ReportTemplateFiles", XmlUtil.BuildXMLMethodItem(itemDictionary)));

            itemDictionary.Clear();
            itemDictionary.Add(BatchReportTemplateXmlItems.StdConc.ToString(), "");
            itemDictionary.Add(BatchReportTemplateXmlItems.CalStability.ToString(), "");
            itemDictionary.Add(BatchReportTemplateXmlItems.BatchQC.ToString(), "");
            itemDictionary.Add(BatchReportTemplateXmlItems.Batch.ToString(), "");
            batchRowDefaultlist.Add(new NameValue("BatchReportTemplateFiles", XmlUtil.BuildXMLMethodItem(itemDictionary)));
            // The semi-quant correction parameters start as plain empty strings rather than XML
            // built from a dictionary.
            batchRowDefaultlist.Add(new NameValue("SQFactorCorrectionParameters", ""));
            batchRowDefaultlist.Add(new NameValue("SQISTDCorrectionParameters", ""));
            batchRowDefaultlist.Add(new NameValue("SQMinimumCPSToReport", 0));
            batchRowDefaultlist.Add(new NameValue("SQTuneStep", 1));
            batchRowDefaultlist.Add(new NameValue("SQUnit", ConcentrationUnits.PPB.ToString()));
            batchRowDefaultlist.Add(new NameValue("VISFit", VISFit.Quadratic.ToString()));
            batchRowDefaultlist.Add(new NameValue("ISTDConcLevel", 1));

            return batchRowDefaultlist.ToArray();
        }

        #region Internal

        /// <summary>
        /// Returns the default IntegrationParameters text for an analysis mode name. Timechart
        /// gives a six-item XML, Chromatogram gives the default GeneralIntegrator parameters
        /// serialized as XML, and any other name, including null and Spectrum, gives null.
        /// </summary>
        private string GetDefaultIntegParameters(string anMode)
        {
            string intParams = null;
            // The mode is compared as a string against the enum names, so the caller must pass the
            // exact name. A null anMode compares unequal to both names and falls through to null.
            if (anMode == AnalysisMode.Timechart.ToString())
            {
                Dictionary<string, string> itemDictionary = new Dictionary<string, string>();
                // Three flags and the integration window and baseline correction points that the
                // time chart integration reads, each stored as "0" (no window yet).
                itemDictionary.Add(TimechartIntegParamXmlItems.PeakBaseCorrectionFlag.ToString(), "0");
                itemDictionary.Add(TimechartIntegParamXmlItems.PeakHeightFlag.ToString(), "0");
                itemDictionary.Add(TimechartIntegParamXmlItems.NoiseAlgorithmType.ToString(), "0");
                itemDictionary.Add(TimechartIntegParamXmlItems.IntegrationStartTime.ToString(), "0");
                itemDictionary.Add(TimechartIntegParamXmlItems.IntegrationEndTime.ToString(), "0");
                itemDictionary.Add(TimechartIntegParamXmlItems.CorrectionPointsNum.ToString(), "0");
                intParams = XmlUtil.BuildXMLMethodItem(itemDictionary);
            }
            else if (anMode == AnalysisMode.Chromatogram.ToString())
            {
                // A fresh integrator is built only to read its default Parameters; nothing else on
                // it is used.
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.GeneralIntegrator integrator = new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.GeneralIntegrator();
                IPSetPeakFind param = integrator.Parameters;
                StringBuilder sb = new StringBuilder();
                // The XmlTextWriter is disposed before sb.ToString() runs, which flushes its
                // buffered output into the StringBuilder. Reading sb inside the using blocks could
                // return incomplete XML.
                using (StringWriter strWriter = new StringWriter(sb))
                {
                    using (XmlTextWriter xmlWriter = new XmlTextWriter(strWriter))
                    {
                        param.WriteXml(xmlWriter);
                    }
                }
                intParams = sb.ToString();
            }

            return intParams;
        }

        /// <summary>
        /// Restores a batch's compound and calibration values from the Master* XML columns stored
        /// on them, then imports the result into the method dataset. All edits happen on the
        /// temporary sample rows created here, which are removed at the end whether or not a step
        /// fails.
        /// </summary>
        public void ResetCustomParameter(short batchDataSetBatchId)
        {


            // Selects the batch's rows by BatchID alone and takes the first returned row as the
            // source for the copy. At least one row must match, or batchRows[0] throws
            // IndexOutOfRangeException.
            string query = string.Format("BatchID={0}", batchDataSetBatchId);
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow[] batchRows =
                (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(query);
            // The copy is made before the try, so the finally removal runs only after creation has
            // returned. The one-argument overload uses MethodSetupSession.SampleID, the same ID
            // that the later queries filter on and that RemoveTemporaryRows(batchRows[0]) deletes.
            this.CreateTemporaryRows(batchRows[0]);
            try
            {
                // The method is applied to the temporary sample. Its target compound rows are then
                // selected by the same BatchID and temporary SampleID.
                context.BatchDataSet.ApplyMethodToSample(batchDataSetBatchId, MethodSetupSession.SampleID);

                query = string.Format("BatchID={0} AND SampleID={1}", batchDataSetBatchId, MethodSetupSession.SampleID);
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[]
                  targetCompoundRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[])
                  context.BatchDataSet.TargetCompound.Select(query);

                Dictionary<string, string> itemDictionary = null;
                foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow row in targetCompoundRows)
                {
                    // When MasterCurveFitFactor is set, each of CurveFit, CurveFitOrigin and
                    // CurveFitWeight found in its XML overwrites the row's column, and a missing
                    // key leaves the current value. The master column is cleared afterwards either
                    // way, so a second pass finds nothing to restore.
                    if (!row.IsMasterCurveFitFactorNull())
                    {
                        itemDictionary = XmlUtil.ParseXMLMethodItem(row.MasterCurveFitFactor);
                        if (itemDictionary.ContainsKey(MasterCurveFitFactor.CurveFit.ToString()))
                        {
                            row.CurveFit = itemDictionary[MasterCurveFitFactor.CurveFit.ToString()];
                        }

                        if (itemDictionary.ContainsKey(MasterCurveFitFactor.CurveFitOrigin.ToString()))
                        {
                            row.CurveFitOrigin = itemDictionary[MasterCurveFitFactor.CurveFitOrigin.ToString()];
                        }

                        if (itemDictionary.ContainsKey(MasterCurveFitFactor.CurveFitWeight.ToString()))
                        {
                            row.CurveFitWeight = itemDictionary[MasterCurveFitFactor.CurveFitWeight.ToString()];
                        }

                        row.SetMasterCurveFitFactorNull();
                    }
                    if (!row.IsMasterISTDNull())
                    {
                        itemDictionary = XmlUtil.ParseXMLMethodItem(row.MasterISTD);
                        if (itemDictionary.ContainsKey(MasterISTD.ISTDCompoundID.ToString()))
                        {
                            // The string "-1" means no ISTD: the compound ID is cleared, ISTDMZ
                            // becomes empty and MasterISTD is cleared, then continue skips the
                            // ISTDMZ key. For example, MasterISTD holding ISTDCompoundID "-1" and
                            // ISTDMZ "7" leaves ISTDMZ as "", not "7".
                            if (itemDictionary[MasterISTD.ISTDCompoundID.ToString()] == "-1")
                            {
                                row.SetISTDCompoundIDNull();
                                row.ISTDMZ = "";
                                row.SetMasterISTDNull();
                                continue;
                            }
                            else
                            {
                                // Convert.ToInt16 turns "12" into 12. Text that is not a whole
                                // number throws FormatException and a value above 32767 throws
                                // OverflowException; in either case the finally block still
                                // removes the temporary rows.
                                row.ISTDCompoundID = Convert.ToInt16(itemDictionary[MasterISTD.ISTDCompoundID.ToString()]);
                            }
                        }
                        if (itemDictionary.ContainsKey(MasterISTD.ISTDMZ.ToString()))
                        {
                            row.ISTDMZ = itemDictionary[MasterISTD.ISTDMZ.ToString()];
                            // A stored ISTDMZ equal to the VirtualISTD.Batch name clears
                            // ISTDCompoundID again, even if the step above just set it, so such a
                            // row ends with a null compound ID.
                            if (itemDictionary[MasterISTD.ISTDMZ.ToString()] == VirtualISTD.Batch.ToString())
                            {
                                row.SetISTDCompoundIDNull();
                            }
                        }
                        // Reached for every row whose MasterISTD was set, except the "-1" case,
                        // which cleared it before continue.
                        row.SetMasterISTDNull();
                    }
                }

                //reset MasterCalParam data
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[] calRows =
                (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[])context.BatchDataSet.Calibration.Select(query);
                // The calibration rows are selected with the same BatchID and temporary SampleID
                // query as the target compounds, so only the temporary sample's rows are reset.
                foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow row in calRows)
                {
                    // SeqMasterCalParam takes precedence, and MasterCalParam is read only when the
                    // sequence value is null. Both columns are then cleared whichever was used.
                    // Example: Seq holding LevelConcentration "5" and Master holding "10" sets
                    // LevelConcentration to 5.
                    if (!row.IsSeqMasterCalParamNull())
                    {
                        itemDictionary = XmlUtil.ParseXMLMethodItem(row.SeqMasterCalParam);
                        if (itemDictionary.ContainsKey(MasterCalParam.LevelConcentration.ToString()))
                        {
                            row.LevelConcentration = Convert.ToDouble(itemDictionary[MasterCalParam.LevelConcentration.ToString()]);
                        }
                    }
                    else if (!row.IsMasterCalParamNull())
                    {
                        itemDictionary = XmlUtil.ParseXMLMethodItem(row.MasterCalParam);
                        if (itemDictionary.ContainsKey(MasterCalParam.LevelConcentration.ToString()))
                        {
                            row.LevelConcentration = Convert.ToDouble(itemDictionary[MasterCalParam.LevelConcentration.ToString()]);
                        }
                    }
                    row.SetSeqMasterCalParamNull();
                    row.SetMasterCalParamNull();
                }



                // Importing comes after every row has been reset, so the method dataset receives
                // the restored curve fit, ISTD and level concentration values. The finally block
                // then deletes the temporary sample.
                context.MethodDataSet.ImportFromSample(batchDataSetBatchId, MethodSetupSession.SampleID);
            }
            finally
            {
                // Removes the copy by looking up MethodSetupSession.SampleID under the source
                // batch ID, the ID that CreateTemporaryRows used above.
                RemoveTemporaryRows(batchRows[0]);
            }
        }


        /// <summary>
        /// Collects the CompoundID of each method target compound whose FQUsedFlag is set and true;
        /// an empty table gives an empty list.
        /// </summary>
        private List<short> GetUsedMethodCompoundId()
        {
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[])context.MethodDataSet.TargetCompound.Select();
            List<short> ids = new List<short>();
            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow row in targetCompoundRows)
            {
                // The null check comes first because a typed row throws StrongTypingException when
                // a null column is read through its property. A null flag counts as not used.
                if (!row.IsFQUsedFlagNull() && row.FQUsedFlag)
                {
                    ids.Add(row.CompoundID);
                }
            }
            return ids;
        }

        /// <summary>
        /// Uses the shared MethodSetupSession.SampleID as the temporary ID. Pair it with the
        /// one-argument RemoveTemporaryRows, which looks up that same ID.
        /// </summary>
        public void CreateTemporaryRows(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow SourceSample)
        {
            CreateTemporaryRows(SourceSample, MethodSetupSession.SampleID);
        }

        /// <summary>
        /// Copies a sample's rows under tempSampleId within the same BatchDataSet. It copies the
        /// batch row first, then each target compound with its calibration rows, then the qualifier
        /// and IR denominator rows. Each copy takes every column value by name and then has
        /// SampleID replaced, so the copies share BatchID and CompoundID with the source.
        /// </summary>
        public void CreateTemporaryRows(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow SourceSample, short tempSampleId)
        {
            string query;
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow tempBatchRow = context.BatchDataSet.Batch.NewBatchRow();
            // Values are copied column by column because a DataRow cannot be added to a table a
            // second time. NewBatchRow gives a separate row with the same schema.
            foreach (DataColumn column in SourceSample.Table.Columns)
            {
                tempBatchRow[column.ColumnName] = SourceSample[column.ColumnName];
            }
            // SampleID is overwritten after the copy loop because the loop copied the source's
            // SampleID. Setting BatchID repeats the value already copied.
            tempBatchRow.SampleID = tempSampleId;
            tempBatchRow.BatchID = SourceSample.BatchID;
            context.BatchDataSet.Batch.AddBatchRow(tempBatchRow);

            // Select returns an array, so rows added during the loops below do not join the
            // iteration.
            query = string.Format("BatchID={0} AND SampleID={1}", SourceSample.BatchID, SourceSample.SampleID);
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[] targetCompoundRows =
              (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[])context.BatchDataSet.TargetCompound.Select(query);
            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow row in targetCompoundRows)
            {
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow tempTargetCompoundRow =
                  context.BatchDataSet.TargetCompound.NewTargetCompoundRow();
                foreach (DataColumn column in row.Table.Columns)
                {
                    tempTargetCompoundRow[column.ColumnName] = row[column.ColumnName];
                }
                tempTargetCompoundRow.SampleID = tempSampleId;
                context.BatchDataSet.TargetCompound.AddTargetCompoundRow(tempTargetCompoundRow);


                // Calibration rows are copied per compound and filtered by CompoundID. Only
                // calibration rows whose compound has a target compound row in the source sample
                // get copied.
                query = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                  SourceSample.BatchID, SourceSample.SampleID, row.CompoundID);
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[] calRows =
                  (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow[]) context.BatchDataSet.Calibration.Select(query);
                foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow calRow in calRows)
                {
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.CalibrationRow tempCalRow =
                      context.BatchDataSet.Calibration.NewCalibrationRow();
                    foreach (DataColumn column in calRow.Table.Columns)
                    {
                        tempCalRow[column.ColumnName] = calRow[column.ColumnName];
                    }
                    tempCalRow.SampleID = tempSampleId;
                    context.BatchDataSet.Calibration.AddCalibrationRow(tempCalRow);
                }
            }


            // Qualifier rows are copied for the whole sample, independent of the compound loop
            // above.
            query = string.Format("BatchID={0} AND SampleID={1}", SourceSample.BatchID, SourceSample.SampleID);
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow[] targetQualifierRows =
                    (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow[])context.BatchDataSet.TargetQualifier.Select(query);
            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow row in targetQualifierRows)
            {
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetQualifierRow tempTargetQualifierRow =
                    context.BatchDataSet.TargetQualifier.NewTargetQualifierRow();
                foreach (DataColumn column in row.Table.Columns)
                {
                    tempTargetQualifierRow[column.ColumnName] = row[column.ColumnName];
                }
                tempTargetQualifierRow.SampleID = tempSampleId;
                context.BatchDataSet.TargetQualifier.AddTargetQualifierRow(tempTargetQualifierRow);
            }


            query = string.Format("BatchID={0} AND SampleID={1}", SourceSample.BatchID, SourceSample.SampleID);
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.IRDenominatorRow[] irDenominatorRows =
                    (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.IRDenominatorRow[])context.BatchDataSet.IRDenominator.Select(query);
            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.IRDenominatorRow row in irDenominatorRows)
            {
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.IRDenominatorRow tempIRDenominatorRow =
                    context.BatchDataSet.IRDenominator.NewIRDenominatorRow();
                foreach (DataColumn column in row.Table.Columns)
                {
                    // The CPS, CPSRSD, Ratio and MBCC columns are skipped. The copy keeps whatever
                    // the new row holds for them, such as DBNull or a column default, instead of
                    // the source values.
                    if (column.ColumnName == Schema.IRDenominator.CPS ||
                      column.ColumnName == Schema.IRDenominator.CPSRSD ||
                      column.ColumnName == Schema.IRDenominator.Ratio ||
                      column.ColumnName == Schema.IRDenominator.MBCC)
                        continue;

                    tempIRDenominatorRow[column.ColumnName] = row[column.ColumnName];
                }
                tempIRDenominatorRow.SampleID = tempSampleId;
                context.BatchDataSet.IRDenominator.AddIRDenominatorRow(tempIRDenominatorRow);
            }
        }

        /// <summary>
        /// Deletes the temporary sample made by the one-argument CreateTemporaryRows. The row is
        /// found by the source's BatchID and MethodSetupSession.SampleID, not by SourceSample's own
        /// SampleID.
        /// </summary>
        public void RemoveTemporaryRows(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow SourceSample)
        {
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow sampleRow =
                context.BatchDataSet.GetSampleRow(SourceSample.BatchID, MethodSetupSession.SampleID);

            RemoveSampleAndChildRow(sampleRow, this.context.BatchDataSet);
        }

        /// <summary>
        /// Does the same lookup with a caller-supplied ID; pass the tempSampleId that was given to
        /// the two-argument CreateTemporaryRows.
        /// </summary>
        public void RemoveTemporaryRows(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow SourceSample, short tempSampleIdbyParam)
        {
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow sampleRow =
                context.BatchDataSet.GetSampleRow(SourceSample.BatchID, tempSampleIdbyParam);

            RemoveSampleAndChildRow(sampleRow, this.context.BatchDataSet);
        }

        /// <summary>
        /// Remove specified sample row and its child rows.
        /// </summary>
        public void RemoveSampleAndChildRow(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow sampleRow, BatchDataSet targetDataSet)
        {
            // Passing true is the only difference from RemoveChildRow, which calls the same helper
            // with false.
            RemoveSampleAndChildRowImpl(sampleRow, targetDataSet, true);
        }

        /// <summary>
        /// Remove child rows for specified sample row.
        /// </summary>
        private void RemoveChildRow(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow sampleRow, BatchDataSet targetDataSet)
        {
            RemoveSampleAndChildRowImpl(sampleRow, targetDataSet, false);
        }

        #endregion
    }
}
