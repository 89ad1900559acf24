using System;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using SampleData;
using Xunit;

namespace IcpData.Tests
{
    public class IcpDataTests
    {
        [Fact]
        public void QCConfigSavedBesideABatch_IsReadBackWithItsSampleCategories()
        {
            string dir = Path.Combine(Path.GetTempPath(), "IcpData_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string qcPath = QCDataSetWrapper.GetQCXmlFullPathfromBatchFullPath(Path.Combine(dir, "run1.batch.xml"));
                Assert.Equal(Path.Combine(dir, "run1.qc.xml"), qcPath);
                new QCDataSetWrapper().SaveAs(qcPath);

                QCDataSetWrapper qc = new QCDataSetWrapper(qcPath);

                Assert.Equal(new[] { "Blank" }, qc.GetSampleTypeNames(0));
                Assert.Equal(QCCategory.Blank, IcpBatchUtilities.GetSampleTypeCatrgory("Blank", qc));
                Assert.Equal(QCCategory.None, IcpBatchUtilities.GetSampleTypeCatrgory("QC1", qc));
                Assert.False(IcpBatchUtilities.IsStandardSample("Blank", qc));
                Assert.True(IcpBatchUtilities.IsStandardSample("ISTD", qc));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DataAccessWrapper_AveragesATuneStep_AndReadsTheTimeResolvedSignalOfAMass()
        {
            using (SampleFolder sample = new SampleFolder().WriteIcpData())
            {
                IIcpBaseDataAccess data = IcpDataAccess.OpenSampleData(sample.Path);
                try
                {
                    ISpectrum spectrum = data.GetAverageSpectrum(1);
                    Assert.Equal(2, spectrum.Count);
                    Assert.Equal(56.0, spectrum.XYStore.GetX(0));
                    Assert.Equal(200.0, spectrum.XYStore.GetY(0));
                    Assert.Equal(20.0, spectrum.XYStore.GetY(1));

                    IChromatogram tra = data.GetChromatogram(63, DataUnit.Minutes);
                    Assert.Equal(new[] { 10.0, 20.0, 30.0 }, new[] { tra.XYStore.GetY(0), tra.XYStore.GetY(1), tra.XYStore.GetY(2) });
                }
                finally
                {
                    data.CloseSampleData();
                }
            }
        }

        // A batch data set whose sample 1 of batch 0 is the sample at path, its compound 0 at the m/z
        // given, looked for over the whole first minute.
        private static QuantitationDataSet OneCompoundBatch(string path, double mz)
        {
            QuantitationDataSet ds = new QuantitationDataSet();
            QuantitationDataSet.BatchRow sample = ds.Batch.NewBatchRow();
            sample.BatchID = 0;
            sample.SampleID = 1;
            sample.DataFileName = Path.GetFileName(path);
            ds.Batch.AddBatchRow(sample);
            QuantitationDataSet.TargetCompoundRow compound = ds.TargetCompound.NewTargetCompoundRow();
            compound.BatchID = 0;
            compound.SampleID = 1;
            compound.CompoundID = 0;
            compound.MZ = mz;
            compound.RetentionTime = compound.LeftRetentionTimeDelta = compound.RightRetentionTimeDelta = 0.5;
            ds.TargetCompound.AddTargetCompoundRow(compound);
            return ds;
        }

        [Fact]
        public void DataAccessWrapper_OpenedForAnotherBatch_TakesTheCompoundOfThatBatch()
        {
            using (SampleFolder sample = new SampleFolder().WriteIcpData())
            {
                IcpDataAccess.OpenSampleData(OneCompoundBatch(sample.Path, 56.0), 0, 1, sample.Path).CloseSampleData();
                IIcpDataAccess data = IcpDataAccess.OpenSampleData(OneCompoundBatch(sample.Path, 63.0), 0, 1, sample.Path);
                try
                {
                    Assert.Equal(10.0, data.GetCompoundChromatogram(0).XYStore.GetY(0));
                }
                finally
                {
                    data.CloseSampleData();
                }
            }
        }

            [Fact]
        public void SpecTableBuilder_TabulatesTheSpectrumOfASampleToCsv()
        {
            using (SampleFolder sample = new SampleFolder().WriteIcpData().WriteWorklist("S1"))
            {
                string outDir = Path.Combine(Path.GetDirectoryName(sample.Path), "out");
                Directory.CreateDirectory(outDir);
                string files;
                using (SpecTableBuilder builder = new SpecTableBuilder(sample.Path, true, true, true, outDir, 0, 60, ""))
                {
                    files = builder.GenerateTable();
                }

                string csv = File.ReadAllText(Assert.Single(files.Split(';')));
                // Mass, Element, CPS, ...: the mean counts of the three scans over the integration time.
                string[] fe = Array.Find(csv.Split('\n'), l => l.StartsWith("56,Fe,")).Split(',');
                Assert.Equal(2000.0, double.Parse(fe[2], System.Globalization.CultureInfo.InvariantCulture), 3);
            }
        }
            [Fact]
        public void SQGlobals_AreReadFromTheirFile_AndSavedWithTheNextDataVersion()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "<IcpSQGlobDataSet DataVersion=\"3\"><SqGlobalInfo><GlobalInfoID>0</GlobalInfoID><Title>T</Title></SqGlobalInfo>" +
                    "<ElemParam><GlobalInfoID>0</GlobalInfoID><ElemParamID>1</ElemParamID><AtomicNumber>26</AtomicNumber><ReportedMass>56,57,56</ReportedMass></ElemParam></IcpSQGlobDataSet>");
                SQGlobDataSetWrapper.StartEditSQGlob(path);
                SQGlobDataSetWrapper globals = SQGlobDataSetWrapper.GetInstance();
                Assert.Equal(new[] { 56, 57 }, globals.SqInfoObj.ElemParam[0].ReportedMass);
                Assert.Equal(-1.0, globals.SqInfoObj.ElemParam[0].SemiqFactor);
                globals.Save();
                SQGlobDataSetWrapper.EndEditSQGlob();

                SQGlobDataSetWrapper.StartEditSQGlob(path);
                Assert.Equal(4, SQGlobDataSetWrapper.GetInstance().SQGlobAttributes.DataVersion);
                Assert.Equal(26, SQGlobDataSetWrapper.GetInstance().GetElemParamRow(0, 26).AtomicNumber);
            }
            finally
            {
                SQGlobDataSetWrapper.EndEditSQGlob();
                File.Delete(path);
            }
        }
    }
}
