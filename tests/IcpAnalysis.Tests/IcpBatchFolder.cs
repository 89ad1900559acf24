using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using IcpEngine.Tests;
using SampleData;
using SampleType = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType;

namespace IcpAnalysis.Tests
{
    /// <summary>
    /// A batch folder as the program keeps it: the sample folders S1.d ... S5.d beside
    /// QuantResults/test.batch.xml and its QC file. The batch: S1 the calibration blank (level 1,
    /// 0 ppb), S2 and S3 the standards (levels 2 and 3: 1 and 3 ppb), S4 the unknown, S5 a calibration
    /// check; each holds 45Sc (ISTD) and 63Cu. The unknown's Sc reads half the standards' (ISTD
    /// recovery 50 %, below the 70 % limit), its Cu 1005 CPS: corrected by the ISTD, 2 ppb. The check
    /// reads 1 ppb of Cu, where its QC expects 1.2 ppb within 90 to 110 %.
    /// </summary>
    internal sealed class IcpBatchFolder : IDisposable
    {
        internal const string BatchFile = "test.batch.xml";
        internal static readonly double[] LevelConcs = { 0.0, 1.0, 3.0 };

        internal readonly string Root = Path.Combine(Path.GetTempPath(), "IcpAnalysis_" + Guid.NewGuid().ToString("N"));
        internal readonly string Folder;

        internal IcpBatchFolder()
        {
            Folder = Path.Combine(Root, "test.b");
            Directory.CreateDirectory(Folder);
            for (int i = 1; i <= 5; i++)
            {
                new SampleFolder(Folder, "S" + i + ".d").WriteIcpData().WriteWorklist("S" + i);
            }
            using (AppCommandContext maker = new AppCommandContext())
            {
                BatchDataSet ds = maker.BatchDataSet;
                short batchId = ds.NewBatchTable(Folder, BatchFile, false);
                IcpBatch.AddCalibratedSample(ds, batchId, 1, SampleType.CalBlk.ToString(), "1", 10000.0, 10.0, LevelConcs);
                IcpBatch.AddCalibratedSample(ds, batchId, 2, SampleType.CalStd.ToString(), "2", 10000.0, 1010.0, LevelConcs);
                IcpBatch.AddCalibratedSample(ds, batchId, 3, SampleType.CalStd.ToString(), "3", 10000.0, 3010.0, LevelConcs);
                IcpBatch.AddCalibratedSample(ds, batchId, 4, SampleType.Sample.ToString(), null, 5000.0, 1005.0, LevelConcs);
                IcpBatch.AddCalibratedSample(ds, batchId, 5, SampleType.CalVrfy.ToString(), null, 10000.0, 1010.0, LevelConcs);
                Dictionary<string, string> methods = new Dictionary<string, string>();
                methods.Add(EnabledAnalysisMethodsXmlItems.FullQuantAnalysis.ToString(), "True");
                methods.Add(EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant.ToString(), "True");
                foreach (QuantitationDataSet.BatchRow sample in ds.Batch)
                {
                    sample.EnabledAnalysisMethods = XmlUtil.BuildXMLMethodItem(methods);
                }
                ds.SaveBatchTable(batchId);

                // The QC file puts the blank and the standards in the calibration category, and
                // checks the Cu concentration of the calibration check.
                QCConfigDataSet qc = new QCConfigDataSet();
                QCConfigDataSet.QCGroupRow group = qc.QCGroup.NewQCGroupRow();
                group.GroupID = 0;
                group.GroupName = "";
                qc.QCGroup.AddQCGroupRow(group);
                short id = 0;
                foreach (SampleType type in new[] { SampleType.CalBlk, SampleType.CalStd })
                {
                    QCConfigDataSet.QCSampleRow row = qc.QCSample.NewQCSampleRow();
                    row.GroupID = 0;
                    row.QCSampleID = id++;
                    row.ShortName = row.FullName = type.ToString();
                    row.Suffix = type == SampleType.CalBlk ? "CB" : "CS";
                    row.Category = QCCategory.Calib.ToString();
                    row.CountAsSample = false;
                    qc.QCSample.AddQCSampleRow(row);
                }
                QCConfigDataSet.QCSampleRow check = qc.QCSample.NewQCSampleRow();
                check.GroupID = 0;
                check.QCSampleID = id;
                check.ShortName = check.FullName = SampleType.CalVrfy.ToString();
                check.Suffix = "CV";
                check.Category = QCCategory.CalibCheck.ToString();
                check.CountAsSample = false;
                check.MainMeasuredValue = MeasValue.Conc.ToString();
                check.MainLowerReferenceValue = RefValue.NinetyPer.ToString();
                check.MainUpperReferenceValue = RefValue.HundredTenPer.ToString();
                check.MainError1Flag = "Rerun";
                qc.QCSample.AddQCSampleRow(check);
                QCConfigDataSet.AnalyteRow cu = qc.Analyte.NewAnalyteRow();
                cu.GroupID = 0;
                cu.QCSampleID = id;
                cu.AnalyteID = 2;
                cu.QCCheck = true;
                cu.MainLowerExpectedValue = 1.2;
                cu.MainUpperExpectedValue = 1.2;
                qc.Analyte.AddAnalyteRow(cu);
                qc.WriteXml(QCDataSetWrapper.GetQCXmlFullPathfromBatchFullPath(ds.BatchFiles[batchId].BatchFilePath));
                ds.CloseBatchTable(batchId);
            }
        }

        public void Dispose()
        {
            if (Directory.Exists(Root))
            {
                Directory.Delete(Root, true);
            }
        }
    }
}
