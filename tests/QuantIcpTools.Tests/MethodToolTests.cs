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
using SampleData;
using Xunit;
using MethodEditTaskMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodEditTaskMode;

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
        private readonly MainWindow m_window;
        private readonly List<string> m_messages = new List<string>();

        public MethodToolTests(IcpHost host)
        {
            m_host = host;
            m_root = Path.Combine(host.Root, Guid.NewGuid().ToString("N"));
            m_folder = NewBatch("Batch.b", "fitLinear", new[] { host.Sample("Blank.d"), host.Sample("Std1.d"), host.Sample("Unk.d") });
            // The other batch: a calibration blank and two standards as the acquisition left them.
            string acquired = Path.Combine(m_root, "acquired");
            m_other = NewBatch("Other.b", "fitQuadratic", new[]
            {
                Standard(acquired, "Blank", "CalBlk", "1", 10), Standard(acquired, "Std1", "CalStd", "2", 1010), Standard(acquired, "Std2", "CalStd", "3", 3010)
            });
            m_window = new MainWindow(m_folder);
        }

        /// <summary>A batch of the samples, each compound fitted with the curve fit given.</summary>
        private string NewBatch(string name, string curveFit, string[] samples)
        {
            return MainWindow.NewBatch(Path.Combine(m_root, name), samples, batch =>
            {
                foreach (QuantitationDataSet.TargetCompoundRow row in batch.TargetCompound)
                {
                    row.CurveFit = curveFit;
                    row.CurveFitOrigin = "originForce";
                }
            });
        }

        /// <summary>An acquired sample of that type and level whose Cu reads the counts per second given, Fe twice as many.</summary>
        private static string Standard(string folder, string name, string type, string level, double cuCps)
        {
            double[][] counts = { new[] { cuCps * 0.2, cuCps * 0.2 }, new[] { cuCps * 0.2, cuCps * 0.2 } };
            return new SampleFolder(folder, name + ".d").WriteIcpData(new[] { 0.1, 0.2 }, counts).WriteWorklist(name, type, level, int.Parse(level)).Path;
        }

        public void Dispose()
        {
            m_window.Dispose();
        }

        /// <summary>Clicks the tool; each message box it shows is kept and answered with the next button.</summary>
        private void Click(string id, params string[] answers)
        {
            Answering(() => m_window.Form.ToolbarsManager.Execute(m_window.Form.ToolbarsManager.GetTool(id)), answers);
        }

        /// <summary>
        /// Runs the action; each message box it shows is kept and answered with the next button, a
        /// folder dialog with the next folder, any other dialog but a progress dialog is kept by its
        /// title and cancelled.
        /// </summary>
        private void Answering(Action action, params string[] answers)
        {
            Queue<string> buttons = new Queue<string>(answers);
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !(f is ProgressDialogBase)).ToArray())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Control folder = form.Controls.Find("folderName", true).FirstOrDefault();
                    m_messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    string answer = (text != null || folder != null) && buttons.Count > 0 ? buttons.Dequeue() : "Cancel";
                    if (folder != null && answer != "Cancel")
                    {
                        folder.Text = answer;
                        answer = "OK";
                    }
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
            return m_window.Context.BatchDataSet.TargetCompound.Cast<QuantitationDataSet.TargetCompoundRow>()
                .Where(r => r.SampleID >= 0 && r.CompoundName == compound).Select(r => r.CurveFit).ToArray();
        }

        private string[] MethodCompounds()
        {
            return m_window.Context.MethodDataSet.TargetCompound.Cast<QuantitationDataSet.TargetCompoundRow>().Select(r => r.CompoundName).ToArray();
        }

        [Fact]
        public void AMethodIsEditedFromTheCurrentSampleValidatedAndAppliedToTheBatch()
        {
            Assert.True(m_window.Ui.HasBatch);
            Click("Method.Edit");
            Assert.True(m_window.Ui.EditingMethod);
            Assert.Equal(MethodEditTaskMode.AnalysisMethod, m_window.Ui.MethodTablePane.TaskMode);
            Assert.Equal(new[] { "Fe", "Cu" }, MethodCompounds());
            // The method tasks pane shows its groups by their captions.
            Assert.Equal(new[] { "Basic Method Setup Tasks", "Advanced Tasks", "Method Setup Tasks" },
                Find<MethodTasksControl>(m_window.Form).Groups.Cast<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup>().Select(g => g.Text).ToArray());

            Click("Method.FullQuant");
            Assert.Equal(MethodEditTaskMode.FullQuantParameters, m_window.Ui.MethodTablePane.TaskMode);
            short cu = m_window.Context.MethodDataSet.TargetCompound.Cast<QuantitationDataSet.TargetCompoundRow>().Single(r => r.CompoundName == "Cu").CompoundID;
            m_window.Ui.ExecuteCommand(typeof(CmdSetMethodTargetCompoundAttributes), new[] { cu }, new[] { new NameValue("CurveFit", "fitQuadratic") });

            Click("Method.Validate", "OK");
            Assert.Equal(new[] { "The method has no validation messages." }, m_messages);

            // Exit asks to save; saving applies the method to every sample of the batch.
            Click("Method.Exit", "Yes");
            Assert.False(m_window.Ui.EditingMethod);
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
            short batchId = m_window.Ui.CurrentBatchId;
            Answering(() => Assert.True(OpenMethodHelper.Do(m_window.Ui, true, m_other, "test.batch.xml")));
            Assert.Empty(m_messages);
            Assert.False(m_window.Ui.EditingMethod);
            Assert.True(m_window.Ui.HasBatch);
            Assert.Equal(batchId, m_window.Ui.CurrentBatchId);
            Assert.Equal(new[] { "fitQuadratic", "fitQuadratic", "fitQuadratic" }, CurveFitsOf("Cu"));

            // The copy of the method that CmdImportStdFromBatch saves and reads back.
            Click("Method.Edit");
            string copy = Path.Combine(m_root, "copy.xml");
            m_window.Context.MethodDataSet.SaveAs(copy);
            m_window.Context.MethodDataSet.ImportFromFile(copy);
            Assert.Equal(new[] { "Fe", "Cu" }, MethodCompounds());
        }

        /// <summary>
        /// The other batch analyzed as a user analyzes it: Method > Edit, the analyte list loaded
        /// from its acquired data, levels 1 to 3 at 0, 1 and 2 ppb, Exit with save, Analyze Batch,
        /// saved on opening the batch of the unknowns. There, Method > Open > Method and Standard
        /// Data (the Method menu is shut while a method is edited; the import starts the editing),
        /// with the other batch picked in the folder dialog, then Method > Exit with save: the other
        /// batch's standards are copied in, each folder's data made again from the instrument's
        /// data file (the copy's AcqData is deleted), and added with the type and level their
        /// acquisition gave them; analyzed, the batch has the other batch's calibration.
        /// </summary>
        [Fact]
        public void TheStandardsOfAnotherBatchComeWithItsMethodWithTheirTypesLevelsCountsAndCalibration()
        {
            Assert.True(OpenBatchHelper.Do(m_window.Ui, m_other, "test.batch.xml"));
            Click("Method.Edit");
            Click("Method.AnalyteList");
            Click("Method.LoadListFromAcqData", Path.Combine(m_other, "Blank_acquired.D"));
            foreach (short compound in new short[] { 0, 1 })
                for (short level = 1; level <= 3; level++)
                    m_window.Ui.ExecuteCommand(typeof(CmdSetMethodCalibrationAttribute), compound, level, "LevelConcentration", (double)(level - 1));
            Click("Method.Exit", "Yes");
            Click("Analyze.AnalyzeBatch");
            // Through zero and the standards' counts per second (Fe 2020 and 6020, Cu 1010 and 3010).
            string[] calibration = { "Fe: y = 990.0000 * x ^ 2  + 1030.0000 * x", "Cu: y = 495.0000 * x ^ 2  + 515.0000 * x" };
            Assert.Equal(calibration, Curves());
            Answering(() => Assert.True(OpenBatchHelper.Do(m_window.Ui, m_folder, "test.batch.xml")), "Yes");
            m_messages.Clear();

            Click("Method.Open.MethodAndStandardData", m_other);
            Click("Method.Exit", "Yes");
            Assert.Equal(new[] { "Open Method and Standard Data", "The method has changed. Save it?" }, m_messages);
            Assert.Equal(new[] { "fitQuadratic", "fitQuadratic", "fitQuadratic", "fitQuadratic", "fitQuadratic", "fitQuadratic" }, CurveFitsOf("Cu"));

            QuantitationDataSet.BatchRow[] standards = m_window.Context.BatchDataSet.Batch.Cast<QuantitationDataSet.BatchRow>()
                .Where(r => r.SampleType != "Sample").OrderBy(r => r.SampleID).ToArray();
            Assert.Equal(new[] { "Blank CalBlk 1", "Std1 CalStd 2", "Std2 CalStd 3" },
                standards.Select(r => r.SampleName + " " + r.SampleType + " " + r.LevelName).ToArray());
            // Their counts, read from each sample's data as it was added (AddSample's GetCps).
            Assert.Equal(new[] { 10.0, 1010.0, 3010.0 }, standards.Select(r => Math.Round(m_window.Context.BatchDataSet.Peak
                .FindByBatchIDSampleIDCompoundIDPeakID(r.BatchID, r.SampleID, 1, 0).CPS, 3)).ToArray());

            // The unknowns, acquired after the standards, are quantified by the same curves.
            Click("Analyze.AnalyzeBatch");
            Assert.Equal(calibration, Curves());
        }

        /// <summary>Each compound's calibration curve in the samples of the open batch, once each.</summary>
        private string[] Curves()
        {
            return m_window.Context.BatchDataSet.TargetCompound.Select("SampleID>=0").Cast<QuantitationDataSet.TargetCompoundRow>()
                .Select(r => r.CompoundName + ": " + (r.IsCurveFitFormulaNull() ? "" : r.CurveFitFormula)).Distinct().ToArray();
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
