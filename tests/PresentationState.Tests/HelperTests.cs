using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace PresentationTests
{
    /// <summary>
    /// The batch helpers of IcpQuantUiUtils (open, add samples, save as, save and close) run as the main
    /// window runs them: through its UI state, over the real presentation state and navigator,
    /// with the commands on a worker thread behind the progress dialog.
    /// </summary>
    [Collection(IcpHost.Collection)]
    public sealed class HelperTests : IDisposable
    {
        private readonly IcpHost m_host;
        private readonly string m_folder;
        private readonly AppCommandContext m_context = new AppCommandContext();
        private readonly PresentationState m_state;
        private readonly DataNavigator m_navigator;
        private readonly IUiState m_ui;
        private readonly UiState m_uiState;

        public HelperTests(IcpHost host)
        {
            m_host = host;
            m_folder = Path.Combine(Path.Combine(host.Root, Guid.NewGuid().ToString("N")), "Batch");
            m_state = new PresentationState(m_context);
            m_navigator = new DataNavigator(m_state);
            m_ui = UiState.Create(m_state, out m_uiState);
            new CmdNewBatchFolder(m_context, m_folder, "test.batch.xml").Execute();
        }

        public void Dispose()
        {
            m_navigator.Dispose();
            m_state.Dispose();
            m_context.Dispose();
            BatchAnalysisContext.CloseBatch();
        }

        private int SampleCount
        {
            get { return m_context.BatchDataSet.Batch.Select("DataFileName IS NOT NULL AND BatchID=" + m_state.BatchId).Length; }
        }

        /// <summary>
        /// Answers the Save As dialog with a file name once it shows.
        /// </summary>
        private static System.Windows.Forms.Timer AnswerSaveAs(string fileName)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is SaveAsDialog && form.Visible)
                    {
                        timer.Stop();
                        form.Controls.Find("m_FileNameTextBox", true)[0].Text = fileName;
                        ((Button)form.Controls.Find("m_buttonSave", true)[0]).PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void ABatchIsOpenedGivenSamplesSavedAsAnotherFileAndClosedAfterTheSavePrompt()
        {
            using (Form window = new Form())
            {
                // The main window registers itself; the batch events reach it on its own thread
                // while the helpers' commands run on a worker.
                IntPtr handle = window.Handle;
                m_state.RegisterForm(window);
                int windowThread = Thread.CurrentThread.ManagedThreadId;
                int accomplishedThread = -1;
                m_state.BatchOpenAccomplished += (s, e) => accomplishedThread = Thread.CurrentThread.ManagedThreadId;

                Assert.True(OpenBatchHelper.ScriptDo(m_ui, m_folder, "test.batch.xml", true));
                Assert.True(m_state.HasBatch);
                Assert.Equal(windowThread, accomplishedThread);

                AddSamplesHelper.Do(m_ui, false, new[] { m_host.Sample("Blank.d") });
                Assert.Equal(1, SampleCount);

                using (AnswerSaveAs("copy"))
                {
                    Assert.True(SaveBatchAsHelper.Do(m_ui));
                }
                Assert.Equal("copy.batch.xml", m_state.BatchFileName);
                Assert.False(m_state.IsBatchDirty);

                AddSamplesHelper.Do(m_ui, false, new[] { m_host.Sample("Std1.d") });
                m_ui.ExecuteCommand(typeof(CmdIcpAnalyze), m_state.BatchId, (short)-1, false, false);
                Assert.True(m_state.IsBatchDirty);
                Assert.False(m_state.IsAnalyzeDirty);

                m_uiState.Answers.Enqueue(DialogResult.Yes);
                Assert.True(SaveCloseBatchHelper.AskSaveClose(m_ui));
                Assert.Equal(1, m_uiState.Messages.Count);
                Assert.False(m_state.HasBatch);
                m_state.RevokeForm(window);
            }

            // The copy was saved with both samples; the first file keeps none.
            Assert.True(OpenBatchHelper.ScriptDo(m_ui, m_folder, "copy.batch.xml", true));
            Assert.Equal(2, SampleCount);
            Assert.True(OpenBatchHelper.ScriptDo(m_ui, m_folder, "test.batch.xml", true));
            Assert.Equal(0, SampleCount);
        }

        /// <summary>
        /// Answers the first visible window that isIt accepts once it shows.
        /// </summary>
        private static System.Windows.Forms.Timer Answer(Func<Form, bool> isIt, Action<Form> act)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible && isIt(form))
                    {
                        timer.Stop();
                        act(form);
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        private static Control[] All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c))).ToArray();
        }

        private static void Click(Form form, string text)
        {
            All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        [Fact]
        public void ANewBatchIsNamedInItsDialogCreatedAndOpened()
        {
            string name = Path.Combine(Path.GetDirectoryName(m_folder), "Run2");
            // The new batch dialog is WinForms' file dialog; its name box is the editable combo box.
            using (Answer(f => f.Text == "New Batch", f =>
            {
                All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
                Click(f, "Open");
            }))
            {
                Assert.True(NewBatchHelper.Do(m_ui));
            }
            Assert.True(m_state.HasBatch);
            Assert.Equal(name + ".b", m_state.BatchDirectory.TrimEnd(Path.DirectorySeparatorChar));
            Assert.Equal("Run2.batch.xml", m_state.BatchFileName);
            Assert.True(File.Exists(UiFileUtilities.GetBatchFilePath(name + ".b", "Run2.batch.xml")));
        }

        [Fact]
        public void TheOpenDialogOpensTheBatchFileOfTheChosenFolderWrittenLast()
        {
            string folder = Path.Combine(Path.GetDirectoryName(m_folder), "Run3.b");
            new CmdNewBatchFolder(m_context, folder, "old.batch.xml").Execute();
            // A second batch file (with its companion files) written later than the first.
            foreach (string file in Directory.GetFiles(UiFileUtilities.GetResultsFolder(folder), "old.*"))
            {
                File.Copy(file, Path.Combine(Path.GetDirectoryName(file), "new" + Path.GetFileName(file).Substring(3)));
            }
            File.SetLastWriteTimeUtc(UiFileUtilities.GetBatchFilePath(folder, "old.batch.xml"), new DateTime(2020, 1, 1));

            // The folder name box of the batch folder dialog; the name gets the folder extension.
            using (Answer(f => f.Controls.ContainsKey("folderName"), f =>
            {
                f.Controls["folderName"].Text = Path.Combine(Path.GetDirectoryName(folder), "Run3");
                Click(f, "OK");
            }))
            {
                Assert.True(OpenBatchHelper.Do(m_ui));
            }
            Assert.True(m_state.HasBatch);
            Assert.Equal(folder, m_state.BatchDirectory.TrimEnd(Path.DirectorySeparatorChar));
            Assert.Equal("new.batch.xml", m_state.BatchFileName);
        }

        [Fact]
        public void AddSamplesTakesTheSampleFoldersPickedInItsFolderDialog()
        {
            Assert.True(OpenBatchHelper.ScriptDo(m_ui, m_folder, "test.batch.xml", true));

            // The add-samples dialog opens the sample folder dialog as it shows; two sample folders
            // are named there, and the add-samples dialog is then confirmed.
            using (Answer(f => f.Controls.ContainsKey("folders"), f =>
            {
                f.Controls["folderName"].Text = m_host.Sample("Blank.d") + ";" + m_host.Sample("Std1.d");
                Click(f, "OK");
                Answer(g => g is ImportSampleDialog, g => ((Button)g.Controls.Find("m_buttonOk", true)[0]).PerformClick());
            }))
            {
                AddSamplesHelper.Do(m_ui);
            }
            Assert.Equal(2, SampleCount);
        }

        [Fact]
        public void TheSavePromptCancelsKeepsUnanalyzedChangesOrDropsThem()
        {
            Assert.True(OpenBatchHelper.ScriptDo(m_ui, m_folder, "test.batch.xml", true));
            AddSamplesHelper.Do(m_ui, false, new[] { m_host.Sample("Std1.d") });

            // Cancel: nothing happens.
            m_uiState.Answers.Enqueue(DialogResult.Cancel);
            Assert.False(SaveCloseBatchHelper.AskSaveClose(m_ui));
            Assert.True(m_state.HasBatch);

            // Yes on a batch that needs analysis: the user is asked to analyze first, and the
            // batch is neither saved nor closed.
            m_uiState.Answers.Enqueue(DialogResult.Yes);
            m_uiState.Answers.Enqueue(DialogResult.Cancel);
            Assert.False(SaveCloseBatchHelper.AskSaveClose(m_ui));
            Assert.True(m_state.HasBatch);
            Assert.True(m_state.IsBatchDirty);

            // Opening another batch asks too; No drops the changes.
            m_uiState.Answers.Enqueue(DialogResult.No);
            Assert.True(OpenBatchHelper.ScriptDo(m_ui, m_folder, "test.batch.xml", true));
            Assert.Equal(4, m_uiState.Messages.Count);
            Assert.Equal(0, SampleCount);
            Assert.False(m_state.IsBatchDirty);
        }
    }
}
