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
        private readonly string m_template;
        private readonly MainWindow m_window;

        public ReportToolTests(IcpHost host)
        {
            m_folder = MainWindow.NewBatch(host);
            m_root = Path.GetDirectoryName(m_folder);
            // The report template that comes with the install.
            m_template = Path.Combine(host.Root, "host", "Report Templates", "ICPReport_Blank.xltx");
            m_window = new MainWindow(m_folder);
        }

        public void Dispose()
        {
            m_window.Dispose();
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
                m_window.Click("Global.SQBasicParameters", dialog =>
                {
                    Control minimumPeak = Field<Control>(dialog, "m_textMinPeak");
                    minimumPeak.Focus();
                    minimumPeak.Text = "25";
                    dialog.ValidateChildren();
                    Field<Button>(dialog, "m_buttonOk").PerformClick();
                });

                // Saved, then applied to the batch through the method of its current sample.
                Assert.Empty(m_window.Messages);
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
            m_window.Analyze();
            m_window.Messages.Clear();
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
                        Field<TextBox>(dialog, "m_txtTemplate").Text = m_template;
                        Field<RadioButton>(dialog, "m_radioBatchSelectedTemplates").Checked = true;
                        Field<TextBox>(dialog, "m_txtBatchTemplate").Text = m_template;
                    }
                    Field<Button>(dialog, "m_btnOK").PerformClick();
                };

                // The method sets no report template: the dialog says so and queues nothing.
                m_window.Click("Report.Generate", d => fill(d, false));
                Assert.Single(m_window.Messages);
                Assert.False(Directory.Exists(QueuedTaskConfiguration.WatchDirectory) && Directory.GetFiles(QueuedTaskConfiguration.WatchDirectory).Length > 0);

                m_window.Click("Report.Generate", d => fill(d, true));
                Assert.True(1 == m_window.Messages.Count, string.Join("\n", m_window.Messages));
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
                Assert.Equal(m_template, (string)tasks[1].Attribute("TemplateFilePath"));
                // In the report folder, named for the sample or the batch and the template.
                Assert.Matches("^" + Regex.Escape(reports) + @"\\[^\\/]+_ICPReport_Blank\.xlsx$", (string)tasks[1].Attribute("DestinationFilePath"));
            }
        }

        [Fact]
        public void TheWorktableIsExportedAsCommaSeparatedTextFromTheFileMenu()
        {
            string file = Path.Combine(m_root, "table.csv");
            m_window.Form.DockManager.ControlPanes["WorktablePane"].Activate();
            // The save dialog: the file name typed and the second file type (comma separated).
            m_window.Click("File.Export.Table", dialog =>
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
