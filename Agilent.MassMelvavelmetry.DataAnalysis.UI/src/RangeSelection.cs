using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Represents a range selection in annotation of not highlighted peak.
    /// </summary>
    public class RangeSelection : IComparable<RangeSelection>
    {
        double m_min;
        double m_max;
        Color m_lineColor;
        Color m_fillColor;
        /// <summary>
        /// creates instance of RangeSelection.
        /// </summary>
        public RangeSelection(double min, double max, Color lineColor, Color fillColor)
        {
            this.m_min = min;
            this.m_max = max;
            this.m_lineColor = lineColor;
            this.m_fillColor = fillColor;
        }
        /// <summary>
        /// Min.
        /// </summary>
        public double Min
        {
            get { return this.m_min; }
            set { this.m_min = value; }
        }
        /// <summary>
        /// Max.
        /// </summary>
        public double Max
        {
            get { return this.m_max; }
            set { this.m_max = value; }
        }
        /// <summary>
        /// LineColor.
        /// </summary>
        public Color LineColor
        {
            get { return this.m_lineColor; }
            set { this.m_lineColor = value; }
        }
        /// <summary>
        /// FillColor.
        /// </summary>
        public Color FillColor
        {
            get { return this.m_fillColor; }
            set { this.m_fillColor = value; }
        }
        /// <summary>
        /// Test for overlapping range.
        /// </summary>
        public bool Overlaps(double min, double max)
        {
            // The ranges are closed, so touching ranges count as overlapping: [1,2] and [2,3]
            // overlap. This expects min <= max on both sides.
            if (m_min > max)
                return false;
            if (m_max < min)
                return false;
            return true;
        }

        #region IComparable<RangeSelection> Members

        /// <summary>
        /// Orders by Min only; Max and colours are ignored. List.Sort is not stable, so ranges with
        /// equal Min may come out in any order.
        /// </summary>
        int IComparable<RangeSelection>.CompareTo(RangeSelection selection)
        {
            double compareTo = m_min - selection.m_min;
            if (0 > compareTo)
                return -1;
            if (0 < compareTo)
                return 1;
            return 0;
        }

        #endregion
    }

    /// <summary>
    /// RangeSelectionCollection is a container of RangeSelection.
    /// </summary>
    public sealed class RangeSelectionCollection : IEnumerable<RangeSelection>, IDisposable
    {
        List<RangeSelection> selections;
        DataUnit m_unit;

        public RangeSelectionCollection()
        {
            this.selections = new List<RangeSelection>();
            // Stored values are taken to be in this unit until Convert or the Unit setter changes
            // it.
            this.m_unit = DataUnit.TIC;
        }

        /// <summary>
        /// The finalizer passes false, which does nothing. The list is emptied only by an explicit
        /// Dispose, and any later member call throws NullReferenceException.
        /// </summary>
        ~RangeSelectionCollection()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.selections != null)
                {
                    this.selections.Clear();
                    this.selections = null;
                }
            }
        }

        #region IEnumerable Members

        IEnumerator<RangeSelection> IEnumerable<RangeSelection>.GetEnumerator()
        {
            return this.selections.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.selections.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Element count of this container.
        /// </summary>
        public int Count { get { return this.selections.Count; } }
        /// <summary>
        /// indexer.
        /// </summary>
        public RangeSelection this[int index]
        {
            get { return this.selections[index]; }
            set { this.selections[index] = value; }
        }
        /// <summary>
        /// Adds a RangeSelection.
        /// </summary>
        /// <param name="selection">the object to be added.</param>
        public void Add(RangeSelection selection)
        {
            this.selections.Add(selection);
        }
        /// <summary>
        /// Removes a RangeSelection.
        /// </summary>
        /// <param name="selection">the object to be removed.</param>
        public void Remove(RangeSelection selection)
        {
            this.selections.Remove(selection);
        }
        /// <summary>
        /// Removes a RangeSelection.
        /// </summary>
        /// <param name="index">index of the object to be removed.</param>
        public void RemoveAt(int index)
        {
            this.selections.RemoveAt(index);
        }
        /// <summary>
        /// Removes all of RangeSelections from this container.
        /// </summary>
        public void Clear()
        {
            this.selections.Clear();
        }
        /// <summary>
        /// Test whether  arange overlaps any of objects in this container.
        /// </summary>
        public bool Overlaps(double min, double max)
        {
            // The argument order is normalised, so a range dragged right to left is tested the
            // same way.
            double n = Math.Min(min, max);
            double x = Math.Max(min, max);
            foreach (RangeSelection selection in this.selections)
            {
                if (selection.Overlaps(n, x))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Sorts RangeSelection objects in this container.
        /// </summary>
        public void Sort()
        {
            this.selections.Sort();
        }

        /// <summary>
        /// IUnitsConverter.Unit.
        /// </summary>
        public DataUnit Unit
        {
            // Setting Unit only relabels the stored values and does not convert them; use Convert
            // for that.
            get { return this.m_unit; }
            set { this.m_unit = value; }
        }

        /// <summary>
        /// Converts RangeSelection values into the new unit.
        /// </summary>
        /// <param name="converter">IUnitsConverter that wil be used for the conversion</param>
        /// <param name="unit">DataUnit</param>
        public void Convert(IUnitsConverter converter, DataUnit unit)
        {
            // Converts in place from the current Unit. Unit changes only after every range is
            // converted. If the converter throws partway, earlier ranges are already converted and
            // Unit still names the old unit.
            for (int n = 0; n < this.selections.Count; n++)
            {
                RangeSelection range = this.selections[n];
                range.Min = converter.Convert(this.m_unit, unit, range.Min);
                range.Max = converter.Convert(this.m_unit, unit, range.Max);
            }
            this.m_unit = unit;
        }
    }
}
