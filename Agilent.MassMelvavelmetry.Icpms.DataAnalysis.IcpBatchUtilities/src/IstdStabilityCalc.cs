/*
 * Fills ISTD recovery percent and reference CPS on the internal-standard compound rows of one
 * batch, using calibration samples as the reference. UpdateAll walks those rows. For each one,
 * GetRatio has UpdateCurrentSample load the row's sample, write its reference data file name or
 * names back to the sample row, and fetch per-compound mean response/concentration values from
 * GetRefValue. Those means are cached by reference file string in m_refValueStorage, which
 * survives between UpdateAll calls until Clear. GetISTDRefCPS then reads the file name that step
 * stored, so GetRatio must run first for each row.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class IstdStabilityCalc
    {
        /// <summary>
        /// target dataset
        /// </summary>
        private BatchDataSet m_dataSet;

        /// <summary>
        ///  <datafilename, <compound, value>>
        /// </summary>
        private Dictionary<string, Dictionary<short, double>> m_refValueStorage;
        /// <summary>
        /// Maps compound ID to the mean response/concentration of the reference files for
        /// m_sampleRow; null when that sample has no usable reference.
        /// </summary>
        private Dictionary<short, double> m_currentRefValue;
        /// <summary>
        /// Sample whose reference values are loaded; GetRatio reloads only when the next row's
        /// SampleID differs from this one's.
        /// </summary>
        private QuantitationDataSet.BatchRow m_sampleRow;

        /// <summary>
        /// Caller's request to rank calibrations by ProcessOrder rather than acquisition time; only
        /// honoured when m_canSpecificOrder is also true.
        /// </summary>
        private bool m_specificOrder;
        /// <summary>
        /// True when every row of the batch last passed to UpdateAll has a ProcessOrder value.
        /// </summary>
        private bool m_canSpecificOrder;

        /// <summary>
        /// The dataset is kept and queried on each lookup; the reference-value cache starts empty.
        /// </summary>
        public IstdStabilityCalc(BatchDataSet dataSet)
        {
            m_dataSet = dataSet;
            m_refValueStorage = new Dictionary<string, Dictionary<short, double>>();
        }

        /// <summary>
        /// Drops all cached reference values and the current sample. UpdateAll itself never clears
        /// the cache, so means cached by an earlier run are reused until this is called.
        /// </summary>
        public void Clear()
        {
            m_refValueStorage = new Dictionary<string, Dictionary<short, double>>();
            m_currentRefValue = null;
            m_sampleRow = null;
            m_specificOrder = false;
        }

        /// <summary>
        /// Recomputes ISTDRecoveryPercent and ISTDRefCPS for every compound row of the batch with
        /// FQUsedFlag and ISTDFlag both true, nulling a column when its value cannot be found.
        /// </summary>
        public void UpdateAll(short batchId, bool specificOrder)
        {
            m_specificOrder = specificOrder;

            string expFilterStr = string.Format("BatchID={0}", batchId);
            QuantitationDataSet.BatchRow[] sampleRows
                = (QuantitationDataSet.BatchRow[])m_dataSet.Batch.Select(expFilterStr);
            // Checked over all batch rows before any lookup, because GetLatestCalibSampleID falls
            // back to acquisition time if any row lacks ProcessOrder.
            m_canSpecificOrder = ProcessOrderChecker(sampleRows);

            double ratio = 0.0d;
            // Only ISTD rows used in the calculation get recovery values; other compound rows are
            // left as they are.
            expFilterStr = string.Format("BatchID={0} AND FQUsedFlag=TRUE AND ISTDFlag=TRUE", batchId);
            QuantitationDataSet.TargetCompoundRow[] elemRows
                = (QuantitationDataSet.TargetCompoundRow[])m_dataSet.TargetCompound.Select(expFilterStr);
            foreach (QuantitationDataSet.TargetCompoundRow elemRow in elemRows)
            {
                // Must come before GetISTDRefCPS, because it can rewrite the sample's
                // ISTDRefDataFileName that GetISTDRefCPS reads. Example: response 9000, ISTD
                // concentration 10 and reference mean 1000 give 9000/10/1000 = 0.9, stored as 90
                // percent.
                if (GetRatio(elemRow, ref ratio))
                {
                    elemRow.ISTDRecoveryPercent = ratio * 100.0d;
                }
                else if(!elemRow.IsISTDRecoveryPercentNull())
                {
                    elemRow.SetISTDRecoveryPercentNull();
                }

                // NaN signals that no single reference row with a response was found.
                double refCPS = GetISTDRefCPS(elemRow);
                if (!double.IsNaN(refCPS))
                {
                    elemRow.ISTDRefCPS = refCPS;
                }
                else
                {
                    elemRow.SetISTDRefCPSNull();
                }
            }
        }

        /// <summary>
        /// Returns the raw AverageTargetResponse of the same compound in the sample's reference
        /// data file. The result is NaN unless the sample names exactly one file that matches
        /// exactly one batch row and exactly one compound row with a response.
        /// </summary>
        private double GetISTDRefCPS(QuantitationDataSet.TargetCompoundRow elemRow)
        {
            // start searching ISTD Ref.
            string expFilter;
            expFilter = string.Format("BatchID={0} AND SampleID={1}", elemRow.BatchID, elemRow.SampleID);
            QuantitationDataSet.BatchRow[] sampleRows = (QuantitationDataSet.BatchRow[])(m_dataSet.Batch.Select(expFilter));

            string[] refFileNames = new string[0]; // if > 1, invalid ref name.
            if (!sampleRows[0].IsISTDRefDataFileNameNull())
            {
                string refDataFile = sampleRows[0].ISTDRefDataFileName;
                refFileNames = refDataFile.Split(',');
            }
            else
            {
                return double.NaN; 
            }

            // A comma list, as FillRefFileName builds for ExecFirst with more than one calibration
            // file, has no single reference CPS.
            if (refFileNames.Length > 1)
            {
                return double.NaN;
            }

            if (refFileNames.Length == 0)
            {
                return double.NaN;
            }

            // Single quotes are doubled so the file name stays one string literal in the DataTable
            // filter expression.
            expFilter = string.Format("BatchID={0} AND DataFileName='{1}'", elemRow.BatchID, refFileNames[0].Replace("'", "''"));
            QuantitationDataSet.BatchRow[] refRows
                = (QuantitationDataSet.BatchRow[])(m_dataSet.Batch.Select(expFilter));

            if (refRows.Length > 1 || refRows.Length == 0)
            {
                return double.NaN;
            }

            // Looks up the same CompoundID inside the one reference sample found.
            expFilter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                refRows[0].BatchID, refRows[0].SampleID, elemRow.CompoundID);
            QuantitationDataSet.TargetCompoundRow[] refElems
                = (QuantitationDataSet.TargetCompoundRow[])(m_dataSet.TargetCompound.Select(expFilter));

            if (refElems.Length > 1 || refElems.Length == 0)
            {
                return double.NaN;
            }

            if (!refElems[0].IsAverageTargetResponseNull())
            {
                return refElems[0].AverageTargetResponse;
            }
            else
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Returns true and sets result to response / ISTD concentration / reference mean only when
        /// all of these hold: FQUsedFlag is true, the sample has a reference file with a value for
        /// this compound, both response and concentration are present, and neither divisor is zero.
        /// Otherwise result is left untouched and false is returned.
        /// </summary>
        public bool GetRatio(QuantitationDataSet.TargetCompoundRow elemRow, ref double result)
        {
            double refValue;
            bool ret = false;
            if (!elemRow.IsFQUsedFlagNull() && elemRow.FQUsedFlag)
            {
                // Reference values are loaded once per sample, so consecutive rows of the same
                // sample reuse them; the check compares SampleID only.
                if (m_sampleRow == null || m_sampleRow.SampleID != elemRow.SampleID)
                {
                    UpdateCurrentSample(elemRow);
                }

                if (m_sampleRow != null && !m_sampleRow.IsISTDRefDataFileNameNull()
                    && m_currentRefValue != null
                    && m_currentRefValue.ContainsKey(elemRow.CompoundID)
                    && !elemRow.IsAverageTargetResponseNull()
                    && !elemRow.IsISTDConcentrationNull())
                {
                    refValue = m_currentRefValue[elemRow.CompoundID];
                    // Zero divisors are rejected so no infinite or NaN recovery is stored.
                    if (refValue != 0.0d && elemRow.ISTDConcentration != 0.0d)
                    {
                        ret = true;
                        result = elemRow.AverageTargetResponse / elemRow.ISTDConcentration / refValue;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// ***this function need the new "ProcessOrder" attribute of Sample***
        /// Fill in the properties, DataFileName and ExcutionOrder of the target sample
        /// must be filled.
        /// </summary>
        private void FillRefFileName(QuantitationDataSet.BatchRow sampleRow)
        {
            string expFilterStr;
            string refDataFiles = "";

            // ExecFirst joins every calibration data file of the batch into one comma separated
            // list; any other setting picks only the latest calibration before this sample.
            if (sampleRow.CalibrationExecutionOrder == CalibrationExecutionOrder.ExecFirst.ToString())
            {
                // CalStd rows are joined in the order Select returns them, and rows without a data
                // file are skipped.
                expFilterStr = string.Format("BatchID={0} AND SampleType='{1}'", sampleRow.BatchID, SampleType.CalStd.ToString());

                QuantitationDataSet.BatchRow[] sampleRows
                      = (QuantitationDataSet.BatchRow[])(m_dataSet.Batch.Select(expFilterStr));

                foreach (QuantitationDataSet.BatchRow eachRow in sampleRows)
                {
                    if (eachRow.IsDataFileNameNull())
                    {
                        continue;
                    }
                    else
                    {
                        if (refDataFiles.Length == 0)
                        {
                            refDataFiles = eachRow.DataFileName;
                        }
                        else
                        {
                            refDataFiles = refDataFiles + "," + eachRow.DataFileName;
                        }
                    }
                }
            }
            else // sampleRow.CalibrationExecutionOrder == CalibrationExecutionOrder.ExecLast
            {
                // Use the latest Cal.
                refDataFiles = GetLatestCalBlkDataFile(sampleRow);

            }

            // An empty result, when no calibration has a data file name, nulls the column so
            // GetRatio and GetISTDRefCPS treat the sample as having no reference.
            if (refDataFiles.Length > 0)
            {
                sampleRow.ISTDRefDataFileName = refDataFiles;
            }
            else
            {
                sampleRow.SetISTDRefDataFileNameNull();
            }
        }

        /// <summary>
        /// Returns the data file of the batch's latest calibration sample at or before this
        /// sample, or an empty string when none exists.
        /// </summary>
        internal string GetLatestCalBlkDataFile(QuantitationDataSet.BatchRow sampleRow)
        {
            string expFilterStr;
            expFilterStr = string.Format("BatchID={0} AND SampleType='{1}'", sampleRow.BatchID, SampleType.CalStd.ToString());
            QuantitationDataSet.BatchRow[] calblkRows
                    = (QuantitationDataSet.BatchRow[])(m_dataSet.Batch.Select(expFilterStr));

            string fileName = string.Empty;
            // fileName is only written when a candidate is chosen; a chosen row without a data
            // file name also yields an empty string.
            short sampleID = this.GetLatestCalibSampleID(sampleRow, calblkRows, ref fileName);
            if (sampleID >= 0)
            {
                return fileName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Picks the calibration that precedes crntSample, by ProcessOrder when requested and every
        /// batch row has one, otherwise by AcqDateTime. Returns its SampleID, or -1 when none
        /// qualifies.
        /// </summary>
        private short GetLatestCalibSampleID(QuantitationDataSet.BatchRow crntSample,
            QuantitationDataSet.BatchRow[] calBlkRows, ref string fileName)
        {
            short latestCalID = -1;
            try
            {
                if (this.m_specificOrder && m_canSpecificOrder)
                {
                    latestCalID = this._GetSpecificOrdered(crntSample, calBlkRows, ref fileName);
                }
                else
                {
                    latestCalID = this._GetDateTimeOrdered(crntSample, calBlkRows, ref fileName);
                }

                return latestCalID;
            }
            finally
            {
                // Runs even when the lookup throws, tracing the ID chosen so far (-1 if none).
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo,
                    string.Format("Latest CalBlkID for SampleID={0} is {1}.", crntSample.SampleID, latestCalID));
            }
        }

        /// <summary>
        /// Candidates are calibrations acquired no later than the current sample; at the same time,
        /// only those whose SampleID is not larger qualify, so a calibration sample can choose
        /// itself. Example: sample ID 5 at 10:00 with calibrations ID 2 at 9:00, ID 3 at 10:00 and
        /// ID 7 at 10:00. ID 7 is skipped, ID 3 beats ID 2 by time, and 3 is returned.
        /// </summary>
        private short _GetDateTimeOrdered(QuantitationDataSet.BatchRow crntSample, 
            QuantitationDataSet.BatchRow[] calBlkRows, ref string fileName)
        {
            DateTime crntTime = crntSample.AcqDateTime;
            short latestCalID = -1;
            // Starting at MinValue lets the first candidate win through one of the two branches
            // below.
            DateTime latestTime = System.DateTime.MinValue;
            foreach (QuantitationDataSet.BatchRow calBlkRow in calBlkRows)
            {
                if (crntTime == calBlkRow.AcqDateTime)
                {
                    if (crntSample.SampleID < calBlkRow.SampleID)
                    {
                        continue;
                    }
                }
                else if (crntTime.CompareTo(calBlkRow.AcqDateTime) < 0)
                {
                    continue;
                }

                // 同時刻の場合はSampleIDが大きい方を採用
                if (latestTime.CompareTo(calBlkRow.AcqDateTime) == 0)
                {
                    if (latestCalID < calBlkRow.SampleID)
                    {
                        latestTime = calBlkRow.AcqDateTime;
                        latestCalID = calBlkRow.SampleID;
                        fileName = calBlkRow.IsDataFileNameNull() ? string.Empty : calBlkRow.DataFileName;
                    }
                }
                else if (latestTime.CompareTo(calBlkRow.AcqDateTime) < 0)
                {
                    latestTime = calBlkRow.AcqDateTime;
                    latestCalID = calBlkRow.SampleID;
                    fileName = calBlkRow.IsDataFileNameNull() ? string.Empty : calBlkRow.DataFileName;
                }
            }

            return latestCalID;
        }

        /// <summary>
        /// Same selection as _GetDateTimeOrdered with ProcessOrder in place of AcqDateTime; ties in
        /// order go to the larger SampleID that is not above the current sample's.
        /// </summary>
        private short _GetSpecificOrdered(QuantitationDataSet.BatchRow crntSample,
            QuantitationDataSet.BatchRow[] calblkRows, ref string fileName)
        {
            int crntOrder = crntSample.ProcessOrder;
            short latestCalID = -1;
            // Starting at -1 lets the first candidate with a non-negative order win.
            int latestOrder = -1;

            foreach (QuantitationDataSet.BatchRow calblkRow in calblkRows)
            {
                if (crntOrder == calblkRow.ProcessOrder)
                {
                    if (crntSample.SampleID < calblkRow.SampleID)
                    {
                        continue;
                    }
                }
                else if (crntOrder < calblkRow.ProcessOrder)
                {
                    continue;
                }

                // 同時刻の場合はSampleIDが大きい方を採用
                if (latestOrder == calblkRow.ProcessOrder)
                {
                    if (latestCalID < calblkRow.SampleID)
                    {
                        latestOrder = calblkRow.ProcessOrder;
                        latestCalID = calblkRow.SampleID;
                        fileName = calblkRow.IsDataFileNameNull() ? string.Empty : calblkRow.DataFileName;
                    }
                }
                else if (latestOrder < calblkRow.ProcessOrder)
                {
                    latestOrder = calblkRow.ProcessOrder;
                    latestCalID = calblkRow.SampleID;
                    fileName = calblkRow.IsDataFileNameNull() ? string.Empty : calblkRow.DataFileName;
                }
            }

            return latestCalID;
        }

        /// <summary>
        /// Orders batch rows by AcqDateTime, then by SampleID when the times are equal; returns -1
        /// if either argument is not a BatchRow, including null.
        /// </summary>
        private static int DateTimeComparer(object x, object y)
        {
            QuantitationDataSet.BatchRow xBatchSample = x as QuantitationDataSet.BatchRow;
            QuantitationDataSet.BatchRow yBatchSample = y as QuantitationDataSet.BatchRow;

            if (xBatchSample == null || yBatchSample == null)
            {
                return -1;
            }

            if (xBatchSample.AcqDateTime == yBatchSample.AcqDateTime)
            {
                return xBatchSample.SampleID.CompareTo(yBatchSample.SampleID);
            }
            return xBatchSample.AcqDateTime.CompareTo(yBatchSample.AcqDateTime);
        }

        /// <summary>
        /// Returns true for an empty array, and false as soon as one row has a null ProcessOrder.
        /// </summary>
        private bool ProcessOrderChecker(QuantitationDataSet.BatchRow[] sampleRows)
        {
            bool ret = true;

            foreach (QuantitationDataSet.BatchRow eachRow in sampleRows)
            {
                if (eachRow.IsProcessOrderNull())
                {
                    ret = false;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Makes elemRow's sample current and points m_currentRefValue at its reference means,
        /// computing and caching them on first use of that reference file string.
        /// </summary>
        private void UpdateCurrentSample(QuantitationDataSet.TargetCompoundRow elemRow)
        {
            m_sampleRow = m_dataSet.Batch.FindByBatchIDSampleID(elemRow.BatchID, elemRow.SampleID);

            // A null or false FixISTDRefDataFile means the stored reference name is rebuilt; true
            // keeps whatever name the row already holds.
            if (m_sampleRow.IsFixISTDRefDataFileNull() || m_sampleRow.FixISTDRefDataFile == false)
            {
                FillRefFileName(m_sampleRow);
            }

            if (m_sampleRow != null && !m_sampleRow.IsISTDRefDataFileNameNull())
            {
                // The key is the whole comma-joined file string, so the same files listed in a
                // different order are computed and cached separately.
                if (m_refValueStorage.ContainsKey(m_sampleRow.ISTDRefDataFileName))
                {
                    m_currentRefValue = m_refValueStorage[m_sampleRow.ISTDRefDataFileName];
                }
                else // not contain, caliculate refValue
                {
                    Dictionary<short, double> refValue = this.GetRefValue(m_sampleRow);
                    if (refValue != null)
                    {
                        m_currentRefValue = refValue;
                        m_refValueStorage.Add(m_sampleRow.ISTDRefDataFileName, refValue);
                    }
                    else
                    {
                        m_currentRefValue = null;
                    }
                }
            }
            else
            {
                m_currentRefValue = null;
            }
        }

        /// <summary>
        /// Averages response/concentration per CompoundID over every batch row whose data file is
        /// in the sample's reference list, using only ISTD rows with FQUsedFlag true and a
        /// response; a missing concentration counts as 1. Example: compound 5 with 1200/10 = 120 in
        /// one file and 1000/10 = 100 in another gives (120 + 100) / 2 = 110.
        /// </summary>
        private Dictionary<short, double> GetRefValue(QuantitationDataSet.BatchRow sampleRow)
        {
            string expFilterStr;
            
            Dictionary<short, double> result = new Dictionary<short, double>();
            Dictionary<short, int> counter = new Dictionary<short, int>();

            string sampleFiles = sampleRow.ISTDRefDataFileName; // file1,file2,...
            string[] fileSet = sampleFiles.Split(new char[] { ',' });

            if (!sampleRow.IsISTDRefDataFileNameNull())
            {
                foreach (string refFile in fileSet)
                {
                    expFilterStr = string.Format("BatchID={0} AND DataFileName='{1}'", sampleRow.BatchID, refFile.Replace("'", "''"));
                    QuantitationDataSet.BatchRow[] refRows
                          = (QuantitationDataSet.BatchRow[])(m_dataSet.Batch.Select(expFilterStr));

                    foreach (QuantitationDataSet.BatchRow refRow in refRows)
                    {
                        expFilterStr
                            = string.Format("BatchID={0} AND SampleID={1} AND FQUsedFlag=TRUE AND ISTDFlag=TRUE", refRow.BatchID, refRow.SampleID);
                        QuantitationDataSet.TargetCompoundRow[] elemRows
                            = (QuantitationDataSet.TargetCompoundRow[])(m_dataSet.TargetCompound.Select(expFilterStr));
                        foreach (QuantitationDataSet.TargetCompoundRow elemRow in elemRows)
                        {
                            if (!elemRow.IsAverageTargetResponseNull())
                            {
                                // counter holds how many values were summed into result for each
                                // compound, so the final division gives a mean.
                                if (counter.ContainsKey(elemRow.CompoundID))
                                {
                                    counter[elemRow.CompoundID] = counter[elemRow.CompoundID] + 1;

                                    if (elemRow.IsISTDConcentrationNull())
                                    {
                                        result[elemRow.CompoundID]
                                            = result[elemRow.CompoundID] + elemRow.AverageTargetResponse / 1.0d;
                                    }
                                    else
                                    {
                                        result[elemRow.CompoundID]
                                            = result[elemRow.CompoundID]
                                            + elemRow.AverageTargetResponse / elemRow.ISTDConcentration;
                                    }
                                }
                                else
                                {
                                    counter.Add(elemRow.CompoundID, 1);

                                    if (elemRow.IsISTDConcentrationNull())
                                    {
                                        result.Add(elemRow.CompoundID,
                                            elemRow.AverageTargetResponse / 1.0d);
                                    }
                                    else
                                    {
                                        result.Add(elemRow.CompoundID,
                                            elemRow.AverageTargetResponse / elemRow.ISTDConcentration);
                                    }
                                }
                            }
                        }
                    }
                }

                if (fileSet.Length > 0)
                {
                    // Divides each sum by its count; result and counter have the same keys, since
                    // both are filled together above.
                    foreach (short key in new List<short>(counter.Keys))
                    {
                        result[key] = result[key] / counter[key];
                    }
                }
            }

            return result;
        }
    }
}
