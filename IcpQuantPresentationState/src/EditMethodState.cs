using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Presentation state for MethodEdit
    /// </summary>
    public sealed class EditMethodState
    {
        private PresentationState m_state;
        private short m_compoundId;    // -1 for none
        private short m_qualifierId;   // -1 for none
        private short m_levelId;       // -1 for none
        // event handler set, and event keys
        private EventHandlerSet m_events;
        private static object EvtKeyNavigationChange = new object();              // event key for navigated object changed event
        private static object EvtKeyHighlightMethodInfo = new object();           // event key for highlight method info
        private static object EvtKeyIcpHighlightMethodInfo = new object();           // event key for highlight icp method info
        private static object EvtKeyIntegNavigationChange = new object();         // event key for current integration data compoundID changed event
        private static object EvtKeyMethodNavigationChange = new object();        // event key for current method data compoundID changed event
        private static object EvtKeyEditMethodTaskChangeInfo = new object();
        private static object EvrKeyQCSampleNavigationChange = new object();    // event key for QC Sample navigation
        private static object EvtKeyFQOutlierEnabledChange = new object();   // event key for Fq outlier enabled changed event
        private string m_filePathForStdData;   // For Requirement No.276

        //Requirement No.41 start
        private List<QCConfigDataSet.QCSampleRow> m_selQCSmaples;

        /// <summary>
        /// calibDiaplayConfigXMLs
        /// </summary>
        private Dictionary<string, string> m_calibDiaplayConfigXML;
        /// <summary>
        /// enabledAnalysisMethodXMLs
        /// </summary>
        private Dictionary<string, string> m_enabledAnalysisMethodXML;
        /// <summary>
        /// reportTemplateXMLs
        /// </summary>
        private Dictionary<string, string> m_reportTemplateXML;

        /// <summary>
        /// A value of -1 means no compound has been reported yet.
        /// </summary>
        private short m_crntMethodDataCompoundID = -1;
        private short m_crntIntegDataCompoundID = -1;

        /// <summary>
        /// CalibDisplayConfigXML
        /// </summary>
        public Dictionary<string, string> CalibDisplayConfigXML
        {
            get
            {
                return this.m_calibDiaplayConfigXML;
            }
            set
            {
                this.m_calibDiaplayConfigXML = value;
            }
        }
        /// <summary>
        /// EnabledAnalysisMethodXML
        /// </summary>
        public Dictionary<string, string> EnabledAnalysisMethodXML
        {
            get
            {
                return this.m_enabledAnalysisMethodXML;
            }
            set
            {
                this.m_enabledAnalysisMethodXML = value;
            }
        }
        /// <summary>
        /// ReportTemplateXML
        /// </summary>
        public Dictionary<string, string> ReportTemplateXML
        {
            get
            {
                return this.m_reportTemplateXML;
            }
            set
            {
                this.m_reportTemplateXML = value;
            }
        }

        //Requirement No.41 end
        //Requirement No.42 start
        private Dictionary<string, string> m_timechartIntegParamXML;
        /// <summary>
        /// TimechartIntegParamXML
        /// </summary>
        public Dictionary<string, string> TimechartIntegParamXML
        {
            get
            {
                return this.m_timechartIntegParamXML;
            }
            set
            {
                this.m_timechartIntegParamXML = value;
            }
        }
        //Requirement No.42 end

        /// <summary>
        /// File path of the method and standard data.
        /// </summary>
        public string FilePatMethodAndStdData
        {
            get
            {
                return this.m_filePathForStdData;
            }
            set
            {
                this.m_filePathForStdData = value;
            }
        }

        internal EditMethodState(PresentationState state)
        {
            // m_state must be assigned before the Initialize calls below, because they read
            // BatchId and Context from it.
            m_state = state;
            // set "no selection" flags.
            m_compoundId = -1;
            m_qualifierId = -1;
            m_levelId = -1;

            m_crntMethodDataCompoundID = -1;
            m_crntIntegDataCompoundID = -1;

            m_events = new EventHandlerSet();
            //Requirement No.41
            this.m_selQCSmaples = new List<QCConfigDataSet.QCSampleRow>();

            // attach to command block event to monitor row-granularity object adding.
            state.Context.CommandStart += new CommandEventHandler(OnCommandStart);
            // These handlers keep the state object reachable from the context until Dispose
            // removes them.
            state.Context.CommandEnd += new CommandEventHandler(OnCommandEnd);

            //Requirement No.41
            InitializeCalibDisplayConfigXML();
            InitializeEnabledAnalysisMethodXML();
            InitializeReportTemplateXML();

            //Requirement No.42
            this.m_timechartIntegParamXML = new Dictionary<string, string>();

            // For Requirement No.276
            this.m_filePathForStdData = String.Empty;
        }

        ~EditMethodState()
        {
        }

        internal void Dispose()
        {
            if (m_events != null)
            {
                m_events.Dispose();
                // After Dispose, adding or removing handlers or raising an event throws, since
                // m_events is null.
                m_events = null;
            }
            if (m_state != null)
            {
                // Removing a freshly created delegate works because delegates compare equal by
                // target and method.
                m_state.Context.CommandStart -= new CommandEventHandler(OnCommandStart);
                m_state.Context.CommandEnd -= new CommandEventHandler(OnCommandEnd);
                // After Dispose, every member that reads m_state throws NullReferenceException.
                m_state = null;
            }

            //Requirement No.41
            if (this.m_calibDiaplayConfigXML != null)
            {
                // After Dispose the dictionary properties return null, not an empty dictionary.
                m_calibDiaplayConfigXML = null;
            }
            if (this.m_enabledAnalysisMethodXML != null)
            {
                m_enabledAnalysisMethodXML = null;
            }
            if (this.m_reportTemplateXML != null)
            {
                m_reportTemplateXML = null;
            }

            //Requirement No.42
            if (this.m_timechartIntegParamXML != null)
            {
                m_timechartIntegParamXML = null;
            }

            // The finalizer is suppressed once disposal has run explicitly.
            GC.SuppressFinalize(this);
        }

        #region Initialize_Dictionary

        /// <summary>
        /// InitializeCalibDisplayConfigXML
        /// </summary>
        public void InitializeCalibDisplayConfigXML()
        {
            this.m_calibDiaplayConfigXML = new Dictionary<string, string>();
            // The filter reads "BatchID=5" for batch 5. Invariant culture keeps the number free of
            // locale formatting. The dictionary is created before any early return, so callers get
            // an empty dictionary, never null, when the batch row, the method row or the XML is
            // missing.
            string rowFilter = string.Format(CultureInfo.InvariantCulture, "{0}={1}", SchemaConsts.BatchBatchID, this.m_state.BatchId);
            DataRow[] batchRows = m_state.Context.BatchDataSet.Batch.Select(rowFilter);
            if (batchRows.Length == 0)
            {
                return;
            }
            QuantitationDataSet.BatchRow methodOneBatchRow = MethodSetupSession.GetInstance(m_state.Context).BatchWideMethodRow;
            if (methodOneBatchRow == null)
            {
                return;
            }

            string calibDisplayConfigXML = Convert.ToString(methodOneBatchRow[Batch.CalibDisplayConfig]);
            if (string.IsNullOrEmpty(calibDisplayConfigXML))
            {
                return;
            }

            Dictionary<string, string> xmlItems = XmlUtil.ParseXMLMethodItem(calibDisplayConfigXML);
            // Every enum member gets a key, with an empty string when the XML lacks that tag, so
            // lookups by enum name need no ContainsKey check. XML tags that are not enum members
            // are dropped.
            foreach (CalibDisplayConfigXmlItems tags in Enum.GetValues(typeof(CalibDisplayConfigXmlItems)))
            {
                string tag = Convert.ToString(tags);
                string value = xmlItems.ContainsKey(tag) ? xmlItems[tag] : string.Empty;
                this.m_calibDiaplayConfigXML.Add(tag, value);
            }
        }

        /// <summary>
        /// InitializeEnabledAnalysisMethodXML
        /// </summary>
        public void InitializeEnabledAnalysisMethodXML()
        {
            this.m_enabledAnalysisMethodXML = new Dictionary<string, string>();
            string rowFilter = string.Format(CultureInfo.InvariantCulture, "{0}={1}", SchemaConsts.BatchBatchID, this.m_state.BatchId);
            DataRow[] batchRows = m_state.Context.BatchDataSet.Batch.Select(rowFilter);
            if (batchRows.Length == 0)
            {
                return;
            }
            QuantitationDataSet.BatchRow methodOneBatchRow = MethodSetupSession.GetInstance(m_state.Context).BatchWideMethodRow;
            if (methodOneBatchRow == null)
            {
                return;
            }
            string enabledAnalysisMethodXML = Convert.ToString(methodOneBatchRow[Batch.EnabledAnalysisMethods]);
            if (string.IsNullOrEmpty(enabledAnalysisMethodXML))
            {
                return;
            }
            Dictionary<string, string> xmlItems = XmlUtil.ParseXMLMethodItem(enabledAnalysisMethodXML);
            // The same rule applies: one key per enum member, with an empty value when absent, and
            // XML tags outside the enum are ignored.
            foreach (EnabledAnalysisMethodsXmlItems tags in Enum.GetValues(typeof(EnabledAnalysisMethodsXmlItems)))
            {
                string tag = Convert.ToString(tags);
                string value = xmlItems.ContainsKey(tag) ? xmlItems[tag] : string.Empty;
                this.m_enabledAnalysisMethodXML.Add(tag, value);
            }
        }

        /// <summary>
        /// InitializeReportTemplateXML
        /// </summary>
        public void InitializeReportTemplateXML()
        {
            this.m_reportTemplateXML = new Dictionary<string, string>();
            string rowFilter = string.Format(CultureInfo.InvariantCulture, "{0}={1}", SchemaConsts.BatchBatchID, this.m_state.BatchId);
            DataRow[] batchRows = m_state.Context.BatchDataSet.Batch.Select(rowFilter);
            if (batchRows.Length == 0)
            {
                return;
            }
            QuantitationDataSet.BatchRow methodOneBatchRow = MethodSetupSession.GetInstance(m_state.Context).BatchWideMethodRow;
            if (methodOneBatchRow == null)
            {
                return;
            }
            string reportTemplateFiles = Convert.ToString(methodOneBatchRow[Batch.ReportTemplateFiles]);
            if (string.IsNullOrEmpty(reportTemplateFiles))
            {
                return;
            }
            Dictionary<string, string> xmlItems = XmlUtil.ParseXMLMethodItem(reportTemplateFiles);
            // The same rule applies: one key per enum member, with an empty value when absent, and
            // XML tags outside the enum are ignored.
            foreach (ReportTemplateXmlItems tags in Enum.GetValues(typeof(ReportTemplateXmlItems)))
            {
                string tag = Convert.ToString(tags);
                string value = xmlItems.ContainsKey(tag) ? xmlItems[tag] : string.Empty;
                this.m_reportTemplateXML.Add(tag, value);
            }
        }

        #endregion Initialize_Dictionary


        /// <summary>
        /// Get if Batch Wide Method has been dirty.
        /// </summary>
        public bool IsDirty { get { return m_state.Context.MethodDataSet.IsDirty; } }

        /// <summary>
        /// Get the path of open Method
        /// </summary>
        public string MethodFilePathName { get { return m_state.Context.MethodDataSet.GetMethodFilePath(); } }

        /// <summary>
        /// Gets whether the "Sample Info" node is selected.
        /// </summary>
        public bool CurrentObjectIsSample
        {
            // Selection is encoded in three ids, where any negative value means none. The Navigate
            // methods never set a qualifier and a level together. Sample Info is the state with
            // all three negative.
            get { return 0 > m_compoundId && 0 > m_qualifierId && 0 > m_levelId; }
        }

        /// <summary>
        /// Gets whether a target compound is attribute selected in tree view.
        /// </summary>
        public bool CurrentObjectIsTargetCompound
        {
            get { return 0 <= m_compoundId && 0 > m_qualifierId && 0 > m_levelId; }
        }

        /// <summary>
        /// Gets whether a target qualifier is attribute selected in tree view.
        /// </summary>
        public bool CurrentObjectIsTargetQualifier
        {
            get { return 0 <= m_compoundId && 0 <= m_qualifierId && 0 > m_levelId; }
        }

        /// <summary>
        /// Gets whether a calibration level is attribute selected in tree view.
        /// </summary>
        public bool CurrentObjectIsCalibration
        {
            // Calibration level means a compound and a level with no qualifier. A qualifier and a
            // level are never both selected, so exactly one of the four CurrentObjectIs properties
            // is true for any state the Navigate methods produce.
            get { return 0 <= m_compoundId && 0 > m_qualifierId && 0 <= m_levelId; }
        }

        /// <summary>
        /// Gets the compound ID attribute selected in tree view.
        /// </summary>
        public short CurrentCompoundId { get { return m_compoundId; } }

        /// <summary>
        /// Gets the qualifier ID attribute selected in tree view.
        /// </summary>
        public short CurrentQualifierId { get { return m_qualifierId; } }

        /// <summary>
        /// Gets the level ID attribute selected in tree view.
        /// </summary>
        public short CurrentLevelId { get { return m_levelId; } }

        /// <summary>
        /// Get all TuneSteps(0-origin)
        /// </summary>
        public int[] GetTuneSteps
        {
            get
            {
                // The dictionary serves as a set. Null tune steps are skipped and duplicates are
                // collapsed, then the values are sorted ascending. For example, steps 2, 0, 2, 1
                // give [0, 1, 2]. With no rows the result is an empty array.
                Dictionary<int, int> tuneStepList = new Dictionary<int, int>();
                foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in m_state.Context.MethodDataSet.TargetCompound.Rows)
                {
                    if (!targetCompoundRow.IsTuneStepNull())
                    {
                        int tStep = targetCompoundRow.TuneStep;
                        if (!tuneStepList.ContainsKey(tStep))
                        {
                            tuneStepList.Add(tStep, tStep);
                        }
                    }
                }

                List<int> lstOfAllKeys = new List<int>();
                lstOfAllKeys.AddRange(tuneStepList.Keys);
                lstOfAllKeys.Sort();
                return lstOfAllKeys.ToArray();
            }
        }

        /// <summary>
        /// Get AnalysisMode of the current open method.
        /// </summary>
        public string GetAnalysisMode
        {
            get
            {
                QuantitationDataSet.BatchRow batchRow = this.MethodOneBatchRow;
                if (batchRow == null)
                {
                    return string.Empty;
                }
                // Both a missing row and a null AnalysisMode column come back as an empty string.
                if (batchRow.IsAnalysisModeNull())
                {
                    return string.Empty;
                }

                return batchRow.AnalysisMode;
            }
        }

        /// <summary>
        /// Checks whether Fq-Outlier can be enabled.
        /// </summary>
        public bool IsTargetCompoundValid
        {
            get
            {
                MethodDataSet ds = this.m_state.Context.MethodDataSet;
                if (ds == null)
                {
                    return false;
                }

                if (ds.TargetCompound == null)
                {
                    return false;
                }

                if ((ds.TargetCompound.Rows == null) || (ds.TargetCompound.Rows.Count == 0))
                {
                    return false;
                }

                // Returns true at the first row whose FQUsedFlag is true. Rows with a null flag,
                // or that are not TargetCompoundRow, are ignored.
                foreach (DataRow row in ds.TargetCompound.Rows)
                {
                    QuantitationDataSet.TargetCompoundRow methodrow = row as QuantitationDataSet.TargetCompoundRow;
                    if ((methodrow != null) && (!methodrow.IsFQUsedFlagNull()))
                    {
                        if (methodrow.FQUsedFlag)
                        {
                            //Requirement No.78
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets standard integration dataset
        /// </summary>
        public BatchDataSet IntegStdDataSet
        {
            get
            {
                MethodSetupSession session = MethodSetupSession.GetInstance(this.m_state.Context);
                return (session != null ? session.IntegStdDataSet : null);
            }
        }

        /// <summary>
        /// Whether Standard Data File is opened in this method
        /// </summary>
        public bool IsOpenStandardData
        {
            get
            {
                BatchDataSet dataSet = IntegStdDataSet;
                if (dataSet == null)
                {
                    return false;
                }
                if (dataSet.TargetCompound == null)
                {
                    return false;
                }
                // Counts as open only when the standard dataset holds at least one target compound
                // row.
                if (dataSet.TargetCompound.Rows.Count == 0)
                {
                    return false;
                }
                return true;
            }
        }

        //Requirement No.41
        /// <summary>
        /// SelectedQCSampleRows
        /// </summary>
        public QCConfigDataSet.QCSampleRow[] SelectedQCSampleRows
        {
            get
            {
                // A new array is returned on each call, so callers cannot alter the stored
                // selection.
                return this.m_selQCSmaples.ToArray();
            }
        }

        /// <summary>
        /// IsStandardAdditionMode
        /// </summary>
        public bool IsStandardAdditionMode
        {
            get
            {
                QuantitationDataSet.BatchRow batchRow = this.MethodOneBatchRow;
                if (batchRow == null)
                {
                    return false;
                }

                // The stored string is compared with the enum member name, so the match is exact
                // and case-sensitive.
                return (batchRow.CalibrationMethod == ((CalibrationMethod)CalibrationMethod.StandardAddition).ToString());
            }
        }
        /// <summary>
        /// Current method data compound ID.
        /// </summary>
        public short CurrentMethodDataCompoundID
        {
            get
            {
                return this.m_crntMethodDataCompoundID;
            }
        }
        /// <summary>
        /// Current integration data compound ID
        /// </summary>
        public short CurrentIntegDataCompoundID
        {
            get
            {
                // Reports -1 whenever no standard data with target compounds is open, even if the
                // field still holds an id.
                return this.IsOpenStandardData ? this.m_crntIntegDataCompoundID : (short)-1;
            }
        }
        /// <summary>
        /// Request to navigate to Sample Info.
        /// </summary>
        public void NavigateSample()
        {
            // Nothing is raised if Sample Info is already selected.
            if ((m_compoundId != -1) || (m_qualifierId != -1) || (m_levelId != -1))
            {
                m_compoundId = -1;
                m_qualifierId = -1;
                m_levelId = -1;
                OnNavigationChange(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Request to navigate to a target compound.
        /// </summary>
        /// <param name="compoundId">Compound ID of target compound.</param>
        public void NavigateCompound(short compoundId)
        {
            // NavigationChange is raised only when the triple actually changes, so repeated
            // navigation to the same node does not refire. Qualifier and level are also checked so
            // that a compound selected under one of its children still counts as a change.
            if ((m_compoundId != compoundId) || (m_qualifierId != -1) || (m_levelId != -1))
            {
                this.m_compoundId = compoundId;
                this.m_qualifierId = -1;
                this.m_levelId = -1;
                OnNavigationChange(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Request to navigate to a qualifier of target compound.
        /// </summary>
        /// <param name="compoundId">Compound ID of target compound.</param>
        /// <param name="qualifierId">Qualifier ID of target compound.</param>
        public void NavigateQualifier(short compoundId, short qualifierId)
        {
            if ((m_compoundId != compoundId) || (m_qualifierId != qualifierId) || (m_levelId != -1))
            {
                m_compoundId = compoundId;
                m_qualifierId = qualifierId;
                m_levelId = -1;
                OnNavigationChange(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Request to navigate to a calibration level of target compound.
        /// </summary>
        /// <param name="compoundId">Compound ID of target compound.</param>
        /// <param name="levelId">Level ID of target compound.</param>
        public void NavigateCalibration(short compoundId, short levelId)
        {
            // Qualifier is compared against -1 so that moving from a qualifier of this compound to
            // one of its levels still clears the qualifier and notifies views.
            if ((m_compoundId != compoundId) || (m_levelId != levelId) || (m_qualifierId != -1))
            {
                m_compoundId = compoundId;
                m_qualifierId = -1;
                m_levelId = levelId;
                OnNavigationChange(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Get the target compound row of current navigated target compound.
        /// </summary>
        /// <returns></returns>
        public QuantitationDataSet.TargetCompoundRow GetTargetCompoundRow()
        {
            // Method rows are keyed with batch -1 and sample -1. With no compound selected, the
            // lookup is for compound id -1.
            return m_state.Context.MethodDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1, m_compoundId);
        }

        /// <summary>
        /// Get the internal standard compound of current navigated target compound.
        /// </summary>
        /// <returns></returns>
        public QuantitationDataSet.TargetCompoundRow GetIstdCompoundRow()
        {
            QuantitationDataSet.TargetCompoundRow tCompoundRow = GetTargetCompoundRow();
            if ((tCompoundRow == null) || (tCompoundRow.IsISTDCompoundIDNull()))
            {
                return null;
            }

            // The ISTD is looked up with the same method key (-1, -1) as its target compound. The
            // result is null when the target has no ISTD id.
            return m_state.Context.MethodDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1,
                                                                                                 tCompoundRow.ISTDCompoundID);
        }

        /// <summary>
        /// Raw data' opened method AnalysisMode type
        /// </summary>
        /// <param name="batchFile"></param>
        /// <returns></returns>
        public string GetAnalysisModeFrom(string batchFile)
        {
            string analysisMode = string.Empty;
            analysisMode = m_state.GetAnalysisModeFrom(batchFile);
            // Null and empty results both come back as an empty string, never null.
            if (!string.IsNullOrEmpty(analysisMode))
            {
                return analysisMode;
            }

            return string.Empty;
        }

        /// <summary>
        /// Navigates to the row and requests to highlight its method info.
        /// </summary>
        /// <param name="rowId">Row to navigate to.</param>
        /// <param name="tableName">Table name of the item.</param>
        /// <param name="columnName">Column name of the item.</param>
        public void RequestHighlightMethodInfo(RowIdBase rowId, string tableName, string columnName)
        {
            // The "as" casts yield null for a null rowId, so a null id skips navigation without
            // throwing.
            TargetCompoundRowId compoundRowId = rowId as TargetCompoundRowId;
            TargetQualifierRowId qualifierRowId = rowId as TargetQualifierRowId;
            CalibrationRowId calibrationRowId = rowId as CalibrationRowId;
            if (rowId is SampleRowId)
            {
                NavigateSample();
            }
            else if (compoundRowId != null)
            {
                NavigateCompound(compoundRowId.CompoundId);
            }
            else if (qualifierRowId != null)
            {
                NavigateQualifier(qualifierRowId.CompoundId, qualifierRowId.QualifierId);
            }
            else if (calibrationRowId != null)
            {
                NavigateCalibration(calibrationRowId.CompoundId, calibrationRowId.LevelId);
            }
            // Navigation runs first so views already show the target node when the highlight
            // arrives. Highlight is raised even when rowId matches none of the known types or is
            // null; in that case the selection is left unchanged.
            OnHighlightMethodInfo(new HighlightMethodInfoEventArgs(rowId, tableName, columnName));
        }

        /// <summary>
        /// Navigates to the row and requests to highlight its ICP method info.
        /// </summary>
        /// <param name="rowId">Row to navigate to.</param>
        /// <param name="tableName">Table name of the item.</param>
        /// <param name="columnName">Column name of the item.</param>
        /// <param name="task">Method edit task mode.</param>
        public void RequestIcpHighlightMethodInfo(RowIdBase rowId, string tableName, string columnName, MethodEditTaskMode task)
        {
            TargetCompoundRowId compoundRowId = rowId as TargetCompoundRowId;
            TargetQualifierRowId qualifierRowId = rowId as TargetQualifierRowId;
            CalibrationRowId calibrationRowId = rowId as CalibrationRowId;
            if (rowId is SampleRowId)
            {
                NavigateSample();
            }
            else if (compoundRowId != null)
            {
                NavigateCompound(compoundRowId.CompoundId);
            }
            else if (qualifierRowId != null)
            {
                NavigateQualifier(qualifierRowId.CompoundId, qualifierRowId.QualifierId);
            }
            else if (calibrationRowId != null)
            {
                NavigateCalibration(calibrationRowId.CompoundId, calibrationRowId.LevelId);
            }
            // Same order as RequestHighlightMethodInfo: navigate first, then raise the ICP
            // highlight with the task mode.
            OnIcpHighlightMethodInfo(new IcpHighlightMethodInfoEventArgs(rowId, tableName, columnName, task));
        }

        /// <summary>
        /// Event to be raised when request navigated object changed.
        /// </summary>
        public event EventHandler NavigationChange
        {
            add { m_events.AddHandler(EvtKeyNavigationChange, value); }
            remove { m_events.RemoveHandler(EvtKeyNavigationChange, value); }
        }

        /// <summary>
        /// Raises NavigationChange event.
        /// </summary>
        /// <param name="e">
        /// Specifies event data.  
        /// </param>
        private void OnNavigationChange(EventArgs e)
        {
            OnEvent(EvtKeyNavigationChange, this, e);
        }

        /// <summary>
        /// Give Method Info strongly if it is navigated.
        /// </summary>
        public event EventHandler<HighlightMethodInfoEventArgs> HighlightMethodInfo
        {
            add { m_events.AddHandler(EvtKeyHighlightMethodInfo, value); }
            remove { m_events.RemoveHandler(EvtKeyHighlightMethodInfo, value); }
        }

        public event EventHandler<IcpHighlightMethodInfoEventArgs> IcpHighlightMethodInfo
        {
            add { m_events.AddHandler(EvtKeyIcpHighlightMethodInfo, value); }
            remove { m_events.RemoveHandler(EvtKeyIcpHighlightMethodInfo, value); }
        }

        /// <summary>
        /// Raises HighlightMethodInfo event.
        /// </summary>
        /// <param name="e">
        /// Specifies event data.  
        /// </param>
        private void OnHighlightMethodInfo(HighlightMethodInfoEventArgs e)
        {
            OnEvent(EvtKeyHighlightMethodInfo, this, e);
        }

        private void OnIcpHighlightMethodInfo(IcpHighlightMethodInfoEventArgs e)
        {
            OnEvent(EvtKeyIcpHighlightMethodInfo, this, e);
        }

        //Requirement No.35
        /// <summary>
        /// Event to be raised when request integration current target compound changed.
        /// </summary>
        public event EventHandler<IntegCompoundNavigateEventArgs> IntegNavigateChange
        {
            add { m_events.AddHandler(EvtKeyIntegNavigationChange, value); }
            remove { m_events.RemoveHandler(EvtKeyIntegNavigationChange, value); }
        }

        /// <summary>
        /// Raises IntegCompoundNavigate event.
        /// </summary>
        /// <param name="e">Specifies event data.</param>
        private void OnIntegCompoundNavigate(IntegCompoundNavigateEventArgs e)
        {
            OnEvent(EvtKeyIntegNavigationChange, this, e);
        }

        /// <summary>
        /// Event to be raised when request method current target compound changed.
        /// </summary>
        public event EventHandler<MethodCompoundNavigateEventArgs> MethodNavigateChange
        {
            add { m_events.AddHandler(EvtKeyMethodNavigationChange, value); }
            remove { m_events.RemoveHandler(EvtKeyMethodNavigationChange, value); }
        }

        /// <summary>
        /// Raises MethodCompoundNavigate event.
        /// </summary>
        /// <param name="e">Specifies event data.</param>
        private void OnMethodCompoundNavigate(MethodCompoundNavigateEventArgs e)
        {
            OnEvent(EvtKeyMethodNavigationChange, this, e);
        }

        /// <summary>
        /// Event to be raised when method edit task mode information is changed.
        /// </summary>
        public event EventHandler<EditMethodTaskModeChangeInfoEventArgs> EditMethodTaskChangeInfo
        {
            add { m_events.AddHandler(EvtKeyEditMethodTaskChangeInfo, value); }
            remove { m_events.RemoveHandler(EvtKeyEditMethodTaskChangeInfo, value); }
        }

        /// <summary>
        /// Raises EditMethodTaskChangeInfo event.
        /// </summary>
        /// <param name="e">Specifies event data.</param>
        private void OnEditMethodTaskChangeInfo(EditMethodTaskModeChangeInfoEventArgs e)
        {
            OnEvent(EvtKeyEditMethodTaskChangeInfo, this, e);
        }

        /// <summary>
        /// Informs EditMethodTaskModeChange Event
        /// </summary>
        /// <param name="task"></param>
        public void InformMethodEditTaskModeChange(MethodEditTaskMode task)
        {
            OnEditMethodTaskChangeInfo(new EditMethodTaskModeChangeInfoEventArgs(task));
        }

        //Requirement No.41
        /// <summary>
        /// QCSampleNavigateChange
        /// </summary>
        public event EventHandler<QCSampleNavigateEventArgs> QCSampleNavigateChange
        {
            add { m_events.AddHandler(EvrKeyQCSampleNavigationChange, value); }
            remove { m_events.RemoveHandler(EvrKeyQCSampleNavigationChange, value); }
        }

        /// <summary>
        /// Raises QCSampleNavigate event.
        /// </summary>
        /// <param name="e">Specifies event data.</param>
        private void OnQCSampleNavigate(QCSampleNavigateEventArgs e)
        {
            OnEvent(EvrKeyQCSampleNavigationChange, this, e);
        }

        ///<summary>
        /// Event FQOutlierEnabledChange for Fq outlier enabled changed event
        ///</summary>
        public event EventHandler<FQOutlierEnabledChangeEventArgs> FQOutlierEnabledChange
        {
            add { m_events.AddHandler(EvtKeyFQOutlierEnabledChange, value); }
            remove { m_events.RemoveHandler(EvtKeyFQOutlierEnabledChange, value); }
        }

        /// <summary>
        /// Raises FQOutlierEnabledChange event.
        /// </summary>
        /// <param name="e">Specifies event data.</param>
        private void OnFQOutlierEnabledChange(FQOutlierEnabledChangeEventArgs e)
        {
            OnEvent(EvtKeyFQOutlierEnabledChange, this, e);
        }

        /// <summary>
        /// Sets navigating tree node incorresponding to the command executed.
        /// </summary>
        private void NavigateByCommand(AppCommandBase cmd)
        {
            CmdAddRowBase cmdAddRow = cmd as CmdAddRowBase;
            if (cmd is CmdAddMethodTargetCompound)
            {
                // The explicit casts depend on OnCommandEnd having already filtered the command
                // type, and on each add command deriving from CmdAddRowBase and carrying a row id
                // of the matching type. Otherwise the cast throws InvalidCastException, or
                // cmdAddRow is null.
                TargetCompoundRowId methodRowId = (TargetCompoundRowId)cmdAddRow.RowId;
                NavigateCompound(methodRowId.CompoundId);
            }
            else if (cmd is CmdAddMethodTargetQualifier)
            {
                TargetQualifierRowId methodRowId = (TargetQualifierRowId)cmdAddRow.RowId;
                NavigateQualifier(methodRowId.CompoundId, methodRowId.QualifierId);
            }
            else if (cmd is CmdAddMethodCalibration)
            {
                CalibrationRowId methodRowId = (CalibrationRowId)cmdAddRow.RowId;
                NavigateCalibration(methodRowId.CompoundId, methodRowId.LevelId);
            }
        }

        private void OnEvent(object key, object sender, EventArgs e)
        {
            // GetInvocationList may give null when nothing is subscribed. Handlers are then
            // invoked through m_state.FireEvent.
            Delegate[] handlers = m_events.GetInvocationList(key);
            if (handlers != null) m_state.FireEvent(handlers, sender, e);
        }

        private QuantitationDataSet.BatchRow MethodOneBatchRow//Requirement No.15 Task.320
        {
            // The session is looked up on every access, so consecutive reads may return different
            // rows if the session changes between them. Null once the session has ended: a script
            // ends it on its own thread while the window still updates its tools.
            get
            {
                AppCommandContext context = this.m_state.Context;
                return MethodSetupSession.IsActive(context) ? MethodSetupSession.GetInstance(context).BatchWideMethodRow : null;
            }
        }

        private void OnCommandEnd(object sender, CommandEventArgs e)
        {
            // Only row-adding commands move the selection to the new row. Import and clear return
            // to Sample Info, so the selection is not left on a compound id from the previous
            // method content.
            if (e.Command is CmdAddMethodTargetCompound || e.Command is CmdAddMethodTargetQualifier ||
                 e.Command is CmdAddMethodCalibration)
            {
                // if a row is added, navigate to the corresponding row in Method Editor.
                NavigateByCommand((AppCommandBase)e.Command);
            }
            else if (e.Command is CmdImportMethodFromAcquisition)
            {
                this.NavigateSample();
            }
            else if (e.Command is CmdMethodClear)
            {
                NavigateSample();
            }
        }

        private void OnCommandStart(object sender, CommandEventArgs e)
        {
            if (!(e.Command is CmdOpenIntegStandardData))
            {
                return;
            }
            // The integration compound id is reset when standard data starts opening, so an id
            // from the previous file is not reported for the new one.
            this.m_crntIntegDataCompoundID = -1;
        }

        /// <summary>
        /// set current integration data compound id
        /// </summary>
        /// <param name="batchID"></param>
        /// <param name="sampleID"></param>
        /// <param name="compoundID"></param>
        public void InformIntegNavigateChange(short batchID, short sampleID, short compoundID)
        {
            // The id is stored before the event is raised, so handlers reading
            // CurrentIntegDataCompoundID see the new value.
            this.m_crntIntegDataCompoundID = compoundID;
            OnIntegCompoundNavigate(new IntegCompoundNavigateEventArgs(batchID, sampleID, compoundID));
        }

        /// <summary>
        /// set current method data compound id
        /// </summary>
        /// <param name="batchID"></param>
        /// <param name="sampleID"></param>
        /// <param name="compoundID"></param>
        public void InformMethodNavigateChange(short batchID, short sampleID, short compoundID)
        {
            // The id is stored before the event is raised, so handlers reading
            // CurrentMethodDataCompoundID see the new value.
            this.m_crntMethodDataCompoundID = compoundID;
            OnMethodCompoundNavigate(new MethodCompoundNavigateEventArgs(batchID, sampleID, compoundID));
        }

        /// <summary>
        /// inform QC Sample navigate.
        /// </summary>
        /// <param name="groupID"></param>
        /// <param name="qcSampleID"></param>
        public void InformQCSampleNavigateChange(short groupID, short qcSampleID, QCConfigDataSet.QCSampleRow[] selQCSampleRows)
        {
            // The selection is replaced, not merged. A null array makes AddRange throw
            // ArgumentNullException after the list has already been cleared.
            this.m_selQCSmaples.Clear();
            this.m_selQCSmaples.AddRange(selQCSampleRows);
            OnQCSampleNavigate(new QCSampleNavigateEventArgs(groupID, qcSampleID));
        }

        /// <summary>
        /// Inform Fq-Outlier change
        /// </summary>
        public void InformFQOutlierEnabledChange(string category, bool newValue)
        {
            this.OnFQOutlierEnabledChange(new FQOutlierEnabledChangeEventArgs(category, newValue));
        }

        internal bool HasDataModeOfSample
        {
            get
            {
                QuantitationDataSet.BatchRow batchRow = this.MethodOneBatchRow;
                if (batchRow == null)
                {
                    return false;
                }

                return !batchRow.IsDataModeOfSampleNull();
            }
        }

        internal string DataModeOfSampleInBatch
        {
            get
            {
                string dataModeOfSampleInBatch = string.Empty;
                if (this.HasDataModeOfSample)
                {
                    // The row is fetched again because each MethodOneBatchRow access repeats the
                    // session lookup. The null check guards against the row having gone since
                    // HasDataModeOfSample ran.
                    QuantitationDataSet.BatchRow batchRow = this.MethodOneBatchRow;
                    if (batchRow == null)
                    {
                        return dataModeOfSampleInBatch;
                    }
                    dataModeOfSampleInBatch = batchRow.IsDataModeOfSampleNull() ? string.Empty : batchRow.DataModeOfSample;
                }
                return dataModeOfSampleInBatch;
            }
        }

        internal string EnabledAnalysisMethods
        {
            get
            {
                QuantitationDataSet.BatchRow batchRow = this.MethodOneBatchRow;
                if (batchRow == null)
                {
                    return string.Empty;
                }

                // A null column yields an empty string, the same as a missing batch row.
                if (!batchRow.IsEnabledAnalysisMethodsNull())
                {
                    return batchRow.EnabledAnalysisMethods;
                }

                return string.Empty;
            }
        }
    }
}
