using System;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Configuration;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {

    /// <summary>
    /// Proxy for Report graphics generator.
    /// </summary>
    public sealed class ReportGraphicsGeneratorProxy : MarshalByRefObject, IDisposable {

        private const string CatBase = "ResultsGeneratorProxy";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatWarning = "[WARNING] " + CatBase;
        private const string CatInfo = "[INFO] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;

        #region fields

        private AppCommandContext m_context;
        private PresentationState m_state;
        private DataNavigator m_dataNavigator;

        private IReportGraphicsGenerator m_generator;
        private string m_cancelEventName;

        private IReportGraphics m_graphics;
        private IReportGraphicsLog m_log;
        private IReportGraphicsParameters m_parameters;
        private IReportGraphicsProgress m_progress;
        private string m_settingsFile;
        private string m_reporterName;
        private string m_tmpBatchFile;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public ReportGraphicsGeneratorProxy() {
            // Construction order matters: the state needs the context and the navigator needs the
            // state.
            m_context = new AppCommandContext();
            m_state = new PresentationState(m_context);
            m_dataNavigator = new DataNavigator(m_state);
            m_generator = new ReportGraphicsGenerator();
            m_generator.SetContext(m_context);
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~ReportGraphicsGeneratorProxy() {
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose() {
            // Objects are released in reverse of construction order, because each one was built on
            // top of the previous one.
            if (m_generator != null) {
                m_generator.Dispose();
                m_generator = null;
            }
            if (m_dataNavigator != null) {
                m_dataNavigator.Dispose();
            }
            if (m_state != null) {
                m_state.Dispose();
            }
            if (m_context != null) {
                m_context.Dispose();
                m_context = null;
            }
            // The proxy disposes the log it was given, so a caller must not reuse that log after
            // disposing the proxy.
            if (m_log != null) {
                m_log.Dispose();
                m_log = null;
            }
        }

        #region properites

        /// <summary>
        /// Gets and sets a IReportGraphics to be used for report graphics generation.
        /// </summary>
        public IReportGraphics Graphics {
            get { return m_graphics; }
            set { m_graphics = value; }
        }

        /// <summary>
        /// Gets and sets a IReportGraphicsParameters to be used for report graphics generation.
        /// </summary>
        public IReportGraphicsParameters Parameters {
            get { return m_parameters; }
            set { m_parameters = value; }
        }

        /// <summary>
        /// Gets and sets a IReportGraphicsProgress to be used for report graphics generation.
        /// </summary>
        public IReportGraphicsProgress Progress {
            get { return m_progress; }
            set { m_progress = value; }
        }

        /// <summary>
        /// Gets and sets a IReportGraphicsLog to be used for report graphics generation.
        /// </summary>
        public IReportGraphicsLog Log {
            get { return m_log; }
            set { m_log = value; }
        }

        /// <summary>
        /// Gets and sets a cancel event name that is monitored to detect cancell event of report graphics generation.
        /// </summary>
        public string CancelEventName {
            get { return m_cancelEventName; }
            set { m_cancelEventName = value; }
        }

        /// <summary>
        /// Gets and sets a path to the setting file(.exe.config).
        /// </summary>
        public string SettingsFile {
            get { return m_settingsFile; }
            set { m_settingsFile = value; }
        }

        /// <summary>
        /// Gets and sets a URI of a concrete Reporter for report graphics generation.
        /// </summary>
        public string ReporterName {
            get { return m_reporterName; }
            set { m_reporterName = value; }
        }

        #endregion // properties

        #region methods

        /// <summary>
        /// Generates report graphics.
        /// </summary>
        /// <param name="batchFolder"></param>
        /// <param name="batchFile"></param>
        /// <param name="outputFolder"></param>
        /// <param name="outputFile"></param>
        /// <param name="sampleID"></param>
        public void Generate(
            string batchFolder,
            string batchFile,
            string outputFolder,
            string outputFile,
            string sampleID) {

            Trace.WriteLineIf(ReportGraphicsTrace.TraceInfo, "Enter - Generate", CatEnter);

            string formatAppConfigPath = this.GetType().Assembly.Location;
            formatAppConfigPath = Path.GetDirectoryName(formatAppConfigPath);
            formatAppConfigPath = Path.Combine(formatAppConfigPath, "IcpQuantAnalysis.exe");
            // Prefers the configuration of IcpQuantAnalysis.exe when it sits beside this assembly,
            // and falls back to this assembly's own configuration.
            if (File.Exists(formatAppConfigPath)) {
                AppConfiguration.Initialize(formatAppConfigPath);
            } else {
                AppConfiguration.Initialize(this.GetType().Assembly.Location);
            }

            // An explicit settings file overrides the chromatogram, spectrum and calibration curve
            // settings on top of the base configuration.
            if (!string.IsNullOrEmpty(m_settingsFile)) {
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = m_settingsFile;
                System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

                ChromSpecConfiguration.CopyFrom(config);
                CalCurveConfiguration.CopyFrom(config);
            }

            short batchID = -1;
            IReportGraphics graphics = null;
            IReportGraphicsParameters parameters = null;
            try {
                IReportGraphics g = m_graphics;
                if (g == null) {
                    graphics = new ReportGraphics();
                    g = graphics;
                }
                g.SetContext(m_context);
                IReportGraphicsParameters p = m_parameters;
                if (p == null) {
                    // With no parameters supplied, settings are read from the configuration file
                    // of the assembly that defines ReportGraphicsParameters.
                    parameters = new ReportGraphicsParameters(typeof(ReportGraphicsParameters).Assembly.Location);
                    p = parameters;
                }
                p.SetContext(m_context);

                // Until OpenBatch returns, batchID stays -1. The finally block then sends no close
                // command for a batch that never opened.
                batchID = OpenBatch(batchFolder, batchFile);

                // All collaborators must be assigned before Generate is called on the generator.
                m_generator.Graphics = g;
                m_generator.Parameters = p;
                m_generator.Log = m_log;
                m_generator.Progress = m_progress;
                m_generator.CancelEventName = m_cancelEventName;
                m_generator.ReporterName = m_reporterName;
                m_generator.SetPresentationState(m_state);
                m_generator.SetDataNaigator(m_dataNavigator);

                // A sampleID that is not numeric or lies outside the Int16 range throws here,
                // after the batch is open. The finally block still closes it and deletes the
                // temporary copy.
                Int16 sample_id = Int16.Parse(sampleID);
                m_generator.Generate(batchID, outputFolder, outputFile, sample_id);

                // This runs only when generation returns normally.
                AppConfiguration.Cleanup(false);

            } finally {
                // Only parameters created here are disposed. Caller-supplied parameters remain
                // owned by the caller.
                if (parameters != null) {
                    parameters.Dispose();
                }
                if (0 <= batchID) {
                    CloseBatch(batchID);
                }
                Trace.WriteLineIf(ReportGraphicsTrace.TraceInfo, "Finish - Generate", CatFinish);
            }
        }

        private short OpenBatch(string batchFolder, string batchFile) {

            Trace.WriteLineIf(ReportGraphicsTrace.TraceInfo, "Enter - OpenBatch", CatEnter);

            bool copied = false;
            try {
                string resultsDir = BatchDataSet.QuantResultsDir;

                string tmpDir = Path.Combine(batchFolder, resultsDir);
                // Example: batchFile "Run1.report.xml" is copied within the results folder to
                // "Run1.batch.xml", and the open command is given the .batch.xml name.
                string tmpFile = Path.Combine(tmpDir, batchFile);
                string tmpBatchFile = tmpFile.Replace(".report.xml", ".batch.xml");

                string batchFileExt = batchFile.Replace(".report.xml", ".batch.xml");
                // The path is recorded before the copy so CloseBatch deletes the same file.
                m_tmpBatchFile = tmpBatchFile;
                // File.Copy without overwrite throws if the .batch.xml already exists, for example
                // when a previous run did not remove it. A name without ".report.xml" maps to
                // itself and the copy also fails.
                File.Copy(tmpFile, tmpBatchFile);
                copied = true;

                // open batch

                AppCommandBase cmd = new CmdIcpOpenBatchTable(m_context, batchFolder, batchFileExt, true, true);
                m_state.ExecuteCommand(cmd);

                cmd = new CmdNotifyBatchOpened(m_context);
                // Listeners are notified only after the open command has run, so they see the
                // loaded batch.
                m_state.ExecuteCommand(cmd);

                return m_state.BatchId;
            } catch {
                if (copied) {
                    File.Delete(m_tmpBatchFile);
                }
                throw;
            } finally {
                Trace.WriteLineIf(ReportGraphicsTrace.TraceInfo, "Finish - OpenBatch", CatFinish);
            }
        }

        private void CloseBatch(short batchId) {

            Trace.WriteLineIf(ReportGraphicsTrace.TraceInfo, "Enter - CloseBatch", CatEnter);

            try {
                CmdIcpCloseBatchTable cmd = new CmdIcpCloseBatchTable(m_context, batchId);
                m_state.ExecuteCommand(cmd);

                // The copy is removed only after the close command has run. File.Delete does not
                // throw when the file is already gone.
                File.Delete(m_tmpBatchFile);

            } finally {
                Trace.WriteLineIf(ReportGraphicsTrace.TraceInfo, "Finish - CloseBatch", CatFinish);
            }
        }

        #endregion // methods
    }

    /// <summary>
    /// ReportGraphicsLog is logger for the IReportGraphicsGenerator.
    /// </summary>
    public class ReportGraphicsLog : MarshalByRefObject, IReportGraphicsLog, IDisposable {

        private StreamWriter m_writer;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="outputPath"></param>
        public ReportGraphicsLog(string outputPath) {
            // Opens in append mode, so each run adds to an existing graphics.log in outputPath.
            m_writer = new StreamWriter(outputPath + "/graphics.log", true);
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~ReportGraphicsLog() {
            Dispose(false);
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region methods

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing) {
            // The writer is managed and is closed only on explicit Dispose. The finalizer path
            // does not touch it.
            if (disposing && (m_writer != null)) {
                m_writer.Flush();
                m_writer.Close();
                m_writer = null;
            }
        }
        /// <summary>
        /// Writes a log.
        /// </summary>
        /// <param name="level"></param>
        /// <param name="format"></param>
        /// <param name="args"></param>
        void IReportGraphicsLog.WriteLog(ResultsLogLevel level, string format, params object[] args) {

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0} [{1}]: ", DateTime.Now, level);

            // Avoid argument check error when args contains only 1 element.
            if ((args != null) && (0 < args.Length)) {
                // When there are no args, format is written as literal text, so braces in a plain
                // message cannot cause a FormatException.
                sb.AppendFormat(format, args);
            } else {
                sb.Append(format);
            }

            m_writer.WriteLine(sb.ToString());
            // Each entry is flushed immediately, so the file is complete up to the last entry even
            // if Dispose is never called.
            m_writer.Flush();
        }

        #endregion //methods 
    }

    /// <summary>
    /// ReportGraphicsParameters is parameter loader for the IReportGraphicsGenerator.
    /// </summary>
    public class ReportGraphicsParameters : IReportGraphicsParameters, IDisposable {
        private const string CatBase = "ReportGraphicsParameters";
        private const string CatError = "[ERROR] ReportGraphicsParameters";
        private const string CatWarning = "[WARNING] ReportGraphicsParameters";
        private const string CatVerbose = "[VERBOSE] ReportGraphicsParameters";

        private const string GroupName = "ReportGraphics";
        private const string GeneralSectionName = "General";
        private const string GraphicsSizeSectionName = "GraphicsSize";
        private const string SkipGraphicsSectionName = "SkipGraphics";

        private const string KeyAllowOverwrite = "AllowOverwrite";

        private const string TableName = "table";
        private const string ColPaperWidth = "Paper.Width";
        private const string ColPaperHeight = "Paper.Height";

        private const string ColWidth = "Width";
        private const string ColHeight = "Height";
        private const string ColNumTargetQualifiers = "NumTargetQualifiers";
        private const string ColNumTargetCompounds = "NumTargetCompounds";

        /// <summary>
        /// Defaults are in inches: paper 7.5 x 10 and each graphic 2.5 x 2.5.
        /// </summary>
        private const float DefaultPaperWidth = 7.5f;
        private const float DefaultPaperHeight = 10.0f;
        private const float DefaultGraphicsSize = 2.5f;

        private AppCommandContext m_context;
        private DataSet m_dataset;
        private System.Configuration.Configuration m_config;

        private bool m_allowOverwrite;
        private string m_configExePath;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ReportGraphicsParameters() {
            // Table for dynamic settings
            m_dataset = new DataSet();
            DataTable table = m_dataset.Tables.Add(TableName);
            table.Columns.Add(ColPaperWidth, typeof(float));
            table.Columns.Add(ColPaperHeight, typeof(float));
            // The column names are built from the enum names the same way LoadConfig builds
            // setting names. Renaming an enum member changes both the column name and the setting
            // key.
            foreach (ResultGraphicsType type in Enum.GetValues(typeof(ResultGraphicsType))) {
                table.Columns.Add(type.ToString() + ".Width", typeof(float));
                table.Columns.Add(type.ToString() + ".Height", typeof(float));
            }
            table.Columns.Add(ColNumTargetCompounds, typeof(int));
            table.Columns.Add(ColNumTargetQualifiers, typeof(int));

            // Every reader uses Rows[0], so this one row must exist before any setting is loaded
            // or read.
            DataRow row = table.NewRow();
            table.Rows.Add(row);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configExePath"></param>
        public ReportGraphicsParameters(string configExePath) : this() {
            m_configExePath = configExePath;
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~ReportGraphicsParameters() {
            Dispose(false);
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                if (m_dataset != null) {
                    m_dataset.Dispose();
                    m_dataset = null;
                }
                m_context = null;
                m_config = null;
                m_configExePath = null;
            }
        }

        #region methods

        /// <summary>
        /// Gets a if overwriting performed to the output files.
        /// </summary>
        bool IReportGraphicsParameters.AllowOverwrite {
            get {
                EnsureLoadConfig();
                return m_allowOverwrite;
            }
        }

        /// <summary>
        /// Sets the quantitation context.
        /// </summary>
        /// <param name="context"></param>
        void IReportGraphicsParameters.SetContext(AppCommandContext context) {
            m_context = context;
        }



        /// <summary>
        /// Gets a size of a specified kind of graphics. If the specified graphics are per table graphics, GraphicsSize's TableRow argument must be provided. If the specified graphics are per compound graphics, GraphicsSize's TableRow and CompoundRow argumets must be provided.
        /// </summary>
        /// <param name="graphicsType"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        SizeF IReportGraphicsParameters.GetGraphicsSize(ResultGraphicsType graphicsType, object[] keys) {
            EnsureLoadConfig();

            DataTable table = m_dataset.Tables[TableName];
            DataRow row = table.Rows[0];
            string widthName = graphicsType.ToString() + ".Width";
            string heightName = graphicsType.ToString() + ".Height";

            // Computed columns depend on NumTargetCompounds and NumTargetQualifiers. These are
            // refreshed on every call from the keys, so the result depends on which sample or
            // compound is asked for. Fixed columns are returned as stored.
            if (table.Columns[widthName].ReadOnly || table.Columns[heightName].ReadOnly) {
                // Set number of target compounds.
                int count = 0;
                // Keys are read positionally: [0] batch ID, [1] sample ID, [2] compound ID. Each
                // must be a boxed Int16, otherwise the unboxing cast throws. Keys must not be
                // null.
                if (2 <= keys.Length) {
                    // Calculate number of target compounds and set it to read only columns. (Dependes on keys)
                    count = 0;
                    QuantitationDataSet.BatchRow batchRow = m_context.QuantitationDataSet.Batch.FindByBatchIDSampleID((Int16)keys[0], (Int16)keys[1]);
                    if (batchRow != null) {
                        foreach (QuantitationDataSet.TargetCompoundRow targetRow in batchRow.GetTargetCompoundRows()) {
                            // Only rows whose ISTDFlag is set and false are counted. Rows with a
                            // null flag are left out as well as ISTD rows. For example, three rows
                            // flagged ISTD, non-ISTD and null give 1.
                            if (!(targetRow.IsISTDFlagNull()) && !(targetRow.ISTDFlag)) {
                                count++;
                            }
                        }
                    }
                    // This is written into the shared single row, so the value stays there until
                    // the next call overwrites it.
                    row[ColNumTargetCompounds] = count;
                } else {
                    // Cannot calculate number of target compounds without IDs to specify (batch ID, sample ID).
                    row[ColNumTargetCompounds] = 0;
                }

                // Set number of target qualifiers.
                if (3 <= keys.Length) {
                    // Calculate number of target qualifiers and set it to read olny columns. (Depends on keys)
                    count = 0;
                    QuantitationDataSet.TargetCompoundRow targetCompoundRow = m_context.QuantitationDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID((Int16)keys[0], (Int16)keys[1], (Int16)keys[2]);
                    if (targetCompoundRow != null) {
                        count = targetCompoundRow.GetTargetQualifierRows().Length;
                    }
                    row[ColNumTargetQualifiers] = count;
                } else {
                    // Cannot calculate number of target qualifiers without IDs to specify (batch ID, sample ID and compound ID).
                    row[ColNumTargetQualifiers] = 0;
                }

                // The size comes from the computed expression, evaluated against the counts just
                // stored.
                return new SizeF((float)row[widthName], (float)row[heightName]);
            } else {
                return new SizeF((float)row[widthName], (float)row[heightName]);
            }
        }

        /// <summary>
        /// Returns if the given graph is skiped or not.
        /// </summary>
        /// <param name="graphicsType"></param>
        /// <returns></returns>
        bool IReportGraphicsParameters.SkipGraphics(ResultGraphicsType graphicsType) {
            EnsureLoadConfig();

            string widthText = this.GetConfigString(SkipGraphicsSectionName, graphicsType.ToString() + ".Skip");
            if (widthText != null) {
                // Only the exact lowercase text "true" skips a graphic. "True" or "1" do not, and
                // a missing setting means draw it.
                if (widthText == "true") {
                    return true;
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Loads the configurations in the setting file (.exe.config).
        /// </summary>
        /// <param name="sectionName">Name of the section in the setting file(.exe.config)</param>
        /// <param name="settingName">Name of the setting in the setting file(.exe.config) </param>
        private string GetConfigString(string sectionName, string settingName) {
            return this.GetConfigString(m_config, sectionName, settingName);
        }

        /// <summary>
        /// Loads the configurations in the setting file (.exe.config).
        /// </summary>
        /// <param name="config"></param>
        /// <param name="sectionName">Name of the section in the setting file(.exe.config)</param>
        /// <param name="settingName">Name of the setting in the setting file(.exe.config) </param>
        private string GetConfigString(System.Configuration.Configuration config, string sectionName, string settingName) {
            return this.GetConfigString(config, GroupName, sectionName, settingName);
        }

        /// <summary>
        /// Loads the configurations in the setting file (.exe.config).
        /// </summary>
        /// <param name="config"></param>
        /// <param name="groupName">Name of the group in the setting file(.exe.config)</param>
        /// <param name="sectionName">Name of the section in the setting file(.exe.config)</param>
        /// <param name="settingName">Name of the setting in the setting file(.exe.config) </param>
        private string GetConfigString(System.Configuration.Configuration config, string groupName, string sectionName, string settingName) {
            // Returns null at any missing level: group, section or key. A section that is not an
            // AppSettingsSection also gives null.
            ConfigurationSectionGroup group = config.GetSectionGroup(groupName);
            if (group == null) {
                return null;
            }
            AppSettingsSection settings = group.Sections.Get(sectionName) as AppSettingsSection;
            if (settings == null) {
                return null;
            }
            KeyValueConfigurationElement element = settings.Settings[settingName];
            if (element == null) {
                return null;
            }
            return element.Value;
        }


        /// <summary>
        /// Ensures that the confituration is loaded.
        /// </summary>
        private void EnsureLoadConfig() {
            // Configuration is loaded once, on first use. Because m_config is assigned before
            // LoadConfig, a failed load is not retried by later calls.
            if (m_config == null) {
                if (m_configExePath == null) {
                    // OpenExeConfiguration reads "<path>.config", so without an explicit path the
                    // file next to this assembly is used.
                    m_configExePath = this.GetType().Assembly.Location;
                }

                m_config = ConfigurationManager.OpenExeConfiguration(m_configExePath);
                try {
                    LoadConfig(m_config);
                } catch (Exception ex) {
                    Trace.WriteLineIf(ReportGraphicsTrace.TraceError, "Failed to load configuration file: " + ex.Message + Environment.NewLine + ex, CatError);
                    throw;
                }
            }
        }

        /// <summary>
        /// Loads the configurations in the setting file (.exe.config).
        /// </summary>
        /// <param name="config">The configuration.</param>
        private void LoadConfig(System.Configuration.Configuration config) {
            Trace.WriteLineIf(ReportGraphicsTrace.TraceVerbose, "Loading configuration file. config file: " + config.FilePath, CatVerbose);

            DataRow row = m_dataset.Tables[TableName].Rows[0];

            //  Load general setting values
            m_allowOverwrite = ("true" == this.GetConfigString(config, GroupName, GeneralSectionName, KeyAllowOverwrite));

            //  Load paper width
            LoadSizeSetting(config, ColPaperWidth, row, ColPaperWidth, DefaultPaperWidth);

            // Paper height
            LoadSizeSetting(config, ColPaperHeight, row, ColPaperHeight, DefaultPaperHeight);

            // Load graphics setting values
            foreach (ResultGraphicsType type in Enum.GetValues(typeof(ResultGraphicsType))) {
                // The setting key equals the column name, for example "<type>.Width", read from
                // the GraphicsSize section.
                StringBuilder sb = new StringBuilder();

                // Width
                sb.AppendFormat("{0}.{1}", type.ToString(), ColWidth);
                LoadSizeSetting(config, sb.ToString(), row, sb.ToString(), DefaultGraphicsSize);

                // Height
                sb = new StringBuilder();
                sb.AppendFormat("{0}.{1}", type.ToString(), ColHeight);
                LoadSizeSetting(config, sb.ToString(), row, sb.ToString(), DefaultGraphicsSize);
            }
        }

        /// <summary>
        /// Loads a size setting.
        /// If the setting is defined in the configuration file as a length, the value is set.
        /// Otherwise, the setting is used as an expression of the column.
        /// </summary>
        /// <param name="config"></param>
        /// <param name="settingName"></param>
        /// <param name="row"></param>
        /// <param name="columnName"></param>
        /// <param name="defaultValue"></param>
        private void LoadSizeSetting(System.Configuration.Configuration config, string settingName, DataRow row, string columnName, float defaultValue) {
            string value = this.GetConfigString(config, GraphicsSizeSectionName, settingName);
            if (value == null) {
                // A missing setting stores the default as a fixed length, so that column never
                // becomes an expression.
                Trace.WriteLineIf(ReportGraphicsTrace.TraceWarning, string.Format("{0} setting not found in configuration. Using default value: {1}", settingName, defaultValue), CatWarning);
                row[columnName] = defaultValue;
                return;
            }
            Trace.WriteLineIf(ReportGraphicsTrace.TraceVerbose, string.Format("Setting {0}: {1}", settingName, value), CatVerbose);


            if (ParseLength(row, columnName, value)) {
                Trace.WriteLineIf(ReportGraphicsTrace.TraceVerbose, string.Format("{0}: {1} inch", columnName, row[columnName]), CatVerbose);
            } else {
                Trace.WriteLineIf(ReportGraphicsTrace.TraceVerbose, string.Format("Expression: {0}", value), CatVerbose);
                // Setting Expression turns the column into a computed, read-only column.
                // GetGraphicsSize relies on that ReadOnly flag to know it must fill the count
                // columns first. An expression may refer to other columns in the row, for example
                // "NumTargetCompounds * 0.5".
                row.Table.Columns[columnName].Expression = value;
            }
        }

        /// <summary>
        /// Returns true and stores the size in inches when the value is a plain number, optionally
        /// followed by mm, cm or inch. Returns false and leaves the row untouched otherwise, so the
        /// caller treats the text as an expression.
        /// </summary>
        private bool ParseLength(DataRow row, string columnName, string value) {
            int len = value.Length;
            float unit = 1.0f;

            string length;
            // A suffix counts only when its first occurrence is at the very end and at least one
            // character comes before it. For example, "63.5mm" gives 63.5 / 25.4 = 2.5 inch and
            // "6.35cm" gives 2.5 inch.
            if ((2 < len) && (len - 2 == value.IndexOf("mm"))) {
                length = value.Substring(0, len - 2);
                unit = 1.0f / 25.4f;
            } else if ((2 < len) && (len - 2 == value.IndexOf("cm"))) {
                length = value.Substring(0, len - 2);
                unit = 1.0f / 2.54f;
            } else if ((4 < len) && (len - 4 == value.IndexOf("inch"))) {
                length = value.Substring(0, len - 4);
                unit = 1.0f;
            } else {
                // A value with no suffix is taken as inches, so "2.5" means 2.5 inch.
                length = value;
            }

            // The decimal separator is removed only for the digit check below. Any other
            // character, including a minus sign, a space or a second unit, makes the value an
            // expression.
            string separator = Thread.CurrentThread.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            string numberExpression = length.Replace(separator, "");

            for (int i = 0; i < numberExpression.Length; i++) {
                if (!Char.IsNumber(numberExpression[i])) {
                    return false;
                }
            }

            // Length keeps its separator here, so Single.Parse sees the full decimal number. The
            // unit factor converts the result to inches.
            row[columnName] = Single.Parse(length) * unit;
            return true;
        }
    }
}
