/*
 * Wraps one CalHeaderInfoData per calibration row and offers two views of the same objects: a list
 * sorted by level ID for enumeration, and a dictionary keyed by level ID for lookup. Both are
 * filled once in the constructor and never change afterwards.
 */
using System;
using System.Collections.Generic;
using AgQuantDef = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Collections;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class CalHeaderInfoDataCollection : IEnumerable<CalHeaderInfoData>
    {
        #region Private members

        private List<CalHeaderInfoData> m_dataList;
        private Dictionary<Int16, CalHeaderInfoData> m_dataDict;

        #endregion

        #region Constructors

        /// <summary>
        /// No two rows in calArray may share a LevelID, because Dictionary.Add throws
        /// ArgumentException on the second one and the constructor then fails.
        /// </summary>
        internal CalHeaderInfoDataCollection(AgQuantDef.QuantitationDataSet.BatchRow batchRow, AgQuantDef.QuantitationDataSet.CalibrationRow[] calArray)
        {
            m_dataList = new List<CalHeaderInfoData>();
            m_dataDict = new Dictionary<short, CalHeaderInfoData>();

            CalHeaderInfoData cal;

            foreach (AgQuantDef.QuantitationDataSet.CalibrationRow calRow in calArray)
            {
                cal = new CalHeaderInfoData(batchRow, calRow);
                m_dataList.Add(cal);
                m_dataDict.Add(calRow.LevelID, cal);
            }

            // Sorting runs once, after every add. List.Sort is unstable, but the dictionary has
            // already rejected duplicate IDs, so the order is fully determined.
            m_dataList.Sort(ComparerByLevelID);
        }

        #endregion

        /// <summary>
        /// An unknown level ID throws KeyNotFoundException.
        /// </summary>
        internal CalHeaderInfoData this[Int16 levelID]
        { get { return m_dataDict[levelID]; } }

        #region IEnumerable<CalHeaderInfoData> Members

        public IEnumerator<CalHeaderInfoData> GetEnumerator()
        {
            foreach (CalHeaderInfoData dataItem in m_dataList)
            {
                yield return dataItem;
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Sorts ascending by LevelID, so levels 3, 1, 2 enumerate as 1, 2, 3.
        /// </summary>
        private static int ComparerByLevelID(CalHeaderInfoData c1, CalHeaderInfoData c2)
        {
            short id1 = c1.LevelID;
            short id2 = c2.LevelID;
            return id1.CompareTo(id2);
        }

        #endregion
    }
}
