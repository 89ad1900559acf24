/*
 * Central application state and command surface passed to add-ins and exposed to scripts. It runs
 * commands by Type; hands out the main frame, each named pane interface and the toolbars; shows
 * dialogs and messages; and exposes the current batch, sample, compound and method state along
 * with navigation, undo, processing and reporting calls. Sample and compound ids are short
 * throughout, and lists of sample ids come back as short arrays. The same file declares
 * IWorktablePane, the grid pane that WorktablePane returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Quant = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IUiState
    {
        /// <summary>
        /// The command is chosen by its Type, and params lets callers pass zero or more arguments;
        /// the result comes back as object for the caller to cast.
        /// </summary>
        object ExecuteCommand( Type commandType, params object[] parameters );

        /// <summary>
        /// Has the same signature as ExecuteCommand, so a call can switch between the two without
        /// changing its arguments.
        /// </summary>
        object ExecuteCommandWithProgressDialog(Type commandType, params object[] parameters);

        void ShowExceptionMessage( Exception e );
        IMainFrame MainFrame { get; }
        IPane ActivePane { get; }
        IWorktablePane WorktablePane { get; }
        IChromSpecPane ChromSpecPane { get; }
        ICalCurvePane CalCurvePane { get; }
        IStatusBar StatusBar { get; }
        IMethodTablePane MethodTablePane { get; }
        IMethodTasksPane MethodTasksPane { get; }
        IMethodErrorListPane MethodErrorListPane { get; }
        ISQBasicParameter SQBasicParameter { get; }
        /// <summary>
        /// GetPane returns only the base IPane, so a caller needing a specific pane interface must
        /// cast the result or use the typed properties above.
        /// </summary>
        IPane GetPane( string paneId );

        void ExceptionAbort( Exception e );
        string[] ToolbarIds { get; }
        IToolbar GetToolbar( string id );
        IToolState GetTool( string id );

        /// <summary>
        /// These five dialog and message members match the set declared on IQCConfigUIState
        /// signature for signature; the ShowDialog overloads and the text ShowMessage return
        /// DialogResult.
        /// </summary>
        DialogResult ShowDialog( Form dialogForm );
        DialogResult ShowDialog( CommonDialog dialog );
        DialogResult ShowMessage( string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon );
        void ShowMessage( Exception e );
        void CloseMainForm();
        bool HasBatch { get; }
        string BatchDirectory { get; }
        string BatchFileName { get; }
        bool IsBatchDirty { get; }
        short CurrentBatchId { get; }
        short CurrentSampleId { get; }
        short CurrentCompoundId { get; }
        bool IsCurrentSampleValid { get; }
        bool IsCurrentTargetCompoundValid { get; }
        bool HasIstd { get; }
        short GetCurrentIstdCompoundId();
        string GetCurrentIstdCompoundName();

        // Recent batches
        string[] RecentBatches { get; }
        void ClearRecentBatches();
        /// <summary>
        /// Takes the path and the file name separately, while RecentBatches returns one string per
        /// entry.
        /// </summary>
        void AddRecentBatch( string batchPath, string batchFile );
        void NewBatchWizard();

        bool CanUndo { get; }
        bool CanRedo { get; }
        void Undo();
        void Redo();
        /// <summary>
        /// Each Prev and Next command pairs with a Has flag of the same name, for samples,
        /// compounds and the Twelve compound variants.
        /// </summary>
        bool HasPrevSample { get; }
        bool HasNextSample { get; }
        bool HasPrevCompound { get; }
        bool HasNextCompound { get; }
        void PrevSample();
        void NextSample();
        void PrevCompound();
        void NextCompound();
        bool HasPrevTwelveCompound { get; }
        bool HasNextTwelveCompound { get; }
        void PrevTwelveCompound();
        void NextTwelveCompound();
        void NavigateSample( short sampleId );
        void NavigateCompound( short compoundId );

        /// <summary>
        /// Three overloads: no arguments; an exception-message flag; and that flag plus a sample
        /// id, a specific-order flag and a force flag. Each returns bool.
        /// </summary>
        bool ProcessBatch();
        bool ProcessBatch( bool showExceptionMsg );
        bool ProcessBatch( bool showExceptionMsg, short sampleID, bool specificOrder, bool force );
        void ClearResults( bool clearCalibration );

        bool CanEditMethod { get; }
        bool EditingMethod { get; }
        bool CanImportMethodToBatch { get; }
        IEditMethodState EditMethodState { get; }
        IBatchDataSet BatchDataSet { get; }
        IMethodDataSet MethodDataSet { get; }
        IGenerateReport GenerateReport { get; }
        void SaveGraphicsSettingsTo( string file );


        /// <summary>
        /// Synchronous form; BeginRunScript and EndRunScript below follow the .NET asynchronous
        /// pattern for the same Stream input.
        /// </summary>
        void RunScript( Stream stream );

        void ShowAboutBox();

        ISelectRowsDialog CreateSelectRowsDialog();

        /// <summary>
        /// ISynchronizeInvoke lets code on another thread check InvokeRequired and marshal calls
        /// through Invoke or BeginInvoke onto the thread that owns the object.
        /// </summary>
        ISynchronizeInvoke SynchronizeInvoke { get; }
        IToolbarsManager ToolbarsManager { get; }

        /// <summary>
        /// Standard Begin/End pair: pass the IAsyncResult returned here to EndRunScript, which
        /// returns object; callback and asyncState follow the usual asynchronous pattern.
        /// </summary>
        IAsyncResult BeginRunScript( Stream stream, AsyncCallback callback, object asyncState );

        object EndRunScript( IAsyncResult result );

        short CurrentLevelId { get; }

        short CurrentQualifierId { get; }

        /// <summary>
        /// Settable, so callers can replace the whole string-to-string dictionary, not only its
        /// entries.
        /// </summary>
        Dictionary<string, string> ImportedCopiedFile { get; set; }

        string GetAnalysisMode { get; }

        void InformChromTuneStepChange(ChromTuneStepSampleMode SampleMode, int TuneStep);

        string GetReportTemplateFullPath(ReportTemplateXmlItems ReportTemplateType);
        void ShowNumberFormat();

        WorktableTabKey CurrentWorktableTabKey { get; }
        void ShowSQBasicParametersDialog();
        bool IsSQBasicParametersDialogShown { get; }

        WindowLayout WindowLayout { get; set; }

        WindowLayout MethodWindowLayout { get; set; }

        bool IsAnalyzeDirty { get; }

        ISQFactorInfoCollection GetSQFactorInfoCollection(SemiQFactorType type, short sampleID);

        string CurrentDataPath { get; }
        bool CurrentDataValid { get; }

        bool CanImportSample(string dataFilePath);
        bool HasDataModeOfSample { get; }
        string DataModeOfSampleInBatch { get; }
        string GetDataModeOfSampleFrom(string dataFilePath);

        bool IsCommandRunning { get;}

        short GetSampleIDFrom(string dataFileName);

        short LatestSampleID { get; }

        bool GetCheckedAnalysisMode(EnabledAnalysisMethodsXmlItems item);

        Dictionary<ReportTemplateXmlItems, string> ReportTemplateFiles();

        bool GetMasterCFDirty(short batchId, short sampleId, short compoundId, MasterCurveFitFactor xmlItem);
        /// <summary>
        /// Must assign istdScope before returning normally, so callers can read it whatever the
        /// bool result.
        /// </summary>
        bool GetMasterIstdDirty(short batchId, short sampleId, short compoundId, out string istdScope);

        bool IsCustomDataDirty { get; }

        bool IsCurrentSampleCalibCategory { get; }

        bool IsExistCustomISTDCrntSample { get; }

        short[] GetSampleIDsWithSameCal(short calibrationID);

        IReportInfo GetReportInfo(short[] sampleIDs);

        IReportInfo GetReportInfo(short[] sampleIDs, short[] selectedSampleIDs);

        short[] SelectedSampleIDs { get; }

        bool CheckAnalyzeNeed(string message);

        bool ChromatoOptionOn { get; }

        bool IntelligentSeqOptionOn { get; }

        bool ShouldReIdentifyCalID { get; }

        bool IsMasterDataDirty { get; }

        bool IsOnline { get; }

        bool ProcessingFlagFromMenu { get; set; }

        bool QCCheckOn { get; }
        bool PowerSaveMode { get; set; }

        short[] AllSampleIDs { get; }

        /// <summary>
        /// ref means the caller must initialise scriptFile before the call and may find it replaced
        /// afterwards; the bool result is returned separately.
        /// </summary>
        bool GetCustomAction(ref string scriptFile);

        bool HasOnlyDummyRow { get; }

        bool IsAcquisition { get; }

        /// <summary>
        /// SetAcquisitionMode and ReleaseAcqusitionMode both take a Form, so a release call can
        /// name the form that was passed to the set call.
        /// </summary>
        void SetAcquisitionMode(Form form);

        void ReleaseAcqusitionMode(Form form);

        bool IsProcessFromAcqRunning { get; }

        short[] CurrentFilteredCompoundIds { get; }

        short[] CurrentOrderedSampleIds { get; }

        bool IsCalCategorySample( string sampleType );

        bool IsQuickFQBatchReport { get; }

        bool IsMSA { get; } 
    }

    /// <summary>
    /// Worktable pane: IPane and IGrid plus display-mode flags, sample-type visibility keyed by
    /// type string, outlier filters each with a type and a dialog, an ISTD stability graph, fill,
    /// auto-review and process-order members.
    /// </summary>
    public interface IWorktablePane : IPane, IGrid
    {
        bool MultiCompound { get; set; }
        bool SimpleConcMode { get; set; }
        bool SimpleCountMode { get; set; }
        bool DetailMode { get; set; }
        bool LockSampleColumns { get; set; }
        bool DisplayAllSampleTypes { get; set; }
        /// <summary>
        /// Get and Set use the same sample-type string as key with a bool value;
        /// DisplayAllSampleTypes is a separate flag.
        /// </summary>
        bool GetDisplaySampleType( string type );
        void SetDisplaySampleType( string type, bool display );
        bool FilterOutliers { get; set; }
        OutlierFilterType OutlierFilterType { get; set; }
        void ShowOutliersDialog();
        bool FilterSQOutliers { get; set; }
        SQOutlierFilterType SQOutlierFilterType { get; set; }
        void ShowSQOutliersDialog();
        void ShowIstdStabilityGraph();
        bool HasIstdStabilityGraph { get; }

        bool HasRow { get; }

        bool HasISTD { get; }
        void ShowOutlierColumns();
        bool CanStartAutoReview { get; }
        void StartAutoReview( bool reviewCompounds );
        void FillDown();
        bool CanFillDown { get; }
        bool GroupByStyle { get; set; }
        bool CanGroupByStyle { get; }
        void ClearSelectedCells();
        void ISTDReferenceFile();
        bool CanResetISTDReferenceValue { get; }
        void AllAnalysisExcelExport(string filepath);

        void DisplayFQSamplesOnly(string outlierType);
        /// <summary>
        /// Queried with the same outlierType string that DisplayFQSamplesOnly takes; the SQ pair
        /// below has the same shape.
        /// </summary>
        bool GetStateDiaplyFQSamplesOnly(string outlierType);

        void DisplaySQSamplesOnly(string outlierType);
        bool GetStateDiaplySQSamplesOnly(string outlierType);

        bool SpecifyProcessOrder { get; set; }
        DialogResult ShowSpecifyProcessOrderDialog();

        void ShowUserColumnSettingsDialog();

        CompoundKeySortType CompoundKeySortType { get; set; }

        void ExpandRowAfterProcess(short sampleId);
        void ScrollToCurrentElement();

        void ResetSamplesOrder();

        /// <summary>
        /// Nothing in the interface makes EndAddSamples follow BeginAddSamples; any pairing rule
        /// lies with callers and implementations.
        /// </summary>
        void BeginAddSamples();
        void EndAddSamples();

        void VerifyNavigateWorktableRow();

        bool RejectColumnForRepData { get; set; }

        void DoConcMode();

        void DoCountMode();

        /// <summary>
        /// Changes the tab by key; IUiState.CurrentWorktableTabKey, which is read-only, reports the
        /// same WorktableTabKey type.
        /// </summary>
        void ChangeWorktableTabTo(WorktableTabKey tabKey);

        int GetCalibrationGropCount();
    }
}
