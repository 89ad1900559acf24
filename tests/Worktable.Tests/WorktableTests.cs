using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using SampleData;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Worktable.Tests
{
    [CollectionDefinition("IcpHost")]
    public sealed class IcpHostCollection : ICollectionFixture<IcpCommands.Tests.IcpHost>
    {
    }

    /// <summary>
    /// The worktable pane as the main window makes it (AnalysisForm: a Worktable joined to the
    /// program's DataNavigator over its PresentationState), on a batch made from acquired sample
    /// folders (UserBatch): Blank, Std1 and Std2 at 0, 1 and 2 ppb, the unknowns Unk1 and Unk2, of
    /// Fe and Cu (SampleFolder.WriteHostSamples), or of Sc as ISTD and Cu (UseIstdBatch).
    /// </summary>
    [Collection("IcpHost")]
    public sealed class WorktableTests : IDisposable
    {
        private readonly string m_root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Worktable_" + Guid.NewGuid().ToString("N"));
        private string m_folder;
        private readonly string m_file = "user.batch.xml";
        private readonly AppCommandContext m_context = new AppCommandContext();
        private readonly PresentationState m_state;
        private readonly DataNavigator m_navigator;
        private readonly Form m_form = new Form();
        private readonly Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Worktable m_worktable;
        private readonly List<Timer> m_timers = new List<Timer>();

        public WorktableTests()
        {
            string acquired = System.IO.Path.Combine(m_root, "acquired");
            System.IO.Directory.CreateDirectory(acquired);
            SampleFolder.WriteHostSamples(acquired);
            m_folder = System.IO.Path.Combine(m_root, "user.b");
            UserBatch.Make(m_folder, m_file, Array.ConvertAll(new[] { "Blank", "Std1", "Std2", "Unk1", "Unk2" }, n => System.IO.Path.Combine(acquired, n + ".d")), 0, 1, 2);
            m_state = new PresentationState(m_context);
            m_navigator = new DataNavigator(m_state);
            m_worktable = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Worktable();
            m_worktable.Dock = DockStyle.Fill;
            m_form.ClientSize = new System.Drawing.Size(900, 500);
            m_form.Controls.Add(m_worktable);
            m_worktable.SetDataNavigator(m_navigator);
            m_form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            m_timers.ForEach(t => t.Dispose());
            m_form.Dispose();
            m_navigator.Dispose();
            m_state.Dispose();
            m_context.Dispose();
            BatchAnalysisContext.CloseBatch();
            System.IO.Directory.Delete(m_root, true);
        }

        /// <summary>
        /// The same samples acquired with Sc (45, the ISTD) and Cu, the batch made with Sc as the
        /// ISTD of Cu. Unk1's Sc reads half the others' (ISTD recovery 50 %, below the method's 80 %).
        /// </summary>
        private void UseIstdBatch()
        {
            string acquired = System.IO.Path.Combine(m_root, "istd");
            string[] names = { "Blank", "Std1", "Std2", "Unk1", "Unk2" };
            double[] cu = { 20, 520, 1020, 270, 770 };
            for (int i = 0; i < names.Length; i++)
            {
                double[] counts = { i == 3 ? 500 : 1000, cu[i] };
                new SampleFolder(acquired, names[i] + ".d").WriteIcpData(new[] { 0.1, 0.2, 0.3 }, new[] { counts, counts, counts }, 45, 63)
                    .WriteWorklist(names[i], i == 0 ? "CalBlk" : i < 3 ? "CalStd" : "Sample", i < 3 ? (i + 1).ToString() : null, i);
            }
            m_folder = System.IO.Path.Combine(m_root, "istd.b");
            UserBatch.Make(m_folder, m_file, Array.ConvertAll(names, n => System.IO.Path.Combine(acquired, n + ".d")), "Sc", 0, 1, 2);
        }

        private object Run(AppCommandBase command)
        {
            object result = m_state.ExecuteCommand(command);
            Application.DoEvents();
            return result;
        }

        /// <summary>The batch opened (OpenBatchHelper) and analyzed (UiStateImpl.ProcessBatch).</summary>
        private void OpenAndAnalyze()
        {
            Open();
            Run(new CmdIcpAnalyze(m_context, m_state.BatchId, -1, false, true));
        }

        private void Open()
        {
            Run(new CmdIcpOpenBatchTable(m_context, m_folder, m_file, false));
            Run(new CmdNotifyBatchOpened(m_context));
        }

        private UltraGrid Grid
        {
            get { return (UltraGrid)m_worktable.GridControl; }
        }

        private List<UltraGridRow> ShownSampleRows()
        {
            return Grid.Rows.Cast<UltraGridRow>().Where(r => !r.Hidden && !r.IsFilteredOut).ToList();
        }

        private static short SampleIdOf(UltraGridRow row)
        {
            return ((QuantitationDataSet.BatchRow)((System.Data.DataRowView)row.ListObject).Row).SampleID;
        }

        private short[] ShownSampleIds()
        {
            return ShownSampleRows().Select(SampleIdOf).ToArray();
        }

        private UltraGridRow SampleRow(short sampleId)
        {
            return Grid.Rows.Cast<UltraGridRow>().First(r => SampleIdOf(r) == sampleId);
        }

        private QuantitationDataSet.BatchRow Sample(short sampleId)
        {
            return m_context.BatchDataSet.Batch.FindByBatchIDSampleID(m_state.BatchId, sampleId);
        }

        // Runs the action on the first form of the given kind once it is shown (modal dialogs and
        // message boxes hold the test's call until they close).
        private void WhenShown(Func<Form, bool> isIt, Action<Form> act)
        {
            Timer timer = new Timer();
            m_timers.Add(timer);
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
        }

        /// <summary>Closes the next message box and gives back its text.</summary>
        private Func<string> CloseMessageBox()
        {
            string text = null;
            WhenShown(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                System.Reflection.FieldInfo field = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                text = field == null ? f.Text : (string)field.GetValue(f);
                f.Close();
            });
            return () => text;
        }

        [Fact]
        public void SamplesAreNavigatedSortedAndTheSortIsReset()
        {
            OpenAndAnalyze();
            Assert.Equal(new short[] { 1, 2, 3, 4, 5 }, ShownSampleIds());
            Assert.Equal(1, m_navigator.SampleId);

            // Worktable.NextSample / PrevSample: the grid's active row and the navigator follow.
            m_worktable.NextSample();
            Application.DoEvents();
            Assert.Equal(2, m_navigator.SampleId);
            Assert.True(m_worktable.HasPrevSample);
            m_worktable.PrevSample();
            Application.DoEvents();
            Assert.Equal(1, m_navigator.SampleId);

            // A click on the sample name header sorts the samples by name, descending on a second.
            UltraGridBand band = Grid.DisplayLayout.Bands[0];
            band.SortedColumns.Clear();
            band.SortedColumns.Add(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.SampleName, true);
            Application.DoEvents();
            Assert.Equal(new short[] { 5, 4, 3, 2, 1 }, ShownSampleIds());
            // View.ResetSort: back to the acquisition order.
            m_worktable.WorktableResetSort();
            Application.DoEvents();
            Assert.Equal(new short[] { 1, 2, 3, 4, 5 }, ShownSampleIds());
        }

        [Fact]
        public void ASampleAttributeEditedInTheGridGoesThroughACommandAndIsUndone()
        {
            OpenAndAnalyze();
            ShowDilutionColumn();
            int commands = 0;
            m_context.CommandEnd += (s, e) => commands++;
            // The unknown's dilution typed into its cell.
            SampleRow(4).Cells[DilutionPropertyDescriptor.ColName].Value = 10.0;
            Application.DoEvents();
            Assert.Equal(1, commands);
            Assert.Equal(10.0, Sample(4).Dilution);
            m_context.Undo();
            Application.DoEvents();
            Assert.NotEqual(10.0, Sample(4).IsDilutionNull() ? 1.0 : Sample(4).Dilution);
        }

        /// <summary>
        /// The samples acquired with Fe 56, Cu 63 and Cu 65, the batch made with Semi Quant and
        /// Isotope Ratio checked in the method editor's Analysis Method table (the command of
        /// AnalysisMethodGridControl) and Cu 65 over Cu 63 as the ratio of the Isotope Ratio table
        /// (its element dialog and mass cells), the method valid as Exit with save checks it.
        /// Cu 65 reads half of Cu 63 in Unk1, 0.4 of it in Unk2.
        /// </summary>
        private void UseSemiQuantAndIsotopeRatioBatch()
        {
            string acquired = System.IO.Path.Combine(m_root, "ratio");
            string[] names = { "Blank", "Std1", "Std2", "Unk1", "Unk2" };
            double[][] counts = { new double[] { 50, 20, 10 }, new double[] { 1050, 520, 234 }, new double[] { 2050, 1020, 459 },
                                  new double[] { 1550, 270, 135 }, new double[] { 550, 770, 308 } };
            for (int i = 0; i < names.Length; i++)
            {
                new SampleFolder(acquired, names[i] + ".d").WriteIcpData(new[] { 0.1, 0.2, 0.3 }, new[] { counts[i], counts[i], counts[i] }, 56, 63, 65)
                    .WriteWorklist(names[i], i == 0 ? "CalBlk" : i < 3 ? "CalStd" : "Sample", i < 3 ? (i + 1).ToString() : null, i);
            }
            m_folder = System.IO.Path.Combine(m_root, "ratio.b");
            UserBatch.Make(m_folder, m_file, Array.ConvertAll(names, n => System.IO.Path.Combine(acquired, n + ".d")), null, context =>
            {
                Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession session = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession.GetInstance(context);
                Dictionary<string, string> methods = Agilent.MassMelvavelmetry.XmlUtil.ParseXMLMethodItem(session.BatchWideMethodRow.EnabledAnalysisMethods);
                methods[EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis.ToString()] = "True";
                methods[EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis.ToString()] = "True";
                context.Execute(new CmdSetMethodSampleAttributes(context, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.EnabledAnalysisMethods,
                    Agilent.MassMelvavelmetry.XmlUtil.BuildXMLMethodItem(methods)));
                short cu = ((TargetCompoundRowId)context.Execute(new CmdIcpAddMethodIRElement(context, "Cu", 1))).CompoundId;
                context.Execute(new CmdIcpSetIRMethodTargetCompoundAttributes(context, cu, new[] { new NameValue("MZ", 65.0), new NameValue("IRAbundance", 30.85) }));
                context.Execute(new CmdIcpAddMethodIRDenominator(context, cu, 0, new[] { new NameValue("MZ", 63.0), new NameValue("Abundance", 69.15) }));
                Assert.DoesNotContain(session.ValidateMethodSetup(), m => m.MessageType == ValidationMessageType.Error);
            }, 0, 1, 2);
        }

        /// <summary>The sample's cell of the flat column that ends with the name.</summary>
        private UltraGridCell Cell(short sampleId, string columnEnd)
        {
            return SampleRow(sampleId).Cells.Cast<UltraGridCell>().Single(c => c.Column.Key.EndsWith(columnEnd) && !c.Column.Hidden);
        }

        private string CellText(short sampleId, string columnEnd)
        {
            return Cell(sampleId, columnEnd).Text;
        }

        /// <summary>A semi-quant result of the tab in ng/l, its unit read from the column beside it.</summary>
        private double SemiQuantNgL(short sampleId, string compound)
        {
            double value = (double)Cell(sampleId, compound + "/SQFinalResultWrapper").Value;
            return CellText(sampleId, compound + "/SQResultUnit") == "mg/l" ? value * 1000 : value;
        }

        [Fact]
        public void TheSemiQuantAndIsotopeRatioTabsShowEachSamplesResultsFromItsCountsAndTheFullQuantTabComesBack()
        {
            UseSemiQuantAndIsotopeRatioBatch();
            Open();
            // The Semi Quant tab of the pane: its own grid over the same batch.
            m_worktable.ChangeWorktableTabTo(WorktableTabKey.SemiQuant);
            Application.DoEvents();
            Assert.Equal(WorktableTabKey.SemiQuant, m_worktable.CurrentWorktableTabKey);
            Assert.Equal("SQGridControl", m_worktable.GridControl.GetType().Name);
            Assert.Equal(new short[] { 1, 2, 3, 4, 5 }, ShownSampleIds());
            // Each sample's counts per second (counts / 0.1 s for Fe, / 0.2 s for Cu) over the
            // install's semi-quant factor of the isotope: Unk1 Fe 15500 cps, 1550 ng/l.
            Assert.Equal(new[] { 500.0, 10500, 20500, 15500, 5500 }, Enumerable.Range(1, 5).Select(i => Math.Round(Sample((short)i).GetTargetCompoundRows()[0].SQCPS)));
            Assert.Equal(1550, SemiQuantNgL(4, "[1:Fe:56]"), 0);
            // Each result shown in the column's concentration format, 3 decimals by default.
            Assert.Equal("1.550 mg/l", CellText(4, "[1:Fe:56]/SQFinalResultWrapper") + " " + CellText(4, "[1:Fe:56]/SQResultUnit"));
            Assert.Equal(15500.0 / 5500, SemiQuantNgL(4, "[1:Fe:56]") / SemiQuantNgL(5, "[1:Fe:56]"), 6);
            Assert.Equal(1350.0 / 3850, SemiQuantNgL(4, "[1:Cu:63]") / SemiQuantNgL(5, "[1:Cu:63]"), 6);
            // View.AutoReviewSamples on the semi-quant grid.
            m_worktable.StartAutoReview(false);
            Assert.Equal(5, m_navigator.SampleId);
            Assert.False(m_worktable.HasNextSample);

            // The Isotope Ratio tab: each sample's Cu 65 / Cu 63 from its counts.
            m_worktable.ChangeWorktableTabTo(WorktableTabKey.IsotopeRatio);
            Application.DoEvents();
            Assert.Equal("IrGridControl", m_worktable.GridControl.GetType().Name);
            Assert.Equal(new short[] { 1, 2, 3, 4, 5 }, ShownSampleIds());
            Assert.Equal(new[] { "5.000E-1", "4.500E-1", "4.500E-1", "5.000E-1", "4.000E-1" }, Enumerable.Range(1, 5).Select(i => CellText((short)i, "IRDenominator[63]/Ratio")));
            Assert.Equal("1,350.00", CellText(4, "IRDenominator[63]/CPS"));

            // Back to the Full Quant tab by its key (FQBatchReport does so before its report).
            m_worktable.ChangeWorktableTabTo(WorktableTabKey.FullQuant);
            Application.DoEvents();
            Assert.Equal(WorktableTabKey.FullQuant, m_worktable.CurrentWorktableTabKey);
            Assert.Equal("WorktableGridControl", m_worktable.GridControl.GetType().Name);
            // The unknowns' concentrations from the levels at 0, 1 and 2 ppb, in the same format.
            Assert.Equal(new[] { "1.500 0.500", "0.500 1.500" }, new short[] { 4, 5 }.Select(i => CellText(i, "[1:Fe:56]/FinalAverageConcWrapper") + " " + CellText(i, "[1:Cu:63]/FinalAverageConcWrapper")));
        }

        [Fact]
        public void ColumnsFittedAgainOnTheIsotopeRatioTabKeepTheirGroupsWidths()
        {
            UseSemiQuantAndIsotopeRatioBatch();
            Open();
            m_worktable.ChangeWorktableTabTo(WorktableTabKey.IsotopeRatio);
            Application.DoEvents();
            UltraGridBand band = Grid.DisplayLayout.Bands[0];
            int[] widths = band.Groups.Cast<UltraGridGroup>().Select(g => g.Width).ToArray();
            Assert.Contains(widths, w => w > GridConfiguration.DefaultColumnWidth);
            // Fitted again without forcing: every column was sized when the tab was shown.
            m_worktable.AutoFitColumns(false);
            Assert.Equal(widths, band.Groups.Cast<UltraGridGroup>().Select(g => g.Width).ToArray());
        }

        [Fact]
        public void TheSemiQuantTabShowsTheActiveSamplesResultOfTheActiveCompoundInItsColour()
        {
            UseSemiQuantAndIsotopeRatioBatch();
            Open();
            m_worktable.ChangeWorktableTabTo(WorktableTabKey.SemiQuant);
            Application.DoEvents();
            m_navigator.NavigateSample(4);
            Application.DoEvents();
            // Unk1's Fe result, the first compound, painted in the colour of the active sample's
            // active compound.
            Control grid = m_worktable.GridControl;
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, grid.Width, grid.Height));
                System.Drawing.Rectangle cell = Cell(4, "[1:Fe:56]/SQFinalResultWrapper").GetUIElement().Rect;
                Assert.Equal(GridConfiguration.ActiveCellBackColor2.ToArgb(), bitmap.GetPixel(cell.X + 3, cell.Bottom - 3).ToArgb());
            }
        }

        [Fact]
        public void TheDetailViewShowsEachSampleWithItsCompoundsBelowIt()
        {
            OpenAndAnalyze();
            // View.Detail: the full-quant grid in its nested view.
            m_worktable.DisplayMode = DisplayMode.Detail;
            Application.DoEvents();
            Assert.Equal(new short[] { 1, 2, 3, 4, 5 }, ShownSampleIds());
            Assert.Equal(2, SampleRow(4).ChildBands[0].Rows.Count);
        }

        [Fact]
        public void SamplesAreFilteredByTypeAndByFlag()
        {
            UseIstdBatch();
            OpenAndAnalyze();
            // SystemTool.SampleType (SampleTypeFilterDialog): the calibration standards only, then
            // every type again.
            m_worktable.DisplayAllSampleTypes = false;
            m_worktable.SetDisplaySampleType("CalStd", true);
            m_worktable.RefreshSampleTypeFilter();
            Application.DoEvents();
            Assert.Equal(new short[] { 2, 3 }, ShownSampleIds());
            m_worktable.DisplayAllSampleTypes = true;
            m_worktable.RefreshSampleTypeFilter();
            Application.DoEvents();
            Assert.Equal(new short[] { 1, 2, 3, 4, 5 }, ShownSampleIds());

            // Worktable.DisplayFQOutlier: the flagged samples only, here Unk1, whose ISTD recovery
            // lies below its limit.
            m_worktable.DisplayFQSamplesOnly(OutlierColumns.IstdRecoveryPercent.ToString());
            Application.DoEvents();
            Assert.True(m_worktable.FilterOutliers);
            Assert.Equal(new short[] { 4 }, ShownSampleIds());

            m_worktable.FilterOutliers = false;
            Application.DoEvents();
            Assert.Equal(new short[] { 1, 2, 3, 4, 5 }, ShownSampleIds());
        }

        [Fact]
        public void AutoReviewStepsThroughTheSamplesToTheLast()
        {
            OpenAndAnalyze();
            List<short> visited = new List<short>();
            m_navigator.NavigateChange += (s, e) =>
            {
                if (visited.Count == 0 || visited[visited.Count - 1] != m_navigator.SampleId)
                    visited.Add(m_navigator.SampleId);
            };
            // View.AutoReviewSamples: the dialog steps a sample each tick and closes at the last.
            m_worktable.StartAutoReview(false);
            Assert.Equal(new short[] { 2, 3, 4, 5 }, visited);
            Assert.False(m_worktable.HasNextSample);

            // At the last sample there is nothing left to review: the code says so.
            Func<string> message = CloseMessageBox();
            m_worktable.StartAutoReview(false);
            Assert.Contains("last sample", message());
        }

        [Fact]
        public void CopiedCellsReachTheClipboard()
        {
            OpenAndAnalyze();
            string column = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.SampleName;
            SampleRow(1).Cells[column].Selected = true;
            SampleRow(2).Cells[column].Selected = true;
            m_worktable.GridControl.Copy();
            Assert.Equal(new[] { "Blank", "Std1" }, Clipboard.GetText().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        private static Control Find(Control parent, string name)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.Name == name)
                    return c;
                Control found = Find(c, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>View.Columns: the Dilution column of the samples added in the columns dialog.</summary>
        private void ShowDilutionColumn()
        {
            WhenShown(f => f is ColumnsDialog, f =>
            {
                ListBox from = (ListBox)Find(f, "m_listBoxFrom");
                from.SelectedIndex = from.Items.Cast<object>().ToList().FindIndex(o => o.ToString().StartsWith("Dilution"));
                ((Button)Find(f, "m_buttonAdd")).PerformClick();
                ((Button)Find(f, "m_buttonOk")).PerformClick();
            });
            // View.Columns with no column header clicked yet: the dialog opens on the samples.
            m_worktable.WorktableControlBase.ShowColumnsDialog();
            Application.DoEvents();
        }

        [Fact]
        public void AColumnAddedInTheColumnsDialogIsShown()
        {
            OpenAndAnalyze();
            Assert.True(Grid.DisplayLayout.Bands[0].Columns[DilutionPropertyDescriptor.ColName].Hidden);
            ShowDilutionColumn();
            Assert.False(Grid.DisplayLayout.Bands[0].Columns[DilutionPropertyDescriptor.ColName].Hidden);
        }

        [Fact]
        public void TheIstdStabilityGraphPlotsEachSamplesIstdAgainstTheFirst()
        {
            UseIstdBatch();
            OpenAndAnalyze();
            // Worktable.ShowIstdStabilityGraph: a window beside the worktable.
            Assert.True(m_worktable.HasISTD);
            m_worktable.ShowIstdStabilityGraph();
            Application.DoEvents();
            Form graph = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "IstdStabilityGraph");
            Infragistics.Win.UltraWinChart.UltraChart chart = graph.Controls.OfType<Infragistics.Win.UltraWinChart.UltraChart>().Single();
            System.Data.DataTable plotted = (System.Data.DataTable)chart.DataSource;
            Assert.Equal(new[] { "Blank_istd.D", "Std1_istd.D", "Std2_istd.D", "Unk1_istd.D", "Unk2_istd.D" }, plotted.Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]).ToArray());
            // Unk1's Sc reads half the blank's.
            Assert.Equal(new[] { 1.0, 1.0, 1.0, 0.5, 1.0 }, plotted.Rows.Cast<System.Data.DataRow>().Select(r => Math.Round((double)r[1], 6)).ToArray());
            graph.Close();
        }

        [Fact]
        public void ASampleTypeClearedOnTheIsotopeRatioOrSemiQuantTabIsRefused()
        {
            UseSemiQuantAndIsotopeRatioBatch();
            Open();
            string type = Sample(4).SampleType;
            foreach (WorktableTabKey tab in new[] { WorktableTabKey.IsotopeRatio, WorktableTabKey.SemiQuant })
            {
                m_worktable.ChangeWorktableTabTo(tab);
                Application.DoEvents();
                // The user empties the unknown's Sample Type cell: the sample keeps its type.
                Cell(4, "SampleType").Value = DBNull.Value;
                Application.DoEvents();
                Assert.Equal(type, Sample(4).SampleType);
            }
        }

        [Fact]
        public void AValueThatIsNoNumberIsNotPastedAsDilution()
        {
            OpenAndAnalyze();
            double dilution = Sample(4).IsDilutionNull() ? 1.0 : Sample(4).Dilution;
            ShowDilutionColumn();
            UltraGridCell cell = SampleRow(4).Cells[DilutionPropertyDescriptor.ColName];
            Grid.ActiveCell = cell;
            cell.Selected = true;

            Clipboard.SetText("ten");
            int commands = 0;
            m_context.CommandEnd += (s, e) => commands++;
            Func<string> message = CloseMessageBox();
            m_worktable.GridControl.Paste();
            // The code's own message; no command ran and the dilution stays.
            Assert.Contains("not valid", message());
            Assert.Equal(0, commands);
            Assert.Equal(dilution, Sample(4).IsDilutionNull() ? 1.0 : Sample(4).Dilution);
        }
    }
}
