using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using MethodSetupSession = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession;

namespace IcpAnalysis.Tests
{
    /// <summary>
    /// Job: integration standard data, as OpenStandardDataFileHelper and ApplyIntegStdDataHelper run it
    /// while the method is edited: open a standard's data, integrate its masses, and import the
    /// analytes with a peak into the batch method.
    /// </summary>
    [Collection("IcpHost")]
    public sealed class IntegStandardTests : IDisposable
    {
        private readonly IcpBatchFolder m_batch = new IcpBatchFolder();
        private readonly AppCommandContext m_context = new AppCommandContext();

        public void Dispose()
        {
            BatchAnalysisContext.CloseBatch();
            m_context.Dispose();
            m_batch.Dispose();
        }

        // A chromatographic standard, 24 cycles over the first minute: Cu elutes at 0.5 min, Fe stays at
        // its background.
        private string WriteStandard()
        {
            double[] times = new double[24];
            double[][] counts = new double[24][];
            for (int i = 0; i < times.Length; i++)
            {
                double t = times[i] = (i + 1) * 0.04;
                counts[i] = new[] { 100.0, 10 + 1000 * Math.Exp(-Math.Pow((t - 0.5) / 0.05, 2)) };
            }
            return new SampleData.SampleFolder(m_batch.Root, "Std.d").WriteIcpData(times, counts).WriteWorklist("Std").Path;
        }

        /// <summary>
        /// OpenMethodHelper: opens the batch and edits the method of a sample, set to the given
        /// analysis mode in the method table; returns the batch's ID.
        /// </summary>
        private short OpenMethod(string analysisMode)
        {
            short batchId = (short)m_context.Execute(new CmdIcpOpenBatchTable(m_context, m_batch.Folder, IcpBatchFolder.BatchFile, false));
            m_context.Execute(new CmdIcpStartMethodEditing(m_context));
            m_context.Execute(new CmdIcpImportMethodFromSample(m_context, batchId, 2));
            m_context.Execute(new CmdSetMethodSampleAttributes(m_context, "AnalysisMode", analysisMode));
            return batchId;
        }

        [Fact]
        public void TheStandardsPeaksAreIntegrated_AndItsAnalytesImportedIntoTheMethodAtTheirRetentionTimes()
        {
            short batchId = OpenMethod("Chromatogram");

            // OpenStandardDataFileHelper: open the standard, integrate each of its masses.
            m_context.Execute(new CmdOpenIntegStandardData(m_context, WriteStandard()));
            BatchDataSet standard = MethodSetupSession.GetInstance(m_context).IntegStdDataSet;
            List<short> ids = new List<short>();
            foreach (QuantitationDataSet.TargetCompoundRow row in standard.TargetCompound.Rows)
            {
                ids.Add(row.CompoundID);
            }
            Assert.Equal(2, ids.Count);
            m_context.Execute(new CmdIntegrateIntegStandardData(m_context, ids.ToArray()));
            QuantitationDataSet.PeakRow cuPeak = Assert.Single((QuantitationDataSet.PeakRow[])standard.Peak.Select());
            Assert.Equal(63.0, standard.TargetCompound.FindByBatchIDSampleIDCompoundID(cuPeak.BatchID, cuPeak.SampleID, cuPeak.CompoundID).MZ);
            Assert.Equal(0.5, cuPeak.RetentionTime, 3);
            // 1000 counts x 0.05 min x sqrt(pi)
            Assert.Equal(88.62, cuPeak.Area, 2);

            // ApplyIntegStdDataHelper: the analytes with a peak replace those of their mass.
            m_context.Execute(new CmdImportAnalyteFromIntegStd(m_context, batchId));
            QuantitationDataSet.TargetCompoundRow cu = Assert.Single((QuantitationDataSet.TargetCompoundRow[])m_context.MethodDataSet.TargetCompound.Select("MZ=63"));
            Assert.True(cu.FQUsedFlag);
            Assert.Equal(0.5, cu.MethodRetentionTime, 3);
            QuantitationDataSet.TargetCompoundRow sc = Assert.Single((QuantitationDataSet.TargetCompoundRow[])m_context.MethodDataSet.TargetCompound.Select("MZ=45"));
            Assert.False(sc.FQUsedFlag);
        }

        [Fact]
        public void ATimeChartIntegrationWindowWrittenWithDotDecimalsIsReadTheSameOnACommaDecimalLocale()
        {
            OpenMethod("Timechart");
            m_context.Execute(new CmdOpenIntegStandardData(m_context, WriteStandard()));
            BatchDataSet standard = MethodSetupSession.GetInstance(m_context).IntegStdDataSet;
            QuantitationDataSet.TargetCompoundRow cu = Assert.Single((QuantitationDataSet.TargetCompoundRow[])standard.TargetCompound.Select("MZ=63"));
            // The window 19.2 s to 40.8 s as a method saved on a dot-decimal locale holds it.
            Dictionary<string, string> window = new Dictionary<string, string>();
            window.Add(TimechartIntegParamXmlItems.IntegrationStartTime.ToString(), "19.2");
            window.Add(TimechartIntegParamXmlItems.IntegrationEndTime.ToString(), "40.8");
            window.Add(TimechartIntegParamXmlItems.CorrectionPointsNum.ToString(), "0");
            m_context.Execute(new CmdSetIntegStdTargetCompoundAttribute(m_context, cu.CompoundID, "IntegrationParameters", XmlUtil.BuildXMLMethodItem(window)));

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                m_context.Execute(new CmdIntegrateIntegStandardData(m_context, cu.CompoundID));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            QuantitationDataSet.PeakRow peak = Assert.Single(cu.GetPeakRowsByFK_TargetCompound_Peak());
            Assert.Equal(0.32, peak.IntegrationStartTime, 6);
            Assert.Equal(0.68, peak.IntegrationEndTime, 6);
        }

        [Fact]
        public void UpdatingOnlyTheRetentionTimesOfATimeChartMethodLeavesNoTemporaryRowsInTheBatch()
        {
            short batchId = OpenMethod("Timechart");
            int samples = m_context.BatchDataSet.Batch.Count;

            // ApplyIntegStdDataHelper with RT and integration parameters only, which a time chart
            // method does not take.
            m_context.Execute(new CmdImportAnalyteFromIntegStd(m_context, batchId, true));
            Assert.Equal(samples, m_context.BatchDataSet.Batch.Count);
            Assert.Null(m_context.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, -1));
        }
    }
}
