using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace IcpEngine.Tests
{
    /// <summary>
    /// Small ICP batches in the quant DataSet: each sample holds 45Sc (ISTD) and 63Cu pointing at it.
    /// Shared by the IcpEngine and IcpAnalysis tests.
    /// </summary>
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

        /// <summary>
        /// A spectrum sample of the analyzed batch: 45Sc as ISTD (recovery limits 70 to 130 %) and 63Cu
        /// against it, fitted linearly over the calibration levels levelConcs (levels 1, 2, ...; the ISTD at
        /// 1 ppb in each); a standard names its level, a blank and an unknown pass null. Its data folder
        /// is "S{id}.d". Without scCps the sample holds 63Cu alone, calibrated on its own response.
        /// </summary>
        public static void AddCalibratedSample(QuantitationDataSet ds, short batchId, short sampleId, string sampleType,
                                               string level, double? scCps, double cuCps, double[] levelConcs)
        {
            QuantitationDataSet.BatchRow sample = ds.Batch.NewBatchRow();
            sample.BatchID = batchId;
            sample.SampleID = sampleId;
            sample.SampleName = "S" + sampleId;
            sample.SampleType = sampleType;
            sample.DataModeOfSample = "Spectrum";
            sample.AnalysisMode = "Spectrum";
            sample.CalibrationExecutionOrder = "ByLevel";
            sample.CalibrationMethod = "External";
            sample.BkgndSubtractionMode = "Point";
            sample.Disabled = false;
            sample.VISFit = "PointToPoint";
            sample.DataFileName = "S" + sampleId + ".d";
            sample.AcqDateTime = new DateTime(2020, 1, 1, 8, sampleId, 0);
            sample.CalibrationID = 0;
            if (level != null)
                sample.LevelName = level;
            ds.Batch.AddBatchRow(sample);

            if (scCps.HasValue)
                AddCalibratedCompound(ds, batchId, sampleId, 1, "Sc", 45, true, scCps.Value, levelConcs);
            AddCalibratedCompound(ds, batchId, sampleId, 2, "Cu", 63, false, cuCps, levelConcs, scCps.HasValue);
        }

        private static void AddCalibratedCompound(QuantitationDataSet ds, short batchId, short sampleId, short compoundId,
                                                  string name, int mz, bool istd, double cps, double[] levelConcs,
                                                  bool againstIstd = false)
        {
            QuantitationDataSet.TargetCompoundRow compound = ds.TargetCompound.NewTargetCompoundRow();
            compound.BatchID = batchId;
            compound.SampleID = sampleId;
            compound.CompoundID = compoundId;
            compound.CompoundName = name;
            compound.MZ = mz;
            compound.TuneStep = 1;
            compound.ISTDFlag = istd;
            compound.CompoundType = istd ? "ISTD" : "Target";
            compound.FQUsedFlag = true;
            compound.VISFlag = false;
            compound.CurveFit = "fitLinear";
            compound.CurveFitWeight = "weightEqual";
            compound.CurveFitOrigin = "originIgnore";
            if (istd)
            {
                compound.ISTDMZ = "";
                compound.MinimumISTDRecoveryPercent = 70.0;
                compound.MaximumISTDRecoveryPercent = 130.0;
            }
            else if (!againstIstd)
            {
                compound.ISTDMZ = "";
            }
            else
            {
                compound.ISTDMZ = "45";
                compound.ISTDCompoundID = 1;
            }
            ds.TargetCompound.AddTargetCompoundRow(compound);

            QuantitationDataSet.PeakRow peak = ds.Peak.NewPeakRow();
            peak.BatchID = batchId;
            peak.SampleID = sampleId;
            peak.CompoundID = compoundId;
            peak.PeakID = 0;
            peak.CPS = cps;
            peak.Reject = false;
            peak.DetectorMode = "Pulse";
            ds.Peak.AddPeakRow(peak);

            // The ISTD is at 1 ppb in every level.
            for (short l = 0; l < levelConcs.Length; l++)
            {
                QuantitationDataSet.CalibrationRow row = ds.Calibration.NewCalibrationRow();
                row.BatchID = batchId;
                row.SampleID = sampleId;
                row.CalibrationID = 0;
                row.CompoundID = compoundId;
                row.LevelID = (short)(l + 1);
                row.LevelName = (l + 1).ToString();
                row.LevelConcentration = istd ? 1.0 : levelConcs[l];
                row.LevelEnable = true;
                ds.Calibration.AddCalibrationRow(row);
            }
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
