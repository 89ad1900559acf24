using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using PresentationTests;
using Xunit;
using MethodEditTaskMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodEditTaskMode;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace QuantIcpToolsTests
{
    /// <summary>
    /// Method editing from the main window: the window, its UI state and its tools made as the
    /// program's start makes them (CommandLine.MainFormProcess.InitForm), a batch of the host's
    /// samples opened in it, and the Method tools clicked through the window's toolbars manager.
    /// </summary>
    [Collection(IcpHost.Collection)]
    public sealed class MethodToolTests : IDisposable
    {
        private readonly IcpHost m_host;
        private readonly string m_root;
        private readonly string m_folder;
        private readonly string m_other;
        private readonly AppCommandContext m_context = new AppCommandContext();
        private readonly PresentationState m_state;
        private readonly DataNavigator m_navigator;
        private readonly AnalysisForm m_form;
        private readonly IUiState m_ui;
        private readonly List<string> m_messages = new List<string>();

        public MethodToolTests(IcpHost host)
        {
            m_host = host;
            if (AppConfiguration.GetLocalConfiguration() == null)
                AppConfiguration.Initialize(typeof(MethodToolTests).Assembly.Location);
            m_root = Path.Combine(host.Root, Guid.NewGuid().ToString("N"));
            m_folder = NewBatch("Batch.b", "fitLinear");
            m_other = NewBatch("Other.b", "fitQuadratic");

            m_state = new PresentationState(m_context);
            m_navigator = new DataNavigator(m_state);
            ToolDefinitionTests.ForgetToolStates();
            m_form = new AnalysisForm(m_navigator);
            UiStateImpl ui = new UiStateImpl(m_form);
            m_form.UiState = ui;
            m_ui = ui;
            m_form.InitTools("QuantIcpTools");
            m_form.Show();
            OpenBatchHelper.Do(m_ui, m_folder, "test.batch.xml");
        }

        /// <summary>A batch of the host's samples, each compound fitted with the curve fit given; made before the window opens one.</summary>
        private string NewBatch(string name, string curveFit)
        {
            string folder = Path.Combine(m_root, name);
            using (AppCommandContext maker = new AppCommandContext())
            {
                new CmdNewBatchFolder(maker, folder, "test.batch.xml").Execute();
                short id = (short)new CmdIcpOpenBatchTable(maker, folder, "test.batch.xml", false).Execute();
                new CmdImportSamplesFromBatch(maker, new[] { m_host.Sample("Blank.d"), m_host.Sample("Std1.d"), m_host.Sample("Unk.d") }, id).Execute();
                foreach (QuantitationDataSet.TargetCompoundRow row in maker.BatchDataSet.TargetCompound)
                    row.CurveFit = curveFit;
                new CmdIcpSaveBatchTable(maker, id).Execute();
                new CmdIcpCloseBatchTable(maker, id).Execute();
            }
            BatchAnalysisContext.CloseBatch();
            return folder;
        }

        public void Dispose()
        {
            m_form.Dispose();
            m_navigator.Dispose();
            m_state.Dispose();
            m_context.Dispose();
            BatchAnalysisContext.CloseBatch();
        }

        /// <summary>Clicks the tool; each message box it shows is kept and answered with the next button.</summary>
        private void Click(string id, params string[] answers)
        {
            Answering(() => m_form.ToolbarsManager.Execute(m_form.ToolbarsManager.GetTool(id)), answers);
        }

        /// <summary>
        /// Runs the action; each message box it shows is kept and answered with the next button,
        /// any other dialog is kept by its title and cancelled.
        /// </summary>
        private void Answering(Action action, params string[] answers)
        {
            Queue<string> buttons = new Queue<string>(answers);
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    m_messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    string answer = text != null && buttons.Count > 0 ? buttons.Dequeue() : "Cancel";
                    Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer);
                    if (button != null)
                        button.PerformClick();
                    else
                        form.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            try
            {
                action();
                Application.DoEvents();
            }
            finally
            {
                timer.Dispose();
            }
        }

        private string[] CurveFitsOf(string compound)
        {
            return m_context.BatchDataSet.TargetCompound.Cast<QuantitationDataSet.TargetCompoundRow>()
                .Where(r => r.SampleID >= 0 && r.CompoundName == compound).Select(r => r.CurveFit).ToArray();
        }

        private string[] MethodCompounds()
        {
            return m_context.MethodDataSet.TargetCompound.Cast<QuantitationDataSet.TargetCompoundRow>().Select(r => r.CompoundName).ToArray();
        }

        [Fact]
        public void AMethodIsEditedFromTheCurrentSampleValidatedAndAppliedToTheBatch()
        {
            Assert.True(m_ui.HasBatch);
            Click("Method.Edit");
            Assert.True(m_ui.EditingMethod);
            Assert.Equal(MethodEditTaskMode.AnalysisMethod, m_ui.MethodTablePane.TaskMode);
            Assert.Equal(new[] { "Fe", "Cu" }, MethodCompounds());
            // The method tasks pane shows its groups by their captions.
            Assert.Equal(new[] { "Basic Method Setup Tasks", "Advanced Tasks", "Method Setup Tasks" },
                Find<MethodTasksControl>(m_form).Groups.Cast<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup>().Select(g => g.Text).ToArray());

            Click("Method.FullQuant");
            Assert.Equal(MethodEditTaskMode.FullQuantParameters, m_ui.MethodTablePane.TaskMode);
            short cu = m_context.MethodDataSet.TargetCompound.Cast<QuantitationDataSet.TargetCompoundRow>().Single(r => r.CompoundName == "Cu").CompoundID;
            m_ui.ExecuteCommand(typeof(CmdSetMethodTargetCompoundAttributes), new[] { cu }, new[] { new NameValue("CurveFit", "fitQuadratic") });

            Click("Method.Validate", "OK");
            Assert.Equal(new[] { "The method has no validation messages." }, m_messages);

            // Exit asks to save; saving applies the method to every sample of the batch.
            Click("Method.Exit", "Yes");
            Assert.False(m_ui.EditingMethod);
            Assert.Equal(new[] { "fitQuadratic", "fitQuadratic", "fitQuadratic" }, CurveFitsOf("Cu"));
        }

        /// <summary>
        /// The method of another batch, taken as the acquisition program asks for it (WM_COPYDATA
        /// code 8: OpenMethodHelper, then applied and editing ended): the other batch is read
        /// beside the open one, which stays open and takes the method. The method tasks pane has
        /// no item for the task the helper sets, and a method saved by the data set reads back.
        /// </summary>
        [Fact]
        public void AMethodIsImportedFromAnotherBatchAndAppliedToTheOpenBatch()
        {
            short batchId = m_ui.CurrentBatchId;
            Answering(() => Assert.True(OpenMethodHelper.Do(m_ui, true, m_other, "test.batch.xml")));
            Assert.Empty(m_messages);
            Assert.False(m_ui.EditingMethod);
            Assert.True(m_ui.HasBatch);
            Assert.Equal(batchId, m_ui.CurrentBatchId);
            Assert.Equal(new[] { "fitQuadratic", "fitQuadratic", "fitQuadratic" }, CurveFitsOf("Cu"));

            // The copy of the method that CmdImportStdFromBatch saves and reads back.
            Click("Method.Edit");
            string copy = Path.Combine(m_root, "copy.xml");
            m_context.MethodDataSet.SaveAs(copy);
            m_context.MethodDataSet.ImportFromFile(copy);
            Assert.Equal(new[] { "Fe", "Cu" }, MethodCompounds());
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T ?? Find<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
