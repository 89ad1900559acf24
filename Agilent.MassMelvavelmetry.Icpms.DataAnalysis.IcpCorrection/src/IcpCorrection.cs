/*
 * Applies interference correction and background subtraction to one batch of a shared
 * QuantitationDataSet. Interference correction rebuilds each compound's peak values as a weighted
 * sum of other masses at the same tune step, using equations read from a file. Background
 * subtraction removes either the latest earlier background sample or the average of all background
 * samples, optionally through internal-standard ratios from IcpIstdCalc. CopyBackupData saves
 * uncorrected values first so the Restore methods can undo the changes. Later calls read state
 * left by earlier ones: the equations, the mass/tune-step index table, the background list and the
 * averaged background arrays.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// One instance serves one batch ID and keeps its tables between calls. The order of calls
    /// matters: equations must be read before interference correction, and background lists or
    /// averages must be built before a background is chosen or subtracted.
    /// </summary>
    public class IcpCorrection
    {
        /// <summary>
        /// Masses are whole m/z values from 1 to 260. Every per-mass array stores mass m at index
        /// m-1, so an MZ below 1 or above 260 throws IndexOutOfRangeException.
        /// </summary>
        private const int MassRange_Max = 260;
        /// <summary>
        /// Tune steps run from 1 to 6 and are stored at index step-1 in the first dimension of the
        /// index table and the average arrays.
        /// </summary>
        private const int TuneStep_Max = 6;
        /// <summary>
        /// Number of decimal places used when rounding corrected CPS values and interference terms.
        /// </summary>
        private const int NumDecimals = 2;

        /// <summary>
        /// Holds one entry per enabled background sample. MakeBkgDateTimeList fills the list, and
        /// GetLatestBkgID searches it by acquisition time or by process order to pick the
        /// background for a sample.
        /// </summary>
        struct BkgData
        {
            internal short SampleID;
            internal DateTime AcqDateTime;
            /// <summary>
            /// Set to -1 when the batch row has no process order, so such a background loses to any
            /// candidate with a real order value.
            /// </summary>
            internal int ProcessOrder;
        }

        private QuantitationDataSet m_quant = null;
        private IcpIstdCalc m_istdCalc = null;
        private short m_batchID = 0;
        /// <summary>
        /// Holds one equation per mass at index mass-1. Each equation is a list of (source mass,
        /// factor) pairs that ReadInterferenceEquation clears and refills.
        /// </summary>
        private InterferenceEquation[] m_interferenceEquation = null;
        /// <summary>
        /// Maps [tuneStep-1, mass-1] to the position of a compound in the target compound array of
        /// the sample indexed most recently, or -1 when that sample has no compound in that slot.
        /// The interference pass and the non-average background pass rebuild it, and the
        /// custom-ISTD path reads it as they left it.
        /// </summary>
        private int[,] m_compoundIndexTable = null;
        /// <summary>
        /// Lookup from month abbreviation to month number. Only ConvertDateStringToDateTime reads
        /// it.
        /// </summary>
        private Hashtable m_Month;
        private bool m_InterferenceEquationLoaded = false;
        /// <summary>
        /// Marks the [tuneStep-1, mass-1] slots that received at least one background contribution
        /// in the last CalculateAverageBackground. Subtraction from a slot that is not marked
        /// throws Msg_NoAverage.
        /// </summary>
        private bool[,] m_averegeEffective = null;
        /// <summary>
        /// Holds the averaged background per slot: plain counts, or counts divided by the ISTD
        /// value when averaged in ISTD mode.
        /// </summary>
        private double[,] m_averegeBackground = null;
        /// <summary>
        /// Holds the averaged SQCPS of the background samples per slot. Average-mode background
        /// correction subtracts it from each compound's SQCPS.
        /// </summary>
        private double[,] m_averegeSQBackground = null;
        /// <summary>
        /// Holds the comma-joined data file names of the backgrounds averaged last. An empty string
        /// means no enabled background sample was found, and callers then return without
        /// subtracting anything.
        /// </summary>
        private string m_AverageBkgFileName = null;
        /// <summary>
        /// Set by PrepCorrection. GetLatestBkgID selects by process order only when this and
        /// m_canSpecificOrder are both true; otherwise it selects by acquisition time.
        /// </summary>
        private bool m_specificOrder = false;
        private bool m_canSpecificOrder = false;
        List<BkgData> m_bkgDataList;
        private String Bkg_Type = SampleType.Bkgnd.ToString();
        /// <summary>
        /// Marker meaning "no valid value". The buffers and the SQ table carry it until
        /// CopyArrayToDataset or the SQ store loop turns it into a database null.
        /// </summary>
        private double InvalidValue = Double.MaxValue;

        /// <summary>
        /// Allocates the fixed-size tables for all 260 masses and 6 tune steps up front and creates
        /// one empty InterferenceEquation per mass. Because every slot exists,
        /// ReadInterferenceEquation can clear and refill the equations without null checks.
        /// </summary>
        public IcpCorrection(QuantitationDataSet quant, short batchID)
        {
            m_quant = quant;
            m_batchID = batchID;
            m_interferenceEquation = new InterferenceEquation[MassRange_Max];
            m_compoundIndexTable = new int[TuneStep_Max, MassRange_Max];
            // The ISTD helper works on the same dataset and batch, so ISTD values it computes come
            // from the rows this class corrects.
            m_istdCalc = new IcpIstdCalc(quant, batchID);
            m_InterferenceEquationLoaded = false;
            m_averegeBackground = new double[TuneStep_Max, MassRange_Max];
            m_averegeSQBackground = new double[TuneStep_Max, MassRange_Max];
            m_averegeEffective = new bool[TuneStep_Max, MassRange_Max];
            m_AverageBkgFileName = "";

            m_Month = new Hashtable();
            m_Month.Add("Jan", 1);
            m_Month.Add("Feb", 2);
            m_Month.Add("Mar", 3);
            m_Month.Add("Apr", 4);
            m_Month.Add("May", 5);
            m_Month.Add("Jun", 6);
            m_Month.Add("Jul", 7);
            m_Month.Add("Aug", 8);
            m_Month.Add("Sep", 9);
            m_Month.Add("Oct", 10);
            m_Month.Add("Nov", 11);
            m_Month.Add("Dec", 12);

            m_bkgDataList = new List<BkgData>();

            for (int i = 0; i < MassRange_Max; i++)
            {
                m_interferenceEquation[i] = new InterferenceEquation();
            }
        }

        /// <summary>
        /// Call before background correction when selection by process order is wanted. Until it is
        /// called, both flags stay false and backgrounds are chosen by acquisition time.
        /// </summary>
        public void PrepCorrection(bool specificOrder, bool canSpecificOrder)
        {
            m_specificOrder = specificOrder;
            m_canSpecificOrder = canSpecificOrder;
        }

        public bool InterferenceEquationLoaded
        {
            get { return m_InterferenceEquationLoaded; }
        }

        public IcpIstdCalc IstdCalc
        {
            get { return m_istdCalc; }
        } 

        // user command call this function to set interference equation to DLL
        public void ReadInterferenceEquation(string InterferenceEquationFile)
        {
            int i;
            // The loaded flag is cleared before anything is read and set only after the whole file
            // has been read. A failed read therefore leaves the flag false, although some
            // equations may already hold coefficients from the lines read before the failure.
            m_InterferenceEquationLoaded = false;
            // Every equation is emptied first, so masses missing from the file end up with no
            // coefficients.
            for (i = 0; i < MassRange_Max; i++)
            {
                m_interferenceEquation[i].ClearMassCoefficient();
            }
            try
            {
                using (StreamReader sr = new StreamReader(InterferenceEquationFile))
                {
                    string readStr;
                    // Each line has the form "mass,m1,f1,m2,f2,...": the first field is the
                    // corrected mass and the rest are pairs of source mass and factor. For
                    // example, "51,51,1,53,-0.5" stores (51, 1) and (53, -0.5) in the equation for
                    // mass 51.
                    while ((readStr = sr.ReadLine()) != null)
                    {
                        string[] readStrArray = readStr.Split(',');

                        //mass - the Massno(on the left)
                        int mass = Convert.ToInt32(readStrArray[0]);
                        //multiple_Mass - the Massno(on the right)
                        int multiple_Mass;
                        // A line with exactly three fields that names the mass itself with factor
                        // 1.0 is an identity equation and is marked not Effective. Its pair is
                        // still added by the loop below.
                        if ((readStrArray.Length == 3) && (readStrArray[0] == readStrArray[1])
                            && (Convert.ToDouble(readStrArray[2]) == 1.0))
                        {
                            m_interferenceEquation[mass - 1].Effective = false;
                        }
                        else
                        {
                            m_interferenceEquation[mass - 1].Effective = true;
                        }
                        //coe - the Correction Factor
                        double coe;
                        // The pair count is (Length-1)/2 with integer division, so an unpaired
                        // trailing field is ignored. For example, 6 fields give 2 pairs and the
                        // sixth field is dropped.
                        for (i = 1; i <= (readStrArray.Length - 1) / 2; i++)
                        {
                            multiple_Mass = Convert.ToInt32(readStrArray[i * 2 - 1]);
                            coe = Convert.ToDouble(readStrArray[i * 2]);
                            m_interferenceEquation[mass - 1].AddMassCoefficient(multiple_Mass, coe);
                        }

                        // Reading stops after the line for mass 260, so any later lines in the
                        // file are not read.
                        if (mass == MassRange_Max) break;
                    }
                }
            }
            catch (Exception e)
            {
                // A parse error, a mass outside 1..260 (index mass-1 out of range) or an I/O error
                // is rethrown as one command exception that names the file and keeps the original
                // as the inner exception.
                throw new ApplicationCommandException(String.Format(
                Properties.Resources.Msg_CannotReadInterferenceEquation, InterferenceEquationFile), e);
            }
            Trace.WriteLineIf(TraceSwitches.TraceInfo, InterferenceEquationFile + " loaded.");
            m_InterferenceEquationLoaded = true;
        }

        /// <summary>Do interference correction for each sample in the batch </summary>
        public void DoInterfelenceCorrectionForAllSamples()
        {
            // Corrects every sample row of this batch in the order Select returns them. An
            // exception on one sample stops the samples after it.
            QuantitationDataSet.BatchRow[] batchRows =
                (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(
                string.Format("BatchID={0}", m_batchID));
            foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                DoInterfelenceCorrection(batchRow.SampleID);
            }
        }

        // user command call this function to do Interference correction to a special sample
        public void DoInterfelenceCorrection(short sampleID)
        {
            //This table used to store the calculated compound and its Count/Cps
            Dictionary<string,double> compoundSqCpsTable = new Dictionary<string,double>();
            string compoundKey;
            bool isTimeChart = IsTimeChart();
            // Equations must be loaded before this runs; the check comes before any data is
            // touched.
            if (!m_InterferenceEquationLoaded)
                throw new ApplicationCommandException(Properties.Resources.Msg_NoEquationLoaded);
            // Only backup columns that are still empty are filled. The backup therefore keeps the
            // values from before the first correction even when this runs again, and it is taken
            // before the disabled-sample check below.
            CopyBackupData(sampleID);

            int i, j;
            // The index table is reset so slots of compounds that are absent from this sample read
            // -1.
            for (i = 0; i < MassRange_Max; i++)
            {
                for (j = 0; j < TuneStep_Max; j++)
                {
                    m_compoundIndexTable[j, i] = -1;
                }
            }

            QuantitationDataSet.BatchRow batchRow = m_quant.GetSampleRow(m_batchID, sampleID);
            if (IcpBatchUtilities.IsSampleDisabled(batchRow))
                return;

            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows =
                batchRow.GetTargetCompoundRows();

            // maxPeakNum sizes the buffer's second dimension. Buffer columns are indexed directly
            // by PeakID, so one column more than the largest peak count is allocated; for example,
            // 3 peaks give columns 0..3.
            int maxPeakNum = 0;
            for (i = 0; i < targetCompoundRows.Length; i++)
            {
                // In time-resolved mode the first compound in a slot wins unless a later one has
                // FQUsedFlag set; in the other mode the last compound in the slot wins. For
                // example, rows 2 and 5 at tune step 1 and mass 75, neither with FQ set, map to 2
                // in time-resolved mode and to 5 otherwise.
                if (!isTimeChart
                    || (m_compoundIndexTable[targetCompoundRows[i].TuneStep - 1, (int)targetCompoundRows[i].MZ - 1] == -1)
                    || (targetCompoundRows[i].FQUsedFlag))
                {
                    m_compoundIndexTable[targetCompoundRows[i].TuneStep - 1, (int)targetCompoundRows[i].MZ - 1] = i;
                }

                QuantitationDataSet.PeakRow[] peakRows = targetCompoundRows[i].GetPeakRowsByFK_TargetCompound_Peak();
                if (maxPeakNum < peakRows.Length)
                {
                    maxPeakNum = peakRows.Length;
                }
            }
            //Apply tempary buffer to store the correction result,
            //and then copy to DataSet after all the correction done.
            PeakData[,] cpsBuffer = new PeakData[targetCompoundRows.Length, maxPeakNum + 1];

            //begin interference correction, every compound will be recaculated
            int correctionMass = 0;
            // Buffer entries start as zeroed structs, so the += below accumulates each compound's
            // sum from zero.
            double correctionFactor = 0d;
            // For each compound, every (mass, factor) pair in its mass's equation adds factor
            // times the source compound's value at the same tune step. The result is the sum of
            // factor × source. For example, pairs (51, 1) and (53, -0.5) with CPS 1000 at mass 51
            // and 200 at mass 53 give 1000 - 100 = 900.
            for (i = 0; i < targetCompoundRows.Length; i++)
            {
                int mass = (int)targetCompoundRows[i].MZ;
                int tuneStep = targetCompoundRows[i].TuneStep;
                compoundKey = String.Format("{0}_{1}", tuneStep, mass);
                // The SQ total is keyed by tune step and mass. Compounds sharing a slot share one
                // entry, and it restarts at zero for each of them.
                compoundSqCpsTable[compoundKey] = 0;
                for (j = 0; j < m_interferenceEquation[mass - 1].CoefficientNumber; j++)
                {
                    //Get the multiple mass:Mass and correction factor:CorrectionFactor
                    m_interferenceEquation[mass - 1].GetMassCoefficient(j, ref correctionMass, ref correctionFactor);

                    //Before correction, check the Cps in the buffer
                    if (m_compoundIndexTable[tuneStep - 1, correctionMass - 1] == -1)
                        throw new ApplicationCommandException(String.Format(
                            Properties.Resources.Msg_NoDataToCorrect, batchRow.DataFileName,
                            correctionMass));

                    //if SQCps of a correction compound is NULL, the result is invalid
                    if (!targetCompoundRows[m_compoundIndexTable[tuneStep - 1, correctionMass - 1]].IsSQCPSNull()
                        && compoundSqCpsTable[compoundKey] != InvalidValue)
                    {
                        compoundSqCpsTable[compoundKey] += targetCompoundRows[m_compoundIndexTable[tuneStep - 1, correctionMass - 1]].SQCPS * correctionFactor;
                    }
                    else
                    {
                        compoundSqCpsTable[compoundKey] = InvalidValue;
                    }

                    //do the correction for peaks in every compound
                    QuantitationDataSet.PeakRow[] peakRows = targetCompoundRows[i].GetPeakRowsByFK_TargetCompound_Peak();
                    // Peaks are paired with the source compound's peaks by position k. Both
                    // compounds therefore need the same peak order, and the source needs at least
                    // as many peaks, or indexing throws.
                    QuantitationDataSet.PeakRow[] correctionPeakRows =
                        targetCompoundRows[m_compoundIndexTable[tuneStep - 1, correctionMass - 1]].GetPeakRowsByFK_TargetCompound_Peak();
                    for (int k = 0; k < peakRows.Length; k++)
                    {
                        QuantitationDataSet.PeakRow peakRow = peakRows[k];
                        // ResponseRatio is marked invalid for every peak, so after the copy-back
                        // each corrected peak has a null ResponseRatio.
                        cpsBuffer[i, peakRow.PeakID].ResponseRatio = InvalidValue;

                        // Rejected peaks keep the zero defaults in the buffer. CopyArrayToDataset
                        // skips rejected peaks, so their dataset values stay unchanged.
                        if (!peakRow.Reject)
                        {
                            QuantitationDataSet.PeakRow correctionPeakRow = correctionPeakRows[k];
                            // A rejected source peak paired with an accepted peak aborts the
                            // correction, because its value cannot enter the sum.
                            if (correctionPeakRow.Reject)
                                throw new ApplicationCommandException(String.Format(
                                    Properties.Resources.Msg_NoDataToCorrect, batchRow.DataFileName,
                                    correctionMass));

                            //Correction formula
                            if (isTimeChart)
                            {
                                // In time-resolved mode the sum uses TargetResponse and CPS is
                                // marked invalid. Each term is rounded to two decimals before it
                                // is added, so the total can differ slightly from rounding the
                                // exact sum.
                                cpsBuffer[i, peakRow.PeakID].TargetResponse += Math.Round(correctionPeakRow.TargetResponse * correctionFactor, NumDecimals);
                                cpsBuffer[i, peakRow.PeakID].CPS = InvalidValue;
                            }
                            else
                            {
                                // In the other mode the sum uses CPS and TargetResponse is marked
                                // invalid, with the same per-term rounding.
                                cpsBuffer[i, peakRow.PeakID].CPS += Math.Round(correctionPeakRow.CPS * correctionFactor, NumDecimals);
                                cpsBuffer[i, peakRow.PeakID].TargetResponse = InvalidValue;
                            }
                        }

                    }
                }



            }
            // store the recalculated SQCps of all compounds
            for (i = 0; i < targetCompoundRows.Length; i++)
            {
                // SQ totals are written only after every compound has been computed, as the peak
                // results are via the buffer. Each compound's correction therefore reads
                // uncorrected source values, never ones already corrected in this pass.
                int mass = (int)targetCompoundRows[i].MZ;
                int tuneStep = targetCompoundRows[i].TuneStep; 
                compoundKey = String.Format("{0}_{1}", tuneStep, mass);
                if (compoundSqCpsTable[compoundKey] != InvalidValue)
                {
                    targetCompoundRows[i].SQCPS = compoundSqCpsTable[compoundKey];
                }
                else
                {
                    targetCompoundRows[i].SetSQCPSNull(); 
                }
           }

            // Save calculation results to Datatable
            CopyArrayToDataset(sampleID, cpsBuffer);

            Trace.WriteLineIf(TraceSwitches.TraceInfo, String.Format(
                "Interfelence Correction done. Sample ID({0})", sampleID));
        }

        /// <summary>
        /// Corrects one non-background sample. With updateBkgFileInfo false it reuses the average
        /// arrays or background list left by an earlier call, so the first call must pass true.
        /// Passing a background sample throws, and a sample with no earlier background (ID -1) is
        /// left unchanged.
        /// </summary>
        public void DoBackgroundCorrection(short sampleID, bool updateBkgFileInfo,
            string BkgSubtractMode, bool useAverage)
        {
            bool doIstdCorrection;
            bool skipIstd;
            // Maps the mode string to two switches: AdjustIsotopeRatio turns on ISTD correction
            // and skips ISTD compounds, Normal turns both off, and any other string skips ISTD
            // compounds without ISTD correction.
            GetSubtractionMode(BkgSubtractMode, out doIstdCorrection, out skipIstd);

            if (updateBkgFileInfo)
            {
                //check average background or last background ,then get the background Sample
                if (useAverage)
                {
                    CalculateAverageBackground(doIstdCorrection);
                    // An empty name means no enabled background sample exists, so nothing is
                    // subtracted.
                    if (m_AverageBkgFileName == "")
                        return;
                }
                else
                {
                    MakeBkgDateTimeList();
                }
            }

            QuantitationDataSet.BatchRow batchRow = m_quant.GetSampleRow(m_batchID, sampleID);
            if (IcpBatchUtilities.IsSampleDisabled(batchRow))
                return;
            short backgroundSampleID;
            if (batchRow.SampleType != Bkg_Type)
            {
                //select Bkg Sample to correction
                backgroundSampleID = GetLatestBkgID(sampleID);
                if (backgroundSampleID == -1)
                    return;
                // ISTD coefficients are computed for both the sample and the chosen background
                // before the implementation reads ISTD values from either one.
                if (doIstdCorrection)
                {
                    m_istdCalc.CalculateVisCoefficient(sampleID);
                    m_istdCalc.CalculateVisCoefficient(backgroundSampleID);
                }
            }
            else
            {
                throw new ApplicationCommandException(String.Format(
                    Properties.Resources.Msg_CorrectedIDIsBkg, sampleID));
            }

            //do correction
            DoBackgroundCorrectionImpl(sampleID, backgroundSampleID, useAverage, doIstdCorrection, skipIstd);
        }

        /// <summary>
        /// Computes ISTD coefficients for all samples once and rebuilds the background list or
        /// averages, then corrects each non-background row. In average mode backgroundSampleID
        /// stays 0, which causes no harm because the implementation replaces it with the sample's
        /// own ID.
        /// </summary>
        public void DoBackgroundCorrectionForAllSamples(string bkgSubtractMode, bool useAverage)
        {
            bool doIstdCorrection;
            bool skipIstd;
            GetSubtractionMode(bkgSubtractMode, out doIstdCorrection, out skipIstd);
            if (doIstdCorrection)
            {
                m_istdCalc.CalculateVisCoefficientForAllSamples();
            }

            if (useAverage)
            {
                CalculateAverageBackground(doIstdCorrection);
                if (m_AverageBkgFileName == "")
                    return;
            }
            else
            {
                MakeBkgDateTimeList();
            }

            short backgroundSampleID = 0;
            QuantitationDataSet.BatchRow[] batchRows =
                (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(
                string.Format("BatchID={0}", m_batchID));
            foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                if (batchRow.SampleType != Bkg_Type)
                {
                    // In latest-background mode, a sample with no earlier background (ID -1) is
                    // left unchanged.
                    if (!useAverage)
                        backgroundSampleID = GetLatestBkgID(batchRow.SampleID);
                    if (backgroundSampleID != -1)
                        DoBackgroundCorrectionImpl(batchRow.SampleID, backgroundSampleID, useAverage, doIstdCorrection, skipIstd);
                }
            }
        }

        /// <summary>Background correction of one compound of a sample with custom ISTD peak data</summary>
        public void DoBkgCorrectForCustomISTDCrntSmpl(short analyteSampleID, short analyteCompoundID, bool useAverage,
            short calSampleID, Dictionary<short, object> peakCpsData, Dictionary<short, object> peakTargetRespData,
            Dictionary<short, object> peakID_RespRatio)
        {
            // Corrects one compound of one analyte sample using peak values supplied by the
            // caller, and writes the ratios into peakID_RespRatio. The background is chosen for
            // calSampleID rather than for the analyte, and the mode comes from the analyte's own
            // BkgndSubtractionMode, so a null mode does nothing. Neither the background list nor
            // the averages are rebuilt here; both come from an earlier background pass.
            QuantitationDataSet.BatchRow batchRow = m_quant.GetSampleRow(m_batchID, analyteSampleID);
            if (IcpBatchUtilities.IsSampleDisabled(batchRow))
                return;
            if (batchRow.SampleType == Bkg_Type)
                return;
            if (batchRow.IsBkgndSubtractionModeNull())
                return;

            bool doIstdCorrection;
            bool skipIstd;
            GetSubtractionMode(batchRow.BkgndSubtractionMode, out doIstdCorrection, out skipIstd);
            // Average mode needs an earlier CalculateAverageBackground that found at least one
            // background sample.
            if (useAverage && m_AverageBkgFileName == "")
                return;

            short backgroundSampleID = GetLatestBkgID(calSampleID);
            if (backgroundSampleID == -1)
                return;
            if (doIstdCorrection)
            {
                m_istdCalc.CalculateVisCoefficient(calSampleID);
                m_istdCalc.CalculateVisCoefficient(backgroundSampleID);
            }

            _DoBkgCorrectForCustomISTDCrntSmpl(analyteSampleID, analyteCompoundID, backgroundSampleID, useAverage,
                doIstdCorrection, skipIstd, peakCpsData, peakTargetRespData, peakID_RespRatio);
        }

        /// <summary>
        /// Repeats the per-compound logic of DoBackgroundCorrectionImpl on the supplied
        /// dictionaries, which are keyed by PeakID. Values are unboxed with (double), so each boxed
        /// value must be a double; a boxed int would throw InvalidCastException.
        /// </summary>
        private void _DoBkgCorrectForCustomISTDCrntSmpl(short analyteSampleID, short analyteCompoundID, short bkgSampleID,
            bool useAverage, bool doIstdCorrection, bool skipIstd, Dictionary<short, object> peakCpsData,
            Dictionary<short, object> peakTargetRespData, Dictionary<short, object> peakID_RespRatio)
        {
            QuantitationDataSet.BatchRow bkgBatchRow = m_quant.GetSampleRow(m_batchID, bkgSampleID);
            QuantitationDataSet.TargetCompoundRow[] bkgTargetCompoundRows =
                bkgBatchRow.GetTargetCompoundRows();
            QuantitationDataSet.BatchRow batchRow = m_quant.GetSampleRow(m_batchID, analyteSampleID);
            QuantitationDataSet.TargetCompoundRow targetCompoundRow =
                m_quant.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchID, analyteSampleID, analyteCompoundID);
            if (null == targetCompoundRow)
                return;

            // ISTD compounds are skipped in both ISTD mode and skip mode, so only Normal mode
            // corrects them.
            if (targetCompoundRow.ISTDFlag)
            {
                if (doIstdCorrection) return;
            }
            if (targetCompoundRow.ISTDFlag)
            {
                if (skipIstd) return;
            }

            int mass = (int)targetCompoundRow.MZ;
            int tuneStep = targetCompoundRow.TuneStep;
            int bkgIndex = 0;
            if (!useAverage)
            {
                // Reads the index table as last built, then indexes the background sample's
                // compound array with it. The table must therefore have been built from this same
                // background sample.
                bkgIndex = m_compoundIndexTable[tuneStep - 1, mass - 1];
                if (bkgIndex == -1)
                    throw new ApplicationCommandException(String.Format(
                        Properties.Resources.Msg_NoDataToCorrect, batchRow.SampleName, mass));
            }

            // averageIstd stays 0 in average mode, so the NaN test below passes and the average
            // formula is used.
            double averageIstd = 0d;
            double sampleIstd = 0d;
            double bgkCps = 0d;
            bool isTimeChart = IsTimeChart();

            //Calc summarized Background Cps
            if (!useAverage)
            {
                QuantitationDataSet.PeakRow[] peakRows =
                    bkgTargetCompoundRows[bkgIndex].GetPeakRowsByFK_TargetCompound_Peak();
                // averageIstd stays NaN until at least one valid ISTD value is found. Without one,
                // no peak gets a ratio in latest-background mode.
                averageIstd = Double.NaN;
                int bkgPeakCount = 0;
                int countOfISTD = 0;

                // ISTD values come from every background peak, rejected ones included, while
                // counts come only from peaks that are not rejected or have a null Reject. For
                // example, peaks of 100, 120 and a rejected 500 give bgkCps = 110.
                for (int j = 0; j < peakRows.Length; j++)
                {
                    if (doIstdCorrection)
                    {
                        try
                        {
                            double IstdValue;
                            if (bkgTargetCompoundRows[bkgIndex].IsISTDMZNull()
                                || String.IsNullOrEmpty(bkgTargetCompoundRows[bkgIndex].ISTDMZ))
                                IstdValue = double.NaN;
                            else
                                IstdValue = m_istdCalc.GetIstdFromAnalyteMass((int)bkgTargetCompoundRows[bkgIndex].MZ,
                                    bkgTargetCompoundRows[bkgIndex].TuneStep, bkgSampleID, j + 1);
                            if (!Double.IsNaN(IstdValue))
                            {
                                if (double.IsNaN(averageIstd))
                                    averageIstd = 0;
                                averageIstd += IstdValue;
                                countOfISTD++;
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new ApplicationCommandException(Properties.Resources.Msg_IstdCalcFailure + ex.Message, ex);
                        }
                    }
                    if (peakRows[j].IsRejectNull() || !peakRows[j].Reject)
                    {
                        bgkCps += (isTimeChart ? peakRows[j].TargetResponse : peakRows[j].CPS);
                        bkgPeakCount++;
                    }
                }
                if (doIstdCorrection && countOfISTD > 0)
                    averageIstd /= countOfISTD;
                // With no accepted background peaks, bgkCps stays 0 and nothing is subtracted.
                if (bkgPeakCount > 0)
                    bgkCps /= bkgPeakCount;
            }

            double responseRatio = 0d;
            // Iterates the keys of peakCpsData. In time-resolved mode, peakTargetRespData must
            // hold each of those keys as well.
            foreach (short peakID in peakCpsData.Keys)
            {
                if (doIstdCorrection)
                {
                    try
                    {
                        // The ISTD lookup uses peakID + 1, the same offset as the j + 1 used for
                        // the background peaks.
                        sampleIstd = m_istdCalc.GetIstdFromAnalyteMass(mass, tuneStep, analyteSampleID, peakID + 1);
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationCommandException(Properties.Resources.Msg_IstdCalcFailure + ex.Message, ex);
                    }
                    // A peak whose ISTD is NaN gets no ratio and adds nothing to the sum.
                    if (!Double.IsNaN(sampleIstd) && !Double.IsNaN(averageIstd))
                    {
                        if (useAverage)
                        {
                            if (!m_averegeEffective[tuneStep - 1, mass - 1])
                            {
                                throw new ApplicationCommandException(Properties.Resources.Msg_NoAverage);
                            }
                            double bkg, Isoratio;
                            bkg = m_averegeBackground[tuneStep - 1, mass - 1];
                            // The average-mode ratio is the count divided by (ISTD - averaged
                            // background). For example, a count of 5000, ISTD 3.0 and background
                            // 0.5 give 5000 / 2.5 = 2000.
                            Isoratio = sampleIstd - bkg;
                            if (isTimeChart)
                            {
                                peakID_RespRatio[peakID] = (double)peakTargetRespData[peakID] / Isoratio;
                            }
                            else
                            {
                                peakID_RespRatio[peakID] = (double)peakCpsData[peakID] / Isoratio;
                            }
                        }
                        else if (isTimeChart)
                        {
                            // The latest-mode ratio is sample/ISTD minus background/mean
                            // background ISTD. For example, 5000/2 - 200/4 = 2500 - 50 = 2450.
                            peakID_RespRatio[peakID] = (double)peakTargetRespData[peakID] / sampleIstd
                                - bgkCps / averageIstd;
                        }
                        else
                        {
                            peakID_RespRatio[peakID] = (double)peakCpsData[peakID] / sampleIstd
                                - bgkCps / averageIstd;
                        }
                        responseRatio += (double)peakID_RespRatio[peakID];
                    }
                }
            }

            if (doIstdCorrection)
            {
                // Divides by the count of all keys in peakID_RespRatio, including entries this
                // call did not set. With no keys, 0/0 gives NaN.
                targetCompoundRow.AverageTargetResponse = responseRatio / peakID_RespRatio.Keys.Count;
            }
        }

        /// <summary>
        /// Subtracts background from every selected compound of a sample, writing straight into the
        /// dataset rows. In ISTD mode the correction goes into ResponseRatio and the counts are
        /// only rounded; otherwise background counts are subtracted from CPS or TargetResponse.
        /// Average mode uses the precomputed arrays; latest mode uses the mean of the background
        /// compound's accepted peaks.
        /// </summary>
        private void DoBackgroundCorrectionImpl(short sampleID, short backgroundSampleID, bool useAverage, bool doIstdCorrection, bool skipIstd)
        {
            int i, j;
            int bkgIndex = 0;
            double bgkCps = 0d;
            double averageIstd = 0d;
            bool isTimeChart = IsTimeChart();
            // The backup is taken before any row changes, so RestoreBackupData can bring back the
            // uncorrected counts.
            CopyBackupData(sampleID);
            //initialize index table to count every compound to be used during bkg correction.
            if (!useAverage)
            {
                for (i = 0; i < MassRange_Max; i++)
                {
                    for (j = 0; j < TuneStep_Max; j++)
                    {
                        m_compoundIndexTable[j, i] = -1;
                    }
                }
            }
            else
            {
                //as average background, sampleID == backgroundSampleID
                backgroundSampleID = sampleID;
            }

            // In average mode these are the sample's own rows, because backgroundSampleID was set
            // to sampleID above. They are then read only for index-free values.
            QuantitationDataSet.BatchRow bkgBatchRow = m_quant.GetSampleRow(m_batchID, backgroundSampleID);
            QuantitationDataSet.TargetCompoundRow[] bkgTargetCompoundRows =
                bkgBatchRow.GetTargetCompoundRows();

            if (!useAverage)
            {
                // The slot rule is the same as in interference correction: in time-resolved mode
                // the first compound wins unless a later one has FQUsedFlag; otherwise the last
                // one wins.
                for (i = 0; i < bkgTargetCompoundRows.Length; i++)
                {
                    if (!isTimeChart
                        || (m_compoundIndexTable[bkgTargetCompoundRows[i].TuneStep - 1,
                        (int)bkgTargetCompoundRows[i].MZ - 1] == -1)
                        || (bkgTargetCompoundRows[i].FQUsedFlag))
                    {
                        m_compoundIndexTable[bkgTargetCompoundRows[i].TuneStep - 1,
                            (int)bkgTargetCompoundRows[i].MZ - 1] = i;
                    }
                }
            }

            QuantitationDataSet.BatchRow batchRow = m_quant.GetSampleRow(m_batchID, sampleID);
            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows =
                batchRow.GetTargetCompoundRows();
            for (i = 0; i < targetCompoundRows.Length; i++)
            {
                // A compound is corrected when its FQ, SQ or IR used flag is set.
                bool calcIRFlag = false;
                if ((!targetCompoundRows[i].IsFQUsedFlagNull() && targetCompoundRows[i].FQUsedFlag)
                    || (!targetCompoundRows[i].IsSQUsedFlagNull() && targetCompoundRows[i].SQUsedFlag)
                    || (!targetCompoundRows[i].IsIRUsedFlagNull() && targetCompoundRows[i].IRUsedFlag))
                {
                    calcIRFlag = true;
                }


                    // A compound whose FQ and SQ flags are both explicitly false is still
                    // corrected when an IR-used compound needs it: either one in the same slot, or
                    // one at the same tune step whose IR denominator rows include this compound's
                    // mass.
                    if (!targetCompoundRows[i].IsFQUsedFlagNull() && !targetCompoundRows[i].FQUsedFlag
                        && !targetCompoundRows[i].IsSQUsedFlagNull() && !targetCompoundRows[i].SQUsedFlag)
                    {
                        foreach (QuantitationDataSet.TargetCompoundRow row in targetCompoundRows)
                        {
                            if (!row.IsIRUsedFlagNull() && row.IRUsedFlag
                                && !row.IsMZNull() && !targetCompoundRows[i].IsMZNull() && row.MZ == targetCompoundRows[i].MZ
                                && !row.IsTuneStepNull() && !targetCompoundRows[i].IsTuneStepNull()
                                && row.TuneStep == targetCompoundRows[i].TuneStep)
                            {
                                calcIRFlag = true;
                                break;
                            }
                            else if (!row.IsIRUsedFlagNull() && row.IRUsedFlag
                                && !row.IsTuneStepNull() && !targetCompoundRows[i].IsTuneStepNull()
                                && row.TuneStep == targetCompoundRows[i].TuneStep)
                            {
                                // The denominator rows are read through the named relation, so a
                                // match here means this mass serves as a denominator of that IR
                                // compound.
                                QuantitationDataSet.IRDenominatorRow[] irDenominatorRows =
                                    (QuantitationDataSet.IRDenominatorRow[])row.GetChildRows(
                                    "FK_TargetCompound_IRDenominator");
                                foreach (QuantitationDataSet.IRDenominatorRow irRow in irDenominatorRows)
                                {
                                    if (!irRow.IsMZNull() && !targetCompoundRows[i].IsMZNull()
                                        && irRow.MZ == targetCompoundRows[i].MZ)
                                    {
                                        calcIRFlag = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                // Compounds that are not selected are left untouched and get no BkgCPS.
                if (calcIRFlag)
                {
                    //read inputed variable
                    if (targetCompoundRows[i].ISTDFlag)
                    {
                        // ISTD compounds are skipped in ISTD mode and in skip mode; only Normal
                        // mode corrects them.
                        if (doIstdCorrection) continue;
                    }
                    if (targetCompoundRows[i].ISTDFlag)
                    {
                        if (skipIstd) continue;
                    }
                    // Per-compound totals are reset so values from the previous compound never
                    // leak into this one.
                    bkgIndex = 0;
                    bgkCps = 0d;
                    averageIstd = 0d;

                    int mass = (int)targetCompoundRows[i].MZ;
                    int tuneStep = targetCompoundRows[i].TuneStep;

                    if (!useAverage)
                    {
                        //tuneStep and mass figured out, get correct index value
                        bkgIndex = m_compoundIndexTable[tuneStep - 1, mass - 1];
                        // A background without this slot aborts the pass. Compounds processed
                        // before this one have already been changed in the dataset, while later
                        // ones have not.
                        if (bkgIndex == -1)
                            throw new ApplicationCommandException(String.Format(
                                Properties.Resources.Msg_NoDataToCorrect, batchRow.DataFileName,
                                mass));
                    }

                    //Calc summarized Background Cps
                    if (!useAverage)
                    {
                        //get bgkCPS only one value
                        QuantitationDataSet.PeakRow[] peakRows =
                            bkgTargetCompoundRows[bkgIndex].GetPeakRowsByFK_TargetCompound_Peak();
                        averageIstd = Double.NaN;
                        int bkgPeakCount = 0;
                        int countOfISTD = 0;

                        // ISTD values are averaged over every background peak; counts are averaged
                        // only over peaks that are not rejected (a null Reject counts as
                        // accepted).
                        for (j = 0; j < peakRows.Length; j++)
                        {
                            if (doIstdCorrection)
                            {
                                try
                                {
                                    double IstdValue;
                                    if (bkgTargetCompoundRows[bkgIndex].IsISTDMZNull()
                                        || String.IsNullOrEmpty(bkgTargetCompoundRows[bkgIndex].ISTDMZ))
                                        IstdValue = double.NaN;
                                    else
                                        IstdValue = m_istdCalc.GetIstdFromAnalyteMass((int)bkgTargetCompoundRows[bkgIndex].MZ,
                                            bkgTargetCompoundRows[bkgIndex].TuneStep, backgroundSampleID, j + 1);
                                    if (!Double.IsNaN(IstdValue))
                                    {
                                        if (double.IsNaN(averageIstd))
                                            averageIstd = 0;
                                        averageIstd += IstdValue;
                                        countOfISTD++;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw new ApplicationCommandException(Properties.Resources.Msg_IstdCalcFailure + ex.Message, ex);
                                }
                            }
                            if (peakRows[j].IsRejectNull() || !peakRows[j].Reject)
                            {
                                bgkCps += (isTimeChart ? peakRows[j].TargetResponse : peakRows[j].CPS);
                                bkgPeakCount++;
                            }
                        }
                        if (doIstdCorrection && countOfISTD > 0)
                            averageIstd /= countOfISTD;
                        if (bkgPeakCount > 0)
                            bgkCps /= bkgPeakCount;
                    }



                    //copy and correct
                    double responseRatio = 0d;
                    // bkgIstd receives the ISTD value of the current sample's peak, looked up with
                    // PeakID + 1.
                    double bkgIstd = 0d;
                    double sumCps = 0d;
                    int sumReRatio = 0;
                    foreach (QuantitationDataSet.PeakRow row in targetCompoundRows[i].GetPeakRowsByFK_TargetCompound_Peak())
                    {
                        if (doIstdCorrection)
                        {
                            try
                            {
                                QuantitationDataSet.TargetCompoundRow targetRow = row.TargetCompoundRowParent;
                                // A compound without an ISTD mass gets NaN, so its peaks are
                                // skipped below.
                                if (targetRow.IsISTDMZNull() || String.IsNullOrEmpty(targetRow.ISTDMZ))
                                    bkgIstd = double.NaN;
                                else
                                    bkgIstd = m_istdCalc.GetIstdFromAnalyteMass(mass, tuneStep, sampleID, row.PeakID + 1);
                            }
                            catch (Exception ex)
                            {
                                throw new ApplicationCommandException(Properties.Resources.Msg_IstdCalcFailure + ex.Message, ex);
                            }
                        }
                        //if use average, copy the Cps of average Bkg sample to current sample.
                        if (doIstdCorrection)
                        {
                            // A peak with a NaN ISTD keeps its old ResponseRatio and is not
                            // counted. If every peak is skipped, the compound's
                            // AverageTargetResponse becomes null.
                            if (!Double.IsNaN(bkgIstd) && !Double.IsNaN(averageIstd))
                            {
                                if (useAverage)
                                {
                                    if (!m_averegeEffective[tuneStep - 1, mass - 1])
                                    {
                                        throw new ApplicationCommandException(Properties.Resources.Msg_NoAverage);
                                    }
                                    double bkg, Isoratio;
                                    bkg = m_averegeBackground[tuneStep - 1, mass - 1];
                                    // Average-mode ISTD ratio: for example, CPS 5000 with ISTD 3.0
                                    // and averaged background 0.5 gives 5000 / 2.5 = 2000.
                                    Isoratio = bkgIstd - bkg;
                                    if (isTimeChart)
                                    {
                                        row.ResponseRatio = row.TargetResponse / Isoratio;
                                    }
                                    else
                                    {
                                        row.ResponseRatio = row.CPS / Isoratio;
                                    }

                                }
                                else
                                {
                                    if (isTimeChart)
                                    {
                                        // Latest-mode ISTD ratio: for example, 5000/2 - 200/4 =
                                        // 2450.
                                        row.ResponseRatio = row.TargetResponse / bkgIstd
                                        - bgkCps / averageIstd;
                                    }
                                    else
                                    {
                                        row.ResponseRatio = row.CPS / bkgIstd
                                        - bgkCps / averageIstd;
                                    }
                                }
                                // In ISTD mode the counts themselves are not background-corrected:
                                // TargetResponse is rounded to whole numbers and CPS to two
                                // decimals.
                                if (isTimeChart)
                                    row.TargetResponse = Math.Round(row.TargetResponse, 0);
                                else
                                    row.CPS = Math.Round(row.CPS, NumDecimals);
                                responseRatio += row.ResponseRatio;
                                sumCps += (isTimeChart ? row.TargetResponse : row.CPS);
                                sumReRatio++;
                            }
                        }
                        else
                        {
                            // Without ISTD, background counts are subtracted directly. For
                            // example, CPS 1250.456 minus 50.1 gives 1200.356, rounded to 1200.36.
                            if (useAverage)
                            {
                                if (!m_averegeEffective[tuneStep - 1, mass - 1])
                                {
                                    throw new ApplicationCommandException(Properties.Resources.Msg_NoAverage);
                                }
                                double bkg;
                                bkg = m_averegeBackground[tuneStep - 1, mass - 1];
                                if (isTimeChart)
                                {
                                    row.TargetResponse = row.TargetResponse - bkg;
                                }
                                else
                                {
                                    row.CPS = row.CPS - bkg;
                                }

                            }
                            else
                            {
                                if (isTimeChart)
                                {
                                    row.TargetResponse = row.TargetResponse - bgkCps;
                                }
                                else
                                {
                                    row.CPS = row.CPS - bgkCps;
                                }
                            }
                            // In this branch TargetResponse is not rounded; only CPS is.
                            if (isTimeChart)
                            {
                                sumCps += row.TargetResponse;
                            }
                            else
                            {
                                row.CPS = Math.Round(row.CPS, NumDecimals);
                                sumCps += row.CPS;
                            }

                            sumReRatio++;
                        }
                    }

                    if (useAverage)
                    {
                        // BkgCPS records the background value that was subtracted, so it can be
                        // inspected later and cleared on restore.
                        targetCompoundRows[i].BkgCPS = m_averegeBackground[tuneStep - 1, mass - 1];
                    }
                    else
                    {
                        targetCompoundRows[i].BkgCPS = bgkCps;
                    }

                    //Set The value of average Response Ratio
                    if (sumReRatio == 0)  //Special control for which Answer must be set to Null.
                    {
                        targetCompoundRows[i].SetAverageTargetResponseNull();
                    }
                    else
                    {
                        // In ISTD mode this is the mean ratio of counted peaks; otherwise it is
                        // the mean corrected count rounded to two decimals. For example, 100.004
                        // and 99.996 give 200 / 2 = 100.00.
                        targetCompoundRows[i].AverageTargetResponse =
                            doIstdCorrection ? responseRatio / sumReRatio : Math.Round(sumCps / sumReRatio, NumDecimals);
                    }

                    // In average mode the averaged SQ background is subtracted and stored as text
                    // in SQBkgCPS.
                    if (useAverage)
                    {
                        double AverageIS;
                        AverageIS = m_averegeSQBackground[tuneStep - 1, mass - 1];
                        targetCompoundRows[i].SQCPS -= AverageIS;
                        targetCompoundRows[i].SQBkgCPS = m_averegeSQBackground[tuneStep - 1, mass - 1].ToString();
                    }
                    else if ((!targetCompoundRows[i].IsSQCPSNull())
                        && (!bkgTargetCompoundRows[bkgIndex].IsSQCPSNull()))
                    {
                        // In latest mode the background compound's SQCPS is subtracted only when
                        // both SQ values are non-null; otherwise SQCPS and SQBkgCPS stay
                        // unchanged.
                        double AverageIS;
                        AverageIS = bkgTargetCompoundRows[bkgIndex].SQCPS;
                        targetCompoundRows[i].SQCPS -= AverageIS;
                        targetCompoundRows[i].SQBkgCPS = bkgTargetCompoundRows[bkgIndex].SQCPS.ToString();
                    }
                }
            }
            // Records which background was used: the background sample's data file, or the
            // comma-joined list from averaging.
            batchRow.BkgndFileName = (!useAverage) ? bkgBatchRow.DataFileName : m_AverageBkgFileName;
            Trace.WriteLineIf(TraceSwitches.TraceInfo, String.Format(
                "BackGround Correction done. Sample ID({0})", sampleID));
        }

        /// <summary>
        /// Saves the current values into the backup columns, filling only backups that are still
        /// empty. The first saved value therefore survives any number of later corrections until
        /// ClearBackupData runs. CPS or TargetResponse is saved depending on the batch's data mode.
        /// </summary>
        public void CopyBackupData(short SampleID)
        {
            bool isTimeChart = IsTimeChart();
            QuantitationDataSet.PeakRow[] peakRows = (QuantitationDataSet.PeakRow[])m_quant.Peak.Select(
                string.Format("BatchID={0} AND SampleID={1}", m_batchID, SampleID));
            foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
            {
                // A peak that already has a backup keeps it, so a value changed by an earlier
                // correction is never saved over the raw one.
                if (peakRow.IsRawCountOrCPSNull())
                {
                    if (isTimeChart)
                    {
                        peakRow.RawCountOrCPS = peakRow.TargetResponse;
                    }
                    else
                    {
                        peakRow.RawCountOrCPS = peakRow.CPS;
                    }
                }
            }
            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows =
                (QuantitationDataSet.TargetCompoundRow[])m_quant.TargetCompound.Select(
                string.Format("BatchID={0} AND SampleID={1}", m_batchID, SampleID));

            foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
            {
                // The SQ value is backed up only when it exists; a null SQCPS leaves the backup
                // null, and restore then leaves SQCPS as it is.
                if (targetCompoundRow.IsSQRawCountOrCPSNull() && !targetCompoundRow.IsSQCPSNull())
                {
                    targetCompoundRow.SQRawCountOrCPS = targetCompoundRow.SQCPS;
                }
            }

        }

        /// <summary>
        /// Undoes corrections for one sample. It copies the backups into CPS or TargetResponse,
        /// depending on the current data mode, and clears BkgndFileName, SQBkgCPS and BkgCPS. The
        /// backups themselves are kept, and ResponseRatio and AverageTargetResponse are not reset
        /// here.
        /// </summary>
        public void RestoreBackupData(short SampleID)
        {
            bool isTimeChart = IsTimeChart();

            QuantitationDataSet.BatchRow batchRow = m_quant.GetSampleRow(m_batchID, SampleID);
            // The batch row may be missing; the null check avoids touching it in that case.
            if (null != batchRow && (!batchRow.IsBkgndFileNameNull()))
                batchRow.SetBkgndFileNameNull();

            QuantitationDataSet.PeakRow[] peakRows = (QuantitationDataSet.PeakRow[])m_quant.Peak.Select(
                string.Format("BatchID={0} AND SampleID={1}", m_batchID, SampleID));
            foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
            {
                if (!peakRow.IsRawCountOrCPSNull())
                {
                    if (isTimeChart)
                    {
                        peakRow.TargetResponse = peakRow.RawCountOrCPS;
                    }
                    else
                    {
                        peakRow.CPS = peakRow.RawCountOrCPS;
                    }
                }
            }

            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows =
                (QuantitationDataSet.TargetCompoundRow[])m_quant.TargetCompound.Select(
                string.Format("BatchID={0} AND SampleID={1}", m_batchID, SampleID));

            foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
            {
                if (!targetCompoundRow.IsSQRawCountOrCPSNull())
                {
                    targetCompoundRow.SQCPS = targetCompoundRow.SQRawCountOrCPS;
                }
                if (!targetCompoundRow.IsSQBkgCPSNull())
                    targetCompoundRow.SetSQBkgCPSNull();
                if (!targetCompoundRow.IsBkgCPSNull())
                    targetCompoundRow.SetBkgCPSNull();
            }
        }

        /// <summary> restore the Cps value for all samples of the pointed batch </summary>
        public void RestoreBackupDataForAllSamples()
        {
            // Does the same as RestoreBackupData for every sample of the batch, with one Select
            // per table filtered only by BatchID.
            bool isTimeChart = IsTimeChart();

            QuantitationDataSet.BatchRow[] batchRows =
                (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(
                string.Format("BatchID={0}", m_batchID));
            foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                if (!batchRow.IsBkgndFileNameNull())
                    batchRow.SetBkgndFileNameNull();
            }

            QuantitationDataSet.PeakRow[] peakRows = (QuantitationDataSet.PeakRow[])m_quant.Peak.Select(
                string.Format("BatchID={0}", m_batchID));
            foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
            {
                if (!peakRow.IsRawCountOrCPSNull())
                {
                    if (isTimeChart)
                    {
                        peakRow.TargetResponse = peakRow.RawCountOrCPS;
                    }
                    else
                    {
                        peakRow.CPS = peakRow.RawCountOrCPS;
                    }
                }
            }

            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows =
                (QuantitationDataSet.TargetCompoundRow[])m_quant.TargetCompound.Select(
                string.Format("BatchID={0}", m_batchID));

            foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
            {
                if (!targetCompoundRow.IsSQRawCountOrCPSNull())
                {
                    targetCompoundRow.SQCPS = targetCompoundRow.SQRawCountOrCPS;
                }
                if (!targetCompoundRow.IsSQBkgCPSNull())
                    targetCompoundRow.SetSQBkgCPSNull();
                if (!targetCompoundRow.IsBkgCPSNull())
                    targetCompoundRow.SetBkgCPSNull();
            }
        }

        public void ClearBackupData()
        {
            // Clears the backups of every peak and compound row in the whole dataset, across all
            // batches. The next CopyBackupData then captures the current values as the new
            // baseline.
            QuantitationDataSet.PeakRow[] peakRows = (QuantitationDataSet.PeakRow[])m_quant.Peak.Select();
            foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
            {
                peakRow.SetRawCountOrCPSNull();
            }
            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows =
                (QuantitationDataSet.TargetCompoundRow[])m_quant.TargetCompound.Select();
            foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
            {
                targetCompoundRow.SetSQRawCountOrCPSNull();
            }
        }

        private void CopyArrayToDataset(short sampleID, PeakData[,] cpsBuffer)
        {
            try
            {
                // After interference correction, exactly one of CPS or TargetResponse is valid for
                // each accepted peak, so sumCPS picks up that corrected value for the compound
                // average.
                double sumResponseRatio;
                int numResponseRatio;
                double sumCPS = 0d;
                QuantitationDataSet.BatchRow batchRow = m_quant.GetSampleRow(m_batchID, sampleID);
                QuantitationDataSet.TargetCompoundRow[] targetCompoundRows =
                    batchRow.GetTargetCompoundRows();
                for (int i = 0; i < targetCompoundRows.Length; i++)
                {
                    numResponseRatio = 0;
                    sumResponseRatio = 0d;
                    foreach (QuantitationDataSet.PeakRow peakRow in targetCompoundRows[i].GetPeakRowsByFK_TargetCompound_Peak())
                    {
                        if (!peakRow.Reject)
                        {
                            // InvalidValue in the buffer becomes a database null, so a field
                            // marked invalid by the correction is cleared instead of receiving
                            // Double.MaxValue.
                            if (cpsBuffer[i, peakRow.PeakID].CPS == InvalidValue)
                            {
                                peakRow.SetCPSNull();
                            }
                            else
                            {
                                peakRow.CPS = cpsBuffer[i, peakRow.PeakID].CPS;
                                sumCPS = peakRow.CPS;
                            }
                            if (cpsBuffer[i, peakRow.PeakID].TargetResponse == InvalidValue)
                            {
                                peakRow.SetTargetResponseNull();
                            }
                            else
                            {
                                peakRow.TargetResponse = cpsBuffer[i, peakRow.PeakID].TargetResponse;
                                sumCPS = peakRow.TargetResponse;
                            }
                            if (cpsBuffer[i, peakRow.PeakID].ResponseRatio == InvalidValue)
                            {
                                peakRow.SetResponseRatioNull();
                            }
                            else
                            {
                                peakRow.ResponseRatio = cpsBuffer[i, peakRow.PeakID].ResponseRatio;
                                sumCPS = peakRow.ResponseRatio;
                            }
                            numResponseRatio++;
                            sumResponseRatio += sumCPS;
                        }
                    }
                    // The average covers accepted peaks only. For example, 900 and 1100 give 1000;
                    // with no accepted peaks, 0/0 gives NaN.
                    targetCompoundRows[i].AverageTargetResponse = sumResponseRatio / numResponseRatio;
                }
            }
            finally
            {
                // The trace runs in finally, so it is written even when copying throws.
                Trace.WriteLineIf(TraceSwitches.TraceInfo, String.Format(
                    "SampleID({0}) is copied to batch from array", sampleID));
            }
        }

        /// <summary>
        /// Averages background over all enabled background samples per tune step and mass. Each
        /// sample first contributes the mean of its peaks, divided by the mean ISTD value in ISTD
        /// mode; the sample contributions are then averaged. The results fill m_averegeBackground,
        /// m_averegeSQBackground and m_averegeEffective, which average-mode subtraction reads.
        /// </summary>
        private void CalculateAverageBackground(bool doIstdCorrection)
        {
            //record the datafile Name list of backgroud sample , Like"File1,File2,File3...."
            int[,] numOfBkg = new int[TuneStep_Max, MassRange_Max];

            double isotopeRatio = 0d;
            double bkgCps = 0d;
            bool isTimeChart = IsTimeChart();
            // usedKeys is cleared for each sample, so each sample contributes at most once per MZ
            // and tune step, and only through its first compound in that slot.
            Dictionary<string, string> usedKeys = new Dictionary<string, string>();

            // The name list and all arrays are reset, so nothing from an earlier call carries
            // over.
            m_AverageBkgFileName = "";
            int i, j;
            for (i = 0; i < MassRange_Max; i++)
            {
                for (j = 0; j < TuneStep_Max; j++)
                {
                    m_averegeSQBackground[j, i] = 0d;
                    m_averegeBackground[j, i] = 0d;
                    m_averegeEffective[j, i] = false;
                    numOfBkg[j, i] = 0;
                }
            }

            //----append all background samples to ave
            QuantitationDataSet.BatchRow[] batchRows =
                (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(
                string.Format("BatchID={0}", m_batchID));
            foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                if (!IcpBatchUtilities.IsSampleDisabled(batchRow))
                {
                    if (batchRow.SampleType == Bkg_Type)
                    {
                        // File names are joined with commas in batch order, for example "A,B,C".
                        if (m_AverageBkgFileName == "")
                            m_AverageBkgFileName = batchRow.DataFileName;
                        else
                            m_AverageBkgFileName += "," + batchRow.DataFileName;
                        QuantitationDataSet.TargetCompoundRow[] targetCompoundRows =
                            batchRow.GetTargetCompoundRows();
                        //each compound in the bkg sample.
                        usedKeys.Clear();
                        for (i = 0; i < targetCompoundRows.Length; i++)
                        {
                            string strKey = string.Format("{0}_{1}",targetCompoundRows[i].MZ.ToString(), 
                                targetCompoundRows[i].TuneStep.ToString());
                            if (!usedKeys.ContainsKey(strKey))
                            {
                                usedKeys.Add(strKey, strKey);
                                if (doIstdCorrection)
                                {
                                    // In ISTD mode, ISTD compounds add nothing, but their key is
                                    // already marked used, so a later compound in the same slot is
                                    // ignored too.
                                    if (targetCompoundRows[i].ISTDFlag)
                                        continue;
                                }
                                QuantitationDataSet.PeakRow[] peakRows =
                                    targetCompoundRows[i].GetPeakRowsByFK_TargetCompound_Peak();
                                isotopeRatio = 0d;
                                bkgCps = 0d;
                                // Every peak counts here, rejected ones included, unlike in the
                                // latest-background path.
                                for (j = 0; j < peakRows.Length; j++)
                                {
                                    if (doIstdCorrection)
                                    {
                                        try
                                        {
                                            isotopeRatio += m_istdCalc.GetIstdFromAnalyteMass((int)targetCompoundRows[i].MZ,
                                                targetCompoundRows[i].TuneStep, batchRow.SampleID, j + 1);
                                        }
                                        catch (Exception ex)
                                        {
                                            throw new ApplicationCommandException(Properties.Resources.Msg_IstdCalcFailure + ex.Message, ex);
                                        }
                                    }
                                    if (isTimeChart)
                                    {
                                        bkgCps += peakRows[j].TargetResponse;
                                    }
                                    else
                                    {
                                        bkgCps += peakRows[j].CPS;
                                    }

                                }
                                // The sums are divided by the peak count; a compound with no peaks
                                // gives 0/0 = NaN.
                                isotopeRatio /= peakRows.Length;
                                bkgCps /= peakRows.Length;

                                // In ISTD mode the mean count is divided by the mean ISTD value.
                                // For example, 400 / 2 adds 200 to the slot.
                                if (doIstdCorrection)
                                {
                                    m_averegeBackground[targetCompoundRows[i].TuneStep - 1,
                                        (int)(targetCompoundRows[i].MZ) - 1] += (bkgCps / isotopeRatio);
                                }
                                else
                                {
                                    m_averegeBackground[targetCompoundRows[i].TuneStep - 1,
                                        (int)(targetCompoundRows[i].MZ) - 1] += bkgCps;
                                }

                                numOfBkg[targetCompoundRows[i].TuneStep - 1,
                                    (int)(targetCompoundRows[i].MZ) - 1]++;
                                m_averegeEffective[targetCompoundRows[i].TuneStep - 1,
                                    (int)(targetCompoundRows[i].MZ) - 1] = true;
                                // The SQ background is summed per sample, using the compound's
                                // SQCPS directly.
                                m_averegeSQBackground[targetCompoundRows[i].TuneStep - 1,
                                    (int)(targetCompoundRows[i].MZ) - 1] += targetCompoundRows[i].SQCPS;
                            }
                        }
                    }
                }
            }

            //----divide by count to aveage
            for (i = 0; i < MassRange_Max; i++)
            {
                for (j = 0; j < TuneStep_Max; j++)
                {
                    // Only slots with at least one contribution are divided. For example, sample
                    // values 100 and 140 give 120; empty slots stay 0 and are marked not
                    // effective.
                    if (m_averegeEffective[j, i])
                    {
                        m_averegeBackground[j, i] /= numOfBkg[j, i];
                        m_averegeSQBackground[j, i] /= numOfBkg[j, i];
                    }
                }
            }
        }

        private void MakeBkgDateTimeList()
        {
            // The list is rebuilt from scratch from the enabled background samples of this batch,
            // so it reflects the rows as they are now.
            m_bkgDataList.Clear();
            string stringExpression = string.Format("BatchID={0}", m_batchID);
            QuantitationDataSet.BatchRow[] batchRows =
                (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(stringExpression);
            foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                if (!IcpBatchUtilities.IsSampleDisabled(batchRow))
                {
                    if (batchRow.SampleType == Bkg_Type)
                    {
                        BkgData bkgData = new BkgData();
                        bkgData.SampleID = batchRow.SampleID;
                        bkgData.AcqDateTime = batchRow.AcqDateTime;
                        if (batchRow.IsProcessOrderNull())
                            bkgData.ProcessOrder = -1;
                        else
                            bkgData.ProcessOrder = batchRow.ProcessOrder;
                        m_bkgDataList.Add(bkgData);
                        Trace.WriteLineIf(TraceSwitches.TraceInfo, String.Format(
                            "Bkg Sample Found:SampleID={0},DateTime={1}",
                            batchRow.SampleID.ToString(), batchRow.AcqDateTime.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the background for a sample by process order or by acquisition time, depending
        /// on the flags set by PrepCorrection, and logs the result in finally.
        /// </summary>
        private short GetLatestBkgID(short sampleID)
        {
            short found = 1;
            try
            {
                QuantitationDataSet.BatchRow batchRow = m_quant.GetSampleRow(m_batchID, sampleID);
                if (null == batchRow)
                    return found;

                if (m_specificOrder && m_canSpecificOrder)
                {
                    found = _GetSpecificOrdered(batchRow);
                }
                else
                {
                    found = _GetDateTimeOrdered(batchRow);
                }
                return found;
            }
            finally
            {
                Trace.WriteLineIf(TraceSwitches.TraceInfo, String.Format(
                    "Latest Bkg for SampleID={0} is {1}.", sampleID, found));
            }
        }


        /// <summary>
        /// Returns the background acquired most recently at or before the sample, or -1 if none
        /// qualifies. For example, a sample at 10:00 with ID 5 and backgrounds at 9:00 (ID 2),
        /// 10:00 (ID 7) and 10:00 (ID 3) gets 3: ID 7 has the same time but a higher ID.
        /// </summary>
        private short _GetDateTimeOrdered(QuantitationDataSet.BatchRow batchRow)
        {
            short found = -1;
            DateTime acqDateTime = DateTime.MinValue;
            foreach (BkgData bkgData in m_bkgDataList)
            {
                // A background acquired at the same time as the sample qualifies only when its
                // SampleID is not above the sample's ID.
                if (batchRow.AcqDateTime == bkgData.AcqDateTime)
                {
                    if (batchRow.SampleID < bkgData.SampleID)
                        continue;
                }
                else if (batchRow.AcqDateTime.CompareTo(bkgData.AcqDateTime) < 0)
                {
                    continue;
                }

                // Among qualifying backgrounds with the same time, the highest SampleID wins.
                if (acqDateTime.CompareTo(bkgData.AcqDateTime) == 0)
                {
                    if (found < bkgData.SampleID)
                    {
                        acqDateTime = bkgData.AcqDateTime;
                        found = bkgData.SampleID;
                    }
                }
                else if (acqDateTime.CompareTo(bkgData.AcqDateTime) < 0)
                {
                    acqDateTime = bkgData.AcqDateTime;
                    found = bkgData.SampleID;
                }
            }
            return found;
        }

        /// <summary>
        /// Applies the same rule as the time-based search, using ProcessOrder instead of time. For
        /// example, a sample with order 5 and ID 9 and backgrounds with orders 3 (ID 2), 5 (ID 4)
        /// and 6 (ID 1) gets ID 4.
        /// </summary>
        private short _GetSpecificOrdered(QuantitationDataSet.BatchRow batchRow)
        {
            int ord = batchRow.ProcessOrder;
            short found = -1;
            int foundOrd = -1;
            foreach (BkgData bkgData in m_bkgDataList)
            {
                if (ord == bkgData.ProcessOrder)
                {
                    if (batchRow.SampleID < bkgData.SampleID)
                        continue;
                }
                else if (ord < bkgData.ProcessOrder)
                {
                    continue;
                }

                // foundOrd starts at -1, so a background with order -1 (null) can be chosen, but
                // any higher order replaces it.
                if (foundOrd == bkgData.ProcessOrder)
                {
                    if (found < bkgData.SampleID)
                    {
                        foundOrd = bkgData.ProcessOrder;
                        found = bkgData.SampleID;
                    }
                }
                else if (foundOrd < bkgData.ProcessOrder)
                {
                    foundOrd = bkgData.ProcessOrder;
                    found = bkgData.SampleID;
                }
            }
            return found;
        }

        /// <summary>
        /// Reads the data mode from the first batch row returned for this batch on every call. The
        /// batch needs at least one row, or indexing throws.
        /// </summary>
        private bool IsTimeChart()
        {
            QuantitationDataSet.BatchRow[] batchRows =
                (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(
                string.Format("BatchID={0}", m_batchID));
            return batchRows[0].DataModeOfSample == DataModeOfSample.TimeResolved.ToString();
        }

        private void GetSubtractionMode(string bkgSubtractMode,
            out bool doIstdCorrection, out bool skipIstd)
        {
            if (bkgSubtractMode == BkgndSubtractionMode.AdjustIsotopeRatio.ToString())
            {
                doIstdCorrection = true;
                skipIstd = true;
            }
            else if (bkgSubtractMode == BkgndSubtractionMode.Normal.ToString())
            {
                doIstdCorrection = false;
                skipIstd = false;
            }
            else
            {
                doIstdCorrection = false;
                skipIstd = true;
            }
        }

        /// <summary>
        /// Builds a buffer that mirrors the peak rows, with one column per PeakID and nulls stored
        /// as InvalidValue; it is the inverse of CopyArrayToDataset.
        /// </summary>
        private PeakData[,] CopyDatasetToArray(short sampleID)
        {
            int i;
            int maxPeakNum = 0;
            QuantitationDataSet.BatchRow batchRow = m_quant.GetSampleRow(m_batchID, sampleID);
            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows =
                batchRow.GetTargetCompoundRows();
            for (i = 0; i < targetCompoundRows.Length; i++)
            {
                QuantitationDataSet.PeakRow[] peakRows = targetCompoundRows[i].GetPeakRowsByFK_TargetCompound_Peak();
                if (maxPeakNum < peakRows.Length)
                {
                    maxPeakNum = peakRows.Length;
                }
            }

            PeakData[,] cpsBuffer = new PeakData[targetCompoundRows.Length, maxPeakNum + 1];
            for (i = 0; i < targetCompoundRows.Length; i++)
            {
                QuantitationDataSet.PeakRow[] peakRows =
                targetCompoundRows[i].GetPeakRowsByFK_TargetCompound_Peak();
                foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
                {
                    // Rejected peaks keep zeroed entries in the buffer.
                    if (!peakRow.Reject)
                    {
                        if (peakRow.IsCPSNull())
                        {
                            cpsBuffer[i, peakRow.PeakID].CPS = InvalidValue;
                        }
                        else
                        {
                            cpsBuffer[i, peakRow.PeakID].CPS = peakRow.CPS;
                        }
                        if (peakRow.IsTargetResponseNull())
                        {
                            cpsBuffer[i, peakRow.PeakID].TargetResponse = InvalidValue;
                        }
                        else
                        {
                            cpsBuffer[i, peakRow.PeakID].TargetResponse = peakRow.TargetResponse;
                        }
                        if (peakRow.IsResponseRatioNull())
                        {
                            cpsBuffer[i, peakRow.PeakID].ResponseRatio = InvalidValue;
                        }
                        else
                        {
                            cpsBuffer[i, peakRow.PeakID].ResponseRatio = peakRow.ResponseRatio;
                        }
                    }
                }
            }
            return cpsBuffer;
        }

        /// <summary>Convert a date string with month name, day, year, hour, minute and am/pm to DateTime</summary>
        private DateTime ConvertDateStringToDateTime(String DateString)
        {
            string dateText = DateString;
            // Splits on spaces and colons and reads token 0 as the month abbreviation, 1 as the
            // day, 2 as the year, 4 as the hour, 5 as the minute and 6 as am/pm; token 3 is not
            // read.
            string[] strings = dateText.Split(' ',':');


            int year;
            int month;
            int day;
            int hour;
            int minute;
            year = System.Convert.ToInt32(strings[2]);
            // An unknown month name gives null from the Hashtable, and unboxing null to int throws
            // NullReferenceException.
            month = (int)m_Month[strings[0]];
            day = System.Convert.ToInt32(strings[1].Trim());
            hour = System.Convert.ToInt32(strings[4]);
            minute = System.Convert.ToInt32(strings[5]) ;
            // Converts the 12-hour clock to 24 hours: 12 am becomes 0, 12 pm becomes 12 and 3 pm
            // becomes 15. Only lowercase "pm" adds 12.
            if (hour == 12)
            {
                hour = 0;
            }
            if (strings[6] == "pm")
            {
                hour = hour + 12;
            }
            dateText = year.ToString()+"/"+month.ToString()+"/"+day.ToString()+ " " + hour.ToString()+":"+minute.ToString();
            // The format's single-letter fields accept one or two digits, so unpadded values such
            // as hour 9 parse.
            DateTime DateTimeStamp = System.DateTime.ParseExact(dateText, "yyyy/M/d H:m", null);
            return DateTimeStamp;
        }

        // Data format in datatable
        private struct PeakData
        {
            /// <summary>
            /// Holds one peak's buffered values. InvalidValue in a field means CopyArrayToDataset
            /// writes null to that column.
            /// </summary>
            public double CPS;
            public double TargetResponse;
            public double ResponseRatio;
        }

    }
}
