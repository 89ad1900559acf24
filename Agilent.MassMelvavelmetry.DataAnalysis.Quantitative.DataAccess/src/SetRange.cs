using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    using DataAnalysis = global::Agilent.MassMelvavelmetry.DataAnalysis;

    /// <summary>
    /// Closed interval: both ends count as inside. Min is not checked against Max, so a reversed
    /// pair contains no value.
    /// </summary>
    internal class DoubleRange
    {
        private double min;
        private double max;

        public DoubleRange(double min, double max)
        {
            this.min = min;
            this.max = max;
        }

        /// <summary>
        /// Copies Start and End from the range; later changes to it are not seen here.
        /// </summary>
        public DoubleRange(DataAnalysis.IRange range)
        {
            min = range.Start;
            max = range.End;
        }

        public double Min
        {
            get
            {
                return min;
            }
        }

        public double Max
        {
            get
            {
                return max;
            }
        }

        public bool Contains(double value)
        {
            return value >= min && value <= max;
        }
    }

    /// <summary>
    /// A union of closed ranges; ranges may overlap or repeat, and order does not matter.
    /// </summary>
    internal class DoubleSet
    {
        List<DoubleRange> ranges;

        public DoubleSet()
        {
            ranges = new List<DoubleRange>();
        }

        public DoubleSet(DataAnalysis.RangeCollection rangeCollection)
        {
            ranges = new List<DoubleRange>();

            foreach (DataAnalysis.IRange range in rangeCollection)
            {
                ranges.Add(new DoubleRange(range));
            }
        }

        public int Count
        {
            get
            {
                return ranges.Count;
            }
        }

        public bool IsEmpty
        {
            get
            {
                return ranges.Count == 0;
            }
        }

        /// <summary>
        /// A single point is stored as a zero-width range, so only exactly equal doubles match.
        /// </summary>
        public void Add(double point)
        {
            ranges.Add(new DoubleRange(point, point));
        }

        public void Add(DoubleRange range)
        {
            ranges.Add(range);
        }

        /// <summary>
        /// An empty set matches every value, meaning "no restriction"; once any range is added, a
        /// value must fall inside at least one.
        /// </summary>
        public bool Contains(double value)
        {
            bool result = true;
            if (ranges.Count > 0)
            {
                result = false;
                foreach (DoubleRange range in ranges)
                {
                    if (range.Contains(value))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }
    }
}
