/*
 * DataTable filter helpers over the batch data set. Each one formats a filter from short IDs, runs
 * Select on the Batch, Calibration or TargetCompound table and casts the result to the typed row
 * array. Select failures are written under TraceError and become null, an empty array, -1 or an
 * empty string instead of an exception. The single-row helpers and the calibration filter are
 * built on GetAllBatchRows.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Collections.Generic;
    using Quantitative = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    internal class Utils
    {
        private const string CatBase = "Utils";
        private const string CatError = "[Error]" + Utils.CatBase;
        private const string CatEnter = "[Enter]" + Utils.CatBase;
        private const string CatFinish = "[Finish]" + Utils.CatBase;

        /// <summary>
        /// The IDs are shorts, so these filters are numeric comparisons, for example "BatchID=3 AND
        /// SampleID=12".
        /// </summary>
        private const string BatchIDQuery = "BatchID={0}";
        private const string SampleIDQuery = "BatchID={0} AND SampleID={1}";

        /// <summary>
        /// Returns null when Select throws and an empty array when nothing matches, so callers must
        /// check for both.
        /// </summary>
        internal static Quantitative.QuantitationDataSet.BatchRow[] GetAllBatchRows(Quantitative.BatchDataSet dataSet, short batchID)
        {
            string queryString = string.Format(Utils.BatchIDQuery, batchID);

            Quantitative.QuantitationDataSet.BatchRow[] retArray = null;
            try
            {
                retArray = (Quantitative.QuantitationDataSet.BatchRow[])
                           dataSet.Batch.Select(queryString);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e.Message, Utils.CatError);
            }

            return retArray;
        }

        /// <summary>
        /// Same as GetAllBatchRows, but sorted by AcqDateTime ascending, oldest acquisition first.
        /// </summary>
        internal static Quantitative.QuantitationDataSet.BatchRow[] GetAllBatchRowsDataTimeOrder(Quantitative.BatchDataSet dataSet, short batchID)
        {
            string queryString = string.Format(Utils.BatchIDQuery, batchID);

            Quantitative.QuantitationDataSet.BatchRow[] retArray = null;
            try
            {
                retArray = (Quantitative.QuantitationDataSet.BatchRow[])
                           dataSet.Batch.Select(queryString, "AcqDateTime ASC");
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e.Message, Utils.CatError);
            }

            return retArray;
        }




        /// <summary>
        /// Returns the first row in Select order, or null when there is no match or the select
        /// failed.
        /// </summary>
        internal static Quantitative.QuantitationDataSet.BatchRow GetOneBatchRow(Quantitative.BatchDataSet dataSet, short batchID)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - GetOneBatchRow", Utils.CatEnter);
                Quantitative.QuantitationDataSet.BatchRow[] row = Utils.GetAllBatchRows(dataSet, batchID);
                if (row == null || row.Length == 0)
                {
                    return null;
                }
                return row[0];
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - GetOneBatchRow", Utils.CatFinish);
            }
        }

        /// <summary>
        /// Exactly one match is required. Zero matches, duplicates or a failed select all give
        /// null.
        /// </summary>
        internal static Quantitative.QuantitationDataSet.BatchRow GetBatchRowFromSmpl(Quantitative.BatchDataSet dataSet, short batchID, short sampleID)
        {
            string queryString = string.Format(Utils.SampleIDQuery, batchID, sampleID);

            Quantitative.QuantitationDataSet.BatchRow[] retArray = null;
            try
            {
                retArray = (Quantitative.QuantitationDataSet.BatchRow[])dataSet.Batch.Select(queryString);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e.Message, Utils.CatError);
            }
            if (retArray == null || retArray.Length != 1)
            {
                return null;
            }

            return retArray[0];
        }

        /// <summary>
        /// A calibrationID of -1 means every row of the batch. Otherwise a row qualifies only if
        /// its CalibrationID is non-null and equal; with 2, rows with null CalibrationID are left
        /// out. The result is never null: a failed lookup gives an empty array.
        /// </summary>
        internal static Quantitative.QuantitationDataSet.BatchRow[] GetBatchRowsFormCal(Quantitative.BatchDataSet dataSet, short batchID, short calibrationID)
        {
            List<Quantitative.QuantitationDataSet.BatchRow> retList = new List<Quantitative.QuantitationDataSet.BatchRow>();
            bool allcalBool = calibrationID == -1;

            Quantitative.QuantitationDataSet.BatchRow[] allBatchRows = Utils.GetAllBatchRows(dataSet, batchID);
            if (allBatchRows == null)
            {
                return retList.ToArray();
            }

            foreach (Quantitative.QuantitationDataSet.BatchRow row in allBatchRows)
            {
                if (allcalBool)
                {
                    retList.Add(row);
                }
                else if (!row.IsCalibrationIDNull() && calibrationID == row.CalibrationID)
                {
                    retList.Add(row);
                }
            }

            return retList.ToArray();
        }


        /// <summary>
        /// The method returns -1 when nothing matches or the select fails. Otherwise it returns the
        /// SampleID of the first matching calibration row.
        /// </summary>
        internal static short FindSampleIdOfCal(Quantitative.BatchDataSet dataSet, short batchID, short compoundID, short calibrationID)
        {
            short sampleID = -1;
            string queryString = string.Format("BatchID={0} AND CompoundID={1} AND CalibrationID={2}",
                                               batchID, compoundID, calibrationID);
            Quantitative.QuantitationDataSet.CalibrationRow[] calrows = null;
            try
            {
                calrows = (Quantitative.QuantitationDataSet.CalibrationRow[])dataSet.Calibration.Select(queryString);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e.Message, Utils.CatError);
            }
            if (calrows == null || calrows.Length == 0)
            {
                return sampleID;
            }

            sampleID = calrows[0].SampleID;

            return sampleID;
        }

        /// <summary>
        /// Returns null when Select throws and an empty array when nothing matches.
        /// </summary>
        internal static Quantitative.QuantitationDataSet.TargetCompoundRow[] GetAllTargetCompoundRowsFromCompoundID(Quantitative.BatchDataSet dataSet, short batchID, short compoundID)
        {
            string queryString = string.Format("BatchID={0} AND CompoundID={1}", batchID, compoundID);

            Quantitative.QuantitationDataSet.TargetCompoundRow[] retArray = null;
            try
            {
                retArray = (Quantitative.QuantitationDataSet.TargetCompoundRow[])
                           dataSet.TargetCompound.Select(queryString);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e.Message, Utils.CatError);
            }

            return retArray;
        }

        /// <summary>
        /// An empty string covers both a missing batch row and a null AnalysisMode.
        /// </summary>
        internal static string GetAnalysisMode(Quantitative.BatchDataSet dataSet, short batchId)
        {
            Quantitative.QuantitationDataSet.BatchRow bRow = Utils.GetOneBatchRow(dataSet, batchId);
            if (bRow == null)
            {
                return string.Empty;
            }
            if (bRow.IsAnalysisModeNull())
            {
                return string.Empty;
            }
            return bRow.AnalysisMode;
        }
    }
}
