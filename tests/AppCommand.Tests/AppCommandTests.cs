using System;
using System.IO;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance;
using Xunit;

namespace AppCommand.Tests
{
    public sealed class AppCommandTests : IDisposable
    {
        private readonly string m_folder;
        private readonly AppCommandContext m_context;
        private readonly short m_batchId;

        public AppCommandTests()
        {
            m_folder = Path.Combine(Path.GetTempPath(), "AppCommandTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_folder);
            m_context = new AppCommandContext();
            m_batchId = m_context.BatchDataSet.NewBatchTable(m_folder, "test.batch.xml", false);
            new SampleRowId(m_batchId, 0).AddRowTo(m_context.BatchDataSet);
        }

        public void Dispose()
        {
            m_context.Dispose();
            Directory.Delete(m_folder, true);
        }

        private QuantitationDataSet.BatchRow Sample
        {
            get { return m_context.BatchDataSet.Batch.FindByBatchIDSampleID(m_batchId, 0); }
        }

        [Fact]
        public void ExecutedCommandChangesTheBatchAndIsUndoneAndRedone()
        {
            object result = new CmdSetSampleAttribute(m_context, m_batchId, 0, "SampleName", "Std1").Execute();

            Assert.Equal("Std1", result);
            Assert.Equal("Std1", Sample.SampleName);
            Assert.True(m_context.BatchFiles[m_batchId].IsDirty);
            Assert.True(m_context.CanUndo);

            m_context.Undo();
            Assert.True(Sample.IsSampleNameNull());
            Assert.False(m_context.CanUndo);
            Assert.True(m_context.CanRedo);

            m_context.Redo();
            Assert.Equal("Std1", Sample.SampleName);
            Assert.True(m_context.CanUndo);
        }

        [Fact]
        public void UndoOfARemovalRestoresTheRowWithWhatBelongsToIt()
        {
            new TargetCompoundRowId(m_batchId, 0, 3).AddRowTo(m_context.BatchDataSet);

            new CmdRemoveSample(m_context, m_batchId, 0).Execute();
            Assert.Null(Sample);
            Assert.Equal(0, m_context.BatchDataSet.TargetCompound.Rows.Count);

            m_context.Undo();
            Assert.NotNull(Sample);
            Assert.NotNull(m_context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchId, 0, 3));
        }

        [Fact]
        public void RegisteredLogListenerWritesEachExecutedCommand()
        {
            StringWriter log = new StringWriter();
            TextWriterLogListener listener = new TextWriterLogListener(log, new CodeDomLogFormatter("CSharp"));
            m_context.RegisterLogListener(listener);

            new CmdSetSampleAttribute(m_context, m_batchId, 0, "Dilution", 2.5).Execute();
            m_context.RevokeLogListener(listener);
            new CmdSetSampleAttribute(m_context, m_batchId, 0, "SampleName", "Std1").Execute();

            string text = log.ToString();
            Assert.Contains("QuantSetSampleAttribute(", text);
            Assert.Contains("\"Dilution\", 2.5", text);
            Assert.DoesNotContain("Std1", text);
        }

        [Fact]
        public void FailingCommandThrowsApplicationCommandExceptionAndLeavesTheDataUnchanged()
        {
            new CmdSetSampleAttribute(m_context, m_batchId, 0, "Dilution", 2.0).Execute();
            int commandEnds = 0;
            m_context.CommandEnd += delegate { commandEnds++; };

            // A value the column does not take, and a sample that does not exist.
            Assert.Throws<ApplicationCommandException>(
                () => new CmdSetSampleAttribute(m_context, m_batchId, 0, "Dilution", "not a number").Execute());
            Assert.Throws<ApplicationCommandException>(
                () => new CmdSetSampleAttribute(m_context, m_batchId, 7, "Dilution", 3.0).Execute());

            Assert.Equal(2.0, Sample.Dilution);
            Assert.Equal(2, commandEnds);
            Assert.False(m_context.IsCommandRunning);
            // Only the first command can be undone.
            m_context.Undo();
            Assert.False(m_context.CanUndo);
        }

        private sealed class Compliance : IComplianceLight
        {
            public bool Allow;
            public string Audited;

            public bool HasPermission(IComplianceLightCommand command) { return Allow; }

            public void DemandPermission(IComplianceLightCommand command)
            {
                if (!Allow)
                {
                    throw new System.Security.SecurityException(command.Name);
                }
            }

            public void AuditTrail(IComplianceLightCommand command, Exception exception)
            {
                Audited = command.Name;
            }
        }

        [Fact]
        public void ComplianceRefusesACommandBeforeItRunsAndAuditsTheOthers()
        {
            Compliance compliance = new Compliance();
            m_context.ComplianceLight = compliance;

            Assert.Throws<System.Security.SecurityException>(
                () => new CmdSetSampleAttribute(m_context, m_batchId, 0, "SampleName", "Std1").Execute());
            Assert.True(Sample.IsSampleNameNull());
            Assert.Null(compliance.Audited);

            compliance.Allow = true;
            new CmdSetSampleAttribute(m_context, m_batchId, 0, "SampleName", "Std1").Execute();
            Assert.Equal("CmdSetSampleAttribute", compliance.Audited);
        }

        [Fact]
        public void BatchIsWrittenAndReadBack()
        {
            new CmdSetSampleAttribute(m_context, m_batchId, 0, "SampleName", "Std1").Execute();
            new CmdSetSampleAttribute(m_context, m_batchId, 0, "Dilution", 4.0).Execute();
            m_context.BatchFiles[m_batchId].BatchAttributes.ReferenceWindow = 1.25;
            m_context.BatchDataSet.SaveBatchTable(m_batchId);
            Assert.False(m_context.BatchFiles[m_batchId].IsDirty);
            string path = m_context.BatchDataSet.GetFullBatchFilePath(m_batchId);
            m_context.BatchDataSet.CloseAllTables();
            Assert.Equal(0, m_context.BatchDataSet.Batch.Rows.Count);

            using (FileStream stream = File.OpenRead(path))
            {
                Assert.True(BatchWriter.CheckHashCode(stream));
            }

            short batchId = m_context.BatchDataSet.OpenBatchTable(m_folder, "test.batch.xml", true);
            QuantitationDataSet.BatchRow sample = m_context.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, 0);
            Assert.Equal("Std1", sample.SampleName);
            Assert.Equal(4.0, sample.Dilution);
            Assert.Equal(1.25, m_context.BatchFiles[batchId].BatchAttributes.ReferenceWindow);
        }
    }
}
