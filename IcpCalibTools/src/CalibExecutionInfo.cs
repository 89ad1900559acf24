/*
 * Assigns calibration group IDs to the sample rows of one batch and builds the matching rows in
 * the Calibration table. Both constructors call Initialize, which runs InitMembers, InitCalibID,
 * SetCalibratedForCustomCrntSmpl and MakeCalibRows in that order, and each step reads dictionaries
 * filled by the one before. InitCalibID reads the batch rows ordered by ProcessOrder or
 * AcqDateTime. It splits them into blocks with IsEndOfBlock, or with PrepAverageCalibrate when
 * averaging, writes CalibrationID on each row, and records each ID's base sample, executed sample
 * and level numbers. MakeCalibRows then copies the ID 0 calibration rows for each higher ID,
 * removes rows above the highest ID, and nulls calculated results where an ID's level set calls
 * for it.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Data;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Control the execution, dealing with calibration order.
    /// </summary>
    internal partial class CalibExecutionInfo
    {
        /// <summary>
        /// Trace category text; the Enter and Finish variants prefix it and are passed to
        /// Trace.WriteLineIf by the level helpers and by ClearCalibrationResult.
        /// </summary>
        const string CatBase = "CalibExecutionInfo";
        const string CatEnter = "[Enter]" + CatBase;
        const string CatFinsh = "[Finish]" + CatBase;

        /// <summary>
        /// First calibration ID; the batch's Calibration rows with this ID are the template that
        /// MakeCalibRows copies for every higher ID.
        /// </summary>
        const short CalibrationOrignNumber = 0;

        /// <summary>
        /// Filter for DataTable.Select on the Batch table; {0} is filled with m_batchId.
        /// </summary>
        const string sampleQuery = "BatchID={0}";

        /// <summary>
        /// Level value that StoreCalIDLevel stores when LevelName is null or not an integer;
        /// MakeCalibRows clears every row of an ID whose level list starts with this value.
        /// </summary>
        const int AllLevelsReset = -1;
        /// <summary>
        /// Compound ID passed by the all-samples constructor; there m_onlyCalibrate is false, so
        /// ClearCalibrationResult does not filter by compound.
        /// </summary>
        const short AllCompoundsCalibrate = -1;


        private QuantitationDataSet m_quant;
        private bool m_average;
        /// <summary>
        /// False when the first ordered row's CalibrationMethod is StandardAddition; it selects the
        /// block rules in IsEndOfBlock and the path taken in PrepAverageCalibrate.
        /// </summary>
        private bool m_externalCal;
        private short m_batchId;

        //Key:synthesized cal sample ID, read from xml batchtable
        //Value:base cal sample ID or smlpe ID which used for calibrate
        private Dictionary<short, short> m_calLinkedSample;     
        //Key:synthesized cal sample ID, read from xml batchtable
        //Value:base sample ID reacted currently
        private Dictionary<short, short> m_calExecSample;
        /// <summary>
        /// Exposed through CalSampleIdList; InitMembers creates it empty.
        /// </summary>
        private Dictionary<string, short> m_calSampleIdList;

        /// <summary>
        /// Highest calibration ID assigned; MakeCalibRows creates rows for IDs 1 up to this value
        /// and removes rows above it.
        /// </summary>
        private short m_maxCalibId;

        /// <summary>
        /// The caller's request for ProcessOrder sorting; it stays true even when
        /// ProcessOrderChecker fails and the rows are re-sorted by time, so the specific-order
        /// keyword checks still apply.
        /// </summary>
        private bool m_specificOrder;
        /// <summary>
        /// Set only by ProcessOrderChecker, which runs only when specific order was requested and
        /// rows exist; otherwise it stays false.
        /// </summary>
        private bool m_canSpecificOrder;

        /// <summary>
        /// Set when block 0 closes and the first ordered row fails the calibration-category check;
        /// MakeCalibRows then clears the results of the ID 0 template rows.
        /// </summary>
        private bool m_is1stCategorySample=false;
        /// <summary>
        /// Limits result clearing to one compound, but only when m_onlyCalibrate is true.
        /// </summary>
        private short m_compoundId;
        /// <summary>
        /// True only for the constructor that takes a sample ID list.
        /// </summary>
        private bool m_onlyCalibrate;

        //19Mar09 USEPA 450.8
        private ISTDChangeInfoCollection m_collection;
        /// <summary>
        /// True when some target compound in the batch has ISTD scope "Sample"; it enables the
        /// per-sample ID splitting in SetCalIDISTDChanged.
        /// </summary>
        private bool m_hasIstdChangeCrntSmpl;
        /// <summary>
        /// Index of the first row of the block currently open in the InitCalibID loop;
        /// SetCalIDISTDChanged scans from here to the row that closed the block.
        /// </summary>
        private int m_latestFirstLoop;

        private short[] m_sampleIDs;

        /// <summary>
        /// IDs above the ID of the single custom sample, filled by SetCalibratedForCustomCrntSmpl.
        /// </summary>
        private List<short> m_customIstdInfluencedCalibIDs;
        /// <summary>
        /// Holds the ID of the block that starts after a Stop-keyword CalStd row that is followed
        /// by a non-calibration row; see IsEndOfBlock doReslope.
        /// </summary>
        private List<short> m_reslopedCalibIDs;

        //KEY : combined calibID, VALUE : single calibID with std add info.
        private Dictionary<short, short> m_StdAddCalibIdStorage;

        /// <summary>
        /// Passed to every IsCalibCaregorySample call to decide the sample category.
        /// </summary>
        private QCDataSetWrapper m_qcWrapper;

        //Key:calibID
        //Value:levels list of the calib
        private Dictionary<short, List<int>> m_calIDLevel;

        /// <summary>
        /// All samples of the batch should be calibrated in acording to its order in AcqDateTime.
        /// </summary>
        /// <param name="quant">Output quantitation dataset.</param>
        /// <param name="batchId"></param>
        /// <param name="average">If true, batch samples will be processed for averaging. Or else, not for averaging.</param>
        /// <param name="specificOrder">If true, samples processed in specific order by ProcessOrder. Or else, order by AcqDateTime</param>
        /// <param name="qcWrapper">a wrapducer whose responsibility is to detyermine whether the sample is QC or Blank</param>
        public CalibExecutionInfo(QuantitationDataSet quant, short batchId, bool average, bool specificOrder, QCDataSetWrapper qcWrapper)
        {
            // All-samples mode: no sample list and onlyCalibrate false, so
            // SetCalibratedForCustomCrntSmpl returns at once and result clearing covers all
            // compounds.
            this.Initialize(quant, batchId, null, AllCompoundsCalibrate, average, specificOrder, false, qcWrapper);
        }
        /// <summary>
        /// Only specified @sampleIDs[] of the batch should be calibrated in acording to its order in AcqDateTime.
        /// </summary>
        /// <param name="quant">Output quantitation dataset.</param>
        /// <param name="batchId"></param>
        /// <param name="sampleIDs">Specifies samples which should be calibrated. If it is null, all samples will be calibrated.</param>
        /// <param name="compoundId">Specifies compound which should be calibrated. If -1, all compounds will be calibrated.</param>
        /// <param name="average">If true, batch samples will be processed for averaging. Or else, not for averaging.</param>
        /// <param name="specificOrder">If true, samples processed in specific order by ProcessOrder. Or else, order by AcqDateTime.</param>
        /// <param name="qcWrapper">a wrapducer whose responsibility is to detyermine whether the sample is QC or Blank</param>
        public CalibExecutionInfo(QuantitationDataSet quant, short batchId, short[] sampleIDs, short compoundId, bool average, bool specificOrder, QCDataSetWrapper qcWrapper)
        {
            // Restricted mode: onlyCalibrate true limits result clearing to compoundId and, when
            // sampleIDs has exactly one entry, enables the single-sample ISTD handling.
            this.Initialize(quant, batchId, sampleIDs, compoundId, average, specificOrder, true, qcWrapper);
        }

        /// <summary>
        /// The order of calls matters: InitCalibID needs the containers from InitMembers,
        /// SetCalibratedForCustomCrntSmpl reads m_calExecSample and m_collection filled by
        /// InitCalibID, and MakeCalibRows reads m_maxCalibId, m_calLinkedSample and m_calIDLevel.
        /// </summary>
        private void Initialize(QuantitationDataSet quant, short batchId, short[] sampleIDs, short compoundId, bool average, bool specificOrder, bool onlyCalibrate, QCDataSetWrapper qcWrapper)
        {
            this.InitMembers(quant, batchId, sampleIDs, compoundId, average, specificOrder, onlyCalibrate, qcWrapper);
            this.InitCalibID();
            this.SetCalibratedForCustomCrntSmpl();
            this.MakeCalibRows();
        }

        /// <summary>
        /// Stores the arguments and creates empty containers; m_maxCalibId starts at 0, so with no
        /// batch rows MakeCalibRows only removes calibration rows whose ID is above 0.
        /// </summary>
        private void InitMembers(QuantitationDataSet quant, short batchId, short[] sampleIDs, short compoundId, bool average, bool specificOrder, bool onlyCalibrate, QCDataSetWrapper qcWrapper)
        {
            m_quant = quant;
            m_batchId = batchId;
            m_sampleIDs = sampleIDs; //specified spl_id list (cal, QC or blank)
            m_compoundId = compoundId;
            m_average = average;
            m_specificOrder = specificOrder;
            m_qcWrapper = qcWrapper;

            //default
            m_maxCalibId = CalibrationOrignNumber;
            m_calLinkedSample = new Dictionary<short, short>();
            m_calExecSample = new Dictionary<short, short>();
            m_calSampleIdList = new Dictionary<string, short>();

            //USEPA450.8
            m_calIDLevel = new Dictionary<short, List<int>>();
            m_collection = new ISTDChangeInfoCollection();
            m_customIstdInfluencedCalibIDs = new List<short>();
            m_reslopedCalibIDs = new List<short>();

            m_onlyCalibrate = onlyCalibrate;

            m_StdAddCalibIdStorage = new Dictionary<short, short>();
        }


        /// <remarks>Key:xml baseSampleID,Value:sampleID</remarks>
        public Dictionary<short, short> CalLinkedSamples
        {
            get
            {
                return m_calLinkedSample;
            }
        }

        /// <remarks>Key:calibrationID, Value: sampleID which is to be processed.</remarks>
        public Dictionary<short, short> CalExecSamples 
        {
            get
            {
                return m_calExecSample;
            }
        }

        public Dictionary<string, short> CalSampleIdList
        {
            get
            {
                return m_calSampleIdList;
            }
        }

        public short MaxCalibId
        {
            get
            {
                return m_maxCalibId;
            }
        }

        public bool IsSpecificOrder
        {
            get
            {
                return m_specificOrder;
            }
        }

        public bool CanSpecificOrder
        {
            get
            {
                return m_canSpecificOrder;
            }
        }

        internal ISTDChangeInfoCollection ISTDChangeInfoCollection
        {
            get
            {
                return m_collection;
            }
        }

        internal bool HasIstdChangeCrntSmpl
        {
            get
            {
                return m_hasIstdChangeCrntSmpl;
            }
        }

        internal List<short> CustomIstdInfluencedCalibIDs
        {
            get
            {
                return m_customIstdInfluencedCalibIDs;
            }
        }

        internal List<short> ReslopedCalibIDs
        {
            get { return m_reslopedCalibIDs; }
        }

        /// <summary>
        /// Maps an ID that was opened just after a calibration block ended in standard-addition
        /// mode back to the ID before it, or returns -1 when no mapping is stored. Example: if
        /// block 2 ends on a calibration row followed by a non-calibration row, key 3 maps to 2.
        /// </summary>
        internal short GetStdAddCalibIDfromConvertedCalibID(short convertedCalibID)
        {
            if (m_StdAddCalibIdStorage.ContainsKey(convertedCalibID))
            {
                return m_StdAddCalibIdStorage[convertedCalibID];
            }
            else
            {
                return -1;
            }
        }


        #region Methods: Sample ID list.

        #region Initialize sample ID list.
        /// <remarks>Execute twice, first time by acq date time, second by sample id ascending.</remarks>
        private void InitCalibID()
        {
            // The batch is read twice: sorted by SampleID, for choosing base sample IDs, and in
            // processing order, for assigning the IDs themselves.
            string sampleQueryString = string.Format(sampleQuery, m_batchId);
            QuantitationDataSet.BatchRow[] sampleRowsSortedByID = (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(sampleQueryString, "SampleID ASC");

            string sortOrder = m_specificOrder ? "ProcessOrder ASC" : "AcqDateTime ASC";

            QuantitationDataSet.BatchRow[] sampleRows = (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(sampleQueryString, sortOrder);
            if (m_specificOrder && sampleRows != null && sampleRows.Length > 0)
            {
                // If any row lacks ProcessOrder, the rows are re-sorted with DateTimeComparer
                // instead.
                if (!ProcessOrderChecker(sampleRows))
                {
                    //redefine again by acqdatetime.
                    Array.Sort<QuantitationDataSet.BatchRow>(sampleRows, IcpCalibTools.DateTimeComparer);
                }
            }

            //19Mar09 USEPA450.8
            m_hasIstdChangeCrntSmpl = ISTDChangeScopeChecker(sampleRows);  //if user wants calib crnt smpl. initialize m_collection too.
            
            // Filled by IsEndOfBlock for each row; true only when a Stop-keyword CalStd row is
            // followed by a non-calibration row.
            bool hasDoReslope;

            m_externalCal = true;
            // Only the first ordered row decides the calibration method for the whole batch.
            if (sampleRows.Length > 0 && !sampleRows[0].IsCalibrationMethodNull() && sampleRows[0].CalibrationMethod == CalibrationMethod.StandardAddition.ToString())
            {
                m_externalCal = false;
            }

            // Two or more rows are split into blocks. A single row gets ID 0 and is both base and
            // executed sample. With no rows, no ID is assigned.
            if (sampleRows.Length > 1)
            {
                if (m_average)
                {
                    // Averaging returns early: PrepAverageCalibrate fills the dictionaries itself,
                    // and reslope, ISTD splitting and UpdateExecSampleList are skipped.
                    this.PrepAverageCalibrate(sampleRows, sampleRowsSortedByID);
                    return;
                }

                // Example in external mode without keywords, rows N, C, C, N where C passes
                // IsCalibCaregorySample and N does not. Row 0 is N followed by C and closes ID 0.
                // Rows 1 and 2 do not close a block. Row 3 is last and closes ID 1. The rows get
                // 0, 1, 1, 1 and calibId ends at 2.
                short calibId = 0;                
                bool isThereWell;
                bool atTheTimeOfSpecificOrderCalibChange;
                int i = 0;
                for (i = 0; i < sampleRows.Length; ++i)
                {
                    hasDoReslope = false;
                    isThereWell = this.IsEndOfBlock(i, sampleRows, out hasDoReslope, out atTheTimeOfSpecificOrderCalibChange);                    
                    if(atTheTimeOfSpecificOrderCalibChange)
                    {
                        // Records the pair only in standard-addition mode when a calibration row
                        // is followed by a non-calibration row; such a row also always closes its
                        // block.
                        m_StdAddCalibIdStorage.Add((short)(calibId + 1), calibId);
                    }
                    // The row gets the current ID before the increment, so the row that closes a
                    // block belongs to that block.
                    sampleRows[i].CalibrationID = calibId;
                    this.StoreCalIDLevel(calibId, sampleRows[i]);
                    if (isThereWell)
                    {
                        // Checked only when block 0 closes; it looks at the very first ordered
                        // row.
                        if (calibId == 0)
                        {
                            if (!IcpBatchUtilities.IsCalibCaregorySample(sampleRows[0].SampleType, m_qcWrapper))
                            {
                                m_is1stCategorySample = true;
                            }
                        }
                        // The base sample is the sample of an existing calibration row with this
                        // ID if one exists, or else the first sample, by ID, that no other ID has
                        // taken yet.
                        m_calLinkedSample.Add(calibId, FindSampleIDForCalibID(sampleRowsSortedByID, calibId));                        
                        ++calibId;


                        //19Mar09 USEPA450.8
                        if (hasDoReslope)
                        {
                            // Added after the increment, so the stored ID is that of the block
                            // that opens next.
                            m_reslopedCalibIDs.Add(calibId);
                        }

                        if (m_hasIstdChangeCrntSmpl)
                        {
                            // calibId is passed by ref because splitting sample-scoped ISTD rows
                            // into their own IDs moves the next free ID.
                            this.SetCalIDISTDChanged(sampleRows, sampleRowsSortedByID, ref calibId, i);
                        }

                        // The next block starts at the following row.
                        m_latestFirstLoop = i + 1;
                    }
                }

                // Each ID's executed sample becomes the last row carrying it in processing order.
                UpdateExecSampleList(sampleRows);

                // Drops an entry equal to the next free ID, which no block claims once the loop is
                // done.
                if (m_reslopedCalibIDs.Contains(calibId))
                {
                    m_reslopedCalibIDs.Remove(calibId);
                }

                // calibId is one past the last assigned ID, so the decrement gives the highest ID
                // in use.
                m_maxCalibId = --calibId;
            }
            else if (sampleRows.Length == 1)
            {
                // The single row is both the base and the executed sample of ID 0.
                sampleRows[0].CalibrationID = CalibrationOrignNumber;
                m_maxCalibId = CalibrationOrignNumber;


                //hangle single sample implicitly
                short sampleId = FindSampleIDForCalibID(sampleRowsSortedByID, CalibrationOrignNumber);
                m_calLinkedSample.Add(CalibrationOrignNumber, sampleId);
                m_calExecSample.Add(CalibrationOrignNumber, sampleId);
            }
        }

       
        /// <param name="sampleRows">samples.</param>
        /// <param name="doReslope">If this was end of converted calibration group,offers whether do reslope or not.</param>
        /// <returns>If the end of sample block, returns true. Or else returns false.</returns>
        /// <remarks>
        /// We define the block as bellow (SampleType, AcqKeyword):(Unknow, None)(CalibSTD, Start)...(CalibSTD,None)(Unknow, Stop)
        /// We need specivc order or ascending by acqdatetime sample rows to process this.
        /// CLTS21Mar09Rev1.09a doReslope is used A)internalcLB, B)batchmode:specific order & reslope checked.
        /// </remarks>
        private bool IsEndOfBlock(int index, QuantitationDataSet.BatchRow[] sampleRows, out bool doReslope, out bool storeOrgAndConvertedCalibID)
        {
            // The rules are checked in order and the first match decides. The last row always ends
            // a block. A specific-order Start ends a block. A specific-order Stop on a CalStd ends
            // it. An acquisition Start ends it unless the specific keyword is "None". An
            // acquisition Stop on a CalStd ends it. Otherwise a change of category decides. The
            // standard-addition ID-pair flag is set before these rules.
            bool ret = false;
            storeOrgAndConvertedCalibID = false;
            doReslope = false;

            //ACQKEYWORD
            //Normal specific order
            if (index == sampleRows.Length-1)
            {
                // The last row always closes the current block, so every row ends up inside some
                // ID.
                ret = true;
            }
            else
            {
                //CLTS21Mar09Rev1.09a++
                if(m_externalCal == false)
                {
                    // The pair flag is raised on a calibration-to-non-calibration step even when a
                    // keyword rule below ends the block.
                    if (IcpBatchUtilities.IsCalibCaregorySample(sampleRows[index].SampleType, m_qcWrapper) == true && IcpBatchUtilities.IsCalibCaregorySample(sampleRows[index+1].SampleType, m_qcWrapper) == false)
                    {
                        storeOrgAndConvertedCalibID = true;
                    }
                }

                //CLTS21Mar09Rev1.09a--
                if (m_specificOrder && (!sampleRows[index].IsSpecificProcKeywordNull() && AcqKeyword.Start.ToString() == sampleRows[index].SpecificProcKeyword))
                {
                    // Returns at once, keeping the pair flag already set and leaving doReslope
                    // false.
                    return true;
                }
                else if (m_specificOrder && (!sampleRows[index].IsSpecificProcKeywordNull() && AcqKeyword.Stop.ToString() == sampleRows[index].SpecificProcKeyword) && sampleRows[index].SampleType == SampleType.CalStd.ToString())
                {
                    // A non-calibration row after a Stop CalStd row asks the caller to mark the
                    // next ID as resloped.
                    if (IcpBatchUtilities.IsCalibCaregorySample(sampleRows[index + 1].SampleType, m_qcWrapper) == false)
                    {
                        //External model LB special handling: internal process, we should slope b/w separated sample block unconditionally
                        doReslope = true;
                    }
                    return true;
                }

                else if (!sampleRows[index].IsAcqKeywordNull() && AcqKeyword.Start.ToString() == sampleRows[index].AcqKeyword
                     && (sampleRows[index].IsSpecificProcKeywordNull() || UnassingnedKey.None.ToString() != sampleRows[index].SpecificProcKeyword))
                {
                    // An acquisition Start ends the block unless the specific keyword is "None"; a
                    // null specific keyword counts as not "None".
                    ret = true;
                }

                //Normal specific order
                else if (!sampleRows[index].IsAcqKeywordNull() && AcqKeyword.Stop.ToString() == sampleRows[index].AcqKeyword && sampleRows[index].SampleType == SampleType.CalStd.ToString())
                {
                    // Same reslope rule as the specific-order Stop, applied to the acquisition
                    // keyword.
                    if (IcpBatchUtilities.IsCalibCaregorySample(sampleRows[index + 1].SampleType, m_qcWrapper) == false)
                    {
                        //External model LB special handling: internal process, we should slope b/w separated sample block unconditionally
                        doReslope = true;
                    }
                    ret = true;
                }
                //Normal acqdatetime order                
                else
                {
                    //CLTS21Mar09Rev1.09a changed logic for 1st(Cal) 30/Mar/2010
                    if (m_externalCal)
                    {
                        //order of if-else phrases are effective.
                        
                        if (IcpBatchUtilities.IsCalibCaregorySample(sampleRows[index].SampleType, m_qcWrapper) == false && 
                            IcpBatchUtilities.IsCalibCaregorySample(sampleRows[index + 1].SampleType, m_qcWrapper) == true)
                        {
                            ret = true;
                        }
                    }
                    else //internal
                    {
                        // Standard addition: any change of category ends a block, so calibration
                        // runs and sample runs get separate IDs.
                        if (IcpBatchUtilities.IsCalibCaregorySample(sampleRows[index].SampleType, m_qcWrapper) != IcpBatchUtilities.IsCalibCaregorySample(sampleRows[index + 1].SampleType, m_qcWrapper))
                        {
                            ret = true;
                        }
                    }
                }
            }

            return ret;
        }
        #endregion Initialize sample ID list.


        /// <param name="sampleRows">all sample rows which does not contains sampleType is null</param>
        /// <returns>True if every sample has a process order.</returns>
        /// <remarks>Checks whether the samples can be processed in specific order.</remarks>
        private bool ProcessOrderChecker(QuantitationDataSet.BatchRow[] sampleRows)
        {
            // The result is kept in m_canSpecificOrder for CanSpecificOrder; the scan stops at the
            // first null ProcessOrder.
            m_canSpecificOrder = true;

            foreach (QuantitationDataSet.BatchRow row in sampleRows)
            {
                if (row.IsProcessOrderNull())
                {
                    m_canSpecificOrder = false;
                    break;
                }
            }

            return m_canSpecificOrder;
        }

        //19Mar09 USEPA450.8
        /// <param name="sampleRows">All samples of the batch in acq date time order.</param>
        /// <returns></returns>
        /// <remarks>This method is highly depends on XML internal structure.</remarks>
        private bool ISTDChangeScopeChecker(QuantitationDataSet.BatchRow[] sampleRows)
        {
            // Scans every target compound of every row in the batch, not only the requested
            // samples. It adds each one whose MasterISTD XML has ISTDScope "Sample" to
            // m_collection and returns whether any was found.
            foreach (QuantitationDataSet.BatchRow aSmpl in sampleRows)
            {
                QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = aSmpl.GetTargetCompoundRows();

                foreach (QuantitationDataSet.TargetCompoundRow aTrg in targetCompoundRows)
                {
                    if (!aTrg.IsMasterISTDNull())
                    {
                        object changedVal = XmlUtil.GetMasterXmlData(aTrg.MasterISTD, MasterISTD.ISTDScope.ToString());
                        if (changedVal != null && changedVal.ToString() == "Sample")
                        {
                            m_collection.Add(aTrg);
                        }
                    }
                }
            }
            return m_collection.Count != 0 ? true : false;
        }

        private void SetCalIDISTDChanged(QuantitationDataSet.BatchRow[] sampleRows, QuantitationDataSet.BatchRow[] sampleRowsSortedByID, ref short crntCalibId, int crntLoop)
        {
            // Runs right after a block closes and calibId has been incremented. Each row of that
            // block whose sample ID m_collection contains gets its own ID, starting at calibId,
            // and copies the level list of its former ID. Example: rows 4 to 6 close as ID 2 and
            // calibId is 3. If only row 5 qualifies, it becomes ID 3 and calibId ends at 4.
            int calibLen = crntLoop - m_latestFirstLoop + 1;

            for (int i = m_latestFirstLoop; i <= crntLoop; ++i)
            {
                if (m_collection.Contains(sampleRows[i].SampleID))
                {
                    // For a one-row block the ID is first stepped back, so that row keeps its own
                    // block's number and calibId ends where it began.
                    if (calibLen == 1)
                    {
                        --crntCalibId;
                    }
                    m_collection.SetCurrentCalibrationID(sampleRows[i].SampleID, crntCalibId);
                    short orgCalibID = sampleRows[i].CalibrationID;
                    sampleRows[i].CalibrationID = crntCalibId;
                    this.CopyCalIDLevel(orgCalibID, crntCalibId);

                    // A new ID gets a base sample only once; a one-row block's ID was already
                    // linked by InitCalibID.
                    if (!this.m_calLinkedSample.ContainsKey(crntCalibId))
                    {
                        m_calLinkedSample.Add(crntCalibId, FindSampleIDForCalibID(sampleRowsSortedByID, crntCalibId));
                    }

                    ++crntCalibId;
                }
            }
        }

        private void UpdateExecSampleList(QuantitationDataSet.BatchRow[] sampleRows)
        {
            // Later rows overwrite earlier ones, so each ID maps to the last row carrying it in
            // processing order.
            for (int i = 0; i < sampleRows.Length; i++)
            {
                if (m_calExecSample.ContainsKey(sampleRows[i].CalibrationID))
                {
                    m_calExecSample[sampleRows[i].CalibrationID] = sampleRows[i].SampleID;
                }
                else
                {
                    m_calExecSample.Add(sampleRows[i].CalibrationID, sampleRows[i].SampleID);
                }
            }
        }



        private void StoreCalIDLevel(short currentCalibId, QuantitationDataSet.BatchRow sampelRow)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - StoreCalIDLevel", CatEnter);

                // Only calibration-category rows add levels; a null or non-integer LevelName is
                // stored as AllLevelsReset (-1).
                if (IcpBatchUtilities.IsCalibCaregorySample(sampelRow.SampleType, m_qcWrapper))
                {
                    int levelValue;
                    if (sampelRow.IsLevelNameNull() || !int.TryParse(sampelRow.LevelName, out levelValue))
                    {
                        levelValue = -1;
                    }

                    // Each level is stored once per ID in insertion order, and MakeCalibRows tests
                    // only the first entry for -1.
                    if (m_calIDLevel.ContainsKey(currentCalibId))
                    {
                        if (!m_calIDLevel[currentCalibId].Contains(levelValue))
                        {
                            m_calIDLevel[currentCalibId].Add(levelValue);
                        }
                    }
                    else
                    {
                        List<int> newList = new List<int>();
                        m_calIDLevel.Add(currentCalibId, newList);
                        m_calIDLevel[currentCalibId].Add(levelValue);
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - StoreCalIDLevel", CatFinsh);
            }
        }

        private void CopyCalIDLevel(short originalCalibId, short currentCalibId)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - CopyCalIDLevel", CatEnter);
                
                // Gives the new ID a copy of the original ID's level list, so MakeCalibRows judges
                // both alike. Equal IDs leave the dictionary unchanged, and an exception such as a
                // duplicate key from Dictionary.Add is only traced.
                if (m_calIDLevel.ContainsKey(originalCalibId))
                {
                    List<int> list = new List<int>();
                    list.AddRange(m_calIDLevel[originalCalibId]);

                    //originalID out of new currentID
                    if (originalCalibId == currentCalibId)
                    {
                        return;
                    }
                    m_calIDLevel.Add(currentCalibId, list);
                }

            }
            catch (Exception exp)
            {
                Trace.WriteLineIf(ts.TraceError, exp.Message);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - CopyCalIDLevel", CatFinsh);
            }
        }


        /// <remarks>Set 'isCalibrated == true' to custom Current Sample.</remarks>
        private void SetCalibratedForCustomCrntSmpl()
        {
            // Runs only in restricted mode with exactly one sample ID, and only if m_collection
            // returns a non-negative ID for that sample.
            if (!m_onlyCalibrate)
            {
                return;
            }

            if (m_sampleIDs == null || m_sampleIDs.Length != 1)
            {
                return;
            }

            short sampleID = m_sampleIDs[0];
            short calibId = m_collection.GetCalibIDFromSampleID(sampleID);
            if (calibId < 0)
            {
                return;
            }

            // Every executed ID above the sample's ID is listed. Example: the sample holds ID 2
            // and the executed IDs are 0 to 4, so 3 and 4 are added.
            foreach (short execCalibID in m_calExecSample.Keys)
            {
                if (calibId < execCalibID)
                {
                    m_customIstdInfluencedCalibIDs.Add(execCalibID);
                }
            }
        }
        #endregion sample ID list.

        #region Create Calibration table rows.
        //19Mar09 USEPA450.8
        //Reflection of ID change : MakeCalibRows()
        //Premise as there's no deletion or addtion of rows.
        private void MakeCalibRows()
        {
            // The batch's ID 0 calibration rows are the template whose columns are copied into
            // each new ID.
            string calibQueryString = string.Format("BatchID={0} AND CalibrationID={1}", m_batchId, CalibrationOrignNumber);
            QuantitationDataSet.CalibrationRow[] existCalibRows;
            QuantitationDataSet.CalibrationRow[] baseCalibRows = (QuantitationDataSet.CalibrationRow[])m_quant.Calibration.Select(calibQueryString);  //each target rows

            if (m_maxCalibId >= 1)
            {
                short calibSampleId = 0;
                // For each ID from 1 up to the highest, the linked base sample's calibration rows
                // are looked up. If there are none, the template is cloned under that sample and
                // ID with LevelEnable set and the concentration reset. If they exist under another
                // ID, they are renumbered.
                for (short calibId = 1; calibId <= m_maxCalibId; ++calibId)
                {
                    //make external cal rows
                    calibSampleId = m_calLinkedSample[calibId];
                    calibQueryString = string.Format("BatchID={0} AND SampleID={1}", m_batchId, calibSampleId); //target rows under sampleid+cal.
                    existCalibRows = (QuantitationDataSet.CalibrationRow[])m_quant.Calibration.Select(calibQueryString);  //each target rows 
                    bool rowAlreadyExists = existCalibRows.Length > 0;
                    if (rowAlreadyExists == false)
                    {
                        //make calibration rows
                        foreach (QuantitationDataSet.CalibrationRow row in baseCalibRows)
                        {
                            QuantitationDataSet.CalibrationRow newRow;
                            newRow = m_quant.Calibration.NewCalibrationRow();

                            foreach (DataColumn clmn in row.Table.Columns)
                            {
                                newRow[clmn.ColumnName] = row[clmn.ColumnName];
                            }
                            //set new calibration id
                            newRow.SampleID = calibSampleId;
                            newRow.CalibrationID = calibId;
                            newRow.LevelEnable = true;
                            this.ResetCustomConc(newRow);

                            m_quant.Calibration.AddCalibrationRow(newRow);
                        }
                    }
                    else if (rowAlreadyExists == true && existCalibRows[0].CalibrationID != calibId)
                    {
                        foreach (QuantitationDataSet.CalibrationRow row in existCalibRows)
                        {
                            row.CalibrationID = calibId;
                        }
                    }
                }
            }

            //Delete unnecessary calib data
            calibQueryString = string.Format("BatchID={0} AND CalibrationID>{1}", m_batchId, m_maxCalibId);
            // Removes rows left over from an earlier run that had more IDs than this one.
            existCalibRows = (QuantitationDataSet.CalibrationRow[])m_quant.Calibration.Select(calibQueryString);
            foreach (QuantitationDataSet.CalibrationRow row in existCalibRows)
            {
                m_quant.Calibration.RemoveCalibrationRow(row);
            }

            if (m_is1stCategorySample)
            {
                // Clears the ID 0 template rows, which the loop above has already copied.
                this.ClearCalibrationResult(baseCalibRows);
            }

            //Delete CalResult(ResponceFactor..etc) for Level changed
            foreach (short calibId in m_calIDLevel.Keys)
            {
                short sampleId = m_calLinkedSample[calibId];
                calibQueryString = string.Format("BatchID={0} AND SampleID={1} AND CalibrationID={2}", m_batchId, sampleId, calibId);
                existCalibRows = (QuantitationDataSet.CalibrationRow[])m_quant.Calibration.Select(calibQueryString);
                foreach (QuantitationDataSet.CalibrationRow row in existCalibRows)
                {
                    // A list starting with -1 clears every row of the ID at once and ends the row
                    // loop.
                    if (m_calIDLevel[calibId][0] == AllLevelsReset)
                    {
                        this.ClearCalibrationResult(existCalibRows);
                        break;
                    }

                    int levelValue;
                    if (!row.IsLevelNameNull() && int.TryParse(row.LevelName, out levelValue))
                    {
                        if (!m_calIDLevel[calibId].Contains(levelValue))
                        {
                            bool isContinue = false;
                            for (short i = (short)(calibId - 1); i >= 0; --i)
                            {
                                if (m_calIDLevel.ContainsKey(i) && m_calIDLevel[i].Contains(levelValue))        //in case of done
                                {
                                    isContinue = true;
                                    break;
                                }
                            }

                            if (!isContinue)                                                                //on YET case
                            {
                                ClearCalibrationResult(new QuantitationDataSet.CalibrationRow[] { row });   //one time initialize
                            }
                        }
                    }
                }        
            }
        }

        private void ClearCalibrationResult(QuantitationDataSet.CalibrationRow[] calRows)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - ClearCalubrationResult",
                CatEnter);

            // In restricted mode only rows of m_compoundId are cleared; otherwise every row passed
            // in is cleared.
            foreach (QuantitationDataSet.CalibrationRow retVal in calRows)
            {
                //if m_onlyCalibrate, ClearCalibrationResult only compoundId designated. Or else all compounds.
                if (!m_onlyCalibrate || retVal.CompoundID == m_compoundId)
                {
                    //check current calibId has already contained reference group.
                    //you don't have to clear cal result because new level combinationm is added for
                    //current custom istd's target compound.
                    if (m_hasIstdChangeCrntSmpl && m_onlyCalibrate)    //specifc order design.
                    {
                        if (m_sampleIDs == null || m_sampleIDs.Length != 1 || !m_collection.Contains(m_sampleIDs[0]) || retVal.CompoundID != m_compoundId)
                        {
                            continue;
                        }

                        try
                        {
                            short linkedSmplID = m_calLinkedSample[retVal.CalibrationID];
                            short calibID = m_collection.GetCalibIDFromSampleID(m_sampleIDs[0]);
                            if (calibID < 0)
                            {
                                continue; //not applied to this calibration appearance
                            }

                            short checkerSmplID = m_calLinkedSample[calibID];

                            //Custom target case and parent case are both cleared so need matchin
                            if (linkedSmplID != checkerSmplID)
                            {
                                continue;//not applied to this calibration appearance
                            }
                        }
                        catch
                        {
                            //if user has already changed IDSTD rtMin when selected unknown.
                            continue;
                        }
                    }

                    // Nulls only the calculated results; LevelConcentration, LevelEnable and the
                    // level name stay as they are.
                    retVal.SetCalculatedConcNull();
                    retVal.SetCalibrationSTDPathNameNull();
                    retVal.SetCalibrationTypeNull();
                    retVal.SetDetectorModeNull();
                    retVal.SetLevelAverageCounterNull();
                    retVal.SetLevelResponseFactorNull();
                    retVal.SetLevelResponseNull();
                    retVal.SetLevelRSDNull();
                }

            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - ClearCalibrationResult",
                CatFinsh);
        }




        #endregion Create Calibration table rows.

        private short FindSampleIDForCalibID(QuantitationDataSet.BatchRow[] sampleRows, short calibrationId)
        {
            // Prefers the sample of an existing calibration row with this ID, so an ID keeps its
            // sample across runs. Otherwise it returns the lowest sample ID that no ID has taken
            // yet, or -1 when all are taken.
            string calibQueryString = string.Format("BatchID={0} AND CalibrationID={1}", m_batchId, calibrationId);
            QuantitationDataSet.CalibrationRow[] existCalibRows = (QuantitationDataSet.CalibrationRow[])m_quant.Calibration.Select(calibQueryString);
            if (existCalibRows.Length > 0)
            {
                return existCalibRows[0].SampleID;
            }

            for (int i = 0; i < sampleRows.Length; ++i)
            {
                if (m_calLinkedSample.ContainsValue(sampleRows[i].SampleID) == false)
                {
                    return sampleRows[i].SampleID;
                }
            }
            return -1;
        }

        /// <param name="sampleRows">all sample rows.</param>
        /// <remarks>At least there are two sample levels have to be existed to cal.</remarks>
        private void PrepAverageCalibrate(QuantitationDataSet.BatchRow[] sampleRows, QuantitationDataSet.BatchRow[] sampleRowsSortedByID)
        {
            // External averaging: every row gets ID 0, and one sample is both base and executed
            // sample.
            if (m_externalCal)
            {
                //default saving, because we want to process all samples paralley.
                for (int i = 0; i < sampleRows.Length; ++i)
                {
                    sampleRows[i].CalibrationID = CalibrationOrignNumber;
                }

                short crntSampelId = FindSampleIDForCalibID(sampleRowsSortedByID, CalibrationOrignNumber);
                this.m_calLinkedSample.Add(CalibrationOrignNumber, crntSampelId);
                this.m_calExecSample.Add(CalibrationOrignNumber, crntSampelId);
                m_maxCalibId = CalibrationOrignNumber;
                return;
            }

            short unknSampleId = FindSampleIDForCalibID(sampleRowsSortedByID, CalibrationOrignNumber);
            // Group 0 is linked before group 1 is looked up: FindSampleIDForCalibID skips sample
            // IDs already linked, so each group gets a distinct base sample.
            this.m_calLinkedSample.Add(CalibrationOrignNumber, unknSampleId);
            // At this point no ID 1 row has been assigned here, so this returns the sample of an
            // existing ID 1 calibration row or the next free sample.
            short calibSampleId = FindSampleIDForCalibID(sampleRowsSortedByID, CalibrationOrignNumber + 1);
            bool isCalibSampleExists = false;

            short calibrationId = CalibrationOrignNumber;
            // Set to 1 before the loop, whatever the loop finds.
            this.m_maxCalibId = (short)(CalibrationOrignNumber + 1);

            // Alternates between ID 0 and ID 1 at each change of category, so whichever run comes
            // first shares ID 0 with every other run of its kind. Example: N, C, C, N, C gives 0,
            // 1, 1, 0, 1.
            for (int i = 0; i < sampleRows.Length; ++i)
            {
                bool calibIdFound = false;
                if (i < sampleRows.Length - 1)
                {
                    if (IcpBatchUtilities.IsCalibCaregorySample(sampleRows[i].SampleType, m_qcWrapper) != IcpBatchUtilities.IsCalibCaregorySample(sampleRows[i + 1].SampleType, m_qcWrapper))
                    {
                        calibIdFound = true;
                    }
                }
                else
                {
                    calibIdFound = true;
                }

                sampleRows[i].CalibrationID = calibrationId;
                if (calibIdFound == true)
                {
                    if (calibrationId == 0)
                    {
                        calibrationId = (short)(calibrationId + 1);
                        // Set whenever group 0 closes, including at the last row, so ID 1 is
                        // linked even when every row stays at 0.
                        isCalibSampleExists = true;
                    }
                    else
                    {
                        calibrationId = 0;
                    }
                }
            }

            // Group 0's executed sample is the same as its base sample, not the last row of the
            // group.
            this.m_calExecSample.Add(CalibrationOrignNumber, unknSampleId);

            if (isCalibSampleExists == true)
            {
                this.m_calLinkedSample.Add(CalibrationOrignNumber + 1, calibSampleId);
                this.m_calExecSample.Add(CalibrationOrignNumber + 1, calibSampleId);
            }
        }

        internal void ResetCustomConc(QuantitationDataSet.CalibrationRow calibRow)
        {
            Dictionary<string, string> xml = null;

            if (!calibRow.IsSeqMasterCalParamNull()) //lead priority to seqMasterCalParam.
            {
                xml = XmlUtil.ParseXMLMethodItem(calibRow.SeqMasterCalParam);
            }
            else if (!calibRow.IsMasterCalParamNull())
            {
                xml = XmlUtil.ParseXMLMethodItem(calibRow.MasterCalParam);
            }

            if (xml != null)
            {
                if (xml.ContainsKey(MasterCalParam.LevelConcentration.ToString()))
                {
                    calibRow.LevelConcentration = Convert.ToDouble(xml[MasterCalParam.LevelConcentration.ToString()]);
                }
            }

            // Both XML columns are nulled whether or not a concentration was found.
            calibRow.SetSeqMasterCalParamNull();
            calibRow.SetMasterCalParamNull();
        }
    }
}
