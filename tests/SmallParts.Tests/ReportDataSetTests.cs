using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace SmallParts.Tests
{
    public class ReportDataSetTests
    {
        // Nests every foreign-key relation by its constraint name, as the report generator does
        // before it writes report.results.xml (peak qualifiers stay top-level there).
        private static void NestLikeReport(ICPMSReportDataSet ds)
        {
            foreach (DataTable table in ds.Tables)
                foreach (Constraint constraint in table.Constraints)
                    if (constraint is ForeignKeyConstraint && constraint.ConstraintName != "FK_Peak_PeakQualifier")
                        table.ParentRelations[constraint.ConstraintName].Nested = true;
        }

        [Fact]
        public void SampleAnalyteAndReplicateRoundTripThroughReportXml()
        {
            ICPMSReportDataSet report = new ICPMSReportDataSet();
            ICPMSReportDataSet.SampleRow sample = report.Sample.NewSampleRow();
            sample.BatchID = 1;
            sample.SampleID = 2;
            sample.SampleName = "River water";
            sample.AcqDateTime = new DateTime(2021, 3, 4, 5, 6, 7);
            sample.TotalDilutionFactor = 10.0;
            report.Sample.AddSampleRow(sample);

            ICPMSReportDataSet.AnalyteRow analyte = report.Analyte.NewAnalyteRow();
            analyte.BatchID = 1;
            analyte.SampleID = 2;
            analyte.AnalyteID = 3;
            analyte.AnalyteName = "Cu";
            analyte.MZ = 63.0;
            analyte.FinalConcentration = "12.5";
            report.Analyte.AddAnalyteRow(analyte);

            ICPMSReportDataSet.ReplicateOrPeakRow replicate = report.ReplicateOrPeak.NewReplicateOrPeakRow();
            replicate.BatchID = 1;
            replicate.SampleID = 2;
            replicate.AnalyteID = 3;
            replicate.PeakID = 0;
            replicate.ReplicateCPS__Spectrum__ = "1234.5";
            replicate.ReplicateRatio__Spectrum__ = 0.25;
            report.ReplicateOrPeak.AddReplicateOrPeakRow(replicate);
            NestLikeReport(report);

            StringWriter xml = new StringWriter();
            report.WriteXml(xml);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml.ToString());
            Assert.NotNull(doc.SelectSingleNode("/ICPMSReportDataSet/Sample/Analyte/ReplicateOrPeak"));

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add(XmlSchema.Read(new StringReader(report.GetXmlSchema()), null));
            using (XmlReader validating = XmlReader.Create(new StringReader(xml.ToString()), settings))
                while (validating.Read()) { }

            ICPMSReportDataSet read = new ICPMSReportDataSet();
            NestLikeReport(read);
            read.ReadXml(new StringReader(xml.ToString()));

            ICPMSReportDataSet.SampleRow readSample = read.Sample.FindByBatchIDSampleID(1, 2);
            Assert.Equal("River water", readSample.SampleName);
            Assert.Equal(new DateTime(2021, 3, 4, 5, 6, 7), readSample.AcqDateTime);
            Assert.Equal(10.0, readSample.TotalDilutionFactor);
            ICPMSReportDataSet.AnalyteRow readAnalyte = Assert.Single(readSample.GetAnalyteRows());
            Assert.Equal("Cu", readAnalyte.AnalyteName);
            Assert.Equal("12.5", readAnalyte.FinalConcentration);
            Assert.Same(readAnalyte, read.Analyte.FindByBatchIDSampleIDAnalyteID(1, 2, 3));
            ICPMSReportDataSet.ReplicateOrPeakRow readReplicate = Assert.Single(readAnalyte.GetReplicateOrPeakRows());
            Assert.Equal("1234.5", readReplicate.ReplicateCPS__Spectrum__);
            Assert.Equal(0.25, readReplicate.ReplicateRatio__Spectrum__);
            Assert.True(readReplicate.IsPeakArea__Chromatogram__Null());
        }
    }
}
