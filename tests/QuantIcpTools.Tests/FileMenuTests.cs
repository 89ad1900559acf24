using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Infragistics.Win.UltraWinToolbars;
using PresentationTests;
using SampleData;
using Xunit;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace QuantIcpToolsTests
{
    /// <summary>
    /// The batch jobs of the File menu, clicked in the menu of the main window's tool definitions
    /// over the real presentation state, their dialogs answered as a user answers them; the menu
    /// lists the recent batches when it opens, and a click on one opens it through the File tool
    /// handler.
    /// </summary>
    [Collection(IcpHost.Collection)]
    public sealed class FileMenuTests : IDisposable
    {
        private readonly string m_root;
        private readonly string m_folder;
        private readonly AppCommandContext m_context = new AppCommandContext();
        private readonly PresentationState m_state;
        private readonly DataNavigator m_navigator;
        private readonly UiState m_uiState;
        private readonly MainWindowState m_main;
        private readonly Form m_window = new Form();
        private readonly ToolDefinitionTests.Manager m_manager;

        public FileMenuTests(IcpHost host)
        {
            m_root = Path.Combine(host.Root, Guid.NewGuid().ToString("N"));
            m_folder = Path.Combine(m_root, "run.b");
            m_state = new PresentationState(m_context);
            m_navigator = new DataNavigator(m_state);
            m_main = new MainWindowState(UiState.Create(m_state, out m_uiState));
            m_main.Worktable = (IWorktablePane)new NoPane().GetTransparentProxy();
            new CmdNewBatchFolder(m_context, m_folder, "run.batch.xml").Execute();
            // The panes are closed: only the main window's own menu bar and toolbars are shown.
            m_manager = ToolDefinitionTests.Load(m_window, Enumerable.Range(0, 6).Select(i => new Panel { Visible = false }).ToArray());
            m_manager.State = m_main.UiState;
            m_main.Toolbars = m_manager;
            m_window.Show();
            m_state.RegisterForm(m_window);
        }

        public void Dispose()
        {
            m_state.RevokeForm(m_window);
            m_manager.Dispose();
            m_window.Dispose();
            m_navigator.Dispose();
            m_state.Dispose();
            m_context.Dispose();
            BatchAnalysisContext.CloseBatch();
        }

        /// <summary>
        /// The main window's UI state for the tool handlers: the recent batches and the toolbars
        /// manager; the batch members come from the presentation state's UI-state stand-in.
        /// </summary>
        internal sealed class MainWindowState : RealProxy
        {
            private readonly IUiState m_inner;
            internal string[] RecentBatches = new string[0];
            internal IToolbarsManager Toolbars;
            internal IWorktablePane Worktable;

            internal MainWindowState(IUiState inner)
                : base(typeof(IUiState))
            {
                m_inner = inner;
            }

            internal IUiState UiState
            {
                get { return (IUiState)GetTransparentProxy(); }
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                object result;
                switch (call.MethodName)
                {
                    case "get_RecentBatches":
                        result = RecentBatches;
                        break;
                    case "get_ToolbarsManager":
                        result = Toolbars;
                        break;
                    case "get_WorktablePane":
                        result = Worktable;
                        break;
                    default:
                        try
                        {
                            result = ((MethodInfo)call.MethodBase).Invoke(m_inner, call.Args);
                        }
                        catch (TargetInvocationException e)
                        {
                            // Other states the tools ask for read as their defaults (no method
                            // editing permission, no panes).
                            Type type = ((MethodInfo)call.MethodBase).ReturnType;
                            if (!(e.InnerException is NotSupportedException) || !call.MethodName.StartsWith("get_", StringComparison.Ordinal))
                                return new ReturnMessage(e.InnerException, call);
                            result = type.IsValueType ? Activator.CreateInstance(type) : null;
                        }
                        break;
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>The worktable pane, closed here: what the File tools tell it does nothing.</summary>
        private sealed class NoPane : RealProxy
        {
            internal NoPane()
                : base(typeof(IWorktablePane))
            {
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                Type type = ((MethodInfo)call.MethodBase).ReturnType;
                return new ReturnMessage(type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null,
                    null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>Opens the File menu of the window's menu bar and returns its items.</summary>
        private ToolStripItem[] OpenFileMenu()
        {
            // The window refreshes its tools when idle; the File tool then asks to fill the menu.
            m_manager.UpdateToolbarsStates();
            ToolStripMenuItem file = (ToolStripMenuItem)m_window.MainMenuStrip.Items[0];
            file.ShowDropDown();
            Application.DoEvents();
            return file.DropDownItems.Cast<ToolStripItem>().ToArray();
        }

        /// <summary>Clicks the tool of the File menu.</summary>
        private void Click(string key)
        {
            ToolStripItem item = OpenFileMenu().Single(i => i.Tag is ToolBase && ((ToolBase)i.Tag).Key == key);
            Assert.True(item.Enabled, key);
            ((ToolStripMenuItem)m_window.MainMenuStrip.Items[0]).HideDropDown();
            item.PerformClick();
        }

        /// <summary>
        /// Answers the next dialog whose title starts with the text, once it is shown on top (and
        /// its button, when one is named, can be clicked).
        /// </summary>
        private static void OnDialog(string title, Action<Form> answer, string button = null)
        {
            EventHandler idle = null;
            idle = delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (dialog == null || !dialog.Text.StartsWith(title, StringComparison.Ordinal) ||
                    (button != null && !dialog.Controls.Find(button, true)[0].Enabled))
                    return;
                Application.Idle -= idle;
                answer(dialog);
            };
            Application.Idle += idle;
        }

        /// <summary>Types the text into the dialog's control and clicks its button.</summary>
        private static void Enter(Form dialog, string control, string text, string button)
        {
            dialog.Controls.Find(control, true)[0].Text = text;
            ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
        }

        [Fact]
        public void ABatchIsOpenedSavedAsGrownAndClosedFromTheFileMenu()
        {
            // Open Batch: the batch folder is picked in the folder dialog.
            OnDialog("Select Folder", d => Enter(d, "folderName", m_folder, "ok"));
            Click("File.OpenBatch");
            Assert.True(m_state.HasBatch);
            Assert.Equal("run.batch.xml", m_state.BatchFileName);

            // Save Batch As: a new name in the batch's results folder, which the batch then has.
            OnDialog("Save Batch As", d => Enter(d, "m_FileNameTextBox", "copy", "m_buttonSave"));
            Click("File.SaveBatchAs");
            Assert.Equal("copy.batch.xml", m_state.BatchFileName);
            Assert.True(File.Exists(Path.Combine(m_folder, "QuantResults", "copy.batch.xml")));

            // Add Samples from Data Files: the data folder is picked, and the sample listed is added.
            string data = new SampleFolder(m_root, "Unk.d").WriteIcpData().WriteWorklist("Unk").Path;
            OnDialog("Select Data File Folder", d =>
            {
                OnDialog("Add Samples", list => ((Button)list.Controls.Find("m_buttonOk", true)[0]).PerformClick(), "m_buttonOk");
                Enter(d, "folderName", data, "ok");
            });
            Click("File.AddSamples");
            Assert.Equal(new[] { "Unk" }, m_context.BatchDataSet.Batch.Cast<QuantitationDataSet.BatchRow>().Select(r => r.SampleName).ToArray());
            Assert.True(m_state.IsBatchDirty);

            // Close Batch: the changed batch asks to be saved; No closes it as it was saved.
            m_uiState.Answers.Enqueue(DialogResult.No);
            Click("File.Close");
            Assert.Single(m_uiState.Messages);
            Assert.False(m_state.HasBatch);
            Assert.DoesNotContain("Unk", File.ReadAllText(Path.Combine(m_folder, "QuantResults", "copy.batch.xml")));
        }

        [Fact]
        public void SaveAsRefusesTheNameOfAnotherBatchFileOfTheFolder()
        {
            string other = Path.Combine(m_folder, "QuantResults", "other.batch.xml");
            File.Copy(Path.Combine(m_folder, "QuantResults", "run.batch.xml"), other);
            File.SetLastWriteTimeUtc(other, new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            OnDialog("Select Folder", d => Enter(d, "folderName", m_folder, "ok"));
            Click("File.OpenBatch");
            // The dialog lists the results folder's files by name: the name of one of them is
            // refused with a message, and the dialog stays open until it is cancelled.
            bool refused = false;
            OnDialog("Save Batch As", d =>
            {
                OnDialog("ICP-MS", message =>
                {
                    refused = true;
                    message.Close();
                    ((Button)d.Controls.Find("m_buttonCancel", true)[0]).PerformClick();
                });
                Enter(d, "m_FileNameTextBox", "other", "m_buttonSave");
            });
            Click("File.SaveBatchAs");
            Assert.True(refused);
            Assert.Equal("run.batch.xml", m_state.BatchFileName);
            Assert.Equal(new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc), File.GetLastWriteTimeUtc(other));
        }

        [Fact]
        public void ARecentBatchIsOpenedFromTheFileMenu()
        {
            string recent = Path.Combine(m_folder, "run.batch.xml");
            string gone = Path.Combine(m_root, "Gone.b", "gone.batch.xml");
            m_main.RecentBatches = new[] { recent, gone };
            ToolStripItem[] items = OpenFileMenu();
            string[] keys = items.Select(i => i.Tag is ToolBase ? ((ToolBase)i.Tag).Key : null).ToArray();
            // The recent batches come before Exit, after a separator, newest first.
            Assert.Equal("File.Exit", keys.Last());
            Assert.Equal(new[] { "File.RecentBatches." + recent, "File.RecentBatches." + gone },
                keys.Where(k => k != null && k.StartsWith("File.RecentBatches.", StringComparison.Ordinal)).ToArray());
            Assert.StartsWith("&1: ", items[Array.IndexOf(keys, "File.RecentBatches." + recent)].Text);

            // A batch that is no longer there: the handler says so and opens nothing.
            m_uiState.Answers.Enqueue(DialogResult.OK);
            items[Array.IndexOf(keys, "File.RecentBatches." + gone)].PerformClick();
            Assert.Contains("gone.batch.xml", m_uiState.Messages.Single());
            Assert.False(m_state.HasBatch);

            items = OpenFileMenu();
            keys = items.Select(i => i.Tag is ToolBase ? ((ToolBase)i.Tag).Key : null).ToArray();
            items[Array.IndexOf(keys, "File.RecentBatches." + recent)].PerformClick();
            Assert.True(m_state.HasBatch);
            Assert.Equal("run.batch.xml", m_state.BatchFileName);
        }

        [Fact]
        public void AFolderWithoutResultsFolderHoldsNoBatchFile()
        {
            // The start tells a batch folder argument without a batch file by this empty list.
            string folder = Path.Combine(m_root, "bare.b");
            Directory.CreateDirectory(folder);
            Assert.Empty(UiFileUtilities.FindBatchFiles(folder));
        }
    }
}
