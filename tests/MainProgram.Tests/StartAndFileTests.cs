using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using IcpCommands.Tests;
using Microsoft.CSharp;
using Xunit;

namespace MainProgram.Tests
{
    /// <summary>
    /// IcpQuantAnalysis.exe started as a user starts it, on the acquisition host of IcpHost: the
    /// scripts of its Tools menu, the add-ins beside it, samples added from another batch.
    /// </summary>
    [Collection(ProgramRun.Collection)]
    public sealed class StartAndFileTests
    {
        private readonly IcpHost m_host;

        public StartAndFileTests(IcpHost host)
        {
            m_host = host;
        }

        private int Run(string folder, out string errors, params string[] args)
        {
            return ProgramRun.Run(folder, Path.Combine(m_host.Root, "config"), out errors, args);
        }

        [Fact]
        public void AScriptOfTheToolsMenuRunsInTheWindow()
        {
            string root = ProgramRun.MakeBatch(m_host);
            string batchFile = Path.Combine(root, "test.b", "QuantResults", "test.batch.xml");
            DateTime saved = File.GetLastWriteTimeUtc(batchFile);
            // The acquisition host's scripts folder holds the script the Tools menu lists.
            string scripts = Path.Combine(m_host.Root, "host", "scripts");
            Directory.CreateDirectory(scripts);
            string save = Path.Combine(scripts, "save.ischx");
            File.WriteAllText(save, "//!<script><name>Save</name></script>\nIcpSaveBatchTable((short)0);\n");

            // The user's part: once the window takes input, Tools > Scripts > Save is clicked;
            // once the batch is saved and the window takes input again, it is closed.
            string user = Path.Combine(root, "user.ischx");
            File.WriteAllText(user,
                "//!<script><reference>System.Windows.Forms.dll</reference></script>\n" +
                "System.Windows.Forms.Form window = (System.Windows.Forms.Form)UIState.SynchronizeInvoke;\n" +
                "Func<System.Windows.Forms.ToolStripItemCollection, string, System.Windows.Forms.ToolStripMenuItem> find = null;\n" +
                "find = delegate(System.Windows.Forms.ToolStripItemCollection items, string key) {\n" +
                "  foreach (object item in items) {\n" +
                "    System.Windows.Forms.ToolStripMenuItem menu = item as System.Windows.Forms.ToolStripMenuItem;\n" +
                "    if (menu == null) continue;\n" +
                "    System.Reflection.PropertyInfo id = menu.Tag == null ? null : menu.Tag.GetType().GetProperty(\"Key\");\n" +
                "    if (id != null && key.Equals(id.GetValue(menu.Tag, null))) return menu;\n" +
                "    System.Windows.Forms.ToolStripMenuItem inner = find(menu.DropDownItems, key);\n" +
                "    if (inner != null) return inner;\n" +
                "  }\n" +
                "  return null; };\n" +
                "Func<bool> ready = delegate { return window.Enabled; };\n" +
                "new System.Threading.Thread(delegate() {\n" +
                "  while (!(bool)window.Invoke(ready)) System.Threading.Thread.Sleep(200);\n" +
                "  window.Invoke(new Action(delegate {\n" +
                "    find(window.MainMenuStrip.Items, \"Tools\").ShowDropDown();\n" +
                "    find(window.MainMenuStrip.Items, \"Tools.Actions\").ShowDropDown();\n" +
                "    find(window.MainMenuStrip.Items, @\"Tools.Actions." + save + "\").PerformClick(); }));\n" +
                "  while (System.IO.File.GetLastWriteTimeUtc(@\"" + batchFile + "\").Ticks == " + saved.Ticks + "L || !(bool)window.Invoke(ready))\n" +
                "    System.Threading.Thread.Sleep(200);\n" +
                "  window.Invoke(new Action(UIState.CloseMainForm));\n" +
                "}) { IsBackground = true }.Start();\n");

            string errors;
            int code = Run(root, out errors, "test.b", "/script=" + user);
            Assert.True(0 == code, code + ": " + errors);
            Assert.NotEqual(saved, File.GetLastWriteTimeUtc(batchFile));
        }

        [Fact]
        public void TheAddinsBesideTheProgramAreStartedAndEnded()
        {
            // An add-in as a user drops it into the addins folder beside the program; it notes
            // what the program's UI state tells it.
            string marker = Path.Combine(m_host.Root, Guid.NewGuid().ToString("N") + ".txt");
            string addins = Path.Combine(ProgramRun.Bin, "addins");
            Directory.CreateDirectory(addins);
            string addin = Path.Combine(addins, "StartAndFileTests" + Guid.NewGuid().ToString("N") + ".dll");
            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll",
                Path.Combine(ProgramRun.Bin, "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Interfaces.dll") }, addin);
            CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;\n" +
                "[assembly: Addin(typeof(Noting))]\n" +
                "public class Noting : IAddin {\n" +
                "  static void Note(string s) { try { System.IO.File.AppendAllText(@\"" + marker + "\", s + System.Diagnostics.Process.GetCurrentProcess().Id + \"\\n\"); } catch (System.Exception) { } }\n" +
                "  public void Initialize(IUiState state) { Note(\"Initialize \" + state.HasBatch + \" \"); }\n" +
                "  public void Uninitialize(IUiState state) { Note(\"Uninitialize \" + state.HasBatch + \" \"); }\n" +
                "}\n");
            Assert.False(built.Errors.HasErrors);
            try
            {
                string root = ProgramRun.MakeBatch(m_host);
                string script = Path.Combine(root, "none.ischx");
                File.WriteAllText(script, "// nothing to do\n");
                string errors;
                int code = Run(root, out errors, "test.b", "/script=" + script, "/silent");
                Assert.True(0 == code, code + ": " + errors);
            }
            finally
            {
                File.Delete(addin);
                if (Directory.GetFileSystemEntries(addins).Length == 0)
                    Directory.Delete(addins);
            }
            // Started before the batch is opened, ended with the batch still open; other runs of
            // the program at the same time may note theirs.
            string[] notes = Array.FindAll(File.ReadAllLines(marker), n => n.StartsWith("Initialize False ") || n.StartsWith("Uninitialize True "));
            Assert.Equal(2, notes.Length);
            Assert.StartsWith("Initialize", notes[0]);
            Assert.Equal(notes[0].Substring(notes[0].LastIndexOf(' ')), notes[1].Substring(notes[1].LastIndexOf(' ')));
        }

        [Fact]
        public void SamplesOfAnotherBatchAreAddedToTheBatchsOwn()
        {
            string root = ProgramRun.MakeBatch(m_host);
            string other = Path.Combine(ProgramRun.MakeBatch(m_host), "test.b");
            string script = Path.Combine(root, "add.ischx");
            File.WriteAllText(script, "ImportSamplesFromBatch(new string[] { @\"" + Path.Combine(other, "Unk1_acquired.D") + "\" }, (short)0);\n" +
                "IcpSaveBatchTable((short)0);\n");
            string errors;
            int code = Run(root, out errors, "test.b", "/script=" + script, "/silent");
            Assert.True(0 == code, code + ": " + errors);

            using (AppCommandContext context = new AppCommandContext())
            {
                short id = context.BatchDataSet.OpenBatchTable(Path.Combine(root, "test.b"), "test.batch.xml", true);
                Assert.Equal(6, context.BatchDataSet.Batch.Count);
                context.BatchDataSet.CloseBatchTable(id);
            }
            Assert.True(Directory.Exists(Path.Combine(root, "test.b", "Unk1_acquired_test.D")));
        }
    }
}
