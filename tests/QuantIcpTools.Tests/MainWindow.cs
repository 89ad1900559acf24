using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using PresentationTests;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace QuantIcpToolsTests
{
    /// <summary>
    /// The main window as the program's start makes it (CommandLine.MainFormProcess.InitForm): its
    /// presentation state, data navigator, UI state and tools, with a batch opened in it
    /// (OpenBatchHelper).
    /// </summary>
    internal sealed class MainWindow : IDisposable
    {
        internal readonly AppCommandContext Context = new AppCommandContext();
        internal readonly PresentationState State;
        internal readonly DataNavigator Navigator;
        internal readonly AnalysisForm Form;
        internal readonly IUiState Ui;

        internal MainWindow(string folder)
        {
            State = new PresentationState(Context);
            Navigator = new DataNavigator(State);
            ToolDefinitionTests.ForgetToolStates();
            Form = new AnalysisForm(Navigator);
            UiStateImpl ui = new UiStateImpl(Form);
            Form.UiState = ui;
            Ui = ui;
            Form.InitTools("QuantIcpTools");
            Form.Show();
            OpenBatchHelper.Do(Ui, folder, "test.batch.xml");
        }

        /// <summary>
        /// A batch test.batch.xml of the host's blank, standard and unknown in the folder, made
        /// before a window opens it (NewBatchHelper, AddSamplesHelper); change sets its rows.
        /// </summary>
        internal static string NewBatch(IcpHost host, string folder, Action<QuantitationDataSet> change)
        {
            return NewBatch(folder, new[] { host.Sample("Blank.d"), host.Sample("Std1.d"), host.Sample("Unk.d") }, change);
        }

        /// <summary>The same batch of the sample folders given.</summary>
        internal static string NewBatch(string folder, string[] samples, Action<QuantitationDataSet> change)
        {
            if (AppConfiguration.GetLocalConfiguration() == null)
                AppConfiguration.Initialize(typeof(MainWindow).Assembly.Location);
            using (AppCommandContext maker = new AppCommandContext())
            {
                new CmdNewBatchFolder(maker, folder, "test.batch.xml").Execute();
                short id = (short)new CmdIcpOpenBatchTable(maker, folder, "test.batch.xml", false).Execute();
                new CmdImportSamplesFromBatch(maker, samples, id).Execute();
                change(maker.BatchDataSet);
                new CmdIcpSaveBatchTable(maker, id).Execute();
                new CmdIcpCloseBatchTable(maker, id).Execute();
            }
            BatchAnalysisContext.CloseBatch();
            return folder;
        }

        public void Dispose()
        {
            Form.Dispose();
            Navigator.Dispose();
            State.Dispose();
            Context.Dispose();
            BatchAnalysisContext.CloseBatch();
        }
    }
}
