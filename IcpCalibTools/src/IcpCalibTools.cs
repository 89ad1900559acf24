/*
 * Builds calibration tables for one batch of a QuantitationDataSet. For every calibration it picks
 * the standard sample behind each level, reads that standard's per-peak responses into CalInfo
 * records and writes them into Calibration rows. It then fits a curve through IcpCurveFit and
 * back-calculates each level's concentration, with an optional reslope step. A PrepFillCalibTable
 * method must run first: it builds m_executionInfo, refreshes the per-level acquisition lists,
 * fills ISTD concentrations, backs up and rewrites standard file names, and applies sequence
 * custom concentrations. The FillCalibTable methods then reuse that state: m_cpsList caches each
 * standard level's table, and m_interceptList carries linear intercepts from the first fit into
 * the reslope.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// An instance is bound to one dataset and batch ID for its whole life. m_executionInfo stays
    /// null until a Prep method runs, so IsSpecificOrder, CanSpecificOrder and every fill or
    /// reslope method need that call first.
    /// </summary>
    public class IcpCalibTools
    {
        #region TraceSources
        /// <summary>
        /// Trace categories: CatEnter and CatFinish put "[Enter]" or "[Finish]" before the class
        /// name, so the entry and exit lines that the try/finally blocks write can be told apart in
        /// a trace listener.
        /// </summary>
        private const string CatBase = "IcpCalibTools";
        private const string CatEnter = "[Enter]" + CatBase;
        private const string CatFinish = "[Finish]" + CatBase;
        #endregion

        #region Definition
        /// <summary>
        /// Dataset that is both read and changed in place. Every query here adds BatchID=m_batchID,
        /// except the display-name resets and the level scan in GetAverageStdFile.
        /// </summary>
        private QuantitationDataSet m_quant;
        /// <summary>
        /// Supplies ISTD responses for standard peaks and keeps the VIS coefficients. The Prep
        /// methods remove these coefficients and then recompute them for each calibration.
        /// </summary>
        private IcpIstdCalc m_istdCalc;
        /// <summary>
        /// Cache of GetCalibData results, keyed "calibSampleID_level", or "-1_level" when levels
        /// are averaged. Each Prep call clears it, so a standard read once is shared by every
        /// calibration that uses it in the same run.
        /// </summary>
        private Hashtable m_cpsList;
        /// <summary>
        /// Calibration ID mapped to a CalBackup[] with one entry per calibration row, in the order
        /// Calibration.Select returned them. RestoreBackupData pairs entries with rows by that
        /// position.
        /// </summary>
        private Hashtable m_backupList;
        // <level index, DateTimeInfo List>
        private Dictionary<int, List<DateTimeInfo>> m_dateTimeList;

        /// <summary>
        /// A single fitter shared by all compounds. After _FitCalibrationCurve it holds that
        /// compound's coefficients and IsSolved state until the next fit, and _FillCalibrationRows
        /// and StoreIntercept read them in that window.
        /// </summary>
        private IcpCurveFit m_curveFit;

        /// <summary>
        /// Batch that all row lookups are limited to; it is also passed to IcpIstdCalc and
        /// CalibExecutionInfo.
        /// </summary>
        private short m_batchID;

        /// <summary>
        /// Bounds of the [TuneStep-1, (int)MZ-1] arrays in GetCalibData: tune steps 1 to 6 and
        /// integer masses 1 to 260 fit, and anything else is out of range.
        /// </summary>
        private const int MassRange_Max = 260;
        private const int TuneStep_Max = 6;
        /// <summary>
        /// Decimal places kept when CPS is rounded before summing in GetCalibData; for example
        /// 1234.5678 becomes 1234.57.
        /// </summary>
        private const int NumDecimal = 2;
        private const double BkgConc = -1;
        /// <summary>
        /// Marks "no value yet" for blank sums and chromatogram ISTD values. It equals
        /// double.MaxValue, the same value the code uses elsewhere for rejected or invalid
        /// responses.
        /// </summary>
        private const double Unused = double.MaxValue;


        /// <summary>Samples whose data is related to calibration samples.</summary>
        private ArrayList m_dependentSampleList;
        /// <summary>
        /// Built fresh by each Prep call. It supplies CalExecSamples (calibration ID to calibrated
        /// sample), CalLinkedSamples, ReslopedCalibIDs, CalSampleIdList and the ISTD change
        /// collection that the other methods look up.
        /// </summary>
        private CalibExecutionInfo m_executionInfo;
        /// <summary>
        /// Set by SetIcpCorrection and nulled by ReleaseCorrectionData, which every Prep call runs,
        /// so a correction object must be attached after Prep. While it is null,
        /// ISTDSubtarctCustomPeakRows does nothing.
        /// </summary>
        private IcpCorrection m_icpCorrection;
        /// <summary>
        /// Keys written by StorePeakDataForCustomISTDCrntSmpl and replayed by
        /// ISTDSubtarctCustomPeakRows. Each key names the change info, standard sample, compound
        /// and 0-based level of one saved peak set.
        /// </summary>
        private List<DummyPeakDataKey> m_dummyPeakKeyList;
        /// <summary>Manage intercept value by calibration ID and compound ID, is used for reslope</summary>
        private Dictionary<string, double> m_interceptList;

        /// <summary>
        /// Public markers for rejected and invalid values. Both equal double.MaxValue, which is the
        /// literal this class compares CalY, SD and replicate values against.
        /// </summary>
        public const double Rejected = double.MaxValue;
        public const double Invalid = double.MaxValue;

        /// <summary>
        /// Passed to IcpBatchUtilities to decide which sample types count as calibration samples,
        /// and to CalibExecutionInfo.
        /// </summary>
        private QCDataSetWrapper m_qcWrapper;
        /// <summary>
        /// Reslope tables built by PrepChromReslope and consumed by ChromReslope. The two calls
        /// must come in that order for the same calibration.
        /// </summary>
        private Dictionary<string, Hashtable> m_ChromLevelReslopeInfo;

        #endregion

        #region Structure
        /// <summary>
        /// One entry for each enabled calibration sample that has a level name. UpdateDateTimeList
        /// gathers these entries by 0-based level, and the latest-standard searches scan them.
        /// </summary>
        private struct DateTimeInfo
        {
            public DateTime AcqDateTime;
            public short SampleID;
            /// <summary>
            /// Holds -1 when the batch row has no process order. In _GetSpecificOrdered such an
            /// entry wins only if no entry with a higher order qualifies.
            /// </summary>
            public int ProcessOrder;
        }

        /// <summary>
        /// Working state for fitting one compound of one calibration. FillCalcuratedConc creates a
        /// new instance for each compound, so counts, blank sums and weight changes never carry
        /// over from one compound to the next.
        /// </summary>
        private class CalculatedData
        {
            private QuantitationDataSet.TargetCompoundRow m_elementRow;
            private bool m_stdAdd;
            private bool m_convertToExtCal;
            private string m_elemKey;
            private IcpCurveFitType m_ct;
            private IcpCurveFitWeighting m_cw;
            private IcpCurveFitOrigin m_co;
            private double m_stdAddQuantValue;
            private int m_count;
            private int m_numBlank;
            private double m_blankY;
            private double m_bkgY;
            private double m_blankSd;
            private double[] m_blankYArray;

            internal CalculatedData(QuantitationDataSet.TargetCompoundRow elementRow,
                bool stdAdd, bool convertToExtCal)
            {
                m_elementRow = elementRow;
                // Same "TuneStep_intMZ" format that GetCalibData uses for its table keys. For
                // example, tune step 2 and MZ 75.9 give "2_75", because the cast to int truncates.
                m_elemKey = string.Format("{0}_{1}", elementRow.TuneStep, (int)elementRow.MZ);
                // Enum.Parse reads the fit settings stored as text in the compound row and throws
                // ArgumentException for text that is not a member name.
                m_ct = (IcpCurveFitType)Enum.Parse(typeof(IcpCurveFitType), elementRow.CurveFit);
                m_cw = (IcpCurveFitWeighting)Enum.Parse(typeof(IcpCurveFitWeighting), elementRow.CurveFitWeight);
                m_co = (IcpCurveFitOrigin)Enum.Parse(typeof(IcpCurveFitOrigin), elementRow.CurveFitOrigin);
                m_stdAdd = stdAdd;
                m_convertToExtCal = convertToExtCal;
                Initialize();
            }

            /// <summary>
            /// BlankY and BlankSD start at Unused so that _FitCalibrationCurve can tell "no blank
            /// level seen" from an average of zero; the division by NumBlank is skipped while they
            /// still hold that value.
            /// </summary>
            private void Initialize()
            {
                m_stdAddQuantValue = 0;
                m_bkgY = 0;
                m_count = 0;
                m_blankY = Unused;
                m_blankSd = Unused;
                m_numBlank = 0;
                m_blankYArray = new double[0];
            }

            internal bool StdAdd { get { return m_stdAdd; } }
            internal bool ConvertToExtCal { get { return m_convertToExtCal; } }
            internal IcpCurveFitType CFType { get { return m_ct; } }
            /// <summary>
            /// Settable because _FitCalibrationCurve falls back to weightEqual when IcpCurveFit
            /// says the chosen weighting cannot be used. Only this object changes; the row's
            /// CurveFitWeight text stays as it was.
            /// </summary>
            internal IcpCurveFitWeighting CFWeight { get { return m_cw; } set { m_cw = value; } }
            internal IcpCurveFitOrigin CFOrigin { get { return m_co; } }
            internal string ElemKey { get { return m_elemKey; } }
            /// <summary>
            /// Write-only; it goes straight to the compound row's CurveFitStatus column.
            /// </summary>
            internal string CurveFitStatus { set { m_elementRow.CurveFitStatus = value; } }
            /// <summary>
            /// Used twice: _SetDataCount counts the fit levels to size the arrays, then
            /// _FitCalibrationCurve resets it and uses it as the write index and final point count.
            /// </summary>
            internal int Count { get { return m_count; } set { m_count = value; } }
            internal int NumBlank { get { return m_numBlank; } set { m_numBlank = value; } }
            internal double BlankY { get { return m_blankY; } set { m_blankY = value; } }
            internal double BkgY { get { return m_bkgY; } set { m_bkgY = value; } }
            internal double StdAddQuantValue { get { return m_stdAddQuantValue; } set { m_stdAddQuantValue = value; } }
            internal double BlankSD { get { return m_blankSd; } set { m_blankSd = value; } }
            internal double[] BlankYArray
            {
                get { return m_blankYArray; }
                // A null array is stored as an empty array, so the Length check before choosing
                // the blank-offset fit never meets null.
                set { m_blankYArray = (value == null) ? new double[0] : value; }
            }
        }

        /// <summary>
        /// Saved CalibrationSTDPathName of one calibration row. A null StdFileName stands for a
        /// null column, which RestoreBackupData writes back as null.
        /// </summary>
        private struct CalBackup
        {
            public string StdFileName;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Sets up empty caches and a new ISTD calculator for this batch. m_executionInfo is left
        /// null, so nothing that reads it may run before a Prep method.
        /// </summary>
        public IcpCalibTools(QuantitationDataSet quant, short batchID, QCDataSetWrapper qcWrapper)
        {
            m_quant = quant;
            m_batchID = batchID;
            m_qcWrapper = qcWrapper;

            m_istdCalc = new IcpIstdCalc(quant, batchID);
            m_dateTimeList = new Dictionary<int, List<DateTimeInfo>>();
            m_cpsList = new Hashtable();
            m_backupList = new Hashtable();
            m_curveFit = new IcpCurveFit();
            m_dependentSampleList = new ArrayList();
            m_executionInfo = null;
            this.m_interceptList = new Dictionary<string, double>();
            
            ReleaseCorrectionData();
        }

        /// <summary>
        /// Runs the main constructor, which builds its own IcpIstdCalc, then replaces it with the
        /// caller's instance so both share one ISTD calculator and its coefficients.
        /// </summary>
        public IcpCalibTools(QuantitationDataSet quant, short batchID, IcpIstdCalc IstdCalc, QCDataSetWrapper qcWrapper)
            : this(quant, batchID, qcWrapper)
        {
            m_istdCalc = IstdCalc;
        }
        #endregion

        #region Property
        /// <summary>Get sample list whose data is related to calibration samples.</summary>
        public ArrayList DependentSampleList { get { return m_dependentSampleList; } }
        /// <summary>Get whether specific order</summary>
        public bool IsSpecificOrder { get { return m_executionInfo.IsSpecificOrder; } }
        /// <summary>
        /// Like IsSpecificOrder, this reads m_executionInfo. Standards and reslope samples are
        /// ordered by ProcessOrder only when both flags are true; otherwise acquisition time is
        /// used.
        /// </summary>
        public bool CanSpecificOrder { get { return m_executionInfo.CanSpecificOrder; } }
        #endregion

        /// <summary>
        /// Prepares the given samples and one compound (a negative ID means all compounds). The
        /// order of the steps below matters: file names are backed up before UpdateStdFilename
        /// overwrites them, and GetSeqCustConcs runs after it because it matches rows by the
        /// rewritten standard path.
        /// </summary>
        public void PrepFillCalibTable(bool useAverage, short[] sampleIDs, short compoundId, bool specificOrder)
        {
            List<short> sampleIdList = new List<short>();
            sampleIdList.AddRange(sampleIDs);

            // When levels are averaged, standards are chosen by level name, not by the
            // latest-standard search, so the date lists are not refreshed.
            if (!useAverage)
            {
                UpdateDateTimeList();
            }
            // A new execution info replaces the old one. ReleaseCorrectionData then drops any
            // correction object, so SetIcpCorrection has to be called again after this.
            m_executionInfo = new CalibExecutionInfo(m_quant, m_batchID, sampleIDs, compoundId, useAverage, specificOrder, m_qcWrapper);
            ReleaseCorrectionData();

            // Fills ISTD concentrations before any response ratio is computed, because IcpIstdCalc
            // and the chromatogram path read ISTDConcentration.
            foreach (short sampleID in sampleIdList)
            {
                FillSampleISTDConc(sampleID, compoundId);
            }
            // Drops standard tables from the previous run so that changed peaks or ISTD
            // concentrations are read again.
            m_cpsList.Clear();

            // Emptied here because UpdateStdFilename below refills it with the standards this run
            // depends on.
            m_dependentSampleList.Clear();

            // Intercepts from earlier fits would otherwise feed the reslope correction of this
            // run.
            this.ClearIntercept();

            CreateBackupForAllSamples();
            // Besides rewriting CalibrationSTDPathName and CalibrationType, this also fills
            // CalSampleIdList and the dependent sample list for each calibration in
            // CalExecSamples.
            UpdateStdFilenameForAllSamples(useAverage,compoundId);
            // Clears every VIS coefficient before the loop recomputes them only for the
            // calibrations in this run.
            m_istdCalc.RemoveVisCoefficientForAllSamples();

            // Calculate all cal coefficients from the samples to process.
            foreach (short calID in m_executionInfo.CalExecSamples.Keys)
            {
                // Swaps in sequence custom level concentrations for this calibration before the
                // VIS coefficients are computed from its rows.
                GetSeqCustConcs(m_quant, this.m_batchID, calID);
                // The coefficients are computed for the sample that this calibration calibrates.
                m_istdCalc.CalculateCalVisCoefficient(
                    m_executionInfo.CalExecSamples[calID], calID, true, useAverage);
            }
        }

        /// <summary>Fill Internal standard conc to Target compound table</summary>
        /// <param name="sampleId">SampleID which contains Internal Standard</param>
        /// <param name="calibratedCompoundId">CompoundID to process, or a negative value for all compounds</param>
        /// <remarks>Status of ISTD will be changed of use IstdConcLevel, so, This function need to be executed wheneven by sample/Level selection</remarks>
        private void FillSampleISTDConc(short sampleId, short calibratedCompoundId)
        {
            // Chooses the level whose ISTD concentrations apply to the sample.
            // Calibration-category samples use their own LevelName, defaulting to 1. Others with
            // ISTDConcLevel -1 use level 1 but keep any hand-entered value. Others use
            // ISTDConcLevel and are treated like calibration samples: for example, a sample with
            // ISTDConcLevel 3 takes the level-3 concentrations.
            int level = 1;
            bool isCalSample = false;
            string findQuery = string.Format("BatchID={0} AND SampleID={1}",
                this.m_batchID, sampleId);
            QuantitationDataSet.BatchRow[] batchRows =
                (QuantitationDataSet.BatchRow[])this.m_quant.Batch.Select(findQuery);

            // The query by batch and sample ID is expected to return the sample's row. A null
            // ISTDConcLevel is written back to the row as 1.
            if (batchRows[0].IsISTDConcLevelNull())
            {
                batchRows[0].ISTDConcLevel = 1;
            }

            if (IcpBatchUtilities.IsCalibCaregorySample(batchRows[0].SampleType, m_qcWrapper))
            {
                isCalSample = true;
                level = 1;
                if (!batchRows[0].IsLevelNameNull() && batchRows[0].LevelName != "")
                {
                    // Convert.ToInt32 throws FormatException when the level name is not numeric.
                    level = Convert.ToInt32(batchRows[0].LevelName);
                }
            }
            else if (batchRows[0].ISTDConcLevel == -1)
            {
                isCalSample = false;
                level = 1;
            }
            else
            {
                isCalSample = true;
                level = batchRows[0].ISTDConcLevel;
            }

            findQuery = string.Format("BatchID={0} AND SampleID={1} AND ISTDFlag=true",
                this.m_batchID, sampleId);
            QuantitationDataSet.TargetCompoundRow[] ISTDElemRows =
                (QuantitationDataSet.TargetCompoundRow[])this.m_quant.TargetCompound.Select(findQuery);

            // Only ISTD compound rows of the sample are visited here, because the query filters on
            // ISTDFlag.
            foreach (QuantitationDataSet.TargetCompoundRow elemRow in ISTDElemRows)
            {
                // Skip compounds whose FQUsedFlag is not set
                if (elemRow.IsFQUsedFlagNull() ||
                    (!elemRow.IsFQUsedFlagNull() && elemRow.FQUsedFlag == false))
                {
                    continue;
                }

                // A negative calibratedCompoundId means all compounds; otherwise only the matching
                // ISTD compound is filled.
                if (!(calibratedCompoundId < 0 ||
                    elemRow.CompoundID == calibratedCompoundId))
                {
                    continue;
                }

                // Finds the calibration row of the sample's calibration for this ISTD compound at
                // the chosen level.
                findQuery = string.Format("BatchID={0} AND CalibrationID={1} AND CompoundID={2} AND LevelName='{3}'",
                    this.m_batchID, batchRows[0].CalibrationID, elemRow.CompoundID, level.ToString());
                QuantitationDataSet.CalibrationRow[] calRows =
                    (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);

                // CalRow found and level conc is not null
                if (calRows.Length > 0 && !calRows[0].IsLevelConcentrationNull())
                {
                    // Currntly ISTD temp conc will be replaced by IstdConcLevel set
                    if (isCalSample || (!isCalSample && elemRow.IsISTDConcentrationNull()))
                    {
                        // Calibration-like samples always take the level concentration. Other
                        // samples take it only when they have none, which keeps a value entered by
                        // hand.
                        elemRow.ISTDConcentration = calRows[0].LevelConcentration;
                        continue;
                    }
                }

                // No usable level concentration was found, so a calibration-like sample loses its
                // old value instead of keeping one from another level.
                if (isCalSample)
                {
                    elemRow.SetISTDConcentrationNull();
                }
            }   // For each 
        }

        /// <summary>Fill Internal standard conc to Target compound table</summary>
        /// <param name="sampleId">SampleID which contains Internal Standard</param>
        /// <remarks>Status of ISTD will be changed of use IstdConcLevel, so, This function need to be executed wheneven by sample/Level selection</remarks>
        private void FillSampleISTDConc(short sampleId)
        {
            // -1 makes the compound filter accept every ISTD compound of the sample.
            FillSampleISTDConc(sampleId, -1);
        }

        /// <summary>
        /// Snapshots the peak TargetResponse, CPS and ResponseRatio of the standards used by
        /// samples whose ISTD was changed. The values go into ISTDChangeInfoCollection, so the
        /// later calculation can read and update a copy instead of the peak rows.
        /// </summary>
        public void StorePeakDataForCustomISTDCrntSmpl(bool useAverage)
        {
            // The key list is replaced even on the early returns below, so no keys from a previous
            // run are replayed.
            m_dummyPeakKeyList = new List<DummyPeakDataKey>();
            if (useAverage)
            {
                return;
            }
            if (!this.m_executionInfo.HasIstdChangeCrntSmpl)
            {
                return;
            }
            List<DummyPeakData> elemPeakDataSet;
            // Each entry maps a calibration ID (key) to the sample it calibrates (value). Only
            // samples with ISTD change info are handled.
            foreach (short analyteSampleID in this.m_executionInfo.CalExecSamples.Keys)
            {
                short calibratedSampleID = this.m_executionInfo.CalExecSamples[analyteSampleID];
                ISTDChangeInfoCollection istdChangeInfoCollection = m_executionInfo.ISTDChangeInfoCollection;
                if (!istdChangeInfoCollection.Contains(calibratedSampleID))
                {
                    continue;
                }

                // The number of levels comes from the highest numeric LevelName among the
                // calibration's rows.
                int levelCount = this.GetMaxCalLevel(this.m_batchID, analyteSampleID);
                for (int calLevel = 0; calLevel < levelCount; calLevel++)
                {
                    // The lookup takes 1-based levels, while the loop index is 0-based.
                    short latestCalibSampleID = this.GetLatestCalibSampleID(
                        calibratedSampleID, calLevel + 1);
                    if (latestCalibSampleID == -1)
                    {
                        continue;
                    }
                    QuantitationDataSet.BatchRow sampleRow =
                        this.m_quant.GetSampleRow(m_batchID, latestCalibSampleID);

                    foreach (QuantitationDataSet.TargetCompoundRow elemRow in
                        sampleRow.GetTargetCompoundRows())
                    {
                        ISTDChangeInfo changeInfo;
                        if (!istdChangeInfoCollection.HasCompoundIDFromSampleID(
                            calibratedSampleID, elemRow.CompoundID, out changeInfo))
                        {
                            continue;
                        }

                        // A key is recorded for each standard compound that has change info, so
                        // ISTDSubtarctCustomPeakRows can later find the saved series.
                        this.m_dummyPeakKeyList.Add(
                            new DummyPeakDataKey(changeInfo, elemRow.SampleID, elemRow.CompoundID, calLevel));

                        elemPeakDataSet = new List<DummyPeakData>();
                        foreach (QuantitationDataSet.PeakRow peakRow in
                            elemRow.GetPeakRowsByFK_TargetCompound_Peak())
                        {
                            DummyPeakData peakData = new DummyPeakData();
                            peakData.PeakID = peakRow.PeakID;
                            // Null columns stay null in the snapshot, so a missing value is kept
                            // apart from a real zero.
                            if (peakRow.IsTargetResponseNull())
                            {
                                peakData.TargetResponse = null;
                            }
                            else
                            {
                                peakData.TargetResponse = peakRow.TargetResponse;
                            }
                            if (peakRow.IsCPSNull())
                            {
                                peakData.CPS = null;
                            }
                            else
                            {
                                peakData.CPS = peakRow.CPS;
                            }
                            if (peakRow.IsResponseRatioNull())
                            {
                                peakData.ResponseRatio = null;
                            }
                            else
                            {
                                peakData.ResponseRatio = peakRow.ResponseRatio;
                            }
                            elemPeakDataSet.Add(peakData);
                        }
                        // The series is stored under the change info's analyte sample and compound
                        // with the 1-based level.
                        istdChangeInfoCollection.SetPeakDataSeries(
                            changeInfo.SampleID, changeInfo.CompoundID, calLevel + 1, elemPeakDataSet.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Runs the custom-ISTD correction once, then fills every calibration whose calibrated
        /// sample was requested or that a custom ISTD affects, limited to compoundId.
        /// </summary>
        public void FillCalibTable(bool useAverage, short[] sampleIds, short compoundId)
        {
            this.ISTDSubtarctCustomPeakRows(useAverage);
            List<short> sampleIdList = new List<short>();
            sampleIdList.AddRange(sampleIds);
            foreach (short calibrationID in this.m_executionInfo.CalExecSamples.Keys)
            {
                short sampleID = this.m_executionInfo.CalExecSamples[calibrationID];
                // A calibration is also filled when its sample was not requested, if
                // CustomIstdInfluencedCalibIDs lists it.
                if (sampleIdList.Contains(sampleID) ||
                    this.m_executionInfo.CustomIstdInfluencedCalibIDs.Contains(calibrationID))
                {
                    FillCalibTableImpl(useAverage, sampleID, compoundId, calibrationID);
                }
            }
        }

        /// <summary>
        /// try/finally makes the Finish trace line appear on every early return as well.
        /// </summary>
        private void ISTDSubtarctCustomPeakRows(bool useAverage)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose,
                  "Enter - ISTDSubtarctCustomPeakRows", IcpCalibTools.CatEnter);
                // Does nothing when levels are averaged, when no sample has an ISTD change, or
                // when no correction object is attached; StorePeakDataForCustomISTDCrntSmpl uses
                // the same first two tests.
                if (useAverage)
                {
                    return;
                }
                if (!this.m_executionInfo.HasIstdChangeCrntSmpl)
                {
                    return;
                }

                if (this.m_icpCorrection == null)
                {
                    return;
                }
                ISTDChangeInfoCollection istdChangeInfoCollection = this.m_executionInfo.ISTDChangeInfoCollection;
                foreach (DummyPeakDataKey key in this.m_dummyPeakKeyList)
                {
                    // For each saved key, hands the snapshot dictionaries to the correction
                    // object, so the background correction changes the stored series and not the
                    // peak rows.
                    PeakDataSeries peakDataSeries = istdChangeInfoCollection.GetPeakDataSeries(
                        key.AnalyteSampleID, key.AnalyteCompoundID, key.CalLevel);
                    this.m_icpCorrection.DoBkgCorrectForCustomISTDCrntSmpl(
                        key.AnalyteSampleID, key.AnalyteCompoundID, useAverage, key.CalSampleID,
                        peakDataSeries.CPSDict, peakDataSeries.TargetResponseDict, peakDataSeries.ResponseRatioDict);
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose,
                    "Finish - ISTDSubtarctCustomPeakRows", IcpCalibTools.CatFinish);
            }
        }

        private void FillCalibTableImpl(bool useAverage, short sampleID, short compoundID, short calibrationID)
        {
            // The array length is the highest numeric LevelName, and level n goes to index n-1.
            // Levels without a standard or data stay null, which every later loop skips.
            int maxLevelCount = this.GetMaxCalLevel(this.m_batchID, calibrationID);
            Hashtable[] levelCalInfo = new Hashtable[maxLevelCount];
            Hashtable[] levelReslopedCalInfo = new Hashtable[maxLevelCount];
            Dictionary<string, System.Collections.Hashtable> levelReslopeInfo =
                new Dictionary<string, Hashtable>();
            // Also clears the old level results and writes the new per-level response, RSD and
            // concentration into the calibration rows.
            CreateLevelCalInfo(levelCalInfo, useAverage, sampleID, compoundID, calibrationID);
            // Copies LevelName back into LevelNameForDisplay, removing the Intercept label that an
            // earlier reslope may have set.
            ResetCalLevelNameForDisplay(compoundID, calibrationID);
            // Reslope tables are built only for calibrations in ReslopedCalibIDs.
            if (this.m_executionInfo.ReslopedCalibIDs.Contains(calibrationID))
            {
                CreateLevelReslopeInfo(levelReslopeInfo, useAverage, sampleID, calibrationID);
            }

            // Level rows have already been rewritten by CreateLevelCalInfo even when the sample
            // row is missing and this returns.
            QuantitationDataSet.BatchRow batchRow = this.m_quant.Batch.FindByBatchIDSampleID(this.m_batchID, sampleID);
            if (batchRow == null)
            {
                return;
            }

            bool timeChart = IsTimeChart(sampleID);
            bool isCalib = IsCalib(sampleID);

            // Standard addition: a calibration sample is fitted once as standard addition. Any
            // other sample is fitted first with convertToExtCal, which shifts each level
            // concentration by the standard-addition amount, and is then refitted as an external
            // calibration on the shifted rows, or on resloped data.
            if (batchRow.CalibrationMethod == CalibrationMethod.StandardAddition.ToString())
            {
                if (isCalib)
                {
                    FillCalcuratedConc(sampleID, compoundID, calibrationID, timeChart, true, false, levelCalInfo);
                }
                else
                {
                    // This first pass also stores the intercept when the calibration is resloped,
                    // and ExecReslope reads that value, so it must come before the reslope.
                    FillCalcuratedConc(sampleID, compoundID, calibrationID, timeChart, true, true, levelCalInfo);
                    if (this.m_executionInfo.ReslopedCalibIDs.Contains(calibrationID))
                    {
                        ExecReslope(useAverage, sampleID, compoundID, calibrationID, levelReslopeInfo,
                            levelCalInfo, ref levelReslopedCalInfo);

                        FillCalcuratedConc(sampleID, compoundID, calibrationID, timeChart, false, false,
                            levelReslopedCalInfo);
                    }
                    else
                    {
                        FillCalcuratedConc(sampleID, compoundID, calibrationID, timeChart, false, false, levelCalInfo);
                    }
                }
            }
            else
            {
                // External calibration: fit once. For a resloped calibration, refit on the tables
                // that ExecReslope builds from the first fit's intercept.
                FillCalcuratedConc(sampleID, compoundID, calibrationID, timeChart, false, false, levelCalInfo);
                if (this.m_executionInfo.ReslopedCalibIDs.Contains(calibrationID))
                {
                    ExecReslope(useAverage, sampleID, compoundID, calibrationID, levelReslopeInfo,
                        levelCalInfo, ref levelReslopedCalInfo);

                    FillCalcuratedConc(sampleID, compoundID, calibrationID, timeChart, false, false,
                        levelReslopedCalInfo);
                }
            }

            Trace.WriteLineIf(ts.TraceInfo,
              string.Format("Calib data is filled: AnalyteSampleID={0}", sampleID));
        }
        /// <summary>
        /// Creates the level cal info.
        /// </summary>
        /// <param name="levelCalInfo">The level cal info.</param>
        /// <param name="useAverage">if set to <c>true</c> [use average].</param>
        /// <param name="sampleID">The sample ID.</param>
        public void CreateLevelCalInfo(Hashtable[] levelCalInfo, bool useAverage, short sampleID, short compoundID, short calibrationID)
        {
            // For each level: clear the rows, find the standard (the latest one, or every sample
            // at the level when averaging), fetch or compute its response table, and copy each
            // compound's CalInfo into that compound's calibration row.
            Hashtable table;
            string elemKey;
            short calibSampleID = 0;
            bool levelExist = false;
            ISTDChangeInfoCollection istdChangeInfoCollection = this.m_executionInfo.ISTDChangeInfoCollection;
            // A sample with ISTD change info keeps its own table cache in the collection, because
            // its ratios depend on its own ISTD choice; other samples share m_cpsList.
            bool isCurrentSampleIstdINfo = istdChangeInfoCollection.Contains(sampleID);

            for (int level = 0; level < levelCalInfo.Length; level++)
            {
                // Clearing first means a level that is skipped below ends with null response, RSD
                // and detector mode rather than stale values.
                this.InvalidateCalLevel(calibrationID, level + 1, compoundID);

                if (useAverage)
                {
                    // Averaged tables are keyed by level only; for example level 2 uses "-1_2".
                    elemKey = "-1" + "_" + System.Convert.ToString(level + 1);
                }
                else
                {
                    // -1 means no standard for this level was acquired before the sample, so the
                    // level index stays null.
                    calibSampleID = GetLatestCalibSampleID(sampleID, level + 1);
                    if (calibSampleID == -1)
                    {
                        continue;
                    }
                    elemKey = System.Convert.ToString(calibSampleID) + "_" + System.Convert.ToString(level + 1);
                    this.m_quant.GetSampleRow(m_batchID, calibSampleID);
                }

                if (isCurrentSampleIstdINfo)
                {
                    if (istdChangeInfoCollection.CpsDictContains(sampleID, elemKey))
                    {
                        table = (Hashtable)istdChangeInfoCollection.GetCpsDict(sampleID)[elemKey];
                    }
                    else
                    {
                        // In this branch the table holds every compound of the standard.
                        table = GetCalibData(sampleID, calibSampleID, level + 1, useAverage, ref levelExist);
                        if (!levelExist)
                        {
                            // Not level for one compound means not all level.
                            continue;
                        }
                        istdChangeInfoCollection.CpsDictAdd(sampleID, elemKey, table);
                    }
                }
                else if (this.m_cpsList.ContainsKey(elemKey))
                {
                    table = (Hashtable)this.m_cpsList[elemKey];
                }
                else
                {
                    // With compoundID not negative, this table and its m_cpsList entry hold only
                    // that compound.
                    table = GetCalibData(sampleID, calibSampleID, level + 1, useAverage, ref levelExist, compoundID);
                    if (!levelExist)
                    {
                        // Not level for one compound means not all level.
                        continue;
                    }
                    this.m_cpsList.Add(elemKey, table);
                }

                // The table goes into the caller's array at the 0-based level index.
                levelCalInfo[level] = table;
                Hashtable tempLevelCalInfo = levelCalInfo[level];
                // Calibration rows are written for the analyte sample's compounds, filtered by
                // FQUsedFlag and compoundID as when the table was read.
                string findQuery = string.Format("BatchID={0} AND SampleID={1}", this.m_batchID, sampleID);
                QuantitationDataSet.TargetCompoundRow[] elemRows =
                    (QuantitationDataSet.TargetCompoundRow[])this.m_quant.TargetCompound.Select(findQuery);

                foreach (QuantitationDataSet.TargetCompoundRow elemRow in elemRows)
                {
                    // Skip compounds whose FQUsedFlag is not set
                    if (elemRow.IsFQUsedFlagNull() || elemRow.FQUsedFlag == false)
                    {
                        continue;
                    }

                    if (!(compoundID < 0 ||
                        elemRow.CompoundID == compoundID))
                    {
                        continue;
                    }

                    // LevelName is matched as text, so level 3 matches '3'.
                    findQuery = string.Format(
                        "BatchID={0} AND CalibrationID={1} AND CompoundID={2} AND LevelName='{3}'",
                        this.m_batchID, calibrationID, elemRow.CompoundID, level + 1);
                    QuantitationDataSet.CalibrationRow[] calibRows =
                        (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);
                    if (calibRows.Length < 1)
                    {
                        continue;
                    }

                    string elementKey = string.Format("{0}_{1}", elemRow.TuneStep, (int)elemRow.MZ);
                    // Entries are looked up by "TuneStep_intMZ", the key format GetCalibData uses.
                    CalInfo info = (CalInfo)tempLevelCalInfo[elementKey];
                    // A compound counts as having an ISTD when its ISTDMZ is set and not empty;
                    // only then is a response factor written.
                    SetCalInfoToRow(info, calibRows[0], (!elemRow.IsISTDMZNull() && elemRow.ISTDMZ != ""));
                }   // For Each
            }
        }

        /// <summary>
        /// Copies one CalInfo into a calibration row. Double.MaxValue and NaN mean "no value" and
        /// give null columns, or leave a column untouched.
        /// </summary>
        private void SetCalInfoToRow(CalInfo calInfo, 
            QuantitationDataSet.CalibrationRow calibRow, bool hasIstd)
        {
            // RSD is SD / CalY × 100; for example, SD 5 and CalY 200 give 2.5. It stays null when
            // SD or CalY is MaxValue, CalY is zero, or CalY is NaN.
            calibRow.SetLevelRSDNull();
            if (calInfo.SD != double.MaxValue && calInfo.CalY != double.MaxValue
                && calInfo.CalY != 0 && !double.IsNaN(calInfo.CalY))
            {
                calibRow.LevelRSD = calInfo.SD / calInfo.CalY * 100;
            }

            // RawCalY is NaN when every peak of a level was rejected (0/0). The column is then
            // left as it was; InvalidateCalLevel usually cleared it already.
            if (!double.IsNaN(calInfo.RawCalY))
            {
                calibRow.LevelResponse = calInfo.RawCalY;
            }

            // With an ISTD, CalY is the averaged analyte/ISTD ratio, so it is stored as the
            // response factor; without one the column stays null.
            calibRow.SetLevelResponseFactorNull();
            if (hasIstd && calInfo.CalY != double.MaxValue && !double.IsNaN(calInfo.CalY))
            {
                calibRow.LevelResponseFactor = calInfo.CalY;
            }

            // A Conc of MaxValue means the level concentration was null when it was read.
            if (calInfo.Conc != double.MaxValue)
            {
                calibRow.LevelConcentration = calInfo.Conc;
            }
            else
            {
                calibRow.SetLevelConcentrationNull();
            }

            // DetMode may be a single detector mode, Overrange or Mixed, as merged in
            // GetCalibData.
            if (calInfo.DetMode != null)
            {
                calibRow.DetectorMode = calInfo.DetMode;
            }
            else
            {
                calibRow.SetDetectorModeNull();
            }
        }

        #region Reslope
        /// <summary>
        /// Collects the response tables of the reslope samples for one calibration under keys
        /// "calibID_level_index". Index 0 is the newest sample, because GetReslopeSampleIDs lists
        /// them newest first. ExecReslopeImpl reads index 0, and CorrectReslopeIntercept walks the
        /// indices.
        /// </summary>
        public void CreateLevelReslopeInfo(Dictionary<string, Hashtable> levelReslopeInfo,
            bool useAverage, short sampleID, short calibrationID)
        {
            Hashtable table;
            string elemKey;
            string reslopeLevel = null;
            List<short> reslopeSampleIDs;
            bool levelExist = false;
            int elemCount = 0;
            ISTDChangeInfoCollection istdChangeInfoCollection = m_executionInfo.ISTDChangeInfoCollection;
            bool isCurrentSampleIstdINfo = istdChangeInfoCollection.Contains(sampleID);

            // reslopeLevel comes back null, with an empty list, when no reslope sample precedes
            // the analyte.
            reslopeSampleIDs = this.GetReslopeSampleIDs(sampleID, ref reslopeLevel);
            foreach (short sampleIdForReslope in reslopeSampleIDs)
            {
                // Averaged levels throw only when at least one reslope sample exists.
                if (useAverage)
                {
                    // Reslope for Averaged Level
                    throw new NotSupportedException("Reslope for averaged level is not supported.");
                }
                else
                {
                    // Same key format as the normal levels, so a standard already read for the
                    // calibration is reused from the cache.
                    elemKey = System.Convert.ToString(sampleIdForReslope) + "_" + reslopeLevel;
                    this.m_quant.GetSampleRow(m_batchID, sampleIdForReslope);
                }

                // As in CreateLevelCalInfo, samples with ISTD change info use their own cache.
                if (isCurrentSampleIstdINfo)
                {
                    if (istdChangeInfoCollection.CpsDictContains(sampleID, elemKey))
                    {
                        table = (Hashtable)istdChangeInfoCollection.GetCpsDict(sampleID)[elemKey];
                    }
                    else
                    {
                        table = GetCalibData(sampleID, sampleIdForReslope, Convert.ToInt32(reslopeLevel), useAverage, ref levelExist);
                        if (!levelExist)
                        {
                            // Not level for one compound means not all level.
                            continue;
                        }
                        istdChangeInfoCollection.CpsDictAdd(sampleID, elemKey, table);
                    }
                }
                else if (this.m_cpsList.ContainsKey(elemKey))
                {
                    table = (Hashtable)this.m_cpsList[elemKey];
                }
                else
                {
                    table = GetCalibData(sampleID, sampleIdForReslope, Convert.ToInt32(reslopeLevel), useAverage, ref levelExist);
                    if (!levelExist)
                    {
                        // Not level for one compound means not all level.
                        continue;
                    }
                    this.m_cpsList.Add(elemKey, table);
                }
                // Key is "CalibID_ReslopeLevel_elemCount"
                levelReslopeInfo.Add(calibrationID + "_" + reslopeLevel + "_" + elemCount, table);
                // The index rises only for tables actually added, so indices stay contiguous from
                // 0; CorrectReslopeIntercept stops at the first missing index.
                elemCount++;
            }   // For each ReslopeSampleIDs
        }

        /// <summary>
        /// The chromatogram counterpart of CreateLevelReslopeInfo. It fills tables from
        /// ChromGetCalibData, keyed by compound ID, and stores them under the same
        /// "calibID_level_index" keys.
        /// </summary>
        public void ChromCreateLevelReslopeInfo(Dictionary<string, Hashtable> levelReslopeInfo,
            bool useAverage, short sampleID, short calibrationID)
        {
            Hashtable table;
            string elemKey;
            string reslopeLevel = null;
            List<short> reslopeSampleIDs;
            bool levelExist = false;
            int elemCount = 0;
            ISTDChangeInfoCollection istdChangeInfoCollection = m_executionInfo.ISTDChangeInfoCollection;
            bool isCurrentSampleIstdINfo = istdChangeInfoCollection.Contains(sampleID);

            // Reslope sample and level are chosen exactly as in the non-chromatogram path.
            reslopeSampleIDs = this.GetReslopeSampleIDs(sampleID, ref reslopeLevel);
            foreach (short sampleIdForReslope in reslopeSampleIDs)
            {
                if (useAverage)
                {
                    // Reslope for Averaged Level
                    throw new NotSupportedException("Reslope for averaged level is not supported.");
                }
                else
                {
                    // The cache key does not say which reader built the table, so it depends on
                    // which of the two paths fills it first in a run.
                    elemKey = System.Convert.ToString(sampleIdForReslope) + "_" + reslopeLevel;
                    this.m_quant.GetSampleRow(m_batchID, sampleIdForReslope);
                }

                if (isCurrentSampleIstdINfo)
                {
                    if (istdChangeInfoCollection.CpsDictContains(sampleID, elemKey))
                    {
                        table = (Hashtable)istdChangeInfoCollection.GetCpsDict(sampleID)[elemKey];
                    }
                    else
                    {
                        table = ChromGetCalibData(sampleID, sampleIdForReslope, Convert.ToInt32(reslopeLevel), useAverage, ref levelExist);
                        if (!levelExist)
                        {
                            // Not level for one compound means not all level.
                            continue;
                        }
                        istdChangeInfoCollection.CpsDictAdd(sampleID, elemKey, table);
                    }
                }
                else if (this.m_cpsList.ContainsKey(elemKey))
                {
                    table = (Hashtable)this.m_cpsList[elemKey];
                }
                else
                {
                    table = ChromGetCalibData(sampleID, sampleIdForReslope, Convert.ToInt32(reslopeLevel), useAverage, ref levelExist);
                    if (!levelExist)
                    {
                        // Not level for one compound means not all level.
                        continue;
                    }
                    this.m_cpsList.Add(elemKey, table);
                }
                // Key is "CalibID_ReslopeLevel_elemCount"
                levelReslopeInfo.Add(calibrationID + "_" + reslopeLevel + "_" + elemCount, table);
                // Contiguous indices from 0, as in CreateLevelReslopeInfo.
                elemCount++;
            }   // For each ReslopeSampleIDs
        }

        #endregion

        /// <summary>
        /// Gets the cal data.
        /// </summary>
        /// <param name="calibSampleID">The calibration sample ID.</param>
        /// <param name="calLevel">The calibration level.</param>
        /// <param name="useAverage">if set to <c>true</c> [use average].</param>
        /// <returns>return table that has tuneStep_mz as key and CalInfo as value</returns>
        private Hashtable GetCalibData(short analyteSampleID, short calibSampleID, int calLevel, bool useAverage, ref bool levelExist)
        {
            // -1 lets the compound filter accept every compound with FQUsedFlag set.
            return GetCalibData(analyteSampleID, calibSampleID, calLevel, useAverage, ref levelExist, -1);
        }

        /// <summary>
        /// Builds the level table for one standard (or, when averaging, every sample at the level).
        /// For each compound with a calibration row at the level it makes a CalInfo: Conc, mean raw
        /// response, mean CalY (a ratio to ISTD or raw), sample SD, replicate list with MaxValue
        /// for rejected peaks, merged detector mode and joined file names. The table also holds the
        /// key "SampleType".
        /// </summary>
        private Hashtable GetCalibData(short analyteSampleID, short calibSampleID, int calLevel, bool useAverage, ref bool levelExist, short calibratedCompoundID)
        {
            // Analyte and standard must share the time-resolved or normal data mode; a mix throws.
            // The check is skipped when averaging, where no single standard is named.
            bool analyteSampleIsTimeChart = this.IsTimeChart(analyteSampleID);
            if (!useAverage && analyteSampleIsTimeChart != IsTimeChart(calibSampleID))
            {
                throw new ApplicationCommandException(
                    string.Format(Resources.Msg_DataTypeDoesntMatch, analyteSampleID, calibSampleID));
            }
            Hashtable targetTable = new Hashtable();
            CalInfo calInfo;
            string key;
            QuantitationDataSet.BatchRow analyteSampleRow = this.m_quant.GetSampleRow(m_batchID, analyteSampleID);
            ArrayList mzArray = new ArrayList();
            ArrayList tuneArray = new ArrayList();

            // These arrays are indexed [TuneStep-1, (int)MZ-1] and collect counts, squared sums
            // and flags for each tune/mass pair across all rows read.
            int[,] calibNum = new int[TuneStep_Max, MassRange_Max];
            int[,] responseNo = new int[TuneStep_Max, MassRange_Max];
            double[,] squared = new double[TuneStep_Max, MassRange_Max];
            bool[,] useCustISTD = new bool[TuneStep_Max, MassRange_Max];
            bool[,] istdZero = new bool[TuneStep_Max, MassRange_Max];
            StringBuilder dataFileName = new StringBuilder("");

            // When averaging, every batch row whose LevelName equals the level is read; for
            // example level 2 selects all samples named '2'.
            string findQuery = !useAverage ?
                 string.Format("BatchID={0} AND SampleID={1}",
                 this.m_batchID, calibSampleID) :
                 string.Format("BatchID={0} AND LevelName='{1}'",
                 m_batchID, calLevel);
            QuantitationDataSet.BatchRow[] batchRows =
                (QuantitationDataSet.BatchRow[])this.m_quant.Batch.Select(findQuery);

            // The level counts as present only if at least one row is enabled; for example three
            // rows, all disabled, return an empty table with levelExist false.
            if (batchRows.Length == 0)
            {
                levelExist = false;
            }
            else
            {
                int disabledSampleCount = 0;
                foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
                {
                    if (IcpBatchUtilities.IsSampleDisabled(batchRow))
                    {
                        disabledSampleCount++;
                    }
                }
                levelExist = (batchRows.Length != disabledSampleCount) ? true : false;
            }
            if (!levelExist)
            {
                return targetTable;
            }

            // Disabled rows are skipped here too, so they add no file names and no responses.
            foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                if (IcpBatchUtilities.IsSampleDisabled(batchRow))
                {
                    continue;
                }

                // Every enabled row must have the same SampleType as the first one, which is kept
                // under "SampleType"; a different type throws.
                if (targetTable.ContainsKey("SampleType"))
                {
                    if (!batchRow.SampleType.Equals((string)targetTable["SampleType"]))
                    {
                        throw new ApplicationCommandException(
                            string.Format(Resources.Msg_SampleTypeDoesntMatch, batchRow.SampleType));
                    }
                }
                else
                {
                    targetTable.Add("SampleType", batchRow.SampleType);
                }

                // File names are joined with commas in row order; two rows a and b give "a,b".
                if (dataFileName.Length == 0)
                {
                    dataFileName.Append(batchRow.DataFileName);
                }
                else
                {
                    dataFileName.Append("," + batchRow.DataFileName);
                }

                // Every compound row of each standard contributes, so averaging over several
                // samples sums their peaks into one CalInfo per tune/mass.
                QuantitationDataSet.TargetCompoundRow[] elemRows = batchRow.GetTargetCompoundRows();

                foreach (QuantitationDataSet.TargetCompoundRow elemRow in elemRows)
                {
                    // Skip compounds whose FQUsedFlag is not set
                    if (elemRow.IsFQUsedFlagNull() || elemRow.FQUsedFlag == false)
                    {
                        continue;
                    }

                    if (!(calibratedCompoundID < 0 ||
                        elemRow.CompoundID == calibratedCompoundID))
                    {
                        continue;
                    }

                    // The calibration row is found through the analyte sample's CalibrationID,
                    // because the concentrations belong to the analyte's calibration.
                    findQuery = string.Format(
                        "BatchID={0} AND CalibrationID={1} AND CompoundID={2} AND LevelName='{3}'", 
                        this.m_batchID, analyteSampleRow.CalibrationID, elemRow.CompoundID, calLevel);
                    QuantitationDataSet.CalibrationRow[] calibRows =
                        (QuantitationDataSet.CalibrationRow[])m_quant.Calibration.Select(findQuery);
                    if (calibRows.Length == 0)
                    {
                        continue;
                    }

                    // The first sighting of a tune/mass pair adds it to mzArray/tuneArray, so the
                    // final pass visits each pair once.
                    if (calibNum[elemRow.TuneStep - 1, (int)elemRow.MZ - 1] == 0)
                    {
                        mzArray.Add(Convert.ToInt32(elemRow.MZ));
                        tuneArray.Add(Convert.ToInt32(elemRow.TuneStep));
                    }
                    calibNum[elemRow.TuneStep - 1, (int)elemRow.MZ - 1] = 1;
                    key = string.Format("{0}_{1}", elemRow.TuneStep, (int)elemRow.MZ);
                    if (targetTable.ContainsKey(key))
                    {
                        calInfo = (CalInfo)targetTable[key];
                    }
                    else
                    {
                        calInfo = new CalInfo();
                        calInfo.CalYRep = new ArrayList();
                        targetTable.Add(key, calInfo);
                    }

                    // A null level concentration becomes MaxValue, which SetCalInfoToRow writes
                    // back as null.
                    if (calibRows[0].IsLevelConcentrationNull())
                    {
                        calInfo.Conc = double.MaxValue;
                    }
                    else
                    {
                        calInfo.Conc = calibRows[0].LevelConcentration;
                    }

                    // A stored ISTD change for this analyte and compound replaces the row's ISTD
                    // mass, and also the ISTD compound and VIS choice used below.
                    bool hasStoredIstdData = false;
                    string ISTDMz = elemRow.ISTDMZ;
                    ISTDChangeInfo storedIstdInfo;
                    if (this.m_executionInfo.ISTDChangeInfoCollection.HasCompoundIDFromSampleID(
                        analyteSampleID, elemRow.CompoundID, out storedIstdInfo))
                    {
                        ISTDMz = storedIstdInfo.ISTDMZ;
                        hasStoredIstdData = true;
                    }

                    // Marks the pair as ISTD-corrected, which controls rounding and ISTDResp
                    // averaging in the final pass.
                    useCustISTD[elemRow.TuneStep - 1, (int)elemRow.MZ - 1] = (ISTDMz != "");

                    // This is null when no snapshot exists; ratios are then read from and written
                    // to the peak rows rather than to the stored series.
                    PeakDataSeries elemPeakDataSeries =
                        this.m_executionInfo.ISTDChangeInfoCollection.GetPeakDataSeries(analyteSampleID, elemRow.CompoundID, calLevel);

                    QuantitationDataSet.PeakRow[] elemPeakRows = elemRow.GetPeakRowsByFK_TargetCompound_Peak();
                    foreach (QuantitationDataSet.PeakRow elemPeakRow in elemPeakRows)
                    {
                        short elemPeakID = elemPeakRow.PeakID;
                        // A rejected peak adds MaxValue to the replicates but nothing to the sums
                        // or to responseNo.
                        if (elemPeakRow.Reject)
                        {
                            calInfo.CalYRep.Add(double.MaxValue);
                            continue;
                        }
                        else
                        {
                            // Detector modes merge as follows: the first mode is taken, Overrange
                            // replaces anything and then sticks, and two different other modes
                            // give Mixed. A peak without a mode resets the value to null.
                            if (!elemPeakRow.IsDetectorModeNull())
                            {
                                if (calInfo.DetMode == null)
                                {
                                    calInfo.DetMode = elemPeakRow.DetectorMode;
                                }
                                else if (calInfo.DetMode != DetectorMode.Overrange.ToString())
                                {
                                    if (elemPeakRow.DetectorMode == DetectorMode.Overrange.ToString())
                                    {
                                        calInfo.DetMode = elemPeakRow.DetectorMode;
                                    }
                                    else if (calInfo.DetMode != elemPeakRow.DetectorMode)
                                    {
                                        calInfo.DetMode = DetectorMode.Mixed.ToString();
                                    }
                                }
                            }
                            else
                            {
                                calInfo.DetMode = null;
                            }
                        }

                        double istd = 0;
                        double rawCps, ratio;
                        if (ISTDMz != "")
                        {
                            try
                            {
                                // PeakID+1 is passed to the ISTD lookup. The stored-change
                                // overload also takes the chosen ISTD compound and VIS flag.
                                if (!hasStoredIstdData)
                                {
                                    istd = this.m_istdCalc.GetCalibIstdFromAnalyteMass((int)elemRow.MZ,
                                        elemRow.TuneStep, analyteSampleID, batchRow.SampleID, calLevel, elemPeakRow.PeakID + 1);
                                }
                                else
                                {
                                    istd = this.m_istdCalc.GetCalibIstdFromAnalyteMass((int)elemRow.MZ,
                                        elemRow.TuneStep, analyteSampleID, batchRow.SampleID,
                                        storedIstdInfo.ISTDCompoundID, storedIstdInfo.IsVISCorrection, calLevel, elemPeakRow.PeakID + 1);
                                }
                                // A zero ISTD flags the pair, so the final pass sets CalY and SD
                                // to MaxValue and later steps ignore the level.
                                if (istd == 0)
                                {
                                    // If empty file selected in Calib, ISTD = 0 => Some value applied
                                    istdZero[elemRow.TuneStep - 1, (int)elemRow.MZ - 1] = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure in the ISTD lookup is rethrown as
                                // ApplicationCommandException with the resource message in front
                                // of the inner message.
                                throw new ApplicationCommandException(Resources.Msg_IstdCalcFailure + ex.Message, ex);
                            }
                            // Time-resolved data uses TargetResponse as it is; other data uses CPS
                            // rounded to NumDecimal places.
                            rawCps = analyteSampleIsTimeChart ? elemPeakRow.TargetResponse : Math.Round(elemPeakRow.CPS, NumDecimal);
                            calInfo.RawCalY += rawCps;

                            if (elemPeakDataSeries == null)
                            {
                                // A ratio already on the peak is kept. A missing one is computed
                                // as raw/ISTD and written back, or set null when the ISTD is zero.
                                if (elemPeakRow.IsResponseRatioNull())
                                {
                                    if (istd != 0)
                                    {
                                        elemPeakRow.ResponseRatio = rawCps / istd;
                                    }
                                    else
                                    {
                                        elemPeakRow.SetResponseRatioNull();
                                    }
                                    if (!elemPeakRow.IsResponseRatioNull())
                                    {
                                        calInfo.CalY += elemPeakRow.ResponseRatio;
                                    }
                                }
                                else
                                {
                                    calInfo.CalY += elemPeakRow.ResponseRatio;
                                }
                                // Only peaks with a ratio add replicates and ISTD response, so
                                // CalYRep can have fewer entries than responseNo counts.
                                if (!elemPeakRow.IsResponseRatioNull())
                                {
                                    calInfo.CalYRep.Add(elemPeakRow.ResponseRatio);
                                    // raw / (ratio / raw) divided out gives the ISTD response
                                    // back; for example raw 1000 and ratio 2 add 500.
                                    calInfo.ISTDResp += (1.0 / (elemPeakRow.ResponseRatio / rawCps));
                                }
                            }
                            else
                            {
                                // Same rules as the peak-row branch, but the ratio is read from
                                // and written to the snapshot series by peak ID.
                                if (elemPeakDataSeries.IsResponseRatioNull(elemPeakID))
                                {
                                    if (istd != 0)
                                    {
                                        elemPeakDataSeries.SetResponseRatio(elemPeakID, rawCps / istd);
                                    }
                                    else
                                    {
                                        elemPeakDataSeries.SetResponseRatioNull(elemPeakID);
                                    }
                                    if (istd != 0)
                                    {
                                        calInfo.CalY += (double)elemPeakDataSeries.GetResponseRatio(elemPeakID);
                                    }
                                }
                                else
                                {
                                    calInfo.CalY += (double)elemPeakDataSeries.GetResponseRatio(elemPeakID);
                                }
                                if (istd != 0)
                                {
                                    ratio = (double)elemPeakDataSeries.GetResponseRatio(elemPeakID);
                                    calInfo.CalYRep.Add(ratio);
                                    calInfo.ISTDResp += (1.0 / (ratio / rawCps));
                                }
                            }
                            // Sum of squared ratios for the SD formula. It matches the ratios
                            // summed into CalY when those were computed here as raw/ISTD.
                            squared[elemRow.TuneStep - 1, (int)elemRow.MZ - 1] += 
                                (rawCps / istd) * (rawCps / istd);
                        }
                        else
                        {
                            // Without an ISTD the raw response itself is averaged, so CalY equals
                            // RawCalY before rounding.
                            rawCps = analyteSampleIsTimeChart ? elemPeakRow.TargetResponse : Math.Round(elemPeakRow.CPS, NumDecimal);
                            calInfo.RawCalY += rawCps;
                            calInfo.CalY += rawCps;
                            calInfo.CalYRep.Add(rawCps);
                            squared[elemRow.TuneStep - 1, (int)elemRow.MZ - 1] += rawCps * rawCps;
                        }
                        // Counts the peaks that were not rejected; the final pass divides by it.
                        responseNo[elemRow.TuneStep - 1, (int)elemRow.MZ - 1]++;
                    }
                    // Re-adding under the same key stores the updated calInfo value together with
                    // the file names joined so far.
                    if (targetTable.ContainsKey(key))
                    {
                        targetTable.Remove(key);
                    }
                    calInfo.DataFileName = dataFileName.ToString();
                    targetTable.Add(key, calInfo);
                }
            }

            double SD;
            // Turns sums into averages and SD for each tune/mass pair seen.
            for (int i = 0; i < mzArray.Count; i++)
            {
                int t = (int)tuneArray[i] - 1;
                int m = (int)mzArray[i] - 1;
                key = string.Format("{0}_{1}", t + 1, m + 1);
                if (targetTable.ContainsKey(key))
                {
                    calInfo = (CalInfo)targetTable[key];
                    // With every peak rejected, responseNo is 0, so the divisions below give NaN;
                    // SetCalInfoToRow and _FillCalibrationRows screen NaN out.
                    if (responseNo[t, m] > 1)
                    {
                        if (!istdZero[t, m])
                        {
                            // Sample SD from sums: √((Σy² − (Σy)²/n)/(n−1)), with CalY still a sum
                            // here. For example, 10 and 12 give √((244 − 242)/1) ≈ 1.414.
                            SD = Math.Sqrt((squared[t, m] - calInfo.CalY * calInfo.CalY / responseNo[t, m]) / (responseNo[t, m] - 1));
                        }
                        else
                        {
                            SD = double.MaxValue;
                        }
                    }
                    else
                    {
                        // One replicate gives SD 0.
                        SD = 0;
                    }
                    if (!istdZero[t, m])
                    {
                        // Mean CalY; for time-resolved data without an ISTD it is rounded to a
                        // whole number.
                        calInfo.CalY /= responseNo[t, m];
                        if (!useCustISTD[t, m])
                        {
                            // Analyte Sample may be digit of ~.99999999
                            // So, cannot set calInfo.CalY = Math.floor(calInfo.CalY + 0.5);
                            calInfo.CalY = (analyteSampleIsTimeChart) ? 
                                Math.Round(calInfo.CalY, 0) : calInfo.CalY;
                        }
                    }
                    else
                    {
                        // A zero ISTD makes the mean meaningless, so MaxValue marks the pair
                        // invalid.
                        calInfo.CalY = double.MaxValue;
                    }
                    // RawCalY is always averaged, and rounded for time-resolved data.
                    calInfo.RawCalY /= responseNo[t, m];
                    if (analyteSampleIsTimeChart)
                    {
                        calInfo.RawCalY = Math.Round(calInfo.RawCalY, 0);
                    }
                    // ISTD response is averaged only for ISTD-corrected pairs.
                    if (useCustISTD[t, m])
                    {
                        calInfo.ISTDResp /= responseNo[t, m];
                    }
                    calInfo.SD = SD;
                    targetTable.Remove(key);
                    targetTable.Add(key, calInfo);
                }
             }
            return targetTable;
        }

        /// <summary>
        /// The chromatogram counterpart of GetCalibData. It uses only each compound's primary hit
        /// peak and keys entries by compound ID. For each level it computes a response factor
        /// chromLevelRF from areas and concentrations; it computes no SD and sets no CalY.
        /// </summary>
        private Hashtable ChromGetCalibData(short analyteSampleID, short calibSampleID, int calLevel, bool useAverage, ref bool levelExist)
        {
            bool analyteSampleIsTimeChart = this.IsTimeChart(analyteSampleID);
            if (!useAverage && analyteSampleIsTimeChart != IsTimeChart(calibSampleID))
            {
                throw new ApplicationCommandException(string.Format(Resources.Msg_DataTypeDoesntMatch,
                    analyteSampleID, calibSampleID));
            }
            Hashtable targetTable = new Hashtable();
            CalInfo calInfo;
            string key;
            QuantitationDataSet.BatchRow analyteSampleRow = this.m_quant.GetSampleRow(m_batchID, analyteSampleID);
            ArrayList mzArray = new ArrayList();
            ArrayList tuneArray = new ArrayList();
            // The per-pair arrays become dictionaries keyed by compound ID, because entries are by
            // compound and not by tune/mass.
            Dictionary<short, int> calibNum = new Dictionary<short, int>();
            Dictionary<short, int> responseNo = new Dictionary<short, int>();
            Dictionary<short, double> squared = new Dictionary<short, double>();
            Dictionary<short, bool> useCustISTD = new Dictionary<short, bool>();
            Dictionary<short, bool> istdZero = new Dictionary<short, bool>();
            StringBuilder dataFileName = new StringBuilder("");

            string findQuery = !useAverage ?
                 string.Format("BatchID={0} AND SampleID={1}",
                 this.m_batchID, calibSampleID) :
                 string.Format("BatchID={0} AND LevelName='{1}'",
                 m_batchID, calLevel);
            QuantitationDataSet.BatchRow[] batchRows =
                (QuantitationDataSet.BatchRow[])this.m_quant.Batch.Select(findQuery);

            if (batchRows.Length == 0)
            {
                levelExist = false;
            }
            else
            {
                int disabledSampleCount = 0;
                foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
                {
                    if (IcpBatchUtilities.IsSampleDisabled(batchRow))
                    {
                        disabledSampleCount++;
                    }
                }
                levelExist = (batchRows.Length != disabledSampleCount) ? true : false;
            }
            if (!levelExist)
            {
                return targetTable;
            }

            foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                if (IcpBatchUtilities.IsSampleDisabled(batchRow))
                {
                    continue;
                }

                if (targetTable.ContainsKey("SampleType"))
                {
                    if (!batchRow.SampleType.Equals((string)targetTable["SampleType"]))
                    {
                        throw new ApplicationCommandException(string.Format(
                            Resources.Msg_SampleTypeDoesntMatch, batchRow.SampleType));
                    }
                }
                else
                {
                    targetTable.Add("SampleType", batchRow.SampleType);
                }

                if (dataFileName.Length == 0)
                {
                    dataFileName.Append(batchRow.DataFileName);
                }
                else
                {
                    dataFileName.Append("," + batchRow.DataFileName);
                }

                QuantitationDataSet.TargetCompoundRow[] elemRows = batchRow.GetTargetCompoundRows();
                foreach (QuantitationDataSet.TargetCompoundRow elemRow in elemRows)
                {
                    // These per-compound counters are reset for every standard row read.
                    calibNum[elemRow.CompoundID] = 0;
                    responseNo[elemRow.CompoundID] = 1;

                    // Skip compounds whose FQUsedFlag is not set
                    if (!elemRow.FQUsedFlag)
                    {
                        continue;
                    }

                    findQuery = string.Format(
                        "BatchID={0} AND CalibrationID={1} AND CompoundID={2} AND LevelName='{3}'", 
                        this.m_batchID, analyteSampleRow.CalibrationID, elemRow.CompoundID, calLevel);
                    QuantitationDataSet.CalibrationRow[] calibRows =
                        (QuantitationDataSet.CalibrationRow[])m_quant.Calibration.Select(findQuery);
                    if (calibRows.Length == 0)
                    {
                        continue;
                    }

                    if (calibNum[elemRow.CompoundID] == 0)
                    {
                        mzArray.Add(Convert.ToInt32(elemRow.MZ));
                        tuneArray.Add(Convert.ToInt32(elemRow.TuneStep));
                    }
                    calibNum[elemRow.CompoundID] = 1;
                    // The table key is the compound ID alone; for example "12".
                    key = string.Format("{0}", elemRow.CompoundID);
                    if (targetTable.ContainsKey(key))
                    {
                        calInfo = (CalInfo)targetTable[key];
                    }
                    else
                    {
                        calInfo = new CalInfo();
                        calInfo.CalYRep = new ArrayList();
                        targetTable.Add(key, calInfo);
                    }

                    if (calibRows[0].IsLevelConcentrationNull())
                    {
                        calInfo.Conc = double.MaxValue;
                    }
                    else
                    {
                        calInfo.Conc = calibRows[0].LevelConcentration;
                    }

                    // As in GetCalibData, stored ISTD change info replaces the row's ISTD mass and
                    // ISTD compound.
                    bool hasStoredIstdData = false;
                    string ISTDMz = elemRow.ISTDMZ;
                    ISTDChangeInfo storedIstdInfo;
                    if (this.m_executionInfo.ISTDChangeInfoCollection.HasCompoundIDFromSampleID(
                        analyteSampleID, elemRow.CompoundID, out storedIstdInfo))
                    {
                        ISTDMz = storedIstdInfo.ISTDMZ;
                        hasStoredIstdData = true;
                    }

                    useCustISTD[elemRow.CompoundID] = (ISTDMz != "");

                    PeakDataSeries elemPeakDataSeries =
                        this.m_executionInfo.ISTDChangeInfoCollection.GetPeakDataSeries(analyteSampleID, elemRow.CompoundID, calLevel);

                    QuantitationDataSet.PeakRow[] elemPeakRows = elemRow.GetPeakRowsByFK_TargetCompound_Peak();
                    // Without a primary hit, no peak contributes and the entry keeps only Conc and
                    // its file names.
                    if (!elemRow.IsPrimaryHitPeakIDNull())
                    {
                        foreach (QuantitationDataSet.PeakRow elemPeakRow in elemPeakRows)
                        {
                            short elemPeakID = elemPeakRow.PeakID;

                            // Only the primary hit peak is used; all other peaks are ignored.
                            if (elemRow.PrimaryHitPeakID != elemPeakID)
                            {
                                continue;
                            }

                            if (elemPeakRow.Reject)
                            {
                                calInfo.CalYRep.Add(double.MaxValue);
                                continue;
                            }
                            else
                            {
                                // Same detector-mode merge as GetCalibData, without the reset for
                                // a null mode.
                                if (calInfo.DetMode == null)
                                {
                                    calInfo.DetMode = elemPeakRow.DetectorMode;
                                }
                                else if (calInfo.DetMode != DetectorMode.Overrange.ToString())
                                {
                                    if (elemPeakRow.DetectorMode == DetectorMode.Overrange.ToString())
                                    {
                                        calInfo.DetMode = elemPeakRow.DetectorMode;
                                    }
                                    else if (calInfo.DetMode != elemPeakRow.DetectorMode)
                                    {
                                        calInfo.DetMode = DetectorMode.Mixed.ToString();
                                    }
                                }
                            }

                            // Unused stays in place when the ISTD area or concentration cannot be
                            // found, which then marks the ISTD as missing.
                            double istdArea = Unused;
                            double istdConc = Unused;

                            if (ISTDMz != "")
                            {
                                istdZero[elemRow.CompoundID] = false;

                                QuantitationDataSet.TargetCompoundRow istdElem = null;
                                try
                                {
                                    // The ISTD compound row is taken from the same standard sample
                                    // as the analyte peak.
                                    if (!hasStoredIstdData)
                                    {
                                        istdElem = this.m_quant.GetCompoundRow(
                                            elemRow.BatchID, elemRow.SampleID, elemRow.ISTDCompoundID);
                                    }
                                    else
                                    {
                                        istdElem = this.m_quant.GetCompoundRow(
                                            elemRow.BatchID, elemRow.SampleID, storedIstdInfo.ISTDCompoundID);
                                    }
                                    // Area comes from the ISTD's primary hit TargetResponse;
                                    // concentration from its ISTDConcentration, which the Prep
                                    // methods fill.
                                    if (istdElem != null)
                                    {
                                        if (!istdElem.IsPrimaryHitPeakIDNull())
                                        {
                                            QuantitationDataSet.PeakRow istdPeakRow =
                                                this.m_quant.Peak.FindByBatchIDSampleIDCompoundIDPeakID(
                                                istdElem.BatchID, istdElem.SampleID,
                                                istdElem.CompoundID, istdElem.PrimaryHitPeakID);
                                            if (istdPeakRow != null && !istdPeakRow.IsTargetResponseNull())
                                            {
                                                istdArea = istdPeakRow.TargetResponse;
                                            }
                                        }
                                        if (!istdElem.IsISTDConcentrationNull())
                                        {
                                            istdConc = istdElem.ISTDConcentration;
                                        }
                                    }
                                    // Either value missing flags the compound, so its response
                                    // factor becomes Unused.
                                    if (istdArea == Unused || istdConc == Unused)
                                    {
                                        istdZero[elemRow.CompoundID] = true;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw new ApplicationCommandException(Resources.Msg_IstdCalcFailure + ex.Message, ex);
                                }
                                double rawCps = elemPeakRow.TargetResponse;
                                calInfo.RawCalY += rawCps;
                                if (calInfo.Conc == Unused || istdZero[elemRow.CompoundID])
                                {
                                    calInfo.chromLevelRF = Unused;
                                }
                                else
                                {
                                    // RF = area / conc × ISTD conc / ISTD area; for example
                                    // 5000/10 × 2/1000 = 1. A zero concentration or ISTD area
                                    // gives +∞ for a non-negative area, −∞ otherwise.
                                    calInfo.chromLevelRF = ((0 != calInfo.Conc) && (0 != istdArea)) ?
                                        rawCps / calInfo.Conc * istdConc / istdArea :
                                        (rawCps >= 0) ? double.PositiveInfinity : double.NegativeInfinity;
                                }
                                // ISTD areas are summed and not averaged.
                                if (istdArea != Unused)
                                {
                                    calInfo.ISTDResp += istdArea;
                                }
                            }
                            else
                            {
                                double rawCps = elemPeakRow.TargetResponse;
                                calInfo.RawCalY += rawCps;
                                if (calInfo.Conc == Unused)
                                {
                                    calInfo.chromLevelRF = Unused;
                                }
                                else
                                {
                                    // Without an ISTD, RF = area / conc; for example 5000/10 =
                                    // 500. A zero concentration gives ±∞ by the sign of the area.
                                    calInfo.chromLevelRF = (0 != calInfo.Conc) ?
                                        rawCps / calInfo.Conc :
                                        (rawCps >= 0) ? double.PositiveInfinity : double.NegativeInfinity;
                                }
                            }
                            responseNo[elemRow.CompoundID]++;
                        }
                    }

                    if (targetTable.ContainsKey(key))
                    {
                        targetTable.Remove(key);
                    }
                    calInfo.DataFileName = dataFileName.ToString();
                    targetTable.Add(key, calInfo);
                }
            }

            return targetTable;
        }

        /// <summary>
        /// Fits one compound of one calibration. It returns without changes for a missing compound,
        /// an ISTD compound, an unused compound, or a calibration with no rows for it; otherwise it
        /// fits and fills every level of the compound.
        /// </summary>
        private void FillCalcuratedConc(short sampleID, short compoundID, short calibrationID,
            bool timeChart, bool isStdAdd, bool convertToExtCal, Hashtable[] LevelCalInfo)
        {
            // Missing compound, ISTD compound or unused compound means no fit.
            QuantitationDataSet.TargetCompoundRow elementRow =
                m_quant.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchID, sampleID, compoundID);
            if (elementRow == null || elementRow.ISTDFlag || !elementRow.FQUsedFlag)
            {
                return;
            }
            // All levels of this compound in the calibration, in Select order.
            string findQuery = string.Format(
                "BatchID={0} AND CalibrationID={1} AND CompoundID={2}",
                this.m_batchID, calibrationID, elementRow.CompoundID);
            QuantitationDataSet.CalibrationRow[] calibrationRow =
                (QuantitationDataSet.CalibrationRow[])m_quant.Calibration.Select(findQuery);
            if (calibrationRow.Length <= 0)
            {
                return;
            }

            // A new CalculatedData per call, so blank and count state starts clean.
            CalculatedData data = new CalculatedData(elementRow, isStdAdd, convertToExtCal);
            CalculateConc(data, LevelCalInfo, calibrationRow);
            // For resloped calibrations each call stores m_curveFit's intercept, and a later call
            // for the same compound overwrites it.
            if (this.m_executionInfo.ReslopedCalibIDs.Contains(calibrationID))
            {
                StoreIntercept(calibrationID, compoundID, this.m_curveFit);
            }
        }

        /// <summary>
        /// Same as the single-compound overload, for every non-ISTD compound of the sample with
        /// FQUsedFlag set.
        /// </summary>
        private void FillCalcuratedConc(short sampleID, short calibrationID,
            bool timeChart, bool isStdAdd, bool convertToExtCal, Hashtable[] LevelCalInfo)
        {
            string findQuery = string.Format("BatchID={0} AND SampleID={1}", this.m_batchID, sampleID);
            QuantitationDataSet.TargetCompoundRow[] elementRows =
                (QuantitationDataSet.TargetCompoundRow[])m_quant.TargetCompound.Select(findQuery);

            foreach (QuantitationDataSet.TargetCompoundRow elementRow in elementRows)
            {
                if (elementRow.ISTDFlag || !elementRow.FQUsedFlag)
                {
                    continue;
                }
                findQuery = string.Format(
                    "BatchID={0} AND CalibrationID={1} AND CompoundID={2}",
                    this.m_batchID, calibrationID, elementRow.CompoundID);
                QuantitationDataSet.CalibrationRow[] calibrationRows =
                    (QuantitationDataSet.CalibrationRow[])m_quant.Calibration.Select(findQuery);
                if (calibrationRows.Length <= 0)
                {
                    continue;
                }

                // One CalculatedData per compound; the shared m_curveFit is refitted each time.
                CalculatedData data = new CalculatedData(elementRow, isStdAdd, convertToExtCal);
                CalculateConc(data, LevelCalInfo, calibrationRows);
                if (this.m_executionInfo.ReslopedCalibIDs.Contains(calibrationID))
                {
                    StoreIntercept(calibrationID, elementRow.CompoundID, this.m_curveFit);
                }
            }
        }

        /// <summary>
        /// Counts usable levels, fits, then writes back calculated concentrations. With no usable
        /// level it only sets the status to IncompleteCalibrationData and does not fit.
        /// </summary>
        private void CalculateConc(CalculatedData data, Hashtable[] levelCalInfo, QuantitationDataSet.CalibrationRow[] calibRows)
        {
            // Also sets BkgY to the mean CalY of levels with concentration -1.
            _SetDataCount(data, levelCalInfo, calibRows);
            if (data.Count == 0)
            {
                data.CurveFitStatus = CurveFitStatus.IncompleteCalibrationData.ToString();
                return;
            }

            _FitCalibrationCurve(data, levelCalInfo, calibRows);
            _FillCalibrationRows(data, levelCalInfo, calibRows);
        }

        /// <summary>
        /// Decides which levels take part in the fit and averages the background. For example,
        /// levels at -1 (CalY 50), 0, 10 and 100 under originBlankOffset give Count 2 and BkgY 50;
        /// under another origin the zero level also counts, giving 3.
        /// </summary>
        private void _SetDataCount(CalculatedData data, Hashtable[] levelCalInfo, QuantitationDataSet.CalibrationRow[] calibRows)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose,
                    "Enter - _SetDataCount", IcpCalibTools.CatEnter);

                double sum = 0;
                int cnt = 0;
                Hashtable levelCalInfoTable;

                foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
                {
                    // Disabled levels still count when converting a standard addition to an
                    // external calibration.
                    if (!calibRow.LevelEnable && !data.ConvertToExtCal)
                    {
                        continue;
                    }

                    // LevelName "3" maps to index 2; a level without a table is skipped.
                    if (levelCalInfo[Convert.ToInt32(calibRow.LevelName) - 1] == null)
                    {
                        continue;
                    }
                    levelCalInfoTable = levelCalInfo[Convert.ToInt32(calibRow.LevelName) - 1];

                    if (calibRow.IsLevelConcentrationNull())
                    {
                        continue;
                    }
                    // With originBlankOffset, zero-concentration levels are not counted as fit points.
                    // They are handled as blanks in _FitCalibrationCurve.
                    if (data.CFOrigin == IcpCurveFitOrigin.originBlankOffset && calibRow.LevelConcentration == 0)
                    {
                        continue;
                    }
                    // Invalid responses (MaxValue) are left out of both the count and the
                    // background.
                    if (((CalInfo)levelCalInfoTable[data.ElemKey]).CalY == double.MaxValue)
                    {
                        continue;
                    }
                    // Concentration -1 marks a background level: it is averaged into BkgY and not
                    // fitted.
                    if (calibRow.LevelConcentration == -1)
                    {
                        if (levelCalInfoTable.ContainsKey(data.ElemKey))
                        {
                            sum += ((CalInfo)levelCalInfoTable[data.ElemKey]).CalY;
                            cnt++;
                        }
                        continue;
                    }
                    // Only levels that reach this line count as fit points; _FitCalibrationCurve
                    // sizes its arrays by this count.
                    data.Count += 1;
                }
                // BkgY stays 0 when there is no background level.
                if (cnt > 0)
                {
                    data.BkgY = sum / cnt;
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose,
                    "Finish - _SetDataCount", IcpCalibTools.CatFinish);
            }
        }

        /// <summary>
        /// Builds the fit points with the background subtracted, collects blank statistics, checks
        /// whether weighting is possible, and runs the fitter.
        /// </summary>
        private void _FitCalibrationCurve(CalculatedData data, Hashtable[] levelCalInfo, QuantitationDataSet.CalibrationRow[] calibRows)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose,
                    "Enter - _FitCalibrationCurve", IcpCalibTools.CatEnter);
                Hashtable levelCalInfoTable;
                // Sized by the count from _SetDataCount; this pass also requires LevelResponse, so
                // it may fill fewer points and the arrays are trimmed afterwards.
                double[] x = new double[data.Count];
                double[] y = new double[data.Count];
                double[] errors = new double[data.Count];
                List<double> blankYsList = new List<double>();
                // Count is reused as the write index into x, y and errors.
                data.Count = 0;
                foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
                {
                    if (!calibRow.LevelEnable && !data.ConvertToExtCal)
                    {
                        continue;
                    }

                    if (levelCalInfo[Convert.ToInt32(calibRow.LevelName) - 1] == null)
                    {
                        continue;
                    }
                    levelCalInfoTable = levelCalInfo[Convert.ToInt32(calibRow.LevelName) - 1];
                    // Levels without a written response, or with an invalid CalY, are not used.
                    if (calibRow.IsLevelConcentrationNull() ||
                        calibRow.IsLevelResponseNull() ||
                        ((CalInfo)levelCalInfoTable[data.ElemKey]).CalY == double.MaxValue)
                    {
                        continue;
                    }

                    // Every zero-concentration level adds its SD to BlankSD; the first one
                    // replaces the Unused start value.
                    if (calibRow.LevelConcentration == 0)
                    {
                        data.NumBlank += 1;
                        if (data.NumBlank == 1)
                        {
                            data.BlankSD = ((CalInfo)levelCalInfoTable[data.ElemKey]).SD;
                        }
                        else
                        {
                            data.BlankSD += ((CalInfo)levelCalInfoTable[data.ElemKey]).SD;
                        }
                    }

                    // Under originBlankOffset, zero-concentration levels feed the blank values
                    // instead of the fit points.
                    if (data.CFOrigin == IcpCurveFitOrigin.originBlankOffset && calibRow.LevelConcentration == 0)
                    {
                        if (!(double.IsNaN(((CalInfo)levelCalInfoTable[data.ElemKey]).CalY)
                            || ((CalInfo)levelCalInfoTable[data.ElemKey]).CalY == double.MaxValue))
                        {
                            if (data.NumBlank == 1)
                            {
                                data.BlankY = ((CalInfo)levelCalInfoTable[data.ElemKey]).CalY;
                            }
                            else
                            {
                                data.BlankY += ((CalInfo)levelCalInfoTable[data.ElemKey]).CalY;
                            }

                            // Each blank response, less the background, goes to the blank list
                            // that the originBlankOffset fit overloads receive.
                            blankYsList.Add(((CalInfo)levelCalInfoTable[data.ElemKey]).CalY - data.BkgY);

                            // BlankY collects blank minus background. For example, blanks 30 and
                            // 34 with BkgY 10 give 20, then 44, and 22 after the division by
                            // NumBlank.
                            data.BlankY -= data.BkgY;
                        }
                    }
                    else if (calibRow.LevelConcentration != -1)
                    {
                        // Any other level except background becomes a point; under other origins
                        // zero-concentration levels are ordinary points.
                        x[data.Count] = calibRow.LevelConcentration;
                        errors[data.Count] = ((CalInfo)levelCalInfoTable[data.ElemKey]).SD;
                        if (errors[data.Count] == double.MaxValue)
                        {
                            errors[data.Count] = 0.0;
                        }

                        y[data.Count] = ((CalInfo)levelCalInfoTable[data.ElemKey]).CalY;
                        // The fit is made on responses with the background removed.
                        y[data.Count] -= data.BkgY;
                        data.Count += 1;
                    }
                }
                // Shrinks the arrays to the points actually filled.
                Array.Resize(ref x, data.Count);
                Array.Resize(ref y, data.Count);
                Array.Resize(ref errors, data.Count);
                // Averaged only if at least one blank was seen; otherwise the Unused value
                // remains.
                if (data.BlankSD != double.MaxValue)
                {
                    data.BlankSD /= data.NumBlank;
                }
                if (data.BlankY != double.MaxValue)
                {
                    data.BlankY /= data.NumBlank;
                }

                // Blank responses minus background, passed to the blank-offset fit overloads.
                data.BlankYArray = blankYsList.ToArray();

                // 重みつきだというのに傾きがマイナス値をとる場合に
                // 重み付け無し(=Equal)のパターンで計算を実施する。
                if (data.CFWeight == IcpCurveFitWeighting.weightOneOverSDSquared)
                {
                    // 1/SD² weighting is checked on the SD array; other weights are checked on the
                    // points themselves.
                    if (!this.m_curveFit.IsWeightingPossible(errors, data.CFType, data.CFWeight, data.CFOrigin))
                    {
                        data.CFWeight = IcpCurveFitWeighting.weightEqual;
                    }
                }
                else
                {
                    if (!this.m_curveFit.IsWeightingPossible(x, y, data.CFType, data.CFWeight, data.CFOrigin))
                    {
                        data.CFWeight = IcpCurveFitWeighting.weightEqual;
                    }
                }

                try
                {
                    // originBlankOffset with blanks uses the overloads that take the blank responses.
                    // Otherwise the origin mode is passed straight to the fitter.
                    if (data.CFOrigin == IcpCurveFitOrigin.originBlankOffset && data.BlankYArray.Length > 0)
                    {
                        // Under blank offset with blanks, 1/SD² weighting uses the overload that
                        // takes errors; other weightings pass the weighting.
                        if (data.CFWeight != IcpCurveFitWeighting.weightOneOverSDSquared)
                        {
                            m_curveFit.Fit(x, y, data.BlankYArray, data.CFType, data.CFWeight);
                        }
                        else
                        {
                            m_curveFit.Fit(x, y, errors, data.BlankYArray, data.CFType);
                        }
                    }
                    else if (data.CFWeight != IcpCurveFitWeighting.weightOneOverSDSquared)
                    {
                        // Without blank values the origin mode, originBlankOffset included, is
                        // passed straight to the fitter.
                        m_curveFit.Fit(x, y, data.CFType, data.CFWeight, data.CFOrigin);
                    }
                    else
                    {
                        m_curveFit.Fit(x, y, errors, data.CFType, data.CFOrigin);
                    }
                }
                catch (ArgumentException arg)
                {
                    // Only ArgumentException is caught and traced; anything else propagates after
                    // the Finish trace.
                    Trace.WriteLineIf(ts.TraceError, "CurveFit Failed: " + arg.Message);
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose,
                    "Finish - _FitCalibrationCurve", IcpCalibTools.CatFinish);
            }
        }

        /// <summary>
        /// Back-calculates each usable level's concentration from the fit. Under standard addition
        /// it also derives the added amount and rewrites level concentrations and enable flags when
        /// converting to an external calibration.
        /// </summary>
        private void _FillCalibrationRows(CalculatedData data, Hashtable[] levelCalInfo, QuantitationDataSet.CalibrationRow[] calibRows)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose,
                    "Enter - _FillCalibrationRows", IcpCalibTools.CatEnter);

                // Nothing is written when the fitter reports no solution.
                if (!this.m_curveFit.IsSolved)
                {
                    return;
                }
                data.Count = 0;

                Hashtable levelCalInfoTable;
                // Becomes false if any level has concentration 0; the auto-reject below runs only
                // in that case.
                bool chromatogram = true;
                foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
                {
                    if (!calibRow.IsLevelConcentrationNull() && calibRow.LevelConcentration == 0)
                    {
                        chromatogram = false;
                    }
                }

                foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
                {
                    // Disabled levels lose their calculated concentration unless converting.
                    if (!calibRow.LevelEnable && !data.ConvertToExtCal)
                    {
                        calibRow.SetCalculatedConcNull();
                        continue;
                    }

                    if (calibRow.IsLevelConcentrationNull() ||
                        calibRow.IsLevelResponseNull() ||
                        levelCalInfo[Convert.ToInt32(calibRow.LevelName) - 1] == null)
                    {
                        continue;
                    }

                    levelCalInfoTable = levelCalInfo[Convert.ToInt32(calibRow.LevelName) - 1];

                    if (((CalInfo)levelCalInfoTable[data.ElemKey]).CalY == double.MaxValue ||
                        double.IsNaN(((CalInfo)levelCalInfoTable[data.ElemKey]).CalY))
                    {
                        continue;
                    }

                    // Standard addition, not converted: the background is subtracted before
                    // inverting, as it was when the points were fitted. An undefined B or C is
                    // passed as 0.
                    if (data.StdAdd && !data.ConvertToExtCal)
                    {
                        calibRow.CalculatedConc = this.m_curveFit.EvaluateInverseFitFunction(
                            ((CalInfo)levelCalInfoTable[data.ElemKey]).CalY - data.BkgY,
                            data.CFType, data.CFOrigin,
                            this.m_curveFit.A,
                            this.m_curveFit.IsDefinedB() ? this.m_curveFit.B : 0,
                            this.m_curveFit.IsDefinedC() ? this.m_curveFit.C : 0);
                    }
                    else
                    {
                        // Otherwise the level's CalY is inverted as it is.
                        calibRow.CalculatedConc = this.m_curveFit.EvaluateInverseFitFunction(
                            ((CalInfo)levelCalInfoTable[data.ElemKey]).CalY,
                            data.CFType, data.CFOrigin,
                            this.m_curveFit.A,
                            this.m_curveFit.IsDefinedB() ? this.m_curveFit.B : 0,
                            this.m_curveFit.IsDefinedC() ? this.m_curveFit.C : 0);
                    }
                    // The extreme values from the inverse are stored as NaN.
                    if (calibRow.CalculatedConc == double.MaxValue ||
                        calibRow.CalculatedConc == double.MinValue)
                    {
                        calibRow.CalculatedConc = double.NaN;
                    }

                    // The added amount is minus the concentration at zero response. For example, y
                    // = 2x + 10 inverts 0 to −5, giving 5. It is recomputed for each row with the
                    // same result.
                    if (data.StdAdd)
                    {
                        data.StdAddQuantValue = -this.m_curveFit.EvaluateInverseFitFunction(0,
                            data.CFType, data.CFOrigin,
                            this.m_curveFit.A,
                            this.m_curveFit.IsDefinedB() ? this.m_curveFit.B : 0,
                            this.m_curveFit.IsDefinedC() ? this.m_curveFit.C : 0);
                    }

                    // Under blank offset the blank level's concentration becomes the added amount
                    // when converting, else 0.
                    if (data.CFOrigin == IcpCurveFitOrigin.originBlankOffset &&
                        calibRow.LevelConcentration == 0)
                    {
                        if (data.StdAdd)
                        {
                            if (data.ConvertToExtCal)
                            {
                                // When converting to an external calibration under originBlankOffset,
                                // the blank level takes the standard-addition amount as its
                                // concentration.
                                calibRow.LevelConcentration = data.StdAddQuantValue;
                            }
                            else
                            {
                                calibRow.LevelConcentration = 0;
                            }
                        }
                        else
                        {
                            calibRow.LevelConcentration = 0;
                        }
                    }
                    else
                    {
                        if (data.StdAdd)
                        {
                            // A background level (-1) is skipped and not counted; when converting,
                            // its concentration becomes 0.
                            if (calibRow.LevelConcentration == -1)
                            {
                                if (!data.ConvertToExtCal)
                                {
                                    continue;
                                }
                                calibRow.LevelConcentration = 0;
                                continue;
                            }
                            else if (data.ConvertToExtCal)
                            {
                                // Converting shifts each spike by the added amount; for example 10
                                // plus 5 becomes 15.
                                calibRow.LevelConcentration += data.StdAddQuantValue;
                                // For the consideration of ThroughZero and AutoReject
                                // [HIT]/[MISS], [+]/[+1]
                                // CPS, CalY < 0
                                // When NonCal Blank[MISS] is AutoRejected, curve is Destroyed => AutoReject Nonlaw levels.
                                if (data.CFOrigin == IcpCurveFitOrigin.originBlankOffset && !chromatogram)
                                {
                                    // Under blank offset with a zero level present: if both blank
                                    // and added amount are 0, the level is enabled. Otherwise a
                                    // level not yet auto-rejected is disabled. Both cases set
                                    // AutoRejectDone, so later passes and CopyRejectFlags leave
                                    // the flag as it is.
                                    if (data.BlankY == 0 && data.StdAddQuantValue == 0)
                                    {
                                        calibRow.LevelEnable = true;
                                        calibRow.AutoRejectDone = true;
                                    }
                                    else if (calibRow.IsAutoRejectDoneNull() || !calibRow.AutoRejectDone)
                                    {
                                        calibRow.LevelEnable = false;
                                        calibRow.AutoRejectDone = true;
                                    }
                                }
                            }
                        }

                        data.Count += 1;
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose,
                    "Finish - _FillCalibrationRows", IcpCalibTools.CatFinish);
            }
        }

        /// <summary>
        /// Builds the chromatogram reslope tables for the sample that this calibration calibrates;
        /// ChromReslope must follow for the same calibration.
        /// </summary>
        public void PrepChromReslope(short compoundID, short calibrationId)
        {
            short sampleId = this.GetCalibratedSampleId(calibrationId);

            int maxLevelCount = this.GetMaxCalLevel(this.m_batchID, calibrationId);
            this.m_ChromLevelReslopeInfo =
                new Dictionary<string, Hashtable>();
            // Reslope samples and level are chosen by GetReslopeSampleIDs; averaging is not
            // supported here.
            ChromCreateLevelReslopeInfo(this.m_ChromLevelReslopeInfo, false, sampleId, calibrationId);
        }

        /// <summary>
        /// Stores the intercept of the caller's fit (only if it is solved and linear), then
        /// rewrites the calibration rows from the tables made by PrepChromReslope.
        /// </summary>
        public void ChromReslope(short compoundID, short calibrationId, IcpCurveFit curveFit)
        {
            short sampleID = this.GetCalibratedSampleId(calibrationId);
            StoreIntercept(calibrationId, compoundID, curveFit);
            ChromExecReslope(false, sampleID, compoundID, calibrationId,
                m_ChromLevelReslopeInfo);
        }


        /// <summary>
        /// Drops the correction object and the saved peak keys; the Prep methods call it so neither
        /// outlives an execution info.
        /// </summary>
        public void ReleaseCorrectionData()
        {
            if (this.m_icpCorrection != null)
            {
                this.m_icpCorrection = null;
            }
            if (this.m_dummyPeakKeyList != null)
            {
                this.m_dummyPeakKeyList = null;
            }
        }

        /// <summary>
        /// Writes the backed-up standard paths back into the calibration rows of every linked
        /// calibration. Rows are paired with entries by position, so the calibration's rows must
        /// come back in the same count and order as when CreateBackup ran.
        /// </summary>
        public void RestoreBackupData()
        {
            string findQuery;
            CalBackup[] calBackupArray;
            int index;
            QuantitationDataSet.CalibrationRow[] calibrationRows;

            // Only calibrations with a backup are restored; CreateBackup makes none for a
            // calibration with no rows.
            foreach (short calibID in m_executionInfo.CalLinkedSamples.Keys)
            {
                if (this.m_backupList.ContainsKey(calibID))
                {
                    calBackupArray = (CalBackup[])this.m_backupList[calibID];
                    findQuery = string.Format("BatchID={0} AND CalibrationID={1}", this.m_batchID, calibID);
                    calibrationRows =
                        (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);
                    index = 0;
                    foreach (QuantitationDataSet.CalibrationRow calibrationRow in calibrationRows)
                    {
                        if (calBackupArray[index].StdFileName != null)
                        {
                            calibrationRow.CalibrationSTDPathName = calBackupArray[index].StdFileName;
                        }
                        else
                        {
                            calibrationRow.SetCalibrationSTDPathNameNull();
                        }
                        index++;
                    }
                }
            }
        }

        public void ClearBackupData()
        {
            this.m_backupList.Clear();
        }

        /// <summary>
        /// Returns the cached response table for a calibration's 1-based level, or null. It only
        /// reads caches filled by CreateLevelCalInfo and CreateLevelReslopeInfo; it never computes
        /// a table.
        /// </summary>
        public Hashtable GetCalibData(short calibrationID, int level, bool useAverage)
        {
            string elemKey;
            short calibSampleID;
            short analyteSampleID;

            if (useAverage)
            {
                elemKey = "-1" + "_" + System.Convert.ToString(level);
            }
            else
            {
                // CalSampleIdList keys use the 0-based level, as UpdateStdFilename stores them;
                // for example calibration 4, level 1 gives "4_0".
                string calibrationKey = string.Format("{0}_{1}", calibrationID, level - 1);
                if (this.m_executionInfo.CalSampleIdList.ContainsKey(calibrationKey))
                {
                    calibSampleID = this.m_executionInfo.CalSampleIdList[calibrationKey];
                }
                else
                {
                    // Fallback: the standard is found through the row whose LevelID is the 0-based
                    // level, by matching its CalibrationSTDPathName against batch DataFileName,
                    // and the result is cached.
                    string findQuery = string.Format("BatchID={0} AND CalibrationID={1} AND LevelID={2}",
                        this.m_batchID, calibrationID, level - 1);
                    QuantitationDataSet.CalibrationRow[] calibRows =
                        (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);
                    if (calibRows.Length == 0 || calibRows[0].IsCalibrationSTDPathNameNull())
                    {
                        return null;
                    }
                    // Apostrophes are doubled for the filter syntax; for example a'b becomes a''b.
                    QuantitationDataSet.BatchRow[] batchRows =
                        (QuantitationDataSet.BatchRow[])this.m_quant.Batch.Select("DataFileName='" + calibRows[0].CalibrationSTDPathName.Replace("'", "''") + "'");
                    if (batchRows.Length == 0)
                    {
                        return null;
                    }
                    calibSampleID = batchRows[0].SampleID;
                    this.m_executionInfo.CalSampleIdList.Add(calibrationKey, calibSampleID);
                }
                elemKey = System.Convert.ToString(calibSampleID) + "_" + System.Convert.ToString(level);
            }


            ISTDChangeInfoCollection istdChangeInfoCollection = m_executionInfo.ISTDChangeInfoCollection;
            analyteSampleID = istdChangeInfoCollection.GetSampleIDFromCalibID(calibrationID);
            // For a calibration tied to an ISTD-change sample, only that sample's own cache is
            // consulted.
            if(analyteSampleID >= 0)
            {
                Hashtable cpsDict = istdChangeInfoCollection.GetCpsDict(analyteSampleID);
                if (cpsDict.ContainsKey(elemKey))
                {
                    return (Hashtable)cpsDict[elemKey];
                }
                else
                {
                    return null;
                }
            }

            // All other calibrations share m_cpsList.
            if (this.m_cpsList.ContainsKey(elemKey))
            {
                return (Hashtable)this.m_cpsList[elemKey];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// True when the sample is the calibrated sample of any linked calibration; false before
        /// any Prep call.
        /// </summary>
        public bool IsSampleForCalibRow(short sampleID)
        {
            if (m_executionInfo != null && m_executionInfo.CalLinkedSamples != null)
            {
                foreach (short calibrationId in m_executionInfo.CalLinkedSamples.Keys)
                {
                    if (sampleID == m_executionInfo.CalLinkedSamples[calibrationId])
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// If several calibrations link to the sample, the last one in key order is returned; -1
        /// means none.
        /// </summary>
        public short GetLinkedCalibrationID(short sampleId)
        {
            short ret = -1;

            if (m_executionInfo != null && m_executionInfo.CalLinkedSamples != null)
            {
                foreach (short calibrationId in m_executionInfo.CalLinkedSamples.Keys)
                {
                    if (sampleId == m_executionInfo.CalLinkedSamples[calibrationId])
                    {
                        ret = calibrationId;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Needs a prior Prep call, since it reads m_executionInfo.
        /// </summary>
        public bool IsReslopedCalibId(short calibrationId)
        {
            return this.m_executionInfo.ReslopedCalibIDs.Contains(calibrationId);
        }

        /// <summary>
        /// The calibration must be in CalExecSamples for the current run.
        /// </summary>
        public short GetCalibratedSampleId(short calibID)
        {
            return m_executionInfo.CalExecSamples[calibID];
        }

        /// <summary>
        /// Must be called after the Prep method, because Prep clears this field.
        /// </summary>
        public void SetIcpCorrection(IcpCorrection correction)
        {
            this.m_icpCorrection = correction;
        }

        #region 0.51
        /// <summary>Call functions that fills CPS values of ISTD,Analyte in Peak
        /// and Uptake % to Quantitation DataSet</summary>
        public void FillCalibTableForAllSamples(bool useAverage)
        {
            // Applies the custom-ISTD correction, then fills every calibration for all compounds.
            // Calibrations converted from a standard addition first copy the enable flags of their
            // source rows.
            this.ISTDSubtarctCustomPeakRows(useAverage);
            short stdAddCalibID;
            foreach (short calibrationID in m_executionInfo.CalExecSamples.Keys)
            {
                // A negative result means the calibration was not converted from a standard
                // addition.
                stdAddCalibID = this.m_executionInfo.GetStdAddCalibIDfromConvertedCalibID(calibrationID);
                if (stdAddCalibID >= 0)
                {
                    // copyAlways false keeps the flags of rows that auto-reject already decided.
                    this.CopyRejectFlags(stdAddCalibID, calibrationID, false);
                }
                FillCalibTableImpl(m_executionInfo.CalExecSamples[calibrationID], calibrationID, useAverage);
            }
        }

        /// <summary>
        /// As FillCalibTableForAllSamples, but only for calibrations whose calibrated sample is
        /// listed.
        /// </summary>
        public void FillCalibTableForSamples(bool useAverage, short[] sampleIds)
        {
            this.ISTDSubtarctCustomPeakRows(useAverage);
            List<short> sampleIdList = new List<short>();
            sampleIdList.AddRange(sampleIds);
            foreach (short calID in this.m_executionInfo.CalExecSamples.Keys)
            {
                short anaID = this.m_executionInfo.CalExecSamples[calID];
                if (!sampleIdList.Contains(anaID))
                {
                    continue;
                }
                short stdAddCalibID = this.m_executionInfo.GetStdAddCalibIDfromConvertedCalibID(calID);
                if (stdAddCalibID >= 0)
                {
                    this.CopyRejectFlags(stdAddCalibID, calID, false);
                }
                FillCalibTableImpl(anaID, calID, useAverage);
            }
        }

        /// <summary>
        /// All-compound version of the compound-specific FillCalibTableImpl: the same
        /// standard-addition and reslope branches, with the compound filter set to -1.
        /// </summary>
        private void FillCalibTableImpl(short sampleID, short calibrationID, bool useAverage)
        {
            int maxLevelCount = this.GetMaxCalLevel(this.m_batchID, calibrationID);
            Hashtable[] levelCalInfo = new Hashtable[maxLevelCount];
            Hashtable[] levelReslopedCalInfo = new Hashtable[maxLevelCount];
            Dictionary<string, Hashtable> levelReslopeInfo =
                new Dictionary<string, Hashtable>();
            // -1 reads and writes every compound of the sample.
            CreateLevelCalInfo(levelCalInfo, useAverage, sampleID, -1, calibrationID);
            ResetCalLevelNameForDisplay(calibrationID);
            if (this.m_executionInfo.ReslopedCalibIDs.Contains(calibrationID))
            {
                CreateLevelReslopeInfo(levelReslopeInfo, useAverage, sampleID, calibrationID);
            }

            QuantitationDataSet.BatchRow batchRow = this.m_quant.Batch.FindByBatchIDSampleID(this.m_batchID, sampleID);
            if (batchRow == null)
            {
                return;
            }

            bool timeChart = IsTimeChart(sampleID);
            bool isCalib = IsCalib(sampleID);

            // Same branch order as the single-compound version: the first fit stores the intercept
            // that ExecReslope needs.
            if (batchRow.CalibrationMethod == CalibrationMethod.StandardAddition.ToString())
            {
                if (isCalib)
                {
                    FillCalcuratedConc(sampleID, calibrationID, timeChart, true, false, levelCalInfo);
                }
                else
                {
                    FillCalcuratedConc(sampleID, calibrationID, timeChart, true, true, levelCalInfo);
                    if (this.m_executionInfo.ReslopedCalibIDs.Contains(calibrationID))
                    {
                        ExecReslope(useAverage, sampleID, calibrationID, levelReslopeInfo,
                            levelCalInfo, ref levelReslopedCalInfo);

                        FillCalcuratedConc(sampleID, calibrationID, timeChart, false, false,
                            levelReslopedCalInfo);
                    }
                    else
                    {
                        FillCalcuratedConc(sampleID, calibrationID, timeChart, false, false, levelCalInfo);
                    }
                }
            }
            else
            {
                FillCalcuratedConc(sampleID, calibrationID, timeChart, false, false, levelCalInfo);
                if (this.m_executionInfo.ReslopedCalibIDs.Contains(calibrationID))
                {
                    ExecReslope(useAverage, sampleID, calibrationID, levelReslopeInfo,
                        levelCalInfo, ref levelReslopedCalInfo);

                    FillCalcuratedConc(sampleID, calibrationID, timeChart, false, false,
                        levelReslopedCalInfo);
                }
            }

            Trace.WriteLineIf(ts.TraceInfo,
              string.Format("Calib data is filled: AnalyteSampleID={0}", sampleID));
        }
        #endregion

        #region PrepFillCalibTable
        /// <summary>
        /// Single-sample preparation: the execution info is built without a sample list, and ISTD
        /// concentrations are filled for that sample's ISTD compounds only. The remaining steps
        /// follow the same order as the other Prep methods.
        /// </summary>
        public void PrepFillCalibTable(short sampleID, bool useAverage, bool specificOrder)
        {
            if (!useAverage)
            {
                UpdateDateTimeList();
            }
            // A new execution info; ReleaseCorrectionData then clears any attached correction.
            m_executionInfo = new CalibExecutionInfo(m_quant, m_batchID, useAverage, specificOrder, m_qcWrapper);
            ReleaseCorrectionData();

            FillSampleISTDConc(sampleID);
            m_cpsList.Clear();
            m_dependentSampleList.Clear();

            this.ClearIntercept();

            CreateBackupForAllSamples();
            // Rewrites standard paths for all compounds, then applies custom concentrations by
            // those paths.
            UpdateStdFilenameForAllSamples(useAverage);

            this.m_istdCalc.RemoveVisCoefficientForAllSamples();

            // Calculate all cal coefficients from the samples to process.
            foreach (short calID in m_executionInfo.CalExecSamples.Keys)
            {
                GetSeqCustConcs(this.m_quant, this.m_batchID, calID);
                m_istdCalc.CalculateCalVisCoefficient(
                    m_executionInfo.CalExecSamples[calID], calID, true, useAverage);
            }
        }

        /// <summary>Prepare Method and data for FillCalibTableForAllSamples</summary>
        public void PrepFillCalibTableForAllSamples(bool useAverage, bool specificOrder)
        {
            // Prepares every sample of the batch in the same order as the other Prep methods, but
            // fills ISTD concentrations batch-wide.
            Trace.WriteLineIf(ts.TraceVerbose,
                "Enter - PrepFillCalibTableForAllSamples", IcpCalibTools.CatEnter);
            if (!useAverage)
            {
                UpdateDateTimeList();
            }
            m_executionInfo = new CalibExecutionInfo(m_quant, m_batchID, useAverage, specificOrder, m_qcWrapper);
            ReleaseCorrectionData();

            // Batch-wide fill with a concentration cache; unlike FillSampleISTDConc it does not
            // skip compounds by FQUsedFlag.
            FillSampleISTDConcForAllSamples();
            m_cpsList.Clear();
            m_dependentSampleList.Clear();
            this.ClearIntercept();
            CreateBackupForAllSamples();
            UpdateStdFilenameForAllSamples(useAverage);

            this.m_istdCalc.RemoveVisCoefficientForAllSamples();
            // Calculate all cal coefficients from the samples to process.
            foreach (short calID in m_executionInfo.CalExecSamples.Keys)
            {
                GetSeqCustConcs(this.m_quant, this.m_batchID, calID);
                m_istdCalc.CalculateCalVisCoefficient(
                    m_executionInfo.CalExecSamples[calID], calID, true, useAverage);
            }
            Trace.WriteLineIf(ts.TraceVerbose,
                "Finish - PrepFillCalibTableForAllSmaples", IcpCalibTools.CatFinish);
        }

        /// <summary>Fill Internal standard conc of all samples in the batch</summary>
        private void FillSampleISTDConcForAllSamples()
        {
            // Applies the same level rules as FillSampleISTDConc to every sample in the batch.
            int level = 1;
            bool isCalSample = false;
            string findQuery =
                string.Format("BatchID={0}", this.m_batchID);
            QuantitationDataSet.BatchRow[] batchRows =
                (QuantitationDataSet.BatchRow[])this.m_quant.Batch.Select(findQuery);

            // Marks "no row or null concentration"; misses are cached too, so each
            // calibration/compound/level is queried once.
            const double NotFound = double.PositiveInfinity;
            double calconc;
            Dictionary<string, double> concDictionary = new Dictionary<string, double>();
            QuantitationDataSet.CalibrationRow[] calRows;
            // level and isCalSample are set on every branch below for each row, so no value leaks
            // from the previous sample.
            foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                if (batchRow.IsISTDConcLevelNull())
                {
                    batchRow.ISTDConcLevel = 1;
                }

                if (IcpBatchUtilities.IsCalibCaregorySample(batchRow.SampleType, m_qcWrapper))
                {
                    isCalSample = true;
                    level = 1;
                    if (!batchRow.IsLevelNameNull()
                        && batchRow.LevelName != "")
                    {
                        level = Convert.ToInt32(batchRow.LevelName);
                    }
                }
                else if (batchRow.ISTDConcLevel == -1)
                {
                    isCalSample = false;
                    level = 1;
                }
                else
                {
                    isCalSample = true;
                    level = batchRow.ISTDConcLevel;
                }

                findQuery = string.Format("BatchID={0} AND SampleID={1} AND ISTDFlag=true",
                    this.m_batchID, batchRow.SampleID);
                QuantitationDataSet.TargetCompoundRow[] ISTDElemRows =
                    (QuantitationDataSet.TargetCompoundRow[])this.m_quant.TargetCompound.Select(findQuery);

                foreach (QuantitationDataSet.TargetCompoundRow elemRow in ISTDElemRows)
                {
                    // Cache key "calibrationID_compoundID_level"; for example calibration 3,
                    // compound 12, level 2 gives "3_12_2".
                    string key = batchRow.CalibrationID.ToString() + "_"
                        + elemRow.CompoundID.ToString() + "_" + level.ToString();
                    if (concDictionary.ContainsKey(key))
                    {
                        calconc = concDictionary[key];
                    }
                    else
                    {
                        findQuery = string.Format("BatchID={0} AND CalibrationID={1} AND CompoundID={2} AND LevelName='{3}'",
                            this.m_batchID, batchRow.CalibrationID, elemRow.CompoundID, level.ToString());
                        calRows =
                            (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);

                        // CalRow found and level conc is not null
                        if (calRows.Length > 0 && !calRows[0].IsLevelConcentrationNull())
                        {
                            calconc = calRows[0].LevelConcentration;
                        }
                        else
                        {
                            calconc = NotFound;
                        }
                        concDictionary.Add(key, calconc);
                    }

                    // As in FillSampleISTDConc, calibration-like samples take the concentration;
                    // others only when they have none.
                    if (calconc != NotFound)
                    {
                        // Currntly ISTD temp conc will be replaced by IstdConcLevel set
                        if (isCalSample || (!isCalSample && elemRow.IsISTDConcentrationNull()))
                        {
                            elemRow.ISTDConcentration = calconc;
                            continue;
                        }
                    }

                    // Without a level concentration, calibration-like samples are reset to null.
                    if (isCalSample)
                    {
                        elemRow.SetISTDConcentrationNull();
                    }
                }   // For each 
            }
        }
        #endregion

        #region For Backup
        /// <summary>
        /// Backs up the standard paths of every linked calibration before UpdateStdFilename
        /// rewrites them.
        /// </summary>
        private void CreateBackupForAllSamples()
        {
            foreach (short calibID in m_executionInfo.CalLinkedSamples.Keys)
            {
                CreateBackup(calibID);
            }
        }

        /// <summary>
        /// Saves each calibration row's standard path in Select order, replacing an older backup of
        /// the same calibration.
        /// </summary>
        private void CreateBackup(short calibID)
        {
            CalBackup[] calBackupArray;
            int index;
            string findQuery = string.Format("BatchID={0} AND CalibrationID={1}", this.m_batchID, calibID);
            QuantitationDataSet.CalibrationRow[] calibrationRows =
                (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);
            // A calibration without rows gets no entry, and RestoreBackupData then skips it.
            if (calibrationRows.Length > 0)
            {
                index = 0;
                calBackupArray = new CalBackup[calibrationRows.Length];
                foreach (QuantitationDataSet.CalibrationRow row in calibrationRows)
                {
                    if (!row.IsCalibrationSTDPathNameNull())
                    {
                        calBackupArray[index].StdFileName = row.CalibrationSTDPathName;
                    }
                    else
                    {
                        calBackupArray[index].StdFileName = null;
                    }
                    index++;
                }
                if (m_backupList.ContainsKey(calibID))
                {
                    m_backupList.Remove(calibID);
                }
                m_backupList.Add(calibID, calBackupArray);
            }
        }
        #endregion

        #region UpdateStdFilename
        /// <summary>
        /// For each level of one calibration: find the standard (the latest one, or the averaged
        /// file list); record it as a dependency and in CalSampleIdList; write its path and sample
        /// type into the matching compound's calibration rows. A level with no standard has its
        /// paths cleared.
        /// </summary>
        private void UpdateStdFilename(short sampleID, short calibrationId, 
            bool useAverage, string[] averageStdFile, string[] sampleTypes, 
            short calibratedCompoundId)
        {
            int maxLevelCount = 0;
            int calLevel;
            short calSampleID = 0;
            string findQuery;
            bool shouldDisableStdRow;
            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows;
            QuantitationDataSet.CalibrationRow[] calibRows;
            QuantitationDataSet.BatchRow calSampleBatchRow = null;
            QuantitationDataSet.BatchRow sampleBatchRow = this.m_quant.Batch.FindByBatchIDSampleID(m_batchID, sampleID);

            maxLevelCount = this.GetMaxCalLevel(this.m_batchID, calibrationId);
            calSampleID = 0;
            // A caller may pass the averaged list; otherwise it is built here.
            if (useAverage && averageStdFile == null)
            {
                averageStdFile = GetAverageStdFile(out sampleTypes);
            }

            for (calLevel = 0; calLevel < maxLevelCount; calLevel++)
            {
                shouldDisableStdRow = false;
                if (!useAverage)
                {
                    // The standard acquired last before this sample, by time or by process order.
                    calSampleID = GetLatestCalibSampleID(sampleID, calLevel + 1);// For sample
                    if (calSampleID == -1)
                    {
                        shouldDisableStdRow = true;
                    }
                    else
                    {
                        calSampleBatchRow = this.m_quant.GetSampleRow(m_batchID, calSampleID);
                        // Each standard's batch row is recorded once.
                        if (!m_dependentSampleList.Contains(calSampleBatchRow))
                        {
                            m_dependentSampleList.Add(calSampleBatchRow);
                        }
                        // The 0-based level key; the first sample stored for a key stays until the
                        // execution info is rebuilt.
                        string executionKey = string.Format("{0}_{1}", calibrationId, calLevel);
                        if (!this.m_executionInfo.CalSampleIdList.ContainsKey(executionKey))
                        {
                            this.m_executionInfo.CalSampleIdList.Add(executionKey, calSampleBatchRow.SampleID);
                        }
                    }
                }
                else
                {
                    // An empty entry means no calibration-category sample carries this level name.
                    if (averageStdFile[calLevel] == "")
                    {
                        shouldDisableStdRow = true;
                    }
                }

                // Every compound's row at the level loses its path, so the level shows no
                // standard.
                if (shouldDisableStdRow)
                {
                    findQuery = string.Format("BatchID={0} AND CalibrationID={1} AND LevelName='{2}'",
                        this.m_batchID, calibrationId, calLevel + 1);
                    calibRows =
                        (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);
                    if (calibRows.Length > 0)
                    {
                        foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
                        {
                            calibRow.SetCalibrationSTDPathNameNull();
                        }
                    }
                    continue;
                }

                findQuery = string.Format("BatchID={0} AND SampleID={1}",
                    this.m_batchID, sampleID);
                targetCompoundRows =
                    (QuantitationDataSet.TargetCompoundRow[])this.m_quant.TargetCompound.Select(findQuery);
                // A non-negative calibratedCompoundId limits the update to that compound.
                foreach (QuantitationDataSet.TargetCompoundRow elemRow in targetCompoundRows)
                {
                    if (calibratedCompoundId >= 0 && elemRow.CompoundID != calibratedCompoundId)
                    {
                        continue;
                    }
                    findQuery = string.Format(
                        "BatchID={0} AND CalibrationID={1} AND CompoundID={2} AND LevelName='{3}'",
                        this.m_batchID, calibrationId, elemRow.CompoundID, calLevel + 1);
                    calibRows = (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);
                    if (calibRows.Length > 0)
                    {
                        // Averaging writes the comma-joined file list and the level's sample type;
                        // otherwise the chosen standard's file and type.
                        if (useAverage)
                        {
                            calibRows[0].CalibrationSTDPathName = averageStdFile[calLevel];
                            calibRows[0].CalibrationType = sampleTypes[calLevel];
                        }
                        else
                        {
                            calibRows[0].CalibrationSTDPathName = calSampleBatchRow.DataFileName;
                            calibRows[0].CalibrationType = calSampleBatchRow.SampleType;
                        }
                    }
                }   // For Each
            }
        }

        /// <summary>
        /// The averaged list is built once and shared by every calibration in the run.
        /// </summary>
        private void UpdateStdFilenameForAllSamples(bool useAverage, short calibratedCompoundId)
        {
            string[] averageStdFile = null;
            string[] sampleTypes = null;
            if (useAverage)
            {
                averageStdFile = GetAverageStdFile(out sampleTypes);
            }
            foreach (short calibrationID in m_executionInfo.CalExecSamples.Keys)
            {
                UpdateStdFilename(m_executionInfo.CalExecSamples[calibrationID], calibrationID,
                    useAverage, averageStdFile, sampleTypes, calibratedCompoundId);
            }
        }

        private void UpdateStdFilenameForAllSamples(bool useAverage)
        {
            this.UpdateStdFilenameForAllSamples(useAverage, -1);
        }

        /// <summary>
        /// Returns, per 0-based level, the comma-joined data files of calibration samples at that
        /// level in this batch. levelSampleTypes gets the SampleType of the last row at the level,
        /// whether it is a calibration sample or not.
        /// </summary>
        private string[] GetAverageStdFile(out string[] levelSampleTypes)
        {
            QuantitationDataSet.BatchRow[] batchRows;
            string findQuery;
            string[] averageStdFile = null;
            // Check LevelName
            batchRows =
                (QuantitationDataSet.BatchRow[])
                this.m_quant.Batch.Select();
            // The highest numeric LevelName sets the array length; non-numeric names are ignored.
            int maxLevel = 0;
            int level;
            foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                if (!batchRow.IsLevelNameNull() && int.TryParse(batchRow.LevelName, out level)
                    && level > maxLevel)
                {
                    maxLevel = level;
                }
            }

            // 個数不定の為以下の用に。
            averageStdFile = new string[maxLevel];
            levelSampleTypes = new string[maxLevel];

            // For example, level 1 rows S1 (file a) and S2 (file b), both calibration samples,
            // give "a,b".
            for (int calLevel = 0; calLevel < maxLevel; calLevel++)
            {
                string fileName = "";
                findQuery = string.Format("BatchID={0} AND LevelName='{1}'",
                    this.m_batchID, calLevel + 1);
                batchRows =
                    (QuantitationDataSet.BatchRow[])this.m_quant.Batch.Select(findQuery);
                foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
                {
                    // Only calibration samples add file names, and their sample IDs are recorded
                    // as dependents.
                    if (IsCalib(batchRow.SampleID))
                    {
                        if (!m_dependentSampleList.Contains(batchRow.SampleID))
                        {
                            m_dependentSampleList.Add(batchRow.SampleID);
                        }
                        if (fileName.Length == 0)
                        {
                            fileName = batchRow.DataFileName;
                        }
                        else
                        {
                            fileName = fileName + "," + batchRow.DataFileName;
                        }
                    }
                    // A level with no rows leaves its type entry null.
                    levelSampleTypes[calLevel] = batchRow.SampleType;
                }                
                averageStdFile[calLevel] = fileName;
            }
            return averageStdFile;
        }
        #endregion

        #region FillCalibTableImpl
        /// <summary>
        /// Rebuilds, by 0-based level, the list of enabled calibration samples with a level name.
        /// The latest-standard searches read these lists.
        /// </summary>
        private void UpdateDateTimeList()
        {
            // Lists are emptied but their keys kept, so a level with no samples now has an empty
            // list and the searches return -1 for it.
            foreach (List<DateTimeInfo> infoList in m_dateTimeList.Values)
            {
                infoList.Clear();
            }

            QuantitationDataSet.BatchRow[] batchRows =
                (QuantitationDataSet.BatchRow[])this.m_quant.Batch.Select(
                string.Format("BatchID={0}", this.m_batchID));
            foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                if (IcpBatchUtilities.IsSampleDisabled(batchRow))
                {
                    continue;
                }

                // Only enabled calibration samples with a non-empty level name are listed.
                if (IsCalib(batchRow.SampleID) && !batchRow.IsLevelNameNull() && batchRow.LevelName != "")
                {
                    DateTimeInfo info = new DateTimeInfo();
                    info.AcqDateTime = batchRow.AcqDateTime;
                    info.SampleID = batchRow.SampleID;
                    info.ProcessOrder = batchRow.IsProcessOrderNull() ? -1 : batchRow.ProcessOrder;
                    // LevelName "2" goes into the list at index 1; Convert.ToInt32 throws on
                    // non-numeric names.
                    int levelIndex = Convert.ToInt32(batchRow.LevelName) - 1;
                    if (!m_dateTimeList.ContainsKey(levelIndex))
                    {
                        m_dateTimeList.Add(levelIndex, new List<DateTimeInfo>());
                    }
                    m_dateTimeList[levelIndex].Add(info);
                }
                Trace.WriteLineIf(ts.TraceInfo,
                    string.Format("SampleID={0} DateTime={1}", batchRow.SampleID, batchRow.AcqDateTime.ToString()));
            }
        }

        /// <summary>
        /// Returns the standard at a 1-based level that was acquired last at or before the analyte,
        /// or -1. Process order is used only when it is both requested and possible; otherwise
        /// acquisition time.
        /// </summary>
        private short GetLatestCalibSampleID(short analyteSampleID, int calLevel)
        {
            short ret = -1;
            try
            {
                QuantitationDataSet.BatchRow batchRow = this.m_quant.GetSampleRow(m_batchID, analyteSampleID);
                if (m_executionInfo.IsSpecificOrder && m_executionInfo.CanSpecificOrder)
                {
                    ret = this._GetSpecificOrdered(analyteSampleID, calLevel, batchRow);
                }
                else
                {
                    ret = this._GetDateTimeOrdered(analyteSampleID, calLevel, batchRow);
                }
                return ret;
            }
            finally
            {
                // The chosen sample, -1 included, is traced on the way out.
                Trace.WriteLineIf(ts.TraceInfo, 
                    string.Format("Latest standard for SampleID={0},Level={1} is {2}.", analyteSampleID, calLevel, ret));
            }
        }

        /// <summary>Get reslope calibration sampleID and reslope level</summary>
        private List<short> GetReslopeSampleIDs(short analyteSampleID, ref string reslopeLevel)
        {
            // Finds the reslope samples for an analyte. It takes reslope-type INIT samples before
            // the analyte, newest first, and uses the newest one's level as the reslope level. It
            // then keeps those at that level that come no earlier than the latest standard for
            // that level. The list is newest first.
            string afterCalLevel = null;
            string orderQueryFormat, sortExpression;
            List<short> reslopeSampleIDs = new List<short>();
            QuantitationDataSet.BatchRow[] batchRows;
            QuantitationDataSet.BatchRow reslopeSampleRow;
            short reslopeSampleID = -1;
            reslopeLevel = null;
            try
            {
                QuantitationDataSet.BatchRow anaSample = this.m_quant.GetSampleRow(m_batchID, analyteSampleID);

                // Process-order mode matches SpecificProcKeyword; time mode matches AcqKeyword.
                if (m_executionInfo.IsSpecificOrder && m_executionInfo.CanSpecificOrder)
                {
                    orderQueryFormat = string.Format("SampleType='{0}' AND SpecificProcKeyword='{1}' AND ProcessOrder<{2}",
                        SampleType.ReSlope.ToString(), AcqKeyword.INIT.ToString(), anaSample.ProcessOrder);
                    sortExpression = "ProcessOrder DESC";
                }
                else
                {
                    // InvariantCulture keeps the date inside the #...# literal in a form the
                    // DataTable filter can parse, whatever the current culture.
                    orderQueryFormat = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "SampleType='{0}' AND AcqKeyword='{1}' AND AcqDateTime<#{2}#",
                        SampleType.ReSlope.ToString(), AcqKeyword.INIT.ToString(), anaSample.AcqDateTime);
                    sortExpression = "AcqDateTime DESC";
                }
                batchRows = (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(
                    orderQueryFormat, sortExpression);

                // The newest reslope row before the analyte supplies the reslope level.
                if (batchRows.Length > 0 && batchRows[0].LevelName != null)
                {
                    afterCalLevel = batchRows[0].LevelName;
                    reslopeLevel = afterCalLevel;
                    if (m_executionInfo.IsSpecificOrder && m_executionInfo.CanSpecificOrder)
                    {
                        // Convert.ToUInt16 throws on non-numeric level names.
                        reslopeSampleID = this._GetSpecificOrdered(analyteSampleID, System.Convert.ToUInt16(afterCalLevel), anaSample);
                    }
                    else
                    {
                        reslopeSampleID = this._GetDateTimeOrdered(analyteSampleID, System.Convert.ToUInt16(afterCalLevel), anaSample);
                    }
                    if (reslopeSampleID == -1)
                    {
                        return reslopeSampleIDs;
                    }
                    reslopeSampleRow = this.m_quant.GetSampleRow(m_batchID, reslopeSampleID);

                    // Rows are sorted newest first, so the first one older than the standard ends
                    // the scan.
                    foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
                    {
                        if (m_executionInfo.IsSpecificOrder && m_executionInfo.CanSpecificOrder)
                        {
                            if (reslopeSampleRow.ProcessOrder > batchRow.ProcessOrder)
                            {
                                break;
                            }
                        }
                        else
                        {
                            if (reslopeSampleRow.AcqDateTime > batchRow.AcqDateTime)
                            {
                                break;
                            }
                        }

                        if (batchRow.IsLevelNameNull())
                        {
                            continue;
                        }
                        // Only rows at the reslope level are collected.
                        if (batchRow.LevelName == afterCalLevel)
                        {
                            reslopeSampleIDs.Add(batchRow.SampleID);
                        }
                    }
                }

                return reslopeSampleIDs;
            }
            finally
            {
                StringBuilder builder = new StringBuilder(
                        string.Format("Reslope sampleIDs for SampleID={0} is ", analyteSampleID));
                foreach (short reslopeID in reslopeSampleIDs)
                {
                    builder.Append(reslopeID.ToString() + ", ");
                }
                Trace.WriteLineIf(ts.TraceInfo, builder.ToString());
            }
        }

        /// <summary>
        /// 最新サンプルの取得_日時順
        /// </summary>
        private short _GetDateTimeOrdered(short analyteSampleID, int calLevel, QuantitationDataSet.BatchRow batchRow)
        {
            // Scans the level's entries for the latest acquisition at or before the analyte. An
            // entry at the same time counts only if its SampleID is not greater; ties between
            // entries go to the higher SampleID. For example, analyte id 7 at 10:00 with
            // candidates id 3 at 9:00, ids 5 and 6 at 9:30, and id 8 at 10:00 gives 6.
            DateTime analyteDateTime = batchRow.AcqDateTime;
            short latestCalibSampleID = -1;

            // -1 when no calibration sample has this level.
            if (!m_dateTimeList.ContainsKey(calLevel - 1))
            {
                return latestCalibSampleID;
            }

            DateTime latestCalibDateTime = DateTime.MinValue;
            foreach (DateTimeInfo info in this.m_dateTimeList[calLevel - 1])
            {
                // At equal times the sample ID decides which came first.
                if (analyteDateTime == info.AcqDateTime)
                {
                    if (batchRow.SampleID < info.SampleID)
                    {
                        continue;
                    }
                }
                else
                {
                    if (analyteDateTime.CompareTo(info.AcqDateTime) < 0)
                    {
                        continue;
                    }
                }

                // Of two entries at the same time, the higher sample ID is taken.
                if (latestCalibDateTime.CompareTo(info.AcqDateTime) == 0)
                {
                    if (latestCalibSampleID < info.SampleID)
                    {
                        latestCalibDateTime = info.AcqDateTime;
                        latestCalibSampleID = info.SampleID;
                    }
                }
                else if (latestCalibDateTime.CompareTo(info.AcqDateTime) < 0)
                {
                    latestCalibDateTime = info.AcqDateTime;
                    latestCalibSampleID = info.SampleID;
                }
            }

            return latestCalibSampleID;
        }

        /// <summary>最新サンプルの取得_Process Order順</summary>
        private short _GetSpecificOrdered(short analyteSampleID, int calLevel, QuantitationDataSet.BatchRow batchRow)
        {
            // The same rules as _GetDateTimeOrdered, using ProcessOrder instead of acquisition
            // time.
            int analyteOrder = batchRow.ProcessOrder;
            short latestCalibSampleID = -1;

            if (!m_dateTimeList.ContainsKey(calLevel - 1))
            {
                return latestCalibSampleID;
            }

            // Starts at -1, so an entry with ProcessOrder -1 is picked only if nothing with a
            // higher order qualifies.
            int latestCalibOrder = -1;
            foreach (IcpCalibTools.DateTimeInfo info in this.m_dateTimeList[calLevel - 1])
            {

                // At equal orders the sample ID decides.
                if (analyteOrder == info.ProcessOrder)
                {
                    if (batchRow.SampleID < info.SampleID)
                    {
                        continue;
                    }
                }
                else
                {
                    if (analyteOrder < info.ProcessOrder)
                    {
                        continue;
                    }
                }

                // Of equal orders, the higher sample ID wins.
                if (latestCalibOrder == info.ProcessOrder)
                {
                    if (latestCalibSampleID < info.SampleID)
                    {
                        latestCalibOrder = info.ProcessOrder;
                        latestCalibSampleID = info.SampleID;
                    }
                }
                else if (latestCalibOrder < info.ProcessOrder)
                {
                    latestCalibOrder = info.ProcessOrder;
                    latestCalibSampleID = info.SampleID;
                }
            }

            return latestCalibSampleID;
        }

        /// <summary>
        /// GetSampleRow is expected to find the sample.
        /// </summary>
        private bool IsTimeChart(short sampleID)
        {
            QuantitationDataSet.BatchRow sample = this.m_quant.GetSampleRow(m_batchID, sampleID);
            // Returns true only for the time-resolved data mode.
            return (sample.DataModeOfSample == DataModeOfSample.TimeResolved.ToString()) ? true : false;
        }

        /// <summary>
        /// True only when the sample type's category is Calib.
        /// </summary>
        private bool IsCalib(short sampleID)
        {
            QuantitationDataSet.BatchRow sample = this.m_quant.GetSampleRow(m_batchID, sampleID);
            return (IcpBatchUtilities.GetSampleTypeCatrgory(sample.SampleType, this.m_qcWrapper)
                == QCCategory.Calib) ? true : false;
        }

        /// <summary>
        /// Highest numeric LevelName of the calibration's rows, or 0 when none parse. For example,
        /// levels 1, 2 and 5 give 5, leaving indices 2 and 3 empty in the level arrays.
        /// </summary>
        public int GetMaxCalLevel(short batchID, short calibrationID)
        {
            int curLevel = 0;
            int maxLevel = 0;

            string findQuery = string.Format("BatchID={0} AND CalibrationID={1}", batchID, calibrationID);
            QuantitationDataSet.CalibrationRow[] rows =
                (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);
            foreach (QuantitationDataSet.CalibrationRow row in rows)
            {
                // Non-numeric or null level names are ignored.
                if (!row.IsLevelNameNull() && int.TryParse(row.LevelName, out curLevel) && curLevel > maxLevel)
                {
                    maxLevel = curLevel;
                }
            }
            return maxLevel;
        }

        /// <summary>Clears the response, response factor, detector mode, calculated concentration and RSD of a level.</summary>
        /// <param name="calibrationID">Specified CalibrationID</param>
        /// <param name="level">Specified Level to clear.</param>
        /// <param name="compoundId">Specified CompoundID, or -1 for all compounds</param>
        private void InvalidateCalLevel(short calibrationID, int level, short compoundId)
        {
            // -1 clears the level for every compound; another ID clears only that compound's row.
            string findQuery;
            if (compoundId == -1)
            {
                findQuery = string.Format("BatchID={0} AND CalibrationID={1} AND LevelName='{2}'",
                    this.m_batchID, calibrationID, level);
            }
            else
            {
                findQuery = string.Format("BatchID={0} AND CalibrationID={1} AND LevelName='{2}' AND CompoundID={3}",
                    this.m_batchID, calibrationID, level, compoundId);
            }

            QuantitationDataSet.CalibrationRow[] calRows =
                (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);
            if (calRows.Length > 0)
            {
                foreach (QuantitationDataSet.CalibrationRow calRow in calRows)
                {
                    calRow.SetLevelResponseNull();
                    calRow.SetLevelResponseFactorNull();
                    calRow.SetDetectorModeNull();
                    calRow.SetCalculatedConcNull();
                    calRow.SetLevelRSDNull();
                }
            }
        }
        #endregion

        #region Reslope
        /// <summary>
        /// 補正切片manage用
        /// </summary>
        public double GetIntercept(short calibrationID, short compoundId)
        {
            // The key is "calibrationID_compoundID"; MaxValue means no intercept is stored.
            string key = string.Format("{0}_{1}", calibrationID, compoundId);
            if (m_interceptList.ContainsKey(key))
            {
                return m_interceptList[key];
            }
            else
            {
                return double.MaxValue;
            }
        }

        /// <summary>
        /// Stores only solved linear fits; an undefined B is stored as 0. Any earlier value under
        /// the same key is replaced.
        /// </summary>
        public void StoreIntercept(short calibrationID, short compoundId, IcpCurveFit curveFit)
        {
            if (curveFit == null || curveFit.IsSolved == false ||
                curveFit.CurveFitTypeProp != IcpCurveFitType.fitLinear)
            {
                return;
            }
            string key = string.Format("{0}_{1}", calibrationID, compoundId);
            if (m_interceptList.ContainsKey(key))
            {
                m_interceptList.Remove(key);
            }
            if (curveFit.IsDefinedB())
            {
                m_interceptList.Add(key, curveFit.B);
            }
            else
            {
                m_interceptList.Add(key, 0);
            }
        }

        public void ClearIntercept()
        {
            m_interceptList.Clear();
        }

        /// <summary>
        /// Restores LevelNameForDisplay from LevelName, removing the Intercept label of an earlier
        /// reslope.
        /// </summary>
        private void ResetCalLevelNameForDisplay(short compoundId, short calibrationId)
        {
            string findQuery = string.Format("CompoundID={0} AND CalibrationID={1}", compoundId, calibrationId);
            QuantitationDataSet.CalibrationRow[] calibRows 
				= (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);
            foreach (QuantitationDataSet.CalibrationRow row in calibRows)
            {
                if (row.IsLevelNameNull())
                {
                    row.SetLevelNameForDisplayNull();
                }
                else
                {
                    row.LevelNameForDisplay = row.LevelName;
                }
            }
        }

        /// <summary>
        /// Same as above, for every compound row of the calibration.
        /// </summary>
        private void ResetCalLevelNameForDisplay(short calibrationId)
        {
            string findQuery = string.Format("CalibrationID={0}",calibrationId);
            QuantitationDataSet.CalibrationRow[] calibRows
                = (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);
            foreach (QuantitationDataSet.CalibrationRow row in calibRows)
            {
                if (row.IsLevelNameNull())
                {
                    row.SetLevelNameForDisplayNull();
                }
                else
                {
                    row.LevelNameForDisplay = row.LevelName;
                }
            }
        }

        /// <summary>
        /// 全Target化合物
        /// </summary>
        public void ExecReslope(bool useAverage, short sampleID, short calibrationID,
            Dictionary<string, Hashtable> levelReslopeInfo, Hashtable[] orgCalInfo, ref Hashtable[] reslopedCalInfo)
        {
            // Reslopes every target compound row of the sample, with no ISTD or FQUsedFlag filter,
            // into the shared reslopedCalInfo array.
            string findQuery = string.Format("BatchID={0} AND SampleID={1}",
                this.m_batchID, sampleID);
            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows =
                (QuantitationDataSet.TargetCompoundRow[])this.m_quant.TargetCompound.Select(findQuery);

            foreach (QuantitationDataSet.TargetCompoundRow elemRow in targetCompoundRows)
            {
                ExecReslopeImpl(useAverage, sampleID, calibrationID, elemRow,
                    levelReslopeInfo, orgCalInfo, ref reslopedCalInfo);
            }
        }

        /// <summary>
        /// ChromatoSeq単体化合物
        /// </summary>
        public void ExecReslope(bool useAverage, short sampleID, short compoundID, short calibrationID,
                Dictionary<string, Hashtable> levelReslopeInfo, Hashtable[] orgCalInfo, ref Hashtable[] reslopedCalInfo)
        {
            // Single-compound reslope for the chromatogram sequence.
            QuantitationDataSet.TargetCompoundRow elemRow = 
                this.m_quant.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchID, sampleID, compoundID);
            ExecReslopeImpl(useAverage, sampleID, calibrationID, elemRow,
                levelReslopeInfo, orgCalInfo, ref reslopedCalInfo);
        }

        /// <summary>
        /// The chromatogram reslope writes calibration rows directly. The reslope level gets the
        /// newest reslope sample's values. With a stored intercept, the intercept level gets the
        /// scaled intercept labelled Intercept, and the remaining levels are cleared.
        /// </summary>
        private void ChromExecReslope(bool useAverage, short sampleID, short compoundID,
            short calibrationID, Dictionary<string, Hashtable> levelReslopeInfo)
        {
            if (useAverage)
            {
                throw new NotSupportedException("Reslope for averaged level is not supported.");
            }

            QuantitationDataSet.TargetCompoundRow elemRow =
                this.m_quant.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchID, sampleID, compoundID);

            string reslopeLevel;
            double reslopeCalConc = 0;
            double reslopeResponse = 0;
            double reslopedResponse = 0;
            double intercept = 0;
            string levelSpecifier;
            string findQuery;
            string targetElementIndex;
            bool interceptCorrected = false;
            bool validIntercept = false;
            // A compound with an ISTD is resloped on the response factor; one without, on the raw
            // area.
            bool hasIstd = (!elemRow.IsISTDMZNull() && elemRow.ISTDMZ != "");

            findQuery = string.Format(
                "BatchID={0} AND CalibrationID={1} AND CompoundID={2}",
                this.m_batchID, calibrationID, elemRow.CompoundID);
            QuantitationDataSet.CalibrationRow[] calibRows =
                (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);

            // LevelName for reslope
            reslopeLevel = GetReslopeLevel(calibrationID, levelReslopeInfo);
            if (reslopeLevel == null)
            {
                return;
            }

            levelSpecifier = string.Format("{0}_{1}_0", calibrationID, reslopeLevel);
            targetElementIndex = string.Format("{0}", elemRow.CompoundID);
            if (!hasIstd)
            {
                // Index 0 is the newest reslope sample.
                reslopeResponse = ((CalInfo)levelReslopeInfo[levelSpecifier][targetElementIndex]).RawCalY;
            }
            else
            {
                reslopeResponse = ((CalInfo)levelReslopeInfo[levelSpecifier][targetElementIndex]).chromLevelRF;
            }

            // The first zero-concentration level, or else the lowest other level, receives the
            // scaled intercept.
            string levelForStorageIntercept = GetInterceptStorageLevel(reslopeLevel, calibRows);

            // The reslope level's stored response, read before the loop below overwrites it, is
            // the starting point for the scaling.
            foreach (QuantitationDataSet.CalibrationRow calibrow in calibRows)
            {
                if (calibrow.LevelName == reslopeLevel)
                {
                    if (!hasIstd)
                    {
                        reslopeCalConc = calibrow.LevelResponse;
                    }
                    else
                    {
                        reslopeCalConc = calibrow.LevelResponseFactor;
                    }
                }
            }
            // Without a stored intercept nothing is scaled and the other levels are kept.
            intercept = GetIntercept(calibrationID, elemRow.CompoundID);
            if (intercept != double.MaxValue)
            {
                validIntercept = true;
                // originForce fits have no intercept to carry over.
                if (elemRow.CurveFitOrigin != IcpCurveFitOrigin.originForce.ToString())
                {
                    // A result of MaxValue or 0 means no usable correction, so no intercept level
                    // is written.
                    reslopedResponse = CorrectReslopeIntercept(targetElementIndex,
                        reslopeCalConc, intercept, calibrationID, reslopeLevel, levelReslopeInfo, true, hasIstd);
                    if (reslopedResponse != double.MaxValue && reslopedResponse != 0)
                    {
                        interceptCorrected = true;
                    }
                }
            }

            // Rewrites the rows of the reslope level, the intercept level and all other levels.
            foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
            {
                if (calibRow.LevelName == reslopeLevel)
                {
                    // The reslope level takes the newest reslope sample's file, detector mode,
                    // area and response factor, with RSD 0.
                    calibRow.CalibrationSTDPathName =
                        ((CalInfo)levelReslopeInfo[levelSpecifier][targetElementIndex]).DataFileName;
                    calibRow.LevelRSD = 0;
                    calibRow.DetectorMode =
                        ((CalInfo)levelReslopeInfo[levelSpecifier][targetElementIndex]).DetMode;
                    calibRow.LevelResponse =
                        ((CalInfo)levelReslopeInfo[levelSpecifier][targetElementIndex]).RawCalY;
                    calibRow.LevelResponseFactor = 
                        ((CalInfo)levelReslopeInfo[levelSpecifier][targetElementIndex]).chromLevelRF;
                }
                else if (levelForStorageIntercept != null &&
                    (calibRow.LevelName == levelForStorageIntercept && interceptCorrected != false))
                {
                    // The intercept row has no standard or detector mode; the value goes into
                    // response or response factor depending on the ISTD.
                    calibRow.LevelNameForDisplay = SpecialLevelName.Intercept.ToString();
                    calibRow.SetCalibrationSTDPathNameNull();
                    calibRow.LevelRSD = 0;
                    calibRow.SetDetectorModeNull();
                    if (!hasIstd)
                    {
                        calibRow.LevelResponse = reslopedResponse;
                        calibRow.SetLevelResponseFactorNull();
                    }
                    else
                    {
                        calibRow.LevelResponseFactor = reslopedResponse;
                        calibRow.SetLevelResponseNull();
                    }
                }
                else if (validIntercept)
                {
                    // With a valid intercept, every other level is emptied so the refit sees only
                    // the reslope and intercept levels.
                    calibRow.SetCalculatedConcNull();
                    calibRow.SetLevelResponseNull();
                    calibRow.SetLevelResponseFactorNull();
                    calibRow.SetLevelNameForDisplayNull();
                }
            }
        }
        /// <summary>
        /// 単体化合物
        /// </summary>
        private void ExecReslopeImpl(bool useAverage, short sampleID, short calibrationID,
            QuantitationDataSet.TargetCompoundRow elemRow, Dictionary<string, Hashtable> levelReslopeInfo,
            Hashtable[] orgCalInfo, ref Hashtable[] reslopedCalInfo)
        {
            // Builds the resloped level tables for one compound. The reslope level takes the
            // newest reslope sample's CalInfo, and the intercept level takes a synthetic point at
            // the scaled intercept. The other levels are marked invalid when an intercept is
            // stored, otherwise they keep the first fit's data. The calibration rows are updated
            // to match.
            string reslopeLevel;
            double reslopeCps = 0;
            double reslopeCalConc = 0;
            double reslopedCps = 0;
            double intercept = 0;
            string levelSpecifier;
            string findQuery;
            string targetElementIndex;
            bool interceptCorrected = false;
            bool validIntercept = false;
            bool hasIstd = (!elemRow.IsISTDMZNull() && elemRow.ISTDMZ != "");

            findQuery = string.Format(
                "BatchID={0} AND CalibrationID={1} AND CompoundID={2}",
                this.m_batchID, calibrationID, elemRow.CompoundID);
            QuantitationDataSet.CalibrationRow[] calibRows =
                (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);

            // Averaged levels are not supported and throw before anything is changed.
            if (useAverage)
            {
                // reslope for averaged level
                throw new NotSupportedException("Reslope for averaged level is not supported.");
            }
            else
            {
                // LevelName for reslope
                reslopeLevel = GetReslopeLevel(calibrationID, levelReslopeInfo);
                if (reslopeLevel == null)
                {
                    return;
                }
                // Index 0 in the key selects the newest reslope sample.
                levelSpecifier = string.Format("{0}_{1}_0", calibrationID, reslopeLevel);
                targetElementIndex = string.Format("{0}_{1}", elemRow.TuneStep, (int)elemRow.MZ);
                // The new response at the reslope level.
                reslopeCps = ((CalInfo)levelReslopeInfo[levelSpecifier][targetElementIndex]).CalY;
                // The standard's own CalY at the reslope level from the first pass; the intercept
                // scaling starts from it.
                reslopeCalConc = ((CalInfo)orgCalInfo[Convert.ToInt32(reslopeLevel) - 1][targetElementIndex]).CalY;
            }

            // for the case having intercept STORING invalid  
            intercept = GetIntercept(calibrationID, elemRow.CompoundID);
            // MaxValue means StoreIntercept saved nothing (for example, a non-linear fit), so the
            // other levels keep their data.
            if (intercept != double.MaxValue)
            {
                validIntercept = true;

                // originForce fits keep a zero intercept, so no correction is computed.
                if (elemRow.CurveFitOrigin != IcpCurveFitOrigin.originForce.ToString())
                {
                    // Scales the stored intercept by how far the responses moved from the standard
                    // through the reslope samples.
                    reslopedCps = CorrectReslopeIntercept(targetElementIndex,
                        reslopeCalConc, intercept, calibrationID, reslopeLevel, levelReslopeInfo);
                    if (reslopedCps != double.MaxValue && reslopedCps != 0)
                    {
                        interceptCorrected = true;
                    }
                }
            }

            // CPS for storage of intercept
            string interceptLevelStorage = GetInterceptStorageLevel(reslopeLevel, calibRows);

            // Each row's LevelName (must be numeric) selects its slot in the array.
            foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
            {
                // Slots are created as needed; empty ones are nulled at the end.
                if (reslopedCalInfo[Convert.ToInt32(calibRow.LevelName) - 1] == null)
                {
                    reslopedCalInfo[Convert.ToInt32(calibRow.LevelName) - 1] = new Hashtable();
                }
                // Store re-CalInfo
                if (calibRow.LevelName == reslopeLevel)
                {
                    // The reslope level uses the new sample's CalInfo, which is also written into
                    // the row together with its file name.
                    reslopedCalInfo[Convert.ToInt32(calibRow.LevelName) - 1].Add(targetElementIndex,
                        (CalInfo)levelReslopeInfo[levelSpecifier][targetElementIndex]);
                    this.SetCalInfoToRow(
                        (CalInfo)levelReslopeInfo[levelSpecifier][targetElementIndex], calibRow, hasIstd);
                    calibRow.CalibrationSTDPathName =
                        ((CalInfo)levelReslopeInfo[levelSpecifier][targetElementIndex]).DataFileName;
                }
                else if (interceptLevelStorage != null &&
                    (calibRow.LevelName == interceptLevelStorage && interceptCorrected != false))
                {
                    // The intercept point: response equal to the scaled intercept, SD 0, at the
                    // row's own concentration.
                    CalInfo calInfo = new CalInfo();
                    calInfo.CalY = reslopedCps;
                    calInfo.CalYRep = null;
                    calInfo.RawCalY = reslopedCps;
                    calInfo.SD = 0;
                    calInfo.DetMode = null;
                    if (calibRow.IsLevelConcentrationNull())
                    {
                        calInfo.Conc = double.MaxValue;
                    }
                    else
                    {
                        calInfo.Conc = calibRow.LevelConcentration;
                    }
                    reslopedCalInfo[Convert.ToInt32(calibRow.LevelName) - 1].Add(targetElementIndex, calInfo);

                    // The label shows this level now holds the scaled intercept and not a measured
                    // standard.
                    calibRow.LevelNameForDisplay = SpecialLevelName.Intercept.ToString();
                    calibRow.SetCalibrationSTDPathNameNull();
                    this.SetCalInfoToRow(calInfo, calibRow, hasIstd);
                }
                else if (validIntercept)
                {
                    // Clears the row's values and adds an entry for the level, marked invalid, so
                    // the refit leaves it out.
                    calibRow.SetCalculatedConcNull();
                    calibRow.SetLevelResponseNull();
                    calibRow.SetLevelResponseFactorNull();
                    calibRow.SetLevelNameForDisplayNull();
                    CalInfo calInfo = new CalInfo();
                    reslopedCalInfo[Convert.ToInt32(calibRow.LevelName) - 1].Add(targetElementIndex, calInfo);
                    calInfo.CalY = double.MaxValue; // For BkgCorrect
                }
                else if (orgCalInfo[Convert.ToInt32(calibRow.LevelName) - 1] != null &&
                         orgCalInfo[Convert.ToInt32(calibRow.LevelName) - 1].ContainsKey(targetElementIndex))
                {
                    // Without a stored intercept, the level keeps the first pass's CalInfo.
                    reslopedCalInfo[Convert.ToInt32(calibRow.LevelName) - 1].Add(targetElementIndex,
                        (CalInfo)orgCalInfo[Convert.ToInt32(calibRow.LevelName) - 1][targetElementIndex]);
                }
                else if (reslopedCalInfo[Convert.ToInt32(calibRow.LevelName) - 1].ContainsKey(targetElementIndex))
                {
                    // A level with no first-pass data loses any entry for this compound.
                    reslopedCalInfo[Convert.ToInt32(calibRow.LevelName) - 1].Remove(targetElementIndex);
                }
            }
            // Empty tables become null, so the fit loops skip those levels.
            for (int i = 0; i < reslopedCalInfo.Length; i++)
            {
                if (reslopedCalInfo[i] != null && reslopedCalInfo[i].Count == 0)
                {
                    reslopedCalInfo[i] = null;
                }
            }
        }
        
        // for GetLevelForReslope
        private string GetReslopeLevel(short calibrationID, Dictionary<string, Hashtable> levelReslopeInfo)
        {
            // Returns the level part of a "calibID_level_index" key for the calibration, or null.
            // All keys of one calibration share the level, so any match gives the same answer.
            string reslopeLevel = null;
            string[] reslopeSpecifier;
            foreach (string key in levelReslopeInfo.Keys)
            {
                // For example "4_3_0" splits into calibration "4", level "3" and index "0".
                reslopeSpecifier = key.Split('_');
                // Key: CalibID_Level_Index
                if (reslopeSpecifier[0] == calibrationID.ToString())
                {
                    reslopeLevel = reslopeSpecifier[1];
                }
            }
            return reslopeLevel;
        }

        private string GetInterceptStorageLevel(string reslopeLevel, QuantitationDataSet.CalibrationRow[] calibRows)
        {
            // Picks the level that will hold the scaled intercept: the first zero-concentration
            // level other than the reslope level, or else the lowest-numbered other level. For
            // example, levels 1 (conc 0), 2 and 3 with reslope 3 give "1"; levels 2, 3 and 4
            // without a zero and reslope 4 give "2".
            string interceptLevelStorage = null;
            string backupSampleLevel = null;

            foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
            {
                // Skip the reslope level
                if (!calibRow.IsLevelNameNull() && calibRow.LevelName == reslopeLevel)
                {
                    continue;
                }

                // A zero-concentration level ends the search at once.
                if (!calibRow.IsLevelNameNull() && !calibRow.IsLevelConcentrationNull() &&
                    calibRow.LevelConcentration == 0)
                {
                    interceptLevelStorage = calibRow.LevelName;
                    break;
                }
                else if (!calibRow.IsLevelNameNull())
                {
                    // Otherwise the lowest numeric level name is kept as the fallback.
                    if (backupSampleLevel == null)
                    {
                        backupSampleLevel = calibRow.LevelName;
                    }
                    else if (Convert.ToInt32(backupSampleLevel) > Convert.ToInt32(calibRow.LevelName))
                    {
                        backupSampleLevel = calibRow.LevelName;
                    }
                }
            }
            return interceptLevelStorage != null ? interceptLevelStorage : backupSampleLevel;
        }

        private double CorrectReslopeIntercept(string elemKey, double orgCalY, double curveFitB,
            short calibrationID, string reslopeLevel, Dictionary<string, Hashtable> levelReslopeInfo)
        {
            // Non-chromatogram form: responses are read from CalY.
            return CorrectReslopeIntercept(elemKey, orgCalY, curveFitB,
                calibrationID, reslopeLevel, levelReslopeInfo, false, false);
        }

        private double CorrectReslopeIntercept(string elemKey, double orgCalY, double curveFitB,
            short calibrationID, string reslopeLevel, Dictionary<string, Hashtable> levelReslopeInfo,
            bool isChromato, bool hasIstd)

        {
            // Counts the contiguous indices 0..maxLevel for this calibration and level, then walks
            // them from oldest to newest. It multiplies the ratio of each response to the one
            // before it, starting from the standard's response, and returns the intercept times
            // that product. For example, standard 100, then 110 and 121 give 1.21, so intercept 5
            // becomes 6.05.
            int maxLevel = -1;
            int curLevel;
            string reslopeLevelIndex;
            Hashtable levelReslopeInfoTable;
            double prevCalY;
            double correction = 1;

            // Stops at the first missing index; with no tables, the intercept is returned
            // unscaled.
            while (true)
            {
                reslopeLevelIndex = string.Format("{0}_{1}_{2}", calibrationID, reslopeLevel, (maxLevel + 1));
                if (!levelReslopeInfo.ContainsKey(reslopeLevelIndex))
                {
                    break;
                }
                maxLevel++;
            }
            prevCalY = orgCalY;

            // The highest index is the oldest reslope sample, because the list is newest first.
            for (curLevel = maxLevel; curLevel >= 0; curLevel--)
            {
                reslopeLevelIndex = string.Format("{0}_{1}_{2}", calibrationID, reslopeLevel, curLevel);
                levelReslopeInfoTable = levelReslopeInfo[reslopeLevelIndex];
                if (levelReslopeInfoTable.ContainsKey(elemKey))
                {
                    double orgCpsY;
                    if (!isChromato)
                    {
                        orgCpsY = ((CalInfo)levelReslopeInfoTable[elemKey]).CalY;
                    }
                    else
                    {
                        if (hasIstd)
                        {
                            orgCpsY = ((CalInfo)levelReslopeInfoTable[elemKey]).chromLevelRF;
                        }
                        else
                        {
                            orgCpsY = ((CalInfo)levelReslopeInfoTable[elemKey]).RawCalY;
                        }
                    }

                    if (orgCpsY != double.MaxValue)
                    {
                        // The factors cancel in pairs, so the product is newest response over
                        // standard response.
                        correction = correction * (double)orgCpsY / prevCalY;
                        prevCalY = orgCpsY;
                    }
                    else
                    {
                        // An invalid response or a missing compound yields MaxValue, which the
                        // callers treat as "not corrected".
                        return double.MaxValue;
                    }
                }
                else
                {
                    return double.MaxValue;
                }
            }
            return (curveFitB * correction);
        }
        #endregion

        /// <summary>
        /// Comparison for batch rows: by acquisition time, then by sample ID at equal times.
        /// Anything that is not a BatchRow compares as -1.
        /// </summary>
        public static int DateTimeComparer(Object x, Object y)
        {
            QuantitationDataSet.BatchRow xData = x as QuantitationDataSet.BatchRow;
            QuantitationDataSet.BatchRow yData = y as QuantitationDataSet.BatchRow;
            if (xData == null || yData == null)
            {
                return -1;
            }
            if (xData.AcqDateTime == yData.AcqDateTime)
            {
                return xData.SampleID.CompareTo(yData.SampleID);
            }
            else
            {
                return xData.AcqDateTime.CompareTo(yData.AcqDateTime);
            }
        }

        #region Stds Filters
        private void CopyRejectFlags(short sourceCalibId, short destinationCalibId, bool copyAlways)
        {
            // Copy Reject Flags
            string findQuery;
            findQuery = string.Format("BatchID={0} AND CalibrationID={1}", this.m_batchID, sourceCalibId);
            QuantitationDataSet.CalibrationRow[] sourceCalibRows =
                (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);
            findQuery = string.Format("BatchID={0} AND CalibrationID={1}", this.m_batchID, destinationCalibId);
            QuantitationDataSet.CalibrationRow[] destinationCalibRows =
                (QuantitationDataSet.CalibrationRow[])this.m_quant.Calibration.Select(findQuery);
            // Copies LevelEnable by row position, so source and destination must list levels in
            // the same order and the destination must have at least as many rows.
            for (int i = 0; i <= sourceCalibRows.Length - 1; i++)
            {
                // Rows whose enable flag auto-reject already set are left alone unless copyAlways
                // is true.
                if (copyAlways || destinationCalibRows[i].IsAutoRejectDoneNull() ||
                    !destinationCalibRows[i].AutoRejectDone)
                {
                    if (sourceCalibRows[i].IsLevelEnableNull())
                    {
                        destinationCalibRows[i].SetLevelEnableNull();
                    }
                    else
                    {
                        destinationCalibRows[i].LevelEnable = sourceCalibRows[i].LevelEnable;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Applies per-sequence custom level concentrations. Batch rows with CustomLevelConc list
        /// numbered Mass/TuneStep/CustomConc items per data file. Each calibration row whose
        /// standard path matches gets the custom value, after its current concentration is saved in
        /// SeqMasterCalParam. Rows whose standard has no custom value get the saved concentration
        /// back.
        /// </summary>
        private static void GetSeqCustConcs(QuantitationDataSet quant, short batchId, short calibrationId)
        {            
            string key, findQuery;
            double val;
            int loopCount;
            bool isAcqKeyUsingForMultiCal = false;
            Dictionary<string, string> methodDictionary;
            Dictionary<short, string> compoundNameUnitPairDict = new Dictionary<short, string>();
            QuantitationDataSet.BatchRow[] batchRows;
            Dictionary<string, Dictionary<string, double>> prevCustomConcs =
            new Dictionary<string, Dictionary<string, double>>();

            // In a DataColumn filter, ISNULL(...,'') makes null and empty CustomLevelConc both
            // fail the test.
            findQuery = string.Format("BatchID={0} AND ISNULL(CustomLevelConc,'')<>''", batchId);
            batchRows =
                (QuantitationDataSet.BatchRow[])quant.Batch.Select(findQuery);
            if (batchRows.Length == 0)
            {
                return;
            }

            // The key format, with or without element name, is decided by the first row's analysis
            // mode and used for all rows.
            if (!batchRows[0].IsAnalysisModeNull() &&
                batchRows[0].AnalysisMode == AnalysisMode.ZenveDex.ToString())
            {
                isAcqKeyUsingForMultiCal = true;
            }

            // Rows without a data file name are skipped, because that name is the lookup key.
            foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                if (batchRow.IsDataFileNameNull())
                {
                    continue;
                }
                // Acknowledged settings are ignored.
                methodDictionary = XmlUtil.ParseXMLMethodItem(batchRow.CustomLevelConc);
                if (methodDictionary.ContainsKey(CustomConcSettingParamXmlItems.Acknowledge.ToString())
                    && methodDictionary[CustomConcSettingParamXmlItems.Acknowledge.ToString()] == bool.TrueString)
                {
                    continue;
                }
                loopCount = 1;

                Dictionary<string, double> elemCustomConcs = new Dictionary<string, double>();
                // Items are numbered from 1 and read until MassN is missing; for example Mass1=75,
                // TuneStep1=2, CustomConc1=5 gives "75_2" → 5. Keys are mass first, the reverse of
                // the "TuneStep_MZ" keys used elsewhere.
                while (true)
                {
                    if (!methodDictionary.ContainsKey(CustomConcSettingParamXmlItems.Mass.ToString() + loopCount.ToString()))
                    {
                        break;
                    }
                    if (!isAcqKeyUsingForMultiCal)
                    {
                        key = methodDictionary[CustomConcSettingParamXmlItems.Mass.ToString() + loopCount.ToString()] + "_"
                            + methodDictionary[CustomConcSettingParamXmlItems.TuneStep.ToString() + loopCount.ToString()];
                    }
                    else
                    {
                        // A null element name gives a key ending in "_", matching the compound key
                        // built from a null compound name below.
                        if (methodDictionary[CustomConcSettingParamXmlItems.ElementName.ToString() + loopCount.ToString()] == null)
                        {
                            key = methodDictionary[CustomConcSettingParamXmlItems.Mass.ToString() + loopCount.ToString()] +
                                    "_" + methodDictionary[CustomConcSettingParamXmlItems.TuneStep.ToString() + loopCount.ToString()] +
                                    "_";
                        }
                        else
                        {
                            key = methodDictionary[CustomConcSettingParamXmlItems.Mass.ToString() + loopCount.ToString()] +
                                    "_" + methodDictionary[CustomConcSettingParamXmlItems.TuneStep.ToString() + loopCount.ToString()] +
                                    "_" + methodDictionary[CustomConcSettingParamXmlItems.ElementName.ToString() + loopCount.ToString()];
                        }
                    }
                    val = Convert.ToDouble(methodDictionary[CustomConcSettingParamXmlItems.CustomConc.ToString() + loopCount.ToString()]);
                    elemCustomConcs.Add(key, val);
                    loopCount++;
                }
                // Dictionary.Add throws ArgumentException if two rows share a data file name, or
                // if one row repeats a key.
                prevCustomConcs.Add(batchRow.DataFileName, elemCustomConcs);
            }

            if (prevCustomConcs.Keys.Count <= 0)
            {
                return;
            }

            // Only this calibration's rows are changed.
            findQuery = string.Format("BatchID={0} AND CalibrationID={1}", batchId, calibrationId);
            QuantitationDataSet.CalibrationRow[] calibRows =
                (QuantitationDataSet.CalibrationRow[])quant.Calibration.Select(findQuery);
            QuantitationDataSet.TargetCompoundRow[] targetRows;

            foreach (QuantitationDataSet.CalibrationRow calibRow in calibRows)
            {
                // A row whose MasterCalParam already sets a level concentration is never changed
                // here.
                if (!calibRow.IsMasterCalParamNull())
                {
                    methodDictionary = XmlUtil.ParseXMLMethodItem(calibRow.MasterCalParam);
                    if (methodDictionary.ContainsKey(MasterCalParam.LevelConcentration.ToString()))
                    {
                        continue;
                    }
                }
                if (calibRow.IsCalibrationSTDPathNameNull() ||
                    !prevCustomConcs.ContainsKey(calibRow.CalibrationSTDPathName))
                {
                    // Restore the backed-up concentration when the level has no custom concentration
                    if (!calibRow.IsSeqMasterCalParamNull())
                    {
                        // No custom value for this standard: the concentration saved before is put
                        // back and the backup cleared.
                        methodDictionary = XmlUtil.ParseXMLMethodItem(calibRow.SeqMasterCalParam);
                        if (methodDictionary != null && methodDictionary.ContainsKey(MasterCalParam.LevelConcentration.ToString()))
                        {
                            calibRow.LevelConcentration = Convert.ToDouble(methodDictionary[MasterCalParam.LevelConcentration.ToString()]);
                        }
                        calibRow.SetSeqMasterCalParamNull();
                    }
                    continue;
                }

                // A row already holding a backup was adjusted before and is not adjusted twice.
                if (!calibRow.IsSeqMasterCalParamNull())
                {
                    continue;
                }

                // The compound's key is built once per compound ID from the calibration row's own
                // sample.
                if (compoundNameUnitPairDict.ContainsKey(calibRow.CompoundID))
                {
                    key = compoundNameUnitPairDict[calibRow.CompoundID];
                }
                else
                {
                    findQuery = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                        calibRow.BatchID, calibRow.SampleID, calibRow.CompoundID);
                    targetRows =
                        (QuantitationDataSet.TargetCompoundRow[])quant.TargetCompound.Select(findQuery);
                    if (isAcqKeyUsingForMultiCal)
                    {
                        if (!targetRows[0].IsCompoundNameNull())
                        {
                            key = targetRows[0].MZ.ToString() + "_" + targetRows[0].TuneStep.ToString()
                                + "_" + targetRows[0].CompoundName;
                        }
                        else
                        {
                            key = targetRows[0].MZ.ToString() + "_" + targetRows[0].TuneStep.ToString() + "_";
                        }
                    }
                    else
                    {
                        key = targetRows[0].MZ.ToString() + "_" + targetRows[0].TuneStep.ToString();
                    }
                    compoundNameUnitPairDict.Add(calibRow.CompoundID, key);
                }

                // Compounds without a matching item keep their concentration.
                if (prevCustomConcs[calibRow.CalibrationSTDPathName].ContainsKey(key))
                {
                    val = prevCustomConcs[calibRow.CalibrationSTDPathName][key];
                    // The current concentration, or an empty string for null, is saved before
                    // being replaced, so the restore branch above can undo it.
                    methodDictionary = new Dictionary<string, string>();
                    if (calibRow.IsLevelConcentrationNull())
                    {
                        methodDictionary.Add(MasterCalParam.LevelConcentration.ToString(), "");
                    }
                    else
                    {
                        methodDictionary.Add(MasterCalParam.LevelConcentration.ToString(), calibRow.LevelConcentration.ToString());
                    }
                    calibRow.SeqMasterCalParam = XmlUtil.BuildXMLMethodItem(methodDictionary);
                    calibRow.LevelConcentration = val;
                }
            }
        }
    }
}
