using System;
using System.IO;

using QuantitationDataSet = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class MethodSetupSession
    {
        /// <summary>
        /// Clears the read-only flag of the folder and of everything below it, so that it can be
        /// moved or deleted.
        /// </summary>
        private static void RemoveReadonlyAttribute(DirectoryInfo dir)
        {
            dir.Attributes &= ~FileAttributes.ReadOnly;
            foreach (FileInfo file in dir.GetFiles())
            {
                file.Attributes &= ~FileAttributes.ReadOnly;
            }
            foreach (DirectoryInfo sub in dir.GetDirectories())
            {
                RemoveReadonlyAttribute(sub);
            }
        }

        /// <summary>
        /// Copies a folder with its files and sub folders; files already in the target are
        /// overwritten.
        /// </summary>
        private static void CopyDirectory(string sourcePath, string targetPath)
        {
            Directory.CreateDirectory(targetPath);
            foreach (string file in Directory.GetFiles(sourcePath))
            {
                File.Copy(file, Path.Combine(targetPath, Path.GetFileName(file)), true);
            }
            foreach (string sub in Directory.GetDirectories(sourcePath))
            {
                CopyDirectory(sub, Path.Combine(targetPath, Path.GetFileName(sub)));
            }
        }

        /// <summary>
        /// The highest calibration level number of the sample's calibration rows (the levels are
        /// numbered from ID 0, named ID + 1), or 0 when it has none.
        /// </summary>
        private static int GetMaximumExistingCalibNum(QuantitationDataSet.BatchRow sampleRow)
        {
            QuantitationDataSet dataSet = (QuantitationDataSet)sampleRow.Table.DataSet;
            int maxLevel = 0;
            foreach (QuantitationDataSet.CalibrationRow row in dataSet.Calibration.Select(
                string.Format("BatchID={0} AND SampleID={1}", sampleRow.BatchID, sampleRow.SampleID)))
            {
                maxLevel = Math.Max(maxLevel, row.LevelID + 1);
            }
            return maxLevel;
        }

        /// <summary>
        /// True when the sample already holds calibration rows.
        /// </summary>
        private bool HasCalib(QuantitationDataSet dataSet, QuantitationDataSet.BatchRow sampleRow)
        {
            return dataSet.Calibration.Select(
                string.Format("BatchID={0} AND SampleID={1}", sampleRow.BatchID, sampleRow.SampleID)).Length > 0;
        }
    }
}
