using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace PresentationTests
{
    /// <summary>
    /// The presentation state and the data navigator over a command context, as the main program
    /// sets them up (CommandLine: context, PresentationState, DataNavigator), with the commands
    /// built the way the UI state builds them (the context first, then the arguments).
    /// </summary>
    [Collection(IcpHost.Collection)]
    public sealed class PresentationStateTests : IDisposable
    {
        private readonly IcpHost m_host;
        private readonly string m_batches;
        private readonly AppCommandContext m_context = new AppCommandContext();
        private readonly PresentationState m_state;
        private readonly DataNavigator m_navigator;
        private readonly List<string> m_events = new List<string>();

        public PresentationStateTests(IcpHost host)
        {
            m_host = host;
            m_batches = Path.Combine(host.Root, Guid.NewGuid().ToString("N"));
            m_state = new PresentationState(m_context);
            m_navigator = new DataNavigator(m_state);
            m_state.BatchFileOpened += (s, e) => m_events.Add("BatchFileOpened");
            m_state.BatchOpenAccomplished += (s, e) => m_events.Add("BatchOpenAccomplished");
            m_state.AddSamplesStart += (s, e) => m_events.Add("AddSamplesStart");
            m_state.AddSamplesEnd += (s, e) => m_events.Add("AddSamplesEnd");
            m_state.ImportSampleAccomplished += (s, e) => m_events.Add("ImportSampleAccomplished");
            m_state.BatchFileSaved += (s, e) => m_events.Add("BatchFileSaved");
            m_state.BatchFileClosing += (s, e) => m_events.Add("BatchFileClosing");
            m_state.BatchFileClosed += (s, e) => m_events.Add("BatchFileClosed");
        }

        public void Dispose()
        {
            m_navigator.Dispose();
            m_state.Dispose();
            m_context.Dispose();
            BatchAnalysisContext.CloseBatch();
        }

        private object Run(Type commandType, params object[] parameters)
        {
            List<object> arguments = new List<object>();
            arguments.Add(m_context);
            arguments.AddRange(parameters);
            return m_state.ExecuteCommand((AppCommandBase)Activator.CreateInstance(commandType, arguments.ToArray()));
        }

        /// <summary>New batch folder opened, as NewBatchHelper and OpenBatchHelper do it.</summary>
        private string OpenNewBatch(string name)
        {
            string folder = Path.Combine(m_batches, name);
            Run(typeof(CmdNewBatchFolder), folder, "test.batch.xml");
            Run(typeof(CmdIcpOpenBatchTable), folder, "test.batch.xml", false);
            Run(typeof(CmdNotifyBatchOpened));
            return folder;
        }

        /// <summary>Samples added, as AddSamplesHelper does it.</summary>
        private void AddSamples(params string[] names)
        {
            Run(typeof(CmdImportSamplesFromBatch), Array.ConvertAll(names, m_host.Sample), m_state.BatchId);
            Run(typeof(CmdNotifyImportAccomplish));
        }

        /// <summary>
        /// The sample of the open batch made from the sample folder (the batch keeps a copy under a
        /// name of its own, e.g. Std1_acquired.D); -1 when there is none.
        /// </summary>
        private short SampleIdOf(string sampleFolder)
        {
            foreach (QuantitationDataSet.BatchRow row in m_context.BatchDataSet.Batch.Select("BatchID=" + m_state.BatchId))
            {
                if (!row.IsDataFileNameNull() && row.DataFileName.StartsWith(Path.GetFileNameWithoutExtension(sampleFolder) + "_"))
                    return m_state.GetSampleIDFrom(row.DataFileName);
            }
            return -1;
        }

        [Fact]
        public void ABatchIsOpenedGivenSamplesSavedUnderAnotherNameAndClosed()
        {
            string folder = OpenNewBatch("Batch1");
            Assert.True(m_state.HasBatch);
            Assert.Equal(Path.GetFullPath(folder) + Path.DirectorySeparatorChar, m_state.BatchDirectory);
            Assert.Equal("test.batch.xml", m_state.BatchFileName);
            Assert.Equal(new[] { "BatchFileOpened", "BatchOpenAccomplished" }, m_events);

            m_events.Clear();
            AddSamples("Blank.d", "Std1.d");
            Assert.Equal(new[] { "AddSamplesStart", "AddSamplesEnd", "ImportSampleAccomplished" }, m_events);
            Assert.True(m_state.IsBatchDirty);
            Assert.True(m_state.IsAnalyzeDirty);
            Assert.True(0 <= SampleIdOf("Std1.d"));
            Assert.Equal(SampleIdOf("Std1.d"), m_state.LatestSampleID);
            Assert.Equal(m_state.GetDataModeOfSampleFrom(m_host.Sample("Unk.d")), m_state.DataModeOfSampleInBatch);
            Assert.True(m_state.CanImportSample(m_host.Sample("Unk.d")));

            m_events.Clear();
            // Save As keeps the batch folder and gives the batch another file name (SaveBatchAsHelper).
            Run(typeof(CmdIcpSaveBatchTableAs), m_state.BatchId, m_state.BatchDirectory, "copy.batch.xml");
            Assert.Contains("BatchFileSaved", m_events);
            Assert.False(m_state.IsBatchDirty);
            Assert.Equal(Path.GetFullPath(folder) + Path.DirectorySeparatorChar, m_state.BatchDirectory);
            Assert.Equal("copy.batch.xml", m_state.BatchFileName);

            m_events.Clear();
            m_navigator.NavigateSample(SampleIdOf("Std1.d"));
            Run(typeof(CmdIcpCloseBatchTable), m_state.BatchId);
            Assert.Equal(new[] { "BatchFileClosing", "BatchFileClosed" }, m_events);
            Assert.False(m_state.HasBatch);
            Assert.Equal(-1, m_state.BatchId);
            Assert.Equal(string.Empty, m_state.BatchDirectory);
            Assert.Equal(-1, m_navigator.SampleId);

            // The copy holds the samples and reopens as a batch of its own.
            Run(typeof(CmdIcpOpenBatchTable), folder, "copy.batch.xml", false);
            Run(typeof(CmdNotifyBatchOpened));
            Assert.True(m_state.HasBatch);
            Assert.True(0 <= SampleIdOf("Blank.d"));
            Assert.Equal("copy.batch.xml", m_state.BatchFileName);
        }

        [Fact]
        public void TheNavigatorFollowsSamplesAndCompoundsOfTheOpenBatch()
        {
            OpenNewBatch("Nav");
            AddSamples("Blank.d", "Std1.d");
            m_navigator.NavigateWorktableTabChange(WorktableTabKey.FullQuant);
            int changes = 0;
            m_navigator.NavigateChange += (s, e) => changes++;

            short std = SampleIdOf("Std1.d");
            m_navigator.NavigateSample(std);
            Assert.Equal(std, m_navigator.SampleId);
            Assert.True(m_navigator.IsSampleValid);
            Assert.Equal(1, changes);

            // A compound key resolves to the compound of the current sample that carries it.
            QuantitationDataSet.TargetCompoundRow cu = null;
            foreach (QuantitationDataSet.TargetCompoundRow row in m_context.BatchDataSet.Batch.FindByBatchIDSampleID(m_state.BatchId, std).GetTargetCompoundRows())
            {
                if (row.MZ == 63)
                    cu = row;
            }
            Assert.NotNull(cu);

            // On the Full Quant tab only compounds used for full quant are selected.
            CompoundKey key = new CompoundKey(cu);
            m_navigator.CompoundKey = key;
            Assert.Equal(-1, m_navigator.CompoundId);
            foreach (QuantitationDataSet.TargetCompoundRow row in m_context.BatchDataSet.TargetCompound.Select("BatchID=" + m_state.BatchId))
                row.FQUsedFlag = true;
            m_navigator.CompoundKey = key;
            Assert.Equal(cu.CompoundID, m_navigator.CompoundId);
            Assert.True(m_navigator.IsCompoundValid);

            // The key stays when the sample changes and resolves in the new sample.
            short blank = SampleIdOf("Blank.d");
            m_navigator.NavigateSample(blank);
            QuantitationDataSet.TargetCompoundRow current = m_navigator.CurrentCompoundRow;
            Assert.Equal(blank, current.SampleID);
            Assert.Equal(63, current.MZ);

            // A sample that is not in the batch selects nothing.
            m_navigator.NavigateSample(999);
            Assert.Equal(-1, m_navigator.SampleId);
            Assert.False(m_navigator.IsCompoundValid);
        }

        [Fact]
        public void MethodEditingGivesAnEditorStateUntilItEnds()
        {
            OpenNewBatch("Method");
            List<string> editing = new List<string>();
            m_state.MethodEditingStarting += (s, e) => editing.Add("Starting:" + (m_state.EditMethodState != null));
            m_state.MethodEditingStarted += (s, e) => editing.Add("Started:" + (m_state.EditMethodState != null));
            m_state.MethodEditingEnding += (s, e) => editing.Add("Ending:" + m_state.EditingMethod);
            m_state.MethodEditingEnded += (s, e) => editing.Add("Ended:" + m_state.EditingMethod);

            Assert.True(m_state.CanEditMethod);
            Run(typeof(CmdIcpStartMethodEditing));
            Assert.True(m_state.EditingMethod);
            Assert.NotNull(m_state.EditMethodState);
            Assert.False(m_state.CanEditMethod);

            Run(typeof(CmdIcpEndMethodEditing));
            Assert.False(m_state.EditingMethod);
            Assert.Null(m_state.EditMethodState);
            Assert.Equal(new[] { "Starting:False", "Started:True", "Ending:True", "Ended:False" }, editing);
        }

        [Fact]
        public void TheQCCheckOfTheOpenedBatchIsKnownToThePanes()
        {
            string folder = OpenNewBatch("QC");
            Assert.False(m_state.QCCheckOn);
            Dictionary<string, string> methods = new Dictionary<string, string>();
            methods.Add(EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant.ToString(), "True");
            foreach (QuantitationDataSet.BatchRow row in m_context.BatchDataSet.Batch.Select("BatchID=" + m_state.BatchId))
                row.EnabledAnalysisMethods = Agilent.MassMelvavelmetry.XmlUtil.BuildXMLMethodItem(methods);
            Run(typeof(CmdIcpSaveBatchTable), m_state.BatchId);
            Run(typeof(CmdIcpCloseBatchTable), m_state.BatchId);

            string[] qcTypes = null;
            m_state.RegistSampleTypeChanged += (s, e) => qcTypes = e.QCSampleTypes;
            Run(typeof(CmdIcpOpenBatchTable), folder, "test.batch.xml", false);
            Run(typeof(CmdNotifyBatchOpened));
            Assert.True(m_state.QCCheckOn);
            Assert.NotNull(qcTypes);

            Run(typeof(CmdIcpCloseBatchTable), m_state.BatchId);
            Assert.False(m_state.QCCheckOn);
        }

        [Fact]
        public void TheWorktableTabsOfTheOpenedBatchFollowItsAnalysisMethods()
        {
            string folder = OpenNewBatch("Tabs");
            ValidateWorktableTabKeyEventArgs tabs = null;
            m_state.ValidateWorktableTabKey += (s, e) => tabs = e;
            foreach (bool enabled in new[] { true, false })
            {
                Dictionary<string, string> methods = new Dictionary<string, string>();
                methods.Add(EnabledAnalysisMethodsXmlItems.isEnabledCalibrationCurves.ToString(), enabled.ToString());
                methods.Add(EnabledAnalysisMethodsXmlItems.isEnabledStatistics.ToString(), enabled.ToString());
                methods.Add(EnabledAnalysisMethodsXmlItems.isEnabledReProcess.ToString(), enabled.ToString());
                foreach (QuantitationDataSet.BatchRow row in m_context.BatchDataSet.Batch.Select("BatchID=" + m_state.BatchId))
                    row.EnabledAnalysisMethods = Agilent.MassMelvavelmetry.XmlUtil.BuildXMLMethodItem(methods);
                Run(typeof(CmdIcpSaveBatchTable), m_state.BatchId);
                Run(typeof(CmdIcpCloseBatchTable), m_state.BatchId);
                Run(typeof(CmdIcpOpenBatchTable), folder, "test.batch.xml", false);
                Run(typeof(CmdNotifyBatchOpened));

                Assert.Equal(enabled, tabs.GetTabVisible(WorktableTabKey.Statistics.ToString()));
                Assert.Equal(!enabled, tabs.AllTabsInvisible);
            }
        }

        [Fact]
        public void ACommandLogRunsAgainAsAScript()
        {
            // The command log as the program writes it (CommandLog: TextWriterLogListener with the
            // CodeDom formatter of the script language).
            string folder = Path.Combine(m_batches, "Script");
            Run(typeof(CmdNewBatchFolder), folder, "test.batch.xml");
            StringWriter log = new StringWriter();
            TextWriterLogListener listener = new TextWriterLogListener(log, new CodeDomLogFormatter("CSharp"));
            m_context.RegisterLogListener(listener);
            Run(typeof(CmdIcpOpenBatchTable), folder, "test.batch.xml", false);
            Run(typeof(CmdNotifyBatchOpened));
            m_context.RevokeLogListener(listener);
            Run(typeof(CmdIcpCloseBatchTable), m_state.BatchId);
            Assert.False(m_state.HasBatch);

            List<string> script = new List<string>();
            m_state.StartScript += (s, e) => script.Add("StartScript:" + m_context.RunningScript);
            m_state.BatchOpenAccomplished += (s, e) => script.Add("BatchOpenAccomplished:" + m_context.RunningScript);
            m_state.EndScript += (s, e) => script.Add("EndScript:" + m_context.RunningScript);
            IAsyncResult run = m_state.BeginRunScript(new string[0], new string[0], "CSharp",
                new StringReader(log.ToString()), null, null, null);
            run.AsyncWaitHandle.WaitOne();
            m_state.EndRunScript(run);

            Assert.True(m_state.HasBatch);
            Assert.Equal(new[] { "StartScript:False", "BatchOpenAccomplished:True", "EndScript:False" }, script);
        }

        [Fact]
        public void AFailedImportClosesItsBracketButReportsNoImport()
        {
            OpenNewBatch("Fail");
            m_events.Clear();
            Assert.ThrowsAny<Exception>(() => AddSamples("Missing.d"));
            Assert.Equal(new[] { "AddSamplesStart", "AddSamplesEnd" }, m_events);
            Assert.Equal(-1, m_state.LatestSampleID);
        }

        [Fact]
        public void AControlCannotStartACommandWhileAnotherRuns()
        {
            bool started = true;
            object result = null;
            m_state.BatchFileOpened += (s, e) =>
                started = m_state.ExecuteCommand(this, new CmdNotifyBatchOpened(m_context), out result);
            OpenNewBatch("Busy");
            Assert.False(started);
            Assert.Null(result);

            // Once the command has ended, a control's command runs.
            Assert.True(m_state.ExecuteCommand(this, new CmdNotifyBatchOpened(m_context), out result));
        }

        [Fact]
        public void EventsOfACommandOnAWorkerThreadReachTheWindowThread()
        {
            using (Form form = new Form())
            {
                form.CreateControl();
                IntPtr handle = form.Handle;
                m_state.RegisterForm(form);
                int windowThread = Thread.CurrentThread.ManagedThreadId;
                int handlerThread = -1;
                m_state.BatchFileOpened += (s, e) => handlerThread = Thread.CurrentThread.ManagedThreadId;

                string folder = Path.Combine(m_batches, "Async");
                Run(typeof(CmdNewBatchFolder), folder, "test.batch.xml");
                IAsyncResult call = m_state.BeginExecuteCommand(
                    new CmdIcpOpenBatchTable(m_context, folder, "test.batch.xml", false), null, null);
                while (!call.IsCompleted)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                short batchId = (short)m_state.EndExecuteCommand(call);

                Assert.Equal(windowThread, handlerThread);
                Assert.Equal(batchId, m_state.BatchId);
                m_state.RevokeForm(form);
            }
        }
    }
}
