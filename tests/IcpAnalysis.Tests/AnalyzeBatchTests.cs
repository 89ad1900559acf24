using System;
using System.Collections.Generic;
using System.Reflection;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using Compound = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.Compound;
using SampleType = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IcpAnalysis.Tests
{
    /// <summary>
    /// Every test runs on the machine of IcpCommands.Tests' IcpHost: the acquisition host's install
    /// that the registry names (made before any test reads the registry).
    /// </summary>
    [CollectionDefinition("IcpHost")]
    public sealed class IcpHostCollection : ICollectionFixture<IcpCommands.Tests.IcpHost>
    {
    }

    /// <summary>
    /// Job: analyze a batch, clear its results, restore the master method, process in a specified
    /// order; each through the ICP commands as the program runs them (the tool handlers of the
    /// Analyze menu), on the batch folder of IcpBatchFolder.
    /// </summary>
    [Collection("IcpHost")]
    public sealed class AnalyzeBatchTests : IDisposable
    {
        private readonly IcpBatchFolder m_batch = new IcpBatchFolder();
        private readonly AppCommandContext m_context = new AppCommandContext();
        private short m_batchId;

        public void Dispose()
        {
            BatchAnalysisContext.CloseBatch();
            m_context.Dispose();
            m_batch.Dispose();
        }

        private void Open()
        {
            m_batchId = (short)m_context.Execute(new CmdIcpOpenBatchTable(m_context, m_batch.Folder, IcpBatchFolder.BatchFile, false));
        }

        // UiStateImpl.ProcessBatch: the current batch, every sample, forced.
        private void Analyze(bool specificOrder)
        {
            m_context.Execute(new CmdIcpAnalyze(m_context, m_batchId, -1, specificOrder, true));
        }

        private QuantitationDataSet.PeakRow Cu(short sampleId)
        {
            return m_context.BatchDataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(m_batchId, sampleId, 2, 0);
        }

        private QuantitationDataSet.TargetCompoundRow Sc(short sampleId)
        {
            return m_context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchId, sampleId, 1);
        }

        [Fact]
        public void Analyze_CalibratesOnTheStandards_CorrectsTheUnknownByItsIstd_AndFlagsTheIstdRecovery()
        {
            Open();
            Analyze(false);

            // (1005 CPS x 10000 / 5000 - 10) / 1000 per ppb
            Assert.Equal(2.0, Cu(4).CalculatedConcentration, 6);
            Assert.Equal(50.0, Sc(4).ISTDRecoveryPercent, 6);
            Assert.Equal(IcpOutlierDetector.OUTLIER_LOW, Sc(4).OutlierISTDRecoveryPercent);
            Assert.True(Sc(2).IsOutlierISTDRecoveryPercentNull());
            // The calibration check: 1 ppb outside 1.08 to 1.32 ppb.
            QuantitationDataSet.TargetCompoundRow check = m_context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchId, 5, 2);
            Assert.Equal(1.0, check.QCMainCriteriaMeasuredValue, 6);
            Assert.True(check.QCFailedFlag);
            Assert.Equal("Rerun", check.QCTotalErrorFlag);

            QuantitationDataSet.TargetCompoundRow unknownCu = m_context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchId, 4, 2);
            Assert.Equal(2.0, unknownCu.AverageConcentration, 6);

            // AnalyzeToolHandler.ClearResults
            m_context.Execute(new CmdIcpClearResults(m_context));
            // A spectrum batch keeps the counts of its peaks, read when its samples were added.
            Assert.Equal(1005.0, Cu(4).CPS, 6);
            Assert.True(unknownCu.IsAverageConcentrationNull());
            Assert.True(Sc(4).IsOutlierISTDRecoveryPercentNull());
            Assert.True(check.IsQCFailedFlagNull());
        }

        [Fact]
        public void IcpIntegrate_LeavesTheResultsOfASpectrumBatch()
        {
            Open();
            Analyze(false);
            // The batch's ICP integrate integrates its time-resolved samples only.
            BatchAnalysisContext.CurrentBatch.IcpIntegrate();

            QuantitationDataSet.TargetCompoundRow unknownCu = m_context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchId, 4, 2);
            Assert.Equal(2.0, unknownCu.AverageConcentration, 6);
            Assert.Equal(50.0, Sc(4).ISTDRecoveryPercent, 6);
        }

        [Fact]
        public void InternalAveraging_GivesEachCalibrationGroupItsOwnSample()
        {
            Open();
            // Averaging with standard addition: the blank and the standards are group 0, the
            // unknown and the check group 1; the calibration table is held by the blank alone.
            foreach (QuantitationDataSet.BatchRow sample in m_context.BatchDataSet.Batch)
            {
                sample.CalibrationExecutionOrder = CalibrationExecutionOrder.Linear.ToString();
                sample.CalibrationMethod = CalibrationMethod.StandardAddition.ToString();
            }
            foreach (QuantitationDataSet.CalibrationRow level in m_context.BatchDataSet.Calibration.Select("SampleID>1"))
            {
                level.Delete();
            }
            Analyze(false);

            Assert.Equal(6, m_context.BatchDataSet.Calibration.Select("SampleID=1 AND CalibrationID=0").Length);
            Assert.Equal(2.0, Cu(4).CalculatedConcentration, 6);
        }

        [Fact]
        public void PeakUpdate_TakesTheAreaWhenQuantitateByHeightIsUnset()
        {
            Open();
            // The steps of a chromatogram quantitation that settle the primary peak's response;
            // QuantitateByHeight is unset, as it reads from a batch file that does not hold it.
            Compound cu = BatchAnalysisContext.GetCompound(new TargetCompoundRowId(m_batchId, 4, 2));
            cu.CompoundRow.SetQuantitateByHeightNull();
            cu.CompoundRow.PrimaryHitPeakID = 0;
            Cu(4).Area = 900.0;
            foreach (string step in new[] { "UpdatePeakAttributes", "UpdatePeakInformation" })
            {
                typeof(Compound).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cu, null);
            }

            Assert.Equal(900.0, Cu(4).TargetResponse);
            Assert.Equal(900.0, cu.CompoundRow.AverageRawCountOrCPS);
        }

        [Fact]
        public void Analyze_WithTheCalibrationsAveraged_TakesTheIstdReferenceFromTheMeanOfAllStandards()
        {
            Open();
            // The blank also a standard, so three standards read 10000 CPS of Sc; Analyze >
            // Average calibration (AnalyzeToolHandler.SetAnalyzeExecuteMode).
            m_context.BatchDataSet.Batch.FindByBatchIDSampleID(m_batchId, 1).SampleType = SampleType.CalStd.ToString();
            m_context.Execute(new CmdSetSampleAttributeToAll(m_context, m_batchId, "CalibrationExecutionOrder", CalibrationExecutionOrder.All.ToString()));
            Analyze(false);

            Assert.Equal("S1.d,S2.d,S3.d", m_context.BatchDataSet.Batch.FindByBatchIDSampleID(m_batchId, 4).ISTDRefDataFileName);
            Assert.Equal(50.0, Sc(4).ISTDRecoveryPercent, 6);
        }

        // Opens a second batch folder before this one, its unknown S4 (Sc 5000 CPS, acquired at the
        // same minute as this batch's S4) made a standard.
        private void OpenAfterAnotherBatch(IcpBatchFolder other)
        {
            short otherId = (short)m_context.Execute(new CmdIcpOpenBatchTable(m_context, other.Folder, IcpBatchFolder.BatchFile, false));
            m_context.BatchDataSet.Batch.FindByBatchIDSampleID(otherId, 4).SampleType = SampleType.CalStd.ToString();
            Open();
        }

        [Fact]
        public void Analyze_WithTheCalibrationsAveraged_TakesNoStandardOfAnotherOpenBatch()
        {
            using (IcpBatchFolder other = new IcpBatchFolder())
            {
                OpenAfterAnotherBatch(other);
                m_context.Execute(new CmdSetSampleAttributeToAll(m_context, m_batchId, "CalibrationExecutionOrder", CalibrationExecutionOrder.All.ToString()));
                Analyze(false);

                Assert.Equal("S2.d,S3.d", m_context.BatchDataSet.Batch.FindByBatchIDSampleID(m_batchId, 4).ISTDRefDataFileName);
                Assert.Equal(50.0, Sc(4).ISTDRecoveryPercent, 6);
            }
        }

        [Fact]
        public void Analyze_TakesTheLatestStandardOfItsOwnBatchAsIstdReference()
        {
            using (IcpBatchFolder other = new IcpBatchFolder())
            {
                OpenAfterAnotherBatch(other);
                Analyze(false);

                Assert.Equal("S3.d", m_context.BatchDataSet.Batch.FindByBatchIDSampleID(m_batchId, 4).ISTDRefDataFileName);
                Assert.Equal(50.0, Sc(4).ISTDRecoveryPercent, 6);
                Assert.Equal(10000.0, Sc(4).ISTDRefCPS, 6);
            }
        }

        [Fact]
        public void TheBlankConcentrationCheckNamesItself()
        {
            QuantitationDataSet ds = IcpEngine.Tests.IcpBatch.MakeSample(1, SampleType.Blank.ToString(), 100.0, 100.0);
            QuantitationDataSet.TargetCompoundRow cu = ds.TargetCompound.FindByBatchIDSampleIDCompoundID(0, 1, 2);
            cu.AverageConcentration = 3.0;
            cu.ReferenceBlank = 2.0;
            cu.MaximumBlankConcCheck = 120.0;
            IOutlier check = IcpOutlierDetector.GetInstance(ds).GetDefinedOutliers()[OutlierColumns.BlankConcCheck];

            OutlierInfo info = check.GetOutlierInfo(cu, check.OutlierColumn);
            Assert.Equal("Blank Concentration Check", info.OutlierName);
        }

        // The unknown's semi-quant Cu result with its unit, Cu (29) the internal standard of every sample at the
        // concentration given in the unit given; each sample's semi-quant counts those of its Cu peak.
        private string SemiQuantCu(string conc, string unit)
        {
            Dictionary<string, string> istd = new Dictionary<string, string>();
            istd.Add(SQISTDCorrectionParametersXmlItems.ISTDMode.ToString(), SQISTDModes.singleElement.ToString());
            istd.Add(SQISTDCorrectionParametersXmlItems.ISTDElementN_AtomicNumber + "1", "29");
            istd.Add(SQISTDCorrectionParametersXmlItems.ISTDElementN_Concentration + "1", conc);
            istd.Add(SQISTDCorrectionParametersXmlItems.ISTDElementN_Unit + "1", unit);
            foreach (QuantitationDataSet.BatchRow sample in m_context.BatchDataSet.Batch)
            {
                Dictionary<string, string> methods = XmlUtil.ParseXMLMethodItem(sample.EnabledAnalysisMethods);
                methods[EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis.ToString()] = "True";
                sample.EnabledAnalysisMethods = XmlUtil.BuildXMLMethodItem(methods);
                sample.SQISTDCorrectionParameters = XmlUtil.BuildXMLMethodItem(istd);
                QuantitationDataSet.TargetCompoundRow cu = m_context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchId, sample.SampleID, 2);
                cu.SQUsedFlag = true;
                cu.SQAtomicNumber = 29;
                cu.SQRawCountOrCPS = Cu(sample.SampleID).CPS;
            }
            Analyze(false);
            QuantitationDataSet.TargetCompoundRow unknown = m_context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchId, 4, 2);
            return unknown.SQFinalResult + " " + unknown.SQResultUnit;
        }

        [Fact]
        public void SemiQuant_TakesTheIstdConcentrationInItsUnit()
        {
            Open();
            string ppb = SemiQuantCu("2", SQConcentrationUnits.PPB.ToString());
            Assert.Equal(ppb, SemiQuantCu("2000", SQConcentrationUnits.NgL.ToString()));
            Assert.Equal(ppb, SemiQuantCu("0.002", SQConcentrationUnits.MgL.ToString()));
        }

        [Fact]
        public void RestoreMasterMethod_PutsBackTheLevelConcentrationsOfTheMethod()
        {
            Open();
            // The 3 ppb level of the Cu curve customised to 6 ppb in every sample, the method's
            // value kept as the master.
            Dictionary<string, string> master = new Dictionary<string, string>();
            master.Add(MasterCalParam.LevelConcentration.ToString(), "3");
            master.Add(MasterCalParam.LevelEnable.ToString(), "True");
            foreach (QuantitationDataSet.CalibrationRow level in m_context.BatchDataSet.Calibration.Select("LevelID=3 AND CompoundID=2"))
            {
                level.LevelConcentration = 6.0;
                level.MasterCalParam = XmlUtil.BuildXMLMethodItem(master);
            }
            Analyze(false);
            Assert.NotEqual(2.0, Cu(4).CalculatedConcentration, 3);

            // AnalyzeToolHandler.RestoreMasterMethod: the IDs of the restored compounds come back.
            string restored = (string)m_context.Execute(new CmdIcpRestoreMasterMethod(m_context, m_batchId));
            Assert.Equal("2", restored);
            Analyze(false);
            Assert.Equal(2.0, Cu(4).CalculatedConcentration, 6);
        }

        [Fact]
        public void ProcessOrder_IsKeptPerSample_AndTheBatchIsAnalyzedInIt()
        {
            Open();
            // SpecifyProcessOrderDialog: each sample's place in the list, no keyword.
            IDValue[] order = new IDValue[5];
            IDValue[] keywords = new IDValue[5];
            for (short i = 0; i < 5; i++)
            {
                order[i] = new IDValue((short)(i + 1), (int)i);
                keywords[i] = new IDValue((short)(i + 1), "None");
            }
            m_context.Execute(new CmdIcpSetProcessOrderAttributes(m_context, m_batchId, order, keywords, false));
            Analyze(true);

            Assert.Equal(3, m_context.BatchDataSet.Batch.FindByBatchIDSampleID(m_batchId, 4).ProcessOrder);
            Assert.Equal(2.0, Cu(4).CalculatedConcentration, 6);
        }

        [Fact]
        public void ProcessOrder_GivesTheOtherSamplesTheLevelConcentrationsOfTheUnknownPlacedFirst()
        {
            Open();
            // The unknown's 3 ppb Cu level set to 6 ppb; the unknown placed first.
            m_context.BatchDataSet.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(m_batchId, 4, 2, 3).LevelConcentration = 6.0;
            IDValue[] order = new IDValue[5];
            IDValue[] keywords = new IDValue[5];
            for (short i = 0; i < 5; i++)
            {
                order[i] = new IDValue((short)(i + 1), (i + 2) % 5);
                keywords[i] = new IDValue((short)(i + 1), "None");
            }
            m_context.Execute(new CmdIcpSetProcessOrderAttributes(m_context, m_batchId, order, keywords, false));

            Assert.Equal(6.0, m_context.BatchDataSet.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(m_batchId, 2, 2, 3).LevelConcentration);
        }
    }
}
