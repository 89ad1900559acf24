/*
 * A Windows Forms dialog collects report options and turns them into queued report work: the
 * output folder, sample and/or batch reports, method-defined or user-picked Excel templates, which
 * samples to cover, printer and whether to keep intermediate files. Callers configure it with
 * SetReportInfo, and with SetUserConfiguration when it is opened from the main menu, before
 * showing it. Load derives a default report name, fills the printer list and sets the template
 * file filter. OK validates templates and then contents, optionally saves settings, and calls
 * PerformOK. PerformOK writes XML data and pushes one graphics task plus one Excel task per
 * template onto a named task queue. Fields such as BatchFile, SampleID and ReportDataOutputFolder
 * are overwritten during generation and read by the task factory methods, so they must be set
 * before those factories run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using DrawingPrinting = System.Drawing.Printing;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using System.Drawing;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// Summary description for GenerateReportDialog.
    /// </summary>
	public class GenerateReportDialog : System.Windows.Forms.Form {
        #region member fields

        /// <summary>
        /// Trace category strings; the error and enter variants are passed as the category argument
        /// of Trace.WriteLineIf calls further down.
        /// </summary>
        private const string CatBase = "GenerateReportDialog";
        private const string CatError = "[ERROR] GenerateReportDialog";
        private const string CatEnter = "[ENTER] GenerateReportDialog";
        private const string CatFinish = "[FINISH] GenerateReportDialog";

        /// <summary>
        /// Sentinel SampleID for a batch-wide report: GenerateBatchReport sets it, and
        /// CreateGraphicsTask passes it to the graphics task in place of a real sample number.
        /// </summary>
        private const short ALL_SAMPLE_DATA = -999;

        private string  m_batchFile;
        private string  m_batchFolder;
        private string  m_templateFile;
        /// <summary>
        /// Set at Load from GenerateReportFileName, then overwritten in GenerateQuedTasks with each
        /// template's report path.
        /// </summary>
        private string  m_reportFile;
        private string  m_dataFileName;
        /// <summary>
        /// Relative subfolder such as "REPORTDATA_&lt;prefix&gt;\", set per GenerateQuedTasks call.
        /// It is appended to the report folder for graphics output and for the Excel result file,
        /// so it must keep its trailing backslash.
        /// </summary>
        private string  m_reportDataOutputFolder;
        /// <summary>
        /// Supplied by the caller through BatchID; used to filter Batch rows when all samples are
        /// reported and passed to the XML generators.
        /// </summary>
        private short   m_batchID;
        private short   m_sampleID;
        /// <summary>
        /// Starts as the caller's selection from SetReportInfo; GenerateSampleIDs replaces it with
        /// every sample of the batch when the all-samples option is chosen.
        /// </summary>
        private short[] m_sampleIDs;
        /// <summary>
        /// False after construction; either report generator sets it to true, and CreateExcelTask
        /// copies it into every Excel task.
        /// </summary>
        private bool    m_isInSequence;
        private string  m_sampleType;
        /// <summary>
        /// Snapshot of ReportFolder taken at the start of PerformOK, which by then ends in a
        /// backslash. Report file names are appended to it by plain concatenation.
        /// </summary>
        private string  m_worksheetFolder;
        /// <summary>
        /// Per-sample method templates used only when no report info was supplied; only the values
        /// (template paths) are read.
        /// </summary>
        private Dictionary<ReportTemplateXmlItems, string> m_templateFiles;
        /// <summary>
        /// Batch method templates from the report info; ValidateReportTemplates requires it to be
        /// non-empty when batch method templates are chosen.
        /// </summary>
        private Dictionary<ReportTemplateXmlItems, string> m_batchTemplateFiles;
        
        private AppCommandContext       m_appCmdContext;

        private QCConfigDataSet                         m_qcDataSet;
        private IReportInfo                             m_reportInfo;
        /// <summary>
        /// Becomes true only in SetUserConfiguration and decides whether OK writes the control
        /// states back to ReportConfiguration.
        /// </summary>
        private bool                                    m_fromMainMenu;
                
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button             m_btnOK;
        private System.Windows.Forms.Button             m_btnCancel;
        private System.Windows.Forms.GroupBox           m_grpFolder;
        private System.Windows.Forms.Button             m_btnBrowse;
        private System.Windows.Forms.GroupBox           groupBox2;
        private System.Windows.Forms.GroupBox           m_grpTemplate;
        private System.Windows.Forms.Button             m_btnBrowseTemplate;
        private System.Windows.Forms.OpenFileDialog     m_dialogOpenTemplate;
        private System.Windows.Forms.GroupBox           m_grpDataType;
        internal System.Windows.Forms.RadioButton       m_radioMethodTemplates;
        internal System.Windows.Forms.TextBox           m_txtFolder;
        internal System.Windows.Forms.CheckBox          m_chkPrinter;
        internal System.Windows.Forms.ComboBox          m_cmbPrinter;
        internal System.Windows.Forms.TextBox           m_txtTemplate;
        internal System.Windows.Forms.RadioButton       m_radioAllSamples;
        internal System.Windows.Forms.RadioButton       m_radioSelectedSamples;
        internal System.Windows.Forms.RadioButton       m_radioSelectedTemplate;
        private System.Windows.Forms.GroupBox           grpBatchReport;
        private System.Windows.Forms.CheckBox           m_chkSampleReport;
        private System.Windows.Forms.CheckBox           m_chkBatchReport;
        private System.Windows.Forms.RadioButton        m_radioBatchSelectedTemplates;
        private System.Windows.Forms.Button             m_btnBrowseBatchTemplate;
        private System.Windows.Forms.TextBox            m_txtBatchTemplate;
        internal System.Windows.Forms.RadioButton       m_radioBatchMethodTemplates;
        private System.Windows.Forms.CheckBox           m_chkKeepIntermediateFiles;

        #endregion

        #region constructor
		/// <summary>
		/// The batch template text box and browse button start disabled because the batch
		/// method-template radio is checked by default. Its sibling's CheckedChanged handler only
		/// runs when the state changes, so the initial state has to be set here.
		/// </summary>
		public GenerateReportDialog()
        {
			InitializeComponent();
            m_isInSequence = false;
            m_fromMainMenu = false;

            m_txtBatchTemplate.Enabled      = false;
            m_btnBrowseBatchTemplate.Enabled= false;
        }
        #endregion
        #region public methods

        /// <summary>
        /// Loads persisted report settings into the controls and marks the dialog as opened from
        /// the main menu, so that a successful OK saves them back. Assigning Checked on a radio
        /// raises CheckedChanged, so the template boxes become enabled or disabled to match the
        /// loaded choice.
        /// </summary>
        public void SetUserConfiguration() {
            m_fromMainMenu                  = true;

            m_chkSampleReport.Checked       = ReportConfiguration.SampleReport;
            m_radioMethodTemplates.Checked = ReportConfiguration.SampleReportMethodTemplate;
            m_radioSelectedTemplate.Checked = ReportConfiguration.SampleReportSelectedTemplate;
            m_txtTemplate.Text              = ReportConfiguration.SampleReportSelectedTemplateFileName;

            m_radioAllSamples.Checked       = ReportConfiguration.SampleReportAllSamplesReported;
            m_radioSelectedSamples.Checked  = ReportConfiguration.SampleReportSelectedSamplesReported;

            m_chkBatchReport.Checked                = ReportConfiguration.BatchReport;
            m_radioBatchMethodTemplates.Checked     = ReportConfiguration.BatchReportMethodTemplate;
            m_radioBatchSelectedTemplates.Checked   = ReportConfiguration.BatchReportSelectedTemplate;
            m_txtBatchTemplate.Text                 = ReportConfiguration.BatchReportSelectedTemplateFileName;

            m_chkPrinter.Checked            = ReportConfiguration.Print;
            m_chkKeepIntermediateFiles.Checked = ReportConfiguration.KeepIntermediateFiles;
        }
        /// <summary>
        /// Mirror of SetUserConfiguration. btnOK_Click calls it only after both validation passes
        /// succeed, so settings that fail validation are never persisted.
        /// </summary>
        private void SaveUserConfiguration() {
            ReportConfiguration.SampleReport                        = m_chkSampleReport.Checked;
            ReportConfiguration.SampleReportMethodTemplate          = m_radioMethodTemplates.Checked;
            ReportConfiguration.SampleReportSelectedTemplate        = m_radioSelectedTemplate.Checked;
            ReportConfiguration.SampleReportSelectedTemplateFileName= m_txtTemplate.Text;

            ReportConfiguration.SampleReportAllSamplesReported      = m_radioAllSamples.Checked;
            ReportConfiguration.SampleReportSelectedSamplesReported = m_radioSelectedSamples.Checked;

            ReportConfiguration.BatchReport                             = m_chkBatchReport.Checked;
            ReportConfiguration.BatchReportMethodTemplate               = m_radioBatchMethodTemplates.Checked;
            ReportConfiguration.BatchReportSelectedTemplate             = m_radioBatchSelectedTemplates.Checked;
            ReportConfiguration.BatchReportSelectedTemplateFileName     = m_txtBatchTemplate.Text;

            ReportConfiguration.Print                   = m_chkPrinter.Checked;
            ReportConfiguration.KeepIntermediateFiles = m_chkKeepIntermediateFiles.Checked;

        }

        /// <summary>
        /// Must be called before the dialog is shown. Because of the "as" cast, a context of
        /// another type is treated like a missing one and raises ArgumentNullException before any
        /// field is changed. The remaining assignments copy folder, file, selected samples and
        /// batch templates from the info. The QC data set becomes null if it is not a
        /// QCConfigDataSet.
        /// </summary>
        public void SetReportInfo(IReportInfo info)
        {
            AppCmdContext   = info.GetAppCommandContext() as AppCommandContext;
            if (AppCmdContext == null)
            {
                throw new ArgumentNullException("AppCmdContext");
            }

                 m_reportInfo   = info;

                 BatchFolder    = info.BatchFolder;
                 BatchFile      = info.BatchFileName;
                 SampleIDs      = info.SelectedSampleIDs;
                 ReportFolder   = info.ReportFolder;

            BatchTemplateFiles = info.BatchTemplate;
            QCConfigDataSet = info.GetQCConfigDataSet() as QCConfigDataSet;
        }

        #endregion
        #region properties
        // class properties
        public AppCommandContext AppCmdContext{
            get             { return m_appCmdContext;}
            set             {m_appCmdContext = value;}
        }
        public string BatchFolder {
		    get	 { return m_batchFolder; }
		    set	 { m_batchFolder = value; }
	    }
            
        public string BatchFile     {
		    get	 { return m_batchFile; }
		    set	 { m_batchFile = value; }
	    }
        public short BatchID        {
            get     { return m_batchID;}
            set     { m_batchID = value;}
        }
        
	    /// <summary>
	    /// Backed directly by the folder text box rather than a field. The setter places the caret
	    /// at the end so the tail of a long path stays in view.
	    /// </summary>
	    public string ReportFolder {
		    get	 { return m_txtFolder.Text; }
		    set	 { m_txtFolder.Text = value; 
                    PathAlign(m_txtFolder);}
	    }

        public QCConfigDataSet QCConfigDataSet {
            get { return m_qcDataSet; }
            set { m_qcDataSet = value;}
        }
        public string TemplateFile {
            get { return m_templateFile; }
            set { m_templateFile = value; }
        }
        public Dictionary<ReportTemplateXmlItems, string> TemplateFiles {
            get { return m_templateFiles; }
            set { m_templateFiles = value; }
        }

        public Dictionary<ReportTemplateXmlItems, string> BatchTemplateFiles {
            get { return m_batchTemplateFiles; }
            set { m_batchTemplateFiles = value; }
        }
        
        public string SampleType {
            get { return m_sampleType; }
            set { m_sampleType = value; }
        }
        private string ReportFile {
            get { return m_reportFile; }
            set { m_reportFile = value; }
        }
        public string DataFileName {
            get { return m_dataFileName;}
            set { m_dataFileName = value;}
        }
        public short   SampleID {
            get { return m_sampleID; }
            set { m_sampleID = value; }
        }
        
        public short[] SampleIDs {
            get { return m_sampleIDs; }
            set { m_sampleIDs = value; }
        }
        public bool PrintMethodTemplates {
            get { return m_radioMethodTemplates.Checked; }
            set { m_radioMethodTemplates.Checked = true; }
        }
        public bool IsInSequence {
            get { return m_isInSequence; }
            set { m_isInSequence = value; }
        }
        public bool BatchReportGeneration{
            get { return m_chkBatchReport.Checked; }
            set { m_chkBatchReport.Checked = value; }
        }
        public bool SampleReportGeneration {
            get { return m_chkSampleReport.Checked; }
            set { m_chkSampleReport.Checked = value;}
        }

        /// <summary>
        /// When nothing is selected the index is -1 and the Items indexer throws; the exception is
        /// traced and an empty string is returned instead.
        /// </summary>
        public string SelectedPrinter
        {
            get
            {
                try
                {
                    return (string)m_cmbPrinter.Items[SelectedPrinterIndex];
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex.Message);
                }

                return string.Empty;
            }
        }

        internal string ReportDataOutputFolder {
            get { return m_reportDataOutputFolder; }
            set { m_reportDataOutputFolder = value; }
        }
        /// <summary>
        /// Writing -1 clears the selection; an out-of-range index throws from the ComboBox.
        /// </summary>
        internal int SelectedPrinterIndex {
            get { return m_cmbPrinter.SelectedIndex; }
            set { m_cmbPrinter.SelectedIndex= (int)value; }
        }
        
        internal bool UseSampleMethodTemplate {
            get { return m_radioMethodTemplates.Checked; }
            set { m_radioMethodTemplates.Checked = value; }
        }
        internal bool UseBatchMethodTemplate {
            get { return m_radioBatchMethodTemplates.Checked; }
            set { m_radioBatchMethodTemplates.Checked = value; }
        }
        internal bool UseSelectedSamples {
            get { return m_radioSelectedSamples.Checked; }
            set { m_radioSelectedSamples.Checked = value; }
        }
        internal bool UsePrinter {
            get { return m_chkPrinter.Checked; }
            set { m_chkPrinter.Checked = value; }
        }
        
        #endregion
        #region protected methods (event handler)
        /// <summary>
        /// Printers are listed only when the queue service runs in a user process on this machine
        /// (in the queue program, or in its server that the program reaches as a client).
        /// Otherwise the combo stays empty.
        /// </summary>
        private void GenerateReportDialog_Load(object sender, System.EventArgs e) {
            // DesignMode skips runtime work such as printer enumeration while the form is open in
            // the designer.
            if (!DesignMode) {
                // Uses whatever TemplateFile the caller set before showing; btnOK_Click later
                // overwrites TemplateFile from the text box.
                m_reportFile = GenerateReportFileName(m_templateFile);

                m_cmbPrinter.Items.Clear();
                if (QueuedTaskConfiguration.ServiceType == ServiceType.LocalProcess
                    || ServiceType.RemoteUserProcess == QueuedTaskConfiguration.ServiceType) {
                    // Get a list of all printers installed on the local computer
                    using (DrawingPrinting.PrintDocument prnDoc = new DrawingPrinting.PrintDocument()) {
                        // The first entry is the default printer
                        string defaultprinter = prnDoc.PrinterSettings.PrinterName;
                        // An empty default-printer name is not listed, so index 0 is then simply
                        // the first installed printer.
                        if (!string.IsNullOrEmpty(defaultprinter)) {
                            this.m_cmbPrinter.Items.Add(defaultprinter);
                        }

                        //We assume the printer name does not have meaningful facing space..
                        foreach (String strPrinter in DrawingPrinting.PrinterSettings.InstalledPrinters) {
                            // Exact string comparison keeps the default printer from appearing
                            // twice, since it is already at index 0.
                            if (strPrinter != defaultprinter) {
                                m_cmbPrinter.Items.Add(strPrinter);
                            }
                        }

                        // Preselects the first entry, normally the default printer. With no
                        // printers SelectedIndex stays -1 and ValidateContents reports the missing
                        // printer if printing is checked.
                        if (m_cmbPrinter.Items.Count > 0) {
                            m_cmbPrinter.SelectedIndex = 0;
                        }
                    }
                }

                // The filter is rebuilt from the supported template extensions on each Load; see
                // CreateFileFilter for the resulting string.
                this.m_dialogOpenTemplate.Filter = CreateFileFilter();
            }
        }
        /// <summary>
        /// OK runs these steps in order: copy the template text, validate templates, validate
        /// contents, persist settings, normalise the folder, generate. Any failing step shows only
        /// its first message and leaves the dialog open.
        /// </summary>
        internal void btnOK_Click(object sender, System.EventArgs e) {
            // Copied first because ValidateReportTemplates and GenerateSampleSelectedTemplateList
            // read m_templateFile, not the text box.
            this.TemplateFile = m_txtTemplate.Text;

            ErrorMessage[] reportTemplateMessages = this.ValidateReportTemplates();
            if (reportTemplateMessages != null && 0 < reportTemplateMessages.Length) {
                //apply to UI
                UiUtilities.ShowMessage(this, reportTemplateMessages[0].Message, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Messages created with a null control are shown without moving the focus.
                if (reportTemplateMessages[0].Control != null) {
                    reportTemplateMessages[0].Control.Focus();
                }
                return;
            }

            ErrorMessage[] contentsMessages = ValidateContents();
            if (contentsMessages != null && 0 < contentsMessages.Length) {
                //apply to UI
                UiUtilities.ShowMessage(this, contentsMessages[0].Message, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (contentsMessages[0].Control != null) {
                    contentsMessages[0].Control.Focus();
                }
                return;
            }

            //save current configuration
            if (m_fromMainMenu) {
            SaveUserConfiguration();
            }

            // Make sure that we have a trailing \ on the path because we are going to combine it w/ other file names later..
            string basePath = this.ReportFolder;

            // For example "C:\Reports" becomes "C:\Reports\". The setter writes the text box back,
            // and later code builds paths by concatenating m_worksheetFolder with file names.
            if (!basePath.EndsWith("\\")) {
                basePath += "\\";
                this.ReportFolder = basePath;
            }

            // Errors from generation are shown as a warning and the method returns before setting
            // DialogResult itself.
            ErrorMessage[] operationMessages = PerformOK();
            if (operationMessages != null && 0 < operationMessages.Length) {
                UiUtilities.ShowMessage(this, operationMessages[0].Message, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Seeds the folder picker from the typed path by walking up to the nearest existing
        /// directory. For "D:\Out\New\Sub" where only "D:\Out" exists, the loop tries "D:\Out\New",
        /// then "D:\Out", and stops.
        /// </summary>
        private void m_btnBrowse_Click(object sender, System.EventArgs e) {
            string initialDir   = null;
            string dir          = m_txtFolder.Text;
            string path;
            try{
                if (!string.IsNullOrEmpty(dir)){
                    while (!Directory.Exists(dir)){
                        path = Path.GetDirectoryName(dir);

                        // When nothing on the path exists the walk reaches the root, then null;
                        // GetDirectoryName(null) returns null, which equals dir and ends the loop.
                        if (path == dir){     
                            break;                        
                        }

                        dir = path;
                        if (Directory.Exists(dir)){
                            break;
                        }
                    }

                    if (Directory.Exists(dir)){
                        initialDir = dir;
                    }
                }

            }catch(System.ArgumentException){
            }catch(System.IO.IOException){
            }
            string destinationFolder = null;

            using (DirectoriesDialog dogFolder = new DirectoriesDialog()){
                dogFolder.InitialDir     = initialDir;
                dogFolder.AllowMultiSelect = false;
                dogFolder.DirectoryMustExist= false;
                // Cancelling, or confirming with an empty selection, leaves the folder text
                // unchanged.
                if (!dogFolder.ShowDialog(this)){
                    return;
                }

                destinationFolder = dogFolder.Directories;
                if (string.IsNullOrEmpty(destinationFolder)){ 
                    return; 
                }
            }

            m_txtFolder.Text = destinationFolder;
            PathAlign(m_txtFolder);
        }

        private void m_btnCancel_Click(object sender, System.EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void m_chkPrinter_CheckedChanged(object sender, System.EventArgs e) {
            // The printer list can only be used while printing is checked. CreateExcelTask
            // independently drops the printer name when the box is unchecked.
            m_cmbPrinter.Enabled = m_chkPrinter.Checked;
        }
        

        private void GenerateReportDialog_FormClosing(object sender, FormClosingEventArgs e) {
        }

        /// <summary>
        /// The open dialog starts in the folder of the current template when that file exists, and
        /// in the shared report template folder otherwise. Path errors are swallowed so a malformed
        /// entry just leaves the text unchanged.
        /// </summary>
        private void m_btnBrowseTemplate_Click(object sender, System.EventArgs e) {
            string templateFile = m_txtTemplate.Text;
            try {
                if (!string.IsNullOrEmpty(templateFile)) {
                    if (File.Exists(templateFile)) {
                        string tempDir = Path.GetDirectoryName(templateFile);
                        this.m_dialogOpenTemplate.InitialDirectory = tempDir;
                    } else {
                        this.m_dialogOpenTemplate.InitialDirectory = CommonUtilities.ReportTemplateFolderPath;
                    }
                } else {
                    this.m_dialogOpenTemplate.InitialDirectory = CommonUtilities.ReportTemplateFolderPath;
                }

                DialogResult dogResult = m_dialogOpenTemplate.ShowDialog();
                // The text box is only updated on OK with a non-empty file name.
                if (dogResult == DialogResult.OK && !string.IsNullOrEmpty(m_dialogOpenTemplate.FileName)) {
                    m_txtTemplate.Text  = m_dialogOpenTemplate.FileName;
                }
            }catch (ArgumentException){
            }catch (IOException){
            }
        }

        /// <summary>
        /// Enables the template path and its browse button only while the selected-template option
        /// is active; method templates need no path.
        /// </summary>
        private void m_radioSelectedTemplate_CheckedChanged(object sender, System.EventArgs e) {
            if (m_radioSelectedTemplate.Checked) {
                m_txtTemplate.Enabled       = true;
                m_btnBrowseTemplate.Enabled = true; 
            } else {
                m_txtTemplate.Enabled = false;
                m_btnBrowseTemplate.Enabled = false;
            }
        }

        /// <summary>
        /// Same behaviour as the sample template browse, sharing the one OpenFileDialog but writing
        /// into the batch template box.
        /// </summary>
        private void m_btnBrowseBatchTemplate_Click(object sender, System.EventArgs e) {
            string templateFile = m_txtBatchTemplate.Text;
            try {
                if (!string.IsNullOrEmpty(templateFile)) {
                    if (File.Exists(templateFile)) {
                        string tempDir = Path.GetDirectoryName(templateFile);
                        this.m_dialogOpenTemplate.InitialDirectory = tempDir;
                    } else {
                        this.m_dialogOpenTemplate.InitialDirectory = CommonUtilities.ReportTemplateFolderPath;
                    }
                } else {
                    this.m_dialogOpenTemplate.InitialDirectory = CommonUtilities.ReportTemplateFolderPath;
                }

                DialogResult dogResult = m_dialogOpenTemplate.ShowDialog();
                if (dogResult == DialogResult.OK && !string.IsNullOrEmpty(m_dialogOpenTemplate.FileName)) {
                    m_txtBatchTemplate.Text = m_dialogOpenTemplate.FileName;
                }
            } catch (ArgumentException) {
            } catch (IOException) {
            }
        }
        #endregion
        #region internal methods
        
        /// <summary>
        /// Appends without checking for duplicates or changing the selection.
        /// </summary>
        internal void AddPrinter(string printer) {
            m_cmbPrinter.Items.Add(printer);
        }

        /// <summary>
        /// Collects template problems for whichever report types are checked and returns an empty
        /// array, never null, when all is well. Method templates are checked against the caller's
        /// selected samples, because GenerateSampleIDs only expands to all samples later, in
        /// PerformOK.
        /// </summary>
        private ErrorMessage[] ValidateReportTemplates()
        {
            List<ErrorMessage> messages     = new List<ErrorMessage>();
            if (m_chkSampleReport.Checked)
            {
                bool methodTemplateError    = false;

                if (m_radioMethodTemplates.Checked)
                {
                    Dictionary<ReportTemplateXmlItems, string> templates;
                    
                    // Every sample needs at least one method template from the report info. Any
                    // number of failing samples still produces just one message.
                    foreach (short sampleID in this.SampleIDs)
                    {
                        templates = this.m_reportInfo.GetSampleTemplate(sampleID);
                        if ((templates == null) || (templates.Count == 0))
                        {
                            methodTemplateError = true;
                        }
                    }
                }

                if (methodTemplateError)
                {
                    messages.Add(new ErrorMessage(null, Resources.ErrMsg_MethodTemplateNotSet));
                }


                // Selected templates are checked through m_templateFile, which btnOK_Click has
                // just copied from the text box.
                if (m_radioSelectedTemplate.Checked)
                {
                    this.ValidateSelectedTemplates(m_templateFile,messages);
                }
            }

            if (m_chkBatchReport.Checked)
            {
                if (m_radioBatchMethodTemplates.Checked)
                {
                    // A null or empty batch template dictionary yields the same "method template
                    // not set" message as for samples.
                    if ((BatchTemplateFiles == null) || (BatchTemplateFiles.Count == 0))
                    {
                        messages.Add(new ErrorMessage(null, Resources.ErrMsg_MethodTemplateNotSet));
                    }
                }

                if (m_radioBatchSelectedTemplates.Checked)
                {
                    this.ValidateSelectedTemplates(m_txtBatchTemplate.Text, messages);
                }
            }

            return messages.ToArray();
        }

        /// <summary>
        /// Appends up to two messages for one path: one if it is empty or does not exist, and one
        /// more if its extension is not supported.
        /// </summary>
        private void ValidateSelectedTemplates(string template, List<ErrorMessage> messages)
        {
            if (string.IsNullOrEmpty(template))
            {
                messages.Add(new ErrorMessage(null, Resources.ErrMsg_TemplateNotSelected));
            }
            else
            {
                if (!File.Exists(template))
                {
                    messages.Add(new ErrorMessage(null,Resources.ErrMsg_TemplateFileNotExist,template));
                }
            }

            List<string> acceptableFileExtensions = GetSupportedExcelTemplateExtension();

            bool matched = false;
            // Upper-casing with the invariant culture makes the extension test case-insensitive.
            // For example "Summary.xltx" becomes "SUMMARY.XLTX" and matches, while "Summary.xlsx"
            // adds the invalid-extension message.
            string upCaseTemplate       = template.ToUpper(CultureInfo.InvariantCulture);
            foreach (string extension in acceptableFileExtensions)
            {
                if (upCaseTemplate.EndsWith(extension))
                {
                    matched     = true;
                }
            }

            if (!matched)
            {
                messages.Add(new ErrorMessage(null, Resources.ErrMsg_InalidExcelExtension,template));
            }

        }
        /// <summary>
        /// Extensions are stored upper-case with their leading dot, so callers compare them against
        /// upper-cased paths. A new list is built on each call, so a caller may modify it freely.
        /// </summary>
        public static List<String> GetSupportedExcelTemplateExtension()
        {
            List<String> acceptableFileExtensions   = new List<string>();

            acceptableFileExtensions.Add(".XLTX");
            acceptableFileExtensions.Add(".XLTM");

            return acceptableFileExtensions;
        }
        /// <summary>
        /// This method validates the contents of the main dialog.  This includes validation
        /// of the dialog as a whole as well as validation of individual elements.
        /// </summary>
        /// <returns>An empty array if no validation errors were detected.  Otherwise, value.Length &gt; 0.</returns>
        public ErrorMessage[] ValidateContents() {
            List<ErrorMessage> messages     = new List<ErrorMessage>();
            string reportFolder             = m_txtFolder.Text;

            if (Directory.Exists(reportFolder)) {
                if (0 < Directory.GetDirectories(reportFolder).Length && 0 < Directory.GetFiles(reportFolder).Length) {
                    messages.Add(new ErrorMessage(m_txtFolder, Resources.ErrMsg_ReportFolderNotEmpty, null));
                }
            }

            if (m_chkPrinter.Checked) {
                // With printing checked, an empty printer list and an empty selected name each
                // produce a message tied to the control that should receive focus.
                if (m_cmbPrinter.Items.Count <= 0) {
                    messages.Add(new ErrorMessage(m_chkPrinter, Resources.ErrMsg_NoPrinter,reportFolder));
                }else if (m_cmbPrinter.Items.Count > 0 && m_cmbPrinter.SelectedItem.ToString().Length < 1) {
                    messages.Add(new ErrorMessage(m_cmbPrinter, Resources.ErrMsg_SelectPrinter, reportFolder));
                }
            }
            
            return messages.ToArray();
        }
        /// <summary>
        /// Repeatedly strips extensions until the value stops changing; GetFileNameWithoutExtension
        /// also drops any directory part. For example "C:\Data\Run1.b.bak" becomes "Run1.b", then
        /// "Run1", which is stable, so the loop ends.
        /// </summary>
        private static string TrimExtension(string str) {
            while (!string.IsNullOrEmpty(str) && str != Path.GetFileNameWithoutExtension(str)) {
                str = Path.GetFileNameWithoutExtension(str);
            }

            return str;
        }

        /// <summary>
        /// Generate the report name
        /// </summary>
        /// <returns></returns>
        private string GenerateReportFileName(string templateFile) {
            StringBuilder reportFileName = new StringBuilder(ReportTasksConfiguration.DefaultExcelReportFileNameFormat);
            
            string tempString           = string.Empty;
            string tempBatchFile        = string.Empty;

            tempString                  = this.BatchFolder;
            tempBatchFile               = this.BatchFile;

            string tempBatchFolder      = tempString;
            //"$(BatchName)"
            tempBatchFolder = tempBatchFolder.TrimEnd(new char[] {'\\', '/'});
            tempBatchFolder = TrimExtension(tempBatchFolder);
            reportFileName.Replace("$(BatchName)",tempBatchFolder);

            //"$(BatchFileName)"
            tempBatchFile = TrimExtension(tempBatchFile);
            reportFileName.Replace("$(BatchFileName)", tempBatchFile);

            //"$(TemplateName)"
            tempString = templateFile;
            tempString = TrimExtension(tempString);
            reportFileName.Replace("$(TemplateName)", tempString);

            return reportFileName.ToString();
        }        

        private string GetOpenTemplateInitialDir(string templateFile) {
            string retValue     = null;
            try {
                if (!string.IsNullOrEmpty(templateFile)) {
                    retValue = Path.GetFullPath(templateFile);
                    retValue = Path.GetDirectoryName(retValue);
                }

                
                if(string.IsNullOrEmpty(retValue) || !Directory.Exists(retValue)) {
                    // Try the report templates folder under the shared customer home.
                    retValue = UiFileUtilities.SharedCustomerHome;
                    if(!string.IsNullOrEmpty(retValue)) {
                        retValue = Path.Combine(retValue, UiFileUtilities.ReportTemplatesFolder);
                    }
                }
                
                if(string.IsNullOrEmpty(retValue) || !Directory.Exists(retValue)) {
                    // Try the report templates folder one level up.
                    retValue = UiFileUtilities.GetFullPathName(Path.Combine("..", UiFileUtilities.ReportTemplatesFolder));
                }
                
                if (!string.IsNullOrEmpty(retValue) && Directory.Exists(retValue)) {
                    return retValue;
                }
            }catch { }
            return null;
        }
        
        /// <summary>
        /// Builds a unique default output folder: the batch name before the batch extension,
        /// matched case-insensitively, under "&lt;batchFolder&gt;\IcpmsReports". If
        /// "...\IcpmsReports\Run1" and "...\Run1-1" already exist, the result is "...\Run1-2". Any
        /// text after the first match of the extension is dropped as well.
        /// </summary>
        public static string GenerateDefaultOutputDirectory(string batchFolder, string batchFileName) {
            string s                = batchFileName.ToLower();
            int end                 = s.IndexOf(("." + UiFileUtilities.BatchFileExtension).ToLower());
            if(0 <= end) {
                s                   = batchFileName.Substring(0, (end - 0));
            }
            string path             = Path.Combine(batchFolder, "IcpmsReports");
            path                    = Path.Combine(path, s);            
            string p                = path;
            int count               = 1;
            while(Directory.Exists(p)) {
                p                   = path + "-" + (count++);
            }
            path                    = p;
            return path;
        }
        /// <summary>
        /// The queue viewer is opened first, and its failure propagates. Sample reports are
        /// generated before batch reports, and the batch pass overwrites BatchFile and SampleID
        /// left by the sample pass. A UIException is traced and swallowed, so only messages already
        /// returned are combined.
        /// </summary>
        internal ErrorMessage[] PerformOK(){
            LaunchQueueViewer();
            ErrorMessage[] sampleMessage    = new ErrorMessage[0];
            ErrorMessage[] batchMessage     = new ErrorMessage[0];
            m_worksheetFolder = this.ReportFolder;
            try{
                if (m_chkSampleReport.Checked){
                    sampleMessage = GenerateSampleReport();
                }

                if (m_chkBatchReport.Checked){
                    batchMessage = GenerateBatchReport();
                }

                
            }catch (UIException ex){
                Trace.WriteLineIf(ts.TraceError, ex.Message, CatError);
            }
            return CombineMessages(sampleMessage, batchMessage);
        }

        /// <summary>
        /// Failures are traced with the error category and rethrown, so PerformOK does not go on to
        /// queue tasks.
        /// </summary>
        private void LaunchQueueViewer() {
            try {
                IcpFileMessagingPrc.MainForm.OpenViewer();
            } catch (Exception ex) {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
        }

        /// <summary>
        /// Concatenates the two message arrays, sample messages first, skipping a null array. Two
        /// nulls give an empty array, which btnOK_Click treats as success.
        /// </summary>
        private ErrorMessage[] CombineMessages(ErrorMessage[] sampleMesages, ErrorMessage[] batchMesages)
        {
            List<ErrorMessage> allMessages  = new List<ErrorMessage>();

            if (sampleMesages != null)
            {
                foreach (ErrorMessage msg in sampleMesages)
                {
                    allMessages.Add(msg);
                }
            }

            if (batchMesages != null)
            {
                foreach (ErrorMessage msg in batchMesages)
                {
                    allMessages.Add(msg);
                }
            }

            return allMessages.ToArray();
        }

        /// <summary>
        /// Returns null when no batch template option is checked or the template list is empty.
        /// Otherwise it writes the batch XML to temporary paths from SequenceReportManager before
        /// any task is created.
        /// </summary>
        private ErrorMessage[] GenerateBatchReport()
        {
            QCConfigDataSet qcDataSet   = this.QCConfigDataSet;
            
            this.IsInSequence = true;
            List<string> reportBatchTemplate    = new List<string>();
            if (m_radioBatchMethodTemplates.Checked)
            {
                reportBatchTemplate = GenerateBatchMethodTemplateList();
            }else if (m_radioBatchSelectedTemplates.Checked)
            {
                reportBatchTemplate = GenerateSelectedBatchTemplateList();
            }
            else
            {
                return null;
            }

            if (reportBatchTemplate.Count == 0)
            {
                return null;
            }

            string reportName = Resources.ReportPrefix_AllSample;

            string tempBatchFileName;
            string xmlFileFullPath;
            string resultOutputFullPath;

            SequenceReportManager.CreateTempBachFileName(0, this.BatchFolder, out tempBatchFileName, out xmlFileFullPath, out resultOutputFullPath);

            SequenceReportManager.GenerateBatchXml(AppCmdContext,AppCmdContext.QuantitationDataSet, qcDataSet, this.m_batchID, xmlFileFullPath, resultOutputFullPath);

            // After the XML is written, SampleID becomes the batch sentinel and BatchFile the
            // temporary file name. The graphics and Excel task factories read both of these
            // fields.
            this.SampleID = ALL_SAMPLE_DATA;
            this.BatchFile  = tempBatchFileName;

            return GenerateQuedTasks(reportBatchTemplate, reportName, ReportType.BatchReport);
        }

        /// <summary>
        /// Returns the batch text box value as the only template; it was already validated by
        /// ValidateReportTemplates.
        /// </summary>
        private List<string> GenerateSelectedBatchTemplateList()
        {
            List<string> result     = new List<string>();
            result.Add(m_txtBatchTemplate.Text);
            return result;
        }

        /// <summary>
        /// For each sample, takes the data file name as report prefix, picks the templates, writes
        /// a one-sample XML and queues its tasks. It returns the first non-empty message array, and
        /// null both on full success and when a sample has no templates. In the selected-template
        /// case a stop message box is shown first.
        /// </summary>
        private ErrorMessage[] GenerateSampleReport() {
            this.IsInSequence  = true;

            QuantitationDataSet appDataSet =AppCmdContext.QuantitationDataSet;

            QCConfigDataSet qcDataSet       = this.QCConfigDataSet;

            // Must run before the loop so that the all-samples option replaces SampleIDs with
            // every sample of the batch.
            GenerateSampleIDs(appDataSet);

            foreach (short sampleID in this.SampleIDs) {
                string reportName       = SequenceReportManager.GetDataFileName(appDataSet, this.BatchID, sampleID);
                this.DataFileName       = reportName;
                this.SampleID           = sampleID;

                List<string> reportSampleTemplates  = new List<string>();
                if (m_radioMethodTemplates.Checked){
                    reportSampleTemplates   = GenerateSampleMethodTemplateList(sampleID);
                }else if (m_radioSelectedTemplate.Checked){
                    reportSampleTemplates = GenerateSampleSelectedTemplateList();

                    if (reportSampleTemplates.Count == 0) {
                        UiUtilities.ShowMessage(Parent, Resources.ErrMsg_NoTemplateSelected, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                else {
                    return null;
                }

                if (reportSampleTemplates.Count == 0) {
                    return null;
                }

                // The XML is generated from BatchFolder, not BatchFile, so replacing BatchFile
                // below does not change how the next sample's XML is built.
                string xmlFileFullPath  = SequenceReportManager.GenerateOneSampleXml(AppCmdContext,qcDataSet, BatchFolder, this.BatchID, sampleID);
                // From here on BatchFile holds this sample's XML path. CreateQueueName and the
                // task factories therefore read that path instead of the original batch file name.
                this.BatchFile          = xmlFileFullPath;
                ErrorMessage[] messages = GenerateQuedTasks(reportSampleTemplates, reportName, ReportType.SampleReport);

                if (messages != null && messages.Length > 0){
                    return messages;
                }
            }

            return null;
        }

        /// <summary>
        /// With all samples chosen, selects the Batch rows whose batch-ID column, named by
        /// Batch.BatchID, equals m_batchID; a batch ID of 3 gives the filter "&lt;column&gt;=3".
        /// Sample IDs are taken in the order Select returns them. With selected samples the IDs
        /// from SetReportInfo are kept.
        /// </summary>
        private void GenerateSampleIDs(QuantitationDataSet quantDataSet) {
            if (m_radioAllSamples.Checked) {
                String whereClause              = String.Format("{0}={1}", Batch.BatchID, this.m_batchID);
                QuantitationDataSet.BatchRow[] bRows    = (QuantitationDataSet.BatchRow[])quantDataSet.Batch.Select(whereClause);

                List<short> sampleIDList        = new List<short>();

                foreach (QuantitationDataSet.BatchRow bRow in bRows) {
                    short sampleID      = bRow.SampleID;
                    sampleIDList.Add(sampleID);
                }

                this.SampleIDs                  = sampleIDList.ToArray();
            }
            else if (m_radioSelectedSamples.Checked) {
            }
        }
        /// <summary>
        /// Returns every path in BatchTemplateFiles in dictionary enumeration order; the keys are
        /// ignored.
        /// </summary>
        private List<string> GenerateBatchMethodTemplateList()
        {
            List<string> result = new List<string>();

            foreach (KeyValuePair<ReportTemplateXmlItems, string> pair in this.BatchTemplateFiles)
            {
                string path         = pair.Value;
                result.Add(path);
            }

            return result;
        }
        /// <summary>
        /// Only the dictionary values, the template paths, are used, in enumeration order.
        /// </summary>
        private List<string> GenerateSampleMethodTemplateList(short sampleID) {
            // Without report info (SequenceReportManager.CreateSampleReport) the templates are the ones set in TemplateFiles.
            Dictionary<ReportTemplateXmlItems, string> templates    = m_reportInfo != null ? m_reportInfo.GetSampleTemplate(sampleID) : m_templateFiles;

            List<string> result     = new List<string>();

            foreach (KeyValuePair<ReportTemplateXmlItems, string> pair in templates) {
                string path         = pair.Value;
                result.Add(path); 
            }

            return result;
        }
        /// <summary>
        /// A single-entry list holding the template copied from the text box when OK was pressed.
        /// </summary>
        private List<string> GenerateSampleSelectedTemplateList(){
            List<string> result     = new List<string>();

            result.Add(m_templateFile);            
            return result;
        }

        /// <summary>
        /// This method uses the QueuedTask interface to generate a set of report tasks.  Currently
        /// this implementation is simply a wrapper around the UI behavior; it creates the same set
        /// of tasks for asynchronous execution.
        /// </summary>
        public ErrorMessage[] GenerateQuedTasks(List<string> templates, string reportPrefix, ReportType reportType) {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - PerformOk", CatEnter);

            // An empty template list queues nothing and returns null, which counts as success.
            if (templates.Count == 0) {
                return null;
            }

            
            // For example a prefix of "Sample01.d" gives "REPORTDATA_Sample01\". Both the graphics
            // output path and the Excel result path are built from this value.
            ReportDataOutputFolder  = "REPORTDATA_" + Path.GetFileNameWithoutExtension(reportPrefix) + "\\";

            try {
                List<IQueuedTask> tasks     = new List<IQueuedTask>();
                IQueuedTask task;

                // The graphics task is added ahead of the Excel tasks in the list pushed to the
                // queue.
                task = this.CreateGraphicsTask(true);
                if(task != null) {
                    tasks.Add(task);
                }
                
                for (int i = 0; i < templates.Count; i++){
                    // generate the report file name
                    string templateFile     = templates[i];
                    string reportFile       = string.Empty;
                    List<string> acceptableTemplateExtensions   = GetSupportedExcelTemplateExtension();
                    // The report name is the prefix, an underscore and the template's base name
                    // with ".xlsx". Prefix "Sample01" with template "C:\T\Summary.xltx" gives
                    // "Sample01_Summary.xlsx". A template with an unsupported extension leaves
                    // reportFile empty.
                    foreach (string extension in acceptableTemplateExtensions) {
                        if (templateFile.ToUpper().EndsWith(extension)) {
                            string temp     = templateFile.Substring(0, templateFile.Length - extension.Length);
                            
                            // Splitting on both the backslash and the platform separator leaves
                            // the bare template name, without its extension, as the last element.
                            string[] tempArray = temp.Split(new char[] { '\\', Path.DirectorySeparatorChar });
                            reportFile = reportPrefix + "_" + tempArray[tempArray.Length - 1] + ".xlsx";
                        }
                    }

                    ReportFile = m_worksheetFolder + reportFile;

                    ReportDestination reportDestination = new ReportDestination();
                    // The selected printer text, or an empty string when nothing is selected;
                    // CreateExcelTask uses it only while printing is checked.
                    reportDestination.Printer           = m_cmbPrinter.SelectedItem != null ? m_cmbPrinter.SelectedItem.ToString() : string.Empty;
                    reportDestination.ReportFileName    = m_worksheetFolder + reportFile;
                    reportDestination.Template          = templateFile;

                    // Only the last Excel task in the list receives the deletion flags. It deletes
                    // the option XML always, and temporary files unless intermediate files are to
                    // be kept; earlier tasks get both flags false.
                    if (i == templates.Count - 1){
                        
                        if (m_chkKeepIntermediateFiles.Checked){
                            task = CreateExcelTask(true, this.m_txtFolder.Text, reportDestination, false, true);
                        }else{
                            task = CreateExcelTask(true, this.m_txtFolder.Text, reportDestination, true, true);
                        }
                            
                        
                    }else{
                        task = CreateExcelTask(true, this.m_txtFolder.Text, reportDestination, false,false);
                    }

                    if (task != null) {
                        tasks.Add(task);
                    }
                }

                string reportQueueName  = this.CreateQueueName();
                // All tasks are pushed together under one queue name, after which the local task
                // objects are disposed.
                TaskQueue.PushTasks(reportQueueName, null, tasks.ToArray());

                for (int i = 0; i < tasks.Count; i ++) {
                    tasks[i].Dispose();
                }

                // Setting DialogResult here marks the dialog as accepted as soon as any set of
                // tasks is queued.
                this.DialogResult       = DialogResult.OK;

                return null;

            }catch (IOException ex) {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                List<ErrorMessage> messages = new List<ErrorMessage>();
                messages.Add(new ErrorMessage(this, ex.Message, null));
                return messages.ToArray();
            }
            catch (Exception ex) {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
        }

        /// <summary>
        /// Queue name is the last folder of BatchFolder, an underscore, and BatchFile up to its
        /// batch extension. For example "D:\Data\Run1\" with "seq.&lt;ext&gt;" gives "Run1_seq".
        /// The extension match here is case-sensitive, unlike in GenerateDefaultOutputDirectory.
        /// </summary>
        private string CreateQueueName() {
            StringBuilder result = new StringBuilder();
            string tempString   = this.m_batchFolder;
            
            string baseFolder   = tempString;
            //the traling '\' and '/' need to trim.
            baseFolder = baseFolder.TrimEnd(new char[] { '/', '\\' });
            baseFolder = Path.GetFileName(baseFolder);

            string batchFile = this.m_batchFile;
            int index = batchFile.IndexOf("." + UiFileUtilities.BatchFileExtension);
            if (0 <= index)
            {
        	    batchFile = batchFile.Substring(0, index);
            }
            result.AppendFormat("{0}_{1}", baseFolder, batchFile);
            
            return result.ToString();
        }
        
        /// <summary>
        /// With fUseQueue true the task is created through TaskQueue.CreateTask and cast; otherwise
        /// it is constructed directly. It copies the current batch folder and file, the output path
        /// built from ReportFolder and ReportDataOutputFolder, and the user name, so those fields
        /// must be set first.
        /// </summary>
        private IIcpReportGraphicsTask CreateGraphicsTask(bool fUseQueue){
            IIcpReportGraphicsTask task = fUseQueue ? TaskQueue.CreateTask(typeof(ReportGraphicsTask)) as IIcpReportGraphicsTask : new ReportGraphicsTask();

            task.BatchFolder            = this.BatchFolder;
            task.BatchFile              = this.BatchFile;
            task.OutputPath             = this.ReportFolder + this.ReportDataOutputFolder;
            task.ReporterName           = Environment.UserName;

            // SampleID is copied as is, including the batch-report sentinel.
            if (this.SampleID != ALL_SAMPLE_DATA){
                task.SampleID           = this.SampleID;
            } else {
                task.SampleID = ALL_SAMPLE_DATA;
            }

            return task;
        }
        
        /// <summary>
        /// Builds one Excel task from a destination and the current dialog state. Because
        /// rd.ReportFileName is already rooted when m_worksheetFolder is absolute, Path.Combine
        /// returns it unchanged. The result file is read from the same data subfolder the graphics
        /// task writes to.
        /// </summary>
        private IIcpExcelReportTask CreateExcelTask(bool fUseQueue, string reportFolder, ReportDestination rd, Boolean deleteTempFiles, Boolean deleteOptionXml){
            IIcpExcelReportTask excelReportTask = fUseQueue ? TaskQueue.CreateTask(typeof(ExcelReportTask)) as IIcpExcelReportTask : new ExcelReportTask();

            excelReportTask.TemplateFilePath        = rd.Template;
            excelReportTask.DestinationFilePath     = Path.Combine(reportFolder, rd.ReportFileName);
            excelReportTask.ResultFilePath          = Path.Combine(reportFolder + this.ReportDataOutputFolder, UiFileUtilities.ReportResultFileName);
            excelReportTask.DeleteTempFiles         = deleteTempFiles;

            excelReportTask.IsInSequence            = this.m_isInSequence;
            excelReportTask.BatchFolder             = this.m_batchFolder;
            excelReportTask.BatchFileName           = this.m_batchFile;

            excelReportTask.DeleteOptionXml         = deleteOptionXml;
            // Unchecking printing sends an empty printer name even when a printer is selected in
            // the list.
            if (m_chkPrinter.Checked){
                excelReportTask.PrinterName         = rd.Printer;
            } else {
                excelReportTask.PrinterName         = string.Empty;
            }

            excelReportTask.ReportDestination       = reportFolder;
            excelReportTask.UserName                = SystemInformation.UserName;

            return excelReportTask;
        }
        
        /// <summary>
        /// Builds an OpenFileDialog filter from the supported extensions. With two extensions the
        /// pattern is "*.XLTX;*.XLTM" after the trailing semicolon is removed, and the result is
        /// "&lt;label&gt;(*.XLTX;*.XLTM)|*.XLTX;*.XLTM".
        /// </summary>
        public static String CreateFileFilter(){
            StringBuilder retString             = new StringBuilder();

            List<string> acceptableTemplateExtensions   = GetSupportedExcelTemplateExtension();
            foreach (string extension in acceptableTemplateExtensions)
            {
                retString.Append("*" + extension + ";");
            }
            retString.Remove(retString.Length - 1, 1);

            String filter                       = retString.ToString();
            retString                           = new StringBuilder();
            retString.Append(Resources.Filter_OpenTemplate);
            retString.Append("(" + filter +  ")");
            retString.Append("|" + filter + ""); 

            return retString.ToString();
        }
        /// <summary>
        /// Moves the caret to the end of the text with no selection; empty text is left alone.
        /// </summary>
        private static void PathAlign(TextBox textBox) {
            string textstr      = textBox.Text;

            if (string.IsNullOrEmpty(textstr)){
                return;
            }

            int lenth           = textstr.Length;
            textBox.Select(lenth, 0);
        }
        #endregion

        /// <summary>
        /// Enables the batch template path and browse button only while the batch selected-template
        /// option is active.
        /// </summary>
        private void m_radioBatchSelectedTemplates_CheckedChanged(object sender, EventArgs e) {
            if (m_radioBatchSelectedTemplates.Checked) {
                m_txtBatchTemplate.Enabled          = true;
                m_btnBrowseBatchTemplate.Enabled    = true;
            } else {
                m_txtBatchTemplate.Enabled = false;
                m_btnBrowseBatchTemplate.Enabled = false;
            }
        }

        #region moved code
        #region Generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The designer container owns the non-control components; controls are disposed by the
            // base Form.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenerateReportDialog));
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_grpFolder = new System.Windows.Forms.GroupBox();
            this.m_btnBrowse = new System.Windows.Forms.Button();
            this.m_txtFolder = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_chkPrinter = new System.Windows.Forms.CheckBox();
            this.m_cmbPrinter = new System.Windows.Forms.ComboBox();
            this.m_grpTemplate = new System.Windows.Forms.GroupBox();
            this.m_chkSampleReport = new System.Windows.Forms.CheckBox();
            this.m_grpDataType = new System.Windows.Forms.GroupBox();
            this.m_radioSelectedSamples = new System.Windows.Forms.RadioButton();
            this.m_radioAllSamples = new System.Windows.Forms.RadioButton();
            this.m_radioSelectedTemplate = new System.Windows.Forms.RadioButton();
            this.m_radioMethodTemplates = new System.Windows.Forms.RadioButton();
            this.m_btnBrowseTemplate = new System.Windows.Forms.Button();
            this.m_txtTemplate = new System.Windows.Forms.TextBox();
            this.m_dialogOpenTemplate = new System.Windows.Forms.OpenFileDialog();
            this.grpBatchReport = new System.Windows.Forms.GroupBox();
            this.m_btnBrowseBatchTemplate = new System.Windows.Forms.Button();
            this.m_txtBatchTemplate = new System.Windows.Forms.TextBox();
            this.m_radioBatchSelectedTemplates = new System.Windows.Forms.RadioButton();
            this.m_radioBatchMethodTemplates = new System.Windows.Forms.RadioButton();
            this.m_chkBatchReport = new System.Windows.Forms.CheckBox();
            this.m_chkKeepIntermediateFiles = new System.Windows.Forms.CheckBox();
            this.m_grpFolder.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.m_grpTemplate.SuspendLayout();
            this.m_grpDataType.SuspendLayout();
            this.grpBatchReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnOK
            // 
            resources.ApplyResources(this.m_btnOK, "m_btnOK");
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // m_btnCancel
            // 
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_grpFolder
            // 
            this.m_grpFolder.Controls.Add(this.m_btnBrowse);
            this.m_grpFolder.Controls.Add(this.m_txtFolder);
            resources.ApplyResources(this.m_grpFolder, "m_grpFolder");
            this.m_grpFolder.Name = "m_grpFolder";
            this.m_grpFolder.TabStop = false;
            // 
            // m_btnBrowse
            // 
            resources.ApplyResources(this.m_btnBrowse, "m_btnBrowse");
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.UseVisualStyleBackColor = true;
            this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_txtFolder
            // 
            resources.ApplyResources(this.m_txtFolder, "m_txtFolder");
            this.m_txtFolder.Name = "m_txtFolder";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_chkPrinter);
            this.groupBox2.Controls.Add(this.m_cmbPrinter);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // m_chkPrinter
            // 
            resources.ApplyResources(this.m_chkPrinter, "m_chkPrinter");
            this.m_chkPrinter.Checked = true;
            this.m_chkPrinter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkPrinter.Name = "m_chkPrinter";
            this.m_chkPrinter.UseVisualStyleBackColor = true;
            this.m_chkPrinter.CheckedChanged += new System.EventHandler(this.m_chkPrinter_CheckedChanged);
            // 
            // m_cmbPrinter
            // 
            this.m_cmbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbPrinter.FormattingEnabled = true;
            resources.ApplyResources(this.m_cmbPrinter, "m_cmbPrinter");
            this.m_cmbPrinter.Name = "m_cmbPrinter";
            // 
            // m_grpTemplate
            // 
            this.m_grpTemplate.Controls.Add(this.m_chkSampleReport);
            this.m_grpTemplate.Controls.Add(this.m_grpDataType);
            this.m_grpTemplate.Controls.Add(this.m_radioSelectedTemplate);
            this.m_grpTemplate.Controls.Add(this.m_radioMethodTemplates);
            this.m_grpTemplate.Controls.Add(this.m_btnBrowseTemplate);
            this.m_grpTemplate.Controls.Add(this.m_txtTemplate);
            resources.ApplyResources(this.m_grpTemplate, "m_grpTemplate");
            this.m_grpTemplate.Name = "m_grpTemplate";
            this.m_grpTemplate.TabStop = false;
            // 
            // m_chkSampleReport
            // 
            resources.ApplyResources(this.m_chkSampleReport, "m_chkSampleReport");
            this.m_chkSampleReport.Checked = true;
            this.m_chkSampleReport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkSampleReport.Name = "m_chkSampleReport";
            this.m_chkSampleReport.UseVisualStyleBackColor = true;
            // 
            // m_grpDataType
            // 
            this.m_grpDataType.Controls.Add(this.m_radioSelectedSamples);
            this.m_grpDataType.Controls.Add(this.m_radioAllSamples);
            resources.ApplyResources(this.m_grpDataType, "m_grpDataType");
            this.m_grpDataType.Name = "m_grpDataType";
            this.m_grpDataType.TabStop = false;
            // 
            // m_radioSelectedSamples
            // 
            resources.ApplyResources(this.m_radioSelectedSamples, "m_radioSelectedSamples");
            this.m_radioSelectedSamples.Name = "m_radioSelectedSamples";
            this.m_radioSelectedSamples.UseVisualStyleBackColor = true;
            // 
            // m_radioAllSamples
            // 
            resources.ApplyResources(this.m_radioAllSamples, "m_radioAllSamples");
            this.m_radioAllSamples.Checked = true;
            this.m_radioAllSamples.Name = "m_radioAllSamples";
            this.m_radioAllSamples.TabStop = true;
            this.m_radioAllSamples.UseVisualStyleBackColor = true;
            // 
            // m_radioSelectedTemplate
            // 
            resources.ApplyResources(this.m_radioSelectedTemplate, "m_radioSelectedTemplate");
            this.m_radioSelectedTemplate.Name = "m_radioSelectedTemplate";
            this.m_radioSelectedTemplate.TabStop = true;
            this.m_radioSelectedTemplate.UseVisualStyleBackColor = true;
            this.m_radioSelectedTemplate.CheckedChanged += new System.EventHandler(this.m_radioSelectedTemplate_CheckedChanged);
            // 
            // m_radioMethodTemplates
            // 
            resources.ApplyResources(this.m_radioMethodTemplates, "m_radioMethodTemplates");
            this.m_radioMethodTemplates.Checked = true;
            this.m_radioMethodTemplates.Name = "m_radioMethodTemplates";
            this.m_radioMethodTemplates.TabStop = true;
            this.m_radioMethodTemplates.UseVisualStyleBackColor = true;
            // 
            // m_btnBrowseTemplate
            // 
            resources.ApplyResources(this.m_btnBrowseTemplate, "m_btnBrowseTemplate");
            this.m_btnBrowseTemplate.Name = "m_btnBrowseTemplate";
            this.m_btnBrowseTemplate.UseVisualStyleBackColor = true;
            this.m_btnBrowseTemplate.Click += new System.EventHandler(this.m_btnBrowseTemplate_Click);
            // 
            // m_txtTemplate
            // 
            resources.ApplyResources(this.m_txtTemplate, "m_txtTemplate");
            this.m_txtTemplate.Name = "m_txtTemplate";
            // 
            // m_dialogOpenTemplate
            // 
            resources.ApplyResources(this.m_dialogOpenTemplate, "m_dialogOpenTemplate");
            // 
            // grpBatchReport
            // 
            this.grpBatchReport.Controls.Add(this.m_btnBrowseBatchTemplate);
            this.grpBatchReport.Controls.Add(this.m_txtBatchTemplate);
            this.grpBatchReport.Controls.Add(this.m_radioBatchSelectedTemplates);
            this.grpBatchReport.Controls.Add(this.m_radioBatchMethodTemplates);
            this.grpBatchReport.Controls.Add(this.m_chkBatchReport);
            resources.ApplyResources(this.grpBatchReport, "grpBatchReport");
            this.grpBatchReport.Name = "grpBatchReport";
            this.grpBatchReport.TabStop = false;
            // 
            // m_btnBrowseBatchTemplate
            // 
            resources.ApplyResources(this.m_btnBrowseBatchTemplate, "m_btnBrowseBatchTemplate");
            this.m_btnBrowseBatchTemplate.Name = "m_btnBrowseBatchTemplate";
            this.m_btnBrowseBatchTemplate.UseVisualStyleBackColor = true;
            this.m_btnBrowseBatchTemplate.Click += new System.EventHandler(this.m_btnBrowseBatchTemplate_Click);
            // 
            // m_txtBatchTemplate
            // 
            resources.ApplyResources(this.m_txtBatchTemplate, "m_txtBatchTemplate");
            this.m_txtBatchTemplate.Name = "m_txtBatchTemplate";
            // 
            // m_radioBatchSelectedTemplates
            // 
            resources.ApplyResources(this.m_radioBatchSelectedTemplates, "m_radioBatchSelectedTemplates");
            this.m_radioBatchSelectedTemplates.Name = "m_radioBatchSelectedTemplates";
            this.m_radioBatchSelectedTemplates.UseVisualStyleBackColor = true;
            this.m_radioBatchSelectedTemplates.CheckedChanged += new System.EventHandler(this.m_radioBatchSelectedTemplates_CheckedChanged);
            // 
            // m_radioBatchMethodTemplates
            // 
            resources.ApplyResources(this.m_radioBatchMethodTemplates, "m_radioBatchMethodTemplates");
            this.m_radioBatchMethodTemplates.Checked = true;
            this.m_radioBatchMethodTemplates.Name = "m_radioBatchMethodTemplates";
            this.m_radioBatchMethodTemplates.TabStop = true;
            this.m_radioBatchMethodTemplates.UseVisualStyleBackColor = true;
            // 
            // m_chkBatchReport
            // 
            resources.ApplyResources(this.m_chkBatchReport, "m_chkBatchReport");
            this.m_chkBatchReport.Name = "m_chkBatchReport";
            this.m_chkBatchReport.UseVisualStyleBackColor = true;
            // 
            // m_chkKeepIntermediateFiles
            // 
            resources.ApplyResources(this.m_chkKeepIntermediateFiles, "m_chkKeepIntermediateFiles");
            this.m_chkKeepIntermediateFiles.Name = "m_chkKeepIntermediateFiles";
            this.m_chkKeepIntermediateFiles.UseVisualStyleBackColor = true;
            // 
            // GenerateReportDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_chkKeepIntermediateFiles);
            this.Controls.Add(this.grpBatchReport);
            this.Controls.Add(this.m_grpTemplate);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.m_grpFolder);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Name = "GenerateReportDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GenerateReportDialog_FormClosing);
            this.Load += new System.EventHandler(this.GenerateReportDialog_Load);
            this.m_grpFolder.ResumeLayout(false);
            this.m_grpFolder.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.m_grpTemplate.ResumeLayout(false);
            this.m_grpTemplate.PerformLayout();
            this.m_grpDataType.ResumeLayout(false);
            this.m_grpDataType.PerformLayout();
            this.grpBatchReport.ResumeLayout(false);
            this.grpBatchReport.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region ReportDestination class
        /// <summary>
        /// ReportDestination holds the template, report file name and printer information
        /// into one object.
        /// </summary>
		public class ReportDestination
        {
            #region data members

            private string                          m_template;
            private string                          m_reportFileName;
            private string                          m_printer;
	
            #endregion

            #region constructor
			public ReportDestination(){}
            #endregion

            #region public properties
            public string Template
            {
                get                 { return this.m_template; }
                set                 { this.m_template = value; }
            }
            public string ReportFileName
            {
                get                 { return this.m_reportFileName; }
                set                 { this.m_reportFileName = value; }
            }

            public string Printer
            {
                get                 {   return this.m_printer; }
                set                 {   this.m_printer = value; }
            }

            #endregion

            #region public methods
            /// <summary>
            /// Returns null when there are no problems, otherwise one message per problem. A
            /// template that is missing or does not exist, a missing report file name, and a report
            /// file that already exists at the combined and normalised full path are each reported.
            /// </summary>
            internal string[] Validate(string reportFolder)
            {
                List<string>ret                     = new List<string>();

                // Validate the template entry
                if(string.IsNullOrEmpty(this.m_template))
                {
                    ret.Add(Resources.ErrMsg_SelectTemplate);
                }
                else
                {
                    if (!System.IO.File.Exists(this.m_template))
                    {
                        ret.Add(string.Format(Resources.ErrMsg_TemplateFileNotExist, m_template));
                    }
                }

                if(string.IsNullOrEmpty(this.m_reportFileName))
                {
                    ret.Add(Resources.ErrMsg_EnterReportFileName);
                }
                else
                {
                    // Construct the full path here
                    String fullPath         = System.IO.Path.Combine(reportFolder, this.m_reportFileName);
                    // GetFullPath resolves relative segments so that the existence check looks at
                    // the actual target file.
                    fullPath                = System.IO.Path.GetFullPath(fullPath);

                    if (System.IO.File.Exists(fullPath))
                    {
                        ret.Add(string.Format(Resources.ErrMsg_ReportFileAlreadyExists, fullPath));
                    }
                }
                
                if (0 >= ret.Count)
                {
                    return null;
                }
                
                return ret.ToArray();
            }
            #endregion
        }
        #endregion
        #region ErrorMessage class
		/// <summary>
		/// Pairs a formatted message with an optional control to focus. The format is applied once
		/// at construction.
		/// </summary>
		public class ErrorMessage{
            #region data members
            private String              m_message;
            private Control             m_control;
            #endregion

            #region constructor
            /// <summary>
            /// A single null passed as the params argument binds to the array itself, so
            /// messageArgs is null. It is then replaced by an empty array, and the format is used
            /// with no arguments.
            /// </summary>
            internal ErrorMessage(Control control, string format, params object[] messageArgs)
            {
                StringBuilder sb        = new StringBuilder();
                sb.AppendFormat(format, messageArgs != null ? messageArgs : new object[0]);

                this.m_message          = sb.ToString();
                this.m_control          = control;
            }
            #endregion

            #region public properties
            public string Message
            {
                get                 { return this.m_message; }
            }
            #endregion
            #region internal properties
            internal Control Control
            {
                get                 { return this.m_control; }
            }
            #endregion
        }
        #endregion
        #region ReportType enum
        /// <summary>
        /// Passed to GenerateQuedTasks to tell per-sample report runs from batch-wide ones.
        /// </summary>
        public enum ReportType
        {
            SampleReport,
            BatchReport
        };
        #endregion
        #endregion
    }
}
