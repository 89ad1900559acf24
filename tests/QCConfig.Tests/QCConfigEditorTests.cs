using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.Icpms.CommandLineParse;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry;
using Infragistics.Win.UltraWinGrid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QCConfig.Tests
{
    // The QC configuration editor (IcpQCConfig.exe) on a small QC file: open, edit, save, export and close.
    public class QCConfigEditorTests : IDisposable
    {
        private readonly string m_root;
        private readonly string m_file;

        public QCConfigEditorTests()
        {
            m_root = Path.Combine(Path.GetTempPath(), "qcconfig-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(m_root, "QC1.QCC"));
            m_file = Path.Combine(m_root, "QC1.QCC", "default.qc.xml");
            WriteQCFile(m_file);
        }

        public void Dispose()
        {
            Directory.Delete(m_root, true);
        }

        // One group with an ISTD, a calibration blank, a calibration check, a sample and a spike
        // that refers to the sample and to the blank.
        private static void WriteQCFile(string file)
        {
            QCConfigDataSet ds = new QCConfigDataSet();
            QCConfigDataSet.QCGroupRow group = ds.QCGroup.NewQCGroupRow();
            group.GroupID = 0;
            group.GroupName = "Default";
            group.Title = "QC run";
            ds.QCGroup.AddQCGroupRow(group);
            string[,] samples =
            {
                { "ISTD", "ISTD", "" }, { "CalBlk", "Blank", "B" }, { "CCV", "CalibCheck", "C" },
                { "Sample", "Sample", "S" }, { "Spike", "Spike", "P" },
            };
            for (short i = 0; i < samples.GetLength(0); i++)
            {
                QCConfigDataSet.QCSampleRow row = ds.QCSample.NewQCSampleRow();
                row.GroupID = 0;
                row.QCSampleID = i;
                row.ShortName = samples[i, 0];
                row.FullName = samples[i, 0];
                row.Category = samples[i, 1];
                row.ISTDFlag = i == 0;
                row.CountAsSample = i == 3;
                if (samples[i, 2].Length > 0)
                {
                    row.Suffix = samples[i, 2];
                }
                if (i > 0)
                {
                    row.ISTDTypeID = 0;
                }
                if (i == 4)
                {
                    row.ReferenceSampleID = 3;
                    row.PrepBlankSampleID = 1;
                }
                ds.QCSample.AddQCSampleRow(row);
            }
            ds.WriteXml(file);
        }

        private static IQCConfigUIState UiState(QCConfigEditor editor)
        {
            return (IQCConfigUIState)typeof(QCConfigEditor).GetProperty("UiState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor, null);
        }

        private static UltraGrid Grid(QCConfigEditor editor)
        {
            return ((QCConfigUIState)UiState(editor)).GridControl;
        }

        private static string[] VisibleShortNames(QCConfigEditor editor)
        {
            return Grid(editor).Rows.Cast<UltraGridRow>()
                .Where(r => !r.IsFilteredOut && !r.Hidden)
                .Select(r => r.Cells["ShortName"].Value.ToString()).ToArray();
        }

        private static QCConfigEditor Open(string file)
        {
            QCConfigEditor editor = new QCConfigEditor(file);
            editor.Show();
            Application.DoEvents();
            return editor;
        }

        private static string[] IniSection(string[] ini, string name)
        {
            return ini.SkipWhile(l => l != "[" + name + "]").Skip(1).TakeWhile(l => l.Length > 0 && !l.StartsWith("[")).ToArray();
        }

        private static QCConfigDataSet Read(string file)
        {
            QCConfigDataSet ds = new QCConfigDataSet();
            ds.ReadXml(file);
            return ds;
        }

        // Runs the action on the first modal form of the given type once it is shown (dialogs
        // and message boxes block the test thread's call until they close).
        private static Timer WhenShown(Func<Form, bool> isIt, Action<Form> act)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && isIt(f));
                if (form != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
            return timer;
        }

        private static void ClickButton(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button && c.Text.Replace("&", "") == text)
                {
                    ((Button)c).PerformClick();
                    return;
                }
                ClickButton(c, text);
            }
        }

        private static Timer AnswerMessageBox(string button)
        {
            return WhenShown(f => f.GetType().Name == "MessageBoxForm", f => ClickButton(f, button));
        }

        private static object RunApplication(params string[] args)
        {
            Type program = typeof(QCConfigEditor).Assembly.GetType("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Program");
            try
            {
                program.GetMethod("RunApplication", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
                return null;
            }
            catch (TargetInvocationException e)
            {
                return e.InnerException;
            }
        }

        [Fact]
        public void OpenShowsTheSamplesOfTheFileAndAMissingFileOrASecondArgumentIsRefused()
        {
            using (QCConfigEditor editor = Open(m_file))
            {
                // The title names the QC folder.
                Assert.Equal(new[] { "ISTD", "CalBlk", "CCV", "Sample", "Spike" }, VisibleShortNames(editor));
                Assert.Equal("QC Configuration - QC1.QCC", editor.Text);
                Assert.Equal("QC run", UiState(editor).QCSampleTitle);
                Assert.False(UiState(editor).IsQCSampleDirty);
            }

            string missing = Path.Combine(m_root, "none.qc.xml");
            UIException notFound = Assert.IsType<UIException>(RunApplication(missing));
            Assert.Equal("Specified file was not found: " + missing, notFound.Message);
            Assert.IsType<UIException>(RunApplication());
            Assert.IsType<CommandLineException>(RunApplication(m_file, m_file));
        }

        [Fact]
        public void AddedSampleTakesTheCategoryAndReferenceOfTheEditDialogAndRemoveTakesItAwayButLeavesABasicType()
        {
            using (QCConfigEditor editor = Open(m_file))
            {
                IQCConfigUIState uiState = UiState(editor);
                Grid(editor).ActiveRow = Grid(editor).Rows.Cast<UltraGridRow>().First(r => r.Cells["ShortName"].Value.ToString() == "Sample");

                WhenShown(f => f.GetType().Name == "EditSampleDialog", dialog =>
                {
                    ComboBox[] combos = dialog.Controls.OfType<ComboBox>().ToArray();
                    combos[0].SelectedIndex = combos[0].Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Spike");
                    combos[1].SelectedIndex = combos[1].Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Sample");
                    ClickButton(dialog, "OK");
                });
                uiState.AddQCSample();

                // The new sample gets a free id, a name and suffix no sample has, and the dialog's
                // category and reference sample; the file holds it at once.
                QCConfigDataSet.QCSampleRow added = Read(m_file).QCSample.FindByQCSampleIDGroupID(5, 0);
                Assert.Equal("New", added.ShortName);
                Assert.Equal("+1", added.Suffix);
                Assert.Equal("Spike", added.Category);
                Assert.Equal(3, added.ReferenceSampleID);
                Assert.True(uiState.IsQCSampleDirty);
                Assert.Contains("New", VisibleShortNames(editor));

                // Removing the active sample takes it from the file and the grid.
                Grid(editor).ActiveRow = Grid(editor).Rows.Cast<UltraGridRow>().First(r => r.Cells["ShortName"].Value.ToString() == "New");
                Assert.True(uiState.CanRemoveQCSample);
                uiState.RemoveQCSample();
                Assert.Null(Read(m_file).QCSample.FindByQCSampleIDGroupID(5, 0));
                Assert.DoesNotContain("New", VisibleShortNames(editor));

                // A basic sample type stays, as the active row with no cell selected too.
                Grid(editor).ActiveRow = Grid(editor).Rows.Cast<UltraGridRow>().First(r => r.Cells["ShortName"].Value.ToString() == "CalBlk");
                Assert.Equal(0, Grid(editor).Selected.Rows.Count + Grid(editor).Selected.Cells.Count);
                Assert.False(uiState.CanRemoveQCSample);
                uiState.RemoveQCSample();
                Assert.Contains("CalBlk", VisibleShortNames(editor));
            }
        }

        [Fact]
        public void SaveAsWritesTheEditedFileAndItsRuntypeIniAndLeavesTheOpenedFileAsItWas()
        {
            string saved = Path.Combine(m_root, "QC2.QCC", "default.qc.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(saved));
            using (QCConfigEditor editor = Open(m_file))
            {
                IQCConfigUIState uiState = UiState(editor);
                uiState.QCSampleTitle = "Edited run";

                // The dialog lists the folders beside the open one by name; saving onto one of
                // them asks before it is overwritten.
                string[] listed = null;
                bool asked = false;
                WhenShown(f => f is SaveAsQCSampleDialog, dialog =>
                {
                    listed = dialog.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToArray();
                    dialog.Controls.OfType<Infragistics.Win.UltraWinEditors.UltraTextEditor>().Single().Text = "QC2";
                    WhenShown(f => f.GetType().Name == "MessageBoxForm", box => { asked = true; ClickButton(box, "OK"); });
                    ClickButton(dialog, "Save");
                });
                Assert.True(SaveQCSampleAsHelper.Do(uiState));
                Assert.Equal(new[] { "QC1.QCC", "QC2.QCC" }, listed);
                Assert.True(asked);

                Assert.False(uiState.IsQCSampleDirty);
                Assert.Equal(saved, uiState.QCSampleFileName);
            }

            Assert.Equal("Edited run", Read(saved).QCGroup.FindByGroupID(0).Title);
            Assert.Equal("QC run", Read(m_file).QCGroup.FindByGroupID(0).Title);
            // runtype.ini beside the saved file: a run type a non-ISTD sample, the QC samples
            // numbered from 110, the spike naming its reference and prep-blank samples' numbers.
            string[] ini = File.ReadAllLines(Path.Combine(Path.GetDirectoryName(saved), "runtype.ini"));
            Assert.Contains("Runtypes=CalBlk,CCV,Sample,Spike", ini);
            Assert.Contains("TypeNo=110", IniSection(ini, "CCV"));
            Assert.Equal(new[] { "TypeNo=111", "Error=0", "Category=1", "Count=0", "ExactMass=0", "Suffix=P", "RefSmplID=101", "PrepBlankSmplID=301" },
                IniSection(ini, "Spike"));
            Assert.Empty(IniSection(ini, "ISTD"));
        }

        [Fact]
        public void AFileWithABraceInItsTitleOpensAndAClearedFullNameIsStoredEmpty()
        {
            QCConfigDataSet ds = Read(m_file);
            ds.QCGroup.FindByGroupID(0).Title = "QC {run}";
            ds.WriteXml(m_file);
            using (QCConfigEditor editor = Open(m_file))
            {
                Func<string, UltraGridCell> fullName = s => Grid(editor).Rows.Cast<UltraGridRow>().First(r => r.Cells["ShortName"].Value.ToString() == s).Cells["FullName"];
                // The user clears the CCV's full name, then renames the spike.
                fullName("CCV").Value = DBNull.Value;
                fullName("Spike").Value = "Spiked";
            }
            Assert.Equal(new[] { "", "Spiked" }, new short[] { 2, 4 }.Select(id => Read(m_file).QCSample.FindByQCSampleIDGroupID(id, 0).FullName).ToArray());
        }

        [Fact]
        public void ExportWritesTheTableTheIstdRowShowsOnRequestAndCloseAsksToSave()
        {
            string csv = Path.Combine(m_root, "table.csv");
            using (QCConfigEditor editor = Open(m_file))
            {
                IQCConfigUIState uiState = UiState(editor);
                // Opening the written file needs a viewer, which the test machine may not have.
                using (AnswerMessageBox("OK"))
                {
                    uiState.ExportToText(csv, ",");
                }
                string[] lines = File.ReadAllLines(csv);
                // The title line, the column headers, then a line a sample.
                Assert.Equal(7, lines.Length);
                Assert.Equal("QC run", lines[0]);
                Assert.StartsWith("ShortName,FullName,Suffix", lines[1]);
                Assert.StartsWith("Spike,Spike,P,ISTD,", lines[6]);

                uiState.ShowISTDRow = false;
                Assert.Equal(new[] { "CalBlk", "CCV", "Sample", "Spike" }, VisibleShortNames(editor));
                uiState.ShowISTDRow = true;
                uiState.ResetSort();

                uiState.QCSampleTitle = "Changed";
                // Closing a changed file asks to save; No closes it and the file keeps its title.
                AnswerMessageBox("No");
                Assert.True(SaveCloseQCSampleHelper.AskSaveClose(uiState));
                Assert.False(uiState.HasQCSample);
            }
            Assert.Equal("QC run", Read(m_file).QCGroup.FindByGroupID(0).Title);
        }
    }
}
