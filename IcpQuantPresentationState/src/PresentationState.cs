using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using System.Xml;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The state of the ICP-MS user interface over one command context: the open batch, the method
    /// being edited, the windows that show them, and the events that tell the panes what the
    /// commands did. Commands run through ExecuteCommand; the batch-file, analysis and apply-method
    /// events of the context are passed on, and the events of the UI commands (batch opened,
    /// samples added, method editing, ...) are raised around the commands that cause them. Every
    /// event reaches its handlers on the thread of the first registered window (FireEvent).
    /// </summary>
    public sealed class PresentationState : IDisposable
    {
        #region Construction and Destruction

        public PresentationState(AppCommandContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            m_context = context;
            m_events = new EventHandlerSet();
            m_batchId = -1;

            m_context.BatchFileCreated += OnContextBatchFileCreated;
            m_context.BatchFileOpening += OnContextBatchFileOpening;
            m_context.BatchFileOpened += OnContextBatchFileOpened;
            m_context.BatchFileSaved += OnContextBatchFileSaved;
            m_context.BatchFileClosing += OnContextBatchFileClosing;
            m_context.BatchFileClosed += OnContextBatchFileClosed;
            m_context.AnalysisStart += OnContextAnalysisStart;
            m_context.AnalysisStep += OnContextAnalysisStep;
            m_context.AnalysisEnd += OnContextAnalysisEnd;
            m_context.ApplyMethodStarted += OnContextApplyMethodStarted;
            m_context.MethodAppliedToSample += OnContextMethodAppliedToSample;
            m_context.ApplyMethodEnded += OnContextApplyMethodEnded;

            // QCCheckOn and the QC sample types of the batch come from the observer.
            QCCheckOnObserver.StartCheck(this);
        }

        public void Dispose()
        {
            if (m_context == null)
                return;

            QCCheckOnObserver.GetInstance(this).EndCheck();

            m_context.BatchFileCreated -= OnContextBatchFileCreated;
            m_context.BatchFileOpening -= OnContextBatchFileOpening;
            m_context.BatchFileOpened -= OnContextBatchFileOpened;
            m_context.BatchFileSaved -= OnContextBatchFileSaved;
            m_context.BatchFileClosing -= OnContextBatchFileClosing;
            m_context.BatchFileClosed -= OnContextBatchFileClosed;
            m_context.AnalysisStart -= OnContextAnalysisStart;
            m_context.AnalysisStep -= OnContextAnalysisStep;
            m_context.AnalysisEnd -= OnContextAnalysisEnd;
            m_context.ApplyMethodStarted -= OnContextApplyMethodStarted;
            m_context.MethodAppliedToSample -= OnContextMethodAppliedToSample;
            m_context.ApplyMethodEnded -= OnContextApplyMethodEnded;

            if (m_editMethodState != null)
            {
                m_editMethodState.Dispose();
                m_editMethodState = null;
            }
            m_events.Dispose();
            m_context = null;
        }

        #endregion

        #region Properties

        public AppCommandContext Context
        {
            get { return m_context; }
        }

        /// <summary>
        /// The id of the open batch; -1 when no batch is open.
        /// </summary>
        public short BatchId
        {
            get { return m_batchId; }
        }

        public bool HasBatch
        {
            get { return 0 <= m_batchId && m_context.BatchFiles.Contains(m_batchId); }
        }

        /// <summary>
        /// The folder of the open batch, ending with a directory separator; empty without a batch.
        /// </summary>
        public string BatchDirectory
        {
            get
            {
                BatchFile file = CurrentBatchFile;
                if (file == null)
                    return string.Empty;
                string dir = Path.GetFullPath(file.DataPath);
                return dir.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal)
                    ? dir : dir + Path.DirectorySeparatorChar;
            }
        }

        public string BatchFileName
        {
            get
            {
                BatchFile file = CurrentBatchFile;
                return file == null ? string.Empty : file.FileName;
            }
        }

        public bool IsBatchDirty
        {
            get
            {
                BatchFile file = CurrentBatchFile;
                return file != null && file.IsDirty;
            }
        }

        /// <summary>
        /// True when the open batch was changed since its last analysis (samples added, a method
        /// applied) and must be analyzed again.
        /// </summary>
        public bool IsAnalyzeDirty
        {
            get
            {
                if (!HasBatch)
                    return false;
                Batch batch = Analysis.BatchAnalysisContext.GetActiveBatch();
                return batch != null && batch.AnalyzeDirty;
            }
        }

        public bool EditingMethod
        {
            get { return m_context.EditingMethod; }
        }

        /// <summary>
        /// The state of the method editor; null when no method is being edited.
        /// </summary>
        public EditMethodState EditMethodState
        {
            get { return m_editMethodState; }
        }

        /// <summary>
        /// The method of the open batch can be edited when no method is being edited already and
        /// no command runs.
        /// </summary>
        public bool CanEditMethod
        {
            get { return HasBatch && !EditingMethod && !m_context.IsCommandRunning; }
        }

        public bool QCCheckOn
        {
            get { return QCCheckOnObserver.GetInstance(this).QCCheckOn; }
        }

        public bool ChromOptionOn
        {
            get { return OptionUtils.IsChromatoInstalled(); }
        }

        public bool IntelligentSeqOptionOn
        {
            get { return OptionUtils.IsIntelligentSequenceInstalled(); }
        }

        public bool IsOnline
        {
            get { return m_online; }
        }

        /// <summary>
        /// True while a window of the acquisition holds the acquisition mode.
        /// </summary>
        public bool IsAcquisition
        {
            get { lock (m_acquisitionForms) { return 0 < m_acquisitionForms.Count; } }
        }

        public bool PowerSaveMode
        {
            get { return m_powerSaveMode; }
            set { m_powerSaveMode = value; }
        }

        /// <summary>
        /// The first registered window: events are raised on its thread.
        /// </summary>
        public ISynchronizeInvoke SynchronizeInvoke
        {
            get { lock (m_forms) { return 0 < m_forms.Count ? m_forms[0] : null; } }
        }

        /// <summary>
        /// Sample data files copied into the batch folder by Add Samples and not saved with the
        /// batch yet (file name to full path).
        /// </summary>
        public Dictionary<string, string> ImportedCopiedFileDic
        {
            get { return m_importedCopiedFiles; }
            set { m_importedCopiedFiles = value; }
        }

        public ElementData[] ElementData
        {
            get
            {
                if (m_elementData == null)
                {
                    IcpElemDatabase database = new IcpElemDatabase();
                    database.Read();
                    m_elementData = database.ElementArray;
                }
                return m_elementData;
            }
        }

        /// <summary>
        /// True while the notifications that end a batch open, a sample import or a method apply
        /// are raised: their handlers may ask for calibration categories although the notifying
        /// command still runs.
        /// </summary>
        public bool RelaseCalibCategoryFlag
        {
            get { return m_releaseCalibCategory; }
        }

        /// <summary>
        /// The id of the sample added last to the open batch; -1 without samples (the row a new
        /// batch starts with has no data file and is no sample).
        /// </summary>
        public short LatestSampleID
        {
            get
            {
                short latest = -1;
                foreach (QuantitationDataSet.BatchRow row in CurrentBatchRows)
                {
                    if (!row.IsDataFileNameNull() && row.SampleID > latest)
                        latest = row.SampleID;
                }
                return latest;
            }
        }

        public bool HasDataModeOfSample
        {
            get { return !string.IsNullOrEmpty(DataModeOfSampleInBatch); }
        }

        /// <summary>
        /// The data mode (Spectrum, TimeResolved, ...) of the samples of the open batch; empty
        /// when no sample holds one.
        /// </summary>
        public string DataModeOfSampleInBatch
        {
            get
            {
                foreach (QuantitationDataSet.BatchRow row in CurrentBatchRows)
                {
                    if (!row.IsDataModeOfSampleNull() && !string.IsNullOrEmpty(row.DataModeOfSample))
                        return row.DataModeOfSample;
                }
                return string.Empty;
            }
        }

        public string BatchDataPathFileName
        {
            get
            {
                BatchFile file = CurrentBatchFile;
                return file == null ? null : file.BatchAttributes.BatchDataPathFileName;
            }
        }

        public DateTime AnalysisTimeStamp
        {
            get
            {
                BatchFile file = CurrentBatchFile;
                return file == null ? DateTime.MinValue : file.BatchAttributes.AnalysisTimeStamp;
            }
        }

        public string OperatorName
        {
            get
            {
                BatchFile file = CurrentBatchFile;
                return file == null ? null : file.BatchAttributes.AnalystName;
            }
        }

        public DateTime CalibLastUpdated
        {
            get
            {
                BatchFile file = CurrentBatchFile;
                return file == null ? DateTime.MinValue : file.BatchAttributes.CalibrationLastUpdatedTimeStamp;
            }
        }

        public DateTime DAMethodLastApplied
        {
            get
            {
                BatchFile file = CurrentBatchFile;
                return file == null ? DateTime.MinValue : file.BatchAttributes.DAMethodLastAppliedTimeStamp;
            }
        }

        public double CorrectionWindow
        {
            get
            {
                BatchFile file = CurrentBatchFile;
                return file == null ? double.NaN : file.BatchAttributes.CorrelationWindow;
            }
        }

        public double ReferenceWindow
        {
            get
            {
                BatchFile file = CurrentBatchFile;
                return file == null ? double.NaN : file.BatchAttributes.ReferenceWindow;
            }
        }

        public string ReferenceWindowUnit
        {
            get
            {
                BatchFile file = CurrentBatchFile;
                return file == null ? null : file.BatchAttributes.ReferenceWindowPercentOrMinutes.ToString();
            }
        }

        public double NonReferenceWindow
        {
            get
            {
                BatchFile file = CurrentBatchFile;
                return file == null ? double.NaN : file.BatchAttributes.NonReferenceWindow;
            }
        }

        public string NonReferenceWindowUnit
        {
            get
            {
                BatchFile file = CurrentBatchFile;
                return file == null ? null : file.BatchAttributes.NonReferenceWindowPercentOrMinutes.ToString();
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Runs a command through the context and raises the events that go with it.
        /// </summary>
        public object ExecuteCommand(ICommand command)
        {
            Trace.WriteLineIf(ts.TraceInfo, "ExecuteCommand " + command, CatEnter);
            AppCommandBase cmd = (AppCommandBase)command;
            OnCommandStarting(cmd);
            bool done = false;
            try
            {
                object result = m_context.Execute(cmd);
                done = true;
                return result;
            }
            finally
            {
                OnCommandFinished(cmd, done);
                Trace.WriteLineIf(ts.TraceInfo, "ExecuteCommand " + command, CatFinish);
            }
        }

        /// <summary>
        /// Runs a command of a script on the thread of the first registered window, so the
        /// window's idle updates never read the data sets while the command changes them.
        /// </summary>
        public object ExecuteScriptCommand(ICommand command)
        {
            Control target = SynchronizeInvoke as Control;
            if (target != null && !target.IsDisposed && target.IsHandleCreated && target.InvokeRequired)
                return target.Invoke(new Func<ICommand, object>(ExecuteCommand), command);
            return ExecuteCommand(command);
        }

        /// <summary>
        /// Runs a command for a control. While another command runs, the command is not run and
        /// false is returned; exceptions of the command reach the caller.
        /// </summary>
        public bool ExecuteCommand(object sender, ICommand command, out object result)
        {
            result = null;
            if (m_context.IsCommandRunning)
            {
                Trace.WriteLineIf(ts.TraceWarning, "A command is running: " + command + " from " + sender, CatWarning);
                return false;
            }
            result = ExecuteCommand(command);
            return true;
        }

        /// <summary>
        /// Runs the command on a worker thread; EndExecuteCommand gives its result or exception.
        /// </summary>
        public IAsyncResult BeginExecuteCommand(ICommand command, AsyncCallback callback, object asyncState)
        {
            Func<ICommand, object> execute = ExecuteCommand;
            return execute.BeginInvoke(command, callback, asyncState);
        }

        public object EndExecuteCommand(IAsyncResult result)
        {
            return ((Func<ICommand, object>)((AsyncResult)result).AsyncDelegate).EndInvoke(result);
        }

        /// <summary>
        /// Calls each handler with the sender and the event data, on the thread of the first
        /// registered window when called from another thread. A null list calls nothing.
        /// </summary>
        public void FireEvent(Delegate[] handlers, object sender, EventArgs e)
        {
            if (handlers == null || handlers.Length == 0)
                return;

            Control target = SynchronizeInvoke as Control;
            if (target != null && !target.IsDisposed && target.IsHandleCreated && target.InvokeRequired)
            {
                target.Invoke(new Action<Delegate[], object, EventArgs>(CallHandlers), handlers, sender, e);
                return;
            }
            CallHandlers(handlers, sender, e);
        }

        #endregion

        #region Scripts

        /// <summary>
        /// Runs a script on a worker thread; EndRunScript gives its end. The script is a command
        /// log as the command context's log listeners write it (CodeDomLogFormatter): statements
        /// in the language that call the commands by their CommandClass names with the arguments
        /// of one of their constructors after the context. The statements are compiled with the
        /// references and imports into a class that offers one method per such constructor of the
        /// loaded command assemblies, running the command through ExecuteScriptCommand, and the
        /// BatchDataSet, MethodDataSet and UIState of the script interface. StartScript and
        /// EndScript are raised around the run, while the context reports RunningScript.
        /// </summary>
        public IAsyncResult BeginRunScript(string[] references, string[] imports, string language,
            TextReader reader, object scriptInterface, AsyncCallback callback, object asyncState)
        {
            // Read here: the caller may close the reader once this returns.
            string source = reader.ReadToEnd();
            Func<object> run = delegate { return RunScript(references, imports, language, source, scriptInterface); };
            return run.BeginInvoke(callback, asyncState);
        }

        public object EndRunScript(IAsyncResult result)
        {
            return ((Func<object>)((AsyncResult)result).AsyncDelegate).EndInvoke(result);
        }

        private object RunScript(string[] references, string[] imports, string language, string source, object scriptInterface)
        {
            Trace.WriteLineIf(ts.TraceInfo, "RunScript", CatEnter);
            Raise(EventKeys.StartScript, EventArgs.Empty);
            m_context.RunningScript = true;
            try
            {
                Type type = CompileScript(references, imports, language, source, scriptInterface is Script.IScriptInterface);
                object script = Activator.CreateInstance(type);
                type.GetField(ScriptStateField).SetValue(script, this);
                type.GetField(ScriptInterfaceField).SetValue(script, scriptInterface);
                try
                {
                    return type.GetMethod(ScriptRunMethod).Invoke(script, null);
                }
                catch (System.Reflection.TargetInvocationException x)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(x.InnerException).Throw();
                    throw;
                }
            }
            finally
            {
                m_context.RunningScript = false;
                Raise(EventKeys.EndScript, EventArgs.Empty);
                Trace.WriteLineIf(ts.TraceInfo, "RunScript", CatFinish);
            }
        }

        private static Type CompileScript(string[] references, string[] imports, string language, string source, bool hasInterface)
        {
            CodeTypeDeclaration script = new CodeTypeDeclaration(ScriptClass);
            script.Members.Add(new CodeMemberField(typeof(PresentationState), ScriptStateField) { Attributes = MemberAttributes.Public });
            script.Members.Add(new CodeMemberField(typeof(object), ScriptInterfaceField) { Attributes = MemberAttributes.Public });
            if (hasInterface)
            {
                foreach (System.Reflection.PropertyInfo property in typeof(Script.IScriptInterface).GetProperties())
                {
                    CodeMemberProperty forward = new CodeMemberProperty();
                    forward.Name = property.Name;
                    forward.Type = new CodeTypeReference(property.PropertyType);
                    forward.Attributes = MemberAttributes.Public | MemberAttributes.Final;
                    forward.GetStatements.Add(new CodeMethodReturnStatement(new CodePropertyReferenceExpression(
                        new CodeCastExpression(typeof(Script.IScriptInterface), new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), ScriptInterfaceField)),
                        property.Name)));
                    script.Members.Add(forward);
                }
            }

            List<string> assemblies = new List<string>();
            assemblies.Add("System.dll");
            AddAssembly(assemblies, typeof(PresentationState));
            AddAssembly(assemblies, typeof(AppCommandContext));
            AddAssembly(assemblies, typeof(ICommand));
            AddAssembly(assemblies, typeof(Script.IScriptInterface));
            Dictionary<string, bool> signatures = new Dictionary<string, bool>();
            // The assemblies the program references are loaded first, so that a script that runs
            // before any command has been used (the /script switch) still finds every command.
            System.Reflection.Assembly program = System.Reflection.Assembly.GetEntryAssembly();
            if (program != null)
            {
                foreach (System.Reflection.AssemblyName name in program.GetReferencedAssemblies())
                    System.Reflection.Assembly.Load(name);
            }
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException x)
                {
                    types = x.Types;
                }
                foreach (Type type in types)
                {
                    if (type == null || type.IsAbstract || !typeof(AppCommandBase).IsAssignableFrom(type))
                        continue;
                    object[] names = type.GetCustomAttributes(typeof(CommandClassAttribute), false);
                    if (names.Length == 0)
                        continue;
                    string name = ((CommandClassAttribute)names[0]).Name;
                    // Every public constructor that takes the context first can be replayed: the
                    // parameters a command logs follow one of them, marked as entry or not.
                    foreach (System.Reflection.ConstructorInfo entry in type.GetConstructors())
                    {
                        System.Reflection.ParameterInfo[] parameters = entry.GetParameters();
                        if (parameters.Length == 0 || parameters[0].ParameterType != typeof(AppCommandContext))
                            continue;
                        StringBuilder signature = new StringBuilder(name);
                        for (int i = 1; i < parameters.Length; i++)
                            signature.Append(',').Append(parameters[i].ParameterType.FullName);
                        if (signatures.ContainsKey(signature.ToString()))
                            continue;
                        signatures.Add(signature.ToString(), true);
                        script.Members.Add(CommandMethod(name, type, parameters));
                        AddAssembly(assemblies, type);
                        for (int i = 1; i < parameters.Length; i++)
                            AddAssembly(assemblies, parameters[i].ParameterType);
                    }
                }
            }

            CodeMemberMethod run = new CodeMemberMethod();
            run.Name = ScriptRunMethod;
            run.Attributes = MemberAttributes.Public | MemberAttributes.Final;
            run.Statements.Add(new CodeSnippetStatement(source));
            script.Members.Add(run);

            CodeNamespace space = new CodeNamespace(ScriptNamespace);
            space.Imports.Add(new CodeNamespaceImport("System"));
            foreach (string import in imports ?? new string[0])
                space.Imports.Add(new CodeNamespaceImport(import));
            space.Types.Add(script);
            CodeCompileUnit unit = new CodeCompileUnit();
            unit.Namespaces.Add(space);

            foreach (string reference in references ?? new string[0])
            {
                if (!assemblies.Contains(reference))
                    assemblies.Add(reference);
            }
            CompilerParameters options = new CompilerParameters(assemblies.ToArray());
            options.GenerateInMemory = true;
            using (CodeDomProvider provider = CodeDomProvider.CreateProvider(string.IsNullOrEmpty(language) ? "CSharp" : language))
            {
                CompilerResults results = provider.CompileAssemblyFromDom(options, unit);
                if (results.Errors.HasErrors)
                {
                    StringBuilder errors = new StringBuilder();
                    foreach (CompilerError error in results.Errors)
                    {
                        if (!error.IsWarning)
                            errors.AppendLine(error.ToString());
                    }
                    throw new UIException(errors.ToString());
                }
                return results.CompiledAssembly.GetType(ScriptNamespace + "." + ScriptClass);
            }
        }

        /// <summary>
        /// public object Name(p1, p2, ...) { return State.ExecuteScriptCommand(new Command(State.Context, p1, p2, ...)); }
        /// </summary>
        private static CodeMemberMethod CommandMethod(string name, Type command, System.Reflection.ParameterInfo[] parameters)
        {
            CodeMemberMethod method = new CodeMemberMethod();
            method.Name = name;
            method.Attributes = MemberAttributes.Public | MemberAttributes.Final;
            method.ReturnType = new CodeTypeReference(typeof(object));
            CodeFieldReferenceExpression state = new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), ScriptStateField);
            List<CodeExpression> arguments = new List<CodeExpression>();
            arguments.Add(new CodePropertyReferenceExpression(state, "Context"));
            for (int i = 1; i < parameters.Length; i++)
            {
                string parameter = "p" + i.ToString(CultureInfo.InvariantCulture);
                method.Parameters.Add(new CodeParameterDeclarationExpression(parameters[i].ParameterType, parameter));
                arguments.Add(new CodeArgumentReferenceExpression(parameter));
            }
            method.Statements.Add(new CodeMethodReturnStatement(new CodeMethodInvokeExpression(state, "ExecuteScriptCommand",
                new CodeObjectCreateExpression(command, arguments.ToArray()))));
            return method;
        }

        private static void AddAssembly(List<string> assemblies, Type type)
        {
            while (type.HasElementType)
                type = type.GetElementType();
            string location = type.Assembly.Location;
            if (!string.IsNullOrEmpty(location) && !assemblies.Contains(location) &&
                type.Assembly != typeof(object).Assembly)
                assemblies.Add(location);
        }

        private const string ScriptNamespace = "IcpQuantScript";
        private const string ScriptClass = "Script";
        private const string ScriptStateField = "State";
        private const string ScriptInterfaceField = "ScriptInterface";
        private const string ScriptRunMethod = "Run";

        #endregion

        #region Batch and method information

        /// <summary>
        /// The analysis methods enabled for the open batch (its EnabledAnalysisMethods settings);
        /// null when the batch holds none.
        /// </summary>
        public Dictionary<EnabledAnalysisMethodsXmlItems, bool> GetAnalysisMethodInfo()
        {
            QuantitationDataSet.BatchRow row = Utils.GetOneBatchRow(m_context.BatchDataSet, m_batchId);
            if (row == null || row.IsEnabledAnalysisMethodsNull() || string.IsNullOrEmpty(row.EnabledAnalysisMethods))
                return null;

            Dictionary<string, string> items = XmlUtil.ParseXMLMethodItem(row.EnabledAnalysisMethods);
            Dictionary<EnabledAnalysisMethodsXmlItems, bool> info = new Dictionary<EnabledAnalysisMethodsXmlItems, bool>();
            foreach (EnabledAnalysisMethodsXmlItems item in Enum.GetValues(typeof(EnabledAnalysisMethodsXmlItems)))
            {
                string value;
                bool enabled;
                if (items.TryGetValue(item.ToString(), out value) && bool.TryParse(value, out enabled))
                    info[item] = enabled;
            }
            return info;
        }

        /// <summary>
        /// The analysis mode stored in a batch file; empty when the file holds none.
        /// </summary>
        public string GetAnalysisModeFrom(string batchFile)
        {
            return ReadBatchValue(batchFile, Schema.Batch.AnalysisMode);
        }

        /// <summary>
        /// The data mode of the samples of a batch file used as a method.
        /// </summary>
        public string GetDataModeOfSampleFromMethodFile(string methodFile)
        {
            return ReadBatchValue(methodFile, Schema.Batch.DataModeOfSample);
        }

        /// <summary>
        /// The data mode of a sample data folder, read from its acquisition information.
        /// </summary>
        public string GetDataModeOfSampleFrom(string dataFilePath)
        {
            return DataInfoReader.GetInstance(dataFilePath).DataMode;
        }

        /// <summary>
        /// The id of the sample of the open batch that has the data file; -1 when none has it.
        /// </summary>
        public short GetSampleIDFrom(string dataFileName)
        {
            string name = Path.GetFileName(dataFileName.TrimEnd('\\', '/'));
            foreach (QuantitationDataSet.BatchRow row in CurrentBatchRows)
            {
                if (!row.IsDataFileNameNull() &&
                    string.Equals(row.DataFileName, name, StringComparison.OrdinalIgnoreCase))
                    return row.SampleID;
            }
            return -1;
        }

        /// <summary>
        /// A data file can be added to the open batch outside method editing, when its data mode
        /// is that of the samples already in the batch.
        /// </summary>
        public bool CanImportSample(string dataFilePath)
        {
            if (!HasBatch || EditingMethod)
                return false;
            if (!HasDataModeOfSample)
                return true;
            return DataModeOfSampleInBatch == GetDataModeOfSampleFrom(dataFilePath);
        }

        /// <summary>
        /// Tells the panes the sample types of the batch, the QC types among them.
        /// </summary>
        public void InformRegistSampleTypeChanged(string[] qcSampleTypes)
        {
            Raise(EventKeys.RegistSampleTypeChanged, new RegistSampleTypeChangedEventArgs(qcSampleTypes));
        }

        #endregion

        #region Windows

        public void RegisterForm(Form form)
        {
            lock (m_forms)
            {
                if (!m_forms.Contains(form))
                    m_forms.Add(form);
            }
        }

        public void RevokeForm(Form form)
        {
            lock (m_forms)
            {
                m_forms.Remove(form);
            }
            ReleaseAcquisitionMode(form);
        }

        public bool IsLastForm(Form form)
        {
            lock (m_forms)
            {
                return m_forms.Count == 1 && m_forms[0] == form;
            }
        }

        /// <summary>
        /// The program runs beside the instrument: the window shows it as online.
        /// </summary>
        public void SetOnlineMode(Form form)
        {
            RegisterForm(form);
            m_online = true;
        }

        public void SetAcquisitionMode(Form form)
        {
            lock (m_acquisitionForms)
            {
                if (!m_acquisitionForms.Contains(form))
                    m_acquisitionForms.Add(form);
            }
        }

        public void ReleaseAcquisitionMode(Form form)
        {
            lock (m_acquisitionForms)
            {
                m_acquisitionForms.Remove(form);
            }
        }

        public void ShowExceptionMessage(Exception e)
        {
            UiUtilities.ShowExceptionMessage(SynchronizeInvoke as Control, e);
        }

        /// <summary>
        /// Shows the exception and closes the windows of the program.
        /// </summary>
        public void ExceptionAbort(Exception e)
        {
            Trace.WriteLineIf(ts.TraceError, e, CatError);
            ShowExceptionMessage(e);
            Form[] forms;
            lock (m_forms)
            {
                forms = m_forms.ToArray();
            }
            foreach (Form form in forms)
                form.Close();
        }

        #endregion

        #region Events

        public event EventHandler BatchFileCreated { add { Add(EventKeys.BatchFileCreated, value); } remove { Remove(EventKeys.BatchFileCreated, value); } }
        public event EventHandler BatchFileOpening { add { Add(EventKeys.BatchFileOpening, value); } remove { Remove(EventKeys.BatchFileOpening, value); } }
        public event EventHandler BatchFileOpened { add { Add(EventKeys.BatchFileOpened, value); } remove { Remove(EventKeys.BatchFileOpened, value); } }
        public event EventHandler BatchFileSaved { add { Add(EventKeys.BatchFileSaved, value); } remove { Remove(EventKeys.BatchFileSaved, value); } }
        public event EventHandler BatchFileClosing { add { Add(EventKeys.BatchFileClosing, value); } remove { Remove(EventKeys.BatchFileClosing, value); } }
        public event EventHandler BatchFileClosed { add { Add(EventKeys.BatchFileClosed, value); } remove { Remove(EventKeys.BatchFileClosed, value); } }
        /// <summary>
        /// A batch was opened and its panes may read it (after CmdNotifyBatchOpened).
        /// </summary>
        public event EventHandler BatchOpenAccomplished { add { Add(EventKeys.BatchOpenAccomplished, value); } remove { Remove(EventKeys.BatchOpenAccomplished, value); } }
        public event EventHandler ValidateBatchTable { add { Add(EventKeys.ValidateBatchTable, value); } remove { Remove(EventKeys.ValidateBatchTable, value); } }
        public event EventHandler<ValidateWorktableTabKeyEventArgs> ValidateWorktableTabKey { add { Add(EventKeys.ValidateWorktableTabKey, value); } remove { Remove(EventKeys.ValidateWorktableTabKey, value); } }
        public event EventHandler<AnalysisModeChangeEventArgs> BatchAnalysisModeChanged { add { Add(EventKeys.BatchAnalysisModeChanged, value); } remove { Remove(EventKeys.BatchAnalysisModeChanged, value); } }
        public event EventHandler<AnalysisModeChangeEventArgs> AnalysisModeChanged { add { Add(EventKeys.AnalysisModeChanged, value); } remove { Remove(EventKeys.AnalysisModeChanged, value); } }
        public event EventHandler<RegistSampleTypeChangedEventArgs> RegistSampleTypeChanged { add { Add(EventKeys.RegistSampleTypeChanged, value); } remove { Remove(EventKeys.RegistSampleTypeChanged, value); } }
        public event EventHandler<NumberFormatChangedEventArgs> NumberFormatChanged { add { Add(EventKeys.NumberFormatChanged, value); } remove { Remove(EventKeys.NumberFormatChanged, value); } }

        public event EventHandler AddSamplesStart { add { Add(EventKeys.AddSamplesStart, value); } remove { Remove(EventKeys.AddSamplesStart, value); } }
        public event EventHandler AddSamplesEnd { add { Add(EventKeys.AddSamplesEnd, value); } remove { Remove(EventKeys.AddSamplesEnd, value); } }
        /// <summary>
        /// Samples were added to the batch (after CmdNotifyImportAccomplish).
        /// </summary>
        public event EventHandler ImportSampleAccomplished { add { Add(EventKeys.ImportSampleAccomplished, value); } remove { Remove(EventKeys.ImportSampleAccomplished, value); } }

        public event AnalysisEventHandler AnalysisStart { add { Add(EventKeys.AnalysisStart, value); } remove { Remove(EventKeys.AnalysisStart, value); } }
        public event AnalysisEventHandler AnalysisStep { add { Add(EventKeys.AnalysisStep, value); } remove { Remove(EventKeys.AnalysisStep, value); } }
        public event AnalysisEventHandler AnalysisEnd { add { Add(EventKeys.AnalysisEnd, value); } remove { Remove(EventKeys.AnalysisEnd, value); } }
        public event EventHandler CalibrateEnd { add { Add(EventKeys.CalibrateEnd, value); } remove { Remove(EventKeys.CalibrateEnd, value); } }

        public event ApplyMethodEventHandler ApplyMethodStarted { add { Add(EventKeys.ApplyMethodStarted, value); } remove { Remove(EventKeys.ApplyMethodStarted, value); } }
        public event ApplyMethodEventHandler ApplyMethodToSample { add { Add(EventKeys.ApplyMethodToSample, value); } remove { Remove(EventKeys.ApplyMethodToSample, value); } }
        public event ApplyMethodEventHandler ApplyMethodEnded { add { Add(EventKeys.ApplyMethodEnded, value); } remove { Remove(EventKeys.ApplyMethodEnded, value); } }
        /// <summary>
        /// The edited method was applied to every sample of the batch.
        /// </summary>
        public event EventHandler ApplyMethodAccomplished { add { Add(EventKeys.ApplyMethodAccomplished, value); } remove { Remove(EventKeys.ApplyMethodAccomplished, value); } }

        public event EventHandler MethodEditingStarting { add { Add(EventKeys.MethodEditingStarting, value); } remove { Remove(EventKeys.MethodEditingStarting, value); } }
        public event EventHandler MethodEditingStarted { add { Add(EventKeys.MethodEditingStarted, value); } remove { Remove(EventKeys.MethodEditingStarted, value); } }
        public event EventHandler MethodEditingEnding { add { Add(EventKeys.MethodEditingEnding, value); } remove { Remove(EventKeys.MethodEditingEnding, value); } }
        public event EventHandler MethodEditingEnded { add { Add(EventKeys.MethodEditingEnded, value); } remove { Remove(EventKeys.MethodEditingEnded, value); } }

        /// <summary>
        /// The Start/End pairs below bracket the method-editing commands that replace the method
        /// tables at once; the method panes suspend their bindings in between.
        /// </summary>
        public event EventHandler ResetMethodStart { add { Add(EventKeys.ResetMethodStart, value); } remove { Remove(EventKeys.ResetMethodStart, value); } }
        public event EventHandler ResetMethodEnd { add { Add(EventKeys.ResetMethodEnd, value); } remove { Remove(EventKeys.ResetMethodEnd, value); } }
        public event EventHandler ImportMethodStart { add { Add(EventKeys.ImportMethodStart, value); } remove { Remove(EventKeys.ImportMethodStart, value); } }
        public event EventHandler ImportMethodEnd { add { Add(EventKeys.ImportMethodEnd, value); } remove { Remove(EventKeys.ImportMethodEnd, value); } }
        public event EventHandler LoadAnalyteStart { add { Add(EventKeys.LoadAnalyteStart, value); } remove { Remove(EventKeys.LoadAnalyteStart, value); } }
        public event EventHandler LoadAnalyteEnd { add { Add(EventKeys.LoadAnalyteEnd, value); } remove { Remove(EventKeys.LoadAnalyteEnd, value); } }
        public event EventHandler MethodDataOpening { add { Add(EventKeys.MethodDataOpening, value); } remove { Remove(EventKeys.MethodDataOpening, value); } }
        public event EventHandler MethodDataOpened { add { Add(EventKeys.MethodDataOpened, value); } remove { Remove(EventKeys.MethodDataOpened, value); } }
        public event EventHandler UpdateAnalyteListStart { add { Add(EventKeys.UpdateAnalyteListStart, value); } remove { Remove(EventKeys.UpdateAnalyteListStart, value); } }
        public event EventHandler UpdateAnalyteListEnd { add { Add(EventKeys.UpdateAnalyteListEnd, value); } remove { Remove(EventKeys.UpdateAnalyteListEnd, value); } }
        public event EventHandler ImportCSCalibStart { add { Add(EventKeys.ImportCSCalibStart, value); } remove { Remove(EventKeys.ImportCSCalibStart, value); } }
        public event EventHandler ImportCSCalibEnd { add { Add(EventKeys.ImportCSCalibEnd, value); } remove { Remove(EventKeys.ImportCSCalibEnd, value); } }

        public event EventHandler StartScript { add { Add(EventKeys.StartScript, value); } remove { Remove(EventKeys.StartScript, value); } }
        public event EventHandler EndScript { add { Add(EventKeys.EndScript, value); } remove { Remove(EventKeys.EndScript, value); } }

        #endregion

        #region Command events

        /// <summary>
        /// Raises the events that precede a command.
        /// </summary>
        private void OnCommandStarting(AppCommandBase cmd)
        {
            if (cmd is CmdIcpOpenBatchTable)
            {
                m_isBatchOpening = true;
            }
            else if (cmd is CmdImportSamplesFromBatch || cmd is CmdIcpImportSamplesFromWorklist)
            {
                m_isSamplesImporting = true;
                Raise(EventKeys.AddSamplesStart, EventArgs.Empty);
            }
            else if (cmd is CmdIcpStartMethodEditing)
            {
                Raise(EventKeys.MethodEditingStarting, EventArgs.Empty);
            }
            else if (cmd is CmdIcpEndMethodEditing)
            {
                m_isMethodEnding = true;
                Raise(EventKeys.MethodEditingEnding, EventArgs.Empty);
            }
            else
            {
                object key = GetBracketKeys(cmd, true);
                if (key != null)
                    Raise(key, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the events that follow a command: the closing event of its bracket always, the
        /// notifications of what it did only when it succeeded.
        /// </summary>
        private void OnCommandFinished(AppCommandBase cmd, bool succeeded)
        {
            if (cmd is CmdIcpOpenBatchTable)
            {
                m_isBatchOpening = false;
            }
            else if (cmd is CmdImportSamplesFromBatch || cmd is CmdIcpImportSamplesFromWorklist)
            {
                m_isSamplesImporting = false;
                Raise(EventKeys.AddSamplesEnd, EventArgs.Empty);
            }
            else if (cmd is CmdIcpEndMethodEditing)
            {
                m_isMethodEnding = false;
                if (succeeded && !m_context.EditingMethod)
                {
                    Raise(EventKeys.MethodEditingEnded, EventArgs.Empty);
                    if (m_editMethodState != null)
                    {
                        m_editMethodState.Dispose();
                        m_editMethodState = null;
                    }
                }
            }
            else
            {
                object key = GetBracketKeys(cmd, false);
                if (key != null)
                    Raise(key, EventArgs.Empty);
            }

            if (!succeeded)
                return;

            if (cmd is CmdNotifyBatchOpened)
            {
                RaiseAccomplished(EventKeys.BatchOpenAccomplished, true);
            }
            else if (cmd is CmdNotifyImportAccomplish)
            {
                RaiseAccomplished(EventKeys.ImportSampleAccomplished, false);
            }
            else if (cmd is CmdIcpApplyMethodToAllSamples)
            {
                RaiseAccomplished(EventKeys.ApplyMethodAccomplished, true);
            }
            else if (cmd is CmdIcpStartMethodEditing)
            {
                if (m_context.EditingMethod && m_editMethodState == null)
                    m_editMethodState = new EditMethodState(this);
                Raise(EventKeys.MethodEditingStarted, EventArgs.Empty);
                RaiseMethodAnalysisMode();
            }
            else if (cmd is CmdIcpCalibrate)
            {
                Raise(EventKeys.CalibrateEnd, EventArgs.Empty);
            }
            else if (cmd is CmdIcpNumberFormat)
            {
                Raise(EventKeys.NumberFormatChanged, new NumberFormatChangedEventArgs(cmd));
            }
            else if (cmd is CmdSetMethodSampleAttributes)
            {
                object[] parameters = cmd.GetParameters();
                if (0 < parameters.Length && Convert.ToString(parameters[0]) == Schema.Batch.AnalysisMode)
                    RaiseMethodAnalysisMode();
            }
            else if (cmd is CmdNewMethod || cmd is CmdIcpImportMethodFromBatch || cmd is CmdIcpImportMethodFromSample ||
                cmd is CmdIcpImportMethodFromFile)
            {
                RaiseMethodAnalysisMode();
            }

            if (HasBatch && !EditingMethod)
                Raise(EventKeys.ValidateBatchTable, EventArgs.Empty);
        }

        /// <summary>
        /// The Start (or End) event of the method-editing commands that come in brackets; null
        /// for other commands.
        /// </summary>
        private static object GetBracketKeys(AppCommandBase cmd, bool start)
        {
            if (cmd is CmdNewMethod || cmd is CmdMethodClear || cmd is CmdIcpRestoreMasterMethod)
                return start ? EventKeys.ResetMethodStart : EventKeys.ResetMethodEnd;
            if (cmd is CmdIcpImportMethodFromBatch || cmd is CmdIcpImportMethodFromSample ||
                cmd is CmdIcpImportMethodFromFile || cmd is CmdImportMethodFromAcquisition)
                return start ? EventKeys.ImportMethodStart : EventKeys.ImportMethodEnd;
            if (cmd is CmdImportAnalyteFromSample || cmd is CmdImportAnalyteFromAcqMethod ||
                cmd is CmdImportAnalyteFromIntegStd || cmd is CmdImportAnalyteFromCalib)
                return start ? EventKeys.LoadAnalyteStart : EventKeys.LoadAnalyteEnd;
            if (cmd is CmdOpenIntegStandardData)
                return start ? EventKeys.MethodDataOpening : EventKeys.MethodDataOpened;
            if (cmd is CmdFixMethodForAnalysisMode)
                return start ? EventKeys.UpdateAnalyteListStart : EventKeys.UpdateAnalyteListEnd;
            if (cmd is CmdCreateBatchFromCSCalib)
                return start ? EventKeys.ImportCSCalibStart : EventKeys.ImportCSCalibEnd;
            return null;
        }

        /// <summary>
        /// Tells the panes the analysis methods and mode of the batch, then raises the
        /// notification itself.
        /// </summary>
        private void RaiseAccomplished(object key, bool validateTabs)
        {
            m_releaseCalibCategory = true;
            try
            {
                if (validateTabs)
                    Raise(EventKeys.ValidateWorktableTabKey, new ValidateWorktableTabKeyEventArgs(GetAnalysisMethodInfo()));
                Raise(EventKeys.BatchAnalysisModeChanged,
                    new AnalysisModeChangeEventArgs(Utils.GetAnalysisMode(m_context.BatchDataSet, m_batchId), false));
                Raise(key, EventArgs.Empty);
            }
            finally
            {
                m_releaseCalibCategory = false;
            }
        }

        private void RaiseMethodAnalysisMode()
        {
            if (m_editMethodState != null)
                Raise(EventKeys.AnalysisModeChanged, new AnalysisModeChangeEventArgs(m_editMethodState.GetAnalysisMode, true));
        }

        #endregion

        #region Context events

        private void OnContextBatchFileCreated(object sender, EventArgs e)
        {
            m_batchId = ((BatchEventArgs)e).BatchId;
            Raise(EventKeys.BatchFileCreated, e);
        }

        private void OnContextBatchFileOpening(object sender, EventArgs e)
        {
            Raise(EventKeys.BatchFileOpening, e);
        }

        private void OnContextBatchFileOpened(object sender, EventArgs e)
        {
            m_batchId = ((BatchEventArgs)e).BatchId;
            Raise(EventKeys.BatchFileOpened, e);
        }

        private void OnContextBatchFileSaved(object sender, EventArgs e)
        {
            Raise(EventKeys.BatchFileSaved, e);
        }

        private void OnContextBatchFileClosing(object sender, EventArgs e)
        {
            Raise(EventKeys.BatchFileClosing, e);
        }

        private void OnContextBatchFileClosed(object sender, EventArgs e)
        {
            if (((BatchEventArgs)e).BatchId == m_batchId)
                m_batchId = -1;
            Raise(EventKeys.BatchFileClosed, e);
        }

        private void OnContextAnalysisStart(object sender, AnalysisEventArgs e)
        {
            Raise(EventKeys.AnalysisStart, e);
        }

        private void OnContextAnalysisStep(object sender, AnalysisEventArgs e)
        {
            Raise(EventKeys.AnalysisStep, e);
        }

        private void OnContextAnalysisEnd(object sender, AnalysisEventArgs e)
        {
            Raise(EventKeys.AnalysisEnd, e);
        }

        private void OnContextApplyMethodStarted(object sender, ApplyMethodEventArgs e)
        {
            Raise(EventKeys.ApplyMethodStarted, e);
        }

        private void OnContextMethodAppliedToSample(object sender, ApplyMethodEventArgs e)
        {
            Raise(EventKeys.ApplyMethodToSample, e);
        }

        private void OnContextApplyMethodEnded(object sender, ApplyMethodEventArgs e)
        {
            Raise(EventKeys.ApplyMethodEnded, e);
        }

        #endregion

        #region Helpers

        private BatchFile CurrentBatchFile
        {
            get { return HasBatch ? m_context.BatchFiles[m_batchId] : null; }
        }

        private QuantitationDataSet.BatchRow[] CurrentBatchRows
        {
            get
            {
                if (!HasBatch)
                    return new QuantitationDataSet.BatchRow[0];
                return Utils.GetAllBatchRows(m_context.BatchDataSet, m_batchId);
            }
        }

        private void Add(object key, Delegate value)
        {
            m_events.AddHandler(key, value);
        }

        private void Remove(object key, Delegate value)
        {
            m_events.RemoveHandler(key, value);
        }

        private void Raise(object key, EventArgs e)
        {
            FireEvent(m_events.GetInvocationList(key), this, e);
        }

        /// <summary>
        /// A handler's exception reaches the caller as it was thrown.
        /// </summary>
        private static void CallHandlers(Delegate[] handlers, object sender, EventArgs e)
        {
            foreach (Delegate handler in handlers)
            {
                try
                {
                    handler.DynamicInvoke(sender, e);
                }
                catch (System.Reflection.TargetInvocationException x)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(x.InnerException).Throw();
                }
            }
        }

        /// <summary>
        /// The first value of the column in the Batch rows of a batch file; empty when the file has
        /// none.
        /// </summary>
        private static string ReadBatchValue(string batchFile, string column)
        {
            using (XmlReader reader = XmlReader.Create(batchFile))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == SchemaConsts.BatchTableName && reader.Depth == 1)
                    {
                        using (XmlReader row = reader.ReadSubtree())
                        {
                            while (row.Read())
                            {
                                if (row.NodeType == XmlNodeType.Element && row.LocalName == column)
                                {
                                    string value = row.ReadElementContentAsString();
                                    if (!string.IsNullOrEmpty(value))
                                        return value;
                                }
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        private sealed class EventKeys
        {
            private EventKeys()
            {
            }

            public static readonly object BatchFileCreated = new object();
            public static readonly object BatchFileOpening = new object();
            public static readonly object BatchFileOpened = new object();
            public static readonly object BatchFileSaved = new object();
            public static readonly object BatchFileClosing = new object();
            public static readonly object BatchFileClosed = new object();
            public static readonly object BatchOpenAccomplished = new object();
            public static readonly object ValidateBatchTable = new object();
            public static readonly object ValidateWorktableTabKey = new object();
            public static readonly object BatchAnalysisModeChanged = new object();
            public static readonly object AnalysisModeChanged = new object();
            public static readonly object RegistSampleTypeChanged = new object();
            public static readonly object NumberFormatChanged = new object();
            public static readonly object AddSamplesStart = new object();
            public static readonly object AddSamplesEnd = new object();
            public static readonly object ImportSampleAccomplished = new object();
            public static readonly object AnalysisStart = new object();
            public static readonly object AnalysisStep = new object();
            public static readonly object AnalysisEnd = new object();
            public static readonly object CalibrateEnd = new object();
            public static readonly object ApplyMethodStarted = new object();
            public static readonly object ApplyMethodToSample = new object();
            public static readonly object ApplyMethodEnded = new object();
            public static readonly object ApplyMethodAccomplished = new object();
            public static readonly object MethodEditingStarting = new object();
            public static readonly object MethodEditingStarted = new object();
            public static readonly object MethodEditingEnding = new object();
            public static readonly object MethodEditingEnded = new object();
            public static readonly object ResetMethodStart = new object();
            public static readonly object ResetMethodEnd = new object();
            public static readonly object ImportMethodStart = new object();
            public static readonly object ImportMethodEnd = new object();
            public static readonly object LoadAnalyteStart = new object();
            public static readonly object LoadAnalyteEnd = new object();
            public static readonly object MethodDataOpening = new object();
            public static readonly object MethodDataOpened = new object();
            public static readonly object UpdateAnalyteListStart = new object();
            public static readonly object UpdateAnalyteListEnd = new object();
            public static readonly object ImportCSCalibStart = new object();
            public static readonly object ImportCSCalibEnd = new object();
            public static readonly object StartScript = new object();
            public static readonly object EndScript = new object();
        }

        #endregion

        #region Fields

        private const string CatBase = "PresentationState";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatWarning = "[WARNING] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;

        private AppCommandContext m_context;
        private readonly EventHandlerSet m_events;
        private EditMethodState m_editMethodState;
        private short m_batchId;
        private readonly List<Form> m_forms = new List<Form>();
        private readonly List<Form> m_acquisitionForms = new List<Form>();
        private Dictionary<string, string> m_importedCopiedFiles = new Dictionary<string, string>();
        private ElementData[] m_elementData;
        private bool m_online;
        private bool m_powerSaveMode;
        private bool m_releaseCalibCategory;

        /// <summary>
        /// Read by DataNavigator.GetBatchAnalysisMode: while a batch opens, samples are added or
        /// method editing ends, the batch may be read although a command runs.
        /// </summary>
        internal bool m_isBatchOpening;
        internal bool m_isSamplesImporting;
        internal bool m_isMethodEnding;

        #endregion
    }
}
