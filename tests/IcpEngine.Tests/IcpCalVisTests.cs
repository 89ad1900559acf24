using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace IcpEngine.Tests
{
    public class IcpCalVisTests
    {
        // Sample 1 is the level-1 standard (S1.d) of calibration 1; sample 2 is an analyte of that
        // calibration. Both hold 45Sc and 115In as VIS ISTDs and 63Cu corrected by VIS.
        private static void AddSample(QuantitationDataSet ds, short sampleId, double scCps, double inCps)
        {
            QuantitationDataSet.BatchRow sample = ds.Batch.NewBatchRow();
            sample.BatchID = 0;
            sample.SampleID = sampleId;
            sample.SampleName = "S" + sampleId;
            sample.SampleType = "Sample";
            sample.DataModeOfSample = "Spectrum";
            sample.AnalysisMode = "Spectrum";
            sample.DataFileName = "S" + sampleId + ".d";
            sample.CalibrationID = 1;
            sample.VISFit = VISFit.PointToPoint.ToString();
            ds.Batch.AddBatchRow(sample);
            AddCompound(ds, sampleId, 1, 45, true, "", scCps);
            AddCompound(ds, sampleId, 2, 115, true, "", inCps);
            AddCompound(ds, sampleId, 3, 63, false, "VIS", 5000.0);
        }

        private static void AddCompound(QuantitationDataSet ds, short sampleId, short compoundId, int mz, bool istd, string istdMz, double cps)
        {
            QuantitationDataSet.TargetCompoundRow compound = ds.TargetCompound.NewTargetCompoundRow();
            compound.BatchID = 0;
            compound.SampleID = sampleId;
            compound.CompoundID = compoundId;
            compound.CompoundName = "M" + mz;
            compound.MZ = mz;
            compound.TuneStep = 1;
            compound.ISTDFlag = istd;
            compound.VISFlag = istd;
            compound.FQUsedFlag = true;
            compound.ISTDConcentration = 1.0;
            compound.ISTDMZ = istdMz;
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

        private static void AddLevel(QuantitationDataSet ds, short compoundId, double conc)
        {
            QuantitationDataSet.CalibrationRow row = ds.Calibration.NewCalibrationRow();
            row.BatchID = 0;
            row.SampleID = 2;
            row.CalibrationID = 1;
            row.CompoundID = compoundId;
            row.LevelID = 1;
            row.LevelName = "1";
            row.LevelConcentration = conc;
            row.LevelEnable = true;
            row.CalibrationSTDPathName = "S1.d";
            ds.Calibration.AddCalibrationRow(row);
        }

        [Fact]
        public void CalibrationVisIstdIsInterpolatedFromTheLevelStandardOverTheLevelIstdConcentrations()
        {
            QuantitationDataSet ds = new QuantitationDataSet();
            AddSample(ds, 1, 1000.0, 3000.0);
            AddSample(ds, 2, 900.0, 2000.0);
            AddLevel(ds, 1, 2.0);   // 45Sc: 1000 / 2 = 500
            AddLevel(ds, 2, 4.0);   // 115In: 3000 / 4 = 750
            IcpIstdCalc calc = new IcpIstdCalc(ds, 0);

            calc.CalculateCalVisCoefficient(2, 1, true, false);

            // Point to point between 45 and 115: 500 + 250 * 18 / 70 at mass 63.
            Assert.Equal(500.0 + 250.0 * 18.0 / 70.0, calc.GetCalibIstdFromAnalyteMass(63, 1, 2, 1, 1, 1), 9);
        }
    }
}
