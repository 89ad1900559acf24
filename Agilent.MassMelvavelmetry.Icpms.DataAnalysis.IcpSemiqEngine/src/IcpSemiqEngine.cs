/*
 * Semi-quantifies the compound rows of one batch in a QuantitationDataSet, in three steps that
 * must run in order. The constructor sets up batch-level state: it loads the element database and
 * the global SQ parameters, and it parses the factor-correction and ISTD parameters from the
 * batch's first sample row. It also builds the SQ standard, ISTD and blank lists and reads the
 * analysis mode. PrepSemiquantitateSample then fills the per-sample fields m_sqCorFactor,
 * m_istdCorFactor and m_sqBlkRow, and records which standard and blank files were used.
 * Semiquantitate finally turns each compound row's SQCPS into a concentration with those fields,
 * writing SQResult, SQFinalResult, SQResultUnit and SQFactor back onto the row.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
//======================================================
    public class IcpSemiqEngine
    {
        /// <summary>
        /// Category labels passed to the trace calls, so messages from this engine can be told
        /// apart by severity.
        /// </summary>
        private const string CatBase = "IcpSemiqEngine";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatInfo = "[INFO] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        /// <summary>
        /// Shared data set that every lookup reads and every result is written into.
        /// </summary>
        QuantitationDataSet m_qDataSet = null;
        IcpElemDatabase m_elemDatabase = null;
        /// <summary>
        /// Batch whose rows are processed; passed to StdList and to GetSampleRow.
        /// </summary>
        short m_batchId;
        /// <summary>
        /// First Batch row selected for m_batchId. Its correction parameters and analysis mode
        /// apply to the whole batch.
        /// </summary>
        QuantitationDataSet.BatchRow m_firstSampleRow = null;
        // on batch level
        SQGlobDataSetWrapper m_glbParams = null;
        /// <summary>
        /// ISTD correction per element, indexed by atomic number minus 1. The constructor fills it
        /// with 1.0 and PrepSemiquantitateSample replaces it.
        /// </summary>
        double[] m_istdCorFactor = null;
        /// <summary>
        /// Analysis mode name taken from the first sample row and compared with AnalysisMode enum
        /// names.
        /// </summary>
        string m_analysisMode = null;

        /// <summary>
        /// Lists of SQ standard, ISTD and blank sample rows, built once per batch in
        /// PrepSemiquantitateBatch.
        /// </summary>
        StdList m_sqStdList = null;
        StdList m_istdList = null;
        StdList m_sqBlkList = null;

        // on sample level
        double[] m_sqCorFactor = null;
        /// <summary>
        /// Blank rows whose compound results are subtracted. Null or empty turns subtraction off.
        /// </summary>
        QuantitationDataSet.BatchRow[] m_sqBlkRow = null;
        /// <summary>
        /// Standard elements parsed from SQFactorCorrectionParameters. Null when the first sample
        /// row has none.
        /// </summary>
        SqStdElement[] m_sqCorElements = null;
        SqStdElement[] m_sqISTDElements = null;
        /// <summary>
        /// Mode read from the ISTD parameters. It selects which ISTD branch
        /// PrepSemiquantitateSample uses.
        /// </summary>
        SQISTDModes m_sqISTDMode;
        /// <summary>
        /// XML holding the global file's path and data version. It is copied onto every sample row
        /// as SQGlobFileInfo.
        /// </summary>
        string m_sqGlobInfoStr = null;

        /// <summary>
        /// Passed unchanged to each StdList.
        /// </summary>
        bool m_specificOrder = false;

        //----------------------
        public IcpSemiqEngine(QuantitationDataSet dtset, short batchId, bool specificOrder)
        {
            // The order of steps matters. m_firstSampleRow is needed to parse the parameters, and
            // PrepSemiquantitateBatch reads its AnalysisMode. GetFirstSampleRow throws if the
            // batch has no rows.
            TraceSettings.Enter("Constructor", CatInfo);
            // data set, batchid and element database 
            m_qDataSet = dtset;
            m_elemDatabase = new IcpElemDatabase();
            m_elemDatabase.Read();
            m_batchId = batchId;
            m_firstSampleRow = GetFirstSampleRow(dtset, batchId);
            m_specificOrder = specificOrder;

            // global parameters, GlobalParam acquired in parent thread is used, since it is static shared.
            SQGlobDataSetWrapper.StartEditSQGlob(null);
            m_glbParams = SQGlobDataSetWrapper.GetInstance();
            // xml recording information of .sqglb file
            m_sqGlobInfoStr = null;
            m_sqGlobInfoStr = GetSqGlobInfoStrXml(m_glbParams);

            // Get correction factor parameters used on batch level
            if (m_firstSampleRow.IsSQFactorCorrectionParametersNull())
            {
                m_sqCorElements = null;
            }
            else
            {
                // create an array of element SqStdElement, based on sample[0]'s parameter
                m_sqCorElements = SqMethodParameter.ParseSqCorParameters(m_firstSampleRow.SQFactorCorrectionParameters, m_glbParams.SqInfoObj);
            }

            // Ge ISTD factor parameters used on batch level 
            if (m_firstSampleRow.IsSQISTDCorrectionParametersNull())
            {
                m_sqISTDMode = SQISTDModes.singleElement;
                m_sqISTDElements = null;
            }
            else
            {
                // create an array of element SqStdElement, based on sample[0]'s parameter
                m_sqISTDElements = SqMethodParameter.ParseSqISTDParameters(m_firstSampleRow.SQISTDCorrectionParameters, ref m_sqISTDMode);
            }
            // All factors start at 1.0, so result = CPS × 1.0 / sqFactor until
            // PrepSemiquantitateSample replaces them.
            m_istdCorFactor = new double[ConstNumber.MaxAtomicNumber];
            for (int i = 0; i < m_istdCorFactor.Length; i++)
            {
                m_istdCorFactor[i] = 1.0;
            }
            PrepSemiquantitateBatch();
            TraceSettings.Finish("Constructor", CatInfo);
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// Initialize all correction and ISTD factors, mark used std. should be called 
        /// before every individual sample is processed
        /// </summary>
        public void PrepSemiquantitateSample(short sampleID, bool average)
        {
            // prepare SQ correction factors for the current sample
            short refSampleIDForSq = -1;
            // Both GetSampleRow calls in this method fetch the row for the same batch and sample.
            TraceSettings.Enter("PrepSemiquantitateSample", CatVerbose);
            QuantitationDataSet.BatchRow sampRow = m_qDataSet.GetSampleRow(m_batchId, sampleID);

            if (m_sqGlobInfoStr == null)
            {
                sampRow.SetSQGlobFileInfoNull();
            }
            else
            {
                sampRow.SQGlobFileInfo = m_sqGlobInfoStr;
            }

            // With no SQTuneStep the tune step defaults to 1. Semiquantitate uses the same
            // default, so the compound rows it accepts match the factors computed here.
            int sqTuneStep = sampRow.IsSQTuneStepNull() ? 1 : sampRow.SQTuneStep;
            SqFactorCorrector sqfCorrector = new SqFactorCorrector(m_glbParams.SqInfoObj, m_elemDatabase);

            // When average is true, every SQ standard row is used and their file names are joined
            // with commas. Otherwise only the latest standard relative to sampleID is used.
            if (average)
            {
                QuantitationDataSet.BatchRow[] sqRow = m_sqStdList.StdRowArray;
                sampRow.SQStdRefDataFileName = GetStdFilesStr(sqRow);
                // GetCorrectedFactorsXml reads m_sqCorFactor, so it must run after this
                // assignment.
                m_sqCorFactor = sqfCorrector.ComputeCoefficient(sqRow, m_analysisMode == AnalysisMode.Timechart.ToString(), m_sqCorElements, sqTuneStep);
                // for display, only the first std sample is highlighted
                if (sqRow != null && sqRow.Length > 0)
                {
                    refSampleIDForSq = sqRow[0].SampleID;
                    sqRow[0].SQCorrectedFactors = GetCorrectedFactorsXml();
                }
            }
            else
            {
                // newest standard based on the time chronograph
                QuantitationDataSet.BatchRow sqRow = m_sqStdList.GetLatestStdBatchRow(sampleID);
                sampRow.SQStdRefDataFileName = GetStdFilesStr(sqRow);
                m_sqCorFactor = sqfCorrector.ComputeCoefficient(sqRow, m_analysisMode == AnalysisMode.Timechart.ToString(), m_sqCorElements, sqTuneStep);
                // for display, only the first std sample is highlighted
                if (sqRow != null)
                {
                    refSampleIDForSq = sqRow.SampleID;
                    sqRow.SQCorrectedFactors = GetCorrectedFactorsXml();
                }
            }

            QuantitationDataSet.BatchRow currSampRow = m_qDataSet.GetSampleRow(m_batchId, sampleID);
            // A value of -1 means no standard row was found, which leaves SQRefSampleID null.
            if (refSampleIDForSq == -1)
            {
                currSampRow.SetSQRefSampleIDNull();
            }
            else
            {
                currSampRow.SQRefSampleID = refSampleIDForSq;
            }

            // Multi-element mode computes ISTD factors from the ISTD standard rows, chosen the
            // same way as the SQ standards.
            if (m_sqISTDMode == SQISTDModes.multiElement)
            {
                SqIstdCorrector sqiCorrector = new SqIstdCorrector(m_glbParams.SqInfoObj, m_elemDatabase);
                if (average)
                {
                    QuantitationDataSet.BatchRow[] istdRow = m_istdList.StdRowArray;
                    sampRow.SQISTDRefDataFileName = GetStdFilesStr(istdRow);
                    m_istdCorFactor = sqiCorrector.ComputeCoefficient(istdRow, currSampRow, m_analysisMode == AnalysisMode.Timechart.ToString(), m_sqISTDElements, sqTuneStep);
                }
                else
                {
                    // newest standard based on the time chronograph
                    QuantitationDataSet.BatchRow istdRow = m_istdList.GetLatestStdBatchRow(sampleID);
                    sampRow.SQISTDRefDataFileName = GetStdFilesStr(istdRow);
                    m_istdCorFactor = sqiCorrector.ComputeCoefficient(istdRow, currSampRow, m_analysisMode == AnalysisMode.Timechart.ToString(), m_sqISTDElements, sqTuneStep);
                }
            }
            else // singleElement
            {
                // ISTD data not used
                sampRow.SQISTDRefDataFileName = "";
                // ISTD used the correction factor of the current sample(better than using from standard for the sediment sample of which sludge contents are significant behind the ISTD element)
                SqIstdCorrector sqiCorrector = new SqIstdCorrector(m_glbParams.SqInfoObj, m_elemDatabase);
                // This call takes m_sqCorFactor, so the SQ correction above must be computed
                // first.
                m_istdCorFactor = sqiCorrector.ComputeCoefficient(currSampRow, m_sqCorFactor, m_analysisMode == AnalysisMode.Timechart.ToString(), m_sqISTDElements, sqTuneStep);
            }

            // prepare batch CPS
            if (average)
            {
                // Copies the blank list's row references into a new array that
                // ComputeOneSemiqResult iterates over.
                m_sqBlkRow = new QuantitationDataSet.BatchRow[m_sqBlkList.StdRowArray.Length];
                m_sqBlkList.StdRowArray.CopyTo(m_sqBlkRow, 0);
                sampRow.SQBlankDataFileName = GetStdFilesStr(m_sqBlkRow);
            }
            else
            {
                // newest blank based on the time chronograph
                QuantitationDataSet.BatchRow row = m_sqBlkList.GetLatestStdBatchRow(sampleID);
                // If no blank precedes the sample, m_sqBlkRow becomes null and no blank is
                // subtracted for this sample.
                if (row != null)
                {
                    m_sqBlkRow = new QuantitationDataSet.BatchRow[1];
                    m_sqBlkRow[0] = m_sqBlkList.GetLatestStdBatchRow(sampleID);
                    sampRow.SQBlankDataFileName = GetStdFilesStr(m_sqBlkRow);
                }
                else
                {
                    sampRow.SQBlankDataFileName = "";
                    m_sqBlkRow = null;
                }
            }

            // prepare for unit conversion
            currSampRow.SQMinimumCPSToReport = (double)m_glbParams.SqInfoObj.MinimumPeak;
            currSampRow.SQUnit = m_glbParams.SqInfoObj.ConcUnit;

            TraceSettings.Finish("PrepSemiquantitateSample", CatVerbose);
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// executes semi-quantitation
        /// </summary>
        public void Semiquantitate(QuantitationDataSet.TargetCompoundRow cmpndRow)
        {         
            // PrepSemiquantitateSample must already have run for this row's sample, or the factor
            // checks below throw.
            TraceSettings.Enter("Semiquantitate", CatVerbose);
            // Clearing first means every early return below leaves the row with null results
            // rather than stale values.
            ClearResult(cmpndRow);
            QuantitationDataSet.BatchRow batchRow = m_qDataSet.GetSampleRow(cmpndRow.BatchID, cmpndRow.SampleID);
            int sqTuneStep = batchRow.IsSQTuneStepNull() ? 1 : batchRow.SQTuneStep;
            //sqTuneStep 为修正系数的调谐步数,在样品行的SQTuneStep域(整数)中
            //cmpndRow.TuneStep为化合物表中的调谐步数
            if (cmpndRow.TuneStep != sqTuneStep)
            {
                return;
            }
            // Outside spectrum mode a row without CPS is skipped. In spectrum mode
            // ComputeSemiqResult collects the CPS from all rows of the same mass instead.
            if (cmpndRow.IsSQCPSNull() && m_analysisMode != AnalysisMode.Spectrum.ToString())
            {
                return;
            }
            if (m_sqCorFactor == null)
            {
                Trace.WriteLineIf(TraceSettings.TraceError, "Semiquant Correction Factor is null", CatError);
                throw new ApplicationException(Resources.SemiquantCorrectionFactorNull);
            }
            if (m_sqISTDMode == SQISTDModes.multiElement && m_istdCorFactor == null)
            {
                Trace.WriteLineIf(TraceSettings.TraceError, "ISTD Correction Factor is null", CatError);
                throw new ApplicationException(Resources.ISTDCorrectionFactorNull);
            }

            // The cast truncates, so 58.9 becomes 58. The spectrum branch compares masses with
            // Convert.ToInt32, which rounds.
            int massToSemiq = (int)cmpndRow.MZ;//mass to semiquantify

            if (cmpndRow.IsSQAtomicNumberNull())
            {
                return;
            }
            // An atomic number missing from the global element parameters returns quietly with the
            // cleared result. A missing database entry, by contrast, throws below.
            ElemParam elem = GetSysElemParam(cmpndRow.SQAtomicNumber);
            if (elem == null)
            {
                return;
            }

            ElementData elemData = GetElementData(elem.AtomicNumber);
            if (elemData == null)
            {
                Trace.WriteLineIf(TraceSettings.TraceError, "Failed to get system parameter for the element. Atomic Number = " + elem.AtomicNumber.ToString(), CatError);
                throw new ApplicationException(Resources.CantGetSystemParameter + elem.AtomicNumber.ToString());
            }
            double isoRatio = 0;
            // The abundance of this isotope comes from the element database. A mass that is not an
            // isotope of the element throws.
            if (elemData.IsIsotope(massToSemiq))
            {
                isoRatio = elemData.GetAbundance(massToSemiq);
            }
            else
            {
                // isotop may not corresponds to cmpndRow.MZ, due to re-entering data from last step
                Trace.WriteLineIf(TraceSettings.TraceError, "Invalid system parameter for the element. Atomic Number = " + elem.AtomicNumber.ToString(), CatError);
                throw new ApplicationException(Resources.InvalidSystemParameter + elem.AtomicNumber.ToString());
            }

            // A zero abundance would make sqFactor zero and the result division infinite, so it is
            // rejected here.
            if (isoRatio < double.Epsilon)
            {
                Trace.WriteLineIf(TraceSettings.TraceError, "Isotope ratio is zeo. Atomic Number = " + elem.AtomicNumber.ToString() + " Mass = " + massToSemiq.ToString(), CatError);
                throw new ApplicationException(string.Format(Resources.IsotopeRatioZero, elem.AtomicNumber, massToSemiq));
            }
            //--------------
            ComputeSemiqResult(batchRow, cmpndRow, elem, isoRatio);
            TraceSettings.Finish("Semiquantitate", CatInfo);
        }

        /// <summary>
        /// Returns the first row that DataTable.Select yields for the batch, and throws if there is
        /// none.
        /// </summary>
        private QuantitationDataSet.BatchRow GetFirstSampleRow(QuantitationDataSet dtset, short batchId)
        {
            QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])dtset.Batch.Select("BatchID=" + batchId);
            if (rows.Length < 1)
            {
                Trace.WriteLineIf(TraceSettings.TraceError, "Batchrow not found; batchID = " + batchId.ToString(), CatError);
                throw new ApplicationException(Resources.BatchRowNotFound + batchId.ToString());
            }
            return rows[0];
        }

        /// <summary>
        /// Builds the standard, ISTD and blank lists for the batch by sample type, and caches the
        /// analysis mode.
        /// </summary>
        private void PrepSemiquantitateBatch()
        {

            m_sqStdList = new StdList(m_qDataSet, m_batchId, SampleType.SQStd, m_specificOrder);
            m_istdList = new StdList(m_qDataSet, m_batchId, SampleType.SQISTD, m_specificOrder);
            m_sqBlkList = new StdList(m_qDataSet, m_batchId, SampleType.SQBlk, m_specificOrder);

            m_analysisMode = m_firstSampleRow.AnalysisMode;
        }
        //--------------
        private void ClearResult(QuantitationDataSet.TargetCompoundRow cmpndRow)
        {
            // Resets the four output columns so that each run starts from null.
            cmpndRow.SetSQResultNull();
            cmpndRow.SetSQFinalResultNull();
            cmpndRow.SetSQResultUnitNull();
            cmpndRow.SetSQFactorNull();
        }

        //------------------------
        private double ComputeOneSemiqResult(QuantitationDataSet.TargetCompoundRow cmpndRow, double istdFactor, double sqFactor, bool subtractFlag)
        {

            // Result = CPS × ISTD factor / SQ factor. For example, CPS 5000, ISTD 1.0 and SQ
            // factor 50 give 100.
            double result = (double)cmpndRow.SQCPS * istdFactor / sqFactor;

            // Blank subtraction averages the SQResult of the same compound in each blank row.
            // Blanks not yet semi-quantified, or lacking the compound, are not counted. Example:
            // blanks at 2 and 4 subtract 3, and SQBlankConc is set to 3.
            if (subtractFlag && m_sqBlkRow != null && m_sqBlkRow.Length > 0)
            {
                double blk = 0;
                int actualCnt = 0;
                for (int k = 0; k < m_sqBlkRow.Length; k++)
                {
                    try
                    {
                        QuantitationDataSet.TargetCompoundRow blkCmpndRow = m_qDataSet.GetCompoundRow(m_sqBlkRow[k], cmpndRow.CompoundID);
                        if (!blkCmpndRow.IsSQResultNull())
                        {
                            blk += blkCmpndRow.SQResult;
                            actualCnt++;
                        }
                    }
                    catch (ApplicationException)
                    {
                        // do nothing
                        // for using different mz for the same elemen
                    }
                }

                if (actualCnt > 0)
                {
                    result -= blk / actualCnt;
                    cmpndRow.SQBlankConc = blk / actualCnt;
                }
                else if (!cmpndRow.IsSQBlankConcNull())
                {
                    cmpndRow.SetSQBlankConcNull();
                }
            }
            return result;
        }

        /// <summary>
        /// sqFactor = SemiqFactor × correction × abundance/100. For example, 200 × 1.1 × 50/100
        /// gives 110. Blank samples skip blank subtraction. Results below the minimum reportable
        /// CPS are written as "&lt; minimum concentration".
        /// </summary>
        private void ComputeSemiqResult(QuantitationDataSet.BatchRow batchRow,
            QuantitationDataSet.TargetCompoundRow cmpndRow, ElemParam elemParam, double isoRatio)
        {
            // in spectrum scan mode, the result was computed from all rows of the same mass.
            // in MRM/SIM mode, only one result.
            bool gotResult = false;
            double sqResult = 0;
            double sqCPS = 0;
            double sqFactor = elemParam.SemiqFactor * m_sqCorFactor[elemParam.AtomicNumber - 1] * isoRatio / 100.0;
            bool subtractBlk = batchRow.SampleType != SampleType.SQBlk.ToString();
            // In spectrum mode, results and CPS are summed over every row whose rounded mass
            // matches and whose CPS is set, whatever its tune step. cmpndRow.SQResult is not set
            // on this path.
            if (m_analysisMode == AnalysisMode.Spectrum.ToString())
            {
                // subtraction blank does not work for specturm now
                // since there is no sample <->mzblank association
                QuantitationDataSet.TargetCompoundRow[] mzRows = batchRow.GetTargetCompoundRows();
                int mass = Convert.ToInt32(cmpndRow.MZ);
                foreach (QuantitationDataSet.TargetCompoundRow row in mzRows)
                {
                    if (mass == Convert.ToInt32(row.MZ) && !row.IsSQCPSNull())
                    {

                        double result = ComputeOneSemiqResult(row, m_istdCorFactor[elemParam.AtomicNumber - 1], sqFactor, subtractBlk);
                        sqResult += result;
                        sqCPS += row.SQCPS;
                        gotResult = true;
                    }
                }
            }
            else
            {
                cmpndRow.SQResult = ComputeOneSemiqResult(cmpndRow, m_istdCorFactor[elemParam.AtomicNumber - 1], sqFactor, subtractBlk);
                sqResult = cmpndRow.SQResult;
                sqCPS = cmpndRow.SQCPS;
                gotResult = true;
            }

            if (gotResult)
            {
                // The comparison uses the summed CPS, so in spectrum mode several weak rows
                // together can pass the minimum.
                if (sqCPS < batchRow.SQMinimumCPSToReport)
                {
                    // minimum concentration based on minimum CPS
                    double minConc = GetMinimumConc(batchRow.SQMinimumCPSToReport,
                        m_istdCorFactor[elemParam.AtomicNumber - 1], sqFactor);
                    SetFinalResult(batchRow, cmpndRow, minConc, true);
                }
                else
                {
                    SetFinalResult(batchRow, cmpndRow, sqResult, false);
                }
            }
            // SQFactor is stored even when detector mode OFF later nulls the results.
            cmpndRow.SQFactor = sqFactor;
            if (!cmpndRow.IsDetectorModeNull() &&
                cmpndRow.DetectorMode == DetectorMode.OFF.ToString())
            {
                cmpndRow.SetSQFinalResultNull();
                cmpndRow.SetSQResultNull();
            }
        }//end function: ComputeSemiqResult

        /// <summary>
        /// Values are treated as NgL, the unit whose conversion factor is 1. A negative minimum
        /// concentration, or a row with no TotalDilution, gives "N/A" while the unit is still
        /// written.
        /// </summary>
        private void SetFinalResult(QuantitationDataSet.BatchRow batchRow,
            QuantitationDataSet.TargetCompoundRow cmpndRow, double sqResult, bool minConc)
        {
            string unit = SQConcentrationUnits.NgL.ToString();
            if ((minConc && sqResult < 0) || batchRow.IsTotalDilutionNull())
            {
                cmpndRow.SQFinalResult = "N/A";
            }
            else
            {
                // Dilution is applied before the unit is chosen, so AUTO picks the unit from the
                // diluted value.
                double result = sqResult * batchRow.TotalDilution;
                if (!batchRow.IsSQUnitNull())
                {
                    unit = DefineUnit(result, batchRow.SQUnit);
                }
                result = ConvertToUnit(result, unit);

                // less than detectability (Minimum CPS Concern to Report)
                if (minConc)
                {
                    cmpndRow.SQFinalResult = string.Format("< {0}", result.ToString());
                }
                else
                {
                    cmpndRow.SQFinalResult = result.ToString();
                }
            }
            cmpndRow.SQResultUnit = unit;
        }

        //--------------
        private string DefineUnit(double srcValue, string unit)
        {
            // AUTO maps values of 1000 or more to MgL, values below 1 to pg_L, and everything else
            // to NgL. For example, 2500 becomes MgL and 0.5 becomes pg_L.
            if (unit.Equals(SQConcentrationUnits.AUTO.ToString()))
            {
                string newUnit;
                if (srcValue >= 1000.0)
                {
                    newUnit = SQConcentrationUnits.MgL.ToString();
                }
                else if (srcValue < 1.0)
                {
                    newUnit = SQConcentrationUnits.pg_L.ToString();
                }
                else
                {
                    newUnit = SQConcentrationUnits.NgL.ToString();
                }
                return newUnit;
            }
            else
            {
                return unit;
            }
        }

        /// <summary>
        /// Multiplies by 1000 or 0.001 depending on the unit group. For example, 2500 in MgL gives
        /// 2.5 and 0.5 in pg_L gives 500. Unlisted units keep factor 1, and a name that is not in
        /// the enum throws from Enum.Parse.
        /// </summary>
        private double ConvertToUnit(double srcValue,
            string unit)
        {
            SQConcentrationUnits enumUnit =
                (SQConcentrationUnits)Enum.Parse(typeof(SQConcentrationUnits), unit);
            double factor = 1.0;
            switch (enumUnit)
            {
                case SQConcentrationUnits.g_L:
                case SQConcentrationUnits.mg_L_Kg:
                case SQConcentrationUnits.pg_L:
                case SQConcentrationUnits.ug_L_L:
                    factor = 1000.0;
                    break;
                case SQConcentrationUnits.MgL:
                case SQConcentrationUnits.ug_L_Kg:
                case SQConcentrationUnits.PPM:
                case SQConcentrationUnits.mg_L_L:
                    factor = 0.001;
                    break;
                default:
                    factor = 1.0;
                    break;
            }


            return srcValue * factor;
        }

        /// <summary>
        /// Uses the same formula as a result, applied to the minimum CPS. For example, 10 × 1.0 /
        /// 110 ≈ 0.091. It returns -1 when sqFactor is effectively zero, and SetFinalResult turns
        /// that into "N/A".
        /// </summary>
        private double GetMinimumConc(double minCPS, double istdFactor, double sqFactor)
        {
            // can not get minimum concentration if there is thi last change, and no new std can be used.
            if (sqFactor < double.Epsilon)
            {
                return -1;
            }
            else
            {
                return minCPS * istdFactor / sqFactor;
            }
        }
        //--------------
        private ElemParam GetSysElemParam(int atomicNumber)
        {

            // Linear search that returns the first match. Null means the element has no global
            // parameter.
            foreach (ElemParam elemParam in m_glbParams.SqInfoObj.ElemParam)
            {
                if (elemParam.AtomicNumber == atomicNumber)
                {
                    return elemParam;
                }
            }
            return null;
        }

        /// <summary>
        /// Throws if the database holds no elements. Returns null only when the atomic number is
        /// absent.
        /// </summary>
        private ElementData GetElementData(int atomicNumber)
        {

            if (m_elemDatabase == null ||
                m_elemDatabase.ElementArray == null ||
                m_elemDatabase.ElementArray.Length < 1)
            {
                Trace.WriteLineIf(TraceSettings.TraceError, "Invalid element array in system parameter.", CatError);
                throw new ApplicationException(Resources.InvalidElementArray);
            }

            foreach (ElementData elem in m_elemDatabase.ElementArray)
            {
                if (elem.AtomicNumber == atomicNumber)
                {
                    return elem;
                }
            }
            return null;
        }
        //==============================================================
        private string GetCorrectedFactorsXml()
        {
            // Produces one "SQF<atomic number>" entry per element whose SemiqFactor is not -1,
            // with the value SemiqFactor × correction. It returns an empty string when the inputs
            // are missing or no entry qualifies. A repeated atomic number makes Dictionary.Add
            // throw.
            string ret = "";
            Dictionary<string, string> itemsDict = new Dictionary<string, string>();
            if ((m_glbParams != null) && (m_sqCorFactor != null) &&
             (m_glbParams.SqInfoObj != null) &&
             (m_glbParams.SqInfoObj.ElemParam != null) &&
             (m_glbParams.SqInfoObj.ElemParam.Length > 0) && (m_sqCorFactor.Length > 0))
            {
                string k, v;
                foreach (ElemParam elem in m_glbParams.SqInfoObj.ElemParam)
                {
                    if (elem.SemiqFactor != -1)
                    {
                        k = "SQF" + elem.AtomicNumber.ToString();
                        v = Convert.ToString(elem.SemiqFactor * m_sqCorFactor[elem.AtomicNumber - 1]);
                        itemsDict.Add(k, v);
                    }
                }
                if (itemsDict.Count > 0)
                {
                    ret = XmlUtil.BuildXMLMethodItem(itemsDict);
                }
            }

            return ret;
        }

        /// <summary>
        /// Wraps a single row so both overloads share the same joining logic. A null row gives an
        /// empty string.
        /// </summary>
        private string GetStdFilesStr(QuantitationDataSet.BatchRow stdRow)
        {
            if (stdRow == null)
            {
                return "";
            }

            QuantitationDataSet.BatchRow[] rows = new QuantitationDataSet.BatchRow[] { stdRow };
            return GetStdFilesStr(rows);
        }

        /// <summary>
        /// Joins the DataFileName of each row with commas and skips null rows and null names. For
        /// example, rows a and b give "a,b".
        /// </summary>
        private string GetStdFilesStr(QuantitationDataSet.BatchRow[] stdRowArray)
        {
            StringBuilder ret = new StringBuilder("");
            if (stdRowArray != null)
            {

                foreach (QuantitationDataSet.BatchRow stdRow in stdRowArray)
                {
                    if (stdRow != null && !stdRow.IsDataFileNameNull())
                    {
                        if (ret.Length == 0)
                        {
                            ret.Append(stdRow.DataFileName);
                        }
                        else
                        {
                            ret.Append("," + stdRow.DataFileName);
                        }
                    }
                }
            }
            return ret.ToString();
        }

        //将全局文件路径存于Prepare Sample阶段, 在Instrument和Compound阶段存的是空串,
        //引发浏览report时,找不到.sqglb,后plot无法打开
        private string GetSqGlobInfoStrXml(SQGlobDataSetWrapper sqGlob)
        {
            // The path and data version of the global file are stored as two XML method items.
            Dictionary<string, string> itemsDict = new Dictionary<string, string>();

            itemsDict.Add(SQGlobFileInfoXmlItems.Path.ToString(), sqGlob.XmlPath);
            itemsDict.Add(SQGlobFileInfoXmlItems.Version.ToString(), sqGlob.SQGlobAttributes.DataVersion.ToString());

            return XmlUtil.BuildXMLMethodItem(itemsDict);
        }
    }
}//namespace
