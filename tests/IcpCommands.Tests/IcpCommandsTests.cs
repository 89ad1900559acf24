using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace IcpCommands.Tests
{
    /// <summary>
    /// The ICP commands (IcpAppCmd) run through the command context as the main program's helpers
    /// issue them, on a batch made from ICP sample folders (a blank, two standards, an unknown).
    /// One class, so the tests run one after the other: the analysis context holds one open batch.
    /// </summary>
    public sealed class IcpCommandsTests : IClassFixture<IcpHost>, IDisposable
    {
        private readonly IcpHost m_host;
        private readonly string m_root;

        public IcpCommandsTests(IcpHost host)
        {
            m_host = host;
            m_root = Path.Combine(host.Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_root);
        }

        public void Dispose()
        {
            BatchAnalysisContext.CloseBatch();
            Directory.Delete(m_root, true);
        }

        private string[] Samples(params int[] indices)
        {
            return Array.ConvertAll(indices, i => m_host.Sample(i));
        }

        /// <summary>New batch folder, opened, as NewBatchHelper does it.</summary>
        private short NewBatch(AppCommandContext context, string folder)
        {
            new CmdNewBatchFolder(context, folder, "test.batch.xml").Execute();
            short batchId = (short)new CmdIcpOpenBatchTable(context, folder, "test.batch.xml", false).Execute();
            new CmdNotifyBatchOpened(context).Execute();
            return batchId;
        }

        private static QuantitationDataSet.BatchRow[] SampleRows(AppCommandContext context, short batchId)
        {
            return (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(
                string.Format("BatchID={0} AND SampleID>=0 AND DataFileName IS NOT NULL", batchId), "DataFileName");
        }

        [Fact]
        public void ABatchIsMadeFromSampleFoldersSavedSavedAsClosedAndOpenedWithSamplesOfAnotherBatch()
        {
            string batchFolder = Path.Combine(m_root, "Batch1");
            using (AppCommandContext context = new AppCommandContext())
            {
                short batchId = NewBatch(context, batchFolder);
                Assert.True(File.Exists(Path.Combine(Path.Combine(batchFolder, "QuantResults"), "test.qc.xml")));

                new CmdImportSamplesFromBatch(context, Samples(0, 1, 2), batchId).Execute();
                new CmdNotifyImportAccomplish(context).Execute();
                QuantitationDataSet.BatchRow[] rows = SampleRows(context, batchId);
                // The samples are copied into the batch folder, named with their source folder, and
                // take name, type and level from their worklists.
                Assert.Equal(new[] { "Blank_acquired.D", "Std1_acquired.D", "Std2_acquired.D" }, Array.ConvertAll(rows, r => r.DataFileName));
                Assert.True(Directory.Exists(Path.Combine(batchFolder, "Std1_acquired.D")));
                Assert.Equal(new[] { "Blank", "Std1", "Std2" }, Array.ConvertAll(rows, r => r.SampleName));
                Assert.Equal(new[] { "CalBlk", "CalStd", "CalStd" }, Array.ConvertAll(rows, r => r.SampleType));
                Assert.Equal("2", rows[1].LevelName);
                // Each sample takes the elements of its data: 56Fe and 63Cu.
                Assert.Equal(2, rows[1].GetTargetCompoundRows().Length);

                new CmdIcpSaveBatchTable(context, batchId).Execute();
                // Save As keeps the batch folder and takes a new file name (SaveBatchAsHelper).
                new CmdIcpSaveBatchTableAs(context, batchId, batchFolder, "copy.batch.xml").Execute();
                Assert.True(File.Exists(Path.Combine(Path.Combine(batchFolder, "QuantResults"), "copy.batch.xml")));
                new CmdIcpCloseBatchTable(context, batchId).Execute();
                Assert.Equal(0, context.BatchFiles.Count);
            }

            // Another batch holds the unknown.
            string otherFolder = Path.Combine(m_root, "Batch2");
            using (AppCommandContext context = new AppCommandContext())
            {
                short other = NewBatch(context, otherFolder);
                new CmdImportSamplesFromBatch(context, Samples(3), other).Execute();
                new CmdIcpSaveBatchTable(context, other).Execute();
                new CmdIcpCloseBatchTable(context, other).Execute();
            }

            using (AppCommandContext context = new AppCommandContext())
            {
                short batchId = (short)new CmdIcpOpenBatchTable(context, batchFolder, "test.batch.xml", false).Execute();
                new CmdNotifyBatchOpened(context).Execute();
                Assert.Equal(3, SampleRows(context, batchId).Length);

                new CmdImportSamplesFromBatch(context, new[] { Path.Combine(otherFolder, "Unk_acquired.D") }, batchId).Execute();
                QuantitationDataSet.BatchRow[] rows = SampleRows(context, batchId);
                Assert.Equal(new[] { "Blank", "Std1", "Std2", "Unk" }, Array.ConvertAll(rows, r => r.SampleName));
                Assert.True(Directory.Exists(Path.Combine(batchFolder, rows[3].DataFileName)));
                // The added sample takes the batch's elements.
                Assert.Equal(2, rows[3].GetTargetCompoundRows().Length);
            }
        }

        /// <summary>
        /// A sample folder whose AcqData holds the acquisition's worklist but no scan data is added
        /// with its AcqData made from the instrument's data file beside it, and keeps the worklist.
        /// </summary>
        [Fact]
        public void ASampleWhoseAcqDataHoldsNoScanDataIsAddedFromTheInstrumentsDataWithItsWorklist()
        {
            SampleData.SampleFolder sample = new SampleData.SampleFolder(Path.Combine(m_root, "acquired"), "Old.d")
                .WriteIcpData().WriteWorklist("Old", "CalStd", "2");
            File.Delete(sample.File("MSScan.bin"));
            string batchFolder = Path.Combine(m_root, "Batch");
            using (AppCommandContext context = new AppCommandContext())
            {
                short batchId = NewBatch(context, batchFolder);
                new CmdImportSamplesFromBatch(context, new[] { sample.Path }, batchId).Execute();
                QuantitationDataSet.BatchRow row = SampleRows(context, batchId)[0];
                Assert.Equal("Old CalStd 2 tune.m", row.SampleName + " " + row.SampleType + " " + row.LevelName + " " + row.AcqMethodFileName);
                Assert.Equal(2, row.GetTargetCompoundRows().Length);
                Assert.True(File.Exists(Path.Combine(Path.Combine(Path.Combine(batchFolder, row.DataFileName), "AcqData"), "MSScan.bin")));
            }
        }

        /// <summary>A batch of the four samples, opened in the context (NewBatchHelper, AddSamplesHelper).</summary>
        private short BatchOfFourSamples(AppCommandContext context, string folder)
        {
            short batchId = NewBatch(context, folder);
            new CmdImportSamplesFromBatch(context, Samples(0, 1, 2, 3), batchId).Execute();
            new CmdNotifyImportAccomplish(context).Execute();
            return batchId;
        }

        private static QuantitationDataSet.TargetCompoundRow MethodCompound(AppCommandContext context, string name)
        {
            foreach (QuantitationDataSet.TargetCompoundRow row in context.MethodDataSet.TargetCompound)
            {
                if (!row.IsCompoundNameNull() && row.CompoundName == name)
                    return row;
            }
            return null;
        }

        [Fact]
        public void AMethodIsMadeFromASampleEditedSavedValidatedAppliedAndImportedFromAnotherBatch()
        {
            string batchFolder = Path.Combine(m_root, "Batch1");
            string methodFile = Path.Combine(m_root, "copper.batch.xml");
            using (AppCommandContext context = new AppCommandContext())
            {
                short batchId = BatchOfFourSamples(context, batchFolder);

                // New method, then the method of a standard (OpenMethodHelper), with Cu edited to a
                // quadratic fit.
                new CmdIcpStartMethodEditing(context).Execute();
                new CmdNewMethod(context, batchId).Execute();
                new CmdIcpImportMethodFromSample(context, batchId, 1).Execute();
                QuantitationDataSet.TargetCompoundRow cu = MethodCompound(context, "Cu");
                Assert.NotNull(cu);
                Assert.NotNull(MethodCompound(context, "Fe"));
                new CmdSetMethodTargetCompoundAttributes(context, new[] { cu.CompoundID },
                    new[] { new NameValue("CurveFit", "fitQuadratic") }).Execute();
                Assert.Equal("fitQuadratic", cu.CurveFit);

                new CmdIcpSaveMethodAs(context, methodFile, batchId).Execute();
                Assert.True(File.Exists(methodFile));

                // Saving the method (SaveExitMethodHelper) applies it to every sample of the batch.
                new CmdIcpApplyMethodToAllSamples(context, batchId).Execute();
                new CmdIcpEndMethodEditing(context).Execute();
                foreach (QuantitationDataSet.BatchRow sample in SampleRows(context, batchId))
                {
                    QuantitationDataSet.TargetCompoundRow[] compounds = (QuantitationDataSet.TargetCompoundRow[])context.BatchDataSet.TargetCompound.Select(
                        string.Format("BatchID={0} AND SampleID={1} AND CompoundName='Cu'", batchId, sample.SampleID));
                    Assert.Equal("fitQuadratic", Assert.Single(compounds).CurveFit);
                }
                new CmdIcpSaveBatchTable(context, batchId).Execute();

                // The method of the batch validates without messages.
                string result = Path.Combine(m_root, "validation.txt");
                new CmdValidateMethod(context, batchFolder, "test.batch.xml", result).Execute();
                Assert.False(File.Exists(result), File.Exists(result) ? File.ReadAllText(result) : "");
                new CmdIcpCloseBatchTable(context, batchId).Execute();
            }

            // Another batch takes the method of the first batch, and then the saved method file.
            using (AppCommandContext context = new AppCommandContext())
            {
                short batchId = NewBatch(context, Path.Combine(m_root, "Batch2"));
                new CmdIcpStartMethodEditing(context).Execute();
                new CmdIcpImportMethodFromBatch(context, batchFolder, "test.batch.xml").Execute();
                Assert.Equal("fitQuadratic", MethodCompound(context, "Cu").CurveFit);
                new CmdNewMethod(context, batchId).Execute();
                Assert.Null(MethodCompound(context, "Cu"));
                new CmdIcpImportMethodFromFile(context, methodFile, batchId).Execute();
                Assert.Equal("fitQuadratic", MethodCompound(context, "Cu").CurveFit);
                new CmdIcpEndMethodEditing(context).Execute();
                Assert.True(File.Exists(Path.Combine(Path.Combine(Path.Combine(m_root, "Batch2"), "QuantResults"), "test.batch.xml")));
            }
        }

        [Fact]
        public void AReportTemplateNamedWithoutAFolderIsFoundAmongTheInstallsTemplates()
        {
            string batchFolder = Path.Combine(m_root, "Batch1");
            string templates = Path.Combine(Path.Combine(Path.Combine(m_host.Root, "host"), "Report Templates"), "Full Quant");
            Directory.CreateDirectory(templates);
            File.WriteAllText(Path.Combine(templates, "Plain.xltx"), "");
            using (AppCommandContext context = new AppCommandContext())
            {
                short batchId = NewBatch(context, batchFolder);
                Dictionary<string, string> files = new Dictionary<string, string>();
                files.Add(ReportTemplateXmlItems.FQReportTemplate.ToString(), "Plain.xltx");
                context.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, 0).ReportTemplateFiles = Agilent.MassMelvavelmetry.XmlUtil.BuildXMLMethodItem(files);
                new CmdIcpSaveBatchTable(context, batchId).Execute();

                string result = Path.Combine(m_root, "validation.txt");
                new CmdValidateMethod(context, batchFolder, "test.batch.xml", result).Execute();
                Assert.False(File.Exists(result), File.Exists(result) ? File.ReadAllText(result) : "");
            }
        }

        [Fact]
        public void SampleAndCompoundAttributesAreSetUndoneRedoneAndLogged()
        {
            using (AppCommandContext context = new AppCommandContext())
            {
                short batchId = BatchOfFourSamples(context, Path.Combine(m_root, "Batch1"));
                StringWriter log = new StringWriter();
                TextWriterLogListener listener = new TextWriterLogListener(log, new CodeDomLogFormatter("CSharp"));
                context.RegisterLogListener(listener);

                QuantitationDataSet.BatchRow unknown = SampleRows(context, batchId)[3];
                short cu = ((QuantitationDataSet.TargetCompoundRow[])context.BatchDataSet.TargetCompound.Select(
                    string.Format("BatchID={0} AND SampleID={1} AND CompoundName='Cu'", batchId, unknown.SampleID)))[0].CompoundID;

                // As the worktable and calibration panes issue them (CmdUtils, CalibrationSystemToolHandler).
                new CmdIcpSetSampleNameAttributes(context, batchId, new[] { new IDValue(unknown.SampleID, "River water") }).Execute();
                new CmdIcpSetDilutionAttributes(context, batchId, new[] { new IDValue(unknown.SampleID, 10.0) }).Execute();
                new CmdIcpSetTargetCompoundAttributes(context, batchId, new[] { unknown.SampleID }, new[] { cu }, false,
                    new[] { new NameValue("CurveFit", "fitQuadratic") }).Execute();
                QuantitationDataSet.TargetCompoundRow compound = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, unknown.SampleID, cu);
                Assert.Equal("River water", unknown.SampleName);
                Assert.Equal(10.0, unknown.Dilution);
                Assert.Equal("fitQuadratic", compound.CurveFit);

                context.Undo();
                Assert.NotEqual("fitQuadratic", compound.IsCurveFitNull() ? null : compound.CurveFit);
                context.Undo();
                context.Undo();
                Assert.Equal("Unk", unknown.SampleName);
                Assert.NotEqual(10.0, unknown.IsDilutionNull() ? 0.0 : unknown.Dilution);
                context.Redo();
                Assert.Equal("River water", unknown.SampleName);

                context.RevokeLogListener(listener);
                string text = log.ToString();
                Assert.Contains("IcpSetSampleNameAttributes(", text);
                Assert.Contains("River water", text);
                Assert.Contains("fitQuadratic", text);
            }
        }

        [Fact]
        public void AChromatographyBatchIsRefusedWhileTheOptionIsNotInstalled()
        {
            string batchFolder = Path.Combine(m_root, "Chrom");
            using (AppCommandContext context = new AppCommandContext())
            {
                short batchId = NewBatch(context, batchFolder);
                context.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, 0).AnalysisMode = AnalysisMode.Chromatogram.ToString();
                new CmdIcpSaveBatchTable(context, batchId).Execute();
                new CmdIcpCloseBatchTable(context, batchId).Execute();

                ApplicationCommandException refused = Assert.Throws<ApplicationCommandException>(
                    () => new CmdIcpOpenBatchTable(context, batchFolder, "test.batch.xml", false).Execute());
                Assert.Contains("chromatography", refused.Message);
                Assert.Equal(0, context.BatchFiles.Count);

                // Its method is not taken for validation either: the result file says why.
                string result = Path.Combine(m_root, "validation.txt");
                new CmdValidateMethod(context, batchFolder, "test.batch.xml", result).Execute();
                Assert.Contains("chromatography", File.ReadAllText(result));
            }
        }
    }
}
