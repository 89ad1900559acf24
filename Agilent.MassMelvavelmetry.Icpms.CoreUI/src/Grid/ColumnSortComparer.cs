using System;
using System.Collections;
using System.Globalization;

using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid
{
    /// <summary>
    /// Sort comparer of grid columns whose cells hold numbers mixed with captions (for example an
    /// over-range mark): empty cells first, then numbers by value, then other text in culture order.
    /// </summary>
    public class ColumnSortComparer : IComparer
    {
        public static readonly ColumnSortComparer Instance = new ColumnSortComparer();

        protected ColumnSortComparer()
        {
        }

        public int Compare(object x, object y)
        {
            object valueX = (x is UltraGridCell) ? ((UltraGridCell)x).Value : x;
            object valueY = (y is UltraGridCell) ? ((UltraGridCell)y).Value : y;

            int rankX = Rank(valueX), rankY = Rank(valueY);
            if (rankX != rankY)
            {
                return rankX.CompareTo(rankY);
            }
            switch (rankX)
            {
                case 0:
                    return 0;
                case 1:
                    return ToNumber(valueX).CompareTo(ToNumber(valueY));
                default:
                    return string.Compare(valueX.ToString(), valueY.ToString(), StringComparison.CurrentCulture);
            }
        }

        /// <summary>
        /// 0: empty, 1: a number (or text that reads as one), 2: other text.
        /// </summary>
        private static int Rank(object value)
        {
            if (null == value || DBNull.Value == value || 0 == value.ToString().Length)
            {
                return 0;
            }
            double number;
            return TryGetNumber(value, out number) ? 1 : 2;
        }

        private static double ToNumber(object value)
        {
            double number;
            TryGetNumber(value, out number);
            return number;
        }

        private static bool TryGetNumber(object value, out double number)
        {
            if (value is IConvertible && !(value is string) && !(value is bool) && !(value is DateTime) && !(value is char))
            {
                number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return true;
            }
            return double.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out number);
        }
    }
}
