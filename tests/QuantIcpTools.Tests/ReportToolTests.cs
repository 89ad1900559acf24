using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using PresentationTests;
using Xunit;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace QuantIcpToolsTests
{
    /// <summary>
    /// The semi-quant basic parameters, the reports and the table export of the main window: the
    /// window, its UI state and tools made as the program's start makes them, a batch of the
    /// host's samples opened in it, the tools clicked through the window's toolbars manager and
    /// the dialogs they show filled in as a user fills them.
    /// </summary>
    [Collection(IcpHost.Collection)]
    public sealed class ReportToolTests : IDisposable
    {
        private readonly string m_root;
        private readonly string m_folder;
        private readonly MainWindow m_window;
        private readonly List<string> m_messages = new List<string>();

        public ReportToolTests(IcpHost host)
        {
            m_root = Path.Combine(host.Root, Guid.NewGuid().ToString("N"));
            m_folder = MainWindow.NewBatch(host, Path.Combine(m_root, "Batch.b"), batch =>
            {
                // Each sample in the batch's one calibration, as the analysis leaves them.
                foreach (QuantitationDataSet.BatchRow row in batch.Batch)
                    row.CalibrationID = 0;
            });
            m_window = new MainWindow(m_folder);
        }

        public void Dispose()
        {
            m_window.Dispose();
        }

        /// <summary>
        /// Clicks the tool; the dialog of the given type that it shows is handed to fill (a dialog
        /// still open after it is cancelled), and each message box is kept and answered with OK.
        /// </summary>
        private void Click(string id, string dialog, Action<Form> fill)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        m_messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "OK").PerformClick();
                    }
                    else if (form.GetType().Name == dialog && form.Tag == null)
                    {
                        form.Tag = dialog;
                        Form shown = form;
                        // Filled once the timer's tick has returned: a message box the dialog
                        // shows runs a loop of its own, in which the timer must tick again.
                        form.BeginInvoke(new Action(delegate
                        {
                            try
                            {
                                fill(shown);
                            }
                            catch (Exception e)
                            {
                                m_messages.Add(e.ToString());
                            }
                            if (shown.Visible)
                                shown.Close();
                        }));
                    }
                }
            };
            timer.Start();
            try
            {
                m_window.Form.ToolbarsManager.Execute(m_window.Form.ToolbarsManager.GetTool(id));
                Application.DoEvents();
            }
            finally
            {
                timer.Dispose();
            }
        }

        private static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void SemiQuantBasicParametersAreEditedSavedAndAppliedFromTheGlobalMenu()
        {
            // The install's default parameters are saved under the settings name beside them.
            string saved = Path.Combine(Path.GetDirectoryName(SQConfiguration.DefaultSQHeSettingFilePath), SQConfiguration.SQDefaultHeFileName);
            try
            {
                Click("Global.SQBasicParameters", "SQBasicParametersDialog", dialog =>
                {
                    Control minimumPeak = Field<Control>(dialog, "m_textMinPeak");
                    minimumPeak.Focus();
                    minimumPeak.Text = "25";
                    dialog.ValidateChildren();
                    Field<Button>(dialog, "m_buttonOk").PerformClick();
                });

                // Saved, then applied to the batch through the method of its current sample.
                Assert.Empty(m_messages);
                Assert.Equal("25", (string)XDocument.Load(saved).Root.Element("SqGlobalInfo").Element("MinimumPeak"));
                Assert.False(m_window.Ui.IsSQBasicParametersDialogShown);
                Assert.False(m_window.Ui.EditingMethod);
                Assert.Equal(3, m_window.Context.BatchDataSet.Batch.Count);
            }
            finally
            {
                File.Delete(saved);
            }
        }

        [Fact]
        public void SampleAndBatchReportsAreQueuedWithATemplateAndRefusedWithoutOne()
        {
            string template = Path.Combine(m_root, "Summary.xltx");
            File.WriteAllText(template, "");
            string reports = Path.Combine(m_root, "Reports");
            QueuedTaskConfiguration.WatchDirectory = Path.Combine(m_root, "watch");
            QueuedTaskConfiguration.QueueDirectory = Path.Combine(m_root, "queue");
            // The window by which the report dialog sees the queue program running.
            using (Form queueProgram = new Form { Text = "FileMessagingPrc.MainWindow", ShowInTaskbar = false })
            {
                Assert.NotEqual(IntPtr.Zero, queueProgram.Handle);
                Action<Form, bool> fill = (dialog, selected) =>
                {
                    Field<TextBox>(dialog, "m_txtFolder").Text = reports;
                    Field<RadioButton>(dialog, "m_radioAllSamples").Checked = true;
                    Field<CheckBox>(dialog, "m_chkBatchReport").Checked = true;
                    Field<CheckBox>(dialog, "m_chkPrinter").Checked = false;
                    if (selected)
                    {
                        Field<RadioButton>(dialog, "m_radioSelectedTemplate").Checked = true;
                        Field<TextBox>(dialog, "m_txtTemplate").Text = template;
                        Field<RadioButton>(dialog, "m_radioBatchSelectedTemplates").Checked = true;
                        Field<TextBox>(dialog, "m_txtBatchTemplate").Text = template;
                    }
                    Field<Button>(dialog, "m_btnOK").PerformClick();
                };

                // The method sets no report template: the dialog says so and queues nothing.
                Click("Report.Generate", "GenerateReportDialog", d => fill(d, false));
                Assert.Single(m_messages);
                Assert.False(Directory.Exists(QueuedTaskConfiguration.WatchDirectory) && Directory.GetFiles(QueuedTaskConfiguration.WatchDirectory).Length > 0);

                Click("Report.Generate", "GenerateReportDialog", d => fill(d, true));
                Assert.True(1 == m_messages.Count, string.Join("\n", m_messages));
            }

            // One task file a sample and one for the batch, each the graphics task of its
            // results copy, then the spreadsheet task of the template.
            string[] queued = Directory.GetFiles(QueuedTaskConfiguration.WatchDirectory);
            Assert.Equal(4, queued.Length);
            foreach (string file in queued)
            {
                Assert.StartsWith("Batch.b_S", Path.GetFileName(file));
                XElement[] tasks = XDocument.Load(file).Root.Element("SubTasks").Elements("Task").ToArray();
                Assert.Equal(new[] { "ReportGraphicsTask", "ExcelReportTask" }, tasks.Select(t => t.Attribute("type").Value.Split(',')[0].Split('.').Last()));
                Assert.True(File.Exists(Path.Combine(Path.Combine(m_folder, "QuantResults"), Path.GetFileName((string)tasks[0].Attribute("BatchFile")))));
                Assert.Equal(template, (string)tasks[1].Attribute("TemplateFilePath"));
                // In the report folder, named for the sample or the batch and the template.
                Assert.Matches("^" + Regex.Escape(reports) + @"\\[^\\/]+_Summary\.xlsx$", (string)tasks[1].Attribute("DestinationFilePath"));
            }
        }

        [Fact]
        public void TheWorktableIsExportedAsCommaSeparatedTextFromTheFileMenu()
        {
            string file = Path.Combine(m_root, "table.csv");
            m_window.Form.DockManager.ControlPanes["WorktablePane"].Activate();
            // The save dialog: the file name typed and the second file type (comma separated).
            Click("File.Export.Table", "DialogForm", dialog =>
            {
                FieldInfo owner = dialog.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).First(f => typeof(CommonDialog).IsAssignableFrom(f.FieldType));
                FileDialog save = (FileDialog)owner.GetValue(dialog);
                Func<string, Control> control = name => (Control)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(save);
                ((ComboBox)control("fileTypeComboBox")).SelectedIndex = 1;
                control("fileNameComboBox").Text = file;
                ((Button)control("openSaveButton")).PerformClick();
            });

            // Written, then opened with the program the desktop has for it (none here: its message
            // is shown).
            string[] lines = File.ReadAllLines(file);
            Assert.Contains(lines, l => l.Split(',').Contains("DataFileName"));
            foreach (string sample in new[] { "Blank_acquired.D", "Std1_acquired.D", "Unk_acquired.D" })
                Assert.Single(lines, l => l.Split(',').Contains(sample));
        }
    }
}
