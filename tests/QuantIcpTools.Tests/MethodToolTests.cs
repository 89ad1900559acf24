using System;
using System.IO;
using System.Linq;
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
        private readonly string m_root;
        private readonly string m_folder;
        private readonly string m_other;
        private readonly MainWindow m_window;

        public MethodToolTests(IcpHost host)
        {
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
    }
}
