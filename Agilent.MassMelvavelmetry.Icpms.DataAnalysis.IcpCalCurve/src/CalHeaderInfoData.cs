/*
 * Builds the header for one calibration level from a calibration row and fills in its sample name
 * and acquisition time from the single batch row whose batch ID matches and whose DataFileName
 * equals the calibration's standard path. Null columns become empty strings. If no single batch
 * row matches, the sample name stays null and the acquisition time reads as empty.
 */
using System;
using AgQuantDef = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class CalHeaderInfoData
    {
        private Int16 m_levelID;
        private string m_level;
        private string m_dataFileName;
        private string m_sampleName;
        private DateTime m_acqDateTime;
        private bool m_acqDateTimeNull;

        internal CalHeaderInfoData(AgQuantDef.QuantitationDataSet.BatchRow batchRow, AgQuantDef.QuantitationDataSet.CalibrationRow calRow)
        {
            this.m_levelID = calRow.LevelID;
            this.m_level = (calRow.IsLevelNameForDisplayNull()) ? string.Empty : calRow.LevelNameForDisplay;
            this.m_dataFileName = (calRow.IsCalibrationSTDPathNameNull()) ? string.Empty : calRow.CalibrationSTDPathName;

            // The lookup runs after m_dataFileName is set, because that name is its key; a null
            // path has already become empty, so it matches only batch rows with an empty
            // DataFileName.
            AgQuantDef.QuantitationDataSet.BatchRow aBatchRow = GetBatchRowFrom(batchRow, this.m_dataFileName);

            // With no single match, m_sampleName is left null rather than empty, unlike the other
            // text fields.
            if (aBatchRow != null)
            {
                this.m_sampleName = (aBatchRow.IsSampleNameNull()) ? string.Empty : aBatchRow.SampleName;
                // The null check comes before the value is read. A null acquisition time is recorded
                // through the flag, and AcqDateTime then returns an empty string.
                if (aBatchRow.IsAcqDateTimeNull())
                {
                    this.m_acqDateTimeNull = true;
                }
                else this.m_acqDateTime = aBatchRow.AcqDateTime;
            }
            else m_acqDateTimeNull = true;
        }

        private AgQuantDef.QuantitationDataSet.BatchRow GetBatchRowFrom(AgQuantDef.QuantitationDataSet.BatchRow batchRow, string dataFileName)
        {
            // Single quotes are doubled so the name stays inside the quoted filter literal; a name
            // like a'b.d becomes a''b.d.
            string escapedFileName = (dataFileName ?? string.Empty).Replace("'", "''");
            string select = string.Format("BatchID={0} AND DataFileName='{1}'", batchRow.BatchID, escapedFileName);

            AgQuantDef.QuantitationDataSet.BatchRow[] foundRows = (AgQuantDef.QuantitationDataSet.BatchRow[])(batchRow.Table.Select(select));
            // Zero matches and several matches both give null, so a file name shared by two rows
            // of the same batch gives no sample name or time.
            if ((foundRows == null) || (foundRows.Length != 1))
                return null;

            return foundRows[0];
        }

        internal Int16 LevelID { get { return this.m_levelID; } }
        internal string Level { get { return this.m_level; } }
        internal string DataFileName { get { return this.m_dataFileName; } }
        internal string SampleName { get { return this.m_sampleName; } }
        /// <summary>
        /// The time is formatted with DateTime.ToString() under the current culture.
        /// </summary>
        internal string AcqDateTime { get { return (!this.m_acqDateTimeNull) ? this.m_acqDateTime.ToString() : string.Empty; } }
    }
}
