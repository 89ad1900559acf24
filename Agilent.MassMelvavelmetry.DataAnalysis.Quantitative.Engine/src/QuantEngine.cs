/*
 * Quantitates target compounds from chromatographic peaks. Peaks from one or more signals are
 * collected through StartSet, AddPeaks and EndSet, then sorted and merged into retention-time
 * groups. CpdAnalyze identifies a compound among those groups, checks its qualifier ion ratios,
 * picks a primary hit and writes peak and qualifier rows into a QuantitationDataSet. Calibration
 * points per level come through the QDBMS wrapper and are fitted with CurveFit, and the fit is
 * inverted to turn a response, or a response ratio to an internal standard, into an amount. The
 * last internal standard's response and retention-time ratio carry over to later compounds, so
 * analytes processed before any internal standard are treated as external-standard compounds.
 * Recalib, UpdateCalib and RecalibrateDBRecord write level responses, retention times and
 * qualifier ratios back to the method database, and UpdateRslt recomputes stored results after
 * manual integration.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Text;
    using Agilent.MassMelvavelmetry.DataAnalysis;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;
    /// <summary>
    /// Holds one session's mutable state. Per chromatogram set the calls run StartSet, AddPeaks
    /// once or more, EndSet, then CpdAnalyze for the compound; StartAnalysis resets compound and
    /// ISTD state at the start of a session.
    /// </summary>
    public class QuantEngine
    {
        #region Class Data Members

        #region CONSTANTS

        // keep in sync w/QUANT_CPND_INFO.specialDB (plus QUANT_ALL_GROUPS)
        private const short QUANT_OPEN_SET = 1;
        /// <summary>
        /// Values stored in QUANT_GROUPED_PEAK.group_class: InitPeakGroups starts every group open
        /// (1), GetDistance refuses to merge into a closed (0) left neighbour, and CloseSet marks a
        /// finished set closed.
        /// </summary>
        private const short QUANT_CLOSED_SET = 0;

        // group classifications
        // CLOSED_SET cluster of peaks (originally grouped)
        // OPEN_SET suspected ascending or descending part of a peak
        private const short QUANT_CPND_IS_ESTD = -1;

        // This constant is used to determine which regression algrithms can be used with which curve fit polynomial orders
        // This eliminates the need to have separate validation routines for this
        public const short QUANT_HIGHEST_REGR_ORDER = 2;

        // number returned by routines such as qutil_NextFoundListCpnd to
        // indicate no compounds of the specified type were found
        public const ushort QUANT_NONE_FOUND = 65535;

        /// <summary>
        /// Values for QUANT_RECALIB_PARMS.addOrRecal; Recalib and UpdateCalib set the
        /// existing-level mode, and RecalibrateDBRecord treats the new-level mode as adding a
        /// level.
        /// </summary>
        public const ushort QUANT_RECAL_NEW_LVL = 0;
        public const ushort QUANT_RECAL_EXISTING_LVL = 1;
        public const ushort QUANT_RECAL_DELETE_LVL = 2;

        /// <summary>
        /// Values of sortMethod chosen by StartSet; EndSet sorts with Compare1Sig2RtSorter for 1
        /// and with Compare1Rt2SigSorter otherwise.
        /// </summary>
        public const ushort SortByRetentionTime = 0;
        public const ushort SortBySignal = 1;

        /// <summary>
        /// Levels scanned per compound by the calibration routines; level flags and result.rf are
        /// indexed 0 to 99.
        /// </summary>
        private const int QUANT_NUMBER_OF_LEVELS = 100;
        /// <summary>
        /// Fixed number of qualifier ion slots per compound; every qualifier array in hits and
        /// ratio info is walked up to this count.
        /// </summary>
        private const int QUANT_NUM_QUALIFIER_IONS = 4;

        // peak selection criteria
        private const ushort QUANT_PSCRIT_BY_RT = 0;
        /// <summary>
        /// Returned by GetPeakSelectCriterion: DoIdent turns them into hit sort keys and
        /// QuantAndSelect into the rule that picks the primary hit; QUANT_USER_SELECTED_PEAK
        /// replaces the criterion when an ISTD's first hit was forced by the user.
        /// </summary>
        private const ushort QUANT_PSCRIT_BY_Q_VALUE = 1;
        private const ushort QUANT_PSCRIT_BY_AREA = 2;
        private const ushort QUANT_PSCRIT_BY_HEIGHT = 3;
        private const ushort QUANT_PSCRIT_BY_RELATIVE_RT = 4;
        private const ushort QUANT_USER_SELECTED_PEAK = 65535;

        // identification states of a hit
        private const ushort QUANT_NOT_IDENTIFIED = 0;
        /// <summary>
        /// Stored in hit.identified: 0 means the target signal was not found in the group, 1 that
        /// it was found but a qualifier fell outside its bounds, 2 that every defined qualifier
        /// passed. DoIdent keeps any hit above 0.
        /// </summary>
        private const ushort QUANT_IDENTIFIED_QUALIFIER_FAILED = 1;
        private const ushort QUANT_IDENTIFIED = 2;

        /// <summary>
        /// QUANT_ABS_WINDOW_SIZE marks an absolute retention-time window in FindPkTestRange;
        /// QUANT_UNCERT_ABSOLUTE selects absolute rather than relative qualifier uncertainty in
        /// ComputeRatioBounds.
        /// </summary>
        private const int QUANT_ABS_WINDOW_SIZE = 0;
        private const int QUANT_UNCERT_ABSOLUTE = 1;

        /// <summary>
        /// Indices of the user-defined scalars read by
        /// GetStableIsotopicallyLabelledInternalStandardRR.
        /// </summary>
        private const int QC_STABLE_ISOTOPE_ABUND_UNLABELLED = 8;
        private const int QC_STABLE_ISOTOPE_ABUND_LABELLED = 9;

        // special entry types
        private const int QUANT_TIMEREF = 1;
        /// <summary>
        /// Arguments to SpecialEntryCount in StartAnalysis and Recalib.
        /// </summary>
        private const int QUANT_ISTD = 2;

        // compound selection types
        private const int QUANT_CPND_ALL = 0;
        /// <summary>
        /// Selection types for GetCompound and GetNextCpnd: ALL takes the requested index as is,
        /// TIMEREF and ISTD search forward for the next matching compound, WITH_ID uses the given
        /// compound id directly as the index.
        /// </summary>
        private const int QUANT_CPND_TIMEREF = 1;
        private const int QUANT_CPND_ISTD = 2;
        private const int QUANT_CPND_WITH_ID = 3;

        /// <summary>
        /// Runtype for which Recalib forces existing-level mode; QUANT_CALIB_INVALID is the
        /// response stored for a new level whose compound was not found.
        /// </summary>
        private const int QUANT_CMD_RECALIB = 3;
        private const double QUANT_CALIB_INVALID = -1.0;
        #endregion

        /// <summary>
        /// Number of live entries at the front of pGPeak; it starts equal to nPeaks and shrinks as
        /// CloseSet compacts merged sets, so entries at or past nGroups are stale copies.
        /// </summary>
        public short nGroups;
        /// <summary>
        /// Count of peaks added to pIndivPeakList since StartSet.
        /// </summary>
        public short nPeaks;

        /// <summary>
        /// Lets CheckForManuallyIntegratedQualifier return at once when no peak in the current set
        /// was user-selected.
        /// </summary>
        bool            bUserSelectedPeak = false;     // true if an encountered peak has bIsUserSelectedPeak true;
        /// <summary>
        /// Set by StartSet and read by EndSet to choose the sort order.
        /// </summary>
        public ushort sortMethod;     // 0 = rt; 1 = signal




        /// <summary>
        /// Built by InitPeakGroups with one entry per sorted peak. After merging, a set's first
        /// entry (leader) holds the averaged retention time and the component_index of its first
        /// peak, and the first and last entries of an open set both carry its peak count.
        /// </summary>
        public QUANT_GROUPED_PEAK[] pGPeak;          // list of grouped peaks

        /// <summary>
        /// Peaks of the current set; EndSet sorts it in place, and group component indexes point
        /// into it.
        /// </summary>
        public IndividualPeakList pIndivPeakList;       // list of individual peaks
        /// <summary>
        /// Read by GetRR to decide whether response ratios go through the stable-isotope
        /// conversion; CpdAnalyze sets it per compound.
        /// </summary>
        public bool fSILIstd = false;              // set from curve's isotope dilution member during session

        /// <summary>
        /// True until CpdAnalyze processes an ISTD compound; while true, ISTD analytes are
        /// quantitated as external-standard compounds.
        /// </summary>
        public bool noIstdsYet;                    // TCL test if all ISTD's found yet
        /// <summary>
        /// Counts compounds analyzed by CpdAnalyze, from 1 after qcomp_Init resets it; the ISTD's
        /// position is taken from it.
        /// </summary>
        public ushort iterationNumber;
        /// <summary>
        /// -1 while no ISTD has been analyzed, then the zero-based iteration at which the last ISTD
        /// was processed.
        /// </summary>
        public short usIstdLoc0Based;           // used to identify the ISTD with the index size
        /// <summary>
        /// Primary-hit response of the most recently analyzed ISTD, copied into each later non-ISTD
        /// result; CpdAnalyze sets it to -1 while no ISTD has been seen.
        /// </summary>
        public double     istd_response = 0.00;
        /// <summary>
        /// Found over target retention time of the last ISTD that is also an identified time
        /// reference, otherwise 1; DoIdent multiplies an ISTD analyte's expected time and bounds by
        /// it.
        /// </summary>
        public double     istd_rt_ratio;
        /// <summary>
        /// A value of 0 makes AppendQuantResult write a relative retention time of 0.
        /// </summary>
        public uint m_iIStdPeakRetentionTimeMsec = 0;  // used to compute relative retention time of analyte peaks assoc w/this istd

        
        /// <summary>
        /// Compound currently being processed; CpdAnalyze, GetCompound, Recalib and UpdateRslt set
        /// it, and most identification helpers read it instead of taking a parameter.
        /// </summary>
        public short m_iAnalyteCompoundId;


        // Instance of QDBMS manages communication between data and logic layers
        // via a dataset.  QDM stands for Quantitation Database Manager.
        public QDBMS qdbms;

        // The current compound (*not* the current level) is accessed via the
        // following member variables
        public short currCpndNumber = 0;              // 1-based
        public bool validCpnd       = false;
        public ushort nCpndsInDb    = 0;


        /// <summary>
        /// Shared calibration workspace filled by calib_SetCalibData and read by calib_GetCalibData
        /// and the GetCurveFitStatus, Rho and Formula properties; each call overwrites it, so
        /// readers see the last compound calibrated.
        /// </summary>
        protected QUANT_CALIB_PLOT_DATA calibPlotData;

        #endregion


        // results file
        public string rsltFileName           = null;


        /// <summary>
        /// Holds the last fit; qcomp_DetermineAmount reads its coefficients, so calib_SetCalibData
        /// must have run for the same compound first.
        /// </summary>
        protected CurveFit m_curveFit;
      
        /// <summary>
        /// Named scalars published through SetScalar, such as TR_CORR, and read back with
        /// GetScalar.
        /// </summary>
        protected Dictionary<string, double> m_CommandProcessorVariables;
        // recalibration parameter block

        public QUANT_RECALIB_PARMS m_RecalibParms = new QUANT_RECALIB_PARMS();

        /// <summary>
        /// Points used in the last calib_SetCalibData call; QuantAndSelect computes concentrations
        /// only when it is above 0.
        /// </summary>
        private int m_iNumberOfLevelsInUse;


        /// <summary>
        /// Performs various initialization required before any new calibration/quantitation
        /// session is started.
        /// 
        /// This has to do mostly with compound state data, results record state data and the
        /// qcomp interface variables.  It does not (by design) initialize the level info, the
        /// DB-state info or the show results state info.
        /// </summary>
        /// 
        /// <param name="resetState">If equal To TRUE, resets the most of the "state" data. Set this To FALSE if the
        ///                      routine is being used to initialize some state data which will later be
        ///                      used in a qcomp session, because if such state data was set with any other
        ///                      qcomp routines, such as SetCompoundNumber, the compound state information
        ///                      will be reset by qcomp_Init( TRUE ).</param>
        ///                      
        /// <param name="preserveCounter">If equal to FALSE, initializes the iteration number variable for processing
        ///                    the results records. This would be set to FALSE every time a new compound is
        ///                    analyzed and qcomp_AnalyzeCpnd is run.  We should do this because each time a
        ///                    new compound is analyzed, the compound ISTD History table has to be reset to
        ///                    include only ISTD's found in the current analyzed compound's ISTD table.</param>
        public void qcomp_Init(bool resetState, bool preserveCounter)
        {
            // Every reset below depends on resetState; callers that pass false leave all state as
            // it is.
            if (resetState)
            {
                this.noIstdsYet = true;
                this.istd_response = 0;
                // A ratio of 1 leaves expected retention times unscaled in DoIdent until an ISTD
                // sets it.
                this.istd_rt_ratio = 1;
                this.m_iIStdPeakRetentionTimeMsec = 0;
                this.currCpndNumber = 0;
                if (!preserveCounter)
                {
                    // iterationNumber restarts at 1 only when the caller does not ask to keep it.
                    this.iterationNumber = 1;
                }
                this.validCpnd = false;
                this.nCpndsInDb = 0;
            }
        }

        /// <summary>
        /// The QDBMS wraps the given dataset; the peak list, curve fit, plot data and scalar table
        /// start empty, and the group array is allocated later by InitPeakGroups.
        /// </summary>
        public QuantEngine(QuantitationDataSet initialQDS)
        {
            this.pIndivPeakList = new IndividualPeakList();

            this.qdbms = new QDBMS(initialQDS);

            this.m_curveFit = new CurveFit();

            this.calibPlotData = new QUANT_CALIB_PLOT_DATA();

            this.m_CommandProcessorVariables = new Dictionary<string, double>();
        }

        /// <summary>
        /// Builds one open group per individual peak in the current order of pIndivPeakList, so
        /// component_index i refers to the i-th sorted peak. Callers set nGroups to nPeaks first;
        /// with 0 groups pGPeak is left as it was.
        /// </summary>
        protected void InitPeakGroups()
        {
            QUANT_INDIV_PEAK pPeak;

            if (0 == this.nGroups)
            {
                return;
            }

            // The array is sized once here; merging later only shrinks nGroups and never
            // reallocates.
            this.pGPeak = new QUANT_GROUPED_PEAK[this.nGroups];

            for (ushort i = 0; i < (ushort)nGroups; ++i)
            {
                pPeak = pIndivPeakList[(int)i];

                this.pGPeak[i] = new QUANT_GROUPED_PEAK();
                // unique_rt, 
                pGPeak[i].unique_rt = pPeak.individual_rt;
                // num_peaks, 
                pGPeak[i].num_peaks = 1;
                // index
                pGPeak[i].component_index = i;

                // 1 is QUANT_OPEN_SET: every group starts open so it may still merge.
                pGPeak[i].group_class = 1;

                // signal
                pGPeak[i].signal = pPeak.signal;
            }
        }
        /// <summary>
        /// Measures how far the set at current may merge with its left or right neighbour set,
        /// returning UInt32.MaxValue when it cannot: at an edge, when the left neighbour is closed,
        /// when the merged span exceeds corrWindow, or when both sets hold a peak with an equal
        /// signal. The distance runs from the left set's leader to the right set's last member;
        /// e.g. left set at 1000 and 1004 and right set at 1010 with window 20 gives 10.
        /// </summary>
        protected void GetDistance(int current, bool bLeft, uint corrWindow, out uint dist)
        {
            int pOutIter;
            int pInIter;
            dist = UInt32.MaxValue;
            int pL = 0;
            int pR = 0;
            if (bLeft)
            {
                if (0 < current)
                {
                    pL = current - 1;
                    // The entry just left of current is the last member of the previous set; a
                    // closed set there cannot absorb current.
                    if (0 == this.pGPeak[pL].group_class)
                    {
                        return;
                    }

                    // The last member of an open set stores the set's size, so stepping back
                    // num_peaks - 1 reaches its leader.
                    pL -= this.pGPeak[pL].num_peaks - 1;
                }
                else
                {
                    return;
                }

                pR = current;
            }
            else
            {
                // The right neighbour starts just past current's members; none exists when
                // current's set reaches the end of the live groups.
                if (current + this.pGPeak[current].num_peaks < this.nGroups)
                {
                    pR = current + this.pGPeak[current].num_peaks;
                }
                else
                {
                    return;
                }

                pL = current;
            }

            // pHold is the last member of the right set, found from the count its leader stores.
            int pHold = pR + (this.pGPeak[pR].num_peaks - 1);
            // * Go-no-go

            uint t;

            // The span from the left leader to the right set's last member must fit inside
            // corrWindow before signals are compared.
            if ((t = (this.pGPeak[pHold].unique_rt - this.pGPeak[pL].unique_rt)) > corrWindow)
            {
                return;
            }
            else
            {
                // * Save distance
                dist = t;
            }




            bool haveMatched = true;
                                                        // as soon as not match, false and break
                                                        // if not match, discard.
            // * Timing test passed, check for scan correlation
            for (pOutIter = pL; haveMatched && pOutIter < pL + this.pGPeak[pL].num_peaks; pOutIter++)
            {
                MassSpectralSignal signal = this.pGPeak[pOutIter].signal;
                for (pInIter = pR + (this.pGPeak[pR].num_peaks - 1); haveMatched && pInIter >= pR; --pInIter)
                {
                    haveMatched &= ((0 == this.pGPeak[pInIter].signal.CompareTo(signal)) ? false : true);
                }
            }
            if (!haveMatched)
            {
                // A signal clash discards the distance even though the timing test passed.
                dist = UInt32.MaxValue;
            }
        }
        /// <summary>
        /// Greedily merges neighbouring groups whose signals differ and whose combined span fits
        /// corr_window, then closes sets left to right. At each set the left and right distances
        /// are compared; a merge only happens leftward, and when neither side can merge the walk
        /// backs up to an open left neighbour or closes the current set. Closing compacts pGPeak,
        /// so advancing by one reaches the next unclosed group.
        /// </summary>
        protected void CorrelateSignals(uint corr_window)
        {
            bool            bigWindow;
            int             pLeft;
            uint          leftDist;
            uint         rightDist;
            bool             done;
            int              hold = -1;

            // Starting at 0 means an empty peak set leaves no live groups.
            nGroups = 0;
            if (nPeaks == 0)
            {
                return;
            }
            nGroups = nPeaks;  // Call it "n-groups" until some of the peaks get merged -- then it can be called groups.

            // When nGroups times the window could reach Int32.MaxValue, CloseSet averages with
            // doubles instead of summing unsigned offsets; e.g. 1000 groups with a 60000 ms window
            // give 6e7 and stay on the integer path.
            if ((((double)this.nGroups * (double)corr_window) < ((double)Int32.MaxValue)))
            {
                bigWindow = false;
            }
            else
            {
                bigWindow = true;
            }

            // * Cycle through peaks by group
            pLeft = 0;
            done = false;
            while (!done)
            {
                GetDistance(pLeft, true, corr_window, out leftDist);
                GetDistance(pLeft, false, corr_window, out rightDist);

                // Neither neighbour can merge: if the set to the left is still open, return to its
                // leader so sets close in left-to-right order; otherwise this set is final.
                if ((leftDist == uint.MaxValue) && (rightDist == uint.MaxValue))
                {
                    // neither left nor right was set as a candidate -> close the set
                    hold = pLeft - 1;
                    if ((0 < pLeft) && (0 != this.pGPeak[hold].group_class))
                    {
                        pLeft = hold - (this.pGPeak[hold].num_peaks - 1);
                    }
                    else
                    {
                        // close the set and advance to next group
                        CloseSet(pLeft, bigWindow);
                        // After CloseSet's compaction the next group sits at pLeft + 1; the loop
                        // ends once the last live group has been closed.
                        if (pLeft < this.nGroups - 1)
                        {
                            pLeft++;
                        }
                        else
                        {
                            done = true;
                        }
                    }
                }
                else if (leftDist < rightDist)
                {
                    // A strictly shorter left distance merges the two sets and pLeft moves to the
                    // merged leader to be re-evaluated; otherwise, ties included, the walk skips
                    // past this set and the right neighbour then weighs the same distance against
                    // its own right side.
                    MergeLeftSet(ref pLeft);
                }
                else
                {
                    // right wins (ties go right)
                    pLeft += this.pGPeak[pLeft].num_peaks;
                }
            }
        }

        /// <summary>
        /// Finishes a peak set: sorts pIndivPeakList by the order chosen in StartSet, builds one
        /// group per peak and merges them with CorrelateSignals. A correlationWindowInMilliseconds
        /// of 0 takes the environment's corrWin.
        /// </summary>
        public void EndSet(bool bSortBySignal, uint correlationWindowInMilliseconds)
        {
            IComparer<QUANT_INDIV_PEAK> signalSorter = new Compare1Sig2RtSorter(); // Comp1SigCmp2RtCompFunction;
            IComparer<QUANT_INDIV_PEAK> timeSorter = new Compare1Rt2SigSorter(); // Comp1RtCmp2SigCompFunction;
            QUANT_ENVIRONMENT env = this.qdbms.GetEnv();
            if (bSortBySignal)
            {
                return;
            }

            // allow caller to override default (from user settings)
            if (0 == correlationWindowInMilliseconds)
            {
                correlationWindowInMilliseconds = env.corrWin;
            }

            // sort the list
            if (1 == this.sortMethod)
            {
                // Sorting must precede InitPeakGroups because group component indexes and the
                // adjacency used for merging follow list order.
                pIndivPeakList.Sort(0, pIndivPeakList.Count, signalSorter);
            }
            else
            {
                pIndivPeakList.Sort(0, pIndivPeakList.Count, timeSorter);
            }
            // nGroups must equal nPeaks before InitPeakGroups sizes the group array.
            this.nGroups = this.nPeaks;

            this.InitPeakGroups();


            // * correlate signals into groups
            this.CorrelateSignals(correlationWindowInMilliseconds);
        }





        /// <summary>
        /// Begins a new peak set: discards previous peaks and group counts and records the sort
        /// order EndSet will use.
        /// </summary>
        public void StartSet(bool bSortBySignal)
        {
            this.sortMethod = bSortBySignal ? SortBySignal : SortByRetentionTime;
            this.pIndivPeakList = new IndividualPeakList();
            this.nGroups = 0;
            this.nPeaks = 0;

            this.bUserSelectedPeak = false;
        }

        /// <summary>
        /// Converts each chromatographic peak into a QUANT_INDIV_PEAK tagged with the given
        /// precursor and product m/z, appending it to pIndivPeakList and counting nPeaks; may be
        /// called once per signal before EndSet. userSelectedPeakIndex 65535 means no user-selected
        /// peak; any other value must be below the list count or an ApplicationException is thrown
        /// before any peak is added. A null list adds nothing.
        /// </summary>
        public void AddPeaks(IPeakList peakList,
                             double dPrecursorMZ, double dProductMZ,
                             ushort userSelectedPeakIndex)
        {
            QUANT_INDIV_PEAK pPeak;
            
            ushort peakIndex = 0;
            if (peakList == null ) return;
            if ((userSelectedPeakIndex != 65535) && (userSelectedPeakIndex >= peakList.Count))
            {
                throw new System.ApplicationException("AddPeaks:  an improper index was provided for user selected peak index.");
            }

            // Baseline statistics and the baseline drawing string are taken only when the whole
            // list is an MS/MS list and the peak is an MS/MS peak.
            ChromPeakList< MsMsChromPeak > asMsMsChromPeakList = peakList as ChromPeakList< MsMsChromPeak >;
            foreach (IChromPeak peak in peakList)
            {
                pPeak = new QUANT_INDIV_PEAK(dPrecursorMZ, dProductMZ);

                // peakIndex counts peaks in enumeration order, so the user-selected index refers
                // to the caller's list order.
                if (peakIndex == userSelectedPeakIndex)
                {
                    pPeak.IsUserSelectedPeak = true;
                    this.bUserSelectedPeak = true;
                }

                // Peak x values are minutes and are stored as rounded milliseconds, e.g. 2.5 min
                // becomes 150000; start and end times below are converted the same way.
                pPeak.individual_rt = (uint)Math.Round(peak.CenterX * 60000);

                pPeak.raw_area = peak.Area;

                pPeak.height = peak.Height;

                pPeak.starting_time = (int)Math.Round(peak.StartX * 60000);
                pPeak.ending_time = (int)Math.Round(peak.EndX * 60000);

                pPeak.starting_baseline = peak.StartBaselineY;
                pPeak.ending_baseline = peak.EndBaselineY;

                // Signal-to-noise is copied only when the peak reports it as supported; otherwise
                // the field keeps its default.
                if (peak.ResultAttributeDefinitions.IsSupported(ResultAttribute.SignalToNoise))
                {
                    pPeak.m_signalToNoise = peak.SignalToNoise;
                }

                // special case:  may have an MsMsChromPeak;
                IMsMsChromPeak peakMsMs = peak as IMsMsChromPeak;
                if (peakMsMs != null && asMsMsChromPeakList != null)
                {
                    pPeak.peakStatus = peakMsMs.PeakStatus;
                    pPeak.peakErrorFlags = peakMsMs.PeakError;
                    pPeak.dBaselineStandardDeviation = asMsMsChromPeakList.BaselineStdDev;

                    // Builds five comma-separated invariant-culture numbers, the two baseline
                    // segments' start and end and then the list's baseline offset, so the text
                    // does not depend on the current culture's decimal separator.
                    StringBuilder baselineDrawString = new StringBuilder();
                    baselineDrawString.Append(peakMsMs.Base1Start.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    baselineDrawString.Append(',');
                    baselineDrawString.Append(peakMsMs.Base1End.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    baselineDrawString.Append(',');
                    baselineDrawString.Append(peakMsMs.Base2Start.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    baselineDrawString.Append(',');
                    baselineDrawString.Append(peakMsMs.Base2End.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    baselineDrawString.Append(',');
                    baselineDrawString.Append(asMsMsChromPeakList.BaselineOffset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    pPeak.strBaselineDraw = baselineDrawString.ToString();
                }

                this.pIndivPeakList.Add(pPeak);

                if (pPeak.IsUserSelectedPeak)
                {
                    // The list also records the user-selected peak so DoIdent can check it after
                    // sorting.
                    this.pIndivPeakList.SetUserSelectPeak(pPeak);
                }
                this.nPeaks++;


                ++peakIndex;
            }


        }
        /// <summary>
        /// This routine adds the peaks (on the assumption of a TIC peak list and the default XIC)
        /// </summary>
        /// <param name="peakList"></param>
        /// <param name="dProductMZ"></param>
        public void AddPeaks(IPeakList peakList, double dProductMZ)
        {
            // Passes 0 as precursor m/z and 65535 for no user-selected peak.
            AddPeaks(peakList, 0, dProductMZ, 65535);  // 0 = dPrecursorMZ
        }




        public void AddPeaks(IPeakList peakList, double dProductMZ, ushort userSelectedPeakIndex)
        {
            // Same as the full overload with precursor m/z 0.
            AddPeaks(peakList, 0, dProductMZ, userSelectedPeakIndex);  // 0 = dPrecursorMZ
        }
        public void AddPeaks(IPeakList peakList, double dPrecursorMZ, double dProductMZ)
        {
            // Same as the full overload with no user-selected peak.
            AddPeaks(peakList, dPrecursorMZ, dProductMZ, 65535);  
        }

        /// <summary>
        /// Joins the set starting at pCurrent onto the open set to its left. Only the first and
        /// last entries of a set carry its size, so the left leader and the right set's last member
        /// both receive the new total; e.g. sets of 2 and 3 peaks give 5 at both ends. pCurrent
        /// moves to the merged leader.
        /// </summary>
        protected void MergeLeftSet(ref int pCurrent)
        {
            int pLeft = pCurrent;
            int pRight = pLeft + (this.pGPeak[pLeft].num_peaks - 1);
            pLeft--;
            pLeft -= this.pGPeak[pLeft].num_peaks - 1;
            this.pGPeak[pLeft].num_peaks += this.pGPeak[pRight].num_peaks;
            this.pGPeak[pRight].num_peaks = this.pGPeak[pLeft].num_peaks;
            pCurrent = pLeft;
        }

        /// <summary>
        /// Finalises the set led by current: its unique_rt becomes the rounded mean retention time
        /// of its members, the members' entries are removed by shifting later groups left, nGroups
        /// shrinks by num_peaks - 1 and the leader is marked closed. A single-peak set is only
        /// marked closed.
        /// </summary>
        private void CloseSet(int current, bool bigWindow)
        {
            // do not need to select a group leader, for now, because
            // the leader is already selected; it is the first peak in a set!

            // average retention times to get unique_rt value for this set

            // unique_rt = (sum over (peaks in set) (retention time - set leader retention time) / num_peaks) + set leader retention time


            // check to make sure num_peaks is greater than one, otherwise continue to next set
            ushort iter;
            int pIn;

            if (this.pGPeak[current].num_peaks > 1)
            {
                uint sum;
                if (!bigWindow)
                {
                    sum = 0;
                    uint setLeader = this.pGPeak[current].unique_rt;
                    pIn = current + 1;
                    iter = 1;
                    while (iter < this.pGPeak[current].num_peaks)
                    {
                        // Offsets from the leader keep the unsigned sum small; e.g. members at
                        // 1000, 1004 and 1011 sum to 15.
                        sum += (uint)(this.pGPeak[pIn].unique_rt - setLeader);
                        iter++;
                        pIn++;
                    }
                    // Adding half the count rounds the mean: (15 + 1) / 3 = 5, so unique_rt
                    // becomes 1005.
                    sum += (uint)(this.pGPeak[current].num_peaks >> 1);
                    this.pGPeak[current].unique_rt += sum / this.pGPeak[current].num_peaks;
                }
                else
                {
                    double intermediateSum = this.pGPeak[current].unique_rt;
                    pIn = current + 1;
                    iter = 1;
                    while (iter < this.pGPeak[current].num_peaks)
                    {
                        intermediateSum += this.pGPeak[pIn].unique_rt;
                        iter++;
                        pIn++;
                    }

                    // The double path sums absolute times and rounds the same way: for the same
                    // example, (3015 + 1) / 3 truncates to 1005.
                    this.pGPeak[current].unique_rt = (uint)((intermediateSum + (this.pGPeak[current].num_peaks / 2)) / this.pGPeak[current].num_peaks);
                }
                int num_peaks = this.pGPeak[current].num_peaks;
                // Entries after the set move left by num_peaks - 1 so the next group follows the
                // leader; the leader keeps component_index and num_peaks, which is how
                // QualifyPeakGroup still reaches every member in pIndivPeakList.
                if (current < this.nGroups - (num_peaks - 1))
                {
                    pIn = current + num_peaks;
                    iter = (ushort)(this.nGroups - (num_peaks - 1) - current - 1);
                    for (int peakIter = (current + 1); peakIter < current + 1 + iter; peakIter++)
                    {
                        this.pGPeak[peakIter] = this.pGPeak[peakIter + num_peaks - 1];
                    }
                }
                // Entries past the new nGroups remain as stale copies.
                this.nGroups -= (short)(num_peaks - 1);

            }
            this.pGPeak[current].group_class = QUANT_CLOSED_SET;
        }
        /// <summary>
        /// Identifies and quantitates one compound against the groups built by EndSet and appends
        /// its peak rows to qds. Calibration is set up before identification, hits are sorted by
        /// HitSorter before QuantAndSelect picks the primary hit, and an ISTD's response and
        /// retention-time ratio are stored afterwards for the compounds that follow.
        /// iterationNumber advances and TR_CORR is republished on every call.
        /// </summary>
        public void CpdAnalyze(QuantitationDataSet qds, DataTable resultsTable, short iCompoundIdToAnalyze, bool bIsotopicDilution, bool bComputeConcentration)
        {
            QUANT_RESULTS result;
            CurveFitStatus curveFitStatus = 0;
            bool isIstdAnalyte;
            List<QUANT_SINGLE_HIT> pHitList;
            short relatedIstdCompoundId;

            IComparer<QUANT_SINGLE_HIT> hitSorter = new HitSorter();


            this.fSILIstd = bIsotopicDilution;
            m_iAnalyteCompoundId = iCompoundIdToAnalyze;
            result = new QUANT_RESULTS();
            isIstdAnalyte = this.qdbms.IsIstdAnalyte(this.m_iAnalyteCompoundId);

            // Until an ISTD has been analyzed in this session, ISTD analytes are handled as
            // external-standard compounds.
            if (this.noIstdsYet)
            {
                isIstdAnalyte = false;
            }

            if (this.qdbms.IsIstd(this.m_iAnalyteCompoundId))
            {
                // Records the zero-based iteration at which this ISTD was processed.
                this.usIstdLoc0Based = (short)(this.iterationNumber - 1);
                this.noIstdsYet = false;
                result.primaryHit.response = -2;

            }

            // With no ISTD yet, istd_response and usIstdLoc0Based hold -1 for later readers.
            if (this.noIstdsYet)
            {
                // Get Calib Data might try to use the istd_response flag
                this.istd_response = -1;            // one ISTD assumption -- more?
                this.usIstdLoc0Based = -1;
            }
            else if (!this.qdbms.IsIstd(this.m_iAnalyteCompoundId))
            {
                // Non-ISTD compounds carry the last ISTD's response into their result for the
                // response-ratio step in qcomp_DetermineAmount.
                result.istdResponse = this.istd_response;
            }

            relatedIstdCompoundId = this.qdbms.GetRelatedIstd(this.m_iAnalyteCompoundId);

            if (!this.qdbms.IsIstd(this.m_iAnalyteCompoundId))
            {
                // ISTD compounds skip calibration; their amount comes from the sample ISTD
                // concentration.
                calib_SetCalibData(this.m_iAnalyteCompoundId, isIstdAnalyte, relatedIstdCompoundId, out curveFitStatus, null, bComputeConcentration);
                calib_GetCalibData(result);
            }

            // The capacity is only an initial size; DoIdent may add more hits.
            pHitList = new List<QUANT_SINGLE_HIT>(32);

            DoIdent(result, isIstdAnalyte, pHitList);

            // * Post-process hit table
            pHitList.Sort(0, pHitList.Count, hitSorter );

            // QuantAndSelect examines only the first nTotalHits sorted hits.
            QuantAndSelect(result, curveFitStatus, isIstdAnalyte, pHitList, bComputeConcentration);

            if (this.qdbms.IsIstd(this.m_iAnalyteCompoundId))
            {
                // The chosen primary hit's response becomes the reference for compounds analyzed
                // after this one.
                this.istd_response = result.primaryHit.response;
                uint targetRetentionTimeMsec = this.qdbms.GetTargetRTMsec(this.m_iAnalyteCompoundId);
                this.m_iIStdPeakRetentionTimeMsec = result.primaryHit.tgt_rt;
                // The ratio is recomputed only for an identified ISTD that is also a time
                // reference with a target time; e.g. target 300000 ms found at 303000 ms gives
                // 1.01, and a later analyte expected at 600000 ms is searched around 606000 ms.
                if (targetRetentionTimeMsec > 0 && this.qdbms.IsTimeReference(this.m_iAnalyteCompoundId) 
                    && result.primaryHit.identified != 0)
                {
                    this.istd_rt_ratio = (double)this.m_iIStdPeakRetentionTimeMsec / targetRetentionTimeMsec;
                }
                else
                {
                    // Otherwise later ISTD analytes use unscaled times.
                    istd_rt_ratio = 1.0;
                }
            }

            this.AppendQuantResult(qds, result, pHitList, bComputeConcentration);

            this.iterationNumber++;

            // Publishes the current ratio so callers can read it with GetScalar and the name
            // TR_CORR.
            SetScalar("TR_CORR", this.istd_rt_ratio);
        }

        /// <summary>
        /// Throws when a user-selected peak on a signal other than the compound's target sits in
        /// any live group other than iBestHitGroupIndex. Returns at once when no peak in the
        /// current set was marked user-selected.
        /// </summary>
        private void CheckForManuallyIntegratedQualifier(int iBestHitGroupIndex)
        {
            if (!this.bUserSelectedPeak)
            {
                return;
            }

            double dTargetMz;
            double dTargetPrecursorMz;
            dTargetMz = this.qdbms.GetTargetMz(this.m_iAnalyteCompoundId, out dTargetPrecursorMz);

            for (ushort group = 0; group < this.nGroups; ++group)
            {
                if (group != iBestHitGroupIndex)
                {
                    int peak;
                    QUANT_GROUPED_PEAK basePeak = GetPeakGroup(group);
                    for (peak = 0; peak < basePeak.num_peaks; peak++)
                    {
                        QUANT_INDIV_PEAK individualPeak = this.pIndivPeakList[(int)(basePeak.component_index + peak)];
                        if ((individualPeak.signal.GetProductMZ() != dTargetMz) || (individualPeak.signal.GetPrecursorMZ() != dTargetPrecursorMz))
                        {
                            if (individualPeak.IsUserSelectedPeak)
                            {
                                throw new System.ApplicationException(Properties.Resources.ERR_MANUALLY_INTEGRATED_QUALIFIER);
                            }
                        }
                    }
                }
            }

        }
        
        /// <summary>
        /// Builds calibration points for compoundId from every level with data, stores them in
        /// calibPlotData and, when bComputeConcentration is true, fits the configured curve into
        /// m_curveFit. For an ISTD analyte x is the concentration ratio to relatedIstdCompoundId
        /// and y the response ratio from GetRR; otherwise they are plain concentration and
        /// response. unknownPoint, when given, supplies the unknown's plot position as x then y.
        /// </summary>
        public void calib_SetCalibData(short compoundId, bool fIsIstdAnalyte, short relatedIstdCompoundId, out CurveFitStatus curveFitStatus, double[] unknownPoint, bool bComputeConcentration)
        {
            qcomp_Init(false,false);
            ushort level;
            short numLevels;
            double ordinate;
            double abscissa;
            double ratioResp;
            double istdResp;
            double istdConc;
            CurveFitType curveFitType;
            CurveFitWeighting curveFitWeightType;
            CurveFitOrigin curveFitOriginType;



            curveFitStatus = (CurveFitStatus)0;

            QUANT_CALIB_PLOT_DATA calibPlotData = this.calibPlotData;

            // -1 in both coordinates marks no unknown point in the plot data.
            if (unknownPoint == null)
            {
                calibPlotData.unknownAbs = -1;
                calibPlotData.unknownOrd = -1;
            }
            else
            {
                calibPlotData.unknownAbs = unknownPoint[0];
                calibPlotData.unknownOrd = unknownPoint[1];
            }

            string targetCompoundName = this.qdbms.GetCompoundName(compoundId);
            calibPlotData.compound_name = targetCompoundName;



            calibPlotData.internalStdPlot = fIsIstdAnalyte;


            if (fIsIstdAnalyte)
            {
                numLevels = 0;
                level = 0;

                while (level < QUANT_NUMBER_OF_LEVELS)
                {
                    // m_bLevelInUseForCompound records which levels produced points, in level
                    // order, so calib_GetCalibData can map them back.
                    calibPlotData.m_bLevelInUseForCompound[level] = false;
                    if (this.qdbms.LevelInfoExists(relatedIstdCompoundId, level) &&
                         this.qdbms.LevelInfoExists(compoundId, level))
                    {
                        istdResp = this.qdbms.GetLevelResponse(relatedIstdCompoundId, level);
                        istdConc = this.qdbms.GetLevelConcentration(relatedIstdCompoundId, level);
                        // A level is used only when both compounds have data and the ISTD's
                        // response and concentration are non-zero, keeping the ratios finite; e.g.
                        // analyte concentration 50 with ISTD 10 gives x 5, and responses 2000 and
                        // 1000 give y 2.
                        if (istdResp != 0.0 && istdConc != 0.0)
                        {
                            ratioResp = this.qdbms.GetLevelResponse(compoundId, level);
                            ordinate = this.qdbms.GetLevelConcentration(compoundId, level);
                            calibPlotData.Abscissa[numLevels] = ordinate / istdConc;
                            GetRR(out calibPlotData.Ordinate[numLevels], ratioResp, istdResp, compoundId);
                            ++numLevels;
                            calibPlotData.m_bLevelInUseForCompound[level] = true;
                        }
                    }
                    ++level;
                }
            }
            else
            {
                numLevels = 0;
                level = 0;

                while (level < QUANT_NUMBER_OF_LEVELS)
                {
                    calibPlotData.m_bLevelInUseForCompound[level] = false;
                    if (this.qdbms.LevelInfoExists(compoundId, level))
                    {
                        ratioResp = this.qdbms.GetLevelResponse(compoundId, level);

                        abscissa = this.qdbms.GetLevelConcentration(compoundId, level);
                        calibPlotData.Abscissa[numLevels] = abscissa;

                        // Points are packed contiguously: numLevels counts points, not level
                        // indexes.
                        calibPlotData.Ordinate[numLevels++] = ratioResp;// storing as absolute response in ordinate

                        calibPlotData.m_bLevelInUseForCompound[level] = true;
                    }
                    ++level;
                }
            }


            // A -1 abscissa after the last point is the end marker calib_GetCalibData stops at, so
            // Abscissa needs room for one more entry than there are points.
            calibPlotData.Abscissa[numLevels] = -1;
            // Saved for QuantAndSelect, which skips concentration work when there are no points.
            this.m_iNumberOfLevelsInUse = numLevels;

            curveFitType = this.qdbms.GetCurveFitType(compoundId);
            curveFitWeightType = this.qdbms.GetCurveWeightType(compoundId);
            curveFitOriginType = this.qdbms.GetCurveOriginType(compoundId);
            calibPlotData.m_curveFitStatus = (CurveFitStatus)(0);
            var dataLength = (int)numLevels;

            // The fit receives arrays of exactly numLevels points rather than the fixed-size plot
            // buffers.
            double[] abscissaArray = new double[dataLength];
            double[] ordinateArray = new double[dataLength];
            for (int levelCount = 0; levelCount < numLevels; levelCount++)
            {
                abscissaArray[levelCount] = calibPlotData.Abscissa[levelCount];
                ordinateArray[levelCount] = calibPlotData.Ordinate[levelCount];
            }
            if (bComputeConcentration)
            {
                // A user-defined origin passes the compound's blank offset from the database to
                // the fit instead of an origin mode.
                if (curveFitOriginType == CurveFitOrigin.UserDefinedOffset)
                {
                    double userDefinedOffset = qdbms.GetBlankOffset(compoundId);
                    m_curveFit.Fit(abscissaArray, ordinateArray, userDefinedOffset, curveFitType, curveFitWeightType);
                }
                else
                {
                    m_curveFit.Fit(abscissaArray, ordinateArray, curveFitType, curveFitWeightType, curveFitOriginType);
                }

                curveFitStatus = this.m_curveFit.CurveFitStatus;
                calibPlotData.m_curveFitStatus = this.m_curveFit.CurveFitStatus;

                // R² and the equation text are kept only for a solved fit; otherwise rho is 0 and
                // the equation null.
                if (m_curveFit.IsSolved)
                {
                    calibPlotData.rho = this.m_curveFit.R2;
                    calibPlotData.equation = m_curveFit.Equation;
                }
                else
                {
                    calibPlotData.rho = 0.0;
                    calibPlotData.equation = null;
                }

            }

            else
            {
                // Without a fit the plot data records notCalculated, rho 0 and no equation.
                calibPlotData.m_curveFitStatus = CurveFitStatus.notCalculated;
                calibPlotData.rho = 0.0;
                calibPlotData.equation = null;
            }


            calibPlotData.plottype = this.qdbms.GetCurveFitType(compoundId);
            calibPlotData.usWeightType = this.qdbms.GetCurveWeightType(compoundId);
            calibPlotData.compound_name = this.qdbms.GetCompoundName(compoundId);
        }
        /// <summary>
        /// Fills result.rf with one response factor per level from the points packed by
        /// calib_SetCalibData: unused levels get -1, used levels take the next packed point's y
        /// over x, and a zero x gives 0. usPTR walks the packed points in the level order they were
        /// written; e.g. level 0 unused and level 1 with point (10, 5000) give rf -1 and 500. Then
        /// copies rho.
        /// </summary>
        public void calib_GetCalibData(QUANT_RESULTS result)
        {
            QUANT_CALIB_PLOT_DATA calibPlotData = this.calibPlotData;
            ushort usPTR;
            ushort usLevel;

            usPTR = 0;
            for (usLevel = 0; usLevel < QUANT_NUMBER_OF_LEVELS; ++usLevel)
            {
                if (!calibPlotData.m_bLevelInUseForCompound[usLevel])
                {
                    result.rf[usLevel] = -1;
                }
                else
                {
                    // Reaching the -1 end marker stops the walk; later rf entries are not written
                    // by this call.
                    if (-1 == calibPlotData.Abscissa[usPTR])
                    {
                        result.rf[usLevel] = -1;
                        break;
                    }
                    result.rf[usLevel] = (0 == calibPlotData.Abscissa[usPTR]) ? 0 : calibPlotData.Ordinate[usPTR] /
                                        calibPlotData.Abscissa[usPTR];
                    usPTR++;
                }
            }
            result.rho = calibPlotData.rho;
        }

        /// <summary>
        /// Collects candidate hits for the current analyte: computes the expected retention time
        /// and search window, checks any user-selected peak, then walks the groups from the first
        /// one at or above the window's low edge, qualifies each group inside the compound's own
        /// retention-time bounds and keeps those with identified above 0. Throws
        /// RecoverableQuantitationException when there are no groups, no group reaches the low
        /// edge, or an in-bounds group past the high edge comes before any hit.
        /// </summary>
        private void DoIdent(QUANT_RESULTS result, bool useIsIstdAnalyte,
                                 List<QUANT_SINGLE_HIT> hitList)
        {
            ushort iter;
            QUANT_GROUPED_PEAK pGroup;
            uint deltaRt;
            QUANT_SINGLE_HIT hit;
            uint compoundRetentionTimeLowMsec, compoundRetentionTimeHighMsec;



            double istdRtRatiocomputed = this.istd_rt_ratio;

            result.nTotalHits = 0;
            result.primaryHit.identified = 0;


            this.qdbms.GetRetentionTimeBounds(this.m_iAnalyteCompoundId, out compoundRetentionTimeLowMsec,
                                              out compoundRetentionTimeHighMsec);
            result.adjustedExpRt = this.qdbms.GetTargetRTMsec(this.m_iAnalyteCompoundId);

            if (useIsIstdAnalyte)
            {
                // ISTD analytes follow the ISTD's retention-time shift: the expected time and both
                // compound bounds are scaled by istd_rt_ratio.
                result.adjustedExpRt = (uint)Math.Round(result.adjustedExpRt * istdRtRatiocomputed);
                compoundRetentionTimeLowMsec = (uint)Math.Round(compoundRetentionTimeLowMsec * istdRtRatiocomputed);
                compoundRetentionTimeHighMsec = (uint)Math.Round(compoundRetentionTimeHighMsec * istdRtRatiocomputed);
            }

            // Time-reference compounds use the reference window settings, other compounds the
            // non-reference ones.
            FindPkTestRange(result.adjustedExpRt, out deltaRt, this.qdbms.IsTimeReference(this.m_iAnalyteCompoundId));


            // The window is expected time plus or minus deltaRt, clamped to 0 and uint.MaxValue
            // without wrapping; e.g. 300000 with delta 3000 gives 297000 to 303000.
            result.cpnd_rt_range_lo = (uint)(result.adjustedExpRt > deltaRt ? (result.adjustedExpRt - deltaRt) : 0);
            result.cpnd_rt_range_hi = (uint)(uint.MaxValue - deltaRt > result.adjustedExpRt ? (result.adjustedExpRt + deltaRt)
                                                                                          : uint.MaxValue);



            QUANT_INDIV_PEAK userSelectedPeakIndivPeak = this.pIndivPeakList.GetUserSelectPeak();
            if (userSelectedPeakIndivPeak != null )
            {
                // A user-selected peak on the target signal itself that lies outside the window
                // cannot become this compound's hit, so identification stops with an error; a
                // user-selected peak on another signal outside the window is allowed here.
                if ((userSelectedPeakIndivPeak.individual_rt < result.cpnd_rt_range_lo)
                  || ( userSelectedPeakIndivPeak.individual_rt > result.cpnd_rt_range_hi))
                {
                    double dTargetMz;
                    double dTargetPrecursorMz;
                    dTargetMz = this.qdbms.GetTargetMz(this.m_iAnalyteCompoundId, out dTargetPrecursorMz);

                    // check to make sure we aren't in trouble due to multiple injections of the same compound
                    if ((userSelectedPeakIndivPeak.signal.GetProductMZ() == dTargetMz) 
                                  && (userSelectedPeakIndivPeak.signal.GetPrecursorMZ() == dTargetPrecursorMz))
                    {
                        // we should have the manually integrated qualifier in the group in which it's expected
                        // to be found;  other than that, there's a serious problem of some kind.
                        throw new System.ApplicationException(
                            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties.Resources.IDS_BAD_USER_SELECTED_PEAK);
                    }
                }
            }

            // Qualifier ratio bounds are stored in the result so QualifyPeakGroup can scale them
            // by each hit's response.
            ComputeRatioBounds(result.qual_ratio_lo, result.qual_ratio_hi, this.m_iAnalyteCompoundId);

            if (0 == this.nGroups)
            {
                throw new RecoverableQuantitationException( Resources.IDS_NO_GROUPS_AVAILABLE_FOR_ID);
            }
            // search the group list for the lowest rt with respect to the range
            // of retention times within which to find legal peaks
            FindLowestRTGroup(result.cpnd_rt_range_lo, out iter);

            // FindLowestRTGroup returns QUANT_NONE_FOUND when every group lies below the window.
            if (QUANT_NONE_FOUND == iter)
            {
                throw new RecoverableQuantitationException(Resources.IDS_NO_GROUPS_ABOVE_LOW_RT);
            }

            // loop over the rest of the groups to find groups with respect to
            // the boundaries within which legal peaks can be found

            while (iter < (ushort)this.nGroups)
            {
                pGroup = this.GetPeakGroup(iter);

                // Groups outside the compound's own retention-time bounds are skipped but the scan
                // continues.
                if (pGroup.unique_rt >= compoundRetentionTimeLowMsec && pGroup.unique_rt <= compoundRetentionTimeHighMsec)
                {
                    // The first in-bounds group beyond the window ends the scan; it is an error
                    // only when no hit has been found yet.
                    if (pGroup.unique_rt > result.cpnd_rt_range_hi)
                    {
                        if (0 == hitList.Count)
                        {
                            throw new RecoverableQuantitationException(Resources.IDS_ALL_GROUPS_ABOVE_HI_RT);
                        }
                        else
                        {
                            break; // leave while loop
                        }
                    }
                    hit = new QUANT_SINGLE_HIT();
                    QualifyPeakGroup(pGroup, hit, result);
                    if (hit.identified > 0)
                    {
                        ushort peakSelectCriterion = this.qdbms.GetPeakSelectCriterion(m_iAnalyteCompoundId);
                        // rtDiffKey is the absolute distance from the expected time, computed so
                        // the unsigned values never go negative; e.g. expected 300000 and group
                        // 298500 give 1500.
                        if (hit.group_rt > result.adjustedExpRt)
                        {
                            hit.rtDiffKey = hit.group_rt - result.adjustedExpRt;
                        }
                        else
                        {
                            hit.rtDiffKey = result.adjustedExpRt - hit.group_rt;
                        }
                        hit.qValueComputed = QValue(hit, m_iAnalyteCompoundId);

                        // track the value of the rt diff for the final report
                        hit.m_uiTrueRetentionTimeDifference = hit.rtDiffKey;

                        // A user-selected peak gets the highest q-value key, 65535.
                        if (true == hit.ForcedPrimaryHit)
                        {
                            hit.qValueKey = 65535;
                        }
                        else
                        {
                            // Sort keys per criterion: by retention time or relative retention
                            // time the q key is 0; by q-value it is the identification state; by
                            // area both keys are 0; by height it is the computed q-value.
                            switch (peakSelectCriterion)
                            {
                                case QUANT_PSCRIT_BY_RT:
                                case QUANT_PSCRIT_BY_RELATIVE_RT:
                                    hit.qValueKey = 0;
                                    break;
                                case QUANT_PSCRIT_BY_Q_VALUE:
                                    hit.qValueKey = hit.identified;
                                    break;
                                case QUANT_PSCRIT_BY_AREA:
                                    hit.qValueKey = 0;
                                    hit.rtDiffKey = 0;
                                    break;
                                case QUANT_PSCRIT_BY_HEIGHT:
                                    hit.qValueKey = hit.qValueComputed;
                                    break;
                            }
                        }
                        hit.groupIndex = iter;
                        // qdel is false for the relative-retention-time criterion and true for the
                        // others; QuantAndSelect clears it on the chosen primary hit.
                        hit.qdel = (QUANT_PSCRIT_BY_RELATIVE_RT != peakSelectCriterion);
                        hitList.Add(hit);

                        // track max hit reports
                        ushort maxHitsToReport = this.qdbms.GetMaxHitsToReport(m_iAnalyteCompoundId);
                        // Every identified hit stays in hitList, but nTotalHits stops at the
                        // configured maximum and QuantAndSelect considers only that many.
                        if (result.nTotalHits < maxHitsToReport)
                        {
                            ++result.nTotalHits;
                        }
                    }
                }
                iter++;
            } // end of while

        }
        /// <summary>
        /// Computes an amount for each of the first nTotalHits sorted hits and picks the primary
        /// hit by the compound's peak selection criterion, copying it into result.primaryHit with
        /// its 1-based number. Starting from an empty primary hit (state 0, response 0) and the
        /// largest time distance, the rules are: smallest time distance; highest identification
        /// state with ties broken by time distance; largest response; and for any other criterion
        /// the first hit. The chosen hit's qdel is cleared.
        /// </summary>
        public void QuantAndSelect(QUANT_RESULTS result, CurveFitStatus curveFitStatus, bool isIstdAnalyte, 
                                 List<QUANT_SINGLE_HIT> pHitList, bool bComputeConcentration)
        {

            bool criteriaMet = false;
            result.primaryHit.identified = 0;
            result.primaryHit.response = 0;

            double istdConc;
            ushort hitNum;
            uint primaryHitRTDifference = uint.MaxValue;
            // ISTD analytes need the sample's ISTD concentration to turn an amount ratio into an
            // amount.
            if (isIstdAnalyte)
            {
                // findout sample istd conc from istd analyte, related to compound
                istdConc = this.qdbms.GetSampleIstdConc(this.m_iAnalyteCompoundId);
            }
            else
            {
                istdConc = 0;
            }

            // try to shift results by configured selection criterion

            QUANT_SINGLE_HIT hit;
            ushort psCrit = this.qdbms.GetPeakSelectCriterion(this.m_iAnalyteCompoundId);

            // if it forcedPrimaryHit, then overall results from combining the chromatograms is over-riden, in
            // DoIdent, by the responsibility for primaryHit falling to this specific chromatogram... then
            // we don't need to override the PSCRIT_BY_*_RT, since it didn't fail identification
            if (this.qdbms.IsIstd(this.m_iAnalyteCompoundId) && result.nTotalHits > 0 &&
                pHitList[0].ForcedPrimaryHit)
            {
                // For an ISTD whose first sorted hit was forced by the user, that hit wins
                // whatever the configured criterion.
                psCrit = QUANT_USER_SELECTED_PEAK;
            }

            int tideHitNumber = 0;
            for (hitNum = (ushort)tideHitNumber; hitNum < result.nTotalHits; ++hitNum)
            {
                hit = pHitList[hitNum];
                switch (psCrit)  // policy
                {
                    case QUANT_PSCRIT_BY_RT:
                        // The strict comparison keeps the earlier hit when distances are equal.
                        criteriaMet = ((hit.rtDiffKey < primaryHitRTDifference));
                        break;
                    case QUANT_PSCRIT_BY_Q_VALUE:
                        criteriaMet = ((hit.identified > result.primaryHit.identified) ||
                                          ((hit.identified ==
                                            result.primaryHit.identified) &&
                                           (hit.rtDiffKey < primaryHitRTDifference)));
                        break;
                    case QUANT_PSCRIT_BY_AREA:
                        // A hit needs a response above the current primary's, starting from 0, so
                        // all-zero responses select no primary hit.
                        criteriaMet = ((hit.response > result.primaryHit.response));
                        break;
                    default:
                        // Height, user-selected and relative-retention-time criteria take the
                        // first sorted hit.
                        criteriaMet = (hitNum == 0);
                        break;
                }

                // Amounts need a calibration with at least one point and a request to compute
                // them; otherwise the amount is Double.MinValue.
                if ((0 < this.m_iNumberOfLevelsInUse) &&
                   bComputeConcentration != false)
                {
                    this.qcomp_DetermineAmount(result, this.m_iAnalyteCompoundId, curveFitStatus, isIstdAnalyte, istdConc, hit, this.fSILIstd);
                }
                else
                {
                    hit.determined_amt = Double.MinValue;
                }


                if (criteriaMet)
                {
                    result.primaryHit = hit;
                    // primaryHitNumber is 1-based while the list index is 0-based.
                    result.primaryHitNumber = (ushort)(hitNum + 1);
                    result.primaryHit.qdel = false;
                    primaryHitRTDifference = hit.rtDiffKey;
                    tideHitNumber = hitNum;
                }
                pHitList[(int)hitNum] = hit;

            }

            // The finally chosen hit's entry in the list also gets qdel cleared.
            if (result.nTotalHits > 0)
            {
                hit = pHitList[tideHitNumber];
                hit.qdel = false;
                pHitList[(tideHitNumber)] = hit;
            }

        }

   

        /// <summary>
        /// Writes one Peak row per hit, in sorted hit order with PeakID counting from 0, and one
        /// PeakQualifier row per qualifier slot with a non-zero retention time. Millisecond times
        /// become minutes by dividing by 60000, e.g. 150000 becomes 2.5. Batch and sample ids are
        /// -1 on every row.
        /// </summary>
        private void AppendQuantResult(QuantitationDataSet qds, QUANT_RESULTS rslt, List<QUANT_SINGLE_HIT> pHitList, bool bComputeConcentration)
        {
            short qCnt;
            short peakID = 0;

            // each hit becomes a peak row
            foreach (QUANT_SINGLE_HIT pCpndHit in pHitList)
            {
                //add a new peak to the dataset
                QuantitationDataSet.PeakRow dr = qds.Peak.NewPeakRow();
                dr.BatchID = -1;
                dr.SampleID = -1;
                dr.CompoundID = m_iAnalyteCompoundId;

                dr.PeakID = peakID;

                // The row is added to the table before its columns are filled.
                qds.Peak.AddPeakRow(dr);


                dr.Area = pCpndHit.responseArea;// peak area or integration boundary area
                dr.AreaCorrectionResponse = pCpndHit.areaCorrResp;

                // Without concentration computation the column is set to DBNull rather than the
                // hit's amount.
                if (true == bComputeConcentration)
                {
                    dr.CalculatedConcentration = pCpndHit.determined_amt;// estimated amount (concentration from curve fit interpolation)
                }
                else
                {
                    dr["CalculatedConcentration"] = System.DBNull.Value;
                }
                dr.ISTDConcentrationRatio = pCpndHit.amtRatio;// amount ratio   (compound)/(istd)
                dr.IntegrationEndTime = pCpndHit.ending_time / 60000.0; // peak end    ( retention time bounds )


                dr.GroupNumber = pCpndHit.groupIndex;
                dr.Height = pCpndHit.responseHeight;

                dr.BaselineStart = pCpndHit.starting_baseline;  // baseline start and end
                dr.BaselineEnd = pCpndHit.ending_baseline;

                dr.QValueComputed = pCpndHit.qValueComputed;
                dr.QValueSort = 0;
                dr.ISTDResponseRatio = pCpndHit.respRatio;// response ratio (analyte to istd)

                dr.RetentionTimeDifference = pCpndHit.m_uiTrueRetentionTimeDifference / 60000.0;



                // Relative retention time divides by the ISTD's found time and is 0 when none is
                // known; e.g. 303000 over 300000 gives 1.01.
                dr.RelativeRetentionTime = (this.m_iIStdPeakRetentionTimeMsec == 0) ? 0 : ((double)pCpndHit.tgt_rt / m_iIStdPeakRetentionTimeMsec);
                dr.RetentionTimeDifferenceKey = (int)pCpndHit.rtDiffKey;// ( expected target retention time) - (actual target retention time)



                dr.RetentionTime = pCpndHit.tgt_rt / 60000.0;

                dr.SelectedGroupRetentionTime = pCpndHit.group_rt / 60000.0; //   grouping retention time, an average 
                dr.SelectedTargetRetentionTime = pCpndHit.tgt_rt / 60000.0; //  tgt_rt: actual scan retention time
                dr.IntegrationStartTime = pCpndHit.starting_time / 60000.0; //  peak start  ( retention time bounds)
                // Width is the integration span in minutes, e.g. 150000 to 156000 ms gives 0.1.
                dr.Width = (pCpndHit.ending_time - pCpndHit.starting_time) / 60000.0; // peak width 

                dr.AreaCorrectionResponse = 0.00;

                // Integration quality metrics are written only when rteint is 0, the same
                // condition under which QualifyPeakGroup copied them.
                if (qdbms.m_qe.rteint == 0)
                {
                    dr.BaselineStandardDeviation = pCpndHit.dBaselineStandardDeviation;  
                    dr.IntegrationMetricQualityFlags = pCpndHit.peakErrorFlags.ToString();
                    dr.IntegrationQualityMetric = pCpndHit.peakStatus.ToString();
                }
                dr.SignalToNoiseRatio = pCpndHit.dTargetSignalToNoise;
                dr.BaselineDraw = pCpndHit.strBaselineDraw;


                // for each qualifier in each hit

                for (qCnt = 0; qCnt < pCpndHit.qualifier_end_bl.Length; qCnt++)
                {
                    // A qualifier retention time of 0 means no qualifier data, so no row is
                    // written; QualifierID is the slot index.
                    if (0 != pCpndHit.qualifier_rt[qCnt])
                    {
                        QuantitationDataSet.PeakQualifierRow dataRow = qds.PeakQualifier.NewPeakQualifierRow();
                        dataRow.BatchID = -1;
                        dataRow.SampleID = -1;
                        dataRow.CompoundID = m_iAnalyteCompoundId;

                        dataRow.PeakID = peakID;
                        dataRow.QualifierID = qCnt;

                        qds.PeakQualifier.AddPeakQualifierRow(dataRow);

                        dataRow.Area = pCpndHit.qualifierResponseArea[qCnt];
                        dataRow.BaselineEnd = pCpndHit.qualifier_end_bl[qCnt];
                        dataRow.BaselineStart = pCpndHit.qualifier_st_bl[qCnt];
                        dataRow.Height = pCpndHit.qualifierResponseHeight[qCnt];
                        dataRow.IntegrationEndTime = pCpndHit.qualifier_end_time[qCnt] / 60000.0;
                        dataRow.RetentionTime = pCpndHit.qualifier_rt[qCnt] / 60000.0;
                        dataRow.IntegrationStartTime = pCpndHit.qualifier_st_time[qCnt] / 60000.0;
                        if (qdbms.m_qe.rteint == 0)
                        {
                            dataRow.BaselineStandardDeviation = pCpndHit.qualifierBaselineStandardDeviation[qCnt];
                            dataRow.IntegrationMetricQualityFlags = pCpndHit.qualifierPeakErrorFlags[qCnt].ToString();
                            dataRow.IntegrationQualityMetric = pCpndHit.qualifierPeakStatus[qCnt].ToString();
                        }
                        dataRow.SignalToNoiseRatio = pCpndHit.qualifierSignalToNoise[qCnt];
                    }
                }

                peakID++;
            }
        }


        /// <summary>
        /// Sets matchedPeak's amount from the current curve fit. ISTD compounds take the sample
        /// ISTD concentration directly; a non-zero curveFitStatus leaves the hit's amount as it
        /// was; external-standard compounds invert the fit at the response; ISTD analytes invert it
        /// at the response ratio and multiply by sampIstdConc. m_curveFit must hold this compound's
        /// fit from calib_SetCalibData.
        /// </summary>
        private void qcomp_DetermineAmount(QUANT_RESULTS result, short compoundID, CurveFitStatus curveFitStatus, bool isIstdAnalyte,
                                           double sampIstdConc, QUANT_SINGLE_HIT matchedPeak, bool fSILIstd)
        {
             if (this.qdbms.IsIstd(compoundID))
            {
                matchedPeak.determined_amt = this.qdbms.GetSampleIstdConc(compoundID);
                return;
             }

            if (curveFitStatus != 0)
            {
                return;
            }

            double A = 0;
            double B = 0;
            double C = 0;

            A = m_curveFit.A;
            // Coefficients the fit type does not define are passed as 0.
            B = m_curveFit.IsDefinedB() ? m_curveFit.B : 0.0;
            C = m_curveFit.IsDefinedC() ? m_curveFit.C : 0.0;
            if (!isIstdAnalyte)
            {

                matchedPeak.determined_amt = m_curveFit.EvaluateInverseFitFunction(matchedPeak.response,
                    this.qdbms.GetCurveFitType(compoundID),
                    this.qdbms.GetCurveOriginType(compoundID),
                    A, B, C);
                return;
            }
            if (result.istdResponse < 0)
            {
                matchedPeak.response = result.istdResponse;
                return;
            }
            // A zero ISTD response would make the ratio infinite, so an ApplicationException is
            // raised.
            if (result.istdResponse == 0)
            {
                throw new System.ApplicationException(Properties.Resources.IDS_ZERO_ISTD_RESPONSE);
            }


            GetRR(out matchedPeak.respRatio, matchedPeak.response, result.istdResponse, compoundID);
            matchedPeak.amtRatio = m_curveFit.EvaluateInverseFitFunction(matchedPeak.respRatio,
                    this.qdbms.GetCurveFitType(compoundID),
                    this.qdbms.GetCurveOriginType(compoundID), 
                    A, B, C);

            // Double.MinValue and Double.MaxValue from the inverse evaluation are passed through
            // rather than scaled; otherwise e.g. an amount ratio of 2.5 with ISTD concentration 10
            // gives 25.
            if (Double.MinValue != matchedPeak.amtRatio &&
                 Double.MaxValue != matchedPeak.amtRatio)
            {
                matchedPeak.determined_amt = matchedPeak.amtRatio * sampIstdConc;
            }
            else
            {
                matchedPeak.determined_amt = matchedPeak.amtRatio;
            }




        }



        /// <summary>
        /// Scores how well a hit's qualifier responses match their expected relative responses; 100
        /// means exact agreement and the result is never below 1. Each defined qualifier's percent
        /// deviation is weighted by the squared natural log of its expected percent plus 1, divided
        /// by 21.3; the summed weights over the summed expected percents, as a percent, are
        /// subtracted from 100. E.g. one qualifier expected at 50% found at 400 against response
        /// 1000 (40%) gives 10 × 15.46 / 21.3 = 7.26, then 7.26 / 50 = 14.5%, score 85.
        /// </summary>
        protected ushort QValue(QUANT_SINGLE_HIT candidateHit, short compoundId)
        {
            ushort ionNum;
            double qualIonPctViolation;
            double sum_of_violations;
            double sum_of_rel_resps;
            double per_qual;
            double qualityValue;

            sum_of_violations = sum_of_rel_resps = 0.0;

            if (candidateHit.response == 0)
            {
                // A zero response cannot give ratios and scores 1.
                return (1);
            }

            for (ionNum = 0; ionNum < QUANT_NUM_QUALIFIER_IONS; ++ionNum)
            {
                if (this.qdbms.QualifierExists(compoundId, ionNum))
                {
                    // relative qual ion response
                    double candidateQualIonHitRelativeResponse = 100 * candidateHit.qualifier_resp[ionNum] / candidateHit.response;
                    double targetQualifierRelResponse = this.qdbms.GetQualifierRelResp(compoundId, ionNum);
                  

                    targetQualifierRelResponse *= 100.0;

                    qualIonPctViolation = Math.Abs(candidateQualIonHitRelativeResponse - targetQualifierRelResponse);

                    // difference is weighted heavier for small responses

                    double log_rel_response = Math.Log(targetQualifierRelResponse + 1);
                    sum_of_violations += (qualIonPctViolation * log_rel_response * log_rel_response / 21.3);
                    sum_of_rel_resps += targetQualifierRelResponse;
                }
            }

            if (sum_of_rel_resps == 0.0)
            {
                // With no qualifier expectations summing above 0 the score is 100.
                return (100);
            }

            per_qual = (sum_of_violations / sum_of_rel_resps) * 100.0;

            qualityValue = 100.0 - per_qual;

            // The score is clamped at 1, so large deviations never reach 0 or below.
            if (qualityValue < 1.0)
            {
                qualityValue = 1;
            }

            return ((ushort)(Math.Round((qualityValue))));
        }



        /// <summary>
        /// Returns the half-width of the retention-time search window around centerTime. Half of
        /// the configured window is used; an absolute type uses it directly, a relative type scales
        /// centerTime by half-window over 10000, e.g. a window of 200 at 300000 ms gives 300000 ×
        /// 100 / 10000 = 3000 ms.
        /// </summary>
        protected void FindPkTestRange(uint centerTime, out uint rtWin, bool bUseRefWin)
        {
            bool bAbsoluteWindow;
            uint mutableRtWin;


            QUANT_ENVIRONMENT env = qdbms.GetEnv();


            if (bUseRefWin)
            {
                mutableRtWin = (env.refWin >> 1);
                bAbsoluteWindow = (env.refWinType == QUANT_ABS_WINDOW_SIZE);
            }
            else
            {
                mutableRtWin = (env.nonRefWin >> 1);
                bAbsoluteWindow = (env.nonRefWinType == QUANT_ABS_WINDOW_SIZE);
            }

            rtWin = bAbsoluteWindow ? mutableRtWin : (uint)Math.Round((((double)(centerTime)) * mutableRtWin / 10000.0));
        }
        /// <summary>
        /// Fills singleHit from the group member on the compound's target signal, matching product
        /// and precursor m/z exactly, then checks qualifiers by the compound's ratio method. The
        /// qualifier acceptance range is the result's ratio bounds times this hit's response, e.g.
        /// bounds 0.4 to 0.6 with response 1000 give 400 to 600. A group without the target signal
        /// is marked not identified.
        /// </summary>
        public void QualifyPeakGroup(QUANT_GROUPED_PEAK group, QUANT_SINGLE_HIT singleHit, QUANT_RESULTS mainRsltRec)
        {
            ushort iter;
            QUANT_INDIV_PEAK pPeak;
            bool haveMatched;
            QUANT_QRATIO_INFO qRatioInfo = new QUANT_QRATIO_INFO();
            ushort ratioMethod;

            haveMatched = false;
            for (iter = 0; iter < group.num_peaks; iter++)
            {
                pPeak = this.pIndivPeakList[(int)(group.component_index + iter)];
                double dTargetMz;
                double dTargetPrecursorMz;
                dTargetMz = this.qdbms.GetTargetMz(this.m_iAnalyteCompoundId, out dTargetPrecursorMz);
                if ((pPeak.signal.GetProductMZ() == dTargetMz)
                  && (pPeak.signal.GetPrecursorMZ() == dTargetPrecursorMz))
                {
                    // The response is height or area depending on how the compound is quantitated;
                    // both are also kept separately.
                    singleHit.response = (this.qdbms.IsQuantitatedByHeight(this.m_iAnalyteCompoundId)) ? pPeak.height : pPeak.raw_area;
                    singleHit.responseHeight = pPeak.height;
                    singleHit.responseArea = pPeak.raw_area;
                    singleHit.tgt_rt = pPeak.individual_rt;
                    singleHit.group_rt = group.unique_rt;
                    singleHit.starting_time = pPeak.starting_time;
                    singleHit.ending_time = pPeak.ending_time;
                    singleHit.starting_baseline = pPeak.starting_baseline;
                    singleHit.ending_baseline = pPeak.ending_baseline;
                    // Integration metrics are copied only when rteint is 0.
                    if (qdbms.m_qe.rteint == 0)
                    {
                        singleHit.dBaselineStandardDeviation = pPeak.dBaselineStandardDeviation;
                        singleHit.peakErrorFlags = pPeak.peakErrorFlags;
                        singleHit.peakStatus = pPeak.peakStatus;
                        singleHit.strBaselineDraw = pPeak.strBaselineDraw;
                    }
                    singleHit.dTargetSignalToNoise = pPeak.m_signalToNoise;

                    // A user-selected target peak makes this a forced primary hit.
                    singleHit.ForcedPrimaryHit = pPeak.IsUserSelectedPeak;

                    haveMatched = true;
                    break;
                }
            }

            if (!haveMatched)
            {
                singleHit.identified = QUANT_NOT_IDENTIFIED;
                return;
            }

            for (iter = 0; iter < QUANT_NUM_QUALIFIER_IONS; iter++)
            {
                qRatioInfo.loResponse[iter] = mainRsltRec.qual_ratio_lo[iter] * singleHit.response;
                qRatioInfo.hiResponse[iter] = mainRsltRec.qual_ratio_hi[iter] * singleHit.response;
            }
            ratioMethod = this.qdbms.GetQualifierRatioMethod(m_iAnalyteCompoundId);

            switch (ratioMethod)
            {
                case (ushort)Flags.QuantitationRatioMethod.NoSubtract: //QUANT_NO_SUBTRACT_MTHD:

                    NoSubtractRatioMethod(singleHit, qRatioInfo);
                    break;

                case (ushort)Flags.QuantitationRatioMethod.LowFirstLast: // QUANT_LOW_FIRST_LAST:

                    LowFirstLastRatioMethod(singleHit, qRatioInfo);
                    break;

                case (ushort)Flags.QuantitationRatioMethod.AverageFirstLast: //QUANT_AVG_FIRST_LAST:

                    AvgFirstLastRatioMethod(singleHit, qRatioInfo);
                    break;

                case (ushort)Flags.QuantitationRatioMethod.ExtendArea: //QUANT_EXTEND_AREA:
                // Unknown ratio method values fall through to the extend-area method.
                default:
                    ExtendAreaRatioMethod(group, this.m_iAnalyteCompoundId, singleHit, qRatioInfo);
                    break;
            }
        } // end of QualifyPeakGroup



        /// <summary>
        /// Estimates qualifier responses from the single mass spectrum at the target's retention
        /// time, scaled so the spectrum's target intensity matches the integrated target response,
        /// then tests them against the ratio bounds. GetMassSpecResponses moves pult to the actual
        /// scan time, which every qualifier slot records.
        /// </summary>
        protected void NoSubtractRatioMethod(QUANT_SINGLE_HIT singleHit, QUANT_QRATIO_INFO qRatioInfo)
        {
            int j;

            int pult = (int)singleHit.tgt_rt; 

            double expectedResponse;
            GetMassSpecResponses(ref pult, singleHit.qualifier_resp, out expectedResponse);
            ScaleMassSpecResponses(singleHit.qualifier_resp, ref expectedResponse, ref singleHit.response);

            for (j = 0; j < QUANT_NUM_QUALIFIER_IONS; j++)
            {
                singleHit.qualifier_rt[j] = (uint)pult;
            }
            TestMassSpecRatios(this.m_iAnalyteCompoundId, singleHit, qRatioInfo);
        }

        /// <summary>
        /// Like the no-subtract method but first removes a background from each ion: the smaller of
        /// its intensities in the spectra at integration start and end, capped so no value goes
        /// below 0. E.g. apex 900 with start 100 and end 150 leaves 800. The target's spectral
        /// intensity is corrected the same way before scaling.
        /// </summary>
        protected void LowFirstLastRatioMethod(QUANT_SINGLE_HIT singleHit, QUANT_QRATIO_INFO qRatioInfo)
        {
            int j;
            double[] rawQualifierResp = new double[QUANT_NUM_QUALIFIER_IONS];
            double trsp;
            double[] start_qual_resp = new double[QUANT_NUM_QUALIFIER_IONS];
            double start_rsp;
            double[] end_qual_resp = new double[QUANT_NUM_QUALIFIER_IONS];
            double end_rsp;

            int timeCounter =(int) singleHit.tgt_rt; 

            int start_rt = singleHit.starting_time;

            int end_rt = singleHit.ending_time;

            // retention_time, resp, tgtResp.

            GetMassSpecResponses(ref timeCounter, rawQualifierResp, out trsp);
            GetMassSpecResponses(ref start_rt, start_qual_resp, out  start_rsp);
            GetMassSpecResponses(ref end_rt, end_qual_resp, out end_rsp);
            for (j = 0; j < QUANT_NUM_QUALIFIER_IONS; j++)
            {
                singleHit.qualifier_resp[j] = rawQualifierResp[j] - Math.Min(rawQualifierResp[j],
                             Math.Min(start_qual_resp[j],end_qual_resp[j]));
            }




            trsp -= Math.Min(trsp, Math.Min(start_rsp,end_rsp));

            ScaleMassSpecResponses(singleHit.qualifier_resp, ref trsp, ref singleHit.response);

            for (j = 0; j < QUANT_NUM_QUALIFIER_IONS; j++)
            {
                singleHit.qualifier_rt[j] = (uint)(timeCounter);
            }
            TestMassSpecRatios(this.m_iAnalyteCompoundId, singleHit, qRatioInfo);
        }


        /// <summary>
        /// Same as LowFirstLastRatioMethod except the background is the mean of the start and end
        /// intensities; e.g. apex 900 with start 100 and end 150 leaves 775, and a background above
        /// the apex leaves 0.
        /// </summary>
        protected void AvgFirstLastRatioMethod(QUANT_SINGLE_HIT singleHit, QUANT_QRATIO_INFO qRatioInfo)
        {
            int j;

            double[] rawQualifierResp = new double[QUANT_NUM_QUALIFIER_IONS];
            double trsp;
            double[] start_qual_resp = new double[QUANT_NUM_QUALIFIER_IONS];
            double start_rsp;
            double[] end_qual_resp = new double[QUANT_NUM_QUALIFIER_IONS];
            double end_rsp;

            int timeCounter = (int) singleHit.tgt_rt;
            int start_rt = singleHit.starting_time;
 
            int end_rt = singleHit.ending_time;

            this.GetMassSpecResponses(ref timeCounter, rawQualifierResp, out trsp);
             GetMassSpecResponses(ref start_rt, start_qual_resp, out start_rsp);
             GetMassSpecResponses(ref end_rt, end_qual_resp, out end_rsp);


            for (j = 0; j < QUANT_NUM_QUALIFIER_IONS; j++)
            {
                singleHit.qualifier_resp[j] = rawQualifierResp[j] -
                    Math.Min(rawQualifierResp[j], (start_qual_resp[j] + end_qual_resp[j]) / 2);
            }

            trsp -= Math.Min(trsp, (start_rsp + end_rsp) / 2);

            ScaleMassSpecResponses(singleHit.qualifier_resp, ref trsp, ref singleHit.response);

            for (j = 0; j < QUANT_NUM_QUALIFIER_IONS; j++)
            {
                singleHit.qualifier_rt[j] = (uint)(timeCounter);
            }
            TestMassSpecRatios(this.m_iAnalyteCompoundId, singleHit, qRatioInfo);
        }


        /// <summary>
        /// Qualifies using integrated peaks of the same group: for each defined qualifier it looks
        /// for a member on the qualifier's product and precursor m/z, copies its measurements and
        /// checks its response against the bounds QualifyPeakGroup set. A missing qualifier peak or
        /// one out of range marks the hit qualifier-failed. Area correction runs first and summed
        /// qualifiers add to the response afterwards, so the bounds come from the response before
        /// both adjustments.
        /// </summary>
        protected void ExtendAreaRatioMethod(QUANT_GROUPED_PEAK group,
                           short compoundId, QUANT_SINGLE_HIT singleHit, QUANT_QRATIO_INFO qRatioInfo)
        {
            ushort iter;
            QUANT_INDIV_PEAK pPeak;
            ushort qualifierIterator;
            bool qualFlag;
            double response;
            double qualMz;
            double qualPrecursorMz;


            bool haveMissedMatch = false;

            // ! Area Correct !
            if (qdbms.UsesAreaCorrection(compoundId))
            {
                FindAreaCorrectResp(group, compoundId, singleHit);
            }

            for (qualifierIterator = 0; qualifierIterator < QUANT_NUM_QUALIFIER_IONS; ++qualifierIterator)
            {
                if (this.qdbms.QualifierExists(compoundId, qualifierIterator))
                {
                    qualMz = this.qdbms.GetQualifierMz(compoundId, qualifierIterator, out qualPrecursorMz);

                    qualFlag = false;
                    for (iter = 0; iter < group.num_peaks; iter++)
                    {
                        pPeak = this.pIndivPeakList[group.component_index + iter];
                        if (pPeak.signal.GetProductMZ() == qualMz
                          && pPeak.signal.GetPrecursorMZ() == qualPrecursorMz)
                        {
                            response = (this.qdbms.IsQuantitatedByHeight(compoundId)) ? pPeak.height : pPeak.raw_area;
                            singleHit.qualifierResponseArea[qualifierIterator] = pPeak.raw_area;
                            singleHit.qualifierResponseHeight[qualifierIterator] = pPeak.height;
                            singleHit.qualifier_resp[qualifierIterator] = response;
                            singleHit.qualifier_rt[qualifierIterator] = pPeak.individual_rt;

                            singleHit.qualifier_st_time[qualifierIterator] = (uint)pPeak.starting_time;
                            singleHit.qualifier_end_time[qualifierIterator] = (uint)pPeak.ending_time;

                            singleHit.qualifier_st_bl[qualifierIterator] = pPeak.starting_baseline;
                            singleHit.qualifier_end_bl[qualifierIterator] = pPeak.ending_baseline;
                            if (qdbms.m_qe.rteint == 0)
                            {
                                singleHit.qualifierBaselineStandardDeviation[qualifierIterator] = pPeak.dBaselineStandardDeviation;
                                singleHit.qualifierPeakErrorFlags[qualifierIterator] = pPeak.peakErrorFlags;
                                singleHit.qualifierPeakStatus[qualifierIterator] = pPeak.peakStatus;
                           }
                            singleHit.qualifierSignalToNoise[qualifierIterator] = pPeak.m_signalToNoise;

                            if (response >= qRatioInfo.loResponse[qualifierIterator] &&
                                response <= qRatioInfo.hiResponse[qualifierIterator])
                            {
                                qualFlag = true;
                            }



                            // ! Area Correct !
                            if (!this.qdbms.IsQualifierAreaSummed(compoundId, qualifierIterator))
                            {
                                break; // break for loop
                            }

                            // Summed qualifiers add their response after their own range check;
                            // either way only the first member on the qualifier signal is used.
                            singleHit.response += response;
                            break;
                        }
                    }

                    if (!qualFlag)
                    {
                        haveMissedMatch = true;
                    }
                }
            }

            singleHit.identified = haveMissedMatch ?
                           QUANT_IDENTIFIED_QUALIFIER_FAILED : QUANT_IDENTIFIED;
        }


 

        /// <summary>
        /// Reads the scan nearest the given retention time and sums intensities within fixed m/z
        /// windows around the target and each defined qualifier. retention_time is in milliseconds
        /// and is replaced by the scan's own time; scan index 0 counts as no scan, giving
        /// retention_time 0 and a target response of 1. Windows run from m/z − 0.3 to m/z + 0.7,
        /// e.g. a qualifier at 150.0 sums points from 149.7 to 150.7; a TIC-quantitated compound
        /// sums every point for the target.
        /// </summary>
        protected void GetMassSpecResponses(ref int retention_time, double[] qualMassSpecResp, out double tgtMassSpecResp)
        {
            MassSpectrum targetMassSpec = null;

            uint i, j;
            double mz, lo_mz, hi_mz;
            double[] qual_lo_mz = new double[QUANT_NUM_QUALIFIER_IONS];
            double targetMzLowerBound;
            double[] qual_hi_mz = new double[QUANT_NUM_QUALIFIER_IONS];
            double targetMzUpperBound;

            MassSpectrum targetSpectrum;
            // The spectral reader takes minutes.
            double retentionTimeInMinutes = retention_time/60000.0;
            uint targetScanIndex;


            SpectralDataFile specReader = new SpectralDataFile();
            
            bool bNoIon = false;
            
            targetScanIndex = specReader.ScanRetentionTimeToIndex(retentionTimeInMinutes);
            uint spectrumIndex;
            double scanStatistic;
            double peakArea;
            if (0 != targetScanIndex)
            {
                   targetMassSpec = specReader.CreateScanObjectFromDataFile(targetScanIndex, ref retentionTimeInMinutes, out spectrumIndex, out scanStatistic, out peakArea);
            }
            else
            {
                bNoIon = true;
            }




            if (bNoIon)
            {
                   retention_time = 0;
                   qualMassSpecResp[0] = 0.0;
                   tgtMassSpecResp = 1.0;
                   return;
               

            }
           // The snapped scan time goes back to rounded milliseconds for the caller.
           retention_time = (int)Math.Round(retentionTimeInMinutes*60000.0);
            targetSpectrum = targetMassSpec;



            GetMZRange(out lo_mz, out hi_mz);
            
            mz = (lo_mz);
            double qual_mz; double qual_precursor_mz;
            bool qualifierExists;
            for (j = 0; j < QUANT_NUM_QUALIFIER_IONS; ++j)
            {

                qual_mz = 0;  qual_precursor_mz = 0;
                qualifierExists = this.qdbms.QualifierExists(m_iAnalyteCompoundId, (ushort)j);
                if (qualifierExists)
                {
                    qual_mz = this.qdbms.GetQualifierMz(m_iAnalyteCompoundId, (ushort)j, out qual_precursor_mz);

                }
                qual_lo_mz[j] = qualifierExists ? qual_mz + mz : 0;
                qual_hi_mz[j] = qualifierExists ? qual_mz + hi_mz : 0;
                qualMassSpecResp[j] = 0.0;
            }


            double dTargetMz = 0;
            double dTargetPrecursorMz = 0;

            bool isTIC = this.qdbms.IsQuantitatedWithTIC(m_iAnalyteCompoundId);
            if (!isTIC)
            {
                dTargetMz = this.qdbms.GetTargetMz(this.m_iAnalyteCompoundId, out dTargetPrecursorMz);
            }
            targetMzLowerBound = isTIC ? 0 : dTargetMz + mz;
            targetMzUpperBound = isTIC ? Double.MaxValue : dTargetMz + hi_mz;

            tgtMassSpecResp = 0.0;

            for (i = 0; i < targetSpectrum.Limits.Count; ++i)
            {
                mz = targetSpectrum.XYStore.GetX((int)i);
                    for (j = 0; j < QUANT_NUM_QUALIFIER_IONS; ++j)
                    {
                        if (mz >= qual_lo_mz[j] && mz <= qual_hi_mz[j])
                        {
                            qualMassSpecResp[j] += (double)targetSpectrum.XYStore.GetY((int)i);
                        }
                    }

                    if (mz >= targetMzLowerBound && mz <= targetMzUpperBound)
                    {
                        tgtMassSpecResp += (double)targetSpectrum.XYStore.GetY((int)i);
                    }
            }
        }



        /// <summary>
        /// Converts spectral qualifier intensities into integration units by the ratio of
        /// integrated to spectral target response; e.g. 50000 over 2000 gives 25, so a qualifier
        /// intensity of 800 becomes 20000. A spectral target of 0 sets every qualifier to 0. Only
        /// the qualifier array changes.
        /// </summary>
        protected static void ScaleMassSpecResponses(double[] qualMassSpecResp, 
                                             ref double tgtMassSpecResp, ref double tgtIntegrationResp)
        {
            ushort j;
            double tgtScaleFactor;

            if (tgtMassSpecResp != 0)
            {
                tgtScaleFactor = tgtIntegrationResp / tgtMassSpecResp;
            }
            else
            {
                tgtScaleFactor = 0;
            }

            for (j = 0; j < QUANT_NUM_QUALIFIER_IONS; j++)
            {
                qualMassSpecResp[j] *= tgtScaleFactor;
            }
        }


        /// <summary>
        /// Marks the hit identified only when every defined qualifier response lies within its
        /// inclusive bounds; a single miss makes it qualifier-failed.
        /// </summary>
        protected void TestMassSpecRatios(short compoundId, QUANT_SINGLE_HIT singleHit, QUANT_QRATIO_INFO qRatioInfo)
        {
            bool qualFlag;
            bool haveMissedMatch;

            haveMissedMatch = false;

            for (ushort qualifierIterator = 0; qualifierIterator < QUANT_NUM_QUALIFIER_IONS; ++qualifierIterator)
            {
                if (this.qdbms.QualifierExists(compoundId, qualifierIterator))
                {

                    qualFlag = false;

                    if (singleHit.qualifier_resp[qualifierIterator] >= qRatioInfo.loResponse[qualifierIterator] &&
                        singleHit.qualifier_resp[qualifierIterator] <= qRatioInfo.hiResponse[qualifierIterator])
                    {
                        qualFlag = true;
                    }

                    if (!qualFlag)
                    {
                        haveMissedMatch = true;
                    }
                }
            }

            singleHit.identified = haveMissedMatch ? QUANT_IDENTIFIED_QUALIFIER_FAILED :
                            QUANT_IDENTIFIED;
        }
        /* Area Correct */

        protected void FindAreaCorrectResp(QUANT_GROUPED_PEAK group, short compoundId, QUANT_SINGLE_HIT singleHit)
        {
            ushort iter;
            double areaCorrMz;
            double areaCorrectionFactor;
            QUANT_INDIV_PEAK pPeak;

            // Subtracts raw area times correction factor of the group member on the
            // area-correction product m/z from the hit response, with the subtraction capped at
            // the response itself, and records that raw area; e.g. response 10000, area 2000,
            // factor 0.1 leaves 9800. Height-quantitated compounds and groups without that signal
            // keep their response with areaCorrResp 0. Only product m/z is compared.
            singleHit.areaCorrResp = 0.0;

            if (this.qdbms.IsQuantitatedByHeight(compoundId))
            {
                return;
            }
            for (iter = 0; iter < group.num_peaks; ++iter)
            {
                pPeak = this.pIndivPeakList[(int)(group.component_index + iter)];

                // we don't bother with precursor mz here, since specification
                // is for 3-Q instruments only
                areaCorrMz = this.qdbms.GetAreaCorrectionMz(compoundId);

                if (pPeak.signal.GetProductMZ() == areaCorrMz)
                {
                    areaCorrectionFactor = this.qdbms.GetAreaCorrectionFactor(compoundId);

                    singleHit.areaCorrResp = pPeak.raw_area;
                    singleHit.response -= Math.Min(singleHit.response,
                        (pPeak.raw_area * areaCorrectionFactor));
                    return;
                }
            }
        }

        /// <summary>
        /// Writes lower and upper relative-response limits for each defined qualifier slot;
        /// undefined slots are not written. Absolute uncertainty adds and subtracts it, e.g. 0.5
        /// and 0.1 give 0.4 to 0.6; relative uncertainty scales, e.g. 0.5 and 0.2 give 0.4 to 0.6.
        /// The lower limit becomes 0 when uncertainty reaches the response (absolute) or 1
        /// (relative).
        /// </summary>
        protected void ComputeRatioBounds(double[] qual_ratio_lo, double[] qual_ratio_hi, short compoundId)
        {
            ushort ionNum;
            double relativeResponse;
            double uncert;
            double low;
            double high;
            ushort uncertaintyType;

            for (ionNum = 0; ionNum < QUANT_NUM_QUALIFIER_IONS; ++ionNum)
            {
                if (!this.qdbms.QualifierExists(compoundId, ionNum))
                {
                    low = high = 0;
                }
                else
                {
                    relativeResponse = this.qdbms.GetQualifierRelResp(compoundId, ionNum);
                    uncert = this.qdbms.GetQualifierPctUncertainty(compoundId, ionNum);
                    uncertaintyType = this.qdbms.GetQualifierUncertaintyType(compoundId);

                    if (uncertaintyType == QUANT_UNCERT_ABSOLUTE)
                    {
                        low = (relativeResponse >= uncert) ? relativeResponse - uncert : 0;
                        high = relativeResponse + uncert;
                    }
                    else
                    {
                        low = (uncert >= 1.0) ? 0 : (1.0 - uncert) * relativeResponse;
                        high = (1.0 + uncert) * relativeResponse;
                    }

                    qual_ratio_lo[ionNum] = low;
                    qual_ratio_hi[ionNum] = high;
                }
            }
        }

        /// <summary>
        /// Linear search over live groups for the first whose unique_rt is at or above rt; returns
        /// QUANT_NONE_FOUND when none is.
        /// </summary>
        protected void FindLowestRTGroup(uint rt, out ushort groupIndex)
        {
            QUANT_GROUPED_PEAK group;
            short num_groups = nGroups;

            groupIndex = QUANT_NONE_FOUND;
            ushort iter;
            for (iter = 0; iter < num_groups; iter++)
            {
                group = this.pGPeak[iter];
                if (group.unique_rt >= rt)
                {
                    groupIndex = iter;
                    break;
                }
            }
        }

        /// <summary>
        /// Checks against nGroups rather than the array length because compaction leaves stale
        /// entries past the live range.
        /// </summary>
        protected QUANT_GROUPED_PEAK GetPeakGroup(ushort index)
        {
            if (index >= this.nGroups)
            {
                throw new System.ArgumentOutOfRangeException();
            }

            return this.pGPeak[(int)index];
        }


        /// <summary>
        /// GetMassSpecResponses adds these offsets to each target or qualifier m/z, forming an
        /// asymmetric window 1.0 wide.
        /// </summary>
        protected void GetMZRange(out double loMZOffset, out double hiMZOffset)
        {
            // fixed at this value due to mass accuracy issues.
            loMZOffset = -.3;// QUANT_MCLASS_LO_OFFSET;
            hiMZOffset = .7;//                  QUANT_MCLASS_HI_OFFSET;
        }

        /// <summary>
        /// Converts a measured response ratio rm using the two scalars k and n: rr = (n − rm)(k +
        /// 1) / ((rm − k)(n + 1)). Returns rm unchanged when either scalar is 0, and 0 when rm
        /// equals k or n is −1. E.g. k 0.1, n 10, rm 1 gives 9 × 1.1 / 0.9 / 11 = 1.0.
        /// </summary>
        protected double GetStableIsotopicallyLabelledInternalStandardRR(short compoundId, double rm)
        {
            double rr;
            double x;
            double y;


            double k =qdbms.GetUserDefinedScalar(compoundId, QC_STABLE_ISOTOPE_ABUND_UNLABELLED);
            double n = qdbms.GetUserDefinedScalar(compoundId, QC_STABLE_ISOTOPE_ABUND_LABELLED);

            if (k == 0 || n == 0)
            {
                return rm;
            }
            x = rm - k;
            y = n + 1;
            if (x == 0 || y == 0)
            {
                return 0;
            }

            rr = (n - rm) * (k + 1) / x / y;

            return rr;
        }

        /// <summary>
        /// Response ratio of analyte over ISTD, converted when the fSILIstd field is set; callers
        /// check that istdResp is non-zero before calling.
        /// </summary>
        protected void GetRR(out double pRR, double analyteResp, double istdResp, short compoundId)
        {
            double rm = analyteResp / istdResp;

            if (fSILIstd)
            {
                pRR = GetStableIsotopicallyLabelledInternalStandardRR(compoundId, rm);
            }
            else
            {
                pRR = rm;
            }
        }
       
        /// <summary>
        /// Starts a session: resets compound and ISTD state, keeping iterationNumber when paul is
        /// true, records the database's compound count and publishes TR_CORR, which is 1 after the
        /// reset. p is the results file name; InitQuantResult runs only for a non-empty name.
        /// </summary>
        public void StartAnalysis(string p, bool paul)
        {            
            qcomp_Init(true, paul);

            this.rsltFileName = p;

            ushort indexSize = this.qdbms.GetIndexSize();
            this.nCpndsInDb = indexSize;
            ushort nTimeRefs = this.qdbms.SpecialEntryCount(QUANT_TIMEREF);
            ushort nIstds = this.qdbms.SpecialEntryCount(QUANT_ISTD);

            if ( this.rsltFileName.Length  > 0)
            {
                InitQuantResult(indexSize, nTimeRefs, nIstds, this.rsltFileName, paul);
            }

            SetScalar("TR_CORR", this.istd_rt_ratio);
        }


        /// <summary>
        /// Picks the next compound and stores its id in m_iAnalyteCompoundId. With
        /// QUANT_CPND_WITH_ID compoundId is used as the index; other types search from
        /// cpndTypeIndex through GetNextCpnd. Reaching the index size means none was found and
        /// currCpndNumber returns to 0; otherwise currCpndNumber ends one past the found index. An
        /// empty compound database throws IndexOutOfRangeException.
        /// </summary>
        public void GetCompound(short cpndType, short cpndTypeIndex, short compoundId, bool full)
        {
            // The full argument is overridden, so qcomp_SetCompoundInfo receives false.
            full = false;

            qcomp_Init(false, false);

            short indexSize = (short)this.qdbms.GetIndexSize();

            if ( 0 == indexSize)
            {
                throw new System.IndexOutOfRangeException("The compound database is empty!");
            }

            if (QUANT_CPND_WITH_ID == cpndType)
            {
                this.currCpndNumber = compoundId;
            }
            else
            {
                this.currCpndNumber = (short)GetNextCpnd(indexSize, cpndType, (uint)cpndTypeIndex);
            }

            short retVal = (short)((this.currCpndNumber == indexSize) ? 0 : 1);
            if (0 == retVal)
            {
                this.currCpndNumber = 0;
                return;
            }
            this.m_iAnalyteCompoundId = this.qdbms.GetCompoundNumber(this.currCpndNumber);
            this.validCpnd = true;

            this.qcomp_SetCompoundInfo(compoundId, full);

            ++currCpndNumber;
        }

        /// <summary>
        /// For QUANT_CPND_ALL returns nextCpndNum as is; for TIMEREF or ISTD scans forward to the
        /// first matching compound and returns indexSize when none is found.
        /// </summary>
        protected uint GetNextCpnd(short indexSize, short cpndType, uint nextCpndNum)
        {
            uint cpndNum = nextCpndNum;
            short compoundId;

            if (QUANT_CPND_ALL != cpndType)
            {
                while (cpndNum < indexSize)
                {
                    compoundId = this.qdbms.GetCompoundNumber((short)cpndNum);
                    if ((QUANT_CPND_TIMEREF == cpndType &&
                          this.qdbms.IsTimeReference(compoundId)) ||
                        (QUANT_CPND_ISTD == cpndType &&
                         this.qdbms.IsIstd(compoundId)))
                    {
                        break;
                    }
                    cpndNum++;
                }
            }
            return cpndNum;
        }

        protected void qcomp_SetCompoundInfo(short compoundId, bool full)
        {
            // does nothing in man qcomp
        }
        protected void InitQuantResult(ushort numEntries, ushort nTimeRefs,
                                       ushort nIstds, string rsltFileName, bool bSecondPassHack)
        {
        }

        /// <summary>
        /// Lets QDBMS prepare a new compound, then inserts an entry tied to iISTDCmpdRef or updates
        /// compoundId, returning QDBMS's result.
        /// </summary>
        public short PutCompound(short compoundId, bool insert, short iISTDCmpdRef)
        {
            qdbms.GetIndexSize();
            qdbms.NewCompound();

            short retVal;
            if (insert)
            {
                retVal = this.qdbms.InsertEntry(iISTDCmpdRef, true);
            }
            else
            {
                retVal = this.qdbms.UpdateEntry(compoundId);
            }
            return retVal;
        }

        /***********************************************************
        * Utility Routines
        ***********************************************************/

        public static uint XDATA(uint a)
        {
            // Maps index a to 2a + 1, e.g. 3 to 7.
            return ((a) << 1) + 1;
        }

        public static uint YDATA(uint a)
        {
            // Maps index a to 2a + 2, e.g. 3 to 8, one past XDATA's slot.
            return ((a) << 1) + 2;
        }

        /// <summary>
        /// Computes a retention-time window around actual_rt in milliseconds. Modifier 0 treats
        /// rt_d_left and rt_d_right as minutes, e.g. 300000 ms with 0.2 and 0.3 gives 4.8 to 5.3
        /// min, 288000 to 318000 ms; otherwise they are percents, so 10 and 10 give 270000 to
        /// 330000. Bounds are clamped to 0 to 1000 minutes and rounded half up to milliseconds.
        /// </summary>
        public static void qutil_GetRtBounds( uint actual_rt, double rt_d_left, double rt_d_right,
            ushort rt_win_modifier, out uint leftBound, out uint rightBound )
        {
            /*
             * Convert to minutes for computation 
             */
        
            double rt = actual_rt/60000.0;

            double dLeftBound;
            double dRightBound;

            if ( rt_win_modifier == 0 )
            {
                dLeftBound = rt - rt_d_left;
                dRightBound = rt + rt_d_right;
            }
            else
            {
                dLeftBound = rt * ( 1 - rt_d_left / 100.0 );
                dRightBound = rt * ( 1 + rt_d_right / 100.0 );
            }

            qutil_ClampToLegalRtRange( ref dLeftBound );
            qutil_ClampToLegalRtRange( ref dRightBound );

            leftBound = (uint)(60000.0 * dLeftBound + 0.5); //QUANT_RT_ROUND(60000 * dLeftBound);
            rightBound = (uint)(60000.0 * dRightBound + 0.5); //QUANT_RT_ROUND(60000 * dRightBound);

        }
        /// <summary>
        /// Keeps a time in minutes between 0 and 1000.
        /// </summary>
        private static void qutil_ClampToLegalRtRange( ref double dVal )
        {
            if ( dVal < 0.0 )
            {
                dVal = 0.0;
            }

            if ( dVal > 1000.0 )
            {
                dVal = 1000.0;
            }

        }
  


        ///////////////////////
        public void Recalib(QuantitationDataSet qds, QuantitationDataSet qdsResults, bool setStats, double[] statArray, int lValueRuntype)
        {
            // Recalibrates this method database from a results dataset: each result compound,
            // addressed 1-based, is matched by name to a compound here and passed to
            // RecalibrateDBRecord. Unidentified primary hits are skipped unless a new level is
            // being added, in which case the level is created with an invalid response. The
            // timestamp is set when anything changed, and with setStats the statistics array is
            // filled with database size, result count, recalibrated count and remaining count.
            short maxEntries;
            ushort nCpnds = 0;
            ushort nHitsFound = 0;

            bool gotOneNotFound = false;

            QUANT_RESULTS result;
            string compoundName;
            short targetNumber;

            // * Initialize
            QDBMS rsltQDBMS = new QDBMS(qdsResults);
            maxEntries = (short)rsltQDBMS.GetIndexSize();

            rsltQDBMS.SpecialEntryCount(QUANT_TIMEREF);

            QUANT_ENVIRONMENT env = rsltQDBMS.GetEnv();


            // The recalibration runtype forces existing-level mode whatever was set before.
            if ( lValueRuntype == QUANT_CMD_RECALIB )
            {
                this.m_RecalibParms.addOrRecal = ( short ) QUANT_RECAL_EXISTING_LVL;
            }
    

            // * Cycle through results and recalibrate
            for ( short i = 0; i < maxEntries; i++ )
            {
            
                // * Get a compound
                bool addNewLevel = false;
                rsltQDBMS.GetEnv();
                result = rsltQDBMS.GetQuantResult( (short)(i + 1), 0 );        /* we are really only interested in the main result set here */
                if ( result.primaryHit.identified == QUANT_NOT_IDENTIFIED )
                {
                    // nHitsFound counts results whose primary hit was not identified.
                    ++nHitsFound;
          
                    if ( this.m_RecalibParms.addOrRecal != QUANT_RECAL_NEW_LVL )
                    {
                        /* don't update -- not identified */
                        continue;
                    }
                    else
                    {
                        addNewLevel       = true;
                        gotOneNotFound    = true;
                    }
                }
    

                this.m_iAnalyteCompoundId = rsltQDBMS.GetCompoundNumber( (short)(i + 1)); // get local identifier from 1-based
                compoundName  = rsltQDBMS.GetCompoundName(this.m_iAnalyteCompoundId );
                // -1 means no compound of that name exists here, and the result is ignored.
                targetNumber = this.qdbms.MatchCpndListByName( compoundName );
                    // * Update
                if ( -1 != targetNumber )
                {
                    if ( !addNewLevel )
                    {
                        // New-level placeholders are not counted as recalibrated.
                        nCpnds++;
                    }
                    // for each compound that needs recalibration
                    // get the global identifier for this compound
                    short compoundId = this.qdbms.GetCompoundNumber( targetNumber );

                    RecalibrateDBRecord( compoundId, result, addNewLevel );
                }

            }

            // set the timestamp for quantDB if necessary
            if ( gotOneNotFound || nCpnds > 0 )
            {
                this.qdbms.SetTimeStamp();
            }

            if ( setStats )
            {
                if (statArray == null)
                {
                    statArray = new double[4];
                }
                ushort nCpndsinDB = this.qdbms.GetIndexSize();
                statArray[0] =  nCpndsinDB;
                statArray[1] =  maxEntries; /* compounds in results file */
                statArray[2] =  nCpnds;     /* compounds recalibrated    */
                // Compounds neither recalibrated nor unidentified; e.g. 20 results with 15
                // recalibrated and 2 not identified give 3.
                statArray[3] =  (maxEntries - nCpnds - nHitsFound);  /* compounds not updated     */
            }

        }


        /// <summary>
        /// Updates calibration level level_to_modify of compoundId from a result's primary hit,
        /// following m_RecalibParms. The not-found new-level case only creates the level with
        /// response QUANT_CALIB_INVALID, count 0 and the standard's amount. Otherwise an
        /// unidentified or qdel-flagged primary hit changes nothing, and response, retention time
        /// and qualifier ratios are each updated only when their settings ask for it.
        /// </summary>
        private void RecalibrateDBRecord( short compoundId, QUANT_RESULTS result,
            bool usNotFoundNewLevelCase )
        {

            short n;
            ushort tlevel = (ushort)this.m_RecalibParms.level_to_modify;

            if ( usNotFoundNewLevelCase )
            {
                this.qdbms.SetLevelResponse( compoundId, tlevel, QUANT_CALIB_INVALID );
                this.qdbms.SetLevelAverageCount( compoundId, tlevel, 0);    // reset the avg. count for the new level;
                double conc;
                if (this.qdbms.IsIstd(compoundId))
                {
                    conc = this.m_RecalibParms.istdAmt;
                }
                else
                {
                    conc = this.m_RecalibParms.cpndAmt;

                }
                this.qdbms.SetLevelConcentration(compoundId, tlevel, conc);
                return;
            }

            if ( result.primaryHit.identified == QUANT_NOT_IDENTIFIED || result.primaryHit.qdel )
            {
                return; /* don't update!!! */

            }
            // * Recalculate response values
            // * only recalculate if response is to be recalculated or a level is added
            if ( this.m_RecalibParms.resp_avg_repl != QUANT_RECALIB_PARMS.QUANT_NO_UPDATE ||
                this.m_RecalibParms.addOrRecal == QUANT_RECAL_NEW_LVL )
            {
                double resp;
          
                resp = this.qdbms.GetLevelResponse( compoundId, tlevel);
                double respsum;
                ushort avgTimes = this.qdbms.GetLevelAverageCount( compoundId, tlevel );
                  
                // A level without data is replaced rather than averaged.
                n = !this.qdbms.LevelInfoExists(compoundId, tlevel) ? QUANT_RECALIB_PARMS.QUANT_RECAL_REPLACE :
                  this.m_RecalibParms.resp_avg_repl;

                // Averaging weighs the stored response by its count: stored 1000 from 3 runs and a
                // new 1400 give (3000 + 1400) / 4 = 1100.
                respsum = ( n == QUANT_RECALIB_PARMS.QUANT_RECAL_AVERAGE ) ? (resp * avgTimes + result.primaryHit.response) /
                                          (avgTimes  + 1) : result.primaryHit.response;

             
                this.qdbms.SetLevelResponse( compoundId, tlevel, respsum );


                ushort finalTimesAveraged = avgTimes;
                // The count stops growing at 65535 so it cannot wrap; replacing resets it to 1.
                if ( n == QUANT_RECALIB_PARMS.QUANT_RECAL_AVERAGE && avgTimes != 65535 )
                {
                    finalTimesAveraged = (ushort)(avgTimes + 1);
                }
                else if ( n == QUANT_RECALIB_PARMS.QUANT_RECAL_REPLACE )
                {
                    finalTimesAveraged = 1;
                }

                this.qdbms.SetLevelAverageCount( compoundId, tlevel, finalTimesAveraged );

                // Adding a level also stores its concentration and the sample ISTD concentration.
                if ( this.m_RecalibParms.addOrRecal == QUANT_RECAL_NEW_LVL )
                {
                    double amt;
                    if (this.qdbms.IsIstd(compoundId))
                    {
                        amt = this.m_RecalibParms.istdAmt;
                    }
                    else
                    {
                        amt = this.m_RecalibParms.cpndAmt;
                    
                    }
                    this.qdbms.SetLevelConcentration(compoundId, tlevel, amt);
                    this.qdbms.SetSampleIstdConc(compoundId, this.m_RecalibParms.istdAmt);
                }
            }
    

            // * only recalculate if we need to
            if ( (this.m_RecalibParms.rt_avg_repl != QUANT_RECALIB_PARMS.QUANT_NO_UPDATE) &&
                 (this.m_RecalibParms.addOrRecal == QUANT_RECAL_EXISTING_LVL) )
            {
                uint rt;
                // Retention times change only in existing-level mode; averaging weighs the stored
                // time 3 to 1, e.g. 300000 and 304000 give 301000.
                uint avrt = this.qdbms.GetTargetRTMsec( compoundId );
                rt = ( m_RecalibParms.rt_avg_repl == (short)Flags.RecalRTAverage.Average )
                     ? (uint)((avrt * 3.0 + result.primaryHit.tgt_rt) / 4.0)
                   : result.primaryHit.tgt_rt;
                this.qdbms.SetTargetRTMsec( compoundId, rt );
            }
           

            // In existing-level mode qualifier relative responses become qualifier over target
            // response, or 0 when the response is 0.
            if ( this.m_RecalibParms.repl_qual_ion_rel_resp  && this.m_RecalibParms.addOrRecal == QUANT_RECAL_EXISTING_LVL )
            {
                for ( short i = 0; i < QUANT_NUM_QUALIFIER_IONS; ++i )
                {
                    double qualResult = (result.primaryHit.response == 0.0) ? 0.0 : result.primaryHit.qualifier_resp[i] / result.primaryHit.response;
                    
                    this.qdbms.SetQualifierRelResp( compoundId, i, qualResult );
                }
            }
        } // end of RecalibrateDBRecord



        /// <summary>
        /// Prepares m_RecalibParms for an existing-level recalibration of the level named qli, with
        /// the response, retention-time and qualifier update settings. Returns without change when
        /// the database is empty or both qli and fileNameValue are empty; throws
        /// InvalidDataException when the level name is not found or the file name is empty. The
        /// recalibration itself happens in Recalib, which reads m_RecalibParms.
        /// </summary>
        public void UpdateCalib(
                QuantitationDataSet qds,
                string qli, /* = level_id */
                string fileNameValue,
                ushort updateResponses, ushort updateRetentionTimes, bool bReplaceQualifierIonRatios)
        {
            short iLevelIndex;

            string strLevelIndex = "";

            bool mtdFileEmpty = true;

            ushort maxEntries;
            QUANT_ENVIRONMENT env;
            bool bResult;

            // * Intialize
            maxEntries = this.qdbms.GetIndexSize();
            if (0 == maxEntries)
            {
                return;
            }

            // should update method is based on a few conditions,
            // which we must check
            if (qli.Length > 0)
            {
                mtdFileEmpty = false;
            }

            if (fileNameValue.Length > 0)
            {
                mtdFileEmpty = false;
            }

            QUANT_UI_RECALIBPARMS ui_recalibParms = new QUANT_UI_RECALIBPARMS();
            ui_recalibParms.ui_resp_avg_repl = updateResponses;
            ui_recalibParms.ui_rt_avg_repl = updateRetentionTimes;
            ui_recalibParms.ui_repl_qual_ion_rel_resp = bReplaceQualifierIonRatios;

            // If a file name is empty or an indifferent level name, we have no
            // real basis for updateing the method.  There seems to be no way
            // to do an update with these blank parameters.
            if (mtdFileEmpty)
            {
                return;
            }

            // Identify the level of interest
            bResult = ChkLevelExistence(qli, out iLevelIndex);
            if (!bResult)
            {
                throw new System.IO.InvalidDataException("calibration Level does not exist");
            }

            if (fileNameValue.Length == 0)
            {
                throw new System.IO.InvalidDataException("calibration data file not supplied");
            }

            env = this.qdbms.GetEnv();
            env.calStdFileName[iLevelIndex] = strLevelIndex;
            ui_recalibParms.ui_addOrRecal = (short)QUANT_RECAL_EXISTING_LVL;
            ui_recalibParms.ui_level_id = qli;
            ui_recalibParms.ui_level_to_modify = iLevelIndex;

            // m_RecalibParms is a struct field, so it is passed by ref for the assignments to
            // reach it.
            SetRecalibGlobals(ref this.m_RecalibParms, ui_recalibParms);
        }



        /// <summary>
        /// Finds levelName among the environment's level ids by exact string comparison and returns
        /// its index; an empty name or no match returns false with index -1.
        /// </summary>
        public bool ChkLevelExistence(string levelName, out short index)
        {
            index = -1; // QUANT_NO_SUCH_INDEX;
            short job;
            QUANT_ENVIRONMENT env = this.qdbms.GetEnv();

            if (levelName.Length == 0)
            {
                return false;
            }

            for (job = 0; job < QUANT_NUMBER_OF_LEVELS; job++)
            {
                {
                    if (levelName == env.level_id[job])
                    {
                        index = job;
                        return true;

                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Copies the UI settings into the recalibration block; cpndAmt and istdAmt are not among
        /// the UI values and keep what they held.
        /// </summary>
        private static void SetRecalibGlobals(ref QUANT_RECALIB_PARMS pRecalibParms, QUANT_UI_RECALIBPARMS uiVals)
        {
            pRecalibParms.addOrRecal = uiVals.ui_addOrRecal;

            pRecalibParms.resp_avg_repl = (short)uiVals.ui_resp_avg_repl;
            pRecalibParms.rt_avg_repl = (short)uiVals.ui_rt_avg_repl;
            pRecalibParms.repl_qual_ion_rel_resp = uiVals.ui_repl_qual_ion_rel_resp;
            pRecalibParms.level_id = uiVals.ui_level_id;
            pRecalibParms.level_to_modify = uiVals.ui_level_to_modify;
        }

        /// <summary>
        /// Settings gathered by UpdateCalib before SetRecalibGlobals copies them into
        /// QUANT_RECALIB_PARMS.
        /// </summary>
        public class QUANT_UI_RECALIBPARMS
        {
            public short ui_addOrRecal;
            public ushort ui_resp_avg_repl;
            public ushort ui_rt_avg_repl;
            public bool ui_repl_qual_ion_rel_resp;
            public string ui_level_id;
            public short ui_level_to_modify;
        }

        /// <summary>
        /// Recalibration settings read by Recalib and RecalibrateDBRecord; resp_avg_repl takes
        /// QUANT_NO_UPDATE, QUANT_RECAL_AVERAGE or QUANT_RECAL_REPLACE, and rt_avg_repl is compared
        /// with QUANT_NO_UPDATE and Flags.RecalRTAverage.Average.
        /// </summary>
        public struct QUANT_RECALIB_PARMS
        {
            public const short QUANT_NO_UPDATE = 0;
            public const short QUANT_RECAL_AVERAGE = 1;
            public const short QUANT_RECAL_REPLACE = 2;
            /// <summary>
            /// One of QUANT_RECAL_NEW_LVL, QUANT_RECAL_EXISTING_LVL or QUANT_RECAL_DELETE_LVL.
            /// </summary>
            public short addOrRecal;
            public double cpndAmt;      /* conc of cpnd in clbn standard sample    */
            public double istdAmt;      /* conc of istd in clbn standard sample    */
            public short resp_avg_repl;
            public short rt_avg_repl;
            public bool repl_qual_ion_rel_resp;
            public string level_id;
            /// <summary>
            /// Zero-based calibration level index that RecalibrateDBRecord reads and writes.
            /// </summary>
            public short level_to_modify;
        }
         
       
        /// <summary>
        /// Applies a manual integration to stored hit hitNumber of compoundId and recomputes its
        /// amounts. Times arrive in minutes and are stored as rounded milliseconds; the hit becomes
        /// identified with q-value 0. Each qualifier array is copied up to the shorter of its
        /// source and target lengths, and a null array leaves those values as stored. For an ISTD
        /// compound every analyte that uses it is updated as well.
        /// </summary>
        public void UpdateRslt(double updatedDataResponse, double dAreaCorrectResponse,double updatedDataRT, double updatedDataT0, 
                               double updatedDataT1 , double updatedDataB0, double updatedDataB1, short compoundId, short hitNumber,
                               bool fSILIstd, double[] dQualifierResponses, double[] dQualifierRTs, 
                               double[] dQualifierIntegrationStarts, double[] dQualifierIntegrationEnds,
                               double[] dQualifierBaselineStarts, double[] dQualifierBaselineEnds)
        {
            ushort ionNum;
            QUANT_RESULTS rsltToUpdate;
            QuantitationDataSet qds = qdbms.m_qds;
            this.m_iAnalyteCompoundId = compoundId;
            rsltToUpdate = this.qdbms.GetQuantResult(compoundId, hitNumber);

            ushort respRatioMeth = qdbms.GetQualifierRatioMethod(compoundId);

            rsltToUpdate.primaryHit.response = updatedDataResponse;
            // The new response replaces height or area, whichever the compound is quantitated by.
            if (this.qdbms.IsQuantitatedByHeight(compoundId))
            {
                rsltToUpdate.primaryHit.responseHeight = updatedDataResponse;
            }
            else
            {
                rsltToUpdate.primaryHit.responseArea = updatedDataResponse;
            }

            rsltToUpdate.primaryHit.areaCorrResp = dAreaCorrectResponse;
            rsltToUpdate.primaryHit.tgt_rt = (uint)Math.Round(updatedDataRT* 60000);
            rsltToUpdate.primaryHit.starting_time = (int)Math.Round(updatedDataT0*60000);
            rsltToUpdate.primaryHit.ending_time = (int)Math.Round(updatedDataT1*60000);
            rsltToUpdate.primaryHit.starting_baseline = updatedDataB0;
            rsltToUpdate.primaryHit.ending_baseline = updatedDataB1;

            rsltToUpdate.primaryHit.identified = QUANT_IDENTIFIED; 
            rsltToUpdate.primaryHit.qValueComputed = 0;

            if (dQualifierResponses != null)
            {
                for (ionNum = 0; ionNum < Math.Min(rsltToUpdate.primaryHit.qualifier_resp.Length, 
                                             dQualifierResponses.Length); ++ionNum)
                {
                    rsltToUpdate.primaryHit.qualifier_resp[ionNum] = dQualifierResponses[ionNum];
                    if (qdbms.IsQuantitatedByHeight(compoundId))
                    {
                        rsltToUpdate.primaryHit.qualifierResponseHeight[ionNum] = dQualifierResponses[ionNum];
                    }
                    else
                    {
                        rsltToUpdate.primaryHit.qualifierResponseArea[ionNum] = dQualifierResponses[ionNum];
                    }
                    
                    // appends the new qualifier... which wasn't there when the hit was qualified
                    if (respRatioMeth == (ushort)Flags.QuantitationRatioMethod.ExtendArea && 
                    
                                qdbms.IsQualifierAreaSummed(compoundId,ionNum))
                    {
                            // For the extend-area method, summed qualifiers add to the target
                            // response, as ExtendAreaRatioMethod does during identification.
                            rsltToUpdate.primaryHit.responseArea += dQualifierResponses[ionNum];
                            rsltToUpdate.primaryHit.response += dQualifierResponses[ionNum];
                    }
                }
            }
            if (dQualifierRTs != null)
            {
                for (ionNum = 0; ionNum < Math.Min(rsltToUpdate.primaryHit.qualifier_rt.Length,
                                        dQualifierRTs.Length); ++ionNum)
                {  
                    rsltToUpdate.primaryHit.qualifier_rt[ionNum] = (uint)Math.Round(dQualifierRTs[ionNum]*60000);
                }
            }
            if (dQualifierIntegrationStarts != null)
            {
                for (ionNum = 0; ionNum < Math.Min(rsltToUpdate.primaryHit.qualifier_st_time.Length,
                                         dQualifierIntegrationStarts.Length); ++ionNum)
                {
                    rsltToUpdate.primaryHit.qualifier_st_time[ionNum] = (uint)Math.Round(dQualifierIntegrationStarts[ionNum]*60000);

                }
            }
            if (dQualifierIntegrationEnds != null)
            {
                for (ionNum = 0; ionNum < Math.Min(rsltToUpdate.primaryHit.qualifier_end_time.Length,
                                          dQualifierIntegrationEnds.Length); ++ionNum)
                {
                    rsltToUpdate.primaryHit.qualifier_end_time[ionNum] = (uint)Math.Round(dQualifierIntegrationEnds[ionNum]*60000);
                }
            }
            if (dQualifierBaselineStarts != null)
            {
                for (ionNum = 0; ionNum < Math.Min(rsltToUpdate.primaryHit.qualifier_st_bl.Length,
                                          dQualifierBaselineStarts.Length); ++ionNum)
                { 
                    rsltToUpdate.primaryHit.qualifier_st_bl[ionNum] = dQualifierBaselineStarts[ionNum];
                }
            }
            if (dQualifierBaselineEnds != null)
            {
                for (ionNum = 0; ionNum < Math.Min(rsltToUpdate.primaryHit.qualifier_end_bl.Length,
                                         dQualifierBaselineEnds.Length); ++ionNum)
                {
                    rsltToUpdate.primaryHit.qualifier_end_bl[ionNum] = dQualifierBaselineEnds[ionNum];
                }
            }

            if (this.qdbms.IsIstd(compoundId))
            {
                // handling ISTD:  
                //      compoundId is an istd
                this.UpdateISTDResult(qds, rsltToUpdate, compoundId, hitNumber, fSILIstd);
            }
            else
            {
                this.UpdateSimpleResult(rsltToUpdate, compoundId, hitNumber, fSILIstd);
            }
        }

        /// <summary>
        /// Stores the ISTD's manually integrated result with the sample ISTD concentration as its
        /// amount, then for each target compound whose ISTDCompoundID is this ISTD recomputes
        /// calibration and amounts with the new ISTD response. The analyte's primary hit and its
        /// other peaks are all rewritten and flagged RelatedISTDIsManuallyIntegrated.
        /// </summary>
        private void UpdateISTDResult(QuantitationDataSet qds, QUANT_RESULTS rslt, short compoundId,
                                      short hitNumber, bool fSILIstd)
        {
            rslt.primaryHit.determined_amt = this.qdbms.GetSampleIstdConc(compoundId);
            rslt.modified = ManualIntegrationState.DirectlyManuallyIntegrated;
            this.qdbms.PutQuantResult(rslt, compoundId, hitNumber);

            double istdConc = qdbms.GetSampleIstdConc(compoundId);
            double istdResponse = rslt.primaryHit.response;

            CurveFitStatus curveFitStatus;
            StringBuilder sb = new StringBuilder("ISTDCompoundID = ");
            sb.Append(compoundId.ToString());
        
            // DataTable.Select with a filter expression such as ISTDCompoundID = 5 returns the
            // analytes tied to this ISTD.
            QuantitationDataSet.TargetCompoundRow[] getTargetCompoundRows =
                (QuantitationDataSet.TargetCompoundRow[])this.qdbms.m_qds.TargetCompound.Select(sb.ToString());
            foreach (QuantitationDataSet.TargetCompoundRow row in getTargetCompoundRows)
            {


                rslt = this.qdbms.GetQuantResult(row.CompoundID, 0/*primaryHit*/);
                rslt.istdResponse = istdResponse;

                rslt.modified |= ManualIntegrationState.RelatedISTDIsManuallyIntegrated;

                
                // Each analyte's calibration is rebuilt before its amounts, since
                // qcomp_DetermineAmount reads m_curveFit.
                calib_SetCalibData(row.CompoundID, true, compoundId, out curveFitStatus, null, true);
               
                UpdateISTDAnalyteConcentration(
                  rslt, row.CompoundID, curveFitStatus, true, istdConc, rslt.primaryHit, fSILIstd);
                
                this.qdbms.PutQuantResult(rslt, row.CompoundID, 0);




                sb.Remove(0, sb.Length);
                sb.Append("CompoundID = ");
                sb.Append(row.CompoundID.ToString());
            
                QuantitationDataSet.PeakRow[] getMyPeakRows =
                    (QuantitationDataSet.PeakRow[])this.qdbms.m_qds.Peak.Select(sb.ToString());
                foreach (QuantitationDataSet.PeakRow peakRow in getMyPeakRows)
                {
                    // PeakID 0 was handled above as the primary hit; the same curve fit status
                    // serves the analyte's other peaks.
                    if (peakRow.PeakID != 0)
                    {
                        rslt = this.qdbms.GetQuantResult(row.CompoundID, peakRow.PeakID);
                        rslt.istdResponse = istdResponse;
                        rslt.modified |= ManualIntegrationState.RelatedISTDIsManuallyIntegrated;

                        UpdateISTDAnalyteConcentration(
                            rslt, row.CompoundID, curveFitStatus, true, istdConc, rslt.primaryHit, false);
                        this.qdbms.PutQuantResult(rslt, row.CompoundID, peakRow.PeakID);
                    }
                }

            }
        }

    

        /// <summary>
        /// Recomputes a non-ISTD result after manual integration: rebuilds its calibration, against
        /// its related ISTD when it is an ISTD analyte, refreshes response factors, recomputes the
        /// amount with that ISTD's sample concentration, flags it DirectlyManuallyIntegrated and
        /// stores it.
        /// </summary>
        private void UpdateSimpleResult(QUANT_RESULTS rsltToUpdate, short compoundId, short hitNumber, bool fSILIstd)
        {
            double istdAmt;
            CurveFitStatus curveFitStatus;
            bool usIstdAnalyte;
            short relatedIstdCompoundId = -1;

            usIstdAnalyte = this.qdbms.IsIstdAnalyte(compoundId);
            if (usIstdAnalyte)
            {
                relatedIstdCompoundId = this.qdbms.GetRelatedIstd(compoundId);// istd id
                this.qdbms.m_qds.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1, relatedIstdCompoundId);
            }
            calib_SetCalibData(compoundId, usIstdAnalyte, relatedIstdCompoundId, out curveFitStatus, null, true);
            calib_GetCalibData(rsltToUpdate);
            if (usIstdAnalyte)
            {
                istdAmt = this.qdbms.GetSampleIstdConc(relatedIstdCompoundId);
            }
            else
            {
                istdAmt = 0.0;
            }
            
            qcomp_DetermineAmount(rsltToUpdate, compoundId, curveFitStatus, usIstdAnalyte,
                                 istdAmt, rsltToUpdate.primaryHit, fSILIstd);
            rsltToUpdate.modified |= ManualIntegrationState.DirectlyManuallyIntegrated;
            this.qdbms.PutQuantResult(rsltToUpdate, compoundId, hitNumber);
        }

   

        /// <summary>
        /// Recomputes the hit's amount but restores the previous amount when the hit was not
        /// identified, so unidentified hits keep their stored value.
        /// </summary>
        protected void UpdateISTDAnalyteConcentration(QUANT_RESULTS result, short compoundId, 
                                                  CurveFitStatus curveFitStatus, 
                                      bool usIsIStdAnalyte, double dSampIstdConc, 
                                      QUANT_SINGLE_HIT pMatchedPeak, bool usSILIstd)
        {
            double pAmount = pMatchedPeak.determined_amt;

            int pResults = pMatchedPeak.identified;
            qcomp_DetermineAmount(result, compoundId, curveFitStatus, usIsIStdAnalyte, dSampIstdConc,
                                pMatchedPeak, usSILIstd);

            if ( pResults == QUANT_NOT_IDENTIFIED)
            {
                pMatchedPeak.determined_amt = pAmount;
            }
    
        }
        /// <summary>
        /// Dictionary lookup; a name that was never set throws KeyNotFoundException.
        /// </summary>
        public double GetScalar(string name)
        {
            return this.m_CommandProcessorVariables[name];
        }
        /// <summary>
        /// Replaces any existing value stored under name.
        /// </summary>
        protected void SetScalar(string name, double value)
        {
            if (this.m_CommandProcessorVariables.ContainsKey(name))
            {
                this.m_CommandProcessorVariables.Remove(name);
            }
            this.m_CommandProcessorVariables[name] = value;
        }

        public delegate bool TCIQ_FITFN(double[] abscissa, double[] ordinate, short j, double[] coeff, short fitCurveParam);
        public delegate void TCIQ_GOODNESSOFFITFN(double[] abscissa, double[] ordinate, short j, ref double rho, bool fitCurveParam);

        /** Property **/
        public CurveFitStatus GetCurveFitStatus
        {
            // Status from the last calib_SetCalibData call; the next call overwrites it.
            get { return calibPlotData.m_curveFitStatus; }
        }
        /** Property **/
        public double Rho
        {
            // R² of the last solved fit, or 0 when it was not solved or not calculated.
            get { return calibPlotData.rho; }
        }
        /** Property **/
        public string Formula
        {
            // Equation text of the last solved fit, or null otherwise.
            get { return calibPlotData.equation; }
        }
    }
}
