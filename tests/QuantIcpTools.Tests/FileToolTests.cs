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
using Xunit;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace QuantIcpToolsTests
{
    /// <summary>
    /// The File menu of the main window, from the tool definitions, over the real presentation
    /// state: the menu lists the recent batches when it opens, and a click on one opens it through
    /// the File tool handler.
    /// </summary>
    [Collection(IcpHost.Collection)]
    public sealed class FileToolTests : IDisposable
    {
        private readonly string m_folder;
        private readonly AppCommandContext m_context = new AppCommandContext();
        private readonly PresentationState m_state;
        private readonly DataNavigator m_navigator;
        private readonly UiState m_uiState;
        private readonly MainWindowState m_main;

        public FileToolTests(IcpHost host)
        {
            m_folder = Path.Combine(Path.Combine(host.Root, Guid.NewGuid().ToString("N")), "Batch");
            m_state = new PresentationState(m_context);
            m_navigator = new DataNavigator(m_state);
            m_main = new MainWindowState(UiState.Create(m_state, out m_uiState));
            new CmdNewBatchFolder(m_context, m_folder, "test.batch.xml").Execute();
        }

        public void Dispose()
        {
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

        /// <summary>Opens the File menu of the window's menu bar and returns its items.</summary>
        private static ToolStripItem[] OpenFileMenu(Form window, ToolDefinitionTests.Manager manager)
        {
            // The window refreshes its tools when idle; the File tool then asks to fill the menu.
            manager.UpdateToolbarsStates();
            ToolStripMenuItem file = (ToolStripMenuItem)window.MainMenuStrip.Items[0];
            file.ShowDropDown();
            Application.DoEvents();
            return file.DropDownItems.Cast<ToolStripItem>().ToArray();
        }

        [Fact]
        public void ARecentBatchIsOpenedFromTheFileMenu()
        {
            string recent = Path.Combine(m_folder, "test.batch.xml");
            string gone = Path.Combine(Path.GetDirectoryName(m_folder), "Gone.b", "gone.batch.xml");
            m_main.RecentBatches = new[] { recent, gone };
            // The panes are closed: only the main window's own menu bar and toolbars are shown.
            Panel[] panes = Enumerable.Range(0, 6).Select(i => new Panel { Visible = false }).ToArray();
            using (Form window = new Form())
            using (ToolDefinitionTests.Manager manager = ToolDefinitionTests.Load(window, panes))
            {
                manager.State = m_main.UiState;
                m_main.Toolbars = manager;
                window.Show();
                m_state.RegisterForm(window);

                ToolStripItem[] items = OpenFileMenu(window, manager);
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

                items = OpenFileMenu(window, manager);
                keys = items.Select(i => i.Tag is ToolBase ? ((ToolBase)i.Tag).Key : null).ToArray();
                items[Array.IndexOf(keys, "File.RecentBatches." + recent)].PerformClick();
                Assert.True(m_state.HasBatch);
                Assert.Equal("test.batch.xml", m_state.BatchFileName);
                m_state.RevokeForm(window);
            }
        }
    }
}
