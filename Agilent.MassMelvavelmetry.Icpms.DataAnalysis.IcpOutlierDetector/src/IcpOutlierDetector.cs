/*
 * Keeps one detector per QuantitationDataSet holding every outlier check, keyed by OutlierColumns,
 * and passes calls on to them: switching auto updates, recomputing all flags, resetting chosen
 * rows, and looking up OutlierInfo from a column name. SQ checks are recognised by their
 * SQOutlierBase type and can be run or skipped apart from the others, which the FQ switches
 * control. It also caches calibration ids and calibration rows per batch and sample for the
 * checks; UpdateAll and ClearCache empty these caches. It reads an element table when constructed,
 * for atomic-number lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class IcpOutlierDetector : IDisposable
    {

        /// <summary>
        /// Returns the shared detector, building a new one when there is none or when a different
        /// data set is passed. Data sets are compared by reference, so switching between two of
        /// them rebuilds the detector each time, with empty caches and auto updates off.
        /// </summary>
        public static IcpOutlierDetector GetInstance(QuantitationDataSet dataSet)
        {
            lock (staticLockObj)
            {
                if (theInstance == null || theInstance.DataSet != dataSet)
                {
                    theInstance = new IcpOutlierDetector(dataSet);
                }
                return theInstance;
            }
        }

        #region Trace/Log Categories
        private const string CatBase = "IcpSemiqEngine";
        private const string CatError = "[ERROR] "+CatBase;
        private const string CatInfo = "[INFO] "+CatBase;
        private const string CatVerbose = "[VERBOSE] "+CatBase;
        #endregion

        #region constants
        // outlier codes
        public const string OUTLIER_LOW = "Low";
        public const string OUTLIER_HIGH = "High";
        public const string OUTLIER_TRUE = "True";
        public const string OUTLIER_FALSE = "False";
        /// <summary>
        /// Level concentration that GetCalibConc skips when choosing a calibration concentration.
        /// </summary>
        private const double BkgConc = -1.0d;
        #endregion

        #region private members

        private QuantitationDataSet quantDS;
        /// <summary>
        /// One check per OutlierColumns value, filled in the constructor. Dictionary.Add would
        /// throw on a repeated key.
        /// </summary>
        private Dictionary<OutlierColumns, IOutlier> outliers;
        /// <summary>
        /// Becomes true only after every check has switched on without an exception.
        /// </summary>
        private bool autoUpdatesEnabled;
        /// <summary>
        /// Non-null only between OpenSQGlaobParam and CloseSQGlaobParam.
        /// </summary>
        private SQGlobDataSetWrapper m_sqGlob = null;
        private IcpElemDatabase m_elemDatabase = null;

        #endregion

        #region singleton impl

        /// <summary>
        /// Per-instance lock that serialises auto-update switching, UpdateAll and row resets.
        /// </summary>
        private object lockObject = new object();
        private static IcpOutlierDetector theInstance = null;
        /// <summary>
        /// Guards the creation and replacement of theInstance in GetInstance.
        /// </summary>
        private static object staticLockObj = new object();

        #endregion

        /// <summary>
        /// Calibration rows ordered by LevelID, keyed "batch_calibration_compound", e.g. "1_2_30".
        /// </summary>
        internal Dictionary<string, QuantitationDataSet.CalibrationRow[]> m_calibrowList 
            = new Dictionary<string,QuantitationDataSet.CalibrationRow[]>();
        /// <summary>
        /// Calibration id per "batch_sample" key. The value -1 records a sample with no
        /// calibration.
        /// </summary>
        internal Dictionary<string, Int16> m_calibIdList
            = new Dictionary<string, Int16>();

        #region constructor

        /// <summary>
        /// Reads the element table first. It then registers each check under its OutlierColumns
        /// key, and all checks share the data set passed in.
        /// </summary>
        private IcpOutlierDetector(QuantitationDataSet quantDS)
        {
            this.quantDS = quantDS;
            outliers = new Dictionary<OutlierColumns, IOutlier>();
            autoUpdatesEnabled = false;

            m_elemDatabase = new IcpElemDatabase();
            m_elemDatabase.Read();

            CurveFitR curveFitR = new CurveFitR(quantDS);
            outliers.Add(OutlierColumns.CurveFitR, curveFitR);

            CalibConc calibConc = new CalibConc(quantDS);
            outliers.Add(OutlierColumns.CalibConc, calibConc);

            CountRSD countRsd = new CountRSD(quantDS);
            outliers.Add(OutlierColumns.CountRSD, countRsd);

            IstdRecoveryPercent istdRecvPct = new IstdRecoveryPercent(quantDS);
            outliers.Add(OutlierColumns.IstdRecoveryPercent, istdRecvPct);

            BlankConcCheck blankConc = new BlankConcCheck(quantDS);
            outliers.Add(OutlierColumns.BlankConcCheck, blankConc);

            QCLevel1 qcLevel1 = new QCLevel1(quantDS);
            outliers.Add(OutlierColumns.QCLevel1, qcLevel1);

            QCLevel2 qcLevel2 = new QCLevel2(quantDS);
            outliers.Add(OutlierColumns.QCLevel2, qcLevel2);

            QCLevel3 qcLevel3 = new QCLevel3(quantDS);
            outliers.Add(OutlierColumns.QCLevel3, qcLevel3);

            SQBkg SQbkg = new SQBkg(quantDS);
            outliers.Add(OutlierColumns.BKG, SQbkg);

            SQIsotope SQiso = new SQIsotope(quantDS);
            outliers.Add(OutlierColumns.ISOTOPE, SQiso);

            SQOxide SQox = new SQOxide(quantDS);
            outliers.Add(OutlierColumns.OXIDE, SQox);

            SQHydride SQhyd = new SQHydride(quantDS);
            outliers.Add(OutlierColumns.HYDRIDE, SQhyd);

            SQDCharge SQdcharge = new SQDCharge(quantDS);
            outliers.Add(OutlierColumns.DCHARGE, SQdcharge);

            SQDimer SQdimer = new SQDimer(quantDS);
            outliers.Add(OutlierColumns.DIMER, SQdimer);

            SQArgide SQargide = new SQArgide(quantDS);
            outliers.Add(OutlierColumns.ARGIDE, SQargide);
        }
        #endregion

        #region public methods

        /// <summary>
        /// Turns auto updates off only when they are on.
        /// </summary>
        public void Dispose()
        {
            if (autoUpdatesEnabled)
            {
                DisableAutoUpdates();
            }
            // suppress finalization since nothing unmanaged is held in memory
            GC.SuppressFinalize(this);
        }

        public QuantitationDataSet DataSet
        {
            get { return quantDS; }
        }

        public bool IsAutoUpdateEnabled
        {
            get { return autoUpdatesEnabled; }
        }

        public SQGlobDataSetWrapper SQGlob
        {
            get { return m_sqGlob; }
        }

        private IcpElemDatabase ElemDatabase
        {
            get { return m_elemDatabase; }
        }

        /// <summary>
        /// Switches every check to automatic updates under the instance lock. An exception stops
        /// the loop, is written to trace and swallowed. The flag then stays false, so a later call
        /// runs the whole loop again, while checks reached before the failure stay switched on.
        /// Column events on the data set are turned back on afterwards in every case, outside the
        /// lock.
        /// </summary>
        public void EnableAutoUpdates()
        {
            lock (lockObject)
            {
                if (!autoUpdatesEnabled)
                {
                    try
                    {
                        foreach (IOutlier o in outliers.Values)
                        {
                            o.EnableAutoUpdates();
                        }

                        autoUpdatesEnabled = true;
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Trace.WriteLine("EnableAutoUpdates failed: ", e.Message);
                    }
                }
            }

            quantDS.ColumnEventsDisabled = false;
        }

        /// <summary>
        /// Mirrors EnableAutoUpdates but leaves the data set's ColumnEventsDisabled unchanged.
        /// </summary>
        public void DisableAutoUpdates()
        {
            lock (lockObject)
            {
                if (autoUpdatesEnabled)
                {
                    try
                    {
                        foreach (IOutlier o in outliers.Values)
                        {
                            o.DisableAutoUpdates();
                        }

                        autoUpdatesEnabled = false;
                    }
                    catch (Exception e)
                    {
                        // may have been disabled
                        System.Diagnostics.Trace.WriteLine("DisableAutoUpdates failed: ", e.Message);
                    }
                }
            }
        }

        public void UpdateAll()
        {
            UpdateAll(true, true);
        }
        /// <summary>
        /// Empties both calibration caches first, so the checks read the current Batch and
        /// Calibration rows. It then runs UpdateAll on SQOutlierBase checks when DoSQ is set, and
        /// on every other check when DoFQ is set. The overload without arguments runs both groups.
        /// </summary>
        public void UpdateAll(bool DoFQ, bool DoSQ)
        {
            lock (lockObject)
            {
                m_calibIdList.Clear();
                m_calibrowList.Clear();
                foreach (IOutlier o in outliers.Values)
                {
                    if (o is SQOutlierBase)
                    {
                        if (DoSQ)
                        {
                            o.UpdateAll();
                        }
                    }
                    else
                    {
                        if (DoFQ)
                        {
                            o.UpdateAll();
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Maps the column name to an outlier type and asks that check for the row's info. The
        /// result is null when the check finds that the row or column does not apply.
        /// </summary>
        public OutlierInfo GetOutlierInfo(DataRow outlierRow, string outlierColumnName)
        {
            OutlierInfo info = null;

            // translate column to outlier type
            OutlierColumns type = GetOutlierType(outlierColumnName);

            IOutlier outlier = outliers[type];

            if (outlier != null)
            {
                info = outlier.GetOutlierInfo(outlierRow, outlierColumnName);
            }

            return info;
        }

        /// <summary>
        /// Returns the detector's own dictionary, so changes the caller makes alter the detector's
        /// set of checks.
        /// </summary>
        public Dictionary<OutlierColumns, IOutlier> GetDefinedOutliers()
        {
            return outliers;
        }

        /// <summary>
        /// Builds a new dictionary of the checks in that category, keyed by each check's own
        /// OutlierType.
        /// </summary>
        public Dictionary<OutlierColumns, IOutlier> GetDefinedOutliers(OutlierCategories category)
        {
            Dictionary<OutlierColumns, IOutlier> outlierValues = new Dictionary<OutlierColumns, IOutlier>();
            foreach (IOutlier o in outliers.Values)
            {
                if (o.Category == category)
                {
                    outlierValues[o.OutlierType] = o;
                }
            }
            return outlierValues;
        }
        /// <summary>
        /// Cached ids and rows stay in use until this method or UpdateAll runs, so later edits to
        /// Batch or Calibration rows are not seen before then.
        /// </summary>
        public void ClearCache()
        {
            m_calibIdList.Clear();
            m_calibrowList.Clear();
        }

        /// <summary>
        /// Starts an SQGlob edit session, then takes the wrapper instance. Each SQOutlierBase check
        /// receives the parameter row found under index 0 and its OutlierColumns value as a ushort,
        /// plus the minimum peak as MinCPS. CloseSQGlaobParam ends the session.
        /// </summary>
        public void OpenSQGlaobParam()
        {
            SQGlobDataSetWrapper.StartEditSQGlob(null);
            SQGlobDataSetWrapper sqGlobObj = SQGlobDataSetWrapper.GetInstance();
            foreach (OutlierColumns key in outliers.Keys)
            {
                if (outliers[key] as SQOutlierBase != null)
                {
                    ((SQOutlierBase)outliers[key]).SQOutlierRow = sqGlobObj.GetOutlierParamRow(0, (ushort)key);
                    ((SQOutlierBase)outliers[key]).MinCPS = sqGlobObj.SqInfoObj.MinimumPeak;
                }
            }
            m_sqGlob = sqGlobObj;
        }
        /// <summary>
        /// Ends the edit session and clears the field, so SQGlob reads null again.
        /// </summary>
        public void CloseSQGlaobParam()
        {
            SQGlobDataSetWrapper.EndEditSQGlob();
            m_sqGlob = null;
        }

        /// <summary>
        /// Under the instance lock, each check in the group chosen by doSQ or doFQ receives the
        /// batch and the per-sample compound lists through OutlierBase.ResetOutlierGivenRows. A
        /// check that is neither SQOutlierBase nor OutlierBase is skipped.
        /// </summary>
        public void ResetOutlierGivenRows(short batchID, Dictionary<Int16, List<Int16>> sampleCompounds, bool doFQ, bool doSQ)
        {
            bool doIt;
            lock (lockObject)
            {
                foreach(IOutlier o in outliers.Values)
                {
                    doIt = false;
                    if (o is SQOutlierBase)
                    {
                        if (doSQ == true)
                            doIt = true;
                    }
                    else
                    {
                        if (o is OutlierBase)
                        {
                            if (doFQ == true)
                                doIt = true;
                        }
                    }
                    if (doIt == true)
                        ((OutlierBase)o).ResetOutlierGivenRows(batchID, sampleCompounds);
                }
            }
        }

        #endregion
        
        #region helper methods
        /// <summary>
        /// levelId is a zero-based position in the LevelID-ordered rows, not a LevelID value.
        /// Example: levelId 2 with three rows returns only the third row. With two rows, or with a
        /// negative levelId, the result is an empty array.
        /// </summary>
        internal QuantitationDataSet.CalibrationRow[] GetCalibRow(short batchId, short sampleId, short compoundId, short levelId)
        {
            QuantitationDataSet.CalibrationRow[] calibRow = new QuantitationDataSet.CalibrationRow[0];
            QuantitationDataSet.CalibrationRow[] al = GetCalibRows(batchId, sampleId, compoundId);
            if (levelId >= 0 && al.Length > levelId)
            {
                calibRow = new QuantitationDataSet.CalibrationRow[1];
                calibRow[0] = al[levelId];
            }
            return calibRow;

        }

        /// <summary>
        /// Finds the rows in two cached steps: batch and sample to CalibrationID through the Batch
        /// table, then batch, calibration and compound to the Calibration rows. Samples that share
        /// a calibration share one cached array. A sample with no calibration is cached as -1 and
        /// gives an empty array.
        /// </summary>
        internal QuantitationDataSet.CalibrationRow[] GetCalibRows(short batchId, short sampleId, short compoundId)
        {
            short l_calibId;
            string filterStr;
            // Example: batch 1 and sample 5 give the key "1_5".
            string hashKey = String.Format("{0}_{1}", batchId, sampleId);
            if (m_calibIdList.ContainsKey(hashKey))
            {
                l_calibId = m_calibIdList[hashKey];
            }
            else
            {
                filterStr = String.Format("BatchID={0} AND SampleID={1}", batchId, sampleId);
                QuantitationDataSet.BatchRow[] tmpBatchRow = (QuantitationDataSet.BatchRow[])quantDS.Batch.Select(filterStr);
                // Only the first matching Batch row is read.
                if (tmpBatchRow[0].IsCalibrationIDNull())
                    l_calibId = -1;
                else
                    l_calibId = tmpBatchRow[0].CalibrationID;
                m_calibIdList.Add(hashKey, l_calibId);
            }
            if (l_calibId == -1)
                return new QuantitationDataSet.CalibrationRow[0]; 

            hashKey = String.Format("{0}_{1}_{2}", batchId, l_calibId, compoundId);
            if (m_calibrowList.ContainsKey(hashKey))
                return m_calibrowList[hashKey];

            filterStr = String.Format("BatchID={0} AND CalibrationId={1} AND CompoundID={2}", batchId, l_calibId, compoundId);
            // Sorted ascending so that array position follows level order, which GetCalibRow
            // depends on.
            QuantitationDataSet.CalibrationRow[] tmpCalibRow = (QuantitationDataSet.CalibrationRow[])quantDS.Calibration.Select(filterStr, "LevelID ASC");
            m_calibrowList.Add(hashKey, tmpCalibRow);
            return tmpCalibRow;

        }

        /// <summary>
        /// LevelName is parsed as a number and shifted to a zero-based index, so "2" selects the
        /// second row in LevelID order. A non-numeric name makes Convert.ToInt16 throw. CalConc is
        /// overwritten only when that row has a concentration, is enabled and is not BkgConc;
        /// otherwise the caller's value is kept.
        /// </summary>
        internal void GetCalibConc(QuantitationDataSet.TargetCompoundRow compoundRow, ref double CalConc, String LevelName)
        {
            QuantitationDataSet.BatchRow sampleRow =
                quantDS.GetSampleRow(compoundRow.BatchID, compoundRow.SampleID);

            QuantitationDataSet.CalibrationRow[] calibRows =
               GetInstance(quantDS).GetCalibRow(compoundRow.BatchID, compoundRow.SampleID,
                    compoundRow.CompoundID, (short)(Convert.ToInt16(LevelName) - 1));
            foreach (QuantitationDataSet.CalibrationRow r in calibRows)
            {
                if (!r.IsLevelConcentrationNull() && r.LevelConcentration != BkgConc && r.LevelEnable == true)
                {
                    CalConc = r.LevelConcentration;
                }
            }
        }

        /// <summary>
        /// Throws when the element table is missing or empty. Otherwise it returns the first entry
        /// with that atomic number, or null when none matches.
        /// </summary>
        internal  ElementData GetElementData(int atomicNumber)
        {
            if (m_elemDatabase == null || m_elemDatabase.ElementArray == null ||
                m_elemDatabase.ElementArray.Length < 1)
            {
                Trace.WriteLineIf(ts.TraceError, "Invalid element array in system parameter.", CatError);
                throw new ApplicationException(Resources.InvalidElementArray);
            }
            foreach (ElementData data in m_elemDatabase.ElementArray)
            {
                if (data.AtomicNumber == atomicNumber)
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves the unique column name to a data set column, whose plain name must equal an
        /// OutlierColumns member name. Otherwise Enum.Parse throws an ArgumentException.
        /// </summary>
        private OutlierColumns GetOutlierType(string uniqueColumnName)
        {
            DataColumn c = quantDS.ParseColumnName(uniqueColumnName);
            return (OutlierColumns)Enum.Parse(typeof(OutlierColumns), c.ColumnName);
        }
        #endregion
}

    /// <summary>
    /// Read-only result of one check for one row: name, message, optional detail, limit type,
    /// limits and measured value. The checks shown set the message only when the value is outside
    /// the limits.
    /// </summary>
    public class OutlierInfo
    {
        private DataRow row;
        private string outlierName;
        private string outlierMsg;
        private String outlierDetail;
        private OutlierLimitType limitType;
        private MinMaxRange limits;
        private Object outlierValue;

        /// <summary>
        /// Shorter form whose detail text is null.
        /// </summary>
        internal OutlierInfo(string outlierName, string outlierMsg, DataRow row, 
            OutlierLimitType limitType, MinMaxRange limits, Object value) 
            : this(outlierName, outlierMsg, null, row, limitType, limits, value)
        {
        }

        internal OutlierInfo(string outlierName, string outlierMsg, string outlierDetail, DataRow row,
            OutlierLimitType limitType, MinMaxRange limits, Object value)
        {
            this.outlierName = outlierName;
            this.outlierMsg = outlierMsg;
            this.outlierDetail = outlierDetail;
            this.row = row;
            this.limitType = limitType;
            this.limits = limits;
            this.outlierValue = value;
        }

        public string OutlierName
        {
            get { return outlierName; }
        }

        public string OutlierMsg
        {
            get { return outlierMsg; }
        }

        public string OutlierDetail
        {
            get { return outlierDetail; }
        }

        public Object OutlierValue
        {
            get { return outlierValue; }
        }

        public OutlierLimitType LimitType
        {
            get { return limitType; }
        }

        public MinMaxRange Limits
        {
            get { return limits; }
        }
    }

}
