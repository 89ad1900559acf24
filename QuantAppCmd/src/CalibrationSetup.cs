using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The calibration part of a method setup session: the calibration levels of the method's
    /// compounds.
    /// </summary>
    public sealed class CalibrationSetup
    {
        private readonly AppCommandContext context;

        internal CalibrationSetup(AppCommandContext context)
        {
            this.context = context;
        }

        private MethodDataSet Method
        {
            get { return context.MethodDataSet; }
        }

        /// <summary>Gives the second compound (and its ISTD) the calibration levels of the first.</summary>
        public void CopyCalibrationLevels(short fromCompoundId, short toCompoundId)
        {
            Method.CopyCalibrationLevels(CompoundRow(fromCompoundId), CompoundRow(toCompoundId));
        }

        /// <summary>
        /// A level for each level name of the batch's calibration samples, for every method
        /// compound that has no level of that name yet; its concentration is the compound's
        /// expected concentration in that sample, when one is set.
        /// </summary>
        public void CreateCalibrationLevelsFromCalSamples(BatchDataSet batchDataSet, short batchId)
        {
            foreach (QuantitationDataSet.BatchRow sample in batchDataSet.Batch.Select("BatchID=" + batchId, "SampleID"))
            {
                if (sample.IsSampleTypeNull() || sample.SampleType != SampleType.Calibration.ToString() || sample.IsLevelNameNull())
                {
                    continue;
                }
                foreach (QuantitationDataSet.TargetCompoundRow compound in MethodCompounds())
                {
                    if (FindLevel(compound, sample.LevelName) != null)
                    {
                        continue;
                    }
                    QuantitationDataSet.TargetCompoundRow sampleCompound = batchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(
                        batchId, sample.SampleID, compound.CompoundID);
                    QuantitationDataSet.CalibrationRow level = Method.AddCalibrationLevel(NewLevelId(compound), CalibrationType.StandardCurve, sample.LevelName, 0.0);
                    SetConcentration(level, (sampleCompound == null || sampleCompound.IsExpectedConcentrationNull())
                        ? (object)DBNull.Value : sampleCompound.ExpectedConcentration);
                }
            }
        }

        /// <summary>
        /// Reads levels from a text file, one level a line: compound name, level name and
        /// concentration, separated by commas or tabs (numbers as the invariant culture writes
        /// them). A level the compound has is given the concentration, other levels are added;
        /// lines of compounds the method lacks, and lines whose concentration is not a number (a
        /// header), are skipped.
        /// </summary>
        public void ReadCalibrationLevelsFromFile(string levelFile)
        {
            foreach (string line in File.ReadAllLines(levelFile))
            {
                string[] fields = line.Split(',', '\t');
                double concentration;
                if (fields.Length < 3 || !double.TryParse(fields[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out concentration))
                {
                    continue;
                }
                string compoundName = fields[0].Trim();
                string levelName = fields[1].Trim();
                foreach (QuantitationDataSet.TargetCompoundRow compound in MethodCompounds())
                {
                    if (compound.IsCompoundNameNull() || compound.CompoundName != compoundName)
                    {
                        continue;
                    }
                    QuantitationDataSet.CalibrationRow level = FindLevel(compound, levelName);
                    if (level == null)
                    {
                        Method.AddCalibrationLevel(NewLevelId(compound), CalibrationType.StandardCurve, levelName, concentration);
                    }
                    else
                    {
                        SetConcentration(level, concentration);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the compound's levels by a serial dilution: the highest level at the compound's
        /// highest dilution concentration, each lower one the one above divided by the next factor
        /// of the dilution pattern (factors separated by commas, blanks or colons, used in turn; 2
        /// without a pattern). Levels are named prefix + 1 (lowest) to prefix + numberOfLevels.
        /// </summary>
        public void CreateCalibrationLevels(short compoundId, short numberOfLevels, string levelNamePrefix)
        {
            QuantitationDataSet.TargetCompoundRow compound = CompoundRow(compoundId);
            if (compound.IsDilutionHighestConcentrationNull())
            {
                throw new ApplicationCommandException(ExceptionMessages.CalibrationNotFound);
            }
            List<double> factors = new List<double>();
            if (!compound.IsDilutionPatternNull())
            {
                foreach (string field in compound.DilutionPattern.Split(new char[] { ',', ' ', ':', ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    double factor;
                    if (double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out factor) && factor > 0.0)
                    {
                        factors.Add(factor);
                    }
                }
            }
            if (factors.Count == 0)
            {
                factors.Add(2.0);
            }
            Method.DeleteAllCalibrationRows(compound);
            double[] concentrations = new double[numberOfLevels];
            double concentration = compound.DilutionHighestConcentration;
            for (int i = numberOfLevels - 1; i >= 0; i--)
            {
                concentrations[i] = concentration;
                concentration /= factors[(numberOfLevels - 1 - i) % factors.Count];
            }
            for (int i = 0; i < numberOfLevels; i++)
            {
                Method.AddCalibrationLevel(NewLevelId(compound), CalibrationType.StandardCurve,
                    (levelNamePrefix ?? string.Empty) + (i + 1).ToString(CultureInfo.InvariantCulture), concentrations[i]);
            }
        }

        private QuantitationDataSet.TargetCompoundRow[] MethodCompounds()
        {
            return (QuantitationDataSet.TargetCompoundRow[])Method.TargetCompound.Select(
                "BatchID=" + MethodDataSet.BatchID + " AND SampleID=" + MethodDataSet.SampleID, "CompoundID");
        }

        private QuantitationDataSet.TargetCompoundRow CompoundRow(short compoundId)
        {
            QuantitationDataSet.TargetCompoundRow row = Method.TargetCompound.FindByBatchIDSampleIDCompoundID(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId);
            if (row == null)
            {
                throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
            }
            return row;
        }

        private static QuantitationDataSet.CalibrationRow FindLevel(QuantitationDataSet.TargetCompoundRow compound, string levelName)
        {
            foreach (QuantitationDataSet.CalibrationRow level in compound.GetCalibrationRows())
            {
                if (!level.IsLevelNameNull() && level.LevelName == levelName)
                {
                    return level;
                }
            }
            return null;
        }

        private static CalibrationRowId NewLevelId(QuantitationDataSet.TargetCompoundRow compound)
        {
            short levelId = 0;
            foreach (QuantitationDataSet.CalibrationRow level in compound.GetCalibrationRows())
            {
                levelId = Math.Max(levelId, (short)(level.LevelID + 1));
            }
            return new CalibrationRowId(compound.BatchID, compound.SampleID, compound.CompoundID, levelId);
        }

        private void SetConcentration(QuantitationDataSet.CalibrationRow level, object concentration)
        {
            Method.BeginChange();
            try
            {
                level["LevelConcentration"] = concentration;
            }
            finally
            {
                Method.EndChange();
            }
        }
    }
}
