using System;
using System.Data;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Xunit;

namespace QuantData.Tests
{
    public class QuantitationDataSetTests
    {
        // One sample (batch 0, sample 0) with an ISTD compound (1), a target compound (2) that
        // points at it, and one peak for each compound.
        private static QuantitationDataSet MakeBatch()
        {
            QuantitationDataSet ds = new QuantitationDataSet();
            QuantitationDataSet.BatchRow sample = ds.Batch.NewBatchRow();
            sample.BatchID = 0;
            sample.SampleID = 0;
            sample.SampleName = "Cal 1";
            sample.SampleType = "Calibration";
            sample.Dilution = 2.5;
            sample.AcqDateTime = new DateTime(2020, 5, 4, 3, 2, 1);
            ds.Batch.AddBatchRow(sample);

            AddCompound(ds, 1, "Sc", true, -1);
            AddCompound(ds, 2, "Cu", false, 1);
            AddPeak(ds, 1, 1000.0);
            AddPeak(ds, 2, 1234.5);
            ds.AcceptChanges();
            return ds;
        }

        private static void AddCompound(QuantitationDataSet ds, short compoundId, string name, bool istd, short istdId)
        {
            QuantitationDataSet.TargetCompoundRow compound = ds.TargetCompound.NewTargetCompoundRow();
            compound.BatchID = 0;
            compound.SampleID = 0;
            compound.CompoundID = compoundId;
            compound.CompoundName = name;
            compound.MZ = 60.0 + compoundId;
            compound.ISTDFlag = istd;
            compound.PrimaryHitPeakID = 0;
            if (istdId >= 0)
                compound.ISTDCompoundID = istdId;
            ds.TargetCompound.AddTargetCompoundRow(compound);
        }

        private static void AddPeak(QuantitationDataSet ds, short compoundId, double cps)
        {
            QuantitationDataSet.PeakRow peak = ds.Peak.NewPeakRow();
            peak.BatchID = 0;
            peak.SampleID = 0;
            peak.CompoundID = compoundId;
            peak.PeakID = 0;
            peak.CPS = cps;
            peak.Reject = false;
            ds.Peak.AddPeakRow(peak);
        }

        [Fact]
        public void BatchRoundTripsThroughXml()
        {
            QuantitationDataSet original = MakeBatch();
            StringWriter xml = new StringWriter();
            original.WriteXml(xml);

            QuantitationDataSet ds = new QuantitationDataSet();
            ds.ReadXml(new StringReader(xml.ToString()));

            QuantitationDataSet.BatchRow sample = ds.GetSampleRow(0, 0);
            Assert.Equal("Cal 1", sample.SampleName);
            Assert.Equal(2.5, sample.Dilution);
            Assert.Equal(new DateTime(2020, 5, 4, 3, 2, 1), sample.AcqDateTime);

            QuantitationDataSet.TargetCompoundRow[] compounds = sample.GetTargetCompoundRows();
            Assert.Equal(2, compounds.Length);
            QuantitationDataSet.TargetCompoundRow cu = ds.GetCompoundRow(sample, 2);
            Assert.Equal("Cu", cu.CompoundName);
            Assert.Equal("Sc", ds.FindRelatedISTDCompoundRow(cu).CompoundName);
            Assert.Same(sample, cu.BatchRowParent);

            QuantitationDataSet.PeakRow peak = ds.FindPrimaryPeak(cu);
            Assert.Equal(1234.5, peak.CPS);
            Assert.False(peak.Reject);
            Assert.Same(cu, peak.TargetCompoundRowParent);
        }

        [Fact]
        public void RemovingASampleRemovesItsCompoundsAndPeaks()
        {
            QuantitationDataSet ds = MakeBatch();
            ds.Batch.RemoveBatchRow(ds.GetSampleRow(0, 0));

            Assert.Empty(ds.TargetCompound.Select());
            Assert.Empty(ds.Peak.Select());
        }

        [Fact]
        public void ColumnEventsFireUnlessDisabled()
        {
            QuantitationDataSet ds = MakeBatch();
            QuantitationDataSet.BatchRow sample = ds.GetSampleRow(0, 0);
            int calls = 0;
            ds.Batch.SampleTypeChanged += delegate { calls++; };

            sample.SampleType = "QC";
            Assert.Equal(1, calls);

            // Loading a batch file turns the column events off.
            ds.Batch.ColumnEventsDisabled = true;
            sample.SampleType = "Sample";
            Assert.Equal(1, calls);
        }

        [Fact]
        public void MissingRowsAreReportedWithTheirIds()
        {
            QuantitationDataSet ds = MakeBatch();

            ApplicationException e = Assert.Throws<ApplicationException>(() => ds.GetSampleRow(0, 7));
            Assert.Contains("7", e.Message);
            e = Assert.Throws<ApplicationException>(() => ds.GetCompoundRow(0, 0, 9));
            Assert.Contains("9", e.Message);
        }
    }
}
