using System;
using System.IO;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace IcpAnalysis.Tests
{
    /// <summary>
    /// Job: the semi-quant basic parameters, as the SQ basic parameters dialog and its helpers run
    /// them: load the configured file, change it, save it as a new file, load that one, and reflect
    /// the parameters into the open batch.
    /// </summary>
    [Collection("IcpHost")]
    public sealed class SQParametersTests : IDisposable
    {
        private readonly IcpBatchFolder m_batch = new IcpBatchFolder();
        private readonly AppCommandContext m_context = new AppCommandContext();

        public void Dispose()
        {
            m_context.Execute(new CmdCloseSQGlobFile(m_context));
            BatchAnalysisContext.CloseBatch();
            m_context.Dispose();
            m_batch.Dispose();
        }

        [Fact]
        public void TheParametersAreSavedAs_LoadedBack_AndReflectedIntoTheBatch()
        {
            short batchId = (short)m_context.Execute(new CmdIcpOpenBatchTable(m_context, m_batch.Folder, IcpBatchFolder.BatchFile, false));

            // UiStateImpl.ShowSQBasicParametersDialog: the configured file (the host's default).
            m_context.Execute(new CmdOpenSQGlobFile(m_context, SQConfiguration.SQSettingFilaPath));
            SQGlobDataSetWrapper sq = SQGlobDataSetWrapper.GetInstance(m_context);
            Assert.Equal("He", sq.GetGlobalInfoRow(0).Title);

            // The dialog's title box, then SaveSQFileAsHelper.
            m_context.Execute(new CmdSetSQGlobInfotAttributes(m_context, new short[] { 0 }, "Title", "Cu in water"));
            string saved = Path.Combine(m_batch.Root, "water.sqp.xml");
            m_context.Execute(new CmdSaveSQGlobFileAs(m_context, saved));

            m_context.Execute(new CmdCloseSQGlobFile(m_context));
            m_context.Execute(new CmdOpenSQGlobFile(m_context, saved));
            sq = SQGlobDataSetWrapper.GetInstance(m_context);
            Assert.Equal("Cu in water", sq.GetGlobalInfoRow(0).Title);

            // ReflectSQParamsHelper: the current batch and sample, the method not being edited. The
            // semi-quant method of the session, with its ISTD mode, goes to every sample.
            Assert.True(m_context.BatchDataSet.GetSampleRow(batchId, 4).IsSQISTDCorrectionParametersNull());
            m_context.Execute(new CmdIcpReflectSQParams(m_context, batchId, 4, false));
            foreach (QuantitationDataSet.BatchRow row in m_context.BatchDataSet.Batch)
            {
                Assert.Equal(SQISTDModes.AllElements.ToString(),
                    XmlUtil.ParseXMLMethodItem(row.SQISTDCorrectionParameters)[SQISTDCorrectionParametersXmlItems.ISTDMode.ToString()]);
            }
        }
    }
}
