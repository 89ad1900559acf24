using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace IcpEngine.Tests
{
    /// <summary>A small ICP batch in the quant DataSet: each sample holds 45Sc (ISTD, 4 ppb) and 63Cu pointing at it.</summary>
    public static class IcpBatch
    {
        public static QuantitationDataSet MakeSample(short sampleId, string sampleType, double istdCps, double cuCps)
        {
            QuantitationDataSet ds = new QuantitationDataSet();
            AddSample(ds, sampleId, sampleType, istdCps, cuCps);
            return ds;
        }

        public static void AddSample(QuantitationDataSet ds, short sampleId, string sampleType, double istdCps, double cuCps)
        {
            QuantitationDataSet.BatchRow sample = ds.Batch.NewBatchRow();
            sample.BatchID = 0;
            sample.SampleID = sampleId;
            sample.SampleName = "S" + sampleId;
            sample.SampleType = sampleType;
            sample.DataModeOfSample = "Spectrum";
            sample.AnalysisMode = "Spectrum";
            sample.DataFileName = "S" + sampleId + ".d";
            sample.AcqDateTime = new DateTime(2020, 1, 1, 8, sampleId, 0);
            ds.Batch.AddBatchRow(sample);
            AddCompound(ds, sampleId, 1, "Sc", 45, true, -1, istdCps);
            AddCompound(ds, sampleId, 2, "Cu", 63, false, 1, cuCps);
        }

        private static void AddCompound(QuantitationDataSet ds, short sampleId, short compoundId, string name, int mz, bool istd, short istdId, double cps)
        {
            QuantitationDataSet.TargetCompoundRow compound = ds.TargetCompound.NewTargetCompoundRow();
            compound.BatchID = 0;
            compound.SampleID = sampleId;
            compound.CompoundID = compoundId;
            compound.CompoundName = name;
            compound.MZ = mz;
            compound.TuneStep = 1;
            compound.ISTDFlag = istd;
            compound.FQUsedFlag = true;
            compound.ISTDConcentration = 4.0;
            compound.ISTDMZ = istd ? "" : "45";
            if (istdId >= 0)
                compound.ISTDCompoundID = istdId;
            ds.TargetCompound.AddTargetCompoundRow(compound);

            QuantitationDataSet.PeakRow peak = ds.Peak.NewPeakRow();
            peak.BatchID = 0;
            peak.SampleID = sampleId;
            peak.CompoundID = compoundId;
            peak.PeakID = 0;
            peak.CPS = cps;
            peak.Reject = false;
            ds.Peak.AddPeakRow(peak);
        }
    }
}
