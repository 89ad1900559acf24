/*
 * Gives record-by-record access to the compound settings of a QuantitationDataSet by caching one
 * compound's fields in a working entry, m_cpndentry. Each accessor of a cached compound field
 * first calls CheckCurrentCompoundId. That call saves the cached entry back to its row when an
 * edit has marked it dirty, then loads the requested compound with GetCompoundNumber;
 * PutCompoundNumber and FillTargetCompoundRow do the writing back, rebuilding that compound's
 * calibration rows. Loading converts table units into the entry's packed forms, such as retention
 * times in milliseconds and qualifier ratios and uncertainties as thousandths in a ushort, and
 * saving converts them back. The AddLevel, UpdateLevel and DeleteLevel methods, the peak result
 * methods and the name lookups work on the tables directly, and the constructor maps the data
 * set's extended properties into the QUANT_ENVIRONMENT settings.
 */
using System;
using System.Globalization;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// 
    /// </summary>
    public class QDBMS
    {
        /// <summary>
        ///  Max number of levels allowed (also max number of qualifier ions allowed).
        /// </summary>
        public const short QUANT_NUM_CALIB_LEVELS = 100;
        /// <summary>
        /// 
        /// </summary>
        public const short QUANT_NUM_QUALIFIER_IONS = 4;


        // Special Entry Types
        /// <summary>
        /// 
        /// </summary>
        public const ushort QUANT_ANY = 0;
        /// <summary>
        /// 
        /// </summary>
        public const ushort QUANT_TIMEREF = 1;
        /// <summary>
        /// 
        /// </summary>
        public const ushort QUANT_ISTD = 2;
        /// <summary>
        /// 
        /// </summary>
        public const ushort QUANT_SELECT = 3;

        // Constants for speed
        /// <summary>
        /// 
        /// </summary>
        public const double QUANT_NULL_RESPONSE = -1.0;
        /// <summary>
        /// 
        /// </summary>
        public const double QUANT_NULL_CONC = -1.0;

        // Window types
        /// <summary>
        /// 
        /// </summary>
        public const ushort QUANT_RELATIVE = 0;
        /// <summary>
        /// 
        /// </summary>
        public const ushort QUANT_ABSOLUTE = 1;
        /// <summary>
        /// 
        /// </summary>
        public const ushort QUANT_MINUTES = 0;
        /// <summary>
        /// 
        /// </summary>
        public const ushort QUANT_PERCENT = 1;

        // Baseline types
        /// <summary>
        /// 
        /// </summary>
        public const ushort QUANT_EXTENDED_AREA = 0;
        /// <summary>
        /// 
        /// </summary>
        public const ushort QUANT_NO_SUBTRACTION = 1;
        /// <summary>
        /// 
        /// </summary>
        public const ushort QUANT_LOW_FIRST_LAST = 2;
        /// <summary>
        /// 
        /// </summary>
        public const ushort QUANT_AVG_FIRST_LAST = 3;

        /// <summary>
        /// Used when no value is supplied to SetMaxHitsToReport.
        /// </summary>
        public const ushort QUANT_DEFAULT_QHITS_MAX = 9;

        // report types

        /// <summary>
        /// report closest match to expected RT.
        /// </summary>
        public const ushort QUANT_CLOSE_RT = 0;

        /// <summary>
        /// report closest match to expected RT, preferring QValue matches to exact RT matches.
        /// </summary>
        public const ushort QUANT_CLOSE_RT_QUAL = 1;

        /// <summary>
        /// report greatest response value.
        /// </summary>
        public const ushort QUANT_GREATEST_RESP = 2;

        /// <summary>
        /// report greatest QValue.
        /// </summary>
        public const ushort QUANT_GREATEST_QVALUE = 3;

        /// <summary>
        /// 
        /// </summary>
        public const ushort QUANT_REPORTALL = 4;

        #region Static Properties
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static QuantitationDataSet NewQuantitationDataSet()
        {
            // Creates an empty data set; the constructor uses it when handed null, so m_qds is set
            // after construction in every case.
            QuantitationDataSet result = new QuantitationDataSet();
            return result;
        }

        #endregion
        /// <summary>
        /// Data set that every read and write in this class goes to; assigned once in the
        /// constructor.
        /// </summary>
        internal QuantitationDataSet m_qds;
        /// <summary>
        /// Id of the compound whose fields are held in m_cpndentry. It starts at int.MaxValue,
        /// which no short id can equal, so the first accessor call for any compound always loads
        /// from the table.
        /// </summary>
        internal int m_CurrentCompoundId = int.MaxValue;

        /// <summary>
        /// Working entry shared by all per-compound accessors; its fields belong to the compound
        /// named by m_CurrentCompoundId after a load or after InsertEntry.
        /// </summary>
        internal QUANT_CPNDENTRY m_cpndentry;   // compound being worked on
        /// <summary>
        /// Set by setters that change m_cpndentry and cleared by GetCompoundNumber once a load
        /// finishes; while it is set, switching to another compound first writes the entry back
        /// through PutCompoundNumber.
        /// </summary>
        internal bool m_bDirty;
        /// <summary>
        /// Environment settings: retention windows mapped in the constructor, the integrator flag
        /// refreshed by each compound load, and the defaults MakeNullRecord reads.
        /// </summary>
        internal QUANT_ENVIRONMENT m_qe;         // structure of environmentals
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="qds"></param>
        /// <exception cref=" QuantitationException"> If there are system problems. </exception>
        public QDBMS(QuantitationDataSet qds)
        {
            // A null argument is replaced by a fresh data set from NewQuantitationDataSet.
            m_qds = qds;
            if (null == qds)
            {
                m_qds = NewQuantitationDataSet();
            }
            // setup env.
            m_cpndentry = new QUANT_CPNDENTRY();
            m_qe = new QUANT_ENVIRONMENT();
            // Without extended properties the environment keeps the values QUANT_ENVIRONMENT
            // starts with, and every mapping below is skipped.
            if (m_qds.ExtendedProperties.Count == 0)
            {
                return;
            }
            // map extended properties defaults to the statics used if not
            // populated by client (propertyName )
            ushort correlationWindow = System.Convert.ToUInt16(m_qds.ExtendedProperties["CorrelationWindow"],
                CultureInfo.InvariantCulture);
            // An absent key reads as null, which Convert turns into 0, and a window of 0 leaves
            // the environment's correlation window as it was.
            if (correlationWindow != 0)
            {
                m_qe.corrWin = correlationWindow;
            }
            // map these into the expected enums, with correct scalars.
            RTRecognitionWindowUnits refUnits =
                (RTRecognitionWindowUnits)m_qds.ExtendedProperties["ReferenceWindowPercentOrMinutes"];
            double dRefWindow = System.Convert.ToDouble(m_qds.ExtendedProperties["ReferenceWindow"],
                CultureInfo.InvariantCulture);
            // A reference window of 0 keeps the environment's own window and type; so does a unit
            // that is neither Minutes nor Percent.
            if (0.0 != dRefWindow)
            {
                if (RTRecognitionWindowUnits.Minutes == refUnits)
                {
                    m_qe.refWinType = QUANT_MINUTES;
                    // Example: 0.25 minutes gives 0.25 × 60 × 1000 = 15000 ms in refWin.
                    m_qe.refWin = (ushort)Math.Round(dRefWindow * 60 * 1000); // minutes to millisec
                }
                else if (RTRecognitionWindowUnits.Percent == refUnits)
                {
                    m_qe.refWinType = QUANT_PERCENT;
                    // Percent is kept scaled by 100: 2.5 percent is stored as 250.
                    m_qe.refWin = (ushort)Math.Round(dRefWindow * 100);    // raw percent
                }
            }
            RTRecognitionWindowUnits nonRefUnits =
                (RTRecognitionWindowUnits)m_qds.ExtendedProperties["NonReferenceWindowPercentOrMinutes"];
            double dNonRefWindow = System.Convert.ToDouble(m_qds.ExtendedProperties["NonReferenceWindow"],
                CultureInfo.InvariantCulture);
            // The non-reference window follows the same rules: 0 keeps the defaults, and only
            // Minutes or Percent units change the stored value.
            if (0.0 != dNonRefWindow)
            {
                if (RTRecognitionWindowUnits.Minutes == nonRefUnits)
                {
                    m_qe.nonRefWinType = QUANT_MINUTES;
                    // Example: 0.5 minutes becomes 30000 ms in nonRefWin.
                    m_qe.nonRefWin = (ushort)Math.Round(dNonRefWindow * 60 * 1000); // minutes to millisec
                }
                else if (RTRecognitionWindowUnits.Percent == nonRefUnits)
                {
                    m_qe.nonRefWinType = QUANT_PERCENT;
                    m_qe.nonRefWin = (ushort)Math.Round(dNonRefWindow * 100);    // raw percent
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public bool IsIstdAnalyte(short compoundId)
        {
            // True when the compound points at an ISTD other than itself; a reference of -1, or an
            // ISTD that names its own id, gives false.
            CheckCurrentCompoundId(compoundId);
            short relatedIstdCpndNum;
            return GetRelatedIstdCpndNum(compoundId, out relatedIstdCpndNum);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public bool IsIstd(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            // Flag as loaded from the row's ISTDFlag column.
            return m_cpndentry.bISTDPeak;
        }

        /// <summary>
        /// Keeps m_cpndentry in step with the requested compound. A repeated id returns at once;
        /// otherwise pending edits of the old compound are saved first and only then is the new one
        /// loaded, because loading overwrites the shared entry and clears m_bDirty. Example:
        /// SetCompoundName(3, ...) followed by GetCompoundName(5) writes compound 3's row before
        /// reading compound 5.
        /// </summary>
        private void CheckCurrentCompoundId(short compoundID)
        {
            if (m_CurrentCompoundId == compoundID)
            {
                return;
            }
            // Dirty is set only by setters that have already loaded a real id through this method,
            // so the int.MaxValue start value never reaches the short cast below.
            if (m_bDirty)
            {
                // save pending edits of the compound currently loaded
                PutCompoundNumber((short)m_CurrentCompoundId);
            }
            // The id is recorded before the load; GetCompoundNumber records it again itself.
            m_CurrentCompoundId = compoundID;
            GetCompoundNumber(compoundID);
        }

        #region flattened indexed API

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public bool IsTimeReference(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            // Flag as loaded from the row's TimeReferenceFlag column.
            return m_cpndentry.bTimeRefPeak_;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="bTimeReference"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public void SetTimeReference(short compoundId, bool bTimeReference)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.bTimeRefPeak_ = bTimeReference;
            // Like every setter here, the change stays in the cached entry until a compound
            // switch, PutCompoundNumber or UpdateEntry writes it to the row.
            m_bDirty = true;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public uint GetTargetRTMsec(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            // The target RT is held in milliseconds: a row with RetentionTime 2.5 minutes loads as
            // 150000.
            return m_cpndentry.target_signal.actual_rt;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="ulTargetRTMsec"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public void SetTargetRTMsec(short compoundId, uint ulTargetRTMsec)
        {
            CheckCurrentCompoundId(compoundId);
            // The value must be in milliseconds; saving divides by 60000, so 150000 is written
            // back as 2.5 minutes.
            m_cpndentry.target_signal.actual_rt = ulTargetRTMsec;
            m_bDirty = true;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public string GetCompoundName(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            return m_cpndentry.compound_name;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="name"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public void SetCompoundName(short compoundId, string name)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.compound_name = name;
            m_bDirty = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="usLevelNo0Based"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access calibration level data</exception>
        public bool LevelInfoExists(short compoundId, ushort usLevelNo0Based)
        {
            CheckCurrentCompoundId(compoundId);
            // A level counts as present only when its index is in range and neither concentration
            // nor response is the -1 marker. The range test comes first, so an index of 100 or
            // more never touches the array. Loaded levels whose LevelResponse is null get 0.0
            // rather than -1, so they still count as present.
            return (usLevelNo0Based < QDBMS.QUANT_NUM_CALIB_LEVELS)
                   && (m_cpndentry.calib_level_info[usLevelNo0Based].response != QDBMS.QUANT_NULL_RESPONSE)
                   && (m_cpndentry.calib_level_info[usLevelNo0Based].conc != QDBMS.QUANT_NULL_CONC);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="usLevelNo0Based"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access calibration level data</exception>
        public double GetLevelResponse(short compoundId, ushort usLevelNo0Based)
        {
            CheckCurrentCompoundId(compoundId);
            if (usLevelNo0Based < QDBMS.QUANT_NUM_CALIB_LEVELS)
            {
                // An in-range slot that holds no level returns -1, the marker value; an index of
                // 100 or more returns 0.
                return m_cpndentry.calib_level_info[usLevelNo0Based].response;
            }
            return 0;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="usLevelNo0Based"></param>
        /// <param name="dResp"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access calibration level data</exception>
        public void SetLevelResponse(short compoundId, ushort usLevelNo0Based, double dResp)
        {
            CheckCurrentCompoundId(compoundId);
            if (usLevelNo0Based < QDBMS.QUANT_NUM_CALIB_LEVELS)
            {
                // Out-of-range indexes store nothing.
                m_cpndentry.calib_level_info[usLevelNo0Based].response = dResp;
            }
            m_bDirty = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="usLevelNo0Based"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access calibration level data</exception>
        public double GetLevelConcentration(short compoundId, ushort usLevelNo0Based)
        {
            CheckCurrentCompoundId(compoundId);
            if (usLevelNo0Based < QDBMS.QUANT_NUM_CALIB_LEVELS)
            {
                // An empty slot gives -1 (QUANT_NULL_CONC); an index of 100 or more gives 0.
                return m_cpndentry.calib_level_info[usLevelNo0Based].conc;
            }
            return 0;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="usLevelNo0Based"></param>
        /// <param name="dConc"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access calibration level data</exception>
        public void SetLevelConcentration(short compoundId, ushort usLevelNo0Based, double dConc)
        {
            CheckCurrentCompoundId(compoundId);
            if (usLevelNo0Based < QDBMS.QUANT_NUM_CALIB_LEVELS)
            {
                // Only an in-range index changes the entry and marks it dirty. Giving a free slot
                // a concentration makes the next save write a calibration row for it, since a row
                // is written for each slot whose concentration is not -1.
                m_cpndentry.calib_level_info[usLevelNo0Based].conc = dConc;
                m_bDirty = true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="usLevelNo0Based"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access calibration level data</exception>
        public ushort GetLevelAverageCount(short compoundId, ushort usLevelNo0Based)
        {
            CheckCurrentCompoundId(compoundId);
            // This accessor has no QUANT_NUM_CALIB_LEVELS test, unlike the response and
            // concentration ones; only the array's own bounds apply.
            return m_cpndentry.calib_level_info[usLevelNo0Based].avg_counter;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="usLevelNo0Based"></param>
        /// <param name="usAverageCount"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access calibration level data</exception>
        public void SetLevelAverageCount(short compoundId, ushort usLevelNo0Based, ushort usAverageCount)
        {
            CheckCurrentCompoundId(compoundId);
            // Written back as the row's LevelAverageCounter when the entry is saved.
            m_cpndentry.calib_level_info[usLevelNo0Based].avg_counter = usAverageCount;
            m_bDirty = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="levelId"></param>
        /// <param name="bCreateAlways"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to locate calibration level</exception>
        public ushort LevelIdToLevelIndex(short compoundId, short levelId, bool bCreateAlways)
        {
            // Maps a level id to its slot. Slots are scanned from 0; a slot whose LevelID matches
            // is returned, and with bCreateAlways the first slot whose concentration and response
            // are both -1 is claimed by writing levelId into it. Loading packs defined levels into
            // the lowest slots, so an existing level comes before the free ones. Example: levels
            // 10 and 20 loaded into slots 0 and 1; asking for 30 with bCreateAlways claims slot 2.
            CheckCurrentCompoundId(compoundId);
            for (ushort i = 0; i < QDBMS.QUANT_NUM_CALIB_LEVELS; ++i)
                if (m_cpndentry.calib_level_info[i].LevelID == levelId)
                {
                    return i;
                }
                else if (bCreateAlways && (m_cpndentry.calib_level_info[i].conc == QDBMS.QUANT_NULL_CONC) &&
                         (m_cpndentry.calib_level_info[i].response == QDBMS.QUANT_NULL_RESPONSE))
                {
                    // Claiming sets only the id; the slot keeps its -1 values, so LevelInfoExists
                    // stays false until both a concentration and a response are set.
                    m_cpndentry.calib_level_info[i].LevelID = levelId;
                    return i;
                }
            // With no match and no free slot among all QUANT_NUM_CALIB_LEVELS slots, an
            // IndexOutOfRangeException is thrown, its message telling which of the two cases
            // occurred.
            throw new IndexOutOfRangeException(bCreateAlways ? "out of room for new levels" : "calib level does not exist");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public ushort GetMaxHitsToReport(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            // Loaded from MaximumNumberOfHits; MakeNullRecord sets QUANT_DEFAULT_QHITS_MAX, which
            // is 9.
            return m_cpndentry.maxHits;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="maxHitsToReport"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public void SetMaxHitsToReport(short compoundId, ushort maxHitsToReport)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.maxHits = maxHitsToReport;
            m_bDirty = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public CurveFitType GetCurveFitType(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            // A load reads CurveFit only for non-ISTD compounds, so for an ISTD this returns
            // whatever the entry already held.
            return m_cpndentry.curvefit_type;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="curveFitType"></param>
        /// <param name="bSuppressSetDirtyFlag"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public void SetCurveFitType(short compoundId, CurveFitType curveFitType, bool bSuppressSetDirtyFlag)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.curvefit_type = curveFitType;
            // bSuppressSetDirtyFlag lets a caller change the curve type in the entry without
            // causing a write-back at the next compound switch; the value is still saved if
            // another setter marks the entry dirty or PutCompoundNumber is called.
            if (!bSuppressSetDirtyFlag)
            {
                m_bDirty = true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public CurveFitWeighting GetCurveWeightType(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            return m_cpndentry.curveFitWeight;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="curveWeightType"></param>
        /// <param name="bSuppressSetDirtyFlag"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public void SetCurveWeightType(short compoundId, CurveFitWeighting curveWeightType, bool bSuppressSetDirtyFlag)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.curveFitWeight = curveWeightType;
            if (!bSuppressSetDirtyFlag)
            {
                // Same dirty-flag option as SetCurveFitType.
                m_bDirty = true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public CurveFitOrigin GetCurveOriginType(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            return m_cpndentry.curveFitOrigin;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="curveOriginType"></param>
        /// <param name="bSuppressSetDirtyFlag"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public void SetCurveOriginType(short compoundId, CurveFitOrigin curveOriginType, bool bSuppressSetDirtyFlag)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.curveFitOrigin = curveOriginType;
            if (!bSuppressSetDirtyFlag)
            {
                // Same dirty-flag option as SetCurveFitType.
                m_bDirty = true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access environment table data</exception>
        public QUANT_ENVIRONMENT GetEnv()
        {
            // Returns the environment the constructor filled; each compound load also updates its
            // rteint field.
            return m_qe;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public short GetRelatedIstd(short compoundId)
        {
            // -1 is returned when the compound has no related ISTD.
            short result = -1;
            short relatedIstdCpndNum;
            // IsIstdAnalyte already performs the same lookup, so the second call only repeats it.
            // Loading the ISTD through CheckCurrentCompoundId then moves the cache to that compound
            // after saving pending edits.
            if (IsIstdAnalyte(compoundId) && GetRelatedIstdCpndNum(compoundId, out relatedIstdCpndNum))
            {
                CheckCurrentCompoundId(relatedIstdCpndNum);
                result = relatedIstdCpndNum;
            }
            return result;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public double GetSampleIstdConc(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            // Loaded from ISTDConcentration, 0.0 when that column is null.
            return m_cpndentry.sampIstdConc;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="dIstdConc"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public void SetSampleIstdConc(short compoundId, double dIstdConc)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.sampIstdConc = dIstdConc;
            m_bDirty = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public ushort GetPeakSelectCriterion(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            // Numeric value of a PeakSelectionCriterion, 0 when the column is null. On save,
            // values other than LargestArea, EarliestRT and ClosestToTargetRT are written as
            // LargestHeight.
            return m_cpndentry.peakSelectCriterion;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="peakSelectCriterion"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public void SetPeakSelectCriterion(short compoundId, ushort peakSelectCriterion)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.peakSelectCriterion = peakSelectCriterion;
            m_bDirty = true;
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="leftBound"></param>
        /// <param name="rightBound"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access table data</exception>
        public void GetRetentionTimeBounds(short compoundId, out uint leftBound, out uint rightBound)
        {
            CheckCurrentCompoundId(compoundId);
            // Bounds come from QuantEngine.qutil_GetRtBounds, given the target RT in milliseconds,
            // the left and right deltas as loaded, and the window unit modifier.
            QuantEngine.qutil_GetRtBounds(m_cpndentry.target_signal.actual_rt,
                m_cpndentry.rt_d_left, m_cpndentry.rt_d_right, m_cpndentry.rt_win_modifier, out leftBound, out rightBound);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="usQualNo0Based"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access qualifier ion data</exception>
        public bool QualifierExists(short compoundId, ushort usQualNo0Based)
        {
            CheckCurrentCompoundId(compoundId);
            // A slot counts as a qualifier only when its m/z is nonzero; unused slots are loaded
            // with m/z 0.
            return m_cpndentry.qualifier_ion[usQualNo0Based].mz != 0.0;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="usQualNo0Based"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access qualifier ion data</exception>
        public double GetQualifierRelResp(short compoundId, ushort usQualNo0Based)
        {
            CheckCurrentCompoundId(compoundId);
            // Stored as thousandths: 1157 reads back as 1.157.
            return (m_cpndentry.qualifier_ion[usQualNo0Based].rel_response/1000.0);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="iQualNo0Based"></param>
        /// <param name="dRelResp"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access qualifier ion data</exception>
        public void SetQualifierRelResp(short compoundId, short iQualNo0Based, double dRelResp)
        {
            CheckCurrentCompoundId(compoundId);
            // Packed through ConvertTo16BitPartsPerThousand, which clamps to 0..60 and rounds:
            // 0.25 gives 250, and 75 is clamped to 60000.
            m_cpndentry.qualifier_ion[iQualNo0Based].rel_response = ConvertTo16BitPartsPerThousand(dRelResp);
            m_bDirty = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="dPrecursorMZ"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access target ion data</exception>
        internal double GetTargetMz(short compoundId, out double dPrecursorMZ)
        {
            CheckCurrentCompoundId(compoundId);
            // A precursor m/z of 0 means none, as SetTargetMz notes.
            dPrecursorMZ = m_cpndentry.target_signal.precursorMZ;
            return m_cpndentry.target_signal.mz;
        }

        internal void SetTargetMz(short compoundId, double mz, double dPrecursorMZ)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.target_signal.mz = mz;
            m_cpndentry.target_signal.precursorMZ = dPrecursorMZ;              // 0 means none
            m_bDirty = true;
        }


        /// <summary>
        /// GetQuantResult and PutQuantResult choose between the Height and Area columns by this
        /// flag, loaded from QuantitateByHeight.
        /// </summary>
        public bool IsQuantitatedByHeight(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            return m_cpndentry.quantByHeight;
        }

        public void SetQuantByHeight(short compoundId, bool bQuantByHeight)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.quantByHeight = bQuantByHeight;
            m_bDirty = true;
        }

        /// <summary>
        /// Stored as a plain number: 0 when the row's QualifierRatioMethod is null, and written
        /// back unchanged.
        /// </summary>
        public ushort GetQualifierRatioMethod(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            return m_cpndentry.ratioMethod;
        }

        public void SetQualifierRatioMethod(short compoundId, ushort uiQualifierRatioMethod)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.ratioMethod = uiQualifierRatioMethod;
            m_bDirty = true;
        }

        /// <summary>
        /// Area correction is on when the correction m/z is nonzero; a null AreaCorrectionMZ loads
        /// as 0.0.
        /// </summary>
        public bool UsesAreaCorrection(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            return (0.0 != m_cpndentry.areaCorrMz);
        }

        /// <summary>
        /// Qualifier index is 0-based; only the array's own bounds limit it.
        /// </summary>
        internal double GetQualifierMz(short compoundId, ushort usQualNo0Based, out double dPrecursorMZ)
        {
            CheckCurrentCompoundId(compoundId);
            dPrecursorMZ = m_cpndentry.qualifier_ion[usQualNo0Based].precursorMZ;
            return m_cpndentry.qualifier_ion[usQualNo0Based].mz;
        }

        /// <summary>
        /// Setting m/z to 0 makes the slot read as absent to QualifierExists; a positive m/z on a
        /// slot at or past the existing qualifier row count makes the next save add a row for it.
        /// </summary>
        internal void SetQualifierMz(short compoundId, ushort usQualNo0Based, double mz, double dPrecursorMZ)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.qualifier_ion[usQualNo0Based].mz = mz;
            m_cpndentry.qualifier_ion[usQualNo0Based].precursorMZ = dPrecursorMZ;
            m_bDirty = true;
        }

        /// <summary>
        /// Per-qualifier flag kept in qual_addl_info and saved to the qualifier row's AreaSum.
        /// </summary>
        public bool IsQualifierAreaSummed(short compoundId, ushort usQualNo0Based)
        {
            CheckCurrentCompoundId(compoundId);
            return m_cpndentry.qual_addl_info[usQualNo0Based].areaSum;
        }

        public void SetQualifierAreaSummed(short compoundId, ushort usQualNo0Based, bool areaSum)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.qual_addl_info[usQualNo0Based].areaSum = areaSum;
            m_bDirty = true;
        }

        /// <summary>
        /// Empty when the qualifier row's IntegrationParameters is null or the slot has no row.
        /// </summary>
        public string GetQualifierIntegrationParameterFile(short compoundId, ushort usQualNo0Based)
        {
            CheckCurrentCompoundId(compoundId);
            return m_cpndentry.qual_addl_info[usQualNo0Based].paramFile;
        }

        public void SetQualifierIntegrationParameterFile(short compoundId, ushort usQualNo0Based, string paramFile)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.qual_addl_info[usQualNo0Based].paramFile = paramFile;
            m_bDirty = true;
        }

        /// <summary>
        /// A target m/z of 0 is taken as quantitation on the total ion signal.
        /// </summary>
        public bool IsQuantitatedWithTIC(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            return 0.0 == m_cpndentry.target_signal.mz;
        }

        internal double GetAreaCorrectionMz(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            return m_cpndentry.areaCorrMz;
        }

        internal void SetAreaCorrectionMz(short compoundId, double areaCorrMz)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.areaCorrMz = areaCorrMz;
            m_bDirty = true;
        }

        /// <summary>
        /// Loaded from AreaCorrectionFactor, 0.0 when that column is null.
        /// </summary>
        public double GetAreaCorrectionFactor(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            return m_cpndentry.areaCorrFactor;
        }

        /// <summary>
        /// Uncertainty is held in thousandths: 200 reads back as 0.2.
        /// </summary>
        public double GetQualifierPctUncertainty(short compoundId, ushort usQualNo0Based)
        {
            CheckCurrentCompoundId(compoundId);
            return (m_cpndentry.qual_addl_info[usQualNo0Based].pct_uncertain/1000.0);
        }

        /// <summary>
        /// Packed like the relative response: 0.15 becomes 150, and on save 150 / 10 gives an
        /// Uncertainty of 15.
        /// </summary>
        public void SetQualifierPctUncertainty(short compoundId, ushort usQualNo0Based, double dPercentUncertainty)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.qual_addl_info[usQualNo0Based].pct_uncertain = ConvertTo16BitPartsPerThousand(dPercentUncertainty);
            m_bDirty = true;
        }

        /// <summary>
        /// Numeric UncertaintyMode value; save writes Relative for the Relative value and Absolute
        /// for any other.
        /// </summary>
        public ushort GetQualifierUncertaintyType(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            return m_cpndentry.uncert_modifier;
        }

        public void SetQualifierUncertaintyType(short compoundId, ushort qualifierUncertaintyType)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.uncert_modifier = qualifierUncertaintyType;
            m_bDirty = true;
        }

        /// <summary>
        /// True for both fitLinear and LinearThroughZero.
        /// </summary>
        public bool UsesLinearCurveFit(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            return m_cpndentry.curvefit_type == CurveFitType.fitLinear || (CurveFitType.LinearThroughZero == m_cpndentry.curvefit_type);
        }

        /// <summary>
        /// Index is 1-based: index 8 reads auxRep[7], which holds RxUnlabeledIsotopicDilution after
        /// a load, and index 9 holds RyLabeledIsotopicDilution. Index 0 gives -1 in the int
        /// arithmetic and throws IndexOutOfRangeException.
        /// </summary>
        public double GetUserDefinedScalar(short compoundId, ushort iIndex1Based)
        {
            CheckCurrentCompoundId(compoundId);
            return m_cpndentry.aux.auxRep[iIndex1Based - 1];
        }

        /// <summary>
        /// Index is 1-based, as in GetUserDefinedScalar.
        /// </summary>
        public void SetUserDefinedScalar(short compoundId, ushort iIndex1Based, double dValue)
        {
            CheckCurrentCompoundId(compoundId);
            m_cpndentry.aux.auxRep[iIndex1Based - 1] = dValue;
        }

        /// <summary>
        /// Offset loaded from BlankResponseOffset for non-ISTD compounds, 0.0 when that column is
        /// null.
        /// </summary>
        internal double GetBlankOffset(short compoundId)
        {
            CheckCurrentCompoundId(compoundId);
            return (m_cpndentry.dCurveFitOffset);
        }
        #endregion
        #region flattened non-idexed functions
        /// <summary>
        /// 
        /// </summary>
        /// <param name="cpndType"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access data.</exception>
        public ushort SpecialEntryCount(ushort cpndType)
        {
            // Counts compounds of one special type by walking positions 0 to row count − 1 and
            // using each position as a compound id, which the note below relies on. Each test
            // loads that compound through CheckCurrentCompoundId, so pending edits are saved on
            // the way and the cache ends on the last id tested. QUANT_ANY and QUANT_SELECT match
            // neither branch and give 0.
            short itrc;
            ushort entryCount = 0;
            // this works because sqlServer & rw database arrays are always look-up compactly
            // indexed so can portable staff for convenience (might backup to inbuilt
            // custom indices for speed someday...)
            int ndxMx = m_qds.TargetCompound.Rows.Count;
            for (itrc = 0; itrc < ndxMx; itrc++)
            {
                // Example: ids 0 to 4 with 1 and 3 flagged as ISTD give 2 for QUANT_ISTD.
                if ((cpndType == QUANT_TIMEREF && IsTimeReference(itrc)) ||
                    (cpndType == QUANT_ISTD && IsIstd(itrc)))
                {
                    entryCount++;
                }
            }
            return entryCount;
        }


        #region limited access convienences

        public ushort GetIndexSize()
        {
            // Counts all TargetCompound rows; GetAllCompoundIds uses it as its length.
            return ((ushort) m_qds.TargetCompound.Rows.Count);
        }

        /// <summary>
        /// Loads the method-level row (batch and sample -1) for compoundId, with its qualifier and
        /// calibration child rows, into m_cpndentry, converting each column to the entry's form;
        /// then it clears m_bDirty and returns the id. It does not save pending edits itself;
        /// CheckCurrentCompoundId does that before calling it. An id with no such row makes the
        /// find return null and the following child-row lookup throw.
        /// </summary>
        public short GetCompoundNumber(short compoundId)
        {
            short result;
            int levelResultCount;
            QuantitationDataSet.TargetCompoundRow tgtCompoundForCurrentBatchTable =
                m_qds.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1, compoundId);
            m_CurrentCompoundId = compoundId; // track this for future fainites, please...
            {
                QuantitationDataSet.TargetQualifierRow[] qualifierRows =
                    tgtCompoundForCurrentBatchTable.GetTargetQualifierRows();
                QuantitationDataSet.CalibrationRow[] calibrationRows =
                    tgtCompoundForCurrentBatchTable.GetCalibrationRows();
                // Null area correction columns load as 0.0, which UsesAreaCorrection reads as off.
                m_cpndentry.areaCorrFactor =
                    tgtCompoundForCurrentBatchTable.IsAreaCorrectionFactorNull() ? 0.0 :
                    tgtCompoundForCurrentBatchTable.AreaCorrectionFactor;
                m_cpndentry.areaCorrMz =
                    tgtCompoundForCurrentBatchTable.IsAreaCorrectionMZNull() ? 0.0 :
                    tgtCompoundForCurrentBatchTable.AreaCorrectionMZ;
                // All aux slots are zeroed so values from the previous compound do not survive;
                // only slots 7 and 8 are filled afterwards.
                for (result = 0; result < m_cpndentry.aux.auxRep.Length; result++)
                {
                    // clear out aux first..
                    m_cpndentry.aux.auxRep[result] = 0.0;
                }
                if (!tgtCompoundForCurrentBatchTable.IsNull("RxUnlabeledIsotopicDilution"))
                {
                    m_cpndentry.aux.auxRep[7] = tgtCompoundForCurrentBatchTable.RxUnlabeledIsotopicDilution;
                }
                if (!tgtCompoundForCurrentBatchTable.IsNull("RyLabeledIsotopicDilution"))
                {
                    m_cpndentry.aux.auxRep[8] = tgtCompoundForCurrentBatchTable.RyLabeledIsotopicDilution;
                }
                m_cpndentry.bTimeRefPeak_ = false;
                // Curve fit settings are read only for non-ISTD compounds; an ISTD keeps the curve
                // values already in the entry. Enum.Parse is case-sensitive here and throws
                // ArgumentException for a name that is not a member.
                if (false == tgtCompoundForCurrentBatchTable.ISTDFlag)
                {
                    m_cpndentry.curvefit_type = GetCurveFitFromString(tgtCompoundForCurrentBatchTable.CurveFit);
                    m_cpndentry.curveFitWeight = GetCurveFitWeightingFromString(tgtCompoundForCurrentBatchTable.
                                                                                    CurveFitWeight);
                    m_cpndentry.curveFitOrigin = GetCurveFitOriginFromString(tgtCompoundForCurrentBatchTable.
                                                                                 CurveFitOrigin);
                    m_cpndentry.dCurveFitOffset = tgtCompoundForCurrentBatchTable.IsBlankResponseOffsetNull()
                                                  ? 0.0
                                                  : tgtCompoundForCurrentBatchTable.BlankResponseOffset;
                }
                // At most as many calibration rows as there are slots are copied, in the order
                // GetCalibrationRows returns them; with 3 rows, slots 0 to 2 are filled and the
                // rest are reset below.
                levelResultCount = Math.Min(calibrationRows.Length, m_cpndentry.calib_level_info.Length);
                for (result = 0; result < levelResultCount; result++)
                {
                    m_cpndentry.calib_level_info[result].conc = calibrationRows[result].LevelConcentration;
                    // A null response loads as 0.0, not the -1 marker, so the level still counts
                    // as present.
                    m_cpndentry.calib_level_info[result].response = calibrationRows[result].IsLevelResponseNull()
                                                                    ? 0.0
                                                                    : calibrationRows[result].LevelResponse;
                    m_cpndentry.calib_level_info[result].avg_counter =
                        calibrationRows[result].IsLevelAverageCounterNull()
                            ? (ushort) 0
                            : (ushort) calibrationRows[result].LevelAverageCounter;
                    m_cpndentry.calib_level_info[result].LevelID = calibrationRows[result].LevelID;
                }
                // The remaining slots get the -1 markers and LevelID -1, so LevelInfoExists and
                // LevelIdToLevelIndex treat them as free.
                for (; result < m_cpndentry.calib_level_info.Length; result++)
                {
                    // clear out the congruent destination
                    m_cpndentry.calib_level_info[result].conc = QUANT_NULL_CONC;
                    m_cpndentry.calib_level_info[result].response = QUANT_NULL_RESPONSE;
                    m_cpndentry.calib_level_info[result].avg_counter = 0;
                    m_cpndentry.calib_level_info[result].LevelID = -1;
                    // factory default if clearing.
                }
                m_cpndentry.compound_name = tgtCompoundForCurrentBatchTable.CompoundName;
                m_cpndentry.bISTDPeak = tgtCompoundForCurrentBatchTable.ISTDFlag;
                m_cpndentry.bTimeRefPeak_ = tgtCompoundForCurrentBatchTable.TimeReferenceFlag;
                m_cpndentry.maxHits = (ushort) tgtCompoundForCurrentBatchTable.MaximumNumberOfHits;
                // The criterion is kept as the numeric value of the parsed PeakSelectionCriterion
                // name; a null column gives 0.
                m_cpndentry.peakSelectCriterion = tgtCompoundForCurrentBatchTable.IsPeakSelectionCriterionNull()
                                                      ? (ushort) 0
                                                      : (ushort) (int)
                                                        Enum.Parse(typeof (PeakSelectionCriterion),
                                                                   tgtCompoundForCurrentBatchTable.
                                                                       PeakSelectionCriterion);

                // Qualifiers are copied up to the number of qual_addl_info slots, in child-row
                // order, and the same index is used for qualifier_ion.
                levelResultCount = Math.Min(qualifierRows.Length, m_cpndentry.qual_addl_info.Length);
                for (result = 0; result < levelResultCount; result++)
                {
                    // Percent columns are divided by 100 and packed as thousandths: an Uncertainty
                    // of 20 becomes 200, and a RelativeResponse of 115.71 becomes 1157, which
                    // saves back as 115.7.
                    m_cpndentry.qual_addl_info[result].areaSum = qualifierRows[result].AreaSum;
                    m_cpndentry.qual_addl_info[result].paramFile = qualifierRows[result].IsIntegrationParametersNull()
                                                                   ? string.Empty
                                                                   : qualifierRows[result].IntegrationParameters;
                    // factory defaults on integral value...
                    m_cpndentry.qual_addl_info[result].pct_uncertain = ConvertTo16BitPartsPerThousand(qualifierRows[result].Uncertainty/100.0);
                    m_cpndentry.qualifier_ion[result].mz = qualifierRows[result].MZ;
                    m_cpndentry.qualifier_ion[result].precursorMZ = qualifierRows[result].SelectedMZ;
                    m_cpndentry.qualifier_ion[result].rel_response = ConvertTo16BitPartsPerThousand(qualifierRows[result].RelativeResponse/100.0);
                }
                // Unused qualifier slots get m/z 0, so QualifierExists is false for them and a
                // save adds no rows for them; their precursor m/z is left as it was.
                for (; result < m_cpndentry.qual_addl_info.Length; result++)
                {
                    m_cpndentry.qual_addl_info[result].areaSum = false;
                    m_cpndentry.qual_addl_info[result].paramFile = string.Empty;
                    m_cpndentry.qual_addl_info[result].pct_uncertain = 0;
                    m_cpndentry.qualifier_ion[result].mz = 0.0;
                    // unused quals are nulled.
                    m_cpndentry.qualifier_ion[result].rel_response = 0;
                }
                m_cpndentry.quantByHeight = tgtCompoundForCurrentBatchTable.QuantitateByHeight;
                m_cpndentry.ratioMethod = tgtCompoundForCurrentBatchTable.IsQualifierRatioMethodNull()
                                              ? (ushort) 0
                                              : (ushort) tgtCompoundForCurrentBatchTable.QualifierRatioMethod;
                m_cpndentry.refSpecName = tgtCompoundForCurrentBatchTable.IsReferenceMSPathNameNull()
                                              ? string.Empty
                                              : tgtCompoundForCurrentBatchTable.ReferenceMSPathName;
                m_cpndentry.rt_d_left = tgtCompoundForCurrentBatchTable.LeftRetentionTimeDelta;
                m_cpndentry.rt_d_right = tgtCompoundForCurrentBatchTable.RightRetentionTimeDelta;
                // Parsed as the numeric value of an RTRecognitionWindowUnits name; 0 when the
                // column is null.
                m_cpndentry.rt_win_modifier = tgtCompoundForCurrentBatchTable.IsRetentionTimeDeltaUnitsNull()
                                                  ? (ushort) 0
                                                  : (ushort) (int)
                                                    Enum.Parse(typeof (RTRecognitionWindowUnits),
                                                               tgtCompoundForCurrentBatchTable.
                                                                   RetentionTimeDeltaUnits);
                m_cpndentry.sampIstdConc = tgtCompoundForCurrentBatchTable.IsISTDConcentrationNull()
                                               ? 0.0
                                               : tgtCompoundForCurrentBatchTable.ISTDConcentration;
                // Minutes to milliseconds, rounded: 2.5 becomes 150000.
                m_cpndentry.target_signal.actual_rt =
                    (uint) Math.Round(tgtCompoundForCurrentBatchTable.RetentionTime*60.0*1000.0);
                m_cpndentry.target_signal.mz = tgtCompoundForCurrentBatchTable.MZ;
                m_cpndentry.target_signal.precursorMZ = tgtCompoundForCurrentBatchTable.SelectedMZ;
                m_cpndentry.tgt_addl_info.paramFile = tgtCompoundForCurrentBatchTable.IsIntegrationParametersNull()
                                                          ? String.Empty
                                                          : tgtCompoundForCurrentBatchTable.IntegrationParameters;
                m_cpndentry.uncert_modifier = tgtCompoundForCurrentBatchTable.IsUncertaintyRelativeOrAbsoluteNull()
                                                  ? (ushort) 0
                                                  : (ushort) (int)
                                                    Enum.Parse(typeof (UncertaintyMode),
                                                               tgtCompoundForCurrentBatchTable.
                                                                   UncertaintyRelativeOrAbsolute);
                m_cpndentry.units_descriptor = tgtCompoundForCurrentBatchTable.IsConcentrationUnitsNull()
                                                   ? String.Empty
                                                   : tgtCompoundForCurrentBatchTable.ConcentrationUnits;
                // -1 marks no related ISTD, the value GetRelatedIstdCpndNum tests for.
                m_cpndentry.ISTDCmpdRef = tgtCompoundForCurrentBatchTable.IsISTDCompoundIDNull()
                                              ? (short) -1
                                              : tgtCompoundForCurrentBatchTable.ISTDCompoundID;
                // Cleared because the entry now matches the row.
                m_bDirty = false;
                // The environment's integrator flag follows the last compound loaded: 1 when the
                // row's Integrator text equals that IntegratorType name, otherwise 0.
                m_qe.rteint = (ushort) (IntegratorType.RapidStockNumberSoftware.ToString() ==
                                        tgtCompoundForCurrentBatchTable.Integrator
                                            ? 1
                                            : 0);
            }
            return compoundId;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundEntry"></param>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to put compound data into table.</exception>
        protected void FillTargetCompoundRow(QuantitationDataSet.TargetCompoundRow compoundEntry)
        {
            // entry, not row, because at this process stage, the entry exists, but the client
            // has not necessarily submitted a row for it to be filled / filed into.
            // factored here to share another way, without confusing the DOC or polluting the layers api.
            int levelIndex;
            // Writes m_cpndentry into compoundEntry: scalar fields are copied or converted back to
            // table units, the compound's calibration rows are replaced with one row per defined
            // slot, and qualifier rows are updated by position or added for new slots with a
            // positive m/z.
            QuantitationDataSet.TargetQualifierRow[] qualifierRows = compoundEntry.GetTargetQualifierRows();
            QuantitationDataSet.TargetQualifierRow qualifierRowToAdd;
            // Child rows are fetched before the removals below, so the removal loop walks a fixed
            // array.
            QuantitationDataSet.CalibrationRow[] calibrationRows = compoundEntry.GetCalibrationRows();
            compoundEntry.AreaCorrectionFactor = m_cpndentry.areaCorrFactor;
            compoundEntry.AreaCorrectionMZ = m_cpndentry.areaCorrMz;
            // unimplemented , need interface
            for (levelIndex = 0; levelIndex < m_cpndentry.aux.auxRep.Length; levelIndex++)
            {
            }
            // The existing calibration rows are removed before they are regenerated.
            foreach (QuantitationDataSet.CalibrationRow calibrationRow in calibrationRows)
            {
                // delete all current rows before refilling...
                m_qds.Calibration.RemoveCalibrationRow(calibrationRow);
            }
            // Every level slot of the entry that has a concentration is written back as a row.
            for (levelIndex = 0; levelIndex < m_cpndentry.calib_level_info.Length; levelIndex++)
            {
                // A slot is written when its concentration is not -1, even if its response is
                // still -1.
                if (QUANT_NULL_CONC != m_cpndentry.calib_level_info[levelIndex].conc)
                {
                    // is level defined, add it
                    QuantitationDataSet.CalibrationRow calibrationRow = m_qds.Calibration.NewCalibrationRow();
                    calibrationRow.LevelConcentration = m_cpndentry.calib_level_info[levelIndex].conc;
                    calibrationRow.LevelResponse = m_cpndentry.calib_level_info[levelIndex].response;
                    calibrationRow.LevelAverageCounter = (double) m_cpndentry.calib_level_info[levelIndex].avg_counter;
                    // LevelID comes from the slot, so ids loaded from rows or claimed by
                    // LevelIdToLevelIndex are kept.
                    calibrationRow.LevelID = m_cpndentry.calib_level_info[levelIndex].LevelID;
                    calibrationRow.CalibrationSTDPathName =
                        m_cpndentry.calib_level_info[levelIndex].CalibrationSTDFileName;
                    calibrationRow.BatchID = compoundEntry.BatchID;
                    calibrationRow.SampleID = compoundEntry.SampleID;
                    calibrationRow.CompoundID = compoundEntry.CompoundID;
                    m_qds.Calibration.AddCalibrationRow(calibrationRow);
                }
                // the new calRow takes the record identifier keys of the compound row
                // before it is added to the CalibrationRows.
            }
            // entry data, not dependent, no special interactions, simple...
            compoundEntry.CompoundName = m_cpndentry.compound_name;
            compoundEntry.CurveFit = GetStringFromCurveFit(m_cpndentry.curvefit_type);
            compoundEntry.CurveFitOrigin = GetStringFromCurveFitOrigin(m_cpndentry.curveFitOrigin);
            compoundEntry.CurveFitWeight = GetStringFromCurveFitWeighting(m_cpndentry.curveFitWeight);
            compoundEntry.BlankResponseOffset = m_cpndentry.dCurveFitOffset;
            compoundEntry.ISTDFlag = m_cpndentry.bISTDPeak;
            compoundEntry.TimeReferenceFlag = m_cpndentry.bTimeRefPeak_;
            // The numeric criterion is turned back into its name; any unlisted value,
            // LargestHeight included, is written as LargestHeight.
            ushort selectCriterion = m_cpndentry.peakSelectCriterion;
            switch (selectCriterion)
            {
                case (ushort) PeakSelectionCriterion.LargestArea:
                    compoundEntry.PeakSelectionCriterion = PeakSelectionCriterion.LargestArea.ToString();
                    break;
                case (ushort) PeakSelectionCriterion.EarliestRT:
                    compoundEntry.PeakSelectionCriterion = PeakSelectionCriterion.EarliestRT.ToString();
                    break;
                case (ushort) PeakSelectionCriterion.ClosestToTargetRT:
                    compoundEntry.PeakSelectionCriterion = PeakSelectionCriterion.ClosestToTargetRT.ToString();
                    break;
                default:
                    compoundEntry.PeakSelectionCriterion = PeakSelectionCriterion.LargestHeight.ToString();
                    break;
            }
            // Qualifier rows that already exist are updated in place. New rows are created only
            // for slots from that old count up to QUANT_NUM_QUALIFIER_IONS.
            int registeredQualifierRows = qualifierRows.Length;
            // Existing rows are matched by position: entry slot i goes to the i-th row
            // GetTargetQualifierRows returned. Stored thousandths are divided by 10 to give
            // percent, so 200 becomes 20.
            for (levelIndex = 0; levelIndex < registeredQualifierRows; levelIndex++)
            {
                qualifierRows[levelIndex].AreaSum = m_cpndentry.qual_addl_info[levelIndex].areaSum;
                qualifierRows[levelIndex].IntegrationParameters = m_cpndentry.qual_addl_info[levelIndex].paramFile;
                qualifierRows[levelIndex].Uncertainty =
                    m_cpndentry.qual_addl_info[levelIndex].pct_uncertain/10.0;
                qualifierRows[levelIndex].MZ = m_cpndentry.qualifier_ion[levelIndex].mz;
                qualifierRows[levelIndex].RelativeResponse =
                    m_cpndentry.qualifier_ion[levelIndex].rel_response/10.0;
            }
            for (levelIndex = registeredQualifierRows;
                 levelIndex < QUANT_NUM_QUALIFIER_IONS;
                 levelIndex++)
            {
                // add rows for qualifier row info being set.
                if (0.0 < m_cpndentry.qualifier_ion[levelIndex].mz)
                {
                    qualifierRowToAdd = m_qds.TargetQualifier.NewTargetQualifierRow();
                    // The row is added to the table before its fields are set, and CompoundID is
                    // the only key field assigned here.
                    m_qds.TargetQualifier.AddTargetQualifierRow(qualifierRowToAdd);
                    // don't set unnecccessar pk's, they will be set or nul'ed depending
                    // on whether the user reads this record with a connected caller later
                    // linking to the csv-job-cali // complex of these rows.
                    qualifierRowToAdd.CompoundID = compoundEntry.CompoundID;
                    qualifierRowToAdd.AreaSum = m_cpndentry.qual_addl_info[levelIndex].areaSum;
                    qualifierRowToAdd.IntegrationParameters = m_cpndentry.qual_addl_info[levelIndex].paramFile;
                    qualifierRowToAdd.Uncertainty =
                        m_cpndentry.qual_addl_info[levelIndex].pct_uncertain/10.0;
                    qualifierRowToAdd.MZ = m_cpndentry.qualifier_ion[levelIndex].mz;
                    qualifierRowToAdd.RelativeResponse =
                        m_cpndentry.qualifier_ion[levelIndex].rel_response/10.0; // rel.Resp = 115.71%
                }
            }
            compoundEntry.QuantitateByHeight = m_cpndentry.quantByHeight;
            compoundEntry.QualifierRatioMethod = m_cpndentry.ratioMethod;
            compoundEntry.ReferenceMSPathName = m_cpndentry.refSpecName;
            compoundEntry.LeftRetentionTimeDelta = m_cpndentry.rt_d_left;
            compoundEntry.RightRetentionTimeDelta = m_cpndentry.rt_d_right;
            ushort rtWindowModifier = m_cpndentry.rt_win_modifier;
            // Units are written by name: QUANT_MINUTES gives Minutes and any other modifier
            // Percent.
            switch (rtWindowModifier)
            {
                case QUANT_MINUTES:
                    compoundEntry.RetentionTimeDeltaUnits = RTRecognitionWindowUnits.Minutes.ToString();
                    break;
                default: // case PERCENT:
                    compoundEntry.RetentionTimeDeltaUnits = RTRecognitionWindowUnits.Percent.ToString();
                    break;
            }
            compoundEntry.ISTDConcentration = m_cpndentry.sampIstdConc;
            // Example: 150000 ms is written as 2.5.
            compoundEntry.RetentionTime = m_cpndentry.target_signal.actual_rt/60000.0; // ms to minutes
            compoundEntry.MZ = m_cpndentry.target_signal.mz;
            compoundEntry.IntegrationParameters = m_cpndentry.tgt_addl_info.paramFile;
            ushort uncertaintyModifier = m_cpndentry.uncert_modifier;
            // Any uncertainty mode other than Relative is saved as Absolute.
            switch (uncertaintyModifier)
            {
                case (ushort) UncertaintyMode.Relative: // MS is more specific about relative percentage modification mode
                    compoundEntry.UncertaintyRelativeOrAbsolute = UncertaintyMode.Relative.ToString();
                    break;
                default: // case DB_ABS:
                    compoundEntry.UncertaintyRelativeOrAbsolute = UncertaintyMode.Absolute.ToString();
                    break;
            }
            compoundEntry.ConcentrationUnits = m_cpndentry.units_descriptor;
            compoundEntry.ISTDCompoundID = m_cpndentry.ISTDCmpdRef;
        }

        /// <summary>
        /// Saves the cached entry into the method-level row of compoundId, whichever compound the
        /// entry was loaded for, and leaves m_bDirty as it is. An id with no such row hands null to
        /// FillTargetCompoundRow, which then throws.
        /// </summary>
        public int PutCompoundNumber(short compoundId)
        {
            QuantitationDataSet.TargetCompoundRow targetCompoundForBatchRow =
                m_qds.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1, compoundId);
            FillTargetCompoundRow(targetCompoundForBatchRow);
            return compoundId;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to create a new compound.</exception>
        public void NewCompound()
        {
            // Delegates to MakeNullRecord; no table row is created or changed.
            MakeNullRecord();
        }

        /// <summary>
        /// Adds a new TargetCompound row, writes the entry into it and makes it the current
        /// compound. With useDefaultValues false, the fields of whichever compound is cached are
        /// copied into the new row; with true, MakeNullRecord's defaults are written.
        /// </summary>
        public short InsertEntry(short iISTDCmpdRef, bool useDefaultValues)
        {
            QuantitationDataSet.TargetCompoundRow targetCompoundRow;
            targetCompoundRow = m_qds.TargetCompound.NewTargetCompoundRow();
            // The row is added before FillTargetCompoundRow, so the CompoundID read at the end is
            // the one the table holds for it.
            m_qds.TargetCompound.AddTargetCompoundRow(targetCompoundRow);
            // let native lang decide on unique comp id...
            // if client wants add ->ok.add
            // if user wants a update then UpdateEntry() ->ok.UPDATE
            // user does not see pk #'s nor can change them!!!
            targetCompoundRow.ISTDCompoundID = iISTDCmpdRef;
            // Set on the entry as well, because FillTargetCompoundRow writes ISTDCmpdRef to the
            // row at its end and MakeNullRecord does not reset this field.
            m_cpndentry.ISTDCmpdRef = iISTDCmpdRef;
            if (useDefaultValues)
            {
                MakeNullRecord();
            }
            FillTargetCompoundRow(targetCompoundRow);
            SetDbTimeStamp();
            // Pointing the cache at the new id means a following accessor call for that id does
            // not reload the row.
            m_CurrentCompoundId = targetCompoundRow.CompoundID;
            return (targetCompoundRow.CompoundID);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to update a new compound.</exception>
        public short UpdateEntry(short compoundId)
        {
            // Always returns 0; the save goes through PutCompoundNumber with the cached entry.
            short result = 0;
            PutCompoundNumber(compoundId);
            return result;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="compoundId"></param>
        /// <param name="piRelatedIstdCpndNum"></param>
        /// <returns></returns>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">Unable to access compound entry data</exception>
        public bool GetRelatedIstdCpndNum(short compoundId, out short piRelatedIstdCpndNum)
        {
            CheckCurrentCompoundId(compoundId);
            piRelatedIstdCpndNum = m_cpndentry.ISTDCmpdRef;
            // Example: compound 4 referencing ISTD 2 gives true with 2; a reference of -1, or an
            // ISTD 2 whose reference is its own id, gives false, though the out value is still
            // set.
            return (-1 != piRelatedIstdCpndNum && (m_cpndentry.ISTDCmpdRef != compoundId));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Agilent.MassMelvavelmetry.DataAnalysis. QuantitationException">
        ///  Unable to setup a null record. May indicate that there isn't a valid environment table.
        /// </exception>
        protected void MakeNullRecord()
        {
            short levelIndex;
            QUANT_CPNDENTRY t = m_cpndentry;
            QUANT_ENVIRONMENT e = m_qe;
            // Resets the entry fields to defaults, many read from the environment: empty names,
            // m/z 0, no calibration levels, a Minutes RT window, LargestArea selection, Relative
            // uncertainty and nine hits.
            t.compound_name = string.Empty;
            t.target_signal.mz = 0.0;
            t.target_signal.actual_rt = 0;
            for (levelIndex = 0; levelIndex < QUANT_NUM_QUALIFIER_IONS; levelIndex++)
            {
                t.qualifier_ion[levelIndex].mz = 0.0;
                t.qualifier_ion[levelIndex].precursorMZ = 0.0;
                t.qualifier_ion[levelIndex].rel_response = 0;
                // make this null
                t.qual_addl_info[levelIndex].paramFile = e.paramFile;
                // 200 thousandths, which save writes as an Uncertainty of 20 and
                // GetQualifierPctUncertainty reads as 0.2.
                t.qual_addl_info[levelIndex].pct_uncertain = 200;
                t.qual_addl_info[levelIndex].areaSum = false;
            }
            // rt_radius is taken as milliseconds: 30000 gives a delta of 0.5 minutes on each side,
            // matching the Minutes modifier set just after.
            t.rt_d_left = e.rt_radius/(60 /*sec*/*
                                      1000.0 /*ms*/); // make delta view minutes and left/right specifics
            t.rt_d_right = e.rt_radius/(60 /*sec*/*1000.0 /*ms*/);
            // keep t.target_signal.precursorMZ;
            t.rt_win_modifier = QUANT_MINUTES;
            t.tgt_addl_info.paramFile = e.paramFile;
            t.units_descriptor = e.defUnitsStr;
            t.curvefit_type = e.defCurveFit; // QUANT_QUADRATIC
            t.curveFitWeight = e.defCurveFitWeight; // default is none, alt is 1/x
            t.dCurveFitOffset = 0.0; // no offset.
            for (levelIndex = 0; levelIndex < QUANT_NUM_CALIB_LEVELS; levelIndex++)
            {
                // Both values use -1, which is also the value of QUANT_NULL_CONC, so every level
                // reads as absent and a save writes no calibration rows; LevelID is not reset
                // here.
                t.calib_level_info[levelIndex].conc = QUANT_NULL_RESPONSE;
                t.calib_level_info[levelIndex].response = QUANT_NULL_RESPONSE;
                t.calib_level_info[levelIndex].avg_counter = 0;
            }
            t.peakSelectCriterion = (ushort)PeakSelectionCriterion.LargestArea;
            t.uncert_modifier = QUANT_RELATIVE;
            // the following fields not supported
            t.aux.cpndType = string.Empty;
            t.aux.casNo = string.Empty;
            t.aux.msDBname = string.Empty;
            t.aux.entryNo = 0;
            // The counts 3 and 18 are fixed here rather than read from the array lengths.
            for (levelIndex = 0; levelIndex < 3; levelIndex++)
            {
                t.aux.userDefString[levelIndex] = string.Empty;
            }
            for (levelIndex = 0; levelIndex < 18; levelIndex++)
            {
                t.aux.auxRep[levelIndex] = 0.0;
            }
            t.sampIstdConc = e.defIstdConc;
            t.quantByHeight = e.quantByHeight;
            t.maxHits = QUANT_DEFAULT_QHITS_MAX;
            t.areaCorrMz = 0.0; // cpnd_buffer.qual_ion[i].mz
            t.areaCorrFactor = 0.0;
            t.ratioMethod = QUANT_CLOSE_RT; // ON (can be turned off)
            t.bTimeRefPeak_ = false;
            t.bISTDPeak = false;
            t.refSpecName = string.Empty;
        }
        #endregion

        public QUANT_RESULTS GetQuantResult(short compoundId, short quantHitNum)
        {
            // Builds a QUANT_RESULTS for one hit from the Peak row of the method-level compound
            // and that peak id, plus its peak qualifier rows. Times in minutes become whole
            // milliseconds, responses come from Height or Area by the compound's mode, and fields
            // with no matching column get 0. Each IsQuantitatedByHeight call makes compoundId the
            // cached compound, saving pending edits of another one. An absent peak row makes the
            // qualifier lookup throw.
            QuantitationDataSet.TargetCompoundRow tgtCompoundRow =
                m_qds.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1, compoundId);
            QuantitationDataSet.PeakRow resultRow =
                m_qds.Peak.FindByBatchIDSampleIDCompoundIDPeakID(-1, -1, compoundId, quantHitNum);
            QuantitationDataSet.PeakQualifierRow[] resultQualifiers = resultRow.GetPeakQualifierRows();
            QUANT_RESULTS queryResult = new QUANT_RESULTS();
            // initialize (request to clear aproiapte)
            short itr;
            queryResult.adjustedExpRt = 0;
            queryResult.cpnd_rt_range_hi = 0;
            queryResult.cpnd_rt_range_lo = 0;
            queryResult.istdResponse = 0.0;
            queryResult.nTotalHits = 0;
            queryResult.primaryHitNumber = 0;
            // Arrays are cleared over their own lengths, whatever sizes QUANT_RESULTS gives them.
            for (itr = 0; itr < queryResult.qual_ratio_hi.Length; itr++)
            {
                queryResult.qual_ratio_hi[itr] = 0.0;
            }
            for (itr = 0; itr < queryResult.qual_ratio_lo.Length; itr++)
            {
                queryResult.qual_ratio_lo[itr] = 0.0;
            }
            for (itr = 0; itr < queryResult.rf.Length; itr++)
            {
                queryResult.rf[itr] = 0.0;
            }
            queryResult.rho = 0.0;
            queryResult.primaryHit.amtRatio = resultRow.ISTDConcentrationRatio;
            queryResult.primaryHit.areaCorrResp = resultRow.AreaCorrectionResponse;
            queryResult.primaryHit.determined_amt = resultRow.CalculatedConcentration;
            queryResult.primaryHit.ending_baseline = resultRow.BaselineEnd;
            // Start and end times are signed ints while RTs are uints; 1.2 minutes becomes 72000.
            queryResult.primaryHit.ending_time =
                (int) Math.Round(resultRow.IntegrationEndTime*60.0*1000);
            queryResult.primaryHit.group_rt = (uint) Math.Round(resultRow.SelectedGroupRetentionTime*60.0*1000);
            queryResult.primaryHit.groupIndex = (ushort) resultRow.GroupNumber;
            queryResult.primaryHit.identified = 0;
            queryResult.primaryHit.qdel = false;
            // Only as many qualifiers as both the peak rows and the result arrays hold are copied;
            // the remaining array entries keep the values QUANT_RESULTS gave them.
            int copyQuals = Math.Min(queryResult.primaryHit.qualifier_end_bl.Length, resultQualifiers.Length);
            for (itr = 0; itr < copyQuals; itr++)
            {
                queryResult.primaryHit.qualifier_end_bl[itr] = resultQualifiers[itr].BaselineEnd;
                queryResult.primaryHit.qualifier_end_time[itr] =
                    (uint) Math.Round(resultQualifiers[itr].IntegrationEndTime*60*1000);
                queryResult.primaryHit.qualifier_resp[itr] =
                    IsQuantitatedByHeight(compoundId)
                        ? resultQualifiers[itr].Height
                        : resultQualifiers[itr].Area;
                queryResult.primaryHit.qualifier_rt[itr] =
                    (uint) Math.Round(resultQualifiers[itr].RetentionTime*60*1000);
                queryResult.primaryHit.qualifier_st_bl[itr] = resultQualifiers[itr].BaselineStart;
                queryResult.primaryHit.qualifier_st_time[itr] =
                    (uint) Math.Round(resultQualifiers[itr].IntegrationStartTime*60*1000);
            }
            queryResult.primaryHit.qValueComputed = (ushort) resultRow.QValueComputed;
            queryResult.primaryHit.qValueKey = 0;
            queryResult.primaryHit.response =
                IsQuantitatedByHeight(compoundId) ? resultRow.Height : resultRow.Area;
            queryResult.primaryHit.respRatio = resultRow.ISTDResponseRatio;
            queryResult.primaryHit.rtDiffKey = (uint) resultRow.RetentionTimeDifferenceKey;
            queryResult.primaryHit.starting_baseline = resultRow.BaselineStart;
            queryResult.primaryHit.starting_time = (int) Math.Round(resultRow.IntegrationStartTime*60*1000);
            queryResult.primaryHit.tgt_rt = (uint) Math.Round(resultRow.RetentionTime*60/*sec*/*1000 /*ms*/);
            return (queryResult); // don't destroy the rows query result!
        }

        public void PutQuantResult( // writes new subitsm to table in database
            QUANT_RESULTS rsltToUpdate,	// from..
            short compoundId,
            short hitNumber)
        {
            QuantitationDataSet.TargetCompoundRow tgtCompoundRow =
                m_qds.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1, compoundId);
            // Writes one hit of a QUANT_RESULTS back to its Peak row and peak qualifier rows, the
            // reverse of GetQuantResult: milliseconds become minutes, and the response goes to
            // Height or Area while the other column keeps its value. Fields that GetQuantResult
            // fills with constants are not written. Like GetQuantResult, it moves the cache to
            // compoundId through IsQuantitatedByHeight.
            QuantitationDataSet.PeakRow resultRow =
                m_qds.Peak.FindByBatchIDSampleIDCompoundIDPeakID(-1, -1, compoundId, hitNumber);
            QuantitationDataSet.PeakQualifierRow[] resultQualifiers = resultRow.GetPeakQualifierRows();
            // factors for IQL subroutine parameter assignments to send it back...
            resultRow.ISTDConcentrationRatio = rsltToUpdate.primaryHit.amtRatio;
            resultRow.AreaCorrectionResponse = rsltToUpdate.primaryHit.areaCorrResp;
            resultRow.CalculatedConcentration = rsltToUpdate.primaryHit.determined_amt;
            resultRow.BaselineEnd = rsltToUpdate.primaryHit.ending_baseline;
            // Dividing by 60.0 keeps the result fractional: 72000 becomes 1.2 minutes.
            resultRow.IntegrationEndTime = rsltToUpdate.primaryHit.ending_time/60.0/1000.0;
            resultRow.SelectedGroupRetentionTime = rsltToUpdate.primaryHit.group_rt/60.0/1000.0;
            resultRow.GroupNumber = rsltToUpdate.primaryHit.groupIndex;
            // Copies as many qualifiers as both sides hold; extra peak qualifier rows keep their
            // values.
            int copyQuals = Math.Min(resultQualifiers.Length,
                                     rsltToUpdate.primaryHit.qualifier_resp.Length);
            for (short itr = 0; itr < copyQuals; itr++)
            {
                resultQualifiers[itr].BaselineEnd = rsltToUpdate.primaryHit.qualifier_end_bl[itr];
                resultQualifiers[itr].IntegrationEndTime = rsltToUpdate.primaryHit.qualifier_end_time[itr]/
                                                           60.0/1000.0;
                if (IsQuantitatedByHeight(compoundId))
                {
                    resultQualifiers[itr].Height = rsltToUpdate.primaryHit.qualifier_resp[itr];
                }
                else
                {
                    resultQualifiers[itr].Area = rsltToUpdate.primaryHit.qualifier_resp[itr];
                }
                resultQualifiers[itr].RetentionTime = (rsltToUpdate.primaryHit.qualifier_rt[itr])/
                                                      (60.0 /*sec*/*
                                                       1000/*ms*/);
                resultQualifiers[itr].BaselineStart = rsltToUpdate.primaryHit.qualifier_st_bl[itr];
                resultQualifiers[itr].IntegrationStartTime =
                    rsltToUpdate.primaryHit.qualifier_st_time[itr]/60.0/1000.0;
            }
            resultRow.QValueComputed = rsltToUpdate.primaryHit.qValueComputed;
            if (IsQuantitatedByHeight(compoundId))
            {
                resultRow.Height = rsltToUpdate.primaryHit.response;
            }
            else
            {
                resultRow.Area = rsltToUpdate.primaryHit.response;
            }
            resultRow.ISTDResponseRatio = rsltToUpdate.primaryHit.respRatio;
            resultRow.RetentionTimeDifferenceKey = (int) rsltToUpdate.primaryHit.rtDiffKey;
            resultRow.BaselineStart = rsltToUpdate.primaryHit.starting_baseline;
            resultRow.IntegrationStartTime = rsltToUpdate.primaryHit.starting_time/60.0/1000.0;
            resultRow.RetentionTime = rsltToUpdate.primaryHit.tgt_rt/60000.0; // ms per minute or secs/60
        }
        #region Qualatative lookups

        internal void SetTimeStamp()
        {
            // Internal entry point to SetDbTimeStamp.
            SetDbTimeStamp();
        }

        private void SetDbTimeStamp()
        {
            // Stores a fixed text in the environment's db_timestamp, not the current time;
            // InsertEntry calls it after adding a row.
            m_qe.db_timestamp = "today, now";
        }
        #endregion
        public int[] GetAllCompoundIds()
        {
            // Lists the CompoundID of every TargetCompound row in table order, with GetIndexSize
            // as the length.
            int itr;
            int ndxSz = GetIndexSize();
            int[] ids = new int[ndxSz];
            for (itr = 0; itr < ndxSz; itr++)
            {
                ids[itr] = m_qds.TargetCompound[itr].CompoundID;
            }
            return ids;
        }

        public int GetCompoundIdByIndex(short iIndex)
        {
            // The argument is a row position, not a compound id.
            return (m_qds.TargetCompound[iIndex].CompoundID);
        }

        /// <summary>
        /// CompoundID of the method compound (batch and sample -1) named compoundName, or -1.
        /// </summary>
        public short MatchCpndListByName(string compoundName)
        {
            // Returns the first row in table order whose name is equal by ==, which is
            // case-sensitive; rows with a null name are skipped before the comparison.
            foreach (QuantitationDataSet.TargetCompoundRow row in m_qds.TargetCompound)
            {
                if (row.BatchID == -1 && row.SampleID == -1 && !row.IsCompoundNameNull() && row.CompoundName == compoundName)
                {
                    return row.CompoundID;
                }
            }
            return -1;
        }

        #region type transformations
        private static CurveFitType GetCurveFitFromString(string curveFitTypeString)
        {
            // Enum.Parse with no ignoreCase flag: the text must match a member name exactly, an
            // unknown or empty name throws ArgumentException and null throws
            // ArgumentNullException.
            return (CurveFitType) Enum.Parse(typeof (CurveFitType), curveFitTypeString);
        }
        private static CurveFitWeighting GetCurveFitWeightingFromString(string curveFitWeightString)
        {
            // Same parsing rules as GetCurveFitFromString.
            return (CurveFitWeighting) Enum.Parse(typeof (CurveFitWeighting), curveFitWeightString);
        }

        private static CurveFitOrigin GetCurveFitOriginFromString(string curveFitOriginString)
        {
            // Same parsing rules as GetCurveFitFromString.
            return (CurveFitOrigin) Enum.Parse(typeof (CurveFitOrigin), curveFitOriginString);
        }

        private string GetStringFromCurveFitWeighting(CurveFitWeighting p)
        {
            // Text comes from BaseUtilities.GetEnumString; save writes it to CurveFitWeight and
            // the next load parses it with Enum.Parse, so the two must produce and accept the same
            // names.
            return BaseUtilities.GetEnumString(p, false);
        }

        private string GetStringFromCurveFit(CurveFitType p)
        {
            // Same round trip as the weighting text, through the CurveFit column.
            return BaseUtilities.GetEnumString(p, false);
        }

        private string GetStringFromCurveFitOrigin(CurveFitOrigin p)
        {
            // Same round trip as the weighting text, through the CurveFitOrigin column.
            return BaseUtilities.GetEnumString(p, false);
        }
        #endregion

        public short AddLevel(short compoundId, string calibName, short levelId, string levelName,
                              double dLevelConcentration, double dLevelResponse)
        {
            // Adds a method-level calibration row straight to the table, bypassing m_cpndentry,
            // and always returns 0. A cached entry for the same compound is not refreshed, so it
            // does not include the new level until that compound is loaded again.
            // LevelAverageCounter is not assigned here.
            QuantitationDataSet.CalibrationRow calib;
            // The new row takes the level id and name and is added to the Calibration table.
            calib = m_qds.Calibration.NewCalibrationRow();
            calib.CompoundID = compoundId;
            calib.BatchID = -1;
            calib.SampleID = -1;
            calib.CalibrationType = calibName; // i.e.? "molecule1-cali2"
            calib.LevelConcentration = dLevelConcentration;
            calib.LevelResponse = dLevelResponse;
            calib.LevelID = levelId;
            calib.LevelName = levelName;
            m_qds.Calibration.AddCalibrationRow(calib);
            return 0;
        }

        public short GetLevelId(string levelName)
        {
            // Finds a level id by name through DataTable.Select. Single quotes are doubled, so a
            // name like 5' level becomes '5'' level' in the filter, and a null name searches for
            // an empty one. The first matching row of any compound is used; -1 means none matched.
            System.Text.StringBuilder levelFilter = new System.Text.StringBuilder();
            levelFilter.Append("LevelName='");
            levelFilter.Append((levelName ?? string.Empty).Replace("'", "''"));
            levelFilter.Append("'");
            QuantitationDataSet.CalibrationRow[] qcalrows =
                (QuantitationDataSet.CalibrationRow[]) m_qds.Calibration.Select(levelFilter.ToString());
            if (0 == qcalrows.Length) return (-1); // failed lookup (bad level name!)
            return (qcalrows[0].LevelID);
        }

        public short UpdateLevel(short compoundId, short levelId, double dLevelConcentration, double dLevelResponse,
                                 bool bAverageResponses)
        {
            // Sets a method-level level's concentration and either replaces its response or folds
            // the new one into a running mean. Example: response 100 with counter 2 and a new
            // response of 130 gives (100 × 2 + 130) / 3 = 110 and counter 3; with a null counter
            // the new value replaces the old one and the counter becomes 1. Not averaging resets
            // the counter to 1. An absent level makes the find return null and the first
            // assignment throw. Always returns 0.
            QuantitationDataSet.CalibrationRow qcalrow =
                m_qds.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(-1, -1, compoundId, levelId);
            qcalrow.LevelConcentration = dLevelConcentration;
            if (bAverageResponses) // average...
            {
                // if you see update responses, you are doing discrete amounts for
                // levels (they keep returning to the same amoung in successive hits)so you
                // don't have to ask about calibrate/average, etc. on the classifier line..
                //
                double averageResponse = qcalrow.IsLevelResponseNull() ? 0.0 : qcalrow.LevelResponse;
                short averageCounter = (short) (qcalrow.IsLevelAverageCounterNull() ? 0 : qcalrow.LevelAverageCounter);
                qcalrow.LevelResponse = (averageResponse*averageCounter + dLevelResponse)/(averageCounter + 1);
                if (qcalrow.IsLevelAverageCounterNull())
                {
                    qcalrow.LevelAverageCounter = 1;
                }
                else
                {
                    qcalrow.LevelAverageCounter += 1;
                } // now iteration is factored
            }
            else
            { // don't average
                qcalrow.LevelResponse = dLevelResponse;
                qcalrow.LevelAverageCounter = 1;
            }
            return 0;
        }

        public void DeleteLevel(short compoundId, short levelId)
        {
            // DataRow.Delete marks the row deleted, or removes it at once if it was added since
            // the last AcceptChanges; the cached entry keeps its level slot until the compound is
            // loaded again.
            QuantitationDataSet.CalibrationRow qcalrow =
                m_qds.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(-1, -1, compoundId, levelId);
            qcalrow.Delete();
        }

        public void RecalibrateQualifierRatios(short peakId, short compoundId)
        {
            // Sets each target qualifier's relative response to the measured ratio of its peak
            // qualifier to the target peak, using height or area according to the row's
            // QuantitateByHeight. Example: qualifier area 500 over target area 2000 gives 0.25,
            // stored as 250 and saved as RelativeResponse 25. A zero target response gives 0.
            // Target and peak qualifiers are paired by position, and each result goes into the
            // cached entry through SetQualifierRelResp, which marks it dirty; no qualifier row is
            // written here.
            QuantitationDataSet.TargetCompoundRow targetCompoundRow =
                m_qds.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1, compoundId);
            QuantitationDataSet.PeakRow resultRow =
                m_qds.Peak.FindByBatchIDSampleIDCompoundIDPeakID(-1, -1, compoundId, peakId);
            QuantitationDataSet.TargetQualifierRow[] targetQualifierRows =
                targetCompoundRow.GetTargetQualifierRows();
            QuantitationDataSet.PeakQualifierRow[] resultQualifiers = resultRow.GetPeakQualifierRows();
            // itr is a short because SetQualifierRelResp takes a short index.
            for (short itr = 0; itr < targetQualifierRows.Length; itr++)
            {
                double newResponse;
                if (targetCompoundRow.QuantitateByHeight)
                {
                    if (0.0 == resultRow.Height)
                        newResponse = 0;
                    else
                    newResponse = resultQualifiers[itr].Height/resultRow.Height;
                    SetQualifierRelResp(compoundId, itr, newResponse);
                }
                else
                {
                    if (0.0 == resultRow.Area)
                        newResponse = 0;
                    else
                    newResponse = resultQualifiers[itr].Area/resultRow.Area;
                    SetQualifierRelResp(compoundId, itr, newResponse);
                }
            }
        }
        #region private utils
        /// <summary>
        /// Packs a ratio as thousandths in a ushort. Values are clamped to 0..60 first, and 60 ×
        /// 1000 = 60000 stays below the ushort limit of 65535. Adding 0.5 before truncating rounds
        /// to the nearest whole number: 1.1576 gives 1157.6 + 0.5 = 1158.1, stored as 1158.
        /// </summary>
        private ushort ConvertTo16BitPartsPerThousand(double dRelResp)
        {
            if (dRelResp > 60) // arbitrary max to prevent overflow
                dRelResp = 60;
            if (dRelResp < 0) // underflow prevention
                dRelResp = 0; // (note:unknown buffer overflow side effect possible with over/underflow!)
            return (ushort) (dRelResp * 1000 + 0.5); // 16 bit*1000 parts... 25770
        }
        #endregion
    }
}
    #endregion
