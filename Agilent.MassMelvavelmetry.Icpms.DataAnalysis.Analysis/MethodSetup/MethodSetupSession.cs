/*
 * Keeps a method's QC configuration in step with edits to its target compounds, and moves method
 * settings between sample rows, the batch's method row and a method file. Column-change events on
 * the method's TargetCompound table copy mass, tune step, name and ISTD role into the QC analytes.
 * Events on the QC Analyte table spread a changed expected value or minimum CPS to related
 * analytes, and detach the QC handlers while they write so their own edits do not fire them again.
 * Method creation, load and save work on the batch row whose SampleID is -1 and bracket the work
 * with CreateTemporaryRows and RemoveTemporaryRows. Load and save also route the method through a
 * second command context that holds the stored method file.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class MethodSetupSession 
    {
        /// <summary>
        /// TempId for applying method to sample when the batchId and sampleId are not necessary.
        /// </summary>
        const short TEMP_ID = -1;

        /// <summary>
        /// The only BatchId used for holding the temporary method .
        /// </summary>
        internal const short BatchID = -1;

        /// <summary>
        /// The only SampleId used for holding the temporary method.
        /// </summary>
        internal const short SampleID = -1;

        #region QC DataSet

        /// <summary>
        /// Attaches (true) or detaches (false) the six Analyte column handlers, and does nothing
        /// while no QC data set exists. Calls have to pair: C# events run a delegate once per
        /// subscription, so two connects in a row would run every handler twice per change.
        /// Detaching with a fresh delegate works because delegates compare equal by target and
        /// method.
        /// </summary>
        internal void ConnectQCEventHandlers(bool connect)
        {
            // The wrapper is tested first because the MethodQCDataSet getter dereferences it, and
            // && stops before that getter runs when the wrapper is null.
            if (this.MethodQCDataSetWrapper != null && this.MethodQCDataSet != null)
            {
                if (connect)
                {
                    this.MethodQCDataSet.Analyte.ReportChanged += new DataColumnChangeEventHandler(this.ReportChangedEventHandler);
                    this.MethodQCDataSet.Analyte.MainLowerExpectedValueChanged += new DataColumnChangeEventHandler(this.MainLowerExpectedValueChangedEventHandler);
                    this.MethodQCDataSet.Analyte.MainUpperExpectedValueChanged += new DataColumnChangeEventHandler(this.MainUpperExpectedValueChangedEventHandler); 
                    this.MethodQCDataSet.Analyte.FilterLowerExpectedValueChanged += new DataColumnChangeEventHandler(this.FilterLowerExpectedValueChangedEventHandler);
                    this.MethodQCDataSet.Analyte.FilterUpperExpectedValueChanged += new DataColumnChangeEventHandler(this.FilterUpperExpectedValueChangedEventHandler);     
                    this.MethodQCDataSet.Analyte.RSDCheckMinCPSChanged += new DataColumnChangeEventHandler(this.RSDCheckMinCPSChangedEventHandler);                    
                }
                else
                {
                    this.MethodQCDataSet.Analyte.ReportChanged -= new DataColumnChangeEventHandler(this.ReportChangedEventHandler);
                    this.MethodQCDataSet.Analyte.MainLowerExpectedValueChanged -= new DataColumnChangeEventHandler(this.MainLowerExpectedValueChangedEventHandler);
                    this.MethodQCDataSet.Analyte.MainUpperExpectedValueChanged -= new DataColumnChangeEventHandler(this.MainUpperExpectedValueChangedEventHandler);
                    this.MethodQCDataSet.Analyte.FilterLowerExpectedValueChanged -= new DataColumnChangeEventHandler(this.FilterLowerExpectedValueChangedEventHandler);
                    this.MethodQCDataSet.Analyte.FilterUpperExpectedValueChanged -= new DataColumnChangeEventHandler(this.FilterUpperExpectedValueChangedEventHandler);
                    this.MethodQCDataSet.Analyte.RSDCheckMinCPSChanged -= new DataColumnChangeEventHandler(this.RSDCheckMinCPSChangedEventHandler);                    
                }
            }
        }

        /// <summary>
        /// The TargetCompound counterpart of ConnectQCEventHandlers. It has no null guard, so
        /// context.MethodDataSet must already exist, and connect and disconnect calls have to pair
        /// in the same way.
        /// </summary>
        private void ConnectEventHandlers(bool connect)
        {
            if (connect)
            {
                this.context.MethodDataSet.TargetCompound.MZChanged += new DataColumnChangeEventHandler(MZChangedEventHandler);
                this.context.MethodDataSet.TargetCompound.TuneStepChanged += new DataColumnChangeEventHandler(TuneStepChangedEventHandler);
                this.context.MethodDataSet.TargetCompound.CompoundNameChanged += new DataColumnChangeEventHandler(CompoundNameChangedEventHandler);
                this.context.MethodDataSet.TargetCompound.ISTDFlagChanged += new DataColumnChangeEventHandler(ISTDFlagChangedEventHandler);
            }
            else
            {
                this.context.MethodDataSet.TargetCompound.MZChanged -= new DataColumnChangeEventHandler(MZChangedEventHandler);
                this.context.MethodDataSet.TargetCompound.TuneStepChanged -= new DataColumnChangeEventHandler(TuneStepChangedEventHandler);
                this.context.MethodDataSet.TargetCompound.CompoundNameChanged -= new DataColumnChangeEventHandler(CompoundNameChangedEventHandler);
                this.context.MethodDataSet.TargetCompound.ISTDFlagChanged -= new DataColumnChangeEventHandler(ISTDFlagChangedEventHandler);
            }
        }

        /// <summary>
        /// Pushes the compound's new mass to all QC entries of that compound through
        /// SetAnalyteAttributeForAll, keyed by CompoundID.
        /// </summary>
        private void MZChangedEventHandler(Object sender, DataColumnChangeEventArgs args)
        {
            // Edits made before a QC data set exists are not propagated. They only reach QC
            // analytes that are added later with the current values.
            if (args.Row is MethodDataSet.TargetCompoundRow && m_qcDataSetTool != null && m_qcDataSetTool.QCDataSet != null)
            {
                MethodDataSet.TargetCompoundRow targetRow = (MethodDataSet.TargetCompoundRow)args.Row;
                // A cleared mass clears the QC attribute by passing null instead of a number.
                if (targetRow.IsMZNull())
                {
                    m_qcDataSetTool.SetAnalyteAttributeForAll(targetRow.CompoundID, "MZ", null);
                }
                else
                {
                    // The int cast drops any fraction, so a mass of 56.9 is stored in the QC entry
                    // as 56.
                    m_qcDataSetTool.SetAnalyteAttributeForAll(targetRow.CompoundID, "MZ", (int)targetRow.MZ);
                }
            }
        }

        /// <summary>
        /// Same pattern as the mass handler, but copies the tune step without conversion.
        /// </summary>
        private void TuneStepChangedEventHandler(Object sender, DataColumnChangeEventArgs args)
        {
            if (args.Row is MethodDataSet.TargetCompoundRow && m_qcDataSetTool != null && m_qcDataSetTool.QCDataSet != null)
            {
                MethodDataSet.TargetCompoundRow targetRow = (MethodDataSet.TargetCompoundRow)args.Row;
                if (targetRow.IsTuneStepNull())
                {
                    m_qcDataSetTool.SetAnalyteAttributeForAll(targetRow.CompoundID, "TuneStep", null);
                }
                else
                {
                    m_qcDataSetTool.SetAnalyteAttributeForAll(targetRow.CompoundID, "TuneStep", targetRow.TuneStep);
                }
            }
        }

        /// <summary>
        /// Same pattern again; the QC attribute for the compound name is called "Name".
        /// </summary>
        private void CompoundNameChangedEventHandler(Object sender, DataColumnChangeEventArgs args)
        {
            if (args.Row is MethodDataSet.TargetCompoundRow && m_qcDataSetTool != null && m_qcDataSetTool.QCDataSet != null)
            {
                MethodDataSet.TargetCompoundRow targetRow = (MethodDataSet.TargetCompoundRow)args.Row;
                if (targetRow.IsCompoundNameNull())
                {
                    m_qcDataSetTool.SetAnalyteAttributeForAll(targetRow.CompoundID, "Name", null);
                }
                else
                {
                    m_qcDataSetTool.SetAnalyteAttributeForAll(targetRow.CompoundID, "Name", targetRow.CompoundName);
                }
            }
        }

        /// <summary>
        /// The analyte is removed and added again in the other adding mode, so its role matches the
        /// new ISTD flag; like the other handlers, this only acts once a QC data set exists.
        /// </summary>
        private void ISTDFlagChangedEventHandler(Object sender, DataColumnChangeEventArgs args)
        {
            if (args.Row is MethodDataSet.TargetCompoundRow && m_qcDataSetTool != null && m_qcDataSetTool.QCDataSet != null)
            {
                MethodDataSet.TargetCompoundRow targetRow = (MethodDataSet.TargetCompoundRow)args.Row;
                // An analyte without a mass or tune step cannot be added back, so it keeps its old
                // role rather than being removed and left out.
                if (targetRow.IsMZNull() || targetRow.IsTuneStepNull())
                {
                    return;
                }
                // Removing before adding keeps the compound from appearing twice in the QC set.
                m_qcDataSetTool.RemoveQCAnalyte(targetRow.CompoundID);
                if (targetRow.ISTDFlag)
                {
                    // MZ and TuneStep are known to be set here, as rows without them return above.
                    m_qcDataSetTool.AddQCAnalyte(targetRow.CompoundID, (int)targetRow.MZ, targetRow.TuneStep,
                        targetRow.IsCompoundNameNull() ? null : targetRow.CompoundName, AddingMode.ISTDOnly);
                }
                else
                {
                    m_qcDataSetTool.AddQCAnalyte(targetRow.CompoundID, (int)targetRow.MZ, targetRow.TuneStep,
                        targetRow.IsCompoundNameNull() ? null : targetRow.CompoundName, AddingMode.TargetOnly);
                }
            }
        }

        // when Report is set to false, we need to also set QCCheck to false
        private void ReportChangedEventHandler(Object sender, DataColumnChangeEventArgs args)
        {
            // "as" yields null for any other row type, and such rows fall through to the empty
            // return.
            QCConfigDataSet.AnalyteRow analyte = args.Row as QCConfigDataSet.AnalyteRow;

            // The rule is one-way: Report false forces QCCheck false, while Report true leaves
            // QCCheck as it is, so a check that was switched off stays off.
            if (analyte != null && analyte.Report == false)
            {
                analyte.QCCheck = false;
            }
            else
            {
                return;
            }
        }

        // when MainLowerExpectedValue is changed, we need to apply the expected value to all analytes
        // in the same qcsample if the reference value of that qcsample is set to "Common"
        private void MainLowerExpectedValueChangedEventHandler(Object sender, DataColumnChangeEventArgs args)
        {
            QCConfigDataSet.AnalyteRow analyte = args.Row as QCConfigDataSet.AnalyteRow;
            // The analyte's QC sample is found by its group and QC sample IDs.
            QCConfigDataSet.QCSampleRow qcsample = this.MethodQCDataSetWrapper.GetQCSample(analyte.GroupID, analyte.QCSampleID);

            // Acts only when the QC sample exists, its main lower reference value is set, and
            // IsCommonRefValue accepts that value. Otherwise only the edited analyte keeps the new
            // value.
            if (qcsample != null && !qcsample.IsMainLowerReferenceValueNull() && 
                QCDataSetWrapper.IsCommonRefValue(qcsample.MainLowerReferenceValue))
            {
                // The handlers are detached so that the writes ApplyCommonExpectedValue makes to
                // other analytes do not re-enter this handler once for every updated row. They are
                // attached again afterwards.
                ConnectQCEventHandlers(false);
                this.MethodQCDataSetWrapper.ApplyCommonExpectedValue(qcsample.MainLowerReferenceValue,
                    analyte.MainLowerExpectedValue, analyte.AnalyteID);
                ConnectQCEventHandlers(true);
            }    
        }

        /// <summary>
        /// Same pattern as the main lower handler, applied to the main upper reference and expected
        /// values.
        /// </summary>
        private void MainUpperExpectedValueChangedEventHandler(Object sender, DataColumnChangeEventArgs args)
        {
            QCConfigDataSet.AnalyteRow analyte = args.Row as QCConfigDataSet.AnalyteRow;
            QCConfigDataSet.QCSampleRow qcsample = this.MethodQCDataSetWrapper.GetQCSample(analyte.GroupID, analyte.QCSampleID);

            if (qcsample != null && !qcsample.IsMainUpperReferenceValueNull() && 
                QCDataSetWrapper.IsCommonRefValue(qcsample.MainUpperReferenceValue))
            {
                ConnectQCEventHandlers(false);
                this.MethodQCDataSetWrapper.ApplyCommonExpectedValue(qcsample.MainUpperReferenceValue,
                    analyte.MainUpperExpectedValue, analyte.AnalyteID);
                ConnectQCEventHandlers(true);
            }    
        }

        /// <summary>
        /// Same pattern, applied to the filter lower reference and expected values.
        /// </summary>
        private void FilterLowerExpectedValueChangedEventHandler(Object sender, DataColumnChangeEventArgs args)
        {
            QCConfigDataSet.AnalyteRow analyte = args.Row as QCConfigDataSet.AnalyteRow;
            QCConfigDataSet.QCSampleRow qcsample = this.MethodQCDataSetWrapper.GetQCSample(analyte.GroupID, analyte.QCSampleID);

            if (qcsample != null && !qcsample.IsFilterLowerReferenceValueNull() && 
                QCDataSetWrapper.IsCommonRefValue(qcsample.FilterLowerReferenceValue))
            {
                ConnectQCEventHandlers(false);
                this.MethodQCDataSetWrapper.ApplyCommonExpectedValue(qcsample.FilterLowerReferenceValue,
                    analyte.FilterLowerExpectedValue, analyte.AnalyteID);
                ConnectQCEventHandlers(true);
            }    
        }

        /// <summary>
        /// Same pattern, applied to the filter upper reference and expected values.
        /// </summary>
        private void FilterUpperExpectedValueChangedEventHandler(Object sender, DataColumnChangeEventArgs args)
        {
            QCConfigDataSet.AnalyteRow analyte = args.Row as QCConfigDataSet.AnalyteRow;
            QCConfigDataSet.QCSampleRow qcsample = this.MethodQCDataSetWrapper.GetQCSample(analyte.GroupID, analyte.QCSampleID);

            if (qcsample != null && !qcsample.IsFilterUpperReferenceValueNull() && 
                QCDataSetWrapper.IsCommonRefValue(qcsample.FilterUpperReferenceValue))
            {
                ConnectQCEventHandlers(false);
                this.MethodQCDataSetWrapper.ApplyCommonExpectedValue(qcsample.FilterUpperReferenceValue,
                    analyte.FilterUpperExpectedValue, analyte.AnalyteID);
                ConnectQCEventHandlers(true);
            }    
        }

        // when RSDCheckMinCPS is changed, we need to apply the common value
        // if a measured value of the analyte's qcsample is set to "RSD_RepCheckMinCps"
        private void RSDCheckMinCPSChangedEventHandler(Object sender, DataColumnChangeEventArgs args)
        {
            QCConfigDataSet.AnalyteRow analyte = args.Row as QCConfigDataSet.AnalyteRow;
            QCConfigDataSet.QCSampleRow qcsample = this.MethodQCDataSetWrapper.GetQCSample(analyte.GroupID, analyte.QCSampleID);

            // && binds tighter than ||, so the test passes when either the filter or the main
            // measured value equals the enum name "RSD_RepCheckMinCps". For example, a null filter
            // value with a main value of "RSD_RepCheckMinCps" still applies the common value.
            if (qcsample != null &&
                (!qcsample.IsFilterMeasuredValueNull() &&
                 qcsample.FilterMeasuredValue == MeasValue.RSD_RepCheckMinCps.ToString() ||
                 !qcsample.IsMainMeasuredValueNull() &&
                 qcsample.MainMeasuredValue == MeasValue.RSD_RepCheckMinCps.ToString()))
            { 
                ConnectQCEventHandlers(false);
                // The changed minimum CPS is handed over together with the ID of the analyte it
                // came from, while the handlers are detached as in the expected-value handlers.
                this.MethodQCDataSetWrapper.ApplyCommonRSDCheckMinCPS(analyte.RSDCheckMinCPS, analyte.AnalyteID);
                ConnectQCEventHandlers(true);
            }    
        }

        /// <summary>
        /// Dereferences m_qcDataSetTool directly, so reading this while no wrapper exists throws a
        /// NullReferenceException.
        /// </summary>
        public QCConfigDataSet MethodQCDataSet
        {
            get
            {
                return this.m_qcDataSetTool.QCDataSet;
            }
        }

        public QCDataSetWrapper MethodQCDataSetWrapper
        {
            get
            {
                return m_qcDataSetTool;
            }
        }

        #endregion

        MethodDataNavigator m_MethodChrom;
        MethodDataNavigator m_IntegStdChrom;

        public MethodDataNavigator MethodDataSetChromObj
        {
            get { return m_MethodChrom; }
        }

        public MethodDataNavigator IntegStdChromObj
        {
            get { return m_IntegStdChrom; }
        }

        /// <summary>
        /// The method-wide settings row. The batch-wide settings methods copy columns to and from
        /// it, and IcpLoadMethod replaces it with the row read from the stored method file.
        /// </summary>
        private MethodDataSet.BatchRow batchWideMethodRow;
        public MethodDataSet.BatchRow BatchWideMethodRow
        {
            get { return batchWideMethodRow; }
        }
        /// <summary>
        /// Reads through integStdContext, so that context must be set before this is used.
        /// </summary>
        public BatchDataSet IntegStdDataSet
        {
            get { return integStdContext.BatchDataSet; }
        }

        /// <summary>
        /// A second command context whose batch table holds the stored method file, kept apart from
        /// the working batch.
        /// </summary>
        AppCommandContext methodStorageContext;
        internal AppCommandContext MethodStorageContext
        {
            get { return methodStorageContext; }
        }
        /// <summary>
        /// The table ID in methodStorageContext. IcpLoadMethod reopens the table and updates this
        /// ID, and save uses it to find the stored rows.
        /// </summary>
        short methodStorageBatchId;

        AppCommandContext integStdContext;
        short integStdBatchId;


        #region Size of List

        IIcpDataAccess m_dataAccess;

        /// <summary>
        /// Null until a QC data set exists. Every TargetCompound handler checks it before use.
        /// </summary>
        QCDataSetWrapper m_qcDataSetTool;

        #endregion

        #region Check QualifierResult

        
        #region aid for checking informations

        /// <summary>
        /// current method path.
        /// it can be a NULL string, when the current method doesnt exist on the disk.
        /// </summary>
        string m_CurrentMethodPath;

        #endregion



        #endregion

        #region Member variables

        #region Method Setup parameters

        BatchState m_batchState;

        double m_referenceWindow;
        Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.RTRecognitionWindowUnits m_referenceWindowPercentOrMinutes;

        double m_nonReferenceWindow;
        Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.RTRecognitionWindowUnits m_nonReferenceWindowPercentOrMinutes;

        double m_correlationWindow;

        bool m_applyMultiplierTarget;
        bool m_applyMultiplierSurrogate;
        bool m_applyMultiplierISTD;

        bool m_ignorePeaksNotFound;

        string m_libraryPathFileName;

        BracketingType m_bracketingType;

        string m_batchDataPathFileName;

        string m_dAMethodPathFileNameOrigin;
        string m_analystName;
        string m_reportGeneratorName;
        DateTime m_analysisTimeStamp;
        DateTime m_dAMethodLastAppliedTimeStamp;
        DateTime m_calibrationLastUpdatedTimeStamp;
        DateTime m_reportGenerationStartedTimeStamp;

        /// <summary>
        /// These caches are static and are therefore shared by all sessions. Load and save clear
        /// them before each CopyChildRows call.
        /// </summary>
        static QuantitationDataSet.CalibrationRow[] m_calibCache;
        static QuantitationDataSet.TargetCompoundRow[] m_elemCache;
        static QuantitationDataSet.TargetQualifierRow[] m_qualCache;
        static QuantitationDataSet.IRDenominatorRow[] m_irdenomCache;

        Dictionary<string, Dictionary<short, bool>> m_peakRejectFlagStorage;

        Dictionary<string, Dictionary<short, bool>> m_calRejectFlagStorage;

        #endregion

        #endregion

        #region control parameters

        /// <summary>
        /// App Command Context
        /// </summary>
        private AppCommandContext context;

        #endregion

        #region Batch wide settings

        /// <summary>
        /// Throws IndexOutOfRangeException when no batch row has this BatchID and SampleID, because
        /// element 0 is read without a check.
        /// </summary>
        public void ApplyBatchWideSettingsToSample(short batchId, short sampleId)
        {
            string filter = string.Format("BatchID={0} AND SampleID={1}", batchId, sampleId);
            QuantitationDataSet.BatchRow[] sampleRows = (QuantitationDataSet.BatchRow[])context.QuantitationDataSet.Batch.Select(filter);
            ApplyBatchWideSettingsToSample(sampleRows[0]);
        }

        /// <summary>
        /// Copies each column named in BatchMethodItems from the method-wide row by column name, so
        /// every listed name must exist in both tables.
        /// </summary>
        public void ApplyBatchWideSettingsToSample(QuantitationDataSet.BatchRow DestinationRow)
        {
            foreach (string item in BatchMethodItems)
            {
                DestinationRow[item] = batchWideMethodRow[item];
            }
        }

        /// <summary>
        /// Same lookup as the apply overload, but copies in the other direction, from the sample
        /// into the method-wide row.
        /// </summary>
        public void GetBatchWideSettingsFromSample(short batchId, short sampleId)
        {
            string filter = string.Format("BatchID={0} AND SampleID={1}", batchId, sampleId);
            QuantitationDataSet.BatchRow[] sampleRows = (QuantitationDataSet.BatchRow[])context.QuantitationDataSet.Batch.Select(filter);
            GetBatchWideSettingsFromSample(sampleRows[0]);
        }

        /// <summary>
        /// For example, if the held data mode is "Spectrum" and the source row's data mode is null,
        /// the held "Spectrum" is kept and all other listed columns are copied.
        /// </summary>
        public void GetBatchWideSettingsFromSample(QuantitationDataSet.BatchRow SourceRow)
        {
            foreach (string item in BatchMethodItems)
            {
                // a known data mode is not overwritten by an empty one
                if (item == "DataModeOfSample" && !batchWideMethodRow.IsDataModeOfSampleNull() && SourceRow.IsDataModeOfSampleNull())
                {
                    continue;
                }
                batchWideMethodRow[item] = SourceRow[item];
            }
        }

        #endregion

        #region Method creation

        /// <summary>
        /// Builds method compounds from newly added samples. It takes the batch-wide settings from
        /// the source sample and fixes the data and analysis mode from the data files. It then adds
        /// each file's compounds to the method row and afterwards adds semi-quant compounds. The
        /// returned IDs list the mass-info compounds first, then the semi-quant ones, and
        /// sqElemInfo receives the semi-quant mass info.
        /// </summary>
        public short[] CreateMethodFromAddedSampleRow(QuantitationDataSet.BatchRow SourceSample, QuantitationDataSet.BatchRow[] NewSampleRows, ref ArrayList sqElemInfo)
        {
            string dataPath = context.BatchFiles[SourceSample.BatchID].DataPath;
            short[] semiQuantCompoundIds = new short[0];
            List<short> compoundIds = new List<short>();
            // When the source is the method row itself, no temporary rows are created or removed.
            bool isMethodSample = SourceSample.SampleID == SampleID;
            bool temporaryRowsCreated = false;
            // Read before any compound is added, and the same number is passed to both add calls.
            int maxCalibNum = GetMaximumExistingCalibNum(SourceSample);

            GetBatchWideSettingsFromSample(SourceSample.BatchID, SourceSample.SampleID);
            try
            {
                foreach (QuantitationDataSet.BatchRow newSample in NewSampleRows)
                {
                    // Temporary rows are created on the first sample only, so an empty
                    // NewSampleRows never creates them.
                    if (!isMethodSample && !temporaryRowsCreated)
                    {
                        CreateTemporaryRows(SourceSample);
                        temporaryRowsCreated = true;
                    }

                    DataInfoReader reader = DataInfoReader.GetInstance(dataPath + newSample.DataFileName);
                    // Only the first file, read while no data mode is recorded, sets the data
                    // mode. Every later file must match it.
                    if (batchWideMethodRow.IsDataModeOfSampleNull())
                    {
                        batchWideMethodRow.DataModeOfSample = reader.DataMode;
                        bool isSpectrum = batchWideMethodRow.DataModeOfSample == DataModeOfSample.Spectrum.ToString();
                        // With no analysis mode yet, a Spectrum file gives Spectrum and any other
                        // data mode gives the configured TRA mode.
                        if (batchWideMethodRow.IsAnalysisModeNull())
                        {
                            batchWideMethodRow.AnalysisMode = isSpectrum ? AnalysisMode.Spectrum.ToString() : MethodSetupConfig.AnalysisModeOfTRA;
                        }
                        else if (isSpectrum)
                        {
                            // For example, Spectrum data with a Timechart or Chromatogram analysis
                            // mode is switched to Spectrum, while other modes are kept.
                            if (batchWideMethodRow.AnalysisMode == AnalysisMode.Timechart.ToString() ||
                                batchWideMethodRow.AnalysisMode == AnalysisMode.Chromatogram.ToString())
                            {
                                batchWideMethodRow.AnalysisMode = AnalysisMode.Spectrum.ToString();
                            }
                        }
                        else if (batchWideMethodRow.AnalysisMode == AnalysisMode.Spectrum.ToString())
                        {
                            // The reverse case: non-spectrum data cannot keep the Spectrum
                            // analysis mode and falls back to the configured TRA mode.
                            batchWideMethodRow.AnalysisMode = MethodSetupConfig.AnalysisModeOfTRA;
                        }
                    }
                    else if (batchWideMethodRow.DataModeOfSample != reader.DataMode)
                    {
                        // samples of another data mode can not be added to this method
                        string message = string.Format(Resources.Msg_DataMode, newSample.DataFileName);
                        // Every new sample row is removed from the batch, not only the mismatching
                        // one, before the exception is thrown. The finally block still removes the
                        // temporary rows.
                        foreach (QuantitationDataSet.BatchRow rowToRemove in NewSampleRows)
                        {
                            context.BatchDataSet.Batch.RemoveBatchRow(rowToRemove);
                        }
                        throw new ApplicationCommandException(message);
                    }

                    if (reader.MassInfo != null)
                    {
                        // Compounds are added under the method row's SampleID rather than under
                        // the new sample. MethodDataSet is refreshed after each file so the next
                        // file sees them.
                        short[] addedIds = AddCompoundsFromMassInfo(reader.MassInfo, context.BatchDataSet, SourceSample.BatchID, SampleID, false, maxCalibNum, false, false);
                        compoundIds.AddRange(addedIds);
                        MethodDataSet.ImportFromSample(SourceSample.BatchID, SampleID);
                    }
                }
            }
            finally
            {
                if (!isMethodSample)
                {
                    RemoveTemporaryRows(SourceSample);
                }
            }

            // Second phase. The temporary rows are created again because the first finally block
            // removed them.
            try
            {
                if (!isMethodSample)
                {
                    CreateTemporaryRows(SourceSample);
                }
                context.BatchDataSet.ApplyMethodToSample(SourceSample.BatchID, SampleID);

                string filter = string.Format("BatchID={0} AND SampleID={1}", SourceSample.BatchID, SampleID);
                // The method row's target compounds, read back after the method is applied, are
                // the input for the semi-quant mass lookup.
                QuantitationDataSet.TargetCompoundRow[] targetRows = (QuantitationDataSet.TargetCompoundRow[])context.BatchDataSet.TargetCompound.Select(filter);
                sqElemInfo = SemiQMethodSetupSession.GetInstance(context).GetSemiqMassInfoByElemRows(targetRows);
                // Semi-quant compounds and ISTD flags are added only when the lookup found mass
                // info. In that case MethodDataSet is refreshed again.
                if (sqElemInfo != null && sqElemInfo.Count > 0)
                {
                    semiQuantCompoundIds = SQAddCompoundsFromMassInfo(sqElemInfo, context.BatchDataSet, SourceSample.BatchID, SampleID, maxCalibNum);
                    SemiQMethodSetupSession.GetInstance(context).ApplySQISTDFlag(context.BatchDataSet, SourceSample.BatchID, SampleID);
                    MethodDataSet.ImportFromSample(SourceSample.BatchID, SampleID);
                }
                CopyIRDenominatorToMethodDataSet(context.BatchDataSet, SourceSample.BatchID, SourceSample.SampleID);
            }
            finally
            {
                if (!isMethodSample)
                {
                    RemoveTemporaryRows(SourceSample);
                }
            }

            // The semi-quant IDs stay empty when no semi-quant info was found, so the result then
            // holds only the mass-info compound IDs.
            compoundIds.AddRange(semiQuantCompoundIds);
            return compoundIds.ToArray();
        }

        #endregion

        #region Method load and save

        /// <summary>
        /// Reads a method file into the batch's method row. The file is copied into the storage
        /// context, and its child rows, calibration rows, QC settings and attributes are copied
        /// from there into the batch. MethodDataSet is then refreshed.
        /// </summary>
        public void IcpLoadMethod(string MethodPath, short batchId)
        {
            // Paired with PopBatchAttribututes at the end of the method.
            PushBatchAttribututes(context.BatchDataSet.BatchFiles[batchId].BatchAttributes);

            string filter = string.Format("BatchID={0}", batchId);
            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(filter);
            CreateTemporaryRows(batchRows[0]);

            // reopen the method storage with a copy of the method file, in the storage's own
            // folder (IcpTerminateSession deletes that folder)
            string storagePath = methodStorageContext.BatchFiles[methodStorageBatchId].DataPath;
            methodStorageContext.BatchDataSet.CloseBatchTable(methodStorageBatchId);
            string tempMethodPath = Path.Combine(Path.Combine(storagePath, BatchDataSet.QuantResultsDir), "temp.xml");
            // File.Delete raises no error when the file is absent. The delete is needed because
            // File.Copy without overwrite throws if the target exists.
            File.Delete(tempMethodPath);
            File.Copy(MethodPath, tempMethodPath);
            // OpenBatchTable returns a new table ID, which is stored because save finds the stored
            // rows by this ID.
            methodStorageBatchId = methodStorageContext.BatchDataSet.OpenBatchTable(storagePath, "temp.xml", false);

            filter = string.Format("BatchID={0} AND SampleID={1}", batchId, SampleID);
            QuantitationDataSet.BatchRow[] methodRows = (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(filter);
            QuantitationDataSet.BatchRow[] storedRows = (QuantitationDataSet.BatchRow[])methodStorageContext.BatchDataSet.Batch.Select();
            // The stored row takes the method row's SampleID, and save later selects it by this
            // ID.
            storedRows[0].SampleID = SampleID;
            batchWideMethodRow = storedRows[0];

            CopyCalibRows(methodStorageContext.BatchDataSet, storedRows[0].BatchID, storedRows[0].SampleID);
            // Child rows go from the storage set into the batch's method row, together with the QC
            // settings.
            // The row caches hold the source of an earlier copy; this copy reads its own source.
            m_calibCache = null;
            m_elemCache = null;
            m_qualCache = null;
            m_irdenomCache = null;
            // The rows are copied from the stored row into the batch's method row, together with
            // the QC settings held by the wrapper.
            CopyChildRows(methodStorageContext.BatchDataSet, context.BatchDataSet, storedRows[0], methodRows[0], true, false, MethodQCDataSetWrapper);
            CopyBatchAttribututes(methodStorageContext.BatchDataSet.BatchFiles[methodStorageBatchId].BatchAttributes, context.BatchDataSet.BatchFiles[batchId].BatchAttributes);
            context.MethodDataSet.ImportFromSample(batchId, SampleID);

            RemoveTemporaryRows(batchRows[0]);
            PopBatchAttribututes(context.BatchDataSet.BatchFiles[batchId].BatchAttributes);
            // The path is recorded only after every earlier step has completed.
            m_CurrentMethodPath = MethodPath;
        }

        /// <summary>
        /// Writes the batch's method row to MethodPath by copying it into the storage context,
        /// saving the storage table and copying the saved file to the target path.
        /// </summary>
        public void IcpSaveMethod(string MethodPath, short batchId)
        {
            context.MethodDataSet.SaveAs(MethodPath);
            // The file from SaveAs is deleted because the final file is the copy made from storage
            // below, and that File.Copy without overwrite would throw if a file already existed.
            File.Delete(MethodPath);

            PushBatchAttribututes(context.BatchDataSet.BatchFiles[batchId].BatchAttributes);

            string filter = string.Format("BatchID={0}", batchId);
            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(filter);
            CreateTemporaryRows(batchRows[0]);
            // The method is applied to the method row before its rows are copied out.
            context.BatchDataSet.ApplyMethodToSample(batchId, SampleID);

            // qualifiers without a mass are not stored in the method
            foreach (DataRow row in context.BatchDataSet.TargetQualifier.Select("ISNULL(MZ,-1)=-1"))
            {
                // The filter runs over the whole TargetQualifier table, so it matches a null MZ or
                // an MZ of exactly -1 in every batch and sample.
                QuantitationDataSet.TargetQualifierRow qualifierRow = (QuantitationDataSet.TargetQualifierRow)row;
                context.BatchDataSet.TargetQualifier.RemoveTargetQualifierRow(qualifierRow);
            }

            filter = string.Format("BatchID={0} AND SampleID={1}", batchId, SampleID);
            QuantitationDataSet.BatchRow[] methodRows = (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(filter);
            // This matches the stored row that IcpLoadMethod gave SampleID -1.
            filter = string.Format("BatchID={0} AND SampleID={1}", methodStorageBatchId, SampleID);
            QuantitationDataSet.BatchRow[] storedRows = (QuantitationDataSet.BatchRow[])methodStorageContext.BatchDataSet.Batch.Select(filter);

            // The row caches hold the source of an earlier copy; this copy reads its own source.
            m_calibCache = null;
            m_elemCache = null;
            m_qualCache = null;
            m_irdenomCache = null;
            // The reverse of the copy in IcpLoadMethod: from the batch's method row into the
            // stored row.
            CopyChildRows(context.BatchDataSet, methodStorageContext.BatchDataSet, methodRows[0], storedRows[0], true, false, MethodQCDataSetWrapper);
            CopyBatchAttribututes(context.BatchDataSet.BatchFiles[batchId].BatchAttributes, methodStorageContext.BatchDataSet.BatchFiles[methodStorageBatchId].BatchAttributes);
            methodStorageContext.BatchDataSet.SaveBatchTable(0);

            // The path is built by plain concatenation, so DataPath must end with a directory
            // separator.
            string storedMethodPath = methodStorageContext.BatchFiles[methodStorageBatchId].DataPath + "QuantResults\\" + methodStorageContext.BatchFiles[methodStorageBatchId].FileName;
            File.Copy(storedMethodPath, MethodPath);

            RemoveTemporaryRows(batchRows[0]);
            PopBatchAttribututes(context.BatchDataSet.BatchFiles[batchId].BatchAttributes);
            m_CurrentMethodPath = MethodPath;
        }

        #endregion

    }
}
