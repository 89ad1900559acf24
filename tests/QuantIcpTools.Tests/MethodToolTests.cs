using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Infragistics.Win.UltraWinGrid;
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
        private readonly string m_root;
        private readonly string m_folder;
        private readonly string m_other;
        private MainWindow m_window;
        private readonly IcpHost m_host;

        public MethodToolTests(IcpHost host)
        {
            m_host = host;
            m_root = Path.Combine(host.Root, Guid.NewGuid().ToString("N"));
            m_folder = MainWindow.NewBatch(Path.Combine(m_root, "Batch.b"), new[] { host.Sample("Blank.d"), host.Sample("Std1.d"), host.Sample("Unk.d") });
            // The other batch: a calibration blank and two standards as the acquisition left them,
            // at 0, 1 and 2 ppb, its method fitting each compound quadratic through zero.
            m_other = Path.Combine(m_root, "Other.b");
            UserBatch.Make(m_other, "test.batch.xml", MainWindow.Standards(Path.Combine(m_root, "acquired")), null, context =>
                context.Execute(new CmdSetMethodTargetCompoundAttributes(context,
                    context.MethodDataSet.TargetCompound.Cast<QuantitationDataSet.TargetCompoundRow>().Select(r => r.CompoundID).ToArray(),
                    new[] { new NameValue("CurveFit", "fitQuadratic"), new NameValue("CurveFitOrigin", "originForce") })), 0, 1, 2);
            // The tools run Open Batch, Open Method and Analyze on a worker thread beside the
            // window; a control of the window touched from it corrupts memory under Mono, which
            // throws instead while this is on.
            Control.CheckForIllegalCrossThreadCalls = true;
            m_window = new MainWindow(m_folder);
        }

        public void Dispose()
        {
            m_window.Dispose();
            Control.CheckForIllegalCrossThreadCalls = false;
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
            m_window.Click("Method.Edit");
            Assert.True(m_window.Ui.EditingMethod);
            Assert.Equal(MethodEditTaskMode.AnalysisMethod, m_window.Ui.MethodTablePane.TaskMode);
            Assert.Equal(new[] { "Fe", "Cu" }, MethodCompounds());
            // The method tasks pane shows its groups by their captions.
            Assert.Equal(new[] { "Basic Method Setup Tasks", "Advanced Tasks", "Method Setup Tasks" },
                MainWindow.All(m_window.Form).OfType<MethodTasksControl>().First().Groups.Cast<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup>().Select(g => g.Text).ToArray());

            m_window.Click("Method.FullQuant");
            Assert.Equal(MethodEditTaskMode.FullQuantParameters, m_window.Ui.MethodTablePane.TaskMode);
            short cu = m_window.Context.MethodDataSet.TargetCompound.Cast<QuantitationDataSet.TargetCompoundRow>().Single(r => r.CompoundName == "Cu").CompoundID;
            m_window.Ui.ExecuteCommand(typeof(CmdSetMethodTargetCompoundAttributes), new[] { cu }, new[] { new NameValue("CurveFit", "fitQuadratic") });

            m_window.Click("Method.Validate", "OK");
            Assert.Equal(new[] { "The method has no validation messages." }, m_window.Messages);

            // Exit asks to save; saving applies the method to every sample of the batch.
            m_window.Click("Method.Exit", "Yes");
            Assert.False(m_window.Ui.EditingMethod);
            Assert.Equal(new[] { "fitQuadratic", "fitQuadratic", "fitQuadratic" }, CurveFitsOf("Cu"));
        }

        /// <summary>
        /// Method > Edit, Semi Quant and Isotope Ratio checked in the Analysis Method table shown,
        /// then the Method Tasks pane's items clicked in several orders, each task the pane then
        /// enables: the method table pane shows the task's own table (the one at its middle), and
        /// levels typed into the Full Quant table shown go into the method.
        /// </summary>
        [Fact]
        public void EachTaskClickedInTheMethodTasksPaneShowsItsOwnTableAndTakesWhatIsTyped()
        {
            m_window.Click("Method.Edit");
            QuantMethodCtrl pane = m_window.Form.MethodTablePane;
            Func<Control> shown = () => pane.GetChildAtPoint(new System.Drawing.Point(pane.Width / 2, pane.Height / 2), GetChildAtPointSkip.Invisible);
            AnalysisMethodTable analysisMethod = Assert.IsType<AnalysisMethodTable>(shown());
            UltraGridRow method = Grid(analysisMethod, "m_analysisMethodGrid").Rows[0];
            method.Cells["SemiQuantAnalysis"].Value = true;
            method.Cells["IsotopeRatioAnalysis"].Value = true;
            Assert.True(pane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis));

            string[][] orders =
            {
                new[] { "Method.IsotopeRatio", "Method.FullQuant" },
                new[] { "Method.AnalysisMethod", "Method.AnalyteList", "Method.FullQuant" },
                new[] { "Method.SemiQuant", "Method.FullQuantOutlier", "Method.WorklistActions", "Method.AnalysisMethod", "Method.IsotopeRatio",
                        "Method.SemiQuant", "Method.AnalyteList", "Method.WorklistActions", "Method.FullQuant" },
            };
            var tables = new System.Collections.Generic.Dictionary<string, Type>
            {
                { "Method.AnalysisMethod", typeof(AnalysisMethodTable) }, { "Method.AnalyteList", typeof(AnalyteListTable) },
                { "Method.FullQuant", typeof(FullQuantTable) }, { "Method.SemiQuant", typeof(SemiQuantTable) },
                { "Method.IsotopeRatio", typeof(IsotopeRatioTable) }, { "Method.FullQuantOutlier", typeof(FQOutlierTable) },
                { "Method.WorklistActions", typeof(WorklistActionsTable) },
            };
            double level = 0;
            foreach (string[] order in orders)
            {
                foreach (string task in order)
                {
                    m_window.ClickTask(task);
                    Assert.IsType(tables[task], shown());
                    Assert.Same(pane.GetCurrrentMethodControl, shown());
                }
                TypeLevels((FullQuantTable)shown(), 0, ++level);
                Assert.Equal(level.ToString(), Concentrations((FullQuantTable)shown(), "Cu")[1]);
                QuantitationDataSet.TargetCompoundRow cu = m_window.Context.MethodDataSet.TargetCompound.Cast<QuantitationDataSet.TargetCompoundRow>().Single(r => r.CompoundName == "Cu");
                Assert.Equal(new[] { 0, level }, cu.GetCalibrationRows().OrderBy(l => l.LevelID).Take(2).Select(l => l.LevelConcentration).ToArray());
            }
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
            m_window.Answering(() => Assert.True(OpenMethodHelper.Do(m_window.Ui, true, m_other, "test.batch.xml")), null);
            Assert.Empty(m_window.Messages);
            Assert.False(m_window.Ui.EditingMethod);
            Assert.True(m_window.Ui.HasBatch);
            Assert.Equal(batchId, m_window.Ui.CurrentBatchId);
            Assert.Equal(new[] { "fitQuadratic", "fitQuadratic", "fitQuadratic" }, CurveFitsOf("Cu"));

            // The copy of the method that CmdImportStdFromBatch saves and reads back.
            m_window.Click("Method.Edit");
            string copy = Path.Combine(m_root, "copy.xml");
            m_window.Context.MethodDataSet.SaveAs(copy);
            m_window.Context.MethodDataSet.ImportFromFile(copy);
            Assert.Equal(new[] { "Fe", "Cu" }, MethodCompounds());
        }

        /// <summary>
        /// The other batch, analyzed, opened in the window, then the batch of the unknowns. There, Method > Open > Method and Standard Data (the Method menu is
        /// shut while a method is edited; the import starts the editing), with the other batch
        /// picked in the folder dialog, then Method > Exit with save: the other
        /// batch's standards are copied in, each folder's data made again from the instrument's
        /// data file (the copy's AcqData is deleted), and added with the type and level their
        /// acquisition gave them; analyzed, the batch has the other batch's calibration.
        /// </summary>
        [Fact]
        public void TheStandardsOfAnotherBatchComeWithItsMethodWithTheirTypesLevelsCountsAndCalibration()
        {
            Assert.True(OpenBatchHelper.Do(m_window.Ui, m_other, "test.batch.xml"));
            // Through zero and the standards' counts per second (Fe 2020 and 6020, Cu 1010 and 3010).
            string[] calibration = { "Fe: y = 990.0000 * x ^ 2  + 1030.0000 * x", "Cu: y = 495.0000 * x ^ 2  + 515.0000 * x" };
            Assert.Equal(calibration, Curves());
            m_window.Answering(() => Assert.True(OpenBatchHelper.Do(m_window.Ui, m_folder, "test.batch.xml")), null);
            m_window.Messages.Clear();

            m_window.Click("Method.Open.MethodAndStandardData", m_other);
            m_window.Click("Method.Exit", "Yes");
            Assert.Equal(new[] { "Open Method and Standard Data", "The method has changed. Save it?" }, m_window.Messages);
            Assert.Equal(new[] { "fitQuadratic", "fitQuadratic", "fitQuadratic", "fitQuadratic", "fitQuadratic", "fitQuadratic" }, CurveFitsOf("Cu"));

            QuantitationDataSet.BatchRow[] standards = m_window.Context.BatchDataSet.Batch.Cast<QuantitationDataSet.BatchRow>()
                .Where(r => r.SampleType != "Sample").OrderBy(r => r.SampleID).ToArray();
            Assert.Equal(new[] { "Blank CalBlk 1", "Std1 CalStd 2", "Std2 CalStd 3" },
                standards.Select(r => r.SampleName + " " + r.SampleType + " " + r.LevelName).ToArray());
            // Their counts, read from each sample's data as it was added (AddSample's GetCps).
            Assert.Equal(new[] { 10.0, 1010.0, 3010.0 }, standards.Select(r => Math.Round(m_window.Context.BatchDataSet.Peak
                .FindByBatchIDSampleIDCompoundIDPeakID(r.BatchID, r.SampleID, 1, 0).CPS, 3)).ToArray());

            // The unknowns, acquired after the standards, are quantified by the same curves.
            m_window.Click("Analyze.AnalyzeBatch");
            Assert.Equal(calibration, Curves());
        }

        /// <summary>Each compound's calibration curve in the samples of the open batch, once each.</summary>
        private string[] Curves()
        {
            return m_window.Context.BatchDataSet.TargetCompound.Select("SampleID>=0").Cast<QuantitationDataSet.TargetCompoundRow>()
                .Select(r => r.CompoundName + ": " + (r.IsCurveFitFormulaNull() ? "" : r.CurveFitFormula)).Distinct().ToArray();
        }

        /// <summary>
        /// A batch of the install's acquired samples (Blank, Std1 and Std2 at levels 1 to 3, Unk1
        /// and Unk2: Fe 56 and Cu 63), the window started on it, Method > Edit from its first
        /// sample, Analyte List > Load from Acquired Data, and the Full Quant task shown; its table
        /// of analytes and levels.
        /// </summary>
        private FullQuantTable EditMethodOfInstallSamples()
        {
            string[] samples = Directory.GetDirectories(Path.Combine(m_host.Root, "host", "Data"), "*.d").OrderBy(d => d).ToArray();
            m_window.Dispose();
            m_window = new MainWindow(MainWindow.NewBatch(Path.Combine(m_root, "Run.b"), samples));
            string data = m_window.Ui.CurrentDataPath;
            m_window.Click("Method.Edit");
            m_window.Click("Method.AnalyteList");
            m_window.Click("Method.LoadListFromAcqData", data);
            m_window.Click("Method.FullQuant");
            m_window.Messages.Clear();
            return MainWindow.All(m_window.Form).OfType<FullQuantTable>().Single();
        }

        private static UltraGrid Grid(Control table, string name)
        {
            return (UltraGrid)table.Controls[name];
        }

        private static UltraGridRow Analyte(UltraGrid grid, string name)
        {
            return grid.Rows.Cast<UltraGridRow>().Single(r => r.Cells["CompoundName"].Text == name);
        }

        /// <summary>The level columns of the full quant table, by their level names.</summary>
        private static string[] Levels(FullQuantTable table)
        {
            return Grid(table, "m_targetCompoundGrid").DisplayLayout.Bands[0].Columns.Cast<UltraGridColumn>()
                .Where(c => c.Key.StartsWith("Calibration_") && c.Key.EndsWith("_LevelConcentration")).Select(c => c.Key.Split('_')[1]).ToArray();
        }

        /// <summary>The concentrations the analyte's level cells show.</summary>
        private static string[] Concentrations(FullQuantTable table, string analyte)
        {
            UltraGridRow row = Analyte(Grid(table, "m_targetCompoundGrid"), analyte);
            return Levels(table).Select(l => row.Cells["Calibration_" + l + "_LevelConcentration"].Text).ToArray();
        }

        /// <summary>Types the concentrations into the first level cells of Fe and Cu.</summary>
        private static void TypeLevels(FullQuantTable table, params double[] concentrations)
        {
            foreach (string analyte in new[] { "Fe", "Cu" })
                for (int i = 0; i < concentrations.Length; i++)
                    Analyte(Grid(table, "m_targetCompoundGrid"), analyte).Cells["Calibration_" + Levels(table)[i] + "_LevelConcentration"].Value = concentrations[i];
        }

        /// <summary>The Fe and Cu concentrations of the unknowns of the analyzed batch.</summary>
        private string[] UnknownResults()
        {
            BatchDataSet data = m_window.Context.BatchDataSet;
            return data.Batch.Cast<QuantitationDataSet.BatchRow>().Where(s => s.SampleType == "Sample" && !s.IsDataFileNameNull()).OrderBy(s => s.SampleID)
                .SelectMany(s => s.GetTargetCompoundRows().OrderBy(c => c.MZ).Select(c => s.SampleName + " " + c.CompoundName + " " +
                    Math.Round(data.Peak.FindByBatchIDSampleIDCompoundIDPeakID(s.BatchID, s.SampleID, c.CompoundID, 0).CalculatedConcentration, 3))).ToArray();
        }

        /// <summary>
        /// Full Quant > Add Levels, 1 picked in its drop-down: a sixth level, named 6, whose cells take
        /// a concentration. Delete Calibration Row on the cells of levels 3 to 5: those levels go, and
        /// the added level, renumbered 3, calibrates Std2 (level 3) when the batch is analyzed.
        /// </summary>
        [Fact]
        public void ALevelAddedInTheFullQuantTableTakesAConcentrationAndTheLevelsClickedAreDeleted()
        {
            FullQuantTable table = EditMethodOfInstallSamples();
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Levels(table));
            m_window.Answering(() => ((ToolStripDropDownItem)m_window.Tool("Method.AddLevels")).ShowDropDown(), dialog =>
            {
                MainWindow.All(dialog).OfType<ListBox>().Single().SelectedIndex = 0;
                dialog.DialogResult = DialogResult.OK;
            });
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, Levels(table));
            TypeLevels(table, 0, 1, 9, 9, 9, 2);

            Grid(table, "m_targetCompoundGrid").Focus();
            UltraGridRow cu = Analyte(Grid(table, "m_targetCompoundGrid"), "Cu");
            foreach (string level in new[] { "3", "4", "5" })
                cu.Cells["Calibration_" + level + "_LevelConcentration"].Selected = true;
            m_window.Click("Method.DeleteCalibrationRow");
            Assert.Equal(new[] { "1", "2", "3" }, Levels(table));
            Assert.Equal(new[] { "0", "1", "2" }, Concentrations(table, "Fe"));
            Assert.Equal(new[] { "0", "1", "2" }, Concentrations(table, "Cu"));

            m_window.Click("Method.Exit", "Yes");
            m_window.Click("Analyze.AnalyzeBatch");
            Assert.Equal(new[] { "Unk1 Fe 1.5", "Unk1 Cu 0.5", "Unk2 Fe 0.5", "Unk2 Cu 1.5" }, UnknownResults());
        }

        /// <summary>
        /// Analyte List > New Analyte, its m/z typed as 65: it is Cu, a target of the element's
        /// isotope, in the method and, after Exit with save, in every sample; the batch stays open
        /// and is analyzed.
        /// </summary>
        [Fact]
        public void ANewAnalyteTypedAsMZ65IsCu65AndIsAppliedAndAnalyzed()
        {
            EditMethodOfInstallSamples();
            m_window.Click("Method.AnalyteList");
            m_window.Click("Method.NewCompound");
            UltraGrid analytes = Grid(MainWindow.All(m_window.Form).OfType<AnalyteListTable>().Single(), "m_analyteTargetCompoundGrid");
            UltraGridRow added = analytes.Rows.Cast<UltraGridRow>().Single(r => r.Cells["MZ"].Text == "2");
            Assert.Equal("", added.Cells["CompoundName"].Text);
            added.Cells["MZ"].Value = "65";
            Assert.Equal(new[] { "56 Fe Target", "63 Cu Target", "65 Cu Target" },
                analytes.Rows.Cast<UltraGridRow>().Select(r => r.Cells["MZ"].Text + " " + r.Cells["CompoundName"].Text + " " + r.Cells["CompoundType"].Text).OrderBy(t => t).ToArray());

            m_window.Click("Method.Exit", "Yes");
            m_window.Click("Analyze.AnalyzeBatch");
            Assert.Equal(new[] { "The method has changed. Save it?" }, m_window.Messages);
            Assert.True(m_window.Ui.HasBatch);
            QuantitationDataSet.TargetCompoundRow[] cu65 = m_window.Context.BatchDataSet.TargetCompound.Select("SampleID>=1 AND MZ=65").Cast<QuantitationDataSet.TargetCompoundRow>().ToArray();
            Assert.Equal(5, cu65.Length);
            Assert.All(cu65, c => Assert.Equal("Cu Target", c.CompoundName + " " + c.CompoundType));
        }

        /// <summary>
        /// On samples acquired with Fe 56, Cu 63 and Cu 65 (the method holds them hidden, as Add
        /// Samples left them), Analyte List > New Analyte three times, m/z 56, 63 and 65 typed: each
        /// shows the hidden analyte of its m/z again rather than adding a second one; levels 0, 1
        /// and 2 ppb typed in the Full Quant table, Exit with save and Analyze quantify the unknowns.
        /// </summary>
        [Fact]
        public void NewAnalytesTypedAsTheSamplesMassesAreAppliedAndAnalyzed()
        {
            string[] names = { "Blank", "Std1", "Std2", "Unk1", "Unk2" };
            double[][] counts = { new double[] { 50, 20, 10 }, new double[] { 1050, 520, 260 }, new double[] { 2050, 1020, 510 },
                                  new double[] { 1550, 270, 135 }, new double[] { 550, 770, 385 } };
            string[] samples = Enumerable.Range(0, names.Length).Select(i => new SampleFolder(Path.Combine(m_root, "isotopes"), names[i] + ".d")
                .WriteIcpData(new[] { 0.1, 0.2 }, new[] { counts[i], counts[i] }, 56, 63, 65)
                .WriteWorklist(names[i], i == 0 ? "CalBlk" : i < 3 ? "CalStd" : "Sample", i < 3 ? (i + 1).ToString() : null, i).Path).ToArray();
            m_window.Dispose();
            m_window = new MainWindow(MainWindow.NewBatch(Path.Combine(m_root, "Isotopes.b"), samples));
            m_window.Click("Method.Edit");
            m_window.Click("Method.AnalyteList");
            UltraGrid analytes = Grid(MainWindow.All(m_window.Form).OfType<AnalyteListTable>().Single(), "m_analyteTargetCompoundGrid");
            Assert.Empty(analytes.Rows.Cast<UltraGridRow>().Where(r => !r.IsFilteredOut));
            foreach (string mz in new[] { "56", "63", "65" })
            {
                // The m/z typed in the new analyte's cell and Enter pressed (in edit mode the grid's
                // next cell by tab).
                m_window.Click("Method.NewCompound");
                analytes.ActiveCell = analytes.Rows.Cast<UltraGridRow>().Single(r => r.Cells["MZ"].Text == "2").Cells["MZ"];
                Assert.True(analytes.PerformAction(UltraGridAction.EnterEditMode));
                analytes.Controls.OfType<TextBox>().Single(t => t.Visible).Text = mz;
                Assert.True(analytes.PerformAction(UltraGridAction.NextCellByTab));
            }
            Assert.Equal(new[] { "56 Fe", "63 Cu", "65 Cu" }, analytes.Rows.Cast<UltraGridRow>().Where(r => !r.IsFilteredOut)
                .Select(r => r.Cells["MZ"].Text + " " + r.Cells["CompoundName"].Text).OrderBy(t => t).ToArray());
            Assert.Equal(3, m_window.Context.MethodDataSet.TargetCompound.Rows.Count);

            m_window.Click("Method.FullQuant");
            FullQuantTable table = MainWindow.All(m_window.Form).OfType<FullQuantTable>().Single();
            foreach (UltraGridRow row in Grid(table, "m_targetCompoundGrid").Rows)
                for (int i = 0; i < 3; i++)
                    row.Cells["Calibration_" + Levels(table)[i] + "_LevelConcentration"].Value = (double)i;
            m_window.Click("Method.Validate", "OK");
            m_window.Click("Method.Exit", "Yes");
            m_window.Click("Analyze.AnalyzeBatch");
            Assert.Equal(new[] { "The method has no validation messages.", "The method has changed. Save it?" }, m_window.Messages);
            Assert.Equal(new[] { "Unk1 Fe 1.5", "Unk1 Cu 0.5", "Unk1 Cu 0.5", "Unk2 Fe 0.5", "Unk2 Cu 1.5", "Unk2 Cu 1.5" }, UnknownResults());
        }

        /// <summary>
        /// Full Quant > Multiply Concentration on the level-2 cells (1 ppb) of Fe and Cu, with
        /// factors given for levels 2 and 3 alone: those levels become 2 and 4 ppb, the others stay;
        /// analyzed, the unknowns follow the new levels.
        /// </summary>
        [Fact]
        public void MultiplyConcentrationChangesOnlyTheLevelsGivenAFactor()
        {
            FullQuantTable table = EditMethodOfInstallSamples();
            TypeLevels(table, 0, 1, 2);
            UltraGrid grid = Grid(table, "m_targetCompoundGrid");
            grid.Focus();
            foreach (string analyte in new[] { "Fe", "Cu" })
                Analyte(grid, analyte).Cells["Calibration_2_LevelConcentration"].Selected = true;
            m_window.Click("Method.MultiplyConc", dialog =>
            {
                TextBox[] factors = MainWindow.All(dialog).OfType<TextBox>().ToArray();
                factors[1].Text = "2";
                factors[2].Text = "4";
                MainWindow.Click(dialog, "OK");
            });
            Assert.Equal(new[] { "0", "2", "4", "", "" }, Concentrations(table, "Fe"));
            Assert.Equal(new[] { "0", "2", "4", "", "" }, Concentrations(table, "Cu"));

            m_window.Click("Method.Exit", "Yes");
            m_window.Click("Analyze.AnalyzeBatch");
            Assert.Equal(new[] { "Unk1 Fe 3", "Unk1 Cu 1", "Unk2 Fe 1", "Unk2 Cu 3" }, UnknownResults());
        }
    }
}
