using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace Foundation.Tests
{
    public class QCConfigDataSetTests
    {
        [Fact]
        public void WritesAndReadsBackItsXml()
        {
            using (TempFolder dir = new TempFolder())
            {
                QCConfigDataSet ds = new QCConfigDataSet();
                QCConfigDataSet.QCGroupRow group = ds.QCGroup.NewQCGroupRow();
                group.GroupID = 0;
                group.GroupName = "Default";
                ds.QCGroup.AddQCGroupRow(group);
                foreach (short id in new short[] { 0, 1 })
                {
                    QCConfigDataSet.QCSampleRow sample = ds.QCSample.NewQCSampleRow();
                    sample.GroupID = 0;
                    sample.QCSampleID = id;
                    sample.ShortName = id == 0 ? "ISTD" : "CCV";
                    sample.ISTDFlag = id == 0;
                    if (id == 1)
                    {
                        sample.ISTDTypeID = 0;
                    }
                    ds.QCSample.AddQCSampleRow(sample);
                }
                QCConfigDataSet.AnalyteRow analyte = ds.Analyte.NewAnalyteRow();
                analyte.GroupID = 0;
                analyte.QCSampleID = 1;
                analyte.AnalyteID = 1;
                analyte.MZ = 75;
                analyte.Name = "As";
                analyte.MainUpperExpectedValue = 110;
                ds.Analyte.AddAnalyteRow(analyte);
                ds.Action.AddActionRow(0, 1, 1, "Failure", "Abort", 2);
                ds.WriteXml(dir.File("default.qc.xml"));

                QCConfigDataSet read = new QCConfigDataSet();
                read.ReadXml(dir.File("default.qc.xml"));

                QCConfigDataSet.QCSampleRow ccv = read.QCSample.FindByQCSampleIDGroupID(1, 0);
                Assert.Equal("CCV", ccv.ShortName);
                Assert.Equal("Default", ccv.QCGroupRow.GroupName);
                Assert.Equal("ISTD", ccv.QCSampleRowParentByISTDType_QCType.ShortName);
                Assert.Equal(110.0, ccv.GetAnalyteRows()[0].MainUpperExpectedValue);
                Assert.Equal("Abort", ccv.GetActionRows()[0].SelectedAction);
                Assert.Equal(2, read.QCGroup.FindByGroupID(0).GetQCSampleRows().Length);
            }
        }

        [Fact]
        public void ColumnEventsOfTheAnalytesStopWhileDisabled()
        {
            QCConfigDataSet ds = new QCConfigDataSet();
            QCConfigDataSet.AnalyteRow analyte = ds.Analyte.NewAnalyteRow();
            analyte.GroupID = 0;
            analyte.QCSampleID = 0;
            analyte.AnalyteID = 0;
            ds.Analyte.AddAnalyteRow(analyte);
            int changes = 0;
            ds.Analyte.ReportChanged += delegate { changes++; };

            analyte.Report = true;
            ds.ColumnEventsDisabled = true;
            analyte.Report = false;

            Assert.Equal(1, changes);
        }
    }
}
