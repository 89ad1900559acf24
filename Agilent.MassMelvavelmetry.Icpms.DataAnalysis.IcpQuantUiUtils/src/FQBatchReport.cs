using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Summary for this batch data needed to print fixed quantitation report
    /// </summary>
    internal class BatchReportBatchData : IEnumerable<BatchReportSampleData>
    {
        /// <summary>
        /// Raw batch folder
        /// </summary>
        internal string BatchDirectory
        {
            get { return m_batchFolder; }
        }

        /// <summary>
        /// Analysis Big State File
        /// </summary>
        internal string AnalysisFile { get { return m_analysisFile; } }

        internal string AcqMethodFile { get { return m_acqmethodFileName; } }

        /// <summary>
        /// How many sample is included in this batch
        /// </summary>
        internal Int32 SampleCount { get { return m_sampleDataList.Count; } }

        /// <summary>
        /// Per step tuning files. The key is the tuning step number
        /// </summary>
        internal Dictionary<Int32, string> TuneFiles
        {
            get { return m_tuneFiles; }
        }

        /// <summary>
        /// Sample data in the batch at the given position
        /// </summary>
        internal BatchReportSampleData this[Int32 index]
        {
            get { return m_sampleDataList[index]; }
        }


        /// <summary>
        /// Analyte count in the batch
        /// </summary>
        internal Int32 AnalyteCount
        {
            get
            {
                // Counts come from the first sample only, because every sample is built from the
                // same compound ID list. An empty batch gives 0.
                if (m_sampleDataList.Count > 0)
                {
                    return m_sampleDataList[0].AnalyteCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// ISTD count in the batch
        /// </summary>
        internal Int32 ISTDCount
        {
            get
            {
                if (m_sampleDataList.Count > 0)
                {
                    return m_sampleDataList[0].ISTDCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Return the group caption list of target analytes, all those analytes will be grouped by sample id
        /// </summary>
        /// <param name="fromIndex">From which visiable analyte</param>
        /// <param name="toIndex">To which visible analyte</param>
        /// <returns>Target analyte caption array</returns>
        internal string[] GetAnalyteGroupCaption(Int32 fromIndex, Int32 toIndex)
        {
            List<string> captions = new List<string>();

            // Captions are taken from the first sample. The range is inclusive on both ends, and
            // visible indices start at 1.
            if (m_sampleDataList.Count > 0)
            {
                foreach (var analyteData in m_sampleDataList[0].AnalyteData)
                {
                    if (analyteData.VisibleIndex >= fromIndex && analyteData.VisibleIndex <= toIndex)
                    {
                        captions.Add(analyteData.GetGroupCaption(m_dataMode));
                    }
                }
            }

            return captions.ToArray();
        }

        /// <summary>
        /// Return the group caption list of ISTDs, all those analytes will be grouped by sample id
        /// </summary>
        /// <param name="fromIndex">From which visiable analyte</param>
        /// <param name="toIndex">To which visible analyte</param>
        /// <returns>ISTD caption array</returns>
        internal string[] GetISTDGroupCaption(Int32 fromIndex, Int32 toIndex)
        {
            List<string> captions = new List<string>();

            if (m_sampleDataList.Count > 0)
            {
                foreach (var analyteData in m_sampleDataList[0].ISTDData)
                {
                    if (analyteData.VisibleIndex >= fromIndex && analyteData.VisibleIndex <= toIndex)
                    {
                        captions.Add(analyteData.GetGroupCaption(m_dataMode));
                    }
                }
            }

            return captions.ToArray();
        }

        /// <summary>
        /// Return the conc caption list of target analytes, all those analytes will be grouped by sample id
        /// </summary>
        /// <param name="fromIndex">From which visiable analyte</param>
        /// <param name="toIndex">To which visible analyte</param>
        /// <returns>Target analyte caption array</returns>
        internal string[] GetAnalyteConcCaption(Int32 fromIndex, Int32 toIndex)
        {
            List<string> captions = new List<string>();

            if (m_sampleDataList.Count > 0)
            {
                foreach (var analyteData in m_sampleDataList[0].AnalyteData)
                {
                    if (analyteData.VisibleIndex >= fromIndex && analyteData.VisibleIndex <= toIndex)
                    {
                        captions.Add(analyteData.ConcCaption);
                    }
                }
            }

            return captions.ToArray();
        }

        internal Boolean IsSpectrum
        {
            get { return m_dataMode == DataModeOfSample.Spectrum; }
        }
        #region IEnumerable<BatchReportSampleData> Members

        /// <summary>
        /// Samples are enumerated in the order they were added with AddSampleData.
        /// </summary>
        public IEnumerator<BatchReportSampleData> GetEnumerator()
        {
            foreach (BatchReportSampleData s in m_sampleDataList)
            {
                yield return s;
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        #region Non Public

        /// <summary>
        /// Build report data for a batch
        /// </summary>
        /// <param name="sampleRow">Batch row</param>
        internal BatchReportBatchData(IDataRow sampleRow, IUiState uiState)
        {
            m_sampleDataList = new List<BatchReportSampleData>();

            this.Initialize(sampleRow, uiState);
        }

        /// <summary>
        /// Initialize fields of the batch report data
        /// </summary>
        /// <param name="sampleRow">Batch row</param>
        private void Initialize(IDataRow sampleRow, IUiState uiState)
        {
            m_batchFolder = uiState.BatchDirectory;
            m_analysisFile = uiState.BatchFileName;

            if (!sampleRow.IsNull(Schema.Batch.AcqMethod))
            {
                m_acqmethodFileName = (String)sampleRow[Schema.Batch.AcqMethod];
            }

            // A value that is not a DataModeOfSample name is ignored, and the mode stays at the
            // enum default.
            if (!sampleRow.IsNull(Schema.Batch.DataModeOfSample))
            {
                try
                {
                    m_dataMode = (DataModeOfSample)Enum.Parse(typeof(DataModeOfSample), (String)sampleRow[Schema.Batch.DataModeOfSample]);
                }
                catch
                { }
            }

            m_tuneFiles = new Dictionary<int, string>();

            if (!sampleRow.IsNull(Schema.Batch.TuneFileInfo))
            {
                string xmlstr = (string)sampleRow[Schema.Batch.TuneFileInfo];
                if (!string.IsNullOrEmpty(xmlstr))
                {
                    Dictionary<String, String> m_dic = XmlUtil.ParseXMLMethodItem(xmlstr);

                    StringBuilder sb;

                    // Tune steps 1 to 6 are read from keys made of the TuneFile item name plus the
                    // step number. Missing steps are skipped, so the dictionary may have gaps.
                    for (int i = 1; i <= 6; ++i)
                    {
                        string tunefilekey = TuneInfoXmlItems.TuneFile.ToString() + i.ToString();
                        if (m_dic.ContainsKey(tunefilekey))
                        {
                            // Each entry is the formatted report line for the tune step, not just
                            // the bare file name.
                            sb = new StringBuilder(Properties.Resources.BatchReportFormat_TuneStepFile);
                            sb.Replace("$(TuneStep)", i.ToString());
                            sb.Replace("$(FileName)", m_dic[tunefilekey]);

                            m_tuneFiles.Add(i, sb.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add each sample's report data in the batch
        /// </summary>
        /// <param name="index">Index of sample in the grid</param>
        /// <param name="sampleID">Sample ID</param>
        /// <param name="sampleRow">Sample Row</param>
        /// <param name="compoundIDs">Analyte IDs in the grid</param>
        /// <param name="uiState">IUIState</param>
        internal void AddSampleData(Int32 index, Int16 sampleID, IDataRow sampleRow, Int16[] compoundIDs, IUiState uiState)
        {
            // Each call appends a sample, and the position passed in is the sample's visible index
            // in the grid.
            m_sampleDataList.Add(new BatchReportSampleData(index, sampleID, sampleRow, compoundIDs, uiState));
        }

        #endregion

        #region Private

        /// <summary>
        /// Store sample data
        /// </summary>
        List<BatchReportSampleData> m_sampleDataList;

        private DataModeOfSample m_dataMode;

        private Dictionary<Int32, string> m_tuneFiles;

        /// <summary>
        /// Batch folder path
        /// </summary>
        private string m_batchFolder = String.Empty;

        /// <summary>
        /// Analysis result file name
        /// </summary>
        private string m_analysisFile = String.Empty;

        /// <summary>
        /// Acq method file name
        /// </summary>
        private string m_acqmethodFileName = String.Empty;
        #endregion

    }
    /// <summary>
    /// Sample summary for building fixed quantitation report
    /// </summary>
    internal class BatchReportSampleData
    {
        /// <summary>
        /// The to be shown sample index in the worktable
        /// </summary>
        internal Int32 VisibleIndex
        {
            get { return m_index; }
        }

        /// <summary>
        /// Reject flag
        /// </summary>
        internal String Reject
        {
            get { return m_rjct; }
        }

        /// <summary>
        /// Acqusition date time for the sample
        /// </summary>
        internal String AcqDateTime
        {
            get { return m_acqDateTime; }
        }

        /// <summary>
        /// The display name for the data file.
        /// </summary>
        internal String DataFile
        {
            get { return m_dataFile; }
        }

        /// <summary>
        /// The sample name for display on the batch table. 
        /// </summary>
        internal String SampleName
        {
            get { return m_sampleName; }
        }

        /// <summary>
        /// Sample type name
        /// </summary>
        internal String SampleType
        {
            get
            {
                // A stored type name that matches a SampleType member is shown localized. Any
                // other text is returned unchanged.
                foreach (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType stype in Enum.GetValues(typeof(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType)))
                {
                    if (stype.ToString() == m_sampleType)
                    {
                        return Icpms.EnumUtils.LocalizeEnumString(stype);
                    }
                }
                return m_sampleType;
            }
        }

        /// <summary>
        /// Level name
        /// </summary>
        internal String Level
        {
            get { return m_level; }
        }

        /// <summary>
        /// Dilution factor
        /// </summary>
        internal String Dilution
        {
            get { return m_dilution; }
        }

        /// <summary>
        /// Result of target analytes
        /// </summary>
        internal List<BatchReportAnalyteData> AnalyteData
        {
            get { return m_analyteDataList; }
        }

        /// <summary>
        /// Target analyte count
        /// </summary>
        internal Int32 AnalyteCount
        {
            get { return m_analyteDataList.Count; }
        }

        /// <summary>
        /// Result of ISTDs
        /// </summary>
        internal List<BatchReportAnalyteData> ISTDData
        {
            get { return m_istdDataList; }
        }

        /// <summary>
        /// ISTD count
        /// </summary>
        internal Int32 ISTDCount
        {
            get { return m_istdDataList.Count; }
        }

        #region Non Public

        /// <summary>
        /// Build report data for a sample
        /// </summary>
        /// <param name="index">The index of the sample in the worktable grid</param>
        /// <param name="sampleRow">Sample Row</param>
        /// <param name="compoundIDs">Analyte IDs in the grid</param>
        /// <param name="uiState">IUIState</param>
        internal BatchReportSampleData(Int32 index, Int16 sampleID, IDataRow sampleRow, Int16[] compoundIDs, IUiState uiState)
        {
            m_index = index;
            m_sampleID = sampleID;

            m_analyteDataList = new List<BatchReportAnalyteData>();
            m_istdDataList = new List<BatchReportAnalyteData>();

            // Sample fields are set before analyte data, and both are fixed once construction
            // ends.
            this.SetSampleData(sampleRow, uiState);
            this.SetAnalyteData(compoundIDs, uiState);
        }

        /// <summary>
        /// Build report data for the sample
        /// </summary>
        /// <param name="sampleRow">SampleRow</param>
        /// <param name="uiState">IUIState</param>
        private void SetSampleData(IDataRow sampleRow, IUiState uiState)
        {
            // The reject caption is set only when Disabled is non-null and true. Otherwise it
            // stays empty.
            if (!sampleRow.IsNull(Schema.Batch.Disabled) && ((Boolean)sampleRow[Schema.Batch.Disabled]))
            {
                m_rjct = Properties.Resources.BatchReportRjctCaption;
            }

            if (!sampleRow.IsNull(Schema.Batch.AcqDateTime))
            {
                // The acquisition time is formatted with the current culture's default date and
                // time pattern.
                m_acqDateTime = ((DateTime)sampleRow[Schema.Batch.AcqDateTime]).ToString();
            }

            if (!sampleRow.IsNull(Schema.Batch.DataFileName))
            {
                m_dataFile = (String)sampleRow[Schema.Batch.DataFileName];
            }

            if (!sampleRow.IsNull(Schema.Batch.SampleName))
            {
                m_sampleName = (String)sampleRow[Schema.Batch.SampleName];
            }

            if (!sampleRow.IsNull(Schema.Batch.SampleType))
            {
                m_sampleType = (String)sampleRow[Schema.Batch.SampleType];
                // The calibration-category flag is set only when a sample type is present.
                // Otherwise it stays false.
                m_isCalCategory = uiState.IsCalCategorySample(m_sampleType);
            }

            if (!sampleRow.IsNull(Schema.Batch.LevelName))
            {
                m_level = (String)sampleRow[Schema.Batch.LevelName];
            }

            // The raw Dilution column is shown only when neither amount is set. If Dilution is
            // also null, the dilution text stays empty.
            if (sampleRow.IsNull(Schema.Batch.SampleAmount) && sampleRow.IsNull(Schema.Batch.TotalSampleAmount))
            {
                if (!sampleRow.IsNull(Schema.Batch.Dilution))
                {
                    m_dilution = ((Double)sampleRow[Schema.Batch.Dilution]).ToString(NumberFormats.GetDilutionFormat());
                }
            }
            else
            {
                // Once either amount is present, the shown value is the derived factor and not the
                // raw Dilution column.
                Double TotalSampleAmount = (!sampleRow.IsNull(Schema.Batch.TotalSampleAmount)) ? (Double)sampleRow[Schema.Batch.TotalSampleAmount] : 1.0;

                Double SampleAmount = (!sampleRow.IsNull(Schema.Batch.SampleAmount)) ? (Double)sampleRow[Schema.Batch.SampleAmount] : 1.0;

                Double Dilution = (!sampleRow.IsNull(Schema.Batch.Dilution)) ? (Double)sampleRow[Schema.Batch.Dilution] : 1.0;

                // Worked example: a TotalSampleAmount of 50, a SampleAmount of 0.5 and a Dilution
                // of 2 give 50 / 0.5 * 2 = 200. A missing amount or dilution counts as 1.0, so if
                // only TotalSampleAmount = 10 is set, the factor is 10. A SampleAmount of 0 gives
                // an infinite double rather than an exception.
                Double dilutionFactor = TotalSampleAmount / SampleAmount * Dilution;
                m_dilution = dilutionFactor.ToString(NumberFormats.GetDilutionFormat());
            }
        }

        /// <summary>
        /// Build report data for each analyte of the sample
        /// </summary>
        /// <param name="compoundIDs">Analyte IDs in the grid</param>
        /// <param name="uiState">IUIState</param>
        private void SetAnalyteData(short[] compoundIDs, IUiState uiState)
        {
            IDataRow[] curCompound;

            const string where = "BatchID={0} AND SampleID={1} AND CompoundID={2}";

            string filter = String.Empty;

            Int16 compoundID;

            // Analytes and ISTDs are numbered separately, each starting from 1 in the order of
            // compoundIDs.
            Int32 analyteIndex = 1;
            Int32 ISTDIndex = 1;

            for (Int32 i = 0; i < compoundIDs.Length; ++i)
            {
                compoundID = compoundIDs[i];

                // The filter uses the current batch, this sample and the compound, so only that
                // sample's results are read.
                filter = String.Format(where, uiState.CurrentBatchId, m_sampleID, compoundID);

                curCompound = uiState.BatchDataSet.TargetCompoundTable.Select(filter);

                // Only a compound with exactly one matching row is added. With none or several
                // matches the compound is skipped and no index advances, so the visible indices
                // stay contiguous.
                if (null != curCompound && 1 == curCompound.Length)
                {
                    if (!curCompound[0].IsNull(Schema.TargetCompound.ISTDFlag) && (bool)curCompound[0][Schema.TargetCompound.ISTDFlag])
                    {
                        m_istdDataList.Add(new BatchReportAnalyteData(ISTDIndex, compoundID, curCompound[0], true, uiState.QCCheckOn));
                        ISTDIndex++;
                    }
                    else
                    {
                        m_analyteDataList.Add(new BatchReportAnalyteData(analyteIndex, compoundID, curCompound[0], false, uiState.QCCheckOn));
                        analyteIndex++;
                    }
                }
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// The to be shown sample index in the worktable
        /// </summary>
        private Int32 m_index;

        /// <summary>
        /// Sample ID
        /// </summary>
        private Int16 m_sampleID;

        private bool m_isCalCategory;

        /// <summary>
        /// Data of target analytes
        /// </summary>
        private List<BatchReportAnalyteData> m_analyteDataList;

        /// <summary>
        /// Data of ISTDs
        /// </summary>
        private List<BatchReportAnalyteData> m_istdDataList;

        /// <summary>
        /// Reject flag
        /// </summary>
        private String m_rjct = String.Empty;

        /// <summary>
        /// Acqusition date time for the sample
        /// </summary>
        private String m_acqDateTime = String.Empty;

        /// <summary>
        /// The display name for the data file.
        /// </summary>
        private String m_dataFile = String.Empty;

        /// <summary>
        /// The sample name for display on the batch table. 
        /// </summary>
        private String m_sampleName = String.Empty;

        /// <summary>
        /// Sample type name
        /// </summary>
        private String m_sampleType = String.Empty;

        /// <summary>
        /// Level name
        /// </summary>
        private String m_level = String.Empty;

        /// <summary>
        /// Dilution factor
        /// </summary>
        private String m_dilution = String.Empty;

        #endregion
    }

    /// <summary>
    /// Analyte summary for building fixed quantitation report
    /// </summary>
    internal class BatchReportAnalyteData
    {
        #region Internal

        internal BatchReportAnalyteData(Int32 index, Int16 compoundID, IDataRow compoundRow, Boolean isISTD, Boolean qcCehck)
        {
            m_visibleIndex = index;
            m_compoundID = compoundID;
            m_istdFlag = isISTD;
            m_qcCheck = qcCehck;

            this.SetCompoundData(compoundRow);
        }

        /// <summary>
        /// Visible index of analytes in the grid
        /// </summary>
        internal Int32 VisibleIndex
        {
            get { return m_visibleIndex; }
        }

        /// <summary>
        /// Concentration of the analyte in the sample
        /// </summary>
        internal String Conc
        {
            get { return m_conc; }
        }

        /// <summary>
        /// CPS (for spectrum) or count (for TRA)
        /// </summary>
        internal String CPSorCount
        {
            get { return m_cpsOrCount; }
        }

        /// <summary>
        /// Stablility for ISTD
        /// </summary>
        internal String Stability
        {
            get { return m_stability; }
        }

        /// <summary>
        /// Group caption of analytes or ISTDs
        /// grouped bt sample id when showing report
        /// </summary>
        internal String GetGroupCaption(DataModeOfSample mode)
        {
            StringBuilder caption = new StringBuilder();

            if (mode == DataModeOfSample.Spectrum)
            {
                // The template depends on the data mode. Placeholders missing from a template are
                // left alone, and placeholders whose values are missing become empty.
                caption.AppendFormat(Properties.Resources.CompoundKeyCaption_Spectrum);
            }
            else
            {
                caption.AppendFormat(Properties.Resources.CompoundKeyCaption_TRA);
            }

            caption.Replace("$(TuneStep)", m_tuneStep);

            if (m_istdFlag)
            {
                // ISTD names are wrapped in the ISTD suffix format so they can be told apart from
                // target analytes with the same name.
                caption.Replace("$(CompoundName)", string.Format(Properties.Resources.ISTD_Suffix, m_analyteName));
            }
            else
            {
                caption.Replace("$(CompoundName)", m_analyteName);
            }

            caption.Replace("$(MZ)", m_mz);

            return caption.ToString();
        }

        /// <summary>
        /// Generate conc caption
        /// </summary>
        internal String ConcCaption
        {
            get
            {
                const string columnName = "FinalAverageConcWrapper";

                var caption = WorktableConfiguration.GetColumnCaption(
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.RelationFkBatchTargetCompound, columnName);

                // When a unit is present it is appended in brackets after the column caption.
                // Otherwise the caption is used alone.
                if (String.IsNullOrEmpty(m_concUnit))
                {
                    return caption;
                }
                else
                {
                    StringBuilder builder = new StringBuilder(caption);
                    builder.AppendFormat(" [{0}]", m_concUnit);
                    return builder.ToString();
                }
            }
        }

        #endregion

        #region Non public

        /// <summary>
        /// Copy compound data from data table to data buffer
        /// </summary>
        /// <param name="compoundRow">Compound Row</param>
        private void SetCompoundData(IDataRow compoundRow)
        {
            // An ISTD row gets only stability and a target analyte gets only concentration. The
            // other field stays empty.
            if (m_istdFlag)
            {
                this.SetStability(compoundRow);
            }
            else
            {
                this.SetConc(compoundRow);
            }

            // An over-range detector replaces the count/CPS with the caption, even when a count is
            // stored. The count is formatted only when that check returns false.
            if (!compoundRow.IsNull(Schema.TargetCompound.AverageRawCountOrCPS)
                && !ValidateWithDetecotrMode(ref m_cpsOrCount, compoundRow))
            {
                m_cpsOrCount = ((Double)compoundRow[Schema.TargetCompound.AverageRawCountOrCPS]).ToString(UIConfiguration.CpsOrCountFormat);

                // The count is formatted a second time from the raw double, so scientific notation
                // keeps its precision.
                if (m_cpsOrCount.Length > ThresholdLength)
                {
                    m_cpsOrCount = ((Double)compoundRow[Schema.TargetCompound.AverageRawCountOrCPS]).ToString(ExcessNumberFormat);
                }
            }

            if (!compoundRow.IsNull(Schema.TargetCompound.MZ))
            {
                // The "R" format keeps every digit needed to round-trip the m/z value.
                m_mz = ((Double)compoundRow[Schema.TargetCompound.MZ]).ToString("R");
            }

            if (!compoundRow.IsNull(Schema.TargetCompound.CompoundName))
            {
                m_analyteName = (String)compoundRow[Schema.TargetCompound.CompoundName];
            }

            if (!compoundRow.IsNull(Schema.TargetCompound.TuneStep))
            {
                m_tuneStep = ((Int32)compoundRow[Schema.TargetCompound.TuneStep]).ToString();
            }

            if (!compoundRow.IsNull(Schema.TargetCompound.ConcentrationUnits))
            {
                m_concUnit = (String)compoundRow[Schema.TargetCompound.ConcentrationUnits];

                try
                {
                    // The localized name is used only when the stored unit is a ConcentrationUnits
                    // member. Otherwise the stored text is shown unchanged.
                    Int32 enumValue = (Int32)Enum.Parse(typeof(ConcentrationUnits), m_concUnit);

                    m_concUnit = Icpms.EnumUtils.LocalizeEnumString((ConcentrationUnits)enumValue);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Set concentration value to display
        /// </summary>
        /// <param name="compoundRow">Compound Row</param>
        private void SetConc(IDataRow compoundRow)
        {
            // An over-range result shows the caption instead of any concentration.
            if (ValidateWithDetecotrMode(ref m_conc, compoundRow))
            {
                return;
            }

            if (compoundRow.IsNull(Schema.TargetCompound.FinalAverageConcentration))
            {
                return;
            }

            string originalValue = (string)compoundRow[Schema.TargetCompound.FinalAverageConcentration];

            // A value such as "<0.05" splits into "" and "0.05". Text with more than one '<'
            // splits into three or more parts, so it is not treated as below range and is parsed
            // as a whole.
            string[] spitString = originalValue.Split('<');

            bool belowRange = false;
            string tmpStr = originalValue;

            // The leading '<' is stripped here and added back in front of the final text. The
            // number itself is then reformatted like any other value.
            if (originalValue.Contains("<") && spitString.Length == 2)
            {
                tmpStr = spitString[1];

                belowRange = true;
            }

            bool isParseOK = false;
            double conc;

            if (double.TryParse(tmpStr, out conc))
            {
                tmpStr = conc.ToString(UIConfiguration.SignificantNumber);
                isParseOK = true;
            }
            else if (tmpStr == MinConc.BEC.ToString())
            {
                belowRange = true;

                if (compoundRow.IsNull("CurveFitBEC"))
                {
                    tmpStr = Icpms.EnumUtils.LocalizeEnumString(MinConc.BEC);
                }
                else
                {
                    // BEC uses the curve-fit BEC value directly, for example 0.012 shown as
                    // "<0.012".
                    conc = (Double)compoundRow["CurveFitBEC"];
                    tmpStr = conc.ToString(CommonUtilities.SignificantNumber);
                    isParseOK = true;
                }
            }
            else if (tmpStr == MinConc.DLx3.ToString())
            {
                belowRange = true;

                if (compoundRow.IsNull("LimitOfDetection"))
                {
                    tmpStr = Icpms.EnumUtils.LocalizeEnumString(MinConc.DLx3);
                }
                else
                {
                    // DLx3 is three times the detection limit. A LimitOfDetection of 0.02 gives
                    // "<0.06".
                    conc = (Double)compoundRow["LimitOfDetection"] * 3.0;
                    tmpStr = conc.ToString(CommonUtilities.SignificantNumber);
                    isParseOK = true;
                }
            }
            else if (tmpStr == MinConc.DLx5.ToString())
            {
                belowRange = true;

                if (compoundRow.IsNull("LimitOfDetection"))
                {
                    tmpStr = Icpms.EnumUtils.LocalizeEnumString(MinConc.DLx5);
                }
                else
                {
                    // DLx5 is five times the detection limit. A LimitOfDetection of 0.02 gives
                    // "<0.1".
                    conc = (Double)compoundRow["LimitOfDetection"] * 5.0;
                    tmpStr = conc.ToString(CommonUtilities.SignificantNumber);
                    isParseOK = true;
                }
            }
            else if (tmpStr == MinConc.DL.ToString())
            {
                belowRange = true;

                if (compoundRow.IsNull("LimitOfDetection"))
                {
                    tmpStr = Icpms.EnumUtils.LocalizeEnumString(MinConc.DL);
                }
                else
                {
                    // DL is the detection limit itself.
                    conc = (Double)compoundRow["LimitOfDetection"];
                    tmpStr = conc.ToString(CommonUtilities.SignificantNumber);
                    isParseOK = true;
                }
            }

            // Only a real number can be reformatted. A localized limit name or unparseable text is
            // kept as is, whatever its length. A number wider than ThresholdLength switches to
            // scientific notation, for example 123456789012.5 becomes "1.23457E+11".
            if (isParseOK && tmpStr.Length > ThresholdLength)
            {
                tmpStr = conc.ToString(ExcessNumberFormat);
            }

            // The '<' is added after the width check, so a below-range value can be one character
            // wider than ThresholdLength.
            m_conc = belowRange ? "<" + tmpStr : tmpStr;
        }

        /// <summary>
        /// Set stability value to display
        /// </summary>
        /// <param name="compoundRow">Compound Row</param>
        private void SetStability(IDataRow compoundRow)
        {
            // With QC checking on, stability is the QC main-criteria measured value. Otherwise it
            // is the ISTD recovery percent. A null value in the chosen column leaves stability
            // empty.
            if (m_qcCheck)
            {
                if (!compoundRow.IsNull(Schema.TargetCompound.QCMainCriteriaMeasuredValue))
                {
                    m_stability = ((Double)compoundRow[Schema.TargetCompound.QCMainCriteriaMeasuredValue]).ToString(NumberFormats.GetStabilityPercentFormat());

                    // A stability text wider than the threshold is redone in scientific notation
                    // from the raw value.
                    if (m_stability.Length > ThresholdLength)
                    {
                        m_stability = ((Double)compoundRow[Schema.TargetCompound.QCMainCriteriaMeasuredValue]).ToString(ExcessNumberFormat);
                    }
                }
            }
            else
            {
                if (!compoundRow.IsNull(Schema.TargetCompound.ISTDRecoveryPercent))
                {
                    m_stability = ((Double)compoundRow[Schema.TargetCompound.ISTDRecoveryPercent]).ToString(NumberFormats.GetStabilityPercentFormat());

                    if (m_stability.Length > ThresholdLength)
                    {
                        m_stability = ((Double)compoundRow[Schema.TargetCompound.ISTDRecoveryPercent]).ToString(ExcessNumberFormat);
                    }
                }
            }
        }

        /// <summary>
        /// When the detector reported over range, this sets value to the over-range caption and
        /// returns true, and callers then skip formatting the number. Otherwise value is left
        /// untouched.
        /// </summary>
        private static bool ValidateWithDetecotrMode(ref string value, IDataRow compoundRow)
        {
            if (!compoundRow.IsNull(Schema.TargetCompound.DetectorMode)
                && (string)compoundRow[Schema.TargetCompound.DetectorMode] == DetectorMode.OVER_RANGE.ToString())
            {
                // since over range
                value = GridConfiguration.OverRangeCaption;

                return true;
            }

            return false;
        }

        #endregion

        #region Private

        /// <summary>
        /// This is the widest plain number text allowed in a report cell. Longer concentration,
        /// count and stability texts are rewritten using ExcessNumberFormat.
        /// </summary>
        private const int ThresholdLength = 11;

        /// <summary>
        /// This format has five decimals and a two-digit exponent, so any double fits in about the
        /// threshold width.
        /// </summary>
        private const string ExcessNumberFormat = "0.00000E+00";

        /// <summary>
        /// Visible index of analytes in the grid
        /// </summary>
        private Int32 m_visibleIndex;

        /// <summary>
        /// Compound Index
        /// </summary>
        private Int16 m_compoundID;

        /// <summary>
        /// Flag of ISTD
        /// </summary>
        private Boolean m_istdFlag;

        /// <summary>
        /// Flag of QC
        /// </summary>
        private Boolean m_qcCheck;

        /// <summary>
        /// Concentration of the analyte in the sample
        /// </summary>
        private String m_conc = String.Empty;

        /// <summary>
        /// CPS (for spectrum) or count (for TRA)
        /// </summary>
        private String m_cpsOrCount = String.Empty;

        /// <summary>
        /// Stablility for ISTD
        /// </summary>
        private String m_stability = String.Empty;

        /// <summary>
        /// Tune step of Target compound
        /// </summary>
        private String m_tuneStep = String.Empty;

        /// <summary>
        /// M/z of target compound
        /// </summary>
        private String m_mz = String.Empty;

        /// <summary>
        /// Compound Name
        /// </summary>
        private String m_analyteName = String.Empty;

        /// <summary>
        /// Concentration Unit
        /// </summary>
        private String m_concUnit = String.Empty;

        #endregion
    }

    /// <summary>
    /// Part of code for generating fixed batch report
    /// </summary>
    public class FQBatchReport : IDisposable
    {
        #region Public

        /// <summary>
        /// Print current batch
        /// </summary>
        /// <returns>Success or not</returns>
        public static bool Do(IUiState uiState)
        {
            // The instance is always disposed, even when DoProcess throws.
            using (var instance = new FQBatchReport(uiState))
            {
                return instance.DoProcess();
            }
        }

        #endregion

        #region Non public
        /// <summary>
        /// Hide constructor
        /// </summary>
        /// <param name="uiState">IUIState</param>
        private FQBatchReport(IUiState uiState)
        {
            ObjectTrack.Created(this);
            m_uiState = uiState;
        }

        /// <summary>
        /// finalizer for check resource leakage
        /// </summary>
        ~FQBatchReport()
        {
            // This records finalization so that an undisposed instance can be detected.
            ObjectTrack.Finalized(this);
        }

        /// <summary>
        /// Suppressing finalization means the finalizer, and its tracking call, runs only for
        /// instances that were never disposed.
        /// </summary>
        public void Dispose()
        {
            ObjectTrack.Disposed(this);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Print current batch
        /// </summary>
        /// <returns>Success or not</returns>
        private Boolean DoProcess()
        {
            try
            {
                // The batch tab is activated before the report is built.
                m_uiState.WorktablePane.ChangeWorktableTabTo(WorktableTabKey.FullQuant);

                Int32 totalPage;

                BatchReportBatchData batch = null;

                using (new Icpms.ShowWaitCursor())
                {
                    // This first document is built only to run a counting print. TotalPage and
                    // BatchData are read after Print, and the batch data is then reused so it is
                    // not gathered twice.
                    using (BatchReportDocument doc = new BatchReportDocument(m_uiState, true))
                    {
                        if (doc.PrinterSettings.IsValid)
                        {
                            doc.Print();
                        }
                        else
                        {
                            m_uiState.ShowMessage(Properties.Resources.ErrMessage_PrinterInvalid,
                                null, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                        totalPage = doc.TotalPage;
                        batch = doc.BatchData;
                    }
                }

                // During acquisition the page-count confirmation is skipped and printing goes
                // ahead directly.
                if (!m_uiState.IsAcquisition)
                {
                    DialogResult result = m_uiState.ShowMessage(String.Format(Properties.Resources.BatchReportMag_Promt, totalPage),
                        null, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    // Cancel returns false without printing anything. Only exceptions are
                    // rethrown.
                    if (DialogResult.OK != result)
                    {
                        return false;
                    }
                }

                using (new Icpms.ShowWaitCursor())
                {
                    // The second document receives the batch data and page count from the first
                    // pass.
                    using (BatchReportDocument doc = new BatchReportDocument(m_uiState, batch, totalPage))
                    {
                        if (doc.PrinterSettings.IsValid)
                        {
                            doc.Print();
                        }
                        else
                        {
                            m_uiState.ShowMessage(Properties.Resources.ErrMessage_PrinterInvalid,
                                null, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                m_exception = exp;
            }

            if (m_exception != null)
            {
                throw new UIException(m_exception.Message, m_exception);
            }

            return true;
        }

        #endregion

        #region Private

        private IUiState m_uiState;

        private Exception m_exception;

        #endregion
    }
}
