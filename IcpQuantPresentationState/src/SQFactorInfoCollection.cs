/*
 * Holds semi-quantitative factor entries, at most one per atomic number, in two structures: a list
 * ordered by atomic number and a dictionary for lookup by atomic number. AddElements fills both
 * and re-sorts the list. BottomToTop, TopToBottom, TopTo and BottomTo all read that sorted list
 * from one end or the other. AddElementInfo must supply the element table before GetFullName or
 * GetSymbolName is called. SetSQMode records the mode that SQMode reports back.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// An implementation of ISQFactorInfoCollection interface.
    /// </summary>
    [Serializable]
    internal class SQFactorInfoCollection : ISQFactorInfoCollection, IEnumerable<ISQFactorInfo>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Entries in ascending atomic-number order after each AddElements call; index 0 is the
        /// bottom.
        /// </summary>
        List<ISQFactorInfo> m_infoList;
        /// <summary>
        /// Same entries keyed by atomic number; used to reject duplicates and to answer the indexer
        /// and Contains.
        /// </summary>
        Dictionary<int, ISQFactorInfo> m_infoDict;
        /// <summary>
        /// Element table indexed by atomic number minus one; null until AddElementInfo is called.
        /// </summary>
        ElementData[] m_elemData;
        SQMode m_sqMode;

        internal SQFactorInfoCollection()
        {
            m_infoList = new List<ISQFactorInfo>();
            m_infoDict = new Dictionary<int, ISQFactorInfo>();
        }

        #region SQFactorInfoSorter
        /// <summary>
        /// This class sorts SQ factor information. It first sorts the elements by atomic number, 
        /// then uses the element's SQ factor to sort SQ factor information items of the element.
        /// </summary>
        private class SQFactorInfoSorter : IComparer<ISQFactorInfo>
        {
            private List<ISQFactorInfo> m_sqlist;
            internal SQFactorInfoSorter(ISQFactorInfo[] array)
            {
                m_sqlist = new List<ISQFactorInfo>(array);
            }
            #region IComparer<ISQFactorInfo> Members

            /// <summary>
            /// Orders by atomic number, then by semi-quant factor when atomic numbers match. An
            /// item the sorter was not built with counts as atomic number 0 and factor 0, so it
            /// sorts first. Example: entries with atomic numbers 29 and 26 compare as 29 &gt; 26,
            /// so 26 comes first.
            /// </summary>
            public int Compare(ISQFactorInfo k1, ISQFactorInfo k2)
            {
                int compareValue = 0;
                ISQFactorInfo element1 = m_sqlist.Contains(k1) ? k1 : null;
                ISQFactorInfo element2 = m_sqlist.Contains(k2) ? k2 : null;
                int atom1 = element1 != null ? element1.AtomicNumber : 0;
                int atom2 = element2 != null ? element2.AtomicNumber : 0;
                compareValue = atom1.CompareTo(atom2);

                if (compareValue == 0)
                {
                    double d1 = element1 != null ? element1.SemiQFactor : 0;
                    double d2 = element2 != null ? element2.SemiQFactor : 0;
                    compareValue = d1.CompareTo(d2);
                }
                return compareValue;
            }
            #endregion
        }
        #endregion

        #region internal methods
        internal void AddElements(List<ISQFactorInfo> elements)
        {
            List<ISQFactorInfo> newList = new List<ISQFactorInfo>();
            foreach (ISQFactorInfo sq in elements)
            {
                // The first entry seen for an atomic number wins, both across calls and within one
                // list; later duplicates are dropped.
                if (!m_infoDict.ContainsKey(sq.AtomicNumber))
                {
                    m_infoDict.Add(sq.AtomicNumber, sq);
                    m_infoList.Add(sq);
                    newList.Add(sq);
                }
            }
            // The sorter knows every item in the collection, including those from earlier calls,
            // so the whole list is ordered by atomic number.
            m_infoList.Sort(new SQFactorInfoSorter(m_infoList.ToArray()));
        }

        /// <summary>
        /// Stores the array reference as given; GetFullName and GetSymbolName rely on its order by
        /// atomic number.
        /// </summary>
        internal void AddElementInfo(ElementData[] elemData)
        {
            m_elemData = elemData;
        }

        internal void SetSQMode(SQMode mode)
        {
            m_sqMode = mode;
        }
        #endregion

        #region IEnumerable<ISQFactorInfo> Members

        /// <summary>
        /// Yields in ascending list order, the same as BottomToTop. Calling AddElements during
        /// enumeration makes the List enumerator throw.
        /// </summary>
        public IEnumerator<ISQFactorInfo> GetEnumerator()
        {
            foreach (ISQFactorInfo sq in this.m_infoList)
            {
                yield return sq;
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region ISQFactorInfoCollection
        IEnumerable<ISQFactorInfo> ISQFactorInfoCollection.BottomToTop
        {
            get
            {
                for (int i = 0; i < m_infoList.Count; i++)
                {
                    yield return m_infoList[i];
                }
            }
        }

        IEnumerable<ISQFactorInfo> ISQFactorInfoCollection.TopToBottom
        {
            get
            {
                // Walks from the last list index down, giving the highest atomic number first.
                for (int i = m_infoList.Count - 1; i >= 0; --i)
                {
                    yield return m_infoList[i];
                }
            }
        }

        IEnumerable<ISQFactorInfo> ISQFactorInfoCollection.TopTo(int n)
        {
            // Start index for the last n entries. For example, count 10 and n 3 gives from 7,
            // yielding indices 9, 8, 7. An n of 10 or more yields every entry, and a negative n
            // yields nothing.
            int from = n >= m_infoList.Count ? 0 : m_infoList.Count - n;
            for (int i = m_infoList.Count - 1; i >= from; i--)
            {
                yield return m_infoList[i];
            }
        }

        IEnumerable<ISQFactorInfo> ISQFactorInfoCollection.BottomTo(int n)
        {
            // Caps n at the count, so BottomTo(3) on 10 entries yields indices 0, 1, 2 and a
            // larger n yields every entry.
            int to = n >= m_infoList.Count ? m_infoList.Count : n;
            for (int i = 0; i < to; i++)
            {
                yield return m_infoList[i];
            }
        }

        ISQFactorInfo ISQFactorInfoCollection.this[int atomicNumber]
        {
            // Throws KeyNotFoundException for an atomic number not in the collection; check
            // Contains first.
            get { return m_infoDict[atomicNumber]; } 
        }

        ISQFactorInfo[] ISQFactorInfoCollection.ToArray()
        {
            return m_infoList.ToArray();
        }

        bool ISQFactorInfoCollection.Contains(int atomNumber)
        {
            return m_infoDict.ContainsKey(atomNumber);
        }

        int ISQFactorInfoCollection.Count
        {
            get { return m_infoList.Count; }
        }

        string ISQFactorInfoCollection.GetFullName(short atomicNumber)
        {
            // Atomic number 1 maps to index 0, so atomicNumber must run from 1 to the element
            // table's length.
            return m_elemData[atomicNumber - 1].FullName;
        }

        string ISQFactorInfoCollection.GetSymbolName(short atomicNumber)
        {
            return m_elemData[atomicNumber - 1].SymbolName;
        }

        SQMode ISQFactorInfoCollection.SQMode
        {
            get { return m_sqMode; }
        }
        #endregion
    }
}
