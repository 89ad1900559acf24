using System;
using System.Diagnostics;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using IcpCommands.Tests;
using Xunit;

namespace MainProgram.Tests
{
    /// <summary>
    /// The window layout and the worktable's view that a user leaves, kept in the user config and
    /// shown again at the next start of IcpQuantAnalysis.exe; undo of the main window's commands.
    /// The program runs on the collection's acquisition host.
    /// </summary>
    [Collection(ProgramRun.Collection)]
    public sealed class LayoutAndEditTests
    {
        private readonly IcpHost m_host;

        public LayoutAndEditTests(IcpHost host)
        {
            m_host = host;
        }

        /// <summary>
        /// Runs the program on the batch with a script that clicks the tools of the View menu (their
        /// handler, as the window calls it) and then closes the window as the user does, once the
        /// script has ended and the window takes input again.
        /// </summary>
        private void RunWithWindow(string folder, string config, string statements)
        {
            string script = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".ischx");
            File.WriteAllText(script,
                "//!<script>\n" +
                "//!<reference>" + Path.Combine(ProgramRun.Bin, "QuantIcpTools.dll") + "</reference>\n" +
                "//!<reference>" + Path.Combine(ProgramRun.Bin, "IcpToolsBase.dll") + "</reference>\n" +
                "//!<reference>" + Path.Combine(ProgramRun.Bin, "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.UiDefinitions.dll") + "</reference>\n" +
                "//!<reference>" + Path.Combine(ProgramRun.Bin, "Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.DataSet.dll") + "</reference>\n" +
                "//!<reference>" + Path.Combine(ProgramRun.Bin, "IcpAppCmd.dll") + "</reference>\n" +
                "//!<reference>System.Data.dll</reference>\n//!<reference>System.Xml.dll</reference>\n" +
                "//!</script>\n" +
                "Agilent.MassMelvavelmetry.Icpms.IToolHandler view = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ViewToolHandler();\n" +
                "UIState.SynchronizeInvoke.Invoke(new Action(delegate { " + statements + " }), null);\n" +
                "new System.Threading.Thread(delegate() { try { while (true) { System.Threading.Thread.Sleep(500);" +
                " UIState.SynchronizeInvoke.Invoke(new Action(UIState.CloseMainForm), null); } } catch (Exception) { } }) { IsBackground = true }.Start();\n");
            string errors;
            Assert.True(0 == ProgramRun.Run(folder, config, out errors, "test.b", "/script=" + script), errors);
        }

        [Fact]
        public void TheLayoutAndTableViewLeftAreShownAtTheNextStart()
        {
            string root = ProgramRun.MakeBatch(m_host);
            string config = Path.Combine(root, "config");
            RunWithWindow(root, config,
                "view.Execute(UIState.GetTool(\"View.Layout.Layout2\"), UIState);" +
                " view.Execute(UIState.GetTool(\"View.LockSampleColumns\"), UIState);");
            string shown = Path.Combine(root, "shown.txt");
            RunWithWindow(root, config,
                "System.IO.File.WriteAllText(@\"" + shown + "\", UIState.WindowLayout + \" \" + UIState.WorktablePane.LockSampleColumns);");
            Assert.Equal("TableLeft False", File.ReadAllText(shown));
        }

        [Fact]
        public void EditUndoPutsTheRemovedSamplesBack()
        {
            string root = ProgramRun.MakeBatch(m_host);
            string shown = Path.Combine(root, "shown.txt");
            // The samples removed as the worktable removes them, then Edit > Undo; saved, so that the
            // window closes without asking.
            RunWithWindow(root, Path.Combine(root, "config"),
                "try { Agilent.MassMelvavelmetry.Icpms.DataAnalysis.CmdRemoveSamples remove = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.CmdRemoveSamples(State.Context);" +
                " remove.RemoveSample(UIState.CurrentBatchId, 1); remove.RemoveSample(UIState.CurrentBatchId, 4); State.ExecuteCommand(remove);" +
                " new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.EditToolHandler().Execute(UIState.GetTool(\"Edit.Undo\"), UIState);" +
                " System.IO.File.WriteAllText(@\"" + shown + "\", State.Context.BatchDataSet.Batch.Rows.Count + \" \" + UIState.CanRedo);" +
                " IcpSaveBatchTable(UIState.CurrentBatchId); }" +
                " catch (Exception e) { System.IO.File.WriteAllText(@\"" + shown + "\", e.ToString()); }");
            Assert.Equal("5 True", File.ReadAllText(shown));
        }
    }
}
