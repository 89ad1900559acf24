using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using PresentationTests;
using SampleData;
using Xunit;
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
        /// <summary>The texts of the message boxes and the titles of the dialogs that Answering answered.</summary>
        internal readonly List<string> Messages = new List<string>();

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
        /// A batch test.batch.xml of the host's blank, standard and unknown in a new folder Batch.b,
        /// made before a window opens it (NewBatchHelper, AddSamplesHelper).
        /// </summary>
        internal static string NewBatch(IcpHost host)
        {
            string folder = Path.Combine(host.Root, Guid.NewGuid().ToString("N"), "Batch.b");
            return NewBatch(folder, new[] { host.Sample("Blank.d"), host.Sample("Std1.d"), host.Sample("Unk.d") });
        }

        /// <summary>
        /// The same batch of the same samples acquired time-resolved (SampleFolder.TimeResolved),
        /// which Add Samples makes a batch of the time-resolved data mode shown as time charts.
        /// </summary>
        internal static string TimeResolved(IcpHost host)
        {
            string root = Path.Combine(host.Root, Guid.NewGuid().ToString("N"));
            string[] samples = Array.ConvertAll(new[] { "Blank", "Std1", "Unk" }, name => new SampleFolder(Path.Combine(root, "acquired"), name + ".d")
                .WriteIcpData().WriteWorklist(name, "Sample", null, 30).TimeResolved().Path);
            return NewBatch(Path.Combine(root, "Batch.b"), samples);
        }

        /// <summary>
        /// The window on a batch of the standards (Standards) and the host's unknown, analyzed as a
        /// user analyzes it (Analyze: Cu calibrated on 0, 1 and 2 ppb).
        /// </summary>
        internal static MainWindow AnalyzedStandardsAndUnknown(IcpHost host)
        {
            string root = Path.Combine(host.Root, Guid.NewGuid().ToString("N"));
            string[] samples = Standards(Path.Combine(root, "acquired")).Concat(new[] { host.Sample("Unk.d") }).ToArray();
            MainWindow window = new MainWindow(NewBatch(Path.Combine(root, "Batch.b"), samples));
            window.Analyze();
            return window;
        }

        /// <summary>
        /// A calibration blank, two standards (levels 1 to 3) and the unknowns Unk1 and Unk2 acquired
        /// time-resolved in the folder: 20 scans over the first minute, where Fe and Cu peak at
        /// 0.5 min over 10 counts, Fe's peak 0, 1, 2, 1.5 and 0.5 times the first standard's, Cu's
        /// 0, 1, 2, 0.5 and 1.5 times.
        /// </summary>
        internal static string[] TimeResolvedPeaks(string folder)
        {
            string[] names = { "Blank", "Std1", "Std2", "Unk1", "Unk2" };
            double[][] sizes = { new[] { 0.0, 0 }, new[] { 1.0, 1 }, new[] { 2.0, 2 }, new[] { 1.5, 0.5 }, new[] { 0.5, 1.5 } };
            double[] times = Enumerable.Range(0, 20).Select(i => i / 19.0).ToArray();
            return Enumerable.Range(0, names.Length).Select(s => new SampleFolder(folder, names[s] + ".d")
                .WriteIcpData(times, times.Select(t => sizes[s].Select(z => 10 + z * 1000 * Math.Exp(-Math.Pow((t - 0.5) / 0.1, 2))).ToArray()).ToArray())
                .WriteWorklist(names[s], s == 0 ? "CalBlk" : s < 3 ? "CalStd" : "Sample", s < 3 ? (s + 1).ToString() : null, s).TimeResolved().Path).ToArray();
        }

        /// <summary>
        /// A calibration blank and two standards (levels 1 to 3) acquired in the folder, each with
        /// the worklist entry of its type and level: Cu reads 10, 1010 and 3010 counts per
        /// second, Fe twice as many.
        /// </summary>
        internal static string[] Standards(string folder)
        {
            return new[] { Standard(folder, "Blank", "CalBlk", "1", 10), Standard(folder, "Std1", "CalStd", "2", 1010), Standard(folder, "Std2", "CalStd", "3", 3010) };
        }

        private static string Standard(string folder, string name, string type, string level, double cuCps)
        {
            double[][] counts = { new[] { cuCps * 0.2, cuCps * 0.2 }, new[] { cuCps * 0.2, cuCps * 0.2 } };
            return new SampleFolder(folder, name + ".d").WriteIcpData(new[] { 0.1, 0.2 }, counts).WriteWorklist(name, type, level, int.Parse(level)).Path;
        }

        /// <summary>The same batch of the sample folders given.</summary>
        internal static string NewBatch(string folder, string[] samples)
        {
            if (AppConfiguration.GetLocalConfiguration() == null)
                AppConfiguration.Initialize(typeof(MainWindow).Assembly.Location);
            using (AppCommandContext maker = new AppCommandContext())
            {
                new CmdNewBatchFolder(maker, folder, "test.batch.xml").Execute();
                short id = (short)new CmdIcpOpenBatchTable(maker, folder, "test.batch.xml", false).Execute();
                new CmdImportSamplesFromBatch(maker, samples, id).Execute();
                new CmdIcpSaveBatchTable(maker, id).Execute();
                new CmdIcpCloseBatchTable(maker, id).Execute();
            }
            BatchAnalysisContext.CloseBatch();
            return folder;
        }

        /// <summary>
        /// The open batch analyzed as a user analyzes it: Method > Edit, the analyte list loaded
        /// from the current sample's acquired data, levels 1 to 3 of each compound at 0, 1 and
        /// 2 ppb, Exit with save, Analyze Batch.
        /// </summary>
        internal void Analyze()
        {
            string data = Ui.CurrentDataPath;
            Click("Method.Edit");
            Click("Method.AnalyteList");
            Click("Method.LoadListFromAcqData", data);
            foreach (short compound in new short[] { 0, 1 })
                for (short level = 0; level < 3; level++)
                    Ui.ExecuteCommand(typeof(CmdSetMethodCalibrationAttribute), compound, level, "LevelConcentration", (double)level);
            Click("Method.Exit", "Yes");
            Click("Analyze.AnalyzeBatch");
        }

        /// <summary>Clicks the tool through the window's toolbars manager, answering as Answering does; the window then refreshes its tools.</summary>
        internal void Click(string id, params string[] answers)
        {
            Click(id, null, answers);
        }

        internal void Click(string id, Action<Form> fill, params string[] answers)
        {
            Answering(() => Form.ToolbarsManager.Execute(Form.ToolbarsManager.GetTool(id)), fill, answers);
            Form.ToolbarsManager.UpdateToolbarsStates();
        }

        /// <summary>
        /// Runs the action. Each message box it shows is kept and answered with the next button, a
        /// folder dialog with the next folder. Any other dialog but a progress dialog is handed to
        /// fill once the timer's tick has returned (a message box the dialog shows runs a loop of
        /// its own, in which the timer must tick again), and closed if still open, an error of fill
        /// kept; without fill it is kept by its title and cancelled.
        /// </summary>
        internal void Answering(Action action, Action<Form> fill, params string[] answers)
        {
            Queue<string> buttons = new Queue<string>(answers);
            HashSet<Form> answered = new HashSet<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !(f is ProgressDialogBase) && answered.Add(f)).ToArray())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Control folder = form.Controls.Find("folderName", true).FirstOrDefault();
                    if (text == null && folder == null && fill != null)
                    {
                        form.BeginInvoke(new Action(delegate
                        {
                            try
                            {
                                fill(form);
                            }
                            catch (Exception e)
                            {
                                Messages.Add(e.ToString());
                            }
                            if (form.Visible)
                                form.Close();
                        }));
                        continue;
                    }
                    Messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    string answer = (text != null || folder != null) && buttons.Count > 0 ? buttons.Dequeue() : "Cancel";
                    if (folder != null && answer != "Cancel")
                    {
                        folder.Text = answer;
                        answer = "OK";
                    }
                    if (!Click(form, answer))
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

        /// <summary>
        /// Clicks the item of the Method Tasks pane as the mouse does (at its middle, scrolled into
        /// view), its state refreshed; the window then refreshes its tools.
        /// </summary>
        internal void ClickTask(string id)
        {
            Form.ToolbarsManager.UpdateToolbarsStates();
            MethodTasksControl tasks = All(Form).OfType<MethodTasksControl>().Single();
            UltraExplorerBarItem item = tasks.GetItemByKey(id);
            item.EnsureItemInView(false);
            Rectangle r = item.UIElement.Rect;
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            Answering(() => typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tasks, new object[] { e }), null);
            Form.ToolbarsManager.UpdateToolbarsStates();
        }

        /// <summary>Clicks the form's button of the text; false when it has none.</summary>
        internal static bool Click(Form form, string text)
        {
            Button button = All(form).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == text);
            if (button != null)
                button.PerformClick();
            return button != null;
        }

        internal static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// The tool's item on the window's toolbars, its state refreshed; an item of a drop-down
        /// menu once the menu is opened where a click reaches it: on its strip, or in the strip's
        /// overflow once the overflow button is opened.
        /// </summary>
        internal ToolStripItem Tool(string id, string menu = null)
        {
            Form.ToolbarsManager.UpdateToolbarsStates();
            if (menu != null)
            {
                ToolStripDropDownItem popup = (ToolStripDropDownItem)Tool(menu);
                Assert.NotEqual(ToolStripItemPlacement.None, popup.Placement);
                if (popup.Placement == ToolStripItemPlacement.Overflow)
                    popup.Owner.OverflowButton.ShowDropDown();
                popup.ShowDropDown();
            }
            return All(Form).OfType<ToolStrip>().SelectMany(s => Items(s.Items))
                .First(i => i.Tag is ToolBase && ((ToolBase)i.Tag).Key == id);
        }

        /// <summary>The context menu shown (Mono's ToolStripManager keeps every tool strip in its list).</summary>
        internal static ContextMenuStrip ContextMenu()
        {
            FieldInfo strips = typeof(ToolStripManager).GetField("toolstrips", BindingFlags.NonPublic | BindingFlags.Static);
            return ((List<WeakReference>)strips.GetValue(null)).Select(s => s.Target).OfType<ContextMenuStrip>().Single(m => m.Visible);
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? Items(((ToolStripDropDownItem)i).DropDownItems) : new ToolStripItem[0]));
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
